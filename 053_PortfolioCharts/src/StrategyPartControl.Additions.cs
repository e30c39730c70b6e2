// StrategyPartControl's constructor: no piece holds one, so ctlIxroLioPortfolio's designer got a control whose
// grid holder nothing created (SetPortfolio threw). Its designer (.16) is left out (its menu handlers are in left-out
// pieces), so the plainest one: the holder and the strategies grid filling the control, named as .16 names it, with the
// strategy columns (reading: as the twin PortfolioGridControl's constructor creates its grid's PortfolioData columns).
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl
    {
        public StrategyPartControl()
        {
            gridHost = new PayoffChartControl.PayoffViewControls();
            gridHost.strategyGrid = new beeUI.beeSuperGrid { Name = "strategyGrid", Dock = DockStyle.Fill };
            galdaLio.Strategies.StrategyContext.CreateGridColumns(gridHost.strategyGrid.PrimaryGrid);
            Controls.Add(gridHost.strategyGrid);
        }
    }
}
