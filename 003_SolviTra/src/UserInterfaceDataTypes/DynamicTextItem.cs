/*
 * Describes one time or temperature text kind as an ItemTypes value plus a sample string that
 * ToString returns, and maps each kind to a format template of %-tokens. An item is stored as an
 * element carrying Name, Version and ItemType as an integer. It is read back through the XmlObject
 * constructor chain.
 */
using System;
using System.Xml;
using SolviTra;

namespace SolviTra.Classes
{
    class DynamicTextItem : XmlObject
    {
        public enum ItemTypes
        {
            Time_12_Hour,
            Time_12_Hour_AM_PM,
            Time_24_Hour,
            Temperature_Farenheight,
            Temperature_Farenheight_F,
            Temperature_Celcius_C
        }


        public ItemTypes ItemType;
        /// <summary>
        /// Sample text for display; the XML constructor leaves it null, so ToString then returns
        /// null.
        /// </summary>
        public string HumanReadable;

        public override Elements Element
        {
            get
            {
                return Elements.DynamicTextItem;
            }
        }

        #region Constructors

        public DynamicTextItem(ItemTypes itemType, string humanReadable)
            : base()
        {
            this.ItemType = itemType;
            this.HumanReadable = humanReadable;
        }

        public DynamicTextItem(XmlElement xmlElement)
            : base(xmlElement)
        {
            // A missing attribute parses the default's name back to Time_12_Hour. A number like
            // "99" parses without error but is not defined, so the check below resets it to
            // Time_12_Hour.
            ItemTypes itemType = (ItemTypes)Attributes.GetValue("ItemType", ItemTypes.Time_12_Hour);
            if (!Enum.IsDefined(typeof(ItemTypes), itemType))
                itemType = ItemTypes.Time_12_Hour;
            this.ItemType = itemType;
        }

        #endregion
        #region Writing XML

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            // Stored as a number; Time_12_Hour is 0 and so is omitted, and it still reads back as
            // Time_12_Hour through the default above.
            Attributes.SetValue(writer, "ItemType", (int)this.ItemType);
        }

        #endregion
        #region Instance functions

        public override string ToString()
        {
            return HumanReadable;
        }

        #endregion
        #region Static Functions

        public static string GetFormatString(ItemTypes itemType, bool flashColon)
        {
            // Stays "" for any value outside the six cases.
            string format = "";
            switch (itemType)
            {
                case ItemTypes.Time_12_Hour:
                    // With flashColon, the %fs token goes just before the colon; the temperature
                    // cases ignore flashColon.
                    if (flashColon) format = "%hh%fs:%mm";
                    else format = "%hh:%mm";
                    break;
                case ItemTypes.Time_12_Hour_AM_PM:
                    if (flashColon) format = "%hh%fs:%mm %AP";
                    else format = "%hh:%mm %AP";
                    break;
                case ItemTypes.Time_24_Hour:
                    if (flashColon) format = "%HH%fs:%mm";
                    else format = "%HH:%mm";
                    break;
                case ItemTypes.Temperature_Farenheight:
                    format = "%tf%ds";
                    break;
                case ItemTypes.Temperature_Farenheight_F:
                    format = "%tf%dsF";
                    break;
                case ItemTypes.Temperature_Celcius_C:
                    format = "%tc%dsC";
                    break;
            }
            return format;
        }

        #endregion
    }
}
