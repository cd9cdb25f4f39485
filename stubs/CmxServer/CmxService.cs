// Stand-in for the multi-camera recording and measuring server, a host program driving cameras
// that is not rebuilt here. It serves the project's own ICmxService over net.tcp and computes each
// answer from what the clients send and from the test files (*.cmx) under its root folder.
namespace CmxServer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Threading;
    using System.Threading.Tasks;
    using Ralralin.Services;

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CmxService : ICmxService
    {
        private readonly object sync = new object();
        private readonly string root;
        private string defaultFolder;
        private string filePath;
        private CmxTest test = new CmxTest();
        private List<Measure> timeEvents = new List<Measure>();
        private int timeEventCount;
        private Image testImage;
        private bool playingMode;
        private bool playing;
        private volatile bool recording;
        private DateTime recordStart;
        // CurrentTime, in milliseconds, is baseTime plus the time played since 'since' at 'speed'.
        private double baseTime;
        private DateTime since = DateTime.Now;
        private double speed = 1;
        private volatile bool sequencesStopped;
        private volatile bool sequencesPaused;
        private int sequenceSkip;

        public CmxService(string root)
        {
            this.root = defaultFolder = filePath = root;
        }

        public static ServiceHost Start(CmxService service)
        {
            ServiceHost host = new ServiceHost(service);
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxReceivedMessageSize = 1000000;
            binding.ReaderQuotas.MaxArrayLength = 1000000;
            host.AddServiceEndpoint(typeof(ICmxService), binding, "net.tcp://localhost/Ralralin.Services");
            // Mono's host takes 10 sessions at a time by default; the 11th client would wait in Open.
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 100, MaxConcurrentCalls = 100 });
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            string root = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample"));
            ServiceHost host = Start(new CmxService(root));
            Console.WriteLine("Stand-in server at net.tcp://localhost/Ralralin.Services, tests in " + root + " (Enter or Ctrl-C ends it)");
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            host.Close();
        }

        public void SignalClientId(string clientId)
        {
            Console.WriteLine("Client: " + clientId);
        }

        public long ServerDateAndTime =>
            DateTime.Now.ToFileTime();
        public string DefaultFolder
        {
            get { return defaultFolder; }
            set { defaultFolder = value; }
        }

        public string[] GetAllTestsPaths() =>
            GetTestsPaths(root);
        public string[] GetTestsPaths(string folder) =>
            Sorted(Directory.Exists(folder) ? Directory.GetFiles(folder, "*.cmx", SearchOption.AllDirectories) : new string[0]);
        public string[] GetRootFoldersPaths() =>
            GetFoldersPathsIn(root);
        public string[] GetFoldersPathsIn(string folder) =>
            Sorted(Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0]);
        public string[] GetTestsPathsIn(string folder) =>
            Sorted(Directory.Exists(folder) ? Directory.GetFiles(folder, "*.cmx") : new string[0]);

        private static string[] Sorted(string[] paths)
        {
            Array.Sort(paths, StringComparer.Ordinal);
            return paths;
        }

        public bool OpenTest(string testPath)
        {
            try
            {
                CmxTest loaded = CmxTest.Load(testPath);
                lock (sync)
                {
                    test = loaded;
                    filePath = Path.GetDirectoryName(testPath);
                    playingMode = true;
                    playing = false;
                    SetTime(0);
                    timeEvents.Clear();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveTest()
        {
            try
            {
                test.Save(Path.Combine(filePath, test.Name + ".cmx"));
                test.Number++;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveTestAs(string fileName)
        {
            string path = fileName == null ? Path.Combine(defaultFolder, test.Name + ".cmx") : Path.Combine(filePath, fileName);
            filePath = Path.GetDirectoryName(path);
            test.Name = Path.GetFileNameWithoutExtension(path);
            return SaveTest();
        }

        public string GetTestName() =>
            TestName;
        public string TestName
        {
            get { return test.Name; }
            set { test.Name = value; }
        }

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public int TestNumber
        {
            get { return test.Number; }
            set { test.Number = value; }
        }

        public long DateAndTime =>
            test.DateAndTime.ToFileTime();
        public string Comment
        {
            get { return test.Comment; }
            set { test.Comment = value; }
        }

        public void AppendComment(string text)
        {
            test.Comment += text;
        }

        public double Duration =>
            test.Duration;
        public double CaptureDuration
        {
            get { return test.CaptureDuration; }
            set { test.CaptureDuration = value; }
        }

        public double FrameRate =>
            1 / test.CaptureDuration;
        public int VideoCount =>
            test.VideoCount;

        /// <summary>
        /// A JPEG frame of video videoNum at the current time, with the test image in its centre.
        /// </summary>
        public byte[] GetImage(int videoNum)
        {
            if (videoNum < 1 || videoNum > test.VideoCount)
                return null;
            using (Bitmap frame = new Bitmap(640, 480))
            using (Graphics graphics = Graphics.FromImage(frame))
            using (Font font = new Font(FontFamily.GenericSansSerif, 20))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(Color.DimGray);
                lock (sync)
                    if (testImage != null)
                        graphics.DrawImage(testImage, 80, 0, 480, 480);
                graphics.DrawString("Video " + videoNum + "   " + TimeText((float) (CurrentTime / 1000)), font, Brushes.White, 10, 10);
                frame.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        public bool SetTestImage(byte[] buffer)
        {
            try
            {
                using (Image image = Image.FromStream(new MemoryStream(buffer)))
                {
                    Bitmap cut = new Bitmap(480, 480);
                    using (Graphics graphics = Graphics.FromImage(cut))
                        graphics.DrawImage(image, new Rectangle(0, 0, 480, 480), new Rectangle((image.Width - 480) / 2, (image.Height - 480) / 2, 480, 480), GraphicsUnit.Pixel);
                    lock (sync)
                        testImage = cut;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public double CurrentTime
        {
            get
            {
                lock (sync)
                    return Math.Min(baseTime + (playing ? (DateTime.Now - since).TotalMilliseconds * speed : 0), test.Duration * 1000);
            }
            set
            {
                lock (sync)
                    SetTime(value);
            }
        }

        private void SetTime(double time)
        {
            baseTime = Math.Max(0, Math.Min(time, test.Duration * 1000));
            since = DateTime.Now;
        }

        public bool PlayingMode
        {
            get { return playingMode; }
            set
            {
                lock (sync)
                    if (!recording)
                        playingMode = value;
            }
        }

        public bool Playing
        {
            get { return playing; }
            set
            {
                lock (sync)
                {
                    SetTime(CurrentTime);
                    playing = value;
                }
            }
        }

        public void ChangeSpeed(int speedParam)
        {
            lock (sync)
            {
                SetTime(CurrentTime);
                speed = speedParam == 0 ? 1 : speedParam > 0 ? speed * 2 : speed / 2;
            }
        }

        public void Backward()
        {
            lock (sync)
                SetTime(CurrentTime - 1000);
        }

        public void Forward()
        {
            lock (sync)
                SetTime(CurrentTime + 1000);
        }

        public bool Recording
        {
            get { return recording; }
            set { recording = value; }
        }

        private double RecordedSeconds =>
            (DateTime.Now - recordStart).TotalSeconds;

        /// <summary>
        /// Starts a new test, and completes after duration seconds or when a client sets Recording
        /// false, with the seconds recorded.
        /// </summary>
        public IAsyncResult BeginRecord(double duration, AsyncCallback callback, object state)
        {
            lock (sync)
            {
                test = new CmxTest();
                filePath = defaultFolder;
                timeEvents.Clear();
                playing = false;
                SetTime(0);
                recordStart = DateTime.Now;
                recording = true;
            }
            Task<double> task = Task.Factory.StartNew(s =>
            {
                while (recording && RecordedSeconds < duration)
                    Thread.Sleep(10);
                lock (sync)
                {
                    recording = false;
                    return test.Duration = RecordedSeconds;
                }
            }, state, TaskCreationOptions.LongRunning);
            task.ContinueWith(t => callback(t));
            return task;
        }

        public double EndRecord(IAsyncResult ar) =>
            ((Task<double>) ar).Result;

        public string CreateTimeEvent(double time, string name)
        {
            lock (sync)
            {
                if (time < 0)
                    time = recording ? RecordedSeconds : CurrentTime / 1000;
                if (name == null)
                    do
                        name = "TE" + ++timeEventCount;
                    while (Find(timeEvents, name) != null);
                else if (Find(timeEvents, name) != null)
                    return null;
                timeEvents.Add(new Measure { Name = name, Time = (float) time });
                return name;
            }
        }

        private static Measure Find(List<Measure> list, string name) =>
            list.Find(m => m.Name == name);

        private static string TimeText(float seconds) =>
            seconds.ToString("0.00", CultureInfo.InvariantCulture) + " s";

        public bool SetTimeEventName(string oldName, string newName)
        {
            lock (sync)
            {
                Measure timeEvent = Find(timeEvents, oldName);
                if (timeEvent == null || Find(timeEvents, newName) != null)
                    return false;
                timeEvent.Name = newName;
                return true;
            }
        }

        public bool SuppressTimeEvent(string name)
        {
            lock (sync)
                return timeEvents.RemoveAll(m => m.Name == name) > 0;
        }

        public void SuppressAllTimeEvents()
        {
            lock (sync)
                timeEvents.Clear();
        }

        public string[] GetTimeEventsNames()
        {
            lock (sync)
                return timeEvents.ConvertAll(m => m.Name).ToArray();
        }

        public float GetTimeEventTime(string name)
        {
            lock (sync)
                return Find(timeEvents, name)?.Time ?? 0;
        }

        public string GetTimeEventTimeText(string name) =>
            TimeText(GetTimeEventTime(name));

        /// <summary>
        /// Plays each sequence from begin[i] to end[i] seconds in real time, with interSequenceTime
        /// seconds between them, then goes back where it was; true when all were played.
        /// </summary>
        public IAsyncResult BeginPlaySequences(double[] begin, double[] end, float interSequenceTime, AsyncCallback serviceCompleteCallback, object state)
        {
            sequencesStopped = sequencesPaused = false;
            sequenceSkip = 0;
            Task<bool> task = Task.Factory.StartNew(s => begin.Length == end.Length && PlaySequences(begin, end, interSequenceTime), state, TaskCreationOptions.LongRunning);
            task.ContinueWith(t => serviceCompleteCallback(t));
            return task;
        }

        private bool PlaySequences(double[] begin, double[] end, float interSequenceTime)
        {
            double back = CurrentTime;
            bool wasPlaying = playing;
            Playing = false;
            for (int i = 0; i < begin.Length && !sequencesStopped; )
            {
                double time = begin[i];
                double last = end[i] + (i < begin.Length - 1 ? interSequenceTime : 0);
                int skip = 0;
                Stopwatch watch = Stopwatch.StartNew();
                while (!sequencesStopped && (skip = Interlocked.Exchange(ref sequenceSkip, 0)) == 0 && time < last)
                {
                    Thread.Sleep(20);
                    if (!sequencesPaused)
                        time += watch.Elapsed.TotalSeconds;
                    watch.Restart();
                    CurrentTime = Math.Min(time, end[i]) * 1000;
                }
                i = Math.Max(0, i + (skip != 0 ? skip : 1));
            }
            lock (sync)
            {
                SetTime(back);
                playing = wasPlaying;
            }
            return !sequencesStopped;
        }

        public bool EndPlaySequences(IAsyncResult ar) =>
            ((Task<bool>) ar).Result;

        public void StopPlaySequences()
        {
            sequencesStopped = true;
        }

        public bool PausePlaySequences() =>
            sequencesPaused = !sequencesPaused;

        public void SkipSequence(int sens)
        {
            sequenceSkip = sens;
        }

        public bool SuppressMeasure(string name)
        {
            lock (sync)
                return test.Measures.RemoveAll(m => m.Name == name) > 0;
        }

        public void SuppressAllMeasures()
        {
            lock (sync)
                test.Measures.Clear();
        }

        public string[] GetMeasuresNames()
        {
            lock (sync)
                return test.Measures.ConvertAll(m => m.Name).ToArray();
        }

        public float GetMeasureTime(string name)
        {
            lock (sync)
                return Find(test.Measures, name)?.Time ?? 0;
        }

        public string GetMeasureTimeText(string name) =>
            TimeText(GetMeasureTime(name));

        public float GetMeasureValue(string name)
        {
            lock (sync)
                return Find(test.Measures, name)?.Value ?? 0;
        }

        public string GetMeasureValueText(string name)
        {
            lock (sync)
            {
                Measure measure = Find(test.Measures, name);
                return measure == null ? null : measure.Value.ToString("0.00", CultureInfo.InvariantCulture) + " " + measure.Unit;
            }
        }
    }
}
