/*
 * Defines the abstract base for chart drawing objects, which keep two anchor points both as chart
 * values (period index and price) and as pixels. Attach binds an object to a StockChartControl,
 * and ConvertValuesToPixels and ConvertPixelsToValues move between the two forms through that
 * control and the ChartObjectStore scale. Subclasses supply Refresh and OnDraw; Draw forwards to
 * OnDraw. The shared DrawLabel helpers draw text straight, at 90 or 270 degrees, or at any other
 * angle through an offscreen rotated bitmap. ToDrawingObject turns the object into a DrawingObject
 * record, and ClearState or Dispose releases the font and detaches the object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using calneVo;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
	//////////////////////////////////////////////////////////////////////////////////
	////
	////	Chart Object Abstract Base Class 
	////
	///////////////////////////////////////////////////////////////////////////////////
	internal abstract class DrawingObjectBase : IDisposable
	{
		/// <summary>
		/// Rounds to the given number of fractional digits and formats with the default ToString,
		/// so the current culture's decimal separator applies; key and salt do not enter the
		/// result.
		/// </summary>
		internal static string FormatScaled(double value, int digits, int key, int salt) => global::System.Math.Round(value, digits).ToString();
		/// <summary>
		/// Snaps to the nearest multiple of tick, using Math.Round's default to-even rounding:
		/// 10.37 with tick 0.25 gives 41.48, rounded to 41, times 0.25 is 10.25. A tick of zero
		/// gives NaN.
		/// </summary>
		internal static double RoundToTick(double value, double tick, int key, char salt) => global::System.Math.Round(value / tick) * tick;

		#region protected vars
		/// <summary>
		/// Set only by Attach and cleared by ResetDefaults; ConvertValuesToPixels does nothing
		/// while it is false.
		/// </summary>
		protected bool IsAttached = false;
		protected bool IsHidden = false;
		#endregion
		
		/// <summary>
		/// Pixel positions of the two anchors, derived from StartValue and EndValue by
		/// ConvertValuesToPixels.
		/// </summary>
		public D2DPoint StartPoint, EndPoint;
		public FillStyle Fill;
		public string Key;
		public D2DColor Color;
		public LineStyle Stroke;
		public int LineWidth;
		protected D2DRect ClipRect;
		protected D2DRect Bounds;
		public ObjectType ObjectKind;
		/// <summary>
		/// Vertical scale used for price-to-pixel conversion and as the source of indicator values
		/// for snapping; ClearState sets it to null.
		/// </summary>
		public ChartObjectStore Scale;
		/// <summary>
		/// Chart-space anchors: X is a period index, stored as a double and rounded wherever it is
		/// used as an index; Y is a price.
		/// </summary>
		public PointD StartValue;
		public PointD EndValue;
		public bool Selectable;
		/// <summary>
		/// Set to true by Complete when a selectable object is hit; ResetDefaults clears it.
		/// </summary>
		public bool HasChanged;
		public Font TextFont;
		
		protected StockChartControl Chart;
		/// <summary>
		/// Extra per-object values; ToDrawingObject exports each one as a double in Parameters,
		/// with null entries becoming NaN.
		/// </summary>
		public readonly List<object> Items = new List<object>();
		public ZOrder ZOrderLevel;
		/// <summary>
		/// Set by ClearState and read through IsLocked, so a second ClearState or Dispose call
		/// returns at once.
		/// </summary>
		private bool disposed;
        internal D2DPoint ScreenPoint;
        internal D2DRect ScreenBounds;

		public abstract void Refresh();

		protected abstract void OnDraw(D2DGraphics graph);

        /// <summary>
        /// Scale and Color are assigned before ResetDefaults, which leaves both untouched, so they
        /// survive it; the object then starts detached, with Chart null, until Attach is called.
        /// </summary>
        public DrawingObjectBase(D2DColor color, ChartObjectStore scale)
		{
			Scale = scale;
			Color = color;
			ResetDefaults();
		}
		/// <summary>
		/// Alert lines get magenta and every other object type gets orange; the chart argument does
		/// not affect the result.
		/// </summary>
		public static D2DColor GetDefaultColor(StockChartControl chart, ObjectType objectType)
		{ 
			return objectType switch
			{ 
				ObjectType.otAlertLine => D2DColor.Magenta, _ => D2DColor.Orange, 
			}; 
		}
        /// <summary>
        /// Signed height in pixels; it is negative when the end anchor lies above the start anchor.
        /// </summary>
        public float GetHeight()
		{ 
			return EndPoint.y - StartPoint.y; 
		}
        /// <summary>
        /// Signed width in pixels; it is negative when the end anchor is left of the start anchor.
        /// </summary>
        public float GetWidth()
		{ 
			return EndPoint.x - StartPoint.x; 
		}
		public virtual void OnLoad() 
		{ 
		}
		public virtual void OnStart(D2DPoint point) 
		{ 
		}
		/// <summary>
		/// Requires a prior Attach and a non-null scale. X values are rounded to whole periods
		/// before XPixelFromPeriod is called, so an X of 12.6 maps to the pixel of period 13.
		/// </summary>
		public virtual void ConvertValuesToPixels()
		{
			if (!IsAttached)
			{
				return;
			}
			if (Chart == null || Scale == null)
			{ 
				return; 
			}
			StartPoint.x = (float)Chart.XPixelFromPeriod((int)Math.Round(StartValue.X), true);
			EndPoint.x = (float)Chart.XPixelFromPeriod((int)Math.Round(EndValue.X), true);
			StartPoint.y = (float)Scale.PriceToY(StartValue.Y);
			EndPoint.y = (float)Scale.PriceToY(EndValue.Y);
		}
		/// <summary>
		/// Unlike ConvertValuesToPixels, this does not check IsAttached. After reading values from
		/// the current pixels it converts them back, so the pixel anchors snap to the whole-period
		/// positions the chart yields.
		/// </summary>
		public virtual void ConvertPixelsToValues()
		{
			if (Chart == null || Scale == null)
			{ 
				return; 
			}
			StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
			EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
			StartValue.Y = Scale.YToPrice(StartPoint.y);
			EndValue.Y = Scale.YToPrice(EndPoint.y);
			ConvertValuesToPixels();
		}
		//////////////////////////////////////////////////////////////////////////////////
		////
		////	initialize base properties
		////
		///////////////////////////////////////////////////////////////////////////////////
		public void ResetDefaults()
		{
			// Only the fields set here are reset; Color, Scale, Key, the anchors and both value
			// points keep their current contents.
			ZOrderLevel = ZOrder.zOrderFront;
			LineWidth = 2;
			Fill = FillStyle.fsTransparent;
			Stroke = LineStyle.Solid;
			Selectable = true;
			HasChanged = false;
			IsAttached = false;
			IsHidden = false;
			Items.Clear();
			ObjectKind = ObjectType.otSymbolObject;
			Chart = null;
			TextFont = null;
		}
		/// <summary>
		/// The base object is never hit, which also makes the base Complete return without effect.
		/// </summary>
		public virtual bool HitTest(D2DPoint point)
		{
			return false;
		}
		//////////////////////////////////////////////////////////////////////////////////
		////
		////	check if mouse point near the object in range 8px
		////
		///////////////////////////////////////////////////////////////////////////////////
		protected static bool IsNearLine(ref D2DPoint p1, ref D2DPoint p2, D2DPoint point)
		{
			// The points are passed by ref, so this swap also reorders the caller's variables so
			// that p1 is the left one.
			NormalizePoints(ref p1, ref p2);
			float x = p2.x - p1.x;
			// A line whose x span is not significant, such as a vertical line, returns false
			// instead of dividing by that span.
			if (!DateTimeConversions.IsSignificantSingle(x))
			{ 
				return false; 
			}
			float kut = (p2.y - p1.y) / x;
			float yAtZero = p1.y - kut * p1.x;
			return Math.Abs(point.x * kut + yAtZero - point.y) < 8f;
		}
		public virtual void Attach(StockChartControl stockChartControl)
		{
			Chart = stockChartControl;
			IsAttached = true;
		}
		//////////////////////////////////////////////////////////////////////////////////
		////
		////	Mouse control events
		////
		///////////////////////////////////////////////////////////////////////////////////
        public virtual void OnMouseDown(D2DPoint point)
		{ 
		}
        public virtual void OnMouseUp(D2DPoint point)
		{ 
		}
		public virtual void OnMouseMove(D2DPoint point) 
		{
		}
		public virtual void OnDoubleClick(D2DPoint point)
		{
		}
		/// <summary>
		/// Runs only when the object is attached to a chart and HitTest accepts the point; it then
		/// resets the chart's dirty flags, marks a selectable object as changed, and raises the
		/// hover event with this object's kind and key.
		/// </summary>
		public virtual void Complete(D2DPoint point)
		{
			if (Chart == null)
			{ 
				return; 
			}
			if (!HitTest(point))
			{
				return;
			}
			Chart.ResetDirtyFlags();
			if (Selectable)
			{
				HasChanged = true;
			}
			Chart.RaiseItemHovered(ObjectKind, Key);
		}
		/// <summary>
		/// Draw is the public entry point; subclasses render in OnDraw.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)] 
        public virtual void Draw(D2DGraphics graph)
		{ 
			OnDraw(graph); 
		}
		//////////////////////////////////////////////////////////////////////////////////
		////
		////	Draw
		////
		///////////////////////////////////////////////////////////////////////////////////
		public virtual void DrawShape(D2DGraphics graph, D2DRect destRect)
		{
			if (graph == null)
			{
				return;
			}
			D2DGraphicsExtensions.DrawRectangle(graph, destRect, this.Color, LineWidth, Stroke);
		}
		public virtual void Reset()
		{ 
		}
		/// <summary>
		/// Builds a DrawingObject record from the chart-space values. X1 and X2 are rounded period
		/// indexes, and Y1 and Y1Value both hold the start price, as Y2 and Y2Value both hold the
		/// end price.
		/// </summary>
		public DrawingObject ToDrawingObject()
		{
			var result = new DrawingObject()
			{
				Key = Key,
				Color = Color.ToColor().ToArgb(),
				FillStyle = Fill,
				LineStyle = ((int)Stroke),
				LineWidth = LineWidth,
				ObjectType = ObjectKind,
				Selectable = Selectable,
				Text = string.Empty, 
				X1 = (int)Math.Round(StartValue.X),
				X2 = (int)Math.Round(EndValue.X), 
				Y1 = StartValue.Y, 
				Y2 = EndValue.Y,
				Y1Value = StartValue.Y,
				Y2Value = EndValue.Y,
				ZOrder = ZOrderLevel,
				Font = ChartFont.FromFont(TextFont),
			};
			result.Parameters = null;
			if (Items != null)
			{
				result.Parameters = new List<double>();
				foreach (object o in Items)
				{ 
					// Each item is converted with ConvertToDouble; a null item keeps its place in
					// the list as NaN.
					result.Parameters.Add(o != null ? (calneVo.Extensions.ConvertToDouble(o)) : double.NaN); 
				}
			}
			// Dates are filled only when the attached chart has timestamps; an index outside
			// 0..count-1 gives DateTime.MinValue, so with 100 timestamps an X2 of 100 gets
			// MinValue.
			int count = Chart?.Timestamps?.Count ?? 0;
			if (count > 0)
			{
				result.X1Date = result.X1 < 0 || result.X1 >= count ? DateTime.MinValue : Chart.Timestamps[result.X1];
				result.X2Date = result.X2 >= 0 && result.X2 < count ? Chart.Timestamps[result.X2] : DateTime.MinValue;
			}
			return result;
		}
        /// <summary>
        /// Returns silently when there is nothing visible to draw: no graphics, empty text, no
        /// font, a transparent color, a NaN edge, or a rectangle with zero width and zero height.
        /// The angle is then brought into range before one of the drawing paths is chosen.
        /// </summary>
        protected virtual void DrawLabel(D2DGraphics graph, string textStr, Font font, D2DColor color, D2DRect destRect, ContentAlignment textAlign, double angle = 0.0)
		{
			if (graph == null)
			{ 
				return; 
			}
			if (string.IsNullOrEmpty(textStr))
			{ 
				return; 
			}
			if (font == null)
			{ 
				return; 
			}
			if (color == D2DColor.Transparent)
			{ 
				return; 
			}
			if (float.IsNaN(destRect.left) || float.IsNaN(destRect.top) || float.IsNaN(destRect.right) || float.IsNaN(destRect.bottom))
			{
				return;
			}
			if (destRect.Width == 0f && destRect.Height == 0f)
			{
				return;
			}
			// Brings the angle into range by whole turns: 450 becomes 90 and -90 becomes 270,
			// which then take the quarter-turn paths below.
			while (angle > 360.0)
			{
				angle -= 360.0;
			}
			while (angle < 0.0)
			{
				angle += 360.0;
			}
			// An angle of zero draws straight into destRect with no bitmap.
			if (Math.Abs(angle) < double.Epsilon)
			{
				DrawTextAligned(graph, textStr, font, color, destRect, textAlign);
				return;
			}
			if (Math.Abs(angle - 90.0) < double.Epsilon)
			{
				DrawTextRotated90(graph, textStr, font, color, destRect, textAlign);
				return;
			}
			if (Math.Abs(angle - 270.0) < double.Epsilon)
			{
				DrawTextRotated270(graph, textStr, font, color, destRect, textAlign);
				return;
			}
			// When the rectangle runs right to left, its left and top come from the right and
			// bottom edges. The bottom is always set from destRect.top.
			D2DRect rc = new D2DRect(destRect);
			if (destRect.left > destRect.right)
			{
				rc.left = destRect.right;
				rc.top = destRect.bottom;
				rc.right = destRect.left;
			}
			rc.bottom = destRect.top;
			D2DPoint pos = new D2DPoint(rc.left, rc.top);
			// Measures with the font argument.
			D2DSize size = Chart.MeasureText(graph, textStr, font);
			DWriteTextAlignment hAlign;
			DWriteParagraphAlignment vAlign;
			// For the left and right alignments, the vertical offset flips with the angle: under
			// 180 degrees the text moves down by multiples of its height, otherwise up. Middle
			// alignments fall to the default and use the rectangle's center.
			switch (textAlign)
			{
				case ContentAlignment.TopLeft:
					pos.x = rc.left + size.width * 0.5f;
					pos.y = angle < 180.0 ? rc.top + 2f * size.height : rc.top - 2f * size.height;
					hAlign = DWriteTextAlignment.Leading;
					vAlign = DWriteParagraphAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					pos.x = rc.right - size.width * 0.5f;
					pos.y = angle < 180.0 ? rc.bottom - 2.5f * size.height : rc.bottom + 2f * size.height;
					hAlign = DWriteTextAlignment.Trailing;
					vAlign = DWriteParagraphAlignment.Near;
					break;
				case ContentAlignment.BottomLeft:
					pos.x = rc.left + size.width * 0.5f;
					pos.y = angle < 180.0 ? rc.top + 3f * size.height : rc.top - size.height;
					hAlign = DWriteTextAlignment.Leading;
					vAlign = DWriteParagraphAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					pos.x = rc.left + rc.Width * 0.5f;
					pos.y = rc.top + rc.Height * 0.5f + size.height;
					hAlign = DWriteTextAlignment.Center;
					vAlign = DWriteParagraphAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					pos.x = rc.right - size.width * 0.5f;
					pos.y = angle < 180.0 ? rc.bottom - size.height : rc.bottom + 3f * size.height;
					hAlign = DWriteTextAlignment.Trailing;
					vAlign = DWriteParagraphAlignment.Far;
					break;
				case ContentAlignment.TopCenter:
				default:
					pos.x = rc.left + rc.Width * 0.5f;
					pos.y = rc.top + rc.Height * 0.5f;
					hAlign = DWriteTextAlignment.Center;
					vAlign = DWriteParagraphAlignment.Near;
					break;
			}
			// The bitmap is a square twice the text's longer side, so the rotated text fits inside
			// it. For text 40 by 10 it is 80 by 80, and rc1 is (20, 35, 40, 10), centered on the
			// rotation point (40, 40).
			float radius = 2f * Math.Max(size.width, size.height);
			D2DRect rc1 = new D2DRect((radius - size.width) / 2f, (radius - size.height) / 2f, size.width, size.height);
			var bitmap = Chart.Device.CreateBitmapGraphics(radius, radius);
			try
			{
				bitmap.BeginRender();
				bitmap.RotateTransform((float)angle, new D2DPoint(radius / 2f, radius / 2f));
				// This path draws with the color and font arguments.
				D2DWinFormExtensions.DrawText(bitmap, textStr, color, font, rc1, hAlign, vAlign, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.ClipOnly);
				bitmap.EndRender();
				// The bitmap is placed using the text width and the rc1 inset rather than the
				// bitmap's own center; with the example above, its top-left is (pos.x - 40, pos.y
				// - 45).
				float left = pos.x - size.width;
				float top = pos.y - size.height - rc1.top;
				graph.DrawBitmap(bitmap, new D2DRect(left, top, radius, radius), 1f, D2DBitmapInterpolationMode.Linear);
			}
			finally
			{
				// The bitmap is disposed even if rendering throws, because each label creates a
				// new one.
				bitmap?.Dispose();
			}
		}
        /// <summary>
        /// Repeats the visibility checks of DrawLabel and draws straight text into tarRect. The
        /// nine ContentAlignment values map to leading, center or trailing horizontally and near,
        /// center or far vertically; any other value stays centered both ways.
        /// </summary>
        private void DrawTextAligned(D2DGraphics graph, string textStr, Font font, D2DColor color, D2DRect tarRect, ContentAlignment textAlign)
        {
            if (graph == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(textStr))
            {
                return;
            }
            if (font == null)
            {
                return;
            }
            if (color == D2DColor.Transparent)
            {
                return;
            }
            if (float.IsNaN(tarRect.left) || float.IsNaN(tarRect.top) || float.IsNaN(tarRect.right) || float.IsNaN(tarRect.bottom))
            {
                return;
            }
            if (tarRect.Width == 0f && tarRect.Height == 0f)
            {
                return;
            }
            DWriteTextAlignment hAlign = DWriteTextAlignment.Center;
            DWriteParagraphAlignment vAlign = DWriteParagraphAlignment.Center;
            switch (textAlign)
            {
                case ContentAlignment.TopLeft:
                    hAlign = DWriteTextAlignment.Leading;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    hAlign = DWriteTextAlignment.Center;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    hAlign = DWriteTextAlignment.Trailing;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                    hAlign = DWriteTextAlignment.Leading;
                    vAlign = DWriteParagraphAlignment.Center;
                    break;
                case ContentAlignment.MiddleCenter:
                    hAlign = DWriteTextAlignment.Center;
                    vAlign = DWriteParagraphAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    hAlign = DWriteTextAlignment.Trailing;
                    vAlign = DWriteParagraphAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    hAlign = DWriteTextAlignment.Leading;
                    vAlign = DWriteParagraphAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    hAlign = DWriteTextAlignment.Center;
                    vAlign = DWriteParagraphAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    hAlign = DWriteTextAlignment.Trailing;
                    vAlign = DWriteParagraphAlignment.Far;
                    break;
            }
            D2DWinFormExtensions.DrawText(graph, textStr, color, font, tarRect, hAlign, vAlign, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.ClipOnly);
        }
        /// <summary>
        /// Draws text turned 270 degrees: it normalizes the rectangle, measures the text with the
        /// given font, places it through GetVerticalTextPosition and renders it through
        /// DrawRotatedBitmap.
        /// </summary>
        private void DrawTextRotated270(D2DGraphics graph, string textStr, Font font, D2DColor color, D2DRect destRect, ContentAlignment textAlign)
        {
            if (graph == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(textStr))
            {
                return;
            }
            if (font == null)
            {
                return;
            }
            if (color == D2DColor.Transparent)
            {
                return;
            }
            if (float.IsNaN(destRect.left) || float.IsNaN(destRect.top) || float.IsNaN(destRect.right) || float.IsNaN(destRect.bottom))
            {
                return;
            }
            if (destRect.Width == 0f && destRect.Height == 0f)
            {
                return;
            }
            // Only when the rectangle runs right to left do left and top come from the right and
            // bottom edges. Right and bottom are then always set from destRect.left and
            // destRect.top.
            D2DRect rc = new D2DRect(destRect);
            if (destRect.left > destRect.right)
            {
                rc.left = destRect.right;
                rc.top = destRect.bottom;
            }
            rc.right = destRect.left;
            rc.bottom = destRect.top;
            D2DPoint pos = new D2DPoint(rc.left, rc.top);
            D2DSize size = Chart.MeasureText(graph, textStr, font);
            DWriteTextAlignment hAlign;
            DWriteParagraphAlignment vAlign;
            GetVerticalTextPosition(rc, size, textAlign, ref pos, out hAlign, out vAlign);
            DrawRotatedBitmap(graph, textStr, font, color, size, pos, hAlign, vAlign, 270f);
        }
        /// <summary>
        /// Draws text turned 90 degrees, with the same rectangle handling as DrawLabel's general
        /// path, then the same placement and bitmap steps as the 270-degree case.
        /// </summary>
        private void DrawTextRotated90(D2DGraphics graph, string textStr, Font font, D2DColor color, D2DRect destRect, ContentAlignment textAlign)
        {
            if (graph == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(textStr))
            {
                return;
            }
            if (font == null)
            {
                return;
            }
            if (color == D2DColor.Transparent)
            {
                return;
            }
            if (float.IsNaN(destRect.left) || float.IsNaN(destRect.top) || float.IsNaN(destRect.right) || float.IsNaN(destRect.bottom))
            {
                return;
            }
            if (destRect.Width == 0f && destRect.Height == 0f)
            {
                return;
            }
            D2DRect rc = new D2DRect(destRect);
            if (destRect.left > destRect.right)
            {
                rc.left = destRect.right;
                rc.top = destRect.bottom;
                rc.right = destRect.left;
            }
            rc.bottom = destRect.top;
            D2DPoint pos = new D2DPoint(rc.left, rc.top);
            D2DSize size = Chart.MeasureText(graph, textStr, font);
            DWriteTextAlignment hAlign;
            DWriteParagraphAlignment vAlign;
            GetVerticalTextPosition(rc, size, textAlign, ref pos, out hAlign, out vAlign);
            DrawRotatedBitmap(graph, textStr, font, color, size, pos, hAlign, vAlign, 90f);
        }
        /// <summary>
        /// Places rotated text relative to rc.left and rc.bottom, because after a quarter turn the
        /// text's width runs vertically. Top alignments shift x left by half the text height, and
        /// bottom alignments shift it right by half. For text 40 by 10 with rc.left 100 and
        /// rc.bottom 200, TopLeft gives (95, 180).
        /// </summary>
        private static void GetVerticalTextPosition(D2DRect rc, D2DSize size, ContentAlignment textAlign, ref D2DPoint pos, out DWriteTextAlignment hAlign, out DWriteParagraphAlignment vAlign)
        {
            switch (textAlign)
            {
                case ContentAlignment.TopLeft:
                    pos.x = rc.left - size.height * 0.5f;
                    pos.y = rc.bottom - size.width * 0.5f;
                    hAlign = DWriteTextAlignment.Leading;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    pos.x = rc.left - size.height * 0.5f;
                    pos.y = rc.bottom - size.width - size.height;
                    hAlign = DWriteTextAlignment.Center;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    pos.x = rc.left - size.height * 0.5f;
                    pos.y = rc.bottom - 2f * size.width + size.height;
                    hAlign = DWriteTextAlignment.Trailing;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
                case ContentAlignment.BottomLeft:
                    pos.x = rc.left + size.height * 0.5f;
                    pos.y = rc.bottom - size.width * 0.5f;
                    hAlign = DWriteTextAlignment.Leading;
                    vAlign = DWriteParagraphAlignment.Far;
                    break;
                case ContentAlignment.BottomCenter:
                    pos.x = rc.left + size.height * 0.5f;
                    pos.y = rc.bottom - size.width - size.height;
                    hAlign = DWriteTextAlignment.Center;
                    vAlign = DWriteParagraphAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    pos.x = rc.left + size.height * 0.5f;
                    pos.y = rc.bottom - 2f * size.width + size.height;
                    hAlign = DWriteTextAlignment.Trailing;
                    vAlign = DWriteParagraphAlignment.Far;
                    break;
                // Middle alignments and any other value anchor the text at the rectangle's
                // top-left with leading, near alignment.
                default:
                    pos.x = rc.left;
                    pos.y = rc.top;
                    hAlign = DWriteTextAlignment.Leading;
                    vAlign = DWriteParagraphAlignment.Near;
                    break;
            }
        }
        /// <summary>
        /// Renders the text into a square bitmap twice its longer side, rotated about the bitmap's
        /// center, then draws the bitmap at pos using the same offset rule as DrawLabel's general
        /// path.
        /// </summary>
        private void DrawRotatedBitmap(D2DGraphics graph, string textStr, Font font, D2DColor color, D2DSize size, D2DPoint pos, DWriteTextAlignment hAlign, DWriteParagraphAlignment vAlign, float angle)
        {
            float radius = 2f * Math.Max(size.width, size.height);
            D2DRect rc1 = new D2DRect((radius - size.width) / 2f, (radius - size.height) / 2f, size.width, size.height);
            var bitmap = Chart.Device.CreateBitmapGraphics(radius, radius);
            try
            {
                bitmap.BeginRender();
                // Rotates by the given quarter-turn angle, 90 or 270, and draws with the color and
                // font arguments.
                bitmap.RotateTransform(angle, new D2DPoint(radius / 2f, radius / 2f));
                D2DWinFormExtensions.DrawText(bitmap, textStr, color, font, rc1, hAlign, vAlign, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.ClipOnly);
                bitmap.EndRender();
                float left = pos.x - size.width;
                float top = pos.y - size.height - rc1.top;
                graph.DrawBitmap(bitmap, new D2DRect(left, top, radius, radius), 1f, D2DBitmapInterpolationMode.Linear);
            }
            finally
            {
                bitmap?.Dispose();
            }
        }
		/// <summary>
		/// Swaps the two points in place when p2 lies left of p1, and returns true only when a swap
		/// happened; equal x values are left as they are.
		/// </summary>
		protected static bool NormalizePoints(ref D2DPoint p1, ref D2DPoint p2)
		{
			if (!(p2.x < p1.x))
			{ 
				return false; 
			}
			D2DPoint tp = new D2DPoint(p1.x, p1.y);
			p1.x = p2.x; 
			p1.y = p2.y; 
			p2.x = tp.x; 
			p2.y = tp.y; 
			return true;
		}
		/// <summary>
		/// Moves each of the two price points onto the nearest indicator value at its own bar
		/// index, but only when that value is within bnd pixels on screen. It returns true if
		/// either point moved; X values are never changed.
		/// </summary>
		protected virtual bool SnapToData(ref PointD pressPoint, ref PointD point)
		{
			if (Scale == null)
			{ 
				return false; 
			}
			// The snap distance is 5% of the usable scale height, but at least 8 pixels: a Height
			// of 400 with LowerBound 0 and Offset 20 gives round(380 * 0.05) = 19, while a Height
			// of 100 gives 5, which is raised to 8.
			int bnd = Math.Max((int)Math.Round((Scale.Height - Scale.LowerBound - Scale.Offset) * 0.05), 8);
			var arrSer = new List<double>();
			var arrDat = new List<double>();
			int iFrom = (int)Math.Round(pressPoint.X), iTo = (int)Math.Round(point.X);
			foreach (KeyValuePair<string, ChartIndicator2> kv in Scale.Indicators2)
			{
				// For this indicator type, the open, high, low and close of the bar at each index
				// in the BarSerie returned by GetLineWidth become candidates; indexes outside the
				// series add nothing.
				if (kv.Value is AverageTrueRangeIndicator atr)
				{
					BarSerie bars = atr.GetLineWidth();
					int cnt = bars?.Count ?? 0;
					if (iFrom >= 0 && iFrom < cnt && bars.GetItem(iFrom) is BarInterface oBar)
					{
						PointAndFigureParameters.GetOHLCPoints(oBar, out _, out var pOpen, out var pHigh, out var pLow, out var pClose, out _);
						arrSer.Add(pOpen); arrSer.Add(pHigh); arrSer.Add(pLow);
						arrSer.Add(pClose);
					}
					if (iTo >= 0 && iTo < cnt && bars.GetItem(iTo) is BarInterface oBarTo)
					{
						PointAndFigureParameters.GetOHLCPoints(oBarTo, out _, out var pOpen1, out var pHigh1, out var pLow1, out var pClose1, out _);
						arrDat.Add(pOpen1); arrDat.Add(pHigh1); arrDat.Add(pLow1);
						arrDat.Add(pClose1);
					}
				}
				else if (kv.Value is ChartIndicator indicator)
				{
					foreach (KeyValuePair<string, ChartSeries> ser in indicator.GetSeries())
					{
						int cnt = ser.Value?.GetValues()?.Count ?? 0;
						if (iFrom >= 0 && iFrom < cnt)
						{
							arrSer.Add(ser.Value.GetValues()[iFrom]);
						}
						if (iTo >= 0 && iTo < cnt)
						{
							arrDat.Add(ser.Value.GetValues()[iTo]);
						}
					}
					// Label values that pass IsSignificant are candidates for both points,
					// whatever the bar index.
					foreach (KeyValuePair<string, IndicatorDrawer> label in indicator.GetLabels())
					{
						double value = label.Value?.Value ?? double.NaN;
						if (DateTimeConversions.IsSignificant(value))
						{
							arrSer.Add(value);
							arrDat.Add(value);
						}
					}
				}
			}
			bool res = false;
			if (arrSer.Count > 0)
			{
				// The nearest candidate is picked in price, but the distance limit is measured in
				// pixels after PriceToY, so the threshold stays the same on screen whatever the
				// price scale.
				double val = arrSer.FindNearest(pressPoint.Y);
				double pressPixel = Scale.PriceToY(pressPoint.Y), valPixel = Scale.PriceToY(val);
				if (Math.Abs(pressPixel - valPixel) < bnd)
                {
                    pressPoint.Y = val;
                    res = true;
                }
			}
			if (arrDat.Count > 0)
			{
				double val = arrDat.FindNearest(point.Y);
				double pointPixel = Scale.PriceToY(point.Y), valPixel = Scale.PriceToY(val);
				if (Math.Abs(pointPixel - valPixel) < bnd)
				{
					point.Y = val;
					res = true;
				}
			}
			return res;
		}
        /// <summary>
        /// Single-point form of SnapToData: it gathers candidates only at the press point's bar
        /// index and moves only pressPoint.Y, using the same minimum of 8 pixels.
        /// </summary>
        protected virtual bool SnapPoint(ref PointD pressPoint)
		{ 
			if (Scale == null)
			{
				return false;
			}
			int bnd = Math.Max((int)Math.Round((Scale.Height - Scale.LowerBound - Scale.Offset) * 0.05), 8);
			var arrSer = new List<double>();
			int iFrom = (int)Math.Round(pressPoint.X);
			foreach (KeyValuePair<string, ChartIndicator2> kv in Scale.Indicators2)
			{
				if (kv.Value is AverageTrueRangeIndicator atr)
				{
					BarSerie bars = atr.GetLineWidth();
					int cnt = bars?.Count ?? 0;
					if (iFrom >= 0 && iFrom < cnt && bars.GetItem(iFrom) is BarInterface oBar)
					{
						PointAndFigureParameters.GetOHLCPoints(oBar, out _, out var pOpen, out var pHigh, out var pLow, out var pClose, out _);
						arrSer.Add(pOpen); arrSer.Add(pHigh); arrSer.Add(pLow);
						arrSer.Add(pClose);
					}
				}
				else if (kv.Value is ChartIndicator indicator)
				{
					foreach (KeyValuePair<string, ChartSeries> ser in indicator.GetSeries())
					{
						int cnt = ser.Value?.GetValues()?.Count ?? 0;
						if (iFrom >= 0 && iFrom < cnt)
						{
							arrSer.Add(ser.Value.GetValues()[iFrom]);
						}
					}
					foreach (KeyValuePair<string, IndicatorDrawer> label in indicator.GetLabels())
					{
						double value = label.Value?.Value ?? double.NaN;
						if (DateTimeConversions.IsSignificant(value))
						{
							arrSer.Add(value);
						}
					}
				}
			}
			bool res = false;
			if (arrSer.Count > 0)
			{
				double val = arrSer.FindNearest(pressPoint.Y);
				double pressPixel = Scale.PriceToY(pressPoint.Y), valPixel = Scale.PriceToY(val);
				if (Math.Abs(pressPixel - valPixel) < bnd)
				{
					pressPoint.Y = val;
					res = true;
				}
			}
			return res;
		}
		/// <summary>
		/// Returns the flag that ClearState sets once the object has been cleared.
		/// </summary>
		public bool IsLocked()
		{
			return disposed;
		}
		private void SetLocked(bool value)
		{
			disposed = value;
		}

		#region Dispose methods
		/// <summary>
		/// Runs once: after the first call, the flag makes later calls return. The font is disposed
		/// only when disposing is true, while items, scale and chart are released in both cases,
		/// which leaves the object detached.
		/// </summary>
		protected virtual void ClearState(bool disposing)
		{
			if (IsLocked())
			{
				return;
			}
			if (disposing)
			{
				if (TextFont != null)
				{ 
					TextFont.Dispose(); 
					TextFont = null; 
				}
			}
			Items.Clear();
			Scale = null;
			Chart = null;
			SetLocked(true);
		}
		/// <summary>
		/// Clears state through the disposing path, so the text font is released as well.
		/// </summary>
		public void Dispose()
		{
			ClearState(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
