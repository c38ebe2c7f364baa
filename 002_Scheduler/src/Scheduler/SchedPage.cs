/*
 * A Windows Forms user control that shows and edits a SolviTra.Schedule: weekday toggles, an
 * optional date range and up to four daily time limits. Assigning Schedule copies its values into
 * the labels through GetPageValues. Each click handler opens a dialog or toggles a day, writes the
 * result into the Schedule, redraws the whole page with GetPageValues and then raises
 * ValueChanged. The selected weekdays live only in the day labels' border styles. Schedule must be
 * set before any link is clicked, since every handler reads it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Scheduler
{
	public class SchedPage : System.Windows.Forms.UserControl
	{
		#region components

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.LinkLabel lnkDWSat;
		private System.Windows.Forms.LinkLabel lnkDWFri;
		private System.Windows.Forms.LinkLabel lnkDWThu;
		private System.Windows.Forms.LinkLabel lnkDWWed;
		private System.Windows.Forms.LinkLabel lnkDWTue;
		private System.Windows.Forms.LinkLabel lnkDWMon;
		private System.Windows.Forms.LinkLabel lnkDWSun;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel lnkDateFrom;
		private System.Windows.Forms.LinkLabel lnkDateThru;
		private System.Windows.Forms.Label lblDateDash;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel lnkTimeFrom1;
		private System.Windows.Forms.LinkLabel lnkTimeThru1;
		private System.Windows.Forms.Label lblTimeDash1;
		private System.Windows.Forms.Label lblTimeDash2;
		private System.Windows.Forms.LinkLabel lnkTimeThru2;
		private System.Windows.Forms.LinkLabel lnkTimeFrom2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblTimeDash4;
		private System.Windows.Forms.LinkLabel lnkTimeThru4;
		private System.Windows.Forms.LinkLabel lnkTimeFrom4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblTimeDash3;
		private System.Windows.Forms.LinkLabel lnkTimeThru3;
		private System.Windows.Forms.LinkLabel lnkTimeFrom3;
		private System.Windows.Forms.Label label10;

		#endregion

		/// <summary>
		/// The arrays are built after InitializeComponent because the control fields are null until
		/// then; DaysArray starts at Sunday so that index i matches bit i of WeekDays.
		/// </summary>
		public SchedPage()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Define the LinkLabel controls arrays
			DaysArray = new LinkLabel[] {
				lnkDWSun, lnkDWMon, lnkDWTue, lnkDWWed, 
				lnkDWThu, lnkDWFri, lnkDWSat
			};

			TimeArray = new TimeLabels[] {
				new TimeLabels(lnkTimeFrom1, lblTimeDash1, lnkTimeThru1),
				new TimeLabels(lnkTimeFrom2, lblTimeDash2, lnkTimeThru2),
				new TimeLabels(lnkTimeFrom3, lblTimeDash3, lnkTimeThru3),
				new TimeLabels(lnkTimeFrom4, lblTimeDash4, lnkTimeThru4)
			};
		}

		/// <summary>
		/// Raised after every change the user commits, once the page has been redrawn.
		/// </summary>
		public event EventHandler ValueChanged;

		private LinkLabel[] DaysArray;
		private TimeLabels[] TimeArray;
		/// <summary>
		/// Groups the start link, dash and end link of one row; TimeArray[i] displays
		/// Schedule.TimeLimits[i].
		/// </summary>
		private struct TimeLabels
		{
			public LinkLabel TimeFrom, TimeThru;
			public Label TimeDash;
			public TimeLabels(LinkLabel timeFrom, Label timeDash, LinkLabel timeThru)
			{
				TimeFrom = timeFrom;
				TimeDash = timeDash;
				TimeThru = timeThru;
			}
		}

		SolviTra.Schedule m_Schedule;

		public SolviTra.Schedule Schedule
		{
			get { return m_Schedule; }
			set
			{
				m_Schedule = value;
				// A null value is stored but leaves the labels as they were.
				if (Schedule != null)
					GetPageValues();
			}
		}

		/// <summary>
		/// Bitmask with bit i for DaysArray[i], Sunday = 1 through Saturday = 64; a day counts as
		/// selected when its border is FixedSingle, so Monday and Wednesday selected give 2 + 8 =
		/// 10. The setter treats 0 as every day, bordering all seven labels, after which the getter
		/// reports 127.
		/// </summary>
		private int WeekDays
		{
			get
			{
				int value = 0;

				for (int i = 0; i < 7; i++)
				if (DaysArray[i].BorderStyle == BorderStyle.FixedSingle)
					value += (1 << i);

				return value;
			}
			set
			{
				for (int i = 0; i < 7; i++)
				{
					int bit = (1 << i);

					if (value == 0 || (value & bit) == bit)
						DaysArray[i].BorderStyle = BorderStyle.FixedSingle;
					else
						DaysArray[i].BorderStyle = BorderStyle.None;
				}
			}
		}

		private void DoValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		private void GetPageValues()
		{
			WeekDays = Schedule.WeekDays;

			// DateTime.MinValue means no date range: the start link reads "None" in normal link
			// colour and the end link and dash are hidden; otherwise all three turn red when the
			// schedule is Expired.
			if (Schedule.DateFrom == DateTime.MinValue)
			{
				lnkDateFrom.Text = "None";
				lnkDateFrom.LinkColor = DaysArray[0].LinkColor;
				lnkDateThru.Visible = lblDateDash.Visible = false;
			}
			else
			{
				lnkDateFrom.LinkColor = lnkDateThru.LinkColor = lblDateDash.ForeColor =
					(Schedule.Expired) ? Color.Red : DaysArray[0].LinkColor;

				lnkDateFrom.Text = Schedule.DateFrom.ToShortDateString();
				lnkDateThru.Text = Schedule.DateThru.ToShortDateString();
				lnkDateThru.Visible = lblDateDash.Visible = true;
			}

			// Display time limits

			for (int i = 0; i < TimeArray.Length; i++)
			{
				// TimeSpan.MinValue marks an empty row, used both for rows beyond TimeLimits.Count
				// and for a stored limit whose FromTime is MinValue.
				TimeSpan fromTime = TimeSpan.MinValue, thruTime = TimeSpan.MinValue;

				if (i < Schedule.TimeLimits.Count)
				{
					SolviTra.TimeLimit timeLimit = (SolviTra.TimeLimit)Schedule.TimeLimits[i];

					fromTime = timeLimit.FromTime;
					thruTime = timeLimit.ThruTime;
				}

				if (fromTime == TimeSpan.MinValue)
				{
					TimeArray[i].TimeFrom.Text = "None";
					TimeArray[i].TimeDash.Visible = TimeArray[i].TimeThru.Visible = false;
				}
				else
				{
					// Adding the span to a default DateTime, midnight of the first day, lets
					// ToShortTimeString format a time of day, so 13:30 shows in the local short
					// time format.
					DateTime dtFrom = new DateTime().Add(fromTime);
					TimeArray[i].TimeFrom.Text = dtFrom.ToShortTimeString();
					DateTime dtThru = new DateTime().Add(thruTime);
					TimeArray[i].TimeThru.Text = dtThru.ToShortTimeString();
					TimeArray[i].TimeDash.Visible = TimeArray[i].TimeThru.Visible = true;
				}
			}
		}

		private void SetTimeLimit(int index, bool thru)
		{
			SolviTra.TimeLimit timeLimit;

			// An index at or past Count edits a new TimeLimit that is appended only if the dialog
			// returns OK with a real time.
			bool isValidIndex = index < Schedule.TimeLimits.Count;

			if (isValidIndex)
				timeLimit = (SolviTra.TimeLimit)Schedule.TimeLimits[index];
			else
				timeLimit = new SolviTra.TimeLimit();

			TimeOfDay time = new TimeOfDay();
			time.TimeRequired = thru;

			if (thru)
			{
				time.Text = "Select Time Limit End";
				time.TimeValue = timeLimit.ThruTime;
			}
			else
			{
				time.Text = "Select Time Limit Start";
				time.TimeValue = timeLimit.FromTime;
			}

			if (time.ShowDialog(this) == DialogResult.OK)
			{
				// A MinValue result clears the row: an existing limit is removed, shifting later
				// limits up one row, and a new one is never added.
				if (time.TimeValue == TimeSpan.MinValue)
				{
					if (isValidIndex)
						Schedule.TimeLimits.RemoveAt(index);
				}
				else
				{
					if (thru)
						timeLimit.ThruTime = time.TimeValue;
					else
						timeLimit.FromTime = time.TimeValue;

					// A ThruTime of zero ticks means midnight at the end of the day, so 22:00 to
					// 0:00 is kept. When the start is not before the end, the end becomes start
					// plus one hour if the start hour is below 23, so 14:30 to 9:00 becomes 14:30
					// to 15:30; otherwise the start becomes end minus one hour, so 23:30 to 10:00
					// becomes 9:00 to 10:00.
					TimeSpan fixedThru = (timeLimit.ThruTime.Ticks == 0) ? new TimeSpan(24, 0, 0) : timeLimit.ThruTime;

					if (timeLimit.FromTime >= fixedThru)
					{
						if (timeLimit.FromTime.Hours < 23)
							timeLimit.ThruTime = timeLimit.FromTime.Add(new TimeSpan(1, 0, 0));
						else
							timeLimit.FromTime = timeLimit.ThruTime.Add(new TimeSpan(-1, 0, 0));
					}

					// Appended only after the range is adjusted, so a cancelled or cleared dialog
					// adds nothing.
					if (!isValidIndex)
						Schedule.TimeLimits.Add(timeLimit);
				}

				GetPageValues();
				DoValueChanged();
			}

			// The dialog is disposed whatever its result.
			time.Dispose();
		}

		private void lnkDateFrom_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Calendar cal = new Calendar();
			cal.Text = "Select Date Range Start";
			cal.SelectedDate = Schedule.DateFrom;

			if (cal.ShowDialog(this) == DialogResult.OK)
			{
				Schedule.DateFrom = cal.SelectedDate;

				// Clearing the start also clears the end; otherwise an end on or before the new
				// start is moved to it, so a start of March 10 with an end of March 5 gives March
				// 10 for both.
				if (Schedule.DateFrom > DateTime.MinValue)
				{
					if (Schedule.DateThru <= Schedule.DateFrom)
						Schedule.DateThru = Schedule.DateFrom;
				}
				else
					Schedule.DateThru = DateTime.MinValue;

				GetPageValues();
				DoValueChanged();
			}

			cal.Dispose();
		}

		private void lnkDateThru_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Calendar cal = new Calendar();
			cal.DateRequired = true;
			cal.Text = "Select Date Range End";
			cal.SelectedDate = Schedule.DateThru;

			if (cal.ShowDialog(this) == DialogResult.OK)
			{
				Schedule.DateThru = cal.SelectedDate;

				// An end chosen before the start is moved up to the start.
				if (Schedule.DateThru <= Schedule.DateFrom)
					Schedule.DateThru = Schedule.DateFrom;

				GetPageValues();
				DoValueChanged();
			}

			cal.Dispose();
		}

		private void lnkDWDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Shared by all seven day labels: the border is toggled and the whole mask read back
			// through WeekDays into the Schedule. GetPageValues then re-applies Schedule.WeekDays,
			// so if that reads back 0 after the last day is cleared, all seven become bordered
			// again.
			LinkLabel ll = (LinkLabel)sender;

			if (ll.BorderStyle == BorderStyle.None)
				ll.BorderStyle = BorderStyle.FixedSingle;
			else
				ll.BorderStyle = BorderStyle.None;

			Schedule.WeekDays = WeekDays;

			GetPageValues();
			DoValueChanged();
		}

		/// <summary>
		/// The eight handlers below map rows 1 to 4 onto indexes 0 to 3, with false editing the
		/// start time and true the end time.
		/// </summary>
		private void lnkTimeFrom1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(0, false);
		}

		private void lnkTimeThru1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(0, true);
		}

		private void lnkTimeFrom2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(1, false);
		}

		private void lnkTimeThru2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(1, true);
		}

		private void lnkTimeFrom3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(2, false);
		}

		private void lnkTimeThru3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(2, true);
		}

		private void lnkTimeFrom4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(3, false);
		}

		private void lnkTimeThru4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SetTimeLimit(3, true);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lnkDWSat = new System.Windows.Forms.LinkLabel();
			this.lnkDWFri = new System.Windows.Forms.LinkLabel();
			this.lnkDWThu = new System.Windows.Forms.LinkLabel();
			this.lnkDWWed = new System.Windows.Forms.LinkLabel();
			this.lnkDWTue = new System.Windows.Forms.LinkLabel();
			this.lnkDWMon = new System.Windows.Forms.LinkLabel();
			this.lnkDWSun = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lnkDateFrom = new System.Windows.Forms.LinkLabel();
			this.lnkDateThru = new System.Windows.Forms.LinkLabel();
			this.lblDateDash = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lnkTimeFrom1 = new System.Windows.Forms.LinkLabel();
			this.lnkTimeThru1 = new System.Windows.Forms.LinkLabel();
			this.lblTimeDash1 = new System.Windows.Forms.Label();
			this.lblTimeDash2 = new System.Windows.Forms.Label();
			this.lnkTimeThru2 = new System.Windows.Forms.LinkLabel();
			this.lnkTimeFrom2 = new System.Windows.Forms.LinkLabel();
			this.label5 = new System.Windows.Forms.Label();
			this.lblTimeDash4 = new System.Windows.Forms.Label();
			this.lnkTimeThru4 = new System.Windows.Forms.LinkLabel();
			this.lnkTimeFrom4 = new System.Windows.Forms.LinkLabel();
			this.label7 = new System.Windows.Forms.Label();
			this.lblTimeDash3 = new System.Windows.Forms.Label();
			this.lnkTimeThru3 = new System.Windows.Forms.LinkLabel();
			this.lnkTimeFrom3 = new System.Windows.Forms.LinkLabel();
			this.label10 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lnkDWSat
			// 
			this.lnkDWSat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWSat.Location = new System.Drawing.Point(214, 7);
			this.lnkDWSat.Name = "lnkDWSat";
			this.lnkDWSat.Size = new System.Drawing.Size(18, 16);
			this.lnkDWSat.TabIndex = 7;
			this.lnkDWSat.TabStop = true;
			this.lnkDWSat.Tag = "64";
			this.lnkDWSat.Text = "S";
			this.lnkDWSat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// lnkDWFri
			// 
			this.lnkDWFri.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWFri.Location = new System.Drawing.Point(192, 7);
			this.lnkDWFri.Name = "lnkDWFri";
			this.lnkDWFri.Size = new System.Drawing.Size(18, 16);
			this.lnkDWFri.TabIndex = 6;
			this.lnkDWFri.TabStop = true;
			this.lnkDWFri.Tag = "32";
			this.lnkDWFri.Text = "F";
			this.lnkDWFri.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// lnkDWThu
			// 
			this.lnkDWThu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWThu.Location = new System.Drawing.Point(170, 7);
			this.lnkDWThu.Name = "lnkDWThu";
			this.lnkDWThu.Size = new System.Drawing.Size(18, 16);
			this.lnkDWThu.TabIndex = 5;
			this.lnkDWThu.TabStop = true;
			this.lnkDWThu.Tag = "16";
			this.lnkDWThu.Text = "T";
			this.lnkDWThu.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// lnkDWWed
			// 
			this.lnkDWWed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWWed.Location = new System.Drawing.Point(148, 7);
			this.lnkDWWed.Name = "lnkDWWed";
			this.lnkDWWed.Size = new System.Drawing.Size(18, 16);
			this.lnkDWWed.TabIndex = 4;
			this.lnkDWWed.TabStop = true;
			this.lnkDWWed.Tag = "8";
			this.lnkDWWed.Text = "W";
			this.lnkDWWed.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// lnkDWTue
			// 
			this.lnkDWTue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWTue.Location = new System.Drawing.Point(126, 7);
			this.lnkDWTue.Name = "lnkDWTue";
			this.lnkDWTue.Size = new System.Drawing.Size(18, 16);
			this.lnkDWTue.TabIndex = 3;
			this.lnkDWTue.TabStop = true;
			this.lnkDWTue.Tag = "4";
			this.lnkDWTue.Text = "T";
			this.lnkDWTue.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// lnkDWMon
			// 
			this.lnkDWMon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWMon.Location = new System.Drawing.Point(104, 7);
			this.lnkDWMon.Name = "lnkDWMon";
			this.lnkDWMon.Size = new System.Drawing.Size(18, 16);
			this.lnkDWMon.TabIndex = 2;
			this.lnkDWMon.TabStop = true;
			this.lnkDWMon.Tag = "2";
			this.lnkDWMon.Text = "M";
			this.lnkDWMon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// lnkDWSun
			// 
			this.lnkDWSun.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lnkDWSun.Location = new System.Drawing.Point(82, 7);
			this.lnkDWSun.Name = "lnkDWSun";
			this.lnkDWSun.Size = new System.Drawing.Size(18, 16);
			this.lnkDWSun.TabIndex = 1;
			this.lnkDWSun.TabStop = true;
			this.lnkDWSun.Tag = "1";
			this.lnkDWSun.Text = "S";
			this.lnkDWSun.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDWDay_LinkClicked);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(7, 10);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(75, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Days of Week";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Date Range";
			// 
			// lnkDateFrom
			// 
			this.lnkDateFrom.Location = new System.Drawing.Point(79, 38);
			this.lnkDateFrom.Name = "lnkDateFrom";
			this.lnkDateFrom.Size = new System.Drawing.Size(65, 13);
			this.lnkDateFrom.TabIndex = 9;
			this.lnkDateFrom.TabStop = true;
			this.lnkDateFrom.Text = "12/31/2007";
			this.lnkDateFrom.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDateFrom_LinkClicked);
			// 
			// lnkDateThru
			// 
			this.lnkDateThru.Location = new System.Drawing.Point(159, 38);
			this.lnkDateThru.Name = "lnkDateThru";
			this.lnkDateThru.Size = new System.Drawing.Size(65, 13);
			this.lnkDateThru.TabIndex = 11;
			this.lnkDateThru.TabStop = true;
			this.lnkDateThru.Text = "12/31/2007";
			this.lnkDateThru.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDateThru_LinkClicked);
			// 
			// lblDateDash
			// 
			this.lblDateDash.AutoSize = true;
			this.lblDateDash.Location = new System.Drawing.Point(146, 38);
			this.lblDateDash.Name = "lblDateDash";
			this.lblDateDash.Size = new System.Drawing.Size(13, 13);
			this.lblDateDash.TabIndex = 10;
			this.lblDateDash.Text = "—";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 66);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Time Limit 1";
			// 
			// lnkTimeFrom1
			// 
			this.lnkTimeFrom1.AutoSize = true;
			this.lnkTimeFrom1.Location = new System.Drawing.Point(79, 66);
			this.lnkTimeFrom1.Name = "lnkTimeFrom1";
			this.lnkTimeFrom1.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeFrom1.TabIndex = 13;
			this.lnkTimeFrom1.TabStop = true;
			this.lnkTimeFrom1.Text = "12:00 am";
			this.lnkTimeFrom1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeFrom1_LinkClicked);
			// 
			// lnkTimeThru1
			// 
			this.lnkTimeThru1.AutoSize = true;
			this.lnkTimeThru1.Location = new System.Drawing.Point(143, 66);
			this.lnkTimeThru1.Name = "lnkTimeThru1";
			this.lnkTimeThru1.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeThru1.TabIndex = 14;
			this.lnkTimeThru1.TabStop = true;
			this.lnkTimeThru1.Text = "12:00 am";
			this.lnkTimeThru1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeThru1_LinkClicked);
			// 
			// lblTimeDash1
			// 
			this.lblTimeDash1.AutoSize = true;
			this.lblTimeDash1.Location = new System.Drawing.Point(130, 66);
			this.lblTimeDash1.Name = "lblTimeDash1";
			this.lblTimeDash1.Size = new System.Drawing.Size(13, 13);
			this.lblTimeDash1.TabIndex = 15;
			this.lblTimeDash1.Text = "—";
			// 
			// lblTimeDash2
			// 
			this.lblTimeDash2.AutoSize = true;
			this.lblTimeDash2.Location = new System.Drawing.Point(130, 94);
			this.lblTimeDash2.Name = "lblTimeDash2";
			this.lblTimeDash2.Size = new System.Drawing.Size(13, 13);
			this.lblTimeDash2.TabIndex = 19;
			this.lblTimeDash2.Text = "—";
			// 
			// lnkTimeThru2
			// 
			this.lnkTimeThru2.AutoSize = true;
			this.lnkTimeThru2.Location = new System.Drawing.Point(143, 94);
			this.lnkTimeThru2.Name = "lnkTimeThru2";
			this.lnkTimeThru2.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeThru2.TabIndex = 18;
			this.lnkTimeThru2.TabStop = true;
			this.lnkTimeThru2.Text = "12:00 am";
			this.lnkTimeThru2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeThru2_LinkClicked);
			// 
			// lnkTimeFrom2
			// 
			this.lnkTimeFrom2.AutoSize = true;
			this.lnkTimeFrom2.Location = new System.Drawing.Point(79, 94);
			this.lnkTimeFrom2.Name = "lnkTimeFrom2";
			this.lnkTimeFrom2.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeFrom2.TabIndex = 17;
			this.lnkTimeFrom2.TabStop = true;
			this.lnkTimeFrom2.Text = "12:00 am";
			this.lnkTimeFrom2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeFrom2_LinkClicked);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(7, 94);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(63, 13);
			this.label5.TabIndex = 16;
			this.label5.Text = "Time Limit 2";
			// 
			// lblTimeDash4
			// 
			this.lblTimeDash4.AutoSize = true;
			this.lblTimeDash4.Location = new System.Drawing.Point(130, 150);
			this.lblTimeDash4.Name = "lblTimeDash4";
			this.lblTimeDash4.Size = new System.Drawing.Size(13, 13);
			this.lblTimeDash4.TabIndex = 27;
			this.lblTimeDash4.Text = "—";
			// 
			// lnkTimeThru4
			// 
			this.lnkTimeThru4.AutoSize = true;
			this.lnkTimeThru4.Location = new System.Drawing.Point(143, 150);
			this.lnkTimeThru4.Name = "lnkTimeThru4";
			this.lnkTimeThru4.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeThru4.TabIndex = 26;
			this.lnkTimeThru4.TabStop = true;
			this.lnkTimeThru4.Text = "12:00 am";
			this.lnkTimeThru4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeThru4_LinkClicked);
			// 
			// lnkTimeFrom4
			// 
			this.lnkTimeFrom4.AutoSize = true;
			this.lnkTimeFrom4.Location = new System.Drawing.Point(79, 150);
			this.lnkTimeFrom4.Name = "lnkTimeFrom4";
			this.lnkTimeFrom4.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeFrom4.TabIndex = 25;
			this.lnkTimeFrom4.TabStop = true;
			this.lnkTimeFrom4.Text = "12:00 am";
			this.lnkTimeFrom4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeFrom4_LinkClicked);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 150);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(63, 13);
			this.label7.TabIndex = 24;
			this.label7.Text = "Time Limit 4";
			// 
			// lblTimeDash3
			// 
			this.lblTimeDash3.AutoSize = true;
			this.lblTimeDash3.Location = new System.Drawing.Point(130, 122);
			this.lblTimeDash3.Name = "lblTimeDash3";
			this.lblTimeDash3.Size = new System.Drawing.Size(13, 13);
			this.lblTimeDash3.TabIndex = 23;
			this.lblTimeDash3.Text = "—";
			// 
			// lnkTimeThru3
			// 
			this.lnkTimeThru3.AutoSize = true;
			this.lnkTimeThru3.Location = new System.Drawing.Point(143, 122);
			this.lnkTimeThru3.Name = "lnkTimeThru3";
			this.lnkTimeThru3.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeThru3.TabIndex = 22;
			this.lnkTimeThru3.TabStop = true;
			this.lnkTimeThru3.Text = "12:00 am";
			this.lnkTimeThru3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeThru3_LinkClicked);
			// 
			// lnkTimeFrom3
			// 
			this.lnkTimeFrom3.AutoSize = true;
			this.lnkTimeFrom3.Location = new System.Drawing.Point(79, 122);
			this.lnkTimeFrom3.Name = "lnkTimeFrom3";
			this.lnkTimeFrom3.Size = new System.Drawing.Size(51, 13);
			this.lnkTimeFrom3.TabIndex = 21;
			this.lnkTimeFrom3.TabStop = true;
			this.lnkTimeFrom3.Text = "12:00 am";
			this.lnkTimeFrom3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeFrom3_LinkClicked);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(7, 122);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(63, 13);
			this.label10.TabIndex = 20;
			this.label10.Text = "Time Limit 3";
			// 
			// SchedPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblTimeDash4);
			this.Controls.Add(this.lnkTimeThru4);
			this.Controls.Add(this.lnkTimeFrom4);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblTimeDash3);
			this.Controls.Add(this.lnkTimeThru3);
			this.Controls.Add(this.lnkTimeFrom3);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.lblTimeDash2);
			this.Controls.Add(this.lnkTimeThru2);
			this.Controls.Add(this.lnkTimeFrom2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblTimeDash1);
			this.Controls.Add(this.lnkTimeThru1);
			this.Controls.Add(this.lnkTimeFrom1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblDateDash);
			this.Controls.Add(this.lnkDateThru);
			this.Controls.Add(this.lnkDateFrom);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lnkDWSat);
			this.Controls.Add(this.lnkDWFri);
			this.Controls.Add(this.lnkDWThu);
			this.Controls.Add(this.lnkDWWed);
			this.Controls.Add(this.lnkDWTue);
			this.Controls.Add(this.lnkDWMon);
			this.Controls.Add(this.lnkDWSun);
			this.Controls.Add(this.label8);
			this.Name = "SchedPage";
			this.Size = new System.Drawing.Size(240, 200);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
