// Members of App.Charting.SpreadPanel that the scan's windows name and SpreadPanel.cs does not hold (M18; M20 dropped the
// copies of ColumnId and CellColumn when SpreadPanel.cs came in).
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
