// Its designer and the three indicator charts it names (sineWaveChart, rsiChart, macdChart)
// are in no file. Plainest form: the six charts created and added to the view's background panel, Dock/Name only. The charts are the
// controls the complete view draws the same series with (ctlSpreadViewComplete.Views.cs UpdateViews): the sine wave on SpreadChartView2, the
// RSI on PairChartControl, the MACD on SpreadChartControl2.
using System.Windows.Forms;
using App.Charting;

namespace lorriTix
{
    public partial class ctlSpreadViewTechnical
    {
        private SpreadChartView2 sineWaveChart;

        private PairChartControl rsiChart;

        private SpreadChartControl2 macdChart;

        private void InitializeComponent()
        {
            chartHost = new SpreadChartControl3();
            configTable = new SpreadChartControl4();
            forecastChart = new SpreadChartControl();
            sineWaveChart = new SpreadChartView2();
            rsiChart = new PairChartControl();
            macdChart = new SpreadChartControl2();
            chartHost.Dock = DockStyle.Top;
            chartHost.Name = nameof(chartHost);
            configTable.Dock = DockStyle.Top;
            configTable.Name = nameof(configTable);
            forecastChart.Dock = DockStyle.Top;
            forecastChart.Name = nameof(forecastChart);
            sineWaveChart.Dock = DockStyle.Top;
            sineWaveChart.Name = nameof(sineWaveChart);
            rsiChart.Dock = DockStyle.Top;
            rsiChart.Name = nameof(rsiChart);
            macdChart.Dock = DockStyle.Fill;
            macdChart.Name = nameof(macdChart);
            pnlBackground.Controls.Add(macdChart);
            pnlBackground.Controls.Add(rsiChart);
            pnlBackground.Controls.Add(sineWaveChart);
            pnlBackground.Controls.Add(forecastChart);
            pnlBackground.Controls.Add(configTable);
            pnlBackground.Controls.Add(chartHost);
            Name = nameof(ctlSpreadViewTechnical);
        }
    }
}
