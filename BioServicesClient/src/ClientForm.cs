/*
 * A WinForms front end drives a CmxClient service connection. The user picks TCP (to the address
 * in the IP box, prefilled with this machine's address) or a named channel and connects. The form
 * then copies the service's test state (name, number, durations, frame rate, play/capture mode)
 * into its controls, and the change handlers write edits back. The fields client,
 * recordControlerClient, recordingOn, playModeOn and playingOn hold the shared state. Most
 * client-bound controls stay disabled through EnableClientControls(false) until a connection
 * succeeds. Recording opens a second client built from the first, which is closed when recording
 * stops, completes or the connection is closed.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO;
using System.Net.Sockets;
using System.Diagnostics;
using System.Drawing;
using Ralralin.Services;

namespace BioServicesClient
{
	public partial class ClientForm : Form
	{
		/// <summary>
		/// Signature used by SetRecordingAppearence to re-enter itself on the UI thread through
		/// Invoke.
		/// </summary>
		private delegate void SetRecordingAppearenceDlg();
		/// <summary>
		/// Null while disconnected; set by connectButton_Click and cleared by closeButton_Click.
		/// </summary>
		private CmxClient client = null;

		/// <summary>
		/// The IP box starts disabled because the local host checkbox is checked by default; it is
		/// still filled with this machine's address so that unchecking shows a usable value.
		/// </summary>
		public ClientForm()
		{
			InitializeComponent();
			closeButton.Enabled = false;
			hostIpAddressControl.Enabled = false;
			System.Net.IPAddress ip = GetLocalIPAddress();
			if (ip != null)
				hostIpAddressControl.SetAddressBytes(ip.GetAddressBytes());
			EnableClientControls(false);
		}

		public static System.Net.IPAddress GetLocalIPAddress()
		{
			System.Net.IPAddress retVal = null;
			System.Net.IPHostEntry ipcfg = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
			if (ipcfg.AddressList.Length > 1)
			{
				for (int i = 0; i < ipcfg.AddressList.Length && retVal == null; i++)
					if (ipcfg.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
						retVal = ipcfg.AddressList[i];
				if (retVal == null)
					retVal = ipcfg.AddressList[0];
			}
			else
				retVal = ipcfg.AddressList[0];
			return retVal;
		}

		private void tcpRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			DoCheckHostAddressInterface();
		}

		/// <summary>
		/// The IP box is editable only under TCP with local host unchecked; choosing the named
		/// channel disables both the checkbox and the box.
		/// </summary>
		private void DoCheckHostAddressInterface()
		{
			localHostCheckBox.Enabled = tcpRadioButton.Checked;
			hostIpAddressControl.Enabled = tcpRadioButton.Checked && !localHostCheckBox.Checked;
		}


		/// <summary>
		/// Reachable only while TCP is selected, since DoCheckHostAddressInterface disables the
		/// checkbox otherwise.
		/// </summary>
		private void localHostCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			hostIpAddressControl.Enabled = !localHostCheckBox.Checked;
		}

		/// <summary>
		/// Toggled by the record button, cleared on completion or close; read by
		/// SetRecordingAppearence.
		/// </summary>
		private bool recordingOn = false;
		
		private void connectButton_Click(object sender, EventArgs e)
		{
			// Under TCP the address comes from the IP box even when local host is checked, which
			// is why the constructor fills the box with the local address.
			if (tcpRadioButton.Checked)
			{
				byte[] adrIP = hostIpAddressControl.GetAddressBytes();
				client = CmxClient.NewClient(adrIP);
			}
			else
			{
				client = CmxClient.NewClient();
			}
			// A null result from NewClient is the only failure signal handled here.
			if (client != null)
			{
				listBox1.Items.Add("Coonected to server: " + client.Endpoint.Address + "/" + client.Endpoint.Contract.Name);
				closeButton.Enabled = true;
				connectButton.Enabled = false;
				tcpRadioButton.Enabled = namedRadioButton.Enabled = false;
				hostIpAddressControl.Enabled = localHostCheckBox.Enabled = false;
				EnableClientControls(true);
				// Fills the controls before subscribing to RecordCompleted, so the form shows the
				// service's state before any completion can arrive.
				UpdateTestInfo();
				client.RecordCompleted += new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted);
			}
			else
			{
				listBox1.Items.Add("Connection failed");
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			if (client != null)
				client.CloseConnection();
			listBox1.Items.Add("Coonection closed");
			// The main client is cleared first; a record still running loses its controller client
			// and state with it.
			client = null;
			// A record still running loses its controller client and state with the client.
			if (recordControlerClient != null)
				recordControlerClient.CloseConnection();
			recordControlerClient = null;
			recordingOn = false;
			SetRecordingAppearence();
			closeButton.Enabled = false;
			connectButton.Enabled = true;
			tcpRadioButton.Enabled = namedRadioButton.Enabled = true;
			localHostCheckBox.Enabled = true;
			DoCheckHostAddressInterface();
			EnableClientControls(false);
		}

		/// <summary>
		/// Pulls every displayed value from the service. Setting the text and number fires their
		/// change handlers, which write the same values back to the client. The track bar works in
		/// thousandths of the duration unit, so a frame rate of 25 gives a small step of 1000 / 25
		/// = 40.
		/// </summary>
		private void UpdateTestInfo()
		{
			if (client == null)
				return;
			docNameTextBox.Text = client.GetTestName(); // to force the service implementation
			docNameTextBox.Text = client.TestName;
			testNumNumericUpDown.Value = client.TestNumber;

			DisplayTestDuration(client.Duration);

			captureDurationTextBox.Text = client.CaptureDuration.ToString();
			timeTrackBar.SmallChange = (int)(1000 / client.FrameRate);
			// The chained assignment sets Maximum first, then Value to the same count, so Value
			// never exceeds Maximum.
			videoCountNumericUpDown.Value = videoCountNumericUpDown.Maximum = client.VideoCount;
			listBox1.Items.Add("Default folder: " + client.DefaultFolder);
			listBox1.Items.Add("File path: " + client.FilePath);
			
			// Both flags are refreshed from the service before SetPlayOrCaptureModeAppearence
			// reads them.
			playModeOn = client.PlayingMode;
			playingOn = client.Playing;

			BuidTreeTest(cmxTestsTreeView);
			
			SetPlayOrCaptureModeAppearence();
		}


		private void docNameTextBox_TextChanged(object sender, EventArgs e)
		{
			client.TestName = docNameTextBox.Text;
		}

		private void testNumNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			client.TestNumber = (int)testNumNumericUpDown.Value;
		}

		/// <summary>
		/// Text that does not parse, such as an empty box while typing, is ignored and the previous
		/// capture duration stays.
		/// </summary>
		private void captureDurationTextBox_TextChanged(object sender, EventArgs e)
		{
			try
			{
				client.CaptureDuration = double.Parse(captureDurationTextBox.Text);
			}
			catch { }
		}

		private bool playModeOn = false;
		/// <summary>
		/// PlayingMode is read back after being set, to learn whether the service accepted the
		/// switch; a refused switch shows a warning and leaves the buttons as they were.
		/// </summary>
		private void playCaptureButton_Click(object sender, EventArgs e)
		{
			bool play = !playModeOn;
			client.PlayingMode = play;
			playModeOn = client.PlayingMode;
			if (play != playModeOn)
			{
				string msg = "Switching to " + (play ? "Play" : "Capture") + " mode, not executed!";
				MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
				SetPlayOrCaptureModeAppearence();
		}

		private bool playingOn = false;
		/// <summary>
		/// The track bar is disabled while playing. On pause it jumps to client.CurrentTime,
		/// truncated to int, in the same units timeTrackBar_Scroll writes.
		/// </summary>
		private void playPauseButton_Click(object sender, EventArgs e)
		{
			playingOn = !playingOn;
			timeTrackBar.Enabled = !playingOn;
			client.Playing = playingOn;
			playPauseButton.Image = playingOn ? Properties.Resources.pause : Properties.Resources.Play;
			if (!playingOn)
				timeTrackBar.Value = (int)client.CurrentTime;
		}

		private void timeTrackBar_Scroll(object sender, EventArgs e)
		{
			client.CurrentTime = timeTrackBar.Value;
		}

		/// <summary>
		/// Non-null only between starting a record and its stop, completion or the connection's
		/// close.
		/// </summary>
		private CmxClient recordControlerClient = null;
		/// <summary>
		/// Returns the client that controls the record status: the one created with NewClient(CmxClient)
		/// </summary>
		private CmxClient RecordControlerClient
		{
			get { return recordControlerClient != null ? recordControlerClient : client; }
		}
		/// <summary>
		/// Starting calls RecordAsync on the main client and opens the controller. Stopping goes
		/// through the controller client when one exists, otherwise through the main client.
		/// </summary>
		private void recordButton_Click(object sender, EventArgs e)
		{
			recordingOn = !recordingOn;
			if (recordingOn)
			{
				// Text that does not parse records for the capture duration kept by the text handler.
				client.RecordAsync(double.TryParse(captureDurationTextBox.Text, out double duration) ? duration : client.CaptureDuration);
				//Another client is needed to break the record process when all memory is used.
				recordControlerClient = CmxClient.NewClient(client);
			}
			else if (recordControlerClient != null)
			{
				recordControlerClient.Recording = false;
				recordControlerClient.CloseConnection();
				recordControlerClient = null;
			}
			else
				client.Recording = false;
			SetRecordingAppearence();
		}

		/// <summary>
		/// The duration text set here fires captureDurationTextBox_TextChanged, so the client's
		/// capture duration becomes the recorded one. The controller client is no longer needed and
		/// is closed.
		/// </summary>
		void client_RecordCompleted(object sender, RecordCompletedEventArgs e)
		{
			// Raised off the UI thread, the handler is rerun on it.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler<RecordCompletedEventArgs>(client_RecordCompleted), sender, e);
				return;
			}
			captureDurationTextBox.Text = e.Duration.ToString();
			recordingOn = false;
			SetRecordingAppearence();
			DisplayTestDuration(client.Duration);
			if (recordControlerClient != null)
			{
				recordControlerClient.CloseConnection();
				recordControlerClient = null;
			}
		}

		private void TEButton_Click(object sender, EventArgs e)
		{
			try{
				// Goes through RecordControlerClient so time events can be created while the main
				// client is busy recording; the -1 and null arguments are passed to the service as
				// they are.
				string timeEventID = RecordControlerClient.CreateTimeEvent(-1, null);
				if (timeEventID != null)
				{
					string name = "TE_" + DateTime.Now.ToLongTimeString();
					// A refused rename leaves the event under the name the service gave it.
					listBox1.Items.Add("TE created: " + (RecordControlerClient.SetTimeEventName(timeEventID, name) ? name : timeEventID));
				}
				else
					listBox1.Items.Add("TE not created");
			}
			catch (Exception ee)
			{
				listBox1.Items.Add("TE not created: " + ee.Message);
			}
		}

		/// <summary>
		/// Fetches an image for the video index in the up/down box, only when it is above zero; any
		/// failure is only written to debug output.
		/// </summary>
		private void pictureBox1_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (client != null && videoCountNumericUpDown.Value > 0)
				{
					MemoryStream stream = new MemoryStream(client.GetImage((int)videoCountNumericUpDown.Value));
					// Image.FromStream needs its stream to stay open for as long as the image is
					// used. The image it replaces is released.
					Image previous = pictureBox1.Image;
					pictureBox1.Image = Image.FromStream(stream);
					if (previous != null)
						previous.Dispose();
				}
			}
			catch (Exception ee)
			{
			    System.Diagnostics.Debug.WriteLine(ee.ToString());
			}
		}

		private void selDefFolderButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Select default files folder";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				client.DefaultFolder = dlg.SelectedPath;
			}
			dlg.Dispose();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			client.SaveTest();
		}

		/// <summary>
		/// The about menu and the connection controls are left out; they are managed by the connect
		/// and close handlers.
		/// </summary>
		private void EnableClientControls(bool enable)
		{
			docNameTextBox.Enabled = saveButton.Enabled = enable;
			testNumNumericUpDown.Enabled = enable;
			timeTrackBar.Enabled = enable;
			playPauseButton.Enabled = enable;
			recordButton.Enabled = enable;
			playCaptureButton.Enabled = enable;
			TEButton.Enabled = enable;
			selDefFolderButton.Enabled = enable;
			cmxTestsTreeView.Enabled = enable;
			fileToolStripMenuItem.Enabled = enable;
			MiscellaneousMenuItem.Enabled = enable;

		}

		/// <summary>
		/// Shows the selected line in full as a tooltip, for lines wider than the list box.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(listBox1, listBox1.Items[listBox1.SelectedIndex].ToString());		
		}

		/// <summary>
		/// Play mode enables play/pause and the track bar and disables record; capture mode does
		/// the reverse.
		/// </summary>
		private void SetPlayOrCaptureModeAppearence() 
		{
			playCaptureButton.Image = playModeOn ? Properties.Resources.VideoOn : Properties.Resources.PlayMode;
			playPauseButton.Image = playingOn ? Properties.Resources.pause : Properties.Resources.Play;
			playPauseButton.Enabled = timeTrackBar.Enabled = playModeOn;
			recordButton.Enabled = !playModeOn;
		}

		private void SetRecordingAppearence()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new SetRecordingAppearenceDlg(SetRecordingAppearence));
			}
			else
			{
				playCaptureButton.Enabled = !recordingOn;
				recordButton.Image = recordingOn ? Properties.Resources.Stop : Properties.Resources.Record;
			}
		}

		/// <summary>
		/// A duration of 12.3456 shows "12.35" and gives the track bar a maximum of 12345.
		/// </summary>
		private void DisplayTestDuration(double duration) 
		{
			testDurationLabel.Text = duration.ToString("f2");
			timeTrackBar.Maximum = (int)(duration * 1000);
		}

		private void listAllTestsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string[] docs = client.GetAllTestsPaths();
			if (docs == null || docs.Length == 0)
				return;

			listBox1.Items.AddRange(docs);
		}

		private void listTestsHierarchyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
			    BuidTreeTest(cmxTestsTreeView);
			}
			catch { }
		}

		/// <summary>
		/// Writes the folder name, then recurses into subfolders three spaces deeper, then lists
		/// the folder's tests, so each folder's subfolders come before its own tests.
		/// </summary>
		void BuildFolderTree(string folder, string indent)
		{
			listBox1.Items.Add(indent + "► " + Path.GetFileNameWithoutExtension(folder));

			string[] folds = client.GetFoldersPathsIn(folder);
			if (folds != null && folds.Length > 0)
				foreach (string fold in folds)
					BuildFolderTree(fold, indent + "   ");
			string[] tests = client.GetTestsPathsIn(folder);
			if (tests != null)
				foreach (string test in tests)
					listBox1.Items.Add(indent + "   ◦ " + Path.GetFileNameWithoutExtension(test));
		}

		/// <summary>
		/// Rebuilds the tree from scratch with one node per root folder, each filled by
		/// BuildTestsTreeView.
		/// </summary>
		void BuidTreeTest(TreeView treeView) 
		{
			treeView.Nodes.Clear();

			string[] folders = client.GetRootFoldersPaths();
			CmxNode folderNode;
			foreach (string rootFolder in folders) 
			{
			    folderNode = new CmxNode(CmxNode.CmxNodeType.Folder, rootFolder);
				treeView.Nodes.Add(folderNode);
				BuildTestsTreeView(folderNode, rootFolder);
			}
		}

		/// <summary>
		/// Adds subfolder nodes recursively before test nodes, so folders sort above tests at each
		/// level; a null folder or test list adds nothing.
		/// </summary>
		void BuildTestsTreeView(CmxNode node, string folder)
		{
			string[] folds = client.GetFoldersPathsIn(folder);
			if (folds != null && folds.Length > 0)
			{
				CmxNode foldNode;
				foreach (string fold in folds)
				{
					foldNode = new CmxNode(CmxNode.CmxNodeType.Folder, fold);
					node.Nodes.Add(foldNode);
					BuildTestsTreeView(foldNode, fold);
				}
			}
			string[] tests = client.GetTestsPathsIn(folder);
			if (tests != null)
			{
				CmxNode testNode;
				foreach (string test in tests)
				{
					testNode = new CmxNode(CmxNode.CmxNodeType.Test, test);
					node.Nodes.Add(testNode);
				}
			}
		}

		/// <summary>
		/// Any failure of the service calls is swallowed, leaving whatever lines were already
		/// added.
		/// </summary>
		private void listAllTimeEventsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string[] eventsNames = client.GetTimeEventsNames();
				listBox1.Items.Add("Count of TEs: " + eventsNames.Length);
				foreach (string eventName in eventsNames)
					listBox1.Items.Add("   " + eventName + " at " + client.GetTimeEventTimeText(eventName));
			}
			catch { }
		}

		/// <summary>
		/// "Last" is the final entry of the array the service returns; an empty list does nothing.
		/// </summary>
		private void suppressLastTimeEventToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string[] eventsNames = client.GetTimeEventsNames();
				if (eventsNames != null && eventsNames.Length > 0)
					client.SuppressTimeEvent(eventsNames[eventsNames.Length - 1]);
			}
			catch { }
		}

		private void listAllStaticMeasuresToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string[] meassNames = client.GetMeasuresNames();
				listBox1.Items.Add("Count of Measures: " + meassNames.Length);
				foreach (string measName in meassNames)
					listBox1.Items.Add("   " + measName + " = " + client.GetMeasureValueText(measName) + " at " + client.GetMeasureTimeText(measName));
			}
			catch { }
		}

		/// <summary>
		/// The same pattern as for time events, applied to measures.
		/// </summary>
		private void suppressLastStaticMeasureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				string[] meassNames = client.GetMeasuresNames();
				if (meassNames != null && meassNames.Length > 0)
					client.SuppressMeasure(meassNames[meassNames.Length - 1]);
			}
			catch { }
		}

		private void setTestImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Select an image file (Jpeg, Png,Gif,...)";
			try
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					byte[] bytes = File.ReadAllBytes(dlg.FileName);
					client.SetTestImage(bytes);
				}
			}
			finally
			{
				dlg.Dispose();
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Demonstration programm showing how to use WcfCmxClient dll, Ralralin ©  2013", "WcfCmxClient", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// On success UpdateTestInfo reloads the form from the opened test and rebuilds the tree.
		/// </summary>
		private void openTestButton_Click(object sender, EventArgs e)
		{
			try
			{
				string path = ((CmxNode)cmxTestsTreeView.SelectedNode).Path;
				string text = cmxTestsTreeView.SelectedNode.Text;
				if (client.OpenTest(path))
				{
					listBox1.Items.Add("Test " + text + " opened");
					UpdateTestInfo();
				}
				else
					listBox1.Items.Add("Test " + text + " NOT opened");
			}
			catch { }

		}

		/// <summary>
		/// Only test nodes enable opening; folder nodes disable it.
		/// </summary>
		private void cmxTestsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			openTestButton.Enabled = ((CmxNode)e.Node).NodeType == CmxNode.CmxNodeType.Test;
		}
	}
}
