/*
 * Turns chart selections into history request strings and manages the per-symbol history tables in
 * the shared SQLite connection historyDB. NormalizeBarSize picks a bar-size string and writes an
 * integer duration through its ref parameter, and NormalizeDuration takes a duration parameter
 * alongside the bar count to build a span string. DurationToDays turns a "count unit" string back
 * into days. GetAllTimeframesForSymbol lists the table-name suffixes that share a symbol's prefix,
 * and CreateHistoryTable adds a table under m_historyLocker inside a transaction.
 */
using DataFeed;
using zalneBex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Logger = zalneBex.Logger;
using LannoVia.Resources;
using Trading.Ui;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Estimates how far back to request history so that Selection.BarsCount bars are covered,
        /// and returns it as a formatted string whose unit depends on the periodicity. Year counts
        /// are always clamped to the range 1 to 30.
        /// </summary>
        private static string NormalizeDuration(ChartSelection Selection, int duration)
        {
            int loadDays, loadMonths, loadYears;
            switch (Selection.Periodicity)
            {
                case Periodicity.Minutely:
                    {
                        // The day is counted as 480 minutes, so a duration of 5 gives 96 bars per
                        // day.
                        int barsPerDay = 480 / duration;
                        // Scaling by 7/5 turns trading days into calendar days. For example, 960
                        // bars at 5 minutes gives 10 * 1.4 = 14 days, and 14 / 30 rounds up to 1
                        // month, so the month format is used.
                        loadDays = (int)Math.Ceiling(Selection.BarsCount / barsPerDay * 7d / 5d);
                        loadMonths = (int)Math.Ceiling(loadDays / 30d);
                        // This is reached only when loadDays is 0, as with zero bars, and the day
                        // format then gets 1.
                        if (loadMonths < 1)
                            return String.Format(Properties.Resources.DecryptString(864819333, 4L, null, 4), loadDays + 1);
                        loadMonths = Math.Max(1, loadMonths);
                        if (loadMonths < 12)
                            return String.Format(SymbolDetailsPanel.DecodeString(1063059146, 5, 10), loadMonths);
                        // For example, 15 months rounds up to 2 years.
                        loadYears = (int)Math.Ceiling(loadMonths / 12d);
                        loadYears = Math.Max(loadYears, 1);
                        loadYears = Math.Min(loadYears, 30);
                        return String.Format(ErrCodes.DecodeString(268000634, 1, 7, 5), loadYears);
                    }
                case Periodicity.Hourly:
                    {
                        // The day is counted as 8 hours.
                        int barsPerDay = 8 / duration;
                        // The division by 30 happens before rounding up, so 200 bars at 1 hour
                        // (8 per day) gives 25 * 1.4 = 35, then 35 / 30 rounds up to 2 months.
                        loadMonths = (int)Math.Ceiling(Selection.BarsCount / barsPerDay * 7d / 5d / 30d);
                        loadMonths = Math.Max(1, loadMonths);
                        if (loadMonths < 12)
                            return String.Format(SymbolDetailsPanel.DecodeString(1063059145, 6, 3), loadMonths);
                        loadYears = (int)Math.Ceiling(loadMonths / 12d);
                        loadYears = Math.Max(loadYears, 1);
                        loadYears = Math.Min(loadYears, 30);
                        return String.Format(ErrCodes.DecodeString(268000635, 17, 6, duration), loadYears);
                    }
                case Periodicity.Weekly:
                    // Counts 50 bars per year, so 120 weekly bars gives ceil(2.4) = 3 years.
                    loadYears = (int)Math.Ceiling(Selection.BarsCount / 50d);
                    loadYears = Math.Max(loadYears, 1);
                    loadYears = Math.Min(loadYears, 30);
                    return String.Format(ErrCodes.DecodeString(268000637, 4, 0, 3), loadYears);
                case Periodicity.Monthly:
                    // Counts 10 bars per year.
                    loadYears = (int)Math.Ceiling(Selection.BarsCount / 10d);
                    loadYears = Math.Max(loadYears, 1);
                    loadYears = Math.Min(loadYears, 30);
                    return String.Format(ErrCodes.DecodeString(268000639, 1, 2, duration), loadYears);
                case Periodicity.Volume:
                case Periodicity.Daily:
                    // Counts 220 bars per year, so 500 bars gives ceil(2.27) = 3 years.
                    loadYears = (int)Math.Ceiling(Selection.BarsCount / 220d);
                    loadYears = Math.Max(loadYears, 1);
                    loadYears = Math.Min(loadYears, 30);
                    return String.Format(ErrCodes.DecodeString(268000633, 19, 4, duration), loadYears);
                default:
                    // Any other periodicity gets one fixed string, whatever the bar count.
                    return SymbolDetailsPanel.DecodeString(1063059187, 2, 13);
            }
        }

        /// <summary>
        /// Returns the bar-size string for the selection and resets duration to 1. Only the minute
        /// and hour cases change duration afterwards. Periodicities not listed keep
        /// Interval.ToString() as the result.
        /// </summary>
        private static string NormalizeBarSize(ChartSelection Selection, ref int duration)
        {
            duration = 1;
            string durationString = Selection.Interval.ToString();
            switch (Selection.Periodicity)
            {
                case Periodicity.Ticks:
                case Periodicity.Second:
                    durationString = OrderEntryPanel.DecodeString('À', 7, 1955417240);
                    break;
                case Periodicity.Minutely:
                    duration = 1;
                    // Keeps the last entry, in list order, that divides the interval evenly. If
                    // the list held 1, 5 and 10 in that order, an interval of 20 would give 10. If
                    // no entry divides the interval, duration stays 1.
                    foreach (int i in HistoryValidMinutes)
                    {
                        if (Selection.Interval % i == 0)
                            duration = i;
                    }
                    // The suffix depends only on whether duration is 1.
                    durationString = duration.ToString() + (duration != 1 ? OrderEntryPanel.DecodeString('\u0087', 7, 1955417216) : Properties.Resources.DecryptString(864819326, 2L, null, 7));
                    break;
                case Periodicity.Hourly:
                    duration = 1;
                    foreach (int i in HistoryValidHours)
                    {
                        if (Selection.Interval % i == 0)
                            duration = i;
                    }
                    durationString = duration.ToString() + (duration != 1 ? QuoteRecord.DecodeString(3, 1849357492, '\t') : SymbolDetailsPanel.DecodeString(1063059136, 7, 15));
                    break;
                case Periodicity.Volume:
                case Periodicity.Daily:
                    durationString = QuoteRecord.DecodeString(6, 1849357496, 'u');
                    break;
                case Periodicity.Weekly:
                    durationString = Properties.Resources.DecryptString(864819314, 0L, null, 0);
                    break;
                case Periodicity.Monthly:
                    durationString = OrderEntryPanel.DecodeString('l', 6, 1955417225);
                    break;
            }
            return durationString;
        }

        /// <summary>
        /// Parses a string such as "3 &lt;unit&gt;" into days, using multipliers of 1, 30, 7 or 365
        /// for the four recognised units. It returns -1 when there are fewer than two
        /// space-separated tokens, when the first token is not an integer, or when the unit is not
        /// recognised.
        /// </summary>
        private static int DurationToDays(string duration)
        {
            int primaryStep = 0;
            // StringSplitOptions.None keeps empty tokens, so a double space leaves tokens[1] empty
            // and the result is -1.
            string[] tokens = duration.Split(new char[] { ' ' }, StringSplitOptions.None);
            if (tokens == null || tokens.Length <= 1)
                return -1;
            if (!Int32.TryParse(tokens[0].Trim(), out primaryStep))
                return -1;
            string unit = tokens[1];
            if (unit == OrderEntryPanel.DecodeString('´', 5, 1955417238))
                return primaryStep;
            // For example, 3 of this unit gives 90 days.
            if (unit == QuoteRecord.DecodeString(4, 1849357487, '\u0015'))
                return primaryStep * 30;
            if (unit == ErrCodes.DecodeString(268000608, 15, 1, 10))
                return primaryStep * 7;
            if (unit == Properties.Resources.DecryptString(864817556, 13L, null, 5))
                return primaryStep * 365;
            return -1;
        }

        /// <summary>
        /// Returns an empty set when the symbol is null or the connection is not open.
        /// </summary>
        internal static HashSet<string> GetAllTimeframesForSymbol(SymbolSelection symbol)
        {
            HashSet<string> allTimeframes = new HashSet<string>();
            string selectPartNameCommandString;
            if (symbol == null)
                return allTimeframes;
            if (historyDB == null || historyDB.State != ConnectionState.Open)
                return allTimeframes;
            try
            {
                // Despite its name, this value is a table-name prefix built from the symbol's
                // partial table name, not a SQL command.
                selectPartNameCommandString = String.Format(QuoteRecord.DecodeString(7, 1849357377, 'â'), GetPartialHistoryTableNameForSymbol(symbol, null));
                using (SQLiteCommand getContractNamesCommand = new SQLiteCommand(Properties.Resources.DecryptString(864819311, 0L, null, 6), historyDB))
                using (SQLiteDataReader reader = getContractNamesCommand.ExecuteReader())
                {
                    // Reads only the first column. Null names are skipped.
                    while (reader.Read())
                    {
                        if (reader.IsDBNull(0))
                            continue;
                        string tableName = reader.GetString(0);
                        if (tableName.StartsWith(selectPartNameCommandString))
                        {
                            // Strips the prefix plus one separator character. The HashSet drops
                            // duplicate suffixes.
                            tableName = tableName.Substring(selectPartNameCommandString.Length + 1);
                            allTimeframes.Add(tableName);
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception exc) { Logger.DFIWBank.Error(exc); }
            return allTimeframes;
        }


        /// <summary>
        /// Does nothing if the connection is closed or the name is null or empty. The table name is
        /// placed directly in front of the fixed column-definition pieces.
        /// </summary>
        internal static void CreateHistoryTable(string tableName)
        {
            if (historyDB == null || historyDB.State != ConnectionState.Open)
                return;

            if (String.IsNullOrEmpty(tableName))
                return;

            // Declared outside the try block so the catch block can log the statement that was
            // built.
            string commandString = String.Empty;
            object locker = m_historyLocker;
            bool acquiredLock = false;
            try
            {
                // The ref overload sets acquiredLock only once the lock is held, so the finally
                // block releases it only in that case. This serialises table creation with other
                // users of m_historyLocker.
                Monitor.Enter(locker, ref acquiredLock);
                using (SQLiteTransaction transaction = historyDB.BeginTransaction())
                {
                    try
                    {
                        commandString = ErrCodes.DecodeString(268000629, 1, 0, 15) + tableName;
                        commandString += SymbolDetailsPanel.DecodeString(1063059159, 8, 28);
                        commandString += ErrCodes.DecodeString(268000671, 9, 8, 1);
                        commandString += OrderEntryPanel.DecodeString('½', 7, 1955417270);
                        commandString += Properties.Resources.DecryptString(864819253, 6L, null, 1);
                        commandString += QuoteRecord.DecodeString(4, 1849357386, 'c');
                        commandString += SymbolDetailsPanel.DecodeString(1063058999, 2, 10);
                        commandString += ErrCodes.DecodeString(268000696, 1, 4, 14);
                        using (SQLiteCommand command = new SQLiteCommand(commandString, historyDB))
                            command.ExecuteNonQuery();

                        transaction.Commit();
                    }
                    catch (Exception exc)
                    {
                        // On failure the transaction is rolled back and the error is logged with
                        // the statement text. The exception is not passed to the caller.
                        transaction.Rollback();
                        Logger.DFIWBank.Error(OrderEntryPanel.DecodeString('Î', 4, 1955417260) + commandString, exc);
                    }
                }
            }
            finally
            {
                if (acquiredLock)
                    Monitor.Exit(locker);
            }
        }
    }
}
