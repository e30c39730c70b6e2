// Members of ctlPortfolio that its pieces use and no file holds, written from their uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace garraTra
{
    public partial class ctlPortfolio
    {
        // Designer fields that InitializeComponent (ctlPortfolio.InitializeComponent.cs) sets and the other pieces do not declare.
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem removeGroupingMenuItem;
        private DevComponents.DotNetBar.Controls.ComboBoxEx portfolioComboBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx viewComboBox;

        /// <summary>The holdings in the order of the sorted column (sortState), for the virtual grid.</summary>
        private List<Holding> GetSortedHoldings()
        {
            IEnumerable<Holding> holdings = Positions.Values.Where(h => h != null);
            Func<Holding, object> key = h => h.GetCellValue(sortState.Column);
            return (sortState.SortOrder == SortDirection.Descending ? holdings.OrderByDescending(key) : holdings.OrderBy(key)).ToList();
        }

        /// <summary>
        /// One symbol's open-position request (LoadPositionForSymbol): the feed's answer replaces the position of that
        /// symbol's holding, or adds a holding, and the grid is rebuilt.
        /// </summary>
        private sealed class PositionRequest
        {
            internal ctlPortfolio Ⴐ;
            internal SymbolSelection Ⴀ;
            internal Guid am;

            internal void Ⴍ(IDataFeed feed, Guid requestId, OpenPosition position)
            {
                if (Ⴐ.IsDisposed || position == null)
                    return;
                Holding holding;
                if (Ⴐ.Positions.TryGetValue(Ⴀ.ToString(), out holding) && holding != null)
                    holding.SetPosition(position);
                else if (Ⴐ.Positions.TryAdd(Ⴀ.ToString(), holding = new Holding(Ⴀ, position, false)))
                    holding.Subscribe();
                beeUI.UIExtensions.PostMessage(Ⴐ.GridHandle, 1025, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
