// Written (Q25): the members ctlComparisonPayoff's pieces call and no file holds (or, where said, that stand only in a left-out
// file). The proxy wrappers do what their name and arguments say (the trailing char/int arguments are obfuscation); where a
// call's meaning can't be worked out, the member does the least its callers need and says so.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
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

        // The payoff chart's mouse-move handler (the designer hooks it). Its body stands only in the left-out other version
        // (Payoff/ctlComparisonPayoff.cs), which reads holder members this version lacks: no effect until it comes in.
        private void OnChartMouseMove2(object sender, MouseEventArgs e) { }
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
