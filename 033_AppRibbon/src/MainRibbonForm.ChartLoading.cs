/*
 * Fetches the ribbon's charts and, for each non-null chart, subscribes its events and opens a
 * chart dock container whose title and identifier are derived from that chart. Any exception is
 * logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using calneVo;
using zalneBex;
using System.Threading;
using brameDor.Resources.Forms.Ribbon;
using RibbonForm = DevComponents.DotNetBar.RibbonForm;

namespace App.Ribbon
{

    internal sealed partial class MainRibbonForm : RibbonForm
    {

        private void LoadRibbonCharts()
        {
            try
            {
                var rs = beeChart.ctlChart2.RibbonLoadChart();

                // The type test is also false when the result is null, so a null result does
                // nothing.
                if (rs is List<beeChart.ctlChart2>)
                {
                    List<beeChart.ctlChart2> lsOfCharts = rs;

                    if (lsOfCharts.Count < 1) return;

                    foreach (var chart in lsOfCharts)
                    {
                        // Null entries are skipped instead of ending the loop.
                        if (chart == null) continue;

                        SubscribeChartEvents(chart);
                        CreateDockContainer(chart, PowerSavingsPanel.GetChartTitle(chart, 579, 582), PanelKind.Chart, RibbonIcebergStrategyGeneral.GetChartGuid(chart, 788, '\u0338'));
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from one chart stops the charts after it, while containers already
                // created stay open.
                Logger.Main.Error(ex);
            }
        }
    } // End Of Class

} // End Of Namespace
