using System;
using System.Collections.Generic;
using System.IO;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using PortfolioCharts;
using ImportMode = PortfolioCharts.SimulationMode;

namespace IxroLio.Portfolio.Import
{
    // The Bloomberg import ImportJob.Run calls on the converted text, which no
    // file holds; the shortest form of its twin GallalorImportPhysical.ImportContent (';' rows under a header row, grouped by
    // the twin's key column into one saved strategy each, then a portfolio of them and the open dialog), with each row's
    // position built by the Bloomberg strategy importer from SecurityImporterBase.ParseHedgeStrategy, after
    // TryGetMissingTicker drops the groups whose rows disagree and _ImportExcelBloomberg gives the Bloomberg data. Texts are
    // the twin's hidden ones (no text). Reading: the mode the dialog picked is not taken by the importer or the strategy, so
    // nothing reads it.
    public static partial class CsvImport
    {
        internal static void ImportBloombergData(ref string content, string filePath, beeUI.frmProgress progress, ImportMode status)
        {
            string portfolioFolder = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(content))
                    return;
                string[] lines = content.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                List<string> header = new List<string>(lines[0].Split(new char[] { ';' }));
                SortedDictionary<string, List<string[]>> wholedata = new SortedDictionary<string, List<string[]>>();
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] fields = lines[i].Split(new char[] { ';' });
                    string key = SecurityImporterBase.ParseString(ref fields, ref header, HedgeHistoryPanel.DecodeString(null, 2, 1728780141, 'H'));
                    if (string.IsNullOrEmpty(key))
                        continue;
                    List<string[]> rows;
                    if (!wholedata.TryGetValue(key, out rows))
                        wholedata.Add(key, rows = new List<string[]>());
                    rows.Add(fields);
                }
                HashSet<string> missing;
                if (!TryGetMissingTicker(ref wholedata, ref header, out missing))
                {
                    foreach (string key in missing)
                        wholedata.Remove(key);
                }
                if (wholedata.Count < 1)
                {
                    beeUI.beeDialogs.ShowTaskError(HedgeSettingsPanel.DecryptString(1272593616, 1, typeof(CurrencyRateControl)), CorrelationPartControl.ResolveText(14, null, 7, 659709619), true, null);
                    return;
                }
                DbBloombergData data = _ImportExcelBloomberg();
                if (data == null)
                    return;
                SecurityImporterBase importer = new BloombergStrategyImporter();
                string name = Path.GetFileNameWithoutExtension(filePath);
                string strategyFolder = Path.Combine(IxroLio.UI.Global.strategyFolder, name);
                Directory.CreateDirectory(strategyFolder);
                List<string> strategyFiles = new List<string>();
                foreach (KeyValuePair<string, List<string[]>> pair in wholedata)
                {
                    StrategyContext context = new StrategyContext();
                    HedgeHistoryPanel.SetContextName(context, pair.Key, '̪', 785);
                    foreach (string[] row in pair.Value)
                    {
                        string[] fields = row;
                        OptionPanelState line = SecurityImporterBase.ParseHedgeStrategy(ref fields, ref header);
                        if (line == null)
                            continue;
                        NotionalMode notionalMode = NotionalMode.Undefined;
                        Underlying underlying = importer.CreateUnderlying(ref context, pair.Key, line.Description, ref line, null, ref notionalMode, null, null, data, true);
                        if (underlying != null)
                            importer.BuildPosition(ref context, ref underlying, ref line);
                    }
                    string strategyFile = Path.Combine(strategyFolder, pair.Key + CorrelationPartControl.ResolveText(11, null, 8, 659709515));
                    context.SaveToFile(strategyFile, false, true, true);
                    StrategiesManagement.SetStrategyName(context, strategyFile);
                    strategyFiles.Add(strategyFile);
                    StrategiesManagement.CloseStrategyFile(context);
                }
                portfolioFolder = Path.Combine(IxroLio.UI.Global.portfolioFolder, name);
                Directory.CreateDirectory(portfolioFolder);
                PortfolioData portfolio = new PortfolioData { Name = name };
                portfolio.AddMultipleStrategies(strategyFiles, true);
                portfolio.SaveToFile(Path.Combine(portfolioFolder, string.Format(PortfolioWorkspaceControl.LookupString(2016742806, 4, null, 'L'), name)), false);
                portfolio.Dispose();
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                beeUI.beeDialogs.ShowTaskError(HedgeSettingsPanel.DecryptString(1272593617, 0, typeof(TempFileCleanup)), calneVo.Extensions.ExtendedMessage(ex, 10), true, null);
            }
            finally
            {
                if (progress != null)
                    progress.Hide();
                if (!string.IsNullOrEmpty(portfolioFolder))
                    IxroLio.UI.GlobalEvents.FireOnRequestOpenPortfolioDialog(null, portfolioFolder);
            }
        }
    }
}
