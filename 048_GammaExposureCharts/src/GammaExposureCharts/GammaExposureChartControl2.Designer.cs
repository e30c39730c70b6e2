// Written: the designer layout of the strikes chart is in no file. Its plainest working form: the declared controls
// created and added, the two chart areas, four titles and four series (call, put, net, running total) and the sixteen
// annotations (nine vertical lines, then seven texts) that the constructor reads by index.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl2
    {
        private void InitializeComponent()
        {
            this.viewModel.Components = new Container();
            this.chart = new Chart();
            this.ChartHost = new PanelEx();
            this.chartContextMenu = new ContextMenuStrip(this.viewModel.Components);
            this.ContextResetItem = new ToolStripMenuItem();
            this.ContextSaveItem = new ToolStripMenuItem();
            this.ExportMenuItem = new ToolStripMenuItem();
            this.statusLabel = new System.Windows.Forms.Label();
            this.viewModel.ContextMenuItem = new ToolStripMenuItem();
            this.viewModel.ExpiryCombo = new ComboBox();
            this.viewModel.StrikeSlider = new NHRangeSlider();
            this.viewModel.TitleLabel = new System.Windows.Forms.Label();
            this.viewModel.HintLabel = new System.Windows.Forms.Label();
            this.viewModel.ValueLabel = new System.Windows.Forms.Label();
            this.viewModel.FooterLabel = new System.Windows.Forms.Label();

            this.chart.ChartAreas.Add(new ChartArea("ChartArea1"));
            this.chart.ChartAreas.Add(new ChartArea("ChartArea2"));
            this.chart.Legends.Add(new Legend("Legend1"));
            for (int i = 0; i < 4; i++)
                this.chart.Titles.Add(new Title());
            for (int i = 0; i < 4; i++)
                this.chart.Series.Add(new Series("Series" + (i + 1)));
            for (int i = 0; i < 9; i++)
                this.chart.Annotations.Add(new VerticalLineAnnotation());
            for (int i = 0; i < 7; i++)
                this.chart.Annotations.Add(new TextAnnotation());
            this.chart.Dock = DockStyle.Fill;
            this.chart.ContextMenuStrip = this.chartContextMenu;
            this.chartContextMenu.Items.AddRange(new ToolStripItem[] { this.viewModel.ContextMenuItem, this.ContextResetItem, this.ContextSaveItem, this.ExportMenuItem });

            this.ChartHost.Controls.Add(this.chart);
            this.ChartHost.Dock = DockStyle.Fill;
            this.viewModel.ExpiryCombo.Dock = DockStyle.Top;
            this.viewModel.StrikeSlider.Dock = DockStyle.Bottom;
            foreach (System.Windows.Forms.Label label in new[] { this.statusLabel, this.viewModel.TitleLabel, this.viewModel.HintLabel, this.viewModel.ValueLabel, this.viewModel.FooterLabel })
            {
                label.AutoSize = true;
                label.Dock = DockStyle.Bottom;
            }
            this.Controls.Add(this.ChartHost);
            this.Controls.Add(this.viewModel.ExpiryCombo);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.viewModel.TitleLabel);
            this.Controls.Add(this.viewModel.HintLabel);
            this.Controls.Add(this.viewModel.ValueLabel);
            this.Controls.Add(this.viewModel.FooterLabel);
            this.Controls.Add(this.viewModel.StrikeSlider);
        }
    }
}
