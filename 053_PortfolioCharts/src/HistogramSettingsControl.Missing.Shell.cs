using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The histogram page PortfolioView2 creates over the portfolio, docks
    // and saves (no file holds its designer, so it holds no controls and has nothing to save, as the shells in
    // Shells.Missing.cs), the portfolio grid's columns PortfolioPartControl creates (PortfolioData.CreateGridColumns) and the
    // history bars PayoffRiskRewardForm's designer sets, which no file holds.
    internal sealed partial class HistogramSettingsControl : UserControl
    {
        private PortfolioData portfolioData;

        public HistogramSettingsControl(PortfolioData portfolio)
        {
            this.portfolioData = portfolio;
        }

        public void SaveSettings()
        {
        }

        internal static void CreateGridColumns<T0>(T0 panel, object[] parameters, int key1, char key2) where T0 : GridPanel => PortfolioData.CreateGridColumns(panel, parameters);

        internal static void SetNumHistoricalBars<T0>(T0 control, int bars, int key1, int key2) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward => control.NumHistoricalBars = bars;
    }
}
