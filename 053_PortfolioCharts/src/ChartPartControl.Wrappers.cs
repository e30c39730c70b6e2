/*
 * Static generic helpers that each forward one call to an input, grid panel, future, portfolio or
 * option, reading a value or row height, building grid columns, or setting a rate, deviation
 * count, hedge weights or simulated-greeks flag. The key arguments are ignored except in the Monte
 * Carlo setter, where they pick the target property. No state is shared and no call order is
 * needed.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Nevron.Chart;
using Nevron.Chart.WinForm;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

using IxroLio.UI;
using IxroLio.Tools;
using IxroLio.Strategy;
using IxroLio.Payoff;

using galdaLio;
using calneVo;
using beeUI;
using galdaLio.Underlyings;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
     #region Input Helpers

        internal static double ReadValue<T0>(T0 input, short key1, short key2) where T0 : DoubleInput
        {
            return input.Value;
        }

        internal static int ReadRowHeight<T0>(T0 panel, int key1, int key2) where T0 : GridPanel
        {
            return panel.DefaultRowHeight;
        }

        internal static void InitializeGridColumns<T0>(T0 panel, object[] columns, int key1, int key2) where T0 : GridPanel
        {
            PortfolioData.CreateGridColumns(panel, columns);
        }

     #endregion

     #region Data Handling

        internal static void ApplyRiskFreeRate<T0>(T0 future, double rate, int key1, short key2) where T0 : UnderlyingFuture
        {
            future.RiskFreeRate = rate;
        }

        internal static void ApplyMontecarloStdDevs<T0>(T0 portfolio, double stdDevs, int key1, short key2) where T0 : PortfolioData
        {
            // Only when key1 XOR key2 equals 39 does the ETF property receive the value: key1 =
            // 37, key2 = 2 gives 39, while 0 and 0 sets MontecarloAnalysisStdDevs.
            if (((key1 ^ key2) - 38) == 1)
                portfolio.MontecarloAnalysisETFStdDevs = stdDevs;
            else
                portfolio.MontecarloAnalysisStdDevs = stdDevs;
        }

        internal static void ApplyHedgeWeights<T0>(T0 portfolio, char key1, int key2) where T0 : PortfolioData
        {
            // The portfolio computes the weights itself; neither key affects the call.
            portfolio.AutoSetHedgeWeights();
        }

        internal static void ApplySimulatedGreeks<T0>(T0 option, bool useSimulated, short key1, int key2) where T0 : galdaLio.Options.Option
        {
            option.UseSimulatedGreeks = useSimulated;
        }

     #endregion
    }
}
