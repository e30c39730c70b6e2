using System;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // Members ctlIxroLioPortfolio calls on its strategies grid (the designer's strategyPartControl) and no
    // piece declares: the Portfolio its SetPortfolio fills and gridHost holds, and the subscription to the
    // close request .Fields.cs raises through closeHandler.
    internal sealed partial class StrategyPartControl
    {
        public PortfolioData Portfolio
        {
            get { return gridHost.Portfolio; }
            set { SetPortfolio(value); }
        }

        public void AddCloseRequested(CellCloseHandler value)
        {
            closeHandler = (CellCloseHandler)Delegate.Combine(closeHandler, value);
        }
    }
}
