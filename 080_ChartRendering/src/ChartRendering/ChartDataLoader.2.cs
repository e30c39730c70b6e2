/*
 * A chart drawing object tied to one bar series, which GetLineStyle returns. For a bar it builds a
 * dictionary of four formatted values, gives one colour stop at the series' last value, and works
 * out the value range over a span of bar indexes. It also selects itself when a click falls on a
 * bar and hit-tests the pointer the same way. Every method reads the same series and Chart state,
 * and each one guards against a missing series or an empty series before it indexes bars.
 */
using unvell.D2DLib;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;

namespace ChartRendering
{
    internal sealed partial class ChartDataLoader : DrawingObject2
    {
        /// <summary>
        /// Returns null when there is no series or when a is outside 0..Count-1. Otherwise it reads
        /// bar a and returns four entries whose values are the open, high, low and close fields.
        /// Which keys and which formatting it uses depends on two things: whether this object is
        /// registered in the panel's Graphs, and whether a SymbolSelection is present.
        /// </summary>
        public override Dictionary<String, String> GetParameters(int a)
        {
            String format;
            double open = 0, high = 0, low = 0, close = 0, volume = 0;
            DateTime barTime = default(DateTime);
            Dictionary<String, String> arrayOfToolTipText = null;
            bool isMain = false;
            SymbolSelection selection;
            if (GetLineStyle() == null) return null;
            if (a < 0) return null;
            if (a >= Convert.ToInt32(GetLineStyle().Count)) return null;
            // Fills the ref locals with the fields of bar a. The range checks above ensure that a
            // is a valid index.
            ResourceStrings.FetchBarItem<BarSerieInterface>(GetLineStyle(), a, ref barTime, ref open, ref high, ref low, ref close, ref volume, 444, 386);
            arrayOfToolTipText = new Dictionary<string, string>();
            // isMain becomes true only when this exact instance is one of the values in
            // ChartId().Graphs. If ChartId() is null, the non-main branch below is used.
            if (ChartId() != null)
            foreach (var p in ChartId().Graphs)
                if (p.Value is ChartDataLoader && (ChartDataLoader)p.Value == this)
            {
                isMain = true;
                break;
            }
            // The null-conditional leaves selection null when GetTextColor() returns null. In that
            // case the selection-based formatting branches are skipped.
            selection = GetTextColor()?.SymbolSelection;
            if (isMain)
            {
                // When a selection exists, each value is formatted through FormatValue with that
                // selection, and the entry keys are used without Label.
                if (CandlesVolumeParameters.AreNotEqual<SymbolSelection, SymbolSelection>(selection, null, 445, 452))
                {
                    arrayOfToolTipText.Add(LevelBucket.Decode(16902104, 10L, null, 3), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, open, 74, 18));
                    arrayOfToolTipText.Add(AreaSeriesRenderer.DecodeText(null, typeof(SpeedLinesDrawing), 3, 1562233350), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, high, 12, 84));
                    arrayOfToolTipText.Add(OnOrderPriceChangedEventArgs.DecodeString(11, null, 4, 2037042911), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, low, 422, 510));
                    arrayOfToolTipText.Add(TpoProfile.ResolveString(775985785, typeof(ChartPanel), 7, null), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, close, 579, 539));
                }
                else
                {
                    // With no selection, the number format depends on Chart.PriceDecimals. A
                    // positive count is combined into one format text, and zero or a negative
                    // count gets a separate fixed format.
                    if (Chart.PriceDecimals > 0)
                        format = VolumeByPriceDrawing.FormatText<object, string>(OnOrderPriceChangedEventArgs.DecodeString(30, null, 8, 2037042943), Chart.PriceDecimals, 1003, 942);
                    else
                        format = VolumeOverlayParameters.DecodeString(2, 1113829718, null);
                    // In this branch each key is combined with Label, and each value uses the
                    // invariant culture so the output does not change with the user's locale.
                    arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(AreaSeriesRenderer.DecodeText(null, typeof(ITextEditorControl), 8, 1562233400), Label, 440, 509), open.ToString(format, CursorController.GetInvariantCulture(410, 393)));
                    arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(ResourceStrings.DecodeString(null, 0, 1794150032), Label, 461, 392), high.ToString(format, CursorController.GetInvariantCulture(353, 370)));
                    arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(ElementState.ResolveString(1699189075, 15, 3, 'ø'), Label, 96, 37), low.ToString(format, CursorController.GetInvariantCulture(666, 649)));
                    arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(LevelBucket.Decode(16902093, 8L, null, 2), Label, 288, 357), close.ToString(format, CursorController.GetInvariantCulture(740, 759)));
                }
                // The main series returns here, so the non-main branches below only run for other
                // series.
                return arrayOfToolTipText;
            }

            // For a series that is not the main one, the key handling is the reverse of the main
            // branch. With a selection, keys are combined with Label. Without one, as below, the
            // plain keys are used.
            if (CandlesVolumeParameters.AreNotEqual<SymbolSelection, SymbolSelection>(selection, null, 567, 590))
            {
                arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(AreaSeriesRenderer.DecodeText(null, typeof(FootprintDrawingStyle), 0, 1562233392), Label, 964, 897), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, open, 692, 748));
                arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(ResourceStrings.DecodeString(null, 6, 1794150038), Label, 557, 616), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, high, 90, 2));
                arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(ElementState.ResolveString(1699189076, 31, 4, '\u0002'), Label, 668, 729), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, low, 808, 880));
                arrayOfToolTipText.Add(VolumeByPriceDrawing.FormatText<object, string>(LevelBucket.Decode(16902091, 4L, null, 4), Label, 800, 869), OnExceptionEventArgs.FormatValue<SymbolSelection>(GetTextColor().SymbolSelection, close, 159, 199));
            }
            else
            {
                // Here the format is built with string.Format from PriceDecimals, and values are
                // written with CultureInfo.InvariantCulture.
                if (Chart.PriceDecimals > 0)
                    format = string.Format(OnOrderPriceChangedEventArgs.DecodeString(23, null, 7, 2037042928), Chart.PriceDecimals);
                else
                    format = VolumeOverlayParameters.DecodeString(7, 1113829715, null);
                arrayOfToolTipText.Add(LevelBucket.Decode(16902106, 15L, null, 1), open.ToString(format, CultureInfo.InvariantCulture));
                arrayOfToolTipText.Add(AreaSeriesRenderer.DecodeText(null, typeof(TpoProfileBuilder.InitialBalanceContext), 0, 1562233349), high.ToString(format, CultureInfo.InvariantCulture));
                arrayOfToolTipText.Add(OnOrderPriceChangedEventArgs.DecodeString(23, null, 1, 2037042906), low.ToString(format, CultureInfo.InvariantCulture));
                arrayOfToolTipText.Add(TpoProfile.ResolveString(775985789, typeof(ChartOverlayItem), 3, null), close.ToString(format, CultureInfo.InvariantCulture));
            }
            return arrayOfToolTipText;
        }

        /// <summary>
        /// Gives a single colour stop: LineColor paired with the series' last price value. It
        /// returns null when there is no series, when the series has no bars, or when the panel is
        /// minimized, so nothing is drawn in those cases.
        /// </summary>
        public override List<Tuple<D2DColor, Double>> GetColorStops()
        {
            if (GetLineStyle() == null)
                return null;
            if (Convert.ToInt32(GetLineStyle().Count) < 1)
                return null;
            if (ChartId() != null && ChartId().DrawingStatus == ChartPanelStatus.Minimized)
                return null;
            List<Tuple<D2DColor, Double>> t;
            t = new List<Tuple<D2DColor, Double>>();
            t.Add(new Tuple<D2DColor, Double>(LineColor, PointAndFigureRenderer.GetLastPriceValue<BarSerieInterface>(GetLineStyle(), 773, 808)));
            return t;
        }

        /// <summary>
        /// Writes the lowest and highest values over bar indexes from a up to an end derived from c
        /// and the bar count, into e and f. Both are set to NaN when the series or the active panel
        /// is missing, when the span is empty, or when anything throws.
        /// </summary>
        public override void GetBounds(int a, int c, out double e, out double f)
        {
            int j;
            try
            {
                if (GetLineStyle() == null)
                {
                    f = e = double.NaN;
                    e = f;
                    return;
                }
                if (Chart?.ActivePanel == null)
                {
                    f = e = double.NaN;
                    e = f;
                    return;
                }
                // When this object is the series of the active panel, the panel's own price range
                // is returned and no bars are scanned.
                if (Chart.ActivePanel.Series == this)
                {
                    Chart.ActivePanel.GetPriceRange(out e, out f);
                    return;
                }
                if (a < 0)
                    a = 0;
                // j is the exclusive end of the scan, taken from c and the bar count. Any j at or
                // below a means there are no bars to scan.
                j = VolumeProfileCalculator.SelectSmaller(c, Convert.ToInt32(GetLineStyle().Count), 'Ɵ', 487);
                if (j <= a)
                {
                    f = e = double.NaN;
                    e = f;
                    return;
                }
                // The bounds start as the opposite infinities so that the first bar scanned sets
                // both of them. ComputeRange is given f before e.
                e = double.PositiveInfinity;
                f = double.NegativeInfinity;
                EquiVolumeParameters.ComputeRange<BarSerieInterface>(GetLineStyle(), a, j, ref f, ref e, 432, 'Ɓ');
            }
            catch(Exception ex)
            {
                // Exceptions are not passed to the caller. Both bounds become NaN, and the
                // exception goes to Chart.ReportError if a chart is present.
                f = e = double.NaN;
                e = f;
                Chart?.ReportError(ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void ResizeTo(D2DPoint a)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override bool CanResize(D2DPoint a)
        {
            return Selected;
        }
        /// <summary>
        /// Handles a press. If the press falls on a bar, this object becomes the only selected
        /// object. If it misses while something is selected, this object is deselected.
        /// </summary>
        public override void BeginDrag(D2DPoint a)
        {
            Int32 i, index;
            DateTime barTime = default(DateTime);
            Double open = 0, high = 0, low = 0, close = 0, volume = 0;
            const double tolerance = 10;
            bool changed;
            if (IsVisible == false)
                return;
            // A press inside the active panel whose series is this object only redraws the overlay
            // and resets the cursor. It runs before the IsActive check, so it also applies when
            // the object is inactive.
            if (Chart?.ActivePanel?.Series == this && Chart.ActivePanel.IsPointInside(a))
            {
                Chart.Redraw(RedrawMode.Overlay, false);
                Chart.CursorHandler.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
                return;
            }

            BarSerie barSerie1 = GetLineStyle();
            i = Convert.ToInt32(barSerie1 == null ? 0 : barSerie1.Count);

            if (!IsActive)
                return;
            if (GetLineStyle() == null)
                return;
            if (i <= 0)
                return;
            // The pixel x is converted to a chart x value, shifted by ScrollOffset and floored to
            // get a bar index.
            index = (int)OnPaintEventArgs.Floor(Chart.XValueFromPixel(a.x) + Chart.ScrollOffset, 421, 396);
            if (index < 0)
                return;
            // Indexes from i-1 upward return. For example, with 100 bars the index 99 is not
            // tested.
            if (index >= i - 1)
                return;

            ResourceStrings.FetchBarItem<BarSerieInterface>(GetLineStyle(), index, ref barTime, ref open, ref high, ref low, ref close, ref volume, 423, 409);
            changed = false;
            double topPosition = ScaleValue(high);
            double bottomPosition = ScaleValue(low);
            // The press counts as on the bar when its y lies within 10 pixels outside the span
            // between the scaled high and the scaled low. For example, with top 50 and bottom 80,
            // any y strictly between 40 and 90 matches.
            if (topPosition - tolerance < a.y && bottomPosition + tolerance > a.y)
            {
                // A click on the bar clears every selection and selects this object; CanResize reports
                // the selection, so resizing is allowed only while it is set.
                Chart.ClearObjectSelection();
                Selected = true;
                changed = true;
            }
            else if (Chart.GetSelectionCount() > 0)
            {
                // A miss deselects this object and releases it as the active object if it held
                // that role. changed is set even when this object was not selected before.
                Selected = false;
                if (ChartId().ActiveObject == this)
                    ChartId().ActiveObject = null;
                changed = true;
            }
            // Layout and chart are refreshed only when the selection or the active object changed, so a
            // missed click with no selection costs no redraw.
            if (changed)
            {
                ChartId().RefreshLayout();
                Chart.RefreshChart();
            }
        }

        /// <summary>
        /// Returns true when the point is inside hitTester, and that check comes before visibility.
        /// Otherwise it applies the same bar test as BeginDrag, with the same 10 pixel tolerance
        /// and the same index limits, and redraws the overlay when the pointer is on a bar.
        /// </summary>
        public override bool HitTest(D2DPoint a)
        {
            Int32 i, index;
            DateTime barTime = default(DateTime);
            Double open = 0, high = 0, low = 0, close = 0, volume = 0;
            const double tolerance = 10;
            bool hit;
            if (hitTester.Contains(a))
                return true;
            if (!IsVisible)
                return false;
            if (Chart == null)
                return false;
            hit = false;
            BarSerie barSerie1 = GetLineStyle();
            i = Convert.ToInt32(barSerie1 == null ? 0 : barSerie1.Count);
            if (i <= 0)
                return false;
            index = (int)OnPaintEventArgs.Floor(Chart.XValueFromPixel(a.x) + Chart.ScrollOffset, 975, 998);
            if (index < 0)
                return false;
            // As in BeginDrag, indexes from i-1 upward are rejected, so the last bar never reports
            // a hit here.
            if (index >= (i - 1))
                return false;
            ResourceStrings.FetchBarItem<BarSerieInterface>(GetLineStyle(), index, ref barTime, ref open, ref high, ref low, ref close, ref volume, 337, 367);
            double topPosition = ScaleValue(high);
            double bottomPosition = ScaleValue(low);
            if (topPosition - tolerance < a.y && bottomPosition + tolerance > a.y)
            {
                Chart.Redraw(RedrawMode.Overlay, true);
                hit = true;
            }
            return hit;
        }

    }
}
