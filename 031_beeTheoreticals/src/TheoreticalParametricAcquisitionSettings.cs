/*
 * Holds the inputs for a theoretical parametric acquisition run, namely the symbol, the chosen
 * classes and expiries, the strikes, the price, dividend and parity callbacks, and the
 * cancellation and notification hooks, as public fields read by the caller. The rest of the class
 * is a set of thin static wrappers over stream, file, SQLite, formatting, wait-handle and
 * OptionCalc calls. In most of them the trailing key arguments have no effect on the result.
 * SetDates is the exception, where they choose which date is written.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;

using DataFeed;

using Dividends = renlaVel.Dividends;
using OptionChain = DataFeed.OptionChain;

namespace beeTheoreticals
{
    public class TheoreticalParametricAcquisitionSettings
    {
        public DataFeed.SymbolSelection UnderlyingSymbol;
        /// <summary>
        /// Concurrent map from a string key to a set of dates; the dictionary is safe for
        /// concurrent add and lookup, but each inner HashSet is not synchronised by itself.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentDictionary<string, HashSet<DateTime>> SelectedTradingClassesAndExpiries;
        public List<double> CustomStrikes;
        public DataFeed.OptionChain Chain;
        public System.Func<string, DateTime, double> GetNetPriceFunction;
        public System.Func<string, DateTime, renlaVel.Dividends> GetDividendsFunction;
        public GetPutCallParityFunctionDelegate GetPutCallParityFunction;
        public System.Action<string, int, int, int> NotificationCallback;
        public CancellationTokenSource CtsCancel;
        public TheoreticalParametricAcquisitionFlags Flags;
        public DataFeed.BarSerie DailySeries;
        public int IntervalBetweenExpiries;
        public double? MaxStrikeDistanceInStdDevs;
        /// <summary>
        /// Both rates start from OptionCalc's defaults unless the caller overrides them.
        /// </summary>
        public double UnderlyingRiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
        public double UnderlyingForeignRiskFreeRate = OptionCalc.DEFAULT_FOREIGN_RISK_FREE_RATE;
        public int SelectedNumStrikes = 17;
        /// <summary>
        /// Starts as NaN rather than zero, so an unset price never passes for a real one in
        /// arithmetic.
        /// </summary>
        public double CurrentLastPrice = double.NaN;
        public double BaseVolatility = 20;

        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, char key1, short key2) where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }

        internal static long GetStreamLength<T0>(T0 stream, int key1, short key2) where T0 : Stream
        {
            return stream.Length;
        }

        internal static DirectoryInfo CreateDirectoryInfo<T0>(T0 path, short key1, int key2) where T0 : class
        {
            // The double cast throws InvalidCastException when path is a non-string object;
            // Directory.CreateDirectory returns the existing directory without error if it is
            // already there.
            return Directory.CreateDirectory((string)(object)path);
        }

        internal static string ConcatToString<T0, T1, T2>(T0 first, T2 second, T1 third, short key1, int key2)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            // Arguments are joined in the order first, second, third, even though the generic
            // parameters are listed T0, T2, T1; string.Concat treats a null as empty.
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
        }

        internal static object ExecuteScalarValue<T0>(T0 command, int key1, char key2) where T0 : DbCommand
        {
            return command.ExecuteScalar();
        }

        internal static long ReadInt64<T0>(T0 reader, int ordinal, short key1, int key2) where T0 : DbDataReader
        {
            return reader.GetInt64(ordinal);
        }

        internal static double ReadDouble<T0>(T0 reader, int ordinal, short key1, int key2) where T0 : DbDataReader
        {
            return reader.GetDouble(ordinal);
        }

        internal static DateTime ToLocalDateTime(ref DateTime value, short key1, char key2)
        {
            // A value of kind Local comes back unchanged, while kind Unspecified is treated as UTC
            // and converted.
            return value.ToLocalTime();
        }

        internal static byte[] ToGuidBytes(ref Guid value, int key1, char key2)
        {
            return value.ToByteArray();
        }

        internal static void WriteBytes<T0>(T0 writer, byte[] buffer, short key1, short key2) where T0 : BinaryWriter
        {
            writer.Write(buffer);
        }

        internal static bool IsValidPriceValue(double value, int key1, int key2)
        {
            return calneVo.Extensions.IsValidPrice(value);
        }

        internal static bool WaitForSignal<T0>(T0 handle, int millisecondsTimeout, short key1, short key2) where T0 : WaitHandle
        {
            // Returns false when the timeout elapses before the handle is signalled; a timeout of
            // -1 waits without limit.
            return handle.WaitOne(millisecondsTimeout);
        }

        internal static void EnsureDatabaseStructure<T0>(T0 connection, int key1, char key2) where T0 : System.Data.Common.DbConnection
        {
            // The connection is narrowed with as, so any connection that is not a SQLiteConnection
            // reaches CreateDbStructure as null.
            OpenInterest.OpenInterestDB.CreateDbStructure(connection as SQLiteConnection);
        }

        internal static SQLiteTransaction BeginTransactionScope<T0>(T0 connection, short key1, int key2) where T0 : System.Data.Common.DbConnection
        {
            // Direct cast, so this throws InvalidCastException if the provider returns any
            // transaction type other than SQLiteTransaction.
            return (SQLiteTransaction)connection.BeginTransaction();
        }

        internal static string FormatString<T0, T1>(T1 format, T0 argument, char key1, int key2) where T1 : class
        {
            return string.Format((string)(object)format, argument);
        }

        internal static CancellationToken GetNoneToken(int key1, char key2)
        {
            return CancellationToken.None;
        }

        internal static void SetDates<T0>(T0 calc, DateTime date, short key1, char key2) where T0 : OptionCalc
        {
            // Writes ExpiryDate only when key1 XOR key2 equals 77. For example, key1 = 12 with a
            // key2 code of 65 gives 12 ^ 65 = 77, and 77 - 76 = 1, so the expiry is set. Any other
            // pair sets AnalysisDate.
            if (((key1 ^ key2) - 76) == 1)
                calc.ExpiryDate = date;
            else
                calc.AnalysisDate = date;
        }

        internal static void SetDividends<T0, T1>(T1 calc, T0 dividends, int key1, char key2)
            where T0 : renlaVel.Dividends
            where T1 : OptionCalc
        {
            calc.Dividends = dividends;
        }

        internal static void GetPercentGreeks<T0>(T0 calc, double price, ref double delta, ref double gamma, ref double theta, ref double vega, ref double rho, char key1, char key2) where T0 : OptionCalc
        {
            // The ref arguments are passed on as out, so their incoming values are discarded and
            // all five are overwritten by the calculation.
            calc.CalculatePercentGreeks(price, out delta, out gamma, out theta, out vega, out rho);
        }

        internal static void SetParameterValue<T0, T1>(T1 parameter, T0 value, char key1, short key2) where T1 : DbParameter
        {
            parameter.Value = value;
        }

        internal static void WriteInt64<T0>(T0 writer, long value, int key1, int key2) where T0 : BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Auto layout lets the runtime reorder these fields, so the struct's memory layout must
        /// not be relied on for interop or raw binary copying.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct SnapshotRecord
        {
            internal int Id;
            internal string Label;
            internal double Weight;
        }
    }
}    // end of namespace
