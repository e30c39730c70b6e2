/*
 * Maps between horizontal pixel positions, bar timestamps and period indexes, and finds the series
 * and panels a crosshair refers to. For the standard price style, pixel positions come from
 * spreading the visible bars evenly across the plot width, counted from FirstVisibleIndex. Other
 * price styles read a prepared priceLevels table instead. The crosshair position is static and
 * shared by every control in Instances, so setting it redraws them all, and RefreshCrossHairs
 * checks the cursor against every control on screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl
      : D2DControl
    {
        /// <summary>
        /// Converts the pixel value to a time, then walks Timestamps in order while remembering the
        /// previous stamp. It returns the first index where the current and previous stamps pass
        /// both date checks. It returns -1 when there are no timestamps or no index matches.
        /// </summary>
        internal int BarIndexFromXPixel(double a)
        {
            List<DateTime> c = Timestamps;
            if (c == null || c.Count < 1)
            {
                return -1;
            }

            DateTime e = DateTimeConversions.ToDateTime(a);
            // The previous stamp starts at DateTime.MinValue, so the first bar is compared against
            // the earliest possible date.
            DateTime f = DateTime.MinValue;
            for (int g = 0; g < c.Count; g++)
            {
                DateTime m = c[g];
                if (VolumeByPriceParameters.BarColoringEnumExtensions.IsAfter(m, e, 189, 181)
                    && OnItemMouseEventArgs.CompareDates(f, e, 530, '\u021D'))
                {
                    return g;
                }

                f = m;
            }

            return -1;
        }

        /// <summary>
        /// FirstVisibleIndex is added to the rounded axis value and then removed again for
        /// non-standard styles, so only the standard style yields an absolute index.
        /// </summary>
        internal int PeriodAtPixel(float a)
        {
            int c = (int)OhlcSeriesPainter.RoundValue(XValueFromPixel(a), '\u0198', 463) + FirstVisibleIndex;
            if (!PriceStyleEnumExtensions.IsStandard(priceStyle))
            {
                c -= FirstVisibleIndex;
            }

            return c;
        }

        /// <summary>
        /// A negative period gives 0 unless offscreen is set.
        /// </summary>
        public double XPixelFromPeriod(int period, bool offscreen = false)
        {
            if (ActiveIndicator == null)
            {
                return 0;
            }

            double a = 0;
            if (period < 0 && !offscreen)
            {
                return a;
            }

            if (!PriceStyleEnumExtensions.IsStandard(priceStyle))
            {
                double g;
                // A period missing from priceLevels gives negative infinity, which places it off
                // the left edge.
                if (!priceLevels.TryGetValue(period, out g))
                {
                    g = double.NegativeInfinity;
                }

                return g;
            }

            period -= FirstVisibleIndex;
            // Bar spacing is the usable width divided by the visible bar count. For example, a
            // plotWidth of 800, rightPadding of 40 and CandleWidth of 10 leave 750; with 50
            // visible bars that gives 15 pixels, so FirstVisibleIndex + 4 maps to 60.
            double c = plotWidth - rightPadding - CandleWidth;
            int f = GetVisibleCount2();
            // This guard keeps the division from running with a zero or negative bar count.
            if (f <= 0)
            {
                return 0;
            }

            double e = c / f;
            a = period * e;
            return a;
        }

        internal double SnapPixelToBarX(double a)
        {
            int c = BarIndexFromXPixel(a);
            if (c < 0)
            {
                // NaN marks a pixel with no matching bar, unlike the 0 that XPixelFromPeriod can
                // return.
                return double.NaN;
            }

            return XPixelFromPeriod(c, false);
        }

        private AverageTrueRangeIndicator GetFirstSeries()
        {
            if (ColoredAreas.Count < 1)
            {
                return null;
            }

            return ColoredAreas.OrderBy(ComparerCache.Instance.SeriesIndexOf).FirstOrDefault().Value;
        }

        /// <summary>
        /// With a HistoricalSeriesID, the lookup tries the key, then stroke-style equality, then
        /// the first entry, so it yields null only when ColoredAreas is empty. Without an ID, it
        /// searches crosshair-visible entries of seriesList by the lowered group text.
        /// </summary>
        private ChartIndicator2 FindSeries(AreaSeriesIdentifier a)
        {
            if (a == null)
            {
                return null;
            }

            ChartIndicator2 c = null;
            if (a.HistoricalSeriesID.HasValue)
            {
                AverageTrueRangeIndicator f;
                if (!ColoredAreas.TryGetValue(a.HistoricalSeriesID.Value, out f))
                {
                    f = null;
                }

                if (f == null)
                {
                    foreach (var o in ColoredAreas)
                    {
                        if (AreaDrawingModeExtensions.AreGuidsEqual(o.Value.GetStrokeStyle(), a.HistoricalSeriesID.Value, 676, 648))
                        {
                            f = o.Value;
                            break;
                        }
                    }
                }

                if (f == null && ColoredAreas.Count > 0)
                {
                    f = ColoredAreas.FirstOrDefault().Value;
                }

                c = f;
                return c;
            }

            foreach (var v in seriesList)
            {
                if (v != null && v.IsCrosshairVisible)
                {
                    // A failed TryGetValue resets c to null, so a miss on the last entry returns
                    // null.
                    if (v.Indicators2.TryGetValue(AreaSeriesRenderer.ToLowerText(a.IndicatorGroup, 408, '\u0183'), out c))
                    {
                        break;
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// The values are static, so every control in Instances is updated, skipping null entries.
        /// </summary>
        private static void SetCrosshair(double a, double c, int e)
        {
            CrosshairJDate = a;
            CrosshairValue = c;
            CrosshairPanelIndex = e;

            foreach (StockChartControl w in Instances)
            {
                w?.Update();
            }
        }

        internal static bool RefreshCrossHairs()
        {
            if (!HasCrossHairs)
            {
                return false;
            }

            // This is true when the cursor lies inside the screen rectangle of any control.
            bool a = false;
            foreach (StockChartControl k in Instances)
            {
                if (k == null)
                {
                    continue;
                }

                Point n = OnPanelAddedRemovedEventArgs.ToScreenPoint<Control>(k, OrderLine.GetLocation<Control>(k, 328, 287), 639, 589);
                Rectangle @by = new Rectangle(n, ChartSeriesState.GetControlSize<Control>(k, 672, 764));
                a |= AverageTrueRangeIndicator.DisplayItemState.RectangleContains(ref @by, OnSeriesMovedEventArgs.GetCursorLocation('\u0395', 952), 792, '\u0316');
            }

            if (a)
            {
                ulong m = ThreeLineBreakParameters.MixState(ref lastFrameTicks, 19, 105);
                ulong b = DateTimeConversions.ToUnixMilliseconds(SpeedLinesTool.GetTimestamp(526, '\u0224'));
                // This returns true only when the stored value is positive and more than 750
                // milliseconds behind the current time.
                if (m > 0 && (b - m) > 750)
                {
                    return true;
                }

                // Only the first non-null control receives the title.
                foreach (StockChartControl k in Instances)
                {
                    if (k != null)
                    {
                        k.NotifyTitleChanged(OnChangeTimeframeArgs.GetCachedString(0, null, null, 2146730177));
                        break;
                    }
                }

                return false;
            }

            foreach (StockChartControl k in Instances)
            {
                if (k != null)
                {
                    k.NotifyTitleChanged(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(PriceStyleEnum), 7, 1772198608));
                    break;
                }
            }

            return false;
        }

        /// <summary>
        /// This returns the first crosshair-visible store whose ActiveIndex equals the panel
        /// number, or null.
        /// </summary>
        private ChartObjectStore FindPanel(int a)
        {
            foreach (var o in seriesList)
            {
                if (o != null && o.IsCrosshairVisible && o.ActiveIndex == a)
                {
                    return o;
                }
            }

            return null;
        }
    }
}
