using System;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Portfolio.Properties
{
    // The wrappers the charts (a date's year, a rounded axis index), the greeks
    // settings (the first marker picker: the settings' first colour, as SetBackgroundBottomColor takes the second), GridPartControl.StrategyActions
    // (a strategy's calculation date, as StrategyContext's own callers take it), PortfolioHistoryControl.SliderEvents (a menu item's strategy)
    // and PayoffRiskRewardForm's designer (two of the chart's switches: the settings menu and the timer, which the twin
    // ctlChartsCompound switches on) call, and the resource texts HedgeHistoryPanel.AxesAndLabels and ChartPartControl4.Settings read, which no file
    // holds; the keys are obfuscation, except where they pick the switch. The resource table the texts come from is not in the
    // source, so each gives no text.
    internal sealed partial class Resources
    {
        internal static string PNGEXTENSION => string.Empty;
        internal static string Message_OperationInfoClipboard => string.Empty;
        internal static string FrmCreateReport_OnButtonClick => string.Empty;

        internal static int GetYear(ref DateTime date, char key1, int key2) => date.Year;
        internal static double RoundValue(double value, int key1, char key2) => Math.Round(value);
        internal static double Round(double value, int key1, char key2) => Math.Round(value);
        internal static System.Drawing.Color GetPrimaryMarkerColor<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewGreeksSettings => settings.BackgroundTopColor;
        internal static DateTime GetCalculationDate<T0>(T0 context, int key1, int key2) where T0 : StrategyContext => context.GetPreferredAnalysisDate();
        internal static object GetStrategy<T0>(T0 item, int key1, int key2) where T0 : ToolStripItem => item.Tag;

        internal static void ႤႠ<T0>(T0 control, bool value, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            if ((key1 ^ key2) == 55)
                control.SettingsMenuVisible = value;
            else if ((key1 ^ key2) == 56)
                control.TimerEnabled = value;
        }
    }
}
