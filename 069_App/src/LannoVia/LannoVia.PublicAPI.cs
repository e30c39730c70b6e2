/*
 * Implements the history side of the data feed interface: chart history and implied volatility
 * requests are handed to request objects on pool threads, and each call returns a new Guid at
 * once. The static helpers serve the local SQLite history cache. They open or create the database
 * file, build table names from a symbol and timeframe, and shrink a requested download duration to
 * cover only what has passed since the last stored bar. AdjustDate moves bar timestamps to the end
 * of their day for periodicities outside its fixed list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Collections.Concurrent;
using System.Linq;

using DataFeed;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using Server7;
using zalneBex;
using beeHistoricalData.DataRetrieval;
using DevComponents.DotNetBar;
using Bar = DataFeed.Bar;

namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        public Guid GetHistoryAsync(ChartSelection Selection, Guid HistoryContextID, 
                                    OnGetHistoryAsyncCompletedDelegate onCompleted)
        {
            // The download runs on a pool thread through HistoryRequest, which always calls onCompleted.
            HistoryRequest request = new HistoryRequest { Bank = this, Selection = Selection, HistoryContextID = HistoryContextID, onCompleted = onCompleted, id = Guid.NewGuid() };
            Task.Run(new Action(request.RunGetHistory));
            // The caller gets this id before the task has run, so it can match the later
            // onCompleted callback to this request.
            return request.id;
        }

        /// <summary>
        /// The body is empty, so a running request cannot be stopped and goes on to completion.
        /// </summary>
        public void StopHistory(Guid id) 
        {
        }

        public CtlHistoryParameters GetHistoryParametersControl()
        {
            // Returning null means no extra history parameters control is supplied.
            return null;
        }

        public string GetHistoricalDataFilteredWarningMessage()
        {
            // An empty string means no filtered-data warning is shown.
            return string.Empty;
        }

        public Guid GetImpliedVolatilityHistory(SymbolSelection underlyingSymbol,
                                                OnGetImpliedVolatilityHistoryDelegate onComplete)
        {
            // The feed has no implied volatility history: ImpliedVolatilityRequest reports that on a pool thread.
            ImpliedVolatilityRequest request = new ImpliedVolatilityRequest { Bank = this, onComplete = onComplete, id = Guid.NewGuid() };
            Task.Run(new Action(request.RunImpliedVolatility));
            return request.id;
        }

        /// <summary>
        /// Null input is ignored. The listed periodicities keep their timestamps; every other one
        /// has each bar moved to 23:59:59 of its own day, so a bar stamped 09:30 ends up at
        /// 23:59:59 of that date.
        /// </summary>
        private static void AdjustDate(List<Bar> bars, ChartSelection cs)
        {
            if ((cs == null) || (bars == null))
                return;

            switch (cs.Periodicity)
            {
                case Periodicity.Hourly:
                case Periodicity.Minutely:
                case Periodicity.Ticks:
                case Periodicity.Volume:
                case Periodicity.Range:
                case Periodicity.Daily:
                case Periodicity.Weekly:
                case Periodicity.Monthly:
                case Periodicity.Quarter:
                case Periodicity.Year:
                case Periodicity.S_P_Intraday:
                case Periodicity.S_P_Spread:
                case Periodicity.S_P_Ratio:
                case Periodicity.Minute_Unadjusted:
                case Periodicity.TickBar_RTH:
                case Periodicity.VolumeBar_RTH:
                case Periodicity.RangeBar_RTH:
                case Periodicity.ImpliedVolatility:
                case Periodicity.Minute_Split_Adjusted:
                case Periodicity.Minute_Split_Dividend_Adjusted:
                case Periodicity.Minute_Dividend_Adjusted:
                    break;

                default:
                    foreach (BarInterface h in bars)
                        h.Date = h.Date.Date.AddSeconds(86399);
                    break;
            }
        }

        /// <summary>
        /// Returns an open connection that the caller owns and must dispose, or null if the
        /// connection does not report the Open state. The folder is created first because SQLite
        /// creates the file but not missing directories.
        /// </summary>
        internal static SQLiteConnection InitializeHistoryDB()
        {
            SQLiteConnection connection = null;
            string directory_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TradeTrendsTickdata");

            Directory.CreateDirectory(directory_path);

            string path = Path.Combine(directory_path, $"{Defs.History_DB_Name}");

            connection = new SQLiteConnection($"Data Source={path}");
            connection.Open();

            if (connection.State != ConnectionState.Open)
                return null;

            using (SQLiteCommand cmd = new SQLiteCommand(Defs._ENABLE_MEMORY_MAP, connection))
            {
                cmd.ExecuteNonQuery();
            }

            //just to be safe, always create this very small index table, as
            //it's a small overhead and indeed necessary for the file-based historical DB.
            //this would allow us to query just symbol, etc. and get a list of all the historical
            //data tables available.
            CreateHistoryIndexTable(connection);

            return connection;
        }

        /// <summary>
        /// The optional Regex lets GetHistoryTableName reuse one instance. Any character other than
        /// a letter, digit or underscore becomes Defs._GENERIC_SUBSTITUTE, so "ES.Z" turns into
        /// "ES", the substitute, then "Z".
        /// </summary>
        internal static string GetPartialHistoryTableNameForSymbol(SymbolSelection symbol, Regex rgx = null)
        {
            string symbol_name;

            if (symbol == null)
                return string.Empty;

            if (string.IsNullOrEmpty(symbol_name = INT_GetSymbolIdentificationNoDatafeed(symbol)))
                return string.Empty;

            if (rgx == null)
                rgx = new Regex(@"[^a-zA-Z0-9_]");

            return rgx.Replace(symbol_name, Defs._GENERIC_SUBSTITUTE);
        }

        internal static string GetPartialHistoryTableNameForTimeframe(ChartSelection selection, Regex rgx = null)
        {
            string timeframe = string.Empty;

            if (selection == null)
                return string.Empty;

            if (rgx == null)
                rgx = new Regex(@"[^a-zA-Z0-9_]");

            // Only the timeframe text is kept; the out count from GetTimeFrame is discarded.
            timeframe = GetTimeFrame(selection.Periodicity, selection.Interval, out int _);

            timeframe = rgx.Replace(timeframe, Defs._GENERIC_SUBSTITUTE);

            return timeframe;
        }

        /// <summary>
        /// Builds "&lt;symbol&gt;_&lt;timeframe&gt;". If the symbol part comes back empty, the
        /// result still starts with "_" followed by the timeframe.
        /// </summary>
        internal static string GetHistoryTableName(ChartSelection selection)
        {
            string ret = string.Empty;

            if (selection == null)
                return string.Empty;

            if (selection.SymbolSelection == null)
                return string.Empty;

            Regex rgx = new Regex(@"[^a-zA-Z0-9_]");

            ret = GetPartialHistoryTableNameForSymbol(selection.SymbolSelection, rgx);

            string timeframe = GetPartialHistoryTableNameForTimeframe(selection);

            ret = $"{ret}_{timeframe}";

            return ret;
        }

        /// <summary>
        /// Starts from the two-argument duration. It is narrowed only when a last stored bar exists
        /// and the cache already holds at least BarsCount bars; otherwise the full duration is
        /// downloaded.
        /// </summary>
        internal static string NormalizeDuration(ChartSelection Selection, int duration,                                            
                                                 DateTime lastHistoryDateTime, int historyBarsCount,
                                                 out bool clearHistory)
        {
            clearHistory = false;

            string normalDuration = NormalizeDuration(Selection, duration);

            if ((lastHistoryDateTime == DateTime.MinValue) || (lastHistoryDateTime == DateTime.MaxValue))
                return normalDuration;

            if (Selection.BarsCount > historyBarsCount)
                return normalDuration;

            DateTime now = DateTime.Now;
            // The normalized duration is expected in the form "<number> <unit>". Other shapes skip
            // the start-time check and go straight to the narrowing below.
            string[] durList = normalDuration.Split(' ');
            int num = 0;

            if ((durList.Length > 1) && int.TryParse(durList[0].Trim(), out num))
            {
                DateTime startTime = DateTime.MinValue;

                string units = durList[1];
                switch (units)
                {
                    case Defs._HISTORY_DAYS:
                        startTime = now.AddDays(-num);
                        break;

                    case Defs._HISTORY_WEEKS:
                        startTime = now.AddDays(-7 * num);
                        break;

                    case Defs._HISTORY_MONTHS:
                        startTime = now.AddMonths(-num);
                        break;

                    case Defs._HISTORY_YEARS:
                        startTime = now.AddYears(-num);
                        break;
                }

                // The last stored bar matches the start of the full window exactly, so the cache
                // is marked for clearing and the full duration is fetched again.
                if (startTime == lastHistoryDateTime)
                {
                    clearHistory = true;
                    return normalDuration;
                }
            }

            TimeSpan elapsed = now - lastHistoryDateTime;
            int days = (int)Math.Round(elapsed.TotalDays);
            // Years are rounded, so 200 elapsed days gives 1 and 150 gives 0.
            int years = (int)Math.Round(elapsed.TotalDays / 365d);

            switch (Selection.Periodicity)
            {
                case Periodicity.Ticks:
                case Periodicity.Volume:
                    // The result can be "0" days when the last bar is from today, and is capped at
                    // one week.
                    if (days < 7)
                        return $"{days} {Defs._HISTORY_DAYS}";
                    return $"1 {Defs._HISTORY_WEEKS}";

                case Periodicity.Range:
                    return GetYearsDuration(Selection.BarsCount, 220d, years);

                case Periodicity.Minutely:
                    // 480 is divided by the bar length to give bars per trading day. With 5-minute
                    // bars and 960 bars that is 96 per day, so 10 trading days, which becomes 14
                    // calendar days in GetCalendarDuration.
                    return GetCalendarDuration(Selection.BarsCount / (480 / duration), days);

                case Periodicity.Hourly:
                    return GetCalendarDuration(Selection.BarsCount / (8 / duration), days);

                case Periodicity.Daily:
                    // One bar per day, but no more days than have passed plus one, kept between 1
                    // and 10000.
                    int dayCount = Math.Min(Selection.BarsCount, days + 1);
                    dayCount = Math.Max(dayCount, 1);
                    dayCount = Math.Min(dayCount, 10000);
                    return $"{dayCount} {Defs._HISTORY_DAYS}";

                case Periodicity.Weekly:
                    return GetYearsDuration(Selection.BarsCount, 50d, years);

                case Periodicity.Monthly:
                    return GetYearsDuration(Selection.BarsCount, 10d, years);

                default:
                    return normalDuration;
            }
        }

        /// <summary>
        /// Turns trading days into calendar days at 7/5, limited to the elapsed days plus one. For
        /// example, 20 trading days become 28 calendar days, which is at least 28, so the result is
        /// 1 month. 300 trading days become 420 days, which is 14 months, rounded to 1 year.
        /// </summary>
        private static string GetCalendarDuration(int tradingDays, int elapsedDays)
        {
            int calendarDays = (int)Math.Round(tradingDays * 7d / 5d);
            calendarDays = Math.Min(calendarDays, elapsedDays + 1);

            if (calendarDays < 28)
                return $"{calendarDays} {Defs._HISTORY_DAYS}";

            int months = Math.Max(1, calendarDays / 30);

            if (months < 12)
                return $"{months} {Defs._HISTORY_MONTHS}";

            int years = (int)Math.Round(months / 12d);
            years = Math.Max(years, 1);
            years = Math.Min(years, 30);

            return $"{years} {Defs._HISTORY_YEARS}";
        }

        private static string GetYearsDuration(int barsCount, double barsPerYear, int elapsedYears)
        {
            // With barsCount 500, 220 bars a year and 5 elapsed years: ceil(2.27) is 3, min(3, 6)
            // is 3, giving "3 years". The result is always kept between 1 and 30.
            int count = (int)Math.Ceiling(barsCount / barsPerYear);
            count = Math.Min(count, elapsedYears + 1);
            count = Math.Max(count, 1);
            count = Math.Min(count, 30);

            return $"{count} {Defs._HISTORY_YEARS}";
        }
    }
}
