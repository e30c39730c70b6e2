/*
 * Fills the cells of one watchlist grid row from its RowTag and keeps the row hierarchy up to
 * date. PopulateRow writes the symbol details, money-management amounts, bar statistics,
 * periodicity and status, then subscribes profit/loss and adds one set of cells per scripted
 * indicator and per alert. Indicators and alerts come from the shared dataManagerState. Alert
 * cells are matched to grid columns through each column's Tag. PopulateChildRows walks a row and
 * its descendants, refreshing only the four money-management cells. HandleRowAction is an event
 * handler that receives a RowTag as sender, finds that tag's grid row and repopulates it in full.
 */
#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using DevComponents.DotNetBar.SuperGrid;

using beeUI;
using beeBook;
using calneVo;
using lorreRia;
using static dalmeRel.Resources.frmDataManagerIndicatorParameters2;
using static dalmeRel.Resources.DataManagerUI2;
using static dalmeRel.Resources.frmWatchlistLoadFromPortfolio;
using DevComponents.DotNetBar.Controls;
using DataFeed;
using Support;
#endregion

namespace dalmeRel
{
    public partial class DataManagerUI2 : ctlWatchlist, IDisposable
    {
        #region Private Common

        /// <summary>
        /// Does nothing if either the row or its tag is null, so callers need not check before
        /// calling.
        /// </summary>
        private void PopulateRow(GridRow e, RowTag m)
        {
            if (e == null)
                return;

            if (m == null)
                return;

            // The row ID cell is cleared to null rather than filled from the tag.
            SetCellValue(e, ColumnId.gctRowID, null, false);
            SetCellValue(e, ColumnId.gctDataSource, m.ChartSelection.SymbolSelection.DataFeed, false);
            SetCellValue(e, ColumnId.gctDataSymbol, m.ChartSelection.SymbolSelection.Symbol, false);
            SetCellValue(e, ColumnId.gctSymbolName, ChartSelectionForm.GetSymbolNameOrSector(m.ChartSelection.SymbolSelection, 149, 'Û'), false);
            SetCellValue(e, ColumnId.gctSymbolName, ChartSelectionForm.GetSymbolNameOrSector(m.ChartSelection.SymbolSelection, 365, 'ģ'), false);
            SetCellValue(e, ColumnId.gctSymbolDescriptor, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetSymbolDescriptor(m.ChartSelection.SymbolSelection, '͌', '̀'), false);

            SetCellValue(e, ColumnId.gctUserNotes, m.UserNotes, false);
            SetCellValue(e, ColumnId.gctBarsCount, m.ChartSelection.BarsCount, false);

            SetCellValue(e, ColumnId.gctRowPrice, dalmeRel.Properties.Resources.GetRowPrice(m, 1019, 'π'), false);
            SetCellValue(e, ColumnId.gctRowPriceValue, dalmeRel.Resources.DataManagerUI2.GetRowPriceValue(m, 698, 'ˠ'), false);

            SetCellValue(e, ColumnId.gctCurrencyCode, dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName(m.ChartSelection.SymbolSelection, 297, 270), false);
            SetCellValue(e, ColumnId.gctExchange, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetSymbolDescriptor(m.ChartSelection.SymbolSelection, 'ʱ', '˼'), false);
            SetCellValue(e, ColumnId.gctCurrencyText, SettingsForm.GetCurrencyText(m.ChartSelection.SymbolSelection, 1002, 'ι'), false);
            SetCellValue(e, ColumnId.gctSector, ChartSelectionForm.GetSymbolNameOrSector(m.ChartSelection.SymbolSelection, 586, 'ȅ'), false);
            SetCellValue(e, ColumnId.gctISIN, m.ChartSelection.SymbolSelection.ISIN, false);

            // A strike is shown only when it exceeds double.Epsilon, so zero or negative strikes
            // leave the cell empty. Invariant culture keeps the decimal point fixed: 105.5 prints
            // as "105.5" even under a locale that uses a comma.
            SetCellValue(e, ColumnId.gctStrike, m.ChartSelection.SymbolSelection.Strike > double.Epsilon ? m.ChartSelection.SymbolSelection.Strike.ToString(CultureInfo.InvariantCulture) : string.Empty, false);
            // The Right cell stays blank when either of the two checks on Right succeeds;
            // otherwise the Right value is shown unchanged.
            SetCellValue(e, ColumnId.gctRight, dalmeRel.Resources.frmWatchlistLoadFromPortfolio.CheckPathValid(m.ChartSelection.SymbolSelection.Right, 'ʝ', 719) || ChartSelectionForm.AreEqual(m.ChartSelection.SymbolSelection.Right, frmDataManagerIndicatorParameters2.DecryptString(0, 1661190082, 1), 948, 'υ') ? string.Empty : m.ChartSelection.SymbolSelection.Right, false);

            // Currency symbols go onto the three amount cells before their values are written
            // further down. The as-cast skips a cell that is missing or is not a CurrencyGridCell.
            CurrencyGridCell currencyCell = FindCell(e, ColumnId.gctTakeProfitAmount) as CurrencyGridCell;
            if (currencyCell != null)
                ControlHelpers.SetCurrencySymbol(currencyCell, dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName(m.ChartSelection.SymbolSelection, 479, 505), 'Å', 212);

            currencyCell = FindCell(e, ColumnId.gctStopLossAmount) as CurrencyGridCell;
            if (currencyCell != null)
                ControlHelpers.SetCurrencySymbol(currencyCell, dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName(m.ChartSelection.SymbolSelection, 139, 173), '\u0012', 3);

            currencyCell = FindCell(e, ColumnId.gctTrailingStopAmount) as CurrencyGridCell;
            if (currencyCell is CurrencyGridCell)
                ControlHelpers.SetCurrencySymbol(currencyCell, dalmeRel.Resources.frmWatchlistMoneyManagement.GetSymbolName(m.ChartSelection.SymbolSelection, 695, 657), 'ɪ', 635);

            SetCellValue(e, ColumnId.gctTakeProfitAmount, m.TakeProfitAmount, false);
            SetCellValue(e, ColumnId.gctStopLossAmount, m.StopLossAmount, false);
            SetCellValue(e, ColumnId.gctTrailingStopAmount, m.TrailingStopAmount, false);
            SetCellValue(e, ColumnId.gctTrailingStopRiskPercent, m.TrailingStopRiskPercent, false);

            // Point value and lot size are stored as invariant-culture strings, not as numbers.
            SetCellValue(e, ColumnId.gctPointValue, m.ChartSelection.SymbolSelection.PointValue.ToString(CultureInfo.InvariantCulture), false);
            SetCellValue(e, ColumnId.gctLotSize, m.ChartSelection.SymbolSelection.LotSize.ToString(CultureInfo.InvariantCulture), false);
            SetCellValue(e, ColumnId.gctLastPriceValue, dalmeRel.Resources.DataManagerUI2.GetRowPriceValue(m, 111, '4'), false);

            SetCellValue(e, ColumnId.gctRangeBarsNumSwings, dalmeRel.Resources.frmWatchlistMoneyManagement.GetRangeBarsNumSwings(m, 'ȥ', 'ȳ'), false);
            SetCellValue(e, ColumnId.gctRangeBarsRedStat, dalmeRel.Resources.DataManager.GetRangeBarsRedStat(m, 97, 13), false);
            SetCellValue(e, ColumnId.gctBarCount, frmDataManagerIndicatorParameters2.GetBarCount(m, 138, 190), false);
            SetCellValue(e, ColumnId.gctRangeBarsGreenStat, dalmeRel.Resources.DataManager.GetRangeBarsGreenStat(m, 356, 'ň'), false);
            SetCellValue(e, ColumnId.gctRangeBarsRedCount, dalmeRel.Resources.DataManager.GetRangeBarsRedStat(m, 854, 827), false);
            SetCellValue(e, ColumnId.gctRangeBarsPattern, ProgressForm.GetRangeBarsPattern(m, '̄', '̃'), false);
            SetCellValue(e, ColumnId.gctBarsTotal, frmDataManagerIndicatorParameters2.GetBarCount(m, 216, 237), false);

            SetCellValue(e, ColumnId.gctBrokerImpliedVolatility, m.BrokerImpliedVolatility, false);
            SetCellValue(e, ColumnId.gctFastTradingQuantity, m.FastTradingQuantity, false);

            SetCellValue(e, ColumnId.gctChartPeriodicity, DataFeed.ChartSelection.GetPeriodicityTitle(m.ChartSelection.Periodicity, m.ChartSelection.Interval), false);

            // For an ERROR status the download error message is appended after a colon; for
            // example, a message of "timeout" gives "<status text>: timeout". Every other status
            // shows only its text.
            WatchlistRowStatus xStatus = m.Status;
            if (xStatus == WatchlistRowStatus.ERROR)
            {
                var str = string.Format("{0}: {1}", xStatus.AsText(), m.DownloadErrorMessage);
                SetCellValue(e, ColumnId.gctWatchlistRowStatus, str, false);
            }
            else
            {
                SetCellValue(e, ColumnId.gctWatchlistRowStatus, xStatus.AsText(), false);
            }

            // Profit/loss is subscribed only after the row's cells have been filled.
            SubscribeProfitLoss(e, false);

            // Indicator cells are built in the order of the ScriptedIndicators list, one call per
            // indicator.
            for (int iRow = 0; iRow < dataManagerState.ScriptedIndicators.Count; iRow++)
            {
                DataManagerScriptedIndicator dmIndicatorItem = dataManagerState.ScriptedIndicators[iRow];

                BuildIndicatorCells(e, dmIndicatorItem);
            }

            // For each alert, the loop scans the grid columns for the one whose Tag is that same
            // alert instance, compared by reference. It adds the alert to the row at the first
            // match. Alerts with no matching column add nothing, and null alerts are skipped.
            foreach (KeyValuePair<Guid, DataManagerAlert> kvp in dataManagerState.AlertsById)
            {
                DataManagerAlert dmaThis = kvp.Value;

                if (dmaThis == null)
                    continue;

                foreach (GridColumn gc in symbolGrid.PrimaryGrid.Columns)
                {
                    if (gc == null)
                        continue;

                    DataManagerAlert dmaColumn = gc.Tag as DataManagerAlert;

                    // Columns whose Tag is null or is not a DataManagerAlert are passed over.
                    if (dmaColumn is DataManagerAlert) { }
                    else continue;

                    if (dmaColumn != dmaThis) continue;

                    AddAlertToRow(e, dmaThis, gc);

                    break;
                }
            }

            return;
        }

        /// <summary>
        /// Recursive and depth-first. A row whose Tag is a RowTag gets its take-profit, stop-loss,
        /// trailing-stop and risk-percent cells rewritten. Every child GridRow is then visited,
        /// even when the parent has no RowTag. The recursion depth equals the nesting depth of the
        /// grid.
        /// </summary>
        private void PopulateChildRows(GridRow e)
        {
            if (e == null)
                return;

            RowTag tag = e.Tag as RowTag;

            if (tag is RowTag)
            {
                SetCellValue(e, ColumnId.gctTakeProfitAmount, tag.TakeProfitAmount, false);
                SetCellValue(e, ColumnId.gctStopLossAmount, tag.StopLossAmount, false);
                SetCellValue(e, ColumnId.gctTrailingStopAmount, tag.TrailingStopAmount, false);
                SetCellValue(e, ColumnId.gctTrailingStopRiskPercent, tag.TrailingStopRiskPercent, false);
            }

            foreach (GridElement gcRow in e.Rows)
            {
                GridRow gr = gcRow as GridRow;

                // Child elements that are not GridRows are skipped, and the recursion does not
                // descend into them.
                if (gr is GridRow) { } else continue;

                PopulateChildRows(gr);
            }
        }

        #endregion

        /// <summary>
        /// Only a RowTag sender is handled; any other sender is ignored. If the tag has no row in
        /// the grid, nothing happens.
        /// </summary>
        private void HandleRowAction(object sender, EventArgs e)
        {
            if (sender is RowTag) { } else return;

            GridRow gr = FindGridRow((RowTag)sender, null);

            if (gr == null)
                return;

            // The whole row is rebuilt, not just the changed cells. This also repeats the
            // profit/loss subscription and the indicator and alert cell setup.
            PopulateRow(gr, (RowTag)sender);
        }

    }
}
