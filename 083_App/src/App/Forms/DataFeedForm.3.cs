/*
 * Handles the grid's double-click and cell-style events and builds the form's controls: a
 * read-only, single-select grid with a hidden key column and a name column, plus a toolbar of four
 * buttons wired to the form's handlers. Double-clicking a row selects it and then runs the same
 * handler as the toolbar's second button. Rows whose tag equals the current user's manager ID are
 * drawn bold.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
    internal sealed partial class DataFeedForm : MetroForm
    {
        private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            if ((object)e == null)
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
            // The row is selected before the call, since only the sender and empty args are passed
            // on.
            e.GridCell.GridRow.IsSelected = true;
            OpenSelectedRecord(sender, EventArgs.Empty);
        }

        private void OnGridGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if ((object)e == null)
            {
                return;
            }
            if (e.Style == null)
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
            if (e.GridCell.GridRow.Tag == null)
            {
                return;
            }
            int num = -1;
            try
            {
                // A tag that is not a boxed int throws on unboxing; the catch maps that to -1.
                num = (int)e.GridCell.GridRow.Tag;
            }
            catch
            {
                num = -1;
            }
            if (num == calneVo.UserInfo.SymbolManagerID)
            {
                // Existing style flags are kept and Bold is added, so Italic becomes Italic plus
                // Bold.
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataFeedForm));
            grid = new beeUI.beeSuperGrid();
            keyColumn = new GridColumn();
            nameColumn = new GridColumn();
            columnLayout.toolbar = new MetroToolbar();
            SaveButton = new ButtonItem();
            refreshButton = new ButtonItem();
            CancelButton = new ButtonItem();
            fourthButtonItem = new ButtonItem();
            this.SuspendLayout();
            resources.ApplyResources(grid, OptionsPanel.LookupText(0L, 224313667, null, 8));
            grid.ExpandButtonType = ExpandButtonType.NotSet;
            grid.LicenseKey = DataFeedForm2.DecodeText(18, 1071697184, 6);
            grid.Name = OptionsPanel.LookupText(6L, 224313672, null, 3);
            grid.PrimaryGrid.AllowEdit = false;
            grid.PrimaryGrid.AllowRowHeaderResize = true;
            grid.PrimaryGrid.AllowRowResize = true;
            grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            grid.PrimaryGrid.Columns.Add(keyColumn);
            grid.PrimaryGrid.Columns.Add(nameColumn);
            grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            grid.PrimaryGrid.GroupByRow.WatermarkText = OptionsPanel.LookupText(11L, 224313659, null, 3);
            grid.PrimaryGrid.MultiSelect = false;
            grid.PrimaryGrid.ReadOnly = true;
            grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            grid.PrimaryGrid.RowHeaderWidth = 40;
            grid.PrimaryGrid.ShowTreeLines = false;
            grid.PrimaryGrid.ShowRowDirtyMarker = false;
            grid.PrimaryGrid.ShowRowGridIndex = true;
            grid.PrimaryGrid.ShowTreeButtons = false;
            keyColumn.AllowEdit = false;
            keyColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(keyColumn, LookupText(6L, 2, 851694389));
            keyColumn.Name = SymbolComboHelper.DecryptString(1814563842, 4, 1L, 'h');
            keyColumn.ReadOnly = true;
            keyColumn.Visible = false;
            nameColumn.AllowEdit = false;
            nameColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
            resources.ApplyResources(nameColumn, StringLookup.GetText(961374074, null, 4, 4L));
            nameColumn.Name = DataFeedForm2.DecodeText(11, 1071694950, 7);
            nameColumn.ReadOnly = true;
            columnLayout.toolbar.BackgroundStyle.CornerType = eCornerType.Square;
            columnLayout.toolbar.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(columnLayout.toolbar, DataFeedForm2.DecodeText(24, 1071695887, 8));
            columnLayout.toolbar.DragDropSupport = true;
            columnLayout.toolbar.AutoCollapse = false;
            columnLayout.toolbar.Expanded = true;
            columnLayout.toolbar.Items.AddRange(new BaseItem[] { SaveButton, refreshButton, CancelButton, fourthButtonItem });
            columnLayout.toolbar.ItemSpacing = 4;
            columnLayout.toolbar.LicenseKey = DataFeedForm2.DecodeText(17, 1071697186, 4);
            columnLayout.toolbar.Name = DataFeedForm2.DecodeText(12, 1071695872, 7);
            SaveButton.Name = StringLookup.GetText(961377574, null, 2, 5L);
            resources.ApplyResources(SaveButton, StringLookup.GetText(961374068, null, 6, 10L));
            SaveButton.Click += new EventHandler(OnRefreshClicked);
            refreshButton.Name = OptionsPanel.LookupText(11L, 224317678, null, 1);
            resources.ApplyResources(refreshButton, LookupText(6L, 6, 851694389));
            refreshButton.Click += new EventHandler(OpenSelectedRecord);
            CancelButton.Name = DataFeedForm2.DecodeText(21, 1071701211, 3);
            resources.ApplyResources(CancelButton, DataFeedForm2.DecodeText(16, 1071697157, 4));
            CancelButton.Click += new EventHandler(SaveGridRows);
            fourthButtonItem.Name = SymbolComboHelper.DecryptString(1814565994, 4, 14L, '£');
            resources.ApplyResources(fourthButtonItem, OptionsPanel.LookupText(13L, 224314368, null, 3));
            fourthButtonItem.Click += new EventHandler(InsertGridRow);
            base.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, StringLookup.GetText(961374064, null, 6, 14L));
            base.Controls.Add(grid);
            base.Controls.Add(columnLayout.toolbar);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.Name = ColumnReader.GetText('\u009A', 6, 1455504439, 5);
            base.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
