using System;
using System.Collections.Generic;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // Members ctlIxroLioPortfolio calls on its strategies grid and no piece declares: the handler type and
    // the two delegates .11.cs raises (clearActions with the names of the strategies it closed or exported,
    // propertiesChanged once the portfolio's value changed), and their subscriptions.
    internal sealed partial class StrategyPartControl
    {
        public delegate void CellLoadHandler(object sender, List<string> names);

        private CellLoadHandler clearActions;

        private EventHandler<PortfolioData.Properties> propertiesChanged;

        public void AddLoadCompleted(CellLoadHandler value)
        {
            clearActions = (CellLoadHandler)Delegate.Combine(clearActions, value);
        }

        public void RemoveLoadCompleted(CellLoadHandler value)
        {
            clearActions = (CellLoadHandler)Delegate.Remove(clearActions, value);
        }

        public void AddPropertiesChanged(EventHandler<PortfolioData.Properties> value)
        {
            propertiesChanged = (EventHandler<PortfolioData.Properties>)Delegate.Combine(propertiesChanged, value);
        }
    }
}
