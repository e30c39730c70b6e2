using System;

namespace unvell.D2DLib
{
	/// <summary>
	/// Brush painting a linear gradient through its colour stops.
	/// </summary>
	public class D2DLinearGradientBrush : D2DBrush
	{
		internal D2DLinearGradientBrush(IntPtr handle, D2DGradientStop[] gradientStops)
			: base(handle)
		{
			this.GradientStops = gradientStops;
		}
	}
}
