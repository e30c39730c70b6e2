using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The active-form read its focus handler makes and the chart's second
    // title it sets, which no file holds. The title is a hidden text (its table is not in the source): empty, as the
    // tree's other resource proxies answer.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static Form GetActiveForm(int key1, char key2)
        {
            return Form.ActiveForm;
        }

        internal static string GetTitle()
        {
            return string.Empty;
        }
    }
}
