/*
 * Wraps a month calendar in a dialog whose SelectedDate is DateTime.MinValue after None, and
 * otherwise the date part of the selection start.
 */
using System;
using System.Windows.Forms;

namespace Scheduler {
	/// <summary>
	/// Date picker of SchedPage's date range; DateTime.MinValue stands for "None".
	/// </summary>
	public partial class Calendar : Form {

		private bool m_None;

		public Calendar() {
			InitializeComponent();
		}

		public DateTime SelectedDate {
			get { return m_None ? DateTime.MinValue : monthCalendar.SelectionStart.Date; }
			set {
				// Setting MinValue leaves the calendar showing its previous date and marks the
				// result as none until a date is picked or OK is pressed.
				m_None = (value == DateTime.MinValue);
				if (!m_None) {
					monthCalendar.SetDate(value);
				}
			}
		}

		public bool DateRequired {
			set { btnNone.Visible = !value; }
		}

		private void monthCalendar_DateSelected(object sender, DateRangeEventArgs e) {
			m_None = false;
		}

		private void btnOk_Click(object sender, EventArgs e) {
			m_None = false;
		}

		private void btnNone_Click(object sender, EventArgs e) {
			m_None = true;
		}
	}
}
