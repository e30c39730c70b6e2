/*
 * Exports the strategies of one, several or all portfolios as a single report file. The user picks
 * a scope in a dialog; each chosen portfolio control's data goes through
 * AddDockedPortfolioStrategies or AddPortfolioStrategies, which fill a shared strategy list and a
 * map from each strategy to its portfolio name. The report is built as '§'-separated text with a
 * type row, a title row and one row per strategy, written to a temp file and handed to an external
 * converter process next to the entry assembly. If the converter exits with code zero and its
 * output exists, that output is opened; otherwise a failure dialog is shown.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void ExportStrategyReport()
        {
            try
            {
                // Without the export permission the method ends silently, with no dialog.
                if (!brameDor.frmAccountsDetails.CheckPermission(UserPermissions.ExportData, 'ű', 352))
                    return;

                // An active portfolio control is required for every scope, including the window
                // and all-windows scopes that never read it.
                var portfolioControl = GetPortfolioControl() as ctlIxroLioPortfolio;
                if (portfolioControl == null)
                    return;

                int choice = StrategyChartPanel.ShowDialog<string, string, string, string, string, IWin32Window>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ExportDialogTitle(),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ExportDialogText(),
                    new string[]
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ExportCurrentPortfolio(),
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ExportWindowPortfolios(),
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ExportAllPortfolios()
                    },
                    null,
                    brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288551, 6, null),
                    brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288546, 3, null),
                    false,
                    brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288547, 2, null),
                    116, 118);

                var portfolioNames = new ConcurrentDictionary<SuspendedStrategyData, string>();
                var strategies = new List<SuspendedStrategyData>();

                // Each branch adds to the same two collections; any result other than 100, 101 or
                // 102 ends without exporting.
                switch (choice)
                {
                    case 100:
                        PortfolioData data = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<ctlIxroLioPortfolio>(portfolioControl, 154, 193);
                        if (data == null || data.Strategies == null)
                            break;

                        // An empty name falls back to the text of the dock item that hosts the
                        // control, matching the fallback in AddDockedPortfolioStrategies.
                        string portfolioName = PowerSavingsSidebar.GetPortfolioName<PortfolioData>(data, 896, 1012);
                        if (string.IsNullOrEmpty(portfolioName))
                        {
                            var dockItem = FindDockItem(portfolioControl) as DockContainerItem;
                            if (dockItem != null)
                                portfolioName = dockItem.Text;
                        }
                        AddPortfolioStrategies(data, portfolioName, strategies, portfolioNames);
                        break;

                    case 101:
                        foreach (DockContainerItem dockItem in LoadDockContainers())
                            AddDockedPortfolioStrategies(dockItem, strategies, portfolioNames);
                        break;

                    case 102:
                        // Every form in FormRefCounts.Keys is walked, so this scope spans all open
                        // ribbon windows, not just this one.
                        foreach (MainRibbonForm form in FormRefCounts.Keys)
                        {
                            foreach (DockContainerItem dockItem in form.LoadDockContainers())
                                AddDockedPortfolioStrategies(dockItem, strategies, portfolioNames);
                        }
                        break;

                    default:
                        return;
                }

                // Both collections must hold at least one entry, so a scope with no usable
                // strategies produces no file and no error dialog.
                if (portfolioNames.Count < 1 || strategies.Count < 1)
                    return;

                // The current local time goes into the generated file name inside the export
                // folder.
                DateTime now = DateTime.Now;
                string fileName = brameDor.Resources.Forms.Ribbon.RibbonTPO.FormatText<string, string, string>(
                    brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetString(5, '+', 306866623),
                    IxroLio.UI.Global.exportFolder,
                    brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.FormatText<string, string, string>(
                        brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetString(7, '´', 306866520),
                        now.ToString(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetString(7, 9L, 1538807700, 13)),
                        brameDor.Resources.Forms.Ribbon.RibbonOpen.GetString(2, 1269780399, null),
                        'Ε', 961),
                    'B', 106);

                if (string.IsNullOrEmpty(fileName))
                    return;

                try
                {
                    var properties = (List<Tuple<object, string>>)StrategyContext.GetAvailableProperties();
                    var report = new StringBuilder();

                    // Column types are read from the first strategy only, so all later rows are
                    // assumed to share its value types; a null first entry ends the export before
                    // any file is written.
                    SuspendedStrategyData first = strategies[0];
                    if (first == null)
                        return;

                    // The type row starts with 'S' for the leading name column, then adds one code
                    // per property: 'F' for numeric properties, 'D' for DateTime, 'B' for bool and
                    // 'S' for anything else.
                    report.Append('S');
                    for (int i = 0; i < properties.Count; i++)
                    {
                        report.Append('§');
                        var property = (StrategyContext.Properties)properties[i].Item1;
                        if (StrategyContext.NumericProperties.Contains(property))
                        {
                            report.Append('F');
                            continue;
                        }

                        object value = first.Properties[property];
                        if (value is DateTime)
                            report.Append('D');
                        else if (value is bool)
                            report.Append('B');
                        else
                            report.Append('S');
                    }
                    report.AppendLine();

                    // The title row begins with a fixed label for the name column, followed by
                    // each property title with two text replacements applied.
                    report.Append(brameDor.Resources.Forms.Ribbon.RibbonOpen.GetString(7, 1269780306, null));
                    for (int i = 0; i < properties.Count; i++)
                    {
                        string title = properties[i].Item2;
                        title = title.Replace(
                            brameDor.Forms.Subviews.CtlSettingsSpeech.GetString(775825717, 14L, 2),
                            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288181, 8, null));
                        title = title.Replace(
                            brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetString(3, null, 352863351, null),
                            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288186, 7, null));
                        report.Append('§').Append(title);
                    }
                    report.AppendLine();

                    // Each row begins with the strategy's portfolio name, then the values in the
                    // same property order as the header rows, so columns stay aligned.
                    foreach (SuspendedStrategyData strategy in strategies)
                    {
                        if (strategy == null)
                            continue;

                        report.Append(portfolioNames[strategy]);
                        for (int i = 0; i < properties.Count; i++)
                        {
                            report.Append('§');
                            var property = (StrategyContext.Properties)properties[i].Item1;
                            if (StrategyContext.NumericProperties.Contains(property))
                            {
                                // Numeric values use the invariant culture so the decimal
                                // separator does not depend on the user's locale; for example
                                // 1234.5 is always written as "1234.5".
                                double number = Convert.ToDouble(strategy.Properties[property]);
                                report.Append(number.ToString(CultureInfo.InvariantCulture));
                                continue;
                            }

                            object value = strategy.Properties[property];
                            if (value is DateTime)
                                report.Append(((DateTime)value).ToString(brameDor.Resources.Forms.Ribbon.RibbonOpen.GetString(1, 1269780339, null)));
                            else if (value is bool)
                                report.Append(((bool)value).ToString());
                            else
                                report.Append(strategy.FormattedProperties[property]);
                        }
                        report.AppendLine();
                    }

                    // GetTempFileName creates an empty file, which is removed and rewritten below;
                    // the finally block deletes it on every path.
                    string tempFile = Path.GetTempFileName();
                    bool opened = false;
                    try
                    {
                        try
                        {
                            if (File.Exists(tempFile))
                                File.Delete(tempFile);
                            File.WriteAllText(tempFile, report.ToString());

                            // The converter is looked up relative to the entry assembly's folder;
                            // if it is missing, the return still runs the finally block, so the
                            // temp file is removed and the failure dialog appears.
                            string converter = Path.Combine(
                                Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                                brameDor.Forms.Subviews.CtlSettingsSpeech.GetString(775825701, 0L, 8),
                                brameDor.Resources.Forms.Ribbon.RibbonChart.GetString(4, 2076730650, null));
                            if (!File.Exists(converter))
                                return;

                            // The converter receives the temp file, the target file name and the
                            // '§' separator used in the report.
                            string arguments = string.Format(
                                WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.EmptyHelper), 1626913335),
                                tempFile, fileName, '§');

                            Process process = Process.Start(converter, arguments);
                            if (process == null)
                                return;

                            // This waits at most 30000 ms. A converter still running then is
                            // stopped, so ExitCode can be read and the failure dialog is shown.
                            if (!process.WaitForExit(30000))
                            {
                                process.Kill();
                                process.WaitForExit();
                            }
                            // The output is opened only when the converter reports exit code zero
                            // and the target file exists; opened is set first so a failure to open
                            // it is logged but shows no failure dialog.
                            if (process.ExitCode == 0 && File.Exists(fileName))
                            {
                                opened = true;
                                Process.Start(fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while writing or converting is logged; opened stays
                            // false unless the success branch was reached, so the failure dialog
                            // follows.
                            Logger.Iceberg.Error(ex);
                        }
                    }
                    finally
                    {
                        if (File.Exists(tempFile))
                            File.Delete(tempFile);

                        // This dialog covers a missing converter, a process that fails to start, a
                        // nonzero exit code or a missing output file.
                        if (!opened)
                            beeUI.beeDialogs.ShowTaskError(
                                brameDor.Resources.Forms.Common.ExportFailedTitle(),
                                brameDor.Resources.Forms.frmMain.ExportFailedMessage(),
                                true, null);
                    }
                }
                catch (Exception ex)
                {
                    // Errors while building the report are logged here and show no failure dialog.
                    Logger.Iceberg.Error(ex);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Adds one dock item's portfolio to the export: it skips a null item, a hosted control
        /// that is not a portfolio control, and a control whose data or strategy map is null. An
        /// empty portfolio name is replaced by the dock item's text before the strategies are
        /// added.
        /// </summary>
        private void AddDockedPortfolioStrategies(DockContainerItem dockItem, List<SuspendedStrategyData> strategies, ConcurrentDictionary<SuspendedStrategyData, string> portfolioNames)
        {
            if (dockItem == null)
                return;

            var portfolioControl = GetDockedControl(dockItem) as ctlIxroLioPortfolio;
            if (portfolioControl == null)
                return;

            PortfolioData data = brameDor.Resources.Forms.frmDatafeedConnectionLost.GetPortfolioData<ctlIxroLioPortfolio>(portfolioControl, 702, 741);
            if (data == null || data.Strategies == null)
                return;

            string portfolioName = PowerSavingsSidebar.GetPortfolioName<PortfolioData>(data, 33, 85);
            if (string.IsNullOrEmpty(portfolioName))
                portfolioName = dockItem.Text;

            AddPortfolioStrategies(data, portfolioName, strategies, portfolioNames);
        }

        /// <summary>
        /// Appends the portfolio's live strategies, converted to suspended data, and then its
        /// already suspended strategies to the shared list, recording the portfolio name for each.
        /// Null, disposed or unconvertible live strategies are skipped. When a strategy is already
        /// in the map, AddOrUpdate replaces its name with this portfolio's name, so the last
        /// portfolio added wins for every row of that strategy.
        /// </summary>
        private static void AddPortfolioStrategies(PortfolioData data, string portfolioName, List<SuspendedStrategyData> strategies, ConcurrentDictionary<SuspendedStrategyData, string> portfolioNames)
        {
            foreach (KeyValuePair<string, StrategyContext> pair in data.Strategies)
            {
                if (pair.Value == null || ProgressStatusPanel.IsControlDisposed<StrategyContext>(pair.Value, 416, 'ƴ'))
                    continue;

                var suspended = brameDor.Resources.Forms.Ribbon.RibbonTPO.GetSuspendedData<StrategyContext>(pair.Value, 182, 'ÿ') as SuspendedStrategyData;
                if (suspended == null)
                    continue;

                strategies.Add(suspended);
                portfolioNames.AddOrUpdate(suspended, portfolioName, (key, existing) => portfolioName);
            }

            foreach (KeyValuePair<string, SuspendedStrategyData> pair in data.SuspendedStrategies)
            {
                if (pair.Value == null)
                    continue;

                strategies.Add(pair.Value);
                portfolioNames.AddOrUpdate(pair.Value, portfolioName, (key, existing) => portfolioName);
            }
        }
    }
}
