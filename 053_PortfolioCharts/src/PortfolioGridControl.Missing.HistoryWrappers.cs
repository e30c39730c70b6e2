using System.Drawing;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers PortfolioHistoryControl.DataPoints/.Settings, the history
    // settings page (PortfolioSettingsControl3's designer) and ctlPortfolio's comparer call on this class, and a decoder-key
    // type PortfolioSettingsPanel2 and SecurityPricer take (typeof; the key carries nothing), which no file holds. Where one
    // name stands for two getters/setters the XORed keys pick (AtNow is the ReferencePrice series' part beside the
    // unaccounted amount; the page's first and third general pickers are the top background and the foreground, in the
    // settings' order); the other keys are obfuscation and are not read.
    internal sealed partial class PortfolioGridControl
    {
        internal sealed class SelectorCache { }

        internal static double GetDeltaOrAtNow(PortfolioHistoryData data, int key1, int key2)
        {
            switch ((key1 ^ key2) - 1)
            {
                case 0:
                    return data.AtNow;
                case 1:
                    return data.Delta;
            }
            return double.NaN;
        }

        internal static void SetHistoryColor(PortfolioViewHistoryDataSettings settings, Color color, char key1, int key2)
        {
            switch ((key1 ^ key2) - 29)
            {
                case 0:
                    settings.BackgroundTopColor = color;
                    break;
                case 1:
                    settings.ForegroundColor = color;
                    break;
            }
        }

        internal static void SetAtNowColor(PortfolioViewHistoryDataSettings settings, Color color, char key1, int key2) => settings.AtNow = color;
        internal static void SetLabelColor(System.Windows.Forms.DataVisualization.Charting.LabelStyle style, Color color, int key1, int key2) => style.ForeColor = color;
        internal static object GetCompareElement<T0>(T0 e, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCompareElementsEventArgs => e.ElementB;
        internal static double GetCellValue<T0>(T0 cell, int key1, int key2) where T0 : beeUI.CurrencyGridCell => cell.GetCurrentValue();
    }
}
