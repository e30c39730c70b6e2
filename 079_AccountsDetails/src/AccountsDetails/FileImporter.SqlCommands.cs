/*
 * Provides the SQL side of the importer: fixed update and schema statements, a background runner
 * for arbitrary SQL, and helpers that turn raw text fields into typed SQLite parameters. Every
 * statement runs on the shared connection field through a short-lived SQLiteCommand that a using
 * block disposes. Fixed statement texts are assembled at run time from resolved string pieces
 * rather than written as literals. The parameter helpers map empty or unusable text either to
 * DBNull or to a caller-supplied default, so no helper stores an empty string as a number.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Threading.Tasks;
using OblaRel.Resources;
using static OblaRel.OblaRel;

namespace AccountsDetails
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Runs one fixed statement on the shared connection and returns nothing, so any row count
        /// it affects is discarded.
        /// </summary>
        private void ExecuteUpdate()
        {
            // The statement text is the concatenation of all these resolved pieces in this exact
            // order, so adding, removing or reordering a piece changes the SQL that runs.
            using (var cmd = new SQLiteCommand(NamedEntry.DecodeString(1292038729, null, 8, 3) +
                                               ComponentHelpers.ResolveCachedString(1714041964, 5, null) +
                                               NamedEntry.DecodeString(1292038504, null, 5, 10) +
                                               BrokerOrderForm.DecodeString(6, typeof(FeedHelpers), 1185401127, 27) +
                                               ComponentHelpers.ResolveCachedString(1714041931, 5, null) +
                                               NamedEntry.DecodeString(1292038842, null, 4, 7) +
                                               AccountTabsControl.LookupString(null, 7, 1658869709, null) +
                                               NamedEntry.DecodeString(1292041760, null, 7, 4) +
                                               AccountTabsControl.LookupString(null, 5, 1658869672, null) +
                                               ComponentHelpers.ResolveCachedString(1714042444, 8, null) +
                                               ComponentHelpers.ResolveCachedString(1714042828, 7, null) +
                                               ComponentHelpers.ResolveCachedString(1714039222, 3, null) +
                                               BrokerOrderForm.DecodeString(2, typeof(SymbolGridPanel.IdFilter), 1185400967, 6) +
                                               ComponentHelpers.ResolveCachedString(1714039271, 4, null) +
                                               BrokerOrderForm.DecodeString(5, typeof(SymbolGridPanel.IdFilter), 1185401715, 29) +
                                               AccountTabsControl.LookupString(null, 5, 1658867731, null) +
                                               BrokerOrderForm.DecodeString(0, typeof(Zenvirel), 1185401689, 17) +
                                               AccountTabsControl.LookupString(null, 3, 1658867795, null) +
                                               BrokerOrderForm.DecodeString(8, typeof(SubscriptionRequest), 1185401614, 1) +
                                               ComponentHelpers.ResolveCachedString(1714039253, 1, null) +
                                               BrokerOrderForm.DecodeString(1, typeof(SubscriptionRequest), 1185401844, 29) +
                                               NamedEntry.DecodeString(1292038221, null, 4, 5) +
                                               BrokerOrderForm.DecodeString(4, typeof(StrategyParametersForm), 1185401809, 11) +
                                               ComponentHelpers.ResolveCachedString(1714039067, 0, null) +
                                               BrokerOrderForm.DecodeString(3, typeof(SymbolSelectionControl.SelectionApplier), 1185401740, 8) +
                                               ComponentHelpers.ResolveCachedString(1714039156, 4, null) +
                                               BrokerOrderForm.DecodeString(4, typeof(QueryBuilder), 1185401440, 12) +
                                               ComponentHelpers.ResolveCachedString(1714038952, 8, null) +
                                               BrokerOrderForm.DecodeString(0, typeof(NamedEntry), 1185401429, 21) +
                                               ComponentHelpers.ResolveCachedString(1714038938, 1, null) +
                                               BrokerOrderForm.DecodeString(4, typeof(HistoryFetcher), 1185401356, 27) +
                                               ComponentHelpers.ResolveCachedString(1714039026, 5, null) +
                                               NamedEntry.DecodeString(1292038889, null, 0, 10) +
                                               NamedEntry.DecodeString(1292038595, null, 7, 4) +
                                               BrokerOrderForm.DecodeString(2, typeof(FieldKind), 1185401594, 27) +
                                               AccountTabsControl.LookupString(null, 6, 1658867906, null) +
                                               BrokerOrderForm.DecodeString(5, typeof(ParseOptions), 1185401518, 0) +
                                               ComponentHelpers.ResolveCachedString(1714038827, 0, null) +
                                               BrokerOrderForm.DecodeString(2, typeof(ColumnMap), 1185401296, 24) +
                                               ComponentHelpers.ResolveCachedString(1714038790, 4, null) +
                                               AccountTabsControl.LookupString(null, 7, 1658867835, null) +
                                               ComponentHelpers.ResolveCachedString(1714038909, 3, null) +
                                               BrokerOrderForm.DecodeString(1, typeof(ElementPrice), 1185401489, 20) +
                                               AccountTabsControl.LookupString(null, 0, 1658868525, null) +
                                               BrokerOrderForm.DecodeString(4, typeof(Zenvirel), 1185400930, 5) +
                                               ComponentHelpers.ResolveCachedString(1714042731, 3, null), connection))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs two statements one after the other on the same connection; the second starts only
        /// after the first has returned, and an exception from the first stops the second.
        /// </summary>
        private void RunSchemaCommands()
        {
            using (var cmd = new SQLiteCommand(ComponentHelpers.ResolveCachedString(1714039719, 8, null) +
                                               BrokerOrderForm.DecodeString(5, typeof(SymbolSelectionForm.ShowOnlyOptionsClosure), 1185401124, 0) +
                                               ComponentHelpers.ResolveCachedString(1714041967, 6, null) +
                                               AccountTabsControl.LookupString(null, 8, 1658868302, null) +
                                               NamedEntry.DecodeString(1292039096, null, 0, 13) +
                                               AccountTabsControl.LookupString(null, 2, 1658868313, null) +
                                               NamedEntry.DecodeString(1292039059, null, 7, 7) +
                                               ComponentHelpers.ResolveCachedString(1714042728, 0, null), connection))
            {
                cmd.ExecuteNonQuery();
            }


            using (var cmd = new SQLiteCommand(NamedEntry.DecodeString(1292038949, null, 7, 12), connection))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Queues the given SQL to run on a thread-pool task and returns at once without waiting
        /// for it or reporting its outcome.
        /// </summary>
        public void StartBackgroundWork(string sql)
        {
            // The delegate reads the connection field when the task runs, not when it is created,
            // so it uses whatever connection the field holds at that moment.
            var lAction = new Action(delegate
            {
                using (var cmd = new SQLiteCommand(sql, connection))
                {
                    cmd.ExecuteNonQuery();
                }
            });

            // Nothing is queued when there is no connection, when it is not open, or when the
            // TestAndSetFlag check on closedFlag returns false.
            if (connection == null || connection.State != ConnectionState.Open || !ChartMarketOrderPanel.TestAndSetFlag(closedFlag, false, true, 649, 737))
                return;
            Task.Run(lAction);
        }


        /// <summary>
        /// Builds a string parameter in which null or empty text becomes DBNull, so such fields are
        /// stored as NULL rather than as an empty string.
        /// </summary>
        private static SQLiteParameter CreateTextParameter(string name, string dbvalue)
        {
            var lTemp = new SQLiteParameter(name) { DbType = DbType.String};
            if (!string.IsNullOrEmpty(dbvalue))
                lTemp.Value = dbvalue;
            else
                lTemp.Value = DBNull.Value;
            return lTemp;
        }

        /// <summary>
        /// Builds a double parameter from invariant-culture text, with NULL for empty input or
        /// input that parses to NaN.
        /// </summary>
        private static SQLiteParameter CreateDoubleParameter(string name, string dbvalue)
        {
            var lTemp = new SQLiteParameter(name) { DbType = DbType.Double };
            var lResult = 0d;
            if (string.IsNullOrEmpty(dbvalue))
                lTemp.Value = DBNull.Value;
            else if (!double.IsNaN(lResult = Convert.ToDouble(dbvalue, CultureInfo.InvariantCulture)))
                lTemp.Value = lResult;
            else
                lTemp.Value = DBNull.Value;
            return lTemp;
        }

        /// <summary>
        /// Like the double helper, but empty text or NaN stores the supplied fallback value instead
        /// of NULL.
        /// </summary>
        private static SQLiteParameter CreateNumericParameter(string name, string dbvalue, double value)
        {
            var lTemp = new SQLiteParameter(name) { DbType = DbType.Double };
            if (!string.IsNullOrEmpty(dbvalue))
            {
                var lResult = Convert.ToDouble(dbvalue, CultureInfo.InvariantCulture);
                if (!double.IsNaN(lResult))
                {
                    lTemp.Value = lResult;
                    return lTemp;
                }
            }
            // Reached for null, empty or NaN input. For example, an empty dbvalue with value 0
            // stores 0.
            lTemp.Value = value;
            return lTemp;
        }

        /// <summary>
        /// Builds an Int32 parameter in which empty text or anything int.TryParse rejects becomes
        /// NULL.
        /// </summary>
        private static SQLiteParameter CreateIntegerParameter(string name, string dbvalue)
        {
            var lTemp = new SQLiteParameter(name) {DbType = DbType.Int32};
            int lResult;
            // int.TryParse uses the current culture and integer style, so "42" stores 42, while
            // "4.2" and "3000000000" (over Int32 range) both fail and store NULL rather than
            // throwing.
            if (string.IsNullOrEmpty(dbvalue))
                lTemp.Value = DBNull.Value;
            else if (int.TryParse(dbvalue, out lResult))
                lTemp.Value = lResult;
            else
                lTemp.Value = DBNull.Value;
            return lTemp;
        }

        /// <summary>
        /// Integer counterpart of the numeric helper: text that is empty or fails int.TryParse
        /// stores the supplied fallback instead of NULL.
        /// </summary>
        private static SQLiteParameter CreateIntParameter(string name, string dbvalue, int value)
        {
            var lTemp = new SQLiteParameter(name) {DbType = DbType.Int32};
            if (!string.IsNullOrEmpty(dbvalue))
            {
                int lResult;
                if (int.TryParse(dbvalue, out lResult))
                {
                    lTemp.Value = lResult;
                    return lTemp;
                }
            }
            // For example, dbvalue "abc" with value -1 stores -1.
            lTemp.Value = value;
            return lTemp;
        }


        /// <summary>
        /// Reformats a date string from one resolved exact format into another, returning an empty
        /// string when conversion is not possible.
        /// </summary>
        private static string FormatDate(string input)
        {
            DateTime output;
            // Empty or null input returns an empty string before any parsing, so callers get the
            // same result as for a failed parse.
            if (string.IsNullOrEmpty(input)) return string.Empty;
            // Parsing uses an exact format and a specific culture with no leading or trailing
            // whitespace allowed. Any mismatch gives an empty string rather than an exception, and
            // success is written out in the second resolved format.
            return DateTime.TryParseExact(input, NamedEntry.DecodeString(1292039034, null, 7, 8), ComponentHelpers.GetCulture('\u0182', 481), DateTimeStyles.None,
                      out output)
                ? output.ToString(ComponentHelpers.ResolveCachedString(1714043827, 7, null))
                : string.Empty;
        }
    }
}
