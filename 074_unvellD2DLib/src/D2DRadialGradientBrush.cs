using System;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	/// <summary>
	/// Represents a D2D1 brush object can be used to paint painting areas with a
	/// linear radial of colors that may contain multiple stops.
	/// 
	/// Linear radial is a gradual transition between several intermediate colors.
	/// As an example of a linear radial, consider a messaging application's user interface. 
	/// With a plain background, text would be difficult to read unless a user adjusts color
	/// or density. If a linear radial is applied to the background, text becomes more easily
	/// discernible on any portion of the background.
	/// </summary>
	public class D2DRadialGradientBrush : D2DBrush
	{
		private D2DGradientStop[] gradientStops;

		/// <summary>
		/// Get color stops of radial gradient.
		/// </summary>
		public D2DGradientStop[] GradientStops
		{
			get { return gradientStops; }
			private set	{ this.gradientStops = value; }
		}

		/// <summary>
		/// Create D2D1 radial-gradient brush 
		/// </summary>
		/// <param name="h">Native handle</param>
		/// <param name="gradientStops">Color stops</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal D2DRadialGradientBrush(IntPtr h, D2DGradientStop[] gradientStops)
			: base(h)
		{
			// The array is stored by reference, not copied, so later changes by the caller show
			// through GradientStops. Null or unordered stops are not checked here.
			this.GradientStops = gradientStops;
		}
	}

	/// <summary>
	/// A structure describes and represents position and color for create new radial-gradient brush.
	/// </summary>
	[Serializable]
	public struct D2DGradientStop
	{
		/// <summary>
		/// Color position in radial bmp (between 0 and 1).
		/// </summary>
		public float position;

		/// <summary>
		/// Color of radial brush for this position.
		/// </summary>
		public D2DColor color;

		/// <summary>
		/// Create new radial-gradient inside reference for position and color.
		/// </summary>
		/// <param name="position">Color position in radial access (it should be between 0 and 1)</param>
		/// <param name="color">Color changed for this position</param>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DGradientStop(float position, D2DColor color)
		{
			// Position is stored unclamped, so keeping it within 0 to 1 is up to the caller. For
			// example, 0.5 puts the color halfway along the gradient.
			this.position = position;
			this.color = color;
		}
	}
}
