using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The caption's alignment its designer sets and the close its Cancel makes, which
    // no file holds.
    internal sealed partial class ctlCommitmentPieChart
    {
        internal static void SetTextAlign(Label label, ContentAlignment alignment, int key1, char key2)
        {
            label.TextAlign = alignment;
        }

        internal static void CloseForm<T0>(T0 form, int key1, int key2) where T0 : Form
        {
            form.Close();
        }
    }
}
