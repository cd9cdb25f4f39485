namespace CameraMixClient {
	partial class PlaySequencesForm {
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
			this.timeEventsListBox = new System.Windows.Forms.ListBox();
			this.interSequenceLabel = new System.Windows.Forms.Label();
			this.interSequenceNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.playButton = new System.Windows.Forms.Button();
			this.pauseButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.previousButton = new System.Windows.Forms.Button();
			this.nextButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.statusLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.interSequenceNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// timeEventsListBox
			// 
			this.timeEventsListBox.FormattingEnabled = true;
			this.timeEventsListBox.Location = new System.Drawing.Point(12, 12);
			this.timeEventsListBox.Name = "timeEventsListBox";
			this.timeEventsListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.timeEventsListBox.Size = new System.Drawing.Size(399, 173);
			this.timeEventsListBox.TabIndex = 0;
			// 
			// interSequenceLabel
			// 
			this.interSequenceLabel.AutoSize = true;
			this.interSequenceLabel.Location = new System.Drawing.Point(12, 196);
			this.interSequenceLabel.Name = "interSequenceLabel";
			this.interSequenceLabel.Size = new System.Drawing.Size(150, 13);
			this.interSequenceLabel.TabIndex = 1;
			this.interSequenceLabel.Text = "Time between sequences (s):";
			// 
			// interSequenceNumericUpDown
			// 
			this.interSequenceNumericUpDown.DecimalPlaces = 1;
			this.interSequenceNumericUpDown.Location = new System.Drawing.Point(168, 194);
			this.interSequenceNumericUpDown.Name = "interSequenceNumericUpDown";
			this.interSequenceNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.interSequenceNumericUpDown.TabIndex = 2;
			// 
			// playButton
			// 
			this.playButton.Location = new System.Drawing.Point(12, 223);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(75, 23);
			this.playButton.TabIndex = 3;
			this.playButton.Text = "Play";
			this.playButton.UseVisualStyleBackColor = true;
			this.playButton.Click += new System.EventHandler(this.playButton_Click);
			// 
			// pauseButton
			// 
			this.pauseButton.Location = new System.Drawing.Point(93, 223);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new System.Drawing.Size(75, 23);
			this.pauseButton.TabIndex = 4;
			this.pauseButton.Text = "Pause";
			this.pauseButton.UseVisualStyleBackColor = true;
			this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
			// 
			// stopButton
			// 
			this.stopButton.Location = new System.Drawing.Point(174, 223);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(75, 23);
			this.stopButton.TabIndex = 5;
			this.stopButton.Text = "Stop";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			// 
			// previousButton
			// 
			this.previousButton.Location = new System.Drawing.Point(255, 223);
			this.previousButton.Name = "previousButton";
			this.previousButton.Size = new System.Drawing.Size(75, 23);
			this.previousButton.TabIndex = 6;
			this.previousButton.Text = "Previous";
			this.previousButton.UseVisualStyleBackColor = true;
			this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
			// 
			// nextButton
			// 
			this.nextButton.Location = new System.Drawing.Point(336, 223);
			this.nextButton.Name = "nextButton";
			this.nextButton.Size = new System.Drawing.Size(75, 23);
			this.nextButton.TabIndex = 7;
			this.nextButton.Text = "Next";
			this.nextButton.UseVisualStyleBackColor = true;
			this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(336, 252);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 8;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(12, 257);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(0, 13);
			this.statusLabel.TabIndex = 9;
			// 
			// PlaySequencesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(423, 287);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.nextButton);
			this.Controls.Add(this.previousButton);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.pauseButton);
			this.Controls.Add(this.playButton);
			this.Controls.Add(this.interSequenceNumericUpDown);
			this.Controls.Add(this.interSequenceLabel);
			this.Controls.Add(this.timeEventsListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PlaySequencesForm";
			this.Text = "Play sequences";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PlaySequencesForm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.interSequenceNumericUpDown)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListBox timeEventsListBox;
		private System.Windows.Forms.Label interSequenceLabel;
		private System.Windows.Forms.NumericUpDown interSequenceNumericUpDown;
		private System.Windows.Forms.Button playButton;
		private System.Windows.Forms.Button pauseButton;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Button previousButton;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Label statusLabel;
	}
}
