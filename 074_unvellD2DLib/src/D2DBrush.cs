/*
 * Base class for native brush wrappers that hold gradient stops; Dispose releases the native
 * brush.
 */
namespace unvell.D2DLib
{
	public abstract class D2DBrush : D2DObject
	{
		internal D2DGradientStop[] GradientStops;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		internal D2DBrush(System.IntPtr brush)
			: base(brush)
		{
		}

		public override void Dispose()
		{
			if (!this.Handle.Equals(System.IntPtr.Zero))
			{
				D2DAPI.ReleaseObject(this.Handle);
				// Zeroing the handle makes later Dispose calls skip the release.
				base.handle = System.IntPtr.Zero;
			}
		}
	}
}
