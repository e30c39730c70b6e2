// Proxy wrappers the payoff controls call on ctlComparisonPayoff (missing from the tree); each does what its name
// and arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff
    {
        internal static bool AreGuidsEqual(Guid first, Guid second, char a, int b) { return first == second; }

        internal static Size GetClientSize<T0>(T0 control, char a, char b) where T0 : Control { return control.ClientSize; }

        internal static ElementPosition GetInnerPlotPosition<T0>(T0 area, int a, int b) where T0 : ChartArea { return area.InnerPlotPosition; }

        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 strategy, int a, char b) where T0 : StrategyContext { return strategy.PayoffTemplate; }
    }
}
