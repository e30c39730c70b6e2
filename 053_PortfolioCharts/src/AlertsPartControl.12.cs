/*
 * Writes a fixed-width text report on each strategy's main underlying to a new file on the
 * desktop, and forwards button clicks to the alert grid panel. Before exporting, the code checks
 * that the portfolio has strategies, a main underlying and a calculated correlation. It then picks
 * a free file name and builds one BarStatistics per underlying name in a name-sorted dictionary.
 * From that dictionary it writes a header, a column title row, dashed rules and one row per
 * underlying. Each click handler reads Config before calling ClearState and calls the grid only
 * when that value is non-null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : IxroLio.UI.AbstractPartControl
    {
        private void ExportReport(object sender, EventArgs e)
        {
            try
            {
                // ClearState runs before any check, so the state is cleared even when the export
                // stops at a warning.
                ClearState();

                if (portfolio == null || portfolio.Strategies == null || portfolio.Strategies.Count < 1)
                {
                    MessageBox.Show("The portfolio has no strategies to export.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string mainUnderlying = portfolio.CorrelationMainUnderlying;
                if (string.IsNullOrEmpty(mainUnderlying))
                {
                    MessageBox.Show("No main underlying is set for the correlation.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (!portfolio.IsCorrelationCalculated)
                {
                    MessageBox.Show("The correlation has not been calculated yet.", "Export", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Determina il percorso del desktop con un nome file predefinito
                string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // Existing comments are in Italian; the base name is the normalized portfolio name
                // plus a fixed suffix, and the extension is kept separate so a numeric suffix can
                // go between them.
                string nomeBase = Utils.NormalizeFileName(portfolio.Name) + "_underlyings_max_losses_analysis";
                string estensione = ".txt";
                string filePath = Path.Combine(desktopPath, nomeBase + estensione);
                int i = 1;

                // Controlla se esiste già il file e sceglie un suffisso numerico
                while (File.Exists(filePath))
                {
                    // If the base file exists, the loop tries _1, then _2 and so on, and keeps the
                    // first name not on disk.
                    filePath = Path.Combine(desktopPath, nomeBase + "_" + i.ToString() + estensione);
                    i++;
                }

                if (string.IsNullOrEmpty(filePath))
                    return;

                double mainVolatility = portfolio.CorrelationMainVolatility;
                int maxLength = 0;
                // Keyed by underlying name, so the rows come out in key order and each underlying
                // appears once.
                var newUnderlyingData = new SortedDictionary<string, BarStatistics>();

                foreach (var kvp in portfolio.Strategies)
                {
                    StrategyContext strategyContext = kvp.Value;
                    if (strategyContext == null)
                        continue;

                    Underlying underlying = strategyContext.MainUnderlying;
                    if (underlying == null || underlying.HistoricalBars == null)
                        continue;

                    BarStatistics data = new BarStatistics(underlying.HistoricalBars);
                    // The BarStatistics fields hold values that are not bar data: OpenPrice holds
                    // the volatility, Multiplier the correlation and Divisor the underlying
                    // correlation, and the table prints them under those headings.
                    data.OpenPrice = portfolio.GetCorrelationVolatility(underlying.Name);
                    data.Multiplier = portfolio.GetCorrelation(underlying.Name);
                    data.Divisor = portfolio.GetUnderlyingCorrelation(underlying.Name);
                    data.Sum = frmHedgeSettings.GetWeightDeltaHedging(strategyContext);
                    data.Lowest = GallalorImport.DetermineTimeToMaturity(strategyContext);
                    data.Label = strategyContext.Name;

                    // string.Equals is an ordinal, case-sensitive match; only for the main
                    // underlying is the per-name volatility replaced by the portfolio's main
                    // volatility.
                    if (string.Equals(underlying.Name, mainUnderlying))
                        data.OpenPrice = mainVolatility;

                    // Highest is the time to maturity times the underlying correlation; for
                    // example, 0.5 × 0.8 gives 0.4.
                    data.Highest = data.Lowest * data.Divisor;

                    // When several strategies share an underlying, the strategy visited last
                    // replaces the earlier entry.
                    if (newUnderlyingData.ContainsKey(underlying.Name))
                        newUnderlyingData.Remove(underlying.Name);
                    newUnderlyingData.Add(underlying.Name, data);

                    // maxLength tracks the longest underlying name so the first column fits every
                    // name; for example, a longest name of 2 characters plus the 5 added below
                    // gives a width of 7.
                    maxLength = Math.Max(underlying.Name.Length, maxLength);
                }

                // Aggiungi 5 spazi per estetica
                maxLength += 5;

                var sb = new StringBuilder();

                // Intestazione della tabella
                sb.Append("Main underlying: ")
                  .Append(mainUnderlying.PadRight(maxLength))
                  .Append("Volatility: ")
                  .Append(mainVolatility.ToString("N2", CultureInfo.CurrentCulture))
                  .AppendLine()
                  .AppendLine();

                sb.Append("Underlying".PadRight(maxLength));
                sb.Append("First".PadRight(12));
                sb.Append("Last".PadRight(12));
                sb.Append("Bars".PadLeft(12));
                sb.Append("Close".PadLeft(16));
                sb.Append("Volatility".PadLeft(20));
                sb.Append("Correlation".PadLeft(16));
                sb.Append("Ratio".PadLeft(24));
                sb.AppendLine();

                // Calcola la lunghezza totale delle colonne
                int trMax = maxLength + 12 + 12 + 12 + 16 + 20 + 16 + 24;
                sb.Append(new string('-', trMax)).AppendLine();

                foreach (var kvp in newUnderlyingData)
                {
                    sb.Append(kvp.Key.PadRight(maxLength));
                    // The dates are 10 characters padded to 12, which leaves a two-space gap; the
                    // numeric columns use PadLeft, so they are right-aligned and a longer value
                    // widens its row rather than being cut.
                    sb.Append(kvp.Value.FirstDate.ToString("yyyy-MM-dd").PadRight(12));
                    sb.Append(kvp.Value.LastDate.ToString("yyyy-MM-dd").PadRight(12));
                    sb.Append(kvp.Value.BarCount.ToString().PadLeft(12));
                    sb.Append(kvp.Value.ClosePrice.ToString("N2", CultureInfo.InvariantCulture).PadLeft(16));
                    sb.Append(kvp.Value.OpenPrice.ToString("N2", CultureInfo.InvariantCulture).PadLeft(20));
                    sb.Append(kvp.Value.Multiplier.ToString("N2", CultureInfo.InvariantCulture).PadLeft(16));
                    sb.Append(kvp.Value.Divisor.ToString("N2", CultureInfo.InvariantCulture).PadLeft(24));
                    sb.AppendLine();
                }

                sb.Append(new string('-', trMax)).AppendLine();

                File.WriteAllText(filePath, sb.ToString());
            }
            catch (Exception ex)
            {
                // Any failure while gathering or writing is only logged, so the user sees no
                // message.
                Logger.Iceberg.Error(ex);
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // The grid is captured before ClearState runs, so the call goes to the panel that was
            // set before clearing.
            AlertGridPanel grid = Config;
            ClearState();
            if (grid != null)
                grid.SaveAlert(sender, e);
        }

        private void OnCopyClick(object sender, EventArgs e)
        {
            AlertGridPanel grid = Config;
            ClearState();
            // The Copy button opens the alert editor on the grid.
            if (grid != null)
                grid.OpenAlertEditor(sender, e);
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            AlertGridPanel grid = Config;
            ClearState();
            // The Delete button calls the grid's quick-alert refresh.
            if (grid != null)
                grid.RefreshQuickAlerts(sender, e);
        }

        private void OnRenameClick(object sender, EventArgs e)
        {
            AlertGridPanel grid = Config;
            ClearState();
            // The Rename button calls the grid's alert cache reload.
            if (grid != null)
                grid.ReloadAlertCache(sender, e);
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            AlertGridPanel grid = Config;
            ClearState();
            // The Edit button applies the alert changes on the grid.
            if (grid != null)
                grid.ApplyAlertChanges(sender, e);
        }

        private void OnDetailsClick(object sender, EventArgs e)
        {
            AlertGridPanel grid = Config;
            ClearState();
            // The Details button runs the strategy alert.
            if (grid != null)
                grid.RunStrategyAlert(sender, e);
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            AlertGridPanel grid = Config;
            ClearState();
            // The Refresh button runs the underlying alert.
            if (grid != null)
                grid.RunUnderlyingAlert(sender, e);
        }
    }
}
