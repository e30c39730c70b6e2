/*
 * Pushes every stored legend cell through a shared legend routine, and sets the range slider's
 * maximum to a count clamped to at least 1. When the selected range ended close to the previous
 * maximum, the range is stretched so its end follows the new maximum.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.Portfolio.Resources.Controls;

#endregion

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
    {

        private void ProcessLegendCells()
        {
            // Only each entry's value is passed; the keys are not used here.
            foreach (var kvp in legendCells)
                Simulation.ApplyLegend<string, LegendCell>(kvp.Value, string.Empty, 684, 732);
        }

        private void ApplySliderRange(int m)
        {
            try
            {
                // Zero or negative counts become 1, so m = 0 sets a maximum of 1.
                if (m < 1)
                {
                    m = 1;
                }

                // Read before the maximum changes, so the check below compares against the old
                // value.
                var previousEnd = PortfolioSettingsControl4.GetSliderMaximum<NRangeSlider>(rangeSlider, 702, 'ˑ');

                ChartPartControl3.SetSliderMaximum<NRangeSlider>(rangeSlider, m, (char)651, 727);

                // With an old maximum of 10, an end of 9.8 differs by 0.2 and follows the new
                // maximum; an end of 5 stays put.
                if ((previousEnd - PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'ƀ', 'Ǡ').End) < 0.50d)
                {
                    rangeSlider.Range = new NRange1DD(PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, '\u0007', 'g').Begin, PortfolioSettingsControl4.GetSliderMaximum<NRangeSlider>(rangeSlider, 638, 'ȑ'));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure after the maximum is set leaves
                // the range unchanged.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
