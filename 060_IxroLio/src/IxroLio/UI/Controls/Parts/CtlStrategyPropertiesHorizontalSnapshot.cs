/*
 * Shows one strategy snapshot as a single-row, horizontally scrolling grid, with one column per
 * strategy property. Setting Snapshot sends a redraw message, and INT_FullRedraw then fills the
 * row's cells from the snapshot's property dictionary. Each cell's Tag holds its property element,
 * so the formatting handler can show that element's string. Column order and visibility come from
 * a list of StrategyContext.Properties; that list can come from defaults, the snapshot, a saved
 * file or the chooser dialog. Height and parent repaints are deferred through two private window
 * messages, posted so that they run after the current layout or event work returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.OptionStrategyEditors;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyPropertiesHorizontalSnapshot : AbstractPartControl
    {
        /// <summary>
        /// Private message values just above WM_USER (1024), handled in WndProc to repaint the
        /// parent after a scroll bar visibility change.
        /// </summary>
        private const uint WM_REFRESH_PARENT = 1025u;

        /// <summary>
        /// Posted by INT_AutoSize so the height is recomputed after the column auto-size has
        /// finished.
        /// </summary>
        private const uint WM_UPDATE_HEIGHT = 1026u;

        /// <summary>
        /// Current data source for INT_FullRedraw; while it is null, a redraw leaves the cells
        /// unchanged.
        /// </summary>
        private StrategyContextSnapshot snapshot;

        private System.ComponentModel.IContainer components;

        private beeSuperGrid grid;

        private ContextMenuStrip contextMenu;

        private ToolStripMenuItem layoutMenuItem;

        private ToolStripMenuItem loadLayoutMenuItem;

        /// <summary>
        /// Holder whose menuItem is created and wired in InitializeComponent as the save-layout
        /// entry.
        /// </summary>
        private frmShortPutExercise.ToolStripMenuItemHolder saveLayoutItem;

        public StrategyContextSnapshot Snapshot
        {
            get { return snapshot; }
            set
            {
                snapshot = value;
                // Storing the snapshot alone does not refresh the cells; this message to the
                // control's handle triggers the redraw that reads it.
                UnderlyingDetailsPanel.SendWindowMessage(HWND, WM_FULL_REDRAW, IntPtr.Zero, IntPtr.Zero, 'Ϊ', 969);
            }
        }

        public CtlStrategyPropertiesHorizontalSnapshot()
        {
            InitializeComponent();
            // Columns are created before the data row, because CreateDataRow builds its cells
            // against the grid's current columns.
            InitializeColumns();
            CreateDataRow();
            GridStyle.SetSuperGridStyle(grid, Font);
            FrmPortfolioHistorySettings.ConfigurePanel(grid.PrimaryGrid, false, '\u0099', 142);
            FrmPortfolioHistorySettings.ConfigurePanel(grid.PrimaryGrid, false, 'û', 237);
            TShortPutExercisePosition.ConfigureGridContainer(grid.PrimaryGrid, true, 'h', 'm');
            grid.HScrollBar.Visible = true;
            grid.HScrollBar.VisibleChanged += OnHScrollBarVisibleChanged;
            grid.GetCellFormattedValue += OnGetCellFormattedValue;
            grid.MouseUp += OnGridMouseUp;
            // Runs last, once the columns and the row exist, since SetColumnsLayout looks columns
            // up in the grid.
            ApplyDefaultLayout();
        }

        protected override void WndProc(ref Message m)
        {
            switch ((uint)m.Msg)
            {
                case WM_REFRESH_PARENT:
                    UnderlyingEditorControl.RefreshControlLayout(this, 264, 'Ĳ');
                    UnderlyingEditorControl.RefreshControlLayout(this, 120, 'C');
                    // The parent can be null before the control is placed on a form, so only the
                    // layout refresh runs in that case.
                    if (Parent == null)
                        return;
                    Parent.Invalidate();
                    Parent.Update();
                    return;

                case WM_UPDATE_HEIGHT:
                    UpdateHeight();
                    return;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        private void InitializeColumns()
        {
            StrategyPanelHost.CreateGridColumns(grid.PrimaryGrid, null, 'ĭ', 319);
            GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
        }

        private void ApplyDefaultLayout()
        {
            bool useMonteCarlo = false;

            // Each link in the chain is checked, so a missing strategy, underlying or symbol falls
            // back to the layout without Monte Carlo.
            if (strategy != null && strategy.UserDefinedMainUnderlying != null &&
                strategy.UserDefinedMainUnderlying.Symbol != null)
            {
                useMonteCarlo = strategy.UserDefinedMainUnderlying.Symbol
                    .UseMontecarloMaxProfitLossAsDefault;
            }

            SetColumnsLayout(StrategyContext.GetDefaultLayout(useMonteCarlo));
        }

        private void ChooseColumns()
        {
            // Keyed by DisplayIndex, so the values come out in on-screen order rather than
            // collection order.
            var columnDefs = new SortedDictionary<int, StrategyContext.Properties>();

            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                    continue;

                var columnTag = column.Tag as GenericColumnTag;
                if (columnTag == null || columnTag.columnID == null)
                    continue;

                columnDefs.Add(column.DisplayIndex, (StrategyContext.Properties)columnTag.columnID);
            }

            using (var dialog = new frmChoosePropertiesCategory<StrategyContext.Properties>(
                       columnDefs.Values.ToList(),
                       StrategyContext.Categories,
                       StrategyContext.PropertiesHeaders,
                       StrategyContext.PropertiesTooltips))
            {
                dialog.HasDefault = true;
                DialogResult result = dialog.ShowDialog();

                // Retry acts as the dialog's default button, because HasDefault is set; it
                // restores the default layout instead of rebuilding the row.
                if (result == DialogResult.Retry)
                {
                    ApplyDefaultLayout();
                    return;
                }

                if (result == DialogResult.OK)
                {
                    CreateDataRow();
                    FullRedraw();
                }
            }
        }

        /// <summary>
        /// Returns the visible property columns left to right; untagged columns are left out. Two
        /// visible tagged columns sharing a DisplayIndex would make SortedDictionary.Add throw.
        /// </summary>
        public List<StrategyContext.Properties> GetColumnsLayout()
        {
            var columnDefs = new SortedDictionary<int, StrategyContext.Properties>();

            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                    continue;

                var columnTag = column.Tag as GenericColumnTag;
                if (columnTag == null || columnTag.columnID == null)
                    continue;

                columnDefs.Add(column.DisplayIndex, (StrategyContext.Properties)columnTag.columnID);
            }

            return columnDefs.Values.ToList();
        }

        /// <summary>
        /// Hides every tagged column, then shows the listed ones in list order. For example, with
        /// two untagged columns and a layout of [A, B], A gets DisplayIndex 2, B gets 3, and all
        /// hidden columns follow from 4. A null layout leaves the grid untouched.
        /// </summary>
        public void SetColumnsLayout(List<StrategyContext.Properties> layout)
        {
            if (layout == null)
                return;

            var columnIndex = 0;

            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                var columnTag = column.Tag as GenericColumnTag;

                if (columnTag != null && columnTag.columnID != null)
                    column.Visible = false;
                else
                    columnIndex++;
            }

            foreach (var property in layout)
            {
                var column = IxroLio.UI.Resources.ctlPortfolioHistoryDataChart
                    .GetGridColumn<GridPanel, beeSuperGrid, object>(grid, property, grid.PrimaryGrid, '˱', 647)
                    as GridColumn;

                // A property with no matching column is skipped without using up a display index.
                if (column == null)
                    continue;

                column.Visible = true;
                column.DisplayIndex = columnIndex++;
            }

            // Hidden columns are pushed after all shown ones, so the display indexes stay unique.
            foreach (GridColumn column in grid.PrimaryGrid.Columns)
            {
                if (!column.Visible)
                    column.DisplayIndex = columnIndex++;
            }

            UIExtensions.PostMessage(HWND, WM_AUTO_SIZE, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Bridge for layouts stored as integers, as in the snapshot and the layout files; each
        /// value is cast straight to the enum, in the same order.
        /// </summary>
        public void SetColumnsLayout(List<int> layout)
        {
            if (layout == null)
                return;

            var actualLayout = new List<StrategyContext.Properties>();

            foreach (var value in layout)
            {
                actualLayout.Add((StrategyContext.Properties)value);
            }

            SetColumnsLayout(actualLayout);
        }

        protected override void INT_AutoSize()
        {
            GridStyle.AutoSizeColumns(grid.PrimaryGrid, Font);
            grid.HScrollBar.Visible = true;
            // Posted rather than called, so the height is read after the scroll bar state from the
            // line above has taken effect.
            UIExtensions.PostMessage(HWND, WM_UPDATE_HEIGHT, IntPtr.Zero, IntPtr.Zero);
        }

        protected override void INT_Redraw()
        {
        }

        protected override void INT_FullRedraw()
        {
            try
            {
                // BeginDataUpdate sits inside the try, so every early return below still reaches
                // the EndDataUpdate in finally.
                grid.PrimaryGrid.BeginDataUpdate();

                if (snapshot == null)
                    return;

                if (snapshot.StrategyProperties == null || snapshot.StrategyProperties.Count < 1)
                    return;

                if (snapshot.StrategyColumns != null && snapshot.StrategyColumns.Count > 0)
                    SetColumnsLayout(snapshot.StrategyColumns);

                // Relies on the single row made by CreateDataRow; if the rows are empty, the
                // indexer throws and the exception is logged below.
                var detailsRow = grid.PrimaryGrid.Rows[0] as GridRow;
                if (detailsRow == null)
                    return;

                foreach (GridColumn column in grid.PrimaryGrid.Columns)
                {
                    GridCell cell = TShortPutExercisePosition.FindCellForColumn(detailsRow.Cells, column, 'Ȑ', 515);
                    if (cell == null)
                        continue;

                    var columnTag = column.Tag as GenericColumnTag;
                    if (columnTag == null || columnTag.columnID == null)
                        continue;

                    var propertyID = (StrategyContext.Properties)columnTag.columnID;

                    SnapshotPropertyElement property;
                    if (!snapshot.StrategyProperties.TryGetValue(propertyID, out property))
                        property = null;

                    if (property == null)
                        continue;

                    // A property whose element value is null keeps whatever the cell held before.
                    if (UnderlyingEditor.GetElementValue(property, 'ȶ', 615) == null)
                        continue;

                    // Color and currency cells need the typed value to render; other cells take
                    // the ready-made string.
                    if (cell is ColorGridCell || cell is CurrencyGridCell)
                        cell.Value = UnderlyingEditor.GetElementValue(property, 'χ', 918);
                    else
                        cell.Value = property.ElementString;

                    // The Tag is what OnGetCellFormattedValue later reads to override the
                    // displayed text.
                    cell.Tag = property;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                grid.PrimaryGrid.EndDataUpdate();
                grid.HScrollBar.Visible = true;
                UIExtensions.PostMessage(HWND, WM_AUTO_SIZE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Replaces any existing rows with one fresh row, because the grid shows exactly one
        /// snapshot.
        /// </summary>
        private void CreateDataRow()
        {
            IxroLio.UI.Resources.CtlFuturesTermStructure.ClearGridContainer(grid.PrimaryGrid, 'ƴ', 470);
            grid.PrimaryGrid.Rows.Clear();

            var row = new GridRow();
            GenericColumnTag.CreateRowCells(row, grid.PrimaryGrid);
            grid.PrimaryGrid.Rows.Add(row);
        }

        public int GetIdealHeight()
        {
            // Header plus one data row plus two pixels of border. For example, 24 + 20 + 2 = 46;
            // with a 17-pixel scroll bar this gives 63, and without one, 46 is raised to the 50
            // floor.
            int height = grid.PrimaryGrid.ColumnHeader.RowHeight + grid.PrimaryGrid.DefaultRowHeight + 2;

            if (grid.HScrollBar.Visible)
                height += SystemInformation.HorizontalScrollBarHeight;

            height = Math.Max(height, 50);
            return height;
        }

        private void UpdateHeight()
        {
            Height = GetIdealHeight();

            if (!CtlFuturesTermStructure.EvaluateControlState(grid.HScrollBar, 431, 388))
                return;

            // Moving the scroll bar to 1 and back to 0, with repaints in between, forces the grid
            // and the bar to redraw at the leftmost position.
            grid.HScrollBar.Value = 1;
            frmEditOption.InvalidateControl(grid.HScrollBar, 543, 623);
            grid.HScrollBar.SuspendLayout();
            grid.Invalidate();
            grid.Update();
            grid.HScrollBar.Value = 0;
            grid.HScrollBar.Invalidate();
            grid.HScrollBar.Update();
            grid.Invalidate();
            grid.Update();
        }

        private void OnChooseColumnsClick(object sender, EventArgs e)
        {
            ChooseColumns();
        }

        private void OnLoadLayoutClick(object sender, EventArgs e)
        {
            // A chosen file path is resolved inside the layout folder; a blank result means the
            // user cancelled.
            string path = SecurityDetailsControl.ResolveFilePath(
                UnderlyingEditor.LookupText(null, 351886414, 5, null),
                Global.layoutFolder,
                CtlPortfolioHistoryDataChart.DecodeString(4, 0, 1119915175, 1),
                'ǟ', 462);

            if (OptionStrategyEditor.IsBlank(path, 116, 'b'))
                return;

            var loaded = LoadSave.LoadFromFile<List<int>>(path);
            if (loaded == null)
                return;

            var propsList = new List<StrategyContext.Properties>();

            // Each stored integer becomes a property, and the file's order becomes the column
            // order.
            foreach (var value in loaded)
            {
                StrategyContext.Properties property;
                try
                {
                    property = (StrategyContext.Properties)value;
                }
                catch
                {
                    continue;
                }

                propsList.Add(property);
            }

            SetColumnsLayout(propsList);
        }

        private void OnSaveLayoutClick(object sender, EventArgs e)
        {
            string savePath = IxroLio.UI.Resources.ctlPortfolioHistoryDataChart.ReplaceOrSaveDialog(
                UnderlyingEditor.LookupText(null, 351886415, 4, null),
                Global.layoutFolder,
                CtlPortfolioHistoryDataChart.DecodeString(29, 21, 1119915172, 2),
                '˜', 740);

            if (OptionStrategyEditor.IsBlank(savePath, 353, 'ŷ'))
                return;

            // Only the visible property columns are saved, as their integer enum values in display
            // order.
            List<StrategyContext.Properties> currentLayout = GetColumnsLayout();
            if (currentLayout == null)
                return;

            var inputList = new List<int>();

            foreach (var property in currentLayout)
            {
                inputList.Add((int)property);
            }

            // SaveToFile returning true means success; the code after it handles only failure.
            if (LoadSave.SaveToFile<List<int>>(inputList, savePath))
                return;

            var ex = UnderlyingDetailsPanel.GetLastException(331, 'Ŵ');

            // Without a recorded exception, only the generic localized error text is shown;
            // otherwise the exception's extended message is appended.
            if (ex == null)
            {
                beeDialogs.ShowTaskError(
                    IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText14(),
                    IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText13(),
                    true, null);
                return;
            }

            beeDialogs.ShowTaskError(
                IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText14(),
                IxroLio.UI.Resources.ctlStrategyMixedLegs.LocalizedText13() +
                IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246444, 14L, 9, 1) +
                ex.ExtendedMessage(-1),
                true, null);
        }

        /// <summary>
        /// The height is corrected right away, and the parent repaint is posted so that it runs
        /// after this layout change completes.
        /// </summary>
        private void OnHScrollBarVisibleChanged(object sender, EventArgs e)
        {
            int idealHeight = GetIdealHeight();

            if (Height != idealHeight)
                Height = idealHeight;

            UIExtensions.PostMessage(HWND, WM_REFRESH_PARENT, IntPtr.Zero, IntPtr.Zero);
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Cells with no column, row or value keep the grid's default formatting.
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null ||
                e.GridCell.GridRow == null || e.GridCell.Value == null)
                return;

            var property = e.GridCell.Tag as SnapshotPropertyElement;
            if (property == null)
                return;

            e.FormattedValue = property.ElementString;
        }

        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            if (e == null)
                return;

            // Only right-clicks open the column and layout menu, shown at the cursor's screen
            // position.
            if (e.Button != MouseButtons.Right)
                return;

            contextMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid and a context menu with two entries: one opens ChooseColumns, the other
        /// has load and save layout sub-items.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlStrategyPropertiesHorizontalSnapshot));
            grid = new beeSuperGrid();
            contextMenu = new ContextMenuStrip(components);
            filterMenuItem = new ToolStripMenuItem();
            layoutMenuItem = new ToolStripMenuItem();
            loadLayoutMenuItem = new ToolStripMenuItem();
            saveLayoutItem.menuItem = new ToolStripMenuItem();
            contextMenu.SuspendLayout();
            UnderlyingEditorControl.RefreshControlLayout(this, 855, 'ͮ');

            grid.BackColor = DividendsEditor.ChooseColor('Ȍ', 576);
            resources.ApplyResources(grid, CtlDailyRealizedGeneric.DecodeString(8, null, null, 823595661));
            grid.ExpandButtonType = ExpandButtonType.None;
            grid.ForeColor = Color.Black;
            grid.LicenseKey = UnderlyingEditor.LookupText(null, 351886378, 3, null);
            grid.Name = CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595651);

            contextMenu.Items.AddRange(new ToolStripItem[] { filterMenuItem, layoutMenuItem });
            contextMenu.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246540, 1L, 7, 3);
            resources.ApplyResources(contextMenu, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246543, 1L, 4, 0));

            filterMenuItem.Name = frmUnderlyingInfo.DecryptString(1690285851, typeof(PanelTag), null, 0);
            resources.ApplyResources(filterMenuItem, frmUnderlyingInfo.DecryptString(1690285894, typeof(IxroLio.UI.Resources.ctlStrategyMixedLegs), null, 5));
            filterMenuItem.Click += OnChooseColumnsClick;

            layoutMenuItem.DropDownItems.AddRange(new ToolStripItem[] { loadLayoutMenuItem, saveLayoutItem.menuItem });
            layoutMenuItem.Name = frmUnderlyingInfo.DecryptString(1690286057, typeof(frmEditDividends.DateKeySelectors), null, 8);
            resources.ApplyResources(layoutMenuItem, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031246480, 2L, 6, 1));

            loadLayoutMenuItem.Name = frmUnderlyingInfo.DecryptString(1690286078, typeof(CtlFuturesTermStructure.TermStructureState), null, 3);
            resources.ApplyResources(loadLayoutMenuItem, CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595660));
            loadLayoutMenuItem.Click += OnLoadLayoutClick;

            saveLayoutItem.menuItem.Name = CtlDailyRealizedGeneric.DecodeString(7, null, null, 823595658);
            resources.ApplyResources(saveLayoutItem.menuItem, CtlPortfolioHistoryDataChart.DecodeString(3, 11, 1119915244, 6));
            saveLayoutItem.menuItem.Click += OnSaveLayoutClick;

            resources.ApplyResources(this, CtlPortfolioHistoryDataChart.DecodeString(3, 14, 1119915157, 7));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grid);
            Name = frmUnderlyingInfo.DecryptString(1690286030, typeof(CtlStrategyPropertiesHorizontalSnapshot), null, 3);
            contextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
