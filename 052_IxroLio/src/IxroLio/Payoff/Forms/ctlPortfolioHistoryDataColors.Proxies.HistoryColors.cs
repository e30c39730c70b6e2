// Proxy wrappers the history colours tab (ctlPortfolioHistoryDataColors.cs) calls and no file holds; the trailing
// char/int arguments are obfuscation. The key-switched ones read or write a history colour setting; a key is pinned where the
// tab's picker is loaded or saved through a sibling proxy whose table is in the tree (the tab reads each picker from the
// setting its save writes): grid BackgroundBottomColor (ctlComparisonPayoff.SetHistoryColors), accent NegativeColor (the same),
// chart BackgroundTopColor and profit DisabledColor (PayoffSettingsControl2.GetBackgroundColor), border CrosshairColor
// (PayoffTemplateSettings.GetColor). The line and loss pickers' keys are not pinned by any caller: their read gives no
// colour and their write does nothing.
using System.Drawing;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;

namespace Support
{
    internal sealed partial class OpenInterestPayoffPanel
    {
        internal static Color GetPortfolioColor<T0>(T0 settings, int key1, char key2) where T0 : PortfolioViewHistoryDataSettings
        {
            switch (key1 ^ key2)
            {
                case 122:
                    return settings.BackgroundBottomColor;
                case 125:
                    return settings.NegativeColor;
                default:
                    return Color.Empty;
            }
        }
    }

    internal sealed partial class PayoffSettingsControl
    {
        internal static void ApplyColorSettings<T0>(T0 settings, Color color, char key1, char key2) where T0 : PortfolioViewHistoryDataSettings
        {
            switch (key1 ^ key2)
            {
                case 36:
                    settings.BackgroundTopColor = color;
                    break;
                case 37:
                    settings.DisabledColor = color;
                    break;
            }
        }
    }

    sealed partial class PayoffTemplateControl
    {
        internal static void SetSeriesColors<T0>(T0 settings, Color color, int key1, int key2) where T0 : PortfolioViewHistoryDataSettings
        {
            if ((key1 ^ key2) == 117)
                settings.CrosshairColor = color;
        }
    }
}

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        internal static Color GetSelectedColor<T0>(T0 picker, char key1, int key2) where T0 : ColorPickerButton
        {
            return picker.SelectedColor;
        }
    }
}
