/*
 * Concrete temperature and time format blocks each recolour the base label, and two lists come
 * pre-filled with presets whose first entry is "None" with empty codes. GetFormat compares codes
 * exactly and returns a new copy of the matching preset rather than the stored element, so each
 * caller gets its own block. Codes that match nothing fall back to a copy of index 0, which
 * requires the list to be non-empty.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolviTra
{
    public class DynamicTextTemperatureFormatString : DynamicTextFormatString
    {
        public DynamicTextTemperatureFormatString()
            : base()
        {
            // Replaces the base's left-only margin with 50 units on every side.
            Margin = new Thickness(50);
        }

        public DynamicTextTemperatureFormatString(string formatCodes, string humanReadable)
            : base(formatCodes, humanReadable)
        {
            // Runs after the base constructor, so navy overrides the black it set.
            this.Foreground = Brushes.Navy;
        }

        /// <summary>
        /// Accepts any DynamicTextFormatString, so a time entry could also be copied into a
        /// temperature block.
        /// </summary>
        public DynamicTextTemperatureFormatString(DynamicTextFormatString that)
            : base(that)
        {
        }
    }

    class DynamicTextTimeFormatStringCollection : List<DynamicTextTimeFormatString>
    {
        public DynamicTextTimeFormatStringCollection()
            : base()
        {
            Add(new DynamicTextTimeFormatString("", "None"));
            Add(new DynamicTextTimeFormatString("%HH:%mm", "24:00"));
            Add(new DynamicTextTimeFormatString("%HH:%mm:%ss", "24:00:00"));
            Add(new DynamicTextTimeFormatString("%hh:%mm", "12:00"));
            Add(new DynamicTextTimeFormatString("%hh:%mm %ap", "12:00 am"));
            Add(new DynamicTextTimeFormatString("%hh:%mm %AP", "12:00 AM"));
            Add(new DynamicTextTimeFormatString("%hh:%mm:%ss", "12:00:00"));
            Add(new DynamicTextTimeFormatString("%hh:%mm:%ss %ap", "12:00:00 am"));
            Add(new DynamicTextTimeFormatString("%hh:%mm:%ss %AP", "12:00:00 AM"));
        }

        public DynamicTextTimeFormatString GetFormat(string formatcodes)
        {
            foreach (DynamicTextTimeFormatString fs in this)
            {
                if (fs.FormatCodes == formatcodes)
                    return new DynamicTextTimeFormatString(fs);
            }
            // The comparison is ordinal and case-sensitive, so "%HH:%MM" matches nothing and
            // yields a copy of "None".
            return new DynamicTextTimeFormatString(this[0]);
        }
    }

    public class DynamicTextTimeFormatString : DynamicTextFormatString
    {
        public DynamicTextTimeFormatString()
            : base()
        {
        }

        public DynamicTextTimeFormatString(string formatCodes, string humanReadable)
            : base(formatCodes, humanReadable)
        {
            // Overrides the base black with green, while temperature entries use navy.
            this.Foreground = Brushes.Green;
        }

        public DynamicTextTimeFormatString(DynamicTextTimeFormatString that)
            : base(that)
        {
        }
    }

    class DynamicTextTemperatureFormatStringCollection : List<DynamicTextTemperatureFormatString>
    {
        public DynamicTextTemperatureFormatStringCollection()
            : base()
        {
            Add(new DynamicTextTemperatureFormatString("", "None"));
            Add(new DynamicTextTemperatureFormatString("%tf%ds", "70°  (F)"));
            Add(new DynamicTextTemperatureFormatString("%tf%dsF", "70°F (F)"));
            Add(new DynamicTextTemperatureFormatString("%tc%ds", "21°  (C)"));
            Add(new DynamicTextTemperatureFormatString("%tc%dsC", "21°C (C)"));
            Add(new DynamicTextTemperatureFormatString("%tf%dsF/%tc%dsC", "70°F/21°C"));
        }

        public DynamicTextTemperatureFormatString GetFormat(string formatcodes)
        {
            foreach (DynamicTextTemperatureFormatString fs in this)
            {
                if (fs.FormatCodes == formatcodes)
                    return new DynamicTextTemperatureFormatString(fs);
            }
            // Same fallback as the time list: an unknown or null code returns a copy of the "None"
            // entry.
            return new DynamicTextTemperatureFormatString(this[0]);
        }
    }
}
