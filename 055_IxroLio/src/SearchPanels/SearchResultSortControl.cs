/*
 * Shows a list of search-result sort criteria in a grid and lets the user add, edit and delete
 * entries through a dialog, buttons, a context menu or a double-click. The shared bm holds both
 * the sort list and the grid, so every change goes the same way: the list is changed first, then
 * UpdateGrid rebuilds all rows from it. Each row keeps its criterion in Tag, and GetSelectedItem
 * reads it back from there. Assigning SortItems redraws the grid, but changing the returned list
 * in place does not until UpdateGrid runs again.
 */
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Search.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SearchPanels
{
    //* ==================================================================================================
    /// <summary>
    /// Implements an editable list of the sorting criteria applied to search results.
    /// </summary>
    //* ==================================================================================================
    internal sealed partial class SearchResultSortControl : UserControl
    {
        /// <summary>
        /// Owns the context menu and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ToolStripMenuItem mnuResortError;

        private PanelEx ctlMain;
        private PanelEx pnlNav;
        private ButtonX btnBack;
        private ButtonX btnRemove;
        /// <summary>
        /// Holds the grid, menu items, layout panel, action button and sort list that all methods
        /// here share.
        /// </summary>
        private SearchMainForm.SearchFormControls bm;

        /// <summary>
        /// Creates a sort criteria list.
        /// </summary>
        public SearchResultSortControl()
            : base()
        {
            // The list is created before InitializeComponent, so a null list only comes from a
            // later SortItems assignment.
            bm.SortItems = new List<SearchResultSortItem>();
            InitializeComponent();
            ColumnManager();

            // These settings run after InitializeComponent, so they replace the designer's values,
            // for example AllowEdit false becomes true and ReadOnly true becomes false.
            bm.ResultsGrid.Font = Font;
            bm.ResultsGrid.PrimaryGrid.AllowRowHeaderResize = false;
            bm.ResultsGrid.PrimaryGrid.AllowEdit = true;
            bm.ResultsGrid.PrimaryGrid.ReadOnly = false;
            bm.ResultsGrid.PrimaryGrid.MultiSelect = false;
            bm.ResultsGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            bm.ResultsGrid.PrimaryGrid.NoRowsText = "Nothing to display.";
            bm.ResultsGrid.RowDoubleClick += OnResultActivated;
        }

        /// <summary>
        /// Gets or sets the sorting criteria shown by the list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<SearchResultSortItem> SortItems { get => bm.SortItems; set { bm.SortItems = value; UpdateGrid(); } }

        /// <summary>
        /// Manages column assignment and creation.
        /// </summary>
        private void ColumnManager()
        {
            // Defines two read-only columns, a left-aligned one for the sort property and a
            // right-aligned one for the direction; UpdateRow later finds them by the columnID kept
            // in each column's tag.
            List<GenericColumnTag> ColumnManager = new List<GenericColumnTag>()
            {
                new GenericColumnTag()
                { columnID = ColumnId.Property, HeaderText = "Heading", Alignment = Alignment.MiddleLeft, ReadOnly = true  },
                new GenericColumnTag()
                { columnID = ColumnId.Direction, HeaderText = "Value", Alignment = Alignment.MiddleRight, ReadOnly = true  }
            };
            GenericColumnTag.CreateColumns(bm.ResultsGrid.PrimaryGrid, ColumnManager, this.Font);
        }

        /// <summary>
        /// Populates the sort criteria grid.
        /// </summary>
        private void UpdateGrid()
        {
            // With no list, the grid is left as it is rather than cleared.
            if (bm.SortItems == null) return;

            // Batches the row changes; EndDataUpdate is in the finally block so the grid never
            // stays in update mode after an exception.
            bm.ResultsGrid.PrimaryGrid.BeginDataUpdate();

            try
            {
                // Rebuilds from scratch, so an edit or delete of one item redraws every row.
                bm.ResultsGrid.PrimaryGrid.Rows.Clear();

                foreach (SearchResultSortItem item in bm.SortItems)
                {
                    if (!(item is SearchResultSortItem)) continue;

                    GridRow row = new GridRow();
                    // The Tag links the row back to its criterion for GetSelectedItem.
                    row.Tag = item;
                    bm.ResultsGrid.PrimaryGrid.Rows.Add(row);
                    // Cells are created after the row is in the grid, and UpdateRow then looks
                    // them up by column.
                    SymbolSelectorPanel.CreateGridRowCells(row, bm.ResultsGrid.PrimaryGrid);
                    UpdateRow(row, item);
                }
            }
            catch (Exception excp)
            {
                // Exceptions are logged and not rethrown, so a failure leaves a partly filled
                // grid.
                zalneBex.Logger.Iceberg.Error(excp);
            }
            finally
            {
                // Column sizing runs even after a failure, just before the batch ends.
                beeUI.GridStyle.AutoSizeColumns(bm.ResultsGrid.PrimaryGrid, this.Font);
                bm.ResultsGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        private void UpdateRow(GridRow row, SearchResultSortItem item)
        {
            // Columns that are hidden, lack a cell or lack a GenericColumnTag are skipped, so
            // their cells keep whatever value they had.
            if (row == null || item == null) return;

            foreach (GridColumn column in bm.ResultsGrid.PrimaryGrid.Columns)
            {
                if (!(column is GridColumn)) continue;
                if (!column.Visible) continue;

                GridCell cell = row.Cells[column] as GridCell;
                if (!(cell is GridCell)) continue;

                GenericColumnTag tag = column.Tag as GenericColumnTag;
                if (!(tag is GenericColumnTag)) continue;

                switch ((ColumnId)tag.columnID)
                {
                    case ColumnId.Property:
                        // The cell shows the header text that StrategyContext.PropertiesHeaders
                        // gives for the item's Property key.
                        cell.Value = StrategyContext.PropertiesHeaders[item.Property];
                        break;

                    case ColumnId.Direction:
                        cell.Value = IxroLio.Search.Engine.Extensions.GetString(item.Direction);
                        break;
                }
            }
        }

        /// <summary>
        /// Adds a new sorting criterion.
        /// </summary>
        public void AddItem()
        {
            if (bm.SortItems == null) return;

            // The dialog works on a new item, which joins the list only inside the completion
            // callback.
            SearchResultSortItem sort = new SearchResultSortItem();
            using (TableLayoutHelper frm = new TableLayoutHelper(sort))
            {
                frm.AddCompleted((s, e) =>
                {
                    bm.SortItems.Add(sort);
                    UpdateGrid();
                });

                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Edits the selected sorting criterion.
        /// </summary>
        public void EditItem()
        {
            if (bm.SortItems == null) return;

            SearchResultSortItem original = GetSelectedItem();
            if (original == null) return;

            // The dialog works on a separate instance built from the original, and the list entry
            // is replaced only in the callback.
            SearchResultSortItem item = new SearchResultSortItem(original);
            using (TableLayoutHelper frm = new TableLayoutHelper(item))
            {
                frm.AddCompleted((s, e) =>
                {
                    // The slot is found again when the callback runs; if the original has left the
                    // list, IndexOf gives -1 and nothing is replaced, though the grid is still
                    // rebuilt.
                    int index = bm.SortItems.IndexOf(original);
                    if (index >= 0 && index < bm.SortItems.Count)
                        bm.SortItems[index] = item;

                    UpdateGrid();
                });

                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the selected sorting criterion.
        /// </summary>
        public void DeleteItem()
        {
            if (bm.SortItems == null) return;

            SearchResultSortItem result = GetSelectedItem();
            if (!(result is SearchResultSortItem)) return;

            // The text comes from the item's ToString and is shown in the dialog and on its
            // confirm button.
            string name = Convert.ToString(result);

            // Deletion goes ahead only when the dialog returns 100; any other result leaves the
            // list unchanged.
            if (MoneynessRangePanel.ShowTaskDialog("Delete Selected Search Result?", "Delete this search result? This operation cannot be undone!\n" + name, new string[] { "Yes: " + name, "No" }, null, "Yes", "No", false, "Delete") != 100) return;

            bm.SortItems.Remove(result);
            UpdateGrid();
        }

        private SearchResultSortItem GetSelectedItem()
        {
            SearchResultSortItem result = null;

            // Returns the Tag of the first selected row that holds a SearchResultSortItem, or null
            // when no rows are selected or none holds one.
            var rows = bm.ResultsGrid.PrimaryGrid.GetSelectedRows();
            if (rows == null) return result;

            foreach (GridRow row in rows)
            {
                if ((row as GridRow) == null) continue;
                result = row.Tag as SearchResultSortItem;
                if (result != null)
                    break;
            }

            return result;
        }

        void OnResultActivated(object sender, GridRowDoubleClickEventArgs e)
        {
            if (e == null || e.GridRow == null) return;

            // Makes the double-clicked row active before EditItem reads the selection.
            bm.ResultsGrid.PrimaryGrid.SetActiveRow(e.GridRow);

            EditItem();
        }

        void OnAddButtonClick(object sender, EventArgs e)
        {
            AddItem();
        }

        void OnEditButtonClick(object sender, EventArgs e)
        {
            EditItem();
        }

        void OnRemoveButtonClick(object sender, EventArgs e)
        {
            DeleteItem();
        }

        /// <summary>
        /// The two items that act on the selection are enabled only when a criterion is selected;
        /// the first menu item stays enabled always.
        /// </summary>
        void ContextOpening(object sender, CancelEventArgs e)
        {
            SearchResultSortItem filter = GetSelectedItem();
            mnuResortError.Enabled = filter is SearchResultSortItem;
            bm.CloseMenuItem.Enabled = filter != null;
        }

        void OnAddMenuClick(object sender, EventArgs e)
        {
            AddItem();
        }

        void OnEditMenuClick(object sender, EventArgs e)
        {
            EditItem();
        }

        void OnDeleteMenuClick(object sender, EventArgs e)
        {
            DeleteItem();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the context menu created in that container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bm.ResultsGrid = new beeSuperGrid();
            bm.ContextMenu = new ContextMenuStrip(components);
            bm.ShowMenuItem = new ToolStripMenuItem();
            mnuResortError = new ToolStripMenuItem();
            bm.CloseMenuItem = new ToolStripMenuItem();
            bm.LayoutPanel = new beeTableLayoutPanel();
            this.ctlMain = new DevComponents.DotNetBar.PanelEx();
            this.pnlNav = new DevComponents.DotNetBar.PanelEx();
            this.btnBack = new DevComponents.DotNetBar.ButtonX();
            bm.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            bm.ContextMenu.SuspendLayout();
            bm.LayoutPanel.SuspendLayout();
            this.ctlMain.SuspendLayout();
            this.pnlNav.SuspendLayout();
            this.SuspendLayout();
            // 
            // sgrMain
            // 
            bm.ResultsGrid.ContextMenuStrip = bm.ContextMenu;
            bm.ResultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            bm.ResultsGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            bm.ResultsGrid.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            bm.ResultsGrid.Location = new System.Drawing.Point(0, 36);
            bm.ResultsGrid.Name = "sgrMain";
            bm.ResultsGrid.PrimaryGrid.AllowEdit = false;
            bm.ResultsGrid.PrimaryGrid.AllowRowHeaderResize = true;
            bm.ResultsGrid.PrimaryGrid.AllowRowResize = true;
            bm.ResultsGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            bm.ResultsGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            bm.ResultsGrid.PrimaryGrid.DefaultRowHeight = 24;
            bm.ResultsGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            bm.ResultsGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            bm.ResultsGrid.PrimaryGrid.GroupByRow.WatermarkText = "My grouped by row..";
            bm.ResultsGrid.PrimaryGrid.MultiSelect = false;
            bm.ResultsGrid.PrimaryGrid.ReadOnly = true;
            bm.ResultsGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            bm.ResultsGrid.PrimaryGrid.RowHeaderWidth = 40;
            bm.ResultsGrid.PrimaryGrid.ShowCheckBox = false;
            bm.ResultsGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            bm.ResultsGrid.PrimaryGrid.ShowRowGridIndex = true;
            bm.ResultsGrid.PrimaryGrid.ShowTreeButton = false;
            bm.ResultsGrid.PrimaryGrid.VirtualRowHeight = 24;
            bm.ResultsGrid.Size = new System.Drawing.Size(784, 388);
            bm.ResultsGrid.TabIndex = 2;
            bm.ResultsGrid.Text = "superGridControl1";
            // 
            // mnuMenu
            // 
            bm.ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            bm.ShowMenuItem,
            this.mnuResortError,
            bm.CloseMenuItem});
            bm.ContextMenu.Name = "mnuMenu";
            bm.ContextMenu.Size = new System.Drawing.Size(216, 70);
            bm.ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(ContextOpening);
            // 
            // mnuRunNewFilter
            // 
            bm.ShowMenuItem.Name = "mnuRunNewFilter";
            bm.ShowMenuItem.Size = new System.Drawing.Size(215, 22);
            bm.ShowMenuItem.Text = "Create New Filter";
            bm.ShowMenuItem.Click += new System.EventHandler(OnAddMenuClick);
            // 
            // mnuResortError
            // 
            this.mnuResortError.Name = "mnuResortError";
            this.mnuResortError.Size = new System.Drawing.Size(215, 22);
            this.mnuResortError.Text = "Re-execute && Apply Missing Classification";
            this.mnuResortError.Click += new System.EventHandler(OnEditMenuClick);
            // 
            // mnuRun
            // 
            bm.CloseMenuItem.Name = "mnuRun";
            bm.CloseMenuItem.Size = new System.Drawing.Size(215, 22);
            bm.CloseMenuItem.Text = "Re-execute Filter";
            bm.CloseMenuItem.Click += new System.EventHandler(OnDeleteMenuClick);
            // 
            // tlpHost
            // 
            bm.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            bm.LayoutPanel.ColumnCount = 5;
            bm.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            bm.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            bm.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            bm.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            bm.LayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            bm.LayoutPanel.Controls.Add(this.btnBack, 1, 1);
            bm.LayoutPanel.Controls.Add(bm.ActionButton, 2, 1);
            bm.LayoutPanel.Controls.Add(this.btnRemove, 3, 1);
            bm.LayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            bm.LayoutPanel.Location = new System.Drawing.Point(0, 0);
            bm.LayoutPanel.Name = "tlpHost";
            bm.LayoutPanel.RowCount = 3;
            bm.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            bm.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            bm.LayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            bm.LayoutPanel.Size = new System.Drawing.Size(784, 36);
            bm.LayoutPanel.TabIndex = 0;
            // 
            // ctlMain
            // 
            this.ctlMain.CanvasColor = System.Drawing.Color.Empty;
            this.ctlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ctlMain.Controls.Add(bm.ResultsGrid);
            this.ctlMain.Controls.Add(this.pnlNav);
            this.ctlMain.DisabledBackColor = System.Drawing.Color.Empty;
            this.ctlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlMain.Location = new System.Drawing.Point(0, 0);
            this.ctlMain.Name = "ctlMain";
            this.ctlMain.Size = new System.Drawing.Size(784, 424);
            this.ctlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ctlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ctlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ctlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ctlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ctlMain.Style.GradientAngle = 90;
            this.ctlMain.TabIndex = 3;
            // 
            // pnlNav
            // 
            this.pnlNav.CanvasColor = System.Drawing.Color.Empty;
            this.pnlNav.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlNav.Controls.Add(bm.LayoutPanel);
            this.pnlNav.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlNav.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNav.Location = new System.Drawing.Point(0, 0);
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new System.Drawing.Size(784, 36);
            this.pnlNav.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlNav.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlNav.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlNav.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlNav.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlNav.Style.GradientAngle = 90;
            this.pnlNav.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnBack.Location = new System.Drawing.Point(23, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(94, 22);
            this.btnBack.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(OnAddButtonClick);
            // 
            // btnForward
            // 
            bm.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            bm.ActionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            bm.ActionButton.Location = new System.Drawing.Point(123, 7);
            bm.ActionButton.Name = "btnForward";
            bm.ActionButton.Size = new System.Drawing.Size(94, 22);
            bm.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bm.ActionButton.TabIndex = 4;
            bm.ActionButton.Text = "Forward";
            bm.ActionButton.Click += new System.EventHandler(OnEditButtonClick);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRemove.Location = new System.Drawing.Point(223, 7);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(94, 22);
            this.btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(OnRemoveButtonClick);
            // 
            // CtlSearchResultList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtlSearchResultList";
            this.Size = new System.Drawing.Size(784, 424);
            bm.ContextMenu.ResumeLayout(false);
            bm.LayoutPanel.ResumeLayout(false);
            this.ctlMain.ResumeLayout(false);
            this.pnlNav.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Holds the controls and filters of a sort list.
        /// </summary>
        internal sealed class ControlSet
        {
            /// <summary>
            /// Every field starts null; the empty constructor leaves them for the caller to set.
            /// </summary>
            internal List<SearchResultFilter> Filters;
            internal beeTableLayoutPanel LayoutPanel;
            internal beeSuperGrid Grid;
            internal ContextMenuStrip ContextMenu;
            internal ToolStripMenuItem MenuItem;
            internal PanelEx MainPanel;
            internal PanelEx ButtonPanel;
            internal ButtonX AddButton;
            internal ButtonX RemoveButton;

            internal ControlSet()
            {
            }
        }
    }
}
