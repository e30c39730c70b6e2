/*
 * Sets up, redraws and tears down a grid control that lists a strategy's securities, one row each.
 * The constructor configures the grid, hooks its tooltip, formatting and sort events, builds hover
 * tooltips from label text and creates a refresh timer that stays stopped. A full redraw rebuilds
 * every row, updates the title and then starts that timer from the strategy's recalculation
 * interval. A light redraw only refreshes existing rows and drops rows of expired securities.
 * Dispose stops the timer, unhooks the strategy's events and clears the shared collections.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using beeUI;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs: AbstractPartControl
    {
        #region Interface

        public event EventHandler<Security> OnSecurityQuantityChanged;

        #endregion

        #region Constructors & destructor

        public CtlStrategyMixedLegs()
        {
            greeksChart = new IxroLio.UI.Controls.ctlStrategyGreeksChart.GreeksChartState();
            greeksChart.Securities = new List<Security>();
            isInitialized = true;
            columnIndexes = new Dictionary<GridColumn, int>();
            layoutLoaded = true;

            InitializeComponent();

            grid.PrimaryGrid.DataSource = null;

            // The title column is registered only when the grid has a column for the security
            // name; if there is none, nothing is added.
            GridColumn titleColumn = grid.GetColumn(Security.Properties.Name, null);
            if (titleColumn != null)
                columnIndexes.Add(titleColumn, 230);

            grid.Font = this.Font;
            grid.PrimaryGrid.ShowRowHeaders = false;
            grid.PrimaryGrid.ShowRowHeaders = true;
            grid.PrimaryGrid.AllowEdit = false;
            grid.PrimaryGrid.MultiSelect = true;
            grid.TabStop = true;
            grid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
            grid.PrimaryGrid.GroupByRow.Visible = false;
            grid.PrimaryGrid.NoRowsText = IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText01();

            ((SuperGridControl)grid).GetCellToolTip += SetCellToolTip;
            ((SuperGridControl)grid).GetCellFormattedValue += OnGetCellFormattedValue;
            ((SuperGridControl)grid).GetColumnHeaderToolTip += SetColumnHeaderToolTip;
            ((SuperGridControl)grid).SortChanged += RebuildGridRows;

            AutoSizeAfterFullRedraw = true;

            // Both due time and period are Timeout.Infinite, so the timer never fires until
            // INT_FullRedraw calls Change on it.
            greeksChart.RefreshTimer = new System.Threading.Timer(RestartGreeksTimer, null, Timeout.Infinite, Timeout.Infinite);

            greeksChart.TertiaryPanel.BackColor = QuantityGridCell.DEFAULT_PENDING_COLOR;
            theoreticalPanel.BackColor = beeSuperGrid.TheoreticalTextColor;
            greeksChart.PrimaryPanel.BackColor = ctlPortfolioHistoryDataChart.ResolveDefaultColor(961, 'Φ');

            greeksChart.HintToolTip.SetToolTip(greeksChart.SecondaryPanel, greeksChart.StatusLabel.Text);
            greeksChart.HintToolTip.SetToolTip(greeksChart.StatusLabel, greeksChart.StatusLabel.Text);
            greeksChart.HintToolTip.SetToolTip(contentPanel, contentLabel.Text);
            greeksChart.HintToolTip.SetToolTip(contentLabel, contentLabel.Text);
            greeksChart.HintToolTip.SetToolTip(greeksChart.PrimaryPanel, headerLabel.Text);
            greeksChart.HintToolTip.SetToolTip(headerLabel, headerLabel.Text);
            greeksChart.HintToolTip.SetToolTip(greeksChart.TertiaryPanel, footerLabel.Text);
            greeksChart.HintToolTip.SetToolTip(footerLabel, footerLabel.Text);
            greeksChart.HintToolTip.SetToolTip(theoreticalPanel, theoreticalLabel.Text);
            greeksChart.HintToolTip.SetToolTip(theoreticalLabel, theoreticalLabel.Text);

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 picks Violet and anything else picks Purple, so the
            // accent color follows the current metro canvas.
            BaseColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? Color.Violet : Color.Purple;
            contentPanel.BackColor = BaseColor;
            // The admin menu item appears only when the current user is an admin.
            adminMenuItem.Visible = calneVo.UserInfo.Admin;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is set to null after disposal, and INT_FullRedraw returns on a null
                // timer, so a later redraw cannot restart it.
                if (greeksChart.RefreshTimer != null) greeksChart.RefreshTimer.Dispose();
                greeksChart.RefreshTimer = null;

                // Unhooking these handlers stops the strategy from calling back into this control
                // once it is disposed.
                if (strategy != null)
                {
                    strategy.OnOptionSetZero -= ZeroLegOption;
                    strategy.OnOptionSetPrices -= SetOptionPrices;
                    strategy.OnOptionSetVolatility -= SetOptionVolatility;
                    strategy = null;
                }

                grid.PrimaryGrid.Rows.Clear();

                if (greeksChart.Components != null)
                {
                    greeksChart.Components.Dispose();
                    greeksChart.Components = null;
                }
                this.SelectedSecurity = null;
                greeksChart.Securities?.Clear ();
                greeksChart.Securities = null;
                columnIndexes?.Clear ();
                columnIndexes = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Drawing
        protected override void INT_FullRedraw()
        {
            try
            {
                // Begin and EndDataUpdate are paired in try/finally, so the grid leaves update
                // mode even if RebuildGridRows throws.
                grid.PrimaryGrid.BeginDataUpdate();
                RebuildGridRows();
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
            }

            UpdateTitle();

            // Without a timer or a strategy, the rows are still rebuilt but no periodic refresh is
            // scheduled.
            if (greeksChart.RefreshTimer == null) return;
            if (strategy == null) return;

            // The period is 2.5 times RecalcInterval, rounded: an interval of 1000 gives
            // Change(2500, 2500), which the timer reads as milliseconds.
            int period = (int)Math.Round(strategy.RecalcInterval * 2.5);
            greeksChart.RefreshTimer.Change(period, period);
        }

        protected override void INT_Redraw()
        {
            // Without a strategy the method returns before any data update begins, so no End call
            // is needed.
            if (strategy == null) return;

            try
            {
                DateTime DefaultLeg = strategy.AnalysisDate;

                // MinValue, MaxValue and any date in 1970 all count as unset, and today's date is
                // used in their place.
                if (DefaultLeg.Equals(DateTime.MinValue)) DefaultLeg = DateTime.Today;
                else if (DefaultLeg.Equals(DateTime.MaxValue)) DefaultLeg = DateTime.Today;
                else if (DefaultLeg.Year == 1970) DefaultLeg = DateTime.Today;

                int rowHeight = grid.PrimaryGrid.DefaultRowHeight;
                // A default row height below 1 falls back to 22, so each refreshed row gets a
                // positive height.
                if (rowHeight < 1) rowHeight = 22;

                grid.PrimaryGrid.BeginDataUpdate();

                List<GridRow> list = new List<GridRow>();
                // The rows are copied into a separate list first, so the grid's row collection can
                // change later without breaking this loop.
                this.CollectGridRows(grid.PrimaryGrid.Rows, ref list);

                List<GridRow> list2 = new List<GridRow>();
                foreach (GridRow r in list)
                {
                    if (r == null) continue;
                    Security s = r.Tag as Security;
                    if (s == null) continue;

                    // Rows of expired securities are only noted here and are removed after the
                    // update pass.
                    if (s.IsExpired)
                    {
                        list2.Add(r);
                        continue;
                    }

                    // A row whose security the strategy no longer finds is left as it is, neither
                    // updated nor removed.
                    if (strategy.FindSecurity(s) == null) continue;

                    r.RowHeight = rowHeight;
                    this.UpdateSecurityRow(r, s, DefaultLeg);
                }

                foreach (GridRow r in list2)
                {
                    grid.PrimaryGrid.Rows.Remove(r);
                }
            }
            finally
            {
                ((SuperGridControl)grid).PrimaryGrid.EndDataUpdate();
            }
        }

        #endregion
    }
}
