/*
 * Describes when something may run: an optional date range, a bitmask of weekdays and a list of
 * time-of-day limits, read from and written to a Schedule XML element. Includes checks the date
 * range first, then the weekday mask, then the time limits. An unset date range, a mask of 0 or
 * 0x7F, and a list with no set limits each place no restriction. In XML, weekdays are stored as
 * seven letters, upper case for a chosen day; WeekDayStr and WeekDayVal convert between these
 * letters and the mask.
 */
namespace SolviTra
{
  using System;
  using System.Xml;
  using System.Collections;

  public class Schedule : XmlObject
  {
    private DateTime m_DateFrom;
    private DateTime m_DateThru;
    private ArrayList m_TimeLimits;
    private int m_WeekDays;

    /// <summary>
    /// DateTime.MinValue marks "no date" and a mask of 0 means every day.
    /// </summary>
    public Schedule()
    {
      DateFrom = DateTime.MinValue;
      DateThru = DateTime.MinValue;
      WeekDays = 0x00;
    }

    public Schedule(Schedule schedule) : base(schedule)
    {
      // Each time limit goes through the TimeLimit copy constructor, so the two schedules hold
      // separate TimeLimit objects.
      DateFrom = schedule.DateFrom;
      DateThru = schedule.DateThru;
      WeekDays = schedule.WeekDays;
      foreach (TimeLimit timeLimit in schedule.TimeLimits)
      {
        TimeLimit copy = new TimeLimit(timeLimit);
        TimeLimits.Add(copy);
      }
    }

    public Schedule(XmlElement xmlElement) : base(xmlElement)
    {
      DateFrom = Attributes.GetValue("FromDate", DateTime.MinValue);
      DateThru = Attributes.GetValue("ThruDate", DateTime.MinValue);

      int iWeekDays = 0;
      string weekDays = Attributes.GetValue("WeekDays");
      // WeekDays may be stored as a plain integer mask or as seven letters; anything else,
      // including a missing value, gives 0, meaning every day.
      if (!Int32.TryParse(weekDays, out iWeekDays))
      {
        iWeekDays = WeekDayVal(weekDays);
      }
      WeekDays = iWeekDays;

      // SelectNodes("*") returns only elements, and only those named TimeLimit are kept.
      foreach (XmlElement element in xmlElement.SelectNodes("*"))
      {
        if (element.Name == "TimeLimit")
        {
          TimeLimit timeLimit = new TimeLimit(element);
          TimeLimits.Add(timeLimit);
        }
      }
    }

    public DateTime DateFrom
    {
      get { return m_DateFrom; }
      set
      {
        // Clearing DateFrom also clears DateThru; DateThru can still be set afterwards, as the XML
        // constructor does after reading FromDate.
        m_DateFrom = value;
        if (m_DateFrom == DateTime.MinValue)
        {
          DateThru = DateTime.MinValue;
        }
      }
    }

    public DateTime DateThru
    {
      get { return m_DateThru; }
      set { m_DateThru = value; }
    }

    public override Elements Element
    {
      get { return Elements.Schedule; }
    }

    public bool Expired
    {
      get
      {
        // With a start date, the schedule counts as expired from DateThru onward, e.g. a DateThru
        // of the 10th is already expired on the 10th, matching the exclusive end in IncludesDate;
        // without a start date it never expires.
        if (DateFrom != DateTime.MinValue)
        {
          return DateThru.Date <= DateTime.Today;
        }
        return false;
      }
    }

    public ArrayList TimeLimits
    {
      get
      {
        if (m_TimeLimits == null)
        {
          m_TimeLimits = new ArrayList();
        }
        return m_TimeLimits;
      }
    }

    public int WeekDays
    {
      get { return m_WeekDays; }
      set { m_WeekDays = value; }
    }

    public bool Includes(DateTime dateTime)
    {
      if (!IncludesDate(dateTime))
      {
        return false;
      }
      // 0 and 0x7F (all seven bits) both mean every day. Bit 0 is Sunday, following DayOfWeek, so
      // Wednesday (3) tests bit value 8.
      if ((WeekDays > 0) && (WeekDays < 0x7F))
      {
        int wkday = (int)dateTime.DayOfWeek;
        int wkbit = (int)Math.Pow(2, wkday);
        if ((WeekDays & wkbit) == 0)
        {
          return false;
        }
      }
      // A limit whose FromTime is MinValue is unset and ignored. The first set limit that contains
      // the time makes the result true. If there are set limits and none matches, the result is
      // false; with none set, it is true.
      bool valid = true;
      foreach (TimeLimit timeLimit in TimeLimits)
      {
        if (timeLimit.FromTime != TimeSpan.MinValue)
        {
          if (timeLimit.Includes(dateTime))
          {
            return true;
          }
          valid = false;
        }
      }
      return valid;
    }

    /// <summary>
    /// The range is half-open, with DateFrom included and DateThru excluded; the time of day is
    /// dropped first, so any time on DateFrom counts.
    /// </summary>
    public bool IncludesDate(DateTime dateTime)
    {
      DateTime date = dateTime.Date;
      if (DateFrom != DateTime.MinValue)
      {
        if (date.CompareTo(DateFrom) < 0)
        {
          return false;
        }
        if (date.CompareTo(DateThru) >= 0)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Letters run Sunday to Saturday and a set bit gives upper case, e.g. mask 0x3E (Monday to
    /// Friday) gives "sMTWTFs", or "s M T W T F s" with space.
    /// </summary>
    public static string WeekDayStr(int weekDays, bool space)
    {
      string text = "";
      char[] letters = { 's', 'm', 't', 'w', 't', 'f', 's' };
      for (int index = 0; index < 7; index++)
      {
        if (space && (index > 0))
        {
          text += " ";
        }
        if ((1 << index & weekDays) == 0)
        {
          text += letters[index];
        }
        else
        {
          text += Char.ToUpper(letters[index]);
        }
      }
      return text;
    }

    /// <summary>
    /// The inverse of WeekDayStr: each character equal to its upper-case form sets its bit, so
    /// "sMTWTFs" gives 0x3E; only case is checked, and a string not seven long gives 0.
    /// </summary>
    public static int WeekDayVal(string weekDays)
    {
      int value = 0;
      if (weekDays.Length == 7)
      {
        int bit = 1;
        foreach (char c in weekDays)
        {
          if (c == Char.ToUpper(c))
          {
            value += bit;
          }
          bit <<= 1;
        }
      }
      return value;
    }

    public override void WriteAttributes(XmlTextWriter writer)
    {
      base.WriteAttributes(writer);
      Attributes.SetValue(writer, "FromDate", DateFrom);
      Attributes.SetValue(writer, "ThruDate", DateThru);
      // Every-day masks are left out, so they read back as 0.
      if ((WeekDays > 0) && (WeekDays < 0x7F))
      {
        string weekDays = WeekDayStr(WeekDays, false);
        Attributes.SetValue(writer, "WeekDays", weekDays);
      }
    }

    public override void WriteInnerXml(XmlTextWriter writer)
    {
      base.WriteInnerXml(writer);
      foreach (TimeLimit timeLimit in TimeLimits)
      {
        // Unset time limits are not written, so they are gone after a save and reload.
        if (timeLimit.FromTime != TimeSpan.MinValue)
        {
          timeLimit.WriteXmlFile(writer);
        }
      }
    }
  }
}
