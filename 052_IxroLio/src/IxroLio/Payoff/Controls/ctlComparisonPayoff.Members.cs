// The members ctlComparisonPayoff's pieces call and no file holds (or, where said, that stand only in a left-out
// file). The proxy wrappers do what their name and arguments say (the trailing char/int arguments are obfuscation); where a
// call's meaning can't be worked out, the member does the least its callers need and says so.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff
    {
        private int CountDecimalDigits(double value) { return value.GetDecimalDigits(); }

        private static float GetHeight(ref SizeF size, int a, char b) { return size.Height; }

        // Message 1026 comes once BuildComparisonPayoffChart has filled the calculator's caches on the worker; the chart is
        // redrawn from them on the control's thread (INT_FullRedraw plots those caches).
        private void RefreshPayoffChart() { INT_FullRedraw(); }

        // The payoff chart's mouse-move handler (the designer hooks it), as the left-out other version (Payoff/ctlComparisonPayoff.cs)
        // has it, on this version's holders: while a left drag is active it pans the price window (lastPrice to
        // exposure.CursorValue, from the window OnChartMouseDown kept in lastCursorY/endPrice); otherwise it turns the cursor X
        // into a price, keeps the cursor position for the crosshair paint (LastUpdateTicks/LastRenderTicks, which .11 paints and
        // ResetStripOffset clears), hands the price to the info bar and fills the crosshair panel with each curve's value there.
        private void OnChartMouseMove2(object sender, MouseEventArgs e)
        {
            try
            {
                var minimum = lastPrice;
                var maximum = exposure.CursorValue;
                if (!IsWithinBounds(ref minimum, ref maximum))
                    return;
                var range = maximum - minimum;

                if (exposure.IsDragging)
                {
                    if (double.IsNaN(lastCursorY) || double.IsNaN(endPrice) || lastCursorY < double.Epsilon || endPrice < double.Epsilon)
                        return;
                    range = endPrice - lastCursorY;
                    if (range < double.Epsilon)
                        return;
                    double ratio = (e.X - dragIndex) / (double)payoffChart.ClientSize.Width;
                    minimum = lastCursorY - ratio * range;
                    if (minimum < 1e-10)
                        minimum = 1e-10;
                    maximum = minimum + range;
                    if (anchorValue > 0d && maximum > anchorValue)
                        maximum = anchorValue;
                    if (minimum > maximum)
                    {
                        var swap = minimum;
                        minimum = maximum;
                        maximum = swap;
                    }
                    if (Math.Abs(minimum - maximum) < double.Epsilon)
                        return;
                    lastPrice = minimum;
                    exposure.CursorValue = maximum;
                    payoffChart.ChartAreas[0].AxisX.Minimum = minimum;
                    payoffChart.ChartAreas[0].AxisX.Maximum = maximum;
                    redrawSignal?.Set();
                    return;
                }

                var price = double.NaN;
                var area = payoffChart.ChartAreas[0];
                var size = payoffChart.ClientSize;
                var areaLeft = area.Position.X * size.Width / 100d;
                var areaWidth = area.Position.Width * size.Width / 100d;
                var plotLeft = area.InnerPlotPosition.X * areaWidth / 100d;
                var plotWidth = area.InnerPlotPosition.Width * areaWidth / 100d;
                var offset = e.X - areaLeft - plotLeft;
                if (offset >= 0d && offset < plotWidth)
                {
                    price = offset * range / plotWidth + minimum;
                    if (price < minimum || price > maximum)
                        return;
                    exposure.LastUpdateTicks.Value = e.X;
                    exposure.LastRenderTicks.Value = e.Y;
                }

                if (HasInfoBar)
                {
                    calculator.Strike = price;
                    dataReadyEvent?.Set();
                }
                if (!HasCrosshair)
                    return;

                // The curves are sampled at 250 evenly spaced points across the window.
                var index = (int)Math.Round((price - minimum) / (range / 250d), 0);
                if (index < 0 || index >= 250)
                    return;

                crossHairHelper.Clear();
                var digits = strategy?.UserDefinedMainUnderlying != null ? strategy.UserDefinedMainUnderlying.PriceDecimalDigits : 2;
                if (primarySeries.Points.Count > index)
                    crossHairHelper.AddOrUpdate(primarySeries.Name, primarySeries.Color, primarySeries.Points[index].YValues[0], digits);

                Series selected = null;
                switch (CurrentStrategyIndex)
                {
                    case 0: selected = secondarySeries; break;
                    case 1: selected = exposure.NetSeries; break;
                    case 2: selected = exposure.AggregateSeries; break;
                    case 3: selected = exposure.GammaSeries; break;
                }
                if (selected != null && selected.Points.Count > index)
                    crossHairHelper.AddOrUpdate(selected.Name, selected.Color, selected.Points[index].YValues[0], digits);

                // The other named curves follow; the security curves (tagged with their Security) come last.
                var securitySeries = new System.Collections.Generic.List<Series>();
                foreach (var series in payoffChart.Series)
                {
                    if (series == selected || series == primarySeries || series == MarkerSeries || series.Points.Count <= index)
                        continue;
                    if (series.Tag is Security)
                        securitySeries.Add(series);
                    else if (!string.IsNullOrEmpty(series.Name))
                        crossHairHelper.AddOrUpdate(series.Name, series.BorderColor, series.Points[index].YValues[0], digits);
                }
                foreach (var series in securitySeries)
                    crossHairHelper.AddOrUpdate(series.Name, series.BorderColor, series.Points[index].YValues[0], digits);

                payoffChart.Update();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
    }

    public partial class ctlSimplePayoff
    {
        internal static int GetColorLuminance(Color color, int a, int b) { return Resources.ctlSimplePayoff.GetColorLuminance(color, a, b); }

        internal static string GetSecurityName(Security security, int a, char b) { return security.Name; }

        // The value shown under the chart for the selected strategy at the last price: no file says which value it is.
        internal static double ComputeStrategyValue(StrategyContext strategy, double price) { return double.NaN; }
    }

    public partial class ctlXHistoryRiskReward
    {
        internal static double ComputePayoffAt(StrategyContext strategy, double price, DateTime analysisDate, double referencePrice, bool showDividends, bool withRealized, TradeSelection selection, bool withInitialExposure, bool applyCurrencyConversion, int a, int b)
        {
            return strategy.GetPayoffAt(price, analysisDate, referencePrice, showDividends, withRealized, selection, withInitialExposure, applyCurrencyConversion);
        }
    }

    internal static class StrategyMoneynessModeExtensions
    {
        // The two modes whose prices come from the put/call parity calculator (Underlying picks GetPutCallParityValue and
        // GetTheoreticalDividendsPrice for them, GetMoneynessPriceNoCalculator for the others).
        internal static bool IsParityCalculatorUsed(this StrategyMoneynessMode mode)
        {
            return mode == StrategyMoneynessMode.PUT_CALL_PARITY || mode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS;
        }
    }
}

namespace IxroLio.Payoff.Forms
{
    public partial class ctlPayoffTemplateGammaExposure
    {
        internal sealed partial class ChartControls
        {
            // The label style ctlComparisonPayoff's drawing gives the payoff format (besides the X axis's); set by no file,
            // and the drawing skips it while it is null.
            internal LabelStyle AxisLabelStyle;
        }
    }

    public partial class frmComparisonPayoffSettings
    {
        // The print page's text brush; its colour stands in no file: black, the page's ink.
        internal static Brush ResolveBrush(char a, int b) { return Brushes.Black; }

        // Which layout the settings index gives the controls panel is not pinned by its one caller: no effect.
        internal static void ApplyControlLayout(Control panel, int settingIndex, int a, char b) { }
    }

    public partial class ctlPortfolioHistoryDataColors
    {
        // A coordinate of the rectangle chosen by (key1 XOR key2) - 3, pinned by ctlComparisonPayoff.DrawPrintPage: 0 the
        // left edge (the horizontal centring), 1 the top (the line's y). Any other selector gives 0.
        internal static int GetRectangleCoordinate(ref Rectangle rectangle, char key1, char key2)
        {
            switch ((key1 ^ key2) - 3)
            {
                case 0:
                    return rectangle.X;
                case 1:
                    return rectangle.Y;
                default:
                    return 0;
            }
        }
    }
}
