/*
 * Keeps per-series chart state: a shared concurrent cache, a last value and a boxed level, with
 * both values starting at NaN. The static constructor calls
 * LineOnCloseRenderer.RegisterResourceResolver once, before the type is first used. Each static
 * helper forwards one call to a WinForms, DotNetBar, SQLite or BarSerieInterface member only when
 * two key arguments XOR to a fixed constant; otherwise it returns a fixed fallback or does
 * nothing.
 */
using DataFeed;
using System.Drawing;
using System.Data.SQLite;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Collections.Concurrent;

namespace Charting
{
    internal sealed class ChartSeriesState
    {
        /// <summary>
        /// GetValueCache returns this same instance, so every caller reads and writes one shared
        /// map.
        /// </summary>
        private readonly ConcurrentDictionary<double, double> valueCache;
        private double lastValue;
        /// <summary>
        /// Created in the constructor, so GetStateLevel and SetStateLevel can use its Value without
        /// a null check.
        /// </summary>
        private SpeedLinesTool.ValueBox stateLevel;

        [System.Runtime.CompilerServices.SpecialName]
        public ConcurrentDictionary<double, double> GetValueCache()
        {
            return this.valueCache;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double GetLastValue()
        {
            return this.lastValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetLastValue(double a)
        {
            this.lastValue = a;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double GetStateLevel()
        {
            return this.stateLevel.Value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetStateLevel(double a)
        {
            this.stateLevel.Value = a;
        }

        public ChartSeriesState()
        {
            this.stateLevel = new SpeedLinesTool.ValueBox();
            this.valueCache = new ConcurrentDictionary<double, double>();
            // NaN marks "no value yet"; every comparison with NaN is false, so callers must test
            // it with double.IsNaN.
            this.lastValue = double.NaN;
            double a = double.NaN;
            this.stateLevel.Value = a;
        }

        [System.Security.SecuritySafeCritical]
        static ChartSeriesState()
        {
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static int ComputeSizeCode(ref Size a, short c, char e)
        {
            // For example, c = 60 and e = (char)2 give 60 ^ 2 = 62, so the width is returned; any
            // other pair returns 11.
            if ((c ^ e) - 62 == 0)
            {
                return a.Width;
            }
            return 11;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ConfigureBar<T0>(T0 a, bool c, short e, char f) where T0 : DevComponents.DotNetBar.Bar
        {
            // A result of 0, 1 or 2 picks which Bar flag gets c, and any other result changes
            // nothing; for example, f = 124 and e = 0 give 1, which sets CanCustomize.
            switch ((f ^ e) - 123)
            {
                case 0:
                    a.CanAutoHide = c;
                    break;
                case 1:
                    a.CanCustomize = c;
                    break;
                case 2:
                    ((DevComponents.DotNetBar.Bar)(object)a).TabStop = c;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Size GetControlSize<T0>(T0 a, short c, short e) where T0 : Control
        {
            if ((e ^ c) - 92 == 0)
            {
                return a.Size;
            }
            return default(Size);
        }

        [System.Security.SecuritySafeCritical]
        internal static SQLiteTransaction BeginConnectionTransaction<T0>(T0 a, int c, int e) where T0 : System.Data.Common.DbConnection
        {
            SQLiteTransactionBase result = null;
            // On a mismatch the method returns null; on a match, a must really be a
            // SQLiteConnection, or the cast throws InvalidCastException.
            if ((e ^ c) - 39 == 0)
            {
                result = ((SQLiteConnection)(object)a).BeginTransaction();
            }
            return result as SQLiteTransaction;
        }

        [System.Security.SecuritySafeCritical]
        internal static int AddParameter<T0, T1>(T1 a, T0 c, short e, short f) where T0 : System.Data.Common.DbParameter where T1 : System.Data.Common.DbParameterCollection
        {
            if ((f ^ e) - 39 == 0)
            {
                // Returns the index that Add reports; a mismatch returns 3 without adding c.
                return ((SQLiteParameterCollection)(object)a).Add((SQLiteParameter)(object)c);
            }
            return 3;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ReadHighestLowest<T0>(T0 a, int c, int e, ref double f, ref double g, char m, short o) where T0 : BarSerieInterface
        {
            // f and g are left unchanged on a mismatch, so the caller's starting values survive.
            if ((o ^ m) - 49 == 0)
            {
                a.GetHighestLowest(c, e, ref f, ref g);
            }
        }
    }
}
