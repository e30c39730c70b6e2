// The history probability view's designer part (InitializeComponent), its chart's PrePaint handler and its view-state
// holder (StringTable.ChartViewState): no piece of ctlHistoryProbability holds them. Written from what the pieces use:
// a header with the labels, the grid in the holder panel (INT_AutoSize gives it half the width) beside the splitter,
// the chart with one candlestick series on the Y2 axis (the axis PopulateSeries and UpdateAxisBounds scale), three
// titles, one strip line on the X axis and four on Y2 (taken by position in the constructor), the range slider under
// the chart and the refresh timer whose Tick is OnShown. Colours come from ApplyColors; no texts are set.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlHistoryProbability
    {
        private void InitializeComponent()
        {
            gridHost.Components = new System.ComponentModel.Container();
            HeaderPanel = new PanelEx();
            layoutPanel = new beeTableLayoutPanel();
            titleLabel = new Label();
            captionLabel = new Label();
            statusLabel = new Label();
            gridHost.StatusLabel = new Label();
            gridHost.ValueLabel = new Label();
            gridHost.MinLabel = new Label();
            gridHost.StartLabel = new Label();
            gridHost.HolderPanel = new PanelEx();
            gridHost.Grid = new SuperGridControl();
            chartSplitter = new ExpandableSplitter();
            chartPanel = new Panel();
            chart = new Chart();
            gridHost.RangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            gridHost.RefreshTimer = new Timer(gridHost.Components);
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            SuspendLayout();

            layoutPanel.Dock = DockStyle.Fill;
            foreach (Label label in new[] { titleLabel, captionLabel, statusLabel, gridHost.StatusLabel, gridHost.ValueLabel, gridHost.MinLabel, gridHost.StartLabel })
            {
                label.AutoSize = true;
                layoutPanel.Controls.Add(label);
            }
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.AutoSize = true;
            HeaderPanel.Controls.Add(layoutPanel);

            gridHost.Grid.Dock = DockStyle.Fill;
            gridHost.HolderPanel.Dock = DockStyle.Left;
            gridHost.HolderPanel.Controls.Add(gridHost.Grid);
            chartSplitter.Dock = DockStyle.Left;
            chartSplitter.ExpandableControl = gridHost.HolderPanel;

            ChartArea area = new ChartArea();
            area.AxisX.StripLines.Add(new StripLine());
            for (int i = 0; i < 4; i++)
                area.AxisY2.StripLines.Add(new StripLine());
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend());
            for (int i = 0; i < 3; i++)
                chart.Titles.Add(new Title());
            chart.Series.Add(new Series { ChartArea = area.Name, ChartType = SeriesChartType.Candlestick, YValuesPerPoint = 4, YAxisType = AxisType.Secondary, XValueType = ChartValueType.DateTime });
            chart.Dock = DockStyle.Fill;
            gridHost.RangeSlider.Dock = DockStyle.Bottom;
            chartPanel.Dock = DockStyle.Fill;
            chartPanel.Controls.Add(chart);
            chartPanel.Controls.Add(gridHost.RangeSlider);

            gridHost.RefreshTimer.Tick += OnShown;
            gridHost.RefreshTimer.Enabled = true;

            Controls.Add(chartPanel);
            Controls.Add(chartSplitter);
            Controls.Add(gridHost.HolderPanel);
            Controls.Add(HeaderPanel);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }

        // Written: the chart's PrePaint handler is in no file and what it draws (the hover values of the bar under the
        // mouse, FindNearestPoint) can't be worked out from the pieces; it does nothing.
        private void Chart_PrePaint(object sender, ChartPaintEventArgs e)
        {
        }
    }
}

internal static partial class StringTable
{
    /// <summary>The history probability view's state: bars waiting for the UI thread, grid, strip lines, range and labels.</summary>
    internal sealed class ChartViewState
    {
        internal ThreadSafeObject<BarSerie> BarSeries;

        internal Control ChartControl;

        internal int ColumnIndex;

        internal System.ComponentModel.IContainer Components;

        internal DateTime StartTime;

        internal DateTime EndTime;

        internal SuperGridControl Grid;

        internal PanelEx HolderPanel;

        internal Color LineColor;

        internal Color HighColor;

        internal Color LowColor;

        internal StripLine UpperStripLine;

        internal StripLine LowerStripLine;

        internal StripLine MiddleStripLine;

        internal StripLine MarginStripLine;

        internal double PriceValue;

        internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;

        internal Timer RefreshTimer;

        internal int RowIndex;

        internal Label StatusLabel;

        internal Label ValueLabel;

        internal Label MinLabel;

        internal Label StartLabel;
    }
}
