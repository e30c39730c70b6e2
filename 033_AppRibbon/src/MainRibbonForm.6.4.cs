/*
 * Loads the saved charts and opens each one as a document-area dock item with its handlers
 * attached. Any exception is logged instead of being rethrown.
 */
namespace App.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using beeChart;
    using zalneBex;
    using brameDor.Resources.UserControls.Sidebar;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void LoadCharts()
        {
            try
            {
                var charts = ctlChart2.RibbonLoadChart();
                // A null result means there is nothing to load, so the method returns without
                // docking anything.
                if (charts == null)
                {
                    return;
                }

                if ((charts as List<ctlChart2>).Count > 0)
                {
                    foreach (UserControl item in (List<ctlChart2>)charts)
                    {
                        // Entries that are not ctlChart2 are skipped rather than docked.
                        if ((item as ctlChart2) == null)
                        {
                            continue;
                        }
                        AttachChartHandlers(item as ctlChart2);

                        // The dock item's title and GUID are both computed from the chart by
                        // helper methods.
                        CreateDockItem(item as ctlChart2, CommissionCalculatorForm.GetChartTitle<ctlChart2>((ctlChart2)item, 674, '\u02B7'), DockSide.Document, ctlSidebarStrategy.GetChartGuid<ctlChart2>(item as ctlChart2, '\u0304', 892));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so charts after the failing one are not docked.
                Logger.Main.Error(ex);
            }
        }
    }
}
