using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Import
{
    // The import's price multiplier (from the multiplier rule) and analysis
    // multiplier (from the analysis rule) SecurityFactory.Import and BloombergSecurityImporter.SecurityImport set on the security, RenameDialog's
    // column style add, the axis grid PortfolioCharts.bd styles, the payoff template's grid colour PayoffColorPanel loads (its save
    // writes the same picker to GridColor), and the greeks view's colours GreeksSettingsPanel loads and saves under one name each,
    // told apart by the keys' xor in the panel's row order (background top/bottom, foreground 79, grid 80, then 123 positive,
    // 124 disabled, 125 negative, the last as its loader GetNegativeValuesColor reads it); no file holds them.
    public partial class GallalorImportPhysical
    {
        internal static void SetPositionFactor<T0>(T0 security, double value, int key1, int key2) where T0 : galdaLio.Security => security.ImportPriceMultiplier = value;
        internal static void SetPriceMultiplier<T0>(T0 security, double value, int key1, int key2) where T0 : galdaLio.Security => security.ImportPriceMultiplier = value;
        internal static void SetAnalysisValue<T0>(T0 security, double value, int key1, int key2) where T0 : galdaLio.Security => security.AnalysisPriceMultiplier = value;
        internal static void ApplyAnalysisValue<T0>(T0 security, double value, int key1, int key2) where T0 : galdaLio.Security => security.AnalysisPriceMultiplier = value;
        internal static int AddStyle(TableLayoutColumnStyleCollection styles, ColumnStyle style, int key1, char key2) => styles.Add(style);
        internal static Grid GetMajorGrid<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.MajorGrid;
        internal static Color GetTemplateColor<T0>(T0 template, int key1, char key2) where T0 : galdaLio.Strategies.PayoffChartTemplate => template.GridColor;
        internal static Color ႣႳ<T0>(T0 settings, char key1, int key2) where T0 : PortfolioViewGreeksSettings
            => (key1 ^ key2) == 79 ? settings.ForegroundColor : settings.GridColor;

        internal static void ႤႷ<T0>(T0 settings, Color color, int key1, int key2) where T0 : PortfolioViewGreeksSettings
        {
            switch (key1 ^ key2)
            {
                case 123: settings.PositiveValuesColor = color; break;
                case 124: settings.DisabledColor = color; break;
                case 125: settings.NegativeValuesColor = color; break;
            }
        }
    }
}
