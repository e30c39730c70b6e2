/*
 * Drawing surface whose render-target bitmap GetBitmap wraps; Dispose only ends drawing.
 */
using System;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	public class D2DBitmapGraphics : D2DGraphics, IDisposable
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal D2DBitmapGraphics(IntPtr hwnd)
			: base(hwnd)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DBitmap GetBitmap()
		{
			IntPtr bitmap_ptr = D2DAPI.GetRenderTargetBitmap(Handle);
			// A zero pointer gives null rather than an empty wrapper.
			if (bitmap_ptr != IntPtr.Zero)
			{
				return new D2DBitmap(bitmap_ptr);
			}
			return null;
		}

		public void Dispose()
		{
			D2DAPI.EndDraw(Handle);
		}
	}
}
