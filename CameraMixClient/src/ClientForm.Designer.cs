namespace CameraMixClient {
	partial class ClientForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.namedRadioButton = new System.Windows.Forms.RadioButton();
			this.tcpRadioButton = new System.Windows.Forms.RadioButton();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.localHostCheckBox = new System.Windows.Forms.CheckBox();
			this.closeButton = new System.Windows.Forms.Button();
			this.connectButton = new System.Windows.Forms.Button();
			this.hostIpAddressControl = new IPAddressControlLib.IPAddressControl();
			this.docNameLabel = new System.Windows.Forms.Label();
			this.docNameTextBox = new System.Windows.Forms.TextBox();
			this.testNumLabel = new System.Windows.Forms.Label();
			this.testNumNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.durationLabel = new System.Windows.Forms.Label();
			this.timeTrackBar = new System.Windows.Forms.TrackBar();
			this.videoCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.videoCountLabel = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.captureDurationTextBox = new System.Windows.Forms.TextBox();
			this.testDurationLabel = new System.Windows.Forms.Label();
			this.recordButton = new System.Windows.Forms.Button();
			this.playPauseButton = new System.Windows.Forms.Button();
			this.playCaptureButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.TEButton = new System.Windows.Forms.Button();
			this.selDefFolderButton = new System.Windows.Forms.Button();
			this.saveAsButton = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listAllTestsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listTestsHierarchyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MiscellaneousMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timeEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listAllTimeEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.suppressLastTimeEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.staticMeasuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listAllStaticMeasuresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.suppressLastStaticMeasureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setTestImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dateAndTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.commentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.speedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.decreaseSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.normalSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.increaseSpeedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.playSequencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cmxTestsTreeView = new System.Windows.Forms.TreeView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.outputTabPage = new System.Windows.Forms.TabPage();
			this.cmxTestTreeTabPage2 = new System.Windows.Forms.TabPage();
			this.openTestButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.testNumNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.videoCountNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.outputTabPage.SuspendLayout();
			this.cmxTestTreeTabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// namedRadioButton
			// 
			this.namedRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.namedRadioButton.AutoSize = true;
			this.namedRadioButton.Location = new System.Drawing.Point(16, 353);
			this.namedRadioButton.Name = "namedRadioButton";
			this.namedRadioButton.Size = new System.Drawing.Size(100, 17);
			this.namedRadioButton.TabIndex = 24;
			this.namedRadioButton.Text = "Named channel";
			this.namedRadioButton.UseVisualStyleBackColor = true;
			// 
			// tcpRadioButton
			// 
			this.tcpRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tcpRadioButton.AutoSize = true;
			this.tcpRadioButton.Checked = true;
			this.tcpRadioButton.Location = new System.Drawing.Point(137, 353);
			this.tcpRadioButton.Name = "tcpRadioButton";
			this.tcpRadioButton.Size = new System.Drawing.Size(46, 17);
			this.tcpRadioButton.TabIndex = 23;
			this.tcpRadioButton.TabStop = true;
			this.tcpRadioButton.Text = "TCP";
			this.tcpRadioButton.UseVisualStyleBackColor = true;
			this.tcpRadioButton.CheckedChanged += new System.EventHandler(this.tcpRadioButton_CheckedChanged);
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(3, 3);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(216, 173);
			this.listBox1.TabIndex = 22;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// localHostCheckBox
			// 
			this.localHostCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.localHostCheckBox.AutoSize = true;
			this.localHostCheckBox.Checked = true;
			this.localHostCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.localHostCheckBox.Location = new System.Drawing.Point(189, 354);
			this.localHostCheckBox.Name = "localHostCheckBox";
			this.localHostCheckBox.Size = new System.Drawing.Size(75, 17);
			this.localHostCheckBox.TabIndex = 21;
			this.localHostCheckBox.Text = "Local host";
			this.localHostCheckBox.UseVisualStyleBackColor = true;
			this.localHostCheckBox.CheckedChanged += new System.EventHandler(this.localHostCheckBox_CheckedChanged);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(472, 350);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(100, 23);
			this.closeButton.TabIndex = 20;
			this.closeButton.Text = "Close connection";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// connectButton
			// 
			this.connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.connectButton.Location = new System.Drawing.Point(391, 350);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(75, 23);
			this.connectButton.TabIndex = 19;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// hostIpAddressControl
			// 
			this.hostIpAddressControl.AllowInternalTab = false;
			this.hostIpAddressControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.hostIpAddressControl.AutoHeight = true;
			this.hostIpAddressControl.BackColor = System.Drawing.SystemColors.Window;
			this.hostIpAddressControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.hostIpAddressControl.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.hostIpAddressControl.Location = new System.Drawing.Point(270, 352);
			this.hostIpAddressControl.MinimumSize = new System.Drawing.Size(87, 20);
			this.hostIpAddressControl.Name = "hostIpAddressControl";
			this.hostIpAddressControl.ReadOnly = false;
			this.hostIpAddressControl.Size = new System.Drawing.Size(87, 20);
			this.hostIpAddressControl.TabIndex = 25;
			this.hostIpAddressControl.Text = "...";
			// 
			// docNameLabel
			// 
			this.docNameLabel.AutoSize = true;
			this.docNameLabel.Location = new System.Drawing.Point(13, 37);
			this.docNameLabel.Name = "docNameLabel";
			this.docNameLabel.Size = new System.Drawing.Size(59, 13);
			this.docNameLabel.TabIndex = 26;
			this.docNameLabel.Text = "Doc name:";
			// 
			// docNameTextBox
			// 
			this.docNameTextBox.Location = new System.Drawing.Point(78, 34);
			this.docNameTextBox.Name = "docNameTextBox";
			this.docNameTextBox.Size = new System.Drawing.Size(100, 20);
			this.docNameTextBox.TabIndex = 27;
			this.docNameTextBox.TextChanged += new System.EventHandler(this.docNameTextBox_TextChanged);
			// 
			// testNumLabel
			// 
			this.testNumLabel.AutoSize = true;
			this.testNumLabel.Location = new System.Drawing.Point(184, 37);
			this.testNumLabel.Name = "testNumLabel";
			this.testNumLabel.Size = new System.Drawing.Size(46, 13);
			this.testNumLabel.TabIndex = 28;
			this.testNumLabel.Text = "Test N°:";
			// 
			// testNumNumericUpDown
			// 
			this.testNumNumericUpDown.Location = new System.Drawing.Point(236, 35);
			this.testNumNumericUpDown.Name = "testNumNumericUpDown";
			this.testNumNumericUpDown.Size = new System.Drawing.Size(43, 20);
			this.testNumNumericUpDown.TabIndex = 29;
			this.testNumNumericUpDown.ValueChanged += new System.EventHandler(this.testNumNumericUpDown_ValueChanged);
			// 
			// durationLabel
			// 
			this.durationLabel.AutoSize = true;
			this.durationLabel.Location = new System.Drawing.Point(285, 37);
			this.durationLabel.Name = "durationLabel";
			this.durationLabel.Size = new System.Drawing.Size(50, 13);
			this.durationLabel.TabIndex = 30;
			this.durationLabel.Text = "Duration:";
			// 
			// timeTrackBar
			// 
			this.timeTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.timeTrackBar.AutoSize = false;
			this.timeTrackBar.Location = new System.Drawing.Point(100, 61);
			this.timeTrackBar.Name = "timeTrackBar";
			this.timeTrackBar.Size = new System.Drawing.Size(384, 38);
			this.timeTrackBar.TabIndex = 32;
			this.timeTrackBar.Scroll += new System.EventHandler(this.timeTrackBar_Scroll);
			// 
			// videoCountNumericUpDown
			// 
			this.videoCountNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.videoCountNumericUpDown.Location = new System.Drawing.Point(533, 35);
			this.videoCountNumericUpDown.Name = "videoCountNumericUpDown";
			this.videoCountNumericUpDown.Size = new System.Drawing.Size(39, 20);
			this.videoCountNumericUpDown.TabIndex = 35;
			// 
			// videoCountLabel
			// 
			this.videoCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.videoCountLabel.AutoSize = true;
			this.videoCountLabel.Location = new System.Drawing.Point(477, 37);
			this.videoCountLabel.Name = "videoCountLabel";
			this.videoCountLabel.Size = new System.Drawing.Size(50, 13);
			this.videoCountLabel.TabIndex = 36;
			this.videoCountLabel.Text = "Video n°:";
			// 
			// captureDurationTextBox
			// 
			this.captureDurationTextBox.Location = new System.Drawing.Point(341, 34);
			this.captureDurationTextBox.Name = "captureDurationTextBox";
			this.captureDurationTextBox.Size = new System.Drawing.Size(46, 20);
			this.captureDurationTextBox.TabIndex = 38;
			this.toolTip1.SetToolTip(this.captureDurationTextBox, "Capture duration in seconds");
			this.captureDurationTextBox.TextChanged += new System.EventHandler(this.captureDurationTextBox_TextChanged);
			// 
			// testDurationLabel
			// 
			this.testDurationLabel.AutoSize = true;
			this.testDurationLabel.Location = new System.Drawing.Point(393, 37);
			this.testDurationLabel.Name = "testDurationLabel";
			this.testDurationLabel.Size = new System.Drawing.Size(31, 13);
			this.testDurationLabel.TabIndex = 39;
			this.testDurationLabel.Text = "0000";
			this.toolTip1.SetToolTip(this.testDurationLabel, "Duration of the test");
			// 
			// recordButton
			// 
			this.recordButton.Image = global::CameraMixClient.Properties.Resources.Record;
			this.recordButton.Location = new System.Drawing.Point(56, 60);
			this.recordButton.Name = "recordButton";
			this.recordButton.Size = new System.Drawing.Size(38, 38);
			this.recordButton.TabIndex = 41;
			this.toolTip1.SetToolTip(this.recordButton, "Start/Stop record");
			this.recordButton.UseVisualStyleBackColor = true;
			this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
			// 
			// playPauseButton
			// 
			this.playPauseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.playPauseButton.Image = global::CameraMixClient.Properties.Resources.Play;
			this.playPauseButton.Location = new System.Drawing.Point(490, 62);
			this.playPauseButton.Name = "playPauseButton";
			this.playPauseButton.Size = new System.Drawing.Size(38, 38);
			this.playPauseButton.TabIndex = 40;
			this.toolTip1.SetToolTip(this.playPauseButton, "Play/Pause video");
			this.playPauseButton.UseVisualStyleBackColor = true;
			this.playPauseButton.Click += new System.EventHandler(this.playPauseButton_Click);
			// 
			// playCaptureButton
			// 
			this.playCaptureButton.Image = global::CameraMixClient.Properties.Resources.PlayMode;
			this.playCaptureButton.Location = new System.Drawing.Point(12, 60);
			this.playCaptureButton.Name = "playCaptureButton";
			this.playCaptureButton.Size = new System.Drawing.Size(38, 38);
			this.playCaptureButton.TabIndex = 42;
			this.toolTip1.SetToolTip(this.playCaptureButton, "Play/Capture modes selection");
			this.playCaptureButton.UseVisualStyleBackColor = true;
			this.playCaptureButton.Click += new System.EventHandler(this.playCaptureButton_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(252, 105);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(320, 239);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 34;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "Double-click to get an image of the selected video view");
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
			// 
			// TEButton
			// 
			this.TEButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TEButton.Image = global::CameraMixClient.Properties.Resources.Clock;
			this.TEButton.Location = new System.Drawing.Point(534, 62);
			this.TEButton.Name = "TEButton";
			this.TEButton.Size = new System.Drawing.Size(38, 38);
			this.TEButton.TabIndex = 44;
			this.toolTip1.SetToolTip(this.TEButton, "Create Time Event");
			this.TEButton.UseVisualStyleBackColor = true;
			this.TEButton.Click += new System.EventHandler(this.TEButton_Click);
			// 
			// selDefFolderButton
			// 
			this.selDefFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.selDefFolderButton.Location = new System.Drawing.Point(12, 321);
			this.selDefFolderButton.Name = "selDefFolderButton";
			this.selDefFolderButton.Size = new System.Drawing.Size(106, 23);
			this.selDefFolderButton.TabIndex = 37;
			this.selDefFolderButton.Text = "Select Def. Folder";
			this.selDefFolderButton.UseVisualStyleBackColor = true;
			this.selDefFolderButton.Click += new System.EventHandler(this.selDefFolderButton_Click);
			// 
			// saveAsButton
			// 
			this.saveAsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.saveAsButton.Location = new System.Drawing.Point(126, 321);
			this.saveAsButton.Name = "saveAsButton";
			this.saveAsButton.Size = new System.Drawing.Size(57, 23);
			this.saveAsButton.TabIndex = 43;
			this.saveAsButton.Text = "Save as";
			this.saveAsButton.UseVisualStyleBackColor = true;
			this.saveAsButton.Click += new System.EventHandler(this.saveAsButton_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.MiscellaneousMenuItem,
            this.toolStripMenuItem1});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(584, 24);
			this.menuStrip1.TabIndex = 45;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listAllTestsToolStripMenuItem,
            this.listTestsHierarchyToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// listAllTestsToolStripMenuItem
			// 
			this.listAllTestsToolStripMenuItem.Name = "listAllTestsToolStripMenuItem";
			this.listAllTestsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.listAllTestsToolStripMenuItem.Text = "List all tests";
			this.listAllTestsToolStripMenuItem.Click += new System.EventHandler(this.listAllTestsToolStripMenuItem_Click);
			// 
			// listTestsHierarchyToolStripMenuItem
			// 
			this.listTestsHierarchyToolStripMenuItem.Name = "listTestsHierarchyToolStripMenuItem";
			this.listTestsHierarchyToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.listTestsHierarchyToolStripMenuItem.Text = "List tests hierarchy";
			this.listTestsHierarchyToolStripMenuItem.Click += new System.EventHandler(this.listTestsHierarchyToolStripMenuItem_Click);
			// 
			// MiscellaneousMenuItem
			// 
			this.MiscellaneousMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timeEventsToolStripMenuItem,
            this.staticMeasuresToolStripMenuItem,
            this.setTestImageToolStripMenuItem,
            this.dateAndTimeToolStripMenuItem,
            this.commentToolStripMenuItem,
            this.toolStripSeparator1,
            this.speedToolStripMenuItem,
            this.backwardToolStripMenuItem,
            this.forwardToolStripMenuItem,
            this.toolStripMenuItem2,
            this.playSequencesToolStripMenuItem});
			this.MiscellaneousMenuItem.Name = "MiscellaneousMenuItem";
			this.MiscellaneousMenuItem.Size = new System.Drawing.Size(94, 20);
			this.MiscellaneousMenuItem.Text = "Miscellaneous";
			this.MiscellaneousMenuItem.DropDownOpening += new System.EventHandler(this.MiscellaneousMenuItem_DropDownOpening);
			// 
			// timeEventsToolStripMenuItem
			// 
			this.timeEventsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listAllTimeEventsToolStripMenuItem,
            this.suppressLastTimeEventToolStripMenuItem});
			this.timeEventsToolStripMenuItem.Name = "timeEventsToolStripMenuItem";
			this.timeEventsToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.timeEventsToolStripMenuItem.Text = "TimeEvents";
			// 
			// listAllTimeEventsToolStripMenuItem
			// 
			this.listAllTimeEventsToolStripMenuItem.Name = "listAllTimeEventsToolStripMenuItem";
			this.listAllTimeEventsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
			this.listAllTimeEventsToolStripMenuItem.Text = "List All Time Events";
			this.listAllTimeEventsToolStripMenuItem.Click += new System.EventHandler(this.listAllTimeEventsToolStripMenuItem_Click);
			// 
			// suppressLastTimeEventToolStripMenuItem
			// 
			this.suppressLastTimeEventToolStripMenuItem.Name = "suppressLastTimeEventToolStripMenuItem";
			this.suppressLastTimeEventToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
			this.suppressLastTimeEventToolStripMenuItem.Text = "Suppress Last Time Event";
			this.suppressLastTimeEventToolStripMenuItem.Click += new System.EventHandler(this.suppressLastTimeEventToolStripMenuItem_Click);
			// 
			// staticMeasuresToolStripMenuItem
			// 
			this.staticMeasuresToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listAllStaticMeasuresToolStripMenuItem,
            this.suppressLastStaticMeasureToolStripMenuItem});
			this.staticMeasuresToolStripMenuItem.Name = "staticMeasuresToolStripMenuItem";
			this.staticMeasuresToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.staticMeasuresToolStripMenuItem.Text = "Static measures";
			// 
			// listAllStaticMeasuresToolStripMenuItem
			// 
			this.listAllStaticMeasuresToolStripMenuItem.Name = "listAllStaticMeasuresToolStripMenuItem";
			this.listAllStaticMeasuresToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.listAllStaticMeasuresToolStripMenuItem.Text = "List all static measures";
			this.listAllStaticMeasuresToolStripMenuItem.Click += new System.EventHandler(this.listAllStaticMeasuresToolStripMenuItem_Click);
			// 
			// suppressLastStaticMeasureToolStripMenuItem
			// 
			this.suppressLastStaticMeasureToolStripMenuItem.Name = "suppressLastStaticMeasureToolStripMenuItem";
			this.suppressLastStaticMeasureToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
			this.suppressLastStaticMeasureToolStripMenuItem.Text = "Suppress last static measure";
			this.suppressLastStaticMeasureToolStripMenuItem.Click += new System.EventHandler(this.suppressLastStaticMeasureToolStripMenuItem_Click);
			// 
			// setTestImageToolStripMenuItem
			// 
			this.setTestImageToolStripMenuItem.Name = "setTestImageToolStripMenuItem";
			this.setTestImageToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.setTestImageToolStripMenuItem.Text = "Set test image...";
			this.setTestImageToolStripMenuItem.Click += new System.EventHandler(this.setTestImageToolStripMenuItem_Click);
			// 
			// dateAndTimeToolStripMenuItem
			// 
			this.dateAndTimeToolStripMenuItem.Name = "dateAndTimeToolStripMenuItem";
			this.dateAndTimeToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.dateAndTimeToolStripMenuItem.Text = "Get Date and Time of test";
			this.dateAndTimeToolStripMenuItem.Click += new System.EventHandler(this.dateAndTimeToolStripMenuItem_Click);
			// 
			// commentToolStripMenuItem
			// 
			this.commentToolStripMenuItem.Name = "commentToolStripMenuItem";
			this.commentToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.commentToolStripMenuItem.Text = "Comment...";
			this.commentToolStripMenuItem.Click += new System.EventHandler(this.commentToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
			// 
			// speedToolStripMenuItem
			// 
			this.speedToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.decreaseSpeedToolStripMenuItem,
            this.normalSpeedToolStripMenuItem,
            this.increaseSpeedToolStripMenuItem});
			this.speedToolStripMenuItem.Name = "speedToolStripMenuItem";
			this.speedToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.speedToolStripMenuItem.Text = "Speed";
			// 
			// decreaseSpeedToolStripMenuItem
			// 
			this.decreaseSpeedToolStripMenuItem.Name = "decreaseSpeedToolStripMenuItem";
			this.decreaseSpeedToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.decreaseSpeedToolStripMenuItem.Text = "Decrease Speed";
			this.decreaseSpeedToolStripMenuItem.Click += new System.EventHandler(this.decreaseSpeedToolStripMenuItem_Click);
			// 
			// normalSpeedToolStripMenuItem
			// 
			this.normalSpeedToolStripMenuItem.Name = "normalSpeedToolStripMenuItem";
			this.normalSpeedToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.normalSpeedToolStripMenuItem.Text = "Normal Speed";
			this.normalSpeedToolStripMenuItem.Click += new System.EventHandler(this.normalSpeedToolStripMenuItem_Click);
			// 
			// increaseSpeedToolStripMenuItem
			// 
			this.increaseSpeedToolStripMenuItem.Name = "increaseSpeedToolStripMenuItem";
			this.increaseSpeedToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
			this.increaseSpeedToolStripMenuItem.Text = "Increase Speed";
			this.increaseSpeedToolStripMenuItem.Click += new System.EventHandler(this.increaseSpeedToolStripMenuItem_Click);
			// 
			// backwardToolStripMenuItem
			// 
			this.backwardToolStripMenuItem.Name = "backwardToolStripMenuItem";
			this.backwardToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.backwardToolStripMenuItem.Text = "Backward";
			this.backwardToolStripMenuItem.Click += new System.EventHandler(this.backwardToolStripMenuItem_Click);
			// 
			// forwardToolStripMenuItem
			// 
			this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
			this.forwardToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.forwardToolStripMenuItem.Text = "Forward";
			this.forwardToolStripMenuItem.Click += new System.EventHandler(this.forwardToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(205, 6);
			// 
			// playSequencesToolStripMenuItem
			// 
			this.playSequencesToolStripMenuItem.Name = "playSequencesToolStripMenuItem";
			this.playSequencesToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.playSequencesToolStripMenuItem.Text = "Play Sequences...";
			this.playSequencesToolStripMenuItem.Click += new System.EventHandler(this.playSequencesToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
			this.toolStripMenuItem1.Text = "?";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.aboutToolStripMenuItem.Text = "About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// cmxTestsTreeView
			// 
			this.cmxTestsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmxTestsTreeView.Location = new System.Drawing.Point(3, 3);
			this.cmxTestsTreeView.Name = "cmxTestsTreeView";
			this.cmxTestsTreeView.Size = new System.Drawing.Size(216, 146);
			this.cmxTestsTreeView.TabIndex = 46;
			this.cmxTestsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.cmxTestsTreeView_AfterSelect);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.tabControl1.Controls.Add(this.outputTabPage);
			this.tabControl1.Controls.Add(this.cmxTestTreeTabPage2);
			this.tabControl1.Location = new System.Drawing.Point(16, 105);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(230, 210);
			this.tabControl1.TabIndex = 47;
			// 
			// outputTabPage
			// 
			this.outputTabPage.Controls.Add(this.listBox1);
			this.outputTabPage.Location = new System.Drawing.Point(4, 22);
			this.outputTabPage.Name = "outputTabPage";
			this.outputTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.outputTabPage.Size = new System.Drawing.Size(222, 184);
			this.outputTabPage.TabIndex = 0;
			this.outputTabPage.Text = "Output";
			this.outputTabPage.UseVisualStyleBackColor = true;
			// 
			// cmxTestTreeTabPage2
			// 
			this.cmxTestTreeTabPage2.Controls.Add(this.openTestButton);
			this.cmxTestTreeTabPage2.Controls.Add(this.cmxTestsTreeView);
			this.cmxTestTreeTabPage2.Location = new System.Drawing.Point(4, 22);
			this.cmxTestTreeTabPage2.Name = "cmxTestTreeTabPage2";
			this.cmxTestTreeTabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.cmxTestTreeTabPage2.Size = new System.Drawing.Size(222, 184);
			this.cmxTestTreeTabPage2.TabIndex = 1;
			this.cmxTestTreeTabPage2.Text = "Cmx Tests Tree";
			this.cmxTestTreeTabPage2.UseVisualStyleBackColor = true;
			// 
			// openTestButton
			// 
			this.openTestButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.openTestButton.Enabled = false;
			this.openTestButton.Location = new System.Drawing.Point(104, 155);
			this.openTestButton.Name = "openTestButton";
			this.openTestButton.Size = new System.Drawing.Size(106, 23);
			this.openTestButton.TabIndex = 47;
			this.openTestButton.Text = "Open test";
			this.openTestButton.UseVisualStyleBackColor = true;
			this.openTestButton.Click += new System.EventHandler(this.openTestButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.saveButton.Location = new System.Drawing.Point(189, 321);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(57, 23);
			this.saveButton.TabIndex = 48;
			this.saveButton.Text = "Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// ClientForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 385);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.TEButton);
			this.Controls.Add(this.saveAsButton);
			this.Controls.Add(this.playCaptureButton);
			this.Controls.Add(this.recordButton);
			this.Controls.Add(this.playPauseButton);
			this.Controls.Add(this.testDurationLabel);
			this.Controls.Add(this.captureDurationTextBox);
			this.Controls.Add(this.selDefFolderButton);
			this.Controls.Add(this.videoCountLabel);
			this.Controls.Add(this.videoCountNumericUpDown);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.timeTrackBar);
			this.Controls.Add(this.durationLabel);
			this.Controls.Add(this.testNumNumericUpDown);
			this.Controls.Add(this.testNumLabel);
			this.Controls.Add(this.docNameTextBox);
			this.Controls.Add(this.docNameLabel);
			this.Controls.Add(this.hostIpAddressControl);
			this.Controls.Add(this.namedRadioButton);
			this.Controls.Add(this.tcpRadioButton);
			this.Controls.Add(this.localHostCheckBox);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.connectButton);
			this.Controls.Add(this.menuStrip1);
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "ClientForm";
			this.Text = "CameraMix Client";
			((System.ComponentModel.ISupportInitialize)(this.testNumNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.videoCountNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.outputTabPage.ResumeLayout(false);
			this.cmxTestTreeTabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		
		private System.Windows.Forms.RadioButton namedRadioButton;
		private System.Windows.Forms.RadioButton tcpRadioButton;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.CheckBox localHostCheckBox;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button connectButton;
		private IPAddressControlLib.IPAddressControl hostIpAddressControl;
		private System.Windows.Forms.Label docNameLabel;
		private System.Windows.Forms.TextBox docNameTextBox;
		private System.Windows.Forms.Label testNumLabel;
		private System.Windows.Forms.NumericUpDown testNumNumericUpDown;
		private System.Windows.Forms.Label durationLabel;
		private System.Windows.Forms.TrackBar timeTrackBar;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.NumericUpDown videoCountNumericUpDown;
		private System.Windows.Forms.Label videoCountLabel;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button selDefFolderButton;
		private System.Windows.Forms.TextBox captureDurationTextBox;
		private System.Windows.Forms.Label testDurationLabel;
		private System.Windows.Forms.Button playPauseButton;
		private System.Windows.Forms.Button recordButton;
		private System.Windows.Forms.Button playCaptureButton;
		private System.Windows.Forms.Button saveAsButton;
		private System.Windows.Forms.Button TEButton;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MiscellaneousMenuItem;
		private System.Windows.Forms.ToolStripMenuItem timeEventsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem listAllTimeEventsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem suppressLastTimeEventToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem staticMeasuresToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem listAllStaticMeasuresToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem suppressLastStaticMeasureToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem listAllTestsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem listTestsHierarchyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setTestImageToolStripMenuItem;
		private System.Windows.Forms.TreeView cmxTestsTreeView;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage outputTabPage;
		private System.Windows.Forms.TabPage cmxTestTreeTabPage2;
		private System.Windows.Forms.Button openTestButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.ToolStripMenuItem dateAndTimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem commentToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem speedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem decreaseSpeedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem normalSpeedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem increaseSpeedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem playSequencesToolStripMenuItem;
	}
}
