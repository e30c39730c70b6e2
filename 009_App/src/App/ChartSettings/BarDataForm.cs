/*
 * Shows a bar series in an editable virtual grid, one row per bar, and writes valid edits straight
 * back to the bar objects. The constructor takes the series' items, builds the columns, then wires
 * the grid events. LoadVirtualRow fills each row on demand and stores the bar in the row's Tag.
 * EndEdit reads that Tag back to update the same bar and set IsDirty. The two format strings given
 * to the constructor drive how GetCellFormattedValue renders the timestamp and price columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using Enums = DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using miraFen.Resources;

namespace App.ChartSettings
{
    internal sealed partial class BarDataForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Numeric format for the Open, High, Low and Close cells, applied with the invariant
        /// culture. When it is empty, those cells keep the grid's default text.
        /// </summary>
        private readonly string _translateValue;
        /// <summary>
        /// Date format for the TimeStamp column. RefreshGrid gives it a default value when it is
        /// empty and there is at least one bar.
        /// </summary>
        private string _translateDateValue;

        private System.ComponentModel.IContainer components;
        private beeUI.beeSuperGrid gGridViewer;

        /// <summary>
        /// Each value is both the column's tag id and the cell index used in LoadVirtualRow, so
        /// this order, the list in SetColumns and the Cells[0..6] writes must stay aligned.
        /// </summary>
        private enum GridColumnId
        {
            TimeStamp = 0,
            Open = 1,
            High = 2,
            Low = 3,
            Close = 4,
            Volume = 5,
            TickCount = 6
        }
        /// <summary>
        /// Becomes true once any edit is accepted in EndEdit. Rejected values such as NaN or
        /// negative counts leave it unchanged.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return dataChanged;
            }
            private set
            {
                dataChanged = value;
            }
        }
        private bool dataChanged;

        /// <summary>
        /// Returns the live list, so callers see the edits made in the grid without any copy step.
        /// </summary>
        public List<BarInterface> Bars
        {
            get
            {
                return _data.Bars;
            }
        }
        private OrderQuantityChart.BarCollectionHolder _data = new OrderQuantityChart.BarCollectionHolder();

        public BarDataForm(BarSerieInterface data, string dateTemplate, string translateString = "")
        {
            _translateValue = string.Empty;
            _translateDateValue = string.Empty;
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ThreeLineBreakStyleForm.DecodeString(5, 1420114964, 1), OptimizationTimeControl.ResolveString(8, null, 2, 1715413353));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            object dataObj = data.GetItems();
            // If GetItems returns anything other than a List<BarInterface>, the cast yields null
            // and the grid stays empty, because RefreshGrid and LoadVirtualRow both treat null as
            // zero rows.
            _data.Bars = dataObj as List<BarInterface>;
            _translateDateValue = dateTemplate;
            _translateValue = translateString;
            SetColumns();
            gGridViewer.Font = this.Font;
            // These settings override the read-only defaults set in InitializeComponent, so they
            // must run after it.
            gGridViewer.PrimaryGrid.AllowEdit = true;
            gGridViewer.PrimaryGrid.ReadOnly = false;
            // In virtual mode the grid holds no data itself and asks LoadVirtualRow for each row
            // it needs to show.
            gGridViewer.PrimaryGrid.VirtualMode = true;
            gGridViewer.LoadVirtualRow += gGridViewer_LoadVirtualRow;
            gGridViewer.Scroll += gGridViewer_Scroll;
            gGridViewer.GetCellFormattedValue += gGridViewer_GetCellFormattedValue;
            gGridViewer.BeginEdit += gGridViewer_BeginEdit;
            gGridViewer.EndEdit += gGridViewer_EndEdit;
            RefreshGrid();
        }

        private void SetColumns()
        {
            object dgvColumns = new List<GenericColumnTag> {
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleLeft, AutoSize = true, columnID = GridColumnId.TimeStamp, Frozen = true, HeaderText = frmEditData.ColumnTimeStamp(), CellType = typeof(GridDateTimeInputEditControl), ReadOnly = true},
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleRight, AutoSize = true, columnID = GridColumnId.Open, HeaderText = frmEditData.ColumnOpen(), ReadOnly = false, EditorType = typeof (beeGridDoubleInputEditControl)},
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleRight, AutoSize = true, columnID = GridColumnId.High, HeaderText = frmEditData.ColumnHigh(), ReadOnly = false, EditorType = typeof (beeGridDoubleInputEditControl)},
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleRight, AutoSize = true, columnID = GridColumnId.Low, HeaderText = frmEditData.ColumnLow(), ReadOnly = false, EditorType = typeof (beeGridDoubleInputEditControl)},
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleRight, AutoSize = true, columnID = GridColumnId.Close, HeaderText = frmEditData.ColumnClose(), ReadOnly = false, EditorType = typeof (beeGridDoubleInputEditControl)},
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleRight, AutoSize = true, columnID = GridColumnId.Volume, HeaderText = frmEditData.ColumnVolume(), ReadOnly = false, EditorType = typeof (GridIntegerInputEditControl)},
                new GenericColumnTag { Alignment = Enums.Alignment.MiddleRight, AutoSize = true, columnID = GridColumnId.TickCount, HeaderText = frmEditData.ColumnTickCount(), ReadOnly = false, EditorType = typeof (GridIntegerInputEditControl)},
            };

            GenericColumnTag.CreateColumns(gGridViewer.PrimaryGrid, dgvColumns as List<GenericColumnTag>, this.Font);
        }

        private void RefreshGrid()
        {
            // A null list counts as zero bars. An empty grid returns early without setting the row
            // count or the default date format.
            int cnt;
            if (Bars == null)
            {
                cnt = 0;
            }
            else
            {
                cnt = Bars.Count;
            }

            if (cnt < 1)
            {
                return;
            }

            if (string.IsNullOrEmpty(_translateDateValue))
            {
                _translateDateValue = FrmColoredAreas.DecodeString(14362280, null, 0, 4);
            }

            // Resetting the count to zero first makes the grid drop any rows it already built
            // before it takes the new count.
            gGridViewer.PrimaryGrid.VirtualRowCount = 0;
            gGridViewer.PrimaryGrid.VirtualRowCount = cnt;
            gGridViewer.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
        }

        private void gGridViewer_LoadVirtualRow(object sender, GridVirtualRowEventArgs e)
        {
            int cnt;
            if (Bars == null)
            {
                cnt = 0;
            }
            else
            {
                cnt = Bars.Count;
            }

            // Guards against indexes outside the current list, for example after the list shrinks
            // while the grid still holds an old row count.
            if (e == null || e.RowIndex < 0 || e.RowIndex >= cnt || e.GridRow == null)
            {
                return;
            }

            BarInterface b = Bars[e.RowIndex];
            if (b == null)
            {
                return;
            }

            e.GridRow.Cells[0].Value = b.TimeStamp;
            e.GridRow.Cells[1].Value = b.Open;
            e.GridRow.Cells[2].Value = b.High;
            e.GridRow.Cells[3].Value = b.Low;
            e.GridRow.Cells[4].Value = b.Close;
            // The Volume column uses an integer editor, so the double is rounded. For example,
            // 1234.6 becomes 1235, and because Math.Round rounds to even by default, 2.5 becomes
            // 2.
            e.GridRow.Cells[5].Value = (int)Math.Round(b.Volume);
            e.GridRow.Cells[6].Value = (int)b.TickCount;
            // EndEdit relies on this Tag to find which bar to change, since virtual rows carry no
            // other link to the list.
            e.GridRow.Tag = b;
        }

        void gGridViewer_Scroll(object sender, GridScrollEventArgs e)
        {
            // Auto-fill is switched off while scrolling and is restored through the delayed
            // ResetAutoSize call, which is queued with a delay argument of 100.
            gGridViewer.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
            DelayedActions.AddAction(100, ResetAutoSize);
        }

        private void gGridViewer_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            GenericColumnTag colTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (colTag == null)
            {
                return;
            }

            // Volume and TickCount have no case here, so they always use the grid's default
            // formatting.
            GridColumnId colID = (GridColumnId)colTag.columnID;
            switch (colID)
            {
                case GridColumnId.TimeStamp:
                    DateTime dtValue;
                    try
                    {
                        // A value that is not a DateTime falls through to MinValue, and that
                        // leaves the cell with default formatting instead of throwing.
                        dtValue = (DateTime)e.GridCell.Value;
                    }
                    catch
                    {
                        dtValue = DateTime.MinValue;
                    }

                    if (dtValue == DateTime.MinValue)
                    {
                        return;
                    }

                    e.FormattedValue = dtValue.ToString(_translateDateValue);
                    break;
                case GridColumnId.Open:
                case GridColumnId.High:
                case GridColumnId.Low:
                case GridColumnId.Close:
                    if (!string.IsNullOrEmpty(_translateValue))
                    {
                        try
                        {
                            double d = e.GridCell.Value.ConvertToDouble();
                            // For example, with a format of "0.00", a value of 1.5 shows as "1.50"
                            // whatever the user's culture. A failed conversion leaves the default
                            // text.
                            e.FormattedValue = d.ToString(_translateValue, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    break;
            }
        }

        private void gGridViewer_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            // A null editor value means nothing was entered, so the bar is left as it was.
            if (e.EditControl == null || e.EditControl.EditorValue == null || Bars == null)
            {
                return;
            }

            GenericColumnTag colTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (colTag == null)
            {
                return;
            }

            // TimeStamp has no case below because its column is read-only, so a timestamp edit
            // never reaches a bar.
            GridColumnId colID = (GridColumnId)colTag.columnID;
            BarInterface dataItem = e.GridCell.GridRow.Tag as BarInterface;
            if (dataItem == null)
            {
                return;
            }

            switch (colID)
            {
                case GridColumnId.Open:
                    {
                        double value = e.EditControl.EditorValue.ConvertToDouble();
                        // When ConvertToDouble returns NaN, the edit is dropped and the bar keeps
                        // its old price.
                        if (double.IsNaN(value))
                        {
                            return;
                        }
                        dataItem.Open = value;
                        IsDirty = true;
                        break;
                    }
                case GridColumnId.High:
                    {
                        double value = e.EditControl.EditorValue.ConvertToDouble();
                        if (double.IsNaN(value))
                        {
                            return;
                        }
                        dataItem.High = value;
                        IsDirty = true;
                        break;
                    }
                case GridColumnId.Low:
                    {
                        double value = e.EditControl.EditorValue.ConvertToDouble();
                        if (double.IsNaN(value))
                        {
                            return;
                        }
                        dataItem.Low = value;
                        IsDirty = true;
                        break;
                    }
                case GridColumnId.Close:
                    {
                        double value = e.EditControl.EditorValue.ConvertToDouble();
                        if (double.IsNaN(value))
                        {
                            return;
                        }
                        dataItem.Close = value;
                        IsDirty = true;
                        break;
                    }
                case GridColumnId.Volume:
                    {
                        // int.MinValue marks a failed read, so the check below rejects it along
                        // with genuine negative input. The unboxing cast succeeds only when the
                        // editor value is a boxed int.
                        int vol = int.MinValue;
                        try
                        {
                            vol = (int)e.EditControl.EditorValue;
                        }
                        catch
                        {
                            vol = int.MinValue;
                        }

                        // Zero is accepted as a volume, while any negative value, including the
                        // failure marker, is discarded.
                        if (vol < 0)
                        {
                            return;
                        }

                        dataItem.Volume = vol;
                        IsDirty = true;
                        break;
                    }
                case GridColumnId.TickCount:
                    {
                        // Uses the same scheme as Volume: a failed cast or a negative count leaves
                        // the bar's TickCount unchanged.
                        int ticks = int.MinValue;
                        try
                        {
                            ticks = (int)e.EditControl.EditorValue;
                        }
                        catch
                        {
                            ticks = int.MinValue;
                        }

                        if (ticks < 0)
                        {
                            return;
                        }

                        dataItem.TickCount = ticks;
                        IsDirty = true;
                        break;
                    }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the components container when the form is disposed explicitly, then lets the
            // base form release the grid and other controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarDataForm));
            gGridViewer = new beeUI.beeSuperGrid();
            SuspendLayout();
            // 
            // gGridViewer
            // 
            gGridViewer.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(gGridViewer, ThreeLineBreakStyleForm.DecodeString(7, 1420115433, 28));
            gGridViewer.ExpandButtonType = ExpandButtonType.None;
            gGridViewer.ForeColor = ChartHelpers.PickStripeColor(452, 431);
            gGridViewer.LicenseKey = OptimizationTimeControl.ResolveString(4, null, 0, 1715413150);
            gGridViewer.Name = ThreeLineBreakStyleForm.DecodeString(4, 1420115434, 16);
            gGridViewer.PrimaryGrid.AllowEdit = false;
            gGridViewer.PrimaryGrid.AllowRowHeaderResize = true;
            gGridViewer.PrimaryGrid.AllowRowResize = true;
            gGridViewer.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            gGridViewer.PrimaryGrid.ColumnHeader.RowHeight = 40;
            gGridViewer.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            gGridViewer.PrimaryGrid.FilterLevel = FilterLevel.None;
            gGridViewer.PrimaryGrid.GroupByRow.WatermarkText = ThreeLineBreakStyleForm.DecodeString(1, 1420115414, 28);
            gGridViewer.PrimaryGrid.MultiSelect = false;
            gGridViewer.PrimaryGrid.ReadOnly = true;
            gGridViewer.PrimaryGrid.RowHeaderIndexOffset = 1;
            gGridViewer.PrimaryGrid.RowHeaderWidth = 40;
            gGridViewer.PrimaryGrid.ShowCheckBox = false;
            gGridViewer.PrimaryGrid.ShowDropShadow = false;
            gGridViewer.PrimaryGrid.ShowRowGridIndex = true;
            gGridViewer.PrimaryGrid.ShowTreeButton = false;
            // 
            // BarDataForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gGridViewer);
            DoubleBuffered = true;
            Name = ChartTextStyle.DecodeString('\u0084', 2, 226594847);
            ResumeLayout(false);
        }

        /// <summary>
        /// Invoke runs the reset on the form's UI thread, so the delayed callback can safely change
        /// the grid from any thread.
        /// </summary>
        private void ResetAutoSize()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                gGridViewer.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            }));
        }

        /// <summary>
        /// Holds a label and a button together as a pair, and has no behaviour of its own.
        /// </summary>
        internal sealed class LabelAndButton
        {
            internal System.Windows.Forms.Label Label;
            internal DevComponents.DotNetBar.ButtonX Button;

            internal LabelAndButton()
            {
            }
        }
    }
}
