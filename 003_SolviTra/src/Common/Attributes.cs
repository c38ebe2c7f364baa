/*
 * Wraps one XML element for reading typed attributes, and offers static helpers that write typed
 * attributes through an XmlTextWriter. Every typed GetValue overload goes through the string
 * GetValue, which treats a missing or empty attribute as absent. Each overload then parses or
 * checks the text and falls back to the caller's default when parsing throws. The SetValue helpers
 * write the matching text forms, such as comma-separated integers for Point and Rectangle. Several
 * of them skip zero or empty values, so a skipped value reads back as whatever default the reader
 * passes.
 */
using System;
using System.Xml;
using System.Drawing;

namespace SolviTra
{
	public class Attributes
	{
		private XmlElement m_XmlElement;

        public Attributes(XmlElement xmlElement)
        {
            m_XmlElement = xmlElement;
        }

		public XmlElement XmlElement
		{
			get
			{
				return m_XmlElement;
			}
		}

        #region Get Functions

        /// <summary>
        /// True only when the attribute is present with non-empty text; an attribute holding an
        /// empty string counts as absent.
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
		/// XmlElement.GetAttribute returns an empty string rather than null for a missing
		/// attribute, so missing and empty both end at defaultValue; the catch covers a null
		/// wrapped element.
		/// </summary>
		public string GetValue(string name, string defaultValue)
		{
            string val;
			try
			{
                val = m_XmlElement.GetAttribute(name);
			}
			catch
			{
                val = defaultValue;
            }
			if (val != "")
			{
				return val;
			}
			return defaultValue;
		}

		/// <summary>
		/// Only a one-character value is taken; "ab" or a missing attribute returns dftval.
		/// </summary>
		public char GetValue(string name, char dftval)
		{
			char val = dftval;
			string strVal = GetValue(name);

			if (strVal.Length == 1)
			{
				val = (char) strVal [0];
			}
			return val;
		}

		public int GetValue(string name, int dftval)
		{
			int val;
			// The default is passed as text so that a missing attribute parses back to dftval;
			// text like "1.5" or "abc" makes int.Parse throw and also yields dftval.
			string strVal = GetValue(name, dftval.ToString());
			try
			{
				val = int.Parse(strVal);
			}
			catch
			{
				val = dftval;
			}
			return val;
        }

        public double GetValue(string name, double defaultValue)
        {
            double val;
            // double.ToString and double.Parse both use the current culture, so the default's text
            // parses back to the same value when the attribute is missing.
            string strVal = GetValue(name, defaultValue.ToString());
            try
            {
                val = double.Parse(strVal);
            }
            catch
            {
                val = defaultValue;
            }
            return val;
        }

		public int[] GetValue(string name, int[] dftval)
		{
			int[] val = new int[0];
			// A missing attribute gives "", which splits into one empty entry; int.Parse throws on
			// it, so dftval is returned. "10, 20" gives {10, 20}, since int.Parse allows
			// surrounding white space.
			string strVal = GetValue(name);
			try
			{
				string[] strVals = strVal.Split(',');
				val = new int[strVals.Length];
				for (int i = 0; i < val.Length; i++)
				{
					val [i] = int.Parse(strVals[i]);
				}
				
			}
			catch
			{
				val = dftval;
			}
			return val;
		}

		public float GetValue(string name, float dftval)
		{
			float val;
			string strVal = GetValue(name, dftval.ToString());
			try
			{
				val = float.Parse(strVal);
			}
			catch
			{
				val = dftval;
			}
			return val;
		}

		public bool GetValue(string name, bool dftval)
		{
			bool val;
			string strVal = GetValue(name, dftval.ToString());
			try
			{
				val = bool.Parse(strVal);
			}
			catch
			{
				val = dftval;
			}
			return val;
        }

        public Point GetValue(string name, Point dftval)
        {
            Point val;
            // Set up what the default value would be if we did it the
            // old way. This will be returned in case of an exception
            // in the next try block.
            int[] dftval2 = { dftval.X, dftval.Y };

            try
            {
                int len = 2;
                // Get the value from the XML attributes.
                int[] val2 = GetValue(name, dftval2);

                // A missing attribute returns dftval2 itself, which rebuilds dftval; "3,4,5"
                // yields three values and is rejected, returning dftval.
                if (val2.Length == len)
                {
                    val = new Point(val2[0],val2[1]);
                }
                else
                {
                    val = dftval;
                }
            }
            catch
            {
                val = dftval;
            }
            return val;
        }

        public Rectangle GetValue(string name, Rectangle dftval)
        {
            Rectangle val;
            // Set up what the default value would be if we did it the
            // old way. This will be returned in case of an exception
            // in the next try block.
            int[] dftval2 = {  dftval.X, dftval.Y,
                                   dftval.Width, dftval.Height };

            try
            {
                int len = 4;
                // Get the value from the XML attributes.
                int[] val2 = GetValue(name, dftval2);

                // Values are read in the order X, Y, Width, Height, which is the order
                // SetValue(Rectangle) writes them.
                if (val2.Length == len)
                {
                    val = new Rectangle(val2[0], val2[1],
                                         val2[2], val2[3]);
                }
                else
                {
                    val = dftval;
                }
            }
            catch
            {
                val = dftval;
            }
            return val;
        }

        public DateTime GetValue(string name, DateTime dftval)
		{
			DateTime val;
			string strVal = GetValue(name, dftval.ToString());
			try
			{
				val = DateTime.Parse(strVal);
			}
			catch
			{
				val = dftval;
			}
			return val;
		}

		public TimeSpan GetValue(string name, TimeSpan dftval)
		{
			TimeSpan val;
			string strVal = GetValue(name, dftval.ToString());
			try
			{
				// The text is read as a clock time, so "07:05" gives a span of 7 h 5 min.
				val = DateTime.Parse(strVal).TimeOfDay;
			}
			catch
			{
				val = dftval;
			}
			return val;
		}

        public Object GetValue(string name, Object dftval)
        {
            string strVal = GetValue(name, dftval.ToString());

            try
            {
                // dftval's runtime type must be an enum. Enum.Parse accepts member names or
                // numbers, including undefined numbers such as "99", so callers must check that
                // the result is defined.
                return Enum.Parse(dftval.GetType(), strVal);
            }
            catch
            {
                return dftval;
            }
        }

        #endregion
        #region Set Functions

        public static void SetValue(XmlTextWriter writer, string name, string value)
		{
			// Null or white-space values are omitted and the rest is trimmed; the readers treat an
			// omitted attribute as missing.
			if ((value != null) && (value.Trim() !=""))
				writer.WriteAttributeString(name, value.Trim());
		}

		public static void SetValue(XmlTextWriter writer, string name, char value)
		{
			if (value != 0)
				SetValue(writer, name, (new string(value, 1)));
		}

		public static void SetValue(XmlTextWriter writer, string name, int value)
		{
			// Zero is not written, so on reading the caller's default is used; the round trip
			// gives 0 back only when that default is 0.
			if (value != 0)
				SetValue(writer, name, value.ToString());
		}

		public static void SetValue(XmlTextWriter writer, string name, uint value)
		{
			if (value != 0)
				SetValue(writer, name, value.ToString());
		}

		public static void SetValue(XmlTextWriter writer, string name, int[] value)
		{
			string[] strVal = new string[value.Length];
			for (int i = 0; i < value.Length; i++)
			{
				strVal [i] = value [i].ToString();
			}
			// The values are joined with commas to match the int[] reader; an empty array joins to
			// "" and is omitted.
			SetValue(writer, name, string.Join(",", strVal));
		}

		public static void SetValueIfTrue(XmlTextWriter writer, string name, bool value)
		{
			if (value)
				SetValue(writer, name, value.ToString());
		}

		/// <summary>
		/// Unlike the numeric overloads, this writes both "True" and "False"; bool.Parse reads
		/// either regardless of case.
		/// </summary>
		public static void SetValue(XmlTextWriter writer, string name, bool value)
		{
			SetValue(writer, name, value.ToString());
		}

        public static void SetValue(XmlTextWriter writer, string name, float value)
		{
			if (value != 0)
				SetValue(writer, name, value.ToString());
        }

        public static void SetValue(XmlTextWriter writer, string name, double value)
        {
            // A double is always written, including zero.
            SetValue(writer, name, value.ToString());
        }

        public static void SetValue(XmlTextWriter writer, string name, Point value)
        {
            // (0,0) is omitted, and so is Rectangle.Empty in the next overload.
            if (!(value.Equals(Point.Empty)))
                SetValue(writer, name, new int[] { value.X, value.Y });
        }

        public static void SetValue(XmlTextWriter writer, string name, Rectangle value)
        {
            if (!(value.Equals(Rectangle.Empty)))
                SetValue(writer, name, new int[] { value.X, value.Y, 
                                                       value.Width, value.Height });
        }

        public static void SetValue(XmlTextWriter writer, string name, DateTime value)
		{
			if (value != DateTime.MinValue)
				SetValue(writer, name, value.ToString("yyyy-MM-dd")); 
		}

		public static void SetValue(XmlTextWriter writer, string name, TimeSpan value)
		{
			if (value != TimeSpan.MinValue)
				SetValue(writer, name, value.Hours.ToString("00") + ":" + value.Minutes.ToString("00")); 
        }
        #endregion
    }
}
