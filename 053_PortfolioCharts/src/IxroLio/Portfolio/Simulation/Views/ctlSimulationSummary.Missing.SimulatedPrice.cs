using System;
using galdaLio.Underlyings;

namespace IxroLio.Portfolio.Simulation.Views
{
    // The simulated price PortfolioChartControl3.2 reads of an underlying (its net price, as the twin
    // PortfolioChartControl reads it); no file holds it.
    public partial class ctlSimulationSummary
    {
        internal static double GetSimulatedPrice<T0>(T0 underlying, DateTime analysisDate, DateTime finalDate, double lastPrice, char key1, int key2) where T0 : Underlying
            => underlying.GetNetPrice(analysisDate, finalDate, lastPrice);
    }
}
