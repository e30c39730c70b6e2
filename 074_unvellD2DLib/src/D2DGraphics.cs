using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;

namespace unvell.D2DLib
{
	/// <summary>
	/// Draws onto a render target (see D2DAPI: a bitmap drawn through System.Drawing).
	/// </summary>
	public class D2DGraphics
	{
		internal readonly RenderContext context;

		public IntPtr Handle { get; private set; }

		public D2DDevice Device { get; internal set; }

		internal D2DGraphics(IntPtr handle)
		{
			this.Handle = handle;
			this.context = D2DAPI.Unwrap<RenderContext>(handle);
		}

		public D2DGraphics(D2DDevice device)
			: this(device.Handle)
		{
			this.Device = device;
		}

		private Graphics G { get { return context.Graphics; } }

		public bool Antialias
		{
			get { return G.SmoothingMode == SmoothingMode.AntiAlias; }
			set { G.SmoothingMode = value ? SmoothingMode.AntiAlias : SmoothingMode.None; }
		}

		public D2DTextAntialiasMode TextAntialias
		{
			get
			{
				switch (G.TextRenderingHint)
				{
					case TextRenderingHint.ClearTypeGridFit: return D2DTextAntialiasMode.ClearType;
					case TextRenderingHint.AntiAlias: return D2DTextAntialiasMode.Grayscale;
					case TextRenderingHint.SingleBitPerPixel: return D2DTextAntialiasMode.None;
					default: return D2DTextAntialiasMode.Default;
				}
			}
			set
			{
				switch (value)
				{
					case D2DTextAntialiasMode.ClearType: G.TextRenderingHint = TextRenderingHint.ClearTypeGridFit; break;
					case D2DTextAntialiasMode.Grayscale: G.TextRenderingHint = TextRenderingHint.AntiAlias; break;
					case D2DTextAntialiasMode.None: G.TextRenderingHint = TextRenderingHint.SingleBitPerPixel; break;
					default: G.TextRenderingHint = TextRenderingHint.SystemDefault; break;
				}
			}
		}

		/// <summary>
		/// Starts a frame: no clip and no transform.
		/// </summary>
		public void BeginRender()
		{
			context.Clips.Clear();
			G.ResetClip();
			G.ResetTransform();
		}

		public void BeginRender(D2DColor color)
		{
			BeginRender();
			Clear(color);
		}

		public void EndRender()
		{
			G.Flush();
		}

		public void Clear(D2DColor color)
		{
			G.Clear(color.ToGDIColor());
		}

		#region Lines and shapes
		private static Pen CreatePen(D2DColor color, float weight, D2DDashStyle dashStyle, D2DCapStyle startCap, D2DCapStyle endCap,
			D2DCapStyle dashCap, D2DLineJoinStyle lineJoin, float[] customDashes)
		{
			Pen pen = new Pen(color.ToGDIColor(), weight);
			switch (dashStyle)
			{
				case D2DDashStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
				case D2DDashStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
				case D2DDashStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
				case D2DDashStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
				case D2DDashStyle.Custom:
					if (customDashes != null && customDashes.Length > 0 && customDashes.All(d => d > 0f)) pen.DashPattern = customDashes;
					break;
			}
			pen.StartCap = ToLineCap(startCap);
			pen.EndCap = ToLineCap(endCap);
			pen.DashCap = dashCap == D2DCapStyle.Round ? DashCap.Round : dashCap == D2DCapStyle.Triangle ? DashCap.Triangle : DashCap.Flat;
			switch (lineJoin)
			{
				case D2DLineJoinStyle.Bevel: pen.LineJoin = LineJoin.Bevel; break;
				case D2DLineJoinStyle.Round: pen.LineJoin = LineJoin.Round; break;
				case D2DLineJoinStyle.MitelOrBevel: pen.LineJoin = LineJoin.MiterClipped; break;
				default: pen.LineJoin = LineJoin.Miter; break;
			}
			return pen;
		}

		private static LineCap ToLineCap(D2DCapStyle cap)
		{
			switch (cap)
			{
				case D2DCapStyle.Square: return LineCap.Square;
				case D2DCapStyle.Round: return LineCap.Round;
				case D2DCapStyle.Triangle: return LineCap.Triangle;
				default: return LineCap.Flat;
			}
		}

		private static PointF[] ToPoints(D2DPoint[] points)
		{
			return points.Select(p => (PointF)p).ToArray();
		}

		public void DrawLine(float x1, float y1, float x2, float y2, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			using (Pen pen = CreatePen(color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes))
			{
				G.DrawLine(pen, x1, y1, x2, y2);
			}
		}

		public void DrawLine(D2DPoint start, D2DPoint end, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			DrawLine(start.x, start.y, end.x, end.y, color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
		}

		public void DrawLines(D2DPoint[] points, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			if (points == null || points.Length < 2) return;
			using (Pen pen = CreatePen(color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes))
			{
				G.DrawLines(pen, ToPoints(points));
			}
		}

		/// <summary>
		/// Fills the polygon with fillColor, then strokes its outline with strokeColor.
		/// </summary>
		public void DrawPolygon(D2DPoint[] points, D2DColor strokeColor, float strokeWidth, D2DDashStyle dashStyle, D2DColor fillColor,
			D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat, D2DCapStyle dashCap = D2DCapStyle.Flat,
			D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			if (points == null || points.Length < 2) return;
			PointF[] pts = ToPoints(points);
			using (SolidBrush brush = new SolidBrush(fillColor.ToGDIColor()))
			{
				G.FillPolygon(brush, pts);
			}
			if (strokeWidth > 0f)
			{
				using (Pen pen = CreatePen(strokeColor, strokeWidth, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes))
				{
					G.DrawPolygon(pen, pts);
				}
			}
		}

		public void DrawRectangle(D2DRect rect, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			using (Pen pen = CreatePen(color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes))
			{
				G.DrawRectangle(pen, rect.left, rect.top, rect.Width, rect.Height);
			}
		}

		public void DrawRectangle(float x, float y, float width, float height, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			DrawRectangle(new D2DRect(x, y, width, height), color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
		}

		public void FillRectangle(D2DRect rect, D2DColor color)
		{
			using (SolidBrush brush = new SolidBrush(color.ToGDIColor()))
			{
				G.FillRectangle(brush, rect.left, rect.top, rect.Width, rect.Height);
			}
		}

		public void FillRectangle(float x, float y, float width, float height, D2DColor color)
		{
			FillRectangle(new D2DRect(x, y, width, height), color);
		}

		public void FillRectangle(D2DRect rect, D2DBrush brush)
		{
			Brush gdiBrush = D2DAPI.Unwrap<Brush>(brush.Handle);
			if (gdiBrush != null) G.FillRectangle(gdiBrush, rect.left, rect.top, rect.Width, rect.Height);
		}

		public void FillRoundRectangle(D2DRect rect, D2DColor color, float radiusX = 4f, float radiusY = 4f)
		{
			float rx = Math.Min(radiusX, rect.Width / 2f), ry = Math.Min(radiusY, rect.Height / 2f);
			if (rx <= 0f || ry <= 0f)
			{
				FillRectangle(rect, color);
				return;
			}
			using (GraphicsPath path = new GraphicsPath())
			using (SolidBrush brush = new SolidBrush(color.ToGDIColor()))
			{
				path.AddArc(rect.left, rect.top, rx * 2f, ry * 2f, 180f, 90f);
				path.AddArc(rect.right - rx * 2f, rect.top, rx * 2f, ry * 2f, 270f, 90f);
				path.AddArc(rect.right - rx * 2f, rect.bottom - ry * 2f, rx * 2f, ry * 2f, 0f, 90f);
				path.AddArc(rect.left, rect.bottom - ry * 2f, rx * 2f, ry * 2f, 90f, 90f);
				path.CloseFigure();
				G.FillPath(brush, path);
			}
		}

		public void DrawEllipse(D2DEllipse ellipse, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			using (Pen pen = CreatePen(color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes))
			{
				G.DrawEllipse(pen, ellipse.origin.x - ellipse.radiusX, ellipse.origin.y - ellipse.radiusY, ellipse.radiusX * 2f, ellipse.radiusY * 2f);
			}
		}

		public void DrawEllipse(D2DPoint origin, D2DSize radial, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			DrawEllipse(new D2DEllipse(origin, radial), color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
		}

		public void DrawEllipse(D2DPoint origin, float radialX, float radialY, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			DrawEllipse(new D2DEllipse(origin, radialX, radialY), color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
		}

		/// <summary>
		/// The ellipse inside the box at (x, y) of the given width and height.
		/// </summary>
		public void DrawEllipse(float x, float y, float width, float height, D2DColor color, float weight = 1f,
			D2DDashStyle dashStyle = D2DDashStyle.Solid, D2DCapStyle startCap = D2DCapStyle.Flat, D2DCapStyle endCap = D2DCapStyle.Flat,
			D2DCapStyle dashCap = D2DCapStyle.Flat, D2DLineJoinStyle lineJoin = D2DLineJoinStyle.Miter, float[] customDashes = null)
		{
			DrawEllipse(new D2DEllipse(x + width / 2f, y + height / 2f, width / 2f, height / 2f), color, weight, dashStyle, startCap, endCap, dashCap, lineJoin, customDashes);
		}

		public void FillEllipse(D2DEllipse ellipse, D2DColor color)
		{
			using (SolidBrush brush = new SolidBrush(color.ToGDIColor()))
			{
				G.FillEllipse(brush, ellipse.origin.x - ellipse.radiusX, ellipse.origin.y - ellipse.radiusY, ellipse.radiusX * 2f, ellipse.radiusY * 2f);
			}
		}

		/// <summary>
		/// The circle inside the square at (x, y) whose side is size.
		/// </summary>
		public void FillEllipse(float x, float y, float size, D2DColor color)
		{
			FillEllipse(new D2DEllipse(x + size / 2f, y + size / 2f, size / 2f, size / 2f), color);
		}

		/// <summary>
		/// Each segment is a quadratic curve from point1 through the control point point2 to point3.
		/// </summary>
		public void DrawBeziers(D2DBezierSegment[] segments, D2DColor color, float weight = 1f, D2DDashStyle dashStyle = D2DDashStyle.Solid)
		{
			if (segments == null || segments.Length == 0) return;
			using (Pen pen = CreatePen(color, weight, dashStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DLineJoinStyle.Miter, null))
			using (GraphicsPath path = new GraphicsPath())
			{
				foreach (D2DBezierSegment s in segments)
				{
					PointF c1 = new PointF(s.point1.x + (s.point2.x - s.point1.x) * 2f / 3f, s.point1.y + (s.point2.y - s.point1.y) * 2f / 3f);
					PointF c2 = new PointF(s.point3.x + (s.point2.x - s.point3.x) * 2f / 3f, s.point3.y + (s.point2.y - s.point3.y) * 2f / 3f);
					path.AddBezier(s.point1, c1, c2, s.point3);
				}
				G.DrawPath(pen, path);
			}
		}
		#endregion

		#region Bitmaps
		public void DrawBitmap(D2DBitmap bitmap, D2DRect destRect, float opacity = 1f,
			D2DBitmapInterpolationMode interpolationMode = D2DBitmapInterpolationMode.Linear)
		{
			DrawImage(D2DAPI.Unwrap<Bitmap>(bitmap.Handle), destRect, opacity, interpolationMode);
		}

		public void DrawBitmap(D2DBitmapGraphics bitmapGraphics, D2DRect destRect, float opacity = 1f,
			D2DBitmapInterpolationMode interpolationMode = D2DBitmapInterpolationMode.Linear)
		{
			bitmapGraphics.context.Graphics.Flush();
			DrawImage(bitmapGraphics.context.Bitmap, destRect, opacity, interpolationMode);
		}

		private void DrawImage(Bitmap image, D2DRect destRect, float opacity, D2DBitmapInterpolationMode interpolationMode)
		{
			if (image == null) return;
			InterpolationMode previous = G.InterpolationMode;
			G.InterpolationMode = interpolationMode == D2DBitmapInterpolationMode.NearestNeighbor ? InterpolationMode.NearestNeighbor : InterpolationMode.Bilinear;
			Rectangle dest = Rectangle.Round(destRect);
			if (opacity >= 1f)
			{
				G.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
			}
			else
			{
				using (ImageAttributes attributes = new ImageAttributes())
				{
					attributes.SetColorMatrix(new ColorMatrix { Matrix33 = MathFunctions.Clamp(opacity) });
					G.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
				}
			}
			G.InterpolationMode = previous;
		}
		#endregion

		#region Text
		private static Font CreateFont(Font font, DWriteFontWeight weight, DWriteFontStyle style)
		{
			FontStyle fs = FontStyle.Regular;
			if (weight >= DWriteFontWeight.SemiBold) fs |= FontStyle.Bold;
			if (style != DWriteFontStyle.Normal) fs |= FontStyle.Italic;
			fs |= font.Style & (FontStyle.Underline | FontStyle.Strikeout);
			return new Font(font.FontFamily, font.Size, fs, font.Unit);
		}

		public void DrawText(string text, D2DColor color, Font font, D2DRect rect,
			DWriteTextAlignment halign = DWriteTextAlignment.Leading, DWriteParagraphAlignment valign = DWriteParagraphAlignment.Near,
			DWriteFontWeight weight = DWriteFontWeight.Normal, DWriteFontStyle style = DWriteFontStyle.Normal,
			DWriteFontStretch stretch = DWriteFontStretch.Normal, DWriteWordWrapping wordWrapping = DWriteWordWrapping.Wrap,
			DWriteTextOptions options = DWriteTextOptions.None)
		{
			if (string.IsNullOrEmpty(text) || font == null) return;
			using (Font f = CreateFont(font, weight, style))
			using (SolidBrush brush = new SolidBrush(color.ToGDIColor()))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = halign == DWriteTextAlignment.Center ? StringAlignment.Center : halign == DWriteTextAlignment.Trailing ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = valign == DWriteParagraphAlignment.Center ? StringAlignment.Center : valign == DWriteParagraphAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
				if (wordWrapping == DWriteWordWrapping.None) format.FormatFlags |= StringFormatFlags.NoWrap;
				if ((options & DWriteTextOptions.Clip) == 0) format.FormatFlags |= StringFormatFlags.NoClip;
				G.DrawString(text, f, brush, rect, format);
			}
		}

		public void DrawString(string text, D2DColor color, Font font, D2DRect rect,
			DWriteTextAlignment halign = DWriteTextAlignment.Leading, DWriteParagraphAlignment valign = DWriteParagraphAlignment.Near,
			DWriteFontWeight weight = DWriteFontWeight.Normal, DWriteFontStyle style = DWriteFontStyle.Normal,
			DWriteFontStretch stretch = DWriteFontStretch.Normal, DWriteWordWrapping wordWrapping = DWriteWordWrapping.Wrap,
			DWriteTextOptions options = DWriteTextOptions.None)
		{
			DrawText(text, color, font, rect, halign, valign, weight, style, stretch, wordWrapping, options);
		}

		/// <summary>
		/// Size of the text on one line; fontSize is in points, as Font.Size gives it.
		/// </summary>
		public D2DSize MeasureText(string text, string fontName, float fontSize, DWriteFontWeight weight = DWriteFontWeight.Normal,
			DWriteFontStyle style = DWriteFontStyle.Normal, DWriteFontStretch stretch = DWriteFontStretch.Normal)
		{
			if (string.IsNullOrEmpty(text)) return D2DSize.Empty;
			using (Font font = new Font(fontName, fontSize))
			using (Font f = CreateFont(font, weight, style))
			{
				return G.MeasureString(text, f, PointF.Empty, StringFormat.GenericTypographic);
			}
		}

		public D2DSize MeasureTextExt(string text, string fontName, float fontSize, DWriteFontWeight weight = DWriteFontWeight.Normal,
			DWriteFontStyle style = DWriteFontStyle.Normal, DWriteFontStretch stretch = DWriteFontStretch.Normal)
		{
			return MeasureText(text, fontName, fontSize, weight, style, stretch);
		}
		#endregion

		#region Clip and transform
		/// <summary>
		/// Narrows the clip to rect until the matching PopClip.
		/// </summary>
		public void PushClip(D2DRect rect)
		{
			context.Clips.Push(G.Clip);
			G.IntersectClip((RectangleF)rect);
		}

		public void PopClip()
		{
			if (context.Clips.Count == 0) return;
			using (Region region = context.Clips.Pop())
			{
				G.Clip = region;
			}
		}

		/// <summary>
		/// Rotates what is drawn next by angle degrees (clockwise) around point.
		/// </summary>
		public void RotateTransform(float angle, D2DPoint point)
		{
			using (Matrix matrix = G.Transform)
			{
				matrix.RotateAt(angle, point, MatrixOrder.Prepend);
				G.Transform = matrix;
			}
		}
		#endregion
	}
}
