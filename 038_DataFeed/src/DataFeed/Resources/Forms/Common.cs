using System.Linq;
using DevComponents.DotNetBar.SuperGrid;

namespace DataFeed.Resources.Forms
{
    /// <summary>
    /// The shared form texts its callers name. Its resource table is not in the source, so every text is empty.
    /// </summary>
    internal static partial class Common
    {
        internal static string DoNotAlwaysConfirmOrderAmount => string.Empty;
        internal static string SmartMoveInformation => string.Empty;
        internal static string NoTradingHours => string.Empty;
        internal static string NotAvailable => string.Empty;
        internal static string MarketOpen => string.Empty;
        internal static string MarketClosed => string.Empty;

        internal static string ResourceTextC1() => string.Empty;
        internal static string ResourceTextC2() => string.Empty;
        internal static string ႥႰ() => string.Empty;

        /// <summary>The grid column whose GenericColumnTag carries the given column id, or null.</summary>
        internal static GridColumn FindColumnByTag(SuperGridControl grid, global::DataFeed.ctlOrderManager.ColumnKey id, object unused)
        {
            return grid.PrimaryGrid.Columns.Cast<GridColumn>().FirstOrDefault(c => c.Tag is beeUI.GenericColumnTag tag && (global::DataFeed.ctlOrderManager.ColumnKey)tag.columnID == id);
        }
    }
}
