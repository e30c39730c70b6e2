/*
 * Carries the index of the chart panel being painted, with static helpers returning a
 * ComboBoxItem's items as a WinForms ComboBox.ObjectCollection and a TableLayoutPanel's controls,
 * plus a holder for one StockChartControl reference.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace StockChartDX
{
    public class OnPaintEventArgs : System.EventArgs
    {
        /// <summary>
        ///     Индекс области в которой прорисовывается индикатор/стратегия
        /// </summary>
        public int PanelIndex;

        internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 item, int key1, int key2)
            where T0 : ComboBoxItem
        {
            // The as cast yields null when the item's collection is not a
            // ComboBox.ObjectCollection.
            return item.Items as ComboBox.ObjectCollection;
        }

        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, int key1, int key2)
            where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        internal sealed class ChartControlHolder
        {
            internal StockChartControl Control;
        }
    }
}
