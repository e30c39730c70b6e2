using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The history figure PortfolioHistoryControl.DataPoints charts for two of its
    // series (the XORed keys pick it, in the history settings' series order: realized, then gamma) and the exposure
    // settings' disabled colour PortfolioExposureSettingsControl saves, which no file holds.
    internal sealed partial class CorrelationPartControl
    {
        internal static double GetPortfolioHistoryValue(PortfolioHistoryData data, char key1, int key2)
        {
            switch ((key1 ^ key2) - 95)
            {
                case 0:
                    return data.Realized;
                case 1:
                    return data.Gamma;
            }
            return double.NaN;
        }

        internal static void SetDisabledColor(PortfolioViewExposureSettings settings, System.Drawing.Color color, char key1, int key2) => settings.DisabledColor = color;
    }
}
