/*
 * Builds the watchlist's footer order manager, opens a book window for a chosen symbol, and
 * reorders the selected items to follow the grid's sort columns. InitializeOrderManager picks a
 * control from the connected feeds, docks it in the footer and routes its open-DOM event to
 * OnSymbolSelected. That method searches selectedItems for a matching symbol. ApplySort reads the
 * same selectedItems and stores the sorted result in the items field.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using lorreRia;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using calneVo;
using beeBook;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        private void InitializeOrderManager()
        {
            // Only non-null feeds that advertise the Trade feature are candidates.
            var values = new List<IDataFeed>();
            foreach (var kp in DataManager.ConnectedDataFeeds)
            {
                if (kp.Value != null && kp.Value.CONFIG.Features.HasFlag(DatafeedFeatures.Trade))
                    values.Add(kp.Value);
            }
            object value1 = null;
            // A control is chosen here only when exactly one trading feed is connected. With zero
            // or several, OrderManager keeps whatever value it already had, and if that is null
            // nothing is added to the footer.
            if (values.Count == 1)
            {
                value1 = values[0];
                if (value1 is IDataFeed)
                {
                    IDataFeed df = value1 as IDataFeed;
                    // A feed that also supports DOM may supply its own control; if it returns
                    // null, the default ctlOrderManager is used below.
                    if (df.CONFIG.Features.HasFlag(DatafeedFeatures.DOM))
                        OrderManager = df.GetOrderManagerControl();
                }
                if (OrderManager == null)
                    OrderManager = new ctlOrderManager();
            }
            if (OrderManager != null)
            {
                OrderManager.Dock = DockStyle.Fill;
                footerPanel.Controls.Add(OrderManager);
                OrderManager.OnOpenDOM += OnSymbolSelected;
                OrderManager.OnUIChanged += OnOrderManagerChanged;
                OrderManager.Enter += OnOrderManagerEntered;
            }
            // Subscribed whether or not an order manager exists.
            expandableFooter.ExpandedChanged += OnExpandedChanged;
        }
        //DOM
        #region DOM
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void CollapseSettingsPanel()
        {
            expandableFooter.Expanded = false;
            footerSplitter.Visible = false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        void OnOrderManagerEntered(object sender, EventArgs e)
        {
            // Focusing the order manager clears the watchlist selection.
            ClearSelection();
        }
        #endregion
        void OnSymbolSelected(object sender, SymbolSelection ss)
        {
            if (ss == null)
                return;
            // Stops at the first WatchlistItem whose symbol compares equal to ss. Items that are
            // not WatchlistItem, or that lack a chart or symbol selection, are skipped.
            foreach (var t in this.selectedItems)
            {
                var handler = new DomRemovalHandler();
                handler.Owner = this;
                if (!(t is WatchlistItem))
                    continue;
                if (t.ChartSelection == null)
                    continue;
                var symbol = t.ChartSelection.SymbolSelection;
                if (symbol == null)
                    continue;
                if (symbol.CompareTo(ss) != 0)
                    continue;
                double pipsRounded = t.ScriptMinMove;
                bool isOpen = false;
                handler.DomForm = beeBookDX.frmBook.CreateBook(symbol, pipsRounded, out isOpen);
                if (handler.DomForm != null)
                {
                    // Only a newly created book gets the closing handler and is added to
                    // OpenDocuments, so an already open book is not registered twice.
                    if (!isOpen)
                    {
                        handler.DomForm.FormClosing += handler.OnDomFormClosed;
                        gridHost.OpenDocuments.Add(handler.DomForm);
                    }
                    handler.DomForm.Show();
                    handler.DomForm.BringToFront();
                }
                break;
            }
        }
        private void ApplySort()
        {
            if (selectedItems == null)
                return;
            if (gridHost.MainGrid.PrimaryGrid.SortColumns == null)
                return;
            IOrderedEnumerable<WatchlistItem> items = null;
            // The first sorted column starts the ordering and each later one adds a tie-breaker;
            // columns with no direction are ignored. For example, descending then ascending
            // columns give OrderByDescending followed by ThenBy.
            foreach (var c in gridHost.MainGrid.PrimaryGrid.SortColumns)
            {
                if (c == null)
                    continue;
                var column = new ColumnKindB();
                column.Column = c;
                if (c.SortDirection == SortDirection.Descending)
                    items = items == null ? selectedItems.OrderByDescending(column.GetColumnText) : items.ThenByDescending(column.GetColumnFilterValue);
                else if (c.SortDirection == SortDirection.Ascending)
                    items = items == null ? selectedItems.OrderBy(column.GetColumnValue) : items.ThenBy(column.GetColumnSortKey);
            }
            // This holds only when no column contributed an ordering, and the items then fall back
            // to symbol-name order.
            if (!(items is IOrderedEnumerable<WatchlistItem>))
                items = selectedItems.OrderBy(item => item.ChartSelection.SymbolSelection.SymbolName);
            // ToList materialises the ordering, so items holds its own list.
            this.items = items.ToList();
        }
    }
}
