/*
 * Builds the fixed list of dynamic text choices, one per ItemTypes member in declaration order,
 * each paired with its sample text.
 */
using System.Collections.Generic;

namespace SolviTra.Classes
{
    class DynamicTextItemCollection : List<DynamicTextItem>
    {
        /// <summary>
        /// Items use the plain constructor, so each has a null Name and version 1.
        /// </summary>
        public DynamicTextItemCollection()
            : base()
        {
            Add(new DynamicTextItem(DynamicTextItem.ItemTypes.Time_12_Hour, "12:00"));
            Add(new DynamicTextItem(DynamicTextItem.ItemTypes.Time_12_Hour_AM_PM, "12:00 AM"));
            Add(new DynamicTextItem(DynamicTextItem.ItemTypes.Time_24_Hour, "24:00"));
            Add(new DynamicTextItem(DynamicTextItem.ItemTypes.Temperature_Farenheight, "70° (F)"));
            Add(new DynamicTextItem(DynamicTextItem.ItemTypes.Temperature_Farenheight_F, "70° F"));
            Add(new DynamicTextItem(DynamicTextItem.ItemTypes.Temperature_Celcius_C, "20° C"));
        }
    }
}
