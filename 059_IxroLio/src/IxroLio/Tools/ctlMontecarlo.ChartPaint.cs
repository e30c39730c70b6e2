/*
 * Shows the chart's values at a pixel position on the X axis and rebuilds its legend. OnChartPaint
 * converts simulationState.RowCount from pixels to an X value, rounds it to a point index and
 * writes that point's values from eight series into six labels. It then moves the first X-axis
 * strip line to the same X value. OnCustomizeLegend replaces the default legend with one
 * hand-built item for each series shown in the legend. Both handlers read the chart and the
 * colours from the shared simulationState.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo
    {

    private void OnChartPaint(object sender, ChartPaintEventArgs e)
        {
            try
            {
                // Stays negative infinity when RowCount is not above double.Epsilon, so the strip
                // line at the end is given that value in that case.
                double myPaint = double.NegativeInfinity;

                // All six labels are blanked first, so any early return below leaves them empty
                // rather than holding values from an earlier paint.
                simulationState.ProgressLabel4.Text = string.Empty;
                simulationState.InputLabel6.Text = string.Empty;
                simulationState.ProgressLabel5.Text = string.Empty;
                CountLabel.Text = string.Empty;
                simulationState.ProgressLabel6.Text = string.Empty;
                simulationState.ProgressLabel7.Text = string.Empty;

                if (simulationState.RowCount > double.Epsilon)
                {
                    // PixelPositionToValue maps a pixel coordinate to an X-axis value.
                    myPaint = simulationState.ResultChart.ChartAreas[0].AxisX.PixelPositionToValue(simulationState.RowCount);
                    simulationState.ProgressLabel4.Text = myPaint.ToString(ProbabilityMapCalculator.DecodeString(438896270, null, 5, null));

                    // The series are taken by position, so the chart must hold at least eight
                    // series in this order; if it holds fewer, the indexer throws and the catch
                    // below logs the error.
                    Series mSerie = simulationState.ResultChart.Series[0];
                    Series mCallsInOutSeries = simulationState.ResultChart.Series[1];
                    Series mInSeries = simulationState.ResultChart.Series[2];
                    Series mOutSeries = simulationState.ResultChart.Series[3];
                    Series mPutsInOutSeries = simulationState.ResultChart.Series[4];
                    Series mPutsInSeries = simulationState.ResultChart.Series[5];
                    Series mPutsOutSeries = simulationState.ResultChart.Series[6];
                    Series mTotalSeries = simulationState.ResultChart.Series[7];

                    if (mInSeries == null || mOutSeries == null || mPutsInOutSeries == null || mPutsInSeries == null
                        || mPutsOutSeries == null || mTotalSeries == null || mSerie == null || mCallsInOutSeries == null)
                    {
                        return;
                    }

                    // Every series must hold as many points as mOutSeries, so that one index picks
                    // the matching point in each of them; on any mismatch nothing is shown.
                    if (mOutSeries.Points.Count != mInSeries.Points.Count
                        || mOutSeries.Points.Count != mPutsInSeries.Points.Count
                        || mOutSeries.Points.Count != mPutsInOutSeries.Points.Count
                        || mOutSeries.Points.Count != mTotalSeries.Points.Count
                        || mOutSeries.Points.Count != mPutsOutSeries.Points.Count
                        || mOutSeries.Points.Count != mSerie.Points.Count
                        || mOutSeries.Points.Count != mCallsInOutSeries.Points.Count)
                    {
                        return;
                    }

                    // The number format is a decoded prefix followed by ColumnCount.
                    string valueFormat = string.Concat(ProbabilityMapCalculator.DecodeString(438896271, null, 0, null), simulationState.ColumnCount.ToString());

                    // Math.Round uses banker's rounding by default: 3.6 becomes index 4, but 2.5
                    // becomes 2.
                    int mXPosition = (int)Math.Round(myPaint);
                    // An X value outside the point range returns here. This also skips the strip
                    // line update, so the strip line keeps its last offset.
                    if (mXPosition < 0 || mXPosition >= mOutSeries.Points.Count)
                    {
                        return;
                    }

                    simulationState.InputLabel6.Text = FormatPointValue(valueFormat, mCallsInOutSeries, mXPosition, 0);
                    simulationState.ProgressLabel5.Text = string.Format(PremiumIntelligenceData.LookupString(13, 1, 2000926370), FormatPointValue(valueFormat, mInSeries, mXPosition, 0), FormatPointValue(valueFormat, mOutSeries, mXPosition, 0));
                    CountLabel.Text = string.Format(PremiumIntelligenceData.LookupString(15, 6, 2000926373), FormatPointValue(valueFormat, mPutsInOutSeries, mXPosition, 0), FormatPointValue(valueFormat, mPutsInSeries, mXPosition, 0));
                    simulationState.ProgressLabel6.Text = string.Format(PremiumIntelligenceData.LookupString(20, 5, 2000926374), FormatPointValue(valueFormat, mPutsOutSeries, mXPosition, 0), FormatPointValue(valueFormat, mTotalSeries, mXPosition, 0));
                    // mSerie is formatted twice at the same index, once with a final argument of 0
                    // and once with 1.
                    simulationState.ProgressLabel7.Text = string.Format(PremiumIntelligenceData.LookupString(18, 7, 2000926372), FormatPointValue(valueFormat, mSerie, mXPosition, 0), FormatPointValue(valueFormat, mSerie, mXPosition, 1));
                }

                // Only reached when no early return was taken. It places the strip line at the X
                // value shown in ProgressLabel4.
                simulationState.ResultChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = myPaint;
            }
            catch (Exception ex)
            {
                // Any exception thrown while painting is logged and not rethrown, so a failure
                // here does not stop the chart from being drawn.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

    private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            // The canvas luminance is computed once and then used for every legend item.
            int canvasLuminance = PremiumIntelligenceUi.PremiumEntryList.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);

            // The default legend items are discarded, so only the items built below appear.
            e.LegendItems.Clear();

            foreach (Series mSerie in simulationState.ResultChart.Series)
            {
                if (!mSerie.IsVisibleInLegend)
                {
                    continue;
                }

                string legendText = mSerie.LegendText;
                // A null or empty LegendText falls back to the series name.
                if (string.IsNullOrEmpty(legendText))
                {
                    legendText = mSerie.Name;
                }

                LegendItem legendItem = new LegendItem();
                legendItem.BorderWidth = mSerie.BorderWidth;
                legendItem.BorderColor = mSerie.BorderColor;
                legendItem.Color = mSerie.Color;
                legendItem.ImageStyle = LegendImageStyle.Rectangle;
                legendItem.SeriesName = mSerie.Name;

                LegendCell legendCell = new LegendCell();
                legendCell.CellType = LegendCellType.SeriesSymbol;
                legendCell.Text = string.Empty;
                legendCell.Alignment = ContentAlignment.MiddleCenter;

                // A luminance above 127 doubles the height of the symbol. For example, a symbol
                // size of 12×6 becomes 12×12.
                if (canvasLuminance > 127)
                {
                    Size symbolSize = legendCell.SeriesSymbolSize;
                    symbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
                    legendCell.SeriesSymbolSize = symbolSize;
                }

                legendItem.Cells.Add(legendCell);

                legendCell = new LegendCell { Alignment = ContentAlignment.MiddleLeft, CellType = LegendCellType.Text };
                // The text of enabled series uses SecondaryColor and the text of disabled series
                // uses PrimaryColor.
                if (mSerie.Enabled)
                {
                    legendCell.ForeColor = simulationState.SecondaryColor;
                }
                else
                {
                    legendCell.ForeColor = simulationState.PrimaryColor;
                }

                legendCell.Text = legendText;
                legendItem.Cells.Add(legendCell);

                e.LegendItems.Add(legendItem);
            }
        }
        }
}
