using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DataFeed;
using Nevron.UI.WinForm.Controls;

namespace GammaExposureCharts
{
    // The layout of the gamma exposure by expiry chart and the members its constructor and pieces call, which no file
    // holds: two chart areas (exposure per expiry, running total), five titles, four series (call, put, net, overall),
    // the labels of the point under the cursor and the expiry range slider.
    internal sealed partial class GammaExposureChartControl
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.chart = new Chart();
            this.chartPanel = new PanelEx();
            this.titleLabel = new System.Windows.Forms.Label();
            this.PutLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.contextMenuItem = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.resetMenuItem = new ToolStripMenuItem();
            this.ExportSeparator = new ToolStripSeparator();
            this.view.SignalsMenuItem = new ToolStripMenuItem();
            this.view.StrikesMenuItem = new ToolStripMenuItem();
            this.view.ViewContextMenu = new ContextMenuStrip(this.components);
            this.view.ChartPanel = new PanelEx();
            this.view.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.view.TitleLabel = new System.Windows.Forms.Label();
            this.view.StatusLabel = new System.Windows.Forms.Label();
            this.view.StrikeRangeSlider = new NHRangeSlider();

            this.chart.ChartAreas.Add(new ChartArea("ChartArea1"));
            this.chart.ChartAreas.Add(new ChartArea("ChartArea2"));
            this.chart.Legends.Add(new Legend("Legend1"));
            for (int i = 0; i < 5; i++)
                this.chart.Titles.Add(new Title());
            for (int i = 0; i < 4; i++)
                this.chart.Series.Add(new Series("Series" + (i + 1)));
            this.chart.Dock = DockStyle.Fill;
            this.chart.ContextMenuStrip = this.view.ViewContextMenu;
            this.view.ViewContextMenu.Items.AddRange(new ToolStripItem[] { this.contextMenuItem, this.view.SignalsMenuItem, this.menuSeparator, this.view.StrikesMenuItem, this.ExportSeparator, this.resetMenuItem });

            this.view.LayoutPanel.ColumnCount = 5;
            this.view.LayoutPanel.RowCount = 1;
            this.view.LayoutPanel.Dock = DockStyle.Fill;
            foreach (System.Windows.Forms.Label label in new[] { this.StatusLabel, this.titleLabel, this.view.TitleLabel, this.PutLabel, this.view.StatusLabel })
            {
                label.AutoSize = true;
                this.view.LayoutPanel.Controls.Add(label);
            }
            this.view.ChartPanel.Controls.Add(this.view.LayoutPanel);
            this.view.ChartPanel.Dock = DockStyle.Top;
            this.view.ChartPanel.Height = 24;
            this.view.StrikeRangeSlider.Dock = DockStyle.Bottom;
            this.view.StrikeRangeSlider.Height = 20;

            this.chartPanel.Controls.Add(this.chart);
            this.chartPanel.Dock = DockStyle.Fill;
            this.Controls.Add(this.chartPanel);
            this.Controls.Add(this.view.ChartPanel);
            this.Controls.Add(this.view.StrikeRangeSlider);
        }

        // Call, put and net exposure are columns on the expiry index; the running total is an area in the second chart area.
        private void SetChartProperties()
        {
            for (int i = 0; i < 3; i++)
            {
                this.chart.Series[i].ChartType = SeriesChartType.Column;
                this.chart.Series[i].ChartArea = this.chart.ChartAreas[0].Name;
            }
            this.chart.Series[3].ChartType = SeriesChartType.Area;
            this.chart.Series[3].ChartArea = this.chart.ChartAreas[1].Name;
            foreach (ChartArea area in this.chart.ChartAreas)
            {
                area.AxisX.Interval = 1;
                area.AxisX.MajorGrid.Enabled = false;
            }
        }

        // Raised by the calculator's worker thread: the exposure by expiry is handed over and plotted on the window's
        // thread (WndProc, WM_PLOTGAMMA).
        private void OnGammaCalculated(object sender, EventArgs e)
        {
            var calculator = sender as GammaExposureCalculator;
            if (calculator == null || IsDisposed || !IsHandleCreated)
                return;
            gammaDataByExpiry.Set(calculator.ExpiryTotals);
            beeUI.UIExtensions.PostMessage(Handle, WM_PLOTGAMMA, IntPtr.Zero, IntPtr.Zero);
        }

        private void InvalidateCanvas()
        {
            FastRedraw();
        }

        // The label shows the format filled with the point's expiry and its exposure in millions; no point clears it.
        private static void SetLabelText(System.Windows.Forms.Label label, string format, Tuple<OptionChainTradingClassExpirySelection, double> point)
        {
            label.Text = point == null ? string.Empty : string.Format(format, point.Item1, IxroLio.GammaExposure.Resources.CtlViewGammaExposure.FormatScaled(point.Item2, 2, 0, 0));
        }
    }
}
