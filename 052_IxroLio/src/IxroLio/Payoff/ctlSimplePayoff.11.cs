/*
 * Fills chart series with payoff points that fall inside a price window, returning the highest y,
 * and paints profit markers and a crosshair over the chart's inner plot area. FindMax reads keyed
 * price/value pairs, while UpdatePoints spreads an array evenly across a price range. The paint
 * handler turns the first chart area's percentage layout into pixels before drawing.
 * PlotVolatility sets the stored mouse position to -1, which makes the paint handler skip the
 * crosshair until new coordinates are set.
 */
using zalneBex;
using galdaLio;
using IxroLio.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    /// <summary>
    /// Visual component used to display the payoff.
    /// </summary>
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        #region Methods

        /// <summary>
        /// Adds every pair whose key lies in [minPrice, maxPrice] to the series and returns the
        /// largest value. Returns NaN when the series or dictionary is null or empty, or when no
        /// key falls in the range. Example: {1:5, 2:9, 3:4} with range 1.5–3 adds (2,9) and (3,4)
        /// and returns 9.
        /// </summary>
        private static double FindMax(Series series, ConcurrentDictionary<double, double> values, double minPrice, double maxPrice) 
        {
            if (series == null)
            {
                return double.NaN;
            }
            if (values == null)
            {
                return double.NaN;
            }
            if (values.Count <= 0)
            {
                return double.NaN;
            }

            // Sorting by key makes the points go into the series in ascending x order.
            var operation = from pair in values
                            where pair.Key >= minPrice && pair.Key <= maxPrice
                            orderby pair.Key
                            select pair;

            double result = double.NaN;

            foreach (KeyValuePair<double, double> item in operation)
            {
                series.Points.AddXY(item.Key, item.Value);
                // The NaN test lets the first value seed the maximum, because any comparison
                // against NaN is false.
                if (double.IsNaN(result) || item.Value > result)
                {
                    result = item.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Treats the values as evenly spaced samples that start at minPrice. Only samples whose
        /// price lies in [visibleMin, visibleMax] are plotted and counted toward the returned
        /// maximum. Returns NaN for a null or empty array, non-finite bounds, maxPrice below
        /// minPrice, or when no sample is visible.
        /// </summary>
        private static double UpdatePoints(Series series, double[] values, double minPrice, double maxPrice, double visibleMin, double visibleMax) 
        {
            if (series == null)
            {
                return double.NaN;
            }
            if (values == null)
            {
                return double.NaN;
            }
            if (values.Length < 1)
            {
                return double.NaN;
            }
            if (double.IsNaN(minPrice) || double.IsNaN(maxPrice) || double.IsInfinity(minPrice) || double.IsInfinity(maxPrice))
            {
                return double.NaN;
            }
            if (maxPrice < minPrice)
            {
                return double.NaN;
            }

            // The step divides by Length, so the last sample sits one step below maxPrice.
            // Example: range 100–110 with 5 values gives step 2 and prices 100, 102, 104, 106,
            // 108.
            var DiffStep = (maxPrice - minPrice) / values.Length;
            var DiffPrice = minPrice;
            double result = double.NaN;
            for (int n = 0; n < values.Length; n++)
            {
                if (DiffPrice >= visibleMin && DiffPrice <= visibleMax)
                {
                    double y = values[n];
                    if (double.IsNaN(result) || y > result)
                    {
                        result = y;
                    }

                    series.Points.AddXY(DiffPrice, y);
                }

                DiffPrice += DiffStep;
            }
            return result;
        }

        /// <summary>
        /// Paints the net profit markers and the crosshair over the chart.
        /// </summary>
        /// <param name="sender">Caller object.</param>
        /// <param name="e">Arguments.</param>
        private void PlotChangePaint(object sender, PaintEventArgs e)
        { 
            // Any exception is logged and swallowed, so a painting error is not thrown out of the
            // paint event.
            try
            {
                if (base.DesignMode)
                {
                    return;
                }

                if (_portDrawn)
                {
                    return;
                }

                // Chart area positions are percentages of the chart size, and inner plot positions
                // are percentages of the chart area. Example: a chart 800 px wide and an area
                // width of 90 gives 720 px; an inner X of 10 then gives 72 px.
                var ca = bc.Chart.ChartAreas[0];
                float width = ca.Position.Width * bc.Chart.Size.Width / 100f;
                float top = ca.Position.Y * bc.Chart.Size.Height / 100f;
                float height = ca.Position.Height * bc.Chart.Size.Height / 100f;
                float plotX = ca.InnerPlotPosition.X * width / 100f;
                float plotWidth = ca.InnerPlotPosition.Width * width / 100f;
                float plotY = ca.InnerPlotPosition.Y * height / 100f;
                float plotHeight = ca.InnerPlotPosition.Height * height / 100f;

                Rectangle rect = new Rectangle((int)plotX, (int)plotY, (int)plotWidth, (int)plotHeight);

                StrategyContext strategy = bc.ChartInfo;

                var position = _crosshair.GetCurrentProfitPosition();
                // The current-profit marker is drawn only when the marker, a crosshair position
                // and a color are all present. Its format includes the main underlying's price
                // digit count when one is available.
                if (_netProfitMarkerCurrent != null && _crosshair != null && position != null && bc.UnderlyingColor != null)
                {
                    if (strategy != null && strategy.UserDefinedMainUnderlying != null)
                    {
                        _netProfitMarkerCurrent.Format = string.Concat("SL - BE: ", strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString());
                    }

                    _netProfitMarkerCurrent.BackgroundColor = bc.UnderlyingColor.Color;
                    _netProfitMarkerCurrent.Paint(e.Graphics, this.Font, rect, position.Item1, top);
                }

                var position2 = _crosshair.GetBreakEvenPosition();
                // The same rules apply to the break-even marker, which uses its own color.
                if (_netProfitMarkerBreakEven != null && _crosshair != null && position2 != null && bc.UpperChartingDeltaColor != null)
                {
                    if (strategy != null && strategy.UserDefinedMainUnderlying != null)
                    {
                        _netProfitMarkerBreakEven.Format = "SL - BE: " + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
                    }

                    _netProfitMarkerBreakEven.BackgroundColor = bc.UpperChartingDeltaColor.Color;
                    _netProfitMarkerBreakEven.Paint(e.Graphics, this.Font, rect, position2.Item1, top);
                }

                if (HasCrosshair)
                {
                    // ensure both lines are visible inside the graph area
                    if (MouseX() < 0 || MouseY() < 0)
                    {
                        // A negative coordinate is the value PlotVolatility stores to mean there
                        // is no mouse position, so no crosshair is drawn.
                        return;
                    }

                    bc.Crosshair.Paint(e.Graphics, e.ClipRectangle, this.Font, this.ForeColor, MouseX(), MouseY(), rect);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Resets the mouse position and hides the current price line.
        /// </summary>
        private void PlotVolatility()
        {
            // Setting both coordinates to -1 makes the paint handler skip the crosshair.
            SetMouseX(-1);
            SetMouseY(-1);

            var ca = bc.Chart.ChartAreas[0];

            // Axis values are rounded only when the X cursor is not on the primary axis.
            if (ca.CursorX.AxisType != AxisType.Primary)
            {
                ca.AxisX.RoundAxisValues();
            }

            if (ca.AxisX.Minimum == double.NaN)
            {
                return;
            }

            _currentPrice.IntervalOffset = double.NegativeInfinity;
        }

        #endregion Methods
    }
}
