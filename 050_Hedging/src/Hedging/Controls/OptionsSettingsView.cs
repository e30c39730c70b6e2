/*
 * Shows a strategy's option securities in a grid with editable on and off threshold columns, a
 * double-click toggle for the active flag, and read-only currency columns. INT_FullRedraw rebuilds
 * one row per accepted Option, storing the Option in the row Tag, then fills values through
 * RefreshGridRows and restarts the poll timer at one second. Each tick queues FinishLayout onto
 * the UI thread, and FinishLayout refreshes rows, autosizes columns and sets isRunning. Edits
 * raise Completed only while isRunning is true. Start copies threshold state from strategy options
 * to matching strategyContext options by security id, and Stop copies it back the other way.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Hedging.SubViews;
using IxroLio.Hedging.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hedging.Controls
{
    internal sealed partial class OptionsSettingsView : ControlHelpers
    {
        /// <summary>
        /// Owns the header label, the host panel and a Components container, and Dispose releases
        /// that container.
        /// </summary>
        private SecurityChartView.ComponentHolder holder;

        public OptionsSettingsView()
        {
            // The holder must exist before InitializeComponent, which assigns holder.HeaderLabel
            // and holder.HostPanel; otherwise those assignments would throw a
            // NullReferenceException.
            this.holder = new SecurityChartView.ComponentHolder();
            this.InitializeComponent();
            // Columns are built after InitializeComponent because orderGrid is only created there.
            this.BuildGridStructure();
            // The grid takes the control's font, and FinishLayout later autosizes columns with
            // that same font.
            this.orderGrid.Font = this.Font;
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, false, 'Ş', 303);
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, true, '«', 217);
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.orderGrid.PrimaryGrid, false, '§', '\u00A0');
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, true, 469, 'ǔ');
            this.orderGrid.AllowDrop = true;
            this.orderGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = DevComponents.DotNetBar.SuperGrid.ImageVisibility.Auto;
            this.orderGrid.PrimaryGrid.GroupByRow.Visible = false;
            this.orderGrid.PrimaryGrid.NoRowsText = HedgeSettingsPanel3.LookupResourceText(4, 543690389, null, null);
            // Only the double-click handler is wired here; the EndEdit handler is attached inside
            // InitializeComponent.
            this.orderGrid.CellDoubleClick += new EventHandler<GridCellDoubleClickEventArgs>(this.orderGrid_CellDoubleClick);
        }

        protected override void Dispose(bool disposing)
        {
            // Components is set to null after disposal, so a second Dispose(true) skips it instead
            // of disposing it twice.
            if (disposing && this.holder.Components != null)
            {
                this.holder.Components.Dispose();
                this.holder.Components = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds ten columns in list order. The edit and double-click handlers recover a column's
        /// meaning by casting GridColumn.Tag to GenericColumnTag and reading columnID, so they
        /// depend on the columns created here carrying that tag.
        /// </summary>
        private void BuildGridStructure()
        {
            GridColumn gridColumn = null;
            List<GenericColumnTag> list = new List<GenericColumnTag>();
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Security.Properties.ID,
                HeaderText = ctlSubviewSettings.GetColumnName(366, 364)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Security.Properties.DCColor,
                HeaderText = IxroLio.Hedging.Properties.Resources.LookupString(1417208166, 0, 6, typeof(SecurityChartView.RangeState)),
                CellType = typeof(ColorGridCell)
            });
            // ThresholdON and ThresholdOFF are the only columns given ReadOnly false and a double
            // editor, and they are the two columns orderGrid_EndEdit commits back to the Option.
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.ThresholdON,
                HeaderText = ctlSubviewSettings.GetColumnName(232, 235),
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.ThresholdOFF,
                HeaderText = HedgeSettingsView.GetColumnHeaderText('ˬ', 698),
                ReadOnly = false,
                EditorType = typeof(beeGridDoubleInputEditControl)
            });
            // ThresholdActive has no editor; its value changes only through
            // orderGrid_CellDoubleClick, which flips the boolean.
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = Security.Properties.ThresholdActive,
                HeaderText = ctlSubviewSettings.GetColumnName(680, 684)
            });
            // This column and the four after it use CurrencyGridCell and right alignment for
            // money-style values.
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.averPL,
                HeaderText = HedgeSettingsView.GetColumnHeaderText(':', 109),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.HighPL,
                HeaderText = HedgeSettingsView.GetColumnHeaderText('m', 53),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.LowPL,
                HeaderText = ctlSubviewSettings.GetColumnName(173, 168),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.lastPL,
                HeaderText = ctlSubviewSettings.GetColumnName(325, 323),
                CellType = typeof(CurrencyGridCell)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                columnID = Security.Properties.pl,
                HeaderText = HedgeSettingsView.GetColumnHeaderText('G', 30),
                CellType = typeof(CurrencyGridCell)
            });
            // Existing columns are cleared first so a repeated call does not add duplicates.
            // DisplayIndex follows list order, so ID gets 0 and pl gets 9.
            this.orderGrid.PrimaryGrid.Columns.Clear();
            int num = 0;
            foreach (GenericColumnTag tag in list)
            {
                gridColumn = tag.GetColum();
                gridColumn.DisplayIndex = num++;
                this.orderGrid.PrimaryGrid.Columns.Add(gridColumn);
            }
        }

        /// <summary>
        /// Returns without touching the grid when there is no strategy or it has no Options.
        /// Otherwise it replaces every row.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (this.strategy == null)
            {
                return;
            }
            if (this.strategy.Options == null)
            {
                return;
            }
            try
            {
                List<Security> list = this.strategy.GetOrderedSecuritiesList();
                if (list == null)
                {
                    return;
                }
                // Keeps only Option instances, so the as-cast in the loop serves only as an extra
                // guard.
                list = list.Where(s => s is Option).ToList();
                // Cleared before rebuilding so edits made in the meantime do not raise Completed
                // until FinishLayout sets the flag again.
                this.isRunning = false;
                // BeginUpdate is paired with EndUpdate in the finally block, so grid painting
                // resumes even if building a row throws.
                this.orderGrid.BeginUpdate();
                this.orderGrid.PrimaryGrid.Rows.Clear();
                foreach (Security security in list)
                {
                    Option option = security as Option;
                    if (option == null)
                    {
                        continue;
                    }
                    // Options for which IsSecurityDisposed returns true, or GetHedgingEnabled
                    // returns false, get no row.
                    if (ctlViewHedging.IsSecurityDisposed<Security>(option, 560, 580))
                    {
                        continue;
                    }
                    if (!HedgeFrequencyPanel.GetHedgingEnabled<Option>(option, 260, 378))
                    {
                        continue;
                    }
                    GridRow gridRow = new GridRow();
                    // The Option stored in the Tag is how RefreshGridRows, orderGrid_EndEdit and
                    // orderGrid_CellDoubleClick find the security behind a row.
                    gridRow.Tag = option;
                    HedgeFrequencyPanel.CreateGridRowCells<GridRow, GridPanel>(gridRow, this.orderGrid.PrimaryGrid, 52, '\u001C');
                    this.orderGrid.PrimaryGrid.Rows.Add(gridRow);
                }
            }
            finally
            {
                this.orderGrid.EndUpdate();
            }
            // Values are filled only after all rows exist. Because this call sits outside the try,
            // an exception during row building skips both the refresh and the timer restart.
            this.RefreshGridRows();
            if (this.pollTimer != null)
            {
                // First tick after 1000 ms, then every 1000 ms; each tick can queue FinishLayout.
                this.pollTimer.Change(1000, 1000);
            }
        }

        /// <summary>
        /// The tick may run off the UI thread, so the grid work in FinishLayout is queued with
        /// BeginInvoke instead of being run here. Nothing is queued when IsControlReady returns
        /// true.
        /// </summary>
        protected override void PollTimerTick(object state)
        {
            base.PollTimerTick(state);
            if (StrategySettingsPanel.IsControlReady<Control>(this, 'Ļ', 267))
            {
                return;
            }
            this.BeginInvoke(new MethodInvoker(this.FinishLayout));
        }

        /// <summary>
        /// Wraps the pass in BeginDataUpdate and EndDataUpdate so the values are applied as one
        /// batch. UpdateRow is called only for rows whose Tag is a Security; empty rows and rows
        /// without a tag are skipped.
        /// </summary>
        protected void RefreshGridRows()
        {
            try
            {
                this.orderGrid.PrimaryGrid.BeginDataUpdate();
                foreach (GridRow gridRow in this.orderGrid.PrimaryGrid.Rows)
                {
                    if (gridRow == null)
                    {
                        continue;
                    }
                    if (gridRow.Tag == null)
                    {
                        continue;
                    }
                    Security security = gridRow.Tag as Security;
                    if (security != null)
                    {
                        this.UpdateRow(gridRow, security);
                    }
                }
            }
            finally
            {
                this.orderGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Commits edits to the ThresholdOFF and ThresholdON cells onto the row's Option. Missing
        /// event parts return before Cancel is touched.
        /// </summary>
        private void orderGrid_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.GridCell == null)
            {
                return;
            }
            if (e.GridCell.GridRow == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == null)
            {
                return;
            }
            if (e.EditControl == null)
            {
                return;
            }

            // Set before any parsing, so every later return rejects the edit. Only a value that
            // parses successfully clears Cancel and is written into the cell.
            e.Cancel = true;
            Option option = e.GridCell.GridRow.Tag as Option;
            if (option == null)
            {
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }
            // The column's columnID decides which threshold is edited; edits in any other column
            // stay cancelled.
            Security.Properties columnID = (Security.Properties)columnTag.columnID;
            if (columnID == Security.Properties.ThresholdOFF)
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }
                // Starts as NaN. Strings go through TryParseDouble, and any other value is unboxed
                // with a cast that needs an exact boxed double. For example, a boxed int 5 throws
                // InvalidCastException, and the catch returns with the edit cancelled.
                double thresholdOff = double.NaN;
                if (e.EditControl.EditorValue is string)
                {
                    if (!ctlSubviewSettings.TryParseDouble<string>(ctlSubviewCharts.ToText<object>(e.EditControl.EditorValue, 992, 'Ϡ'), ref thresholdOff, 14, 'v'))
                    {
                        return;
                    }
                }
                else
                {
                    try
                    {
                        thresholdOff = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        return;
                    }
                }
                e.Cancel = false;
                e.GridCell.Value = thresholdOff;
                // The Option is written only when the new value differs from the one
                // ReadOptionThreshold returns by more than double.Epsilon. For example, changing
                // 0.5 to 0.5 updates the cell but neither writes the Option nor raises Completed.
                if (!(Math.Abs(ctlViewHedging.ReadOptionThreshold<Option>(option, 355, 'Ŀ') - thresholdOff) > double.Epsilon))
                {
                    return;
                }
                option.ThresholdOFF = thresholdOff;
                // Completed is raised only after FinishLayout has set isRunning, so edits made
                // during a rebuild change the Option silently.
                if (this.isRunning)
                {
                    base.RaiseCompleted(this, EventArgs.Empty);
                }
            }
            else if (columnID == Security.Properties.ThresholdON)
            {
                if (e.EditControl.EditorValue == null)
                {
                    return;
                }
                double thresholdOn = double.NaN;
                if (e.EditControl.EditorValue is string)
                {
                    if (!calneVo.Extensions.ToDouble(e.EditControl.EditorValue.ToString(), out thresholdOn))
                    {
                        return;
                    }
                }
                else
                {
                    try
                    {
                        thresholdOn = (double)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        return;
                    }
                }
                e.Cancel = false;
                e.GridCell.Value = thresholdOn;
                if (!(Math.Abs(option.ThresholdON - thresholdOn) > double.Epsilon))
                {
                    return;
                }
                option.ThresholdON = thresholdOn;
                if (this.isRunning)
                {
                    base.RaiseCompleted(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Only cells in the ThresholdActive column with a non-null value react. The handler flips
        /// the boolean and writes it to both the cell and the Option.
        /// </summary>
        private void orderGrid_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.GridCell == null)
            {
                return;
            }
            if (e.GridCell.GridRow == null)
            {
                return;
            }
            if (e.GridCell.GridColumn == null)
            {
                return;
            }
            if (e.GridCell.Value == null)
            {
                return;
            }

            Option option = e.GridCell.GridRow.Tag as Option;
            if (option == null)
            {
                return;
            }

            GenericColumnTag columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }
            if ((Security.Properties)columnTag.columnID != Security.Properties.ThresholdActive)
            {
                return;
            }
            // If the cell value is not a boxed bool, the cast throws and the flag stays false, so
            // the toggle sets it to true. For example, a string value becomes true.
            bool flag = false;
            try
            {
                flag = (bool)e.GridCell.Value;
            }
            catch
            {
            }
            flag = !flag;
            e.GridCell.Value = flag;
            // Unlike threshold edits, this change never raises Completed, whatever the isRunning
            // state.
            option.SetThresholdActiveStatus(flag);
        }

        /// <summary>
        /// Copies threshold state from each Option in strategy.Securities to the Option with the
        /// same security id in strategyContext. Sources or targets that are missing, or that
        /// IsSecurityDisposed rejects, are skipped.
        /// </summary>
        public override void Start()
        {
            if (this.strategyContext == null)
            {
                return;
            }
            if (this.strategy == null)
            {
                return;
            }

            List<Security> list = this.strategy.Securities.Where(s => s is Option).ToList();
            foreach (Security security in list)
            {
                Option source = security as Option;
                if (source == null)
                {
                    continue;
                }
                if (ctlViewHedging.IsSecurityDisposed<Security>(source, 321, 309))
                {
                    continue;
                }
                Option target = SecurityChartControl.FindSecurityById<StrategyContext>(this.strategyContext, HedgeFrequencyControl.GetSecurityId<Security>(security, 176, 'ò'), '\u0084', 180) as Option;
                if (target == null)
                {
                    continue;
                }
                if (ctlViewHedging.IsSecurityDisposed<Security>(target, 431, 475))
                {
                    continue;
                }
                // Three values move per option: the threshold read by ReadOptionThreshold and set
                // by SetOptionThreshold, ThresholdON, and the active status.
                SecurityChartControl.SetOptionThreshold<Option>(target, ctlViewHedging.ReadOptionThreshold<Option>(source, 142, 'Ò'), 'ʑ', 700);
                target.ThresholdON = source.ThresholdON;
                target.SetThresholdActiveStatus(source.ThresholdActive);
            }
        }

        /// <summary>
        /// Mirrors Start in the opposite direction. It walks strategyContext.Securities and writes
        /// into the matching Options found in strategy, copying the same three values.
        /// </summary>
        public override void Stop()
        {
            if (this.strategyContext == null)
            {
                return;
            }
            if (this.strategy == null)
            {
                return;
            }

            List<Security> list = this.strategyContext.Securities.Where(s => s is Option).ToList();
            foreach (Security security in list)
            {
                Option source = security as Option;
                if (source == null)
                {
                    continue;
                }
                if (ctlViewHedging.IsSecurityDisposed<Security>(source, 3, 119))
                {
                    continue;
                }
                Option target = SecurityChartControl.FindSecurityById<StrategyContext>(this.strategy, HedgeFrequencyControl.GetSecurityId<Security>(security, 625, 'ȳ'), 'ƽ', 397) as Option;
                if (target == null)
                {
                    continue;
                }
                if (ctlViewHedging.IsSecurityDisposed<Security>(target, 89, 45))
                {
                    continue;
                }
                SecurityChartControl.SetOptionThreshold<Option>(target, ctlViewHedging.ReadOptionThreshold<Option>(source, 133, 'Ù'), '˖', 763);
                target.ThresholdON = source.ThresholdON;
                target.SetThresholdActiveStatus(source.ThresholdActive);
            }
        }

        /// <summary>
        /// Nests the controls: orderGrid and HeaderLabel go into mainLayout, mainLayout goes into
        /// holder.HostPanel, and HostPanel goes onto this control. Layout is suspended on all three
        /// containers while properties are set, then resumed. The grid fills its columns
        /// automatically, uses 24-pixel virtual rows, has filtering turned off, and gets its
        /// EndEdit handler here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OptionsSettingsView));
            this.mainLayout = new beeTableLayoutPanel();
            this.orderGrid = new beeSuperGrid();
            this.holder.HeaderLabel = new System.Windows.Forms.Label();
            this.holder.HostPanel = new PanelEx();
            this.mainLayout.SuspendLayout();
            this.holder.HostPanel.SuspendLayout();
            this.SuspendLayout();
            HedgeSettingsControl.SetControlColors<Control>(this.mainLayout, HedgingOptionsView.ChooseColor('ɍ', 'ɑ'), 'ŉ', 'Ş');
            componentResourceManager.ApplyResources(this.mainLayout, IxroLio.Hedging.Properties.Resources.LookupString(1417208161, 2, 5, typeof(PerformanceChartPanel.HistoryLoader)));
            HedgeSettingsView.AddToTableLayout<Control, TableLayoutControlCollection>(this.mainLayout.Controls, this.orderGrid, 1, 1, '«', 250);
            HedgeSettingsView.AddToTableLayout<Control, TableLayoutControlCollection>(this.mainLayout.Controls, this.holder.HeaderLabel, 1, 2, 'ɔ', 517);
            this.mainLayout.Name = IxroLio.Hedging.Properties.Resources.LookupString(1417208162, 0, 6, typeof(StrategyReportPanel.SecurityFilters));
            componentResourceManager.ApplyResources(this.orderGrid, HedgeSettingsPanel3.LookupResourceText(1, 543690377, null, null));
            TradeStatisticsPanel.SetExpandButtonType<SuperGridControl>(this.orderGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'Ή', 961);
            ctlViewHedging.SetExpressionSysFunction<ExpressionColors>(FlickerFreeRichTextBox.GetFilterExpressionColors<SuperGridControl>(this.orderGrid, 186, 240), HedgeFrequencyPanel.GetColorForIndex(78, 93), 'Ï', 'ä');
            this.orderGrid.LicenseKey = HedgeSettingsPanel3.LookupResourceText(1, 543690485, null, null);
            this.orderGrid.Name = HedgeSettingsPanel3.LookupResourceText(6, 543690382, null, null);
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, false, '˗', 677);
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, true, 946, 'ΰ');
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, true, 770, '\u0301');
            this.orderGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            PerformanceChartPanel.SetHeaderRowHeight<GridColumnHeader>(this.orderGrid.PrimaryGrid.ColumnHeader, 40, '\u0013', 6);
            StrategyHedgePanel.ApplyGridLayout<GridPanel>(this.orderGrid.PrimaryGrid, 24, 880, 783);
            HedgeSettingsPanel.SetExpandButtonType<GridPanel>(this.orderGrid.PrimaryGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square, 834, 801);
            this.orderGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.orderGrid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Hedging.Properties.Resources.LookupString(1417208169, 10, 1, typeof(HedgingOptionsView.FilterPredicates));
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, false, 321, 'ŀ');
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.orderGrid.PrimaryGrid, true, 'ĥ', 'Ģ');
            StrategyHedgePanel.ApplyGridLayout<GridPanel>(this.orderGrid.PrimaryGrid, 1, 593, 721);
            StrategyHedgePanel.ApplyGridLayout<GridPanel>(this.orderGrid.PrimaryGrid, 40, 242, 115);
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.orderGrid.PrimaryGrid, false, 'ş', 'ŗ');
            IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ApplyGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, false, 'ǈ', 443);
            ctlSubviewSettings.SetGridPanelOptions<GridPanel>(this.orderGrid.PrimaryGrid, true, 675, 'ʧ');
            StrategyHedgePanel.ApplyGridOptions<GridContainer>(this.orderGrid.PrimaryGrid, false, 'ʑ', 'ʘ');
            this.orderGrid.PrimaryGrid.VirtualRowHeight = 24;
            this.orderGrid.EndEdit += new EventHandler<GridEditEventArgs>(this.orderGrid_EndEdit);
            componentResourceManager.ApplyResources(this.holder.HeaderLabel, HedgeSettingsPanel3.LookupResourceText(6, 543690457, null, null));
            this.holder.HeaderLabel.Name = HedgeSettingsPanel3.LookupResourceText(3, 543690460, null, null);
            this.holder.HostPanel.CanvasColor = Color.Empty;
            this.holder.HostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.holder.HostPanel.Controls.Add(this.mainLayout);
            this.holder.HostPanel.DisabledBackColor = Color.Empty;
            componentResourceManager.ApplyResources(this.holder.HostPanel, HedgeSettingsPanel3.LookupResourceText(5, 543690462, null, null));
            this.holder.HostPanel.Name = HedgeSettingsPanel3.LookupResourceText(6, 543690461, null, null);
            this.holder.HostPanel.Style.Alignment = StringAlignment.Center;
            this.holder.HostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.holder.HostPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.holder.HostPanel.Style.Border = eBorderType.SingleLine;
            this.holder.HostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.holder.HostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.holder.HostPanel.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this, IxroLio.Hedging.Properties.Resources.LookupString(1417208510, 6, 3, typeof(PositionChartPart.AxisMaxUpdater)));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.holder.HostPanel);
            base.Name = HedgeSettingsPanel3.LookupResourceText(0, 543690439, null, null);
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.holder.HostPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on the UI thread after being queued by PollTimerTick, and returns under the same
        /// IsControlReady result. Values are refreshed before columns are sized to their content.
        /// Setting isRunning last means threshold edits raise Completed only from this point on.
        /// </summary>
        private void FinishLayout()
        {
            if (StrategySettingsPanel.IsControlReady<Control>(this, '˰', 704))
            {
                return;
            }
            this.RefreshGridRows();
            beeUI.GridStyle.AutoSizeColumns(this.orderGrid.PrimaryGrid, this.Font);
            this.isRunning = true;
        }
    }
}
