/*
 * Tests the Scheduler schedule editor page and the save and load of schedules. The first test
 * hosts a SchedPage on a plain form, clicks its links and answers the TimeOfDay and Calendar
 * dialogs, checking the Schedule it edits and how many ValueChanged events it raised. The second
 * writes a Schedules file and reads it back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Scheduler;
using SolviTra;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class SchedulerTests
    {
        [Fact]
        public void SchedPageEditsWeekDaysAndTimeLimits()
        {
            WinForms.Run(() =>
            {
                Schedule schedule = new Schedule();
                int changes = 0;
                using (Form host = new Form())
                {
                    SchedPage page = new SchedPage();
                    host.Controls.Add(page);
                    // The page edits this Schedule object directly, so the asserts read it rather
                    // than the page.
                    page.Schedule = schedule;
                    page.ValueChanged += (s, e) => changes++;
                    host.Show();

                    WinForms.Click(WinForms.Get<LinkLabel>(page, "lnkDWMon"));
                    // Bits are indexed by DayOfWeek, so clicking Monday clears bit 1: 0x7f & ~2
                    // gives 0x7d.
                    Assert.Equal(0x7f & ~(1 << (int)DayOfWeek.Monday), schedule.WeekDays);

                    WinForms.Answer<TimeOfDay>(dialog =>
                    {
                        dialog.TimeValue = new TimeSpan(8, 0, 0);
                        WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                    });
                    WinForms.Click(WinForms.Get<LinkLabel>(page, "lnkTimeFrom1"));
                    // Setting a first from time creates the schedule's only time limit.
                    TimeLimit limit = (TimeLimit)Assert.Single(schedule.TimeLimits);
                    Assert.Equal(new TimeSpan(8, 0, 0), limit.FromTime);

                    WinForms.Answer<TimeOfDay>(dialog =>
                    {
                        dialog.TimeValue = new TimeSpan(7, 0, 0);
                        WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                    });
                    WinForms.Click(WinForms.Get<LinkLabel>(page, "lnkTimeThru1"));
                    // A thru time of 7:00, before the 8:00 start, is expected to come out as 9:00.
                    Assert.Equal(new TimeSpan(9, 0, 0), limit.ThruTime);

                    WinForms.Answer<TimeOfDay>(dialog => WinForms.Get<Button>(dialog, "btnNone").PerformClick());
                    WinForms.Click(WinForms.Get<LinkLabel>(page, "lnkTimeFrom1"));
                    // The None button removes the limit instead of setting a time, and the link
                    // then reads None.
                    Assert.Empty(schedule.TimeLimits);
                    Assert.Equal("None", WinForms.Get<LinkLabel>(page, "lnkTimeFrom1").Text);

                    WinForms.Answer<Calendar>(dialog =>
                    {
                        dialog.SelectedDate = DateTime.Today;
                        WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                    });
                    WinForms.Click(WinForms.Get<LinkLabel>(page, "lnkDateFrom"));
                    Assert.Equal(DateTime.Today, schedule.DateThru);
                    // After today is picked on the from link, the test expects DateThru to be
                    // today and the from link to turn red.
                    Assert.Equal(Color.Red, WinForms.Get<LinkLabel>(page, "lnkDateFrom").LinkColor);

                    WinForms.Answer<Calendar>(dialog =>
                    {
                        dialog.SelectedDate = new DateTime(2030, 5, 1);
                        WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                    });
                    WinForms.Click(WinForms.Get<LinkLabel>(page, "lnkDateThru"));
                    Assert.Equal(new DateTime(2030, 5, 1), schedule.DateThru);
                    // A later end date takes the red off the from link.
                    Assert.NotEqual(Color.Red, WinForms.Get<LinkLabel>(page, "lnkDateFrom").LinkColor);
                }
                // Six clicks changed the schedule, one ValueChanged each: Monday, from time, thru
                // time, None, start date and end date.
                Assert.Equal(6, changes);
            });
        }

        [Fact]
        public void SchedulesSurviveSaveAndLoad()
        {
            using (new TempDatabase())
            {
                Schedule schedule = new Schedule();
                // 0x3e sets bits 1 to 5, Monday to Friday by DayOfWeek index.
                schedule.WeekDays = 0x3e;
                schedule.DateFrom = new DateTime(2030, 1, 1);
                schedule.DateThru = new DateTime(2030, 2, 1);
                TimeLimit limit = new TimeLimit();
                limit.FromTime = new TimeSpan(6, 30, 0);
                limit.ThruTime = new TimeSpan(18, 0, 0);
                schedule.TimeLimits.Add(limit);
                // A limit whose FromTime is TimeSpan.MinValue is expected to be dropped, as only
                // one limit comes back.
                schedule.TimeLimits.Add(new TimeLimit { FromTime = TimeSpan.MinValue });
                // The arguments give the name Week, the group Shop and inactive; the test expects
                // SaveXmlFile to write Week plus ExtnSchedXml in the Scheduler folder, the path
                // loaded below.
                Schedules schedules = new Schedules(new Schedules(), "Week", "Shop", false);
                schedules.SchedList.Add(schedule);
                schedules.SaveXmlFile();

                Schedules loaded = Schedules.LoadXmlFile(Common.DatabasePath("Scheduler", "Week" + Common.ExtnSchedXml));
                Assert.Equal("Week", loaded.Name);
                Assert.Equal("Shop", loaded.GroupName);
                Assert.False(loaded.Active);
                Schedule back = (Schedule)Assert.Single(loaded.SchedList);
                Assert.Equal(0x3e, back.WeekDays);
                Assert.Equal(new DateTime(2030, 2, 1), back.DateThru);
                TimeLimit backLimit = (TimeLimit)Assert.Single(back.TimeLimits);
                Assert.Equal(new TimeSpan(18, 0, 0), backLimit.ThruTime);

                // The only schedules file is inactive and has no data file, so no message is
                // scheduled.
                Assert.Empty(Schedules.GetScheduledMessageList());

                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                // The comment node inside Schedule must be skipped while its TimeLimit is still
                // read.
                document.LoadXml("<Schedule WeekDays=\"1\"><!-- mornings --><TimeLimit FromTime=\"06:00:00\" /></Schedule>");
                Assert.Single(new Schedule(document.DocumentElement).TimeLimits);
            }
        }
    }
}
