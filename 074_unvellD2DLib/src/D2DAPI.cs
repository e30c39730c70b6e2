// Stands in for the native d2dlib / Direct2D library, which is not to be had here: the same calls
// draw through System.Drawing (GDI+, libgdiplus under Mono). A handle is a GCHandle to the
// System.Drawing object behind it: a RenderContext (bitmap + Graphics) for a render target, a
// Bitmap, a Brush or a GraphicsPath.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace unvell.D2DLib
{
	internal sealed class RenderContext
	{
		public Bitmap Bitmap;
		public Graphics Graphics;
		public readonly Stack<Region> Clips = new Stack<Region>();

		/// <summary>
		/// Replaces the target bitmap with one of the given size; the old content is dropped.
		/// </summary>
		public void Resize(int width, int height)
		{
			width = Math.Max(1, width);
			height = Math.Max(1, height);
			if (Bitmap != null && Bitmap.Width == width && Bitmap.Height == height) return;
			SmoothingMode smoothing = Graphics != null ? Graphics.SmoothingMode : SmoothingMode.AntiAlias;
			TextRenderingHint textHint = Graphics != null ? Graphics.TextRenderingHint : TextRenderingHint.AntiAlias;
			if (Graphics != null) Graphics.Dispose();
			if (Bitmap != null) Bitmap.Dispose();
			Bitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
			Graphics = Graphics.FromImage(Bitmap);
			Graphics.SmoothingMode = smoothing;
			Graphics.TextRenderingHint = textHint;
			Clips.Clear();
		}
	}

	internal static class D2DAPI
	{
		internal static IntPtr Wrap(object target)
		{
			return GCHandle.ToIntPtr(GCHandle.Alloc(target));
		}

		internal static T Unwrap<T>(IntPtr handle) where T : class
		{
			return handle == IntPtr.Zero ? null : GCHandle.FromIntPtr(handle).Target as T;
		}

		internal static void ReleaseObject(IntPtr handle)
		{
			if (handle == IntPtr.Zero) return;
			GCHandle gc = GCHandle.FromIntPtr(handle);
			RenderContext context = gc.Target as RenderContext;
			if (context != null)
			{
				if (context.Graphics != null) context.Graphics.Dispose();
				if (context.Bitmap != null) context.Bitmap.Dispose();
			}
			else
			{
				IDisposable disposable = gc.Target as IDisposable;
				if (disposable != null) disposable.Dispose();
			}
			gc.Free();
		}

		internal static IntPtr CreateRenderContext(int width, int height)
		{
			RenderContext context = new RenderContext();
			context.Resize(width, height);
			return Wrap(context);
		}

		internal static D2DSize GetBitmapSize(IntPtr bitmap)
		{
			Bitmap bmp = Unwrap<Bitmap>(bitmap);
			return bmp == null ? D2DSize.Empty : new D2DSize(bmp.Width, bmp.Height);
		}

		/// <summary>
		/// A copy of the render target's current content.
		/// </summary>
		internal static IntPtr GetRenderTargetBitmap(IntPtr context)
		{
			RenderContext ctx = Unwrap<RenderContext>(context);
			if (ctx == null || ctx.Bitmap == null) return IntPtr.Zero;
			ctx.Graphics.Flush();
			return Wrap(new Bitmap(ctx.Bitmap));
		}

		internal static void EndDraw(IntPtr context)
		{
			RenderContext ctx = Unwrap<RenderContext>(context);
			if (ctx != null && ctx.Graphics != null) ctx.Graphics.Flush();
		}

		internal static void ID2D1Geometry_GetBounds(IntPtr geometry, out D2DRect rect)
		{
			GraphicsPath path = Unwrap<GraphicsPath>(geometry);
			rect = path == null ? D2DRect.NaN : (D2DRect)path.GetBounds();
		}

		internal static void ID2D1Geometry_Release(IntPtr geometry)
		{
			ReleaseObject(geometry);
		}

		internal static void SetSolidColorBrushColor(IntPtr brush, D2DColor color)
		{
			SolidBrush solid = Unwrap<SolidBrush>(brush);
			if (solid != null) solid.Color = color.ToGDIColor();
		}
	}
}
