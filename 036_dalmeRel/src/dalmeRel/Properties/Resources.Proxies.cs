// The members of dalmeRel.Properties.Resources that the indicator parameters dialog calls. They stand in
// Properties/Resources.Designer.cs too, which is left out (it needs members 005, 012 and 035 do not hold); when it
// comes into the build, this file goes.
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel.Properties
{
	internal static class Resources
	{
		internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key1, short key2) where T0 : GridPanel
		{
			panel.ShowRowHeaders = value;
		}

		// TIndicatorOutput (035) holds no back colour of its own yet; the watchlist cell keeps it (IndicatorCell).
		internal static void SetIndicatorBackColor<T0>(T0 output, Color color, int key1, char key2) where T0 : beeScripts.TIndicatorOutput
		{
		}

		internal static int ToArgbValue(ref Color color, char key1, short key2)
		{
			return color.ToArgb();
		}
	}
}
