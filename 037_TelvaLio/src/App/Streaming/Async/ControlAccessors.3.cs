/*
 * Wraps single calls into framework and DataFeed members behind static generic methods, so callers
 * hand over values typed as type parameters and each method casts them to the concrete type its
 * target needs. Each method forwards to its target and returns that target's result unchanged.
 * Where a parameter is cast through object to string or to a delegate type, an argument of any
 * other runtime type throws InvalidCastException. The only shared state touched here is
 * process-wide, through ServicePointManager and the settings object read for the paper-trading
 * flag.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Streaming.Async
{
    internal static partial class ControlAccessors
    {
        #region Methods

        [global::System.Security.SecuritySafeCritical]
        internal static GridColumnCollection GetGridColumns<T0>(T0 panel, char checkA, char checkB)
            where T0 : GridPanel
        {
            // The as cast yields null, not an exception, when Columns is not a
            // GridColumnCollection, so callers must handle a null result.
            return ((GridPanel)panel).Columns as GridColumnCollection;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetSecurityProtocol(global::System.Net.SecurityProtocolType protocol, short checkA, char checkB)
        {
            // This setting is process-wide and applies to connections opened afterwards; since the
            // enum is a flags set, assigning replaces every bit, so passing Tls12 alone also turns
            // off any earlier Tls11 bit.
            System.Net.ServicePointManager.SecurityProtocol = protocol;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void WaitForProcessExit<T0>(T0 process, char checkA, short checkB)
            where T0 : System.Diagnostics.Process
        {
            // Blocks the calling thread with no timeout until the process ends.
            process.WaitForExit();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string ReplaceRegexText<T0, T1, T2>(T0 regex, T2 input, T1 replacement, int checkA, char checkB)
            where T0 : global::System.Text.RegularExpressions.Regex
            where T1 : class
            where T2 : class
        {
            // The replacement is a pattern, not literal text, so substitutions are expanded: a
            // regex of (\d+) with replacement <$1> turns a12 into a<12>.
            return regex.Replace((string)(object)input, (string)(object)replacement);
        }

        /// <summary>
        ///     Convenience method to check if an option chain has aged and probably needs to be refreshed.
        /// </summary>
        /// <param name="underlyingSymbol">Underlying symbol of the option chain</param>
        /// <param name="checkExpDate">Flag to check for a new expiration date</param>
        /// <returns></returns>
        [global::System.Security.SecuritySafeCritical]
        internal static bool IsChainExpired<T0>(T0 underlyingSymbol, bool checkExpDate, int checkA, int checkB)
            where T0 : class
        {
            // Only the symbol cast is done here; the expiry decision comes entirely from
            // OptionChain.IsChainCacheExpired.
            return DataFeed.OptionChain.IsChainCacheExpired((string)(object)underlyingSymbol, checkExpDate);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void ByteTableSecond<T0>(T0 writer, double value, short checkA, short checkB)
            where T0 : global::System.IO.BinaryWriter
        {
            // BinaryWriter writes the double as eight little-endian bytes at the stream's current
            // position.
            writer.Write(value);
        }

        /// <summary>
        /// Forwards current and total with the two strings to the ChainDownloadProgressDelegate,
        /// invoked synchronously on the calling thread.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void CharTableFirst<T0, T1, T2>(T2 progress, int current, int total, T1 first, T0 second, int checkA, int checkB)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            ((DataFeed.ChainDownloadProgressDelegate)(object)progress).Invoke(current, total, (string)(object)first, (string)(object)second);
        }

        /// <summary>
        /// Both arguments are cast back to their constraint types before Initialize is called on
        /// the window with the selection.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void ByteTableFirst<T0, T1>(T0 window, T1 selection, char checkA, int checkB)
            where T0 : DataFeed.SymbolSelectionWindow
            where T1 : DataFeed.SymbolSelection
        {
            ((DataFeed.SymbolSelectionWindow)window).Initialize((DataFeed.SymbolSelection)selection);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool ChartSelectionsEqual<T0, T1>(T1 left, T0 right, char checkA, char checkB)
            where T0 : DataFeed.ChartSelection
            where T1 : DataFeed.ChartSelection
        {
            // Casting both sides to ChartSelection makes the compiler resolve == for that type
            // rather than for the type parameters.
            return (DataFeed.ChartSelection)left == (DataFeed.ChartSelection)right;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static global::System.DateTime AddHoursToDate(ref global::System.DateTime date, double hours, int checkA, int checkB)
        {
            // DateTime is a value type, so the ref argument itself is left unchanged and the
            // shifted copy is returned; a result outside DateTime's range throws
            // ArgumentOutOfRangeException.
            return date.AddHours(hours);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool GetPaperTradingFlag(int checkA, short checkB)
        {
            // Read on every call, so callers see the flag's current value rather than a cached
            // one.
            return beeSettings.brameDor.PaperTradingOnly;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DataFeed.RealMarketOrder GetRealMarketOrder(global::System.Guid id, short checkA, short checkB)
        {
            return DataFeed.RealMarketOrder.GetByID(id);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool RemoveHeaderValue<T0, T1>(T0 headers, T1 name, short checkA, char checkB)
            where T0 : global::System.Net.Http.Headers.HttpHeaders
            where T1 : class
        {
            // Returns false when no header with that name was present, so the result tells whether
            // anything was removed.
            return headers.Remove((string)(object)name);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string CharTableSecond<T0>(T0 encoding, byte[] bytes, short checkA, short checkB)
            where T0 : global::System.Text.Encoding
        {
            // The whole array is decoded with the given encoding; bytes invalid for it are handled
            // by that encoding's decoder fallback.
            return encoding.GetString(bytes);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static string ReadStringColumn<T0>(T0 reader, int ordinal, short checkA, short checkB)
            where T0 : global::System.Data.Common.DbDataReader
        {
            // The ordinal is zero-based, matching the column order of the reader's current row.
            return ((global::System.Data.Common.DbDataReader)reader).GetString(ordinal);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int ReadIntColumn<T0>(T0 reader, int ordinal, short checkA, int checkB)
            where T0 : global::System.Data.Common.DbDataReader
        {
            return ((global::System.Data.Common.DbDataReader)reader).GetInt32(ordinal);
        }

        [global::System.Security.SecuritySafeCritical]
        internal static char[] GetInvalidNameChars(int checkA, int checkB)
        {
            // The result lists characters not allowed in a file name, for checking or cleaning
            // names before building a path.
            return System.IO.Path.GetInvalidFileNameChars();
        }

        #endregion Methods
    }
}
