/*
 * Handles the chain grid's events: tooltips, column-layout changes, price-cell formatting and
 * scrolling, plus locked accessors for the planner's selected options. Each row's tag pairs the
 * call option (first item) with the put option (second item), and the formatter picks one side by
 * the cell's column. When the user reorders columns, the visible column order is rebuilt from the
 * grid and, under some conditions, handed to the strategy before listeners are notified.
 */
using System;
using System.Collections.Generic;

using calneVo;
using galdaLio;
using galdaLio.Options;
using beeUI;

using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        #region Private Methods
        
        #region Event Handlers

        private void GetCellToolTip(object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellToolTipEventArgs e)
        {
            ChainColumns columnEnum;

            // Cancelled up front so that any early return shows no tooltip; it is re-enabled only
            // once a column text is found.
            e.Cancel = true;

            if (e.GridCell == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            object tag = GetColumnText(e.GridCell.GridColumn, out columnEnum);
            e.ToolTip = (string)tag;

            e.Cancel = false;
        }

        private void RebuildColumnLayout(object sender, GridColumnEventArgs e)
        {
            // Keyed by DisplayIndex so enumeration yields columns in on-screen left-to-right
            // order; Add throws if two visible columns share a DisplayIndex.
            var reOrderedlist = new SortedDictionary<int, Tuple<object, string>>();

            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn gColumn in this.superGrid.PrimaryGrid.Columns)
            {
                if (gColumn.Tag == null)
                {
                    continue;
                }

                ChainColumns columnEnum = new ChainColumns();
                string name = GetColumnText(gColumn, out columnEnum);

                var tuple = new Tuple<object, string>(columnEnum, name);

                // Hidden and untagged columns are left out, so only visible columns reach the
                // saved layout.
                if (!gColumn.Visible)
                {
                    continue;
                }

                reOrderedlist.Add(gColumn.DisplayIndex, tuple);
            }

            // The layout is persisted only in this combination of states; FireOnLayoutChanged
            // below runs whatever the state.
            if (!this.WhatIf && this.CanHaveRealTime && this.CanEdit && this.ControlMode == ChainControlMode.Normal)
            {
                if (this.strategy != null)
                {
                    var columns = new List<int>();

                    foreach (var pair in reOrderedlist)
                    {
                        // Stores each column as its ChainColumns integer value, in display order.
                        var columnsInt = (int)(ChainColumns)pair.Value.Item1;

                        columns.Add(columnsInt);
                    }

                    this.strategy.SetChainColumnsLayout(columns);
                }
            }

            FireOnLayoutChanged();
        }

        private void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            // locate the row's option pair
            var maybeTuple = e.GridCell.GridRow.Tag as Tuple<Option, Option>;
            if (maybeTuple == null) return;

            // adjust formatted value
            var element = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (!(element is GenericColumnTag) || element.columnID == null)
            {
                return;
            }

            // The column tag's columnID selects which side of the pair formats the cell; unlisted
            // columns keep the grid's default text.
            var columnEnum = (ChainColumns)element.columnID;

            double value = 0;
            int decimals = 0;
            galdaLio.Security security = null;

            switch (columnEnum)
            {
                case ChainColumns.CallDetails:
                    // Details columns bypass numeric formatting and use the security's formatted
                    // Details property; a null side leaves FormattedValue null.
                    e.FormattedValue = ((Security)maybeTuple.Item1)?.FormattedPropertiesMap[Security.Properties.Details].Invoke();
                    return;

                case ChainColumns.PutDetails:
                    e.FormattedValue = ((Security)maybeTuple.Item2)?.FormattedPropertiesMap[Security.Properties.Details].Invoke();
                    return;

                case ChainColumns.CALL_BID:
                case ChainColumns.CALL_ASK:
                    security = maybeTuple.Item1;
                    break;

                case ChainColumns.PUT_BID:
                case ChainColumns.PUT_ASK:
                case ChainColumns.PUT_LAST:
                case ChainColumns.PutTheoreticalPrice:
                    security = maybeTuple.Item2;
                    break;

                default:
                    return;
            }

            if (security == null)
            {
                return;
            }

            // Decimals start at zero, so the security's PriceDecimalDigits alone sets the
            // precision.
            decimals += security.PriceDecimalDigits;

            try
            {
                value = e.GridCell.Value.ConvertToDouble();
            }
            catch
            {
                // A value that cannot be converted, or is NaN below, keeps the default formatting
                // instead of throwing from the event.
                return;
            }

            if (double.IsNaN(value))
            {
                return;
            }

            // use the symbol's price format when available
            if (security.Symbol != null)
            {
                e.FormattedValue = security.Symbol.GetPriceString(value, decimals, false);
                return;
            }

            // For example, 2 digits gives "0.00", so 1.5 prints as "1.50"; 0 or fewer digits gives
            // "0", so 1.5 prints as "2" after rounding.
            var dFormat = (decimals <= 0 ? "0" : "0." + new string('0', decimals));

            e.FormattedValue = value.ToString(dFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        private void OnGridScroll(object sender, GridScrollEventArgs e)
        {
            var refreshTimer = this.planner.RefreshTimer;

            if (refreshTimer == null)
            {
                return;
            }

            // Reschedules the planner's refresh timer to fire after 250 ms and then every 250 ms
            // while scrolling continues.
            refreshTimer.Change(250, 250);
        }

        #endregion //Event Handlers

        private List<Option> GetComparisonOptions()
        {
            List<Option> list = null;

            // Reads under syncLock so the planner's selection is not swapped by
            // SetComparisonOptions mid-read.
            lock (this.syncLock)
            {
                list = this.planner.SelectedOptions;
            }

            return list;
        }

        private void SetComparisonOptions(List<Option> value)
        {
            lock (this.syncLock)
            {
                // Written under the same syncLock used by GetComparisonOptions.
                this.planner.SelectedOptions = value;
            }
        }

        #endregion //Private Methods
    }
}
