/*
 * Pairs a D2D ellipse with a DrawingStage anchor and float X/Y offsets in one mutable holder.
 */
namespace ChartRendering
{
	internal sealed partial class ChartDataLoader
	{
		internal sealed class EllipseMarker
		{
			internal unvell.D2DLib.D2DEllipse Ellipse;

			internal DrawingStage Anchor;

			internal float OffsetX;

			internal float OffsetY;

			internal EllipseMarker()
			{
			}
		}
	}
}
