/*
 * Presents a dialog grid in which each strategy is one row with two checkboxes, Hedge and Quotes,
 * and applies the checked boxes when OK is clicked. The constructor builds the controls, defines
 * the three columns and loads rows from its own copy of the passed list. Reload sorts that list by
 * name and stores each StrategyContext in its row's Tag, which OnOkClick reads back. OnOkClick
 * only switches settings on for checked rows. After each reload, column auto-sizing is deferred
 * through DelayedActions and moved onto the UI thread.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Workflow;
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class StrategyGridForm : MetroForm
    {
        //
        // Members
        //
        private List<StrategyContext> strategies;

        //
        // Constructors
        //
        public StrategyGridForm(IList<StrategyContext> sts)
        {
            // Must run first: it creates superGrid and the other controls that every later line in
            // the constructor touches.
            InitializeControls();

            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
            // The icon is only replaced when the file exists, so a missing file leaves the default
            // form icon instead of throwing.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            // Columns must exist before AutoSizeColumns and Reload, because Reload looks up cells
            // by GridColumnId.
            SetColumns();

            // AutoSize columns and rows.
            GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);

            // These settings run after InitializeControls and override its ReadOnly = true and
            // MultiSelect = false, so the checkbox cells become editable.
            this.superGrid.PrimaryGrid.EnableFiltering = false;
            this.superGrid.PrimaryGrid.AllowEdit = true;
            this.superGrid.PrimaryGrid.ReadOnly = false;
            this.superGrid.PrimaryGrid.MultiSelect = true;
            this.superGrid.AllowDrop = true;

            // Set group by logic.
            this.superGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
            // Hiding the group-by row keeps the grid a flat list of strategies.
            this.superGrid.PrimaryGrid.GroupByRow.Visible = false;
            this.superGrid.PrimaryGrid.NoRowsText = "Nothing to show here, please add some strategies to the portfolio and activate them.";

            // With a null list, strategies stays null, Reload is never called and the grid starts
            // with no rows, so NoRowsText is shown.
            if (sts != null)
            {
                // Copies the list so that later changes to the caller's list do not change the
                // rows. The StrategyContext objects themselves are shared, so OnOkClick edits the
                // caller's strategies.
                strategies = new List<StrategyContext>(sts);
                Reload();
            }
        }

        //
        // Methods
        //

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }

            // The list is released on every Dispose call, including finalizer-driven ones, not
            // only when disposing is true.
            if (strategies != null)
            {
                strategies.Clear();
                strategies = null;
            }

            base.Dispose(disposing);
        }

        #region Initialization

        /// <summary>
        /// Clears the existing columns before adding, so a second call replaces the set instead of
        /// duplicating it.
        /// </summary>
        private void SetColumns()
        {
            List<GenericColumnTag> gencolsArr = new List<GenericColumnTag>();

            gencolsArr.Add(new GenericColumnTag { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = GridColumnId.StratName, HeaderText = "Strategy Name" });
            // Hedge and Quotes use checkbox editors with ReadOnly = false. OnOkClick reads their
            // values as booleans.
            gencolsArr.Add(new GenericColumnTag { AutoSize = false, Alignment = Alignment.MiddleCenter, columnID = GridColumnId.Hedge, HeaderText = "Hedge", RenderType = typeof(GridCheckBoxXEditControl), EditorType = typeof(GridCheckBoxXEditControl), ReadOnly = false });
            gencolsArr.Add(new GenericColumnTag { AutoSize = false, Alignment = Alignment.MiddleCenter, columnID = GridColumnId.Quotes, HeaderText = "Quotes", RenderType = typeof(GridCheckBoxXEditControl), EditorType = typeof(GridCheckBoxXEditControl), ReadOnly = false });

            this.superGrid.PrimaryGrid.Columns.Clear();

            // Add the columns
            int index = 0;
            foreach (var tag in gencolsArr)
            {
                var gridCol = tag.GetColum();
                // DisplayIndex follows list order, so the columns show as Strategy Name (0), Hedge
                // (1) and Quotes (2).
                gridCol.DisplayIndex = index++;
                this.superGrid.PrimaryGrid.Columns.Add(gridCol);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds every row from strategies, wrapped in BeginUpdate/EndUpdate so the grid redraws
        /// once instead of once per row.
        /// </summary>
        private void Reload()
        {
            // Redibuja
            try
            {
                this.superGrid.BeginUpdate();

                // clear rows
                this.superGrid.PrimaryGrid.Rows.Clear();

                // The return still runs the finally block, so EndUpdate and the deferred auto-size
                // happen even with no list.
                if (this.strategies == null)
                    return;

                // Add the rows.
                foreach (var strategy in this.strategies.OrderBy(s => s.Name))
                {
                    // Four filters follow: null strategies, strategies without Settings,
                    // strategies without a WorkflowExtension and extensions without a Manager get
                    // no row. OnOkClick repeats the same checks, because every value it writes is
                    // reached through Settings or Manager.
                    if (strategy == null)
                        continue;

                    if (strategy.Settings == null)
                        continue;

                    var strEx = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                    if (!(strEx is WorkflowExtension))
                        continue;

                    if (strEx.Manager == null)
                        continue;

                    GridRow row = new GridRow();
                    // Cells are created from the grid's column set, so SetColumns must have run
                    // first.
                    row.CreateCells(this.superGrid.PrimaryGrid);
                    // The Tag links the row back to its strategy. OnOkClick relies on it to find
                    // what to update.
                    row.Tag = strategy;
                    this.superGrid.PrimaryGrid.Rows.Add(row);

                    // Cell values are set after the row is added to the grid, because GetCell
                    // looks the row up in the grid by column id.
                    this.superGrid.GetCell(row, GridColumnId.StratName).Value = strategy.Name;
                    // The checkboxes start from HedgingWasEnabled and WasEnabled, while OnOkClick
                    // writes to DeltaHedge, GlobalHedgeEnable and Manager.Enabled.
                    this.superGrid.GetCell(row, GridColumnId.Hedge).Value = strategy.Settings.HedgingWasEnabled;
                    this.superGrid.GetCell(row, GridColumnId.Quotes).Value = strEx.Manager.WasEnabled;
                }
            }
            catch (Exception ex)
            {
                // Any failure while filling rows is logged and swallowed, so the dialog opens with
                // the rows added before the error.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.superGrid.EndUpdate();

                // Auto-sizing is queued to run about 500 ms later instead of running inline.
                DelayedActions.AddAction(500, AsyncAutoSizeColumns);
            }
        }

        /// <summary>
        /// Sizes the columns to the loaded contents. It can be called from a DelayedActions thread.
        /// </summary>
        private void AsyncAutoSizeColumns()
        {
            // The delayed call may arrive after the form has closed. Touching the grid then would
            // use disposed controls, so it returns early.
            if (this.IsDisposed)
                return;

            // Update can be requested from another thread, so check and force to run on the event pump thread.
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread and blocks until it finishes. The
                // IsDisposed check runs again there.
                Invoke(new MethodInvoker(AsyncAutoSizeColumns));
                return;
            }

            // AutoSize columns and rows.
            GridStyle.AutoSizeColumns(this.superGrid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Runs when the OK button is clicked. The button's DialogResult is OK, so the form closes
        /// after this handler.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            foreach (var elem in this.superGrid.PrimaryGrid.Rows)
            {
                var row = elem as GridRow;
                if (!(row is GridRow))
                    continue;

                var strategy = row.Tag as StrategyContext;
                if (!(strategy is StrategyContext))
                    continue;

                if (strategy.Settings == null)
                    continue;

                var strEx = strategy.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;
                if (!(strEx is WorkflowExtension))
                    continue;

                if (strEx.Manager == null)
                    continue;

                // A cell with no value counts as unchecked because of defaultVal: false.
                var hedge_active = this.superGrid.HasCellValue(row, GridColumnId.Hedge, defaultVal: false);
                var quotes_active = this.superGrid.HasCellValue(row, GridColumnId.Quotes, defaultVal: false);

                // Only checked boxes change anything. An unchecked Hedge box leaves DeltaHedge and
                // GlobalHedgeEnable as they were, never setting them to false.
                if (hedge_active)
                {
                    // A checked Hedge box turns on both flags together.
                    strategy.Settings.DeltaHedge = true;
                    strategy.Settings.GlobalHedgeEnable = true;
                }

                // Likewise, an unchecked Quotes box leaves Manager.Enabled unchanged.
                if (quotes_active)
                    strEx.Manager.Enabled = true;
            }
        }

        #region Form Designer

        /// <summary>
        /// Builds the control tree. Layout is suspended while children are added and sized from
        /// resources, then resumed at the end.
        /// </summary>
        private void InitializeControls()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyGridForm));
            this.tltp = new beeUI.beeTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.superGrid = new beeUI.beeSuperGrid();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tltp.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tltp
            // 
            this.tltp.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tltp, "tltp");
            // Title at column 1, row 1 and the grid at column 1, row 2, each spanning three
            // columns. The two buttons sit at columns 2 and 3 of row 3.
            this.tltp.Controls.Add(this.lblTitle, 1, 1);
            this.tltp.Controls.Add(this.superGrid, 1, 2);
            this.tltp.Controls.Add(this.buttonX1, 2, 3);
            this.tltp.Controls.Add(this.buttonX2, 3, 3);
            this.tltp.Name = "tltp";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.tltp.SetColumnSpan(this.lblTitle, 3);
            this.lblTitle.Name = "lblTitle";
            // 
            // superGrid
            // 
            this.superGrid.BackColor = System.Drawing.Color.White;
            this.tltp.SetColumnSpan(this.superGrid, 3);
            resources.ApplyResources(this.superGrid, "superGrid");
            this.superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            this.superGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGrid.LicenseKey = "<LICENSE_KEY>";
            this.superGrid.Name = "superGrid";
            this.superGrid.PrimaryGrid.AllowRowHeaderResize = false;
            this.superGrid.PrimaryGrid.AllowRowResize = true;
            this.superGrid.PrimaryGrid.AutoExpandSetGroup = true;
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.superGrid.PrimaryGrid.DefaultRowHeight = 24;
            this.superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = "";
            // Both of these values are overridden by the constructor after this method returns.
            this.superGrid.PrimaryGrid.MultiSelect = false;
            this.superGrid.PrimaryGrid.ReadOnly = true;
            this.superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.superGrid.PrimaryGrid.ShowCheckBox = false;
            this.superGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            this.superGrid.PrimaryGrid.ShowRowGridIndex = true;
            this.superGrid.PrimaryGrid.ShowTreeButtons = false;
            this.superGrid.PrimaryGrid.MinRowHeight = 24;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // DialogResult OK makes a click close the form with OK after OnOkClick has run.
            this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonX1.Click += new System.EventHandler(this.OnOkClick);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // Cancel has no click handler, so closing this way applies nothing.
            this.buttonX2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.panelEx1.Controls.Add(this.tltp);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // StrategyGridForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            // The runtime Name differs from the class name. Resources for the form itself are
            // applied under "$this", not under this name.
            this.Name = "FrmStrategiesManager";
            this.tltp.ResumeLayout(false);
            this.tltp.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both buttons are added to the layout in row 3, next to each other.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        #endregion

        /// <summary>
        /// Only Dispose releases this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private beeTableLayoutPanel tltp;
        private System.Windows.Forms.Label lblTitle;
        /// <summary>
        /// It holds one row per strategy that passes Reload's checks.
        /// </summary>
        private beeSuperGrid superGrid;
    }
}
