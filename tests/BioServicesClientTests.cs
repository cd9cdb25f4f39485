using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Every test in the "server" collection receives the same ServerFixture, and xUnit does not
    /// run tests of one collection in parallel. A test that changes server state, such as
    /// DefaultFolder, must set it back for the tests that follow.
    /// </summary>
    [Collection("server")]
    public class BioServicesClientTests
    {
        private readonly ServerFixture server;

        /// <summary>
        /// xUnit injects the collection's shared fixture here. It is not created for each test.
        /// </summary>
        public BioServicesClientTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>The window connected over TCP to the address typed, with walk01 open in play mode or a new test in capture mode.</summary>
        private FormDriver Connected(bool playMode)
        {
            // The test is opened on the server before the form is created, so the first connect
            // already finds walk01 to show.
            server.OpenWalk01(playMode);
            FormDriver bio = new FormDriver(new BioServicesClient.ClientForm());
            // The address is typed before connecting, so the form connects to the loopback address
            // rather than through any other choice.
            bio.TypeAddress("127.0.0.1");
            bio.Connect();
            return bio;
        }

        [Fact]
        public void ConnectShowsTheOpenTestAndCloseRestoresTheUnconnectedState()
        {
            server.OpenWalk01(true);
            using (FormDriver bio = new FormDriver(new BioServicesClient.ClientForm()))
            {
                // Before any address is typed, the address box is disabled, and both the save
                // button and the name box stay disabled until a connection exists.
                Assert.False(bio.Get<Control>("hostIpAddressControl").Enabled);
                Assert.False(bio.Get<Button>("saveButton").Enabled || bio.Get<TextBox>("docNameTextBox").Enabled);
                bio.TypeAddress("127.0.0.1");
                // TypeAddress alone enables the address box; no connection has been made yet.
                Assert.True(bio.Get<Control>("hostIpAddressControl").Enabled);
                bio.Connect();
                // The first output line names the endpoint and is matched exactly as the form
                // writes it.
                Assert.StartsWith("Coonected to server: net.tcp://127.0.0.1/Ralralin.Services", bio.Output[0]);
                Assert.Equal("walk01", bio.Get<TextBox>("docNameTextBox").Text);
                // These are walk01's values from the fixture: test number 3, a duration of 12.50 s
                // shown with two decimals, a capture duration of 0.04 and 2 videos.
                Assert.Equal(3, bio.Get<NumericUpDown>("testNumNumericUpDown").Value);
                Assert.Equal("12.50", bio.Get<Label>("testDurationLabel").Text);
                Assert.Equal(0.04, double.Parse(bio.Get<TextBox>("captureDurationTextBox").Text));
                Assert.Equal(2, bio.Get<NumericUpDown>("videoCountNumericUpDown").Value);
                Assert.Contains("Default folder: " + server.Service.DefaultFolder, bio.Output);
                Assert.Contains("File path: " + server.Test("Gait"), bio.Output);
                // Connecting fills the tree with the two top folders of the fixture's test tree.
                Assert.Equal(new[] { "Gait", "Jumps" }, bio.Get<TreeView>("cmxTestsTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text));

                bio.Click("closeButton");
                // Closing restores the unconnected state: connect and the address box are enabled
                // again, and recording, mode switching, saving and renaming are all disabled.
                Assert.Equal("Coonection closed", bio.Output.Last());
                Assert.True(bio.Get<Button>("connectButton").Enabled);
                Assert.False(bio.Get<Button>("recordButton").Enabled || bio.Get<Button>("playCaptureButton").Enabled);
                Assert.False(bio.Get<Button>("saveButton").Enabled || bio.Get<TextBox>("docNameTextBox").Enabled);
                Assert.True(bio.Get<Control>("hostIpAddressControl").Enabled);
            }
        }

        [Fact]
        public void EditedNameNumberAndCaptureDurationReachTheServer()
        {
            using (FormDriver bio = Connected(true))
            {
                bio.Get<TextBox>("docNameTextBox").Text = "renamed";
                bio.Get<NumericUpDown>("testNumNumericUpDown").Value = 7;
                // The valid value is set first and then an unparsable one. The assert below
                // expects the server to keep 0.05, so "0.0x" must not reach it.
                bio.Get<TextBox>("captureDurationTextBox").Text = "0.05";
                bio.Get<TextBox>("captureDurationTextBox").Text = "0.0x";
                Assert.Equal("renamed", server.Service.TestName);
                Assert.Equal(7, server.Service.TestNumber);
                Assert.Equal(0.05, server.Service.CaptureDuration);
            }
        }

        [Fact]
        public void ModeSwitchesAndTheRefusalWhileRecordingIsWarned()
        {
            using (FormDriver bio = Connected(true))
            {
                // walk01 was opened in play mode, so this click switches to capture mode, which
                // enables recording.
                bio.Click("playCaptureButton");
                Assert.False(server.Service.PlayingMode);
                Assert.True(bio.Get<Button>("recordButton").Enabled);

                // The recording flag is set directly on the service so that the switch is refused.
                // It is cleared before any assert runs, so a failing assert cannot leave the
                // shared server recording.
                server.Service.Recording = true;
                Func<string> warning = FormDriver.Answer(box => FormDriver.PressButton(box, "OK"));
                bio.Click("playCaptureButton");
                server.Service.Recording = false;
                // The value the handler returns is the title of the box it answered. The mode
                // stays capture and recording stays available.
                Assert.Equal("Warning", warning());
                Assert.False(server.Service.PlayingMode);
                Assert.True(bio.Get<Button>("recordButton").Enabled);
            }
        }

        [Fact]
        public void PlayMovesTheServerTimeAndTheBarFollowsAndSetsIt()
        {
            using (FormDriver bio = Connected(true))
            {
                bio.Click("playPauseButton");
                Assert.True(server.Service.Playing);
                // Until polls the condition and returns false if it never becomes true. Here it
                // waits for more than 100 ms of played server time.
                Assert.True(FormDriver.Until(() => server.Service.CurrentTime > 100));
                bio.Click("playPauseButton");
                TrackBar bar = bio.Get<TrackBar>("timeTrackBar");
                // After the pause, the bar shows the server time in whole milliseconds.
                Assert.Equal((int) server.Service.CurrentTime, bar.Value);

                // Setting Value alone does not raise Scroll, so OnScroll is raised by hand to make
                // the form send 5000 ms to the server.
                bar.Value = 5000;
                bio.Raise("timeTrackBar", "OnScroll");
                Assert.Equal(5000, server.Service.CurrentTime);
            }
        }

        [Fact]
        public void RecordIsStoppedByTheButtonThroughASecondClientOrEndsByItself()
        {
            using (FormDriver bio = Connected(false))
            {
                // "30" is set first and then cleared. The later check that the duration is under
                // 30 shows that the empty text did not replace 30, and that the button stopped the
                // record before it could end by itself.
                bio.Get<TextBox>("captureDurationTextBox").Text = "30";
                bio.Get<TextBox>("captureDurationTextBox").Text = "";
                bio.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                // A recordControlerClient object exists on the form while the record runs. Mode
                // switching is disabled until the record stops.
                Assert.NotNull(bio.Get<object>("recordControlerClient"));
                Assert.False(bio.Get<Button>("playCaptureButton").Enabled);
                bio.Click("recordButton");
                Assert.True(bio.Get<Button>("playCaptureButton").Enabled);
                // The duration shown is the server duration formatted with two decimals, for
                // example 2.345 becomes "2.35".
                Assert.True(FormDriver.Until(() => !server.Service.Recording && bio.Get<Label>("testDurationLabel").Text == server.Service.Duration.ToString("f2")));
                Assert.True(server.Service.Duration < 30);

                // With a 0.3 s capture the record ends without a click. The form then drops
                // recordControlerClient, re-enables the mode button and writes the measured
                // duration back into the capture box.
                bio.Get<TextBox>("captureDurationTextBox").Text = "0.3";
                bio.Click("recordButton");
                Assert.True(FormDriver.Until(() => bio.Get<object>("recordControlerClient") == null && bio.Get<Button>("playCaptureButton").Enabled));
                Assert.InRange(server.Service.Duration, 0.3, 5);
                Assert.Equal(server.Service.Duration.ToString("f2"), bio.Get<Label>("testDurationLabel").Text);
                // The duration written back is compared to six decimal places, not in the "f2"
                // form the label uses.
                Assert.Equal(server.Service.Duration, double.Parse(bio.Get<TextBox>("captureDurationTextBox").Text), 6);

                bio.Get<TextBox>("captureDurationTextBox").Text = "30";
                bio.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                // Closing during a record leaves the server recording; EndRecordOfClosedClient
                // ends it so the reconnected form can start and stop a new record.
                bio.Click("closeButton");
                server.EndRecordOfClosedClient();
                bio.Connect();
                bio.Get<TextBox>("captureDurationTextBox").Text = "30";
                bio.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                Assert.NotNull(bio.Get<object>("recordControlerClient"));
                bio.Click("recordButton");
                // This time the capture box holds Duration.ToString() in full, so the text
                // comparison is exact.
                Assert.True(FormDriver.Until(() => !server.Service.Recording && bio.Get<TextBox>("captureDurationTextBox").Text == server.Service.Duration.ToString()));
            }
        }

        [Fact]
        public void TimeEventButtonCreatesANamedEventWhileRecording()
        {
            using (FormDriver bio = Connected(false))
            {
                bio.Get<TextBox>("captureDurationTextBox").Text = "30";
                bio.Click("recordButton");
                Assert.True(FormDriver.Until(() => server.Service.Recording));
                // A time event created during a record gets a name beginning "TE_", and the form
                // writes that name into its output.
                bio.Click("TEButton");
                string name = server.Service.GetTimeEventsNames().Single();
                Assert.StartsWith("TE_", name);
                Assert.Equal("TE created: " + name, bio.Output.Last());
                bio.Click("recordButton");
                Assert.True(FormDriver.Until(() => !server.Service.Recording && bio.Get<Label>("testDurationLabel").Text == server.Service.Duration.ToString("f2")));
            }
        }

        [Fact]
        public void DoubleClickOnThePictureShowsTheSelectedVideoFrame()
        {
            using (FormDriver bio = Connected(true))
            {
                bio.Raise("pictureBox1", "OnDoubleClick");
                // A double click loads a 640×480 frame into the picture box.
                Assert.Equal(new Size(640, 480), bio.Get<PictureBox>("pictureBox1").Image.Size);
            }
        }

        [Fact]
        public void DefaultFolderIsSelectedAndTheTestSaved()
        {
            using (FormDriver bio = Connected(true))
            {
                // The folder dialog is answered with its first folder, and the server's default
                // folder is expected to become the desktop path.
                FormDriver.Answer(FormDriver.ChooseFirstFolder);
                bio.Click("selDefFolderButton");
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), server.Service.DefaultFolder);
                // The default folder is set back to the fixture root for the later tests.
                server.Service.DefaultFolder = server.Root;

                bio.Get<TextBox>("docNameTextBox").Text = "saved1";
                bio.Click("saveButton");
                // The file is expected in the Gait folder, where the open test walk01 lives, and
                // not in the fixture root. It is deleted so the tree stays as the other tests
                // expect.
                Assert.True(File.Exists(server.Test("Gait", "saved1.cmx")));
                File.Delete(server.Test("Gait", "saved1.cmx"));
            }
        }

        [Fact]
        public void TestsAreListedAndOpenedFromTheTree()
        {
            using (FormDriver bio = Connected(false))
            {
                bio.Click("listAllTestsToolStripMenuItem");
                // The server holds three tests, and listing writes each of their paths as one
                // output line.
                Assert.Equal(server.Service.GetAllTestsPaths(), bio.Output.Skip(bio.Output.Length - 3));

                bio.Get<TabControl>("tabControl1").SelectedIndex = 1;
                TreeView tree = bio.Get<TreeView>("cmxTestsTreeView");
                // The tree is cleared first, so the nodes checked below can only come from the
                // hierarchy menu item.
                tree.Nodes.Clear();
                bio.Click("listTestsHierarchyToolStripMenuItem");
                TreeNode gait = tree.Nodes[0];
                // Gait holds the Subject1 folder, which contains walk02, and the test walk01.
                Assert.Equal(new[] { "Subject1", "walk01" }, gait.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("walk02", gait.Nodes[0].Nodes[0].Text);
                tree.SelectedNode = gait;
                // A folder node leaves openTestButton disabled; the node under Jumps, which is
                // test jump01, enables it.
                Assert.False(bio.Get<Button>("openTestButton").Enabled);
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                Assert.True(bio.Get<Button>("openTestButton").Enabled);
                bio.Click("openTestButton");
                Assert.Contains("Test jump01 opened", bio.Output);
                Assert.Equal("jump01", bio.Get<TextBox>("docNameTextBox").Text);
                Assert.Equal("4.20", bio.Get<Label>("testDurationLabel").Text);
                // The bar's maximum is the duration in milliseconds: 4.20 s × 1000 = 4200.
                Assert.Equal(4200, bio.Get<TrackBar>("timeTrackBar").Maximum);

                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                string moved = server.Test("jump01.moved");
                // The file is moved away so opening fails. It is moved back before the assert, so
                // a failing assert still leaves the fixture intact.
                File.Move(server.Test("Jumps", "jump01.cmx"), moved);
                bio.Click("openTestButton");
                File.Move(moved, server.Test("Jumps", "jump01.cmx"));
                Assert.Equal("Test jump01 NOT opened", bio.Output.Last());
            }
        }

        [Fact]
        public void TimeEventsAndMeasuresAreListedAndTheLastSuppressed()
        {
            using (FormDriver bio = Connected(true))
            {
                server.Service.CreateTimeEvent(1.5, "start");
                server.Service.CreateTimeEvent(2.4, "end");
                bio.Click("listAllTimeEventsToolStripMenuItem");
                // Each time event is listed with its time in seconds and two decimals, for example
                // 1.5 becomes "1.50 s". Suppressing removes the event created last.
                Assert.Equal(new[] { "Count of TEs: 2", "   start at 1.50 s", "   end at 2.40 s" }, bio.Output.Skip(bio.Output.Length - 3));
                bio.Click("suppressLastTimeEventToolStripMenuItem");
                Assert.Equal(new[] { "start" }, server.Service.GetTimeEventsNames());

                bio.Click("listAllStaticMeasuresToolStripMenuItem");
                // walk01 carries two measures, listed as name, value, unit and time. Suppressing
                // removes Step length, the last one.
                Assert.Equal(new[] { "Count of Measures: 2", "   Knee angle = 42.50 deg at 3.20 s", "   Step length = 0.68 m at 5.60 s" }, bio.Output.Skip(bio.Output.Length - 3));
                bio.Click("suppressLastStaticMeasureToolStripMenuItem");
                Assert.Equal(new[] { "Knee angle" }, server.Service.GetMeasuresNames());
            }
        }

        [Fact]
        public void ChosenImageFileIsSentAsTheTestImage()
        {
            // The image file is made before the form connects. The answered file dialog then picks
            // it.
            string file = server.PictureFile("red.png", Color.Red);
            using (FormDriver bio = Connected(true))
            {
                FormDriver.Answer(dialog => FormDriver.ChooseFile(dialog, file));
                bio.Click("setTestImageToolStripMenuItem");
                // GetImage returns encoded bytes. The pixel at (320, 240), the centre of a 640×480
                // frame, is checked with loose colour bounds, so a small colour change in encoding
                // still passes.
                using (Bitmap frame = new Bitmap(new MemoryStream(server.Service.GetImage(1))))
                    Assert.True(frame.GetPixel(320, 240).R > 200 && frame.GetPixel(320, 240).G < 60);
            }
        }

        [Fact]
        public void AboutShowsTheLibraryBox()
        {
            using (FormDriver bio = new FormDriver(new BioServicesClient.ClientForm()))
            {
                Func<string> about = FormDriver.Answer(box => FormDriver.PressButton(box, "OK"));
                bio.Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick();
                // The about box opens without any connection, and its title is "WcfCmxClient".
                Assert.Equal("WcfCmxClient", about());
            }
        }
    }
}
