/*
 * Draws a pending order as a dashed horizontal line at a price, with a tag box on the line that
 * holds an X-marked square, a price cell and a label cell, and lets the user drag the line
 * vertically. DrawOrder recomputes the three tag rectangles on every paint, and ContainsPoint,
 * IsOverPriceHandle and IsOverLabel test the pointer against whatever the last paint stored. The
 * mouse handlers share HasChanged, selectionState, isDragging and lastMouseY. OnMouseMove over the
 * tag enters the pressed state and records lastMouseY. OnMouseDown then shifts the line by the
 * pointer's vertical movement, and OnMouseUp turns the pixel position back into values and sets
 * IsChanged.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;

using StockChartDX;
using StockChartDX.PriceStyles.Settings;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;

#endregion

namespace Charting
{
    internal sealed class OrderLine : DrawingObjectBase
    {
        #region Fields

        private readonly string orderLabel;

        /// <summary>
        /// Picks the line colour in the constructor and chooses which of two resolved words
        /// DrawOrder puts in the label text.
        /// </summary>
        private readonly OrderSide side;

        /// <summary>
        /// Pressed only while OnMouseMove finds the pointer over the tag with HasChanged set;
        /// OnMouseDown moves the line only in that state.
        /// </summary>
        private SelectionState selectionState;

        /// <summary>
        /// Set together with Chart.isDragging, and only when the chart reports no indicator
        /// entries, so a pressed line with indicators present is never moved.
        /// </summary>
        private bool isDragging;

        /// <summary>
        /// Label cell rectangle from the last DrawOrder; it stays a zero rectangle until the first
        /// paint, so hit tests miss until then.
        /// </summary>
        private D2DRect labelBounds;

        /// <summary>
        /// Set to true by OnMouseUp after a pressed or hovered release, and cleared nowhere else in
        /// this class after construction.
        /// </summary>
        public bool IsChanged;

        /// <summary>
        /// Price shown in the tag text; dragging updates StartValue and EndValue but leaves this
        /// field as constructed.
        /// </summary>
        public double Price;

        /// <summary>
        /// Pointer y at the previous drag step; OnMouseDown measures each move from it and then
        /// advances it.
        /// </summary>
        private float lastMouseY;

        /// <summary>
        /// Held in a class instance so its Bounds field can be passed by ref to the rectangle tests
        /// and to GetRectCenter.
        /// </summary>
        private BoundsHolder closeBox;

        #endregion

        #region Constructors

        public OrderLine(string key, string label, double price, OrderSide orderSide, ChartObjectStore store)
            : base(D2DColor.Transparent, store)
        {
            ObjectKind = ObjectType.otOrder;
            Scale = store;
            Chart = store?.Chart;
            // Buy orders take the chart's grid colour and every other side takes its down colour;
            // the assignment also stores the side.
            Color = (side = orderSide) == OrderSide.Buy ? Chart.gridColor : Chart.downColorValue;
            Stroke = LineStyle.Dash;
            Price = price;
            ResetDefaults();
            IsHidden = false;
            isDragging = false;
            selectionState = SelectionState.Released;
            Key = key;
            orderLabel = label;
            labelBounds = new D2DRect(0, 0, 0, 0);
            ScreenBounds = new D2DRect(0, 0, 0, 0);
            closeBox = new BoundsHolder {Bounds = new D2DRect(0, 0, 0, 0)};
            LineWidth = 3;
            IsChanged = false;
            ScreenPoint = D2DPoint.Zero;
            // Index 0 of Items carries the tag alignment that OnDraw reads; LEFT puts the tag at
            // the plot's left edge.
            Items.Clear();
            Items.Add(AlignmentEnum.LEFT);
            lastMouseY = 0;

            // Default font family and size 9 apply when the chart has no control font.
            object fontName = DrawingTool.DecodeString(13, 882102039, 2);

            float fontSize = 9;

            var chart = store?.Chart;
            var chartFont = chart == null ? null : AlertLine.GetControlFont<Control>(chart, 645, 'ʋ');

            if (chartFont != null)
            {
                // With a chart font present, the tag uses that font's family at one point larger
                // than the chart font.
                fontName = OnEditIndicatorScriptArgs.GetFontFamilyName<FontFamily>(
                    ChartIndicator2.GetFontFamily<Font>(AlertLine.GetControlFont<Control>(store.Chart, 161, '¯'), 566, 601), 560, 621);
                fontSize = store.Chart.Font.Size + 1;
            }

            TextFont = new Font((string)fontName, fontSize);
        }

        [System.Security.SecuritySafeCritical]
        static OrderLine()
        {
            // Runs once before the first OrderLine is created or any static member is used.
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Tests only the X-marked square at the start of the tag, using the bounds from the last
        /// paint.
        /// </summary>
        public bool IsOverPriceHandle(D2DPoint point)
        {
            if (!Selectable)
                return false;

            return StockChartDX.Resources.Cursors.RectContainsPoint(ref closeBox.Bounds, point.x, point.y, 794, '̧');
        }

        /// <summary>
        /// Tests only the price cell, not the label cell or the line itself.
        /// </summary>
        public bool IsOverLabel(D2DPoint point)
        {
            if (!Selectable)
                return false;

            return StockChartDX.Resources.Cursors.RectContainsPoint(ref ScreenBounds, point.x, point.y, 945, 'Ό');
        }

        /// <summary>
        /// Clears any drag left on the chart, requests a redraw and rebuilds the stored values from
        /// the current pixel points.
        /// </summary>
        public override void OnLoad()
        {
            if (Chart == null)
                return;

            ScreenPoint = D2DPoint.Zero;
            Chart.isDragging = false;
            Chart.InvalidateIfSet();

            Chart.needsRedraw = true;
            HasChanged = false;
            ConvertPixelsToValues();
            IsHidden = false;
        }

        /// <summary>
        /// Only the y coordinate is computed, because DrawOrder draws the line from the tag start
        /// to the plot's right edge regardless of x. Both points get the same y, so the line stays
        /// horizontal.
        /// </summary>
        public override void ConvertValuesToPixels()
        {
            if (!IsAttached || Chart == null || Scale == null)
                return;

            StartPoint.x = 0;
            EndPoint.x = 0;
            StartPoint.y = (float)Scale.PriceToY(StartValue.Y);

            EndPoint.y = StartPoint.y;
        }

        /// <summary>
        /// Reports a selection only when the line is already flagged through HasChanged and can be
        /// selected.
        /// </summary>
        public override void OnStart(D2DPoint point)
        {
            if (!HasChanged || !Selectable)
                return;

            Chart?.RaiseItemSelected(ObjectType.otOrder, Key);
        }

        public override void OnMouseUp(D2DPoint point)
        {
            if (Chart == null || Scale == null)
                return;

            if (IsHidden || !Selectable)
                return;

            // Hit test done before the state reset so HasChanged below stays set only if the
            // release happens over the tag.
            var hit = ContainsPoint(point);

            if (HasChanged)
            {
                Chart.isDragging = false;
                isDragging = false;
                ScreenPoint = D2DPoint.Zero;

                // Commits the dragged pixel position back into values before the chart is redrawn.
                ConvertPixelsToValues();
                Chart.ResetDirtyFlags();
                Chart.needsRedraw = true;
                HasChanged = hit;
                Chart.InvalidateIfSet();
                IsChanged = true;
            }

            selectionState = SelectionState.Released;
            Chart.ApplyToggle(RefreshKind.Selection, false);
        }

        public override void OnMouseMove(D2DPoint point)
        {
            if (Chart == null || Scale == null)
                return;

            if (IsHidden || !Selectable)
                return;

            // A flagged line under the pointer enters the pressed state; the drag anchor is
            // recorded only when the chart has no indicator entries.
            if (HasChanged && ContainsPoint(point))
            {
                Chart.ResetDirtyFlags();

                if (Chart.CountIndicatorEntries() == 0)
                {
                    lastMouseY = point.y;
                    Chart.isDragging = true;
                    isDragging = true;
                }

                Chart.ResetDirtyFlags();
                HasChanged = true;
                selectionState = SelectionState.Pressed;
                Chart.ApplyToggle(RefreshKind.Selection, true);
                return;
            }

            // Any other position clears the flag, and the chart is invalidated only if the flag
            // had been set, which avoids a repaint on every plain move.
            var hadChanged = HasChanged;
            HasChanged = false;

            if (hadChanged)
                Chart.InvalidateIfSet();

            selectionState = SelectionState.Released;
            Chart.ApplyToggle(RefreshKind.Selection, false);
        }

        public override void OnMouseDown(D2DPoint point)
        {
            if (Chart == null || Scale == null)
                return;

            // Movement is applied only after OnMouseMove has set the flag, the pressed state and
            // the drag together.
            if (!HasChanged || selectionState != SelectionState.Pressed || !isDragging)
                return;

            // Example: lastMouseY 200 and point.y 195 give delta -5, which moves both points 5
            // pixels up and rereads their prices from the new y.
            var delta = point.y - lastMouseY;

            // Skips moves whose magnitude from ComputeMagnitude does not exceed float.Epsilon, so
            // neither the values nor the anchor change and no update is requested.
            if (!(ChartStateRecord.ComputeMagnitude(delta, 'Á', '\u008B') > float.Epsilon))
                return;

            StartPoint.y += delta;
            EndPoint.y += delta;
            StartValue.Y = Scale.YToPrice(StartPoint.y);
            EndValue.Y = Scale.YToPrice(EndPoint.y);

            lastMouseY = point.y;
            Chart.Update();
        }

        public override void Refresh()
        {
        }

        #endregion

        #region Protected

        protected override void OnDraw(D2DGraphics graphics)
        {
            if (graphics == null)
                return;
            if (Scale == null)
                return;
            if (Chart == null)
                return;

            // Nothing is drawn while IsHidden is set, and OnMouseUp and OnMouseMove also ignore
            // input then.
            if (!IsHidden)
            {
                ConvertValuesToPixels();

                AlignmentEnum alignmentEnum;

                if (base.Items.Count > 0)
                {
                    try
                    {
                        // If Items[0] is not an AlignmentEnum the cast throws, and the tag falls
                        // back to left alignment.
                        alignmentEnum = (AlignmentEnum)base.Items[0];
                    }
                    catch
                    {
                        alignmentEnum = AlignmentEnum.LEFT;
                    }
                }
                else
                    alignmentEnum = AlignmentEnum.LEFT;

                // The sign of the second argument selects the placement: a positive value is used
                // as the left x of the tag, and -1 makes DrawOrder place it near the right edge.
                if (alignmentEnum == AlignmentEnum.LEFT)
                    DrawOrder(graphics, 1);
                else
                    DrawOrder(graphics, -1);
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Only the three tag rectangles from the last paint are tested; the dashed line outside
        /// the tag never counts as a hit.
        /// </summary>
        private bool ContainsPoint(D2DPoint point)
        {
            if (!IsAttached || Chart == null || Scale == null)
                return false;

            if (StockChartDX.Resources.Cursors.RectContainsPoint(ref closeBox.Bounds, point.x, point.y, 142, '³'))
                return true;

            if (StockChartDX.Resources.Cursors.RectContainsPoint(ref ScreenBounds, point.x, point.y, 181, '\u0088'))
                return true;

            return labelBounds.Contains(point.x, point.y);
        }

        private void DrawOrder(D2DGraphics a, float c)
        {
            // Tag text and X colour come from the order colour's luminance: black above 127,
            // otherwise white.
            var luminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref Color, 897, 'ϵ');

            var e = luminance > 127 ? D2DColor.Black : D2DColor.White;

            #region Calculate Parameters

            // Gradient end colour is the order colour darkened by 0.2 when it is light and
            // lightened by 0.2 when it is dark.
            var f = luminance > 127
                ? OnFlatOpenPositionArgs.DarkenColor(ref Color, 0.2f, 481, 470)
                : DrawingTool.LightenColor(ref Color, 0.2f, 'ɾ', 515);

            var backTop = Chart.BackGradientTop;
            var backBottom = Chart.BackGradientBottom;

            // Border and divider colour comes from the mean luminance of the two background
            // gradient colours, so the outline contrasts with the chart background.
            var g = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref backTop, 461, 'ƹ')
                     + OnChangeChartStyleParametersEventArgs.GetLuminance(ref backBottom, 140, 'ø')) / 2 > 127
                ? D2DColor.Black
                : D2DColor.White;

            // Saves the current antialias setting so it can be restored after the outline and
            // dividers are drawn.
            var m = TpoProfileCalculator.IsAntialiasEnabled<D2DGraphics>(a, 'Ŷ', 'ć');

            var o = VolumeOverlayParameters.FormatText<object, object, string>(
                CandlesFootprintImbalanceAborptionParameters.ResolveString(5, null, 1181158543),
                side == OrderSide.Buy
                    ? TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(RealTimeVolumeParameters.DrawSideEnum), 3, 1772197996)
                    : TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartTypes.SideKind), 0, 1772197990),
                orderLabel, 300, 291);

            var q = BitmapRenderer.FormatText<string, object>(
                RealTimeVolumeParameters.DecodeText('s', 1536572911, 3),
                Price.ToString(CandlesFootprintImbalanceAborptionParameters.ResolveString(1, null, 1181158811),
                               DrawingTool.GetCulture(638, 517)),
                406, 'ǹ');

            D2DSize res = Chart.MeasureText(a, o, TextFont);

            D2DSize res2 = Chart.MeasureText(a, q, TextFont);

            // Tag height is the larger text height as returned by ResolveMaximum, plus 2.
            var res3 = ITextEditorForm.ResolveMaximum(res.height, res2.height, 207, 'Ý') + 2;

            // Example: if res3 is 16, the price width is 40 and the label width is 60, then r =
            // 16+1+40+2+1+60+2 = 122. That is the square, the price cell and the label cell laid
            // side by side.
            var r = res3 + 1 + res2.width + 2 + 1 + res.width + 2;

            // Right placement: with plotWidth 800, rightPadding 50 and r 122, c becomes
            // 800-50-122-150 = 478.
            if (ChartUtilities.GetSign(c, 'õ', '\u009C') == -1)
                c = Chart.plotWidth - Chart.rightPadding - r - 150;

            // c is combined with 0 through ResolveMaximum before use as the tag's left edge.
            c = ITextEditorForm.ResolveMaximum(c, 0, 746, '˸');

            #endregion

            #region Вывод линии

            ChartUtilities.DrawStyledLine<D2DGraphics>(a, c, StartPoint.y, Chart.plotWidth - Chart.rightPadding, StartPoint.y, Color, 1, DateTimeConversions.ToDashStyle(Stroke),
                                                       D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 373, 281);

            #endregion

            #region Вывод тултипа

            // Tag outline is centred vertically on the line, with top at StartPoint.y minus half
            // the height.
            var outline = new D2DRect(c, StartPoint.y - res3 / 2, r, res3);

            var stops = new[]
            {
                new D2DGradientStop(0, Color),
                new D2DGradientStop(1, f)
            };

            // Vertical gradient from the order colour at the tag top to f at its bottom. The brush
            // is disposed as soon as the fill is done.
            using (var brush = OnMouseButtonEventArgs.CreateGradientBrush<D2DDevice>(
                       SpeedLinesTool.GetDevice<D2DControl>(Chart, 'ˇ', 684),
                       new D2DPoint(0, outline.top), new D2DPoint(0, outline.bottom), stops,
                       default(D2DGradientExtendMode), default(D2DGradientGamma), 605, 602))
            {
                FibonacciTimeZones.FillRectangleWithBrush<D2DGraphics, D2DBrush>(a, outline, brush, 'O', 36);
            }

            #endregion

            // Outline is drawn with antialiasing off, and the saved setting is put back right
            // after it.
            EmbeddedAssemblyLoader.SetAntialias<D2DGraphics>(a, false, 137, 'ò');

            AreaOpacityEnumExtensions.DrawRectangleStyled<D2DGraphics>(a, outline, g, 1, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round,
                                                                      D2DLineJoinStyle.Miter, null, 20, 91);

            EmbeddedAssemblyLoader.SetAntialias<D2DGraphics>(a, m, 528, 'ɫ');

            #region Вывод прямоугольника перед текстом

            // Square res3 by res3 at the tag's left end; this rectangle is what IsOverPriceHandle
            // and ContainsPoint test.
            closeBox.Bounds = new D2DRect(c, StartPoint.y - res3 / 2, res3, res3);

            var center = OnFlatOpenPositionArgs.GetRectCenter(ref closeBox.Bounds, 127, '\u0017');

            // Each X stroke extends a quarter of res3 from the centre, so for res3 16 it spans 8
            // pixels each way.
            var half = res3 * 0.25f;

            ChartUtilities.DrawStyledLine<D2DGraphics>(a, center.x - half, center.y - half, center.x + half, center.y + half, e, 1, D2DDashStyle.Solid,
                                                       D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 699, 727);

            ChartUtilities.DrawStyledLine<D2DGraphics>(a, center.x - half, center.y + half, center.x + half, center.y - half, e, 1, D2DDashStyle.Solid,
                                                       D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 805, 841);

            #endregion

            // Price cell starts one pixel right of the square, is res2.width+2 wide and takes its
            // height from the square through ScaleHeight.
            ScreenBounds = new D2DRect(closeBox.Bounds.right + 1, closeBox.Bounds.top, res2.width + 2, PlotBox.ScaleHeight(ref closeBox.Bounds, 765, 710));

            HeikinAshiSeriesRenderer.DrawTextStyled<D2DGraphics, string, Font>(a, q, e, TextFont, ScreenBounds, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                                                                              DWriteFontWeight.Normal, DWriteFontStyle.Normal, DWriteFontStretch.Normal,
                                                                              DWriteWordWrapping.NoWrap, DWriteTextOptions.None, 51, 'w');

            // Label cell follows the price cell in the same way, so the three cells together fill
            // the width r computed above.
            labelBounds = new D2DRect(ScreenBounds.right + 1, ScreenBounds.top, res.width + 2, PlotBox.ScaleHeight(ref ScreenBounds, 1017, 962));

            a.DrawText(o, e, TextFont, labelBounds, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, DWriteFontWeight.Normal, DWriteFontStyle.Normal,
                       DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.None);

            // Divider lines are drawn aliased. Restoring m afterwards leaves the shared graphics
            // object as it was on entry.
            a.Antialias = false;

            a.DrawLine(closeBox.Bounds.right, closeBox.Bounds.top, closeBox.Bounds.right, closeBox.Bounds.bottom, g, 1, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat,
                       D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            a.DrawLine(ScreenBounds.right, ScreenBounds.top, ScreenBounds.right, ScreenBounds.bottom, g, 1, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat,
                       D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

            a.Antialias = m;
        }

        #endregion

        #region Helpers

        [System.Security.SecuritySafeCritical]
        internal static string FormatValue<T0>(T0 value, char tag1, int tag2)
        {
            return value.ToString();
        }

        [System.Security.SecuritySafeCritical]
        internal static void DrawDot<T0>(T0 graphics, D2DPoint center, float radiusX, float radiusY,
                                         D2DColor color, float weight,
                                         D2DDashStyle dashStyle, D2DCapStyle startCap, D2DCapStyle endCap, D2DCapStyle dashCap,
                                         D2DLineJoinStyle lineJoin, float[] customDashes,
                                         int tag1, char tag2)
            where T0 : D2DGraphics
        {
            graphics.DrawEllipse(center, radiusX, radiusY, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
        }

        [System.Security.SecuritySafeCritical]
        internal static Point GetLocation<T0>(T0 control, int tag1, int tag2)
            where T0 : Control
        {
            return control.Location;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeAverage(double value, double previous, int length, char tag1, char tag2)
        {
            return calneVo.Extensions.XAverage(value, previous, length);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAppearance<T0>(T0 checkBox, Appearance appearance, char tag1, short tag2) where T0 : CheckBox
        {
            checkBox.Appearance = appearance;
        }

        #endregion

        #endregion

        /// <summary>
        /// Gives a rectangle a reference-type home, so one instance can be shared and its field
        /// passed by ref.
        /// </summary>
        internal sealed class BoundsHolder
        {
            internal D2DRect Bounds;
        }

        /// <summary>
        /// Wraps a SelectionState in a reference type so it can be shared by reference like the
        /// bounds holder.
        /// </summary>
        internal sealed class StateHolder
        {
            internal SelectionState State;
        }
    }
}
