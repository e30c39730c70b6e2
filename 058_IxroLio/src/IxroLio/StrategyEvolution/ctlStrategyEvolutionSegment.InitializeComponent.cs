using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.StrategyEvolution
{
    // Not in the source: the segment's designer part, in its plainest working form. The upper details panel holds
    // the payoff chart (today, expiry and underlying series, a strip line on each axis, two titles) above a row of
    // crosshair labels; under the splitter the properties panel, the mixed legs view and the trades view.
    public partial class ctlStrategyEvolutionSegment : AbstractPartControl
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            this.state.PriceChart = new Chart();
            ChartArea area = new ChartArea();
            this.detailsPanel = new PanelEx();
            this.state.TopPanel = new PanelEx();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.state.LayoutPanel = new beeTableLayoutPanel();
            this.firstLabel = new System.Windows.Forms.Label();
            this.state.ValueLabel = new System.Windows.Forms.Label();
            this.axisLabel = new System.Windows.Forms.Label();
            this.secondLabel = new System.Windows.Forms.Label();
            this.state.StatusLabel = new System.Windows.Forms.Label();
            this.captionLabel = new System.Windows.Forms.Label();
            this.state.CaptionLabel = new System.Windows.Forms.Label();
            this.state.TitleLabel = new System.Windows.Forms.Label();
            this.splitter = new ExpandableSplitter();
            this.state.Splitter = this.splitter;
            this.state.BottomPanel = new PanelEx();
            this.state.MiddlePanel = new PanelEx();
            this.state.PropertiesPanel = new CtlStrategyPropertiesHorizontalSnapshot();
            this.mixedLegsView = new CtlStrategyMixedLegsSnapshot();
            this.state.TradesSnapshot = new ctlStrategyTradesSnapshot();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            area.AxisX.StripLines.Add(new StripLine { StripWidth = 0, BorderWidth = 1 });
            area.AxisY.StripLines.Add(new StripLine { StripWidth = 0, BorderWidth = 1, BorderDashStyle = ChartDashStyle.Dash });
            area.AxisY2.StripLines.Add(new StripLine { StripWidth = 0, BorderWidth = 1 });
            this.state.PriceChart.ChartAreas.Add(area);
            this.state.PriceChart.Series.Add(new Series { ChartType = SeriesChartType.Line, BorderWidth = 2 });
            this.state.PriceChart.Series.Add(new Series { ChartType = SeriesChartType.Line, BorderWidth = 2 });
            this.state.PriceChart.Series.Add(new Series { ChartType = SeriesChartType.Point, MarkerStyle = MarkerStyle.Circle, MarkerSize = 8 });
            this.state.PriceChart.Titles.Add(new Title { Docking = Docking.Top, Alignment = ContentAlignment.TopLeft });
            this.state.PriceChart.Titles.Add(new Title { Docking = Docking.Top, Alignment = ContentAlignment.TopRight });
            this.state.PriceChart.Dock = DockStyle.Fill;
            this.state.TopPanel.Dock = DockStyle.Fill;
            this.state.TopPanel.Controls.Add(this.state.PriceChart);

            this.state.LayoutPanel.Dock = DockStyle.Fill;
            this.state.LayoutPanel.ColumnCount = 8;
            this.state.LayoutPanel.RowCount = 1;
            foreach (System.Windows.Forms.Label label in new[] { this.state.TitleLabel, this.state.ValueLabel, this.firstLabel, this.axisLabel,
                this.secondLabel, this.state.StatusLabel, this.captionLabel, this.state.CaptionLabel })
            {
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                this.state.LayoutPanel.Controls.Add(label);
            }
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Height = 24;
            this.bottomPanel.Controls.Add(this.state.LayoutPanel);

            this.detailsPanel.Dock = DockStyle.Top;
            this.detailsPanel.Height = 300;
            this.detailsPanel.Controls.Add(this.state.TopPanel);
            this.detailsPanel.Controls.Add(this.bottomPanel);
            this.splitter.Dock = DockStyle.Top;

            this.state.PropertiesPanel.Dock = DockStyle.Top;
            this.mixedLegsView.Dock = DockStyle.Fill;
            this.state.TradesSnapshot.Dock = DockStyle.Bottom;
            this.state.MiddlePanel.Dock = DockStyle.Fill;
            this.state.MiddlePanel.Controls.Add(this.mixedLegsView);
            this.state.BottomPanel.Dock = DockStyle.Fill;
            this.state.BottomPanel.Controls.Add(this.state.MiddlePanel);
            this.state.BottomPanel.Controls.Add(this.state.PropertiesPanel);
            this.state.BottomPanel.Controls.Add(this.state.TradesSnapshot);

            this.refreshTimer.Interval = 100;
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);

            this.Controls.Add(this.state.BottomPanel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.detailsPanel);
            this.Name = "ctlStrategyEvolutionSegment";
            this.Size = new Size(800, 600);
            this.ResumeLayout(false);
        }
    }
}
