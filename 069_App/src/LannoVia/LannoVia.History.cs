/*
 * Downloads or assembles price-bar history for a stock chart selection. Minute and hourly requests
 * are served from a local history table plus an HTTP download that is parsed, cached and merged
 * with the cached bars. Volume-based requests call the method recursively for four time frames,
 * merge the results and re-cut them into bars of a fixed volume. Both paths end in one shared step
 * that compresses the bars and trims them by count or by start time. Failures are reported through
 * the Error out parameter: guard failures and outer exceptions return null, while inner exceptions
 * still return whatever bars were built.
 */
using System;
using System.Threading;
using System.Collections.Generic;

using System.Windows.Forms;


using Timer       = System.Timers.Timer;
using TimerEvent  = System.Timers.ElapsedEventHandler;
using DateTime    = System.DateTime;
using System.Linq;
using System.Data;
using System.Globalization;
using DataFeed;
using zalneBex;
using Trading.Ui;


namespace LannoVia
{
    public partial class LannoVia : IDataFeed
    {
        /// <summary>
        /// Error is set even when bars are returned. It can hold an error from a recursive call or
        /// an inner catch while the result is a partial list, so callers should check both the
        /// result and Error.
        /// </summary>
        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            Error = string.Empty;

            try
            {
                // Checked first because the download URL needs m_LoginControl.GetIP().
                if ((m_LoginControl == null))
                {
                    Error = "Login control not initialized";
                    return null;
                }

                // The null-conditional covers a null Selection as well as a null SymbolSelection;
                // both return null.
                if (Selection?.SymbolSelection == null)
                {
                    Error = "Invalid symbol selection";
                    return null;
                }
                else if (Selection.SymbolSelection.SecurityType != "STK")
                {
                    Error = string.Format("Cannot download history for security type non-STK ({0})", Selection.SymbolSelection);
                    Logger.DFIWBank.Error(Error);
                    return null;
                }

                // Kept apart from Selection.Interval so the minute branch can zero it after
                // compressing, which stops the shared block below from compressing a second time.
                int barCompression = Selection.Interval;
                var bars = new List<Bar>();

                var freq = Selection.Periodicity;

                // Volume-based periodicities have no direct download. They are built from
                // time-based bars taken from the recursive calls below.
                if (freq == Periodicity.DailyVolume || freq == Periodicity.Ticks || freq == Periodicity.Volume)
                {
                    var historiesList = new List<Bar>[4];

                    // This is a volume target rather than a bar count, because countOfBarsLoaded
                    // sums volumes. For example, Interval 1000 and BarsCount 200 give 1,000,000.
                    long totalBarsToGet = (Selection.Interval * Selection.BarsCount * 5);
                    double countOfBarsLoaded = 0;

                    // The four passes fetch 1-minute, 5-minute, 30-minute and 1-hour bars. The
                    // loop stops early once the summed volume passes the target, so the later
                    // array slots stay null.
                    for (var idx = 0; idx < 4; idx++)
                    {
                        // A new selection with a large BarsCount is used so that each recursive
                        // call takes the time-based path and is not trimmed to the caller's count.
                        var barSelection = new ChartSelection
                        {
                            SymbolSelection = Selection.SymbolSelection,
                            BarsCount = 100000
                        };

                        switch (idx)
                        {
                            case 0:
                                barSelection.Periodicity = Periodicity.Minutely;
                                barSelection.Interval = 1;
                                break;

                            case 1:
                                barSelection.Periodicity = Periodicity.Minutely;
                                barSelection.Interval = 5;
                                break;

                            case 2:
                                barSelection.Periodicity = Periodicity.Minutely;
                                barSelection.Interval = 30;
                                break;

                            case 3:
                                barSelection.Periodicity = Periodicity.Hourly;
                                barSelection.Interval = 1;
                                break;
                        }

                        // Each recursive call goes to the minute/hourly branch because these
                        // periodicities are not volume types. A later error overwrites an earlier
                        // one in Error.
                        historiesList[idx] = GetHistory(barSelection, out var err, HistoryContextID);

                        if (!string.IsNullOrEmpty(err))
                        {
                            Error = err;
                        }

                        if (historiesList[idx] != null)
                        {
                            countOfBarsLoaded += historiesList[idx].Select(b => b.Volume).Sum();
                        }

                        if (countOfBarsLoaded > totalBarsToGet)
                        {
                            break;
                        }
                    }

                    // All four slots are passed, including any that are null because of the early
                    // break or a failed call.
                    var dailyMinuteBars = BarSerieInterface.MergeMultiTimeFrame(historiesList);

                    if (dailyMinuteBars == null)
                    {
                        Error = Properties.Resources.DecryptString(864819353, 0L, null, 0);
                        return null;
                    }

                    if (dailyMinuteBars.Count < 1)
                    {
                        Error = QuoteRecord.DecodeString(7, 1849357540, '\u0099');
                        return bars;
                    }

                    var mergedDailyMinuteBars = new List<Bar>();
                    // The sentinel values let the first Math.Max and Math.Min calls take the first
                    // close. DateTime.MinValue marks the accumulator as empty.
                    var mergedBarTemp = new Bar(DateTime.MinValue, 0, double.NegativeInfinity, double.PositiveInfinity, 0, 0);

                    foreach (var nextBar in dailyMinuteBars)
                    {
                        var close = nextBar.Close;

                        // For DailyVolume, the first bar of a new calendar day closes the current
                        // accumulator and seeds a new one from that bar. Other volume types never
                        // split on day boundaries.
                        if (mergedBarTemp.Date != DateTime.MinValue
                            && Selection.Periodicity == Periodicity.DailyVolume
                            && mergedBarTemp.Date.Date != nextBar.Date.Date)
                        {
                            mergedDailyMinuteBars.Add(mergedBarTemp);
                            mergedBarTemp = new Bar(nextBar);
                        }
                        else
                        {
                            // For DailyVolume the date follows the latest bar. Otherwise it stays
                            // at the first bar's date.
                            if (mergedBarTemp.Date == DateTime.MinValue || Selection.Periodicity == Periodicity.DailyVolume)
                            {
                                mergedBarTemp.Date = nextBar.Date;
                            }

                            // The open comes from the first close seen, because an empty
                            // accumulator has Open 0.
                            if (mergedBarTemp.Open < double.Epsilon)
                            {
                                mergedBarTemp.Open = close;
                            }

                            // High and Low are built from closes only; the source bars' own highs
                            // and lows are ignored.
                            mergedBarTemp.High = Math.Max(close, mergedBarTemp.High);
                            mergedBarTemp.Low = Math.Min(close, mergedBarTemp.Low);
                            mergedBarTemp.Close = close;
                            mergedBarTemp.Volume = mergedBarTemp.Volume + nextBar.Volume;
                        }

                        // The loop splits any overflow into bars of exactly Interval volume. For
                        // example, with Interval 1000 and 2500 accumulated, it emits 1000, then
                        // 1000, and carries 500 forward at the current close. A volume exactly
                        // equal to Interval is not split.
                        while (mergedBarTemp.Volume > Selection.Interval)
                        {
                            var remainingVolume = mergedBarTemp.Volume - Selection.Interval;
                            mergedBarTemp.Volume = Selection.Interval;
                            mergedDailyMinuteBars.Add(mergedBarTemp);
                            mergedBarTemp = new Bar(nextBar.Date, close, close, close, close, remainingVolume, 1L);
                        }
                    }

                    // This flushes the last partial bucket. It is skipped only if nothing was ever
                    // accumulated.
                    if (mergedBarTemp.Date != DateTime.MinValue)
                    {
                        mergedDailyMinuteBars.Add(mergedBarTemp);
                    }

                    bars = mergedDailyMinuteBars;
                }
                else
                {
                    int barSize = 1;
                    // NormalizeBarSize may change barSize through the ref parameter before barSize
                    // is passed to NormalizeDuration.
                    NormalizeBarSize(Selection, ref barSize);

                    var lastDateTime = DateTime.MinValue;
                    var sizeOfDataloaded = 0;

                    string SQLSecondBars = GetHistoryTableName(Selection);

                    List<Bar> barValues = null;

                    // The cached read asks for twice the requested count. With IgnoreCaches set,
                    // nothing is read, cleared or saved.
                    if(Selection.IgnoreCaches == false)
                        barValues = ReadDataFromHistoryTable(SQLSecondBars, Selection.BarsCount * 2);

                    if (barValues != null && barValues.Count > 0)
                    {
                        sizeOfDataloaded = barValues.Count;
                        // The last cached bar's date and the cached count let NormalizeDuration
                        // shorten the download to the gap after the cache.
                        lastDateTime = barValues[sizeOfDataloaded - 1].Date;
                    }

                    var duration = NormalizeDuration(Selection, barSize, lastDateTime, sizeOfDataloaded, out bool forceRedown);

                    // When NormalizeDuration requests a forced re-download, the cache table is
                    // emptied. The barValues list already read in memory is still merged later.
                    if (!Selection.IgnoreCaches && forceRedown)
                    {
                        ClearHistoryData(SQLSecondBars);
                    }

                    var durationInDays = DurationToDays(duration);

                    // A negative duration is clamped to zero before it goes into the URL.
                    if (durationInDays < 0)
                    {
                        durationInDays = 0;
                    }

                    var url = string.Format(Resources.ErrCodes.DecodeString(268000540, 8, 8, 2), m_LoginControl.GetIP(),
                        Selection.SymbolSelection.Symbol,
                        GetTimeFrame(Selection.Periodicity, Selection.Interval, out int _),
                        (Selection.SymbolSelection.SecurityType == "IND") ? SymbolDetailsPanel.DecodeString(1063059116, 8, 17) : QuoteRecord.DecodeString(1, 1849357562, 'U'),
                        durationInDays.ToString());

                    Logger.DFIWBank.DebugFormat(QuoteRecord.DecodeString(6, 1849357461, '.'), url);

                    var response = string.Empty;

                    try
                    {
                        Exception err = null;
                        // Up to ten attempts are made with a two-second sleep after each failure,
                        // so a full failure waits about 20 seconds. An exception thrown by
                        // TryHttpGet ends the loop at once through the catch below.
                        for (var retries = 0; retries < 10; retries++)
                        {
                            if (SymbolEditForm.TryHttpGet(url, ref response, ref err, 2d, 0d, QuoteRecord.DecodeString(4, 1849357035, '6'), QuoteRecord.DecodeString(5, 1849357034, '\u0097'), 299, '\u013C'))
                            {
                                // The two string replacements run on the response text before
                                // parsing.
                                response = response
                                    .Replace(OrderEntryPanel.DecodeString('\u008F', 0, 1955416916), QuoteRecord.DecodeString(1, 1849357038, '<'))
                                    .Replace(Resources.ErrCodes.DecodeString(268001070, 3, 6, 2), QuoteRecord.DecodeString(0, 1849357039, '\u00A3'));
                                break;
                            }

                            if (err != null)
                            {
                                Logger.DFIWBank.Error(err);
                            }

                            Thread.Sleep(2000);
                        }
                    }
                    catch (Exception ex)
                    {
                        Error = ex.Message;
                        Logger.DFIWBank.Error(ex);
                    }

                    try
                    {
                        if (response.Length > 0)
                        {
                            var separator = new[] { '\\' };
                            // Splitting on both CR and LF with RemoveEmptyEntries accepts either
                            // line-ending style.
                            var lignes = response.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            long Volume = 0;
                            double barOpen = 0, High = 0, Low = 0, Close = 0;
                            var Date = DateTime.MinValue;

                            foreach (var ligne in lignes)
                            {
                                var blocks = ligne.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                                // Each line must have exactly six backslash-separated fields, in
                                // this order: volume, low, high, open, close and date.
                                if (blocks.Length != 6)
                                {
                                    Logger.DFIWBank.Error(OrderEntryPanel.DecodeString('\u00A9', 8, 1955417146) + ligne);
                                    continue;
                                }

                                try
                                {
                                    // An unparsable volume becomes 0 and the bar is kept. An
                                    // unparsable price or date marks the bar as invalid and it is
                                    // skipped below.
                                    if (!long.TryParse(blocks[0], NumberStyles.Any, CultureInfo.InvariantCulture, out Volume))
                                        Volume = 0;

                                    if (!double.TryParse(blocks[1], NumberStyles.Any, CultureInfo.InvariantCulture, out Low))
                                        Low = -1;

                                    if (!double.TryParse(blocks[2], NumberStyles.Any, CultureInfo.InvariantCulture, out High))
                                        High = -1;

                                    if (!double.TryParse(blocks[3], NumberStyles.Any, CultureInfo.InvariantCulture, out barOpen))
                                        barOpen = -1;

                                    if (!double.TryParse(blocks[4], NumberStyles.Any, CultureInfo.InvariantCulture, out Close))
                                        Close = -1;

                                    if (!DateTime.TryParseExact(blocks[5], Resources.ErrCodes.DecodeString(268000595, 29, 8, 11), CultureInfo.InvariantCulture, DateTimeStyles.None, out Date))
                                        Date = DateTime.MinValue;

                                    if (barOpen < 0 || High < 0 || Low < 0 || Close < 0 || Date == DateTime.MinValue)
                                    {
                                        continue;
                                    }

                                    // The constructor takes open, high, low, close, which differs
                                    // from the field order in the response line.
                                    bars.Add(new Bar(Date, barOpen, High, Low, Close, Volume));
                                }
                                catch (Exception ex)
                                {
                                    Logger.DFIWBank.Error(SymbolDetailsPanel.DecodeString(1063059125, 4, 30), ex);
                                    continue;
                                }
                            }
                        }

                        // The bars are ordered by Bar's own comparison before they are cached and
                        // merged.
                        bars.Sort();

                        if (!Selection.IgnoreCaches)
                        {
                            // Only the newly downloaded bars are saved. The cached bars merged
                            // below come from the table already.
                            SaveDataToHistoryTable(SQLSecondBars, bars);
                        }

                        if (barValues != null && barValues.Count > 0)
                        {
                            // On an empty download all cached bars are kept.
                            var firstNewBar = bars.Count > 0 ? bars[0] : null;

                            if (firstNewBar != null || bars.Count == 0)
                            {
                                // Only cached bars dated before the first downloaded bar are kept,
                                // so overlapping periods come from the fresh download.
                                barValues = barValues.Where(b => firstNewBar == null || b.Date < firstNewBar.Date).ToList();
                                barValues.Sort();
                                bars.InsertRange(0, barValues);
                            }
                        }

                        // AdjustDate runs on the combined list before compression.
                        AdjustDate(bars, Selection);

                        if (barCompression != 0)
                        {
                            // Compression runs here, so it is not repeated after this branch.
                            bars = Bar.CompressBars(bars, barCompression);
                            barCompression = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        Error = ex.Message;
                        Logger.DFIWBank.Error(ex);
                    }
                }

                try
                {
                    // This compression runs only for the volume branch, where barCompression still
                    // holds Selection.Interval.
                    if (barCompression != 0)
                    {
                        bars = Bar.CompressBars(bars, barCompression);
                    }

                    if (Selection.FirstBarDateTime == DateTime.MinValue)
                    {
                        // With no start date, the newest BarsCount bars are kept. For example,
                        // 1500 bars with BarsCount 1000 skip the first 500.
                        if (bars.Count > Selection.BarsCount)
                        {
                            bars = bars.Skip(Math.Max(0, bars.Count - Selection.BarsCount)).ToList();
                        }
                    }
                    else
                    {
                        // FindSystemTimeZoneById is given a decoded zone id. Local time is used
                        // when the result is null.
                        var estTimeZone = TimeZoneInfo.FindSystemTimeZoneById(OrderEntryPanel.DecodeString('.', 5, 1955417311));

                        if (estTimeZone == null)
                        {
                            estTimeZone = TimeZoneInfo.Local;
                        }

                        foreach (var bar in bars)
                        {
                            // Marking the kind as Unspecified lets ConvertTime accept the bar's
                            // time as a wall-clock time in the source zone.
                            var specifiedDate = DateTime.SpecifyKind(bar.Date, DateTimeKind.Unspecified);

                            bar.Date = TimeZoneInfo.ConvertTime(specifiedDate, estTimeZone, TimeZoneInfo.Utc);
                        }

                        // This writes back to the caller's Selection object and changes the kind
                        // of FirstBarDateTime.
                        Selection.FirstBarDateTime = DateTime.SpecifyKind(Selection.FirstBarDateTime, DateTimeKind.Unspecified);

                        // The start time is read as local time while the bar dates are read in the
                        // zone above. Both are compared in UTC.
                        var firstDateOffset = TimeZoneInfo.ConvertTime(Selection.FirstBarDateTime, TimeZoneInfo.Local, TimeZoneInfo.Utc);

                        var tempBars = new List<Bar>();
                        foreach (var bar in bars)
                        {
                            // Bars at or after the start time are kept, with no count limit on
                            // this path.
                            if (bar.Date >= firstDateOffset)
                            {
                                tempBars.Add(bar);
                            }
                        }

                        bars = tempBars;

                        foreach (var bar in bars)
                        {
                            var specifiedDate = DateTime.SpecifyKind(bar.Date, DateTimeKind.Unspecified);

                            // Filtered bars are moved back to the zone they arrived in, like the
                            // count-trimmed path above.
                            bar.Date = TimeZoneInfo.ConvertTime(specifiedDate, TimeZoneInfo.Utc, estTimeZone);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors here still return the bars as they stood before the failure.
                    Error = ex.Message;
                    Logger.DFIWBank.Error(ex);
                }

                return bars;
            }
            catch (Exception ex)
            {
                // Any exception outside the inner handlers returns null instead of a partial list.
                Error = ex.Message;
                Logger.DFIWBank.Error(ex);
                return null;
            }
        }

    }
}
