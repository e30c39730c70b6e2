/*
 * Lets the user pick a strategy script, edit its parameters in a grid, choose a quantity mode, and
 * then run a backtest or optimization through the OptimizationRunner that each panel owns. The
 * constructor wires the runner's events to handlers that lay progress overlays over the panel and
 * remove them again. Grid edits go through OnBeginEdit, EditParameter and OnEndEdit, which record
 * changed parameters in editedParams. OnEndEdit then either shows an optimization estimate or
 * schedules a backtest through refreshTimer. A parameter whose cell holds the OptimizeMarker text
 * is marked for optimization, and that blocks the automatic backtest. A static list of open panels
 * lets RefreshAll rebuild every panel's strategy list on the thread that created it.
 */
using calneVo;
using beeChart;
using beeChart.Resources;
using jallaLix;
using beeScripts;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Charting
{
    /// <summary>
    /// Class used to show parameters of a optimization/strategy/study.
    /// </summary>
    internal sealed partial class OptimizerPanel : UserControl
    {
        /// <summary>
        /// Holds the script, settings, chart, cancellation source and strategy name that the
        /// getters below read. It is set to null when the panel is disposed.
        /// </summary>
        public OptimizationRunner Optimizer;

        /// <summary>
        /// Each panel adds itself here in its constructor and removes itself in Dispose, so
        /// RefreshAll reaches exactly the panels that are still alive.
        /// </summary>
        public static List<OptimizerPanel> OpenPanels = new List<OptimizerPanel>();

        /// <summary>
        /// Created by OnOptimizationStarted and disposed and cleared by OnOptimizationFinished, so
        /// it is null between optimization runs; OnOptimizationProgress checks for that.
        /// </summary>
        private ProgressPanel2 progressPanel;

        /// <summary>
        /// The id of the thread that built the panel and created its handle. ReloadParameterGrid
        /// compares the calling thread against it to decide whether it must marshal through Invoke.
        /// </summary>
        private Int32 ownerThreadId { get; set; }

        /// <summary>
        /// Parameters whose range or value the user changed, keyed by parameter name; a repeated
        /// name replaces the older entry. OnStrategyChanged clears it, and ReloadParameterGrid
        /// copies it first so it can restore these edits after rebuilding the grid.
        /// </summary>
        private Dictionary<String, Param> editedParams;

        /// <summary>
        /// Passes through the runner's NetProfit figure unchanged.
        /// </summary>
        public Double GetBestFitness()
        {
            return Optimizer.NetProfit;
        }

        /// <summary>
        /// Passes through the runner's OpenPositionPl figure; no scaling or percentage is applied.
        /// </summary>
        public Double GetProgressValue()
        {
            return Optimizer.OpenPositionPl;
        }

        /// <summary>
        /// The same source that OnCancelRequested cancels when the progress overlay reports
        /// completion.
        /// </summary>
        public CancellationTokenSource GetCancelSource()
        {
            return Optimizer.cancellationSource;
        }

        /// <summary>
        /// RunBacktestIfComplete and OnEndEdit compare this with strategyBox.Text, and they run
        /// only while the grid shows the runner's current strategy.
        /// </summary>
        public String GetStrategyName()
        {
            return Optimizer.strategyName.Value;
        }

        public ctlChart2 GetChart()
        {
            return Optimizer.Chart;
        }

        public void SetChart(ctlChart2 chart)
        {
            Optimizer.Chart = chart;
        }

        /// <summary>
        /// Create a new instance of this control.
        /// </summary>
        public OptimizerPanel()
        {
            // The runner must exist before signalBox.SelectedIndex is set further down. That
            // assignment raises OnQuantityModeChanged, which reads the runner's strategy name.
            Optimizer = new OptimizationRunner();
            editedParams = new Dictionary<String, Param>();
            InitializeComponent();
            PerformLayout();

            // Invoke needs a window handle, so the handle is forced now. Then ReloadParameterGrid
            // can marshal calls from other threads even before the panel is shown.
            if (!this.IsHandleCreated) this.CreateHandle(); 
            var _hd = Handle;

            // Taken on the same thread that created the handle above, so this id and the handle's
            // thread agree.
            ownerThreadId = Thread.CurrentThread.ManagedThreadId;
            OpenPanels.Add(this);

            // Index 0 is quantity and index 1 is amount. OnQuantityModeChanged, RunBacktest,
            // OnEndEdit and ApplyTemplate all test SelectedIndex == 0 and rely on this order.
            // Selecting index 1 raises OnQuantityModeChanged, which sets the quantity to 100000.
            signalBox.Items.Add(beeChart.Resources.chartSignal.QuantityText);
            signalBox.Items.Add(beeChart.Resources.chartSignal.AmountText);
            signalBox.SelectedIndex = 1;

            // The first four runner events drive the optimization overlay. The Starting, Started
            // and Progress events drive the backtest status panel, and the Started event is the
            // one that removes that panel.
            Optimizer.AddOptimizationHandler(new EventHandler<EventArgs>(this.OnOptimizationStarted));
            Optimizer.AddStatusHandler(new EventHandler<EventArgs>(this.OnOptimizationFinished));
            Optimizer.AddErrorHandler(new EventHandler<EventArgs>(this.OnOptimizationCanceled));
            Optimizer.AddProgressHandler(new EventHandler<IndexRangeEventArgs>(this.OnOptimizationProgress));
            Optimizer.Starting += new EventHandler<EventArgs>(this.OnBacktestStarted);
            Optimizer.Started += new EventHandler<EventArgs>(this.OnBacktestFinished);
            Optimizer.Progress += new EventHandler<CodeEventArgs>(this.OnBacktestProgress);

            // These lines run after InitializeComponent, so they override the designer's grid
            // settings. The header height becomes 22 instead of 40, and the grid becomes editable
            // instead of read-only.
            parametersGrid.Font = this.Font;
            parametersGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
            parametersGrid.PrimaryGrid.AllowEmptyCellSelection = true;
            parametersGrid.PrimaryGrid.ReadOnly = false;
            parametersGrid.PrimaryGrid.AllowRowResize = false;
            parametersGrid.PrimaryGrid.AllowRowHeaderResize = false;
            parametersGrid.PrimaryGrid.MultiSelect = false;
            parametersGrid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;

            // Each range cell is drawn and edited as a ParamEditButton that shows the cell text.
            // Clicking it opens the range editor through EditParameter.
            rangeColumn.RenderType = typeof(ParamEditButton);
            rangeColumn.EditorType = typeof(ParamEditButton);
            rangeColumn.AllowEdit = true;
            rangeColumn.ReadOnly = false;
            rangeColumn.DefaultNewRowCellValue = beeChart.Resources.ctlSidebarBacktest.EditParameterText;

            // The estimate row starts collapsed. OnEndEdit sets it to 36 only when an estimate
            // succeeds.
            TableLayoutPanelCellPosition position = mainLayout.GetPositionFromControl(estimateControl);
            mainLayout.RowStyles[position.Row].Height = 0f;

            // With the immediate trigger, ValueChanged fires on every change, but its handler only
            // re-lays out the control. A backtest starts only from Enter or a mode change.
            quantityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            quantityInput.ValueChanged += new EventHandler(this.OnQuantityValueChanged);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private DevComponents.DotNetBar.ButtonX runButton;
        private DevComponents.DotNetBar.ButtonX editButton;
        private DevComponents.DotNetBar.ButtonX applyButton;
        private DevComponents.DotNetBar.ButtonX extraButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn lineColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageColumn;
        private beeUI.beeTableLayoutPanel strategyLayout;
        private beeUI.beeTableLayoutPanel quantityLayout;
        private System.Windows.Forms.Label quantityModeLabel;
        /// <summary>
        /// OnEndEdit enables this timer and its tick disables it again, so the backtest runs once
        /// on a later message rather than inside the grid's EndEdit handling. The designer sets no
        /// interval, so the WinForms default of 100 ms applies.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.ToolTip toolTip;
        private DevComponents.DotNetBar.Controls.GroupPanel parametersGroup;
        private DevComponents.DotNetBar.SuperGrid.GridColumn valueColumn;
        private DevComponents.DotNetBar.SuperGrid.GridColumn rangeColumn;
        private DevComponents.DotNetBar.Controls.GroupPanel quantityGroup;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx strategyBox;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx signalBox;
        internal DevComponents.Editors.IntegerInput quantityInput;
        private DevComponents.DotNetBar.ButtonX chartButton;
        private DevComponents.DotNetBar.ButtonX backtestButton;
        private DevComponents.DotNetBar.ButtonX modeButton;
        private System.Windows.Forms.Label quantityModeText;
        private beeUI.beeTableLayoutPanel mainLayout;
        private OptimizationEstimateControl estimateControl;
        private DevComponents.DotNetBar.Controls.GroupPanel strategyGroup;
        private beeUI.beeSuperGrid parametersGrid;
        private DevComponents.DotNetBar.SuperGrid.GridColumn nameColumn;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private System.Windows.Forms.DataGridViewButtonColumn deleteColumn;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Removing the panel from OpenPanels here stops RefreshAll from reaching it. The
            // runner and edit map are dropped, and the base call disposes the child controls.
            if (disposing)
            {
                OpenPanels.Remove(this);

                if (components != null)
                    components.Dispose();
                components = null;

                Optimizer = null;

                editedParams = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizerPanel));
            this.strategyLayout = new beeUI.beeTableLayoutPanel();
            this.editButton = new DevComponents.DotNetBar.ButtonX();
            this.strategyBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.backtestButton = new DevComponents.DotNetBar.ButtonX();
            this.modeButton = new DevComponents.DotNetBar.ButtonX();
            this.quantityLayout = new beeUI.beeTableLayoutPanel();
            this.quantityModeText = new System.Windows.Forms.Label();
            this.quantityModeLabel = new System.Windows.Forms.Label();
            this.signalBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.quantityInput = new DevComponents.Editors.IntegerInput();
            this.runButton = new DevComponents.DotNetBar.ButtonX();
            this.applyButton = new DevComponents.DotNetBar.ButtonX();
            this.extraButton = new DevComponents.DotNetBar.ButtonX();
            this.mainLayout = new beeUI.beeTableLayoutPanel();
            this.estimateControl = new OptimizationEstimateControl();
            this.strategyGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.parametersGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.parametersGrid = new beeUI.beeSuperGrid();
            this.nameColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.valueColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.rangeColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.quantityGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chartButton = new DevComponents.DotNetBar.ButtonX();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.lineColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.strategyLayout.SuspendLayout();
            this.quantityLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quantityInput)).BeginInit();
            this.mainLayout.SuspendLayout();
            this.strategyGroup.SuspendLayout();
            this.parametersGroup.SuspendLayout();
            this.quantityGroup.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // strategyLayout
            // 
            resources.ApplyResources(this.strategyLayout, "beeTableLayoutPanel1");
            this.strategyLayout.Controls.Add(this.editButton, 2, 2);
            this.strategyLayout.Controls.Add(this.strategyBox, 1, 1);
            this.strategyLayout.Name = "beeTableLayoutPanel1";
            // 
            // editButton
            // 
            this.editButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.editButton, "ႽႭႼႰႰႣႣႽ");
            this.editButton.Name = "ႽႭႼႰႰႣႣႽ";
            this.editButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.editButton.Click += new System.EventHandler(this.OnEditClicked);
            // 
            // strategyBox
            // 
            this.strategyLayout.SetColumnSpan(this.strategyBox, 2);
            this.strategyBox.DisplayMember = "Text";
            resources.ApplyResources(this.strategyBox, "ႤႳ");
            this.strategyBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.strategyBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.strategyBox.FormattingEnabled = true;
            this.strategyBox.Name = "ႤႳ";
            this.strategyBox.Sorted = true;
            this.strategyBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.strategyBox.SelectedIndexChanged += new System.EventHandler(this.OnStrategyChanged);
            // 
            // backtestButton
            // 
            this.backtestButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.backtestButton, "ႰႳ.Ⴅ");
            this.backtestButton.Name = "ႰႳ.Ⴅ";
            this.backtestButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.backtestButton.Click += new System.EventHandler(this.OnPanelCollapse);
            // 
            // modeButton
            // 
            this.modeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.modeButton, "ႰႳ.Ⴄ");
            this.modeButton.Name = "ႰႳ.Ⴄ";
            this.modeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.modeButton.Click += new System.EventHandler(this.OnModeSelected);
            // 
            // quantityLayout
            // 
            resources.ApplyResources(this.quantityLayout, "ႠႨ");
            this.quantityLayout.Controls.Add(this.quantityModeText, 1, 2);
            this.quantityLayout.Controls.Add(this.quantityModeLabel, 1, 1);
            this.quantityLayout.Controls.Add(this.signalBox, 2, 1);
            this.quantityLayout.Controls.Add(this.quantityInput, 2, 2);
            this.quantityLayout.Name = "ႠႨ";
            // 
            // quantityModeText
            // 
            resources.ApplyResources(this.quantityModeText, "ႰႳ.Ⴓ");
            this.quantityModeText.BackColor = System.Drawing.Color.Transparent;
            this.quantityModeText.Name = "ႰႳ.Ⴓ";
            // 
            // quantityModeLabel
            // 
            resources.ApplyResources(this.quantityModeLabel, "ႠႼ");
            this.quantityModeLabel.Name = "ႠႼ";
            // 
            // signalBox
            // 
            this.signalBox.DisplayMember = "Text";
            resources.ApplyResources(this.signalBox, "ႤႠ");
            this.signalBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.signalBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.signalBox.FormattingEnabled = true;
            this.signalBox.Name = "ႤႠ";
            this.signalBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.signalBox.SelectedIndexChanged += new System.EventHandler(this.OnQuantityModeChanged);
            // 
            // quantityInput
            // 
            this.quantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.quantityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.quantityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.quantityInput, "ႤႷ");
            this.quantityInput.MinValue = 1;
            this.quantityInput.Name = "ႤႷ";
            this.quantityInput.ShowUpDown = true;
            this.quantityInput.Value = 1;
            this.quantityInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnQuantityKeyDown);
            // 
            // runButton
            // 
            this.runButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mainLayout.SetColumnSpan(this.runButton, 2);
            resources.ApplyResources(this.runButton, "ႾႼႼႭႾႾႠႾႷ");
            this.runButton.Name = "ႾႼႼႭႾႾႠႾႷ";
            this.runButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.runButton.Click += new System.EventHandler(this.OnRunClicked);
            // 
            // applyButton
            // 
            this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.applyButton, "ႾႼႼႭႾႾႠႠႾႨ");
            this.applyButton.Name = "ႾႼႼႭႾႾႠႠႾႨ";
            this.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.applyButton.Click += new System.EventHandler(this.OnApplyToChartClicked);
            // 
            // extraButton
            // 
            this.extraButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.extraButton, "ႾႼႼႭႾႾႠႠႾႭႠ");
            this.extraButton.Name = "ႾႼႼႭႾႾႠႠႾႭႠ";
            this.extraButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.extraButton.Click += new System.EventHandler(this.OnExtraClicked);
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mainLayout, "ႰႳ.Ⴗ");
            this.mainLayout.Controls.Add(this.backtestButton, 0, 6);
            this.mainLayout.Controls.Add(this.modeButton, 0, 7);
            this.mainLayout.Controls.Add(this.runButton, 1, 6);
            this.mainLayout.Controls.Add(this.applyButton, 3, 6);
            this.mainLayout.Controls.Add(this.extraButton, 3, 7);
            this.mainLayout.Controls.Add(this.estimateControl, 0, 3);
            this.mainLayout.Controls.Add(this.strategyGroup, 0, 1);
            this.mainLayout.Controls.Add(this.parametersGroup, 0, 2);
            this.mainLayout.Controls.Add(this.quantityGroup, 0, 5);
            this.mainLayout.Controls.Add(this.chartButton, 1, 7);
            // the table's row styles (its resx layout settings are not in the source): the estimate's row (3) is sized by
            // the panel (36 or 0), the others take their controls' size
            for (int row = 0; row < 8; row++) this.mainLayout.RowStyles.Add(row == 3 ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F) : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.mainLayout.Name = "ႰႳ.Ⴗ";
            // 
            // estimateControl
            // 
            this.estimateControl.BackColor = System.Drawing.Color.Transparent;
            this.mainLayout.SetColumnSpan(this.estimateControl, 4);
            resources.ApplyResources(this.estimateControl, "ႰႳ.Ⴀ");
            this.estimateControl.Name = "ႰႳ.Ⴀ";
            // 
            // strategyGroup
            // 
            this.strategyGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.strategyGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.mainLayout.SetColumnSpan(this.strategyGroup, 4);
            this.strategyGroup.Controls.Add(this.strategyLayout);
            this.strategyGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.strategyGroup, "ႰႳ⴩ⴝDataManagerⴆⴆⴆႰႳ.Ⴐ");
            this.strategyGroup.Name = "ႰႳ.Ⴐ";
            // 
            // 
            // 
            this.strategyGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.strategyGroup.Style.BackColorGradientAngle = 90;
            this.strategyGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.strategyGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.strategyGroup.Style.BorderBottomWidth = 1;
            this.strategyGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.strategyGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.strategyGroup.Style.BorderLeftWidth = 1;
            this.strategyGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.strategyGroup.Style.BorderRightWidth = 1;
            this.strategyGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.strategyGroup.Style.BorderTopWidth = 1;
            this.strategyGroup.Style.CornerDiameter = 4;
            this.strategyGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.strategyGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.strategyGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.strategyGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.strategyGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.strategyGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // parametersGroup
            // 
            this.parametersGroup.CanvasColor = System.Drawing.Color.Empty;
            this.parametersGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.mainLayout.SetColumnSpan(this.parametersGroup, 4);
            this.parametersGroup.Controls.Add(this.parametersGrid);
            this.parametersGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.parametersGroup, "ႷႣ⴩ⴆⴆChart2.ႤႳႼႷႣ");
            this.parametersGroup.Name = "ႷႣ";
            // 
            // 
            // 
            this.parametersGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.parametersGroup.Style.BackColorGradientAngle = 90;
            this.parametersGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.parametersGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parametersGroup.Style.BorderBottomWidth = 1;
            this.parametersGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.parametersGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parametersGroup.Style.BorderLeftWidth = 1;
            this.parametersGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parametersGroup.Style.BorderRightWidth = 1;
            this.parametersGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.parametersGroup.Style.BorderTopWidth = 1;
            this.parametersGroup.Style.CornerDiameter = 4;
            this.parametersGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.parametersGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.parametersGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.parametersGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.parametersGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.parametersGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // parametersGrid
            // 
            resources.ApplyResources(this.parametersGrid, "ႰႳ⴩ⴝBarseriesⴆⴆⴆႷႣႰႳⴃ");
            this.parametersGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.parametersGrid.Text = "ႰႳ.Ⴃ";
            this.parametersGrid.Name = "ႰႳ.Ⴃ";
            // 
            // 
            // 
            this.parametersGrid.PrimaryGrid.AllowEmptyCellSelection = false;
            this.parametersGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this.parametersGrid.PrimaryGrid.AllowRowResize = true;
            this.parametersGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.parametersGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.parametersGrid.PrimaryGrid.Columns.Add(this.nameColumn);
            this.parametersGrid.PrimaryGrid.Columns.Add(this.valueColumn);
            this.parametersGrid.PrimaryGrid.Columns.Add(this.rangeColumn);
            this.parametersGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.parametersGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.parametersGrid.PrimaryGrid.GroupByRow.WatermarkText = "DRAG COLUMN HEADER WITCH YOU WISH TO GROUP BY";
            this.parametersGrid.PrimaryGrid.MultiSelect = false;
            this.parametersGrid.PrimaryGrid.ReadOnly = true;
            this.parametersGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.parametersGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.parametersGrid.PrimaryGrid.ShowCheckBox = false;
            this.parametersGrid.PrimaryGrid.ShowDropShadow = false;
            this.parametersGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.parametersGrid.PrimaryGrid.ShowTreeButton = false;
            this.parametersGrid.BeginEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.OnBeginEdit);
            this.parametersGrid.EndEdit += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEditEventArgs>(this.OnEndEdit);
            // 
            // nameColumn
            // 
            this.nameColumn.AllowEdit = false;
            this.nameColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.nameColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.nameColumn, "ႰႳ.dm");
            this.nameColumn.Name = "ႰႳ.dm";
            this.nameColumn.ReadOnly = true;
            this.nameColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.nameColumn.Width = 64;
            // 
            // valueColumn
            // 
            this.valueColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            this.valueColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.valueColumn, "ႷႨ");
            this.valueColumn.Name = "ႷႨ";
            this.valueColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            this.valueColumn.Width = 66;
            // 
            // rangeColumn
            // 
            this.rangeColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.rangeColumn.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            resources.ApplyResources(this.rangeColumn, "ႷႭ");
            this.rangeColumn.Name = "ႷႭ";
            this.rangeColumn.SortIndicator = DevComponents.DotNetBar.SuperGrid.SortIndicator.None;
            // 
            // quantityGroup
            // 
            this.quantityGroup.CanvasColor = System.Drawing.Color.Empty;
            this.quantityGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.mainLayout.SetColumnSpan(this.quantityGroup, 4);
            this.quantityGroup.Controls.Add(this.quantityLayout);
            this.quantityGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.quantityGroup, "ႷႼ⴩ⴆⴆChartStrategyⴆⴆႷႼ");
            this.quantityGroup.Name = "ႷႼ";
            // 
            // 
            // 
            this.quantityGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.quantityGroup.Style.BackColorGradientAngle = 90;
            this.quantityGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.quantityGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.quantityGroup.Style.BorderBottomWidth = 1;
            this.quantityGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.quantityGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.quantityGroup.Style.BorderLeftWidth = 1;
            this.quantityGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.quantityGroup.Style.BorderRightWidth = 1;
            this.quantityGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.quantityGroup.Style.BorderTopWidth = 1;
            this.quantityGroup.Style.CornerDiameter = 4;
            this.quantityGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.quantityGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.quantityGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.quantityGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.quantityGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.quantityGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chartButton
            // 
            this.chartButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mainLayout.SetColumnSpan(this.chartButton, 2);
            resources.ApplyResources(this.chartButton, "ႤႣ⴩ⴝDrawingrectangleⴆⴆⴆႷႼႰႳⴗႤႣ");
            this.chartButton.Name = "ႤႣ⴩ⴝDrawingrectangleⴆⴆⴆႷႼႰႳⴗႤႣ";
            this.chartButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.chartButton.Click += new System.EventHandler(this.OnChartButtonClicked);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.mainPanel.Controls.Add(this.mainLayout);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "ႰႳ.ႥႭ");
            this.mainPanel.Name = "ႰႳ.ႥႭ";
            // 
            // 
            // 
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // lineColumn
            // 
            this.lineColumn.Frozen = true;
            resources.ApplyResources(this.lineColumn, "ConsoleLine");
            this.lineColumn.Name = "ႰLine";
            this.lineColumn.ReadOnly = true;
            // 
            // messageColumn
            // 
            this.messageColumn.Frozen = true;
            resources.ApplyResources(this.messageColumn, "ႨMessage");
            this.messageColumn.Name = "ႰMessage";
            this.messageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // deleteColumn
            // 
            resources.ApplyResources(this.deleteColumn, "ႰႳ⴩ⴝStandarderrgraphicⴆⴆⴆႰႳ.Ⴈ");
            this.deleteColumn.Name = "ႰႳ.Ⴈ";
            this.deleteColumn.Text = "Delete";
            this.deleteColumn.UseColumnTextForButtonValue = true;
            // 
            // OptimizerPanel
            // 
            resources.ApplyResources(this, "ႾႼႼႭႾႼႤႬႨ");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Name = "ႾႼႼႭႾႼႤႬႨ";
            this.strategyLayout.ResumeLayout(false);
            this.quantityLayout.ResumeLayout(false);
            this.quantityLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quantityInput)).EndInit();
            this.mainLayout.ResumeLayout(false);
            this.strategyGroup.ResumeLayout(false);
            this.parametersGroup.ResumeLayout(false);
            this.quantityGroup.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Iterates the shared list on the caller's thread. Each panel marshals itself to its own
        /// thread, and disposed panels return at once.
        /// </summary>
        public static void RefreshAll()
        {
            foreach (OptimizerPanel panel in OpenPanels)
                panel.ReloadParameterGrid();
        }

        /// <summary>
        /// Selects the first item whose text equals name and reports whether one was found. For
        /// example, with items "A" and "B", the name "B" selects index 1. When the index actually
        /// changes, OnStrategyChanged fires, rebuilding the grid and clearing editedParams. A null,
        /// empty or unknown name leaves the selection untouched and returns false.
        /// </summary>
        private Boolean SelectStrategyByName(String name)
        {
            if (string.IsNullOrEmpty(name))
                return false;

            Int32 index = -1;
            Int32 position = 0;
            foreach (Object entry in strategyBox.Items)
            {
                // Items are always TextWrapper here because ReloadParameterGrid adds only that
                // type.
                TextWrapper item = (TextWrapper)entry;
                if (item != null && item.ToString() == name)
                {
                    index = position;
                    break;
                }
                position++;
            }

            if (index < 0)
                return false;

            strategyBox.SelectedIndex = index;
            return true;
        }

        /// <summary>
        /// Rebuilds the strategy list from EditorFileList.signals and reselects either the runner's
        /// strategy or the user's previous choice. It then restores saved edits and, when no
        /// parameter is marked for optimization, runs a backtest.
        /// </summary>
        public void ReloadParameterGrid()
        {
            if (IsDisposed)
                return;
            if (Disposing)
                return;

            // Invoke blocks until the owner thread has run the reload, so callers on other threads
            // return only after it finishes.
            if (Thread.CurrentThread.ManagedThreadId != ownerThreadId)
            {
                Invoke(new MethodInvoker(ReloadOnOwnerThread));
                return;
            }

            // The copy must be taken before any selection is made, because the selection below
            // triggers OnStrategyChanged, which clears editedParams.
            Dictionary<String, Param> savedParams = new Dictionary<String, Param>(editedParams);
            Graphics graphics = Graphics.FromHwnd(strategyBox.Handle);

            Int32 maxWidth = 0;
            String previousStrategy = strategyBox.Text;
            // Clearing resets SelectedIndex to -1, so any later match changes the index and always
            // fires OnStrategyChanged, which rebuilds the grid rows.
            strategyBox.Items.Clear();

            foreach (KeyValuePair<String, StrategyScript> signal in EditorFileList.signals)
            {
                TextWrapper item = new TextWrapper(signal.Key);
                strategyBox.Items.Add(item);

                if (graphics != null)
                {
                    SizeF size = graphics.MeasureString(item.ToString(), strategyBox.Font);
                    if (size.Width > maxWidth)
                        maxWidth = (Int32)size.Width;
                }
            }

            // The drop-down is sized to the widest name plus 32 pixels, but never narrower than
            // the box. For example, a widest width of 150 gives 182, and a 200-pixel box keeps
            // 200.
            if (maxWidth > 0)
            {
                maxWidth += 32;
                if (maxWidth < strategyBox.Width)
                    maxWidth = strategyBox.Width;
                strategyBox.DropDownWidth = maxWidth;
            }

            // With no runner strategy, only the user's previous choice is restored. Saved edits
            // are not reapplied and nothing runs.
            if (string.IsNullOrEmpty(Optimizer.strategyName.Value))
            {
                SelectStrategyByName(previousStrategy);
                return;
            }

            // When the runner's strategy is no longer in the list, the rows from the previous grid
            // stay as they were and nothing is restored.
            if (!SelectStrategyByName(Optimizer.strategyName.Value))
                return;

            // Every row whose name has saved edits gets its range and value restored; other rows
            // keep what the rebuild gave them.
            foreach (GridRow row in parametersGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                String name = row.Cells[nameColumn].Value as String;
                if (string.IsNullOrEmpty(name))
                    continue;

                Param saved;
                if (!savedParams.TryGetValue(name, out saved))
                    saved = null;
                if (saved == null)
                    continue;

                // The saved range is copied onto the first script parameter with the same name, so
                // the rebuilt script keeps the edited optimization range.
                foreach (Param param in Optimizer.script.Params)
                {
                    if (param.Name == name)
                    {
                        param.StartValue = saved.StartValue;
                        param.EndValue = saved.EndValue;
                        param.ParamStep = saved.ParamStep;
                        break;
                    }
                }

                // An empty saved value means the parameter was set up for optimization, because
                // EditParameter empties Value. So the marker text is put back instead of an empty
                // cell.
                if (string.IsNullOrEmpty(saved.Value))
                    row.Cells[valueColumn].Value = beeChart.Resources.chartBacktest.OptimizeMarker;
                else
                    row.Cells[valueColumn].Value = saved.Value;
            }

            // Runs only if no restored row carries the marker.
            RunBacktestIfComplete();
        }

        /// <summary>
        /// Stops any run, reloads the list, and then takes the template's settings, quantity mode,
        /// quantity, strategy and parameter values before running a backtest.
        /// </summary>
        public void ApplyTemplate(ChartTemplate template)
        {
            SetRunning(false);
            ReloadParameterGrid();
            Optimizer.settings = new StrategySettings(template.BacktestSettings.Settings);

            // A mode of Amount maps to index 1 and any other mode to 0. If the index changes,
            // OnQuantityModeChanged resets the quantity to 1 or 100000. That is why the template
            // quantity is assigned after this line.
            signalBox.SelectedIndex = Optimizer.settings.QuantityAmountMode == QuantityAmountMode.Amount ? 1 : 0;
            // Math.Round rounds halves to even, so an amount of 2.5 becomes 2 and 3.5 becomes 4.
            quantityInput.Value = (Int32)Math.Round(Optimizer.settings.QuantityAmount);

            if (string.IsNullOrEmpty(template.BacktestSettings.Name))
                return;
            if (!SelectStrategyByName(template.BacktestSettings.Name))
                return;

            // Only grid cells are overwritten, for names that the template holds with a non-empty
            // value. Other rows keep the values they got from the rebuild.
            foreach (GridRow row in parametersGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                String name = row.Cells[nameColumn].Value as String;
                if (string.IsNullOrEmpty(name))
                    continue;

                String value = string.Empty;
                if (template.BacktestSettings.Parameters.TryGetValue(name, out value) && !string.IsNullOrEmpty(value))
                    row.Cells[valueColumn].Value = value;
            }

            RunBacktest(true);
        }

        /// <summary>
        /// Switching modes replaces the quantity with a default: 1 for index 0 and 100000
        /// otherwise. The caption label mirrors the chosen mode.
        /// </summary>
        private void OnQuantityModeChanged(Object sender, EventArgs e)
        {
            if (signalBox.SelectedIndex == 0)
                quantityInput.Value = 1;
            else
                quantityInput.Value = 100000;

            quantityModeText.Text = signalBox.Text;
            RunBacktestIfComplete();
        }

        private void OnQuantityKeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                RunBacktestIfComplete();
        }

        /// <summary>
        /// Loads the chosen script and builds one row per parameter, with one cell per column so
        /// that cells can be indexed by column. The rows show the name, the current value and the
        /// edit-button text.
        /// </summary>
        private void OnStrategyChanged(Object sender, EventArgs e)
        {
            if (strategyBox.SelectedIndex < 0)
                return;
            if (string.IsNullOrEmpty(strategyBox.Text))
                return;

            TextWrapper item = strategyBox.SelectedItem as TextWrapper;
            if (item == null)
                return;

            Optimizer.script = EditorFileList.GetSignal(item.Value());
            // If no script is found for the name, the rows of the previous strategy stay in the
            // grid.
            if (Optimizer.script == null)
                return;

            parametersGrid.PrimaryGrid.BeginDataUpdate();
            parametersGrid.PrimaryGrid.Rows.Clear();

            foreach (Param param in Optimizer.script.Params)
            {
                GridRow row = new GridRow();
                parametersGrid.PrimaryGrid.Rows.Add(row);

                foreach (GridColumn column in parametersGrid.PrimaryGrid.Columns)
                    row.Cells.Add(new GridCell());

                row.Cells[nameColumn].Value = param.Name;
                row.Cells[valueColumn].Value = param.Value;
                row.Cells[rangeColumn].Value = beeChart.Resources.ctlSidebarBacktest.EditParameterText;
            }

            parametersGrid.PrimaryGrid.EndDataUpdate();
            // Edits recorded for the previous script no longer apply, so they are discarded once
            // the new rows are in place.
            editedParams.Clear();
        }

        /// <summary>
        /// With a selection, the selected signal opens in the editor window; without one, the
        /// editor starts a new strategy.
        /// </summary>
        private void OnEditClicked(Object sender, EventArgs e)
        {
            TextWrapper item = strategyBox.SelectedItem as TextWrapper;
            if (item != null)
            {
                frmEditor.Instance.BringToFront();
                frmEditor.Instance.Show();
                frmEditor.Instance.OpenSignal(item.Value());
                return;
            }

            frmEditor.Instance.BringToFront();
            frmEditor.Instance.Show();
            frmEditor.Instance.BtnNewStrategy_Click(null, null);
        }

        /// <summary>
        /// Opens the range dialog for the first script parameter whose name matches the row. On
        /// acceptance, the parameter is marked for optimization: the cell shows the marker and
        /// Value becomes empty. The edit is then recorded, and OnEndEdit is replayed so the
        /// estimate and button text follow.
        /// </summary>
        private void EditParameter(GridRow row)
        {
            if (row == null)
                return;

            String name = row.Cells[nameColumn].Value as String;
            if (string.IsNullOrEmpty(name))
                return;

            foreach (Param param in Optimizer.script.Params)
            {
                if (param == null || param.Name != name)
                    continue;

                // Seeds the dialog with the range held by the runner's copy of the parameter, when
                // there is one.
                Param original = Optimizer.FindParam(name);
                if (original != null)
                {
                    param.StartValue = original.StartValue;
                    param.EndValue = original.EndValue;
                    param.ParamStep = original.ParamStep;
                }

                if (ParamEditorForm.EditParam(param))
                {
                    row.Cells[valueColumn].Value = beeChart.Resources.chartBacktest.OptimizeMarker;
                    param.Value = string.Empty;

                    if (editedParams.ContainsKey(param.Name))
                        editedParams.Remove(param.Name);
                    editedParams.Add(param.Name, param);

                    GridEditEventArgs args = new GridEditEventArgs(parametersGrid.PrimaryGrid, row.Cells[valueColumn], null);
                    OnEndEdit(null, args);
                }
                break;
            }
        }

        /// <summary>
        /// Editing starts out cancelled. It is allowed only for value-column cells of named rows
        /// whose parameter exists and is not flagged Optimize; every other cell stays cancelled.
        /// </summary>
        private void OnBeginEdit(Object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;

            e.Cancel = true;

            if (e.GridCell == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            if (e.GridCell.GridColumn != valueColumn)
                return;

            String name = e.GridCell.GridRow.Cells[nameColumn].Value as String;
            if (string.IsNullOrEmpty(name))
                return;

            Param param = EditorUtils.GetParamByName(Optimizer.script, name);
            if (param != null)
                e.Cancel = param.Optimize;
        }

        /// <summary>
        /// Walks all rows, writes each non-marker cell text into its parameter's Value and records
        /// every found parameter in editedParams. If any row carries the marker, it shows an
        /// estimate; otherwise it schedules a backtest for the runner's current strategy.
        /// </summary>
        private void OnEndEdit(Object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;
            if (e.GridCell == null)
                return;
            if (e.GridCell.GridRow == null)
                return;
            if (e.GridCell.GridColumn == null)
                return;
            if (e.GridCell.GridColumn != valueColumn)
                return;

            Boolean isOptimized = false;

            foreach (GridRow row in parametersGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                String name = row.Cells[nameColumn].Value as String;
                if (string.IsNullOrEmpty(name))
                    continue;

                Param param = EditorUtils.GetParamByName(Optimizer.script, name);
                if (param == null)
                    continue;

                String value = row.Cells[valueColumn].Value as String;
                // Marker rows keep the empty Value that EditParameter set, so only real values
                // reach the script.
                if (!string.IsNullOrEmpty(value) && value == beeChart.Resources.chartBacktest.OptimizeMarker)
                    isOptimized = true;
                else
                    param.Value = value;

                if (editedParams.ContainsKey(param.Name))
                    editedParams.Remove(param.Name);
                editedParams.Add(param.Name, param);
            }

            TableLayoutPanelCellPosition position = mainLayout.GetPositionFromControl(estimateControl);

            if (isOptimized)
            {
                // The estimate works on a copy, so the runner's own settings change only when
                // RunBacktest runs.
                StrategySettings settings = new StrategySettings(Optimizer.settings);
                settings.QuantityAmountMode = signalBox.SelectedIndex == 0 ? QuantityAmountMode.FixedQuantity : QuantityAmountMode.Amount;
                settings.QuantityAmount = (Double)quantityInput.Value;

                estimateControl.SetInputs(GetChart(), Optimizer.script, settings);
                // The row is shown at 36 pixels only when the estimate reports success; otherwise
                // it stays collapsed.
                if (estimateControl.RunEstimate())
                    mainLayout.RowStyles[position.Row].Height = 36f;
                else
                    mainLayout.RowStyles[position.Row].Height = 0f;

                backtestButton.Text = beeChart.Resources.ctlSidebarBacktest.OptimizeText;
                return;
            }

            backtestButton.Text = beeChart.Resources.ctlSidebarBacktest.BacktestText;
            mainLayout.RowStyles[position.Row].Height = 0f;

            if (GetStrategyName() != strategyBox.Text)
                return;
            if (string.IsNullOrEmpty(strategyBox.Text))
                return;

            refreshTimer.Enabled = true;
        }

        /// <summary>
        /// Copies the current selection, quantity mode, quantity text, settings and parameter
        /// values into the chart's options panel. It does nothing when no strategy is selected or
        /// the panel has no symbol text.
        /// </summary>
        private void OnApplyToChartClicked(Object sender, EventArgs e)
        {
            if (strategyBox.SelectedIndex < 0)
                return;

            var strategyPanel = Optimizer.Chart.chartHost.OptionsPanel;
            if (string.IsNullOrEmpty(strategyPanel.GetSymbolText()))
                return;

            TextWrapper item = strategyBox.SelectedItem as TextWrapper;
            if (item == null)
                return;

            String name = item.ToString();
            strategyPanel.SuspendLayout();

            Optimizer.Chart.SelectStrategy();
            // This assumes the options panel's signal list uses the same order: quantity first,
            // then amount.
            strategyPanel.signalCombo.SelectedIndex = signalBox.SelectedIndex;
            strategyPanel.quantityInput.Text = quantityInput.Text;
            strategyPanel.Engine.settings = new StrategySettings(Optimizer.settings);

            // Each source entry whose text equals the strategy name is selected. Values are copied
            // only when both grids have the same row count.
            for (Int32 i = 0; i < strategyPanel.sourceCombo.Items.Count; i++)
            {
                if (strategyPanel.sourceCombo.Items[i].ToString() != name)
                    continue;

                strategyPanel.sourceCombo.SelectedIndex = i;

                if (strategyPanel.parameterGrid.PrimaryGrid.Rows.Count != parametersGrid.PrimaryGrid.Rows.Count)
                    continue;

                Int32 index = 0;
                foreach (GridRow row in parametersGrid.PrimaryGrid.Rows)
                {
                    if (row == null)
                        continue;

                    // Values are copied by position into column 1 of the target grid. The index
                    // advances only when a value has been copied, so rows must line up in the same
                    // order in both grids.
                    GridRow target = strategyPanel.parameterGrid.PrimaryGrid.Rows[index] as GridRow;
                    if (target == null)
                        continue;

                    target.Cells[1].Value = row.Cells[valueColumn].Value;
                    index++;
                }
            }

            strategyPanel.ResumeLayout();
        }

        private void OnExtraClicked(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A one-shot tick: the timer is switched off before the run, so each enable causes one
        /// backtest.
        /// </summary>
        private void OnRefreshTimerTick(Object sender, EventArgs e)
        {
            refreshTimer.Enabled = false;
            RunBacktest(true);
        }

        /// <summary>
        /// Runs a backtest only when the grid shows the runner's current strategy and no row's
        /// value equals the marker. For example, rows with the values 5 and 10 run, while 5 and the
        /// marker do not.
        /// </summary>
        private void RunBacktestIfComplete()
        {
            if (GetStrategyName() != strategyBox.Text)
                return;
            if (string.IsNullOrEmpty(strategyBox.Text))
                return;

            Boolean hasMarker = false;
            foreach (GridRow row in parametersGrid.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                String name = row.Cells[nameColumn].Value as String;
                String value = row.Cells[valueColumn].Value as String;

                if (string.IsNullOrEmpty(name))
                    continue;
                if (string.IsNullOrEmpty(value))
                    continue;

                if (value == beeChart.Resources.chartBacktest.OptimizeMarker)
                    hasMarker = true;
            }

            if (!hasMarker)
                RunBacktest(true);
        }

        /// <summary>
        /// Pushes the quantity mode and amount from the controls into the runner's settings. It
        /// then passes the run flag, the selected strategy name and the grid to ValidateTrades and
        /// returns its result.
        /// </summary>
        private Boolean RunBacktest(Boolean run)
        {
            Optimizer.settings.QuantityAmountMode = signalBox.SelectedIndex == 0 ? QuantityAmountMode.FixedQuantity : QuantityAmountMode.Amount;
            Optimizer.settings.QuantityAmount = quantityInput.Value;

            return Optimizer.ValidateTrades(run, strategyBox.Text, parametersGrid, null);
        }

        /// <summary>
        /// Execute backtest with last settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPanelCollapse(Object sender, EventArgs e)
        {
            // The backtest button calls this with run set to false. Only when ValidateTrades
            // succeeds is the estimate row hidden and strategy selection locked; OnRunClicked
            // unlocks it again.
            if (!RunBacktest(false))
                return;

            var _pos = mainLayout.GetPositionFromControl(estimateControl);
            mainLayout.RowStyles[_pos.Row].Height = 0;
            strategyBox.Enabled = false;
        }

        public void StartOptimization()
        {
            RunBacktest(true);
        }

        /// <summary>
        /// Create progress bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOptimizationStarted(Object sender, EventArgs e)
        {
            // The overlay fills the panel and sits above the other controls. When it raises
            // Completed, the run is cancelled. Invalidate with Update paints it at once.
            this.progressPanel = new ProgressPanel2 { Dock = DockStyle.Fill };
            progressPanel.Completed += new EventHandler(this.OnCancelRequested);

            Controls.Add(progressPanel);
            progressPanel.BringToFront();

            Invalidate();
            Update();
        }

        /// <summary>
        /// Remove progress bar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOptimizationFinished(Object sender, EventArgs e)
        {
            // Removes and disposes the overlay and restores the backtest caption that OnEndEdit
            // may have replaced with the optimize text.
            Controls.Remove(progressPanel);
            progressPanel.Dispose();
            progressPanel = null;

            backtestButton.Text = beeChart.Resources.ctlSidebarBacktest.BacktestText;
        }

        private void OnOptimizationCanceled(Object sender, EventArgs e)
        {
            // Only the overlay's labels are hidden here; the overlay itself stays until the
            // runner's status event removes it.
            progressPanel.HideLabels();
            GetChart().Cursor = Cursors.Default;

            Invalidate();
            Update();
        }

        private void OnOptimizationProgress(Object sender, IndexRangeEventArgs e)
        {
            // Progress that arrives while no overlay exists is ignored.
            if (progressPanel == null)
                return;

            progressPanel.UpdateDisplay(e.StartIndex, e.EndIndex);
            Refresh();
            Update();
        }

        /// <summary>
        /// Cancels the same source that GetCancelSource returns, so anyone holding it sees the
        /// cancellation.
        /// </summary>
        private void OnCancelRequested(Object sender, EventArgs e)
        {
            Optimizer.cancellationSource.Cancel();
        }

        private void OnBacktestStarted(Object sender, EventArgs e)
        {
            // The status panel is stored on the runner, so the runner's progress events and
            // OnBacktestFinished reach the same instance.
            Optimizer.StatusPanel = new StatusProgressPanel();
            Optimizer.StatusPanel.Dock = DockStyle.Fill;
            Controls.Add(Optimizer.StatusPanel);
            Optimizer.StatusPanel.BringToFront();

            Invalidate();
            Update();
        }

        private void OnBacktestFinished(Object sender, EventArgs e)
        {
            Controls.Remove(Optimizer.StatusPanel);
            if (Optimizer.StatusPanel != null)
                Optimizer.StatusPanel.Dispose();
            Optimizer.StatusPanel = null;

            Refresh();
            Update();
        }

        private void OnBacktestProgress(Object sender, CodeEventArgs e)
        {
            if (e == null || Optimizer.StatusPanel == null)
                return;

            // The progress bar takes the percentage that CodeEventArgs reports.
            Optimizer.StatusPanel.ProgressBar.Value = e.GetCode();

            Refresh();
            Update();
        }

        /// <summary>
        /// Passes the flag to the runner; ApplyTemplate uses false to stop a run before loading new
        /// settings.
        /// </summary>
        public void SetRunning(bool running)
        {
            Optimizer.CanRun(running);
        }  

        /// <summary>
        /// Starts a run and re-enables strategy selection, which OnPanelCollapse disabled.
        /// </summary>
        public void OnRunClicked(Object sender, EventArgs e)
        {
            SetRunning(true);

            strategyBox.Enabled = true;
        }

        public void OnModeSelected(Object sender, EventArgs e)
        {
            Optimizer.ShowReportDialog(ReportOption.Full);
        }

        private void OnChartButtonClicked(Object sender, EventArgs e)
        {
            ctlChart2.ShowChartWindow(GetChart());
        }

        /// <summary>
        /// Re-lays out the input after each value change so its display matches the new value.
        /// </summary>
        private void OnQuantityValueChanged(Object sender, EventArgs e)
        {
            quantityInput.RecalcLayout();
        }

        /// <summary>
        /// A parameterless wrapper so the reload can be passed to Invoke as a MethodInvoker.
        /// </summary>
        private void ReloadOnOwnerThread() { ReloadParameterGrid(); }

        /// <summary>
        /// The grid creates this editor from its type, so it holds no reference to the panel. On a
        /// click it walks up from the grid to the owning panel and asks it to edit the clicked
        /// row's parameter.
        /// </summary>
        private sealed class ParamEditButton : GridButtonXEditControl
        {
            public ParamEditButton()
            {
                UseCellValueAsButtonText = true;
                Click += new EventHandler(OnClick);
            }

            private void OnClick(Object sender, EventArgs e)
            {
                if (EditorCell == null)
                    return;
                if (EditorCell.GridRow == null)
                    return;

                OptimizerPanel panel = FindPanel(EditorCell.SuperGrid);
                if (panel == null)
                    return;

                panel.EditParameter(EditorCell.GridRow);
            }

            /// <summary>
            /// Returns the control itself when it is an OptimizerPanel, otherwise the nearest
            /// ancestor that is one, or null at the top of the parent chain.
            /// </summary>
            private OptimizerPanel FindPanel(Control control)
            {
                if (control == null)
                    return null;

                OptimizerPanel panel = control as OptimizerPanel;
                if (panel != null)
                    return panel;

                if (control.Parent == null)
                    return null;

                return FindPanel(control.Parent);
            }
        }

        /// <summary>
        /// The strategy selected in the panel's list (empty until the list is loaded and one is chosen).
        /// </summary>
        public String GetCurrentName()
        {
            // The combo box's display text, which RunBacktest also passes to the runner as the
            // strategy name.
            return strategyBox.Text;
        }
    }
}
