using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The back colour setter SimulationAnalysisView's designer calls and the input's parameter
    // type PortfolioAnalysisControl reads (as 028's OptionEvaluatorInput.InputParameter), which no file holds.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static void SetControlBackColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control => control.BackColor = color;

        internal static galdaLio.Analysis.InputParameterType GetParameterType<T0>(T0 input, int key1, int key2) where T0 : galdaLio.Analysis.OptionEvaluatorInput => input.InputParameter;
    }
}
