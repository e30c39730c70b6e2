// The proxies FuturesOptionsWarningForm (ctlStrategy.UnderlyingAdding/.ViewCommands show it) calls for its constructor, closing
// handler and InitializeComponent call and no file holds, in the classes the calls name. The icon steps as the twin lines
// of BasketWarningForm's constructor (the application domain's base directory, the file test, the form's Icon); the
// designer steps as the plain designer lines of the same DotNetBar properties (ctlStrategySettingsAdditionalPayoff's
// group panels: CanvasColor, ColorSchemeStyle, DisabledBackColor; its check boxes' BackgroundStyle; the panel style's
// Border); the "do not show again" box's Checked, stored inverted as the handler's comment says. The trailing keys are
// obfuscation and are ignored.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace StrategyPanels
{
    internal sealed partial class SecuritySelectionForm
    {
        internal static AppDomain GetCurrentDomain(char key1, int key2)
        {
            return AppDomain.CurrentDomain;
        }
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static bool FileExists(string path, int key1, int key2)
        {
            return File.Exists(path);
        }
    }

    internal sealed partial class StrategySummaryControl
    {
        internal static void SetIcon(Form form, Icon icon, int key1, char key2)
        {
            form.Icon = icon;
        }
    }

    internal sealed partial class StrategySettingsPanel
    {
        internal static void SetBorder<T0>(T0 style, eBorderType border, int key1, char key2) where T0 : ItemStyle
        {
            style.Border = border;
        }
    }
}

namespace IxroLio.Strategy.Resources
{
    internal sealed partial class ctlGeneral
    {
        internal static string GetBaseDirectory(AppDomain domain, int key1, char key2)
        {
            return domain.BaseDirectory;
        }
    }

    internal static partial class ctlBasket
    {
        internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int key1, char key2) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.DisabledBackColor = color;
        }
    }
}

namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static ElementStyle GetBackgroundStyle<T0>(T0 check, int key1, int key2) where T0 : CheckBoxX
        {
            return check.BackgroundStyle;
        }
    }
}

namespace IxroLio.Strategy.Controls.Basket
{
    public partial class ctlBasket
    {
        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static bool IsChecked<T0>(T0 check, int key1, char key2) where T0 : CheckBoxX
        {
            return check.Checked;
        }
    }
}
