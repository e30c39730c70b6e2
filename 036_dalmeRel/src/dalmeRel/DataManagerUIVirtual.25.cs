/*
 * Event handlers for a watchlist grid control that act either on the current item or on the
 * selected grid rows. The book-window, bar-count and periodicity handlers read the current item
 * first and then call ClearSelection. They stop quietly when the item, its chart selection or its
 * symbol selection is missing. Other handlers toggle the toolbar and its menu text, and request an
 * options strategy for each selected row.
 */
#region Using directives
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Threading.Tasks;
using beeUI;
using System.Windows.Forms;
using System.Collections.Generic;
using beeBook;
using lorreRia;
using calneVo;
using Correlation;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
#endregion end of using directives

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region event handlers

        /// <summary>
        /// Opens the book window for the current item, using the account selected in the account list
        /// </summary>
        void OpenBookWindow(object e, EventArgs m)
        {
            var closingHandler = new DomFormClosingHandler();
            closingHandler.Owner = this;

            // The current item is read before ClearSelection runs, and every later step uses this
            // captured reference.
            var object_ = this.currentItem;

            ClearSelection();

            if (object_ == null)
                return;

            if (object_.ChartSelection == null)
                return;

            if (object_.ChartSelection.SymbolSelection == null)
                return;

            var quantity = object_.Quantity;

            var symbolSelection = object_.ChartSelection.SymbolSelection.CreateCopy();

            var instrument = GetDatafeed(symbolSelection);

            var account = accountComboBox.SelectedItem as AccountBinding;

            // Broker order parameters from the chosen account are applied only when that account's
            // feed is the very same object as the datafeed resolved for the symbol. With no
            // account selected, or a different feed, the book opens without them.
            if (account != null && account.Feed != null && account.Feed == instrument as IDataFeed)
            {
                var brokerOrderParamters = account.Feed.GetBrokerOrderParametersFromAccountString(account.Name);

                if (brokerOrderParamters as BrokerOrderParameters != null)
                    symbolSelection.BrokerOrderParameters = brokerOrderParamters as BrokerOrderParameters;
            }

            var syms = new List<SymbolSelection>();

            // Collects the symbol selections of all selected items, skipping any item that is not
            // a WatchlistItem or has no chart or symbol selection. The book window receives this
            // list through SetSelectionList.
            foreach (var k in this.selectedItems)
            {
                var watchlistItem = k as WatchlistItem;

                if (watchlistItem == null || watchlistItem.ChartSelection == null || watchlistItem.ChartSelection.SymbolSelection == null)
                    continue;
                syms.Add(watchlistItem.ChartSelection.SymbolSelection);
            }

            bool existing;

            closingHandler.DomForm = beeBookDX.frmBook.CreateBook(symbolSelection, quantity, out existing);

            if (closingHandler.DomForm == null)
                return;

            // When CreateBook returns an already open window, the closing handler and the
            // OpenDocuments entry are not added, so the window is never registered twice.
            if (!existing)
            {
                closingHandler.DomForm.FormClosing += closingHandler.OnDomFormClosing;
                gridHost.OpenDocuments.Add(closingHandler.DomForm);
            }

            closingHandler.DomForm.SetSelectionList(syms);

            closingHandler.DomForm.Show();
            closingHandler.DomForm.BringToFront();
        }

        void RefreshMenuState(object e, EventArgs m)
        {
            // Flips toolbar visibility, then chooses the context menu text from the new state.
            gridHost.ToolbarLayout.Visible = !gridHost.ToolbarLayout.Visible;

            if (gridHost.ToolbarLayout.Visible)
            {
                gridHost.ContextCloseMenuItem.Text = Resources.DataManagerUI2.LocalizedText11();
            }
            else
            {
                gridHost.ContextCloseMenuItem.Text = Resources.DataManagerUI2.LocalizedText79();
            }

        }
    
        void ChangeBarsCountFromMenu(object e, EventArgs m)
        {
            var menuItem = e as ToolStripMenuItem;

            if (menuItem == null)
                return;

            if (menuItem.Tag == null)
                return;

            var item = this.currentItem;

            ClearSelection();

            if (item == null)
                return;

            // The menu item's Tag must hold a boxed int, because this cast throws for any other
            // type.
            int count = (int)menuItem.Tag;

            // Clamps the requested bar count to the range 3 to 5000. For example, a Tag of 10000
            // becomes 5000, and a Tag of 1 becomes 3.
            if (count > 5000)
                count = 5000;
            else if (count < 3)
                count = 3;

            item.ChangeBarsCount(count);
        }
        #endregion

        /// <summary>
        /// Creates an option strategy for every selected row of the grid
        /// </summary>
        private void CreateStrategiesFromGrid(object e, EventArgs m)
        {          
            ClearSelection();

            foreach (GridRow item_ in gridHost.MainGrid.PrimaryGrid.GetSelectedRows())
            {
                if (!(item_ is DevComponents.DotNetBar.SuperGrid.GridRow))
                    continue;

                if (!item_.IsSelected)
                    continue;

                var item = (item_ as GridRow).Tag;

                if (!(item is WatchlistItem))
                    continue;

                if ((item as WatchlistItem).ChartSelection == null)
                    continue;

                if ((item as WatchlistItem).ChartSelection.SymbolSelection == null)
                    continue;

                // One strategy request is raised per qualifying row, in the order the grid returns
                // its selected rows.
                FireOnCreateNewOptionsStrategy((item as WatchlistItem).ChartSelection.SymbolSelection);

                // Blocks for 250 ms after each request before moving to the next row.
                System.Threading.Tasks.Task.Delay(250).Wait();
            }
        }

        /// <summary>
        /// Changes the periodicity of the current item to the one of the clicked menu item
        /// </summary>
        void ChangeChartPeriodicity(object e, EventArgs m)
        {
            var object_ = this.currentItem;

            ClearSelection();

            if (!(object_ is WatchlistItem))
                return;

            if (object_.ChartSelection == null)
                return;

            // If SymbolSelection is null, the null-conditional yields null, and the type check
            // below returns early.
            var symbol = object_.ChartSelection.SymbolSelection?.ActiveDatafeed;

            if (!(symbol is IDataFeed))
                return;

            var feautures = symbol.CONFIG.Features;

            var data_ = e as ToolStripMenuItem;

            if (data_ == null)
                return;

            var pair = data_.Tag as PeriodicityPair;

            if (pair == null)
                return;

            // Tick-by-tick and Renko are never applied from this menu. Every other periodicity
            // needs a feed with the Precision feature, and Weekly also needs SessionTimes. For
            // example, Weekly on a feed with Precision but without SessionTimes leaves the item
            // unchanged.
            if (pair.Periodicity == Periodicity.TickByTick)
                return;

            if (pair.Periodicity == Periodicity.Renko)
                return;

            if (!feautures.HasFlag(DatafeedFeatures.Precision))
                return;

            if (pair.Periodicity == Periodicity.Weekly && !feautures.HasFlag(DatafeedFeatures.SessionTimes))
                return;

            object_.ChangePeriodicity(pair.Periodicity, pair.Interval);
        }
    }
}
