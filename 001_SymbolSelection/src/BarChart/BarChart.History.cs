/*
 * Fetches historical price bars for a chart selection from a remote history service and returns
 * them as a list of bars, reporting failures through the out Error text, the logger and a null
 * result. A timezone is resolved first and is used both to convert the requested start time and to
 * shift parsed dates. For the LastTick periodicity the method calls itself for up to five
 * timeframes, from ticks to daily, until enough volume is gathered, merges them through
 * BarSerieInterface.MergeMultiTimeFrame, and re-cuts the merged series into bars holding a fixed
 * volume. For every other periodicity it builds one request string, fetches it through
 * GetResponse, parses the comma-separated lines by periodicity, and can group ticks into
 * multi-tick bars. Both paths end in HistoryFinalization with the bars, the selection and the
 * resolved zone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using zalneBex;
using DataFeed;
using SymbolSelection;

namespace BarChart
{
    public partial class BarChart : IDataFeed
    {
        /// <summary>
        /// بارهای تاریخی را برمی گرداند
        /// </summary>
        /// <param name="Selection">بازه زمانی و نماد مورد نظر</param>
        /// <param name="Error">پیام خطا</param>
        public List<Bar> GetHistory(ChartSelection Selection, out string Error, Guid HistoryContextID)
        {
            // Error is cleared first so a successful call reports empty text; each failure path
            // below sets it before returning null.
            Error = string.Empty;

            try
            {
                // Without a login control there are no user name and password to put into the
                // request, so the call stops before any network work.
                if (m_LoginControl == null)
                {
                    Error = "احراز هویت انجام نشده است";
                    Logger.DFBarChart.Error(LoginSettingsPanel.DecodeString(604230523, 2, 11L, 14L) + Error);
                    return null;
                }

                var bars = new List<Bar>();
                // A null or empty timezone id on the symbol falls back to a fixed default id at
                // the next step.
                var timezone = Selection.SymbolSelection.Timezone;

                if (string.IsNullOrEmpty(timezone))
                {
                    timezone = "Iran Standard Time";
                }

                TimeZoneInfo zoneInfo = null;

                // Linear search over the system zones using a case-sensitive, exact Id match; if
                // no zone matches, the machine's local zone is used instead, so an unknown id
                // never throws here.
                foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
                {
                    if (zone.Id.Equals(timezone))
                    {
                        zoneInfo = zone;
                        break;
                    }
                }

                if (zoneInfo == null)
                {
                    zoneInfo = TimeZoneInfo.Local;
                }

                // LastTick builds volume-based bars out of a blend of timeframes instead of making
                // a request of its own.
                if (Selection.Periodicity == Periodicity.LastTick)
                {
                    // One slot per timeframe; slots after an early break stay null and are passed
                    // to the merge as null.
                    var selections = new List<Bar>[5];

                    // Target volume is Interval (volume per output bar) times BarsCount times 5;
                    // for example Interval 1000 and BarsCount 200 give 1,000,000.
                    var requiredSum = Selection.Interval * Selection.BarsCount * 5;
                    double totalSum = 0;

                    for (var i = 0; i < 5; i++)
                    {
                        // Each sub-selection keeps the symbol but asks for up to 100000 bars of
                        // its own periodicity.
                        var symSel = new ChartSelection
                        {
                            SymbolSelection = Selection.SymbolSelection,
                            BarsCount = 100000,
                        };

                        // Timeframes are tried from finest to coarsest: 1 tick, 1 minute, 5
                        // minutes, 30 minutes, then daily.
                        switch (i)
                        {
                            case 0:
                                symSel.Periodicity = Periodicity.Ticks;
                                symSel.Interval = 1;

                                break;
                            case 1:

                                symSel.Periodicity = Periodicity.Minutely;
                                symSel.Interval = 1;

                                break;
                            case 2:

                                symSel.Periodicity = Periodicity.Minutely;
                                symSel.Interval = 5;

                                break;
                            case 3:

                                symSel.Periodicity = Periodicity.Minutely;
                                symSel.Interval = 30;

                                break;
                            case 4:
                                symSel.Periodicity = Periodicity.Daily;
                                symSel.Interval = 1;

                                break;
                        }

                        // The recursive call never has LastTick periodicity, so it recurses only
                        // one level; Error is overwritten on each pass and ends up holding the
                        // last sub-call's message.
                        selections[i] = GetHistory(symSel, out Error, HistoryContextID);
                        if (selections[i] != null)
                        {
                            // Volume is summed across all timeframes fetched so far; a null result
                            // adds nothing.
                            totalSum += selections[i].Select(b => (double)b.Volume).Sum();
                        }

                        // Stops as soon as the running total exceeds the target; for example if
                        // ticks give 400,000 and 1-minute bars bring it to 1,200,000 against
                        // 1,000,000, only slots 0 and 1 are filled.
                        if (totalSum > requiredSum)
                        {
                            break;
                        }
                    }

                    var mergedSel = DataFeed.BarSerieInterface.MergeMultiTimeFrame(selections);

                    if (mergedSel != null)
                    {
                        // An empty merge is treated the same as no history at all.
                        if (mergedSel.Count < 1)
                        {
                            Error = "سابقه قیمتی وجود ندارد";
                            Logger.DFBarChart.Error(LoginSettingsPanel.DecodeString(604230524, 5, 3L, 0L) + Error);
                            return null;
                        }

                        var newMergedSel = new List<Bar>();
                        // Sentinel accumulator: a MinValue date means no bar has started, and High
                        // at negative infinity and Low at positive infinity let the first Max and
                        // Min take the first price.
                        var accumulator = new Bar(DateTime.MinValue, 0, double.NegativeInfinity, double.PositiveInfinity, 0, 0);

                        foreach (var bar in mergedSel)
                        {
                            #region Fixing Bar

                            if (accumulator.Date != DateTime.MinValue)
                            {
                                // When the calendar day changes the current bar is closed even if
                                // it is not full, so no output bar spans two days; the new one
                                // starts from the incoming bar with its volume reset, because that
                                // bar's volume is added again below.
                                if (accumulator.Date.Date != bar.Date.Date)
                                {
                                    newMergedSel.Add(accumulator);

                                    accumulator = new Bar(bar);
                                    accumulator.Volume = 0;
                                }
                            }

                            accumulator.Date = bar.Date;

                            // Only the Close of each merged bar is used, so each merged bar counts
                            // as a single price point at that price.
                            var price = bar.Close;

                            // An Open below epsilon marks that no opening price has been set yet
                            // for this accumulator.
                            if (accumulator.Open < double.Epsilon)
                            {
                                accumulator.Open = price;
                            }

                            accumulator.High = Math.Max(price, accumulator.High);
                            accumulator.Low = Math.Min(price, accumulator.Low);
                            accumulator.Close = price;
                            accumulator.Volume = accumulator.Volume + bar.Volume;

                            // Splits overflow into full bars: for example Interval 1000,
                            // accumulator at 700 and an incoming volume of 2600 give 3300, which
                            // emits three bars of 1000 and carries 300 at the same date and price.
                            // A volume exactly equal to Interval is not split and stays open until
                            // the next bar or day change.
                            while (accumulator.Volume > Selection.Interval)
                            {
                                var rest = accumulator.Volume - Selection.Interval;
                                accumulator.Volume = Selection.Interval;
                                newMergedSel.Add(accumulator);

                                accumulator = new Bar(bar.Date, price, price, price, price, rest, 1);
                            }

                            #endregion
                        }

                        // Flushes the last, possibly partial, bar if any bar was started.
                        if (accumulator.Date != DateTime.MinValue)
                        {
                            newMergedSel.Add(accumulator);
                        }

                        bars = newMergedSel;

                        return HistoryFinalization(ref bars, ref Selection, zoneInfo);
                    }

                    // Reached only when the merge returns null.
                    Error = "سابقه قیمتی وجود ندارد";
                    Logger.DFBarChart.Error(LoginSettingsPanel.DecodeString(604230524, 5, 3L, 0L) + Error);
                    return null;
                }
                else
                {
                    // The endpoint and data type strings are picked per periodicity and inserted
                    // into the request format; periodicities not listed in the switch leave both
                    // empty.
                    string barsEp = string.Empty, dataType = string.Empty;

                    switch (Selection.Periodicity)
                    {
                        case Periodicity.Ticks:
                            // Ticks set only the endpoint, so the data type slot in the request
                            // stays empty.
                            barsEp = SymbolPickerWindow.GetString2(null, 2, 1427521238);

                            break;
                        case Periodicity.Minutely:
                            barsEp = SymbolPickerWindow.GetString2(null, 1, 1427521224);
                            dataType = SymbolPickerWindow.GetString2(null, 2, 1427521210);

                            break;
                        case Periodicity.Hourly:

                            barsEp = SymbolPickerWindow.GetString2(null, 7, 1427521230);
                            dataType = SymbolPickerWindow.GetString2(null, 6, 1427521214);

                            break;
                        case Periodicity.Daily:
                            barsEp = SymbolPickerWindow.GetString2(null, 4, 1427521205);
                            dataType = SymbolPickerWindow.GetString2(null, 5, 1427521185);

                            break;
                        case Periodicity.Weekly:
                            // Weekly shares the Daily endpoint but uses its own data type.
                            barsEp = SymbolPickerWindow.GetString2(null, 4, 1427521205);
                            dataType = LoginSettingsPanel.DecodeString(604230473, 0, 8L, 3L);

                            break;
                        case Periodicity.Monthly:
                            barsEp = SymbolPickerWindow.GetString2(null, 8, 1427521209);
                            dataType = SymbolPickerWindow.GetString2(null, 8, 1427521172);

                            break;
                    }

                    string request;

                    // Range asks for (BarsCount + 3) times Interval items starting two months
                    // before the local current time; for example BarsCount 100 and Interval 5
                    // request 515. This format takes neither the endpoint nor the data type.
                    if (Selection.Periodicity == Periodicity.Range)
                    {
                        var count = (Selection.BarsCount + 3) * Selection.Interval;
                        var fromTime = DateTime.Now.AddMonths(-2);

                        request = string.Format(
                            LoginSettingsPanel.DecodeString(604230487, 7, 13L, 9L),
                            m_serverHistory,
                            m_LoginControl.GetUserName(),
                            m_LoginControl.GetPassword(),
                            Selection.SymbolSelection.Symbol,
                            fromTime.ToString(LoginSettingsPanel.DecodeString(604230645, 7, 5L, 3L)),
                            count.ToString());
                    }
                    else if (Selection.FirstBarDateTime != DateTime.MinValue)
                    {
                        string dateFormat;

                        // Relies on the enum ordering: Daily and every periodicity that compares
                        // greater use one date format, all smaller ones use the other.
                        if (Selection.Periodicity >= Periodicity.Daily)
                        {
                            dateFormat = LoginSettingsPanel.DecodeString(604230647, 8, 13L, 12L);
                        }
                        else
                        {
                            dateFormat = LoginSettingsPanel.DecodeString(604230644, 6, 2L, 9L);
                        }

                        // A value of Utc kind converted with a Local source zone would make
                        // ConvertTime throw; marking it Unspecified lets it be read as local clock
                        // time.
                        Selection.FirstBarDateTime = DateTime.SpecifyKind(Selection.FirstBarDateTime, DateTimeKind.Unspecified);

                        // The start time is moved from the machine's local clock into the symbol's
                        // zone before it is formatted into the request.
                        var fstBarTime = TimeZoneInfo.ConvertTime(
                            Selection.FirstBarDateTime, TimeZoneInfo.Local, zoneInfo);

                        // Hourly intervals are sent multiplied by 60, so a 2-hour selection sends
                        // 120; every other periodicity sends Interval unchanged.
                        request = string.Format(
                            LoginSettingsPanel.DecodeString(604230603, 3, 9L, 14L),
                            m_serverHistory,
                            barsEp,
                            m_LoginControl.GetUserName(),
                            m_LoginControl.GetPassword(),
                            Selection.SymbolSelection.Symbol,
                            fstBarTime.ToString(dateFormat),
                            Selection.Interval * (Selection.Periodicity == Periodicity.Hourly ? 60 : 1),
                            dataType);
                    }
                    else
                    {
                        // Without a first-bar time the request is made by bar count instead of by
                        // start date.
                        request = string.Format(
                            SymbolPickerWindow.GetString2(null, 5, 1427521171),
                            m_serverHistory,
                            barsEp,
                            m_LoginControl.GetUserName(),
                            m_LoginControl.GetPassword(),
                            Selection.SymbolSelection.Symbol,
                            Selection.BarsCount,
                            Selection.Interval * (Selection.Periodicity == Periodicity.Hourly ? 60 : 1),
                            dataType);
                    }

                    // Periodicities that compare greater than Daily get one substring of the
                    // finished request replaced with another.
                    if (Selection.Periodicity > Periodicity.Daily)
                    {
                        request = request.Replace(
                            SymbolPickerWindow.GetString2(null, 3, 1427521063),
                            SymbolPickerWindow.GetString2(null, 1, 1427520485));
                    }

                    // GetResponse reports failure as a returned exception rather than throwing, so
                    // it is checked explicitly here.
                    var (resRespond, ex) = GetResponse(request);

                    if (ex != null)
                    {
                        Error = ex.Message;
                        Logger.DFBarChart.Error(ex);
                        return null;
                    }

                    if (string.IsNullOrEmpty(resRespond))
                    {
                        Error = SymbolPickerWindow.GetString2(null, 5, 1427521036);
                        Logger.DFBarChart.Error(Error);
                        return null;
                    }

                    // Splitting on both CR and LF while dropping empty entries handles CRLF and LF
                    // line endings alike.
                    var resData = resRespond.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

                    // If the first line contains a particular marker text, no line is parsed and
                    // the empty list still goes on to HistoryFinalization.
                    if (resData.Length > 0 && !resData[0].Contains(SymbolPickerWindow.GetString2(null, 2, 1427520998)))
                    {
                        if (Selection.Periodicity == Periodicity.Ticks)
                        {
                            // Tick lines are read in response order and need at least 5 fields:
                            // field 0 is the time, field 3 the price and field 4 the volume;
                            // fields 1 and 2 are not used.
                            foreach (var l in resData)
                            {
                                var line = l.Split(',');

                                if (line.Length < 5)
                                {
                                    continue;
                                }

                                try
                                {
                                    DateTime date;

                                    // A failed exact parse becomes the MinValue sentinel, which
                                    // skips the line.
                                    if (!DateTime.TryParseExact(
                                        line[0],
                                        LoginSettingsPanel.DecodeString(604230256, 7, 12L, 8L),
                                        CultureInfo.InvariantCulture,
                                        DateTimeStyles.None,
                                        out date))
                                    {
                                        date = DateTime.MinValue;
                                    }

                                    if (date == DateTime.MinValue)
                                    {
                                        continue;
                                    }

                                    double open;

                                    // NumberStyles.Any also accepts thousands separators, currency
                                    // symbols and exponents; a failed parse becomes NaN and skips
                                    // the line.
                                    if (!double.TryParse(
                                        line[3],
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture,
                                        out open))
                                    {
                                        open = double.NaN;
                                    }

                                    if (double.IsNaN(open))
                                    {
                                        continue;
                                    }

                                    long vol;

                                    // A failed parse becomes -1 and is skipped; a zero volume is
                                    // kept.
                                    if (!long.TryParse(
                                        line[4],
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture,
                                        out vol))
                                    {
                                        vol = -1;
                                    }

                                    if (vol < 0)
                                    {
                                        continue;
                                    }

                                    // A tick becomes a bar with all four prices equal to its
                                    // single price.
                                    bars.Add(new Bar(date, open, open, open, open, vol));
                                }
                                catch
                                {
                                    continue;
                                }
                            }

                            // Creating required timeframe
                            if (Selection.Interval > 1)
                            {
                                if (bars != null)
                                {
                                    // Grouping needs ordered input, so the ticks are sorted with
                                    // Bar's own comparison first.
                                    bars.Sort();
                                    // Counts the ticks in the group being built.
                                    var count = 0;
                                    var selections = new List<Bar>();
                                    var accumulator = new Bar(DateTime.MinValue, 0, double.NegativeInfinity, double.PositiveInfinity, 0, 0);

                                    foreach (var bar in bars)
                                    {
                                        // The grouped bar takes the date of the latest tick added
                                        // to it.
                                        accumulator.Date = bar.Date;

                                        var price = bar.Close;

                                        if (accumulator.Open < double.Epsilon)
                                        {
                                            accumulator.Open = price;
                                        }

                                        accumulator.High = Math.Max(price, accumulator.High);
                                        accumulator.Low = Math.Min(price, accumulator.Low);
                                        accumulator.Close = price;
                                        accumulator.Volume = accumulator.Volume + bar.Volume;

                                        count++;

                                        // Check required Interval Condition
                                        if (count >= Selection.Interval)
                                        {
                                            // A full group is passed to ScaleBar with Interval as
                                            // its count and stored, then a fresh sentinel starts
                                            // the next group; for example Interval 3 and 7 ticks
                                            // give groups of 3, 3 and a trailing 1.
                                            global::BarChart.Resources.BarChart.ScaleBar<BarInterface>(accumulator, Selection.Interval, '\u0397', 938);
                                            count = 0;

                                            selections.Add(accumulator);

                                            accumulator = new Bar(DateTime.MinValue, 0, double.NegativeInfinity, double.PositiveInfinity, 0, 0);
                                        }
                                    }

                                    if (accumulator.Date != DateTime.MinValue)
                                    {
                                        // The leftover partial group is passed with its real tick
                                        // count instead of Interval.
                                        global::BarChart.Resources.BarChart.ScaleBar<BarInterface>(accumulator, count, 'J', 119);
                                        selections.Add(accumulator);
                                    }

                                    bars = selections;
                                }
                            }
                        }
                        else if (Selection.Periodicity == Periodicity.Monthly)
                        {
                            // Monthly lines are read from last to first, so bars are added in
                            // reverse of response order; each line needs at least 7 fields with
                            // the date in field 1, prices in 2 to 5 and volume in 6.
                            for (var i = resData.Length - 1; i >= 0; i--)
                            {
                                var line = resData[i].Split(',');

                                if (line.Length > 6)
                                {
                                    try
                                    {
                                        // Parsing uses the class's Culture date and number
                                        // formats, unlike the tick path which uses the invariant
                                        // culture.
                                        var date = System.DateTime.Parse(line[1].Replace(
                                        SymbolPickerWindow.GetString2(null, 7, 1427520987),
                                        LoginSettingsPanel.DecodeString(604230216, 5, 0L, 11L)),
                                        Culture.DateTimeFormat);

                                        // Every monthly bar is pinned to day 1 of its month at
                                        // 23:59:59.
                                        date = new DateTime(date.Year, date.Month, 1, 23, 59, 59, 0);

                                        // Shifts by the symbol zone's base offset minus the local
                                        // base offset, ignoring daylight saving, then moves to the
                                        // next month and back one day; with equal offsets day 1 at
                                        // 23:59:59 ends on the last day of the same month at
                                        // 23:59:59.
                                        var shifted = date.Add(zoneInfo.BaseUtcOffset);
                                        shifted = shifted.Add(TimeZoneInfo.Local.BaseUtcOffset.Negate());
                                        shifted = shifted.AddMonths(1);
                                        date = shifted.AddDays(-1d);

                                        var open = double.Parse(line[2], Culture.NumberFormat);
                                        var high = double.Parse(line[3], Culture.NumberFormat);
                                        var low = double.Parse(line[4], Culture.NumberFormat);
                                        var close = double.Parse(line[5], Culture.NumberFormat);
                                        var vol = long.Parse(line[6], Culture.NumberFormat);

                                        // Any price at or below epsilon, including zero and
                                        // negatives, drops the whole line.
                                        if (open <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (high <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (low <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (close <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (date == DateTime.MinValue)
                                        {
                                            continue;
                                        }

                                        bars.Add(new Bar(date, open, high, low, close, vol));
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        else if (Selection.Periodicity >= Periodicity.Daily)
                        {
                            // Handles the remaining periodicities at or above Daily, since Monthly
                            // was taken above; the layout is the same as the monthly one.
                            for (var i = resData.Length - 1; i >= 0; i--)
                            {
                                var line = resData[i].Split(',');

                                if (line.Length > 6)
                                {
                                    try
                                    {
                                        var date = System.DateTime.Parse(line[1].Replace(
                                        SymbolPickerWindow.GetString2(null, 1, 1427520989),
                                        LoginSettingsPanel.DecodeString(604230223, 2, 6L, 11L)),
                                        Culture.DateTimeFormat);

                                        // A date with an exact midnight time is moved to noon; any
                                        // other time of day is kept.
                                        if (date.Hour == 0 && date.Minute == 0 && date.Second == 0)
                                        {
                                            date = date.AddHours(12d);
                                        }

                                        var open = double.Parse(line[2], Culture.NumberFormat);
                                        var high = double.Parse(line[3], Culture.NumberFormat);
                                        var low = double.Parse(line[4], Culture.NumberFormat);
                                        var close = double.Parse(line[5], Culture.NumberFormat);
                                        var vol = long.Parse(line[6], Culture.NumberFormat);

                                        if (open <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (high <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (low <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (close <= double.Epsilon)
                                        {
                                            continue;
                                        }

                                        if (date == DateTime.MinValue)
                                        {
                                            continue;
                                        }

                                        bars.Add(new Bar(date, open, high, low, close, vol));
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The remaining periodicities read the date from field 0 instead of
                            // field 1; there is no per-line catch here, so one malformed line
                            // throws to the outer catch and the whole call returns null.
                            for (var i = resData.Length - 1; i >= 0; i--)
                            {
                                var line = resData[i].Split(',');

                                if (line.Length > 6)
                                {
                                    var date = System.DateTime.Parse(
                                        line[0].Replace(
                                        SymbolPickerWindow.GetString2(null, 0, 1427520988),
                                        LoginSettingsPanel.DecodeString(604230220, 1, 2L, 1L)),
                                        Culture.DateTimeFormat);

                                    var open = double.Parse(line[2], Culture.NumberFormat);
                                    var high = double.Parse(line[3], Culture.NumberFormat);
                                    var low = double.Parse(line[4], Culture.NumberFormat);
                                    var close = double.Parse(line[5], Culture.NumberFormat);
                                    var vol = long.Parse(line[6], Culture.NumberFormat);

                                    if (open <= double.Epsilon)
                                    {
                                        continue;
                                    }

                                    if (high <= double.Epsilon)
                                    {
                                        continue;
                                    }

                                    if (low <= double.Epsilon)
                                    {
                                        continue;
                                    }

                                    if (close <= double.Epsilon)
                                    {
                                        continue;
                                    }

                                    if (date == DateTime.MinValue)
                                    {
                                        continue;
                                    }

                                    bars.Add(new Bar(date, open, high, low, close, vol));
                                }
                            }
                        }
                    }

                    // Every non-LastTick path ends here, including ones where no line was parsed
                    // and the list is empty.
                    return HistoryFinalization(ref bars, ref Selection, zoneInfo);
                }
            }
            catch (Exception e)
            {
                // Any exception in the whole method is logged and reported through Error, and
                // control falls through to the null return below.
                Error = e.Message;
                Logger.DFBarChart.Error(e);
            }

            return null;
        }
    }
}
