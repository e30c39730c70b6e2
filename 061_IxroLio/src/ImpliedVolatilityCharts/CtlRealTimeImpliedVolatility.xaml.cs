/*
 * Keeps the chart series and their paired labels in line with the selected stock volatility
 * reference and with each other, then builds a caption from the series that stay on. While isReady
 * is false, UpdateSeriesVisibility turns off the derived series that matches the chosen reference,
 * copies each result to two labels, and joins a caption text for each enabled series. When isReady
 * is true it only hides the caption. In both cases it then sets six more label pairs from their
 * source series and calls HandleRangeSliderChanged last.
 */
using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;

namespace ImpliedVolatilityCharts
{
    internal sealed partial class VolatilityChartPanel : AbstractPartControl
    {
        private void UpdateSeriesVisibility()
        {
            if (!isReady)
            {
                // Each of these six lines pairs a derived series with a source series. The derived
                // series is on only when its source is on and the reference is not its matching
                // value: with StockReference HV30, coneSeries is off even when TertiarySeries is
                // enabled.
                coneSeries.Enabled = chartControls.StockReference != StockVolatilityReference.HV30 && chartControls.TertiarySeries.Enabled;
                chartControls.LowerBandSeries.Enabled = chartControls.StockReference != StockVolatilityReference.HV50 && chartControls.ForecastSeries.Enabled;
                skewSeries.Enabled = chartControls.StockReference != StockVolatilityReference.HV75 && historicalSeries.Enabled;
                chartControls.MidSeries.Enabled = chartControls.StockReference != StockVolatilityReference.HV100 && chartControls.UpperBandSeries.Enabled;
                chartControls.VolumeSeries.Enabled = chartControls.StockReference != StockVolatilityReference.HV150 && impliedSeries.Enabled;
                chartControls.SignalSeries.Enabled = chartControls.StockReference != StockVolatilityReference.VolatilityIndex && chartControls.SecondarySeries.Enabled;

                // These lines run after the series assignments so that each label pair follows the
                // Enabled values just computed. The chained assignment gives both labels of a pair
                // the same flag.
                footerLabel.Visible = chartControls.DateLabel.Visible = coneSeries.Enabled;
                indexValueLabel.Visible = chartControls.TimeLabel.Visible = chartControls.LowerBandSeries.Enabled;
                chartControls.ChangeLabel.Visible = chartControls.StatusLabel.Visible = skewSeries.Enabled;
                hv75LabelValue.Visible = hv75Chart.Visible = chartControls.MidSeries.Enabled;
                chartControls.HighLabel.Visible = hv150Chart.Visible = chartControls.VolumeSeries.Enabled;
                chartControls.ValueLabel.Visible = chartControls.VolumeLabel.Visible = chartControls.SignalSeries.Enabled;

                // The caption step is skipped when no caption label exists, but the series and
                // label updates above still apply.
                if (captionLabel != null)
                {
                    // hvname stays empty if StockReference matches none of the cases below, and
                    // each caption text is then formatted with an empty name.
                    string hvname = string.Empty;

                    switch (chartControls.StockReference)
                    {
                        case StockVolatilityReference.VolatilityIndex:
                            hvname = CtlRealTimeImpliedVolatility.GetString(3, 1387050810, null, 'ï');
                            break;
                        case StockVolatilityReference.HV30:
                            hvname = ctlVolatilityCone.GetString(null, 1377524682, 8);
                            break;
                        case StockVolatilityReference.HV50:
                            hvname = CtlRealTimeImpliedVolatility.GetString(4, 1387050946, null, 'í');
                            break;
                        case StockVolatilityReference.HV75:
                            hvname = ctlVolatilityCone.GetString(null, 1377524695, 6);
                            break;
                        case StockVolatilityReference.HV100:
                            hvname = ctlVolatilityCone.GetString(null, 1377524789, 7);
                            break;
                        case StockVolatilityReference.HV150:
                            hvname = CtlRealTimeImpliedVolatility.GetString(6, 1387050960, null, '\u0003');
                            break;
                    }

                    // One text is added for each enabled derived series, in the fixed order below,
                    // with hvname filled into each format string.
                    List<string> items = new List<string>();

                    if (chartControls.SignalSeries.Enabled)
                        items.Add(string.Format(CtlSkewness.GetString(2, 1281523300, null), hvname));
                    if (coneSeries.Enabled)
                        items.Add(string.Format(ctlHistoryProbabilityVolatilityCone.GetString(2, 96587609, 5L), hvname));
                    if (chartControls.LowerBandSeries.Enabled)
                        items.Add(string.Format(ctlHistoryProbabilityVolatilityCone.GetString(4, 96587618, 13L), hvname));
                    if (skewSeries.Enabled)
                        items.Add(string.Format(CtlSkewness.GetString(4, 1281523277, null), hvname));
                    if (chartControls.MidSeries.Enabled)
                        items.Add(string.Format(CtlSkewness.GetString(3, 1281523287, null), hvname));
                    if (chartControls.VolumeSeries.Enabled)
                        items.Add(string.Format(CtlSkewness.GetString(3, 1281523361, null), hvname));

                    // The texts are joined with a separator string and then trimmed. The caption
                    // is shown only when the result is non-empty, so it is hidden when no derived
                    // series is enabled.
                    captionLabel.Text = string.Join(CtlSkewness.GetString(4, 1281523340, null), (IEnumerable<string>)items).Trim();
                    captionLabel.Visible = !string.IsNullOrEmpty(captionLabel.Text);
                }
            }
            else if (captionLabel != null)
            {
                captionLabel.Visible = false;
            }

            // These pairs follow the source series and are updated whether or not isReady is set.
            hv100Label.Visible = hv30LabelValue.Visible = chartControls.SecondarySeries.Enabled;
            hv50LabelCaption.Visible = valueLabel.Visible = chartControls.TertiarySeries.Enabled;
            headerLabel.Visible = dateLabel2.Visible = chartControls.ForecastSeries.Enabled;
            chartControls.TitleLabel.Visible = chartControls.CloseLabel.Visible = historicalSeries.Enabled;
            chartControls.SubtitleLabel.Visible = hv75Label.Visible = chartControls.UpperBandSeries.Enabled;
            footerLabel2.Visible = hv150Label.Visible = impliedSeries.Enabled;

            // Null sender and arguments. The call runs after every visibility change above.
            HandleRangeSliderChanged(null, null);
        }
    }
}
