// The panel-style proxies its layout calls and no file
// holds, in the classes the calls name, each the plain step of its twin SecuritySelectionForm's layout (the panel's
// Style, its colour scheme parts PanelBackground, PanelBorder and PanelText, its GradientAngle 90), as
// frmPendingOrdersWarning_it.GetStyle beside them. The trailing keys are obfuscation and are ignored.
using DevComponents.DotNetBar;

namespace StrategyPanels
{
    partial class StrategySettingsPanel
    {
        internal static ItemStyle GetStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelEx
        {
            return panel.Style;
        }
    }
}

namespace IxroLio.Strategy.Properties
{
    partial class Resources
    {
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    partial class ctlStrategy
    {
        internal static void ApplyItemGradientAngle<T0>(T0 style, int angle, int key1, int key2) where T0 : ItemStyle
        {
            style.GradientAngle = angle;
        }
    }
}
