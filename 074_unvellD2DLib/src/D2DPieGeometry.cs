/*
 * Wraps a native pie geometry handle and releases that handle when disposed.
 */
using System;

using static unvell.D2DLib.NativeMethods;

namespace unvell.D2DLib
{
	using D2D1PieGeometry = IntPtr;

	public class D2DPieGeometry : D2DGeometry
	{
		public override void Dispose()
		{
			ID2D1PieGeometry_Release(this.nativePtr);
		}
	}
}
