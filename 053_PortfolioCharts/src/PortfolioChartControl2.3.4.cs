/*
 * Part of a chart control: clears the text of every legend cell held in chartState, and applies a
 * new maximum to a range slider, rebuilding its range when the range end sits near a slider value
 * read earlier.
 */
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {

        private void ProcessLegendCells()
        {
            foreach (KeyValuePair<Series, LegendCell> @as in chartState.LegendCells)
            {
                ctlStrategiesQuickAlerts.SetLegendCellText<LegendCell, string>(@as.Value, string.Empty, 'ƨ', 400);
            }
        }

        private void ApplyRangeSelection(int m)
        {
            try
            {
                // Values below 1 are raised to 1, so 0 or -5 becomes 1.
                if (m < 1)
                {
                    m = 1;
                }

                // Read before the maximum changes, so the check below compares against the earlier
                // value.
                double mn = ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 795, 858);
                ChartPartControl3.SetSliderMaximum<NRangeSlider>(rangeSlider, m, 'S', 4);

                // Example: mn 10 and end 9.7 give 0.3, below 0.5, so the range keeps its begin and
                // takes a freshly read value as end.
                if (mn - PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, '̚', 876).End < 0.5)
                {
                    rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(PayoffColorPanel.GetRange<NRangeSlider>(rangeSlider, 'Ť', 274).Begin, ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 179, 242));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

    }

}
