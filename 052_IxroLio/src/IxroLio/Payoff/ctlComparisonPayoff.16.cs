/*
 * Handles mouse events on the payoff comparison chart in two modes. While panning, it shifts the
 * visible X range by the mouse's horizontal travel since the pan began and clamps it to the axis
 * limits. Otherwise it converts the mouse X pixel to an axis value inside the inner plot area,
 * passes it to the info bar, and fills the crosshair with each series' Y value at the matching
 * point index. State is shared through _context and through fields holding the view bounds and the
 * pan start. Any exception is logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using beeUI;
using SymbolManagerConnector;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
    {
        private void chart_MouseEvent(object sender, MouseEventArgs e)
        {
            try
            {
                // Starts from the stored view bounds, which TryGetVisibleRange may replace; the
                // handler stops when no visible range is available.
                double left = _viewMinimum;
                double right = _viewMaximum;
                if (!TryGetVisibleRange(ref left, ref right))
                    return;

                double delta = right - left;
                Chart chart = _context.Chart;

                if (_context.IsPanning)
                {
                    if (double.IsNaN(_panStartMinimum) || double.IsNaN(_panStartMaximum))
                        return;
                    // A pan start bound below double.Epsilon, meaning zero or negative, ends the
                    // pan step.
                    if (_panStartMinimum < double.Epsilon || _panStartMaximum < double.Epsilon)
                        return;

                    delta = _panStartMaximum - _panStartMinimum;
                    if (delta < double.Epsilon)
                        return;

                    // Dragging right moves the view to lower values. For example, a start width of
                    // 100, a 500 px client width and a 50 px drag give 0.1, so left becomes the
                    // start minimum minus 10.
                    double distance = e.X - _panStartX;
                    double percentualDistance = distance / chart.ClientSize.Width;

                    left = _panStartMinimum - percentualDistance * delta;
                    // Left is kept positive first and then held at _minimumLimit or above.
                    if (left < 1e-10)
                        left = 1e-10;
                    if (left < _minimumLimit)
                        left = _minimumLimit;

                    // Right is set from left so the pan keeps its width, though clamping to
                    // _maximumLimit can narrow it.
                    right = left + delta;
                    if (right > _maximumLimit)
                        right = _maximumLimit;

                    if (!double.IsNaN(left) && !double.IsNaN(right))
                    {
                        // Swapping guards against the limits producing a reversed range, and a
                        // zero-width range is dropped rather than applied to the axis.
                        if (left > right)
                        {
                            double tmp = left;
                            left = right;
                            right = tmp;
                        }
                        if (Math.Abs(left - right) < double.Epsilon)
                            return;
                    }

                    _viewMinimum = left;
                    _viewMaximum = right;
                    chart.ChartAreas[0].AxisX.Minimum = left;
                    chart.ChartAreas[0].AxisX.Maximum = right;
                    // Sets the RangeChanged signal after the new bounds are stored and applied to
                    // the axis.
                    _context.RangeChanged.Set();
                    return;
                }

                double value = double.NaN;
                ChartArea area = chart.ChartAreas[0];
                // ChartArea positions are percentages: the area is relative to the chart and the
                // inner plot is relative to the area. For example, with a chart 1000 px wide, area
                // X 5 and width 90, the offset is 50 and the width 900; inner X 10 and width 80
                // then give a plot offset of 90 and a plot width of 720.
                double areaOffset = area.Position.X * chart.Size.Width / 100d;
                double areaWidth = area.Position.Width * chart.Size.Width / 100d;
                double plotOffset = area.InnerPlotPosition.X * areaWidth / 100d;
                double plotWidth = area.InnerPlotPosition.Width * areaWidth / 100d;
                double offsetPlot = e.X - areaOffset - plotOffset;

                // The negated comparisons also reject NaN, so only pixels inside the plot pass.
                if (!(offsetPlot >= 0d))
                    return;
                if (!(offsetPlot < plotWidth))
                    return;

                // Linear mapping. For example, offsetPlot 360 of a 720 px plot with a range of 0
                // to 200 gives a value of 100.
                value = offsetPlot * delta / plotWidth + left;
                if (value < left || value > right)
                    return;

                _context.MouseX.Set(e.X);
                _context.MouseY.Set(e.Y);

                if (HasInfoBar)
                {
                    _crossValue.Set(value);
                    _context.InfoBarUpdate.Set();
                }

                if (!HasCrosshair)
                    return;

                // The series are read as 250 samples spread over the visible range. For example, a
                // range of 0 to 200 gives a step of 0.8, so a value of 100 maps to index 125, and
                // a value equal to right rounds to 250 and is rejected.
                double singlePixelValue = (right - left) / 250d;
                int index = (int)Math.Round((value - left) / singlePixelValue, 0);
                if (index < 0 || index >= 250)
                    return;

                CrossHairHelper crossHair = _context.CrossHair;
                crossHair.Clear();
                // int.MinValue means the digit count is not chosen yet. The order of precedence is
                // the exchange currency, then the symbol's currency, then the security's digits,
                // then 2.
                int digits = int.MinValue;

                if (strategy != null)
                {
                    if (strategy.MonetaryExchange != null && strategy.MonetaryExchange.Mode != StrategyMonetaryExchangeMode.None)
                    {
                        CurrencyDescription exchangeCurrency = Connection.currencies
                            .Select(kv => kv.Value)
                            .Where(IsExchangeCurrency)
                            .FirstOrDefault();
                        if (exchangeCurrency != null)
                            digits = exchangeCurrency.Digits;
                    }

                    if (strategy.Security != null)
                    {
                        if (digits == int.MinValue && strategy.Security.Symbol != null)
                        {
                            CurrencyDescription currency;
                            if (!Connection.currencies.TryGetValue(strategy.Security.Symbol.CurrencyID, out currency))
                                currency = null;
                            if (currency != null)
                                digits = currency.Digits;
                        }

                        if (digits == int.MinValue)
                            digits = strategy.Security.Digits;

                        // The Price row always uses the security's own digits, not the resolved
                        // count.
                        crossHair.AddOrUpdate("Price", strategy.ChartTemplate.Color, value, strategy.Security.Digits);
                        crossHair.AddOrUpdate("Values", Color.White, string.Empty);
                    }
                }

                if (digits == int.MinValue)
                    digits = 2;

                if (_payoffSeries.Points.Count > index)
                    crossHair.AddOrUpdate(_payoffSeries.Name, _payoffSeries.Color, _payoffSeries.Points[index].YValues[0], digits);

                Series comparisonSeries = null;
                // CurrentStrategyIndex picks which comparison series to show; an index above 3
                // leaves none.
                if (_context.Strategies != null && CurrentStrategyIndex < _context.Strategies.Count)
                {
                    switch (CurrentStrategyIndex)
                    {
                        case 0:
                            comparisonSeries = _firstStrategySeries;
                            break;
                        case 1:
                            comparisonSeries = _secondStrategySeries;
                            break;
                        case 2:
                            comparisonSeries = _context.ThirdStrategySeries;
                            break;
                        case 3:
                            comparisonSeries = _context.FourthStrategySeries;
                            break;
                    }

                    if (comparisonSeries != null && comparisonSeries.Points.Count > index)
                        crossHair.AddOrUpdate(comparisonSeries.Name, comparisonSeries.Color, comparisonSeries.Points[index].YValues[0], digits);

                    if (_atNowSeries != null && AtNowVisible && _atNowSeries.Points.Count > index)
                        crossHair.AddOrUpdate("Now", _atNowSeries.Color, _atNowSeries.Points[index].YValues[0], digits);
                }

                // Adds an empty row as a separator before the remaining series.
                crossHair.AddOrUpdate(string.Empty, Color.White, string.Empty);

                List<Series> securitySeries = new List<Series>();
                foreach (Series series in chart.Series)
                {
                    // Skips series already listed or used as base or reference lines.
                    if (series == comparisonSeries || series == _payoffSeries || series == _atNowSeries
                        || series == _context.BaseSeries || series == _referenceSeries)
                        continue;
                    if (series.Points.Count < 1)
                        continue;

                    // Series tagged with a Security are held back and listed afterwards under a
                    // Securities heading.
                    if (series.Tag is Security)
                    {
                        securitySeries.Add(series);
                        continue;
                    }

                    string name = series.Name;
                    if (string.IsNullOrEmpty(name))
                        continue;

                    if (series.Points.Count > index)
                        crossHair.AddOrUpdate(name, series.BorderColor, series.Points[index].YValues[0], digits);
                }

                if (securitySeries.Count > 0)
                {
                    crossHair.AddOrUpdate("Securities", Color.White, string.Empty);
                    foreach (Series series in securitySeries)
                    {
                        if (series != null && series.Points.Count > index)
                            crossHair.AddOrUpdate(series.Name, series.BorderColor, series.Points[index].YValues[0], digits);
                    }
                }

                // Forces a redraw so the crosshair values appear at once.
                chart.Update();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
