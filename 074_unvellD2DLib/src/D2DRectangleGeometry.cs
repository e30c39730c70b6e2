using System;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	/// <summary>
	/// A D2D Rectangle geometry with precisely sized.
	/// </summary>
	public class D2DRectangleGeometry : D2DGeometry
	{
		/// <summary>
		/// Create an instance of RectGeometry with native handle.
		/// </summary>
		/// <param name="h">Native rect geometry handle.</param>
		/// <param name="simple_geo_h">Native simple geometry handle.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal D2DRectangleGeometry(IntPtr h, IntPtr simple_geo_h)
			: base(h, simple_geo_h)
		{
		}
	}
}
