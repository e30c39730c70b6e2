/*
 * Draws a price marker and a crosshair over the chart's inner plot area, and refreshes the
 * difference and change labels from cached per-key values. PaintOverlay turns the chart area's
 * percent-based positions into pixels, builds the plot rectangle, and hands it to the marker and
 * crosshair painters. The price marker's colour comes from comparing the new net price with the
 * viewState.CurrentPrice stored on the previous paint. UpdateIndicators stores a difference in
 * viewState.MinValue, which it then compares with viewState.MaxValue to fill the volatility label.
 * The remaining methods return either cached entriesById values or the option's own fields,
 * depending on the option's state.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using galdaLio.Options;
namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Paint handler for the overlay; it runs on every repaint of the control, so it reads the
        /// current layout and prices each time instead of caching pixel positions.
        /// </summary>
        void PaintOverlay(object sender, System.Windows.Forms.PaintEventArgs e)
        {
                try
                {
                    // Skips all drawing while the control is hosted in the Windows Forms designer.
                    if (this.DesignMode)
                    {
                        return;
                    }
                    var clientSize = ColorPickerForm.GetClientSize<System.Windows.Forms.Control>(this.chart, 666, 679);
                    // ChartArea.Position is expressed in percent of the chart, so its width is
                    // multiplied by a chart pixel dimension and divided by 100; for example, 50
                    // percent of an 800-pixel chart gives an areaWidth of 400.
                    float areaWidth = IxroLio.Volatility.Forms.FrmTriggerLevels.GetElementWidth<System.Windows.Forms.DataVisualization.Charting.ElementPosition>(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 541, 523), 904, 'Λ') * IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetSizeDimension(ref clientSize, 858, 832) / 100f;
                    clientSize = ColorPickerForm.GetClientSize<System.Windows.Forms.Control>(this.chart, 178, 143);
                    // areaTop uses the same percent-to-pixel scaling on the area's Y, and is later
                    // added to plot coordinates to move them from area space into chart space.
                    float areaTop = IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 482, 500).Y * IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetSizeDimension(ref clientSize, 816, 811) / 100f;
                    clientSize = ColorPickerForm.GetClientSize<System.Windows.Forms.Control>(this.chart, 623, 594);
                    float areaHeight = IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 532, 514).Height * IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetSizeDimension(ref clientSize, 569, 546) / 100f;
                    // InnerPlotPosition is a percent of the chart area, not of the chart, so it is
                    // scaled by areaWidth or areaHeight; an inner X of 10 percent in a 400-pixel
                    // area gives a plotLeft of 40, measured from the area's own left edge.
                    float plotLeft = IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetInnerPlotPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 'ι', 959).X * areaWidth / 100f;
                    float plotWidth = IxroLio.Volatility.Forms.FrmTriggerLevels.GetElementWidth<System.Windows.Forms.DataVisualization.Charting.ElementPosition>(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetInnerPlotPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 'Ϸ', 1009), 60, '/') * areaWidth / 100f;
                    float plotTop = IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetInnerPlotPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 'Π', 934).Y * areaHeight / 100f;
                    float plotHeight = IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetInnerPlotPosition<System.Windows.Forms.DataVisualization.Charting.ChartArea>(this.chart.ChartAreas[0], 'ǫ', 493).Height * areaHeight / 100f;
                    // vr is the plot rectangle in integer pixels, and both painters use it as
                    // their drawing bounds.
                    var vr = new Rectangle((int)ColorPickerForm.RoundOrCeil(plotLeft, '\r', 'N'), (int)ColorPickerForm.RoundOrCeil(plotTop, 'Œ', 'đ'), (int)ColorPickerForm.RoundOrCeil(plotWidth, 'Ğ', 'ŝ'), (int)ColorPickerForm.RoundOrCeil(plotHeight, 'ʵ', '˶'));
                    // The marker is drawn only when a marker exists, a strategy is set, and that
                    // strategy has a main underlying, because the net price below is read from
                    // that underlying.
                    if (this.viewState.PriceMarker != null && this.strategy != null && IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(this.strategy, 174, 166) != null)
                    {
                        // e1 is the underlying's net price at the strategy's analysis date for the
                        // selected trading class and expiry, with the user-defined main
                        // underlying's Last value as the final argument.
                        var e1 = IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<galdaLio.Strategies.StrategyContext>(this.strategy, 974, 966).GetNetPrice(IxroLio.Volatility.Resources.CtlSkewness.GetAnalysisDate<galdaLio.Strategies.StrategyContext>(this.strategy, 471, 'Ɣ'), this.viewState.ExpirySelection.TradingClass, this.viewState.ExpirySelection.Expiry, this.strategy.UserDefinedMainUnderlying.Last);
                        // The colour is changed only for a positive price; a zero or negative e1
                        // keeps the previous background colour.
                        switch (e1 > double.Epsilon)
                        {
                            case true:
                                // A rise against the price stored on the last paint gives upColor,
                                // and an equal or lower price gives downColor; for example, a
                                // previous 100 and a new 101 turns the marker up-coloured.
                                switch (e1 > this.viewState.CurrentPrice)
                                {
                                    case true:
                                        this.viewState.PriceMarker.BackgroundColor = this.upColor;
                                        break;
                                    default:
                                        this.viewState.PriceMarker.BackgroundColor = this.downColor;
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                        // The price is stored on every paint, including non-positive values, so
                        // the next comparison is always against the most recent paint.
                        this.viewState.CurrentPrice = e1;
                        this.viewState.PriceMarker.Paint(e.Graphics, this.Font, vr, e1, areaTop);
                    }
                    // The crosshair needs a non-empty crosshair, a ready view state, and a
                    // non-negative selectedIndex; index is read only to gate drawing.
                    if (this.viewState.CrossHair != null && !this.viewState.CrossHair.IsEmpty && this.viewState.IsReady)
                    {
                        var index = this.selectedIndex;
                        if (index >= 0)
                        {
                            // vr.Bottom is plotTop plus plotHeight, so adding areaTop gives the
                            // plot's bottom edge in chart pixels; for example, areaTop 20, plotTop
                            // 10 and plotHeight 300 give a crossY of 330.
                            var crossY = (int)System.Math.Round(areaTop + vr.Bottom);
                            this.viewState.CrossHair.Paint(e.Graphics, e.ClipRectangle, this.Font, this.viewState.LineColor, this.axisIndex, crossY, vr);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Exceptions are logged and swallowed so that a paint failure does not escape
                    // the paint event, although anything drawn before the failure stays on screen.
                    zalneBex.Logger.Iceberg.Error(ex);
                }
        }

        /// <summary>
        /// Recomputes the difference label, the timestamp label and the change label, and leaves
        /// the difference in viewState.MinValue for the change calculation further down.
        /// </summary>
        private void UpdateIndicators ()
        {
            // Both maps are required, because each side of the difference is looked up in one of
            // them.
            switch (this.bidPrices == null || this.ValueCache == null)
            {
                case true: return;
                default: break;
            }
            var callKeys = this.bidPrices.Keys.ToList();
            var putKeys = this.ValueCache.Keys.ToList();
            // The keys nearest to 0.25 and to -0.25 are chosen with FindNearest, and their values
            // are then read back from the same maps.
            var d = callKeys.FindNearest(0.25);
            var m = putKeys.FindNearest(-0.25);
            // A failed lookup leaves the value at 0, which then fails the greater-than-0.2 check
            // below and forces the empty-label path.
            switch (this.bidPrices.TryGetValue(d, out var callIV))
            {
                case true: break;
                default:
                    callIV = 0;
                    break;
            }
            switch (this.ValueCache.TryGetValue(m, out var putIV))
            {
                case true: break;
                default: putIV = 0; break;
            }
            // The difference is accepted only when both values lie strictly between 0.2 and 1000;
            // every other case sets MinValue to NaN, shows the fallback text, and uses the neutral
            // LineColor.
            var diff = callIV - putIV;
            switch (callIV > 0.2)
            {
                case true:
                    switch (callIV < 1000)
                    {
                        case true:
                            switch (putIV > 0.2)
                            {
                                case true:
                                    switch (putIV < 1000)
                                    {
                                        case true:
                                            this.viewState.MinValue = diff;
                                            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.differenceLabel, diff.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762104, 4, 15), SnapshotCache.GetCulture('ƍ', 413)), 598, 635);
                                            // A positive difference uses upColor, and zero or a
                                            // negative difference uses downColor; for example,
                                            // 25.3 minus 22.1 gives 3.2, which is shown in
                                            // upColor.
                                            IxroLio.Volatility.Properties.Resources.SetControlForeColor<System.Windows.Forms.Control>(this.differenceLabel, (diff > 0) ? this.upColor : this.downColor, 222, 217);
                                            break;
                                        default:
                                            this.viewState.MinValue = double.NaN;
                                            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.differenceLabel, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762101, 6, 7), 813, 768);
                                            IxroLio.Volatility.Properties.Resources.SetControlForeColor<System.Windows.Forms.Control>(this.differenceLabel, this.viewState.LineColor, 891, 892);
                                            break;
                                    }
                                    break;
                                default:
                                    this.viewState.MinValue = double.NaN;
                                    IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.differenceLabel, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762101, 6, 7), 813, 768);
                                    IxroLio.Volatility.Properties.Resources.SetControlForeColor<System.Windows.Forms.Control>(this.differenceLabel, this.viewState.LineColor, 891, 892);
                                    break;
                            }
                            break;
                        default:
                            this.viewState.MinValue = double.NaN;
                            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.differenceLabel, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762101, 6, 7), 813, 768);
                            IxroLio.Volatility.Properties.Resources.SetControlForeColor<System.Windows.Forms.Control>(this.differenceLabel, this.viewState.LineColor, 891, 892);
                            break;
                    }
                    break;
                default:
                    this.viewState.MinValue = double.NaN;
                    IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.differenceLabel, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762101, 6, 7), 813, 768);
                    IxroLio.Volatility.Properties.Resources.SetControlForeColor<System.Windows.Forms.Control>(this.differenceLabel, this.viewState.LineColor, 891, 892);
                    break;
            }
            // The strike label is overwritten on each update with the current timestamp, formatted
            // with a format string looked up from resources.
            var now = UiPropertyHelpers.GetTimestamp(583, 539);
            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.viewState.StrikeLabel, ChartPartControl.FormatDate<string>(ref now, IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263576, typeof(RealTimeVolatilityPanel)), 403, 471), 8, 37);
            // MaxValue is not assigned in this method, so a NaN in it, or the NaN written to
            // MinValue above, blanks the change label.
            switch (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(this.viewState.MinValue, 58, 'n') || IxroLio.Volatility.Resources.ctlImpliedRealTime.IsNaNValue(this.viewState.MaxValue, 644, 'ː'))
            {
                case true:
                    this.viewState.VolatilityLabel.Text = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762098, 1, 6);
                    this.viewState.VolatilityLabel.ForeColor = this.viewState.LineColor;
                    break;
                default:
                    // change is rounded to one decimal before the percent is computed. For
                    // example, MinValue 2.5 and MaxValue 2.0 give change 0.5 and changePercent
                    // 25.
                    var change = ChartPartControl.RoundValue(this.viewState.MinValue - this.viewState.MaxValue, 1, 'Ϫ', 'ρ');
                    // The percent has the same sign as change and is divided by the size of
                    // MaxValue, which is often negative. A MaxValue of zero yields an infinite or
                    // NaN percent rather than an exception.
                    var changePercent = change * 100.0d / Math.Abs(this.viewState.MaxValue);
                    IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, System.Windows.Forms.Control>(this.viewState.VolatilityLabel, ChartPartControl.FormatText<string, object, object>(IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684263810, typeof(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.ChartUpdateContext)), change.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762110, 2, 2), SnapshotCache.GetCulture('\u0017', 7)), changePercent.ToString(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762108, 0, 2), SnapshotCache.GetCulture('@', 80)), 755, 728), 111, 66);
                    // A change whose adjusted value from ComputeAdjustedValue is at most 0.05 is
                    // shown in the neutral line colour.
                    switch (IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(change, 'Ζ', 932) <= 0.05)
                    {
                        case true:
                            this.viewState.VolatilityLabel.ForeColor = this.viewState.LineColor;
                            break;
                        default:
                            // Otherwise a positive change uses upColor and any other change uses
                            // downColor.
                            this.viewState.VolatilityLabel.ForeColor = change > double.Epsilon ? this.upColor : this.downColor;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the cached Minimum for the option's security id, or NaN when the option, the map
        /// or the entry is missing; the null checks come before TryGetValue so that lookups never
        /// touch a null map.
        /// </summary>
        private double GetCallVolatility(galdaLio.Options.Option o)
        {
            ChainEntry entry = null;
            switch (true)
            {
                case var ___ when o == null:
                    return double.NaN;
                case var ___ when this.entriesById == null:
                    return double.NaN;
                case var ___ when this.entriesById.TryGetValue(IxroLio.Volatility.Forms.FrmTriggerLevels.GetSecurityId<galdaLio.Security>(o, '¨', 'À'), out entry) == false:
                    return double.NaN;
                case var ___ when entry == null:
                    return double.NaN;
                default:
                    return entry.Minimum;
            }
        }

        /// <summary>
        /// Like GetCallVolatility, but it returns the cached entry's Maximum, with the same NaN
        /// results for a missing option, map or entry.
        /// </summary>
        private double GetPutVolatility(galdaLio.Options.Option o)
        {
            ChainEntry entry = null;
            switch (true)
            {
                case var ___ when o == null:
                    return double.NaN;
                case var ___ when this.entriesById == null:
                    return double.NaN;
                case var ___ when this.entriesById.TryGetValue(IxroLio.Volatility.Forms.FrmTriggerLevels.GetSecurityId<galdaLio.Security>(o, 'ì', '\u0084'), out entry) == false:
                    return double.NaN;
                case var ___ when entry == null:
                    return double.NaN;
                default:
                    return entry.Maximum;
            }
        }

        /// <summary>
        /// A null option gives 0 rather than NaN, while an option that passes either state check
        /// gets the cached Minimum, which can still be NaN.
        /// </summary>
        private double GetImpliedVolatility(galdaLio.Options.Option o)
        {
            switch (true)
            {
                case var ___ when o == null:
                    return 0;
                // The first matching case wins, so the option's own Volatility is used only when
                // both IsSecurityReady and IsBidExpired are false.
                case var ___ when IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.IsSecurityReady<galdaLio.Security>(o, 543, 'ȕ'):
                    return this.GetCallVolatility(o);
                case var ___ when IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.IsBidExpired<galdaLio.Security>(o, 'Ĵ', 'Ÿ'):
                    return this.GetCallVolatility(o);
                default:
                    return o.Volatility;
            }
        }

        /// <summary>
        /// Uses the same null and state checks as GetImpliedVolatility, but returns the cached
        /// Maximum from GetPutVolatility when a check passes and the option's own Delta otherwise.
        /// </summary>
        private double GetOptionDelta(galdaLio.Options.Option o)
        {
            switch (true)
            {
                case var ___ when o == null:
                    return 0;
                case var ___ when IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.IsSecurityReady<galdaLio.Security>(o, 566, 'ȼ'):
                    return this.GetPutVolatility(o);
                case var ___ when IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.IsBidExpired<galdaLio.Security>(o, '\u008E', 'Â'):
                    return this.GetPutVolatility(o);
                default:
                    return o.Delta;
            }
        }
    }
}
