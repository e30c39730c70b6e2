/*
 * Exports the strategies of one or more portfolio views to a file in the export folder whose name
 * carries a timestamp. The user picks a scope in a task dialog, and the method collects live
 * strategies (converted with AsSuspended) and already-suspended ones from the matching portfolio
 * controls. It then writes a '§'-separated text file to a temp path: a row of type codes, a header
 * row, and one row per strategy. An external converter executable is started on that temp file,
 * the finished output is opened, and the temp file is always removed. The error dialog appears
 * whenever the converter did not produce an output file.
 */
using System;
using DevComponents.DotNetBar;
using System.IO;
using System.Collections.Generic;
using IxroLio.Portfolio;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Reflection;
using galdaLio;
using System.Collections.Concurrent;
using brameDor;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void ExportStrategyReport()
        {
            try
            {
                // Without the export permission the method returns silently, with no dialog.
                if (!Globals.HasPermission(calneVo.UserPermissions.IcebergPortfolioExport)) return;

                // export portfolio
                var partControl = GetPortfolioControl() as ctlIxroLioPortfolio;
                // The active view must be a portfolio control even when the chosen scope covers
                // other views, because the method returns before the dialog otherwise.
                if (partControl == null) return;

                // The returned code picks the scope below: 100 reads only the active control, 101
                // every dock item of this form, and 102 every dock item of every form in
                // InstanceCounts. Any other code, for example a cancelled dialog, returns without
                // exporting.
                int choice = beeUI.beeDialogs.ShowTaskCommandLinks(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.EXPORT_TITLE,
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.EXPORT_QUESTION,
                    new string[]
                    {
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.EXPORT_CURRENT,
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.EXPORT_WORKSPACE,
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.EXPORT_ALL
                    },
                    null,
                    brameDor.Resources.Forms.frmMain_it.DecodeString(1083112270, 4, 3),
                    brameDor.Resources.Forms.frmMain_it.DecodeString(1083112271, 11, 2),
                    false,
                    brameDor.Resources.Forms.frmMain_it.DecodeString(1083112267, 1, 6));

                // Maps each collected strategy to the portfolio name written in its first column.
                // If the same key is added twice, AddOrUpdate replaces the earlier name with the
                // later one.
                ConcurrentDictionary<SuspendedStrategyData, string> strategies = new ConcurrentDictionary<SuspendedStrategyData, string>();
                // Keeps the collection order and sets the row order of the file. An entry added
                // twice here produces two rows, both showing the name last stored in the
                // dictionary.
                List<SuspendedStrategyData> suspended = new List<SuspendedStrategyData>();

                switch (choice)
                {
                    case 100:
                    {
                        // A break here leaves both collections empty, so the count checks after
                        // the switch end the export.
                        if (partControl.Portfolio == null) break;
                        if (partControl.Portfolio.Strategies == null) break;

                        string portfolioName = partControl.Portfolio.PortfolioName;
                        // An unnamed portfolio falls back to the caption of the dock item that
                        // hosts the control, if one is found.
                        if (string.IsNullOrEmpty(portfolioName))
                        {
                            DockContainerItem dockItem = FindDockItem(partControl) as DockContainerItem;
                            if (dockItem != null)
                                portfolioName = dockItem.Text;
                        }

                        foreach (KeyValuePair<string, StrategyContext> _item in partControl.Portfolio.Strategies)
                        {
                            // Null or disposed contexts, and contexts whose AsSuspended returns
                            // null, are skipped so that only convertible strategies get rows.
                            if (_item.Value == null) continue;
                            if (_item.Value.IsDisposed) continue;
                            var strategy = _item.Value.AsSuspended();
                            if (strategy == null) continue;
                            suspended.Add(strategy);
                            strategies.AddOrUpdate(strategy, portfolioName, (sd, s) => portfolioName);
                        }

                        // Suspended strategies are added after the live ones, so within one
                        // portfolio they follow all live strategies in the file.
                        foreach (KeyValuePair<string, SuspendedStrategyData> kvp in partControl.Portfolio.SuspendedStrategies)
                        {
                            if (kvp.Value == null) continue;
                            suspended.Add(kvp.Value);
                            strategies.AddOrUpdate(kvp.Value, portfolioName, (sd, s) => portfolioName);
                        }
                        break;
                    }

                    case 101:
                    {
                        foreach (DockContainerItem item in GetDockItems())
                        {
                            if (item == null) continue;
                            ctlIxroLioPortfolio _partControl = GetDockedContent(item) as ctlIxroLioPortfolio;
                            if (_partControl?.Portfolio == null) continue;
                            if (_partControl.Portfolio.Strategies == null) continue;

                            string portfolioName = _partControl.Portfolio.PortfolioName;
                            // In this scope the fallback name is the caption of the dock item
                            // being iterated.
                            if (string.IsNullOrEmpty(portfolioName))
                                portfolioName = item.Text;

                            foreach (KeyValuePair<string, StrategyContext> _item in _partControl.Portfolio.Strategies)
                            {
                                if (_item.Value == null) continue;
                                if (_item.Value.IsDisposed) continue;
                                var strategy = _item.Value.AsSuspended();
                                if (strategy == null) continue;
                                suspended.Add(strategy);
                                strategies.AddOrUpdate(strategy, portfolioName, (sd, s) => portfolioName);
                            }

                            foreach (KeyValuePair<string, SuspendedStrategyData> kvp in _partControl.Portfolio.SuspendedStrategies)
                            {
                                if (kvp.Value == null) continue;
                                suspended.Add(kvp.Value);
                                strategies.AddOrUpdate(kvp.Value, portfolioName, (sd, s) => portfolioName);
                            }
                        }
                        break;
                    }

                    case 102:
                    {
                        // The outer loop walks every form registered as a key of InstanceCounts
                        // and runs the same per-dock-item collection as the previous case.
                        foreach (MainRibbonForm form in InstanceCounts.Keys)
                        {
                            foreach (DockContainerItem item in form.GetDockItems())
                            {
                                if (item == null) continue;
                                ctlIxroLioPortfolio _partControl = GetDockedContent(item) as ctlIxroLioPortfolio;
                                if (_partControl?.Portfolio == null) continue;
                                if (_partControl.Portfolio.Strategies == null) continue;

                                string portfolioName = _partControl.Portfolio.PortfolioName;
                                if (string.IsNullOrEmpty(portfolioName))
                                    portfolioName = item.Text;

                                foreach (KeyValuePair<string, StrategyContext> _item in _partControl.Portfolio.Strategies)
                                {
                                    if (_item.Value == null) continue;
                                    if (_item.Value.IsDisposed) continue;
                                    var strategy = _item.Value.AsSuspended();
                                    if (strategy == null) continue;
                                    suspended.Add(strategy);
                                    strategies.AddOrUpdate(strategy, portfolioName, (sd, s) => portfolioName);
                                }

                                foreach (KeyValuePair<string, SuspendedStrategyData> kvp in _partControl.Portfolio.SuspendedStrategies)
                                {
                                    if (kvp.Value == null) continue;
                                    suspended.Add(kvp.Value);
                                    strategies.AddOrUpdate(kvp.Value, portfolioName, (sd, s) => portfolioName);
                                }
                            }
                        }
                        break;
                    }

                    default:
                        return;
                }

                // Nothing was collected, so no temp file, converter run or error dialog happens.
                if (strategies.Count < 1) return;
                if (suspended.Count < 1) return;

                // Path.Combine throws on a null export folder, and the outermost catch would then
                // log the exception.
                string fileName = Path.Combine(IxroLio.UI.Global.exportFolder, string.Format("{0}_{1}.csv", $"Portfolio_fastcsv", DateTime.Now.ToString("yyyyMMdd_HHmmss")));
                if (string.IsNullOrEmpty(fileName)) return;

                try
                {
                    var availableProperties = StrategyContext.GetAvailableProperties();

                    StringBuilder sb = new StringBuilder();

                    // Column types come from the first collected strategy only.
                    var first = suspended[0];
                    if (first == null) return;

                    // column types
                    sb.Append('S');
                    // The first code, 'S', matches the portfolio-name column. Each property then
                    // adds 'F' if it is numeric; otherwise the first strategy's value sets 'D' for
                    // DateTime, 'B' for bool and 'S' for anything else. For example, a numeric, a
                    // DateTime and a text property give "S§F§D§S".
                    for (int i = 0; i < availableProperties.Count; i++)
                    {
                        sb.Append('§');
                        var property = (StrategyContext.Properties) availableProperties[i].Item1;

                        if (StrategyContext.NumericProperties.Contains(property))
                        {
                            sb.Append('F');
                            continue;
                        }

                        var oP = first.Properties[property];
                        if (oP is DateTime)
                            sb.Append('D');
                        else if (oP is bool)
                            sb.Append('B');
                        else
                            sb.Append('S');
                    }
                    sb.AppendLine();

                    // column headers
                    sb.Append(brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeString(3, 1596270577, 0));
                    // Each header is the property caption from the second tuple item with decoded
                    // resource text appended. The row starts with a decoded first cell for the
                    // name column.
                    for (int i = 0; i < availableProperties.Count; i++)
                    {
                        string header = availableProperties[i].Item2;
                        header = string.Concat(header, brameDor.Resources.Forms.frmMain_it.DecodeString(1083113184, 7, 1), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(1, 12, 2046528373, 1));
                        header = string.Concat(header, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.DecodeString(26, 8, 182110688, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.DecodeString(6, 11, 2046528370, 13));
                        sb.Append('§').Append(header);
                    }
                    sb.AppendLine();

                    foreach (var strategy in suspended)
                    {
                        if (strategy == null) continue;

                        // The lookup always finds a key, because every strategy added to the list
                        // was also added to the dictionary.
                        sb.Append(strategies[strategy]);

                        for (int i = 0; i < availableProperties.Count; i++)
                        {
                            sb.Append('§');
                            var property = (StrategyContext.Properties) availableProperties[i].Item1;

                            if (StrategyContext.NumericProperties.Contains(property))
                            {
                                // Numeric values are converted to double and written with the
                                // invariant culture, so 1234.5 is written as "1234.5" even in a
                                // locale that uses a decimal comma.
                                var num = Convert.ToDouble(strategy.Properties[property]);
                                sb.Append(num.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                var oP = strategy.Properties[property];
                                if (oP is DateTime)
                                {
                                    DateTime dT = (DateTime) oP;
                                    // Dates are written as eight digits, year then month then day,
                                    // with no time part.
                                    sb.Append(dT.ToString("yyyyMMdd"));
                                }
                                else if (oP is bool)
                                {
                                    bool b = (bool) oP;
                                    // Booleans are written as "True" or "False".
                                    sb.Append(b.ToString());
                                }
                                else
                                    sb.Append(strategy.FormattedProperties[property]);
                            }
                        }

                        sb.AppendLine();
                    }

                    // GetTempFileName already creates an empty file, which is deleted before the
                    // CSV text is written under the same name.
                    string csvFileName = Path.GetTempFileName();

                    bool reBulk = false;

                    try
                    {
                        if (File.Exists(csvFileName) == true)
                            File.Delete(csvFileName);

                        // WriteAllText uses UTF-8, which keeps the '§' separator.
                        File.WriteAllText(csvFileName, sb.ToString());

                        string exeFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113193, 0, 0), "EasyScript.Portfolio2CSV.NoConsole.exe");

                        // A return inside this try still runs the finally block, so the temp file
                        // is deleted and the error dialog is shown.
                        if (File.Exists(exeFileName) == false)
                            return;

                        // The temp input, the final output path and the separator are passed as
                        // three quoted arguments.
                        var process = Process.Start(exeFileName, string.Format("\"{0}\" \"{1}\" \"{2}\"", csvFileName, fileName, '§'));

                        if (process == null) return;

                        // A converter still running after 30 seconds is stopped, so ExitCode can
                        // be read and the error dialog is shown.
                        if (!process.WaitForExit(30000))
                        {
                            process.Kill();
                            process.WaitForExit();
                        }
                        // A nonzero exit code, including a killed process, ends the export and the
                        // finally block shows the error.
                        if (process.ExitCode != 0) return;

                        if (File.Exists(fileName))
                        {
                            // Success is recognised only by the output file existing, and only
                            // that case suppresses the error dialog.
                            reBulk = true;
                            Process.Start(fileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from writing, starting or waiting on the converter are logged
                        // here, and the finally block still cleans up and shows the error.
                        zalneBex.Logger.Iceberg.Error(ex);
                    }
                    finally
                    {
                        // The temp input is removed on every path, whether the converter succeeded
                        // or not.
                        if (File.Exists(csvFileName) == true)
                            File.Delete(csvFileName);

                        if (reBulk == false)
                        {
                            beeUI.beeDialogs.ShowTaskError(brameDor.Resources.Forms.Common.FILE_OVERWRITE_ERROR, brameDor.Resources.Forms.frmMain.EXPORT_CAPTION, true, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the permission check, the dialog and the collection phase,
                // which are logged without showing a dialog.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
