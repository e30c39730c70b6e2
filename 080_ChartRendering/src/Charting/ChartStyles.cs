/*
 * Groups area, line and marker style objects, and a nested set of fill, stroke and text colors
 * with a visibility switch.
 */
using unvell.D2DLib;

namespace Charting
{
	internal sealed class ChartStyles
	{
		public DrawingObjectBase Area;

		public DrawingTool Line;

		public EmbeddedAssemblyLoader Marker;

		internal sealed class ColorSet
		{
			internal D2DColor Fill;

			internal D2DColor Stroke;

			internal bool IsShown;

			internal D2DColor Text;
		}
	}
}
