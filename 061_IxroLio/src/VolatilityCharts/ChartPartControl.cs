/*
 * Hosts a chart and a grid on one WinForms part control and themes both from the current Metro
 * canvas colour. The constructor runs in a fixed order: it builds the layout, sets up the chart
 * and its first series, fills the grid columns, configures the grid and wires the chart's event
 * handlers. It then derives a light-or-dark choice from the canvas luminance and applies it to
 * panels, titles, axes, legends and strip lines. The control also keeps the active bar
 * periodicity, and a change to it raises a full-redraw flag. Bar data and four numeric range
 * bounds are held in ThreadSafeObject wrappers that start out holding null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DataFeed;

using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using IxroLio.Volatility.Controls.Charts;

namespace VolatilityCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        #region Private Fields
        /// <summary>
        /// Shared state for the comparison view; it starts with an empty option list. The
        /// constructor reads its RangeSlider, ChartSeries and MainPanel members.
        /// </summary>
        private IVCompareDataSerializationSupport.ChartControlSet compareData = new IVCompareDataSerializationSupport.ChartControlSet()
        {
            OptionList = new System.Collections.Generic.List<galdaLio.Options.Option>()
        };

        /// <summary>
        /// Starts out holding null; it holds the current bar series.
        /// </summary>
        private readonly calneVo.ThreadSafeObject<DataFeed.BarSerie> barSerieHolder = new calneVo.ThreadSafeObject<DataFeed.BarSerie>(null);
        /// <summary>
        /// Four doubles held as one tuple, so all four are replaced together; it starts out holding
        /// null.
        /// </summary>
        private readonly calneVo.ThreadSafeObject<System.Tuple<double, double, double, double>> rangeBounds = new calneVo.ThreadSafeObject<System.Tuple<double, double, double, double>>(null);

        beeUI.LastValueMarker lastValueMarker = null;

        /// <summary>
        /// The default periodicity is one minute. The ActivePeriodicity setter replaces it only
        /// when the new value compares as different.
        /// </summary>
        private DataFeed.PeriodicityPair periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Minutely, 1);

        bool isLoaded = true;

        private bool forceFullRefresh = false;

        private Guid contextId = Guid.Empty;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private beeUI.beeSuperGrid superGrid;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private beeUI.beeTableLayoutPanel bottomLayoutPanel;
        private System.Windows.Forms.Label footerLabel;
        private System.Windows.Forms.Label statusLabel;
        #endregion

        /// <summary>
        /// The standard user32 call that returns the handle of the window with keyboard focus in
        /// the calling thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Browsable(false) hides this property from the designer's property grid, and Hidden stops
        /// the designer from writing it into generated code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair ActivePeriodicity
        {
            get
            {
                return periodicity;
            }
            set
            {
                // A null assignment is ignored, so the stored periodicity keeps its previous
                // value.
                if (value == null) return;

                // Compares the values SnapshotCache.GetSeconds returns for the new pair and the
                // stored pair. Setting a pair that yields the same value leaves both the field and
                // the redraw flag untouched, so no redraw is forced. The null check lets the first
                // assignment through when nothing is stored yet.
                if (periodicity == null || SnapshotCache.GetSeconds(value, 'ȿ', 607) != SnapshotCache.GetSeconds(periodicity, 'Ģ', 322))
                {
                    this.periodicity = value;
                    // Only a real change reaches this point, so the full redraw is requested just
                    // once per actual periodicity switch.
                    m_fullRedrawRequired = true;
                }
            }
        }

        #region Costructor
        public ChartPartControl()
        {
            // Runs before any step that reads the chart, grid, panel or label fields.
            BuildChartLayout();

            IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(this.chart, 64, 87);
            SerializationExtensions.ApplyMetroStyle(this.compareData.RangeSlider, 'ș', 516);

            // The chart's first series becomes the comparison series, and the last-value marker on
            // the next line is bound to it and to the first chart area.
            this.compareData.ChartSeries = SerializationExtensions.GetSeriesCollection(this.chart, 681, 737)[0] as Series;
            this.lastValueMarker = new beeUI.LastValueMarker(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetChartAreas(this.chart, 'r', 't')[0], this.compareData.ChartSeries, StringTable.LookupString(5L, 8, 1668618966, null));

            // The columns are built before the grid behaviour and group-by row settings below are
            // applied to the same primary grid panel.
            ConfigureColumns();

            ImpliedVolatilityChart.SetControlFont(this.superGrid, StringTable.GetControlFont(this, 47, 91), 767, 742);
            ImpliedVolatilityChart2.ConfigureGridRows(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 142, '«'), false, 78, 'e');
            ImpliedVolatilityChart2.ConfigureGridBehavior(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 434, 'Ɨ'), false, 891, 'ͬ');
            UiPropertyHelpers.SetGridReadOnly(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 161, '\u0084'), true, 'φ', 'ψ');
            ImpliedVolatilityChart2.ConfigureGridBehavior(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 399, 'ƪ'), false, 953, 'Ρ');
            IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.SetControlAllowDrop(this.superGrid, false, 'ê', '\u0087');
            // The group-by row's filter image is set to ImageVisibility.Never, and the next line
            // hides that row.
            IVCompareDataSerializationSupport.SetFilterImageVisibility(ColorPickerForm.GetGroupByRow(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 876, '͉'), 919, 912), ImageVisibility.Never, 'ç', '÷');
            IxroLio.Volatility.Properties.Resources.SetGridElementVisible(ColorPickerForm.GetGroupByRow(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 492, 'ǉ'), 267, 268), false, 673, 'ʆ');
            ImpliedVolatilityChart.SetGridNoRowsText(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 549, 'Ȁ'), IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762005, 5, 2), 49, '#');

            // These handlers are attached once for each instance. Constructing the control again
            // attaches them to the new chart only.
            IxroLio.Volatility.Forms.FrmTriggerLevels.AttachEventHandler(this.chart, new EventHandler(this.FocusChartIfNeeded), 880, '̒');
            IxroLio.Volatility.Forms.FrmTriggerLevels.AttachEventHandler(this.chart, new EventHandler(this.OnChartCursorMoved), 792, 'ͻ');
            IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.AddMouseWheelHandler(this.chart, new MouseEventHandler(this.OnMouseWheelZoom), 229, 'â');
            IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.AddMouseMoveHandler(this.chart, new MouseEventHandler(this.OnChartMouseMove), 'ŉ', 330);
            SerializationExtensions.AttachPaintHandler(this.chart, new PaintEventHandler(this.Chart_PostPaint), 883, '̄');

            MetroColorGeneratorParameters metroParameters = ImpliedVolatilityChart.GetMetroParameters(411, 452);
            // A single luminance reading drives every light-or-dark choice below. For example, 200
            // is greater than 127 and takes the first branch everywhere, while exactly 127 takes
            // the second.
            int luminance = IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.GetLuminance(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 216, 192), 988, 935);

            Color color = luminance > 127 ? IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('̲', 787) : IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ʨ', 648);
            // Grid lines get their own colour, separate from the axis text and line colour.
            Color colorGrid = luminance > 127 ? ImpliedVolatilityChart.PickNamedColor('ϥ', 946) : ImpliedVolatilityChart.ColorForCode('ͤ', 825);

            // metroParameters is passed by ref, so a fresh value is fetched before each
            // canvas-colour read instead of reusing one an earlier call may have changed.
            metroParameters = ImpliedVolatilityChart.GetMetroParameters(872, 823);
            IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor(this.compareData.MainPanel, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 903, 927), 546, 552);

            metroParameters = ImpliedVolatilityChart.GetMetroParameters(131, 220);
            // bottomPanel is coloured again further down, and that later assignment is the one
            // that remains.
            IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor(this.bottomPanel, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 706, 730), 720, 730);

            metroParameters = ImpliedVolatilityChart.GetMetroParameters(624, 559);
            IxroLio.Volatility.Properties.Resources.SetControlForeColor(this.statusLabel, IxroLio.Volatility.Resources.CtlSkewness.GetBaseColor(ref metroParameters, 'Ø', 214), 53, 50);

            metroParameters = ImpliedVolatilityChart.GetMetroParameters(455, 408);
            IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor(this.chart, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 745, 753), 810, 800);

            metroParameters = ImpliedVolatilityChart.GetMetroParameters(776, 855);
            StringTable.SetBackSecondaryColor(this.chart, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 925, 901), 'ƾ', 405);

            metroParameters = ImpliedVolatilityChart.GetMetroParameters(318, 353);
            IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.ApplyBackColor(this.bottomPanel, IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetCanvasColor(ref metroParameters, 656, 648), 1020, 1014);

            // Every title first gets a translucent default; titles 0 and 1 are then overridden
            // right after the loop.
            foreach (Title vcolTitle in IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(this.chart, 261, 'Đ'))
            {
                // A foreach cast lets a null element through, but `is` is false for null, so null
                // entries are skipped.
                if (vcolTitle is Title)
                {
                    IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor(vcolTitle, luminance > 127 ? IxroLio.Volatility.Forms.FrmTriggerLevels.MakeColor(64, 0, 0, 0, 104, 121) : IxroLio.Volatility.Forms.FrmTriggerLevels.MakeColor(32, 255, 255, 255, 805, 820), 109, 109);
                }
            }

            // Indexes titles 0 and 1 directly, so the chart must have at least two titles.
            IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(this.chart, 584, 'ɝ')[0], color, 294, 294);
            // The second title gets the main colour with the same 64-or-32 choice as the loop,
            // following the luminance branch.
            IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.SetTitleForeColor(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(this.chart, 395, 'ƞ')[1], luminance > 127 ? IxroLio.Volatility.Resources.ctlImpliedRealTime.MakeColor(64, color, 506, 'Ƈ') : IxroLio.Volatility.Resources.ctlImpliedRealTime.MakeColor(32, color, 678, '˛'), 195, 195);

            // Only the first chart area's axes are themed. Line, label, title and tick colours
            // follow `color`, while major grid lines use colorGrid.
            foreach (Axis vcolAxis in ImpliedVolatilityChart.GetAxes(IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetChartAreas(this.chart, '̇', '́')[0], 57, 104))
            {
                if (vcolAxis != null)
                {
                    IxroLio.Volatility.Resources.CtlSkewness.SetAxisLineColor(vcolAxis, color, 4, 97);
                    IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.SetForeColor(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetAxisLabelStyle(vcolAxis, '©', 151), color, 297, 357);
                    vcolAxis.TitleForeColor = color;
                    vcolAxis.MajorTickMark.LineColor = color;
                    vcolAxis.MajorGrid.LineColor = colorGrid;
                }
            }

            // Legends are enumerated as object and type-checked, so any entry that is not a Legend
            // is left unchanged.
            foreach (object vcolLegend in this.chart.Legends)
            {
                if (vcolLegend is Legend)
                {
                    (vcolLegend as Legend).ForeColor = color;
                    (vcolLegend as Legend).TitleForeColor = color;
                }
            }

            // The first series takes both its border and fill from the style manager's base
            // colour, not from the luminance choice.
            this.chart.Series[0].BorderColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.chart.Series[0].Color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
            this.chart.ChartAreas[0].CursorX.LineColor = color;

            this.chart.ChartAreas[0].AxisY2.StripLines[0].BackColor =
                this.chart.ChartAreas[0].AxisY2.StripLines[0].BorderColor =
                    this.chart.ChartAreas[0].AxisY2.StripLines[0].ForeColor = color;

            Color bullishColor = luminance > 127 ? Color.Green : Color.Lime;
            this.chart.ChartAreas[0].AxisY2.StripLines[1].BackColor = bullishColor;
            this.chart.ChartAreas[0].AxisY2.StripLines[1].BorderColor = bullishColor;
            this.chart.ChartAreas[0].AxisY2.StripLines[1].ForeColor = bullishColor;

            Color bearishColor = luminance > 127 ? Color.DarkRed : Color.Red;
            this.chart.ChartAreas[0].AxisY2.StripLines[2].BackColor = bearishColor;
            this.chart.ChartAreas[0].AxisY2.StripLines[2].BorderColor = bearishColor;
            this.chart.ChartAreas[0].AxisY2.StripLines[2].ForeColor = bearishColor;
        }
        #endregion

        /// <summary>
        /// Rebuilds the primary grid's columns from eleven column descriptions, in this order:
        /// Name, LegColor, Bid, BidStatus, Ask, AskStatus, Last, LastStatus, Volatility, Delta,
        /// Vega. Bid, Ask and Last use read-only price cells, and each of them is followed by a
        /// colour status column.
        /// </summary>
        private void ConfigureColumns()
        {
            List<beeUI.GenericColumnTag> vcolColumns = new List<beeUI.GenericColumnTag>();
            {
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = galdaLio.Security.Properties.Name, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673059) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = galdaLio.Security.Properties.LegColor, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673498), CellType = typeof(beeUI.ColorGridCell) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.Bid, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673499), CellType = typeof(beeUI.PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = true });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.BidStatus, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673488), CellType = typeof(beeUI.ColorGridCell) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.Ask, HeaderText = StringTable.LookupString(9L, 7, 1668618835, null), CellType = typeof(beeUI.PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = true });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.AskStatus, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673502), CellType = typeof(beeUI.ColorGridCell) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.Last, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673491), CellType = typeof(beeUI.PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = true });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.LastStatus, HeaderText = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673497), CellType = typeof(beeUI.ColorGridCell) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.Volatility, HeaderText = StringTable.LookupString(0L, 1, 1668618835, null) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.Delta, HeaderText = StringTable.LookupString(9L, 8, 1668618817, null) });
                vcolColumns.Add(new beeUI.GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = galdaLio.Security.Properties.Vega, HeaderText = StringTable.LookupString(9L, 3, 1668618866, null) });
            }

            // The primary grid's column collection is handed to ClearGridColumns before any new
            // column is added.
            IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.ClearGridColumns(ImpliedVolatilityChart2.GetGridColumns(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(this.superGrid, 1008, 'ϕ'), 624, 599), 89, '\u000E');
            // The display index follows list order. Name gets 0, LegColor 1, and so on up to Vega
            // at 10.
            int colIndex = 0;

            // An explicit enumerator inside a using block behaves like foreach, and the enumerator
            // is disposed when the loop ends.
            using (List<beeUI.GenericColumnTag>.Enumerator columnsIterator = vcolColumns.GetEnumerator())
            {
                for (; columnsIterator.MoveNext();)
                {
                    // Each description is turned into a grid column, given the next display index,
                    // and appended to the primary grid.
                    GridColumn column = IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetGridColumn(columnsIterator.Current, 436, 509) as GridColumn;

                    IxroLio.Volatility.Resources.ctlImpliedRealTime.SetDisplayIndex(column, colIndex++, 'Ď', 'Ŷ');
                    this.superGrid.PrimaryGrid.Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// The standard dispose pattern applies here. The components container is released only on
        /// an explicit dispose (disposing is true) and then set to null, so a second call skips it,
        /// while base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }
    }
}
