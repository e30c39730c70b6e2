using System;

namespace PortfolioCharts
{
    // The month SeriesPartControl.Recalculation builds a monthly bucket from (beside the year
    // PortfolioViewSettingsPanel.GetYear gives) and the decoder-key type ChartPanel.Layout.Designer hands a decoder (typeof; it carries
    // nothing), which no file holds.
    internal abstract partial class SecurityBuilder
    {
        internal static int GetMonth(ref DateTime date, char key1, int key2) => date.Month;

        internal sealed class VolatilityJob { }
    }
}
