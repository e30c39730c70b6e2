// Types and holder members the start's code names and no file holds, typed by their use.
using System;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        // The kind of a docked panel (CreateDockContainer uses it as the dock item's image index).
        // Only Welcome = 1 is pinned (MainRibbonForm.IndicatorMenus.cs docks the welcome panel as
        // (PanelKind)1); the other members follow in no pinned order.
        internal enum PanelKind
        {
            Chart,
            Welcome,
            ContainsCharts,
            ContainsNewsReader,
            AutoBriefRunning,
            Cointegration,
            CointegrationResult,
            ConversionSearch,
            Document,
            Dpd,
            HistoricalImpliedComparison,
            IVComparison,
            ImpliedCompare,
            MarketStrategy,
            Montecarlo,
            ORDER_MANAGER,
            OptionEvaluator,
            OrderManager,
            Portfolio,
            PremiumIntelligence,
            PriceDistribution,
            Scanner,
            SearchProgress,
            SpreadView,
            Strategy,
            StrategyDesign,
            TPO,
            Twitter,
            VolatilityFinder,
            WATCHLIST,
            // The search-results panel (MainRibbonForm.SearchClosures.cs; twin ChartDisplayMode.SearchResults)
            SearchResults
        }
    }

    internal sealed partial class MainRibbonForm
    {
        // The strategy-tab click handlers' form (MainRibbonForm.EvaluatorRibbonBar.cs sets it, MainRibbonForm.MenuClickHandlers.cs reads it).
        private sealed partial class ChartActionHandlers
        {
            internal MainRibbonForm Form;
        }

        // The payoff button and the handlers' state MainRibbonForm.TemplateRibbonBar.cs sets.
        private sealed partial class CrosshairClickClosure
        {
            internal ButtonItem PayoffButton;

            internal ActionState PayoffHandlers;
        }

        // The search results' context MainRibbonForm.90.3.cs reads.
        private sealed partial class SearchEventHandler
        {
            internal MainRibbonForm Owner;

            internal IxroLio.UI.GlobalEvents.OnOpenStrategyDelegate Callback;

            internal Guid Id;
        }

        // The volatility-skew tab's items MainRibbonForm.VolatilitySkewTab.cs keeps on the account bar.
        internal sealed partial class AccountBarControl
        {
            public RibbonTabItem VolatilitySkewTab;

            public ComboBoxItem FirstSkewCombo;

            public ComboBoxItem SecondSkewCombo;

            public ComboBoxItem ThirdSkewCombo;

            public ComboBoxItem StrikeCountCombo;

            public ButtonItem CrosshairButton;
        }
    }
}
