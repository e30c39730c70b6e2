/*
 * Shows the bars of a bar series in an editable grid, one row per bar with time, open, high, low,
 * close, volume and tick count, and writes accepted edits back into the bar objects. The
 * constructor builds the grid, fetches the bars, creates the columns, attaches the handlers and
 * finally sets the virtual row count. Rows are filled on demand by OnLoadVirtualRow, which stores
 * each bar in its row's Tag. OnEndEdit later reads that Tag to know which bar to change. Display
 * text comes from OnGetCellFormattedValue using the date format and the number format held in
 * state.Text.
 */
using System;
using System.Collections.Generic;
using beeUI;
using DataFeed;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;

namespace App.PriceStyles
{
    internal sealed partial class BarDataGridForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Stored as GenericColumnTag.columnID and cast back in the switch statements.
        /// CreateGridColumns adds the columns in this same order, so the members line up with the
        /// cell indices 0 to 6 used in OnLoadVirtualRow.
        /// </summary>
        internal enum ColumnKind
        {
            TimeStamp,
            Open,
            High,
            Low,
            Close,
            Volume,
            Ticks
        }

        /// <summary>
        /// Used only to format TimeStamp cells. If it is still empty when LoadRows runs and there
        /// are bars, LoadRows replaces it with a default format.
        /// </summary>
        string dateTimeFormat; // date/time format 
        beeSuperGrid grid;

        /// <summary>
        /// Set once from barSerie.GetItems(). Edits change the bar objects in this list, and
        /// GetBars hands out this same list reference.
        /// </summary>
        readonly List<BarInterface> bars;

        /// <summary>
        /// Shared holder: Text is the number format for the price columns, IsEnabled backs
        /// IsEditing, and Container is disposed in Dispose.
        /// </summary>
        AlertEditorForm.SettingsState state = new AlertEditorForm.SettingsState();

        /// <summary>
        /// An empty numberFormat, the default, leaves the price cells with the grid's own text.
        /// </summary>
        public BarDataGridForm(BarSerieInterface barSerie, string dateFormat, string numberFormat = "")
        {
            state.Text = string.Empty;
            dateTimeFormat = string.Empty;

            InitializeComponent();

            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 3, 736735222, 15L), RenkoSettingsControl.ႣႨ(2, 6L, 1868265512));

            // The icon is replaced only when the file exists; otherwise the form keeps its default
            // icon.
            if (File.Exists(icon))
                this.Icon = new Icon(icon);

            bars = barSerie.GetItems();
            dateTimeFormat = dateFormat;
            state.Text = numberFormat;

            CreateGridColumns();
            grid.Font = this.Font;

            // InitializeComponent leaves the grid read-only with editing off, so both are reversed
            // here and each column's own ReadOnly decides. In virtual mode rows are not built up
            // front; LoadVirtualRow supplies their values.
            grid.PrimaryGrid.AllowEdit = true;
            grid.PrimaryGrid.ReadOnly = false;
            grid.PrimaryGrid.VirtualMode = true;

            grid.LoadVirtualRow += OnLoadVirtualRow;
            grid.Scroll += OnGridScroll;
            grid.GetCellFormattedValue += OnGetCellFormattedValue;
            grid.BeginEdit += ႨႣ;
            grid.EndEdit += new EventHandler<GridEditEventArgs>(OnEndEdit);

            // Runs after the handlers are attached, so rows requested once the row count is set
            // are filled by OnLoadVirtualRow.
            LoadRows();
        }

        /// <summary>
        /// Only OnEndEdit sets this, and only to true, after it stores an accepted value. Callers
        /// can read it to learn whether any bar was changed.
        /// </summary>
        public bool IsEditing { get { return state.IsEnabled; } private set { state.IsEnabled = value; } }
        public List<BarInterface> GetBars() { return bars; }

        private void CreateGridColumns()
        {
            // Column order here fixes the cell indices. TimeStamp is frozen and read-only. Prices
            // use a double editor, while volume and ticks use integer editors.
            GenericColumnTag.CreateColumns(grid.PrimaryGrid, new List<GenericColumnTag>()
            {
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = true, columnID = ColumnKind.TimeStamp,  Frozen = true, HeaderText = miraFen.Resources.frmEditData.ႷႰ(), CellType = typeof(GridDateTimeInputEditControl), ReadOnly = true },
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Open, HeaderText = miraFen.Resources.frmEditData.ႨႣ(), ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.High, HeaderText = miraFen.Resources.frmEditData.ႷႣ(), ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Low, HeaderText = miraFen.Resources.frmEditData.ႨႰ(), ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Close, HeaderText = miraFen.Resources.frmEditData.ႷႤ(), ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)},
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Volume, HeaderText = miraFen.Resources.frmEditData.ႨႼ(), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl)},
                new GenericColumnTag() {Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = true, columnID = ColumnKind.Ticks, HeaderText = miraFen.Resources.frmEditData.ႨႥ(), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl)},
            }, Font);
        }

        private void LoadRows()
        {
            // A null or empty list leaves the grid with no rows, and the date format default is
            // not applied.
            int count = null != GetBars() ? GetBars().Count : 0;
            if (count < 1)
                return;
            if (string.IsNullOrEmpty(dateTimeFormat))
                dateTimeFormat = miraFen.Forms.FormOpenPositionSettings.ႠႥ(6L, 1112379727, 8);
            miraFen.Resources.ctlChart.ႳႳ(grid.PrimaryGrid, 0, 186, 154);
            grid.PrimaryGrid.VirtualRowCount = count;
            grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
        }

        private void OnLoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            int cnt = null != GetBars() ? GetBars().Count : 0;
            // Rejects a missing row and any index outside the list, so a row is never read past
            // the end.
            if (null == e || e.RowIndex < 0 || e.RowIndex >= cnt || null == e.GridRow)
                return;
            BarInterface b = GetBars()[e.RowIndex];
            if (null == b)
                return;
            e.GridRow.Cells[0].Value = b.TimeStamp;
            e.GridRow.Cells[1].Value = b.Open;
            e.GridRow.Cells[2].Value = b.High;
            e.GridRow.Cells[3].Value = b.Low;
            e.GridRow.Cells[4].Value = b.Close;
            // Volume is rounded to a whole number for display with Math.Round's default to-even
            // rule, e.g. 1234.5 shows as 1234 and 1235.5 as 1236. The tick count is cast to int.
            e.GridRow.Cells[5].Value = (int)Math.Round(b.Volume);
            e.GridRow.Cells[6].Value = (int)b.TickCount;
            // OnEndEdit finds the bar through this Tag, not through the row index.
            e.GridRow.Tag = b;
        }

        private void OnGridScroll(object sender, GridScrollEventArgs e)
        {
            // Fill sizing is switched off while scrolling and restored by a delayed action with an
            // argument of 100. Each scroll event queues one more restore.
            grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
            DelayedActions.AddAction(100, () => this.RestoreAutoSize());
        }

        private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (null != e && null != e.GridCell && null != e.GridCell.Value && null != e.GridCell.GridColumn)
            {
                GenericColumnTag c = e.GridCell.GridColumn.Tag as GenericColumnTag;
                if (null != c)
                {
                    switch ((ColumnKind)c.columnID)
                    {
                        case ColumnKind.TimeStamp:
                            {
                                // A value that is not a DateTime fails the cast and falls back to
                                // MinValue. MinValue keeps the grid's default text, which also
                                // applies to a real MinValue timestamp.
                                DateTime time = DateTime.MinValue;
                                try
                                {
                                    time = (DateTime)e.GridCell.Value;
                                }
                                catch
                                {
                                    time = DateTime.MinValue;
                                }
                                if (time != DateTime.MinValue)
                                    e.FormattedValue = time.ToString(dateTimeFormat);
                            }
                            break;
                        case ColumnKind.Open:
                        case ColumnKind.High:
                        case ColumnKind.Low:
                        case ColumnKind.Close:
                            // Price cells are reformatted only when a number format was given.
                            // Invariant culture keeps '.' as the decimal point, e.g. format "0.00"
                            // turns 1.2345 into "1.23". A failed conversion leaves the default
                            // text. Volume and Ticks reach the default branch unchanged.
                            if (!string.IsNullOrEmpty(state.Text))
                            {
                                try
                                {
                                    double value = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
                                    e.FormattedValue = value.ToString(state.Text, CultureInfo.InvariantCulture);
                                }
                                catch { }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void OnEndEdit(object sender, GridEditEventArgs e)
        {
            // An edit is dropped when the cell, row, column or editor value is missing.
            if (null == e || null == e.GridCell || null == e.GridCell.GridRow || null == e.GridCell.GridColumn)
                return;
            if (null == e.EditControl || null == e.EditControl.EditorValue || null == GetBars())
                return;

            GenericColumnTag c = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (null == c) return;

            ColumnKind column = (ColumnKind)c.columnID;
            BarInterface b = e.GridCell.GridRow.Tag as BarInterface;
            // Without a bar in the row's Tag there is nothing to update.
            if (null == b) return;

            double d;
            switch (column)
            {
                case ColumnKind.Open:
                    d = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    // A NaN from the conversion rejects the edit: the bar keeps its old value and
                    // IsEditing is not set.
                    if (double.IsNaN(d))
                        return;
                    b.Open = d;
                    IsEditing = true;
                    break;
                case ColumnKind.High:
                    d = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    if (double.IsNaN(d))
                        return;
                    b.High = d;
                    IsEditing = true;
                    break;
                case ColumnKind.Low:
                    d = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    if (double.IsNaN(d))
                        return;
                    b.Low = d;
                    IsEditing = true;
                    break;
                case ColumnKind.Close:
                    d = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    if (double.IsNaN(d))
                        return;
                    b.Close = d;
                    IsEditing = true;
                    break;
                case ColumnKind.Volume:
                    {
                        // int.MinValue serves as the failure marker. Unboxing throws unless the
                        // editor value is a boxed int, e.g. a boxed long, and that failure lands
                        // below zero. It is then rejected together with any negative entry.
                        int volume = int.MinValue;
                        try
                        {
                            volume = (int)e.EditControl.EditorValue;
                        }
                        catch
                        {
                            volume = int.MinValue;
                        }
                        if (volume < 0)
                            return;
                        b.Volume = volume;
                        IsEditing = true;
                    }
                    break;
                case ColumnKind.Ticks:
                    {
                        int ticks = int.MinValue;
                        try
                        {
                            ticks = (int)e.EditControl.EditorValue;
                        }
                        catch
                        {
                            ticks = int.MinValue;
                        }
                        // Same rule as volume: a failed cast or a negative count leaves the bar
                        // unchanged.
                        if (ticks < 0)
                            return;
                        b.TickCount = ticks;
                        IsEditing = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Disposes the container held in state before the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        { if (disposing && (state.Container != null)) { state.Container.Dispose(); } base.Dispose(disposing); }

        /// <summary>
        /// Builds the grid read-only with editing off; the constructor turns editing on after the
        /// columns exist.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarDataGridForm));
            this.grid = new beeUI.beeSuperGrid();
            this.SuspendLayout();
            PriceStyleSettingsForm3.SetControlColor(this.grid, ImbalanceSettingsPanel.ResolveSystemColor(854, 873), 453, 481);
            resources.ApplyResources(this.grid, miraFen.Properties.Resources.Ⴄ(null, 0, 1934101972));
            this.grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            PriceStyleSettingsForm3.SetControlColor(this.grid, PriceStyleSettingsForm3.GetNamedColor('ʕ', 749), 125, 88);
            miraFen.Resources.chartBacktest.Ⴄ<string, SuperGridControl>(this.grid, VolumeOverlayOptionsPanel.ResolveLookupString(1099424421, 15, 0, null), 128, 166);
            this.grid.Name = miraFen.Properties.Resources.Ⴄ(null, 4, 1934101968);
            this.grid.PrimaryGrid.AllowEdit = false;
            miraFen.Resources.chartBacktest.Ⴐ<GridPanel>(this.grid.PrimaryGrid, true, 530, 602);
            miraFen.Resources.chartBacktest.Ⴐ<GridPanel>(this.grid.PrimaryGrid, true, 308, 381);
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            miraFen.Resources.chartSignal.Ⴐ<GridColumnHeader>(this.grid.PrimaryGrid.ColumnHeader, 40, '\u0005', 'R');
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = miraFen.Resources.Images.Ⴗ(14L, 1376436844, 4);
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowCheckBox = false;
            this.grid.PrimaryGrid.ShowDropShadow = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowTreeButton = false;
            resources.ApplyResources(this, ResourceLookup.Ⴓ(6, null, null, 2009569451));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.DoubleBuffered = true;
            this.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(2L, 1112380025, 6);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Invoke runs ApplyFillAutoSize on the thread that owns the form and waits for it to
        /// finish, so the grid is changed only from that thread.
        /// </summary>
        private void RestoreAutoSize() { this.Invoke(new MethodInvoker(ApplyFillAutoSize)); }
        private void ApplyFillAutoSize() { grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill; }
    }
}
