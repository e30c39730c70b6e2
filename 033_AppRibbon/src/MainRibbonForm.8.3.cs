/*
 * Creates a ctlImpliedCompare control, lays it out to fill its parent, then places it in a new
 * dock container.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal void InitializeImpliedCompare()
        {
            IxroLio.Volatility.Controls.Charts.ctlImpliedCompare value = new IxroLio.Volatility.Controls.Charts.ctlImpliedCompare();
            // Layout is set before the control is handed to CreateDockContainer.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ApplyLayout<Control>(value, DockStyle.Fill, 'ȡ', 635);
            // The title comes from RibbonIcebergIVCompare.GetText(), and Guid.Empty is passed as
            // the last argument.
            CreateDockContainer(value, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetText(), ChartDisplayMode.ImpliedCompare, Guid.Empty);
        }
    }
}
