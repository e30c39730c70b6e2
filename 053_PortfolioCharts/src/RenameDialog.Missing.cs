using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    // The designer wrappers its InitializeComponent and constructor call and no file
    // holds (the panel's controls and item style, the style's alignment, border, gradient and colours, the table's
    // column and row styles, the form's icon), each doing what its name says, and the decoder-key type its OK text
    // passes (no text: the table is not in the source). The trailing keys are obfuscation, but for GetStyleColor: one
    // name the obfuscator gave two getters, told apart by the keys (171^204 = 103 is set to PanelBorder, 460^420 = 104
    // to PanelText, the designer's Style.BorderColor and Style.ForeColor).
    internal static partial class AxisAccessor
    {
        internal static ItemStyle GetStyle(PanelEx panel, int key1, int key2)
        {
            return panel.Style;
        }

        internal static ColorEx GetStyleColor(ItemStyle style, char key1, int key2)
        {
            return (key1 ^ key2) == 103 ? style.BorderColor : style.ForeColor;
        }
    }

    internal sealed partial class HistoryChartForm
    {
        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Controls;
        }

        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 table, int key1, int key2) where T0 : TableLayoutPanel
        {
            return table.ColumnStyles;
        }
    }

    internal sealed partial class PortfolioSettingsControl3
    {
        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 table, char key1, char key2) where T0 : TableLayoutPanel
        {
            return table.RowStyles;
        }
    }

    internal sealed partial class BloombergRatesRow
    {
        internal static void SetAlignment(ItemStyle style, StringAlignment alignment, int key1, int key2)
        {
            style.Alignment = alignment;
        }
    }

    internal static partial class RenameDialog2
    {
        internal static void SetItemBorder(ItemStyle style, eBorderType border, int key1, int key2)
        {
            style.Border = border;
        }
    }

    internal sealed partial class HedgeColorSettingsControl
    {
        internal static void SetGradientAngle(ItemStyle style, int angle, int key1, int key2)
        {
            style.GradientAngle = angle;
        }
    }

    internal sealed partial class JsonRestSerializer
    {
        internal static void SetIcon(Form form, Icon icon, int key1, char key2)
        {
            form.Icon = icon;
        }
    }

    internal sealed class PortfolioStrings
    {
    }
}
