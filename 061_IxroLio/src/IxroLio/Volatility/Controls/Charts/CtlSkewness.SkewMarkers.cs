/*
 * Draws level, axis, call and put markers over the skewness chart's plot area during a paint
 * event. The handler turns the first chart area's relative position into pixel sizes, then turns
 * the inner plot position into a pixel rectangle. It passes that rectangle and a shared offset to
 * each marker's Paint, in that order. The axis, call and put markers pick a color by comparing the
 * new value with the one stored at the previous paint, then store the new value. Any exception is
 * logged instead of leaving the handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Forms;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness : AbstractPartControl
    {
        private void DrawSkewMarkers(object d, PaintEventArgs m)
        {
            try
            {
                // Nothing is drawn in the designer, or without a strategy to place markers
                // against.
                if (DesignMode)
                {
                    return;
                }
                if (strategy == null)
                {
                    return;
                }

                Chart chart = simplifiedView.ChartControl;
                ChartArea chartArea = chart.ChartAreas[0];
                Size size = VolatilityCharts.ColorPickerForm.GetClientSize(chart, 316, 257);

                // Area values are multiplied by a chart size dimension and divided by 100, so they
                // act as percentages: 50 on an 800-pixel-wide chart gives 400 pixels. markerOffset
                // is scaled the same way and goes unchanged to every marker.
                float areaWidth = FrmTriggerLevels.GetElementWidth(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPosition(chartArea, 694, 672), 995, 'ϰ') * CtlRealTimeImpliedVolatility.GetSizeDimension(ref size, 940, 950) / 100f;
                float markerOffset = ctlImpliedCompare.GetPositionValue(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPosition(chartArea, 316, 298), 'ê', 218) * CtlRealTimeImpliedVolatility.GetSizeDimension(ref size, 759, 748) / 100f;
                float areaHeight = ctlImpliedCompare.GetPositionValue(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPosition(chartArea, 776, 798), 'ϓ', 994) * CtlRealTimeImpliedVolatility.GetSizeDimension(ref size, 761, 738) / 100f;

                // Inner-plot values are percentages of the chart area, so they are scaled by the
                // area's pixel size, not the chart's: 10 of a 400-pixel-wide area gives a plotX of
                // 40.
                float plotX = ctlImpliedCompare.GetPositionValue(CtlRealTimeImpliedVolatility.GetInnerPlotPosition(chartArea, 'ˣ', 741), '˂', 749) * areaWidth / 100f;
                float plotWidth = FrmTriggerLevels.GetElementWidth(CtlRealTimeImpliedVolatility.GetInnerPlotPosition(chartArea, '\t', 15), 992, 'ϳ') * areaWidth / 100f;
                float plotY = ctlImpliedCompare.GetPositionValue(CtlRealTimeImpliedVolatility.GetInnerPlotPosition(chartArea, '»', 189), 'Ķ', 262) * areaHeight / 100f;
                float plotHeight = ctlImpliedCompare.GetPositionValue(CtlRealTimeImpliedVolatility.GetInnerPlotPosition(chartArea, 'Ħ', 288), 'ˍ', 764) * areaHeight / 100f;

                Rectangle bounds = new Rectangle(
                    (int)VolatilityCharts.ColorPickerForm.RoundOrCeil(plotX, 'ū', 'Ĩ'),
                    (int)VolatilityCharts.ColorPickerForm.RoundOrCeil(plotY, 'i', '*'),
                    (int)VolatilityCharts.ColorPickerForm.RoundOrCeil(plotWidth, 'Ġ', 'ţ'),
                    (int)VolatilityCharts.ColorPickerForm.RoundOrCeil(plotHeight, '̓', '̀'));

                // The level marker is drawn only when the lower strip exists and its offset passes
                // the price check. The offset is read again for painting.
                if (levelMarker != null && simplifiedView.LowerStrip != null
                    && VolatilityCharts.ColorPickerForm.CheckPriceValid(Properties.Resources.GetStripLineOffset(simplifiedView.LowerStrip, 392, 'ƹ'), 'ʒ', 674))
                {
                    levelMarker.Paint(m.Graphics, Font, bounds, Properties.Resources.GetStripLineOffset(simplifiedView.LowerStrip, 564, 'ȅ'), (double)markerOffset);
                }

                if (axisMarker != null && strategy != null)
                {
                    var underlying = IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 10, 2);
                    if (underlying != null && Selection != null)
                    {
                        double skewness = VolatilityCharts.ImpliedVolatilityChart.GetNetPriceValue(
                            underlying,
                            IxroLio.Volatility.Resources.CtlSkewness.GetAnalysisDate(strategy, 321, 'Ă'),
                            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetTradingClass(Selection, 247, 165),
                            IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetExpiry(Selection, 659, 718),
                            IVCompareDataSerializationSupport.GetLastPrice(underlying, 241, '¿'),
                            866, 827);

                        // Only a positive result is drawn. Zero, negative or NaN leave the marker
                        // and the stored MinValue unchanged.
                        if (skewness > double.Epsilon)
                        {
                            // A value above the one from the last paint gets LowerColor, otherwise
                            // accentColor2. Unlike the call and put markers, an unchanged value
                            // has no color of its own.
                            if (skewness > simplifiedView.MinValue)
                            {
                                Properties.Resources.SetMarkerBackColor(axisMarker, simplifiedView.LowerColor, '͑', 825);
                            }
                            else
                            {
                                Properties.Resources.SetMarkerBackColor(axisMarker, accentColor2, '̚', 882);
                            }
                            // Storing the value after the comparison makes the next paint compare
                            // against it: 0.3 after 0.2 paints LowerColor, then 0.25 paints
                            // accentColor2.
                            simplifiedView.MinValue = skewness;
                            axisMarker.Paint(m.Graphics, Font, bounds, skewness, (double)markerOffset);
                        }
                    }
                }

                SkewnessStatus status = skewCalculator.Status;
                // Without a status only the call and put markers are skipped, because the level
                // and axis markers are already painted.
                if (status == null)
                {
                    return;
                }

                double callStrike = status.CallStrike;
                if (callMarker != null && callStrike.IsValidPrice())
                {
                    // A strike equal to currentSkew within double.Epsilon counts as unchanged and
                    // gets MarkerColor. A rise gets LowerColor and a fall gets accentColor2.
                    if (Math.Abs(callStrike - currentSkew) > double.Epsilon)
                    {
                        if (callStrike > currentSkew)
                        {
                            callMarker.BackgroundColor = simplifiedView.LowerColor;
                        }
                        else
                        {
                            callMarker.BackgroundColor = accentColor2;
                        }
                    }
                    else
                    {
                        callMarker.BackgroundColor = simplifiedView.MarkerColor;
                    }
                    // Updating after the color choice matters. Otherwise each paint would compare
                    // the strike with itself and always show MarkerColor.
                    currentSkew = callStrike;
                    callMarker.Paint(m.Graphics, Font, bounds, callStrike, (double)markerOffset);
                }

                double putStrike = status.PutStrike;
                if (simplifiedView.ValueMarker != null && putStrike.IsValidPrice())
                {
                    // The put marker repeats the call logic but keeps its previous strike in
                    // simplifiedView.MaxValue.
                    if (Math.Abs(putStrike - simplifiedView.MaxValue) > double.Epsilon)
                    {
                        if (putStrike > simplifiedView.MaxValue)
                        {
                            simplifiedView.ValueMarker.BackgroundColor = simplifiedView.LowerColor;
                        }
                        else
                        {
                            simplifiedView.ValueMarker.BackgroundColor = accentColor2;
                        }
                    }
                    else
                    {
                        simplifiedView.ValueMarker.BackgroundColor = simplifiedView.MarkerColor;
                    }
                    simplifiedView.MaxValue = putStrike;
                    simplifiedView.ValueMarker.Paint(m.Graphics, Font, bounds, putStrike, (double)markerOffset);
                }
            }
            catch (Exception ex)
            {
                // After a logged error, the rest of the markers are skipped for this paint only.
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
