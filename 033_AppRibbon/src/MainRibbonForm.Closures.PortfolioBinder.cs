// A closure class the start's code creates and no file holds.
// PortfolioControlBinder: MainRibbonForm.RedrawHandlers.cs LoadFilesScope.ApplyPortfolio creates it, sets Context and Portfolio and
// marshals BindPortfolioControl to the form's thread (brameDor.main.cs also names it as a decoder key); its step docks
// the portfolio as its scope's OnPortfolioSelected does (AddPortfolioPanel) and repaints, as its twin
// PortfolioViewBuilder.BuildPortfolioView (MainRibbonForm.Portfolio.cs) does.
using galdaLio.Portfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private sealed class PortfolioControlBinder
        {
            public LoadFilesScope Context;

            public PortfolioData Portfolio;

            internal void BindPortfolioControl()
            {
                Context.Owner.AddPortfolioPanel(Portfolio);
                Context.Owner.Invalidate();
                Context.Owner.Update();
            }
        }
    }
}
