// The greeks settings StrategyChartPart.8 recolours its chart from in its
// simulation and history modes, names no file holds. reading: the simulation's are the unrealized greeks' (as GreeksSettings),
// the history's the totals greeks'.
namespace galdaLio.Portfolio
{
    public partial class PortfolioViewSettings
    {
        public PortfolioViewGreeksSettings SimulationGreeks => UnRealizedGreeks;

        public PortfolioViewGreeksSettings HistoryGreeks => TotalsGreeks;
    }
}
