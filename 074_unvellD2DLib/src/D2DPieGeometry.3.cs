namespace unvell.D2DLib
{
	/// <summary>
	/// <para>This class defines the geometry of pie shape.</para> 
	/// </summary>
	public class D2DPieGeometry : D2DGeometry
	{
		internal D2DPieGeometry(System.IntPtr pieHandle)
			: base(pieHandle, pieHandle)
		{
		}

		/// <summary>
		/// Releases only the native pie handle; does not call base Dispose.
		/// </summary>
		public override void Dispose()
		{
			D2DAPI.ID2D1Geometry_Release(Handle);
			
		}
	}
}
