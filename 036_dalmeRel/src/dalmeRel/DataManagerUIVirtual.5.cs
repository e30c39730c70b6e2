/*
 * Computes and refreshes cell values in a SuperGrid of watchlist items, and queues rows for later
 * work. EnqueueSelectedRow and UpdateCellValue both find an item's row through gridHost.RowLookup;
 * the first only pushes the item and row pair onto gridHost.PendingItems, while the second writes
 * a freshly computed value into one cell. GetColumnValue picks the value source from the column's
 * Tag: a GenericColumnTag selects a getter from the static columnValueGetters table, a
 * scripted-indicator tuple reads the item's indicator value, and a DataManagerAlert reads the
 * item's triggered state. The table is filled by RegisterColumnGetters, and until it runs, generic
 * columns resolve to null. SetCellRenderType changes how one cell of a given row is drawn.
 */
using calneVo;
using lorreRia;
using beeScripts;
using beeUI;
using dalmeRel.Resources;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region Handlers
        /// <summary>
        /// Queues the grid row of the sending watchlist item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnqueueSelectedRow(object sender, EventArgs e)
        {
            // The sender is expected to be the WatchlistItem itself; any other sender type becomes
            // null and the handler does nothing.
            WatchlistItem watchlistItem = sender as WatchlistItem;

            if (watchlistItem == null) return;

            GridRow row;

            // Items with no entry in RowLookup are skipped, and so is an entry whose row is null.
            if (!gridHost.RowLookup.TryGetValue(watchlistItem, out row)) return;

            if (row == null) return;

            // Only the item and row pair is queued here; no cell value is read or written by this
            // handler.
            gridHost.PendingItems.Enqueue(new Tuple<WatchlistItem, GridRow>(watchlistItem, row));
        }

        /// <summary>
        /// Refreshes the cell of an item's row in the given column
        /// </summary>
        /// <param name="e">watchlist item</param>
        /// <param name="column">grid column</param>
        private void UpdateCellValue(WatchlistItem e, GridColumn column)
        {
            GridCell c; 

            if (e == null) return;
            if (column == null) return;
            // Without a row map there is nothing to update, and the check keeps TryGetValue from
            // being called on a null lookup.
            if (gridHost.RowLookup == null) return;

            GridRow row;


            if (gridHost.RowLookup.TryGetValue(e, out row))
            {

                if (row == null) return;

                else
                {
                    // Cells is indexed by the column object; the cast gives null when the entry is
                    // not a GridCell, and that cell is left alone.
                    c = row.Cells[column] as GridCell;

                    if (c == null) return;

                    else
                    {
                        // GetColumnValue turns every failure into null, so a bad getter blanks
                        // this cell instead of throwing out of the update.
                        c.Value = GetColumnValue(e, column);
                        // The new value is not drawn until the cell is invalidated.
                        c.InvalidateRender();
                    }
                }
            }

            
            return;
        }



        /// <summary>
        /// Fills the shared ColumnId-to-getter table used by GetColumnValue; the table is static,
        /// so one fill serves every instance of the control.
        /// </summary>
        private static void RegisterColumnGetters()
        {
            #region Columns values
            // The table is filled only while it is empty, so later calls add nothing and the same
            // keys are not added twice.
            if (columnValueGetters.Count < 1)
            {
                // Each getter is a method on DelegateCache.SharedInstance that takes the
                // WatchlistItem and returns the value boxed as object.
                columnValueGetters.Add(ColumnId.PrimaryNumber, DelegateCache.SharedInstance.GetPrimaryNumber);
                columnValueGetters.Add(ColumnId.SecondaryNumber, DelegateCache.SharedInstance.GetSecondaryNumber);
                columnValueGetters.Add(ColumnId.MoneyManagementAmount, DelegateCache.SharedInstance.GetMoneyManagementAmount);
                columnValueGetters.Add(ColumnId.IntegerValue, DelegateCache.SharedInstance.GetIntegerValue);
                columnValueGetters.Add(ColumnId.NumericValueA, DelegateCache.SharedInstance.GetNumericValueA);
                columnValueGetters.Add(ColumnId.NumericValueB, DelegateCache.SharedInstance.GetNumericValueB);
                columnValueGetters.Add(ColumnId.Category, DelegateCache.SharedInstance.GetCategoryName);
                columnValueGetters.Add(ColumnId.NumericValueC, DelegateCache.SharedInstance.GetNumericValueC);
                columnValueGetters.Add(ColumnId.MoneyNumber, DelegateCache.SharedInstance.GetMoneyNumber);
                columnValueGetters.Add(ColumnId.TimeAndSalesDirection, DelegateCache.SharedInstance.GetTimeAndSalesDirection);
                columnValueGetters.Add(ColumnId.LookupValue, DelegateCache.SharedInstance.GetLookupValue);
                columnValueGetters.Add(ColumnId.ValueOne, DelegateCache.SharedInstance.LoadItemValueOne);
                columnValueGetters.Add(ColumnId.ValueTwo, DelegateCache.SharedInstance.LoadItemValueTwo);
                columnValueGetters.Add(ColumnId.ValueThree, DelegateCache.SharedInstance.LoadItemValueThree);
                columnValueGetters.Add(ColumnId.Currency, DelegateCache.SharedInstance.GetSymbolCurrency);
                columnValueGetters.Add(ColumnId.DataFeed, DelegateCache.SharedInstance.GetSymbolDataFeed);
                columnValueGetters.Add(ColumnId.DateValue, DelegateCache.SharedInstance.GetItemDateValue);
                columnValueGetters.Add(ColumnId.NullableInt, DelegateCache.SharedInstance.GetItemNullableInt);
                columnValueGetters.Add(ColumnId.Isin, DelegateCache.SharedInstance.GetSymbolIsin);
                columnValueGetters.Add(ColumnId.NullableDouble, DelegateCache.SharedInstance.GetItemNullableDouble);
                columnValueGetters.Add(ColumnId.LotSize, DelegateCache.SharedInstance.GetSymbolLotSize);
                columnValueGetters.Add(ColumnId.Markets, DelegateCache.SharedInstance.GetSymbolMarketsNames);
                columnValueGetters.Add(ColumnId.SymbolName, DelegateCache.SharedInstance.GetSymbolName);
                columnValueGetters.Add(ColumnId.RawValue, DelegateCache.SharedInstance.GetItemRawValue);
                columnValueGetters.Add(ColumnId.PointValue, DelegateCache.SharedInstance.GetSymbolPointValue);
                columnValueGetters.Add(ColumnId.MoneyManagementValue, DelegateCache.SharedInstance.GetMoneyManagementValue);
                columnValueGetters.Add(ColumnId.MoneyManagementNullable, DelegateCache.SharedInstance.GetMoneyManagementNullable);
                columnValueGetters.Add(ColumnId.RangeBarsCollection, DelegateCache.SharedInstance.GetRangeBarsCollection);
                columnValueGetters.Add(ColumnId.RangeBarsIntValue, DelegateCache.SharedInstance.GetRangeBarsIntValue);
                columnValueGetters.Add(ColumnId.RangeBarsNullableInt, DelegateCache.SharedInstance.GetRangeBarsNullableInt);
                columnValueGetters.Add(ColumnId.RangeBarsNullableIntValue, DelegateCache.SharedInstance.GetRangeBarsNullableIntValue);
                columnValueGetters.Add(ColumnId.RangeBarsSelection, DelegateCache.SharedInstance.GetRangeBarsSelection);
                columnValueGetters.Add(ColumnId.RangeBarsNullableIntOther, DelegateCache.SharedInstance.GetRangeBarsNullableIntOther);
                columnValueGetters.Add(ColumnId.RangeBarsCurrentPattern, DelegateCache.SharedInstance.GetRangeBarsCurrentPattern);
                columnValueGetters.Add(ColumnId.RangeBarsDoubleValue, DelegateCache.SharedInstance.GetRangeBarsDoubleValue);
                columnValueGetters.Add(ColumnId.Right, DelegateCache.SharedInstance.GetRight);
                columnValueGetters.Add(ColumnId.Sector, DelegateCache.SharedInstance.GetSector);
                columnValueGetters.Add(ColumnId.StopLossAmount, DelegateCache.SharedInstance.GetStopLossAmount);
                columnValueGetters.Add(ColumnId.Strike, DelegateCache.SharedInstance.GetStrike);
                columnValueGetters.Add(ColumnId.Symbol, DelegateCache.SharedInstance.GetSymbol);
                columnValueGetters.Add(ColumnId.TakeProfitAmount, DelegateCache.SharedInstance.GetTakeProfitAmount);
                columnValueGetters.Add(ColumnId.Timestamp, DelegateCache.SharedInstance.GetTimestamp);
                columnValueGetters.Add(ColumnId.TimeFrame, DelegateCache.SharedInstance.GetTimeFrame);
                columnValueGetters.Add(ColumnId.TrailingStopAmount, DelegateCache.SharedInstance.GetTrailingStopAmount);
                columnValueGetters.Add(ColumnId.TrailingStopRiskPercent, DelegateCache.SharedInstance.GetTrailingStopRiskPercent);
                columnValueGetters.Add(ColumnId.Price, DelegateCache.SharedInstance.GetPrice);
                columnValueGetters.Add(ColumnId.SecondaryPrice, DelegateCache.SharedInstance.GetSecondaryPrice);
                columnValueGetters.Add(ColumnId.Quantity, DelegateCache.SharedInstance.GetQuantity);
            }
            #endregion
        }

        
        /// <summary>
        /// Returns the value to show for one item in one column, or null when either argument is
        /// null, the column kind is unknown, or any step throws.
        /// </summary>
        private static object GetColumnValue(WatchlistItem watchlistItem, GridColumn gchColumn)
        {
            object output;

            try
            {
                #region Validation
                if (watchlistItem == null) return null;

                else if (gchColumn == null) return null;
                #endregion

                // The Tag decides the column kind, tested in order: GenericColumnTag first, then
                // the scripted-indicator tuple, then DataManagerAlert; a Tag of any other type
                // gives null.
                GenericColumnTag columnTag = gchColumn.Tag as GenericColumnTag;

                if (columnTag != null)
                {
                    /* Column contents */
                    ColumnId colType = ColumnId.SymbolName;

                    #region Specify column type by ID
                    try
                    {
                        // If this conversion throws, the method returns null; the SymbolName
                        // starting value is never used as a fallback.
                        colType = (ColumnId)columnTag.columnID;
                    }
                    catch
                    {
                        return null;
                    }
                    #endregion

                    #region Column value source
                    // A ColumnId with no registered getter, or one registered with a null getter,
                    // gives null, which also covers calls made before RegisterColumnGetters has
                    // run.
                    if (columnValueGetters.TryGetValue(colType, out Func<WatchlistItem, object> _valueSource))
                    {
                        if (_valueSource == null) output = null;
                        else output = _valueSource(watchlistItem);
                    }
                    else
                    {
                        output = null;
                    }
                    #endregion
                }

                #region Scripted indicator
                else if (gchColumn.Tag is Tuple<DataManagerScriptedIndicator, int> indParams)
                {
                    // Item1 identifies the indicator and Item2 is passed through as the second
                    // argument to GetIndicatorValue; a tuple with a null indicator gives null.
                    if (indParams.Item1 == null) output = null;
                    else output = GetScriptedIndicatorValue(watchlistItem, indParams);
                }
                #endregion

                #region Alert
                else if (gchColumn.Tag is DataManagerAlert refAlert)
                {
                    // Alert columns get a bool? from GetAlertState, or null when the item has no
                    // alerts object.
                    output = GetAlertState(watchlistItem, refAlert);
                }
                #endregion

                else
                {
                    output = null;
                }
            }
            catch
            {
                // Any exception from a getter, the indicator lookup or the alert check ends here,
                // so one failing column does not stop the refresh of the others.
                output = null;
            }

            return output;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static object GetScriptedIndicatorValue(WatchlistItem watchlistItem, Tuple<DataManagerScriptedIndicator, int> indParams) 
        {
            // Boxing a null double? yields a plain null reference, so the caller simply receives
            // null.
            if (watchlistItem == null) { return (double?)null; }

            WatchlistItemIndicators indValues = watchlistItem.Indicators; 

            // An item whose Indicators is null shows an empty cell rather than a number.
            if (indValues != null)

                return indValues.GetIndicatorValue(indParams.Item1.ID, indParams.Item2); else return (double?)null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static object GetAlertState(WatchlistItem watchlistItem, DataManagerAlert refAlert)
        {
            if (watchlistItem == null) { return (bool?)null; }

            WatchlistItemAlerts alerts = watchlistItem.Alerts; // get the alerts
             // A null Alerts gives null rather than false, so an item with no alerts is shown as
             // unknown instead of as not triggered.
             if (alerts!=null)
            return new bool?(alerts.IsTriggered(refAlert));
             else { return (bool?)null; }
        }

        /// <summary>
        /// Looks up the column by its ColumnId and sets the RenderType of that row's cell; row must
        /// not be null because its Cells are read once the column is found.
        /// </summary>
        private void SetCellRenderType(GridRow row, ColumnId id, System.Type type)
        {
            object target;

            // When no column with this id is found, the type test below fails and the row is left
            // unchanged.
            target = gridHost.MainGrid.FindColumnById(id, null); // find the column 
            if (target is GridColumn column)
            {
                // The cast gives null for a cell that is not a GridCell, and that cell keeps its
                // current render type.
                GridCell cell = row.Cells[column] as GridCell; // find the cell corresponding to a column
                if (cell != null)
                    cell.RenderType = type;
            }
        }
        #endregion

    }
}
