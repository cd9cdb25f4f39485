/*
 * Tests the COM-facing client against the shared net.tcp server on 127.0.0.1. Each test first
 * waits until the server has ended the sessions of closed clients, then connects and drives calls.
 * Results are checked on the returned values and on the fixture's CmxService itself, so setters
 * are shown to have crossed the wire. Asynchronous record and sequence-play calls are checked
 * through the window messages counted by SentMessageCount and LastMessageTo.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Ralralin.Services;
using WcfCmxClientCOM;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every class in the "server" collection gets the same ServerFixture, and the assembly runs
    /// tests one at a time. Server state changed here, such as a suppressed measure or a test
    /// number, stays for later tests.
    /// </summary>
    [Collection("server")]
    public class CmxClientCOMTests
    {
        // The record of the user32 stand-in (stubs/user32) of the messages sent to windows.
        [DllImport("user32.dll")]
        private static extern int SentMessageCount();

        [DllImport("user32.dll")]
        private static extern uint LastMessageTo(IntPtr hWnd);

        private readonly ServerFixture server;

        public CmxClientCOMTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Waits for SessionsEnded first, because Mono's net.tcp listener drops a connection that
        /// arrives while it ends a session, and that client then never opens.
        /// </summary>
        private ICmxClientCOM Connected()
        {
            Assert.True(FormDriver.Until(ServerFixture.SessionsEnded));
            ICmxClientCOM cmx = new CmxClientCOM();
            cmx.CreateTcpClient(new byte[] { 127, 0, 0, 1 });
            return cmx;
        }

        /// <summary>
        /// TestName answers only while connected: after CloseConnection, reading it throws.
        /// </summary>
        [Fact]
        public void CreateTcpClientKeepsTheModeAndAddressAndCloseConnectionCloses()
        {
            ICmxClientCOM cmx = new CmxClientCOM();
            Assert.Equal(0, cmx.BindingMode);
            Assert.True(FormDriver.Until(ServerFixture.SessionsEnded));
            cmx.CreateTcpClient(new byte[] { 127, 0, 0, 1 });
            Assert.Equal(1, cmx.BindingMode);
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, cmx.IpAddress);
            Assert.NotNull(cmx.TestName);
            cmx.CloseConnection();
            Assert.ThrowsAny<Exception>(() => cmx.TestName);
        }

        [Fact]
        public void ForwardedCallsReachTheServerAndComeBack()
        {
            ICmxClientCOM cmx = Connected();
            Assert.Equal(new[] { server.Test("Gait"), server.Test("Jumps") }, cmx.GetRootFoldersPaths());
            Assert.Equal(new[] { server.Test("Gait", "Subject1") }, cmx.GetFoldersPathsIn(server.Test("Gait")));
            Assert.Empty(cmx.GetFoldersPathsIn(server.Test("Jumps")));
            Assert.Equal(new[] { server.Test("Jumps", "jump01.cmx") }, cmx.GetTestsPathsIn(server.Test("Jumps")));
            // Jumps holds one test, so Gait holds 2 of the 3 tests in the sample copy.
            Assert.Equal(2, cmx.GetTestsPaths(server.Test("Gait")).Length);
            Assert.Equal(3, cmx.GetAllTestsPaths().Length);

            Assert.False(cmx.OpenTest(server.Test("missing.cmx")));
            Assert.True(cmx.OpenTest(server.Test("Gait", "walk01.cmx")));
            Assert.Equal("walk01", cmx.TestName);
            cmx.TestNumber = 5;
            Assert.Equal(5, server.Service.TestNumber);
            cmx.Comment = "Treadmill";
            cmx.AppendComment(", 5 km/h");
            Assert.Equal("Treadmill, 5 km/h", cmx.Comment);
            // A duration of 0.02 s gives 1 / 0.02 = 50 frames per second, compared to 6 decimal
            // places because the double division need not be exact.
            cmx.CaptureDuration = 0.02;
            Assert.Equal(50, cmx.FrameRate, 6);

            // A null name makes the server choose one, which is then used to rename the event.
            string name = cmx.CreateTimeEvent(2.4, null);
            Assert.True(cmx.SetTimeEventName(name, "heel strike"));
            Assert.Equal(new[] { "heel strike" }, cmx.GetTimeEventsNames());
            Assert.Equal(2.4f, cmx.GetTimeEventTime("heel strike"));
            Assert.Equal("2.40 s", cmx.GetTimeEventTimeText("heel strike"));
            Assert.True(cmx.SuppressTimeEvent("heel strike"));
            Assert.Empty(cmx.GetTimeEventsNames());

            Assert.Equal(new[] { "Knee angle", "Step length" }, cmx.GetMeasuresNames());
            Assert.Equal("42.50 deg", cmx.GetMeasureValueText("Knee angle"));
            Assert.Equal(3.2f, cmx.GetMeasureTime("Knee angle"));
            Assert.True(cmx.SuppressMeasure("Knee angle"));
            // Runs after one measure is already suppressed, and is checked on the service
            // directly.
            cmx.SuppressAllMeasures();
            Assert.Empty(server.Service.GetMeasuresNames());

            Assert.NotEmpty(cmx.GetImage(2));
            // Image 2 exists in the open test, while index 3 gives null rather than throwing.
            Assert.Null(cmx.GetImage(3));
            // Three bytes that are no picture are refused with false.
            Assert.False(cmx.SetTestImage(new byte[] { 1, 2, 3 }));

            Assert.True(cmx.PlayingMode);
            cmx.CurrentTime = 3000;
            Assert.Equal(3000, server.Service.CurrentTime);
            cmx.PlayingMode = false;
            Assert.False(server.Service.PlayingMode);
            cmx.CloseConnection();
        }

        [Fact]
        public void RecordAsyncSendsTheEndOfRecordingMessageToItsWindowOnly()
        {
            ICmxClientCOM cmx = Connected();
            // The message count before any record, so the final check can count the messages that
            // this test caused.
            int sent = SentMessageCount();
            // The next record is asked once the client has this one's answer: on Mono, two
            // requests pending on one client lose an answer.
            bool answered = false;
            ((CmxClient) typeof(CmxClientCOM).GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cmx)).RecordCompleted += delegate { answered = true; };
            // A zero handle asks for no message, so this record must not raise the count.
            cmx.RecordAsync(0.2, IntPtr.Zero);
            Assert.True(FormDriver.Until(() => answered));
            // Each test uses its own handle value, so LastMessageTo tells apart the messages meant
            // for each test.
            IntPtr window = new IntPtr(0x5001);
            cmx.RecordAsync(0.2, window);
            Assert.True(FormDriver.Until(() => LastMessageTo(window) == cmx.EndRecordingMessageId));
            // Exactly one more message shows that only the record with a window sent one.
            Assert.Equal(sent + 1, SentMessageCount());
            cmx.CloseConnection();
        }

        [Fact]
        public void PlaySequencesAsyncSendsTheEndOfSequencesMessageToItsWindow()
        {
            ICmxClientCOM cmx = Connected();
            cmx.OpenTest(server.Test("Gait", "walk01.cmx"));
            IntPtr window = new IntPtr(0x5002);
            cmx.PlaySequencesAsync(new[] { 1.0 }, new[] { 1.2 }, 0, window);
            Assert.True(FormDriver.Until(() => LastMessageTo(window) == cmx.EndPlayingSeqMessageId));
            cmx.CloseConnection();
        }

        /// <summary>
        /// The ids are read without connecting, from two separate instances.
        /// </summary>
        [Fact]
        public void MessageIdsDifferAndAreTheSameForEveryInstance()
        {
            ICmxClientCOM first = new CmxClientCOM();
            ICmxClientCOM second = new CmxClientCOM();
            Assert.NotEqual(first.EndRecordingMessageId, first.EndPlayingSeqMessageId);
            Assert.Equal(first.EndRecordingMessageId, second.EndRecordingMessageId);
            Assert.Equal(first.EndPlayingSeqMessageId, second.EndPlayingSeqMessageId);
        }
    }
}
