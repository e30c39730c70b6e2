/*
 * Handles the chart's paint event to show a cursor readout. The stored cursor pixel is converted
 * to an X-axis value, which places a strip line, and the breakeven series is scanned with that
 * value to pick an index into the points array. The crosshair is then rebuilt from that point's
 * fields: first a row for the current input parameter (price, date, volatility or rate), then one
 * row for each enabled series, with some rows carrying an empty value. Any exception is logged and
 * swallowed, so it never leaves the handler.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Analysis;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorChart2D : UserControl
    {
        /// <summary>
        /// Runs on every paint and does two things: it moves the cursor strip line and it refreshes
        /// the crosshair. The readout therefore always follows the last stored CursorX.
        /// </summary>
        private void OnChartPaint(object d, ChartPaintEventArgs e)
        {
            // Ends as the number of breakeven points lying before the cursor value in the axis
            // direction, which is the position of the first point past it. It stays 0 when the
            // cursor is before every point.
            int index = 0;
            try
            {
                // Nothing is updated while not rendering or while CursorX is negative, so the
                // previous strip line and crosshair stay as they are.
                if (!this.IsRendering || this.chartState.CursorX < 0)
                    return;
                Axis axisX = this.chart.ChartAreas[0].AxisX;
                // PixelPositionToValue turns the pixel column into an axis value. The strip line's
                // IntervalOffset is then reused below as the search key.
                this.chartState.CursorStripLine.IntervalOffset = axisX.PixelPositionToValue(this.chartState.CursorX);
                // On a reversed axis, values fall from left to right, so the comparison flips.
                // Both loops assume the points are ordered along the axis. For example, X values
                // 10, 20, 30 with a cursor at 25 give index 2 on a normal axis.
                if (!axisX.IsReversed)
                {
                    foreach (DataPoint dataPoint in this.breakevenSeries.Points)
                    {
                        if (dataPoint.XValue > this.chartState.CursorStripLine.IntervalOffset)
                            break;
                        ++index;
                    }
                }
                else
                {
                    foreach (DataPoint dataPoint in this.breakevenSeries.Points)
                    {
                        if (dataPoint.XValue < this.chartState.CursorStripLine.IntervalOffset)
                            break;
                        ++index;
                    }
                }
                // The index is only bounded by 0 and 300 here. If the cursor is past every point,
                // the index equals the point count.
                if (index < 0 || index >= 300)
                    return;
                // The crosshair is cleared before the null check, so a missing point leaves it
                // empty rather than stale.
                this.chartState.CrossHair.Clear();
                ChartPoint point = this.points[index];
                if (point == null)
                    return;
                string format;
                // The first row labels the input parameter being swept. Any other InputParameter
                // value adds no such row.
                switch (this.chartState.Input.InputParameter)
                {
                    case InputParameterType.UnderlyingPrice:
                        // Builds the format from a looked-up prefix plus one '#' per underlying
                        // decimal, so 3 decimals append "###". With zero decimals, a cached format
                        // string is used instead.
                        format = this.chartState.UnderlyingDecimals > 0
                            ? frmVolatilityCalculator.LookupString(typeof(SymbolGridControl.ColumnIdMain), 2, 518045609) + new string('#', this.chartState.UnderlyingDecimals)
                            : ctlMontecarlo.GetCachedString(0, 12, 300327529);
                        this.chartState.CrossHair.AddOrUpdate(frmVolatilityCalculator.LookupString(typeof(DpdCalculator.OnErrorDelegate), 2, 518044600), this.accentColor, point.Tension.ToString(format, CultureInfo.InvariantCulture));
                        break;
                    case InputParameterType.AnalisysDate:
                        // For the date case, Left holds an OLE Automation date, which FromOADate
                        // converts before formatting.
                        DateTime date = DateTime.FromOADate(point.Left);
                        this.chartState.CrossHair.AddOrUpdate(frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel.ColumnId), 6, 518043926), this.accentColor, date.ToString(frmVolatilityCalculator.LookupString(typeof(frmVolatilityCalculator), 2, 518045362)));
                        break;
                    case InputParameterType.Volatility:
                        this.chartState.CrossHair.AddOrUpdate(SymbolDefinitionList.DecodeString(5, null, 235150566), this.accentColor, point.Scale.ToString(frmVolatilityCalculator.LookupString(typeof(ctlMontecarlo.DeviationCalculator), 4, 518044537), CultureInfo.InvariantCulture));
                        break;
                    case InputParameterType.RiskFreeRate:
                        this.chartState.CrossHair.AddOrUpdate(frmVolatilityCalculator.LookupString(typeof(DataSelectionItem), 6, 518044553), this.accentColor, point.Opacity.ToString(frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.DateSetPassthrough), 8, 518044533), CultureInfo.InvariantCulture));
                        break;
                }
                // Adds a row with an empty value after the parameter row, whichever case ran.
                this.chartState.CrossHair.AddOrUpdate(ProbabilityMapCalculator.DecodeString(438895218, null, 6, null), this.accentColor, string.Empty);

                // Records whether any option-value row was added, so the empty-valued row after
                // them appears only when at least one was.
                bool hasValues = false;
                if (this.ChartSeries.Enabled)
                {
                    // Uses the same decimal-driven format pattern as above, but driven by
                    // OptionDecimals. Top feeds the ChartSeries row and Right feeds the breakeven
                    // row.
                    string valueFormat = this.chartState.OptionDecimals > 0
                        ? frmVolatilityCalculator.LookupString(typeof(SymbolGridControl), 1, 518045610) + new string('#', this.chartState.OptionDecimals)
                        : ctlMontecarlo.GetCachedString(7, 22, 300327534);
                    this.chartState.CrossHair.AddOrUpdate(this.ChartSeries.LegendText, this.ChartSeries.Color, point.Top.ToString(valueFormat, CultureInfo.InvariantCulture));
                    hasValues = true;
                }
                if (this.breakevenSeries.Enabled)
                {
                    string valueFormat = this.chartState.OptionDecimals > 0
                        ? frmVolatilityCalculator.LookupString(typeof(SymbolDefinitionList), 6, 518045613) + new string('#', this.chartState.OptionDecimals)
                        : ctlMontecarlo.GetCachedString(0, 16, 300327529);
                    this.chartState.CrossHair.AddOrUpdate(this.breakevenSeries.LegendText, this.breakevenSeries.Color, point.Right.ToString(valueFormat, CultureInfo.InvariantCulture));
                    hasValues = true;
                }
                if (hasValues)
                    this.chartState.CrossHair.AddOrUpdate(PremiumIntelligenceData.LookupString(29, 4, 2000925368), this.accentColor, string.Empty);

                // Each remaining series reads a fixed field of the point (Bottom, Width, Spacing,
                // Offset, Height). Each is added only while its series is enabled, and they appear
                // in this order.
                if (this.chartState.ProfitSeries.Enabled)
                    this.chartState.CrossHair.AddOrUpdate(this.chartState.ProfitSeries.LegendText, this.chartState.ProfitSeries.Color, point.Bottom.ToString(frmVolatilityCalculator.LookupString(typeof(PropertyAccessors.ExplicitBlock72), 6, 518044006), CultureInfo.InvariantCulture));
                if (this.thirdSeries.Enabled)
                    this.chartState.CrossHair.AddOrUpdate(this.thirdSeries.LegendText, this.thirdSeries.Color, point.Width.ToString(frmVolatilityCalculator.LookupString(typeof(DpdChartControl.ErrorEventHolder), 2, 518044002), CultureInfo.InvariantCulture));
                if (this.SecondarySeries.Enabled)
                    this.chartState.CrossHair.AddOrUpdate(this.SecondarySeries.LegendText, this.SecondarySeries.Color, point.Spacing.ToString(frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl.AnalysisState), 7, 518044007), CultureInfo.InvariantCulture));
                if (this.chartState.ReferenceSeries.Enabled)
                    this.chartState.CrossHair.AddOrUpdate(this.chartState.ReferenceSeries.LegendText, this.chartState.ReferenceSeries.Color, point.Offset.ToString(frmVolatilityCalculator.LookupString(typeof(SymbolDefinition), 0, 518044000), CultureInfo.InvariantCulture));
                if (this.chartState.PrimarySeries.Enabled)
                    this.chartState.CrossHair.AddOrUpdate(this.chartState.PrimarySeries.LegendText, this.chartState.PrimarySeries.Color, point.Height.ToString(frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluatorChart3D), 8, 518044008), CultureInfo.InvariantCulture));
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown, so a failure during painting does not
                // escape the paint handler.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
