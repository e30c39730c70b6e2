/*
 * Colors order-grid cells by order status and direction: the cell-style handler takes the order
 * kept in the row's Tag, looks up its color combination, and writes background and text colors
 * into the cell style. Selected states get the selection colors, and all other states get the
 * normal colors.
 */
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace DataFeed
{
    public partial class ctlOrderManager : ctlBaseOrderManager
    {
        private void ApplyGridCellStyle(object sender, GridGetCellStyleEventArgs e) {
            // If any part of the event is missing, the style is left as it is.
            if (e == null) return;
            if (e.GridCell == null) return;
            if (e.GridCell.GridRow == null) return;
            if (e.Style == null) return;

            SingleRealMarketOrder order = e.GridCell.GridRow.Tag as SingleRealMarketOrder;

            // Rows whose Tag is not a SingleRealMarketOrder keep their existing style.
            if (order == null) return;

            ColorCombination colors = GetOrderStatusColorCombination(order.Status, order.IsLong);

            if (colors == null) return;

            switch (e.StyleType) {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    // Color.Empty means no override, so that part of the style stays as it was.
                    // Setting both gradient colors to one value gives a flat fill.
                    if (colors.SelectionBackground != Color.Empty) {
                        e.Style.Background.Color1 = colors.SelectionBackground;
                        e.Style.Background.Color2 = colors.SelectionBackground;
                    }

                    if (colors.SelectionForeground != Color.Empty) {
                        e.Style.TextColor = colors.SelectionForeground;
                    }
                    break;
                // Every style type not listed above uses the normal colors.
                default:
                    if (colors.Background != Color.Empty) {
                        e.Style.Background.Color1 = colors.Background;
                        e.Style.Background.Color2 = colors.Background;
                    }

                    if (colors.Foreground != Color.Empty) {
                        e.Style.TextColor = colors.Foreground;
                    }
                    break;
            }
        }
    }
}
