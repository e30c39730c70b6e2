/*
 * Creates a ctlImpliedCompare control, sets it to fill its host, then opens it in a dock container
 * under PanelKind.ImpliedCompare with an empty Guid.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Charts;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {

        /// <summary>
        /// Metodo richiamato al click dell'utente sul pulsante "Iceberg IV Compare".<br />
        /// </summary>
        internal void ShowImpliedCompare()
        {
            ctlImpliedCompare compare = new ctlImpliedCompare();
            ThemeSelectorControl.SetDock<Control>(compare, System.Windows.Forms.DockStyle.Fill, 242, '\u0089');
            UserControl control = compare;
            // The cast back with "as" never yields null here, because control holds the compare
            // instance.
            CreateDockContainer(control as ctlImpliedCompare, RibbonIcebergIVCompare.GetStringFifth(), PanelKind.ImpliedCompare, Guid.Empty);
        }
    }
}
