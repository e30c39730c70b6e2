/*
 * Turns the series' price points into TPO profiles. Points are bucketed into TPO periods, and the
 * resulting point infos are split into profile groups by minute span, ISO-style week or day span.
 * Each group then gets its price levels, letters and colours, and the primary X axis gets one
 * custom label per group. BuildProfiles writes chartState (YMin, TimeFrameTicks, Groups, XMin) and
 * the fields yMax, xMax and pointInfos, replacing what an earlier run left there. Groups must
 * exist before price-level assignment and lettering, since both walk chartState.Groups, and
 * RecalcProfitGroup runs last.
 */
using Nevron.Chart;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace velroLio
{
    public partial class TPOSeries : INCustomSeriesCallback
    {
        private void BuildProfiles()
        {
            if (points.Count() == 0)
                return;

            NDateTimeScaleConfigurator scale = chartState.Chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator as NDateTimeScaleConfigurator;
            if (scale == null)
                return;

            // Labels are cleared up front so that an early return below leaves no labels from an
            // earlier run.
            scale.CustomLabels.Clear();
            // Ticks per TPO period, reading TpoTimeFrameReal as seconds: 1800 gives 30 minutes.
            chartState.TimeFrameTicks = options.TpoTimeFrameReal * TimeSpan.TicksPerSecond;

            chartState.YMin = points.Min(PriceSorters.Instance.GetPointLow);
            yMax = points.Max(PriceSorters.Instance.GetPointHigh);
            // The price range is padded by one price step on each side and rounded to 6 decimals.
            // A low of 10.25 with step 0.01 becomes 10.24.
            chartState.YMin = Math.Round(chartState.YMin - options.MinPriceStepReal, 6, MidpointRounding.AwayFromZero);
            yMax = Math.Round(yMax + options.MinPriceStepReal, 6, MidpointRounding.AwayFromZero);

            // Points passing IsPastFirstLetterStart are ordered by time and grouped into TPO
            // buckets, and one TPOPointInfo is built per bucket, keyed by the bucket start.
            Dictionary<DateTime, TPOPointInfo> infosByBucket = points
                .Where(IsPastFirstLetterStart)
                .OrderBy(PriceSorters.Instance.GetPointTimeTracked)
                .GroupBy(ToTimeBucket)
                .ToDictionary(BucketStartTime, CreatePointInfo);

            pointInfos = infosByBucket.Select(PriceSorters.Instance.GetPointInfoValue).ToList();
            pointInfos.ForEach(RecalcPointInfo);
            List<TPOPointInfo> sortedInfos = pointInfos.OrderBy(PriceSorters.Instance.GetPointInfoDate).ToList();
            // When no point passed the filter, the method returns with the labels cleared and
            // Groups left as an earlier run set them.
            if (sortedInfos.Count == 0)
                return;

            switch (options.ProfileTimeFrameTypeReal)
            {
                case ProfileTimeFrameTypeEnum.Minute:
                {
                    DateTime lastDate = sortedInfos.First().Time.Date;
                    chartState.Groups = new SortedDictionary<DateTime, TPOProfitGroupInfo>();
                    int lastIndex = -1;
                    List<TPOPointInfo> groupInfos = null;
                    for (int i = 0; i < pointInfos.Count; i++)
                    {
                        TPOPointInfo info = sortedInfos[i];
                        TimeSpan sinceMidnight = new TimeSpan(info.Time.Ticks - info.Time.Date.Ticks);
                        // The slot is minutes since midnight divided by the profile length,
                        // truncated. With a 30-minute frame, 10:45 gives 645 / 30 = 21.5, so index
                        // 21 and key 10:30 of that day.
                        int index = (int)(sinceMidnight.TotalMinutes / options.ProfileTimeFrameReal);
                        // The same slot on a later day still opens a new group.
                        // SortedDictionary.Add throws on a duplicate key, so the infos must come
                        // in time order, letting each key occur in one run only.
                        if (index != lastIndex || lastDate < info.Time.Date)
                        {
                            groupInfos = new List<TPOPointInfo>();
                            DateTime key = info.Time.Date.AddMinutes(index * options.ProfileTimeFrameReal);
                            chartState.Groups.Add(key, new TPOProfitGroupInfo(options) { Key = key, XAxisKey = key, Infos = groupInfos, TickID = currentTickId });
                        }
                        if (groupInfos != null)
                            groupInfos.Add(info);
                        lastIndex = index;
                        lastDate = info.Time.Date;
                    }
                    break;
                }
                case ProfileTimeFrameTypeEnum.Week:
                {
                    Calendar calendar = CultureInfo.InvariantCulture.Calendar;
                    DateTime weekStart = sortedInfos.First().Time.Date;
                    // Moves forward to the first Monday on or after the first point's date, and
                    // earlier points are skipped below. Data starting on a Wednesday loses that
                    // Wednesday to Sunday.
                    while (weekStart.DayOfWeek != DayOfWeek.Monday)
                        weekStart = weekStart.AddDays(1);

                    chartState.Groups = new SortedDictionary<DateTime, TPOProfitGroupInfo>();
                    DateTime weekDay = weekStart;
                    // weekStart is a Monday here, so this test always passes and weekDay becomes
                    // that week's Thursday. Under FirstFourDayWeek with a Monday start, the
                    // Thursday decides the week number.
                    if (calendar.GetDayOfWeek(weekDay) >= DayOfWeek.Monday && calendar.GetDayOfWeek(weekDay) <= DayOfWeek.Wednesday)
                        weekDay = weekDay.AddDays(3);
                    int lastWeek = calendar.GetWeekOfYear(weekDay, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

                    List<TPOPointInfo> weekInfos = null;
                    foreach (TPOPointInfo info in pointInfos)
                    {
                        if (info.Time < weekStart)
                            continue;
                        int week = calendar.GetWeekOfYear(info.Time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                        // A group opens on the first kept point and whenever the week number
                        // changes. Its key is the date of the point that opened it, not the
                        // Monday.
                        if (week != lastWeek || weekInfos == null)
                        {
                            weekInfos = new List<TPOPointInfo>();
                            DateTime key = info.Time.Date;
                            chartState.Groups.Add(key, new TPOProfitGroupInfo(options) { Key = key, XAxisKey = key, Infos = weekInfos, TickID = currentTickId });
                            lastWeek = week;
                        }
                        if (weekInfos != null)
                            weekInfos.Add(info);
                    }
                    break;
                }
                default:
                {
                    DateTime today = DateTime.Now.Date;
                    // The range is counted back from the current local date, so the same data
                    // gives different keys on different days. NumberOfDaysBack 2 and NumberOfDays
                    // 3 put rangeStart five days before today.
                    DateTime rangeStart = today.AddDays(-options.NumberOfDaysBack - options.NumberOfDays);
                    chartState.Groups = new SortedDictionary<DateTime, TPOProfitGroupInfo>();
                    int lastIndex = -1;
                    List<TPOPointInfo> groupInfos = null;
                    for (int i = 0; i < pointInfos.Count; i++)
                    {
                        TPOPointInfo info = sortedInfos[i];
                        TimeSpan sinceStart = new TimeSpan(info.Time.Ticks - rangeStart.Ticks);
                        // The index counts whole profile spans since rangeStart. With a 1-day
                        // frame, a point 2.5 days after rangeStart gets index 2 and key rangeStart
                        // plus 2 days. XAxisKey instead adds that count as minutes to the point's
                        // own date.
                        int index = (int)(sinceStart.TotalDays / options.ProfileTimeFrameReal);
                        if (index != lastIndex)
                        {
                            groupInfos = new List<TPOPointInfo>();
                            DateTime key = rangeStart.AddDays(index * options.ProfileTimeFrameReal);
                            DateTime axisKey = info.Time.Date.AddMinutes(index * options.ProfileTimeFrameReal);
                            chartState.Groups.Add(key, new TPOProfitGroupInfo(options) { Key = key, XAxisKey = axisKey, Infos = groupInfos, TickID = currentTickId });
                        }
                        if (groupInfos != null)
                            groupInfos.Add(info);
                        lastIndex = index;
                    }
                    break;
                }
            }

            // Each group gets fresh price-level storage. Every point info is then linked back to
            // its group, and each of its price levels is added through a PointAssignment sharing
            // the group's context.
            foreach (KeyValuePair<DateTime, TPOProfitGroupInfo> pair in chartState.Groups)
            {
                ProfitGroupContext context = new ProfitGroupContext();
                context.ProfitGroup = pair.Value;
                context.ProfitGroup.InfoByPrice = new Dictionary<double, TPOPriceLevelGroupInfo>();
                context.ProfitGroup.Prices = new List<double>();
                foreach (TPOPointInfo info in context.ProfitGroup.Infos)
                {
                    PointAssignment assignment = new PointAssignment();
                    assignment.Context = context;
                    assignment.PointInfo = info;
                    assignment.PointInfo.ProfileGroup = assignment.Context.ProfitGroup;
                    assignment.PointInfo.PriceLevels.ForEach(assignment.AddPointToPriceLevel);
                }
            }

            // The letter alphabet is StyleName, or LabelText when IsYZABCEnabled is set.
            string letters = StyleName;
            if (options.IsYZABCEnabled)
                letters = LabelText;

            foreach (KeyValuePair<DateTime, TPOProfitGroupInfo> pair in chartState.Groups)
            {
                // Lettering restarts in every group. The index is advanced before use, so the
                // first point in stamp order gets letters[FirstLetter]; FirstLetter 1 gives the
                // second character.
                int letterIndex = options.FirstLetter - 1;
                TPOProfitGroupInfo group = pair.Value;
                int number = 0;
                foreach (TPOPointInfo info in group.Infos.OrderBy(PriceSorters.Instance.GetPointInfoStamp))
                {
                    letterIndex++;
                    number++;
                    // Past the end the sequence wraps to the first character, and an 'O' or '#' is
                    // stepped over by one position.
                    if (letterIndex > letters.Length - 1)
                        letterIndex = 0;
                    if (letters[letterIndex] == 'O' || letters[letterIndex] == '#')
                        letterIndex++;
                    info.Letter = letters[letterIndex];

                    if (options.SpecificLetterColor != 0)
                    {
                        info.Color = options.LetterColor;
                        // The shading factor grows with the point's position up to 0.8 for the
                        // last point, so the 5th of 10 points gets 0.4.
                        if (options.LetterColorShading)
                            info.Color = BlendColor(number / (float)group.Infos.Count() * 0.8f, info.Color);
                    }
                    else
                    {
                        // Without a specific colour, the seven-entry palette cycles by position,
                        // starting at index 1 for the first point.
                        info.Color = seriesColors[number % 7];
                    }
                    info.NumberInProfile = number;
                }
            }

            // Each non-empty group gets one label at axis position 0, 1, 2 and so on, showing its
            // earliest time by GetPointInfoMark order. lastLabelTime keeps the latest of those
            // times.
            scale.CustomLabels.Clear();
            int labelIndex = 0;
            DateTime lastLabelTime = DateTime.MinValue;
            foreach (TPOProfitGroupInfo group in chartState.Groups.Values)
            {
                if (group == null || group.Infos == null || group.Infos.Count < 1)
                    continue;

                DateTime firstTime = group.Infos.OrderBy(PriceSorters.Instance.GetPointInfoMark).ToList()[0].Time;
                if (firstTime > lastLabelTime)
                    lastLabelTime = firstTime;

                NCustomValueLabel label = new NCustomValueLabel(labelIndex, firstTime.ToString(NSpecialDateTimeValueFormatter.DEFAULT_DATETIME_FORMAT)) { Style = scale.LabelStyle };
                scale.CustomLabels.Add(label);
                labelIndex++;
            }

            if (lastLabelTime != DateTime.MinValue)
            {
                // The closing label, one day after the latest group start, sits in the slot after
                // the last labelled group.
                NCustomValueLabel endLabel = new NCustomValueLabel(labelIndex, lastLabelTime.AddDays(1d).ToString(NSpecialDateTimeValueFormatter.DEFAULT_DATETIME_FORMAT)) { Style = scale.LabelStyle };
                scale.CustomLabels.Add(endLabel);
            }

            // Group totals are recalculated only once levels, letters and colours exist. The X
            // range then spans one unit per group, from 0 to Groups.Count.
            chartState.Groups.Values.ToList().ForEach(PriceSorters.Instance.RecalcProfitGroup);
            chartState.XMin = 0d;
            xMax = chartState.Groups.Count;
        }
    }
}
