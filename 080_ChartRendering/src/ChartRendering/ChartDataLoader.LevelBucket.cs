/*
 * Two small generic helpers: one sets a ToolStripItem's Enabled flag directly, and the other
 * orders two SymbolSelection values by returning the first one's CompareForRealtime result against
 * the second.
 */
using System.Windows.Forms;
using DataFeed;

namespace ChartRendering {
	internal sealed partial class ChartDataLoader : DrawingObject2
	{
		public sealed partial class LevelBucket
		{
			internal static void ApplyEnabledState<T>(T item, bool enabled, char key, int seed) where T : ToolStripItem
			{
				item.Enabled = enabled;
			}

			internal static int CompareSymbols<T, TPath>(T first, TPath second, int key, int seed) where T : SymbolSelection where TPath : SymbolSelection
			{
				return first.CompareForRealtime(second);
			}
		}
	}
}
