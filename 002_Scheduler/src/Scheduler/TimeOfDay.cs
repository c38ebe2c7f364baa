using System;
using System.Windows.Forms;

namespace Scheduler {
	/// <summary>
	/// Time picker of SchedPage's time limits; TimeSpan.MinValue stands for "None", which removes the limit.
	/// </summary>
	public partial class TimeOfDay : Form {

		private bool m_None;

		public TimeOfDay() {
			InitializeComponent();
		}

		public TimeSpan TimeValue {
			get { return m_None ? TimeSpan.MinValue : dtpTime.Value.TimeOfDay; }
			set {
				m_None = (value == TimeSpan.MinValue);
				dtpTime.Value = DateTime.Today.Add(m_None ? TimeSpan.Zero : value);
			}
		}

		public bool TimeRequired {
			set { btnNone.Visible = !value; }
		}

		private void btnOk_Click(object sender, EventArgs e) {
			m_None = false;
		}

		private void btnNone_Click(object sender, EventArgs e) {
			m_None = true;
		}
	}
}
