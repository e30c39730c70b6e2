using System;

namespace unvell.D2DLib
{
	/// <summary>
	/// Base of every object that holds a handle from the drawing library (see D2DAPI).
	/// </summary>
	public abstract class D2DObject : IDisposable
	{
		protected IntPtr handle;

		public IntPtr Handle { get { return handle; } }

		public D2DObject(IntPtr handle)
		{
			this.handle = handle;
		}

		public virtual void Dispose()
		{
			if (handle != IntPtr.Zero)
			{
				D2DAPI.ReleaseObject(handle);
				handle = IntPtr.Zero;
			}
		}
	}
}
