// IxroLio.Volatility.Resources.IxroLioUtil and IxroLio.Utils.Common: theme helpers ctlVolatilityCone.ApplyTheme calls;
// no file of the tree holds them. Written from their callers.
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Volatility.Resources
{
    internal static class IxroLioUtil
    {
        internal static MetroColorGeneratorParameters MetroColorGeneratorParameters => StyleManager.MetroColorGeneratorParameters;
    }
}

namespace IxroLio.Utils
{
    internal static class Common
    {
        /// <summary>Perceived brightness of the theme's canvas, 0 (black) to 255 (white).</summary>
        internal static int GetMetroColorIsDarkOrLight(MetroColorGeneratorParameters parameters)
        {
            Color color = parameters.CanvasColor;
            return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
        }
    }
}
