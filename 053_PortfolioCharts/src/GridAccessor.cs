/*
 * Shows a dialog grid of strategies and, on OK, switches on hedging and workflow alerts for the
 * rows the user ticked. The constructor builds the designer layout, replaces the columns with a
 * title column and two checkbox columns, reopens the grid for editing, and fills it from a private
 * copy of the given strategies. A row is added only for a strategy whose workflow extension has a
 * manager. Each row's Tag holds its strategy, so the OK handler can write the checkbox values back
 * to it. Column widths are refitted after a delay, with the call marshalled onto the form's
 * thread, and the static helpers at the end each read or set one member of the object passed in.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static beeUI.beeSuperGrid;
using calneVo;
using galdaLio;
using beeUI;
using zalneBex;
using IxroLio.Workflow;
using galdaLio.Strategies;
using StrategySettings = galdaLio.Strategies.StrategySettings;

namespace PortfolioCharts
{
    /// <summary>
    /// Dialog that lists the strategies driven by a workflow and lets the user switch on
    /// hedging and workflow alerts for each of them.
    /// </summary>
    internal sealed partial class GridAccessor : MetroForm
    {
        private beeTableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblInfo;
        private IContainer components = null;
        private beeSuperGrid storageGrid1;
        private ButtonX OK_Button;
        private ButtonX buttonX2;
        private PanelEx panelEx1;
        /// <summary>
        /// Private copy of the strategies passed to the constructor; it stays null when none were
        /// passed, and the grid then shows its no-rows text.
        /// </summary>
        private List<StrategyContext> StrategyList;

        /// <summary>
        /// Keys passed to GetCell to find a row's cells; InitializeColumns gives each column one of
        /// these IDs, in this order.
        /// </summary>
        internal enum ColumnIDs
        {
            Title,
            HedgingEnabled,
            AlertEnabled
        }

        /// <summary>
        /// Creates the dialog and fills it with the given strategies.
        /// </summary>
        /// <param name="toShow">Strategies to list; may be null.</param>
        public GridAccessor(IList<StrategyContext> toShow)
        {
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "ProgramIcon.ico");
            if (File.Exists(iconPath)) this.Icon = new Icon(iconPath);
            // Runs after InitializeComponent, so the columns it clears and rebuilds replace any
            // set up there; autosizing then fits them to the form's font.
            InitializeColumns();
            GridStyle.AutoSizeColumns(this.storageGrid1.PrimaryGrid, this.Font);
            this.storageGrid1.PrimaryGrid.UseAlternateRowStyle = false;
            // InitializeComponent leaves the grid with AllowEdit false and ReadOnly true; these
            // lines must come after it, or the checkbox columns could not be ticked.
            this.storageGrid1.PrimaryGrid.AllowEdit = true;
            this.storageGrid1.PrimaryGrid.ReadOnly = false;
            PortfolioTabView.ConfigureGridPanel(this.storageGrid1.PrimaryGrid, true, 'Ȥ', 'Ȯ');
            this.storageGrid1.AllowDrop = true;
            this.storageGrid1.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.NotSet;
            this.storageGrid1.PrimaryGrid.GroupByRow.Visible = false;
            this.storageGrid1.PrimaryGrid.NoRowsText = "No strategies";
            // With no list, StrategyList stays null and UpdateStrategiesList is never called, so
            // the grid keeps no rows.
            if (toShow == null)
                return;
            // Copying keeps the grid's source apart from the caller's list, so later adds or
            // removes there don't change the dialog, and Dispose clears only this copy.
            List<StrategyContext> list = new List<StrategyContext>(toShow);
            this.StrategyList = list;
            this.UpdateStrategiesList();
        }
        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal does this release the designer components and drop the
            // strategy copy; the strategies themselves are not disposed here.
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
                this.components = null;
                if (this.StrategyList != null)
                    this.StrategyList.Clear();
                this.StrategyList = null;
            }
            base.Dispose(disposing);
        }
        private void InitializeColumns()
        {
            List<GenericColumnTag> list = new List<GenericColumnTag>()
            {
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    columnID = ColumnIDs.Title,
                    HeaderText = "Title"
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = ColumnIDs.HedgingEnabled,
                    HeaderText = "On",
                    RenderType = typeof (GridCheckBoxXEditControl),
                    EditorType = typeof (GridCheckBoxXEditControl),
                    ReadOnly = false
                },
                new GenericColumnTag()
                {
                    AutoSize = false,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    columnID = ColumnIDs.AlertEnabled,
                    HeaderText = "Alert enabled",
                    RenderType = typeof (GridCheckBoxXEditControl),
                    EditorType = typeof (GridCheckBoxXEditControl),
                    ReadOnly = false
                }
            };
            this.storageGrid1.PrimaryGrid.Columns.Clear();
            // DisplayIndex follows list order, so Title shows at 0, HedgingEnabled at 1 and
            // AlertEnabled at 2.
            int num = 0;
            foreach (GenericColumnTag genericColumnTag in list)
            {
                // Each tag is turned into a GridColumn by ExposureSettingsControl.GetGridColumn;
                // the columns were cleared just before, so a second call would not append
                // duplicates.
                GridColumn item = ExposureSettingsControl.GetGridColumn(genericColumnTag, 626, 'ɵ');
                item.DisplayIndex = num++;
                this.storageGrid1.PrimaryGrid.Columns.Add(item);
            }
        }
        /// <summary>
        /// Refills the grid with the strategies that have a workflow manager, sorted by name.
        /// </summary>
        /// <remarks>The grid is cleared first; if there is no strategy list it stays empty.
        /// Column widths are adjusted shortly after the update.</remarks>
        private void UpdateStrategiesList()
        {
            try
            {
                // BeginUpdate is paired with EndUpdate in finally, so the grid redraws once after
                // all rows are in, even after an early return or an exception.
                this.storageGrid1.BeginUpdate();
                this.storageGrid1.PrimaryGrid.Rows.Clear();
                if (this.StrategyList == null)
                    return;
                // Rows appear sorted by Name with the default string comparer; strategies with
                // equal names keep their list order, because OrderBy is stable.
                foreach (StrategyContext obj in this.StrategyList.OrderBy(s => s.Name))
                {
                    if (obj == null)
                        continue;
                    WorkflowExtension extension = obj.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                    // Strategies without a workflow extension or manager get no row, so the OK
                    // handler, which repeats this check, never sees them.
                    if (extension == null || extension.Manager == null)
                        continue;
                    GridRow row = new GridRow();
                    GridStyle.CreateCells(row, this.storageGrid1.PrimaryGrid);
                    row.Tag = obj;
                    // The row is added to the grid before its cells are filled; Tag links it back
                    // to its strategy for the OK handler.
                    this.storageGrid1.PrimaryGrid.Rows.Add(row);
                    this.storageGrid1.GetCell(row, ColumnIDs.Title).Value = obj.Name;
                    // Checkboxes start from HedgingWasEnabled and the manager's WasEnabled, not
                    // from the settings the OK handler writes.
                    this.storageGrid1.GetCell(row, ColumnIDs.HedgingEnabled).Value = obj.Settings.HedgingWasEnabled;
                    this.storageGrid1.GetCell(row, ColumnIDs.AlertEnabled).Value = extension.Manager.WasEnabled;
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling is logged and swallowed, and the rows added so far
                // stay in the grid.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.storageGrid1.EndUpdate();
                // Resizing runs after a delay of 500 passed to DelayedActions;
                // InvokeAutoSizeColumns goes through Invoke because the callback may arrive on
                // another thread.
                DelayedActions.AddAction(500, new Action(this.InvokeAutoSizeColumns));
            }
        }
        private void OK_Button_Click(object sender, EventArgs e)
        {
            // Only grid rows whose Tag is a strategy with a workflow manager are acted on.
            foreach (GridElement gridElement in this.storageGrid1.PrimaryGrid.Rows)
            {
                GridRow row = gridElement as GridRow;
                if (row == null)
                    continue;
                StrategyContext strategyContext = row.Tag as StrategyContext;
                if (strategyContext == null)
                    continue;
                WorkflowExtension extension = strategyContext.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (extension == null || extension.Manager == null)
                    continue;
                // A missing cell, or any value other than a boxed true, counts as off: a null cell
                // makes the expression null, and null is true gives false.
                bool hedgingOn = this.storageGrid1.GetCell(row, ColumnIDs.HedgingEnabled)?.Value is true;
                bool alertOn = this.storageGrid1.GetCell(row, ColumnIDs.AlertEnabled)?.Value is true;
                // Ticked boxes only switch settings on; an unticked box leaves DeltaHedge,
                // GlobalHedgeEnable and Enabled as they were.
                if (hedgingOn)
                {
                    strategyContext.Settings.DeltaHedge = true;
                    strategyContext.Settings.GlobalHedgeEnable = true;
                }
                if (alertOn)
                    extension.Manager.Enabled = true;
            }
        }
        /// <summary>
        /// Controls are created, placed in the table in columns 1 to 3, and sized from the form's
        /// resources, with layout suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GridAccessor));
            this.tlpMain = new beeTableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.storageGrid1 = new beeSuperGrid();
            this.OK_Button = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.panelEx1 = new PanelEx();
            this.tlpMain.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = PortfolioCorrelationPanel.MakeColor(774, 773);
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.lblInfo, 1, 1);
            this.tlpMain.Controls.Add(this.storageGrid1, 1, 2);
            this.tlpMain.Controls.Add(this.OK_Button, 2, 3);
            this.tlpMain.Controls.Add(this.buttonX2, 3, 3);
            this.tlpMain.Name = "storageGrid1300";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.tlpMain.SetColumnSpan(this.lblInfo, 3);
            this.lblInfo.Name = "label3";
            // 
            // storageGrid1
            // 
            this.storageGrid1.BackColor = SecurityBuilder.PickColor(1006, 925);
            this.tlpMain.SetColumnSpan(this.storageGrid1, 3);
            resources.ApplyResources(this.storageGrid1, "storageGrid1");
            this.storageGrid1.ExpandButtonType = ExpandButtonType.NotSet;
            this.storageGrid1.FilterExprColors.SysFunction = Color.DarkRed;
            this.storageGrid1.LicenseKey = "YOUR_SUPERGRID_LICENSE_KEY";
            this.storageGrid1.Name = "storageGrid1";
            this.storageGrid1.PrimaryGrid.AllowEdit = false;
            HedgeSummaryPanel.ApplyGridPanelOptions(this.storageGrid1.PrimaryGrid, true, 'ʚ', 'ˑ');
            this.storageGrid1.PrimaryGrid.AllowRowResize = true;
            this.storageGrid1.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.storageGrid1.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.storageGrid1.PrimaryGrid.DefaultRowHeight = 24;
            this.storageGrid1.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            this.storageGrid1.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.storageGrid1.PrimaryGrid.GroupByRow.WatermarkText = "Categorize diagrams";
            PortfolioTabView.ConfigureGridPanel(this.storageGrid1.PrimaryGrid, false, 'ǈ', 'ǂ');
            this.storageGrid1.PrimaryGrid.ReadOnly = true;
            this.storageGrid1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.storageGrid1.PrimaryGrid.RowHeaderWidth = 40;
            this.storageGrid1.PrimaryGrid.ShowCheckBox = false;
            PortfolioSettingsPanel.SetGridPanelOptions(this.storageGrid1.PrimaryGrid, false, 254, 242);
            this.storageGrid1.PrimaryGrid.ShowRowGridIndex = true;
            this.storageGrid1.PrimaryGrid.ShowTreeButtons = false;
            this.storageGrid1.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // OK_Button
            // 
            this.OK_Button.AccessibleRole = AccessibleRole.PushButton;
            this.OK_Button.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Style = eDotNetBarStyle.StyleManagerControlled;
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = Color.Empty;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tlpMain);
            this.panelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "StrategyCatalog";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private void InvokeAutoSizeColumns()
        {
            // Skips the work if the form has already closed when the delay ends; Invoke blocks
            // until AutoSizeColumns has run on the form's thread.
            if (!this.IsDisposed)
                this.Invoke(new MethodInvoker(this.AutoSizeColumns));
        }
        private void AutoSizeColumns()
        {
            // Checked again on the form's thread, because the form can close between the first
            // check and this call.
            if (!this.IsDisposed)
                GridStyle.AutoSizeColumns(this.storageGrid1.PrimaryGrid, this.Font);
        }

        internal static StrategyContext CreateAnalysisCopy<T0, T1>(T0 strategy, T1 cancellation, int option, char key1, int key2)
            where T0 : StrategyContext where T1 : CancellationTokenSource
        {
            return strategy.CreateCopyForAnalysis(cancellation, option);
        }

        internal static void SetInputParameter<T0>(T0 input, InputParameterType parameterType, int key1, int key2)
            where T0 : OptionEvaluatorInput
        {
            input.InputParameter = parameterType;
        }

        internal static double RoundValue(double value, int key1, short key2)
        {
            // Math.Round rounds halves to the even neighbour: 2.5 gives 2, and 3.5 gives 4.
            return Math.Round(value);
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetLinearGradientTable<T0>(T0 table, int key1, int key2)
            where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            return table.Background;
        }

        internal static void SetElementName<T0, T1>(T1 element, T0 name, short key1, char key2)
            where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.ChartNamedElement
        {
            // The double cast compiles for any reference type T0, but at run time name must be a
            // string or null; any other type throws InvalidCastException.
            element.Name = (string)(object)name;
        }

        internal static void AddMouseMoveHandler<T0>(T0 control, MouseEventHandler handler, char key1, char key2)
            where T0 : Control
        {
            // Adds the handler without removing earlier ones, so calling this twice with the same
            // handler makes it run twice on each move.
            control.MouseMove += handler;
        }

        internal static Form GetActiveForm(int key1, short key2)
        {
            // Form.ActiveForm is null when no form of this application is active.
            return Form.ActiveForm;
        }

        internal static string GetSeriesName<T0>(T0 item, char key1, int key2)
            where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            return item.SeriesName;
        }

        internal static Graphics GetGraphics<T0>(T0 e, int key1, int key2)
            where T0 : PaintEventArgs
        {
            // The Graphics belongs to the paint event and can be used only while that event is
            // being handled.
            return e.Graphics;
        }

        internal static int GetControlWidth<T0>(T0 control, short key1, short key2)
            where T0 : Control
        {
            return control.Width;
        }

        internal static void SetLimitDisplayHistoricalBars<T0>(T0 chart, bool value, char key1, int key2)
            where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            chart.LimitDisplayHistoricalBars = value;
        }

        internal static void SetReadOnly<T0>(T0 container, bool value, short key1, int key2)
            where T0 : GridContainer
        {
            container.ReadOnly = value;
        }

        internal static IEnumerable GetSelectedRows<T0>(T0 panel, short key1, short key2)
            where T0 : GridPanel
        {
            // Returns the panel's SelectedRows as a non-generic IEnumerable, so callers must cast
            // each item themselves.
            return panel.SelectedRows;
        }

        internal static GridElement GetElementAt2<T0>(T0 grid, Point location, char key1, char key2)
            where T0 : SuperGridControl
        {
            return grid.GetElementAt(location);
        }

        internal static void SetConfidenceLevel<T0>(T0 settings, VARConfidenceLevel level, int key1, char key2)
            where T0 : StrategySettings
        {
            settings.ConfidenceLevel = level;
        }

        internal static void SetExpiryDate<T0>(T0 security, DateTime expiry, short key1, int key2)
            where T0 : Security
        {
            security.ExpiryDate = expiry;
        }

        internal static void SetAllowEmptyState<T0>(T0 input, bool value, short key1, short key2)
            where T0 : DevComponents.Editors.NumericInputBase
        {
            input.AllowEmptyState = value;
        }

        internal static void SetBackgroundBottomColor<T0>(T0 settings, Color color, int key1, int key2)
            where T0 : galdaLio.Portfolio.PortfolioViewExposureSettings
        {
            settings.BackgroundBottomColor = color;
        }

        internal static void SetBackgroundTopColor<T0>(T0 settings, Color color, int key1, int key2)
            where T0 : galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings
        {
            settings.BackgroundTopColor = color;
        }
    }
}
