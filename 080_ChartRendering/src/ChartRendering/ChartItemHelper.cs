/*
 * Static wrappers that each forward to one framework call: enabling a DotNetBar item, giving a
 * Color a new alpha, and testing whether a file exists. A nested class groups a SQLite connection
 * with its state.
 */
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using System.Data.SQLite;
namespace ChartRendering;

internal sealed class ChartItemHelper
{
	internal sealed class DatabaseState
	{
		internal SQLiteConnection Connection;

		internal int RetryCount;

		internal bool IsOpen;

		internal string Path;
	}

	public BrushCache PrimaryLayer;

	public IndicatorLayer SecondaryLayer;

	public MarkerLayer Viewport;

	internal static void SetItemEnabled<T0>(T0 item, bool enabled, char key1, int key2) where T0 : BaseItem
	{
		item.Enabled = enabled;
	}

	internal static Color CreateColorWithAlpha(int alpha, Color color, char key1, int key2)
	{
		return Color.FromArgb(alpha, color);
	}

	internal static bool FileExists<T0>(T0 path, int key1, int key2) where T0 : class
	{
		// Any T0 other than string fails this cast at run time.
		return File.Exists((string)(object)path);
	}
}
