/*
 * Creates a ctlImpliedCompare control, passes it with fill docking to a static helper, then
 * registers it through CreateDockItem with a value from RibbonIcebergIVCompare.ႥႠ().
 */
using System;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Charts;
using System.Windows.Forms;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : RibbonForm {
        internal MainRibbonForm.ToolbarPanel ToolbarView;
        private System.Threading.Timer refreshTimer;
        internal void BuildIvCompareTab() {
            ctlImpliedCompare @as = new ctlImpliedCompare();
            frmCalcoliRapidiCommissioni.Ⴗ(@as, DockStyle.Fill, 'ʹ', 838);
            // The dock side is the integer 17 cast to DockSide, so its meaning comes from that
            // enum's declaration.
            this.CreateDockItem(@as, RibbonIcebergIVCompare.ႥႠ(), (MainRibbonForm.DockSide)17, Guid.Empty);
        }
    }
}
