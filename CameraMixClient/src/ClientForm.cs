/*
 * Windows Forms client that drives a CameraMix server through CmxClient, connecting over TCP (to
 * the local host or a typed address) or over a named channel. Once connected, the form's text
 * boxes, buttons, track bar, tree view and menus turn user edits into property sets and calls on
 * that client, and write the replies to listBox1. Its state is the main `client`, a second
 * `recordControlerClient` opened while an asynchronous record runs, and the
 * recordingOn/playingOn/playModeOn flags. SetRecordingAppearence and
 * SetPlayOrCaptureModeAppearence turn those flags into button images and enabled states. Record
 * completion arrives through the RecordCompleted event, which is moved onto the UI thread before
 * it resets the record state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using CameraMixClient.Properties;
using IPAddressControlLib;
using BioServicesClient;
using Ralralin.Services;

namespace CameraMixClient {
	public partial class ClientForm : Form {
		/// <summary>
		/// Main connection; null while disconnected. Most handlers below use it without a null
		/// check, so their controls are disabled through EnableClientControls(false) in the
		/// constructor and on close.
		/// </summary>
		private CmxClient client = null;
		/// <summary>
		/// Extra connection opened right after RecordAsync and used by RecordControlerClient while
		/// recording; closed and set back to null on stop, on completion and on close.
		/// </summary>
		private CmxClient recordControlerClient = null;

		/// <summary>
		/// Local copies of the record, playback and play-mode states. playingOn and playModeOn are
		/// reloaded from the server in UpdateTestInfo.
		/// </summary>
		bool recordingOn = false;
		bool playingOn = false;
		bool playModeOn = false;

		public ClientForm() {
			InitializeComponent();
			closeButton.Enabled = false;
			// Local host starts checked, so the typed address stays disabled until it is
			// unchecked.
			hostIpAddressControl.Enabled = false;
			hostIpAddressControl.SetAddressBytes(new byte[] { 192, 168, 0, 0 });
			// Everything that needs a server stays disabled until connectButton_Click succeeds.
			EnableClientControls(false);
		}

		private void tcpRadioButton_CheckedChanged(object sender, EventArgs e) {
			DoCheckHostAddressInterface();
		}

		/// <summary>
		/// The address is editable only for TCP without local host. With TCP checked and local host
		/// unchecked it is enabled; with the named channel selected, both the checkbox and the
		/// address are disabled.
		/// </summary>
		private void DoCheckHostAddressInterface() {
			localHostCheckBox.Enabled = tcpRadioButton.Checked;
			hostIpAddressControl.Enabled = tcpRadioButton.Checked && !localHostCheckBox.Checked;
		}

		private void localHostCheckBox_CheckedChanged(object sender, EventArgs e) {
			// The TCP radio is not checked here because the checkbox itself is disabled whenever
			// the named channel is selected.
			hostIpAddressControl.Enabled = !localHostCheckBox.Checked;
		}

		// Connection
		//----------------------------------------------

		private void connectButton_Click(object sender, EventArgs e) {
			byte[] ipaddress;
			if (tcpRadioButton.Checked) {
				ipaddress = localHostCheckBox.Checked ? new byte[] { 127, 0, 0, 1 } : hostIpAddressControl.GetAddressBytes();
				client = CmxClient.NewClient(ipaddress);
			}
			else {
				client = CmxClient.NewClient();
			}
			// A null client means no connection was made.
			if (client != null) {
				listBox1.Items.Add("Coonected to server: " + client.Endpoint.Address + "/" + client.Endpoint.Contract.Name);
				closeButton.Enabled = true;
				connectButton.Enabled = false;
				tcpRadioButton.Enabled = namedRadioButton.Enabled = false;
				hostIpAddressControl.Enabled = localHostCheckBox.Enabled = false;
				EnableClientControls(true);
				// The tree and test info are loaded before the appearance call, so it uses the
				// playModeOn and playingOn values read from the server by UpdateTestInfo.
				BuidTreeTest(cmxTestsTreeView);
				UpdateTestInfo();
				this.SetPlayOrCaptureModeAppearence();
				client.RecordCompleted += new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted);
				// The identity sent to the server is the window title; in TCP mode the address
				// control's text is appended, even when local host was used.
				if (namedRadioButton.Checked)
					client.SignalClientId(this.Text);
				else
					client.SignalClientId(this.Text + " (" + hostIpAddressControl.Text + ')');

			}
			else {
				listBox1.Items.Add("Connection failed");
			}
		}

		private void closeButton_Click(object sender, EventArgs e) {
			if (client != null)
				client.CloseConnection();
			listBox1.Items.Add("Coonection closed");
			client = null;
			// A record still running loses its controller connection and state with the client.
			if (recordControlerClient != null)
				recordControlerClient.CloseConnection();
			recordControlerClient = null;
			recordingOn = false;
			// Clearing recordingOn first makes this restore the Record image;
			// EnableClientControls(false) then disables the mode button again.
			SetRecordingAppearence();
			closeButton.Enabled = false;
			connectButton.Enabled = true;
			tcpRadioButton.Enabled = namedRadioButton.Enabled = true;
			// The checkbox is re-enabled, then it and the address control are restored from the
			// radio button and checkbox.
			localHostCheckBox.Enabled = true;
			DoCheckHostAddressInterface();
			EnableClientControls(false);
		}

		private void docNameTextBox_TextChanged(object sender, EventArgs e) {
			// Runs on each keystroke, and also when UpdateTestInfo fills the box, so the value
			// read from the server is written back.
			client.TestName = docNameTextBox.Text;
		}

		private void testNumNumericUpDown_ValueChanged(object sender, EventArgs e) {
			// Also fires when UpdateTestInfo changes the value, which sends the server's own
			// number back to it.
			client.TestNumber = (int)testNumNumericUpDown.Value;
		}


		// Record / Play
		//-------------------------------------------

		private void playCaptureButton_Click(object sender, EventArgs e) {
			// The mode is requested and then read back, because the server may refuse it. For
			// example, from Capture the request asks for true; if PlayingMode still reads false,
			// the warning says "Switching to Play mode, not executed!" and the buttons keep their
			// look.
			bool newValue = !playModeOn;
			client.PlayingMode = newValue;
			playModeOn = client.PlayingMode;
			if (newValue != playModeOn) {
				string msg = "Switching to " + (newValue ? "Play" : "Capture") + " mode, not executed!";
				MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
				SetPlayOrCaptureModeAppearence();
		}

		private void playPauseButton_Click(object sender, EventArgs e) {
			playingOn = !playingOn;
			// The slider is locked during playback; on pause it jumps to the server's current
			// position.
			timeTrackBar.Enabled = !playingOn;
			client.Playing = playingOn;
			playPauseButton.Image = playingOn ? Resources.pause : Resources.Play;
			if (!playingOn)
				timeTrackBar.Value = (int)client.CurrentTime;
		}

		private void timeTrackBar_Scroll(object sender, EventArgs e) {
			// The position is sent unchanged, on the same scale read back in
			// playPauseButton_Click.
			client.CurrentTime = timeTrackBar.Value;
		}

		private void captureDurationTextBox_TextChanged(object sender, EventArgs e) {
			// Parsing uses the current culture; text that does not parse is ignored and the
			// previous CaptureDuration is kept.
			try { client.CaptureDuration = double.Parse(captureDurationTextBox.Text); }
			catch { }
		}

		/// <summary>
		/// Get client to use during record(for controling completion ...)
		/// </summary>
		private CmxClient RecordControlerClient {
			// Falls back to the main client when no controller connection is open.
			get { return recordControlerClient != null ? recordControlerClient : client; }
		}

		private void recordButton_Click(object sender, EventArgs e) {
			recordingOn = !recordingOn;
			if (recordingOn) {
				// Text that does not parse records for the CaptureDuration kept by the text handler.
				client.RecordAsync(double.TryParse(captureDurationTextBox.Text, out double duration) ? duration : client.CaptureDuration);
				// as recording is async, we create a new client to control completion, set duration ...
				recordControlerClient = CmxClient.NewClient(client);
			}
			else {
				// Stop goes through the controller connection, which is then closed. If none was
				// opened, the main client is told to stop instead.
				if (recordControlerClient != null) {
					recordControlerClient.Recording = false;
					recordControlerClient.CloseConnection();
					recordControlerClient = null;
				}
				else
					client.Recording = false;
			}
			SetRecordingAppearence();
		}

		/// <summary>
		/// Called back when a complete recording is completed
		/// </summary>
		private void client_RecordCompleted(object sender, RecordCompletedEventArgs e) {
			try {
				// Raised on a thread other than the form's owner, it is rerun on the UI thread.
				if (this.InvokeRequired) {
					this.BeginInvoke(new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted), sender, e);
					return;
				}
				// Shows the duration reported by the completed record.
				captureDurationTextBox.Text = e.Duration.ToString();
				recordingOn = false;
				SetRecordingAppearence();
				DisplayTestDuration(client.Duration);
				// we should know the date and time of the test start localy: the server's start time
				// moved by the difference between the local and the server clocks
				long serverDate = client.ServerDateAndTime;
				long localDate = DateTime.Now.ToFileTime();
				long testDuration = client.DateAndTime;
				// The values are FILETIME ticks. If the server clock is 5 s ahead (serverDate −
				// localDate = 50,000,000 ticks), the local start comes out 5 s earlier than the
				// server's start.
				long localTestStartTime = testDuration + localDate - serverDate;
				listBox1.Items.Add("Sever test start time: " + DateTime.FromFileTime(testDuration).ToLongTimeString());
				listBox1.Items.Add("Local test start time: " + DateTime.FromFileTime(localTestStartTime).ToLongTimeString());
				// The record is over, so the controller connection is no longer needed.
				if (recordControlerClient != null) {
					recordControlerClient.CloseConnection();
					recordControlerClient = null;
				}
			}
			catch {
			}
		}

		private void openTestButton_Click(object sender, EventArgs e) {
			try {
				// A missing selection or a failed call throws, and the empty catch below ignores
				// it.
				string path = ((CmxNode)cmxTestsTreeView.SelectedNode).Path;
				if (client.OpenTest(path)) {
					listBox1.Items.Add("Test " + cmxTestsTreeView.SelectedNode.Text + " opened");
					playModeOn = true;
					// UpdateTestInfo reloads playModeOn from client.PlayingMode, so the flag set
					// just above is replaced by the server's value.
					UpdateTestInfo(); // sets also buttons appearence
					SetPlayOrCaptureModeAppearence();
				}
				else
					listBox1.Items.Add("Test " + cmxTestsTreeView.SelectedNode.Text + " NOT opened");
			}
			catch {
			}
		}

		private void cmxTestsTreeView_AfterSelect(object sender, global::System.Windows.Forms.TreeViewEventArgs e) {
			// Nodes are only added by BuidTreeTest as CmxNode; only Test nodes can be opened.
			openTestButton.Enabled = ((CmxNode)e.Node).NodeType == CmxNode.CmxNodeType.Test;
		}

		private void selDefFolderButton_Click(object sender, EventArgs e) {
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Select default files folder";
			// Cancelling the dialog leaves the server's default folder unchanged.
			if (dlg.ShowDialog() == DialogResult.OK) {
				client.DefaultFolder = dlg.SelectedPath;
			}
			dlg.Dispose();
		}

		private void saveAsButton_Click(object sender, EventArgs e) {
			// On success the tree is rebuilt, so the newly saved file appears in it.
			if (client.SaveTestAs(null)) {
				listBox1.Items.Add("Test saved as: " + client.FilePath);
				BuidTreeTest(cmxTestsTreeView);
			}
			else
				listBox1.Items.Add("Test not saved");
		}

		private void saveButton_Click(object sender, EventArgs e) {
			client.SaveTest();
		}

		/// <summary>
		/// Update remote client's inner state after test open or other change 
		/// by this or other remote client
		/// </summary>
		private void UpdateTestInfo() {
			if (client == null)
				return;
			docNameTextBox.Text = client.TestName;
			// As with the other assignments here, setting a control's value fires its change
			// handler, which pushes the value back to the client.
			testNumNumericUpDown.Value = client.TestNumber;
			DisplayTestDuration(client.Duration);
			captureDurationTextBox.Text = client.CaptureDuration.ToString();
			double framerate = client.FrameRate;
			if (framerate > 0)
				timeTrackBar.SmallChange = (int)(1000 / framerate);
			// Maximum is assigned first, so Value is always in range. A count of 4 selects video
			// 4; a count of 0 leaves 0, and pictureBox1_DoubleClick then does nothing.
			videoCountNumericUpDown.Value = videoCountNumericUpDown.Maximum = client.VideoCount;
			listBox1.Items.Add("Default folder: " + client.DefaultFolder);
			listBox1.Items.Add("File path: " + client.FilePath);
			playModeOn = client.PlayingMode;
			playingOn = client.Playing;
		}

		void EnableClientControls(bool enable) {
			docNameTextBox.Enabled = testNumNumericUpDown.Enabled = captureDurationTextBox.Enabled = recordButton.Enabled
				= timeTrackBar.Enabled = playPauseButton.Enabled = testNumNumericUpDown.Enabled
					= enable;
			TEButton.Enabled = enable;
			selDefFolderButton.Enabled = enable;
			cmxTestsTreeView.Enabled = enable;
			playCaptureButton.Enabled = enable;
			saveButton.Enabled = saveAsButton.Enabled = openTestButton.Enabled = enable;
			fileToolStripMenuItem.Enabled = enable;
			MiscellaneousMenuItem.Enabled = enable;
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e) {
			// Shows the whole selected line as a tooltip, for lines wider than the list.
			toolTip1.SetToolTip(listBox1, listBox1.Items[listBox1.SelectedIndex].ToString());
		}

		private void SetPlayOrCaptureModeAppearence() {
			playCaptureButton.Image = playModeOn ? Resources.VideoOn : Resources.PlayMode;
			playPauseButton.Image = playingOn ? Resources.pause : Resources.Play;
			// The track bar and play button are enabled only in play mode, and record only in
			// capture mode. For example, playModeOn true enables both of the first two and
			// disables record.
			recordButton.Enabled = !(timeTrackBar.Enabled = playPauseButton.Enabled = playModeOn);
		}

		/// <summary>
		/// Set appearence depending of recordingOn
		/// </summary>
		private void SetRecordingAppearence() {
			// Invoke runs the update synchronously on the UI thread when this is called from
			// another thread.
			if (this.InvokeRequired) {
				this.Invoke(new SetRecordingAppearenceDlg(SetRecordingAppearence));
			}
			else {
				playCaptureButton.Enabled = !recordingOn;
				recordButton.Image = recordingOn ? Resources.Stop : Resources.Record;
			}
		}

		private delegate void SetRecordingAppearenceDlg();

		private void DisplayTestDuration(double duration) {
			// Shows two decimals; 12.5 gives "12.50" and a track bar maximum of 12500 (1000 steps
			// per duration unit, truncated).
			testDurationLabel.Text = duration.ToString("f2");
			timeTrackBar.Maximum = (int)(duration * 1000);
		}

		private void listAllTestsToolStripMenuItem_Click(object sender, EventArgs e) {
			string[] tests = client.GetAllTestsPaths();
			// A null or empty answer adds nothing to the output.
			if (tests == null || tests.Length == 0)
				return;
			listBox1.Items.AddRange(tests);
		}

		// Create cmx tests tree
		
        private void listTestsHierarchyToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				BuidTreeTest(cmxTestsTreeView);
			}
			catch {}
		}

		private void BuidTreeTest(TreeView treeView) {
			// The tree is rebuilt from scratch: each root folder becomes a top node and is filled
			// recursively.
			treeView.Nodes.Clear();
			string[] rootFolders = client.GetRootFoldersPaths();
			foreach (string folder in rootFolders) {
				CmxNode node = new CmxNode(CmxNode.CmxNodeType.Folder, folder);
				treeView.Nodes.Add(node);
				BuildTestsTreeView(node, folder);
			}
		}

		// builds node tree hierarchically: folders, then files
		private void BuildTestsTreeView(CmxNode node, string folder) {
			string[] foldersPaths = client.GetFoldersPathsIn(folder);
			if (foldersPaths != null && foldersPaths.Length > 0)
				foreach (string f in foldersPaths) {
					CmxNode fnode = new CmxNode(CmxNode.CmxNodeType.Folder, f);
					node.Nodes.Add(fnode);
					BuildTestsTreeView(fnode, f);
				}
			// Tests are added after the subfolders, so subfolder nodes come first among a folder's
			// children.
			string[] testsPaths = client.GetTestsPathsIn(folder);
			if (testsPaths != null)
				foreach (string path in testsPaths) {
					CmxNode tnode = new CmxNode(CmxNode.CmxNodeType.Test, path);
					node.Nodes.Add(tnode);
				}
		}

		// Misc. Menu
		private void MiscellaneousMenuItem_DropDownOpening(object sender, EventArgs e) {
			// Checked each time the menu opens: the speed, direction and sequence items are
			// enabled only in play mode.
			forwardToolStripMenuItem.Enabled = backwardToolStripMenuItem.Enabled = speedToolStripMenuItem.Enabled
			= playModeOn;
			playSequencesToolStripMenuItem.Enabled = playModeOn;
		}

		// Time events

		private void TEButton_Click(object sender, EventArgs e) {
			try {
				double moment = -1;
				string name = null;
				// Goes through the controller connection, so it also works while a record is
				// running. A null answer means the event was not created.
				string goodName = RecordControlerClient.CreateTimeEvent(moment, name);
				if (goodName != null) {
					// The event is renamed with a local time stamp.
					name = "TE_" + System.DateTime.Now.ToLongTimeString();
					// A refused rename leaves the event under the name the server gave it.
					listBox1.Items.Add("TE created: " + (RecordControlerClient.SetTimeEventName(goodName, name) ? name : goodName));
				}
				else
					listBox1.Items.Add("TE not created");
			}
			catch (Exception ex) {
				listBox1.Items.Add("TE not created: " + ex.Message);
			}
		}

		private void listAllTimeEventsToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				string[] names = client.GetTimeEventsNames();
				// A null array throws here, and the empty catch ignores it.
				listBox1.Items.Add("Count of TEs: " + names.Length);
				foreach (string name in names)
					listBox1.Items.Add("   " + name + " at " + client.GetTimeEventTimeText(name));
			}
			catch { }
		}

		private void suppressLastTimeEventToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				string[] names = client.GetTimeEventsNames();
				if (names != null && names.Length > 0)
					client.SuppressTimeEvent(names[names.Length - 1]);
			}
			catch { }
		}

		// Static measures

		private void listAllStaticMeasuresToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				string[] names = client.GetMeasuresNames();
				listBox1.Items.Add("Count of Measures: " + names.Length);
				foreach (string name in names)
					listBox1.Items.Add("   " + name + " = " + client.GetMeasureValueText(name) + " at " + client.GetMeasureTimeText(name));
			}
			catch {
			}
		}

		private void suppressLastStaticMeasureToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				string[] names = client.GetMeasuresNames();
				if (names != null && names.Length > 0)
					client.SuppressMeasure(names[names.Length - 1]);
			}
			catch { }
		}

		private void setTestImageToolStripMenuItem_Click(object sender, EventArgs e) {
			OpenFileDialog fileDlg = new OpenFileDialog();
			fileDlg.Title = "Select an image file (Jpeg, Png,Gif,...)";
			try {
				if (fileDlg.ShowDialog() == DialogResult.OK) {
					// The file's raw bytes are sent as they are; a read error is not caught here,
					// but the dialog is still disposed.
					byte[] image = File.ReadAllBytes(fileDlg.FileName);
					client.SetTestImage(image);
				}
			}
			finally {
				fileDlg.Dispose();
			}
		}

		// display an image (frame) of the current selected video in pictureBox1
		private void pictureBox1_DoubleClick(object sender, EventArgs e) {
			try {
				// The up-down gives the video number; 0 means none is selected.
				if (client != null && videoCountNumericUpDown.Value > 0) {
					// The stream stays open because GDI+ needs it for as long as the image is in
					// use.
					MemoryStream stm = new MemoryStream(client.GetImage((int)videoCountNumericUpDown.Value));
					System.Drawing.Image previous = pictureBox1.Image;
					pictureBox1.Image = System.Drawing.Image.FromStream(stm);
					// The old image is disposed only after it has been replaced, so the picture
					// box never shows a disposed image.
					if (previous != null)
						previous.Dispose();
				}
			}
			catch (Exception ex){
				Debug.WriteLine(ex.ToString());
			}
		}

		private void dateAndTimeToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				// Converts the server's FILETIME value to local time.
				DateTime dt = DateTime.FromFileTime(client.DateAndTime);
				listBox1.Items.Add("Date & Time of test: " + dt.ToShortDateString() + ' '
				+ dt.ToShortTimeString());
			}
			catch { }
		}

		private void commentToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				client.Comment = "CameraMix-Pro/FV: softwares for recording/viewing multi vidéo";
				client.AppendComment("\nWcfCmxClient: a SDK for controling CameraMix-Pro/FV");
				// Reads back the combined comment as the server now holds it.
				listBox1.Items.Add(client.Comment);
			}
			catch { }
		}


		private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
			MessageBox.Show("Demonstration programm showing how to use WcfCmxClient dll, Ralralin ©  2013"
			, "WcfCmxClient", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void decreaseSpeedToolStripMenuItem_Click(object sender, EventArgs e) {
			// The three speed items pass -1, 0 and 1.
			client.ChangeSpeed(-1);
		}

		private void normalSpeedToolStripMenuItem_Click(object sender, EventArgs e) {
			client.ChangeSpeed(0);
		}

		private void increaseSpeedToolStripMenuItem_Click(object sender, EventArgs e) {
			client.ChangeSpeed(1);
		}

		private void backwardToolStripMenuItem_Click(object sender, EventArgs e) {
			client.Backward();
		}

		private void forwardToolStripMenuItem_Click(object sender, EventArgs e) {
			client.Forward();
		}

		private void playSequencesToolStripMenuItem_Click(object sender, EventArgs e) {
			PlaySequencesForm form = new PlaySequencesForm(client);
			// Shown modally and disposed once closed.
			form.ShowDialog();
			form.Dispose();
		}
	}
}
