/*
 * Runs three strategy commands for the grid: renaming the first strategy row, opening an
 * underlying chart for each row, and exporting one line per portfolio strategy to a
 * semicolon-separated file. The two row-based commands read the grid's item list before calling
 * ClearSelection, and they do nothing unless that list is a List of SuspendedStrategyPair. The
 * export reads the portfolio's strategies instead, and it logs and swallows any exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using IxroLio.Payoff;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.Strategy;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        private void HandleRenameStrategy(object sender, EventArgs e)
        {
            object strategies = gridHost.ItemList;
            ClearSelection();

            // A list that is missing, of another type or empty ends the command before any dialog
            // opens.
            if (!(strategies is List<SuspendedStrategyPair>) || ((List<SuspendedStrategyPair>)strategies).Count <= 0) return;

            // Only the first non-null row is renamed, even when the list holds several.
            var row = ((List<SuspendedStrategyPair>)strategies).FirstOrDefault(x => x != null);

            if (row == null) return;

            StrategyContext strategyContext = row.GetContext();

            if (strategyContext == null) return;

            string oldName = strategyContext.Name;

            using (RenameStrategyDialog rename = new RenameStrategyDialog(oldName))
            {
                if (rename.ShowDialog() != DialogResult.OK) return;

                var renameStrategy = rename.FocusedControl;

                // string.Equals is ordinal and case-sensitive, so a change of letter case alone
                // still goes through to the rename.
                if (string.Equals(renameStrategy, oldName)) return;

                string name, error;
                // The rename hands back the resulting name through name, and the row label takes
                // that value. The message below shows the text the user typed instead.
                if (!FormRenameStrategy.Rename(strategyContext, renameStrategy, out name, out error))
                {
                    // This falls back to a generic message when the failed rename gave no error
                    // text.
                    if (string.IsNullOrEmpty(error))
                        error = ctlStrategiesQuickAlerts.RenameFailedMessage();

                    ChartSettingsHelper.ShowErrorForm(ctlStrategiesQuickAlerts.ErrorTitle(), error, true, (IWin32Window)null, 382, 280);
                    return;
                }

                row.Label = name;

                string strategyName = string.Format(ctlStrategiesQuickAlerts.Message(), oldName, renameStrategy);

                beeDialogs.ShowTaskMessage(ctlStrategiesQuickAlerts.Info(), strategyName, true);
            }
        }

        private void OpenUnderlyingCharts(object sender, EventArgs e)
        {
            object strategies = gridHost.ItemList;
            ClearSelection();

            if (!(strategies is List<SuspendedStrategyPair>)) return;

            foreach (var pair in (List<SuspendedStrategyPair>)strategies)
            {
                var strategy = pair.GetContext();

                if (strategy == null) continue;

                var ul = strategy.MainUnderlying;

                if (ul == null) continue;

                // The historical symbol is tried first, and the security symbol is used only when
                // that lookup returns null.
                var symbol = PortfolioDashboard.GetHistoricalSymbol(ul, 871, '\u031D');

                if (symbol == null)
                    symbol = SimulationOptions.GetSecuritySymbol(ul, 572, '\u021E');

                // A row with no usable symbol is skipped; later strategies still get their charts.
                if (symbol == null) continue;

                // One chart event fires per strategy that has a symbol, keyed by the strategy's
                // ID.
                GlobalEvents.FireOpenUnderlyingChart(strategy.ID, symbol);
            }
        }

        /// <summary>
        /// save all strategies to file
        /// </summary>
        private void ExportStrategiesToCsv(object sender, EventArgs e)
        {
            try
            {
                ClearSelection();

                if (gridHost.Portfolio == null || gridHost.Portfolio.Strategies == null || gridHost.Portfolio.Strategies.Count < 1)
                    return;

                StringBuilder builder = new StringBuilder();
                // Entries whose value or main underlying is null are skipped, so the file can have
                // fewer lines than the portfolio has strategies.
                foreach (var ss in gridHost.Portfolio.Strategies)
                {
                    if (ss.Value == null)
                        continue;
                    var ul = ss.Value.MainUnderlying;
                    if (ul == null)
                        continue;
                    string underlyingSymbol = ul.DefaultSymbol;
                    double price = SuspendedStrategyPair.GetHistoricalVolatility(ul, 457, '\u0185');
                    // Each line is the symbol, a semicolon and the value. The invariant culture
                    // keeps the decimal separator a dot whatever the user's locale.
                    builder.Append(underlyingSymbol)
                        .Append(';')
                        .Append(price.ToString(PortfolioWorkspaceControl.LookupStringB('\u009A', 7, 864653006), CultureInfo.InvariantCulture))
                        .AppendLine();
                }

                var name = gridHost.Portfolio.Name;
                if (string.IsNullOrEmpty(name))
                    name = ctlViewHistoryMesh.ResolveCachedText(5, 1365467517, typeof(ActiveStrategyBinder));

                // A timestamp in local time is appended to the suggested file name.
                name = name + string.Format(Simulation.DecodeText(7, 692731602, null, 1), DateTime.Now.ToString(ctlViewHistoryMesh.ResolveCachedText(1, 1365469647, typeof(CurrencyRegionIndex.RegionSelectors))));

                var fileToSave = beeUI.Globals.SaveDialog(PortfolioRecord.DecodeString(null, 3, 491056624, '\0'), Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), name);

                // An empty path means the dialog was cancelled, and the built text is discarded
                // without writing.
                if (string.IsNullOrEmpty(fileToSave))
                    return;

                // WriteAllText replaces any existing file at that path.
                File.WriteAllText(fileToSave, builder.ToString());

            }
            catch (Exception ex)
            {
                // Failures are only logged, so the user gets no message when the export fails.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

    }
}
