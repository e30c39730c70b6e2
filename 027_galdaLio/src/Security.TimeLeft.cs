using System;

namespace galdaLio
{
    public partial class Security
    {
        /// <summary>
        /// In no file; read by 053's ChartPartControl3, which values nothing with no time left: days until the
        /// expiry date, 0 from that day on; MinValue, MaxValue and 1970 mean no expiry, as in IsExpired.
        /// </summary>
        public double TimeLeft
        {
            get
            {
                DateTime date = ExpiryDate;
                if (date == DateTime.MinValue || date == DateTime.MaxValue || date.Year == 1970) return double.MaxValue;
                return Math.Max(0, (date.Date - DateTime.Today).TotalDays);
            }
        }
    }
}
