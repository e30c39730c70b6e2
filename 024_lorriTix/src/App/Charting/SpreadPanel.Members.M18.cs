// Members of App.Charting.SpreadPanel that the scan's windows name (CointegrationResultForm, AssetGridPanel.3, the designers of
// frmOverspreadNotification and MainRibbonForm), while SpreadPanel.cs, another version of the order panel, stays out (M18).
// CellColumn and ColumnId are copies of its own; drop them (and mark SpreadPanel.cs partial) when that file comes in.
// SortKeys, a decoder key (typeof) of the symbols dialog, is in no file.
using DevComponents.DotNetBar.SuperGrid;

namespace App.Charting
{
    internal sealed partial class SpreadPanel
    {
        internal enum ColumnId
        {
            EventTime,
            Result,
            ExecutionPrice,
            Price,
            Profit,
            Status,
            Comment,
            CreatedTime,
            PositionValue,
            LimitPrice,
            InitialPrice
        }

        internal sealed class SortKeys
        {
        }

        internal static GridColumn CellColumn<T0>(T0 cell, char code1, int code2) where T0 : GridCell
        {
            return cell.GridColumn;
        }
    }
}
