/*
 * Manages the rows of a virtual watchlist grid: it adds symbols picked through the data feed's
 * selection call, removes the selected items or all of them, counts them, starts a chart from a
 * selected row, and builds right-aligned indicator columns. The selectedItems list is the shared
 * row source. After each change the code posts custom window message 1024 + 17 to the grid host
 * instead of redrawing directly, so the refresh runs later on the window's message loop. Items
 * that leave the list are disposed only after that message is queued.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using lorreRia;
using beeUI;
using dalmeRel.Resources;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Support;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Returns without changes when no data feed is available, or when the selection result is
        /// not a List&lt;SymbolSelection&gt; with at least one entry.
        /// </summary>
        public override void AddSymbols()
        {
            var sys = this.RequestDataFeed() as IDataFeed;
            if (sys == null)
                return;

            var selection = sys.SelectSymbols(SymbolSelectionFlags.EnableMultiSelection);

            if ((!(selection is List<SymbolSelection>)) || ((selection as List<SymbolSelection>).Count < 1))
                return;

            var i = 0;
            foreach (var selectedSymbol in (selection as List<SymbolSelection>))
            {
                AddSelectedSymbol(selectedSymbol, frmWatchlistMoneyManagement.DecodeResourceString(typeof(WatchlistGridForm.ColumnId), 6, 1935499196));

                // After every tenth symbol the native pending-message helper runs between
                // additions. With 25 symbols it runs after the 10th and the 20th.
                if ((++i % 10) == 0)
                    UnsafeNativeMethods.CancelAfterProcessingPendingMessages();
            }

            // One refresh message is posted for the whole batch, not one for each symbol.
            UIExtensions.PostMessage(gridHost.WindowHandle, (1024 + 17), IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Skips rows whose Tag is not a WatchlistItem, and rows whose item is no longer in
        /// selectedItems. Because of this, an item is removed and disposed once even if more than
        /// one selected row refers to it.
        /// </summary>
        private void DeleteSelectedRows(bool removeFromWatchlist = true)
        {
            var removed = false;
            var removedItems = new List<WatchlistItem>();

            foreach (var r in gridHost.MainGrid.PrimaryGrid.GetSelectedRows())
            {
                if (!(r is GridRow row) || !row.IsSelected)
                    continue;

                if (!(row.Tag is WatchlistItem watchlistItem))
                    continue;

                if (!selectedItems.Remove(watchlistItem))
                    continue;

                removedItems.Add(watchlistItem);
                removed = true;
            }

            // Scrolling and the refresh message happen only when at least one item was actually
            // removed.
            if (removed)
            {
                ScrollToMidpoint();
                UIExtensions.PostMessage(gridHost.WindowHandle, (1024 + 17), IntPtr.Zero, IntPtr.Zero);
            }

            // Disposal comes last, once the items are out of selectedItems and the refresh is
            // queued.
            foreach (var watchlistItem in removedItems)
                watchlistItem.Dispose();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void RemoveSelectedSymbols()
        {
            DeleteSelectedRows(true);
        }

        public override void ClearGrid()
        {
            // Does nothing before the window handle exists or after the control is disposed.
            if (!IsHandleCreated || IsDisposed)
                return;

            // Off the main thread, the method only posts message 1024 + 13 to the grid host and
            // returns, leaving the clear to the window's message handling.
            if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
            {
                UIExtensions.PostMessage(gridHost.WindowHandle, (1024 + 13), IntPtr.Zero, IntPtr.Zero);
                return;
            }

            // The copy is taken before clearing so the items can still be disposed after the list
            // is empty.
            var watchlistItems = new List<WatchlistItem>(selectedItems);

            selectedItems.Clear();

            ScrollToMidpoint();

            UIExtensions.PostMessage(gridHost.WindowHandle, (1024 + 17), IntPtr.Zero, IntPtr.Zero);

            foreach (var watchlistItem in watchlistItems)
                watchlistItem.Dispose();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override int GetRowsCount()
        {
            // A null list counts as 0 rows.
            return selectedItems?.Count ?? 0;
        }
        /// <summary>
        /// Only the first selected row tagged with a WatchlistItem matters. If its ChartSelection
        /// or SymbolSelection is null, the loop stops and false is returned without looking at
        /// later rows.
        /// </summary>
        public override bool CreateChartFromSelection()
        {
            foreach (var r in gridHost.MainGrid.PrimaryGrid.GetSelectedRows())
                if (r is GridRow row && row.IsSelected)
                {
                    if (!(row.Tag is WatchlistItem watchlistItem))
                        continue;

                    if (watchlistItem.ChartSelection == null)
                        break;

                    if (watchlistItem.ChartSelection.SymbolSelection == null)
                        break;

                    FireOnCreateNewChart(watchlistItem.ChartSelection.SymbolSelection);
                    return true;
                }

            return false;
        }
        /// <summary>
        /// Returns null when gridPanel or indicator is null. Otherwise it adds the column to
        /// gridPanel and returns it. widthDefault becomes DisplayIndex, while Width is fixed at 50.
        /// </summary>
        private GridColumn CreateIndicatorColumn(int indyIndex,
                                                        string label,
                                                        GridPanel gridPanel, DataManagerScriptedIndicator indicator,
                                                        int widthDefault)
        {
            if (gridPanel == null)
                return null;

            if (indicator == null)
                return null;

            object tempIndicatorName = indicator.Script.GetCustomGridScriptParametersName(indyIndex, indicator.ShowParametersInTitles, true);

            // A decoded string is inserted before the first '(' only when that '(' sits after
            // position 0. For example, with '(' at index 3 the result is the first three
            // characters, then the insert, then the rest from '(' on. With no '(' or a leading '('
            // the name is unchanged.
            var indexOfParameters = ((string)tempIndicatorName).IndexOf('(');
            if (indexOfParameters > 0)
                tempIndicatorName = ((string)tempIndicatorName).Substring(0, indexOfParameters) + DataManager.DecodeString(5, 94397491, 6) + ((string)tempIndicatorName).Substring(indexOfParameters);

            // The tooltip comes from the same parameter-name call with different flags from those
            // used for the header text.
            var header = indicator.Script.GetCustomGridScriptParametersName(indyIndex, true, false);

            // The Tag stores the indicator and its output index together as a Tuple.
            var genericIndicator = new GridColumn
            {
                Name = label,
                HeaderText = (string)tempIndicatorName,
                EnableHeaderMarkup = true,
                DisplayIndex = widthDefault,
                ReadOnly = true,
                AutoSizeMode = ColumnAutoSizeMode.None,
                MinimumWidth = 20,
                HeaderTooltip = header,
                Tag = new Tuple<DataManagerScriptedIndicator, int>(indicator, indyIndex),
                Width = 50,
                Visible = true,
                CellStyles = { Default = { Alignment = Alignment.MiddleRight }, Empty = { Alignment = Alignment.MiddleRight }, MouseOver = { Alignment = Alignment.MiddleRight }, NotSelectable = { Alignment = Alignment.MiddleRight }, ReadOnly = { Alignment = Alignment.MiddleRight }, ReadOnlyMouseOver = { Alignment = Alignment.MiddleRight }, ReadOnlySelected = { Alignment = Alignment.MiddleRight }, ReadOnlySelectedMouseOver = { Alignment = Alignment.MiddleRight }, Selected = { Alignment = Alignment.MiddleRight }, SelectedMouseOver = { Alignment = Alignment.MiddleRight } }
            };

            gridPanel.Columns.Add(genericIndicator);
            return genericIndicator;
        }
    }
}
