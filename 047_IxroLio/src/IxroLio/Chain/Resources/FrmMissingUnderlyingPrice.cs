using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.Chain.Resources
{
    /// <summary>
    /// Holder the chain grids name for their text table and their form state. The table
    /// DecodeString reads is not in the source, so it returns no text.
    /// </summary>
    internal sealed partial class FrmMissingUnderlyingPrice
    {
        internal static string DecodeString(object table, int key, int length)
        {
            return "";
        }

        internal sealed class FormControls
        {
            internal IContainer components;
            internal beeUI.beeSuperGrid superGrid;
            // one grid, read under these three names
            internal beeUI.beeSuperGrid Grid { get => superGrid; set => superGrid = value; }
            internal beeUI.beeSuperGrid advancedDataGrid { get => superGrid; set => superGrid = value; }
            internal Color borderColor;
            internal Color headerColor;
            internal Color hoverColor;
            internal Color selectionColor;
            internal Color textColor;
            internal Dictionary<GridColumn, int> columnIndexes;
            // the column widths InitializeColumns records are the ones AutoSizeColumns is handed as columnIndexes (both in the
            // left-out OptionChainGridControl pieces; kept here, in the holder they read)
            internal Dictionary<GridColumn, int> columnWidths { get => columnIndexes; set => columnIndexes = value; }
            internal List<OptionChainTradingClassExpirySelection> expirySelections;
            internal List<double> priceValues;
            internal ThreadSafeBool isRunning;
            internal int pendingCount;
            internal ToolStripMenuItem menuClear;
            internal ToolStripMenuItem menuCopy;
            internal ToolStripMenuItem menuDelete;
            internal ToolStripMenuItem menuSortAscending;
            internal ToolStripMenuItem menuSortDescending;
        }

        // A value (ChainGridPanel writes its fields into its never-created _missingPriceForm field).
        internal struct SessionState
        {
            internal IContainer container;
            internal Cursor cursor;
            internal Color upColor;
            internal Color downColor;
            internal ToolStripMenuItem menuItemFour;
            internal ConcurrentDictionary<OptionChainTradingClassExpirySelection, double> priceCache;
        }
    }
}
