/*
 * Wraps a native bitmap handle and reads its size once at construction, so Width and Height make
 * no further native calls.
 */
using System;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	public class D2DBitmap : D2DObject
	{
		public D2DSize Size { get; private set; }

		public float Height { get { return Size.height; } }

		public float Width { get { return Size.width; } }

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal D2DBitmap(IntPtr bitmap_ptr)
			: base(bitmap_ptr)
		{
			Size = D2DAPI.GetBitmapSize(bitmap_ptr);
		}
	}
}
