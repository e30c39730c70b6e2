/*
 * Reloads saved ribbon charts and opens each one in a dock container in chart mode, with its
 * events wired, logging any exception instead of rethrowing it.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using beeChart;
using zalneBex;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void RestoreRibbonCharts()
        {
            try
            {
                List<ctlChart2> list = ctlChart2.RibbonLoadChart() as List<ctlChart2>;
                // The as cast gives null when the loader returns anything other than a
                // List<ctlChart2>, so that case and an empty list both end without work.
                if (list == null || list.Count < 1)
                {
                    return;
                }
                foreach (ctlChart2 chart in list)
                {
                    // Null entries are skipped so the rest still load.
                    if (chart == null)
                    {
                        continue;
                    }
                    WireChartEvents(chart);
                    CreateDockContainer(chart, WelcomePanel.GetChartTitle<ctlChart2>(chart, 492, 399), ChartDisplayMode.Chart, RibbonOrderManager.GetChartGuid<ctlChart2>(chart, 746, 753));
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop, but charts already docked stay open.
                Logger.Main.Error(ex);
            }
        }
    }
}
