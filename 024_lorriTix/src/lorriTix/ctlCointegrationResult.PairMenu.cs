/*
 * Context-menu handlers for the result grid. Each one walks the grid's currently selected rows,
 * reads the CointegrationPair stored in each row's Tag, and skips a row when the pair or a
 * selection it needs is null. The chart and watchlist handlers fire once for each usable row and
 * side, and the full-analysis handler invokes onCreateView once for each pair. The monitor handler
 * gathers the usable pairs into one list and makes a single call. No state is kept between clicks,
 * so the only input is the grid selection at the moment of the click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        #region Open analisys on full

        /// <summary>
        /// Invokes onCreateView for each selected pair with VIEW_COMPLETE, a null third argument
        /// and Guid.Empty. With no handler attached, the null-conditional call does nothing, but
        /// the rows are still walked.
        /// </summary>
        protected void MnuFullAnalisys_Click(object sender, EventArgs e)
        {
            foreach (GridRow _row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (_row == null)
                    continue;

                // A row whose Tag is missing or holds another type yields null here and is skipped
                // by the next check.
                var cointPair = _row.Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                onCreateView?.Invoke(cointPair, TCointergationView.VIEW_COMPLETE, null, Guid.Empty);
            }

        }

        #endregion Open analisys on full

        #region Open results on symbol0
        /// <summary>
        /// Opens one chart per row from AssetA's selection. If three rows are selected and one
        /// lacks AssetA, two charts open, and the skipped row gives no notice.
        /// </summary>
        protected void MnuOpenSymbol0_Click(object sender, EventArgs e)
        {
            foreach (GridRow _row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (_row == null)
                    continue;

                var cointPair = (_row as GridRow).Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                if (cointPair.AssetA == null)
                    continue;

                if (cointPair.AssetA.selection == null)
                    continue;

                FireOnCreateChart(cointPair.AssetA.selection);
            }
        }
        #endregion Open results on symbol0

        #region Open results on symbol1
        /// <summary>
        /// Mirrors the AssetA handler, but every check and the chart use Actions and its selection
        /// instead.
        /// </summary>
        protected void MnuOpenSymbol1_Click(object sender, EventArgs e)
        {
            foreach (GridRow _row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (_row == null)
                    continue;

                var cointPair = (_row as GridRow).Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                if (cointPair.Actions == null)
                    continue;

                if (cointPair.Actions.selection == null)
                    continue;

                FireOnCreateChart(cointPair.Actions.selection);
            }
        }
        #endregion Open results on symbol1

        #region Open results on symbol0 and symbol1
        /// <summary>
        /// All four checks must pass before either chart opens, so a row with only one usable side
        /// opens nothing, unlike the single-side handlers. Two valid rows open four charts,
        /// alternating AssetA then Actions for each row.
        /// </summary>
        protected void MnuOpenBoth_Click(object sender, EventArgs e)
        {
            foreach (GridRow _row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (_row == null)
                    continue;

                var cointPair = (_row as GridRow).Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                if (cointPair.AssetA == null)
                    continue;

                if (cointPair.AssetA.selection == null)
                    continue;

                if (cointPair.Actions == null)
                    continue;

                if (cointPair.Actions.selection == null)
                    continue;

                FireOnCreateChart(cointPair.AssetA.selection);
                FireOnCreateChart(cointPair.Actions.selection);
            }
        }
        #endregion Open results on symbol0 and symbol1

        #region Add pairs to monitor
        /// <summary>
        /// Returns before scanning when no handler is attached. Otherwise it keeps only pairs whose
        /// AssetA and Actions selections are both set.
        /// </summary>
        private void CollectPairsToMonitor(object c, EventArgs e)
        {
            if (onAddPairsToMonitor == null)
                return;

            List<CointegrationPair> cpList = new List<CointegrationPair>();
            foreach (GridRow row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (row == null)
                    continue;

                var cointPair = (row as GridRow).Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                if (cointPair.AssetA == null)
                    continue;

                if (cointPair.AssetA.selection == null)
                    continue;

                if (cointPair.Actions == null)
                    continue;

                if (cointPair.Actions.selection == null)
                    continue;

                cpList.Add(cointPair);
            }

            // The handler is called exactly once per click, even when cpList is empty because no
            // selected row qualified.
            onAddPairsToMonitor(cpList);
        }
        #endregion Add pairs to monitor

        #region Add symbol0 to Watchlist
        /// <summary>
        /// Raises FireOnAddToWatchlist once for each selected row whose AssetA selection is set, so
        /// selecting several rows with the same selection sends it several times.
        /// </summary>
        private void AddFirstToWatchlist(object c, EventArgs e)
        {

            foreach (GridRow row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (row == null)
                    continue;

                var cointPair = (row as GridRow).Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                if (cointPair.AssetA == null)
                    continue;

                if (cointPair.AssetA.selection == null)
                    continue;

                FireOnAddToWatchlist(cointPair.AssetA.selection);
            }
        }
        #endregion Add symbol0 to Watchlist

        #region Add symbol1 to Watchlist
        /// <summary>
        /// Works like AddFirstToWatchlist, but it checks Actions and sends Actions.selection.
        /// </summary>
        private void AddSecondToWatchlist(object c, EventArgs e)
        {
            foreach (GridRow row in this.grd.PrimaryGrid.GetSelectedRows())
            {
                if (row == null)
                    continue;

                var cointPair = (row as GridRow).Tag as CointegrationPair;
                if (cointPair is CointegrationPair == false)
                    continue;

                if (cointPair.Actions == null)
                    continue;

                if (cointPair.Actions.selection == null)
                    continue;

                FireOnAddToWatchlist(cointPair.Actions.selection);
            }
        }
        #endregion Add symbol1 to Watchlist
    }
}
