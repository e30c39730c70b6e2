/*
 * Shifts a start date according to the selected timeframe, passing the date by reference and the
 * timeframe's interval to a helper chosen by periodicity. Without a selection or timeframe the
 * date passes through unchanged, and any exception is logged with startDate returned instead.
 */
using calneVo;
using System;

namespace DataFeed.ChartSources
{
    public partial class CompositeAsset : IChartSource
    {
        private DateTime AlignToTimeframe(DateTime startDate)
        {
            DateTime dt;
            try
            {
                dt = startDate;
                // Either null check returns the input unchanged, so callers with no chosen
                // timeframe still get a usable date.
                if (selection == null)
                {
                    return dt;
                }
                if (selection.Timeframe == null)
                {
                    return dt;
                }
                // Each helper receives startDate by ref, so it may also change startDate itself,
                // which the catch block would then return.
                switch (selection.Timeframe.Periodicity)
                {
                    case Periodicity.Minutely:
                        dt = OrderBracketsInfo.AddTimeOffset(ref startDate, selection.Timeframe.Interval, 1003, 921);
                        break;
                    case Periodicity.Hourly:
                        dt = SecurityTypeConverter.OffsetDateTime(ref startDate, selection.Timeframe.Interval, 176, 248);
                        break;
                    case Periodicity.Daily:
                        dt = SecurityTypeConverter.OffsetDateTime(ref startDate, selection.Timeframe.Interval, 316, 372);
                        break;
                    case Periodicity.Weekly:
                        dt = SecurityTypeConverter.OffsetDateTime(ref startDate, selection.Timeframe.Interval, 708, 643);
                        break;
                    case Periodicity.Monthly:
                        dt = FrmSelectDatafeedMultiple.OffsetMonths(ref startDate, selection.Timeframe.Interval, 287, 277);
                        break;
                    // Any periodicity not listed falls back to the same call as Monthly.
                    default:
                        dt = FrmSelectDatafeedMultiple.OffsetMonths(ref startDate, selection.Timeframe.Interval, 287, 277);
                        break;
                }
                return dt;
            }
            catch (Exception exception)
            {
                // Errors are logged, not rethrown, so a failing helper never stops the caller.
                zalneBex.Logger.Main.Error(exception);
                return startDate;
            }
        }
    }
}
