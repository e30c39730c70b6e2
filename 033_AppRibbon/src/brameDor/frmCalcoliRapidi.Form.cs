// The quick calculations form (MainRibbonForm.EventHandlers.cs OnCalculatorClick opens it with
// new frmCalcoliRapidi().Show()); its designer part and its calculations are in no file and no caller or
// wrapper pins what it computes, so it is the plain form only.
using System.Windows.Forms;

namespace brameDor
{
    internal partial class frmCalcoliRapidi : Form
    {
        public frmCalcoliRapidi()
        {
            Name = "frmCalcoliRapidi";
        }
    }
}
