using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Views
{
    // The middle of the hedge history's three P&L labels ChartPartControl2.Redraw
    // colours, which no file holds (reading: HedgeMarkToMarket, the one of the hedge's mark-to-market, unrealized and at-now
    // values the labels beside it, HedgeSettingsControl.GetLowValue and ctlCommitmentPieChart.GetFooterValue, leave); the keys are
    // obfuscation.
    public partial class ctlViewHistoryMesh
    {
        internal static double GetAverageValue(PortfolioData portfolio, int key1, char key2) => portfolio.HedgeMarkToMarket;
    }
}
