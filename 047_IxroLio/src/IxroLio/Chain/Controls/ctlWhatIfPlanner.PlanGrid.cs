/*
 * Shows a strategy's what-if plan as a two-level SuperGrid. Each plan item gets a top-level row
 * with Description and Notes cells, and under that row sits one nested WhatIfPlanGrid for the item
 * and one for each item along its Child chain. INT_FullRedraw rebuilds every row from
 * strategy.WhatIfPlan.Items, and the format and style handlers change only how Notes is shown,
 * while EndEdit writes an edited note back to its item. A right click stores the clicked item in
 * _contextWhatIfPlanItem and opens the context menu. There, Remove and Clear change the plan after
 * a prompt and redraw, and Columns applies a chosen column set to every nested grid.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Resources;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using calneVo;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeUI;
using System;
using beeTheoreticals;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using IxroLio.Chain.Forms;
using MathNet.Numerics;
using MathNet.Numerics.LinearRegression;
using OptionChainGrid;
using Control = System.Windows.Forms.Control;
using ColumnId = OptionChainGrid.WhatIfPlanGrid.ColumnId;

namespace IxroLio.Chain.Controls
{
    public partial class ctlWhatIfPlanner : AbstractPartControl
    {
        #region Fields

        /// <summary>
        /// Plan item under the last right click, read by mnuRemove_Click; it is reset to null on
        /// every right-button press, so a right click away from any row leaves nothing to remove.
        /// </summary>
        private WhatIfPlanItem _contextWhatIfPlanItem;

        /// <summary>
        /// Column set passed to each nested WhatIfPlanGrid. RecompileComputedColumns does not set
        /// it, so it stays null until the column chooser returns a list, and until then the nested
        /// grids keep whatever columns WhatIfPlanGrid gives them.
        /// </summary>
        private List<WhatIfPlanGrid.ColumnId> _computedColumns;
        private IContainer components;
        private beeSuperGrid gridWhatIf;
        private ContextMenuStrip _popup;
        private ToolStripMenuItem mnuRemove;
        private ToolStripMenuItem mnuClear;
        private ToolStripSeparator toolStripMenuItem;
        private ToolStripMenuItem mnuColumns;
        private PanelEx pnlContent;

        #endregion Fields

        /// <summary>
        /// InitializeComponent must run first: the settings below overwrite designer values such as
        /// AllowEdit false, ReadOnly true and MultiSelect false, which would win if the order were
        /// swapped.
        /// </summary>
        public ctlWhatIfPlanner()
        {
            InitializeComponent();
            RecompileComputedColumns();

            gridWhatIf.Font = this.Font;

            gridWhatIf.ExpandButtonType = ExpandButtonType.None;
            CtlSimpleChain.ConfigureGridPanel(gridWhatIf.PrimaryGrid, false, 644, 683);
            WhatIfSettings.SetContainerOption(gridWhatIf.PrimaryGrid, true, 140, 128);
            CtlSimpleChain.ConfigureGridPanel(gridWhatIf.PrimaryGrid, true, 795, 811);
            gridWhatIf.PrimaryGrid.ShowTreeLines = true;
            // Editing has to be on at grid level for the Notes editor to open; gridWhatIf_EndEdit
            // then decides which edits are kept.
            gridWhatIf.PrimaryGrid.AllowEdit = true;
            gridWhatIf.PrimaryGrid.ReadOnly = false;
            gridWhatIf.PrimaryGrid.MultiSelect = true;

            gridWhatIf.AllowDrop = true;

            gridWhatIf.PrimaryGrid.NoRowsText = "What-if planner is empty";

            gridWhatIf.CellMouseUp += gridWhatIf_CellMouseUp;
            gridWhatIf.EndEdit += gridWhatIf_EndEdit;

            // Clearing here, before the cell handler runs, means a right click that hits no cell
            // leaves no stale item from an earlier click.
            gridWhatIf.MouseDown += (s, me) => { if (me.Button == MouseButtons.Right) _contextWhatIfPlanItem = null; };
            gridWhatIf.MouseUp += gridWhatIf_MouseUp;
            gridWhatIf.GetCellFormattedValue += gridWhatIf_GetCellFormattedValue;
            gridWhatIf.GetCellStyle += gridWhatIf_GetCellStyle;
        }

        #region Base class implementation

        /// <summary>
        /// Disposing empties the column list, resets the primary grid container and disposes the
        /// designer components. The context item is dropped on both the disposing and finalizer
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_computedColumns != null)
                {
                    _computedColumns.Clear();
                    _computedColumns = null;
                }

                CtlSimpleChain.ResetGridContainer(gridWhatIf.PrimaryGrid, 968, '\u03F4');

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            _contextWhatIfPlanItem = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Display-only substitution: an empty note is shown as "n/a" while item.Notes itself stays
        /// null or empty, so editing starts from the real value and not the placeholder.
        /// </summary>
        private void gridWhatIf_GetCellFormattedValue(object c, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null) 
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            WhatIfPlanItem item = e.GridCell.GridRow.Tag as WhatIfPlanItem;
            if (item == null)
                return;

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;

            // Only the Notes column is handled; every other column keeps the value set in
            // INT_FullRedraw.
            if ((ColumnId)tag.columnID == ColumnId.Notes)
            {
                if (string.IsNullOrEmpty(item.Notes))
                    e.FormattedValue = "n/a";
                else
                    e.FormattedValue = item.Notes;
            }
        }

        /// <summary>
        /// Pairs with gridWhatIf_GetCellFormattedValue: the "n/a" placeholder is drawn silver and
        /// italic, and a real note is drawn white and regular, so the two cannot be mistaken for
        /// each other.
        /// </summary>
        private void gridWhatIf_GetCellStyle(object c, GridGetCellStyleEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            var item = e.GridCell.GridRow.Tag as WhatIfPlanItem;
            if (item == null)
                return;

            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;
            
            if ((ColumnId) tag.columnID != ColumnId.Notes) return;

            if (string.IsNullOrEmpty(item.Notes))
            {
                e.Style.TextColor = Color.Silver;
                // A new Font is built from the control's font on each style request, so a font
                // change on the control shows up here without extra wiring.
                e.Style.Font = new Font(this.Font, FontStyle.Italic);
            }
            else
            {
                e.Style.TextColor = Color.White;
                e.Style.Font = new Font(this.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Builds the two top-level columns, a read-only Description and a Notes column edited with
        /// a text box, from GenericColumnTag descriptors. Each column's Tag carries the ColumnId
        /// that the handlers in this file cast back to tell the columns apart.
        /// </summary>
        private void RecompileComputedColumns()
        {
            var columns = new List<GenericColumnTag>
            {
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = false, columnID = ColumnId.Description, HeaderText = @"Description", ReadOnly = true },
                new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = false, columnID = ColumnId.Notes, HeaderText = "Notes", ReadOnly = false, EditorType = typeof(GridTextBoxXEditControl) }
            };
            
            GenericColumnTag.CreateColumns(gridWhatIf.PrimaryGrid, columns, gridWhatIf.Font);

            // Only the grid's last column is set to size to all its cells; the guard skips this
            // when CreateColumns added none.
            if (gridWhatIf.PrimaryGrid.Columns.Count > 0)
                gridWhatIf.PrimaryGrid.Columns[gridWhatIf.PrimaryGrid.Columns.Count - 1].AutoSizeMode = ColumnAutoSizeMode.AllCells;
        }

        protected override void INT_AutoSize()
        {
            GridStyle.AutoSizeContainer(gridWhatIf.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Clears the grid, then adds one expanded row per plan item, fills its Description and
        /// Notes cells, and nests that item's plan grids under it. A null strategy, plan or item
        /// list leaves the grid empty, so NoRowsText is shown.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            gridWhatIf.PrimaryGrid.BeginDataUpdate();

            // The try/finally makes the early returns below still reach EndDataUpdate, so the grid
            // never stays stuck in a data update.
            try
            {
                gridWhatIf.PrimaryGrid.Rows.Clear();

                if (strategy == null)
                    return;

                if (strategy.WhatIfPlan == null)
                    return;

                if (strategy.WhatIfPlan.Items == null)
                    return;

                foreach (var element in strategy.WhatIfPlan.Items)
                {
                    if (element == null)
                        return;

                    GridRow row = new GridRow();
                    PropertyGridCell.AddRowCells(row, gridWhatIf.PrimaryGrid, '\u02FD', 671);
                    row.Tag = element;
                    gridWhatIf.PrimaryGrid.Rows.Add(row);

                    foreach (GridCell cell in row.Cells)
                    {
                        if (cell == null)
                            continue;

                        if (cell.GridColumn == null)
                            continue;

                        var tag = cell.GridColumn.Tag as GenericColumnTag;
                        if (tag == null)
                            continue;

                        var column = (ColumnId)tag.columnID;
                        // Cells are matched by the ColumnId in their column tag and not by
                        // position, so the column order from RecompileComputedColumns can change
                        // without breaking this.
                        if (column == ColumnId.Description)
                            cell.Value = Images.ReadCreationTime(element, 974, 913).ToString();
                        else if (column == ColumnId.Notes)
                            cell.Value = element.Notes;
                    }

                    // The column set is passed here so that newly built nested grids match the
                    // current column choice; null leaves their defaults.
                    CreateGridRow(row, element, _computedColumns);
                    row.InvalidateRender();

                    // Expanding each row keeps its nested plan grids visible;
                    // ExpandButtonType.None on the control leaves no button to open them
                    // otherwise.
                    row.Expanded = true;
                }
            }
            finally
            {
                gridWhatIf.PrimaryGrid.EndDataUpdate();
            }

            gridWhatIf.PrimaryGrid.InvalidateRender();

            // Column sizing runs after EndDataUpdate, once the new cells exist to be measured.
            INT_AutoSize();
        }

        /// <summary>
        /// Adds one WhatIfPlanGrid for item to r and then recurses into item.Child, adding each
        /// further grid to the same row r, not to the grid before it. For example, A with Child B,
        /// whose Child is C, gives r three sibling grids in the order A, B, C. The column selection
        /// is applied before SetPlanItem, so the item is shown with those columns from the start.
        /// </summary>
        private static void CreateGridRow(GridRow r, WhatIfPlanItem item, List<WhatIfPlanGrid.ColumnId> columns)
        {
            if (r == null) return;
            if (item == null) return;

            var planGrid = new WhatIfPlanGrid();
            if (columns != null)
                planGrid.ApplyColumnSelection(columns);

            r.Rows.Add(planGrid);
            planGrid.SetPlanItem(item);
            
            // The recursion ends at the first item whose Child is null.
            if (item.Child != null)
                CreateGridRow(r, item.Child, columns);
        }
        
        /// <summary>
        /// Partial redraws do nothing here; every visible change goes through INT_FullRedraw.
        /// </summary>
        protected override void INT_Redraw()
        {
        }

        #endregion

        #region Events

        /// <summary>
        /// Rejects every edit by default and accepts it only when a Notes cell of a top-level
        /// plan-item row is edited. In that case the new text is stored on the item and a message
        /// is posted to HWND.
        /// </summary>
        private void gridWhatIf_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null) return;

            // Setting Cancel before the checks means any early return below discards the edit, so
            // read-only columns and rows without a plan item never take a value.
            e.Cancel = true;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            var action = e.GridCell.GridRow.Tag as WhatIfPlanItem;
            if (action == null)
                return;

            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;

            if ((ColumnId)tag.columnID != ColumnId.Notes)
                return;

            action.Notes = e.EditControl.EditorValue.ToString();
            // Cancel is cleared only after item.Notes holds the new text, so the grid cell and the
            // model keep the same value.
            e.Cancel = false;

            // PostMessage queues the message rather than sending it, so whatever handles 11027u
            // runs after this handler has returned.
            UIExtensions.PostMessage(HWND, 11027u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Finds the plan item for a right-clicked cell. On a top-level row the row's own Tag holds
        /// it, and in a nested WhatIfPlanGrid the item comes from the top-level row that owns that
        /// panel. The popup then opens at the cursor.
        /// </summary>
        private void gridWhatIf_CellMouseUp(object c, GridCellMouseEventArgs e)
        {
            if (e == null) return;

            if (e.Button != MouseButtons.Right)
                return;

            // Reset before the checks so a click on a cell without a resolvable item cannot leave
            // an earlier item selected for removal.
            _contextWhatIfPlanItem = null;

            var cell = e.GridCell as GridCell;
            if (cell == null)
                return;

            if (cell.GridPanel == null)
                return;

            if (cell.GridRow == null)
                return;

            if (cell.GridPanel == gridWhatIf.PrimaryGrid)
            {
                _contextWhatIfPlanItem = cell.GridRow.Tag as WhatIfPlanItem;
            }
            else
            {
                // A nested panel's Parent is the top-level row that CreateGridRow added it to,
                // whose Tag is the first item in the chain. So a right click on any grid in a
                // chain targets that top-level item.
                var parentRow = cell.GridPanel.Parent as GridRow;
                if (parentRow == null)
                    return;

                _contextWhatIfPlanItem = parentRow.Tag as WhatIfPlanItem;
            }

            _popup.Show(Cursor.Position);
        }

        /// <summary>
        /// Opens the same popup on any right-button release over the grid, including empty space,
        /// where _contextWhatIfPlanItem stays null and Remove does nothing.
        /// </summary>
        private void gridWhatIf_MouseUp(object c, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _popup.Show(Cursor.Position);
            }
        }

        #endregion Events

        #region Context menu

        /// <summary>
        /// Pushes _computedColumns to every nested grid already shown, without a rebuild. Only
        /// direct children of top-level rows are visited, which is where CreateGridRow puts every
        /// plan grid.
        /// </summary>
        private void RefreshColumnSelection()
        {
            if (_computedColumns == null)
                return;

            foreach (GridElement element in gridWhatIf.PrimaryGrid.Rows)
            {
                var row = element as GridRow;
                if (row == null)
                    continue;

                foreach (GridElement child in row.Rows)
                {
                    var planGrid = child as WhatIfPlanGrid;
                    if (planGrid == null)
                        continue;

                    planGrid.ApplyColumnSelection(_computedColumns);
                }
            }
        }

        /// <summary>
        /// The chooser gets the current selection and its result replaces the field as is. When it
        /// returns null the field becomes null, existing grids keep their columns and later
        /// rebuilds pass null to CreateGridRow.
        /// </summary>
        private void mnuColumns_Click(object sender, EventArgs e)
        {
            _computedColumns = WhatIfPlanGrid.ChooseColumns(_computedColumns);

            if (_computedColumns != null)
                RefreshColumnSelection();
        }

        /// <summary>
        /// Removes every item from the plan after the user confirms, then redraws. The context item
        /// is dropped first because a full clear does not depend on which row was clicked.
        /// </summary>
        private void menuItem_ClearContext_Click(object sender, EventArgs e)
        {
            _contextWhatIfPlanItem = null;

            // Only a prompt result of 100 goes on to clear; any other result leaves the plan
            // unchanged.
            if (global::IxroLio.Chain.Resources.ctlWhatIfPlanner.ShowTaskMessage<string, IWin32Window, string, string, string, string>(
                    global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextThree(),
                    global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextOne(),
                    new string[] { global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextFour(), global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextTwo() },
                    null, "", "", false, "", 77, 54) != 100)
                return;

            if (strategy == null)
                return;

            if (strategy.WhatIfPlan == null)
                return;

            // Items is not null-checked here, unlike in INT_FullRedraw.
            strategy.WhatIfPlan.Items.Clear();
            FullRedraw();
        }

        /// <summary>
        /// Removes the right-clicked plan item after confirmation. It works from a local copy
        /// because the field is cleared at once, so a later menu action cannot reuse this item.
        /// </summary>
        private void mnuRemove_Click(object sender, EventArgs e)
        {
            if (_contextWhatIfPlanItem == null)
                return;

            var item = _contextWhatIfPlanItem;
            _contextWhatIfPlanItem = null;

            if (global::IxroLio.Chain.Resources.ctlWhatIfPlanner.ShowTaskMessage<string, IWin32Window, string, string, string, string>(
                    global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextSeven(),
                    global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextFive(),
                    new string[] { global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextEight(), global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextSix() },
                    null, "", "", false, "", 695, 716) != 100)
                return;

            if (strategy == null)
                return;

            if (strategy.WhatIfPlan == null)
                return;

            // The item may have left the plan between the right click and the confirmation, for
            // example through Clear. Then the user is told and nothing is removed.
            if (!strategy.WhatIfPlan.Items.Contains(item))
            {
                frmQuickComparison.ShowMessage<string, IWin32Window, string>(
                    global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextTen(),
                    global::IxroLio.Chain.Resources.ctlWhatIfPlanner.LoadTextNine(),
                    true, null, 176, 206);
                return;
            }

            strategy.WhatIfPlan.Items.Remove(item);
            
            FullRedraw();
        }

        #endregion Context menu

        #region Designer-bound methods

        /// <summary>
        /// Designer setup of the grid, the four-entry context menu and the host panel; the
        /// constructor later overrides several of the grid values set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlWhatIfPlanner));
            this.gridWhatIf = new beeUI.beeSuperGrid();
            this._popup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.mnuColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContent = new DevComponents.DotNetBar.PanelEx();
            this._popup.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridWhatIf
            // 
            resources.ApplyResources(this.gridWhatIf, "gridWhatIf");
            this.gridWhatIf.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.gridWhatIf.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.gridWhatIf.Name = "gridWhatIf";
            // 
            // 
            // 
            this.gridWhatIf.PrimaryGrid.AllowEdit = false;
            this.gridWhatIf.PrimaryGrid.AllowRowHeaderResize = true;
            this.gridWhatIf.PrimaryGrid.AllowRowResize = true;
            this.gridWhatIf.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            WhatIfSettings.SetColumnHeaderOption(this.gridWhatIf.PrimaryGrid.ColumnHeader, 40, 890, 876);
            FrmExtendedChain.SetGridRowLayout(this.gridWhatIf.PrimaryGrid, 24, 761, 739);
            this.gridWhatIf.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.gridWhatIf.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.gridWhatIf.PrimaryGrid.GroupByRow.WatermarkText = "";
            this.gridWhatIf.PrimaryGrid.MultiSelect = false;
            this.gridWhatIf.PrimaryGrid.ReadOnly = true;
            frmQuickComparison.SetGridPanelIndex(this.gridWhatIf.PrimaryGrid, 1, 961, '\u03CF');
            WhatIfSettings.SetGridPanelSize(this.gridWhatIf.PrimaryGrid, 40, 769, 871);
            frmQuickComparison.SetContainerFlag(this.gridWhatIf.PrimaryGrid, false, '\u00B9', 169);
            WhatIfSettings.SetGridPanelOption(this.gridWhatIf.PrimaryGrid, false, '\u030E', 895);
            this.gridWhatIf.PrimaryGrid.ShowRowGridIndex = true;
            WhatIfSettings.SetContainerOption(this.gridWhatIf.PrimaryGrid, false, 372, 376);
            frmQuickComparison.SetGridPanelHeight(this.gridWhatIf.PrimaryGrid, 24, 448, 396);
            // 
            // _popup
            // 
            this._popup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuRemove, this.mnuClear, this.toolStripMenuItem, this.mnuColumns });
            this._popup.Name = "mnuLabelProperties";
            resources.ApplyResources(this._popup, "mnuLabelProperties");
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuDeal";
            resources.ApplyResources(this.mnuRemove, "mnuDeal");
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // mnuClear
            // 
            this.mnuClear.Name = "mnuManual";
            resources.ApplyResources(this.mnuClear, "mnuManual");
            this.mnuClear.Click += new System.EventHandler(this.menuItem_ClearContext_Click);
            // 
            // toolStripMenuItem
            // 
            this.toolStripMenuItem.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem, "toolStripMenuItem3");
            // 
            // mnuColumns
            // 
            this.mnuColumns.Name = "mnuClearContext";
            resources.ApplyResources(this.mnuColumns, "mnuClearContext");
            this.mnuColumns.Click += new System.EventHandler(this.mnuColumns_Click);
            // 
            // pnlMain
            // 
            this.pnlContent.CanvasColor = System.Drawing.Color.Empty;
            this.pnlContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlContent.Controls.Add(this.gridWhatIf);
            this.pnlContent.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlContent, "pnlMain");
            this.pnlContent.Name = "pnlMain";
            this.pnlContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlContent.Style.GradientAngle = 90;
            // 
            // ctlWhatIfPlanner
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Name = "ctlWhatIfPlanner";
            this._popup.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer-bound methods

        #region Helpers

        /// <summary>
        /// The static helpers below each wrap a single property read, assignment or call. Their
        /// check1 and check2 parameters are ignored except in the helpers that switch on them.
        /// </summary>
        internal static bool AreColorsDifferent(Color first, Color second, char check1, char check2)
        {
            return first != second;
        }

        internal static GridColumn GetCellColumn<T0>(T0 cell, char check1, char check2) where T0 : GridCell
        {
            return cell.GridColumn;
        }

        internal static DateTime GetAnalysisDate<T0>(T0 conditions, int check1, short check2) where T0 : WhatIfPlanConditions
        {
            return conditions.AnalysisDate;
        }

        internal static double GetElementDelta<T0>(T0 element, char check1, char check2) where T0 : WhatIfPlanElement
        {
            return element.Delta;
        }

        /// <summary>
        /// Picks the property from (check2 ^ check1) - 43: 0 sets ShowTreeLines and 1 sets
        /// AllowRowResize. Any other result changes nothing, so for example check1 = 0 and check2 =
        /// 44 sets AllowRowResize.
        /// </summary>
        internal static void SetShowTreeLines<T0>(T0 panel, bool value, int check1, int check2) where T0 : GridPanel
        {
            switch ((check2 ^ check1) - 43)
            {
                case 0:
                    panel.ShowTreeLines = value;
                    break;
                case 1:
                    panel.AllowRowResize = value;
                    break;
            }
        }

        /// <summary>
        /// Picks the property from (check1 ^ check2) - 1: 0 sets AllowEdit, 1 AllowRowHeaderResize
        /// and 2 ShowRowGridIndex. Other results do nothing.
        /// </summary>
        internal static void ConfigureGridPanel<T0>(T0 panel, bool value, char check1, char check2) where T0 : GridPanel
        {
            switch ((check1 ^ check2) - 1)
            {
                case 0:
                    panel.AllowEdit = value;
                    break;
                case 1:
                    panel.AllowRowHeaderResize = value;
                    break;
                case 2:
                    panel.ShowRowGridIndex = value;
                    break;
            }
        }

        internal static void SetContainerReadOnly<T0>(T0 container, bool value, short check1, int check2) where T0 : GridContainer
        {
            container.ReadOnly = value;
        }

        /// <summary>
        /// The double cast through object compiles for any reference type but throws
        /// InvalidCastException at run time unless licenseKey is a string or null; the helpers
        /// below that cast the same way behave alike.
        /// </summary>
        internal static void SetLicenseKey<T0, T1>(T0 grid, T1 licenseKey, char check1, int check2) where T0 : SuperGridControl where T1 : class
        {
            grid.LicenseKey = (string)(object)licenseKey;
        }

        internal static void SetVolatilityChange<T0>(T0 conditions, double value, int check1, char check2) where T0 : WhatIfPlanConditions
        {
            conditions.VolatilityChange = value;
        }

        /// <summary>
        /// Loading is left to StrategyContext.LoadFromFile, so its failures reach the caller
        /// unchanged.
        /// </summary>
        internal static StrategyContext LoadStrategyFromFile<T0>(T0 fileName, char check1 = '\0', char check2 = '\0') where T0 : class
        {
            return StrategyContext.LoadFromFile((string)(object)fileName);
        }

        internal static DateTime GetPreferredDate<T0>(T0 strategy, int check1 = 0, char check2 = '\0') where T0 : StrategyContext
        {
            return strategy.GetPreferredAnalysisDate();
        }

        /// <summary>
        /// Monitor.TryEnter sets lockTaken to true only if the lock was acquired within timeout
        /// milliseconds. The caller must call Monitor.Exit only in that case, and lockTaken must be
        /// false on entry or TryEnter throws ArgumentException.
        /// </summary>
        internal static void TryLockObject<T0>(T0 target, int timeout, ref bool lockTaken, char check1, int check2)
        {
            System.Threading.Monitor.TryEnter(target, timeout, ref lockTaken);
        }

        /// <summary>
        /// Fit.Polynomial returns order + 1 coefficients, constant term first, from a least-squares
        /// fit of y against x using the given solver.
        /// </summary>
        internal static double[] FitPolynomial(double[] x, double[] y, int order, DirectRegressionMethod method, char check1 = '\0', int check2 = 0)
        {
            return Fit.Polynomial(x, y, order, method);
        }

        internal static double GetOptionStrike<T0>(T0 option, short check1, int check2) where T0 : galdaLio.Options.Option
        {
            return option.Strike;
        }

        internal static bool AreHandlesDifferent(IntPtr first, IntPtr second, int check1, int check2)
        {
            return first != second;
        }

        /// <summary>
        /// Without a timeout TryEnter returns at once, so lockTaken is true only if the lock was
        /// free or already held by this thread.
        /// </summary>
        internal static void TryLockObjectRef<T0>(T0 target, ref bool lockTaken, int check1, short check2)
        {
            System.Threading.Monitor.TryEnter(target, ref lockTaken);
        }

        internal static bool GetThreadSafeBool<T0>(T0 flag, int check1, char check2) where T0 : ThreadSafeBool
        {
            return flag.Value;
        }

        internal static void CopySurfaces<T0, T1>(T0 underlying, T1 surfaces, int check1, int check2) where T0 : Underlying where T1 : TheoreticalSurfacesCollection
        {
            underlying.CopyVolatilitySurfaces(surfaces);
        }

        internal static void ClearVolatilityOffset<T0, T1, T2>(T0 strategy, T1 tradingClass, OptionSeries series, double strike, DateTime expiry, T2 symbol, short check1, int check2) where T0 : StrategyContext where T1 : class where T2 : class
        {
            strategy.ClearOptionVolatilityTheoreticalOffset((string)(object)tradingClass, series, strike, expiry, (string)(object)symbol);
        }

        internal static void SetTreeLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, char check1, short check2) where T0 : GridPanelVisualStyle
        {
            style.TreeLinePattern = pattern;
        }

        internal static void SetBackgroundColor<T0>(T0 background, Color color, int check1, short check2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color1 = color;
        }

        /// <summary>
        /// Picks a color from (index ^ offset) - 70, with results 0 to 3 giving Coral, Red, Lime
        /// and LightSkyBlue. For example offset 0 with index (char)72 gives 2 and so Lime; any
        /// other result returns Color.Empty.
        /// </summary>
        internal static Color GetColorByIndex(short offset = 0, char index = '\0')
        {
            switch ((index ^ offset) - 70)
            {
                case 0:
                    return Color.Coral;
                case 1:
                    return Color.Red;
                case 2:
                    return Color.Lime;
                case 3:
                    return Color.LightSkyBlue;
                default:
                    return default(Color);
            }
        }

        internal static OptionChainElement GetOptionChainElement<T0, T1>(T0 chain, T1 tradingClass, DateTime expiry, double strike, OptionSeries series, short check1, int check2) where T0 : OptionChain where T1 : class
        {
            return chain.GetElement((string)(object)tradingClass, expiry, strike, series);
        }

        internal static void SetDock<T0>(T0 control, DockStyle dock, int check1, short check2) where T0 : Control
        {
            control.Dock = dock;
        }

        internal static void SetHeight<T0>(T0 control, int height, char check1, int check2) where T0 : Control
        {
            control.Height = height;
        }

        /// <summary>
        /// Color.FromArgb gives a fully opaque color and throws ArgumentException if any component
        /// is outside 0 to 255.
        /// </summary>
        internal static Color ColorFromRgb(int red, int green, int blue, short check1, int check2)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// (check1 ^ check2) - 97 picks the target: 0 sets HotBackColor2 and 1 sets
        /// HotExpandFillColor, and any other value leaves the splitter unchanged.
        /// </summary>
        internal static void SetSplitterColors<T0>(T0 splitter, Color color, short check1, char check2) where T0 : ExpandableSplitter
        {
            switch ((check1 ^ check2) - 97)
            {
                case 0:
                    splitter.HotBackColor2 = color;
                    break;
                case 1:
                    splitter.HotExpandFillColor = color;
                    break;
            }
        }

        internal static void SetSplitterStyle<T0>(T0 splitter, eSplitterStyle style, int check1, int check2) where T0 : ExpandableSplitter
        {
            splitter.Style = style;
        }

        internal static void SetControlStyle<T0>(T0 control, eDotNetBarStyle style, int check1, int check2) where T0 : BaseItemControl
        {
            control.Style = style;
        }

        internal static int GetHeaderRowHeight<T0>(T0 header, int check1, char check2) where T0 : GridColumnHeader
        {
            return header.RowHeight;
        }

        internal static void SetLocation<T0>(T0 control, Point location, short check1, char check2) where T0 : Control
        {
            control.Location = location;
        }

        internal static void DisposePayoff<T0>(T0 payoff, char check1, short check2) where T0 : ctlComparisonPayoff
        {
            payoff.Dispose();
        }

        /// <summary>
        /// Runs one payoff action chosen by (check2 ^ check1) - 116: 0 clears all expiry dates and
        /// 1 saves the chart as an image. Other results do nothing.
        /// </summary>
        internal static void ResetPayoffChart<T0>(T0 payoff, char check1, char check2) where T0 : ctlComparisonPayoff
        {
            switch ((check2 ^ check1) - 116)
            {
                case 0:
                    payoff.ClearAllExpiriesDates();
                    break;
                case 1:
                    payoff.SaveAsImage();
                    break;
            }
        }

        /// <summary>
        /// Thread.Sleep blocks the calling thread, so calling this on the UI thread freezes the
        /// control for the whole delay.
        /// </summary>
        internal static void Pause(int milliseconds, int check1, char check2)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        internal static galdaLio.Security GetTradeSecurity<T0>(T0 trade, char check1, char check2) where T0 : Trade
        {
            return trade.Security;
        }

        internal static void SetLegColor<T0>(T0 security, Color color, int check1, short check2) where T0 : galdaLio.Security
        {
            security.LegColor = color;
        }

        /// <summary>
        /// All three strings go through the same object-to-string cast as the other helpers before
        /// beeUI.Globals.OpenDialog is called.
        /// </summary>
        internal static string ShowOpenDialog<T0, T1, T2>(T1 title, T2 filter, T0 initialPath, char check1, short check2) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.Globals.OpenDialog((string)(object)title, (string)(object)filter, (string)(object)initialPath);
        }

        internal static string GetDownloadTitle<T0>(T0 status, char check1, int check2) where T0 : ChainDownloadStatus
        {
            return status.Title;
        }

        internal static void SetExpandCancel<T0>(T0 args, bool cancel, int check1, char check2) where T0 : GridBeforeExpandEventArgs
        {
            args.Cancel = cancel;
        }

        internal static void SetCanCustomize<T0>(T0 ribbon, bool value, short check1, short check2) where T0 : RibbonControl
        {
            ribbon.CanCustomize = value;
        }

        internal static ImageList.ImageCollection GetImageCollection<T0>(ImageList imageList, char check1, short check2)
        {
            return imageList.Images;
        }

        internal static void SetImageIndex<T0>(T0 button, int imageIndex, int check1, short check2) where T0 : ButtonItem
        {
            button.ImageIndex = imageIndex;
        }

        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, short check1, int check2) where T0 : System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }

        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, int check1, int check2) where T0 : NumericInputBase
        {
            return input.ButtonFreeText;
        }

        #endregion Helpers

        /// <summary>
        /// Plain holder that groups an editor panel, a bitmap, a size and a grid cell for one
        /// cell's display, with no logic of its own.
        /// </summary>
        internal sealed class CellDisplay
        {
            internal EditorPanel Editor;
            internal Bitmap Thumbnail;
            internal Size CellSize;
            internal GridCell Cell;

            internal CellDisplay()
            {
            }
        }

        internal sealed partial class PlannerState
        {
            /// <summary>
            /// PlannerState only declares fields; apart from the three created inline below, each
            /// starts at its default of null, false, zero or Color.Empty.
            /// </summary>
            internal ContextMenuStrip ContextMenu;
            internal ToolStripMenuItem RemoveItem;
            internal ToolStripMenuItem ClearItem;
            internal ToolStripMenuItem AddItem;
            internal ToolStripMenuItem ExportItem;
            internal ToolStripMenuItem ViewItem;
            internal ToolStripSeparator Separator;
            // The chain control (ctlChain) shows and hides these three with its real-time setting and its
            // designer creates none of them: there they are items of their own that no menu holds.
            internal ToolStripMenuItem CopyItem = new ToolStripMenuItem();
            internal ToolStripMenuItem PasteItem;
            internal ToolStripMenuItem ToolsItem = new ToolStripMenuItem();
            internal ToolStripMenuItem ShowItem;
            internal ToolStripMenuItem HideItem;
            internal ToolStripSeparator MenuDivider = new ToolStripSeparator();
            internal ToolStripMenuItem SortItem;
            internal ToolStripMenuItem FilterItem;
            internal ToolStripMenuItem GroupItem;
            internal ToolStripSeparator GroupDivider;
            internal ToolStripMenuItem SelectAllItem;
            internal ToolStripMenuItem DeselectItem;
            internal ImageList Icons;
            internal Panel HostPanel;
            internal PictureBox Logo;
            internal Label TitleLabel;
            internal Label SubtitleLabel;
            internal Label HintLabel;
            internal ContextMenuStrip RowMenu;
            internal ToolStripMenuItem RowEditItem;
            internal ToolStripMenuItem RowDeleteItem;
            internal ToolStripSeparator RowDivider;
            internal ToolStripMenuItem RowCopyItem;
            internal ToolStripMenuItem ColumnItem;
            internal ToolStripMenuItem ColumnSortItem;
            internal Label ColumnLabel;
            internal ToolStripMenuItem ColumnHideItem;
            internal ToolStripMenuItem ColumnShowItem;
            internal ToolStripMenuItem ColumnResetItem;
            /// <summary>
            /// Delegate fields, not events, so any code that can reach a PlannerState may replace
            /// or invoke them directly.
            /// </summary>
            internal EventHandler<List<double>> VolatilityChanged;
            internal EventHandler<bool> ExpandChanged;
            internal EventHandler Refreshed;
            internal EventHandler Closed;
            internal EventHandler<OnOptionChainSetOptionVolatilityEventArgs> OptionVolatilityUpdated;
            /// <summary>
            /// The ThreadSafeObject and ThreadSafeBool fields below are also null until assigned
            /// and must be created before use.
            /// </summary>
            internal ThreadSafeObject<Tuple<StrategyContext, bool>> PendingStrategy;
            internal ThreadSafeObject<List<OptionChainTradingClassExpirySelection>> PendingChainSelections;
            internal List<galdaLio.Options.Option> OptionList;
            internal Dictionary<GridColumn, int> ColumnIndexes;
            internal GridColumn SortColumn;
            internal bool IsBusy;
            internal List<galdaLio.Options.Option> SelectedOptions;
            internal ConcurrentQueue<galdaLio.Options.Option> OptionQueue;
            internal List<OptionChainTradingClassExpirySelection> ChainSelections;
            internal bool IsLoaded;
            internal double LastPrice;
            internal DateTime LastUpdate;
            internal Dictionary<Guid, OptionChainElement> ElementsById;
            internal int RefreshCount;
            internal ThreadSafeBool IsRefreshing;
            internal DateTime NextRefresh;
            internal System.Threading.Timer RefreshTimer;
            internal ThreadSafeBool IsCancelled;
            internal OptionChainTradingClassExpirySelection CurrentSelection;
            internal OptionChain CurrentChain;
            internal Color HeaderColor;
            internal Color BorderColor;
            internal Color TextColor;
            internal bool ShowGridLines;
            internal Dictionary<string, double> ValuesByName;

            /// <summary>
            /// The empty constructor leaves all setup to whoever fills the fields.
            /// </summary>
            internal PlannerState()
            {
            }
        }
    }
}
