using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralralin.Services;

namespace CameraMixClient {
	/// <summary>
	/// Plays sequences of the open test: each sequence runs from a begin time event to an end time
	/// event, the selected events being taken two by two in time order.
	/// </summary>
	public partial class PlaySequencesForm : Form {
		private CmxClient client;
		// The playing client is busy until the sequences end, so another one controls them, as
		// a record is controlled in ClientForm.
		private CmxClient controlerClient;

		public PlaySequencesForm(CmxClient client) {
			InitializeComponent();
			this.client = client;
			controlerClient = CmxClient.NewClient(client) ?? client;
			client.PlaySequencesCompleted += new EventHandler<PlaySequencesCompletedEventArgs>(client_PlaySequencesCompleted);
			foreach (string name in client.GetTimeEventsNames())
				timeEventsListBox.Items.Add(new TimeEventItem(name, client.GetTimeEventTimeText(name)));
		}

		private void playButton_Click(object sender, EventArgs e) {
			List<float> times = new List<float>();
			foreach (TimeEventItem item in timeEventsListBox.SelectedItems)
				times.Add(client.GetTimeEventTime(item.Name));
			if (times.Count < 2) {
				statusLabel.Text = "Select at least two time events: nothing played";
				return;
			}
			times.Sort();
			double[] begin = new double[times.Count / 2];
			double[] end = new double[times.Count / 2];
			for (int i = 0; i < begin.Length; i++) {
				begin[i] = times[2 * i];
				end[i] = times[2 * i + 1];
			}
			client.PlaySequencesAsync(begin, end, (float)interSequenceNumericUpDown.Value);
			statusLabel.Text = "Playing " + begin.Length + " sequence(s)";
		}

		private void pauseButton_Click(object sender, EventArgs e) {
			statusLabel.Text = controlerClient.PausePlaySequences() ? "Paused" : "Playing";
		}

		private void stopButton_Click(object sender, EventArgs e) {
			controlerClient.StopPlaySequences();
		}

		private void previousButton_Click(object sender, EventArgs e) {
			controlerClient.SkipSequence(-1);
		}

		private void nextButton_Click(object sender, EventArgs e) {
			controlerClient.SkipSequence(1);
		}

		private void client_PlaySequencesCompleted(object sender, PlaySequencesCompletedEventArgs e) {
			statusLabel.Text = "Sequences ended";
		}

		private void PlaySequencesForm_FormClosed(object sender, FormClosedEventArgs e) {
			client.PlaySequencesCompleted -= new EventHandler<PlaySequencesCompletedEventArgs>(client_PlaySequencesCompleted);
			if (controlerClient != client)
				controlerClient.CloseConnection();
		}

		/// <summary>
		/// A time event of the list: its name and the text of its time.
		/// </summary>
		private class TimeEventItem {
			public string Name;
			private string timeText;

			public TimeEventItem(string name, string timeText) {
				Name = name;
				this.timeText = timeText;
			}

			public override string ToString() {
				return Name + " at " + timeText;
			}
		}
	}
}
