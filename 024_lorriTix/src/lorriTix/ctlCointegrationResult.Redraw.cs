/*
 * Rebuilds the cointegration result grid from its pairs and keeps the user's chosen pair selected
 * across rebuilds. Redraw moves itself onto the GUI thread and skips the work unless the updated
 * flag is set or the call is forced. It then recomputes each pair's grid results, recolors and
 * refilters the grid, and reselects the pair that GridSelectionChanged remembered. The updated
 * flag and the last-update time are read and written under a lock on the control itself.
 */
#region

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeHistoricalData.Financial;
using zalneBex;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;
using beeSettings.Filters;
using DevComponents.DotNetBar.SuperGrid;

using DotNetBarManager = DevComponents.DotNetBar.DotNetBarManager;
#endregion


namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        public virtual bool Redraw(bool forced = false)
        {
            var redrawResult = false;

            // A call from another thread runs synchronously through Invoke and returns the nested
            // call's result, so the grid is touched only on the thread recorded in m_guiThreadID.
            if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
            {
                var invokedResult = false;
                Invoke(
                    (MethodInvoker)delegate
                    {
                        invokedResult = Redraw(forced);
                    });
                return invokedResult;
            }

            try
            {
                // An unforced call returns false without touching the grid when no update has been
                // flagged since the last redraw.
                if (!forced)
                {
                    bool exit;
                    lock (this)
                    {
                        exit = !updated;
                    }

                    if (exit)
                    {
                        return redrawResult;
                    }
                }

                // The selected pair is captured before recalculation so it can be reselected
                // afterwards; only the visible columns are passed to non-static pairs.
                var selectedPair = m_currentlySelectedPair;
                var columns = new List<GridColumn>();
                foreach (GridColumn item in grd.PrimaryGrid.Columns)
                {
                    if (!item.Visible) continue;
                    columns.Add(item);
                }

                // The finally block ensures EndUpdate runs even if a pair's calculation throws;
                // that error is logged and the redraw continues.
                grd.PrimaryGrid.BeginUpdate();
                try
                {
                    foreach (var item in Pairs)
                    {
                        if (item.IsStatic)
                        {
                            item.CalculateGridResults();
                        }
                        else
                        {
                            item.CalculateGridResults(columns);
                        }
                    }

                    ColorizeGrid();
                }
                catch (Exception err)
                {
                    Logger.Overspread.Error(err);
                }
                finally
                {
                    grd.PrimaryGrid.EndUpdate();
                }

                CalculateFilters();

                // Select and scroll to the currently selected pair in the grid
                if (selectedPair != null && (!grd.Focused || !mnuPopup.Visible))
                {
                    var rowindex = 0;
                    // The search is skipped only when the grid has focus and the popup menu is
                    // showing. It scans virtual rows 0 through MaxRowIndex inclusive and matches
                    // the row Tag by reference.
                    while (rowindex <= grd.PrimaryGrid.VirtualRows.MaxRowIndex)
                    {
                        var vrow = grd.PrimaryGrid.VirtualRows[rowindex] as GridRow;
                        if (vrow != null)
                        {
                            var cp = vrow.Tag as CointegrationPair;
                            if (cp != null && cp == selectedPair)
                            {
                                vrow.SetActive();
                                grd.PrimaryGrid.SetSelectedRows(vrow.Index, 1, true);
                                break;
                            }
                        }
                        rowindex++;
                    }
                }

                // An exception before this point leaves updated set, so the next unforced call
                // tries again.
                lock (this)
                {
                    m_lastUpdate = DateTime.Now;
                    updated = false;
                }

                redrawResult = true;
            }
            catch (Exception err1)
            {
                Logger.Overspread.Error(err1);
                redrawResult = false;
            }

            return redrawResult;
        }

        private void GridSelectionChanged(object sender, GridEventArgs e)
        {
            // The pair is cleared first, so a null or untagged selection leaves none remembered;
            // otherwise the first selected row tagged with a pair wins.
            m_currentlySelectedPair = null;

            var rows = grd.PrimaryGrid.GetSelectedRows();

            if (rows == null)
            {
                return;
            }

            foreach (var r in rows)
            {
                var gridRow = r as GridRow;

                if (gridRow == null)
                {
                    continue;
                }

                var coint = gridRow.Tag as CointegrationPair;

                if (coint != null)
                {
                    m_currentlySelectedPair = coint;
                    return;
                }
            }
        }
    }
}
