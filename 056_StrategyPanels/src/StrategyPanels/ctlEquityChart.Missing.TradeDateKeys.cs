// CtlEquityChart.TradeDateKeys, the key type
// FuturesOptionsWarningForm hands the string decoder (only its name is used, as ctlStrategy.KeyToken), and SetPopupStyle,
// the colour button's Style, as the plain twin line of StrategySettingsPanel2.InitializeComponent's other colour button
// (((PopupItemControl)AccentColorButton).Style), and SetAlignment, the panel style's Alignment FuturesOptionsWarningForm's
// layout sets, as the proxy of the same name and arguments on ctlStrategySettingsAdditionalPayoff_it. The trailing
// keys are obfuscation and are ignored.
namespace IxroLio.Strategy.Controls.Equity
{
    partial class ctlEquityChart
    {
        internal sealed class TradeDateKeys { }

        internal static void SetPopupStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, char key1, int key2) where T0 : DevComponents.DotNetBar.PopupItemControl
        {
            control.Style = style;
        }

        internal static void SetAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, int key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            style.Alignment = alignment;
        }
    }
}
