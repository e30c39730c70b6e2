/*
 * Hosts a grid that lists the legs of a strategy, one row per leg security, and keeps those rows
 * in step with the strategy. The constructor builds the shared serializationHelper state, sets up
 * the grid and its event handlers, and creates a refresh timer that stays idle until the first
 * full redraw. INT_FullRedraw rebuilds every row and then starts the timer with a period taken
 * from the strategy. INT_Redraw only refreshes rows already in the grid and drops rows whose leg
 * security passes IsSecurityReady. Dispose stops the timer, removes the handlers passed to the
 * strategy and clears the leg list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using calneVo;

using galdaLio;
using galdaLio.Strategies;

using beeUI;

using IxroLio.UI.Resources;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;
using System.Threading;
using App.OptionStrategyEditors;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region Public Properties
        /// <summary>
        /// The handler list lives in serializationHelper.QuantityChangedHandlers, not in a field of
        /// this control, so anything holding that helper reaches the same subscribers.
        /// </summary>
        public event EventHandler<Security> OnSecurityQuantityChanged
        {
            add
            {
                // Lock-free add: combine with the list read, then store the result only if the
                // field still holds that list. If another thread changed it in between,
                // CompareExchange returns the newer list and the loop retries on it, so no
                // subscription is lost.
                EventHandler<Security> current = serializationHelper.QuantityChangedHandlers;
                EventHandler<Security> previous;
                do
                {
                    previous = current;
                    EventHandler<Security> combined = (EventHandler<Security>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref serializationHelper.QuantityChangedHandlers, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Mirrors the add accessor with Delegate.Remove, retrying until the reduced list
                // is stored against an unchanged field.
                EventHandler<Security> current = serializationHelper.QuantityChangedHandlers;
                EventHandler<Security> previous;
                do
                {
                    previous = current;
                    EventHandler<Security> reduced = (EventHandler<Security>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref serializationHelper.QuantityChangedHandlers, reduced, previous);
                }
                while (current != previous);
            }
        }
        #endregion

        #region Constructor and initialization
        /// <summary>
        /// Initialize CtlStrategyMixedLegs
        /// </summary>
        public CtlStrategyMixedLegs()
        {
            // The helper and its Legs list are created before InitializeComponent, since the rest
            // of the constructor and the event accessors read the helper's panels and fields.
            serializationHelper = new SerializationSupport.SerializationHelper();
            serializationHelper.Legs = new List<Security>();
            serializationHelper.RefreshEnabled = true;
            isDirty = true;
            // Must exist before the feather column's width is recorded below; INT_AutoSize reads
            // it later.
            initialHeaderTextWidths = new Dictionary<GridColumn, int>();
            serializationHelper.LayoutEnabled = true;

            InitializeComponent();

            StrategyPanelHost.CreateGridColumns(grid.PrimaryGrid, null, ' ', 51);

            GridColumn featherColumn = ctlPortfolioHistoryDataChart.FindColumn<GridPanel, beeSuperGrid, object>(grid, Security.Properties.FeatherIcon, null, 'ɺ', 524) as GridColumn;
            // The width is recorded only when the lookup finds the column, so the dictionary may
            // stay empty.
            if (featherColumn != null)
                initialHeaderTextWidths.Add(featherColumn, 230);

            grid.Font = Font;
            FrmPortfolioHistorySettings.SetPanelFlag(grid.PrimaryGrid, false, 'Ə', 408);
            FrmPortfolioHistorySettings.SetPanelFlag(grid.PrimaryGrid, true, 'ű', 359);
            TShortPutExercisePosition.SetContainerFlag(grid.PrimaryGrid, false, '\u0089', '\u008C');
            frmEditOption.SetPanelOption(grid.PrimaryGrid, true, '³', '\u0099');
            SerializationSupport.SetControlFlag(grid, true, 152, '·');
            OptionEditorControl.ApplyFilterImageVisibility(grid.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 812, 865);
            TShortPutExercisePosition.SetElementFlag(grid.PrimaryGrid.GroupByRow, false, 776, 822);
            grid.PrimaryGrid.NoRowsText = IxroLio.UI.Resources.ctlStrategyMixedLegs.GetNoRowsText();

            ((SuperGridControl)grid).GetCellToolTip += new EventHandler<GridGetCellToolTipEventArgs>(OnGetCellToolTip);
            ((SuperGridControl)grid).GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(OnGetCellFormattedValue);
            ((SuperGridControl)grid).GetColumnHeaderToolTip += new EventHandler<GridGetColumnHeaderToolTipEventArgs>(OnGetColumnHeaderToolTip);
            ((SuperGridControl)grid).SortChanged += new EventHandler<GridEventArgs>(RebuildGridRows);

            this.AutoSizeAfterFullRedraw = true;

            // Due time and period are both Infinite, so the timer never fires until INT_FullRedraw
            // calls Change on it.
            this.refreshTimer = new System.Threading.Timer(StopRefreshTimer, null, Timeout.Infinite, Timeout.Infinite);

            CtlStrategyMixedLegsSnapshot.SetControlColor(serializationHelper.PendingKeyPanel, QuantityGridCell.DEFAULT_PENDING_COLOR, 546, 544);
            CtlStrategyMixedLegsSnapshot.SetControlColor(positionKeyPanel, beeSuperGrid.TheoreticalTextColor, 353, 355);
            CtlStrategyMixedLegsSnapshot.SetControlColor(panelToolbar, DividendsEditor.ChooseColor('̷', 891), 429, 431);

            // Each key panel and its label get the same tooltip, the label's own text, so hovering
            // over either shows it.
            toolTip.SetToolTip(serializationHelper.LegendKeyPanel, legendLabel.Text);
            toolTip.SetToolTip(legendLabel, legendLabel.Text);
            toolTip.SetToolTip(serializationHelper.HighlightKeyPanel, titleLabel.Text);
            toolTip.SetToolTip(titleLabel, titleLabel.Text);
            toolTip.SetToolTip(panelToolbar, toolbarLabel.Text);
            toolTip.SetToolTip(toolbarLabel, toolbarLabel.Text);
            toolTip.SetToolTip(serializationHelper.PendingKeyPanel, serializationHelper.PendingKeyLabel.Text);
            toolTip.SetToolTip(serializationHelper.PendingKeyLabel, serializationHelper.PendingKeyLabel.Text);
            toolTip.SetToolTip(positionKeyPanel, positionKeyLabel.Text);
            toolTip.SetToolTip(positionKeyLabel, positionKeyLabel.Text);

            // Picks the highlight by the theme canvas brightness: a luminance of 200 is above 127
            // and gives Violet, while 60 gives Purple.
            highlightColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ?
                Color.Violet : Color.Purple;

            serializationHelper.HighlightKeyPanel.BackColor = highlightColor;

            // The symbol label is shown only to admin users.
            lblSymbol.Visible = UserInfo.Admin;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disposed and nulled first, so INT_FullRedraw's null check skips
                // Change on it after disposal.
                if (this.refreshTimer != null)
                {
                    this.refreshTimer.Dispose();
                    this.refreshTimer = null;
                }

                // The handlers are built from this control's ZeroLegOption, SetLegPrices and
                // ApplyOptionVolatility methods and are removed while strategy is still set,
                // because the removal needs that reference.
                if (strategy != null)
                {
                    frmEditDividends.RemoveOptionSetZeroHandler(strategy, new StrategyContext.OnOptionSetZeroDelegate(ZeroLegOption), '-', 'p');
                    frmShortPutExercise.RemoveOptionSetPricesHandler(strategy, new StrategyContext.OnOptionSetPricesDelegate(SetLegPrices), 829, '̓');
                    CtlFuturesTermStructure.RemoveOptionSetVolatilityHandler(strategy, new StrategyContext.OnOptionSetVolatilityDelegate(ApplyOptionVolatility), 126, '$');
                    strategy = null;
                }

                IxroLio.UI.Resources.CtlFuturesTermStructure.ResetContainer(grid.PrimaryGrid, 'ʝ', 767);

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                security = null;

                // The leg list is emptied and dropped, so code that reads serializationHelper.Legs
                // after disposal finds null.
                if (serializationHelper.Legs != null)
                    serializationHelper.Legs.Clear();
                serializationHelper.Legs = null;
                if (initialHeaderTextWidths != null)
                    initialHeaderTextWidths.Clear();
                initialHeaderTextWidths = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Re/Draw grid, gathering data and updating associated controls
        protected override void INT_FullRedraw()
        {
            try
            {
                // The rebuild runs inside a data update, and the finally block ends that update
                // even when RebuildGrid throws.
                grid.PrimaryGrid.BeginDataUpdate();
                RebuildGrid();
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }

            // Runs after the grid is rebuilt, so the status text is computed from the new rows.
            UpdateStatusText();

            if (refreshTimer != null && strategy != null)
            {
                // The period is the strategy's interval times 2.5, rounded: an interval of 400
                // gives 1000, used as both the due time and the repeat period.
                int period = (int)Math.Round(UnderlyingDetailsPanel.GetRecalcInterval(strategy, 'ɲ', 'Ȃ') * 2.5);
                refreshTimer.Change(period, period);
            }
        }

        protected override void INT_Redraw()
        {
            // Nothing is refreshed without a strategy; the rows stay as they are.
            if (this.strategy == null) return;

            try
            {
                DateTime dt = SymbolSelectionPanel.GetAnalysisDate(strategy, 91, '\u0016');
                // MinValue, MaxValue and any date in 1970 are treated as having no analysis date,
                // and the current time from Global.NOW() is used instead.
                if (dt == DateTime.MinValue || dt == DateTime.MaxValue || dt.Year == 1970)
                {
                    dt = Global.NOW();
                }

                int rowHeight = UnderlyingEditor.GetGridRowHeight(grid.PrimaryGrid, 430, 'Ɲ');
                // Falls back to 22 when the grid reports a height below 1, so every updated row
                // gets a positive height.
                if (rowHeight < 1) rowHeight = 22;

                grid.PrimaryGrid.BeginDataUpdate();

                List<GridRow> rows = new List<GridRow>();
                // Flattens the grid's rows into one list before any row is changed.
                CollectGridRows(grid.PrimaryGrid.Rows, ref rows);

                List<GridRow> remove = new List<GridRow>();

                foreach (GridRow row in rows)
                {
                    if (row == null)
                        continue;

                    Security secLeg = row.Tag as Security;

                    if (secLeg == null)
                        continue;

                    // Rows whose security passes this check are marked for removal and are not
                    // updated.
                    if (DividendsForm.IsSecurityReady(secLeg, '̥', 879))
                    {
                        remove.Add(row);
                        continue;
                    }

                    // Legs that FindSecurityMatch does not find in the strategy are skipped: they
                    // are neither updated nor removed.
                    if (OptionStrategyEditor.FindSecurityMatch(strategy, secLeg, 'ɥ', 'ɡ') == null)
                        continue;

                    row.RowHeight = rowHeight;
                    UpdateGridRow(row, secLeg, dt);
                }

                // Marked rows are removed only after every other row has been updated.
                foreach (GridRow row in remove)
                    grid.PrimaryGrid.Rows.Remove(row);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        protected override void INT_AutoSize()
        {
            // Passes the widths recorded in the constructor, such as 230 for the feather column
            // when it was found.
            GridStyle.AutoSizeColumns(grid, Font, initialHeaderTextWidths);
        }
        #endregion

    }

}
