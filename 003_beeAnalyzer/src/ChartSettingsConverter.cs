/*
 * Captures a chart's current colors into a settings object, in one form for aggregate charts and
 * one for single-signal charts. Each Chart method builds a new settings object and copies the
 * series color when a series is present. It then reads the background, grid, inner-area and text
 * colors. The MyChart methods read nothing from the chart and return the settings the control
 * already holds; both Chart methods need at least one chart area.
 */
using fenviLin;
using System.Windows.Forms.DataVisualization.Charting;

namespace ႷႷ
{
    /// <summary>
    /// Marks the class as a module, so callers use its static methods without creating an instance.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class ChartSettingsConverter
    {
        public static Aggregate_Chart_Settings ChartToAggregateChartSettings(Chart chart)
        {
            Aggregate_Chart_Settings result_Aggregate_Chart_Settings = new Aggregate_Chart_Settings();

            // With no series, the aggregate series color keeps whatever default the new settings
            // object has.
            if (chart.Series.Count > 0)
            {
                // The series is picked by a computed key rather than by position, unlike the
                // single-signal method, which takes the first series.
                Series series_Serie_cmb_Series = chart.Series[ႼႠ.Ⴀ(1376381073, 5, typeof(beeAnalyzer.SupportoGrafici))];

                if (!beeAnalyzer.BackTestReport_Weekly.ႨႳ<object>(series_Serie_cmb_Series, 177, 'ù'))
                {
                    result_Aggregate_Chart_Settings.AggregateSerie_color = beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴃ<DataPointCustomProperties>(series_Serie_cmb_Series, 'ʈ', 739);
                }

            }

            result_Aggregate_Chart_Settings.backgroundBottom_Color = ႼႷ.Ⴐ<Chart>(chart, 370, 309);
            result_Aggregate_Chart_Settings.BackgroundTop_Color = ႼႷ.Ⴐ<Chart>(chart, 171, 227);

            result_Aggregate_Chart_Settings.Grid_color = beeAnalyzer.Tools.Ⴅ<Grid>(beeAnalyzer.BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(ႼႷ.Ⴗ<ChartArea>(chart.ChartAreas[0], 131, 138), 344, 380), 387, 410);

            // Inner colors come from the first chart area only: BackSecondaryColor is stored as
            // the bottom color and BackColor as the top.
            result_Aggregate_Chart_Settings.InnerbackgroundBottom_color = chart.ChartAreas[0].BackSecondaryColor;
            result_Aggregate_Chart_Settings.InnerBackgroundTop_color = chart.ChartAreas[0].BackColor;

            // The text color is taken from the X axis labels alone; Y axis label colors are not
            // read.
            result_Aggregate_Chart_Settings.Text_color = chart.ChartAreas[0].AxisX.LabelStyle.ForeColor;

            return result_Aggregate_Chart_Settings;
        }

        /// <summary>
        /// Returns the settings object held on the control without reading any chart properties.
        /// </summary>
        public static Aggregate_Chart_Settings MyChartToAggregateChartSettings(beeAnalyzer.MyChart myChart)
        {
            return myChart.My_Aggregate_Chart_Settings;
        }
        public static SingleSignal_Chart_Settings ChartToSingleSignalChartSettings(Chart chart)
        {
            SingleSignal_Chart_Settings result_SingleSignal_Chart_Settings = new SingleSignal_Chart_Settings();

            // As in the aggregate method, an empty series list leaves the signal series color
            // unset.
            if (chart.Series.Count > 0)
            {
                Series series_Serie_cmb_Series = chart.Series[0];

                if (!beeAnalyzer.BackTestReport_Weekly.ႨႳ<object>(series_Serie_cmb_Series, 149, 'Ý'))
                {
                    result_SingleSignal_Chart_Settings.SignalSerie_color = beeAnalyzer.BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.TagPerInterval.Ⴃ<DataPointCustomProperties>(series_Serie_cmb_Series, 'ͤ', 783);
                }
            }

            result_SingleSignal_Chart_Settings.backgroundBottom_Color = ႼႷ.Ⴐ<Chart>(chart, 967, 896);
            result_SingleSignal_Chart_Settings.BackgroundTop_Color = ႼႷ.Ⴐ<Chart>(chart, 444, 500);

            result_SingleSignal_Chart_Settings.Grid_color = beeAnalyzer.Tools.Ⴅ<Grid>(beeAnalyzer.BackTestReport_AGGREGATE_GANTT.ႨႰ<Axis>(ႼႷ.Ⴗ<ChartArea>(chart.ChartAreas[0], 658, 667), 614, 578), 864, 889);
            // Indexing ChartAreas[0] throws when the chart has no chart area, so callers must pass
            // a chart with at least one.
            result_SingleSignal_Chart_Settings.InnerbackgroundBottom_color = chart.ChartAreas[0].BackSecondaryColor;
            result_SingleSignal_Chart_Settings.InnerBackgroundTop_color = chart.ChartAreas[0].BackColor;

            result_SingleSignal_Chart_Settings.Text_color = chart.ChartAreas[0].AxisX.LabelStyle.ForeColor;

            return result_SingleSignal_Chart_Settings;
        }
        /// <summary>
        /// Returns the single-signal settings already stored on the control, with no chart reading.
        /// </summary>
        public static SingleSignal_Chart_Settings MyChartToSingleSignalChartSettings(beeAnalyzer.MyChart myChart)
        {
            return myChart.My_SingleSignal_Chart_Settings;
        }
    }
}
