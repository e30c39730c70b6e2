using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	/// <summary>
	/// D2D1 Device indepedent resource
	/// 
	/// In D2D, any object representing a visual on the screen (geometries, bitmaps, text, 
	/// antialiasing modes, brushes, and strokes) is a resource and has a device-independent 
	/// representation. This allows multiple threads to create and use of these objects 
	/// without being concerned with the state of any D2DDC object. 
	/// Device-independent resources include everything except rendering targets. 
	/// A resource that can be used with any of the device contexts created from the 
	/// same ID2D1Factory is said to be factory-relative instead of device-relative.
	/// 
	/// </summary>
	public class D2DPen : D2DObject
	{
		/// <summary>
		/// Get D2D1 device of pen.
		/// </summary>
		public D2DDevice Device { get; private set; }

		private D2DColor color;

		/// <summary>
		/// Get color of pen.
		/// </summary>
		public D2DColor Color
		{
			get
			{
				return color;
			}
			private set
			{
				this.color = value;
			}
		}

		/// <summary>
		/// Get dash style of pen.
		/// </summary>
		public D2DDashStyle DashStyle
		{
			get
			{
				return dashStyle;
			}
			private set
			{
				dashStyle = value;
			}
		}

		private D2DDashStyle dashStyle;

		/// <summary>
		/// Get custom dashes.
		/// </summary>
		public float[] CustomDashes
		{
			get
			{
				return customDashes;
			}
			private set
			{
				this.customDashes = value;
			}
		}

		/// <summary>
		/// The constructor always assigns CustomDashes, so this empty array never survives
		/// construction.
		/// </summary>
		private float[] customDashes = new float[0];

		private float dashOffset;

		/// <summary>
		/// Get offset for dashes.
		/// </summary>
		public float DashOffset
		{
			get
			{
				return dashOffset;
			}
			private set
			{
				this.dashOffset = value;
			}
		}

		/// <summary>
		/// Create D2D1 pen with specified device, native handle, color, dash-style, dashes and offset.
		/// </summary>
		internal D2DPen(D2DDevice device, IntPtr h, D2DColor clr,
			D2DDashStyle style = D2DDashStyle.Solid,
			float[] customDashes = null, float dashOffset = 0f)
			: base(h)
		{
			this.Device = device;
			this.Color = clr;
			this.DashStyle = style;
			// A null argument replaces the empty-array default, so CustomDashes is null unless
			// dashes are passed.
			this.CustomDashes = customDashes;
			this.DashOffset = dashOffset;
		}

		/// <summary>
		/// Dispose this pen.
		/// </summary>
		public override void Dispose()
		{
			// A zero handle marks the pen as already disposed, so repeated Dispose calls do
			// nothing and the device is asked to drop the pen only once.
			if(!handle.Equals(IntPtr.Zero))
			{
				Device.RemoveAutoDisposePen(this);
				handle = IntPtr.Zero;
			}
		}
	}
}
