/*
 * Gathers cone points for one expiry and drives the volatility cone chart's legend and mouse
 * handling. BuildConeCurves picks the surface curve whose effective expiry matches the requested
 * one. It filters that curve's strike and volatility pairs by the optional volatilityValues set
 * and by a volatility range, then appends one labelled ConePoint per remaining strike to the
 * caller's list for the given day. OnCustomizeLegend replaces the chart's default legend with one
 * item per series, styled from that series. OnLegendMouseClick flips a series' Enabled flag when
 * its legend item is left-clicked, then calls RefreshChart so the change shows. ClearLabels
 * empties the labels and resets chartHost.Index, which OnChartMouseMove then overwrites with a
 * mouse coordinate while signalling stopEvent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Forms;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        /// <summary>
        /// Appends to points and never clears it, so the caller owns the list and may gather points
        /// for several days in it. A null points, surface or underlying ends the call with nothing
        /// added, and underlying is only null-checked here.
        /// </summary>
        void BuildConeCurves(TheoreticalSurface surface, DateTime expiry, OptionSeries series, Underlying underlying, List<ctlVolatilityCone.ConePoint> points, int day)
        {
        
            if (points == null)
                return;

            if (surface == null)
                return;

            if (underlying == null)
                return;

            object curve = null;

            // Only the first curve whose effective expiry equals expiry under AreDatesEqual is
            // used, because the loop breaks on it. Later matches are ignored, and if nothing
            // matches, no points are added.
            foreach (KeyValuePair<double, TheoreticalCurve> entry in surface.Curves)
            {
                if (entry.Value == null)
                    continue;

                if (!IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.AreDatesEqual(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetEffectiveExpiryDate<TheoreticalCurve>(entry.Value, '³', 209), expiry, 'ʾ', 679))
                    continue;

                curve = entry.Value;
                
                break;
            }

            if (curve == null)
                return;

            if (!(curve is TheoreticalCurve))
                return;

            foreach (KeyValuePair<double, double> value in ((TheoreticalCurve)curve).EffectiveValues)
            {
                // A null or empty volatilityValues means no filtering. Otherwise only strikes,
                // which are the dictionary keys, that appear in the set are kept.
                if (volatilityValues != null)
                {
                    if (volatilityValues.Count > 0)
                    {
                        if (!volatilityValues.Contains(value.Key))
                            continue;
                    }
                }

                double volatility = value.Value;

                // Both bounds are exclusive: 0.2 and 1000 are dropped and 0.25 is kept. Because
                // the checks are negated comparisons, a NaN volatility fails them and is skipped
                // as well.
                if (!(volatility > 0.2))
                    continue;
            
                if (!(volatility < 1000))
                    continue;
           
                // The prefix depends only on whether series is PUT; every other series value gets
                // the second string.
                string prefix = (series == OptionSeries.PUT) ? StringTable.LookupString(12L, 6, 1668618967, null) : IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673234);

                string format = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761921, 8, 0);

                double strike = value.Key;

                string strikeText = strike.ToString(IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263563, typeof(ImpliedVolatilityChart2)), SnapshotCache.GetCulture('ƀ', 400));

                DateTime curveExpiry = IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetEffectiveExpiryDate<TheoreticalCurve>((TheoreticalCurve)curve, 'ͷ', 789);

                // The label joins the prefix with the format text, filled with the formatted
                // strike and the matched curve's expiry date. All points from this call share the
                // same day.
                string label = VolatilityViewSettings.ConcatStrings<string, string>(prefix, ChartPartControl.FormatText<string, object, object>(format, strikeText, ChartPartControl.FormatDate<string>(ref curveExpiry, IxroLio.Volatility.Properties.Resources.LookupString(3, null, 684263613, typeof(VolatilityViewSettings)), 881, 821), 1013, 990), 498, 'ƛ');

                ctlVolatilityCone.ConePoint point = new ctlVolatilityCone.ConePoint
                {
                    Day = day,
                    Label = label,
                    Volatility = volatility,
                };

                ctlVolatilityCone.ConePoint added = point;

                points.Add(added);
            }
        }

        /// <summary>
        /// Each early return leaves every series unchanged. This covers buttons other than left,
        /// hits that are null or not legend items, and legend items with an empty series name.
        /// </summary>
        void OnLegendMouseClick(object sender, MouseEventArgs e)
        {
            HitTestResult hit = null;
            LegendItem legendItem = null;

            if (FrmTriggerLevels.GetMouseButton<MouseEventArgs>(e, '\'', 102) != MouseButtons.Left)
                return;

            hit = SnapshotCache.HitTestChart<Chart>(chartHost.Chart, IxroLio.Volatility.Properties.Resources.GetMouseCoordinate<MouseEventArgs>(e, 698, 665), IxroLio.Volatility.Properties.Resources.GetMouseCoordinate<MouseEventArgs>(e, 358, 322), 'ͱ', 803) as HitTestResult;

            if (hit == null)
                return;

            if (SnapshotCache.GetElementType<HitTestResult>(hit, 'ʊ', 725) != ChartElementType.LegendItem)
                return;

            legendItem = CtlRealTimeImpliedVolatility.GetHitTestObject<HitTestResult>(hit, 625, 'ɑ') as LegendItem;

            if (!(legendItem is LegendItem))
                return;

            if (VolatilityViewSettings.IsTextEmpty<string>(IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetLegendSeriesName<LegendItem>(legendItem, 856, 883), '+', 33))
                return;

            Series clickedSeries = chartHost.Chart.Series[legendItem.SeriesName] as Series;

            if (clickedSeries == null)
                return;

            // Toggling keeps the series in the collection, so OnCustomizeLegend still lists it and
            // a second click restores it.
            clickedSeries.Enabled = !clickedSeries.Enabled;

            RefreshChart();
        }

        void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            // Default items are cleared and rebuilt, one per series in collection order, so
            // disabled series still get an entry that can be clicked again.
            ImpliedVolatilityChart.GetLegendItems<CustomizeLegendEventArgs>(e, 149, 'ß').Clear();
             
            foreach (Series series in SerializationExtensions.GetSeriesCollection<Chart>(chartHost.Chart, 278, 350)) {

                if (!(series is Series))
                    continue;

                LegendItem item = new LegendItem();

                UiPropertyHelpers.SetLegendImageStyle<LegendItem>(item, LegendImageStyle.Line, 73, 33);
                CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(item, SnapshotCache.GetPointColor(series, 553, 615), 941, 910);
                ChartPartControl.ApplyLegendItemStyle<LegendItem>(item, ImpliedVolatilityChart.GetBorderWidth<DataPointCustomProperties>(series, 203, 158), 728, 643);
                IVCompareDataSerializationSupport.SetBorderDashStyle<LegendItem>(item, ctlVolatility.GetBorderDashStyle<DataPointCustomProperties>(series, 697, 699), '͌', '̙');
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetLegendItemColor<LegendItem>(item, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetPointColor(series, 701, 739), 707, 'ʦ');
                CtlRealTimeImpliedVolatility.SetLegendItemColors<LegendItem>(item, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetPointColor(series, 980, 907), 319, 283);
                IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetMarkerBorderWidth<LegendItem>(item, SerializationExtensions.GetMarkerBorderWidth<DataPointCustomProperties>(series, 782, '͋'), 'Ŧ', 383);
                IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.SetLegendItemMarkerColor<LegendItem>(item, SnapshotCache.GetPointColor(series, 10, 69), 186, 'ÿ');
                ChartPartControl.ApplyLegendItemStyle<LegendItem>(item, FrmTriggerLevels.GetMarkerSize<DataPointCustomProperties>(series, '͌', 774), 956, 992);
                CtlRealTimeImpliedVolatility.SetLegendItemMarkerStyle<LegendItem>(item, ChartPartControl.GetMarkerStyle<DataPointCustomProperties>(series, 478, 448), 823, 778);
                IxroLio.Volatility.Resources.CtlSkewness.SetLegendItemSeriesName<LegendItem, string>(item, CtlRealTimeImpliedVolatility.GetChartElementName<ChartNamedElement>(series, 698, 696), 'Ȁ', 577);

                // A line image is the default, replaced by a marker for Area series and a
                // rectangle for Range series.
                SeriesChartType chartType = FrmTriggerLevels.GetChartType<Series>(series, 685, 682);

                if (chartType == SeriesChartType.Area)
                    item.ImageStyle = LegendImageStyle.Marker;
                else if (chartType == SeriesChartType.Range)
                    item.ImageStyle = LegendImageStyle.Rectangle;

                item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                // A disabled series is drawn with secondaryColor text, which is how the toggle
                // made in OnLegendMouseClick shows in the legend. LegendText is used when set,
                // otherwise the series Name.
                LegendCell cell = new LegendCell() {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text,
                    ForeColor = series.Enabled ? primaryColor : secondaryColor,
                    Text = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText
                };
                
                item.Cells.Add(cell);
                e.LegendItems.Add(item);
            }
        }

        void ClearLabels(object sender, EventArgs e)
        {
            SetControlText<string, Control>(titleLabel, string.Empty, 171, 134);
            SetControlText<string, Control>(chartHost.StatusLabel, string.Empty, 26, 55);
            SetControlText<string, Control>(chartHost.TitleLabel, string.Empty, 663, 698);
            SetControlText<string, Control>(lowerLabel, string.Empty, 251, 214);
            SetControlText<string, Control>(lowerValueLabel, string.Empty, 184, 149);

            _statusLabel.Text = string.Empty;
            
            // Index is reset together with the labels, and OnChartMouseMove writes a coordinate
            // back into it on the next move.
            chartHost.Index = -1;
        }

        void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            // Each move stores a coordinate taken from the mouse event, and stopEvent is set only
            // when it exists, so a null handle is skipped.
            chartHost.Index = IxroLio.Volatility.Properties.Resources.GetMouseCoordinate<MouseEventArgs>(e, 484, 455);

            if (stopEvent != null)
                stopEvent.Set();
        }
    }
}
