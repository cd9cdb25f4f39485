/*
 * Drives the CameraMixClient window against the shared server fixture, in the same way as the
 * BioServices tests, and adds what this form has beyond them. That covers connecting through Local
 * host with the client id it signals, start times printed after a record, date and comment items,
 * playback speed and stepping, a sequence player dialog, and Save As. Connected opens walk01 on
 * the server and connects with whatever the form uses when no address has been typed. Assertions
 * read controls by field name, the form's output lines and server.Service, while dialog handlers
 * registered with FormDriver.Answer record values that are asserted after the click returns.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The server fixture is shared with the other "server" test class. These tests therefore run
    /// one at a time, and any server setting a test changes has to be put back.
    /// </summary>
    [Collection("server")]
    public class CameraMixClientTests
    {
        private readonly ServerFixture server;

        public CameraMixClientTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>The window connected to this machine with Local host, with walk01 open in play mode or not.</summary>
        private FormDriver Connected(bool playMode)
        {
            // No address is typed, so the form connects with its Local host choice; the first test
            // checks that this reaches 127.0.0.1.
            server.OpenWalk01(playMode);
            FormDriver cameraMix = new FormDriver(new CameraMixClient.ClientForm());
            cameraMix.Connect();
            return cameraMix;
        }

        [Fact]
        public void ConnectsToThisMachineWithLocalHostOrToTheTypedAddressAndSignalsItsId()
        {
            // Console output is redirected to capture the id the client signals. The finally block
            // restores it, so output from later tests is not swallowed.
            TextWriter console = Console.Out;
            StringWriter signalled = new StringWriter();
            Console.SetOut(signalled);
            try
            {
                using (FormDriver cameraMix = new FormDriver(new CameraMixClient.ClientForm()))
                {
                    cameraMix.Connect();
                    Assert.StartsWith("Coonected to server: net.tcp://127.0.0.1/Ralralin.Services", cameraMix.Output[0]);
                    Assert.Contains("Client: CameraMix Client (192.168.0.0)", signalled.ToString());
                    cameraMix.Click("closeButton");
                    Assert.Equal("Coonection closed", cameraMix.Output.Last());
                    // After closing, recording is disabled until the next connect.
                    Assert.False(cameraMix.Get<Button>("recordButton").Enabled);

                    cameraMix.TypeAddress("127.0.0.1");
                    cameraMix.Connect();
                    Assert.Contains("Client: CameraMix Client (127.0.0.1)", signalled.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void TestInfoIsShownOnConnectAndAfterOpeningAndEditsReachTheServer()
        {
            using (FormDriver cameraMix = Connected(false))
            {
                Assert.Equal("walk01", cameraMix.Get<TextBox>("docNameTextBox").Text);
                Assert.Equal("12.50", cameraMix.Get<Label>("testDurationLabel").Text);
                Assert.Contains("File path: " + server.Test("Gait"), cameraMix.Output);

                cameraMix.Get<TabControl>("tabControl1").SelectedIndex = 1;
                TreeView tree = cameraMix.Get<TreeView>("cmxTestsTreeView");
                // The path is Gait, then Subject1, then walk02. Opening it reports its folder as
                // the file path and shows its values: number 1, 8.00 s and 3 videos.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                cameraMix.Click("openTestButton");
                Assert.Equal("File path: " + server.Test("Gait", "Subject1"), cameraMix.Output.Last());
                Assert.Equal("walk02", cameraMix.Get<TextBox>("docNameTextBox").Text);
                Assert.Equal(1, cameraMix.Get<NumericUpDown>("testNumNumericUpDown").Value);
                Assert.Equal("8.00", cameraMix.Get<Label>("testDurationLabel").Text);
                Assert.Equal(3, cameraMix.Get<NumericUpDown>("videoCountNumericUpDown").Value);
                // Play/pause is enabled after opening walk02, even though walk01 was opened in
                // capture mode.
                Assert.True(cameraMix.Get<Button>("playPauseButton").Enabled);

                cameraMix.Get<TextBox>("docNameTextBox").Text = "renamed";
                cameraMix.Get<NumericUpDown>("testNumNumericUpDown").Value = 9;
                cameraMix.Get<TextBox>("captureDurationTextBox").Text = "0.08";
                // "0.08s" does not parse, and the server keeps the 0.08 set just before it.
                cameraMix.Get<TextBox>("captureDurationTextBox").Text = "0.08s";
                Assert.Equal("renamed", server.Service.TestName);
                Assert.Equal(9, server.Service.TestNumber);
                Assert.Equal(0.08, server.Service.CaptureDuration);
            }
        }

        [Fact]
        public void ModeSwitchIsWarnedWhenRefusedAndPlayMovesTheServerTime()
        {
            using (FormDriver cameraMix = Connected(false))
            {
                // Recording is forced on so the mode switch is refused with a Warning box, and it
                // is cleared before any assert. The second click then switches from capture to
                // play mode.
                server.Service.Recording = true;
                Func<string> warning = FormDriver.Answer(box => FormDriver.PressButton(box, "OK"));
                cameraMix.Click("playCaptureButton");
                server.Service.Recording = false;
                Assert.Equal("Warning", warning());
                Assert.False(server.Service.PlayingMode);

                cameraMix.Click("playCaptureButton");
                Assert.True(server.Service.PlayingMode);
                cameraMix.Click("playPauseButton");
                Assert.True(FormDriver.Until(() => server.Service.CurrentTime > 100));
                cameraMix.Click("playPauseButton");
                TrackBar bar = cameraMix.Get<TrackBar>("timeTrackBar");
                Assert.Equal((int) server.Service.CurrentTime, bar.Value);
                // Setting Value does not raise Scroll, so OnScroll is raised to send 4000 ms to
                // the server.
                bar.Value = 4000;
                cameraMix.Raise("timeTrackBar", "OnScroll");
                Assert.Equal(4000, server.Service.CurrentTime);
            }
        }

        [Fact]
        public void RecordStopsThroughTheControllerAndItsEndShowsTheStartTimes()
        {
            using (FormDriver cameraMix = Connected(false))
            {
                cameraMix.Get<TextBox>("captureDurationTextBox").Text = "30";
                // "30 s" does not parse, so the capture duration stays 30 and the record does not
                // end by itself before the button stops it.
                cameraMix.Get<TextBox>("captureDurationTextBox").Text = "30 s";
                cameraMix.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                Assert.NotNull(cameraMix.Get<object>("recordControlerClient"));
                cameraMix.Click("recordButton");
                // Unlike the record's own end, the stop click clears recordControlerClient at
                // once. The start-time lines appear later, so the test waits for the local one.
                Assert.Null(cameraMix.Get<object>("recordControlerClient"));
                Assert.True(FormDriver.Until(() => cameraMix.Output.Last().StartsWith("Local test start time: ")));
                Assert.False(server.Service.Recording);
                Assert.Equal(server.Service.Duration.ToString("f2"), cameraMix.Get<Label>("testDurationLabel").Text);
                Assert.True(cameraMix.Get<Button>("playCaptureButton").Enabled);

                // DateAndTime is a Windows file time, which DateTime.FromFileTime converts to
                // local time. The first of the last two lines prints it with ToLongTimeString,
                // after the "Sever" prefix as written.
                DateTime start = DateTime.FromFileTime(server.Service.DateAndTime);
                string[] lines = cameraMix.Output.Skip(cameraMix.Output.Length - 2).ToArray();
                Assert.Equal("Sever test start time: " + start.ToLongTimeString(), lines[0]);
                DateTime local = DateTime.Parse(lines[1].Substring("Local test start time: ".Length));
                // Both times are parsed from long time strings, so both carry today's date, and
                // the local start must lie within one second of the server start.
                Assert.InRange((local - DateTime.Parse(start.ToLongTimeString())).TotalSeconds, -1, 1);

                cameraMix.Get<TextBox>("captureDurationTextBox").Text = "30";
                cameraMix.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                cameraMix.Click("closeButton");
                // Closing during a record leaves the server recording; EndRecordOfClosedClient
                // ends it so the reconnected form can start and stop another record.
                server.EndRecordOfClosedClient();
                cameraMix.Connect();
                cameraMix.Get<TextBox>("captureDurationTextBox").Text = "30";
                cameraMix.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                Assert.NotNull(cameraMix.Get<object>("recordControlerClient"));
                cameraMix.Click("recordButton");
                Assert.True(FormDriver.Until(() => !server.Service.Recording && cameraMix.Get<TextBox>("captureDurationTextBox").Text == server.Service.Duration.ToString()));
            }
        }

        [Fact]
        public void TimeEventsAndMeasuresAreCreatedListedAndSuppressed()
        {
            using (FormDriver cameraMix = Connected(true))
            {
                // A time event takes the current server time: 2400 ms is listed as "2.40 s".
                server.Service.CurrentTime = 2400;
                cameraMix.Click("TEButton");
                string name = server.Service.GetTimeEventsNames().Single();
                Assert.StartsWith("TE_", name);
                cameraMix.Click("listAllTimeEventsToolStripMenuItem");
                // The last three output lines are the creation line from the button and the two
                // lines of the listing.
                Assert.Equal(new[] { "TE created: " + name, "Count of TEs: 1", "   " + name + " at 2.40 s" }, cameraMix.Output.Skip(cameraMix.Output.Length - 3));
                cameraMix.Click("suppressLastTimeEventToolStripMenuItem");
                // With only one event, suppressing the last leaves none.
                Assert.Empty(server.Service.GetTimeEventsNames());

                cameraMix.Click("listAllStaticMeasuresToolStripMenuItem");
                Assert.Equal(new[] { "Count of Measures: 2", "   Knee angle = 42.50 deg at 3.20 s", "   Step length = 0.68 m at 5.60 s" }, cameraMix.Output.Skip(cameraMix.Output.Length - 3));
                cameraMix.Click("suppressLastStaticMeasureToolStripMenuItem");
                Assert.Equal(new[] { "Knee angle" }, server.Service.GetMeasuresNames());
            }
        }

        [Fact]
        public void TestImageDateAndTimeAndCommentGoThroughTheMenu()
        {
            string file = server.PictureFile("blue.png", Color.Blue);
            using (FormDriver cameraMix = Connected(true))
            {
                FormDriver.Answer(dialog => FormDriver.ChooseFile(dialog, file));
                cameraMix.Click("setTestImageToolStripMenuItem");
                // The chosen image is read back from server image 2. The centre pixel of the
                // 640×480 frame must be mostly blue.
                using (Bitmap frame = new Bitmap(new MemoryStream(server.Service.GetImage(2))))
                    Assert.True(frame.GetPixel(320, 240).B > 200 && frame.GetPixel(320, 240).R < 60);

                cameraMix.Click("dateAndTimeToolStripMenuItem");
                DateTime date = new DateTime(2013, 5, 14, 10, 20, 0);
                // The expected date and time is fixed in the test and formatted with the short
                // date and short time patterns of the current culture.
                Assert.Equal("Date & Time of test: " + date.ToShortDateString() + ' ' + date.ToShortTimeString(), cameraMix.Output.Last());

                cameraMix.Click("commentToolStripMenuItem");
                // The comment item adds a newline and a line naming the library to the server
                // comment, and the form writes the whole comment as its last output line.
                Assert.EndsWith("\nWcfCmxClient: a SDK for controling CameraMix-Pro/FV", server.Service.Comment);
                Assert.Equal(server.Service.Comment, cameraMix.Output.Last());
            }
        }

        /// <summary>Plays at the speed set for 500 ms and gives the server time played per real time.</summary>
        private double PlayedSpeed(FormDriver cameraMix, string speedItem)
        {
            server.Service.CurrentTime = 0;
            cameraMix.Click(speedItem);
            Stopwatch watch = Stopwatch.StartNew();
            cameraMix.Click("playPauseButton");
            System.Threading.Thread.Sleep(500);
            cameraMix.Click("playPauseButton");
            // Both values are in milliseconds, so a speed of 1 gives about 1.
            return server.Service.CurrentTime / watch.ElapsedMilliseconds;
        }

        [Fact]
        public void MiscellaneousPlaybackItemsAreForPlayModeAndChangeTheServerPlayback()
        {
            using (FormDriver cameraMix = Connected(false))
            {
                // The drop-down is opened and closed so that whatever the menu does on opening
                // runs before Enabled is read. In capture mode, forward is disabled; after
                // switching to play mode, speed is enabled.
                ToolStripMenuItem miscellaneous = cameraMix.Get<ToolStripMenuItem>("MiscellaneousMenuItem");
                miscellaneous.ShowDropDown();
                miscellaneous.HideDropDown();
                Assert.False(cameraMix.Get<ToolStripMenuItem>("forwardToolStripMenuItem").Enabled);
                cameraMix.Click("playCaptureButton");
                miscellaneous.ShowDropDown();
                miscellaneous.HideDropDown();
                Assert.True(cameraMix.Get<ToolStripMenuItem>("speedToolStripMenuItem").Enabled);

                // The upper bounds 2, 1 and 0.5 match increased, normal and decreased speed. The
                // lower bounds leave room for click time that the stopwatch counts but play does
                // not.
                Assert.InRange(PlayedSpeed(cameraMix, "increaseSpeedToolStripMenuItem"), 1.4, 2);
                Assert.InRange(PlayedSpeed(cameraMix, "normalSpeedToolStripMenuItem"), 0.7, 1);
                Assert.InRange(PlayedSpeed(cameraMix, "decreaseSpeedToolStripMenuItem"), 0.35, 0.5);

                server.Service.CurrentTime = 5000;
                // Forward adds 1000 ms and backward subtracts 1000 ms: 5000 becomes 6000, then
                // 5000, then 4000.
                cameraMix.Click("forwardToolStripMenuItem");
                Assert.Equal(6000, server.Service.CurrentTime);
                cameraMix.Click("backwardToolStripMenuItem");
                cameraMix.Click("backwardToolStripMenuItem");
                Assert.Equal(4000, server.Service.CurrentTime);
                // Normal speed is set again so later tests on the shared server do not play at the
                // decreased speed left by the last measurement.
                cameraMix.Click("normalSpeedToolStripMenuItem");
            }
        }

        [Fact]
        public void PlaySequencesPlaysTheSelectedPairsAndIsControlledFromItsForm()
        {
            using (FormDriver cameraMix = Connected(true))
            {
                // The four unnamed events, taken in time order, pair up as 1.0–1.5 s and 3.0–3.4
                // s. The asserted ranges after Next and Previous match those two sequences.
                foreach (double time in new[] { 3.4, 1.0, 3.0, 1.5 })
                    server.Service.CreateTimeEvent(time, null);
                // 7000 ms is the time the player is expected to restore once the sequences end.
                server.Service.CurrentTime = 7000;
                // The handler only records texts and times while the dialog is shown. The asserts
                // run after the menu click returns, outside the dialog.
                string oneSelected = null, playing = null, paused = null, ended = null, stopped = null;
                double afterNext = 0, afterPrevious = 0, restored = 0;
                FormDriver.Answer(dialog =>
                {
                    ListBox events = dialog.Controls.OfType<ListBox>().Single();
                    Label status = (Label) dialog.Controls["statusLabel"];
                    // Selecting one event and pressing Play must play nothing and show the "at
                    // least two" message; selecting all four then plays two sequences.
                    events.SetSelected(0, true);
                    FormDriver.PressButton(dialog, "Play");
                    oneSelected = status.Text;
                    for (int i = 1; i < events.Items.Count; i++)
                        events.SetSelected(i, true);
                    FormDriver.PressButton(dialog, "Play");
                    playing = status.Text;
                    // This waits until playback has moved from 7000 into the first sequence before
                    // Next is pressed.
                    FormDriver.Until(() => server.Service.CurrentTime <= 1500);
                    FormDriver.PressButton(dialog, "Next");
                    FormDriver.Until(() => server.Service.CurrentTime >= 3000);
                    afterNext = server.Service.CurrentTime;
                    FormDriver.PressButton(dialog, "Previous");
                    FormDriver.Until(() => server.Service.CurrentTime < 3000);
                    afterPrevious = server.Service.CurrentTime;
                    // Pause is pressed twice, first pausing and then resuming, and playback then
                    // runs to "Sequences ended".
                    FormDriver.PressButton(dialog, "Pause");
                    paused = status.Text;
                    FormDriver.PressButton(dialog, "Pause");
                    FormDriver.Until(() => status.Text == "Sequences ended");
                    ended = status.Text;
                    restored = server.Service.CurrentTime;
                    // Stop right after Play must also end with "Sequences ended".
                    FormDriver.PressButton(dialog, "Play");
                    FormDriver.PressButton(dialog, "Stop");
                    FormDriver.Until(() => status.Text == "Sequences ended");
                    stopped = status.Text;
                    FormDriver.PressButton(dialog, "Close");
                });
                cameraMix.Click("playSequencesToolStripMenuItem");
                Assert.Equal("Select at least two time events: nothing played", oneSelected);
                Assert.Equal("Playing 2 sequence(s)", playing);
                Assert.InRange(afterNext, 3000, 3400);
                Assert.InRange(afterPrevious, 1000, 1500);
                Assert.Equal("Paused", paused);
                Assert.Equal("Sequences ended", ended);
                Assert.Equal(7000, restored);
                Assert.Equal("Sequences ended", stopped);
            }
        }

        [Fact]
        public void TestsAreListedSavedAndSavedAsIntoTheDefaultFolder()
        {
            using (FormDriver cameraMix = Connected(true))
            {
                cameraMix.Click("listAllTestsToolStripMenuItem");
                // Three test paths are listed, and the rebuilt tree shows the two top folders Gait
                // and Jumps.
                Assert.Equal(server.Service.GetAllTestsPaths(), cameraMix.Output.Skip(cameraMix.Output.Length - 3));
                TreeView tree = cameraMix.Get<TreeView>("cmxTestsTreeView");
                tree.Nodes.Clear();
                cameraMix.Click("listTestsHierarchyToolStripMenuItem");
                Assert.Equal(new[] { "Gait", "Jumps" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

                cameraMix.Click("saveButton");
                // Saving walk01, whose number is 3, leaves the server test number at 4.
                Assert.Equal(4, server.Service.TestNumber);

                server.Service.DefaultFolder = server.Test("Jumps");
                cameraMix.Get<TextBox>("docNameTextBox").Text = "copy1";
                // Save As writes the document name into the server's default folder, here Jumps.
                // It reports that folder and refreshes the tree so copy1 appears beside jump01.
                // The copy is deleted afterwards.
                cameraMix.Click("saveAsButton");
                Assert.True(File.Exists(server.Test("Jumps", "copy1.cmx")));
                Assert.Equal("Test saved as: " + server.Test("Jumps"), cameraMix.Output.Last());
                Assert.Equal(new[] { "copy1", "jump01" }, tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                File.Delete(server.Test("Jumps", "copy1.cmx"));

                // The first folder offered is chosen and must become the desktop path. The root is
                // then put back for later tests.
                FormDriver.Answer(FormDriver.ChooseFirstFolder);
                cameraMix.Click("selDefFolderButton");
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), server.Service.DefaultFolder);
                server.Service.DefaultFolder = server.Root;
            }
        }

        [Fact]
        public void DoubleClickShowsAFrameAndAboutShowsTheLibraryBox()
        {
            using (FormDriver cameraMix = Connected(true))
            {
                // The video count is set to 1 before the double click, which must still load a
                // 640×480 frame.
                cameraMix.Get<NumericUpDown>("videoCountNumericUpDown").Value = 1;
                cameraMix.Raise("pictureBox1", "OnDoubleClick");
                Assert.Equal(new Size(640, 480), cameraMix.Get<PictureBox>("pictureBox1").Image.Size);

                // The handler is registered before the about click, and its result is the title of
                // the box it answered.
                Func<string> about = FormDriver.Answer(box => FormDriver.PressButton(box, "OK"));
                cameraMix.Click("aboutToolStripMenuItem");
                Assert.Equal("WcfCmxClient", about());
            }
        }
    }
}
