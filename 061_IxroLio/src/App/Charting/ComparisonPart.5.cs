/*
 * Draws a hover readout over the comparison chart each time it paints. The mouse X position is
 * snapped to a strike, a vertical strip line is moved there, and crosshair rows are filled with
 * that strike and the values of up to four series at the nearest point. When the part is inactive,
 * the crosshair is cleared and the strip line is moved out of view. When the mouse is outside the
 * chart, only the strip line's pixel position is kept in currentIndex. The chosen strike is then
 * stored in latestPrice and a window message is posted to HWND.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using beeUI;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            try
            {
                if (!isActive)
                {
                    if (viewState.CrossHair != null)
                        viewState.CrossHair.Clear();
                    // Moving the offset to negative infinity puts the strip line outside any axis
                    // range, so it disappears without being removed.
                    if (upperStripLine != null)
                        upperStripLine.IntervalOffset = double.NegativeInfinity;
                    return;
                }

                // Both the control's own strategy and the view state's copy must have an option
                // chain before any lookup is made; otherwise the paint does nothing.
                if (strategy == null || strategy.MainUnderlying == null || strategy.MainUnderlying.OptionChain == null)
                    return;
                if (viewState.Strategy == null || viewState.Strategy.MainUnderlying == null || viewState.Strategy.MainUnderlying.OptionChain == null)
                    return;

                Axis axisX = chart.ChartAreas[0].AxisX;
                // Negative coordinates mean there is no mouse position to use, either from a
                // mouse-leave or from the reset in the catch block below.
                if (viewState.MouseX < 0 || viewState.MouseY < 0)
                {
                    if (upperStripLine != null)
                        currentIndex = (int)Math.Round(axisX.ValueToPixelPosition(upperStripLine.IntervalOffset));
                    return;
                }

                currentIndex = viewState.MouseX;
                double position = axisX.PixelPositionToValue(viewState.MouseX);
                // The strip line and all the rows below use this snapped strike rather than the
                // raw axis value.
                double strike = calneVo.Extensions.FindNearest(strikes, position);
                if (upperStripLine != null)
                    upperStripLine.IntervalOffset = strike;

                // Maps the strike to a point index through the given key-to-index map, using the
                // key closest to the strike; -1 means the map is null or empty.
                int PointIndex(IDictionary<double, int> indexes)
                {
                    if (indexes == null || indexes.Count <= 0)
                        return -1;
                    return indexes[calneVo.Extensions.FindNearest(indexes.Keys.ToList(), strike)];
                }

                Color VisibleColor(Color color)
                {
                    // Any color with alpha 0, including Color.Empty, would draw an unreadable
                    // label, so it falls back to neutralColor; for example, FromArgb(0,255,0,0)
                    // becomes neutral.
                    if (color.ToArgb() == Color.Empty.ToArgb() || color.A == Color.Transparent.A)
                        return neutralColor;
                    return color;
                }

                CrossHairHelper crossHair = viewState.CrossHair;
                if (crossHair != null)
                {
                    // Clearing first rebuilds the rows in a fixed order on every paint, so they
                    // don't pile up.
                    crossHair.Clear();
                    crossHair.AddOrUpdate(FormatStrings.Get(1390265255, 1, 5, 3), neutralColor, strike.ToString(CultureInfo.InvariantCulture));
                    crossHair.AddOrUpdate(ctlStockVolatility2.GetString(5, 7L, 780993137), neutralColor, ctlStockVolatility2.GetString(6, 1L, 780993138));

                    Series first = chart.Series[0];
                    Series second = chart.Series[1];
                    Series third = chart.Series[2];
                    Series fourth = chart.Series[3];

                    // Series 2 and 0 are indexed through strikeIndexes, while series 3 and 1 below
                    // use viewState.PointIndexes, since the two pairs are mapped separately.
                    if (third != null)
                    {
                        int index = PointIndex(strikeIndexes);
                        if (index >= 0)
                        {
                            double value = third.Points[index].YValues[0];
                            crossHair.AddOrUpdate(ctlStockVolatility2.GetString(8, 13L, 780993341), VisibleColor(third.Color),
                                value.ToString(FormatStrings.Get(1390265307, 16, 0, 3), CultureInfo.InvariantCulture));
                        }
                    }

                    if (first != null)
                    {
                        int index = PointIndex(strikeIndexes);
                        if (index >= 0)
                        {
                            double value = first.Points[index].YValues[0];
                            crossHair.AddOrUpdate(ctlImpliedVolatilityStandard_it.GetString(1898409399, 8, null), VisibleColor(first.Color),
                                value.ToString(FormatStrings.Get(1390265311, 26, 4, 7), CultureInfo.InvariantCulture));
                        }
                    }

                    crossHair.AddOrUpdate(ctlImpliedVolatilityStandard_it.GetString(1898409386, 8, null), neutralColor, ctlStockVolatility2.GetString(7, 7L, 780993139));

                    if (fourth != null)
                    {
                        int index = PointIndex(viewState.PointIndexes);
                        if (index >= 0)
                        {
                            double value = fourth.Points[index].YValues[0];
                            crossHair.AddOrUpdate(FormatStrings.Get(1390265277, 9, 6, 14), VisibleColor(fourth.Color),
                                value.ToString(FormatStrings.Get(1390265311, 4, 4, 4), CultureInfo.InvariantCulture));
                        }
                    }

                    if (second != null)
                    {
                        int index = PointIndex(viewState.PointIndexes);
                        if (index >= 0)
                        {
                            double value = second.Points[index].YValues[0];
                            crossHair.AddOrUpdate(ctlHistoryProbabilityVolatilityCone.GetString(typeof(ColumnHelper), 240739239, null, 0), VisibleColor(second.Color),
                                value.ToString(FormatStrings.Get(1390265299, 14, 8, 3), CultureInfo.InvariantCulture));
                        }
                    }
                }

                latestPrice.Value = strike;
                // Message 1028 is posted rather than sent, so the receiver handles it after this
                // paint returns.
                UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                // Resetting the mouse sends the next paint down the early-return branch instead of
                // repeating the lookup that failed.
                viewState.MouseX = -1;
                viewState.MouseY = -1;
            }
        }
    }
}
