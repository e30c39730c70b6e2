using beeUI;
using galdaLio;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs
    {
        // In no file of the source: the state OnGridCellDoubleClick keeps for the leg it acts on; the modeless colour form
        // gives the leg its new colour on submit.
        private sealed class LegContext
        {
            internal Security Security;
            internal frmColorSelection ColorForm;

            internal void OnColorSubmit(object sender, System.EventArgs e)
            {
                Security.LegColor = ColorForm.SelectedColor;
            }
        }
    }
}
