// Members of App.Charting.SpreadPanel that the scan's windows name and SpreadPanel.cs does not hold (ColumnId
// and CellColumn are SpreadPanel.cs's own).
// SortKeys, a decoder key (typeof) of the symbols dialog, is in no file.
namespace App.Charting
{
    internal sealed partial class SpreadPanel
    {
        internal sealed class SortKeys
        {
        }
    }
}
