/*
 * Shows the stored bars of one symbol in an editable grid and writes every change straight back to
 * the "HistoricalData" SQLite store. The constructor sets up a virtual-mode grid, then fills the
 * combo box with the names LoadSymbolNames returns for the symbol, and picking one loads that
 * table's bars into viewBars. The grid fetches its rows through LoadVirtualRow, which tags each
 * row with its Bar. Formatting, editing and deleting all read that tag or viewBars. tableName is
 * set when a selection is made, and edits, deletes and Download do nothing while it is empty.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using OrderEntry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace IB
{
    public partial class frmEditHistoricalData : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// May be null: the selection handler then returns early, so no bars are ever loaded.
        /// </summary>
        private readonly SymbolSelection symbol;
        /// <summary>
        /// Entry i backs virtual row i of the grid. Null when no table is loaded.
        /// </summary>
        private List<Bar> viewBars;
        /// <summary>
        /// Built as "&lt;symbol key&gt;_&lt;selected item&gt;". Empty until the first successful
        /// selection.
        /// </summary>
        private string tableName;

        public frmEditHistoricalData(SymbolSelection symbol)
        {
            this.tableName = string.Empty;
            InitializeComponent();

            var icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "app.ico");
            if (File.Exists(icon))
                this.Icon = new System.Drawing.Icon(icon);

            this.createColumns();

            superGrid1.Font = this.Font;
            superGrid1.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            superGrid1.PrimaryGrid.GroupByRow.Visible = false;
            // These run after InitializeComponent and override its designer values (AllowEdit
            // false, ReadOnly true, MultiSelect false).
            superGrid1.PrimaryGrid.AllowEdit = true;
            superGrid1.PrimaryGrid.ReadOnly = false;
            superGrid1.PrimaryGrid.MultiSelect = true;
            superGrid1.PrimaryGrid.ShowRowDirtyMarker = true;
            superGrid1.PrimaryGrid.AllowRowDelete = true;
            // In virtual mode the grid holds no data of its own and raises LoadVirtualRow for each
            // row index below VirtualRowCount that it needs.
            superGrid1.PrimaryGrid.VirtualMode = true;
            superGrid1.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
            superGrid1.LoadVirtualRow += superGrid1_LoadVirtualRow;
            superGrid1.GetCellFormattedValue += superGrid1_GetCellFormattedValue;
            superGrid1.RowDeleting += superGrid1_RowDeleting;
            superGrid1.EndEdit += SuperGrid1_EndEdit;
            // The symbol must be assigned before populateHistoricalData. Setting SelectedIndex
            // there fires CmbHistoricalBars_SelectedIndexChanged, which reads this.symbol.
            this.symbol = symbol;
            lblSymbol.Text = symbol == null ? string.Empty : symbol.Name;
            this.populateHistoricalData();
        }

        /// <summary>
        /// Each tag's columnID is the key that LoadVirtualRow, GetCellFormattedValue and EndEdit
        /// switch on. The editor types decide what EditorValue holds in EndEdit: a date for Time,
        /// doubles for the prices and integers for Volume and TickCount. Time is frozen so it stays
        /// visible during horizontal scrolling.
        /// </summary>
        private void createColumns()
        {
            var columns = new List<beeUI.GenericColumnTag>()
            {
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleLeft, AutoSize=true, columnID=ColumnId.TimePeriod, HeaderText = "Time", Frozen=true, ReadOnly =false, EditorType = typeof(GridDateTimeInputEditControl) },
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize=true, columnID=ColumnId.Open, HeaderText = "Open", ReadOnly =false, EditorType = typeof(beeGridDoubleInputEditControl) },
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize=true, columnID=ColumnId.High, HeaderText = "High", ReadOnly =false, EditorType = typeof(beeGridDoubleInputEditControl) },
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize=true, columnID=ColumnId.Low, HeaderText = "Low", ReadOnly =false, EditorType = typeof(beeGridDoubleInputEditControl) },
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize=true, columnID=ColumnId.Close, HeaderText = "Close", ReadOnly =false, EditorType = typeof(beeGridDoubleInputEditControl) },
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize=true, columnID=ColumnId.Volume, HeaderText = "Volume", ReadOnly =false, EditorType = typeof(GridIntegerInputEditControl) },
                new beeUI.GenericColumnTag() { Alignment = Alignment.MiddleRight, AutoSize=true, columnID=ColumnId.TickCount, HeaderText = "TickCount", ReadOnly =false, EditorType = typeof(GridIntegerInputEditControl) }
            };
            beeUI.GenericColumnTag.CreateColumns(superGrid1.PrimaryGrid, columns, this.Font);
        }

        private void populateHistoricalData()
        {
            HashSet<string> tables = null;
            // The store is disposed as soon as the names are read, before any control is touched.
            using (var store = new SqliteBarStore("HistoricalData"))
            {
                tables = store.LoadSymbolNames(this.symbol);
            }

            cmbHistoricalBars.BeginUpdate();
            cmbHistoricalBars.Items.Clear();
            if (tables != null)
            {
                // Items appear in the set's enumeration order, so the first table selected below
                // is whichever one the set yields first.
                foreach (var table in tables)
                {
                    cmbHistoricalBars.Items.Add(table);
                }
            }

            if (cmbHistoricalBars.Items.Count > 0)
            {
                itemSave.Enabled = true;
                btnDownload.Enabled = true;
                cmbHistoricalBars.Enabled = true;
                // Setting index 0 after the list was cleared counts as a change, which raises the
                // selection handler and loads the first table.
                cmbHistoricalBars.SelectedIndex = 0;
            }
            else
            {
                itemSave.Enabled = false;
                btnDownload.Enabled = false;
                cmbHistoricalBars.Enabled = false;
                // With no tables, the grid is emptied directly because no selection event will
                // run.
                viewBars = null;
                superGrid1.PrimaryGrid.VirtualRowCount = 0;
            }

            cmbHistoricalBars.EndUpdate();
        }

        private void CmbHistoricalBars_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also covers moments with no selection, such as while the item list is being cleared.
            if (cmbHistoricalBars.SelectedItem == null)
                return;

            if (this.symbol == null)
                return;

            // the resolution selected by the user
            var timeMeasure = cmbHistoricalBars.SelectedItem.ToString();
            var symbolKey = SqliteBarStore.FormatSymbol(this.symbol);
            // For example, a symbol key "ABC" and the selected item "M5" give the table name
            // "ABC_M5".
            this.tableName = string.Format("{0}_{1}", symbolKey, timeMeasure);

            // The query starts at DateTime.MinValue and passes 262144 as its third argument. The
            // result replaces viewBars outright, and a null result leaves the grid with zero rows.
            using (var store = new SqliteBarStore("HistoricalData"))
                this.viewBars = store.QueryBars(this.tableName, DateTime.MinValue, 262144);

            // refresh UI
            superGrid1.PrimaryGrid.VirtualRowCount = 0;
            // Going through 0 first makes the grid drop rows it has already loaded, so every row
            // is requested again through LoadVirtualRow even when the new count equals the old
            // one.
            superGrid1.PrimaryGrid.VirtualRowCount = this.viewBars == null ? 0 : this.viewBars.Count;
        }

        /// <summary>
        /// Fills one virtual row from viewBars[e.VirtualRowIndex]. An index outside the list, or a
        /// null bar, leaves the row unfilled.
        /// </summary>
        private void superGrid1_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridRow == null)
                return;

            if (this.viewBars == null)
                return;

            if (e.VirtualRowIndex < 0)
                return;

            if (e.VirtualRowIndex >= this.viewBars.Count)
                return;

            // Get the virtual row
            BarInterface bar = this.viewBars[e.VirtualRowIndex];
            if (bar == null)
                return;

            // The Tag is how the formatting and edit handlers find the bar behind a cell without
            // looking up its index again.
            e.GridRow.Tag = bar;

            foreach (GridColumn column in superGrid1.PrimaryGrid.Columns)
            {
                if (column == null)
                    continue;

                if (!(column.Tag is GenericColumnTag tag))
                    continue;

                // A column whose id matches none of the cases below gets no value.
                ColumnId columnValue = (ColumnId)tag.columnID;
                switch (columnValue)
                {
                    case ColumnId.TimePeriod:
                        e.GridRow[column].Value = bar.Date;
                        break;
                    case ColumnId.Open:
                        e.GridRow[column].Value = bar.Open;
                        break;
                    case ColumnId.High:
                        e.GridRow[column].Value = bar.High;
                        break;
                    case ColumnId.Low:
                        e.GridRow[column].Value = bar.Low;
                        break;
                    case ColumnId.Close:
                        e.GridRow[column].Value = bar.Close;
                        break;
                    case ColumnId.Volume:
                        e.GridRow[column].Value = bar.Volume;
                        break;
                    case ColumnId.TickCount:
                        e.GridRow[column].Value = bar.TickCount;
                        break;
                }
            }
        }

        /// <summary>
        /// Supplies display text separately from the cell's Value. Rows with no Bar tag, which are
        /// rows not yet loaded, keep the grid's default text.
        /// </summary>
        private void superGrid1_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            // Get the referenced bar
            BarInterface bar = e.GridCell.GridRow.Tag as Bar;

            if (bar == null)
                return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
                return;

            ColumnId columnValue = (ColumnId)tag.columnID;
            switch (columnValue)
            {
                case ColumnId.TimePeriod:
                    // The escaped separators stay literal in every culture. "H" is the 24-hour
                    // hour without padding, so 09:05:07 on day 3 of month 11 prints as "9:05:07
                    // 3/11/" followed by the four-digit year.
                    e.FormattedValue = bar.Date.ToString(@"H\:mm\:ss d\/M\/yyyy");
                    break;
                case ColumnId.Open:
                    // Prices use five decimals and the invariant culture, so 1.2 shows as
                    // "1.20000" whatever the user's locale.
                    e.FormattedValue = bar.Open.ToString(@"f5", CultureInfo.InvariantCulture);
                    break;
                case ColumnId.High:
                    e.FormattedValue = bar.High.ToString(@"f5", CultureInfo.InvariantCulture);
                    break;
                case ColumnId.Low:
                    e.FormattedValue = bar.Low.ToString(@"f5", CultureInfo.InvariantCulture);
                    break;
                case ColumnId.Close:
                    e.FormattedValue = bar.Close.ToString(@"f5", CultureInfo.InvariantCulture);
                    break;
                case ColumnId.Volume:
                    e.FormattedValue = bar.Volume.ToString();
                    break;
                case ColumnId.TickCount:
                    e.FormattedValue = bar.TickCount.ToString();
                    break;
            }
        }

        /// <summary>
        /// Each case turns the editor value into the column's type and cancels on bad input. It
        /// then writes the new value through updateSQL, keyed by the bar's current Date, and
        /// changes the in-memory bar only when that write succeeds, so grid and store stay in step.
        /// </summary>
        private void SuperGrid1_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            if (e.EditControl == null)
                return;

            if (e.EditControl.EditorValue == null)
                return;

            // With no table selected, the edit is left as the grid made it and nothing is written.
            if (string.IsNullOrEmpty(this.tableName))
                return;

            // Get the referenced bar
            BarInterface bar = e.GridCell.GridRow.Tag as Bar;

            if (bar == null)
                return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag))
                return;

            bool success = false;
            ColumnId columnValue = (ColumnId)tag.columnID;
            switch (columnValue)
            {
                // A failed cast and an actual DateTime.MinValue both end at MinValue and are
                // rejected. updateSQL would refuse MinValue as a key anyway.
                case ColumnId.TimePeriod:
                    DateTime date;
                    try
                    {
                        date = (DateTime)e.EditControl.EditorValue;
                    }
                    catch
                    {
                        date = DateTime.MinValue;
                    }

                    if (date == DateTime.MinValue)
                    {
                        e.Cancel = true;
                        break;
                    }

                    // The row is found by its old date, bar.Date, and its Date column receives the
                    // new date's Ticks. bar.Date is then replaced, so later edits to this row use
                    // the new key.
                    success = updateSQL("Date", DbType.Int64, date.Ticks, bar.Date);

                    if (success)
                        bar.Date = date;

                    break;

                case ColumnId.Open:
                    double open = e.EditControl.EditorValue.ConvertToDouble();
                    // A value that fails IsValidPrice cancels the edit before the store is
                    // touched.
                    if (!open.IsValidPrice())
                    {
                        e.Cancel = true;
                        break;
                    }

                    success = updateSQL("Open", DbType.Double, open, bar.Date);

                    if (success)
                        bar.Open = open;

                    break;

                case ColumnId.High:
                    double high = e.EditControl.EditorValue.ConvertToDouble();
                    if (!high.IsValidPrice())
                    {
                        e.Cancel = true;
                        break;
                    }

                    success = updateSQL("High", DbType.Double, high, bar.Date);
                    if (success)
                        bar.High = high;

                    break;

                case ColumnId.Low:
                    double low = e.EditControl.EditorValue.ConvertToDouble();
                    if (!low.IsValidPrice())
                    {
                        e.Cancel = true;
                        break;
                    }

                    success = updateSQL("Low", DbType.Double, low, bar.Date);
                    if (success)
                        bar.Low = low;

                    break;

                case ColumnId.Close:
                    double close = e.EditControl.EditorValue.ConvertToDouble();
                    if (!close.IsValidPrice())
                    {
                        e.Cancel = true;
                        break;
                    }

                    success = updateSQL("Close", DbType.Double, close, bar.Date);
                    if (success)
                        bar.Close = close;

                    break;

                case ColumnId.Volume:
                    long volume;
                    try
                    {
                        // Convert.ToInt64 throws on text it cannot parse or on values out of
                        // range. Those cases become long.MinValue, so a typed long.MinValue is
                        // rejected too. A double is rounded to the nearest integer, with halves
                        // going to the even one: 2.5 becomes 2.
                        volume = Convert.ToInt64(e.EditControl.EditorValue);
                    }
                    catch
                    {
                        volume = long.MinValue;
                    }

                    if (volume == long.MinValue)
                    {
                        e.Cancel = true;
                        break;
                    }

                    success = updateSQL("Volume", DbType.Int64, volume, bar.Date);
                    if (success)
                        bar.Volume = volume;

                    break;
                case ColumnId.TickCount:
                    long tickCount;
                    try
                    {
                        tickCount = Convert.ToInt64(e.EditControl.EditorValue);
                    }
                    catch
                    {
                        tickCount = long.MinValue;
                    }

                    if (tickCount == long.MinValue)
                    {
                        e.Cancel = true;
                        break;
                    }

                    success = updateSQL("TickCount", DbType.Int64, tickCount, bar.Date);
                    if (success)
                        bar.TickCount = tickCount;
                    break;
            }

            // Every path without a successful write ends cancelled, including early breaks and
            // unmatched columns.
            e.Cancel = !success;

        }
        /// <summary>
        /// Refuses an empty table or column name and the MinValue and MaxValue keys, returning
        /// false. Otherwise it opens a fresh store for this single write and returns
        /// TryInsertRecord's result.
        /// </summary>
        private bool updateSQL(string column, DbType dbType, object newValue, DateTime index)
        {
            if (string.IsNullOrEmpty(this.tableName))
                return false;

            if (index == DateTime.MinValue)
                return false;

            if (index == DateTime.MaxValue)
                return false;

            if (string.IsNullOrEmpty(column))
                return false;

            using (var store = new SqliteBarStore("HistoricalData"))
                return store.TryInsertRecord(this.tableName, index, column, newValue, dbType);
        }
        /// <summary>
        /// Turns the grid's row delete into a store update plus removal from viewBars. Early
        /// returns before the cancel line leave e.Cancel as the grid set it.
        /// </summary>
        private void superGrid1_RowDeleting(object sender, GridRowDeletingEventArgs e)
        {
            if (e == null)
                return;

            if (superGrid1.PrimaryGrid != e.GridPanel)
                return;

            if (e.SelectedRows == null)
                return;

            if (this.viewBars == null)
                return;

            if (string.IsNullOrEmpty(this.tableName))
                return;

            // Cancel stays true while the store and list are updated and is cleared only at the
            // end, which lets the grid go ahead with the delete.
            e.Cancel = true;

            List<Bar> bars = new List<Bar>();
            List<DateTime> keys = new List<DateTime>();
            // Walks the selected indices from FirstIndex through GetNextIndex and stops at the
            // first index past the end of viewBars.
            int index = e.SelectedRows.FirstIndex;
            while (index >= 0)
            {
                if (index >= this.viewBars.Count)
                    break;

                // Bars are collected first and removed afterwards. Removing them inside this loop
                // would shift the indices still to be visited.
                var bar = this.viewBars[index];
                bars.Add(bar);
                keys.Add(bar.Date);
                if (!e.SelectedRows.GetNextIndex(ref index))
                    break;
            }

            if (bars.Count > 0)
            {
                using (var store = new SqliteBarStore("HistoricalData"))
                {
                    // All selected dates are passed in one call, before any bar leaves viewBars.
                    store.SaveDates(this.tableName, keys);
                    foreach (var iter in bars)
                    {
                        if (iter == null)
                            continue;
                        // List.Remove drops the first entry that matches, so the Bar references
                        // taken above identify the rows.
                        viewBars.Remove(iter);
                    }
                }
            }
            e.Cancel = false;
        }

        /// <summary>
        /// btnDownload is created with Visible false in InitializeComponent. The click removes the
        /// current table with DeleteSymbol and rebuilds the list, which selects the first remaining
        /// table if there is one.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tableName))
                return;

            using (var store = new SqliteBarStore("HistoricalData"))
                store.DeleteSymbol(this.tableName);

            this.populateHistoricalData();
        }

        private void itemSave_Click(object sender, EventArgs e)
        {
            // Each cell edit is written to the store when it ends, so only the active control is
            // validated here.
            this.Validate();
        }

        /// <summary>
        /// components holds contextMenuStrip1, so disposing it also releases the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 6-by-6 table with 8-pixel margin rows and columns. The grid sits at column 1,
        /// row 3 and spans 4 columns and 2 rows, under the symbol label and the combo/button row.
        /// Several grid settings made here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.superGrid1 = new beeUI.beeSuperGrid();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.mainPanelTableLayout = new beeUI.beeTableLayoutPanel();
            this.lblHistoricalBars = new System.Windows.Forms.Label();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.cmbHistoricalBars = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnDownload = new DevComponents.DotNetBar.ButtonX();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mainPanel.SuspendLayout();
            this.mainPanelTableLayout.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // superGrid1
            // 
            this.mainPanelTableLayout.SetColumnSpan(this.superGrid1, 4);
            this.superGrid1.ContextMenuStrip = this.contextMenuStrip1;
            this.superGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGrid1.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.superGrid1.LicenseKey = "YOUR-LICENSE-KEY";
            this.superGrid1.Location = new System.Drawing.Point(11, 67);
            this.superGrid1.Name = "superGrid1";
            this.superGrid1.PrimaryGrid.AllowEdit = false;
            this.superGrid1.PrimaryGrid.AllowRowDelete = true;
            this.superGrid1.PrimaryGrid.AllowRowResize = true;
            this.superGrid1.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.superGrid1.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.superGrid1.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.superGrid1.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.superGrid1.PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by that column";
            this.superGrid1.PrimaryGrid.MultiSelect = false;
            this.superGrid1.PrimaryGrid.ReadOnly = true;
            this.superGrid1.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.superGrid1.PrimaryGrid.RowHeaderWidth = 40;
            this.superGrid1.PrimaryGrid.ShowCheckBox = false;
            this.superGrid1.PrimaryGrid.ShowEditingImage = false;
            this.superGrid1.PrimaryGrid.ShowRowGridIndex = true;
            this.superGrid1.PrimaryGrid.ShowTreeButtons = false;
            this.mainPanelTableLayout.SetRowSpan(this.superGrid1, 2);
            this.superGrid1.Size = new System.Drawing.Size(762, 384);
            this.superGrid1.TabIndex = 0;
            this.superGrid1.Text = "superGrid1";
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.mainPanelTableLayout);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(784, 462);
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            this.mainPanel.TabIndex = 1;
            // 
            // mainPanelTableLayout
            // 
            this.mainPanelTableLayout.ColumnCount = 6;
            this.mainPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.mainPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.mainPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.mainPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.mainPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainPanelTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.mainPanelTableLayout.Controls.Add(this.superGrid1, 1, 3);
            this.mainPanelTableLayout.Controls.Add(this.lblHistoricalBars, 1, 2);
            this.mainPanelTableLayout.Controls.Add(this.lblSymbol, 1, 1);
            this.mainPanelTableLayout.Controls.Add(this.cmbHistoricalBars, 2, 2);
            this.mainPanelTableLayout.Controls.Add(this.btnDownload, 3, 2);
            this.mainPanelTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanelTableLayout.Location = new System.Drawing.Point(0, 0);
            this.mainPanelTableLayout.Name = "mainPanelTableLayout";
            this.mainPanelTableLayout.RowCount = 6;
            this.mainPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.mainPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mainPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mainPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mainPanelTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.mainPanelTableLayout.Size = new System.Drawing.Size(784, 462);
            this.mainPanelTableLayout.TabIndex = 0;
            // 
            // lblHistoricalBars
            // 
            this.lblHistoricalBars.AutoSize = true;
            this.lblHistoricalBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHistoricalBars.Location = new System.Drawing.Point(11, 36);
            this.lblHistoricalBars.Name = "lblHistoricalBars";
            this.lblHistoricalBars.Size = new System.Drawing.Size(94, 28);
            this.lblHistoricalBars.TabIndex = 0;
            this.lblHistoricalBars.Text = "Historical bars: ";
            this.lblHistoricalBars.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.mainPanelTableLayout.SetColumnSpan(this.lblSymbol, 4);
            this.lblSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSymbol.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSymbol.Location = new System.Drawing.Point(11, 8);
            this.lblSymbol.Name = "lblTimeMeasure";
            this.lblSymbol.Size = new System.Drawing.Size(762, 28);
            this.lblSymbol.TabIndex = 1;
            this.lblSymbol.Text = "Time";
            this.lblSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbHistoricalBars
            // 
            this.cmbHistoricalBars.DisplayMember = "Text";
            this.cmbHistoricalBars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbHistoricalBars.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHistoricalBars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHistoricalBars.FormattingEnabled = true;
            this.cmbHistoricalBars.ItemHeight = 17;
            this.cmbHistoricalBars.Location = new System.Drawing.Point(111, 39);
            this.cmbHistoricalBars.Name = "cmbHistoricalBars";
            this.cmbHistoricalBars.Size = new System.Drawing.Size(144, 23);
            this.cmbHistoricalBars.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbHistoricalBars.TabIndex = 2;
            this.cmbHistoricalBars.SelectedIndexChanged += CmbHistoricalBars_SelectedIndexChanged;
            // 
            // btnDownload
            // 
            this.btnDownload.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDownload.Location = new System.Drawing.Point(261, 39);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(194, 22);
            this.btnDownload.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDownload.TabIndex = 3;
            this.btnDownload.Text = "Download";
            this.btnDownload.Tooltip = "Download";
            this.btnDownload.Visible = false;
            this.btnDownload.Click += btnDownload_Click;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemSave});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(216, 26);
            // 
            // itemSave
            // 
            this.itemSave.Name = "searchToolStripMenuItem";
            this.itemSave.Size = new System.Drawing.Size(215, 22);
            this.itemSave.Text = "Save";
            this.itemSave.Click += itemSave_Click;
            // 
            // frmEditHistoricalData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "frmHistoricalData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Historical data";
            this.mainPanel.ResumeLayout(false);
            this.mainPanelTableLayout.ResumeLayout(false);
            this.mainPanelTableLayout.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private beeUI.beeSuperGrid superGrid1;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private beeUI.beeTableLayoutPanel mainPanelTableLayout;
        private System.Windows.Forms.Label lblHistoricalBars;
        private System.Windows.Forms.Label lblSymbol;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbHistoricalBars;
        private DevComponents.DotNetBar.ButtonX btnDownload;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem itemSave;
    }
}
