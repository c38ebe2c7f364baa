using System;
using System.IO;
using System.Windows.Forms;
using SolviTra;

namespace Scheduler.Example {
	/// <summary>
	/// Hosts a SchedPage on the first schedule of one schedule set, and saves the set for the sign.
	/// </summary>
	public partial class ScheduleForm : Form {

		private Schedules m_Schedules;

		public ScheduleForm(string name) {
			InitializeComponent();

			string path = Common.DatabasePath("Scheduler", name + Common.ExtnSchedXml);
			m_Schedules = File.Exists(path) ? Schedules.LoadXmlFile(path) : new Schedules();
			m_Schedules.Name = name;
			if (m_Schedules.SchedList.Count == 0) {
				m_Schedules.SchedList.Add(new Schedule());
			}
			schedPage.Schedule = (Schedule)m_Schedules.SchedList[0];
			Text = "Schedule " + name;
		}

		private void btnOnOffTimes_Click(object sender, EventArgs e) {
			using (OnOffTimes onOffTimes = new OnOffTimes()) {
				onOffTimes.ShowDialog(this);
			}
		}

		private void btnSave_Click(object sender, EventArgs e) {
			m_Schedules.SaveXmlFile();
			Messages.SaveXmlFile();
		}
	}
}
