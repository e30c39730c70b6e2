/*
 * Handles grid events and the delete command for the mixed-legs strategy control. The two tooltip
 * handlers read the column's tag and show the security-property tooltip it names, for cells and
 * for headers. RebuildGridRows puts the rows back into the strategy's own leg order, but only when
 * no grouping or user sort is active and the strategy is not an EODCalculationsDiffsDataFeeder.
 * OnDeleteSecurities acts on the selected securities held by serializationHelper, or on the single
 * clicked security when none are selected, then marks the strategy changed and asks for an
 * immediate recalc.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeTheoreticals;
using IxroLio.UI.Controls;
using IxroLio.UI.Forms.Security_Editors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {

        #region Process Events

        /// <summary>
        /// Columns without a GenericColumnTag, or whose columnID is null, get no tooltip; otherwise
        /// the id is cast to Security.Properties and its text is looked up.
        /// </summary>
        private void OnGetCellToolTip(object sender, DevComponents.DotNetBar.SuperGrid.GridGetCellToolTipEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null)
                return;

            if (!(e.GridCell.GridColumn.Tag is beeUI.GenericColumnTag tag))
                return;
            if (tag.columnID == null)
                return;
            e.ToolTip = Security.GetPropertyTooltip((Security.Properties)tag.columnID);
        }

        /// <summary>
        /// Same lookup as the cell tooltip, applied to the column header.
        /// </summary>
        private void OnGetColumnHeaderToolTip(object sender, DevComponents.DotNetBar.SuperGrid.GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e == null || e.GridColumn == null)
                return;

            if (!(e.GridColumn.Tag is beeUI.GenericColumnTag tag))
                return;
            if (tag.columnID == null)
                return;
            e.ToolTip = Security.GetPropertyTooltip((Security.Properties)tag.columnID);
        }


        private void RebuildGridRows(object sender, DevComponents.DotNetBar.SuperGrid.GridEventArgs e)
        {
            if (strategy == null)
                return;
            bool isEOD = false;
            // Exact type comparison, so subclasses of EODCalculationsDiffsDataFeeder still go
            // through the reorder below.
            if (strategy.GetType() == typeof(EODCalculationsDiffsDataFeeder))
                isEOD = true;
            if (isEOD)
                return;

            bool sort = true;
            // When rows are grouped, the flat reorder below is skipped entirely.
            if ((grid.PrimaryGrid.GroupColumns != null) && (grid.PrimaryGrid.GroupColumns.Count > 0))
                return;

            //A sort chosen by the user is kept
            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn col in grid.PrimaryGrid.Columns)
            {
                if (col.SortDirection != DevComponents.DotNetBar.SuperGrid.SortDirection.None)
                {
                    sort = false;
                    break;
                }
            }
            if (!sort)
                return;

            //Sort!
            List<Security> sortedList = strategy.GetOrderedSecuritiesList();
            // Keyed by position in the strategy's ordered list, so iterating the dictionary yields
            // rows in that order; e.g. rows holding securities at positions 3, 0 and 1 are
            // re-added as 0, 1, 3.
            SortedDictionary<int, DevComponents.DotNetBar.SuperGrid.GridRow> sortedRows = new SortedDictionary<int, DevComponents.DotNetBar.SuperGrid.GridRow>();
            foreach (DevComponents.DotNetBar.SuperGrid.GridRow row in grid.PrimaryGrid.Rows)
            {
                if (!(row.Tag is Security scty))
                    continue;
                int index = sortedList.IndexOf(scty as Security);
                // Rows whose tag is not a Security, or whose security is not in the ordered list,
                // are skipped here and so are not re-added after the Clear below.
                if (index < 0)
                    continue;
                sortedRows.Add(index, row);
            }
            // Clearing and refilling inside one Begin/EndDataUpdate pair applies the reorder as a
            // single grid update.
            grid.PrimaryGrid.BeginDataUpdate();
            grid.PrimaryGrid.Rows.Clear();
            foreach (KeyValuePair<int, DevComponents.DotNetBar.SuperGrid.GridRow> pair in sortedRows)
            {
                grid.PrimaryGrid.Rows.Add(pair.Value);
            }
            grid.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Empties both the selection list and the clicked security, so callers must copy what they
        /// need before calling this.
        /// </summary>
        private void ClearSecurities()
        {
            serializationHelper.Securities.Clear();
            security = null;
        }

        #endregion

       

        #region UI Events

        /// <summary>
        /// Both info dialogs reuse frmEditDividends.OpenDividendDialog with createnew false,
        /// passing only resource text and caption.
        /// </summary>
        private static void ShowFirstInfoDialog()
        {
            frmEditDividends.OpenDividendDialog(Resources.ctlStrategyMixedLegs.FirstInfoMessage(), Resources.ctlStrategyMixedLegs.FirstInfoCaption(), createnew: false, null);
        }

        private static void ShowSecondInfoDialog()
        {
            frmEditDividends.OpenDividendDialog(Resources.ctlStrategyMixedLegs.SecondInfoMessage(), Resources.ctlStrategyMixedLegs.SecondInfoCaption(), createnew: false, null);
        }


        private void OnDeleteSecurities(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            // The clicked security and a copy of the selection are captured first because
            // ClearSecurities wipes both.
            object clicked = security;
            List<Security> securities = new List<Security>(serializationHelper.Securities);
            ClearSecurities();
            if (securities.Count > 0)
            {
                foreach (Security leg in securities)
                {
                    // If any selected leg is the underlying, the whole deletion is refused and no
                    // leg is removed, though the selection has already been cleared.
                    if (leg != null && leg == strategy.Underlying)
                    {
                        frmEditDividends.OpenDividendDialog(Resources.ctlStrategyMixedLegs.CannotRemoveUnderlyingMessage(), Resources.ctlStrategyMixedLegs.CannotRemoveUnderlyingCaption(), createnew: true, null);
                        return;
                    }
                }

                // Selecting as many securities as the grid has rows counts as deleting everything
                // and needs confirmation; any dialog result other than 100 cancels.
                if (securities.Count == grid.PrimaryGrid.Rows.Count)
                {
                    if (Resources.ctlEditUnderlyingGeneral.ShowMessageDialog(Resources.ctlStrategyMixedLegs.DeleteAllConfirmMessage(), Resources.ctlStrategyMixedLegs.DeleteAllConfirmCaption(), new string[] { Resources.ctlStrategyMixedLegs.YesButtonText(), Resources.ctlStrategyMixedLegs.NoButtonText() }, null, CtlPortfolioHistoryDataChart.DecodeString(22, 14, 1119915171, 5), CtlPortfolioHistoryDataChart.DecodeString(2, 6, 1119915168, 6), false, CtlPortfolioHistoryDataChart.DecodeString(16, 19, 1119915170, 4)) != 100)
                        return;
                }

                foreach (Security leg in securities)
                {
                    if (leg.Trades != null)
                        leg.Trades.Clear();
                    // Options are stopped from streaming, waiting for the stop, and hidden rather
                    // than removed from the strategy; every other security is removed.
                    if (leg is Option opt)
                    {
                        opt.StopRealTime(waitForStop: true);
                        opt.Hidden = true;
                        continue;
                    }
                    strategy.RemoveSecurity(leg, true);
                }
                m_fullRedrawRequired = true;
            }
            else
            {
                // With nothing selected, the fallback is the single clicked security; if it is not
                // a Security, nothing happens.
                if (!(clicked is Security single))
                    return;
                if (single == strategy.Underlying)
                {
                    frmEditDividends.OpenDividendDialog(Resources.ctlStrategyMixedLegs.CannotRemoveUnderlyingMessage(), Resources.ctlStrategyMixedLegs.CannotRemoveUnderlyingCaption(), createnew: true, null);
                    return;
                }
                if (single.Trades != null)
                    single.Trades.Clear();
                // Same handling as the multi-leg branch: options are stopped and hidden, other
                // securities are removed from the strategy.
                if (single is Option opt)
                {
                    opt.StopRealTime(waitForStop: true);
                    opt.Hidden = true;
                }
                else
                    strategy.RemoveSecurity(single, true);
                m_fullRedrawRequired = true;
            }
            // Reached only after something was deleted or hidden; marks the strategy modified and
            // requests recalculation right away.
            strategy.Changed = true;
            strategy.ImmediateRecalc = true;
        }

        #endregion
    }
}
