// Two proxies of the Filters resource class that the asset pair form (App.Grids.CointegrationMonitorForm) names and that no file
// holds (M21): the canvas brightness its light-theme test reads (0 to 255, compared with 127 as its sibling forms compare
// Luminance), and the text colour it then takes, which is black as the siblings pick on a light canvas.
using System.Drawing;

namespace lorriTix.Resources.Classes
{
    internal sealed partial class Filters
    {
        internal static double GetBrightness(Color color)
        {
            return calneVo.Extensions.Luminance(color);
        }

        internal static Color GetContrastForeColor()
        {
            return Color.Black;
        }
    }
}
