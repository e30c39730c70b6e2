/*
 * Turns imported Bloomberg-style data into securities and keeps FX price and volatility history on
 * disk. Abstract members leave it to a subclass to build an underlying and to create each kind of
 * security. Static helpers find values in header-indexed string rows by case-insensitive column
 * name and parse numbers, dates, durations and option sides from them; other helpers look up
 * imports and existing securities. LoadFxData runs an external tool over a set of symbols, merges
 * its semicolon-separated output with the cached bar histories, saves one series per symbol, and
 * can pass per-pair volatility files to SaveFxTermStructure, which writes the parsed terms to the
 * database.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.BloombergImport;
using DataFeed;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal abstract partial class SecurityPricer
    {
        /// <summary>
        /// The context, underlying, state and notional mode parameters are passed by ref, so an
        /// implementation may replace the caller's objects, not only change them.
        /// </summary>
        public abstract Underlying BuildUnderlying(ref StrategyContext context, string importSymbol, string symbol, ref OptionPanelState state, object securityType, ref NotionalMode notionalMode, FXPremiumConvention? premiumConvention, FXDeltaConvention? deltaConvention, DbBloombergData data, bool update);

        public abstract void ProcessSecurityImport(ref StrategyContext context, ref Underlying underlying, string symbol, ref OptionPanelState state, NotionalMode notionalMode, bool update, DbBloombergData data);

        public abstract Security CreateForwardSecurity(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateOptionSecurity(ref Underlying underlying, ref OptionPanelState state, double value);

        public abstract Security CreateNoSecurity(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateEmptySecurity(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateNullSecurityWithBuffer(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateUnsupportedSecurity(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CopyTableEntry(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security MaskTableEntry(ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateFutureSecurity(ref Underlying underlying, ref OptionPanelState state, bool flag);

        public abstract Security CreateEtfSecurity(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateStock(ref StrategyContext context, ref Underlying underlying, ref OptionPanelState state);

        public abstract Security CreateOption(ref Underlying underlying, ref OptionPanelState state);

        /// <summary>
        /// The symbol set is passed by ref, so an implementation may swap in a different set for
        /// the caller.
        /// </summary>
        public abstract bool ValidateSymbols(ref HashSet<string> symbols, DbBloombergData data);

        public abstract bool MatchesRatesHeader(string header, DbBloombergData data);

        /// <summary>
        /// Returns null when state is null, when importSymbol is empty, or when splitting gives no
        /// token. A state with no category whose trimmed, upper-cased title equals one fixed text
        /// gets one fixed key, whatever the symbols are. Otherwise, with no symbol, the key is the
        /// last space-separated token of importSymbol; with a symbol, it is the first token of
        /// symbol. Either token is trimmed and upper-cased. Example: importSymbol "abc def" with an
        /// empty symbol gives "DEF", and symbol "aapl us" gives "AAPL".
        /// </summary>
        public static string ParseLookupKey(ref OptionPanelState state, string importSymbol, string symbol)
        {
            if (state == null)
                return null;

            if (string.IsNullOrEmpty(state.Category))
            {
                if (state.Title.Trim().ToUpper() == frmHedgeSettings.DecodeString(8, 1271191993, null, typeof(CashFlowChartPart.PlotContext)))
                    return frmHedgeSettings.DecodeString(4, 1271191989, null, typeof(GridPartControl.AlertGridPanel.AlertItemHolder3));
            }

            if (string.IsNullOrEmpty(importSymbol))
                return null;

            if (string.IsNullOrEmpty(symbol))
            {
                // StringSplitOptions.None keeps empty entries, so an importSymbol ending in a
                // space has an empty last token and the method returns an empty string, not null.
                string[] parts = importSymbol.Split(new char[] { ' ' }, StringSplitOptions.None);
                if (parts == null || parts.Length < 1)
                    return null;

                return parts[parts.Length - 1].Trim().ToUpper();
            }

            string[] tokens = symbol.Split(new char[] { ' ' }, StringSplitOptions.None);
            if (tokens == null || tokens.Length < 1)
                return null;

            return tokens[0].Trim().ToUpper();
        }

        /// <summary>
        /// Starts from the lookup key and replaces it with a fixed text for five SecurityType
        /// values. A null securityType, or an object that cannot be unboxed to SecurityType,
        /// returns the key unchanged, as does any other enum value.
        /// </summary>
        public static string ConvertToText(ref OptionPanelState state, string importSymbol, string symbol, object securityType)
        {
            string text = ParseLookupKey(ref state, importSymbol, symbol);
            if (securityType == null)
                return text;

            SecurityType type;
            try
            {
                // Unboxing throws for an object of another type; the catch turns that into the
                // fallback key instead of an error.
                type = (SecurityType)securityType;
            }
            catch
            {
                return text;
            }

            switch (type)
            {
                case SecurityType.UNDERLYING_STOCK:
                    return BloombergSecurityImporter.DecodeString('¯', 790972942, null, 7);
                // UNDERLYING_FUTURE and UNDERLYING_BOND call the same decoder with the same
                // arguments, so both give the same text.
                case SecurityType.UNDERLYING_FUTURE:
                    return IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806675, 7L);
                case SecurityType.Options:
                    return ChartElementHelper.DecodeString(14, 0, typeof(frmHedgeSettings), 27349760);
                case SecurityType.UNDERLYING_INDEX:
                    return frmHedgeSettings.DecodeString(7, 1271193113, null, typeof(PortfolioChartControl2));
                case SecurityType.UNDERLYING_BOND:
                    return IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806675, 7L);
                default:
                    return text;
            }
        }

        /// <summary>
        /// Walks the imports in the dictionary's own enumeration order and returns the first one
        /// whose regex matches name or whose import symbol equals name exactly. With overlapping
        /// patterns, that order decides which import wins. A null import entry is skipped, and if
        /// nothing matches the result is null.
        /// </summary>
        public static DbBloombergImport FindImport(DbBloombergData data, string name)
        {
            if (data == null || data.Import == null)
                return null;

            foreach (KeyValuePair<string, DbBloombergImport> entry in data.Import)
            {
                DbBloombergImport import = entry.Value;
                if (import == null)
                    continue;

                if (import.Regex != null && import.Regex.IsMatch(name))
                    return import;

                if (ctlStrategiesQuickAlerts.GetImportSymbol(import, 'È', 196) == name)
                    return import;
            }

            return null;
        }

        /// <summary>
        /// Returns the first row whose resolved cell, trimmed, equals the trimmed value. The
        /// primary column name is computed from value, and a fixed alternative name is used as a
        /// fallback. Null or empty rows are skipped. The scan stops with null at the first row
        /// whose cell is empty, so rows after it are never searched.
        /// </summary>
        public static string[] FindRow(List<string[]> rows, int headerIndex, ref List<string> headers, string value)
        {
            if (rows == null || headerIndex < 0 || headerIndex >= rows.Count)
                return null;

            if (headers == null || headers.Count < 1)
                return null;

            if (string.IsNullOrEmpty(value))
                return null;

            value = value.Trim();

            for (int i = 0; i < rows.Count; i++)
            {
                string[] row = rows[i];
                if (row == null || row.Length < 1)
                    continue;

                string cell = ResolveString(ref row, ref headers, ChartPartControl4.DecodeString(3, value, 1202622056, null), IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806484, 9L));
                if (string.IsNullOrEmpty(cell))
                    return null;

                if (cell.Trim() == value)
                    return row;
            }

            return null;
        }

        /// <summary>
        /// Searches in four passes, in priority order: import ticker equals ticker, import ticker
        /// equals symbol, symbol equals ticker, symbol equals symbol. Null or disposed securities,
        /// and those with no Symbol, are skipped. Example: if security A has import ticker "S" and
        /// security B has symbol "T", then FindSecurity(ctx, "T", "S") returns A, because the
        /// second pass runs before the third.
        /// </summary>
        public static Security FindSecurity(ref StrategyContext context, string ticker, string symbol = "")
        {
            if (context == null)
                return null;

            List<Security> securities = context.GetOrderedSecuritiesList();
            if (securities == null || securities.Count < 1)
                return null;

            foreach (Security security in securities)
            {
                if (security != null && !security.IsDisposed && security.Symbol != null && security.Symbol.ImportTicker == ticker)
                    return security;
            }

            if (!string.IsNullOrEmpty(symbol))
            {
                foreach (Security security in securities)
                {
                    if (security != null && !security.IsDisposed && security.Symbol != null && security.Symbol.ImportTicker == symbol)
                        return security;
                }
            }

            foreach (Security security in securities)
            {
                if (security != null && !security.IsDisposed && security.Symbol != null && security.Symbol.Symbol == ticker)
                    return security;
            }

            // An empty symbol ends the search after the ticker-only passes, so an empty string is
            // never compared against Symbol.
            if (string.IsNullOrEmpty(symbol))
                return null;

            foreach (Security security in securities)
            {
                if (security != null && !security.IsDisposed && security.Symbol != null && security.Symbol.Symbol == symbol)
                    return security;
            }

            return null;
        }

        /// <summary>
        /// An empty cell gives defaultValue, which is NaN unless the caller passes another value.
        /// NumberStyles.Any with the invariant culture accepts a comma as a thousands separator, so
        /// "1,234" parses as 1234 unless normalizeDecimalSeparator is set.
        /// </summary>
        public static double ParseNumber(ref string[] values, ref List<string> headers, string name, string alternativeName = "", bool normalizeDecimalSeparator = false, double defaultValue = double.NaN)
        {
            string text = ResolveString(ref values, ref headers, name, alternativeName);
            if (string.IsNullOrEmpty(text))
                return defaultValue;

            // Only when normalizing and a comma is present: one fixed substring is removed and
            // every comma becomes a dot. For text without that substring, "12,5" becomes "12.5"
            // and parses to 12.5. Text that still fails to parse yields defaultValue.
            if (normalizeDecimalSeparator && text.IndexOf(',') >= 0)
                text = text.Replace(BloombergSecurityImporter.DecodeString('°', 790973081, null, 5), string.Empty).Replace(',', '.');

            double result;
            if (!double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                result = defaultValue;

            return result;
        }

        /// <summary>
        /// The header list is upper-cased into a new copy on each call, so headers match
        /// case-insensitively and the caller's list is left as it is. The first header that matches
        /// wins. A header whose index lies beyond the end of values counts as missing, and then the
        /// alternative name is tried. The result is an empty string, not null, when neither name
        /// gives a cell. Example: headers ["Ticker", "Px"] with values ["ABC"] and name "px" finds
        /// index 1, which is not below a length of 1, so the alternative is tried or an empty
        /// string is returned.
        /// </summary>
        public static string ResolveString(ref string[] values, ref List<string> headers, string name, string alternativeName = "")
        {
            string result = string.Empty;
            if (values == null || headers == null || headers.Count < 1)
                return result;

            List<string> upperHeaders = new List<string>();
            foreach (string header in headers)
                upperHeaders.Add(header.ToUpper());

            name = name.ToUpper();
            alternativeName = alternativeName.ToUpper();

            int index = upperHeaders.IndexOf(name);
            if (index >= 0 && index < values.Length)
                return values[index];

            if (string.IsNullOrEmpty(alternativeName))
                return result;

            index = upperHeaders.IndexOf(alternativeName);
            if (index >= 0 && index < values.Length)
                result = values[index];

            return result;
        }

        /// <summary>
        /// Parses the cell exactly in the given format with the invariant culture. A missing or
        /// unparsable cell gives DateTime.MinValue. With the default "MM/dd/yy", "03/15/24" parses,
        /// but "3/15/24" fails because MM needs two digits. A two-digit year is placed in a century
        /// by the invariant calendar.
        /// </summary>
        public static DateTime ParseDate(ref string[] values, ref List<string> headers, string name, string alternativeName = "", string format = "MM/dd/yy")
        {
            string text = ResolveString(ref values, ref headers, name, alternativeName);
            if (string.IsNullOrEmpty(text))
                return DateTime.MinValue;

            DateTime result;
            if (!DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                result = DateTime.MinValue;

            return result;
        }

        /// <summary>
        /// A missing cell and a cell that fails to parse both give TimeSpan.Zero, so the caller
        /// cannot tell them apart from a real zero duration.
        /// </summary>
        public static TimeSpan ParseDuration(ref string[] values, ref List<string> headers, string name, string alternativeName = "")
        {
            string text = ResolveString(ref values, ref headers, name, alternativeName);
            if (string.IsNullOrEmpty(text))
                return TimeSpan.Zero;

            TimeSpan result;
            if (!TimeSpan.TryParseExact(text, TextDecoder.LookupString(1020530164, 1, 1), CultureInfo.InvariantCulture, out result))
                result = TimeSpan.Zero;

            return result;
        }

        /// <summary>
        /// Reads the side from one of two column names. The text is trimmed and upper-cased, then
        /// compared with two fixed texts for CALL and PUT. An empty cell or any other text gives
        /// OptionSeries.NONE.
        /// </summary>
        public static OptionSeries BuildOptionSeries(ref string[] values, ref List<string> headers)
        {
            string text = ResolveString(ref values, ref headers, BloombergSecurityImporter.DecodeString('°', 790973573, null, 6), IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806483, 4L));
            if (string.IsNullOrEmpty(text))
                return OptionSeries.NONE;

            text = text.Trim().ToUpper();

            if (text == BloombergSecurityImporter.DecodeString('\u0084', 790973578, null, 2))
                return OptionSeries.CALL;

            if (text == ChartPartControl3.DecodeString(3, typeof(PortfolioChartControl2.DelegateCache), typeof(IxroLio.Portfolio.Import.GallalorImport.ImportRowState), 1105044686))
                return OptionSeries.PUT;

            return OptionSeries.NONE;
        }

        /// <summary>
        /// Returns true on success and false after logging any failure. The cached bar history for
        /// each symbol is extended with what the external tool writes, and each merged series is
        /// saved back under the symbol's name in the history folder.
        /// </summary>
        public static bool LoadFxData(ref HashSet<string> symbols, bool loadVolatility, DbBloombergData data)
        {
            // If this particular file exists in the data folder, the method returns true at once
            // and loads nothing.
            if (File.Exists(Path.Combine(ctlStrategiesQuickAlerts.GetDataFolder(510, 507), BloombergSecurityImporter.DecodeString('M', 790973619, null, 2))))
                return true;

            // The target is a nested folder under the data folder, and it is created first. A new
            // GUID in the file name keeps each run's output file distinct.
            string outputFile = Path.Combine(ctlStrategiesQuickAlerts.GetDataFolder(777, 780), frmHedgeSettings.DecodeString(7, 1271193019, null, typeof(GridPartControl.AlertGridPanel.ColumnId)), ChartElementHelper.DecodeString(4, 6, typeof(GridPartControl.AlertGridPanel.AlertItemHolder4), 27350663), ctlGreeksHistogram.DecodeString(3, 6, 456479685));
            Directory.CreateDirectory(outputFile);
            Guid id = Guid.NewGuid();
            outputFile = Path.Combine(outputFile, string.Format(IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806353, 10L), id.ToString(TextDecoder.LookupString(1020528836, 7, 0))));

            try
            {
                // Holds the bars for each key, seeded from cached history files and then extended
                // with the tool's output rows. Every list in it is saved at the end.
                ConcurrentDictionary<string, List<Bar>> barsByKey = new ConcurrentDictionary<string, List<Bar>>();
                string historyFolder = Path.Combine(ctlPortfolio.GetHistoryFolder(349, 322), ChartPartControl4.DecodeString(7, null, 1202621962, null));
                Directory.CreateDirectory(historyFolder);

                try
                {
                    if (File.Exists(outputFile))
                        File.Delete(outputFile);
                }
                catch
                {
                }

                // The tool must sit under the folder of the executing assembly. If it is missing,
                // the method logs the path and returns false.
                string toolPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806642, 6L), ctlGreeksHistogram.DecodeText(null, 1713408644, 14, 8));
                if (!File.Exists(toolPath))
                {
                    Logger.Iceberg.ErrorFormat(ctlGreeksHistogram.DecodeString(8, 5, 456481877), toolPath);
                    return false;
                }

                try
                {
                    List<string> arguments = new List<string>();
                    arguments.Add(string.Format(ctlGreeksHistogram.DecodeString(9, 5, 456481819), outputFile));
                    // The second argument tells the tool whether to fetch volatility as well. Each
                    // later argument names one symbol and its start date.
                    arguments.Add(loadVolatility ? frmHedgeSettings.DecodeString(5, 1271192451, null, typeof(PortfolioViewPanel)) : ChartPartControl2.DecodeString(5, 1813050702, typeof(PortfolioSimulationView), 6L));

                    foreach (string symbol in symbols)
                    {
                        bool excluded = false;
                        // A symbol that matches any no-history regex is left out of the tool
                        // arguments and out of the cache seeding. The no-history list is fetched
                        // again for each symbol.
                        if (data != null)
                        {
                            DbBloombergNoHistory[] noHistory = ChartPartControl2.GetBloombergNoHistory(data, 238, 255);
                            if (noHistory != null)
                            {
                                for (int i = 0; i < noHistory.Length; i++)
                                {
                                    DbBloombergNoHistory entry = noHistory[i];
                                    if (entry != null && entry.Regex != null && entry.Regex.IsMatch(symbol))
                                    {
                                        excluded = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (excluded)
                            continue;

                        // By default the fetch starts three years before today plus one day.
                        DateTime startDate = DateTime.Now.Date;
                        startDate = startDate.AddYears(-3).AddDays(1d);

                        string historyFile = Path.Combine(historyFolder, symbol);
                        if (File.Exists(historyFile))
                        {
                            BarSerieInterface series = HedgeSettingsForm.LoadBarSeries(historyFile, 829, 790);
                            if (series != null)
                            {
                                // If the cached series ends later than the default start, the
                                // fetch resumes from the series' last date, time of day included.
                                DateTime lastDate = PayoffSettingsPanel.GetLastDate(series, 868, '\u030E');
                                if (lastDate != DateTime.MinValue && lastDate != DateTime.MaxValue && lastDate.Date > startDate)
                                    startDate = lastDate;

                                List<Bar> bars = new List<Bar>();
                                foreach (BarInterface bar in series.GetList())
                                    bars.Add(new Bar(bar));

                                if (bars.Count > 1)
                                    bars.RemoveAt(bars.Count - 1);

                                barsByKey.AddOrUpdate(symbol, bars, (key, existing) => bars);
                            }
                        }

                        // Going back one more day makes the requested range overlap the last
                        // cached date.
                        startDate = startDate.AddDays(-1d);
                        arguments.Add(string.Format(frmHedgeSettings.DecodeString(3, 1271192574, null, typeof(GridPartControl)), symbol.Trim(), startDate.ToString(TextDecoder.LookupString(1020528887, 8, 2))));
                    }

                    string argumentLine = string.Join(IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806495, 11L), arguments);
                    Process process = Process.Start(toolPath, argumentLine);
                    if (process == null)
                    {
                        Logger.Iceberg.ErrorFormat(BloombergSecurityImporter.DecodeString('\u0086', 790973613, null, 5), toolPath, argumentLine);
                        return false;
                    }

                    // Waits up to 1,800,000 ms, which is 30 minutes. A timeout or a nonzero exit
                    // code is logged and returns false.
                    if (!process.WaitForExit(1800000))
                    {
                        Logger.Iceberg.Error(ctlGreeksHistogram.DecodeString(18, 5, 456481811));
                        return false;
                    }

                    if (process.ExitCode != 0)
                    {
                        Logger.Iceberg.ErrorFormat(ChartPartControl3.DecodeString(8, typeof(SeriesAccessor), typeof(GridPartControl.AlertGridPanel), 1105044683), process.ExitCode);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                    return false;
                }

                if (!File.Exists(outputFile))
                {
                    Logger.Iceberg.ErrorFormat(ctlGreeksHistogram.DecodeText(null, 1713408684, 9, 0), outputFile);
                    return false;
                }

                // The output needs at least 10 lines. The line at index 7 holds the keys, and data
                // rows start at index 9, so the line at index 8 is never read.
                string[] lines = File.ReadAllLines(outputFile);
                if (lines == null || lines.Length < 10)
                {
                    Logger.Iceberg.ErrorFormat(ChartElementHelper.DecodeString(14, 4, typeof(PortfolioGridControl.SelectorCache), 27349485), lines != null ? lines.Length : 0, outputFile);
                    return false;
                }

                string header = lines[7];
                string[] keys = header.Split(new char[] { ';' }, StringSplitOptions.None);
                if (keys == null || keys.Length < 2)
                {
                    Logger.Iceberg.ErrorFormat(TextDecoder.LookupString(1020530173, 4, 0), header, outputFile);
                    return false;
                }

                // Each row holds date/value pairs. The date sits at the even column and the value
                // at the odd column after it, and the key comes from the header's odd column.
                // Example: header "x;K1;y;K2" and row "45000;1.08;45001;1.27" give K1 a bar at OA
                // date 45000 with value 1.08, and K2 a bar at 45001 with value 1.27. Only columns
                // present in both the row and the header are read.
                for (int row = 9; row < lines.Length; row++)
                {
                    string[] cells = lines[row].Split(new char[] { ';' }, StringSplitOptions.None);
                    if (cells == null)
                        continue;

                    int count = Math.Min(cells.Length, keys.Length);
                    if (count < 2)
                        continue;

                    for (int column = 1; column < count; column += 2)
                    {
                        string key = keys[column].Trim();
                        List<Bar> bars = new List<Bar>();
                        // The update delegate puts the stored list into the captured variable, so
                        // bars always refers to the list held in the dictionary. A new list is
                        // stored only when the key is absent, or when the stored value is null.
                        barsByKey.AddOrUpdate(key, bars, (k, existing) =>
                        {
                            if (existing != null)
                                bars = existing;
                            return bars;
                        });

                        // Only the list's last bar is checked, so within one column the dates must
                        // rise from row to row. A row dated on or before the last bar is dropped.
                        DateTime lastDate = DateTime.MinValue;
                        if (bars.Count > 0)
                            lastDate = bars[bars.Count - 1].Date;

                        string dateText = cells[column - 1].Trim();
                        string valueText = cells[column].Trim();
                        if (string.IsNullOrEmpty(dateText) || string.IsNullOrEmpty(valueText))
                            continue;

                        double oaDate;
                        double value;
                        if (!double.TryParse(dateText, NumberStyles.Any, CultureInfo.InvariantCulture, out oaDate))
                            continue;
                        if (!double.TryParse(valueText, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                            continue;

                        // The date is read as an OLE Automation date. The four price fields of the
                        // new bar are all set to the single value.
                        DateTime date = DateTime.FromOADate(oaDate);
                        if (date == DateTime.MinValue || date == DateTime.MaxValue)
                            continue;

                        if (lastDate != DateTime.MinValue && date <= lastDate)
                            continue;

                        bars.Add(new Bar(date, value, value, value, value, 1d, 1L));
                    }
                }

                // Each non-empty list is sorted and written to the history folder under its key.
                // This replaces the cached file, which also covers symbols that were seeded from
                // cache but got no new rows.
                foreach (KeyValuePair<string, List<Bar>> entry in barsByKey)
                {
                    List<Bar> bars = entry.Value;
                    if (bars == null || bars.Count < 1)
                        continue;

                    bars.Sort();
                    BarSerie series = new BarSerie();
                    series.SetFromList(bars);
                    series.SaveToFile(Path.Combine(historyFolder, entry.Key));
                }

                if (loadVolatility)
                {
                    // Processes the symbols in parallel. Each pair's file sits beside the output
                    // file, with a name made from the pair identifier and the output file name. A
                    // failure for one pair is logged and does not stop the others.
                    // Parallel.ForEach returns only after every pair is done, and then the cached
                    // term-structure instances are cleared so that later reads see the saved data.
                    Parallel.ForEach(symbols, pair =>
                    {
                        FXPairIdentifier pairId = new FXPairIdentifier(pair);
                        string folder = Path.GetDirectoryName(outputFile);
                        string pairFile = string.Format(ChartElementHelper.DecodeString(7, 6, typeof(GridPartControl.AlertGridPanel.AlertEditState), 27350000), pairId.Identifier, Path.GetFileName(outputFile));
                        pairFile = Path.Combine(folder, pairFile);

                        if (File.Exists(pairFile))
                        {
                            try
                            {
                                SaveFxTermStructure(pairId.Identifier, pairFile);
                            }
                            catch (Exception ex)
                            {
                                Logger.Iceberg.Error(ex);
                            }
                            finally
                            {
                                // Each pair file is deleted on a delayed action ten seconds later,
                                // whether or not saving it worked.
                                DelayedActions.AddAction(10000, () =>
                                {
                                    if (File.Exists(pairFile))
                                        File.Delete(pairFile);
                                });
                            }
                        }
                    });
                    FXVolatilityTermStructure.ClearCachedInstances();
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                return false;
            }
            finally
            {
                DelayedActions.AddAction(10000, () =>
                {
                    if (File.Exists(outputFile))
                        File.Delete(outputFile);
                });
            }
        }

        /// <summary>
        /// Returns without doing anything when an argument is empty, when the file is missing or
        /// when it has fewer than two lines. The first line is skipped as a header.
        /// </summary>
        public static void SaveFxTermStructure(string pair, string file)
        {
            if (string.IsNullOrEmpty(pair) || string.IsNullOrEmpty(file))
                return;

            if (!File.Exists(file))
                return;

            string[] lines = File.ReadAllLines(file);
            if (lines == null || lines.Length < 2)
                return;

            FXVolatilityTermStructure structure = ctlExpositionByExpiryHistogram.GetTermStructure(pair, false, 830, 808) as FXVolatilityTermStructure;

            for (int i = 1; i < lines.Length; i++)
            {
                // A row needs at least seven semicolon fields. Field 0 is a tenor label mapped to
                // a day count through ExpiryDaysMap, and a label not in the map skips the row.
                // Fields 1 to 6 are the bid and ask of ATM, RR25 and BF25, in that order, and if
                // any of them fails to parse the row is skipped.
                string[] parts = lines[i].Split(new char[] { ';' }, StringSplitOptions.None);
                if (parts == null || parts.Length < 7)
                    continue;

                double days;
                if (!FXVolatilityTermStructure.ExpiryDaysMap.TryGetValue(parts[0], out days))
                    days = double.NaN;

                if (double.IsNaN(days))
                    continue;

                double atmBid, atmAsk, riskReversalBid, riskReversalAsk, butterflyBid, butterflyAsk;
                if (!double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out atmBid))
                    atmBid = double.NaN;
                if (!double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out atmAsk))
                    atmAsk = double.NaN;
                if (!double.TryParse(parts[3], NumberStyles.Any, CultureInfo.InvariantCulture, out riskReversalBid))
                    riskReversalBid = double.NaN;
                if (!double.TryParse(parts[4], NumberStyles.Any, CultureInfo.InvariantCulture, out riskReversalAsk))
                    riskReversalAsk = double.NaN;
                if (!double.TryParse(parts[5], NumberStyles.Any, CultureInfo.InvariantCulture, out butterflyBid))
                    butterflyBid = double.NaN;
                if (!double.TryParse(parts[6], NumberStyles.Any, CultureInfo.InvariantCulture, out butterflyAsk))
                    butterflyAsk = double.NaN;

                if (double.IsNaN(atmBid) || double.IsNaN(atmAsk) || double.IsNaN(riskReversalBid) || double.IsNaN(riskReversalAsk) || double.IsNaN(butterflyBid) || double.IsNaN(butterflyAsk))
                    continue;

                elbeRen.FX.VolatilityTerm term = new elbeRen.FX.VolatilityTerm();
                term.ATM.Bid = atmBid;
                term.ATM.Ask = atmAsk;
                term.RR25.Bid = riskReversalBid;
                term.RR25.Ask = riskReversalAsk;
                term.BF25.Bid = butterflyBid;
                term.BF25.Ask = butterflyAsk;
                // The term is keyed by its day count in the structure's data.
                structure.Data.Add(days, term);
            }

            // The structure is written to the database only when its data holds at least one
            // entry.
            if (structure.Data.Count > 0)
                structure.SaveDataToDatabase();
        }

        /// <summary>
        /// Being protected and on an abstract class, this constructor can be reached only through a
        /// subclass.
        /// </summary>
        protected SecurityPricer()
        {
        }

        /// <summary>
        /// Holds references to a form's tab control, tab items, tab panels and chart parts. The
        /// constructor assigns nothing, so every field is null until something sets it.
        /// </summary>
        internal sealed class TabbedPanelsForm
        {
            internal IContainer Components;
            internal CommitmentPieChartPart CommitmentPieChart;
            internal ChartPartControl ChartPart;
            internal DevComponents.DotNetBar.SuperTabControl MainTabControl;
            internal DevComponents.DotNetBar.SuperTabControlPanel MainTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FirstTab;
            internal DevComponents.DotNetBar.SuperTabItem SecondTab;
            internal DevComponents.DotNetBar.SuperTabItem ThirdTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FourthTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel FourthTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FifthTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel FifthTabPanel;
            internal ChartPartControl4 TabSettings;

            internal TabbedPanelsForm()
            {
            }
        }

        /// <summary>
        /// Holds references to a grid, its container and an export menu item. The constructor
        /// assigns nothing, so each field is null until something sets it.
        /// </summary>
        internal sealed class GridContextForm
        {
            internal IContainer Components;
            internal beeUI.beeSuperGrid SuperGrid;
            internal System.Windows.Forms.ToolStripMenuItem ExportMenuItem;

            internal GridContextForm()
            {
            }
        }
    }
}
