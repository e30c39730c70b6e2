using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The label fore colour setter ChartPartControl3.ViewSettings calls and the
    // evaluator input's maximum AnalysisChartControl.AnalysisWorker sets, which no file holds.
    internal static partial class ctlPortfolio
    {
        internal static void ApplyForeColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control => control.ForeColor = color;

        internal static void SetMaximumValue<T0>(T0 input, double value, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput => input.Maximum = value;
    }
}
