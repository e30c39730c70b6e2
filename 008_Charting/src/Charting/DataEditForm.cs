/*
 * Shows the bars of one series in an editable grid and writes accepted cell edits straight back
 * into those bar objects. The constructor builds the grid, takes the bar list from the series,
 * defines seven columns, attaches the formatting and edit handlers, and then fills the rows.
 * LoadData builds each row as a value array in the same order as the column list, and it stores
 * the bar's date in the row's Tag. Grid_EndEdit uses that date to find the bar in the shared list,
 * so Items returns the edited objects themselves. IsModified turns true only after an accepted
 * edit and is reset to false by each LoadData that finds bars.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeChart.Resources;

namespace Charting
{
    internal sealed partial class DataEditForm : MetroForm
    {
        /// <summary>
        /// Identifies each column through its GenericColumnTag. Open, High, Low and Close must stay
        /// next to each other in this order, because the formatter picks price columns by the range
        /// check Open..Close.
        /// </summary>
        internal enum ColumnId
        {
            Date,
            Open,
            High,
            Low,
            Close,
            Volume,
            TickCount
        }

        /// <summary>
        /// The list returned by serie.GetItems(). Edits change its elements in place, and Items
        /// exposes the same list to the caller.
        /// </summary>
        private List<BarInterface> bars;
        private IContainer components;
        private beeSuperGrid grid;
        /// <summary>
        /// An empty value is replaced by a default in LoadData, but only when there are bars to
        /// show.
        /// </summary>
        private string dateFormat = string.Empty;
        /// <summary>
        /// When empty, price cells keep the grid's own text, because the formatter applies this
        /// only when it is non-empty.
        /// </summary>
        private string numberFormat = string.Empty;
        private bool isModified;

        public bool IsModified
        {
            get { return isModified; }
        }

        public List<BarInterface> Items
        {
            get { return bars; }
        }

        /// <summary>
        /// The serie must not be null, because GetItems is called on it without a check.
        /// CreateColumns has to run before LoadData, because rows are added as value arrays that
        /// rely on the columns already existing.
        /// </summary>
        public DataEditForm(BarSerieInterface serie, string dateFormat, string numberFormat = "")
        {
            InitializeComponent();

            string iconPath = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                ChartSettingsPanel.LookupString(1142325533, 12, 6),
                SelectChartGroupForm.DecodeString(1757356587, typeof(beeChart.Resources.frmSelectChartGroup), 1, null));
            // When the icon file is missing, the form keeps its default icon instead of failing.
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            bars = serie.GetItems();
            this.dateFormat = dateFormat;
            this.numberFormat = numberFormat;

            CreateColumns();

            grid.Font = Font;
            // InitializeComponent leaves the grid read-only with editing off. These two lines turn
            // editing on for the columns that allow it.
            frmOrderCancelOrder.SetAllowEdit<GridPanel>(grid.PrimaryGrid, true, 'ɏ', 566);
            grid.PrimaryGrid.ReadOnly = false;
            grid.GetCellFormattedValue += Grid_GetCellFormattedValue;
            grid.BeginEdit += Grid_BeginEdit;
            grid.EndEdit += Grid_EndEdit;

            LoadData();
        }

        private void CreateColumns()
        {
            // The order of this list sets the column order, and it must match the value array
            // built in LoadData. Date is frozen and read-only. Because EndEdit finds bars by the
            // date held in each row's Tag, the key is never changed through the grid.
            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnId.Date,
                    Frozen = true,
                    HeaderText = frmEditData.ႤႣ(),
                    CellType = typeof(GridDateTimeInputEditControl),
                    ReadOnly = true
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Open,
                    HeaderText = frmEditData.ႠႰ(),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.High,
                    HeaderText = frmEditData.ႤႭ(),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Low,
                    HeaderText = frmEditData.ႠႳ(),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Close,
                    HeaderText = frmEditData.ႤႷ(),
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.Volume,
                    HeaderText = frmEditData.ႠႨ(),
                    ReadOnly = false,
                    EditorType = typeof(GridIntegerInputEditControl)
                },
                new GenericColumnTag
                {
                    Alignment = Alignment.MiddleRight,
                    AutoSize = true,
                    columnID = ColumnId.TickCount,
                    HeaderText = frmEditData.ႠႠ(),
                    ReadOnly = false,
                    EditorType = typeof(GridIntegerInputEditControl)
                }
            };

            GenericColumnTag.CreateColumns(grid.PrimaryGrid, columns, Font);
        }

        private void LoadData()
        {
            // With a null or empty list the grid keeps whatever rows it had, dateFormat stays as
            // passed, and isModified is not reset.
            if (bars == null || bars.Count < 1)
            {
                return;
            }

            if (string.IsNullOrEmpty(dateFormat))
            {
                dateFormat = ctlSidebarAlerts.Ⴍ(933729104, '&', 20, 7);
            }

            // Rows are cleared inside the data-update bracket, so reloading replaces the rows
            // instead of adding duplicates.
            grid.PrimaryGrid.BeginDataUpdate();
            grid.PrimaryGrid.Rows.Clear();

            foreach (BarInterface bar in bars)
            {
                // A null bar gets no row, so the row index can differ from the bar's index in the
                // list.
                if (bar == null)
                {
                    continue;
                }

                // Volume and TickCount are cast to int so they match the integer editor columns.
                object[] values = new object[]
                {
                    bar.Date,
                    bar.Open,
                    bar.High,
                    bar.Low,
                    bar.Close,
                    (int)bar.Volume,
                    (int)bar.TickCount
                };
                GridRow row = new GridRow(values);
                // The date is kept in the row's Tag and is the only link between this row and its
                // bar when an edit ends.
                row.Tag = values[0];
                grid.PrimaryGrid.Rows.Add(row);
            }

            grid.PrimaryGrid.EndDataUpdate();
            // Fill mode is set again after loading so the columns spread over the width the new
            // rows need.
            grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            isModified = false;
        }

        /// <summary>
        /// Formats cells for display only and never touches the bars. A Date cell shows dateFormat.
        /// Open to Close use numberFormat with the invariant culture, so a value of 1.5 with "F2"
        /// shows as "1.50". Volume and TickCount keep the default text.
        /// </summary>
        private void Grid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            ColumnId columnId = (ColumnId)tag.columnID;
            if (columnId == ColumnId.Date)
            {
                // A value that is not a DateTime, or that equals MinValue, leaves the cell's
                // default text in place.
                DateTime date = DateTime.MinValue;
                try
                {
                    date = (DateTime)e.GridCell.Value;
                }
                catch
                {
                    date = DateTime.MinValue;
                }

                if (date == DateTime.MinValue)
                {
                    return;
                }

                e.FormattedValue = date.ToString(dateFormat);
                return;
            }

            if (columnId < ColumnId.Open || columnId > ColumnId.Close)
            {
                return;
            }

            if (!string.IsNullOrEmpty(numberFormat))
            {
                try
                {
                    // If the conversion or the formatting throws, the exception is swallowed and
                    // the default text stays.
                    double value = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
                    e.FormattedValue = value.ToString(numberFormat, CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies the finished editor value into the matching bar. Any missing piece, such as the
        /// cell, column tag, editor value, bar list, row date or matching bar, ends the handler
        /// without a change.
        /// </summary>
        private void Grid_EndEdit(object sender, GridEditEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
            {
                return;
            }

            if (e.EditControl == null || e.EditControl.EditorValue == null || bars == null)
            {
                return;
            }

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            ColumnId columnId = (ColumnId)tag.columnID;

            // A row whose Tag is not a DateTime gets MinValue, and MinValue stops the update.
            DateTime date = DateTime.MinValue;
            try
            {
                date = (DateTime)e.GridCell.GridRow.Tag;
            }
            catch
            {
                date = DateTime.MinValue;
            }

            if (date == DateTime.MinValue)
            {
                return;
            }

            // When two bars share a date, an edit in either of their rows changes the first one in
            // the list.
            BarInterface bar = bars.FirstOrDefault(item => item != null && item.Date == date);
            if (bar == null)
            {
                return;
            }

            switch (columnId)
            {
                case ColumnId.Open:
                {
                    double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    // A NaN result is rejected, so neither the bar nor isModified changes.
                    if (double.IsNaN(value))
                    {
                        return;
                    }

                    bar.Open = value;
                    isModified = true;
                    break;
                }
                case ColumnId.High:
                {
                    double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    if (double.IsNaN(value))
                    {
                        return;
                    }

                    bar.High = value;
                    isModified = true;
                    break;
                }
                case ColumnId.Low:
                {
                    double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    if (double.IsNaN(value))
                    {
                        return;
                    }

                    bar.Low = value;
                    isModified = true;
                    break;
                }
                case ColumnId.Close:
                {
                    double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
                    if (double.IsNaN(value))
                    {
                        return;
                    }

                    bar.Close = value;
                    isModified = true;
                    break;
                }
                case ColumnId.Volume:
                {
                    // int.MinValue marks a value that could not be cast to int. The negative check
                    // rejects it along with real negative entries, so -5 is dropped while 0 is
                    // accepted.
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
                    {
                        return;
                    }

                    bar.Volume = volume;
                    isModified = true;
                    break;
                }
                case ColumnId.TickCount:
                {
                    // The same sentinel and non-negative rule as Volume, applied to TickCount.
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

                    bar.TickCount = ticks;
                    isModified = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form releases its own
        /// resources.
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
        /// Builds the grid with single selection, no filtering, numbered row headers 40 pixels wide
        /// and a 40-pixel column header row. It starts the grid read-only, and the constructor
        /// later opens it for editing.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataEditForm));
            grid = new beeSuperGrid();
            SuspendLayout();

            resources.ApplyResources(grid, chartBacktest.Decode(839122493, 15L, 4));
            grid.ExpandButtonType = ExpandButtonType.NotSet;
            ProgressPanel.ႳႷ<string, SuperGridControl>(grid, ctlSidebarAlerts.Ⴍ(933728904, '\u008E', 14, 6), 874, 880);
            grid.Name = chartBacktest.Decode(839122495, 13L, 6);
            frmOrderCancelOrder.SetAllowEdit<GridPanel>(grid.PrimaryGrid, false, 'Β', 1003);
            grid.PrimaryGrid.AllowRowHeaderResize = true;
            ctlSidebarExpert.SetAllowRowResize<GridPanel>(grid.PrimaryGrid, true, 305, 356);
            ctlChartRibbon.GetCaption<GridPanel>(grid.PrimaryGrid, '\u00A0', 'ä').Text = resources.GetString(OptimizationEstimateControl.GetLookupString(636421610, 8, 3, null));
            grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            LicenseHelper.SetRowHeight<GridColumnHeader>(grid.PrimaryGrid.ColumnHeader, 40, 866, '̚');
            grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            grid.PrimaryGrid.Footer.Text = resources.GetString(ctlSidebarAlerts.Ⴍ(933729125, '+', 3, 4));
            grid.PrimaryGrid.GroupByRow.Text = resources.GetString(OptimizationPanel.ResolveString(16, 8, 708860932));
            ItemBorderSetter.SetWatermarkText<string, GridGroupByRow>(grid.PrimaryGrid.GroupByRow, chartBacktest.Decode(839122551, 0L, 5), 'ˡ', 690);
            ChartSettingsControl.GetHeader<GridPanel>(grid.PrimaryGrid, 229, 242).Text = resources.GetString(chartBacktest.Decode(839122935, 2L, 5));
            ChartSettingsControl.SetMultiSelect<GridPanel>(grid.PrimaryGrid, false, 'θ', 897);
            grid.PrimaryGrid.NoRowsText = resources.GetString(SelectChartGroupForm.DecodeString(1757356870, typeof(beeChart.ctlChart2.ႤႳႭ), 2, null));
            grid.PrimaryGrid.NullString = resources.GetString(ctlSidebarAlerts.Ⴍ(933728398, '²', 16, 0));
            grid.PrimaryGrid.ReadOnly = true;
            grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            grid.PrimaryGrid.RowHeaderWidth = 40;
            grid.PrimaryGrid.ShowCheckBox = false;
            grid.PrimaryGrid.ShowDropShadow = false;
            grid.PrimaryGrid.ShowRowGridIndex = true;
            grid.PrimaryGrid.ShowTreeButton = false;
            grid.PrimaryGrid.Title.Text = resources.GetString(OptimizationPanel.ResolveString(15, 3, 708861180));

            resources.ApplyResources(this, chartBacktest.Decode(839122670, 6L, 0));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grid);
            DoubleBuffered = true;
            Name = ChartSettingsPanel.LookupString(1142325730, 10, 0);
            ResumeLayout(false);
        }

        /// <summary>
        /// Assigns the given array to the table's Colors property.
        /// </summary>
        internal static void SetGradientColors<T0>(T0 table, System.Drawing.Color[] colors, int key1, int key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable
        {
            table.Colors = colors;
        }

        /// <summary>
        /// Sets the panel's ColumnCount to the given count.
        /// </summary>
        internal static void SetColumnCount<T0>(T0 panel, int count, char key1, int key2) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            panel.ColumnCount = count;
        }

        /// <summary>
        /// A type callers pass only as a string-decoder key.
        /// </summary>
        internal sealed class BarDateFilter
        {
        }

        /// <summary>
        /// Returns the series' Count. A null serie throws when Count is read.
        /// </summary>
        internal static int GetSeriesCount<T0>(T0 serie, char key1, int key2) where T0 : DataFeed.BarSerieInterface
        {
            return serie.Count;
        }

        /// <summary>
        /// Returns the panel's own ColumnStyles collection, so changes to it apply directly to the
        /// panel.
        /// </summary>
        internal static System.Windows.Forms.TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, int key1, int key2) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            return panel.ColumnStyles;
        }
    }
}
