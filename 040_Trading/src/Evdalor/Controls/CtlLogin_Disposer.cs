/*
 * Frees the designer's component container, which owns the discovery timer, when the control is
 * disposed.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace Evdalor.Controls
{
    public partial class CtlLogin
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
