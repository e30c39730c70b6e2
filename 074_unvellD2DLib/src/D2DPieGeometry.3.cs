namespace unvell.D2DLib
{
	/// <summary>
	/// <para>This class defines the geometry of pie shape.</para> 
	/// </summary>
	public class D2DPieGeometry : D2DGeometry
	{
		/// <summary>
		/// Releases only the native pie handle; does not call base Dispose.
		/// </summary>
		public override void Dispose()
		{
			D2DNativeMethods.PieGeometryReleaseHandle(Handle);
			
		}
	}
}
