/*
 * Frees the components held by host on explicit disposal, then lets MetroForm run its own
 * disposal.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar;

namespace App.Forms
{
    internal sealed partial class MainForm : MetroForm
    {
        protected override void Dispose(bool b)
        {
            // Skipped when b is false or Components is null.
            if (b && host.Components != null)
            {
                host.Components.Dispose();
            }
            base.Dispose(b);
        }
    }
}
