/*
 * Turns one bar series (PrimarySeries) into the values a chart panel needs: labelled prices for a
 * bar, a colour stop, a vertical value range, and a selection state driven by mouse clicks.
 * GetProperties reads a bar's open, high, low and close and formats them in one of two ways. If a
 * symbol selection exists, it formats through that selection; otherwise it uses a format built
 * from Chart.Decimals. Labels also take in Text when other renderers of this class share the
 * context. OnMouseDown sets or clears IsFilled by hit-testing a click against a bar's high-low
 * span, and CanMove then reports IsFilled.
 */
namespace ChartRendering
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using unvell.D2DLib;

    internal sealed partial class ChartPanelRenderer : DrawingObject2
    {
        /// <summary>
        /// Returns null when there is no series or barIndex is outside the series. Otherwise it
        /// returns exactly four entries in the order open, high, low, close; time and volume are
        /// read but not added.
        /// </summary>
        public override Dictionary<string, string> GetProperties(int barIndex)
        {
            DateTime time = default(DateTime);
            double open = 0d;
            double high = 0d;
            double low = 0d;
            double close = 0d;
            double volume = 0d;
            bool hasOtherRenderers = false;
            string format;
            // The bounds check uses the live bar count: with 50 bars, index 50 or -1 returns null
            // before any bar is read.
            if ((PrimarySeries() == null) || (barIndex < 0) || (barIndex >= LineSegment.GetBarCount<DataFeed.BarSerieInterface>(PrimarySeries(), 'Ɉ', 'ț')))
            {
                return null;
            }
            // Fills the locals through their refs, so every value below comes from the single bar
            // at barIndex.
            StockChartDX.PriceStyleParametersSerialization.GetBarValues<DataFeed.BarSerieInterface>(PrimarySeries(), barIndex, ref time, ref open, ref high, ref low, ref close, ref volume, 'Ȯ', 527);
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (GetContext() != null)
            {
                // Enumerates by hand with a finally Dispose, which is what foreach does. The loop
                // stops at the first match, so only the presence of another renderer matters, not
                // how many there are.
                IEnumerator<KeyValuePair<string, DrawingObject2>> enumerator = GetContext().DrawingObjects.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ChartPanelRenderer other = enumerator.Current.Value as ChartPanelRenderer;
                        // Excluding this renderer means a context that holds only this one keeps
                        // the plain labels of the lower branch.
                        if ((other != null) && (other != this))
                        {
                            hasOtherRenderers = true;
                            break;
                        }
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            if (hasOtherRenderers)
            {
                // With a symbol selection, prices go through FormatPrice for that symbol and
                // Chart.Decimals is not consulted.
                if (ObjectComparer.AreNotEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(Selection()?.SymbolSelection, null, '\u0091', 244))
                {
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(6, 220965622, typeof(DoubleRange), null), Text, 'Ŷ', 'Ž'), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, open, '̤', 'ͯ'));
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(ClusterSummary.DecodeString(null, 5, 0L, 361120070), Text, 'Ɏ', 'Ʌ'), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, high, 'ɛ', 'Ȑ'));
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(StockChartDX.OnItemMouseEventArgs.DecodeString(3, barIndex, 174896374), Text, 'Ϯ', 'ϥ'), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, low, 't', '?'));
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473586, null, 7), Text, 'ɂ', 'ɉ'), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, close, '̛', '͐'));
                }
                else
                {
                    // Decimals above zero are passed into a format template, for example 2 goes in
                    // as its argument. Zero or less falls back to a fixed looked-up format.
                    if (Chart.Decimals > 0)
                    {
                        format = ThreeLineBreakRenderer.FormatText<string, object>(BrushCache.DecodeString(null, 888768898, 0), Chart.Decimals, '̆', '̍');
                    }
                    else
                    {
                        format = VolumeByPriceOverlay.LookupString(542236584, 2, barIndex);
                    }
                    // In this branch each label is passed with Text through FormatText, and the
                    // culture comes from GetCulture rather than the invariant culture used in the
                    // lower branch.
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(3, 220965619, typeof(LineSeriesView), null), Text, 'Ɵ', 'Ɣ'), open.ToString(format, (IFormatProvider) StockChartDX.ColoredAreaDataExtensions.GetCulture(905, 943)));
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(ClusterSummary.DecodeString(null, 2, 10L, 361120065), Text, 'ϳ', 'ϸ'), high.ToString(format, (IFormatProvider) StockChartDX.ColoredAreaDataExtensions.GetCulture(301, 267)));
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(StockChartDX.OnItemMouseEventArgs.DecodeString(0, barIndex, 174896373), Text, 'ʑ', 'ʚ'), low.ToString(format, (IFormatProvider) StockChartDX.ColoredAreaDataExtensions.GetCulture(196, 226)));
                    result.Add(ThreeLineBreakRenderer.FormatText<string, object>(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473590, null, 3), Text, 'ȟ', 'Ȕ'), close.ToString(format, (IFormatProvider) StockChartDX.ColoredAreaDataExtensions.GetCulture(516, 546)));
                }
            }
            else
            {
                // Same selection test as above, with the null-conditional access spelled out into
                // locals.
                DataFeed.ChartSelection selection = Selection();
                DataFeed.SymbolSelection symbolSelection = (selection != null) ? selection.SymbolSelection : null;
                if (ObjectComparer.AreNotEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(symbolSelection, null, 'Ͱ', 789))
                {
                    // Labels here are the decoded strings alone, without Text.
                    result.Add(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473575, null, 6), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, open, 'ϳ', 'θ'));
                    result.Add(StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(6, 220965627, typeof(SeriesCache.EntryMerger), null), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, high, 'Ϗ', '΄'));
                    result.Add(BrushCache.DecodeString(null, 888768938, 1), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, low, '͐', '̛'));
                    result.Add(StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(5, null, 1213823521), MathHelpers.FormatPrice<DataFeed.SymbolSelection>(Selection().SymbolSelection, close, 'ˇ', 'ʌ'));
                }
                else
                {
                    if (Chart.Decimals > 0)
                    {
                        format = string.Format(BrushCache.DecodeString(null, 888768899, 1), Chart.Decimals);
                    }
                    else
                    {
                        format = VolumeByPriceOverlay.LookupString(542236589, 7, 13);
                    }
                    // InvariantCulture keeps the decimal separator a period whatever the thread's
                    // culture is.
                    result.Add(StockChartDX.AreaOpacityEnumExtensions.DecodeString(1694473574, null, 7), open.ToString(format, CultureInfo.InvariantCulture));
                    result.Add(StockChartDX.PriceStyles.Settings.HeatmapParameters.DecodeString(1, 220965628, typeof(SeriesCache.DelegateCache), null), high.ToString(format, CultureInfo.InvariantCulture));
                    result.Add(BrushCache.DecodeString(null, 888768942, 5), low.ToString(format, CultureInfo.InvariantCulture));
                    result.Add(StockChartDX.SupportResistanceZonesLengthExtensions.DecodeString(6, null, 1213823522), close.ToString(format, CultureInfo.InvariantCulture));
                }
            }
            // Dictionary.Add throws on a repeated key, so each branch relies on its four labels
            // being distinct.
            return result;
        }

        /// <summary>
        /// Returns null when there is no series, the series is empty, there is no context, or the
        /// panel is minimized. Otherwise it returns a one-element list that pairs LineColor with
        /// the series' last value.
        /// </summary>
        public override List<Tuple<D2DColor, double>> GetColorStops()
        {
            Tuple<D2DColor, double> stop;
            // The && chain short-circuits, so GetContext().Status is read only after the context
            // is known to be non-null.
            if ((PrimarySeries() != null) && (LineSegment.GetBarCount<DataFeed.BarSerieInterface>(PrimarySeries(), 'Ț', 'ɉ') >= 1) && (GetContext() != null) && (GetContext().Status != StockChartDX.ChartPanelStatus.Minimized))
            {
                List<Tuple<D2DColor, double>> item = new List<Tuple<D2DColor, double>>();
                stop = new Tuple<D2DColor, double>(LineColor, StockChartDX.ITextEditorForm.GetLastValue<DataFeed.BarSerieInterface>(PrimarySeries(), 757, 728));
                item.Add(stop);
                return item;
            }
            return null;
        }

        /// <summary>
        /// Every path assigns both outputs; NaN in both marks "no range", whether the series is
        /// missing, the range is empty or an exception occurred.
        /// </summary>
        public override void TryGetBounds(int barIndexMin, int barIndexMax, out double minimum, out double maximum)
        {
            int lastIndex;
            try
            {
                if (PrimarySeries() == null)
                {
                    maximum = minimum = double.NaN;
                }
                else if ((Chart?.ActiveTool != null) && (Chart.ActiveTool.Owner == this))
                {
                    // While this renderer owns the active tool, the tool's visible range replaces
                    // the range computed from the bars.
                    Chart.ActiveTool.GetVisibleRange(out minimum, out maximum);
                }
                else
                {
                    // A negative start is raised to 0, so a window scrolled left of the first bar
                    // still measures from bar 0.
                    if (barIndexMin < 0)
                    {
                        barIndexMin = 0;
                    }
                    // barIndexMax is limited against the bar count by ClampIndex before it is used
                    // as the end of the scan.
                    lastIndex = VolumeOverlayController.ClampIndex(barIndexMax, LineSegment.GetBarCount<DataFeed.BarSerieInterface>(PrimarySeries(), 'ĭ', 'ž'), '̑', 779);
                    // Equal indices count as empty too: start 5 with lastIndex 5 yields NaN, not a
                    // single bar's range.
                    if (lastIndex <= barIndexMin)
                    {
                        maximum = minimum = double.NaN;
                    }
                    else
                    {
                        // Starting at the opposite infinities lets any bar value replace them.
                        // Note that FillHighestLowest takes maximum before minimum.
                        minimum = double.PositiveInfinity;
                        maximum = double.NegativeInfinity;
                        AreaIndicator.FillHighestLowest<DataFeed.BarSerieInterface>(PrimarySeries(), barIndexMin, lastIndex, ref maximum, ref minimum, 'ȭ', 'ȳ');
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after both outputs are set to NaN. It is reported
                // only when Chart is non-null.
                maximum = minimum = double.NaN;
                Chart?.ReportError(ex);
            }
        }

        /// <summary>
        /// Releasing the mouse has no effect on this renderer.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override void OnMouseUp(D2DPoint point)
        {
        }

        /// <summary>
        /// The point is ignored: the renderer is movable exactly while IsFilled is set, which
        /// OnMouseDown controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public override bool CanMove(D2DPoint point)
        {
            return IsFilled;
        }

        /// <summary>
        /// Does nothing unless IsEditable is set. A click on this renderer's own active tool is
        /// handled first and skips bar hit-testing.
        /// </summary>
        public override void OnMouseDown(D2DPoint point)
        {
            int barCount;
            int barIndex;
            DateTime time = default(DateTime);
            double open = 0d;
            double high = 0d;
            double low = 0d;
            double close = 0d;
            double volume = 0d;
            bool handled = false;
            if (IsEditable)
            {
                // The null-conditional chain makes the owner test false when Chart or ActiveTool
                // is null, so Chart.ActiveTool is dereferenced only after it is known to exist.
                if ((Chart?.ActiveTool?.Owner == this) && Chart.ActiveTool.ContainsPoint(point))
                {
                    Chart.InvalidateChart(InvalidateMode.Full, false);
                    Chart.Cursors.SetCursor(StockChartDX.MouseCursorEnum.MOUSE_DEFAULT);
                    return;
                }
                // A missing series yields a count of 0, which fails the test below.
                barCount = (PrimarySeries() != null) ? LineSegment.GetBarCount<DataFeed.BarSerieInterface>(PrimarySeries(), 'ϙ', 'Ί') : 0;
                if (IsInitialized && (PrimarySeries() != null) && (barCount > 0))
                {
                    // The pixel x is converted to a chart x value, shifted by BarOffset and
                    // rounded to the nearest whole bar index.
                    barIndex = (int) MathHelpers.Round(Chart.XValueFromPixel(point.x) + Chart.BarOffset, 515, 577);
                    // Any bar can be hit: with 100 bars indices 0 to 99 are valid.
                    if ((barIndex >= 0) && (barIndex < barCount))
                    {
                        StockChartDX.PriceStyleParametersSerialization.GetBarValues<DataFeed.BarSerieInterface>(PrimarySeries(), barIndex, ref time, ref open, ref high, ref low, ref close, ref volume, 'ϯ', 974);
                        // The tolerance widens the bar's high-low span on both sides. With highY
                        // 100 and lowY 180, clicks with y strictly between 90 and 190 hit. The
                        // test takes highY as the smaller coordinate.
                        double tolerance = 10d;
                        double highY = ConvertCoordinate(high);
                        double lowY = ConvertCoordinate(low);
                        if ((highY - tolerance < point.y) && (lowY + tolerance > point.y))
                        {
                            // A hit clears any other selection before selecting this renderer by
                            // setting IsFilled.
                            Chart.ClearSelection();
                            IsFilled = true;
                            handled = true;
                        }
                        else if (Chart.GetSelectedCount() > 0)
                        {
                            // A miss deselects only when the chart has something selected. It also
                            // releases ActiveObject if that was this renderer.
                            IsFilled = false;
                            if (GetContext().ActiveObject == this)
                            {
                                GetContext().ActiveObject = null;
                            }
                            handled = true;
                        }
                        // Selection is refreshed and the chart redrawn only when state changed; a
                        // miss with nothing selected leaves everything untouched.
                        if (handled)
                        {
                            GetContext().UpdateSelection();
                            Chart.Redraw();
                        }
                    }
                }
            }
        }
    }
}
