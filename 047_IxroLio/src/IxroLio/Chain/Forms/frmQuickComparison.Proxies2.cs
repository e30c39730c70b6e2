using System.Drawing;
using System.IO;

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        // Both calls (the chain grids' first column) store the result as a column width.
        internal static int GetSizeValue(ref Size size, int key, int salt)
        {
            return size.Width;
        }

        internal static int ReadSizeValue(ref Size size, int key, int salt)
        {
            return size.Width;
        }

        internal static string GetTempFilePath(char key, int salt)
        {
            return Path.GetTempFileName();
        }
        // The chain's readable-text tests: the colour's luminance against 127, as ctlChain reads it
        // unwrapped (calneVo.Extensions.Luminance(colorParameters.CanvasColor) > 127).
        internal static int GetColorBrightness(Color color, int key, int salt)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static int GetBrightness(Color color, int key, int salt)
        {
            return calneVo.Extensions.Luminance(color);
        }

        // A colour proxy whose key is not pinned by its one call: no colour.
        internal static Color GetCanvasColor(int key, int salt)
        {
            return Color.Empty;
        }
    }
}
