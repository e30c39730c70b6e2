// The history zoom window ctlViewHistoryMesh.Template/.HistogramLayout open and recolour (PortfolioHistoryForm's instance members, which no
// file holds): the plainest form holding one docked history chart, its strategy
// passed to the chart, its series kept, and the chart's template applied from the portfolio's history settings.
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioHistoryForm
    {
        private readonly CtlPortfolioHistoryDataChart chart = new CtlPortfolioHistoryDataChart { Dock = DockStyle.Fill };

        public PortfolioHistoryForm()
        {
            Controls.Add(chart);
        }

        public StrategyContext Context { get => chart.Strategy; set => chart.Strategy = value; }
        public CtlPortfolioHistoryDataChart.HistoryChartSeries HistorySeries { get; set; }
        public void ApplyTemplate(PortfolioViewHistoryDataSettings settings) => chart.ApplyTemplateFromPortfolio(settings);
        public void ApplyTemplateFromPortfolio(PortfolioViewHistoryDataSettings settings) => chart.ApplyTemplateFromPortfolio(settings);
    }
}
