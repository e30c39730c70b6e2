/*
 * Holds the state of one script run: a label, name and tag lists, local and global variable maps,
 * the current variable and an active flag, which IsValid reads. Next to it sit static helpers that
 * share no state with each other or with an instance. Each helper subtracts a fixed constant from
 * the XOR of its key and selector and uses the result to decide whether to make one call, such as
 * reading a tick price, a bar index, a reader value or a spline point, parsing, or opening a
 * connection. When the result does not match, the helper returns a fixed fallback instead, and
 * OpenConnection does nothing.
 */
namespace Engine
{
    using System.Security;

    internal sealed partial class ScriptState
    {
        /// <summary>
        /// IsValid requires this to be non-null once Label fails the empty-text check.
        /// </summary>
        public PrinoTec.EasyScript.Variable CurrentVariable;
        public bool IsActive;

        /// <summary>
        /// Returns false while IsActive is set. Otherwise it returns true when
        /// StrategyHelpers.IsEmptyText accepts Label, and failing that it returns whether
        /// CurrentVariable is set.
        /// </summary>
        public bool IsValid()
        {
            // The active flag is checked first, so an active state is never valid, whatever its
            // label or variable.
            if (IsActive)
            {
                return false;
            }
            // Label starts as string.Empty, so a new, inactive state takes this branch whenever
            // the helper accepts that empty value.
            if (StrategyHelpers.IsEmptyText<string>(Label, 279, 'Ţ'))
            {
                return true;
            }
            return CurrentVariable != null;
        }

        public string Label = string.Empty;
        public System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> Tags = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Keys are compared with the default string comparer, so names that differ only in case
        /// are separate entries.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, PrinoTec.EasyScript.Variable> Variables = new System.Collections.Generic.Dictionary<string, PrinoTec.EasyScript.Variable>();
        public System.Collections.Generic.Dictionary<string, PrinoTec.EasyScript.Variable> GlobalVariables = new System.Collections.Generic.Dictionary<string, PrinoTec.EasyScript.Variable>();

        [System.Security.SecuritySafeCritical]
        internal static double GetTickPrice<T0>(T0 tick, char key, short selector) where T0 : global::DataFeed.Tick
        {
            // For example, when the XOR of selector and key is 26 the switch gets 0 and returns
            // the bid. When it is 27 the switch gets 1 and returns the ask.
            switch ((selector ^ key) - 26)
            {
                case 0:
                    return tick.BidPrice;
                case 1:
                    return tick.AskPrice;
                // Any other result returns this constant rather than a price, so callers cannot
                // tell it apart from a real quote.
                default:
                    return 0.15746087144002532;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static global::calneVo.StrategyPyramidingMode GetPyramidingMode<T0>(T0 settings, short key, int selector) where T0 : global::calneVo.StrategySettings
        {
            // On a mismatch the result is the enum's zero value, not the value stored in settings.
            if ((selector ^ key) - 92 == 0)
            {
                return settings.PyramidingMode;
            }
            return default(global::calneVo.StrategyPyramidingMode);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetBarIndex<T0>(T0 bars, System.DateTime date, short key, char selector) where T0 : global::DataFeed.BarSerieInterface
        {
            // On a mismatch this returns 0, which looks the same as a real first-bar index.
            if ((key ^ selector) - 103 == 0)
            {
                return bars.GetIndexByDate(date);
            }
            return 0;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsDifferentChartSelection<T0, T1>(T1 first, T0 second, char key, char selector) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection
        {
            if ((key ^ selector) - 12 == 0)
            {
                return first != second;
            }
            // On a mismatch the two selections are reported as different without being compared.
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsDifferentSymbolSelection<T0, T1>(T0 first, T1 second, char key, short selector) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection
        {
            if ((selector ^ key) - 46 == 0)
            {
                return first != second;
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetChartTitle<T0>(T0 chart, char key, char selector) where T0 : global::DataFeed.ChartSelection
        {
            if ((key ^ selector) - 68 == 0)
            {
                return chart.GetTitle();
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ReadFlag<T0>(T0 reader, char key, char selector) where T0 : System.IO.BinaryReader
        {
            // The reader only advances by one byte when the gate matches. On a mismatch the stream
            // position stays the same and the result is true.
            if ((selector ^ key) - 74 == 0)
            {
                return reader.ReadBoolean();
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Guid CreateId(short key, char selector)
        {
            // On a mismatch the result is Guid.Empty rather than a fresh identifier.
            if ((key ^ selector) - 66 == 0)
            {
                return System.Guid.NewGuid();
            }
            return default(System.Guid);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ReadNumber<T0>(T0 reader, char key, int selector) where T0 : System.IO.BinaryReader
        {
            if ((selector ^ key) - 66 == 0)
            {
                return reader.ReadInt32();
            }
            // On a mismatch the selector itself is returned, and nothing is read from the stream.
            return selector;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetSplineValue<T0>(T0 spline, double x, char key, short selector) where T0 : global::calneVo.Spline
        {
            if ((selector ^ key) - 81 == 0)
            {
                return spline.Get(x);
            }
            // On a mismatch x passes through unchanged, as if the spline were the identity.
            return x;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ConvertToDouble<T0, T1>(T0 value, T1 provider, short key, char selector) where T1 : System.IFormatProvider
        {
            if ((selector ^ key) - 106 == 0)
            {
                return System.Convert.ToDouble(value, provider);
            }
            // On a mismatch this constant is returned whatever the value is.
            return 0.6252465064091667;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryParseInt<T0>(T0 text, ref int number, char key, char selector) where T0 : class
        {
            if ((selector ^ key) - 67 == 0)
            {
                // The cast throws InvalidCastException if text is not a string. A null string
                // makes TryParse return false and set number to 0.
                return int.TryParse((string)(object)text, out number);
            }
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetBaseColor(int key, int selector)
        {
            if ((selector ^ key) - 124 == 0)
            {
                return System.Drawing.Color.White;
            }
            // On a mismatch the result is the default Color, which has zero alpha and no name.
            return default(System.Drawing.Color);
        }

        [System.Security.SecuritySafeCritical]
        internal static void OpenConnection<T0>(T0 connection, char key, int selector) where T0 : System.Data.Common.DbConnection
        {
            // There is no else branch, so a mismatch leaves the connection in whatever state it
            // was in.
            if ((key ^ selector) - 49 == 0)
            {
                connection.Open();
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct IndexPair
        {
            internal int First;
            internal int Second;
        }
    }
}
