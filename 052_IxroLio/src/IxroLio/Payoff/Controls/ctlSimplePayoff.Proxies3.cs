// Written: proxy wrappers the ctlSimplePayoff cluster calls and no file holds; each does what its name and
// arguments say, the trailing char/int arguments are obfuscation. Key-switched colour proxies whose keys no call site
// pins return Color.Empty.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using PrinoTec.EasyScript;

namespace Support
{
    internal sealed partial class ColorSettingsControl
    {
        internal static void BindVariableReference(Variable source, int back, Variable result, int a, char b) { TechnicalAnalysis.Ref(source, back, result); }
    }

    internal sealed partial class ColorSettingsPanel
    {
        internal static void ApplyItemState<T0>(T0 item, bool visible, int a, int b) where T0 : ToolStripItem { item.Visible = visible; }

        internal static Color GetPointColor<T0>(T0 point, int a, char b) where T0 : DataPointCustomProperties { return point.Color; }

        internal static TaSdkField GetSdkFieldDifference(TaSdkField field, double value, int startIndex, int a, int b) { return TechnicalAnalysis.Difference(field, value, startIndex); }

        // Key-switched on a ^ b like the first commit's PayoffColorSettingsPanel.ApplyChartColors. Pinned by the pickers
        // whose colour that ApplyChartColors saves: 18 PayoffSettingsControl.btnRowOneColor (saved to AtExpirySeriesColor),
        // 9 ctlPayoffTemplateOpenInterest.cpbColor1 (saved to OpenInterestCallColor). Other keys: Color.Empty.
        internal static Color GetTemplateColor<T0>(T0 template, int a, int b) where T0 : PayoffChartTemplate
        {
            switch (a ^ b)
            {
                case 18:
                    return template.AtExpirySeriesColor;
                case 9:
                    return template.OpenInterestCallColor;
            }
            return Color.Empty;
        }
    }

    internal sealed partial class PayoffSettingsControl
    {
        internal static void SetAllVariableValues(Variable variable, double value, char a, int b)
        {
            for (int i = 0; i < variable.Field.Length; i++) variable.Field[i] = value;
        }
    }

}

namespace IxroLio.Payoff.Forms
{
    public partial class ctlPortfolioHistoryDataColors
    {
        // Key-switched on a ^ b (see ColorSettingsPanel.GetTemplateColor). Pinned by the pickers whose colour
        // PayoffColorSettingsPanel.ApplyChartColors saves: 103 frmComparisonPayoffSettings' first picker (BackgroundColorTop),
        // 99 PayoffSettingsControl.ColorButtonFirst (AtNowSeriesColor). Other keys: Color.Empty.
        internal static Color GetTemplateColor<T0>(T0 template, int a, char b) where T0 : PayoffChartTemplate
        {
            switch (a ^ b)
            {
                case 103:
                    return template.BackgroundColorTop;
                case 99:
                    return template.AtNowSeriesColor;
            }
            return Color.Empty;
        }

        // Key-switched on a ^ b. 118 and 119 give the control the focus (Control.Focus): the chart takes it when the mouse
        // enters and the last focused control gets it back when it leaves (ctlXHistoryRiskReward.StripLines), the host control on a
        // reset or load, as the twin ctlComparisonPayoff.MouseHandlers does with payoffChart.Focus() and activeControl.Focus().
        // 120, the worker's skip test (ctlSimplePayoff's ProcessPendingEntries), is not pinned: false, no panel skipped.
        internal static bool IsControlUsable<T0>(T0 control, char a, int b) where T0 : Control
        {
            int key = a ^ b;
            if (key == 118 || key == 119)
                return control.Focus();
            return false;
        }

        internal static bool ValidatePrice(double price, char a, int b) { return price > double.Epsilon && !double.IsInfinity(price); }
    }

    public partial class frmComparisonPayoffSettings
    {
        internal static bool IsParityCalculatorUsed(StrategyMoneynessMode mode, int a, int b) { return mode == StrategyMoneynessMode.PUT_CALL_PARITY; }

        internal static StrategyMoneynessMode GetMoneynessMode(StrategySettings settings, int a, int b) { return settings.MoneynessMode; }

        internal static StrategySettings GetStrategySettings(StrategyContext strategy, char a, int b) { return strategy.Settings; }
    }

    public partial class frmPayoffTemplateSettings
    {
        internal static Color CreateColor(int alpha, int red, int green, int blue, int a, int b) { return Color.FromArgb(alpha, red, green, blue); }

        internal static TaSdkField GetLowestValue(TaSdkField field, int periods, int a, int b) { return TechnicalAnalysis.Lowest(field, periods); }
    }
}

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlSimplePayoff
    {
        internal static TaSdkField DivideFields(TaSdkField dividend, TaSdkField divisor, int startIndex, int a, int b) { return TechnicalAnalysis.Divide(dividend, divisor, startIndex); }

        // Key-switched on a ^ b (see ColorSettingsPanel.GetTemplateColor). Pinned: 39 PayoffSettingsControl.ColorButtonSecond,
        // which PayoffColorSettingsPanel.ApplyChartColors saves to PaperTradingAtExpirySeriesColor. Other keys: Color.Empty.
        internal static Color GetPayoffChartColor<T0>(T0 template, char a, char b) where T0 : PayoffChartTemplate
        {
            return (a ^ b) == 39 ? template.PaperTradingAtExpirySeriesColor : Color.Empty;
        }
    }

    internal static partial class ctlXHistoryRiskReward
    {
        internal static TaSdkField SubtractFromValue(double value, TaSdkField field, int startIndex, int a, int b) { return TechnicalAnalysis.Difference(value, field, startIndex); }
    }
}

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        internal static TaSdkField ResolveSdkField(TaSdkField field, int periods, int a, int b) { return TechnicalAnalysis.Highest(field, periods); }

        public partial class InfoBarData
        {
            internal static TaSdkField MultiplyField(TaSdkField field, double value, int startIndex, int a, int b) { return TechnicalAnalysis.Multiply(field, value, startIndex); }

            internal static void SetSupportMultiDottedExtensions<T0>(T0 dialog, bool value, int a, int b) where T0 : FileDialog { dialog.SupportMultiDottedExtensions = value; }
        }
    }

    public partial class ctlChartsCompound
    {
        internal static void SetChartAreaColor<T0>(T0 area, Color color, int a, char b) where T0 : ChartArea { area.BackColor = color; }
    }
}


namespace Support
{
    internal sealed partial class ColorSettingsControl
    {
        internal static bool CheckAdminAccess(int a, int b) { return calneVo.UserInfo.Admin; }
    }

    internal sealed partial class PayoffSettingsControl
    {
        // Guess from its name and the template's background members: chart and chart-area gradients from the template.
        internal static void ApplyTemplateToChart<T0, T1>(T0 template, T1 chart, int a, char b) where T0 : PayoffChartTemplate where T1 : Chart
        {
            chart.BackColor = template.BackgroundColorTop;
            chart.BackSecondaryColor = template.BackgroundColorBottom;
            if (chart.ChartAreas.Count > 0)
            {
                chart.ChartAreas[0].BackColor = template.AreaBackgroundTop;
                chart.ChartAreas[0].BackSecondaryColor = template.AreaBackgroundBottom;
            }
        }

        // The resolver's embedded resources are not in the source: nothing to register.
        internal static void EnsureResourceResolver() { }

        internal static IConvertible GetTradingClassName(Underlying underlying, DateTime expiry, int a, int b) { return underlying.GetTradingClassAtExpiry(expiry); }
    }

    sealed partial class PayoffTemplateControl
    {
        internal static double GetProfitLossValue<T0>(T0 security, DataFeed.ProfitLossPrice priceType, int a, int b) where T0 : galdaLio.Security { return security.GetProfitLossPrice(priceType); }
    }
}

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings
    {
        // Its one caller resets the axis the X cursor is on when that is not the primary one.
        internal static Axis GetChartAxis(ChartArea area, char a, int b) { return area.AxisX2; }

        // Key-switched on a ^ b: its two callers (ctlSimplePayoff.Template, 123 and 124) colour the area's two cursors one after the
        // other with the same template colour (GetTemplateColor key 17 at both), so they need the two cursors; which key is
        // X and which Y shows no difference.
        internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetChartCursor<T0>(T0 area, int a, char b) where T0 : ChartArea { return (a ^ b) == 123 ? area.CursorX : area.CursorY; }

        // Meaning not pinned by its callers (the payoff controls' constructors, ctlCombinedPayoff's legend paging): no effect.
        internal static void InitializeChart<T0>(T0 chart, int a, int b) where T0 : Chart { }
    }

    public partial class frmPayoffTemplateSettings
    {
        internal static galdaLio.GammaScalping GetGammaScalpingStrategy(StrategyContext strategy, int a, int b) { return strategy.GammaScalping; }
    }
}

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlSimplePayoff
    {
        internal static galdaLio.Trades.TradeList GetTradeList(galdaLio.Security security, int a, int b) { return security.Trades; }
    }

    internal static partial class ctlXHistoryRiskReward
    {
        internal static bool IsGammaScalpingEnabled(galdaLio.GammaScalping gammaScalping, int a, int b) { return gammaScalping.Started; }

        internal static void ResetAxisScale(Axis axis, int a, char b) { axis.ScaleView.ZoomReset(0); }

        internal static string GetOptionDescription(galdaLio.Options.Option option, char a, int b) { return option.Name; }
    }
}

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        // Key-switched (keys 21 and 22 in the payoff chart's designer) and no call site pins either meaning: no effect.
        internal static void ApplyAxisOptions<T0>(T0 axis, bool value, int a, char b) where T0 : Axis { }

        public partial class InfoBarData
        {
            internal static DateTime GetMontecarloExpiry<T0>(T0 strategy, int a, int b) where T0 : StrategyContext { return strategy.MontecarloExpiry; }
        }
    }

    public partial class ctlChartsCompound
    {
        internal static void AddMouseWheelHandler<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : Control where T1 : class { control.MouseWheel += handler as MouseEventHandler; }
    }

    public partial class ctlComparisonPayoff
    {
        // Key-switched on a ^ b: ctlXHistoryRiskReward.ForeColorHandlers sets one stripe with key 118 (the half-opaque colour) and then 119
        // (the call colour), after SetStripLineColor (its key 118) has set BackColor to the faint one. Pinned: 118 is the
        // second colour of the stripe's VerticalCenter gradient (BackSecondaryColor). 119 (also ctlSimplePayoff.Nested) is not
        // pinned: no effect.
        internal static void ApplyStripLineColor<T0>(T0 stripLine, Color color, char a, char b) where T0 : StripLine
        {
            if ((a ^ b) == 118)
                stripLine.BackSecondaryColor = color;
        }
    }
}

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        // DecodeString's tables (ctlXHistoryRiskReward.ChartProxies.cs) are not in the source: they hold no text. Every offset the
        // callers pass (13..2201) reads a zero slot, so each call returns the empty entry 0.
        private static readonly object blankArray = new char[4096];
        private static readonly object stringTable = new string[] { string.Empty };
        private static readonly object charTable = new char[] { '\0' };
    }
}

namespace Support
{
    internal sealed partial class PayoffTemplateSettings
    {
        internal static void AddCheckedChangedHandler<T0, T1>(T0 checkBox, T1 handler, int a, int b) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX where T1 : class
        {
            checkBox.CheckedChanged += handler as EventHandler;
        }
    }
}

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        // Keys pinned by their two callers (PayoffTemplateSettings.cs l.149 and l.161): 124 the theoretical-excursion
        // check box, 125 the underlying-excursion check box.
        internal static void ApplyPayoffOptions<T0>(T0 template, bool value, int a, int b) where T0 : PayoffChartTemplate
        {
            switch (a ^ b)
            {
                case 124:
                    template.ShowTheoreticalExcursion = value;
                    break;
                case 125:
                    template.ShowUnderlyingExcursion = value;
                    break;
            }
        }
    }
}
