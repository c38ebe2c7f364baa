/*
 * Reads typed values from the attributes of one XML element, and writes typed values as attributes
 * through an XmlTextWriter. Every typed reader goes through the string GetValue, which turns a
 * missing or empty attribute into the caller's default. It then parses the text and falls back to
 * the default on any parse failure. Point and Rectangle values use the comma-separated int array
 * form both ways. Most static SetValue overloads skip writing a zero, empty or MinValue value, so
 * a reader must supply that same value as its default to get it back.
 */
namespace SolviTra
{
  using System;
  using System.Drawing;
  using System.Xml;

  public class Attributes
  {
    /// <summary>
    /// The element being read; if it is null, GetAttribute throws inside the try, so every read
    /// returns its default.
    /// </summary>
    private XmlElement m_XmlElement;

    public Attributes(XmlElement xmlElement)
    {
      m_XmlElement = xmlElement;
    }

    public XmlElement XmlElement
    {
      get { return m_XmlElement; }
    }

    /// <summary>
    /// An attribute that is present but empty counts as absent, since GetValue cannot tell the two
    /// apart.
    /// </summary>
    public bool Exists(string name)
    {
      return GetValue(name) != "";
    }

    public string GetValue(string name)
    {
      return GetValue(name, "");
    }

    /// <summary>
    /// XmlElement.GetAttribute returns an empty string for a missing attribute, so a missing
    /// attribute and an empty one both yield defaultValue.
    /// </summary>
    public string GetValue(string name, string defaultValue)
    {
      string returnVal;
      try { returnVal = m_XmlElement.GetAttribute(name); }
      catch { returnVal = defaultValue; }
      if (returnVal == "") return defaultValue;
      return returnVal;
    }

    /// <summary>
    /// Only a value of exactly one character is used; an empty or longer value such as "ab" gives
    /// dftval.
    /// </summary>
    public char GetValue(string name, char dftval)
    {
      char returnVal = dftval;
      string attr = GetValue(name);
      if (attr.Length == 1)
      {
        returnVal = attr[0];
      }
      return returnVal;
    }

    public int GetValue(string name, int dftval)
    {
      int returnVal;
      // The default is passed in as text so that a missing attribute parses back to dftval; text
      // such as "abc" or "1.5" throws and also gives dftval.
      string attr = GetValue(name, dftval.ToString());
      try { returnVal = Int32.Parse(attr); }
      catch { returnVal = dftval; }
      return returnVal;
    }

    public double GetValue(string name, double defaultValue)
    {
      double returnVal;
      // ToString and Parse both use the current culture, so the default survives the round trip
      // through text.
      string attr = GetValue(name, defaultValue.ToString());
      try { returnVal = Double.Parse(attr); }
      catch { returnVal = defaultValue; }
      return returnVal;
    }

    public int[] GetValue(string name, int[] dftval)
    {
      // A missing attribute splits into one empty item, which fails Int32.Parse and gives dftval;
      // one bad item discards the whole array, e.g. "3,x" gives dftval while "3,4" gives {3,4}.
      int[] returnVal = new int[0];
      string attr = GetValue(name);
      try
      {
        string[] items = attr.Split(new char[] { ',' });
        returnVal = new int[items.Length];
        for (int index = 0; index < returnVal.Length; index++)
        {
          returnVal[index] = Int32.Parse(items[index]);
        }
      }
      catch { returnVal = dftval; }
      return returnVal;
    }

    public float GetValue(string name, float dftval)
    {
      float returnVal;
      string attr = GetValue(name, dftval.ToString());
      try { returnVal = Single.Parse(attr); }
      catch { returnVal = dftval; }
      return returnVal;
    }

    public bool GetValue(string name, bool dftval)
    {
      bool returnVal;
      string attr = GetValue(name, dftval.ToString());
      // Boolean.Parse accepts "true" or "false" in any case; text such as "1" gives dftval.
      try { returnVal = Boolean.Parse(attr); }
      catch { returnVal = dftval; }
      return returnVal;
    }

    public Point GetValue(string name, Point dftval)
    {
      Point pt;
      try
      {
        int[] dft = new int[2] { dftval.X, dftval.Y };
        int[] data = GetValue(name, dft);
        // A value with any count of numbers other than two, such as "5" or "1,2,3", falls back to
        // dftval.
        if (data.Length == 2) pt = new Point(data[0], data[1]);
        else pt = dftval;
      }
      catch { pt = dftval; }
      return pt;
    }

    public Rectangle GetValue(string name, Rectangle dftval)
    {
      Rectangle rect;
      try
      {
        int[] dft = new int[4] { dftval.X, dftval.Y, dftval.Width, dftval.Height };
        int[] data = GetValue(name, dft);
        // Expects X, Y, Width and Height in that order, matching the Rectangle writer.
        if (data.Length == 4) rect = new Rectangle(data[0], data[1], data[2], data[3]);
        else rect = dftval;
      }
      catch { rect = dftval; }
      return rect;
    }

    public DateTime GetValue(string name, DateTime dftval)
    {
      DateTime rdata;
      // The writer stores only yyyy-MM-dd, so a value read back has midnight as its time of day.
      string attr = GetValue(name, dftval.ToString());
      try { rdata = DateTime.Parse(attr); }
      catch { rdata = dftval; }
      return rdata;
    }

    public TimeSpan GetValue(string name, TimeSpan dftval)
    {
      TimeSpan tspan;
      string attr = GetValue(name, dftval.ToString());
      // The text is parsed as a clock time and only TimeOfDay is kept, e.g. "14:30" gives
      // 14:30:00, which matches the hh:mm form the TimeSpan writer emits.
      try { tspan = DateTime.Parse(attr).TimeOfDay; }
      catch { tspan = dftval; }
      return tspan;
    }

    /// <summary>
    /// Handles enums: the default's runtime type picks the enum and its name is the fallback text;
    /// text naming no member gives dftval, and a null dftval throws before the try.
    /// </summary>
    public object GetValue(string name, object dftval)
    {
      string attr = GetValue(name, dftval.ToString());
      Type etype = dftval.GetType();
      try { return Enum.Parse(etype, attr); }
      catch { return dftval; }
    }

    public static void SetValue(XmlTextWriter writer, string name, string value)
    {
      // The value is trimmed before writing, and a null or blank value writes no attribute, which
      // the readers then see as missing.
      if (value != null && value.Trim() != "")
      {
        writer.WriteAttributeString(name, value.Trim());
      }
    }

    public static void SetValue(XmlTextWriter writer, string name, char value)
    {
      // The null character is treated as "no value" and not written.
      if (value != '\0')
      {
        SetValue(writer, name, new string(value, 1));
      }
    }

    public static void SetValue(XmlTextWriter writer, string name, int value)
    {
      // Zero is skipped, so a reader default of 0 restores it.
      if (value != 0)
      {
        SetValue(writer, name, value.ToString());
      }
    }

    public static void SetValue(XmlTextWriter writer, string name, uint value)
    {
      if (value != 0)
      {
        SetValue(writer, name, value.ToString());
      }
    }

    /// <summary>
    /// Joins with commas, e.g. {1,2} gives "1,2"; an empty array joins to "" and so writes nothing.
    /// </summary>
    public static void SetValue(XmlTextWriter writer, string name, int[] value)
    {
      string[] items = new string[value.Length];
      for (int index = 0; index < value.Length; index++)
      {
        items[index] = value[index].ToString();
      }
      SetValue(writer, name, String.Join(",", items));
    }

    /// <summary>
    /// Writes only true, as "True"; false is left to the reader's default.
    /// </summary>
    public static void SetValueIfTrue(XmlTextWriter writer, string name, bool value)
    {
      if (value) SetValue(writer, name, value.ToString());
    }

    /// <summary>
    /// Always writes, as "True" or "False".
    /// </summary>
    public static void SetValue(XmlTextWriter writer, string name, bool value)
    {
      SetValue(writer, name, value.ToString());
    }

    public static void SetValue(XmlTextWriter writer, string name, float value)
    {
      if (value != 0)
      {
        SetValue(writer, name, value.ToString());
      }
    }

    /// <summary>
    /// Unlike the float overload, zero is written here.
    /// </summary>
    public static void SetValue(XmlTextWriter writer, string name, double value)
    {
      SetValue(writer, name, value.ToString());
    }

    public static void SetValue(XmlTextWriter writer, string name, Point value)
    {
      // Point.Empty (0,0) is skipped; a reader with a (0,0) default restores it.
      if (!value.Equals(Point.Empty))
      {
        SetValue(writer, name,
          new int[] { value.X, value.Y });
      }
    }

    public static void SetValue(XmlTextWriter writer, string name, Rectangle value)
    {
      if (!value.Equals(Rectangle.Empty))
      {
        SetValue(writer, name,
          new int[] { value.X, value.Y, value.Width, value.Height });
      }
    }

    public static void SetValue(XmlTextWriter writer, string name, DateTime value)
    {
      // MinValue marks "no date" and is skipped; otherwise only the date part is kept.
      if (value != DateTime.MinValue)
      {
        SetValue(writer, name, value.ToString("yyyy-MM-dd"));
      }
    }

    public static void SetValue(XmlTextWriter writer, string name, TimeSpan value)
    {
      if (value != TimeSpan.MinValue)
      {
        // Only hours and minutes are written, e.g. 1 day 2:05:30 gives "02:05", so days and
        // seconds are dropped.
        SetValue(writer, name, value.Hours.ToString("00") + ":" + value.Minutes.ToString("00"));
      }
    }
  }
}
