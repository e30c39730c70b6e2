/*
 * Thin static wrappers that each forward one call to a Monte Carlo simulation, a
 * technical-analysis field, a security, a binary reader, a string or the DateTime and TimeSpan
 * types, returning that call's result. Where the result type differs, they cast through object.
 * They share no state and need no call order.
 */
namespace ForwardTestUi
{
    internal static partial class ChartHelper
    {
        [System.Security.SecuritySafeCritical]
        internal static double[] ExtractMatrix<T0>(
            T0 simulation, int key1, short key2) where T0 : Montecarlo.Montecarlo
        {
            // The cast through object throws InvalidCastException unless GetMatrice returns a
            // double[] at runtime, while null passes through.
            return (double[])(object)simulation.GetMatrice();
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DayOfWeek GetDayOfWeek(
            ref System.DateTime date, int key1, char key2)
        {
            return date.DayOfWeek;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetDataLength<T0>(
            T0 field, int key1, short key2) where T0 : PrinoTec.EasyScript.TaSdkField
        {
            return field.DataLength;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunSimulation<T0>(
            T0 simulation, double value1, double value2, int count1, int count2, bool option1, bool option2, int key1, int key2) where T0 : Montecarlo.Montecarlo
        {
            // The six arguments go to Genera in the same order they arrive.
            simulation.Genera(value1, value2, count1, count2, option1, option2);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetTotalSeconds(
            ref System.TimeSpan span, int key1, int key2)
        {
            // TotalSeconds keeps fractions, so a span of one and a half minutes gives 90.0.
            return span.TotalSeconds;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(
            T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            // This throws InvalidCastException unless Symbol's runtime value is a SymbolSelection.
            return (DataFeed.SymbolSelection)(object)security.Symbol;
        }

        [System.Security.SecuritySafeCritical]
        internal static PrinoTec.EasyScript.TaSdkField ComputeHistoricalVolatility<T0>(
            T0 field, int periods, int barHistory, double stdDev, int key1, char key2) where T0 : PrinoTec.EasyScript.TaSdkField
        {
            object result = PrinoTec.EasyScript.TechnicalAnalysis.HistoricalVolatility(field, periods, barHistory, stdDev);
            // Using as gives null, not an exception, when the indicator result is not a
            // TaSdkField.
            return result as PrinoTec.EasyScript.TaSdkField;
        }

        [System.Security.SecuritySafeCritical]
        internal static long ReadLong<T0>(
            T0 reader, char key1, short key2) where T0 : System.IO.BinaryReader
        {
            // This reads eight bytes and throws EndOfStreamException if fewer remain.
            return reader.ReadInt64();
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DateTime ConvertFromBinary(
            long data, short key1, int key2)
        {
            // FromBinary restores the DateTime Kind encoded in the value, so it pairs with
            // ReadLong for values written by ToBinary.
            return System.DateTime.FromBinary(data);
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] SplitStrings<T0>(
            T0 text, char[] separators, int key1, int key2) where T0 : class
        {
            // A non-string argument throws InvalidCastException, and splitting "a,,b" on ',' gives
            // "a", "" and "b".
            return ((string)(object)text).Split(separators);
        }

        [System.Security.SecuritySafeCritical]
        internal static int ParseInt<T0>(
            T0 text, char key1, short key2) where T0 : class
        {
            // int.Parse uses the current culture and throws FormatException, OverflowException or
            // ArgumentNullException on bad, too large or null text.
            return int.Parse((string)(object)text);
        }
    }
}
