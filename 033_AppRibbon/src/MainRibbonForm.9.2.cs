/*
 * Builds the compare view by creating a ctlImpliedCompare control, running it through a setup
 * call, and passing it to CreateDockItem with an icon and a view mode.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Volatility.Controls.Charts;
using brameDor.Forms.Subviews;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal AlertsPanel2 ChartPanel;
        internal void BuildCompareView()
        {
            // Each call builds a new control instance; nothing here reuses an earlier one.
            ctlImpliedCompare compareControl = new ctlImpliedCompare();
            CtlSettingsSpeech.Ⴍ<Control>(compareControl, DockStyle.Fill, 124, 64);
            // The view mode tags the dock item, and Guid.Empty is passed as its last argument.
            CreateDockItem(compareControl, brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႭႷ(), ViewMode.IcebergImpliedCompareView, Guid.Empty);
        }
    }
}
