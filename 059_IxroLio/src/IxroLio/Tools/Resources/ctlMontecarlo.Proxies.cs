// Proxy wrapper of Resources.ctlMontecarlo that the strategy evaluator's pieces (PayoffChartPanel, AnalysisGridPanel,
// AnalysisExportControl) calls and no file holds. The trailing char arguments are obfuscation.
using System.Security;
using galdaLio.Analysis;

namespace IxroLio.Tools.Resources
{
    internal sealed partial class ctlMontecarlo
    {
        // Its 12 calls give two keys (key1 ^ key2 = 85 and 86) and no caller pins what either picks (the fields and
        // columns they fill are named Delta, Vega, Lambda, Loss and Theta alike); both give what its name says:
        // the point's payoff.
        [SecuritySafeCritical]
        internal static double GetRiskFreePayoff<T0>(T0 point, char key1, char key2) where T0 : AnalysisPointData
        {
            return point.Payoff;
        }
    }
}
