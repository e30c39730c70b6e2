/*
 * Three private parameterless methods of this partial UserControl each forward to exactly one
 * other method of the class, passing nothing and returning nothing.
 */
using System.Windows.Forms;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper : UserControl
    {
        private void InvokeFirstAction()
        {
            RefreshChartLayout();
        }

        private void InvokeSecondAction()
        {
            RefreshChartSeries();
        }

        private void InvokeThirdAction()
        {
            RebindSeries();
        }
    }
}
