/*
 * Shows a strategy's options in a grid with one row per option and a checkbox column that reads
 * and writes each option's HedgingEnabled flag. INT_FullRedraw rebuilds the rows, tags each with
 * its Option and starts a one-second poll. Each tick posts RefreshGrid to the UI thread, which
 * refreshes every row, writes the summed total into the footer, resizes columns and sets
 * isRunning. A checkbox edit updates the option, raises Completed once isRunning is set, and
 * queues a footer refresh through the strategy. Start and Stop copy the hedging flags between the
 * strategy and its running context, matching options by security id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using calneVo;
using IxroLio.Hedging.Properties;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;
using Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;

namespace Hedging.Controls
{
    /// <summary>
    /// A view listing the options of the strategy, where hedging can be switched on or off for each option.
    /// </summary>
    internal sealed partial class HedgingOptionsView : ControlHelpers
    {
        /// <summary>
        /// Designer component container; Dispose releases it.
        /// </summary>
        private IContainer components;
        private beeTableLayoutPanel tableLayoutPanel;
        private beeSuperGrid grd_Options;
        private PanelEx pnl_Main;
        /// <summary>
        /// Caption placed below the grid, in row 2 of the table layout, while the grid sits in row
        /// 1.
        /// </summary>
        private System.Windows.Forms.Label lbl_Caption;

        /// <summary>
        /// Constructor.
        /// </summary>
        public HedgingOptionsView()
        {
            // Must come first, because it creates grd_Options; CreateColumns and the settings
            // below would otherwise hit a null grid.
            InitializeComponent();
            CreateColumns();

            // adjust GUI.
            grd_Options.Font = Font;
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(grd_Options.PrimaryGrid, false, '³', 194);
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(grd_Options.PrimaryGrid, true, '\u009F', 237);
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(grd_Options.PrimaryGrid, false, '¬', '«');
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(grd_Options.PrimaryGrid, true, 610, 'ɣ');
            Resources.ApplyControlFlags<Control>(grd_Options, true, 'Ȑ', 560);

            // hide group by panel
            grd_Options.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
            grd_Options.PrimaryGrid.GroupByRow.Visible = false;
            // Text the grid shows while it has no rows, for example before the first redraw or
            // when the strategy has no options.
            grd_Options.PrimaryGrid.NoRowsText = Resources.UI_FMT_NoData;
            // The footer starts empty; UpdateFooterTotal later writes the formatted total into it.
            grd_Options.PrimaryGrid.Footer.Visible = true;
            ((GridTextRow)grd_Options.PrimaryGrid.Footer).Text = string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                // Clearing the reference stops a second Dispose(true) call from disposing the
                // container again.
                components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// create columns.
        /// </summary>
        private void CreateColumns()
        {
            // Column descriptions in display order: symbol, strike, hedge checkbox, notional, then
            // gamma, theta, rho and vega.
            List<GenericColumnTag> columns = new List<GenericColumnTag>();
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleLeft,
                columnID = Security.Properties.Symbol,
                HeaderText = ctlSubviewSettings.T("TS"), // Contract
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleLeft,
                columnID = Security.Properties.Strike,
                HeaderText = Resources.UI_FMT_Strike,
                CellType = typeof(ColorGridCell)
            });
            // The only editable column; Grid_CellValueChanged finds it through the columnID stored
            // here.
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleCenter,
                columnID = Security.Properties.HedgingEnabled,
                HeaderText = Resources.sHedge_Header,
                RenderType = typeof(GridCheckBoxXEditControl),
                ReadOnly = false,
                EditorType = typeof(GridCheckBoxXEditControl),
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = Security.Properties.NotionalExposure,
                HeaderText = Resources.UI_FMT_Notional,
                CellType = typeof(CurrencyGridCell),
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = Security.Properties.Gamma,
                HeaderText = Resources.UI_FMT_Gamma,
                CellType = typeof(CurrencyGridCell),
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = Security.Properties.Theta,
                HeaderText = Resources.UI_FMT_Theta,
                CellType = typeof(CurrencyGridCell),
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = Security.Properties.Rho,
                HeaderText = Resources.UI_FMT_Rho,
                CellType = typeof(CurrencyGridCell),
            });
            columns.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = Security.Properties.Vega,
                HeaderText = Resources.UI_FMT_Vega,
                CellType = typeof(CurrencyGridCell),
            });

            // Clearing first leaves the grid with exactly the eight columns built here.
            grd_Options.PrimaryGrid.Columns.Clear();

            int idx = 0;
            foreach (GenericColumnTag iterCol in columns)
            {
                GridColumn col = iterCol.GetColum();
                // DisplayIndex follows list order, so the symbol column gets 0 and the vega column
                // gets 7.
                col.DisplayIndex = idx++;
                grd_Options.PrimaryGrid.Columns.Add(col);
            }
        }

        /// <summary>
        /// redraw complete
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // With no strategy or options, the existing rows stay in place and polling is not
            // started.
            if (strategy == null || strategy.Options == null) return;

            try
            {
                List<Security> ls;
                if ((ls = strategy.GetOrderedSecuritiesList()) == null) return;

                // keep only the options we are interested in
                ls = ls.Where(c => c is Option && !ctlViewHedging.ReadSecurityFlag<Security>(c, 463, 450)).ToList();

                // Reset so that checkbox edits made before the next RefreshGrid don't raise
                // Completed; RefreshGrid sets it back to true.
                isRunning = false;
                // BeginUpdate defers repainting until EndUpdate in the finally block, so the grid
                // doesn't redraw after every added row.
                grd_Options.BeginUpdate();
                grd_Options.PrimaryGrid.Rows.Clear();

                foreach (Security sec in ls)
                {
                    Option option = sec as Option;
                    // Skips entries that are not options and options rejected by the helper check.
                    if (option == null || ctlViewHedging.IsSecurityDisposed<Security>(option, 234, 158))
                        continue;

                    // the new row will contain the option
                    GridRow newRow = new GridRow();
                    // The Tag links the row to its option; UpdateFooterTotal and
                    // Grid_CellValueChanged read it back.
                    newRow.Tag = option;
                    HedgeFrequencyPanel.CreateGridRowCells<GridRow, GridPanel>(newRow, grd_Options.PrimaryGrid, 128, '¨');
                    grd_Options.PrimaryGrid.Rows.Add(newRow);
                }
            }
            finally
            {
                // After the rows are rebuilt, polling is set to fire after 1000 ms and then every
                // 1000 ms.
                grd_Options.EndUpdate();
            }

            // start polling
            if (pollTimer != null)
                pollTimer.Change(1000, 1000);
        }

        /// <summary>
        /// update rows and show the total in the footer
        /// </summary>
        protected void UpdateFooterTotal()
        {
            if (strategy == null) return;

            // Running sum of the values RefreshRow returns. Example: two rows returning 1500 and
            // 2500 give 4000, which is formatted with the strategy's currency symbol.
            double total = 0d;
            try
            {
                // Batches the cell changes made by RefreshRow until EndDataUpdate.
                grd_Options.PrimaryGrid.BeginDataUpdate();

                foreach (GridElement gre in grd_Options.PrimaryGrid.Rows)
                {
                    GridRow row = gre as GridRow;
                    // Rows without a Tag, or whose Tag is not an Option, add nothing to the total.
                    if (row == null || row.Tag == null) continue;

                    Option option = row.Tag as Option;
                    if (option == null) continue;

                    total += RefreshRow(row, option);
                }
            }
            finally
            {
                ((GridTextRow)grd_Options.PrimaryGrid.Footer).Text = string.Format(HedgeSettingsPanel3.LookupResourceText(6, 543689305, null, null), total.ToCurrencyString(strategy.CurrencySymbol));
                // Both this and the footer text sit in the finally block, so the data update is
                // ended even when a row refresh throws; the footer then shows the total summed up
                // to that point.
                grd_Options.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// periodic refresh
        /// </summary>
        /// <param name="state"></param>
        protected override void PollTimerTick(object state)
        {
            // Base tick logic runs before the check below.
            base.PollTimerTick(state);
            // When the helper check holds, this tick posts no refresh.
            if (StrategySettingsPanel.IsControlReady<Control>(this, 'Ơ', 400)) return;

            // The grid is refreshed on the control's own thread through BeginInvoke rather than
            // inside the timer callback.
            BeginInvoke(new MethodInvoker(RefreshGrid));
        }

        /// <summary>
        /// When the hedge checkbox has changed, update the option accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            // Ignores change events that are not tied to a concrete row and column.
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;

            Option option = e.GridCell.GridRow.Tag as Option;
            if (option == null) return;

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null) return;

            // Only the hedge checkbox column changes an option; edits in any other column are
            // ignored.
            if ((Security.Properties)columnTag.columnID != Security.Properties.HedgingEnabled) return;
            if (e.NewValue == null) return;

            bool hedge = false;
            // A string value is trimmed, passed through the helper, and compared with two resource
            // strings; any text matching neither leaves the option unchanged.
            if (e.NewValue is string)
            {
                string text = StrategyHedgePanel.HedgingViews<string>((e.NewValue as string).Trim(), 350, 328);
                if (text == HedgeSettingsPanel3.LookupResourceText(6, 543690273, null, null))
                    hedge = true;
                else if (text == Resources.LookupString(1417208482, 10, 7, typeof(HedgingOptionsView)))
                    hedge = false;
                else
                    return;
            }
            else
            {
                try
                {
                    // A value that is not a bool makes the cast throw, and the edit is then
                    // ignored.
                    hedge = (bool)e.NewValue;
                }
                catch
                {
                    return;
                }
            }

            // An unchanged flag returns here, so no Completed event is raised and no footer update
            // is queued.
            if (hedge == option.HedgingEnabled) return;

            option.HedgingEnabled = hedge;
            // Completed is raised only after the first poll refresh has run, never during the
            // rebuild in INT_FullRedraw.
            if (isRunning)
                RaiseCompleted(this, EventArgs.Empty);

            // The footer refresh is queued as a run-once action on the strategy;
            // ScheduleFooterUpdate then posts it to the UI thread.
            strategy.AddRunOnceAction(new Action(ScheduleFooterUpdate));
        }

        /// <summary>
        /// copy hedging flags from the strategy to the running context
        /// </summary>
        public override void Start()
        {
            // Needs both the strategy and the running context; with either missing, no flags are
            // copied.
            if (strategyContext == null || strategy == null) return;

            // Reads all options in strategy.Securities, without the filter that INT_FullRedraw
            // applies to its rows.
            List<Security> ls = strategy.Securities.Where(c => c is Option).ToList();

            foreach (Security sec in ls)
            {
                Option source = sec as Option;
                if (source == null || ctlViewHedging.IsSecurityDisposed<Security>(source, 93, 41))
                    continue;

                // Finds the matching option in the running context by the source option's id; an
                // option with no counterpart is skipped.
                Option target = SecurityChartControl.FindSecurityById<StrategyContext>(strategyContext, HedgeFrequencyControl.GetSecurityId<Security>(sec, 396, 'ǎ'), '1', 1) as Option;
                if (target == null || ctlViewHedging.IsSecurityDisposed<Security>(target, 169, 221))
                    continue;

                // Copies only the hedging flag; no other option state is copied.
                target.HedgingEnabled = source.HedgingEnabled;
            }
        }

        /// <summary>
        /// copy hedging flags from the running context back to the strategy
        /// </summary>
        public override void Stop()
        {
            if (strategyContext == null || strategy == null) return;

            // Mirrors Start in the opposite direction: the context's options are the source and
            // the strategy's options are the target.
            List<Security> ls = strategyContext.Securities.Where(c => c is Option).ToList();

            foreach (Security sec in ls)
            {
                Option source = sec as Option;
                if (source == null || ctlViewHedging.IsSecurityDisposed<Security>(source, 672, 724))
                    continue;

                Option target = SecurityChartControl.FindSecurityById<StrategyContext>(strategy, HedgeFrequencyControl.GetSecurityId<Security>(sec, 443, 'ǹ'), '˴', 708) as Option;
                if (target == null || ctlViewHedging.IsSecurityDisposed<Security>(target, 212, 160))
                    continue;

                // Writes the running value back, so checkbox changes made in the context are kept
                // in the strategy after Stop.
                target.HedgingEnabled = source.HedgingEnabled;
            }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HedgingOptionsView));
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.grd_Options = new beeSuperGrid();
            this.lbl_Caption = new System.Windows.Forms.Label();
            this.pnl_Main = new PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            this.pnl_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            HedgeSettingsControl.SetControlColors<Control>(this.tableLayoutPanel, Color.Transparent, 'ġ', 'Ķ');
            resources.ApplyResources(this.tableLayoutPanel, HedgeSettingsPanel3.LookupResourceText(0, 543690463, null, null));
            this.tableLayoutPanel.Controls.Add(this.grd_Options, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lbl_Caption, 1, 2);
            this.tableLayoutPanel.Name = HedgeSettingsPanel3.LookupResourceText(7, 543690456, null, null);
            // 
            // grd_Options
            // 
            resources.ApplyResources(this.grd_Options, Resources.LookupString(1417208164, 4, 0, typeof(PositionChartPart.AxisRangeUpdater)));
            TradeStatisticsPanel.SetExpandButtonType<SuperGridControl>(this.grd_Options, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet, 'ʨ', 736);
            this.grd_Options.LicenseKey = HedgeSettingsPanel3.LookupResourceText(5, 543690481, null, null);
            this.grd_Options.Name = Resources.LookupString(1417208172, 5, 8, typeof(ControlHelpers.PartResourceKeys));
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(this.grd_Options.PrimaryGrid, false, 'í', 159);
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.grd_Options.PrimaryGrid, true, 334, 'Ō');
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.grd_Options.PrimaryGrid, true, 340, 'ŗ');
            this.grd_Options.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.grd_Options.PrimaryGrid.ColumnHeader.RowHeight = 40;
            StrategyHedgePanel.ApplyGridLayout<GridPanel>(this.grd_Options.PrimaryGrid, 24, 792, 871);
            this.grd_Options.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.grd_Options.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.grd_Options.PrimaryGrid.GroupByRow.WatermarkText = Resources.LookupString(1417208170, 9, 2, typeof(HedgeFrequencyControl));
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.grd_Options.PrimaryGrid, false, 801, '̠');
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.grd_Options.PrimaryGrid, true, 'ǒ', 'Ǖ');
            StrategyHedgePanel.ApplyGridLayout<GridPanel>(this.grd_Options.PrimaryGrid, 1, 937, 809);
            StrategyHedgePanel.ApplyGridLayout<GridPanel>(this.grd_Options.PrimaryGrid, 40, 508, 381);
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.grd_Options.PrimaryGrid, false, 'ǝ', 'Ǖ');
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(this.grd_Options.PrimaryGrid, false, 'ˬ', 671);
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.grd_Options.PrimaryGrid, true, 921, 'Ν');
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.grd_Options.PrimaryGrid, false, '\0', '\t');
            this.grd_Options.PrimaryGrid.VirtualRowHeight = 24;
            this.grd_Options.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(this.Grid_CellValueChanged);
            // 
            // lbl_Caption
            // 
            resources.ApplyResources(this.lbl_Caption, HedgeSettingsPanel3.LookupResourceText(6, 543690258, null, null));
            this.lbl_Caption.Name = HedgeSettingsPanel3.LookupResourceText(6, 543690258, null, null);
            // 
            // pnl_Main
            // 
            this.pnl_Main.CanvasColor = Color.Empty;
            this.pnl_Main.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Main.Controls.Add(this.tableLayoutPanel);
            this.pnl_Main.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.pnl_Main, Resources.LookupString(1417208193, 3, 6, typeof(HedgingSettingsPanel.HedgeFilterCache)));
            this.pnl_Main.Name = Resources.LookupString(1417208199, 10, 0, typeof(PerformanceChartPanel.HistoryLoader));
            this.pnl_Main.Style.Alignment = StringAlignment.Center;
            this.pnl_Main.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnl_Main.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnl_Main.Style.Border = eBorderType.SingleLine;
            this.pnl_Main.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnl_Main.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnl_Main.Style.GradientAngle = 90;
            // 
            // HedgingOptionsView
            // 
            resources.ApplyResources(this, Resources.LookupString(1417208507, 7, 6, typeof(ControlHelpers.PartResourceKeys)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Main);
            this.Name = Resources.LookupString(1417208619, 2, 6, typeof(SecurityChartControl));
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnl_Main.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// refresh rows and resize columns on the UI thread
        /// </summary>
        private void RefreshGrid()
        {
            // The same check as in PollTimerTick is repeated because the control's state can
            // change between posting and running.
            if (StrategySettingsPanel.IsControlReady<Control>(this, '̆', 822)) return;

            UpdateFooterTotal();
            // Columns are resized after the values are refreshed, so the widths fit the current
            // contents.
            GridStyle.AutoSizeColumns(grd_Options.PrimaryGrid, this.Font);
            // From now on, hedge checkbox changes raise Completed.
            isRunning = true;
        }

        /// <summary>
        /// ask for the footer to be updated on the UI thread
        /// </summary>
        private void ScheduleFooterUpdate()
        {
            // Posts the update to the control's own thread, because this runs as a strategy action
            // rather than from a UI event.
            BeginInvoke(new MethodInvoker(OnFooterUpdate));
        }

        /// <summary>
        /// update the footer
        /// </summary>
        private void OnFooterUpdate()
        {
            UpdateFooterTotal();
        }
    }
}
