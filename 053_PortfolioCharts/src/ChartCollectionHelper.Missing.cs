using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The cash-flow series CashFlowChartPart.ApplyChartStyles (tools.referenceLevelAbstract...GetBruttoText.cs) colours
    // and the portfolio it reads by the name PortfolioData; no file holds them.
    internal static partial class ChartCollectionHelper
    {
        internal sealed partial class ChartModel
        {
            public Series IncomeTotal;
            public Series IncomePut;
            public Series IncomePutTotal;
            public Series Outline;
            public Series OutlineTotal;
            public Series Outcome;
            public Series OutcomeTotal;
            public Series Difference;
            public Series DifferenceTotal;
            public Series DividendsTotal;
            public Color PositiveColor;

            public PortfolioData PortfolioData { get { return Portfolio; } }
        }
    }
}
