namespace beeChart
{
    // Colour conversion called by DrawingObject; the class was not in the source.
    internal static class ColorExtensions
    {
        // The chart control takes colours as 0x00BBGGRR.
        internal static int ToBgrColor(this System.Drawing.Color c)
        {
            return (c.B << 16) | (c.G << 8) | c.R;
        }
    }
}
