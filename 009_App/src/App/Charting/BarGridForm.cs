/*
 * Shows a list of price bars in an editable grid and writes the user's edits straight back into
 * those bar objects. The constructor builds the grid, defines seven columns, attaches handlers and
 * then sets the virtual row count. Rows are filled on demand by LoadVirtualRow, which stores each
 * bar in its row's Tag. EndEdit later reads the bar from that Tag to update it and raise the
 * changed flag. Date and price cells are formatted with the date format and price format given to
 * the constructor. The caller reads GetIsSynced and GetBars to learn whether anything changed.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using calneVo;
using miraFen.Resources;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace App.Charting
{
    internal sealed partial class BarGridForm : MetroForm
    {
        /// <summary>
        /// Price format string for Open, High, Low and Close cells. When it is empty, those cells
        /// keep the grid's default display.
        /// </summary>
        readonly string decimalPlace = string.Empty;

        IContainer components;
        /// <summary>
        /// Shared state: the grid control, the bar list, the date format (Label) and the changed
        /// flag (IsActive).
        /// </summary>
        FrmColoredAreas.ChartGridState gridState = new FrmColoredAreas.ChartGridState();

        public BarGridForm(BarSerieInterface bar,
            string format, string priceFormat = "")
        {
            this.gridState.Label = string.Empty;

            // InitializeComponent creates the grid in gridState.Grid, so it must run before any
            // line below that touches the grid.
            InitializeComponent();

            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                ctlChartRibbon.DecodeString(8, 1405175202, typeof(OptimizeParameterForm2)),
                VolumeOverlayPanel.DecodeString(1340935933, '\u0005', 6));
            // The icon is applied only when the file exists; otherwise the form keeps its default
            // icon.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            var items = bar.GetItems();
            // The list is kept by reference, so edits change the caller's bars, and GetBars
            // returns this same list.
            this.gridState.Bars = items;
            // Replaces the empty label set above; it becomes the date format used when Date cells
            // are formatted.
            this.gridState.Label = format;

            this.decimalPlace = priceFormat;

            CreateSuperGrid();
            this.gridState.Grid.Font = this.Font;
            // Overrides the AllowEdit = false and ReadOnly = true set in InitializeComponent. The
            // Date column stays uneditable through its own ReadOnly flag.
            this.gridState.Grid.PrimaryGrid.AllowEdit = true;
            this.gridState.Grid.PrimaryGrid.ReadOnly = false;

            // performance
            this.gridState.Grid.PrimaryGrid.VirtualMode = true;
            // In virtual mode, rows are not built up front; this handler fills each row when the
            // grid asks for it.
            this.gridState.Grid.LoadVirtualRow += MySuperGrid_LoadVirtualRow;
            this.gridState.Grid.Scroll += MySuperGrid_Scroll;
            this.gridState.Grid.GetCellFormattedValue += MySuperGrid_GetCellFormattedValue;
            this.gridState.Grid.BeginEdit += MySuperGrid_BeginEdit;
            this.gridState.Grid.EndEdit += MySuperGrid_EndEdit;

            // Runs last, so the columns and the LoadVirtualRow handler exist before the row count
            // is set.
            CreateSuperGridRows();
        }

        /// <summary>
        /// This class only ever sets the flag to true, after an edit has been written to a bar.
        /// </summary>
        public bool
        GetIsSynced()
        {
            return this.gridState.IsActive;
        }

        void
        SetIsDataSourceChanged(bool value)
        {
            this.gridState.IsActive = value;
        }

        public List<BarInterface>
        GetBars()
        {
            return this.gridState.Bars;
        }

        // create columns
        void
        CreateSuperGrid()
        {
            // The order of these tags must match the cell indexes 0 to 6 used in LoadVirtualRow
            // and the ColumnKey values. Price columns use a double editor, while Volume and
            // TickCount use an integer editor.
            var columns = new List<GenericColumnTag>()
            {
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnKey.Date,
                    Frozen = true,
                    HeaderText = frmEditData.GetLabelText(),
                    CellType = typeof(GridDateTimeInputEditControl),
                    ReadOnly = true
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.Open,
                    HeaderText = frmEditData.GetImageKey(),
                    ReadOnly = false, // enable edit
                    EditorType= typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.High,
                    HeaderText = frmEditData.GetTitleText(),
                    ReadOnly = false, // enable edit
                    EditorType= typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.Low,
                    HeaderText = frmEditData.GetTooltipText(),
                    ReadOnly = false, // enable edit
                    EditorType= typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.Close,
                    HeaderText = frmEditData.GetButtonCaption(),
                    ReadOnly = false, // enable edit
                    EditorType= typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.Volume,
                    HeaderText = frmEditData.GetMessageText(),
                    ReadOnly = false, // enable edit
                    EditorType= typeof(GridIntegerInputEditControl)
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnKey.TickCount,
                    HeaderText = frmEditData.GetHeaderText(),
                    ReadOnly = false, // enable edit
                     EditorType= typeof(GridIntegerInputEditControl)
                }
            };

            // The format and edit handlers look for each column's GenericColumnTag in
            // GridColumn.Tag and skip any column where it isn't found.
            GenericColumnTag.CreateColumns(this.gridState.Grid.PrimaryGrid, columns, this.Font);
        }

        // create rows
        private void 
        CreateSuperGridRows()
        {
            // A null or empty bar list leaves the grid with no rows.
            var count = this.GetBars()?.Count ?? 0;
            if (count < 1)
                return; // no need to load anything

            // A fallback date format, used when the caller passed an empty one.
            if (string.IsNullOrEmpty(this.gridState.Label))
                this.gridState.Label = ValueEventArgs.DecodeString(2, 1311280944, null, 10);

            this.gridState.Grid.PrimaryGrid.VirtualRowCount = 0;
            // Row index i maps to GetBars()[i] in LoadVirtualRow.
            this.gridState.Grid.PrimaryGrid.VirtualRowCount = count;
            this.gridState.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
        }

        void
        MySuperGrid_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            var count = this.GetBars()?.Count ?? 0;
            // Rejects indexes outside the current list. For example, with 5 bars, index 5 returns
            // and leaves the row empty.
            if (e == null || e.Index < 0 || e.Index >= count || e.GridRow == null)
                return;

            // A null entry leaves its row blank.
            object element = this.GetBars()[e.Index];
            if (element == null)
                return;

            // date
            e.GridRow.Cells[0].Value = (element as BarInterface).Date;
            // open
            e.GridRow.Cells[1].Value = (element as BarInterface).Open;
            // high
            e.GridRow.Cells[2].Value = (element as BarInterface).High;
            // low
            e.GridRow.Cells[3].Value = (element as BarInterface).Low;
            // close
            e.GridRow.Cells[4].Value = (element as BarInterface).Close;
            // volume
            e.GridRow.Cells[5].Value = (int)Math.Round((element as BarInterface).Volume);
            // ticks count
            e.GridRow.Cells[6].Value = (int)(element as BarInterface).TickCount;
            // tag
            e.GridRow.Tag = element as BarInterface;
        }

        /// <summary>
        /// While scrolling, Fill auto-sizing is turned off. A delayed action turns it back on 100
        /// ms later, and each scroll event queues another such action.
        /// </summary>
        void
        MySuperGrid_Scroll(object sender, GridScrollEventArgs e)
        {
            this.gridState.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;

            // Wait to let super grid refresh display...
            DelayedActions.AddAction(100, this.UpdateColumnSizeMode);
        }

        void
        UpdateColumnSizeMode()
        {
            // Invoke runs the restore on the form's own thread, because the delayed action calls
            // back from outside the form's event handling.
            this.Invoke(new MethodInvoker(this.RestoreColumnSizeMode));
        }

        void
        RestoreColumnSizeMode()
        {
            this.gridState.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
        }

        void
        MySuperGrid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Cells with no value, or with no column, keep the default display.
            if (e == null || e.GridCell == null || e.GridCell.Value == null || e.GridCell.GridColumn == null)
                return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag genericColumnTag))
                return;

            ColumnKey columnType = (ColumnKey)genericColumnTag.columnID;

            switch (columnType)
            {
                case ColumnKey.Date:
                    {
                        DateTime dateTime;

                        try
                        {
                            // A value that is not a DateTime falls back to MinValue. It is then
                            // left unformatted, just like a real MinValue date.
                            dateTime = (DateTime)e.GridCell.Value;
                        }
                        catch
                        {
                            dateTime = DateTime.MinValue;
                        }

                        if (dateTime != DateTime.MinValue)
                            e.FormattedValue = dateTime.ToString(this.gridState.Label);

                        break;
                    }
                case ColumnKey.Close:
                case ColumnKey.High:
                case ColumnKey.Low:
                case ColumnKey.Open:
                    {
                        // Volume and TickCount have no case here, so they always use the default
                        // display.
                        if (string.IsNullOrEmpty(this.decimalPlace))
                            return;

                        try
                        {
                            var value = ((GridCellEventArgs)e).GridCell.Value.ConvertToDouble();
                            // Formatting uses invariant culture, so with a format of "0.00" the
                            // value 1.2345 shows as "1.23" with a dot. A failed conversion leaves
                            // the default display.
                            e.FormattedValue = value.ToString(this.decimalPlace, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Copies an accepted editor value into the bar held in the row's Tag and sets the changed
        /// flag. Rejected values change nothing and leave the flag as it was.
        /// </summary>
        void
        MySuperGrid_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            if (e.EditControl == null || e.EditControl.EditorValue == null || this.GetBars() == null)
                return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag genericColumnTag))
                return;

            ColumnKey columnType = (ColumnKey)genericColumnTag.columnID;
            object _bar = e.GridCell.GridRow.Tag;
            if (!(_bar is BarInterface bar))
                return;

            switch (columnType)
            {
                case ColumnKey.Open:
                    {
                        var newValue = e.EditControl.EditorValue.ConvertToDouble();
                        // NaN counts as a failed conversion, so the bar keeps its old price.
                        if (double.IsNaN(newValue))
                            break; // fail

                        bar.Open = newValue;
                        SetIsDataSourceChanged(true);

                        break;
                    }
                case ColumnKey.High:
                    {
                        var newValue = e.EditControl.EditorValue.ConvertToDouble();
                        if (double.IsNaN(newValue))
                            break; // fail

                        bar.High = newValue;
                        SetIsDataSourceChanged(true);

                        break;
                    }
                case ColumnKey.Low:
                    {
                        var newValue = e.EditControl.EditorValue.ConvertToDouble();
                        if (double.IsNaN(newValue))
                            break; // fail

                        bar.Low = newValue;
                        SetIsDataSourceChanged(true);

                        break;
                    }
                case ColumnKey.Close:
                    {
                        var newValue = e.EditControl.EditorValue.ConvertToDouble();
                        if (double.IsNaN(newValue))
                            break; // fail

                        bar.Close = newValue;
                        SetIsDataSourceChanged(true);

                        break;
                    }
                case ColumnKey.Volume:
                    {
                        int newValue;

                        try
                        {
                            // Unboxing to int throws unless the boxed value really is an int. That
                            // case becomes int.MinValue, and the check below rejects it.
                            newValue = (int)e.EditControl.EditorValue;
                        }
                        catch
                        {
                            newValue = int.MinValue;
                        }

                        // Negative volumes are rejected; zero is accepted.
                        if (newValue < 0)
                            break;
                                    
                        bar.Volume = newValue;
                        SetIsDataSourceChanged(true);

                        break;
                    }
                case ColumnKey.TickCount:
                    {
                        int newValue;

                        try
                        {
                            newValue = (int)e.EditControl.EditorValue;
                        }
                        catch
                        {
                            newValue = int.MinValue;
                        }

                        // Negative tick counts are rejected in the same way; zero is accepted.
                        if (newValue < 0)
                            break;

                        bar.TickCount = newValue;
                        SetIsDataSourceChanged(true);

                        break;
                    }
            }
        }

        protected override void
        Dispose(bool disposing)
        {
            // The grid is in Controls, so base.Dispose disposes it along with the form.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid and sets its base look. AllowEdit and ReadOnly are set here to their
        /// locked values, and the constructor overrides them afterwards.
        /// </summary>
        void
        InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BarGridForm));
            this.gridState.Grid = new beeSuperGrid();
            this.SuspendLayout();
            //
            // grid
            //
            this.gridState.Grid.BackColor = TpoPriceStyleEditor.ResolveColor('ϟ', 937);
            resources.ApplyResources(this.gridState.Grid, ValueEventArgs.DecodeString(6, 1311280815, null, 22));
            this.gridState.Grid.ExpandButtonType = ExpandButtonType.None;
            this.gridState.Grid.ForeColor = TpoPriceStyleEditor.ResolveColor('ϗ', 928);
            this.gridState.Grid.LicenseKey = chartSignal.DecodeString('}', 8L, 1604655811, 0);
            this.gridState.Grid.Name = ValueEventArgs.DecodeString(7, 1311280814, null, 20);
            this.gridState.Grid.PrimaryGrid.AllowEdit = false;
            ObjectSettings.ApplyGridPanelOptions(this.gridState.Grid.PrimaryGrid, true, 860, 822);
            ObjectSettings.ApplyGridPanelOptions(this.gridState.Grid.PrimaryGrid, true, 420, 463);
            this.gridState.Grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this.gridState.Grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.gridState.Grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            this.gridState.Grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            this.gridState.Grid.PrimaryGrid.GroupByRow.WatermarkText = AreaStyleEditor.DecodeString(608904297, 1, '3');
            this.gridState.Grid.PrimaryGrid.MultiSelect = false;
            this.gridState.Grid.PrimaryGrid.ReadOnly = true;
            this.gridState.Grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.gridState.Grid.PrimaryGrid.RowHeaderWidth = 40;
            this.gridState.Grid.PrimaryGrid.ShowCheckBox = false;
            this.gridState.Grid.PrimaryGrid.ShowDropShadow = false;
            this.gridState.Grid.PrimaryGrid.ShowRowGridIndex = true;
            this.gridState.Grid.PrimaryGrid.ShowTreeButton = false;
            //
            // form
            //
            resources.ApplyResources(this, ctlChartRibbon.DecodeString(1, 1405175789, typeof(MainTabsControl)));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridState.Grid);
            this.DoubleBuffered = true;
            this.Name = ChartStyleOptions.DecodeString(1035087747, 1, '-');
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the current local clock time.
        /// </summary>
        internal static DateTime GetNow(int key1, int key2)
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Shows the given form modally and returns the result it closes with.
        /// </summary>
        internal static DialogResult ShowDialogResult<T0>(T0 form, int key1, int key2) where T0 : Form
        {
            return form.ShowDialog();
        }

        /// <summary>
        /// Returns the chart's RecordCount.
        /// </summary>
        internal static int GetRecordCount<T0>(T0 chart, int key1, int key2) where T0 : StockChartDX.StockChartControl
        {
            return chart.RecordCount;
        }

        /// <summary>The grid's columns (GenericColumnTag.columnID), as its code names them.</summary>
        private enum ColumnKey
        {
            /// <summary>
            /// Values 0 to 6 follow the column list order, so the columnID cast in the handlers
            /// maps straight onto these names.
            /// </summary>
            Date, Open, High, Low, Close, Volume, TickCount
        }
    }
}
