/*
 * Stores a daily time-of-day window from FromTime to ThruTime, reads and writes it as XML
 * attributes, and tests whether a moment falls inside it.
 */
using System;
using System.Xml;

namespace SolviTra
{
    internal class TimeLimit : XmlObject
    {
        private TimeSpan m_FromTime;

        private TimeSpan m_ThruTime;

        public TimeLimit()
        {
        }

        public TimeLimit(TimeLimit timeLimit)
            : base(timeLimit)
        {
            this.FromTime = timeLimit.FromTime;
            this.ThruTime = timeLimit.ThruTime;
        }

        public TimeLimit(XmlElement xmlElement)
            : base(xmlElement)
        {
            this.FromTime = base.Attributes.GetValue("FromTime", System.TimeSpan.MinValue);
            this.ThruTime = base.Attributes.GetValue("ThruTime", System.TimeSpan.MinValue);
        }

        public override Elements Element
        {
            get
            {
                return Elements.TimeLimit;
            }
        }

        public TimeSpan FromTime
        {
            get
            {
                return this.m_FromTime;
            }
            set
            {
                this.m_FromTime = value;
                // A FromTime of MinValue marks the limit as unset and clears ThruTime as well, so
                // FromTime must be assigned before ThruTime, as both constructors do.
                if (this.m_FromTime == System.TimeSpan.MinValue)
                {
                    this.ThruTime = System.TimeSpan.MinValue;
                }
            }
        }

        public TimeSpan ThruTime
        {
            get
            {
                return this.m_ThruTime;
            }
            set
            {
                this.m_ThruTime = value;
            }
        }

        /// <summary>
        /// Half-open test on the time of day. With 08:00 to 17:00, 08:00 and 16:59 are inside and
        /// 17:00 is not. An unset limit, and a window running past midnight such as 22:00 to 06:00,
        /// includes no time at all.
        /// </summary>
        public bool Includes(DateTime dateTime)
        {
            System.TimeSpan timeOfDay = dateTime.TimeOfDay;
            bool result;
            if (timeOfDay.CompareTo(this.FromTime) < 0)
            {
                result = false;
            }
            else
            {
                if (timeOfDay.CompareTo(this.ThruTime) >= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            SolviTra.Attributes.SetValue(writer, "FromTime", this.FromTime);
            SolviTra.Attributes.SetValue(writer, "ThruTime", this.ThruTime);
        }
    }
}
