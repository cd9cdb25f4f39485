using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace WcfCmxClientCOM
{
    /// <summary>
    /// Does what a COM caller of CmxClientCOM does, through ICmxClientCOM, against a server on this
    /// machine. The window handle stands for the caller's window; its message queue is read from
    /// the user32 stand-in.
    /// </summary>
    class Program
    {
        [DllImport("user32.dll")]
        static extern uint LastMessageTo(IntPtr hWnd);

        static void Main()
        {
            ICmxClientCOM cmx = new CmxClientCOM();
            cmx.CreateTcpClient(new byte[] { 127, 0, 0, 1 });
            Console.WriteLine("BindingMode " + cmx.BindingMode + ", IpAddress " + string.Join(".", cmx.IpAddress));
            foreach (string folder in cmx.GetRootFoldersPaths())
                Console.WriteLine("Folder " + folder + ": " + cmx.GetTestsPaths(folder).Length + " test(s)");
            string test = cmx.GetAllTestsPaths()[0];
            Console.WriteLine("OpenTest " + test + ": " + cmx.OpenTest(test));
            Console.WriteLine("Test " + cmx.TestName + ", duration " + cmx.Duration + " s, " + cmx.VideoCount + " video(s)");
            string timeEvent = cmx.CreateTimeEvent(1.5, null);
            Console.WriteLine("Time event " + timeEvent + " at " + cmx.GetTimeEventTimeText(timeEvent));

            IntPtr window = new IntPtr(0x1234);
            cmx.RecordAsync(2, window);
            Console.WriteLine("Recording 2 s...");
            while (LastMessageTo(window) != cmx.EndRecordingMessageId)
                Thread.Sleep(50);
            Console.WriteLine("End-of-recording message 0x" + cmx.EndRecordingMessageId.ToString("X") + " received, duration " + cmx.Duration.ToString("f2") + " s");
            cmx.CloseConnection();
        }
    }
}
