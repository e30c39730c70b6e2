using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.UI;

namespace Hedging.Controls
{
    /// <summary>
    /// The payoff-sum chart part of the hedging charts subview. No file of the tree holds this class; it is written from
    /// its callers (ctlSubviewCharts and the proxy calls of the hedging controls): a part control that follows the
    /// strategy it is given, and the proxy wrappers named on it.
    /// </summary>
    public partial class TradeStatisticsPanel : AbstractPartControl
    {
        internal sealed class Selectors { }

        internal static void SetTextAndName<T0, T1>(T0 control, T1 text, char key1, char key2) where T0 : Control
        {
            control.Text = text as string;
        }

        internal static void SetTextAndName(Control control, string text, char key1, char key2)
        {
            control.Text = text;
        }

        internal static void SetCellSpan<T0, T1>(T0 layout, T1 control, int span, int key1, char key2) where T0 : TableLayoutPanel where T1 : Control
        {
            layout.SetColumnSpan(control, span);
        }

        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, char key1, int key2) where T0 : SuperGridControl
        {
            grid.PrimaryGrid.ExpandButtonType = type;
        }

        // Key-switched: the frequency input's designer sets two of its options off; the other version of that
        // designer (Charting.HedgeFrequencyPanel) sets AllowEmptyState then AutoOverwrite at the same steps: key 44
        // is AllowEmptyState, 45 AutoOverwrite.
        internal static void SetAutoSettings<T0>(T0 input, bool value, int key1, int key2) where T0 : DoubleInput
        {
            switch (key1 ^ key2)
            {
                case 44:
                    input.AllowEmptyState = value;
                    break;
                case 45:
                    input.AutoOverwrite = value;
                    break;
            }
        }

        internal static void SetTitleDocking(Title title, Docking docking, int key1, int key2)
        {
            title.Docking = docking;
        }

        internal static Form GetActiveForm(int key1, int key2)
        {
            return Form.ActiveForm;
        }

        internal static double GetCursorPosition(System.Windows.Forms.DataVisualization.Charting.Cursor cursor, int key1, int key2)
        {
            return cursor.Position;
        }

        internal static Axis[] GetAxes(ChartArea area, char key1, int key2)
        {
            return area.Axes;
        }
    }
}
