// The holder portfolioForm's controls, which the pieces read and the designer creates
// under its own names; the constructor (ctlStrategy.Construction) fills them right after InitializeComponent.
namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy
    {
        private void JoinDesignerControls()
        {
            portfolioForm.MainTabControl = superTabControl1;
            // Tabs by the view the pieces host on them: strategyHost (SecondTab) goes into panelEx1 of the first tab,
            // the payoff (ThirdTab) into headerPanel, the comparison into panelEx2, the workflow list (FirstTab) into
            // legendPanel. Inferred: ExtraTab, ExtraTwoTab and FourthTab (what-if, evaluator, volatility) by CurrentView
            // testing the tabs in the strip's order; SummaryTab is the tab the designer hides and the constructor shows.
            portfolioForm.SecondTab = superTabItem1;
            portfolioForm.RightPanel = panelEx1;
            portfolioForm.ThirdTab = SITTransactions;
            portfolioForm.LeftPanel = panelEx2;
            portfolioForm.ExtraTab = SITPendingOrders;
            portfolioForm.FooterPanel = panelEx5;
            portfolioForm.ExtraTwoTab = superTabItem3;
            portfolioForm.HeaderPanel = panelEx3;
            portfolioForm.FourthTab = SITOrdersHistory;
            portfolioForm.BottomPanel = panelEx7;
            portfolioForm.FirstTab = SITAppoggio;
            portfolioForm.SummaryTab = SITBasket;
            portfolioForm.SummaryPanel = panelEx11;
            portfolioForm.ContentPanel = panel1;
        }
    }
}
