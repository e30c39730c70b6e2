// Written: proxy wrappers the ctlSimplePayoff cluster calls and no file holds; each does what its name and
// arguments say, the trailing char/int arguments are obfuscation.
using System.Drawing;
using galdaLio.Strategies;

namespace IxroLio.Payoff.Forms
{
    public partial class frmPayoffTemplateSettings
    {
        internal static void ResetInputPosition2<T0>(T0 input, int a, int b) where T0 : DevComponents.Editors.VisualControlBase { input.ResetInputPosition(); }
    }

    public partial class frmComparisonPayoffSettings
    {
        // Key-switched on key1 ^ key2 like the first commit's PayoffColorSettingsPanel.ApplyChartColors (keys 45..57 seen).
        // Pinned: 46 saves PayoffSettingsControl.ColorButtonSixth and this form's last picker, both loaded from GreekColor.
        // No other key is pinned by its call site: those colours are not saved.
        internal static void ApplyChartColors<T0>(T0 template, Color color, int key1, int key2) where T0 : PayoffChartTemplate
        {
            if ((key1 ^ key2) == 46)
                template.GreekColor = color;
        }
    }
}

namespace IxroLio.Payoff.Controls
{
    public partial class ctlXHistoryRiskReward
    {
        // Key-switched on key1 ^ key2 like PayoffColorSettingsPanel.ApplyChartColors (keys 86..94 seen); no call site pins
        // any key: not saved.
        internal static void ApplyChartColors<T0>(T0 template, Color color, char key1, int key2) where T0 : PayoffChartTemplate { }
    }
}
