using System;

namespace PortfolioCharts
{
    // The quantity sign that puts an expiry flow on the long or short side,
    // which no file holds.
    internal sealed partial class PortfolioSettingsControl
    {
        internal static int GetSign(double value, int key1, char key2)
        {
            return Math.Sign(value);
        }
    }
}
