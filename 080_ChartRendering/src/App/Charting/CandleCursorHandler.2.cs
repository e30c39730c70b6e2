/*
 * Handles pointer hit testing, mouse moves, display text, price formatting and an
 * average-true-range figure for a candle cursor drawn on the chart. HitTest and OnMouseMove both
 * turn the pointer's x pixel into a bar index by adding the chart's horizontal scroll to the x
 * value. They then read that bar through ChartStateRecord.ReadBarItem, and HitTest reports a hover
 * when the pointer's y falls near the bar's high-low span.
 */
using System;
using System.Globalization;

using unvell.D2DLib;
using DataFeed;

namespace App.Charting
{
    internal sealed partial class CandleCursorHandler : ChartDrawingObject
    {
        public override bool HitTest(D2DPoint point)
        {
            // A hit from hitTester returns true before any visibility or bar check is made.
            if (hitTester.HitTest(point))
                return true;

            if (!IsVisible || Chart == null)
                return false;

            bool flag = false;
            int serieCount = Bars()?.Count ?? 0;
            if (serieCount <= 0)
                return false;

            // The fractional bar position is rounded to an index, and the last bar is rejected, so
            // a hit needs at least two bars.
            int pixelXStart = (int)KagiSeriesRenderer.RoundPrice(Chart.XValueFromPixel(point.x) + Chart.CanvasScrollX, 'ˠ', 759);
            if (pixelXStart < 0 || pixelXStart >= serieCount - 1)
                return false;

            DateTime startDateTime = default(DateTime);
            double startOpen = 0.0, startHigh = 0.0, startLow = 0.0, startClose = 0.0, startVolume = 0.0;
            ChartStateRecord.ReadBarItem(Bars(), pixelXStart, ref startDateTime,
                ref startOpen, ref startHigh, ref startLow, ref startClose,
                ref startVolume, 755, 'ʪ');

            const double tolerance = 10.0;
            double highY = ToPanelCoordinate(startHigh);
            double lowY = ToPanelCoordinate(startLow);
            // The band reaches 10 pixels past both ends: with highY 100 and lowY 140, any y
            // strictly between 90 and 150 counts as a hit.
            if (highY - tolerance < point.y && lowY + tolerance > point.y)
            {
                // The hover event is raised only on a hit; a miss returns false without raising
                // anything.
                Chart.RaiseChartEvent(ChartEvent.ItemHovered, true);
                flag = true;
            }
            return flag;
        }

        public override bool OnMouseMove(D2DPoint point)
        {
            try
            {
                // The value panel item gets the first chance to claim the pointer.
                ValuePanelItem valueItem = GetVolumeState();
                if (valueItem != null && valueItem.HitTest(point))
                    return true;

                // When this object hosts the active layer, that layer's HitTest2 decides;
                // otherwise an active interaction or drawing mode stops handling here.
                if (ReferenceEquals(Chart?.ActiveLayer?.Host, this))
                {
                    if (Chart.ActiveLayer.HitTest2(point))
                        return true;
                }
                else
                {
                    if (Chart.GetInteraction().IsActive())
                        return false;
                    if (Chart.IsDrawingMode)
                        return false;
                }

                int serieCount = Bars()?.Count ?? 0;
                if (serieCount <= 0)
                    return false;

                // The index is truncated here, and both index 0 and the last bar are rejected.
                int index = (int)(Chart.XValueFromPixel(point.x) + Chart.CanvasScrollX);
                if (index <= 0 || index > serieCount - 1)
                    return false;

                DateTime barTime = default(DateTime);
                double open = 0.0, high = 0.0, low = 0.0, close = 0.0, volume = 0.0;
                ChartStateRecord.ReadBarItem(Bars(), index, ref barTime,
                    ref open, ref high, ref low, ref close, ref volume, 1018, 'Σ');
                ToPanelCoordinate((open + high + low + close) * 0.25);
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions are passed to the chart and swallowed, so the move counts as
                // unhandled.
                Chart?.ReportException(ex);
                return false;
            }
        }

        public override string ToString()
        {
            return ChartSelection()?.ToString() ?? Name;
        }

        public string FormatValue(double v)
        {
            // A custom formatter takes precedence; otherwise Chart.PriceDecimals is put into a
            // format string applied with invariant culture.
            if (PriceFormatter() != null)
                return PriceFormatter().Invoke(v);

            string format = string.Format(PriceAggregator.ResolveEncodedString(1481493891, null, 7), Chart.PriceDecimals);
            return v.ToString(format, CultureInfo.InvariantCulture);
        }

        public double ComputeAverageTrueRange(int period)
        {
            double result = 0.0;
            int count = Bars()?.Count ?? 0;
            int offset = 0;
            double yValue = 0.0;
            double xValue = 0.0;

            // Fewer bars than the period, or a period below 1, yields NaN.
            if (period < 1 || count < period)
                return double.NaN;

            while (true)
            {
                // The sum is always divided by period, even when some bars added nothing.
                if (offset >= period)
                    return result / period;

                var item = Bars()[count - 1 - offset];
                if (item is BarInterface bar)
                {
                    SeriesStatistics.ComputeRange(bar, ref yValue, ref xValue, 910, 985);
                    // Reads the bar before the current one; when offset reaches count - 1 (count
                    // equal to period), there is no earlier bar and none is read.
                    BarInterface previous = count - 2 - offset >= 0 ? Bars()[count - 2 - offset] as BarInterface : null;
                    if (previous != null)
                    {
                        double previousClose = previous.Close;
                        double difference = yValue - xValue;
                        double top = Math.Abs(yValue - previousClose);
                        double bottom = Math.Abs(xValue - previousClose);
                        // Each term is the largest of y - x, |y - previous close| and |x -
                        // previous close|; with y 12, x 10 and previous close 9, that is max(2, 3,
                        // 1) = 3.
                        double procentile = Math.Max(Math.Max(difference, top), bottom);
                        result = result + procentile;
                    }
                }
                offset = offset + 1;
            }
        }
    }
}
