// The futures price ChartDashboardPart.Nested asks ctlSimulationSummary for, which no file holds; as its twin SeriesAccessor.GetFuturePrice.
using System;
using galdaLio.Underlyings;

namespace IxroLio.Portfolio.Simulation.Views
{
    public partial class ctlSimulationSummary
    {
        internal static double GetFuturePrice(Underlying underlying, DateTime date, DateTime expiry, double lastPrice) => underlying.GetNetPrice(date, expiry, lastPrice);
    }
}
