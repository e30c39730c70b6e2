using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace unvell.D2DLib
{
	/// <summary>
	/// Drawing device of one window: its render target is a bitmap of the window's client size
	/// (see D2DAPI), which the window's control copies to the screen.
	/// </summary>
	public class D2DDevice : IDisposable
	{
		private readonly IntPtr hwnd;

		public IntPtr Handle { get; private set; }

		internal D2DDevice(IntPtr hwnd, IntPtr handle)
		{
			this.hwnd = hwnd;
			this.Handle = handle;
		}

		public static D2DDevice FromHwnd(IntPtr hwnd)
		{
			Size size = ClientSizeOf(hwnd);
			return new D2DDevice(hwnd, D2DAPI.CreateRenderContext(size.Width, size.Height));
		}

		private static Size ClientSizeOf(IntPtr hwnd)
		{
			Control control = Control.FromHandle(hwnd);
			return control == null ? new Size(1, 1) : control.ClientSize;
		}

		/// <summary>
		/// Brings the render target to the window's current client size.
		/// </summary>
		public void Resize()
		{
			RenderContext context = D2DAPI.Unwrap<RenderContext>(Handle);
			if (context == null) return;
			Size size = ClientSizeOf(hwnd);
			context.Resize(size.Width, size.Height);
		}

		public D2DBitmapGraphics CreateBitmapGraphics(D2DSize size)
		{
			return CreateBitmapGraphics(size.width, size.height);
		}

		public D2DBitmapGraphics CreateBitmapGraphics(float width, float height)
		{
			D2DBitmapGraphics graphics = new D2DBitmapGraphics(D2DAPI.CreateRenderContext((int)Math.Ceiling(width), (int)Math.Ceiling(height)));
			graphics.Device = this;
			return graphics;
		}

		public D2DBitmap CreateBitmapFromGDIBitmap(Bitmap bitmap)
		{
			return new D2DBitmap(D2DAPI.Wrap(new Bitmap(bitmap)));
		}

		public D2DBitmap CreateBitmapFromFile(string filepath)
		{
			using (Bitmap bitmap = new Bitmap(filepath))
			{
				return CreateBitmapFromGDIBitmap(bitmap);
			}
		}

		public D2DLinearGradientBrush CreateLinearGradientBrush(D2DPoint startPoint, D2DPoint endPoint, D2DGradientStop[] gradientStops,
			D2DGradientExtendMode extendMode = D2DGradientExtendMode.None, D2DGradientGamma gamma = D2DGradientGamma.TwoPointTwo)
		{
			if (startPoint == endPoint) endPoint.y += 1f;
			D2DGradientStop[] stops = gradientStops.OrderBy(s => s.position).ToArray();
			LinearGradientBrush brush = new LinearGradientBrush(startPoint, endPoint, stops[0].color.ToGDIColor(), stops[stops.Length - 1].color.ToGDIColor());
			// GDI+ wants the blend to run from position 0 to 1, so the end colours are repeated there.
			ColorBlend blend = new ColorBlend(stops.Length + 2);
			blend.Colors[0] = stops[0].color.ToGDIColor();
			blend.Positions[0] = 0f;
			for (int i = 0; i < stops.Length; i++)
			{
				blend.Colors[i + 1] = stops[i].color.ToGDIColor();
				blend.Positions[i + 1] = MathFunctions.Clamp(stops[i].position);
			}
			blend.Colors[stops.Length + 1] = stops[stops.Length - 1].color.ToGDIColor();
			blend.Positions[stops.Length + 1] = 1f;
			brush.InterpolationColors = blend;
			brush.WrapMode = extendMode == D2DGradientExtendMode.Mirror ? WrapMode.TileFlipXY : WrapMode.Tile;
			brush.GammaCorrection = gamma == D2DGradientGamma.One;
			return new D2DLinearGradientBrush(D2DAPI.Wrap(brush), gradientStops);
		}

		public D2DLinearGradientBrush CreateLinearGradientBrush(float x1, float y1, float x2, float y2, D2DGradientStop[] gradientStops,
			D2DGradientExtendMode extendMode = D2DGradientExtendMode.None, D2DGradientGamma gamma = D2DGradientGamma.TwoPointTwo)
		{
			return CreateLinearGradientBrush(new D2DPoint(x1, y1), new D2DPoint(x2, y2), gradientStops, extendMode, gamma);
		}

		internal void RemoveAutoDisposePen(D2DPen pen)
		{
			D2DAPI.ReleaseObject(pen.Handle);
		}

		public void Dispose()
		{
			D2DAPI.ReleaseObject(Handle);
			Handle = IntPtr.Zero;
		}
	}
}
