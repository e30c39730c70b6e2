/*
 * A WinForms control that lists a portfolio's strategies in an editable grid, next to two linked
 * inputs: an absolute margin and a percent change against the portfolio's margin baseline.
 * SetPortfolio stores the portfolio, seeds the margin input with the baseline and builds one grid
 * row per strategy, sorted by name, with each row tagged by its StrategyContext. Editing a row's
 * exposure or margin-change cell rewrites that strategy's MarginMultiplierPercent. A one-second
 * timer refreshes the rows and the name label, then recomputes one input from the other.
 * _inputEventsEnabled stops the two inputs' handlers from triggering each other, and
 * SyncMarginBaseline copies the margin input into the value GetMarginBaseline returns.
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
using calneVo;
using galdaLio;
using zalneBex;
using IxroLio.Portfolio.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{

    internal sealed partial class PortfolioView3 : UserControl
    {
        #region Declarations

        /// <summary>
        /// Shared by every instance of the control; the static constructor creates it empty.
        /// </summary>
        static List<FrmPortfolioSettings> FrmSettingsPortfolio;
        private PortfolioData Portfolio = null;
        /// <summary>
        /// Stays NaN until SyncMarginBaseline stores a valid positive margin, so GetMarginBaseline
        /// returns NaN before the first sync.
        /// </summary>
        private double WeightInput = double.NaN;
        /// <summary>
        /// Cleared while one input is written from the other, so the written input's ValueChanged
        /// handler returns at once instead of recomputing the first input.
        /// </summary>
        private bool _inputEventsEnabled;


        /// <summary>
        /// Records which input the user drove last; the timer uses it to pick the source value when
        /// neither input has focus.
        /// </summary>
        enum MarginMode { PortfolioValuation = 0, CustomWeight = 1 };
        /// <summary>
        /// Starts at PortfolioValuation, so the absolute margin is the source until the percent
        /// input is changed.
        /// </summary>
        private MarginMode _updatingFrom = MarginMode.PortfolioValuation;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblMarginTitle;
        private System.Windows.Forms.Label lblNameTitle;
        private System.Windows.Forms.Label lblMarginChangeTitle;
        private System.Windows.Forms.Label lblPortfolioName;
        private System.Windows.Forms.Label lblTotalContribution;
        private beeUI.beeSuperGrid superGridControl1;
        private beeUI.beeDoubleInput superDoubleInput1;
        private beeUI.beeDoubleInput weightPortfolioInput;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
        private System.Windows.Forms.Timer timerUpdateTotals;

        #endregion

        #region Constructor

        static PortfolioView3()
        {
            FrmSettingsPortfolio = new List<FrmPortfolioSettings>();
        }

        public PortfolioView3()
        {
            _inputEventsEnabled = true;
            InitializeComponent();
            InitSuperGridColumns();
            superGridControl1.Font = this.Font;

            // Overrides the designer's read-only, non-editable grid settings, so it must run after
            // InitializeComponent.
            superGridControl1.PrimaryGrid.AllowEdit = true;
            superGridControl1.PrimaryGrid.ReadOnly = false;
            superGridControl1.PrimaryGrid.MultiSelect = false;
            superGridControl1.AllowDrop = false;
            superGridControl1.PrimaryGrid.GroupByRow.Visible = false;

            // A single space replaces the grid's empty-grid text, so nothing readable shows before
            // strategies are loaded.
            this.superGridControl1.PrimaryGrid.NoRowsText = " ";

            this.superGridControl1.BeginEdit += new EventHandler<GridEditEventArgs>(superGridControl1_BeginEdit);
            this.superGridControl1.EndEdit += new EventHandler<GridEditEventArgs>(superGridControl1_EndEdit);
            this.superDoubleInput1.ValueChanged += new EventHandler(PortfolioWeight_ValueChanged);
            this.weightPortfolioInput.ValueChanged += new EventHandler(PortfolioRisk_ValueChanged);
            this.timerUpdateTotals.Tick += new EventHandler(timerUpdateTotals_Tick);

            // Navy text on a light canvas (luminance above 127), pale yellow on a dark one, so the
            // label stays readable under either theme.
            this.lblTotalContribution.ForeColor = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                ? Color.Navy : Color.FromArgb(255, 255, 192);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            Portfolio = null;
            base.Dispose(disposing);
        }

        private void superGridControl1_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            // Starts cancelled so every early return below rejects the edit; only the two success
            // paths set Cancel back to false.
            e.Cancel = true;

            var ctx = e.GridCell.GridRow.Tag as StrategyContext;

            if (ctx == null || ctx.Settings == null)
                return;

            var TagObj = (e.GridCell.GridColumn.Tag as GenericColumnTag);

            if (TagObj == null)
                return;

            // The column tag's columnID maps the edited column back to the strategy property it
            // shows.
            var prop = (StrategyContext.Properties)TagObj.columnID;

            switch (prop)
            {
                case StrategyContext.Properties.Size:

                    // The new absolute exposure must be positive and not NaN; zero or negative
                    // input is logged and the edit is rejected.
                    double new_margin = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);

                    if (new_margin < double.Epsilon || double.IsNaN(new_margin))
                    {
                        Logger.Iceberg.Info("Invalid margin value: " + e.EditControl.EditorValue);
                        return;
                    }

                    double baseline = ctx.MarginBaseline_AssetCurrency;

                    // Multiplier is new exposure over baseline in percent, e.g. baseline 2000 and
                    // new 3000 gives 150. With a non-positive baseline the multiplier is left
                    // alone, but the edit is still accepted and the row refreshed.
                    if (baseline > double.Epsilon)
                        ctx.Settings.MarginMultiplierPercent = new_margin / baseline * 100;

                    UpdateDetail(e.GridCell.GridRow);
                    e.Cancel = false;

                    break;
                case StrategyContext.Properties.CostOfRiskUnitsHistogram:

                    double new_val = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);

                    // A change of -100 or less would make the multiplier zero or negative, so it
                    // is rejected.
                    if (new_val <= -100 || double.IsNaN(new_val))
                    {
                        Logger.Iceberg.Info("Invalid margin change: " + e.EditControl.EditorValue);
                        return;
                    }

                    // The cell holds the change from 100 percent, e.g. 25 gives a multiplier of
                    // 125 and -40 gives 60.
                    ctx.Settings.MarginMultiplierPercent = new_val + 100;
                    UpdateDetail(e.GridCell.GridRow);

                    e.Cancel = false;

                    break;
            }
        }

        /// <summary>
        /// Turns the percent-change input into an absolute margin for the other input. It does
        /// nothing without a portfolio, while events are suppressed, or when the baseline is zero,
        /// NaN or infinite.
        /// </summary>
        void PortfolioWeight_ValueChanged(object sender, EventArgs e)
        {
            if (Portfolio == null)
                return;

            if (!_inputEventsEnabled)
                return;

            double baseline = Portfolio.MarginBaseline;

            if (double.IsNaN(baseline) || double.IsInfinity(baseline) || Math.Abs(baseline) < double.Epsilon)
                return;

            double new_val = superDoubleInput1.Value;

            if (double.IsNaN(new_val) || double.IsInfinity(new_val))
                return;

            _updatingFrom = MarginMode.CustomWeight;

            // E.g. baseline 1000 and +20 gives 1200; -150 gives -500, which becomes 500 below.
            double newMgn = Portfolio.MarginBaseline * (new_val + 100) / 100;

            // a negative margin is taken as its absolute value
            if (newMgn < 0)
                newMgn = -newMgn;

            // Suppression is needed because the write raises PortfolioRisk_ValueChanged, which
            // would otherwise write back into this input.
            _inputEventsEnabled = false;
            weightPortfolioInput.Value = newMgn;
            _inputEventsEnabled = true;
        }
        /// <summary>
        /// Inverse of PortfolioWeight_ValueChanged: turns the absolute margin into the percent
        /// change. A zero margin is ignored along with NaN and infinite values.
        /// </summary>
        void PortfolioRisk_ValueChanged(object sender, EventArgs e)
        {
            if (Portfolio == null)
                return;

            if (!_inputEventsEnabled)
                return;

            double baseline = Portfolio.MarginBaseline;

            if (double.IsNaN(baseline) || double.IsInfinity(baseline) || Math.Abs(baseline) < double.Epsilon)
                return;

            double new_risk = weightPortfolioInput.Value;

            if (double.IsNaN(new_risk) || double.IsInfinity(new_risk) || Math.Abs(new_risk) < double.Epsilon)
                return;

            _updatingFrom = MarginMode.PortfolioValuation;

            // a negative margin is taken as its absolute value
            if (new_risk < 0)
                new_risk = -new_risk;

            // E.g. baseline 1000 and margin 1200 gives 20; margin 500 gives -50.
            double exposurePercent = new_risk * 100 / Portfolio.MarginBaseline - 100;

            _inputEventsEnabled = false;
            superDoubleInput1.Value = exposurePercent;
            _inputEventsEnabled = true;
        }

        #endregion

        #region Render Mesh

        /// <summary>
        /// The timer is off during the tick so a slow refresh cannot overlap the next one; the
        /// finally block turns it back on after early returns and exceptions too.
        /// </summary>
        private void timerUpdateTotals_Tick(object sender, EventArgs e)
        {
            timerUpdateTotals.Enabled = false;
            try
            {
                if (IsDisposed)
                    return;

                if (Portfolio == null)
                    return;

                foreach (GridRow r in superGridControl1.PrimaryGrid.Rows)
                {
                    // Rows are refreshed from their tagged strategies; UpdateDetail skips the cell
                    // being edited.
                    UpdateDetail(r);
                }

                lblPortfolioName.Text = Portfolio.FormattedPropertiesMap[PortfolioData.Properties.Name]();

                // A focused input is treated as the source, so the value the user is typing is
                // never overwritten by the recompute.
                if (weightPortfolioInput.Focused)
                {
                    PortfolioRisk_ValueChanged(null, EventArgs.Empty);
                    return;
                }

                if (superDoubleInput1.Focused)
                {
                    PortfolioWeight_ValueChanged(null, EventArgs.Empty);
                    return;
                }

                // With neither input focused, the last-driven input stays the source, so a changed
                // baseline moves the other input only.
                switch (_updatingFrom)
                {
                    case MarginMode.PortfolioValuation:
                        PortfolioRisk_ValueChanged(null, EventArgs.Empty);
                        break;
                    case MarginMode.CustomWeight:
                        PortfolioWeight_ValueChanged(null, EventArgs.Empty);
                        break;
                }
            }
            finally
            {
                timerUpdateTotals.Enabled = true;
            }
        }

        private void LoadStrategies()
        {
            if (Portfolio == null || Portfolio.Strategies == null)
                return;

            // BeginUpdate and EndUpdate bracket the rebuild, and the finally block makes sure
            // EndUpdate runs even if a row fails.
            superGridControl1.BeginUpdate();
            try
            {
                superGridControl1.PrimaryGrid.Rows.Clear();

                foreach (var kvp in Portfolio.Strategies.OrderBy(pair => pair.Value.Name))
                {
                    var row = new GridRow();
                    // The row's Tag is the StrategyContext that UpdateDetail and the EndEdit
                    // handler read back.
                    row.Tag = kvp.Value;
                    superGridControl1.PrimaryGrid.Rows.Add(row);
                    UpdateDetail(row);
                }
            }
            finally
            {
                superGridControl1.EndUpdate();
            }

            // Column autosizing is queued for 1500 ms later, and AutoSizeColumnsDelayed passes it
            // to the UI thread through Invoke.
            DelayedActions.AddAction(1500, new Action(AutoSizeColumnsDelayed));
        }

        private void AutoSizeColumnsDelayed()
        {
            if (IsDisposed)
                return;

            Invoke(new MethodInvoker(AutoSizeColumns));
        }

        private void AutoSizeColumns()
        {
            // Checked again because the control can be disposed between the Invoke call and this
            // method running.
            if (IsDisposed)
                return;

            GridStyle.AutoSizeColumns(superGridControl1.PrimaryGrid, this.Font);
        }

        public void SetPortfolio(PortfolioData p)
        {
            ApplyPortfolio(p);
        }

        /// <summary>
        /// A null portfolio clears the reference but leaves the existing rows, because
        /// LoadStrategies returns early.
        /// </summary>
        private void ApplyPortfolio(PortfolioData p)
        {
            Portfolio = p;
            if (Portfolio != null)
            {
                // If setting the value raises ValueChanged, the percent input becomes 0, since
                // baseline*100/baseline-100 is zero.
                weightPortfolioInput.Value = Portfolio.MarginBaseline;
            }
            LoadStrategies();
        }

        /// <summary>
        /// Returns the value last stored by SyncMarginBaseline, not Portfolio.MarginBaseline.
        /// </summary>
        public double GetMarginBaseline()
        {
            return WeightInput;
        }

        #endregion

        #region Init and layouts

        /// <summary>
        /// Builds the four grid columns. Name and lots are read-only, while exposure and margin
        /// change use the double editor. DisplayIndex follows list order, and each column's
        /// columnID is what the edit and refresh code cast back to a property.
        /// </summary>
        private void InitSuperGridColumns()
        {
            List<GenericColumnTag> gridColumns = new List<GenericColumnTag>() {
                new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = false,
                    columnID = StrategyContext.Properties.Name,
                    HeaderText = IxroLio.Portfolio.Resources.Controls.ctlStrategy.strTitle,
                    ReadOnly = true
                }
                ,new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = false,
                    columnID = StrategyContext.Properties.DeltasInLots,
                    HeaderText = IxroLio.Portfolio.Resources.Import.GallalorImportPhysical.ctlStrategy_lblAsset_Text,
                    ReadOnly = true
                }
                ,new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = false,
                    columnID = StrategyContext.Properties.Size,
                    HeaderText = "Exposure",
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                }
                ,new GenericColumnTag()
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                    AutoSize = false,
                    columnID = StrategyContext.Properties.CostOfRiskUnitsHistogram,
                    HeaderText = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.strMarginMultiplier,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                }
            };
            var colL = superGridControl1.PrimaryGrid.Columns;
            colL.Clear();

            int i = 0;
            foreach (var column in gridColumns)
            {
                GridColumn col = column.GetColum();
                col.DisplayIndex = i++;
                superGridControl1.PrimaryGrid.Columns.Add(col);
            }
        }

        /// <summary>
        /// Writes each visible cell from the row's strategy. Columns without a CellType get
        /// formatted text, the others the raw value.
        /// </summary>
        private void UpdateDetail(GridRow gr)
        {
            if (gr == null || gr.GridPanel == null)
                return;

            var st = gr.Tag as StrategyContext;

            if (st == null)
                return;

            foreach (GridColumn col in gr.GridPanel.Columns)
            {
                if (!col.Visible)
                    continue;

                var cell = gr.Cells[col] as GridCell;

                // Skipping the editor cell keeps the timer's refresh from overwriting a value
                // while it is being edited.
                if (cell == null || superGridControl1.EditorCell == cell)
                    continue;

                var TagObj = (col.Tag as GenericColumnTag);

                if (TagObj == null)
                    continue;

                var prop = (StrategyContext.Properties)TagObj.columnID;

                if (TagObj.CellType == null)
                    cell.Value = st.FormattedPropertiesMap[prop]();
                else
                    cell.Value = st.PropertiesMap[prop]();
            }
        }

        /// <summary>
        /// Copies the margin input into WeightInput. Zero, NaN and infinite values keep the
        /// previous value, and a negative margin is stored as its absolute value.
        /// </summary>
        public void SyncMarginBaseline()
        {
            double value = weightPortfolioInput.Value;

            if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                return;

            // a negative margin is taken as its absolute value
            if (value < 0)
                value = -value;

            WeightInput = value;
        }

        /// <summary>
        /// Creates and lays out the child controls that the constructor then wires up. The timer is
        /// enabled here with a 1000 ms interval, and the grid's read-only settings are later
        /// overridden by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioView3));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblMarginTitle = new System.Windows.Forms.Label();
            this.lblNameTitle = new System.Windows.Forms.Label();
            this.lblMarginChangeTitle = new System.Windows.Forms.Label();
            this.lblPortfolioName = new System.Windows.Forms.Label();
            this.lblTotalContribution = new System.Windows.Forms.Label();
            this.superGridControl1 = new beeUI.beeSuperGrid();
            this.superDoubleInput1 = new beeUI.beeDoubleInput();
            this.weightPortfolioInput = new beeUI.beeDoubleInput();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.timerUpdateTotals = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superDoubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightPortfolioInput)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblMarginTitle, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNameTitle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMarginChangeTitle, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblPortfolioName, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTotalContribution, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.superGridControl1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.superDoubleInput1, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.weightPortfolioInput, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblMarginTitle
            // 
            resources.ApplyResources(this.lblMarginTitle, "lblMarginTitle");
            this.lblMarginTitle.Name = "lblMarginTitle";
            // 
            // lblNameTitle
            // 
            resources.ApplyResources(this.lblNameTitle, "lblNameTitle");
            this.lblNameTitle.Name = "lblNameTitle";
            // 
            // lblMarginChangeTitle
            // 
            resources.ApplyResources(this.lblMarginChangeTitle, "lblMarginChangeTitle");
            this.lblMarginChangeTitle.Name = "lblMarginChangeTitle";
            // 
            // lblPortfolioName
            // 
            resources.ApplyResources(this.lblPortfolioName, "lblPortfolioName");
            this.tableLayoutPanel1.SetColumnSpan(this.lblPortfolioName, 2);
            this.lblPortfolioName.Name = "lblPortfolioName";
            // 
            // lblTotalContribution
            // 
            resources.ApplyResources(this.lblTotalContribution, "lblTotalContribution");
            this.tableLayoutPanel1.SetColumnSpan(this.lblTotalContribution, 3);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.lblTotalContribution, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            this.lblTotalContribution.Name = "lblTotalContribution";
            // 
            // superGridControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.superGridControl1, 3);
            resources.ApplyResources(this.superGridControl1, "superGridControl1");
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.AllowEdit = false;
            this.superGridControl1.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.superGridControl1.PrimaryGrid.DefaultRowHeight = 24;
            this.superGridControl1.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGridControl1.PrimaryGrid.MultiSelect = false;
            this.superGridControl1.PrimaryGrid.ReadOnly = true;
            this.superGridControl1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGridControl1.PrimaryGrid.RowHeaderWidth = 40;
            this.superGridControl1.PrimaryGrid.ShowCheckBox = false;
            this.superGridControl1.PrimaryGrid.ShowDropShadow = false;
            this.superGridControl1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGridControl1.PrimaryGrid.ShowTreeButton = false;
            this.superGridControl1.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // superDoubleInput1
            // 
            this.superDoubleInput1.AutoSetDisplayFormat = false;
            this.superDoubleInput1.AutoSetIncrement = false;
            this.superDoubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.superDoubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.superDoubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.superDoubleInput1, 2);
            resources.ApplyResources(this.superDoubleInput1, "superDoubleInput1");
            this.superDoubleInput1.Increment = 1D;
            this.superDoubleInput1.Name = "superDoubleInput1";
            this.superDoubleInput1.ShowUpDown = true;
            // 
            // weightPortfolioInput
            // 
            this.weightPortfolioInput.AutoSetDisplayFormat = false;
            this.weightPortfolioInput.AutoSetIncrement = false;
            this.weightPortfolioInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.weightPortfolioInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.weightPortfolioInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutPanel1.SetColumnSpan(this.weightPortfolioInput, 2);
            resources.ApplyResources(this.weightPortfolioInput, "weightPortfolioInput");
            this.weightPortfolioInput.Increment = 1D;
            this.weightPortfolioInput.Name = "weightPortfolioInput";
            this.weightPortfolioInput.ShowUpDown = true;
            // 
            // timerUpdateTotals
            // 
            this.timerUpdateTotals.Enabled = true;
            this.timerUpdateTotals.Interval = 1000;
            // 
            // PortfolioView3
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "PortfolioView3";
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superDoubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weightPortfolioInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
