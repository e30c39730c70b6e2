// Proxy wrapper of ctlOptionEvaluator that DpdChartControl.ChartAppearance (a strategy evaluator piece) calls and no file
// holds: it does what its name and arguments say; the trailing char arguments are obfuscation.
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        [SecuritySafeCritical]
        internal static Axis GetAxisY<T0>(T0 area, char key1, char key2) where T0 : ChartArea
        {
            return area.AxisY;
        }
    }
}
