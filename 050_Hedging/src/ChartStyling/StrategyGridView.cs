/*
 * A WinForms view that lists the options of the current strategy in a SuperGrid, one row per
 * option, with a footer total and a checkbox column for each option's hedging flag. The
 * constructor builds the layout and then the eight columns. INT_FullRedraw rebuilds the rows from
 * the strategy's ordered securities. OnDataChanged posts CompleteRedraw to the UI thread, which
 * refreshes the footer, autosizes the columns and sets redrawCompleted. Checkbox edits write
 * HedgingEnabled back to the option, raise DataChanged only once a redraw has completed, and queue
 * a footer refresh on the strategy. The two Propagate methods copy hedging flags between strategy
 * and targetStrategy, matching options by security key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using galdaLio;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System.Drawing;
using DevComponents.DotNetBar;

namespace ChartStyling
{
    internal sealed partial class StrategyGridView : ViewBase
    {
        /// <summary>
        /// The controls holder is created before InitializeComponent because that method assigns
        /// LayoutPanel and FooterLabel into it. InitializeColumns needs the superGrid that
        /// InitializeComponent creates.
        /// </summary>
        public StrategyGridView()
        {
            controls = new ControlAccess.ControlHolder();

            InitializeComponent();
            InitializeColumns();

            // The same Font is later passed to GridStyle.AutoSizeColumns in CompleteRedraw, so the
            // measured widths match the rendered text.
            this.superGrid.Font = this.Font;
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetPanelFlag(this.superGrid.PrimaryGrid, false, 573, 623);
            GridPanelConfigurator.SetPanelOption(this.superGrid.PrimaryGrid, true, 939, 'μ');
            CheckedReader.SetContainerOption(this.superGrid.PrimaryGrid, false, 473, 'ƺ');
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetPanelFlag(this.superGrid.PrimaryGrid, true, 490, 441);
            IxroLio.Hedging.Views.ctlViewHedging.SetControlFlag(this.superGrid, true, 496, 476);

            this.superGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = DevComponents.DotNetBar.SuperGrid.ImageVisibility.Auto;
            this.superGrid.PrimaryGrid.GroupByRow.Visible = false;
            // The footer starts with empty text and is filled in by UpdateFooterTotal.
            this.superGrid.PrimaryGrid.NoRowsText = "No options in selected strategy";
            this.superGrid.PrimaryGrid.Footer.Visible = true;
            (this.superGrid.PrimaryGrid.Footer as DevComponents.DotNetBar.SuperGrid.GridTextRow).Text = string.Empty;
        }

        /// <summary>
        /// The standard dispose pattern: the components container is disposed only when p is true,
        /// and base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool p)
        {
            if(p)
            {
                if(components != null)
                {
                    components.Dispose();
                }
                components = null;
            }
            base.Dispose(p);
        }

        /// <summary>
        /// Builds eight column descriptors in display order. Only the hedging-enabled descriptor
        /// sets ReadOnly = false and a checkbox editor, and that column is the one
        /// OnCellValueChanged reacts to.
        /// </summary>
        void InitializeColumns()
        {
            List<GenericColumnTag> rows = new List<GenericColumnTag>()
            {
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    columnID = Security.Properties.id,
                    HeaderText = HedgeModePanel.GetColumnName('ί', 'Ρ'),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    columnID = Security.Properties.hedginggColor,
                    HeaderText = HedgeModePanel.LookupText(null, typeof(ControlHelper.ColumnResourceKey), 8, 313716751),
                    CellType = typeof(ColorGridCell),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = Security.Properties.hedgingEnabled,
                    HeaderText = HedgeModePanel.LookupText(null, typeof(TradeChartPanel.SliderRangeState), 8, 313717172),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false,
                    EditorType = typeof(GridCheckBoxXEditControl),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.PnL,
                    HeaderText = HedgeModePanel.GetColumnName('ȥ', 'ȴ'),
                    CellType = typeof(CurrencyGridCell),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.FXRateToConsolidate,
                    HeaderText = HedgeModePanel.GetColumnName('g', 'u'),
                    CellType = typeof(CurrencyGridCell),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.FXRatePnL,
                    HeaderText = HedgeModePanel.GetColumnName('Ď', 'ĝ'),
                    CellType = typeof(CurrencyGridCell),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.FXRateHedging,
                    HeaderText = HedgeModePanel.GetColumnName('Ȑ', 'Ȅ'),
                    CellType = typeof(CurrencyGridCell),
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    columnID = Security.Properties.FXRateReferenceSpot,
                    HeaderText = ViewBase.GetResourceText(718, 708),
                    CellType = typeof(CurrencyGridCell),
                },
            };

            // The grid is cleared first, so calling this again replaces the columns instead of
            // appending duplicates.
            this.superGrid.PrimaryGrid.Columns.Clear();

            // DisplayIndex follows list order: the id column gets 0 and the reference-spot FX
            // column gets 7.
            int displayIndex = 0;

            foreach (var item in rows)
            {
                GridColumn column = item.GetColum();

                column.DisplayIndex = displayIndex++;

                this.superGrid.PrimaryGrid.Columns.Add(column as GridColumn);
            }
        }

        #region view behaviour

        /// <summary>
        /// Rebuilds every row from scratch. If strategy or its Options is null, or the securities
        /// are not a List&lt;Security&gt;, the existing rows are left as they are.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy == null) 
                return;

            if (strategy.Options == null)
                return;

            try
            {
                object securities = strategy.GetOrderedSecuritiesList();

                if (!(securities is List<Security>))
                    return;

                securities = (securities as List<Security>).Where(s => s is Option && !IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.IsExcluded(s, 744, 662)).ToList();
                // Set to false before rows are added, so edits made before CompleteRedraw runs do
                // not raise DataChanged.
                redrawCompleted = false;

                // The BeginUpdate is paired with EndUpdate in the finally block, so the grid is
                // unfrozen even if building a row throws.
                this.superGrid.BeginUpdate();
                this.superGrid.PrimaryGrid.Rows.Clear();

                foreach (var item in (List<Security>)securities)
                {
                    var s = item as Option;

                    if (s == null)
                        continue;

                    if (IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.IsExcluded(s, 504, 389))
                        continue;                    

                    // The option is kept in the row Tag. UpdateFooterTotal and OnCellValueChanged
                    // read it back from there.
                    GridRow row = new GridRow()
                    {
                        Tag = s,
                    };

                    IxroLio.Hedging.SubViews.ctlSubviewCharts.PrepareRow(row, this.superGrid.PrimaryGrid, 499, 400);

                    this.superGrid.PrimaryGrid.Rows.Add(row);
                }
            }
            finally
            {
                this.superGrid.EndUpdate();
            }

            // After each full redraw, the refresh timer is restarted with a one-second due time
            // and period, if the timer exists.
            if (refreshTimer != null)
                refreshTimer.Change(1000, 1000);
        }

        /// <summary>
        /// Sums GetRowValue over the rows whose Tag is an Option and skips any other rows. The
        /// footer text is written in finally, so a partial sum is still shown if a row throws. For
        /// example, row values 10.5, -2.25 and 4 give 12.25, formatted with the strategy's currency
        /// symbol.
        /// </summary>
        protected void UpdateFooterTotal()
        {
            if (strategy == null)
                return;

            double footerValue = 0;

            try
            {
                this.superGrid.PrimaryGrid.BeginDataUpdate();

                foreach (var rowTag in this.superGrid.PrimaryGrid.Rows)
                {
                    GridRow row = rowTag as GridRow;

                    if (row == null)
                        continue;

                    if (row.Tag == null)
                        continue;

                    Option option = row.Tag as Option;

                    if (option == null)
                        continue;

                    footerValue += GetRowValue(row, option);
                }
            }
            finally
            {
                (this.superGrid.PrimaryGrid.Footer as GridTextRow).Text = string.Format("{0:0.00}", footerValue.ToCurrencyString(strategy.CurrencySymbol));

                this.superGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// IsDisposed is checked first because BeginInvoke on a disposed control throws.
        /// BeginInvoke queues CompleteRedraw on the UI thread and returns without waiting.
        /// </summary>
        protected override void OnDataChanged(object delayedAction)
        {
            base.OnDataChanged(delayedAction);

            if (this.IsDisposed)
                return;

            this.BeginInvoke(new MethodInvoker(CompleteRedraw));
        }

        /// <summary>
        /// Handles only the hedging-enabled column for rows tagged with an Option, and ignores a
        /// null NewValue.
        /// </summary>
        private void OnCellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            GenericColumnTag column;

            Option option;

            option = e.GridCell.GridRow.Tag as Option;

            if (option == null)
                return;

            column = e.GridCell.GridColumn.Tag as GenericColumnTag;

            if (column == null)
                return;

            if ((Security.Properties)column.columnID != Security.Properties.hedgingEnabled)
                return;

            if (e.NewValue == null)
                return;

            bool value = false;

            // A string value is normalized, upper-cased and compared with two looked-up texts: the
            // first sets true, the second sets false, and any other text ignores the edit.
            string result = e.NewValue as string;

            if (result != null)
            {
                result = ControlAccess.NormalizeText(result, 'Χ', 916).ToUpper();

                if (result == ResourceStrings.Lookup(680420876, null, 0))
                    value = true;
                else if (result == HedgeModePanel.LookupText(null, typeof(SecuritiesGridPanel.PredicateCache), 0, 313716810))
                    value = false;
                else
                    return;
            }
            else
            {
                try
                {
                    // A non-string value is unboxed as bool. If it is not a bool, the cast
                    // exception is swallowed and the edit is dropped.
                    value = (bool)e.NewValue;
                }
                catch
                {
                    return;
                }
            }

            // An unchanged value stops here, so re-setting the same state raises no event and
            // queues no footer refresh.
            if (value == option.HedgingEnabled)
                return;

            option.HedgingEnabled = value;

            if (redrawCompleted)
                RaiseDataChanged(this, EventArgs.Empty);

            // The footer refresh is queued on the strategy through AddRunOnceAction rather than
            // run directly. InvokeFooterUpdate then marshals it back to the UI thread.
            strategy.AddRunOnceAction(new Action(InvokeFooterUpdate));
        }

        #endregion view behaviour

        /// <summary>
        /// Copies HedgingEnabled from each option in strategy to the option with the same security
        /// key in targetStrategy. Both strategies must be set. Options that IsExcluded flags on
        /// either side, and options with no match in targetStrategy, are skipped.
        /// </summary>
        public override void PropagateHedging()
        {
            if (targetStrategy == null)
                return;

            if (strategy == null)
                return;

            var securities = (from s in strategy.Securities where (s is Option) select s).ToList();

            if (securities is List<Security>)
            foreach (var s in securities)
            {
                Option o = s as Option;

                if (o == null)
                    continue;

                if (IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.IsExcluded(o, 734, 675))
                    continue;

                var option = IxroLio.Hedging.Properties.Resources.FindSecurity(targetStrategy, GridCellHelper.GetSecurityKey(s, 916, 918), 763, 654) as Option;

                if (option == null)
                    continue;

                if (IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.IsExcluded(option, 37, 88))
                    continue;

                option.HedgingEnabled = o.HedgingEnabled;
            }
        }
        /// <summary>
        /// The mirror of PropagateHedging: flags flow from targetStrategy into the matching options
        /// of strategy, with the same key lookup and exclusion checks on both sides.
        /// </summary>
        public override void PropagateHedgingFromStrategy()
        {
            if (targetStrategy == null)
                return;

            if (strategy == null)
                return;

            var securities = (from s in targetStrategy.Securities where (s is Option) select s).ToList();

            if (securities != null)
                foreach (var s in securities)
                {
                    Option o = s as Option;

                    if (o == null)
                        continue;

                    if (IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.IsExcluded(o, 556, 593))
                        continue;

                    var option = IxroLio.Hedging.Properties.Resources.FindSecurity(strategy, GridCellHelper.GetSecurityKey(s, 249, 251), 849, 804) as Option;

                    if (option == null)
                        continue;

                    if (IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.IsExcluded(option, 596, 553))
                        continue;

                    option.HedgingEnabled = o.HedgingEnabled;
                }
        }

        /// <summary>
        /// Builds the control tree: the grid and the footer label go into the layout panel, the
        /// layout panel into panelEx, and panelEx is the only control added to the view. The
        /// Suspend/ResumeLayout pairs bracket the setup, and CellValueChanged is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyGridView));
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.superGrid = new beeUI.beeSuperGrid();
            this.controls.FooterLabel = new System.Windows.Forms.Label();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.controls.LayoutPanel.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetControlColor(this.controls.LayoutPanel, SecuritiesPanel.GetStatusColor('ɏ', 551), 545, 524);
            resources.ApplyResources(this.controls.LayoutPanel, "cc.tableLayoutPanel");
            HedgeModePanel.AddLayoutControl(this.controls.LayoutPanel.Controls, this.superGrid, 1, 1, 398, 'Ɲ');
            HedgeModePanel.AddLayoutControl(this.controls.LayoutPanel.Controls, this.controls.FooterLabel, 1, 2, 124, 'o');
            this.controls.LayoutPanel.Name = "cc.tableLayoutPanel";
            // 
            // superGrid
            // 
            resources.ApplyResources(this.superGrid, "superGrid");
            HedgeModePanel.SetExpandButtonType(this.superGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 717, 765);
            this.superGrid.LicenseKey = ResourceStrings.Lookup(680421073, null, 8);
            this.superGrid.Name = "superGrid";
            GridPanelConfigurator.SetPanelOption(this.superGrid.PrimaryGrid, false, 197, 'Ò');
            GridPanelConfigurator.SetPanelOption(this.superGrid.PrimaryGrid, true, 8, '\u0010');
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetPanelFlag(this.superGrid.PrimaryGrid, true, 85, 1);
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            ComponentChecker.SetHeaderSize(this.superGrid.PrimaryGrid.ColumnHeader, 40, 'ʒ', 721);
            SecuritiesGridPanel.SetRowSizing(this.superGrid.PrimaryGrid, 24, 381, 'Ů');
            this.superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = HedgeModePanel.LookupText(null, typeof(TradeChartPanel.AxisScaleState), 4, 313716747);
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetPanelFlag(this.superGrid.PrimaryGrid, false, 821, 870);
            CheckedReader.SetContainerOption(this.superGrid.PrimaryGrid, true, 452, 'Ƨ');
            SecuritiesGridPanel.SetRowSizing(this.superGrid.PrimaryGrid, 1, 5, '\u0011');
            SecuritiesGridPanel.SetRowSizing(this.superGrid.PrimaryGrid, 40, 458, 'ǟ');
            CheckedReader.SetContainerOption(this.superGrid.PrimaryGrid, false, 393, 'ǭ');
            GridPanelConfigurator.SetPanelOption(this.superGrid.PrimaryGrid, false, 88, 'A');
            IxroLio.Hedging.SubViews.ctlSubviewSettings.SetPanelFlag(this.superGrid.PrimaryGrid, true, 97, 52);
            CheckedReader.SetContainerOption(this.superGrid.PrimaryGrid, false, 826, '͟');
            this.superGrid.PrimaryGrid.VirtualRowHeight = 24;
            this.superGrid.CellValueChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs>(this.OnCellValueChanged);
            // 
            // footerLabel
            // 
            resources.ApplyResources(this.controls.FooterLabel, "cc.footerLabel");
            this.controls.FooterLabel.Name = "cc.footerLabel";
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.controls.LayoutPanel);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, HedgeModePanel.LookupText(null, typeof(HedgeFrequencyControl), 7, 313716748));
            this.panelEx.Name = HedgeModePanel.LookupText(null, typeof(GridPanelConfigurator), 7, 313716748);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // StrategyGridView
            // 
            resources.ApplyResources(this, HedgeModePanel.LookupText(null, typeof(StrategySettingsView), 4, 313716806));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.Name = HedgeModePanel.LookupText(null, typeof(IxroLio.Hedging.Views.ctlViewHedging), 5, 313717187);
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region view behaviours
        /// <summary>
        /// Runs on the UI thread after a data change. The footer total and the column sizes are
        /// refreshed before redrawCompleted is set, so later checkbox edits raise DataChanged.
        /// </summary>
        private void CompleteRedraw()
        {
            if (this.IsDisposed)
                return;

            UpdateFooterTotal();
            GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);

            redrawCompleted = true;
        }
        /// <summary>
        /// Invoke, unlike the BeginInvoke in OnDataChanged, blocks the caller until RefreshFooter
        /// has finished on the UI thread.
        /// </summary>
        private void InvokeFooterUpdate()
        {
            this.Invoke(new MethodInvoker(this.RefreshFooter));
        }
        private void RefreshFooter()
        {
            UpdateFooterTotal();
        }
        #endregion

        /// <summary>
        /// Holds the layout panel and the footer label that InitializeComponent creates and
        /// configures.
        /// </summary>
        private ControlAccess.ControlHolder controls;
        private System.ComponentModel.IContainer components;
        private beeUI.beeSuperGrid superGrid;
        private DevComponents.DotNetBar.PanelEx panelEx;
    }
}
