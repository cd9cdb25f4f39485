// Stand-in server: the test file (*.cmx), a small XML file read and written with XmlSerializer.
namespace CmxServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    public class CmxTest
    {
        public string Name = "Test";
        public int Number = 1;
        public DateTime DateAndTime = DateTime.Now;
        public string Comment = "";
        public double Duration;
        public double CaptureDuration = 0.04;
        public int VideoCount = 2;
        public List<Measure> Measures = new List<Measure>();

        private static XmlSerializer serializer = new XmlSerializer(typeof(CmxTest));

        public static CmxTest Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return (CmxTest) serializer.Deserialize(stream);
        }

        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
                serializer.Serialize(stream, this);
        }
    }

    /// <summary>
    /// A measure of a test; a time event is kept as a measure with only a name and a time.
    /// </summary>
    public class Measure
    {
        public string Name;
        public float Value;
        public string Unit;
        public float Time;
    }
}
