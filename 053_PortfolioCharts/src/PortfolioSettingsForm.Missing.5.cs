using System.Drawing;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsForm
    {
        /// <summary>
        /// The strategy an AlertsPartControl alert grid panel shows, the font it takes from its grid and whether it
        /// is active. No file held the class; its fields are typed by what the panel assigns to them.
        /// </summary>
        internal sealed class StrategyViewState
        {
            public galdaLio.Strategies.StrategyContext strategyContext;
            public Font font;
            public bool isActive;
        }
    }
}
