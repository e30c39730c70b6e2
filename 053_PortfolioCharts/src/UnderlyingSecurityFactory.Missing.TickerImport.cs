using System.Collections.Generic;
using System.Drawing;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The ticker import ChartSettingsHelper.SecurityCreation and BloombergImportRule.6
    // validate through (reading: SecurityImporterBase.ImportBloombergData, the twin BloombergUnderlyingFactory.SecurityCreation calls with
    // the same arguments) and the negative hedge picker's colour GreeksSettingsControl loads (reading: GridColor, the
    // greeks settings' colour no other picker takes; GallalorImportPhysical.SetNegativeHedgeColor saves it); no file holds them.
    internal abstract partial class UnderlyingSecurityFactory
    {
        internal static bool ExportBarSeries(ref HashSet<string> tickers, bool importVolatility, DbBloombergData data) => SecurityImporterBase.ImportBloombergData(ref tickers, importVolatility, data);

        internal static Color GetGreeksColor(PortfolioViewGreeksSettings settings, int key1, int key2) => settings.GridColor;
    }
}
