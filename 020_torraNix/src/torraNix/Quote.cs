using System;

namespace torraNix
{
    /// <summary>
    /// Container for one chart quote
    /// </summary>
    /// <remarks>
    /// Container for one chart quote
    /// Properties: Date, Time, Open, High, Low, Close, Interest, Volume 
    /// </remarks>
    // The table that DecodeString reads is not in the source: it returns no text.
    public class Quote
    {
        internal static string DecodeString(object seed, int key, int length)
        {
            return string.Empty;
        }

        internal static char ConvertToChar<T>(T text, int keyA, int keyB) where T : class
        {
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToChar((string)(object)text);
        }

        internal static float ReadSingleFromBytes(byte[] bytes, int offset, int keyA, int keyB)
        {
            return BitConverter.ToSingle(bytes, offset);
        }

        /// <summary>
        /// Fields are public and writable, so the Get properties are not the only way values
        /// change; callers may edit them directly.
        /// </summary>
        public DateTime QDate;
        /// <summary>
        /// Left at 0 when the seven-argument constructor is used, so a zero time cannot tell "no
        /// time in file" apart from a real time value of zero.
        /// </summary>
        public float QTime;
        public float QOpen;
        public float QHigh;
        public float QLow;
        public float QClose;
        /// <summary>
        /// Interest and volume are stored as float, which holds about seven significant digits;
        /// larger counts are rounded when stored.
        /// </summary>
        public float QInterest;
        public float QVolume;

        /// <summary>
        /// Constructor for object from ChartReader when time not included
        /// </summary>
        public Quote(ref DateTime qdate, ref float qopen, ref float qhigh, ref float qlow, ref float qclose, ref float qinterest, ref float qvolume)
        {
            QDate = qdate;
            QOpen = qopen;
            QHigh = qhigh;
            QLow = qlow;
            QClose = qclose;
            QInterest = qinterest;
            QVolume = qvolume;
        }

        /// <summary>
        /// Constructor for object from ChartReader when time included
        /// </summary>
        public Quote(ref DateTime qdate, ref float qtime, ref float qopen, ref float qhigh, ref float qlow, ref float qclose, ref float qinterest, ref float qvolume)
        {
            QDate = qdate;
            QTime = qtime;
            QOpen = qopen;
            QHigh = qhigh;
            QLow = qlow;
            QClose = qclose;
            QInterest = qinterest;
            QVolume = qvolume;
        }

        /// <summary>
        /// Return date for quote
        /// </summary>
        public DateTime GetQDate
        {
            get
            {
                return QDate;
            }
        }

        /// <summary>
        /// Get time (hours and minutes) of quote
        /// </summary>
        public float GetQTime
        {
            get
            {
                return QTime;
            }
        }

        /// <summary>
        /// Get open value of quote
        /// </summary>
        public string GetQOpen
        {
            get
            {

                // float.ToString() with no format or provider uses the current thread culture, so
                // the decimal separator can differ by locale; text exported on one machine may not
                // parse back on another.
                return QOpen.ToString();
            }
        }

        /// <summary>
        /// Get high quote value
        /// </summary>
        public string GetQHigh
        {
            get
            {

                return QHigh.ToString();
            }
        }

        /// <summary>
        /// Return low quote value
        /// </summary>
        public string GetQLow
        {
            get
            {

                return QLow.ToString();
            }
        }

        /// <summary>
        /// Get close quote value
        /// </summary>
        public string GetQClose
        {
            get
            {

                return QClose.ToString();
            }
        }

        /// <summary>
        /// Get interest quote value
        /// </summary>
        public string GetQInterest
        {
            get
            {

                return QInterest.ToString();
            }
        }

        /// <summary>
        /// Get volume quote value
        /// </summary>
        public string GetQVolume
        {
            get
            {

                // Large volumes may print in exponent form, such as 1.234568E+07, rather than as
                // whole numbers.
                return QVolume.ToString();
            }
        }
    }
}
