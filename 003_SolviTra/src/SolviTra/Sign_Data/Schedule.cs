/*
 * Describes one time window for a message: an optional date range, an optional set of weekdays and
 * a list of daily time limits, read from and written to an XML element. Includes applies the three
 * filters in turn, and a date-and-time passes only if all three allow it. A DateFrom of
 * DateTime.MinValue means no date limit. A WeekDays value of 0, or 0x7F and above, means every
 * day. Time limits whose FromTime is TimeSpan.MinValue are ignored both when testing and when
 * writing.
 */
using System;
using System.Xml;
using System.Collections;

namespace SolviTra
{
    public class Schedule : XmlObject
    {
        private DateTime m_DateFrom;
        private DateTime m_DateThru;
        private ArrayList m_TimeLimits;
        private int m_WeekDays;

        public Schedule()
        {
            // DateFrom is set before DateThru here and in the other constructors because setting
            // DateFrom to MinValue clears DateThru; the reverse order would wipe a DateThru that
            // was just assigned.
            this.DateFrom = DateTime.MinValue;
            this.DateThru = DateTime.MinValue;
            this.WeekDays = 0;
        }

        public Schedule(Schedule schedule) : base(schedule)
        {
            this.DateFrom = schedule.DateFrom;
            this.DateThru = schedule.DateThru;
            this.WeekDays = schedule.WeekDays;

            foreach(TimeLimit _inTimeLimit in schedule.TimeLimits)
            {
                TimeLimit _outTimeLimit = new TimeLimit(_inTimeLimit);
                this.TimeLimits.Add(_outTimeLimit);
            }
        }

        public Schedule(XmlElement xmlElement) : base(xmlElement)
        {
            this.DateFrom = Attributes.GetValue("FromDate", DateTime.MinValue);
            this.DateThru = Attributes.GetValue("ThruDate", DateTime.MinValue);

            int n = 0;
            // WeekDays may be stored either as a number or as the seven-letter form written by
            // WriteAttributes.
            string str = Attributes.GetValue("WeekDays");
            if(!int.TryParse(str, out n))
            {
                n = WeekDayVal(str);
            }                
            this.WeekDays = n;

            foreach (XmlElement element in xmlElement.SelectNodes("*"))
            {
                if (element.Name == "TimeLimit")
                {
                    TimeLimit limit = new TimeLimit(element);
                    this.TimeLimits.Add(limit);
                }
            }
        }

        public DateTime DateFrom
        {
            get
            {
                return this.m_DateFrom;
            }
            set
            {
                this.m_DateFrom = value;
                // Clearing DateFrom clears the whole range, so a leftover end date is never tested
                // without a start date.
                if (this.m_DateFrom == DateTime.MinValue)
                {
                    this.DateThru = DateTime.MinValue;
                }
            }
        }

        public DateTime DateThru
        {
            get
            {
                return this.m_DateThru;
            }
            set
            {
                this.m_DateThru = value;
            }
        }

        public override Elements Element  
        {
            get
            {
                return Elements.Schedule;    
            }
        }

        public bool Expired
        {
            get
            {
                // The end date is exclusive, so a range ending today already counts as expired; a
                // schedule with no start date never expires.
                if (this.DateFrom != DateTime.MinValue)
                {
                    DateTime date_today = DateTime.Today.Date;
                    DateTime date_thru = this.DateThru.Date;

                    return date_thru <= date_today;
                }
                return false;
            }
        }

        public ArrayList TimeLimits
        {
            get
            {
                if (this.m_TimeLimits == null)
                {
                    this.m_TimeLimits = new ArrayList();
                }
                return this.m_TimeLimits;
            }
        }

        public int WeekDays
        {
            get
            {
                return this.m_WeekDays;
            }
            set
            {
                this.m_WeekDays = value;
            }
        }

        public bool Includes(DateTime dateTime)
        {
            if (!IncludesDate(dateTime))
            {
                return false;
            }
            // Bit n stands for DayOfWeek n, so Sunday is bit 0 and Saturday is bit 6; Monday plus
            // Wednesday gives 2 + 8 = 10.
            if ((this.WeekDays > 0) && (this.WeekDays < 0x7f))
            {
                int day_of_week = (int)dateTime.DayOfWeek;
                int day_bit_value = (int)System.Math.Pow(2, day_of_week);
                if ((this.WeekDays & day_bit_value) == 0)
                {
                    return false;
                }
            }
            // Stays true only when every time limit is unset, and then the whole day is allowed;
            // once any real limit exists, one of them must contain the time.
            bool noNullTimeLimits = true;

            foreach (TimeLimit timeLimit in this.TimeLimits)
            {
                if (timeLimit.FromTime != TimeSpan.MinValue)
                {
                    if (timeLimit.Includes(dateTime))
                    {
                        return true;
                    }
                    noNullTimeLimits = false;
                }
            }

            return noNullTimeLimits;
        }

        public bool IncludesDate(DateTime dateTime)
        {
            DateTime date = dateTime.Date;
            if (this.DateFrom != DateTime.MinValue)
            {
                // The range runs from DateFrom up to but not including DateThru, and the date is
                // compared at midnight.
                if (date.CompareTo(this.DateFrom) < 0)
                {
                    return false;
                }
                if (date.CompareTo(this.DateThru) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one letter per day starting with Sunday, in upper case where that day's bit is
        /// set; 10 gives "sMtWtfs", or "s M t W t f s" with spacing.
        /// </summary>
        public static string WeekDayStr(int weekDays, bool space)
        {
            string str = "";
            char[] dayLetters = new char[] { 's', 'm', 't', 'w', 't', 'f', 's' };
            for (int i = 0; i < 7; i++)
            {
                if (space && (i > 0))
                {
                    str = str + " ";
                }
                if (((1 << i) & weekDays) == 0)
                {
                    str = str + dayLetters[i];
                }
                else
                {
                    str = str + char.ToUpper(dayLetters[i]);
                }
            }
            return str;
        }

        /// <summary>
        /// Reverses WeekDayStr without spacing, so "sMtWtfs" gives 2 + 8 = 10. A string that is not
        /// exactly seven characters long gives 0, and a character with no upper-case form, such as
        /// a digit, counts as set.
        /// </summary>
        public static int WeekDayVal(string weekDays)
        {
            int val = 0;
            if (weekDays.Length == 7)
            {
                int iter = 1;
                foreach (char ch in weekDays)
                {
                    if (ch == char.ToUpper(ch))
                        val += iter;
                    iter *= 2;
                }
            }
                
            return val;
        }
        
        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            Attributes.SetValue(writer, "FromDate", this.DateFrom);
            Attributes.SetValue(writer, "ThruDate", this.DateThru);

            // WeekDays is left out when it sets no limit, and it is written without spaces so
            // WeekDayVal can read the seven characters back.
            if((this.WeekDays > 0) && (this.WeekDays < 0x7F))
            {
                string weekDays = WeekDayStr(this.WeekDays, false);         
                Attributes.SetValue(writer, "WeekDays", weekDays);                
            }
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            base.WriteInnerXml(writer);
            foreach (TimeLimit timeLimit in this.TimeLimits)
            {
                if (timeLimit.FromTime != TimeSpan.MinValue)
                {
                    timeLimit.WriteXmlFile(writer);
                }
            }
        }
    }
}
