using System;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	/// <summary>
	/// General used monochromaic brush. It used base color for painting, and all applied areas will change alpha automatically.
	/// </summary>
	public class D2DSolidColorBrush : D2DBrush
	{
		private D2DColor color;

		/// <summary>
		/// Get or set current color of this brush.
		/// </summary>
		public D2DColor Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
				SetColor(value);
			}
		}

		/// <summary>
		/// Create with sepcfied brush handle and color.
		/// </summary>
		/// <param name="h">Native handle.</param>
		/// <param name="color">Base color of this brush.</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal D2DSolidColorBrush(IntPtr h, D2DColor color)
			: base(h)
		{
			// Assigning through the property also calls SetColor, so the initial color is sent to
			// the native brush at construction.
			this.Color = color;
		}

		private void SetColor(D2DColor color)
		{
			D2DAPI.SetSolidColorBrushColor(this.Handle, color);
		}
	}
}
