/*
 * Applies the expiry-count and strike-count filters of the option chain control and refreshes its
 * grid columns. Each filter method resets filter state, clears an explicit selection, stores the
 * count clamped to at least 1, and acts only when something changed. When it does, it stops
 * real-time updates, marks filters as applied, raises its own event and then the general
 * filters-changed event, and redraws. RefreshChainColumns walks the grid's top-level rows and
 * processes child rows under rows that are not expanded. It adjusts column widths only when no
 * top-level row is expanded, then reschedules the planner's refresh timer.
 */
#region

using System;
using System.Collections;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using beeUI;
using galdaLio.Options;

#endregion

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        private void ApplyNumExpiriesFilter(int count)
        {
            // Set when the selection is cleared or the count differs; the events and the redraw
            // depend on it.
            bool changed = false;
            ResetFilterState();
            if (planner.ChainSelections != null)
            {
                // Dropping the explicit chain selections counts as a change even when the count
                // stays the same.
                planner.ChainSelections = null;
                changed = true;
            }
            // The raw count is compared before clamping. With atmStrikeIndex 1 and count 0, the
            // stored value stays 1, yet changed is set and the events still fire.
            if (atmStrikeIndex != count)
            {
                atmStrikeIndex = count;
                if (atmStrikeIndex < 1)
                    atmStrikeIndex = 1;
                changed = true;
            }
            if (changed)
            {
                // Real-time updates stop before any filter event is raised, so handlers see a
                // stopped feed.
                StopRealTime();
                filtersApplied = true;
                FireOnSetNumExpiriesFilter(atmStrikeIndex);
                FireOnFiltersChanged();
                OptionChainGrid.OptionChainGridControl.RedrawControl<AbstractPartControl>(this, 'ƪ', 491);
            }
        }

        private void ApplyNumStrikesFilter(int count)
        {
            bool changed = false;
            ResetFilterState();
            // Dropping the explicit strike price list counts as a change on its own.
            if (strikePrices != null)
            {
                strikePrices = null;
                changed = true;
            }
            // Same clamping as the expiry filter: a count of 0 or less is stored as 1, and the
            // comparison happens before the clamp.
            if (numStrikes != count)
            {
                numStrikes = count;
                if (numStrikes < 1)
                    numStrikes = 1;
                changed = true;
            }
            if (changed)
            {
                StopRealTime();
                filtersApplied = true;
                FireOnSetNumStrikesFilter(numStrikes);
                FireOnFiltersChanged();
                OptionChainGrid.OptionChainGridControl.RedrawControl<AbstractPartControl>(this, 'é', 168);
            }
        }

        private void RefreshChainColumns()
        {
            // Without an underlying, no rows or columns are processed and the refresh timer is
            // left untouched.
            if (underlying == null)
                return;
            var expanded = false;
            // Any top-level row that reports IsExpanded sets expanded; the children of that row
            // are not processed in this loop.
            foreach (GridElement element in ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 371, 305), 'ɦ', 589))
            {
                var row = element as GridRow;
                if (row == null) continue;
                if (!IxroLio.Chain.Properties.Resources.IsExpanded<GridContainer>(row, 659, 760))
                {
                    foreach (GridElement child in ctlQuickComparison.GetGridRows<GridContainer>(row, 'ĩ', 258))
                    {
                        // Children that are not rows, or that ShouldProcessRow rejects, are
                        // skipped. For each remaining row, put processing runs before strike
                        // processing.
                        if (!(child is GridRow childRow) || !ShouldProcessRow(childRow)) continue;
                        ProcessPutRow(childRow);
                        ProcessStrikeRow(childRow);
                    }
                    continue;
                }

                expanded = true;
            }

            // Column widths are changed only when no top-level row was found expanded.
            if (!expanded)
            {
                IEnumerator columns = IxroLio.Chain.Resources.ctlComparison.GetCollectionEnumerator<CollectionBase>(FrmExtendedChain.GetGridColumns<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 117, 55), 116, 113), 450, 503);
                // The finally block disposes the enumerator when it implements IDisposable,
                // including when a cast inside the loop throws.
                try
                {
                    while (columns.MoveNext())
                    {
                        var column = (GridColumn) columns.Current;
                        if (column == null) continue;
                        var tag = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(column, 4, 'j') as GenericColumnTag;
                        // Columns without a GenericColumnTag are left as they are.
                        if (tag == null) continue;
                        var columnId = (ChainColumns) tag.columnID;
                        // The listed column ids keep their current minimum width; every other
                        // tagged column goes through SetMinimumWidth.
                        switch (columnId)
                        {
                            case ChainColumns.OptionID:
                                break;
                            case ChainColumns.OpenInterest:
                                break;
                            case ChainColumns.IBMid:
                                break;
                            case ChainColumns.FunctionBSFullGamma:
                                break;
                            case ChainColumns.MidDola:
                                break;
                            case ChainColumns.SWonZero:
                                break;
                            case ChainColumns.MissedSpot:
                                break;
                            case ChainColumns.ProjectedDelta:
                                break;
                            case ChainColumns.ProjectedRho:
                                break;
                            case ChainColumns.FunctionBSBarriers:
                                break;
                            case ChainColumns.TextOpenInterest:
                                break;
                            case ChainColumns.TextOwnerShipSummary:
                                break;
                            case ChainColumns.FunctionOpenInterestChangeByNSPU:
                                break;
                            default:
                                IxroLio.Chain.Resources.Images.SetMinimumWidth<GridColumn>(column, 0, 960, 'ϱ');
                                break;
                        }
                    }
                }
                finally
                {
                    (columns as IDisposable)?.Dispose();
                }
            }

            // Runs after both passes whenever an underlying exists; a null timer is skipped.
            planner.RefreshTimer?.Change(250, 250);
        }
    }
}
