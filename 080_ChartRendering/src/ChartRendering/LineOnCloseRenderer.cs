/*
 * Draws the chart's primary bar series as a line through the close prices of the visible bars,
 * colored per segment, with an optional horizontal line at the last close. Draw_Task runs in
 * order: it checks the chart state, gets the stored or default parameters, records the bar spacing
 * on the chart, and draws the price bars if they are shown. It then builds a list of points and
 * colors and draws one segment between each pair of neighbouring points. Get_X and Get_Parameters
 * supply the horizontal positions and the settings, and the static helpers at the end are small
 * wrappers around single framework calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using unvell.D2DLib;

using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;

namespace ChartRendering
{
    /// <summary>
    /// Line on close drawing style
    /// </summary>
    internal sealed class LineOnCloseRenderer : ChartElement
    {
        /// <summary>
        /// Overrides the ChartElement drawing entry point and passes the graphics context to
        /// Draw_Task, which holds all the rendering and its exception handling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public override void Draw(D2DGraphics g, bool isActiveTool = false)
        {
            Draw_Task(g);
        }

        private void Draw_Task(D2DGraphics g)
        {
            BarSerieInterface _k = null;
            try
            {
                _k = (Owner as ChartPanelRenderer)?.PrimarySeries();

                // Only a BarSerie is drawn; a null series or any other implementation of the
                // interface leaves the panel untouched without error.
                if (_k is BarSerie)
                {
                    int _barCount = LineSegment.GetBarCount<BarSerieInterface>(_k as BarSerie, '\u02B7', '\u02E4');
                    if (Chart == null) return;
                    if (Owner == null) return;
                    if (Owner.GetContext() == null) return;

                    if (Owner.IsInitialized == false) return;

                    if (_barCount < 1) return;

                    var _parameters = Get_Parameters();
                    // When the chart stores no Line On Close settings, a new LineOnCloseParameters
                    // with its default values is used, so later steps never see null parameters.
                    if (_parameters == null) _parameters = new LineOnCloseParameters();

                    double _xDelta = 0;
                    var _visibleBarCount = Chart.GetVisibleBarCount();
                    if (_visibleBarCount > 1)
                    {
                        double _x2 = Get_X(_visibleBarCount - 0);
                        double _x1 = Get_X(_visibleBarCount - 1);
                        // The difference of two neighbouring Get_X values is one bar slot. For
                        // example, a slot of 30 and a compressedBarWidth of 10 give 15 - 5 = 10,
                        // and the result is then capped at 20.
                        _xDelta = (_x2 - _x1) / 2 - Chart.compressedBarWidth / 2;

                        if (_xDelta > 20) _xDelta = 20;

                        // maxBarSpacing on the chart is only ever raised here, never lowered, so
                        // it keeps the largest half-gap seen across draws.
                        if (_xDelta > Chart.maxBarSpacing) Chart.maxBarSpacing = (int)MathHelpers.Round(_xDelta, 840, 778);
                    }

                    bool _useBarColors = !OnExceptionEventArgs.AreEqual<string, string>(Chart.colorSchemeName, OnItemMouseEventArgs.GetString(5, 1, 174896966), 196, 226);

                    // Writes the clamp back to the chart, so a negative first index is corrected
                    // for every later reader too.
                    if (Chart.firstVisibleIndex < 0) Chart.firstVisibleIndex = 0;

                    // _end is exclusive, which keeps lastVisibleIndex itself inside the loop.
                    int _end = Chart.lastVisibleIndex + 1;

                    // Price bars are drawn before the close line, so the line is painted over
                    // them.
                    if (Chart.showPriceBars)
                    {
                        (Owner as ChartPanelRenderer)?.DrawPriceBars(g);
                    }

                    int _index = 0;
                    double _y_Old = 0;
                    var arr = new List<Tuple<D2DPoint, D2DColor>>();

                    DateTime _date = default(DateTime);
                    double _open = 0;
                    double _high = 0;
                    double _low = 0;
                    double _close = 0;
                    double _volume = 0;

                    for (int _i = Chart.firstVisibleIndex; _i < _end; _i++)
                    {
                        PriceStyleParametersSerialization.GetBarValues<BarSerieInterface>(_k as BarSerie, _i, ref _date, ref _open, ref _high, ref _low, ref _close, ref _volume, 'Ó', 242);

                        // Bars whose open or close IsZero accepts are skipped without advancing
                        // _index, so the remaining points sit next to each other with no gap left
                        // for missing bars.
                        if (!DateConversionExtensions.IsZero(_open) && !DateConversionExtensions.IsZero(_close))
                        {
                            _index++;

                            double _x = Get_X(_index);
                            double _y = Owner.ConvertCoordinate(_close);

                            D2DColor _tempColor = Owner.GetLineColor();
                            bool _hasBarColor = false;

                            if (_useBarColors)
                            {
                                // BarColors may be shorter than the series. An index past its end
                                // yields Transparent, which fails the difference test below, so
                                // the line color is kept.
                                D2DColor _barColor = _i < Chart.BarColors.Count ? Chart.BarColors[_i] : D2DColor.Transparent;

                                if (PointAndFigureRenderer.IsColorDifferent(_barColor, D2DColor.Transparent, 105, 48))
                                {
                                    // A bar color with almost no alpha is made fully opaque, so
                                    // that setting only its RGB still gives a visible segment.
                                    if (_barColor.a < float.Epsilon) _barColor.a = 1f;

                                    _tempColor = _barColor;
                                    _hasBarColor = true;
                                }
                            }

                            //
                            // Get color based on the "DrawingMode"
                            switch (_parameters.DrawingMode)
                            {
                                // CloseClose compares this close with the previous bar's close. On
                                // the first visible bar _y_Old is still 0, so any positive close
                                // gets UpColor.
                                case LineOnCloseParameters.DrawingModeEnum.CloseClose:
                                    if (_hasBarColor == false)
                                    {
                                        if (_close > _y_Old)
                                        {
                                            _tempColor = _parameters.UpColor;
                                        }
                                        else if (_close < _y_Old)
                                        {
                                            _tempColor = _parameters.DownColor;
                                        }
                                        else
                                        {
                                            _tempColor = _parameters.LineColor;
                                        }
                                    }
                                    break;
                                case LineOnCloseParameters.DrawingModeEnum.OpenClose:
                                    if (_hasBarColor == false)
                                    {
                                        if (_close > _open)
                                        {
                                            _tempColor = _parameters.UpColor;
                                        }
                                        else if (_close < _open)
                                        {
                                            _tempColor = _parameters.DownColor;
                                        }
                                        else
                                        {
                                            _tempColor = _parameters.LineColor;
                                        }
                                    }
                                    break;
                                // Line mode always uses LineColor, even when a bar color was found
                                // above. The default case keeps whatever _tempColor already holds.
                                case LineOnCloseParameters.DrawingModeEnum.Line:
                                    _tempColor = _parameters.LineColor;
                                    break;
                                default:
                                    break;
                            }

                            arr.Add(new Tuple<D2DPoint, D2DColor>(
                                new D2DPoint((float)_x, (float)_y),
                                _tempColor
                                ));
                        }

                        // _y_Old is updated for every bar, skipped ones included, so the next
                        // comparison uses the close of the bar just read, even if it was zero.
                        _y_Old = _close;
                    }

                    //
                    //

                    D2DPoint _from = D2DPoint.NaN;

                    // Width and dash style are read once and shared by every segment.
                    float _lineWidth = _parameters.LineWidth;
                    D2DDashStyle _p1_dashStyle = _parameters.LineStyle;

                    foreach (var _tuple in arr)
                    {
                        // _from starts as D2DPoint.NaN, so the first tuple only seeds the start
                        // point. With fewer than two points, no segment is drawn.
                        if (ChartElement.IsNaNPoint(ref _from, 457, 469))
                        {
                            _from = _tuple.Item1;
                            continue;
                        }

                        // Each segment takes the color of its end point, so the color chosen for
                        // bar n paints the stretch from bar n-1 to bar n.
                        PointAndFigureRenderer.DrawLineSegment(g, _from, _tuple.Item1, _tuple.Item2, _lineWidth, _p1_dashStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, '\u0312', 813);

                        _from = _tuple.Item1;
                    }

                    //
                    //

                    // Draw last price line
                    //
                    if (_parameters.DrawLastPriceLine == true)
                    {
                        // Get close price from the last record
                        //
                        float y = (float)Owner.ConvertCoordinate(ITextEditorForm.GetLastClose<BarSerieInterface>(_k as BarSerie, 178, 159));

                        // The last price line spans from the left edge up to where the right panel
                        // begins.
                        int paint_width = Chart.panelBoundsRectangleWidth - Chart.panelRightWidth;

                        g.DrawLine(
                            0,
                            y,
                            paint_width,
                            y,
                            _parameters.LastPriceLineColor,
                            _parameters.LastPriceLineWidth,
                            _parameters.LastPriceLineStyle,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Flat,
                            D2DCapStyle.Round,
                            D2DLineJoinStyle.Miter,
                            null
                            );
                    }
                    //
                    //
                }
            }
            catch (Exception ex)
            {
                // Any exception during drawing is handed to the chart's PrintException instead of
                // propagating. If Chart is null, it is dropped.
                Chart?.PrintException(ex);
            }
        }

        /// <summary>
        /// Get X Position
        /// 
        /// 取得 X 座標
        /// </summary>
        private double Get_X(int index)
        {
            double _width;
            double _deltaWidth = 0;

            double _x;

            // The plot width excludes the left and right panels. With a width of 1000 and 50
            // visible bars, each slot is 20, so index 1 maps to x 0 and index 3 maps to x 40.
            _width = (Chart.panelBoundsRectangleWidth - Chart.panelRightWidth - Chart.panelLeftWidth);

            int _count = Chart.GetVisibleBarCount();

            // With no visible bars the slot width stays 0 and every index maps to x 0.
            if (_count > 0) _deltaWidth = _width / _count;

            // Index is 1-based: the first drawn point lands at 0, the left edge of the plot width.
            _x = (index - 1) * _deltaWidth;

            return _x;
        }

        /// <summary>
        /// Get "Line On Close" parameters that was stored in the chart
        ///
        /// 取得储存在图表中的「线型走势图」的参数
        /// </summary>
        private LineOnCloseParameters Get_Parameters()
        {
            PriceStyleParameters _parameters;

            if (Chart == null)
            {
                return null;
            }

            // A missing entry and an entry of another parameter type both end as null through the
            // cast below, and the caller then uses defaults.
            if (Chart.PriceStyle_Parameters.TryGetValue(PriceStyleEnum.psLineOnClose, out _parameters) == false)
            {
                _parameters = null;
            }

            return _parameters as LineOnCloseParameters;
        }

        /// <summary>
        /// Sets the Antialias flag on the given D2DGraphics.
        /// </summary>
        internal static void SetAntialias<T0>(T0 graphics, bool antialias, char key1, char key2) where T0 : D2DGraphics
        {
            graphics.Antialias = antialias;
        }

        /// <summary>
        /// Returns the thread that calls it.
        /// </summary>
        internal static Thread GetCurrentThread(int key1, short key2)
        {
            return Thread.CurrentThread;
        }

        /// <summary>
        /// Assigns the background color of the given WinForms control.
        /// </summary>
        internal static void SetBackColor<T0>(T0 control, Color color, short key1, int key2) where T0 : Control
        {
            control.BackColor = color;
        }

        /// <summary>
        /// Closes the given data reader.
        /// </summary>
        internal static void CloseReader<T0>(T0 reader, short key1, int key2) where T0 : DbDataReader
        {
            reader.Close();
        }

        /// <summary>
        /// Returns true when the two points differ under the D2DPoint inequality operator.
        /// </summary>
        internal static bool ArePointsDifferent(D2DPoint first, D2DPoint second, int key1, short key2)
        {
            return first != second;
        }

        /// <summary>
        /// Auto layout lets the runtime choose the field arrangement, so this struct is not meant
        /// to be passed to native code by layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PriceSizeTable
        {
            /// <summary>
            /// Maps price values, kept in ascending order, to a D2DSize for each.
            /// </summary>
            internal SortedDictionary<float, D2DSize> SizesByPrice;
        }
    }
}
