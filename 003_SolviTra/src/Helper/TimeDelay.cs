using System;

namespace SolviTra
{
    /// <summary>
    /// A wait that starts when it is made: Expired once the given milliseconds have passed.
    /// </summary>
    public class TimeDelay
    {
        private DateTime m_End;

        public TimeDelay(int ms)
        {
            m_End = DateTime.Now.AddMilliseconds(ms);
        }

        public bool Expired
        {
            get { return DateTime.Now >= m_End; }
        }
    }
}
