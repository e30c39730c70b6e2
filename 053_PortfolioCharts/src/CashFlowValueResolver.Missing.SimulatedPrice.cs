using System;
using System.Windows.Forms;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The option's simulated underlying price (its net price for the trading class, as the twin
    // PortfolioChartControl reads it) and the control name setter PortfolioChartControl3.2 calls; no file holds them.
    internal partial class CashFlowValueResolver
    {
        internal static double GetSimulatedPrice<T0, T1>(T1 underlying, DateTime analysisDate, T0 tradingClass, DateTime finalDate, double lastPrice, int key1, int key2) where T0 : class where T1 : Underlying
            => underlying.GetNetPrice(analysisDate, (string)(object)tradingClass, finalDate, lastPrice);

        internal static void SetControlName<T0, T1>(T1 control, T0 name, char key1, char key2) where T0 : class where T1 : Control => control.Name = (string)(object)name;
    }
}
