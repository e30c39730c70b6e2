/*
 * Shows a dialog that lists strategies in a grid with a Hedge and a Monitor check box for each,
 * and writes the ticked choices back to those strategies when OK is pressed. The constructor
 * builds the controls, defines the three columns and copies the incoming strategies into a private
 * list. RefreshGrid then fills one row per usable strategy, sorted by name, and stores the
 * strategy in the row's Tag. OK_Click later reads each row's Tag and check boxes and switches on
 * hedging or monitoring. After each refresh, a delayed action resizes the columns on the form's
 * own thread.
 */
#region Using

using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;

#endregion

namespace PortfolioCharts
{
    internal sealed class StrategyGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Members

        /// <summary>
        /// Private copy of the strategies passed to the constructor. It stays null when the
        /// constructor receives null, and Dispose clears it and sets it back to null.
        /// </summary>
        private List<StrategyContext> _oStrategies;

        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        private beeUI.beeSuperGrid mGrid;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        #endregion Members

        #region Types

        /// <summary>
        /// Keys for the three grid columns. SetupGrid stores them as each column's ID, and
        /// RefreshGrid and OK_Click use them to find a row's cell.
        /// </summary>
        private enum ColumnId
        {
            Strategy,
            Hedge,
            Monitor
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the form and its columns before any rows exist, because RefreshGrid looks up
        /// cells by these column IDs.
        /// </summary>
        public StrategyGridForm(IList<StrategyContext> oStrategies)
        {
            this.SetupComponent();

            #region Icon

            // The icon is optional. The File.Exists check keeps a missing file from throwing in
            // the Icon constructor, and the form then keeps its default icon.
            string sIconPath = StrategyContext.AppPath(
                "//Resources//MonitorMesh.ico");

            if (System.IO.File.Exists(sIconPath))
            {
                this.Icon = new Icon(sIconPath);
            }

            #endregion

            this.SetupGrid();

            this.mGrid.Font = this.Font;

            HedgeSettingsForm.ApplyGridPanelOptions(this.mGrid.PrimaryGrid, false, 85, 123);
            HedgeSettingsForm.ApplyGridPanelOptions(this.mGrid.PrimaryGrid, true, 603, 628);
            this.mGrid.PrimaryGrid.ReadOnly = false;

            this.mGrid.PrimaryGrid.MultiSelect = true;
            this.mGrid.AllowDrop = true;

            this.mGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = DevComponents.DotNetBar.SuperGrid.ImageVisibility.Auto;
            this.mGrid.PrimaryGrid.GroupByRow.Visible = false;
            // This text is what the grid shows while it holds no rows, which is the case when
            // oStrategies is null.
            this.mGrid.PrimaryGrid.NoRowsText = IxroLio.Portfolio.Culture.StrategyMonitorGridMsg.String;
                    
            // A null list skips RefreshGrid, so the grid stays empty and no delayed column sizing
            // is scheduled.
            if (oStrategies == null)
            {
                return;
            }

            // Copying into a new List means the later sort and the Clear in Dispose never touch
            // the caller's collection.
            this._oStrategies = new List<StrategyContext>(oStrategies);
            this.RefreshGrid();
        }

        #endregion

        #region Class overrides

        /// <summary>
        /// Besides the designer container, this empties and releases the strategy list. The
        /// strategies themselves are not disposed, because only the list copy belongs to this form.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                if (this._oStrategies != null)
                {
                    this._oStrategies.Clear();
                    this._oStrategies = null;
                }
            }

            base.Dispose(bDisposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Writes the grid choices back for each row whose Tag holds a strategy that has Settings
        /// and a workflow extension with a Manager. These are the same tests RefreshGrid uses to
        /// build a row. Changes are made only when a box is ticked: a ticked Hedge turns on both
        /// DeltaHedge and GlobalHedgeEnable, a ticked Monitor enables the manager, and an unticked
        /// box leaves the existing values as they are.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            foreach (var oElement in this.mGrid.PrimaryGrid.Rows)
            {
                // Rows is read as a generic collection, so entries that are not GridRow instances
                // are skipped.
                if (!(oElement is GridRow oRow))
                {
                    continue;
                }

                // The strategy reference comes from the Tag that RefreshGrid set. A row without a
                // StrategyContext tag is ignored.
                if (!(oRow.Tag is StrategyContext oStrategy))
                {
                    continue;
                }

                if (oStrategy.Settings == null)
                {
                    continue;
                }

                var oExtension = oStrategy.GetExtension<
                    IxroLio.Workflow.WorkflowExtension>();

                if (oExtension == null)
                {
                    continue;
                }

                if (oExtension.Manager == null)
                {
                    continue;
                }

                // The Hedge and Monitor cells are looked up by their ColumnId, which is the ID
                // SetupGrid gave those columns.
                bool bHedge = StrategyChartPart.GetBoolGridCell(
                    this.mGrid, oRow, (object)ColumnId.Hedge, false, 459, 499);

                bool bMonitor = StrategyChartPart.GetBoolGridCell(
                    this.mGrid, oRow, (object)ColumnId.Monitor, false, 932, 924);

                //Si el GridPanel tiene checkeado algo
                if (bHedge)
                {
                    oStrategy.Settings.DeltaHedge = true;
                    oStrategy.Settings.GlobalHedgeEnable = true;
                }

                if (bMonitor)
                {
                    oExtension.Manager.Enabled = true;
                }
            }
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Creates and lays out the controls in designer style. Layout is suspended on the table,
        /// the panel and the form while properties are set, and resumed at the end in reverse
        /// order.
        /// </summary>
        private void SetupComponent()
        {
            #region Variables

            // The resource manager is keyed to this form type. Each ApplyResources call below
            // copies the resource entries stored under the given name onto that control.
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(StrategyGridForm));

            #endregion

            #region Controls

            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.mGrid = new beeUI.beeSuperGrid();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();

            this.tableLayoutPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();

            #endregion

            #region tableLayoutPanel1

            /* 
             * tableLayoutPanel1
             * 
             */
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The title sits at column 1, row 1, and the grid at column 1, row 2. Both span three
            // columns, while OK and Cancel share row 3 in columns 2 and 3.
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mGrid, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            #endregion
            #region lblTitle

            /* 
             * lblTitle
             * 
             */
            resources.ApplyResources(
                this.lblTitle, "lblTitle");

            this.tableLayoutPanel1.SetColumnSpan(this.lblTitle, 3);
            this.lblTitle.Name = "lblTitle";

            #endregion
            #region mGrid

            /* 
             * mGrid
             * 
             */
            this.mGrid.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.mGrid, 3);
            resources.ApplyResources(this.mGrid, "mGrid");
            this.mGrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.mGrid.Name = "mGrid";

            HedgeSettingsForm.ApplyGridPanelOptions(this.mGrid.PrimaryGrid, false, 832, 879);
            BloombergImportForm.ConfigureGridPanel(this.mGrid.PrimaryGrid, true, 496, 'ǀ');
            HedgeSettingsForm.ApplyGridPanelOptions(this.mGrid.PrimaryGrid, true, 117, 69);
            this.mGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.mGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.mGrid.PrimaryGrid.DefaultRowHeight = 24;
            this.mGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;
            this.mGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.mGrid.PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by that column";
            this.mGrid.PrimaryGrid.MultiSelect = false;
            this.mGrid.PrimaryGrid.ReadOnly = true;
            this.mGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.mGrid.PrimaryGrid.RowHeaderWidth = 40;
            this.mGrid.PrimaryGrid.ShowCheckBox = false;
            HedgeSettingsForm.ApplyGridPanelOptions(this.mGrid.PrimaryGrid, false, 549, 532);
            HedgeSettingsForm.ApplyGridPanelOptions(this.mGrid.PrimaryGrid, true, 837, 887);
            this.mGrid.PrimaryGrid.ReadOnly = false;
            this.mGrid.PrimaryGrid.VirtualRowHeight = 24;

            #endregion
            #region btnOk

            /* 
             * btnOk
             * 
             */

            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            // When the form is shown as a dialog, this makes the OK button close it with an OK
            // result.
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // Only OK is wired to a handler, so pressing Cancel writes nothing back to the
            // strategies.
            this.btnOK.Click += new System.EventHandler(this.OK_Click);

            #endregion
            #region btnCancel

            /* 
             * btnCancel
             * 
             */

            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            #endregion
            #region panelEx1

            /* 
             * panelEx1
             * 
             */
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;

            resources.ApplyResources(
                this.panelEx1, "panelEx1");

            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;

            #endregion
            #region Form

            resources.ApplyResources(
                this, "$this");

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // panelEx1 holds the table layout, so it is the only control added straight to the
            // form.
            this.Controls.Add(this.panelEx1);

            this.DoubleBuffered = true;
            this.Name = "formMonitor";

            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

            #endregion
        }

        /// <summary>
        /// Defines three columns in the order Strategy, Hedge, Monitor, clearing any existing
        /// columns first. Hedge and Monitor use check-box render and edit controls and are
        /// editable. Strategy gives no editor type.
        /// </summary>
        private void SetupGrid()
        {
            List<beeUI.GenericColumnTag> oTags = new List<beeUI.GenericColumnTag>();

            oTags.Add(new beeUI.GenericColumnTag()
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                columnID = ColumnId.Strategy,
                HeaderText = "Strategy"
            });

            oTags.Add(new beeUI.GenericColumnTag()
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = ColumnId.Hedge,
                HeaderText = "Hedge",
                RenderType = typeof(GridCheckBoxXEditControl),
                EditorType = typeof(GridCheckBoxXEditControl),
                ReadOnly = false
            });

            oTags.Add(new beeUI.GenericColumnTag()
            {
                AutoSize = false,
                Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                columnID = ColumnId.Monitor,
                HeaderText = "Monitor",
                RenderType = typeof(GridCheckBoxXEditControl),
                EditorType = typeof(GridCheckBoxXEditControl),
                ReadOnly = false
            });

            this.mGrid.PrimaryGrid.Columns.Clear();

            int iIndex = 0;

            foreach (beeUI.GenericColumnTag oTag in oTags)
            {
                // The cast to GridColumn is needed because the helper's result is added straight
                // to the Columns collection.
                GridColumn oColumn = SuspendedContextPair.GetGridColumn(oTag, 379, 312) as GridColumn;

                // DisplayIndex follows list order, so the columns appear as 0, 1 and 2 in the
                // order the tags were added.
                oColumn.DisplayIndex = iIndex++;

                this.mGrid.PrimaryGrid.Columns.Add(oColumn);
            }
        }

        /// <summary>
        /// Rebuilds every row from _oStrategies while grid updates are suspended. Any exception is
        /// logged rather than thrown. The finally block ends the update and schedules column
        /// sizing, even when the list is null and the early return is taken.
        /// </summary>
        private void RefreshGrid()
        {
            try
            {
                this.mGrid.BeginUpdate();
                this.mGrid.PrimaryGrid.Rows.Clear();

                if (this._oStrategies == null)
                {
                    return;
                }

                // Rows appear in order of strategy Name. For example, strategies named "B" and "A"
                // are shown as A, then B.
                IEnumerable<StrategyContext> query =
                    from o in this._oStrategies
                    orderby o.Name
                    select o;

                // A strategy with no Settings, no workflow extension, or an extension without a
                // Manager gets no row, so OK_Click never sees it.
                foreach (StrategyContext oStrategy in query)
                {
                    if (oStrategy == null)
                    {
                        continue;
                    }

                    if (oStrategy.Settings == null)
                    {
                        continue;
                    }

                    var oExtension = oStrategy.GetExtension<
                        IxroLio.Workflow.WorkflowExtension>();

                    if (oExtension == null)
                    {
                        continue;
                    }

                    if (oExtension.Manager == null)
                    {
                        continue;
                    }

                    var oRow = new GridRow();

                    PortfolioChartControl2.BuildGridRowCells(
                        oRow, this.mGrid.PrimaryGrid, 689, '˵');

                    // The Tag is the only link between a row and its strategy, and OK_Click reads
                    // it to know what to update.
                    oRow.Tag = oStrategy;

                    // The row is added to the grid before its cells are filled through GetCell.
                    this.mGrid.PrimaryGrid.Rows.Add(oRow);

                    this.mGrid.GetCell(
                        oRow, ColumnId.Strategy).Value = oStrategy.Name;

                    // The check boxes start from HedgingWasEnabled and WasEnabled, not from the
                    // flags that OK_Click sets.
                    this.mGrid.GetCell(
                        oRow, ColumnId.Hedge).Value =
                        oStrategy.Settings.HedgingWasEnabled;

                    this.mGrid.GetCell(
                        oRow, ColumnId.Monitor).Value =
                        oExtension.Manager.WasEnabled;
                }
            }
            catch(Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                this.mGrid.EndUpdate();
                // Column sizing is scheduled rather than done inline, so it runs after the grid
                // has been updated and laid out.
                calneVo.DelayedActions.AddAction(500, this.GridSize);
            }
        }

        #endregion

        #region GridSize
        /// <summary>
        /// Runs from the delayed action. It returns if the form has already closed, and otherwise
        /// uses Invoke to run AutoSizeGridColumns on the thread that owns the form's handle,
        /// whichever thread the delayed action calls from.
        /// </summary>
        private void GridSize()
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.Invoke(
                new MethodInvoker(this.AutoSizeGridColumns));
        }

        /// <summary>
        /// Checks IsDisposed again because the form can be closed between the Invoke call and the
        /// moment this runs. It then sizes the columns using the form's font.
        /// </summary>
        private void AutoSizeGridColumns()
        {
            if (this.IsDisposed)
            {
                return;
            }

            beeUI.GridStyle.AutoSizeColumns(
                this.mGrid.PrimaryGrid, this.Font);
        }
        #endregion
    }
}
