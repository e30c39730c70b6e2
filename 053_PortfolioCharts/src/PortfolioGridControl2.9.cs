/*
 * Handles two context-menu actions of the portfolio grid, each of which hides the menu first. The
 * chart action casts the stored selection to a list of SuspendedStrategyPair and, for each pair
 * with a strategy context and an underlying, picks a symbol and fires a global open-chart event.
 * The export action builds one "symbol;price" line per strategy that has an underlying and saves
 * the text to a user-chosen file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.UI;
using galdaLio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        private void OpenUnderlyingChartsClick(object m, EventArgs n)
        {
            object items = exportState.Items;
            HideContextMenu();

            // A null selection casts to null and ends the method at the next line; a selection of
            // another type throws here.
            var pairs = (List<SuspendedStrategyPair>)items;
            if (pairs == null) return;

            foreach (var pair in pairs)
            {
                var context = pair.GetContext() as StrategyContext;
                if (context == null) continue;
                if (ContextResolver.GetUnderlying(context, 363, 322) == null) continue;

                SymbolSelection symbol = PortfolioDashboard.GetHistoricalSymbol<Underlying>(ContextResolver.GetUnderlying(context, 771, 810), 'ȿ', 606);
                // When AreSymbolsEqual reports the historical symbol equal to null, a symbol
                // selection taken from the underlying is used instead.
                if (BloombergStrategyImporter.AreSymbolsEqual<SymbolSelection, SymbolSelection>(symbol, null, 505, 449))
                {
                    symbol = StrategyChartPart.GetSymbolSelection<Security>(ContextResolver.GetUnderlying(context, 116, 93), 941, 993);
                }
                if (symbol == null) continue;

                // Each pair that resolved a symbol raises its own event, keyed by its context ID.
                GlobalEvents.FireOpenUnderlyingChart(context.ID, symbol);
            }
        }

        private void ExportStrategiesToCsv(object m, EventArgs n)
        {
            // Any failure, including the file write, is logged and not rethrown.
            try
            {
                HideContextMenu();

                if (portfolioData == null) return;
                if (portfolioData.Strategies == null) return;
                // A missing or empty strategy set returns before any dialog is shown.
                if (portfolioData.Strategies.Count < 1) return;

                var builder = new StringBuilder();

                var enumerator = portfolioData.Strategies.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var entry = enumerator.Current;
                    if (entry.Value == null) continue;
                    if (PortfolioChartControl3.GetUnderlying(entry.Value, 1004, 965) == null) continue;
                    string symbolName = CsvImport.GetSymbolName<Security>(PortfolioChartControl3.GetUnderlying(entry.Value, 700, 661), 396, 409) as string;
                    double price = GallalorImport.GetPrice<Underlying>(PortfolioChartControl3.GetUnderlying(entry.Value, 697, 656), 61, 76);
                    // The price is formatted with two decimals, so 101.5 becomes "101.50", using
                    // the decimal separator of the culture from GetCulture.
                    builder.Append($"{symbolName};{price.ToString("F2", PayoffSettingsPanel.GetCulture('ƻ', 461))}").AppendLine();
                }

                string fileName = ControlHelper.GetName<PortfolioData>(portfolioData, 750, 727);
                if (BloombergStrategyImporter2.IsBlankText<string>(fileName, 92, '^'))
                {
                    fileName = "Portfolio";
                }
                // An underscore and the current local date in yyyyMMdd form are added to the
                // suggested file name.
                fileName = fileName + string.Format("_{0}", DateTime.Now.ToString("yyyyMMdd"));

                string path = beeUI.Globals.SaveDialog("Accepted file (*.txt)|*.txt", Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), fileName);

                // When the dialog gives a null or empty path, nothing is written.
                if (!String.IsNullOrEmpty(path))
                {
                    File.WriteAllText(path, builder.ToString());
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
