using System.Drawing;

namespace miraFen
{
    // Colour helpers called by ChartSignalsStyle; the class was not in the source.
    internal static class ColorUtils
    {
        // BT.601 luma, 0..255, as the other parts of the tree compute it.
        internal static int GetBrightness(Color color)
        {
            return (int)(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
        }
    }
}
