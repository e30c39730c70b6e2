/*
 * Clears, locates, highlights and reloads rows of the options-chain grid owned by this control.
 * ClearChain detaches each row's tag and empties both the grid and planner.OptionList.
 * ReloadChainIfEmpty and ChainUpdate check the strategy's underlying and start a chain download,
 * handing a context or refresher object a callback for when the download finishes.
 * ReloadChainIfEmpty downloads only when the chain holds no entries, while ChainUpdate always
 * downloads once its guards pass. InitializeCollections replaces the column bookkeeping
 * collections before the grid columns are rebuilt.
 */
namespace IxroLio.Chain.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using IxroLio.Chain.Forms;

    using galdaLio.Underlyings;
    using galdaLio.Strategies;
    using galdaLio.Options;
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using beeUI;

    public partial class ctlChain : IxroLio.UI.AbstractPartControl
    {
        public void ClearChain()
        {
            // If this check returns true, nothing is cleared.
            if (CtlSimpleChain.IsControlActive<Control>(this, 390, 410))
                return;

            // When called off the UI thread, the control sends a window message to its own handle
            // and returns without clearing on this thread.
            if (this.InvokeRequired)
            {
                frmQuickComparison.SendMessage(HWND, 1030u, IntPtr.Zero, IntPtr.Zero, 942, '\u03A3');
                return;
            }

            // Each top-level row's child rows have their tags set to null first, then the row's
            // own tag, so no row keeps its old tag after the rows are removed.
            foreach (GridElement element in superGrid.PrimaryGrid.Rows)
            {
                var br = element as GridRow;
                if (br is GridRow)
                {
                    foreach (GridElement child in br.Rows)
                    {
                        var gr = child as GridRow;
                        if (gr is GridRow)
                            CtlSimpleChain.AssignElementTag<object, GridElement>(gr, null, 404, 427);
                    }
                    CtlSimpleChain.AssignElementTag<object, GridElement>(br, null, 642, 701);
                }
            }

            // Row removal is wrapped in Begin/EndDataUpdate so the grid applies the change in one
            // batch.
            superGrid.PrimaryGrid.BeginDataUpdate();
            beeSuperGrid.ClearRowsForContainer(superGrid.PrimaryGrid);
            superGrid.PrimaryGrid.EndDataUpdate();
            // The planner's option list is cleared only if it exists; a null list is left as null.
            if (planner.OptionList != null)
                planner.OptionList.Clear();
        }

        /// <summary>
		/// Clears cursor position that could be stored from last time
		/// </summary>
		private void ResetCachedRow()
        {
            planner.SortColumn = null;
            selectedRow = null;
        }

        /// <summary>
        /// Returns the top-level row that holds rowOption: rowOption itself if it is top-level, or
        /// its parent if it is a direct child, e.g. child C under parent P gives P. Only one level
        /// of nesting is searched, and null input or no match gives null.
        /// </summary>
        private GridRow FindNextRow(GridRow rowOption)
        {
            if (rowOption == null)
                return null;

            foreach (GridRow row1 in superGrid.PrimaryGrid.Rows)
            {
                if (row1 == null)
                    continue;
                if (row1 == rowOption)
                    return rowOption;

                bool parentFound = false;
                foreach (GridRow row2 in row1.Rows)
                {
                    if (row2 == rowOption)
                    {
                        parentFound = true;
                        break;
                    }
                }
                if (parentFound == true) return row1;
            }
            // not found, search was unsuccessful
            return null;
        }

        /// <summary>
        /// Turns highlighting on or off for the Gamma and Delta cells when calls is set, and for
        /// GammaPut and DeltaPut when puts is set. Both flags may be set together, and cells that
        /// are not PriceGridCell are skipped.
        /// </summary>
        private void SetRowHighlight(GridRow rowOption, bool enable, bool calls, bool puts)
        {
            if (rowOption == null) return;

            PriceGridCell gridCell;

            if (calls)
            {
                gridCell = superGrid.GetCell(rowOption, ChainColumns.Gamma) as PriceGridCell;
                if ((gridCell is PriceGridCell))
                    gridCell.EnableHighlight = enable;

                gridCell = superGrid.GetCell(rowOption, ChainColumns.Delta) as PriceGridCell;
                if ((gridCell is PriceGridCell))
                    gridCell.EnableHighlight = enable;
            }

            if (puts)
            {
                gridCell = superGrid.GetCell(rowOption, ChainColumns.GammaPut) as PriceGridCell;
                if (gridCell != null)
                    gridCell.EnableHighlight = enable;

                gridCell = superGrid.GetCell(rowOption, ChainColumns.DeltaPut) as PriceGridCell;
                if ((gridCell is PriceGridCell))
                    gridCell.EnableHighlight = enable;
            }
        }

        /// <summary>
        /// value is stored as the planner's loaded state and controls whether the copy, tools and
        /// divider menu items are shown.
        /// </summary>
        private void InitializeCollections(bool value)
        {
            planner.IsLoaded = value;
            // Fresh empty collections replace the old ones, so BuildChainGridColumns at the end
            // starts without entries from a previous layout.
            columnMap = new Dictionary<ChainColumns, GridColumn>();
            visibleColumns = new List<ChainColumns>();
            hiddenColumns = new List<ChainColumns>();
            defaultColumns = new List<ChainColumns>();
            chooserItems = new List<Tuple<object, string>>();

            planner.ColumnIndexes = new Dictionary<GridColumn, int>();

            frmQuickComparison.SetItemVisible<ToolStripItem>(planner.CopyItem, value, 304, '\u011B');
            frmQuickComparison.SetItemVisible<ToolStripItem>(planner.ToolsItem, value, 387, '\u01A8');
            frmQuickComparison.SetItemVisible<ToolStripItem>(planner.MenuDivider, value, 1006, '\u03C5');

            // Real-time updates are stopped only when the chain is marked as not loaded.
            if (value == false)
                StopRealTime();
            BuildChainGridColumns();
        }

        /// <summary>
		/// When chain is cleared, this method re-adds evetything needed
		/// </summary>
		public void ReloadChainIfEmpty()
        {
            var context = new ReloadContext();
            context.owner = this;

            // Each guard returns without downloading: no strategy, no underlying, a download
            // already in progress, no chain object, or a chain that already has at least one
            // entry.
            if (strategy == null) return;

            if (IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 390, '\u01FC') == null)
                return;

            if (IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadDownloadingFlag<Underlying>(
                    IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 539, '\u0261'), 197, 230))
                return;

            context.target = IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 1004, '\u0396');

            if (ctlQuickComparison.GetOptionsChain<Underlying>(context.target, 629, '\u025F') == null)
                return;

            if (frmQuickComparison.GetChainCount<DataFeed.OptionChain>(ctlQuickComparison.GetOptionsChain<Underlying>(context.target, 363, '\u0141'), 711, 650) >= 1)
                return;

            var onLoaded = new Action(context.LoadChainData);

            // Flags are QuickDownNoComputation alone, or Background plus QuickDownNoComputation
            // when the planner is busy.
            var downloadFlags = planner.IsBusy ? OptionsChainDownloadFlags.Background : default(OptionsChainDownloadFlags);

            downloadFlags |= OptionsChainDownloadFlags.QuickDownNoComputation;

            // The download calls context.LoadChainData when it finishes.
            context.target.StartDownloadChain(downloadFlags, onLoaded);
        }

        /// <summary>
        /// notifyCompletion is kept on the refresher as onRefreshed.
        /// </summary>
        public void ChainUpdate(Action notifyCompletion = null)
        {
            var refresher = new ChainDataRefresher();
            refresher.owner = this;
            refresher.onRefreshed = notifyCompletion;

            // Outside single-strategy mode only the layout-changed handler is raised, and
            // notifyCompletion is not called on this path.
            if (this.ControlMode != ChainControlMode.ChainModeSingleStrategy)
            {
                layoutChangedHandler?.Invoke(this, EventArgs.Empty);
                return;
            }

            if (strategy == null)
                return;

            if (IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 1019, '\u0381') == null)
                return;

            if (IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadDownloadingFlag<Underlying>(
                    IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 840, '\u0332'), 294, 261))
                return;

            refresher.target = IxroLio.Chain.Properties.Resources.GetStrategyUnderlying<StrategyContext>(strategy, 649, '\u02F3');

            var onRefreshed = new Action(refresher.RefreshChainData);

            // The underlying's abort flag is reset before the new download starts.
            OptionChainGrid.PropertyGridCell.ResetAbortFlag<Underlying>(refresher.target, '\u011C', '\u015A');

            var downloadFlags = planner.IsBusy ? OptionsChainDownloadFlags.Background : default(OptionsChainDownloadFlags);

            downloadFlags |= OptionsChainDownloadFlags.QuickDownNoComputation;

            // Unlike ReloadChainIfEmpty, this downloads even when the chain already has entries,
            // and calls refresher.RefreshChainData when finished.
            refresher.target.StartDownloadChain(downloadFlags, onRefreshed);
        }
    }
}
