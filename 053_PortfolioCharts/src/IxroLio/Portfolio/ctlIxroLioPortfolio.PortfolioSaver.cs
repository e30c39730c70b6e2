/*
 * Saves a copy of the open portfolio under names not yet in use, as a new portfolio. SavePortfolio
 * picks a free strategy folder and copies each active and suspended strategy of
 * Owner.quickAlerts.Portfolio into it. It then loads those copies into a fresh PortfolioData and
 * carries over notes, hedge settings and analysis options. Hedge weights are rekeyed from the
 * original strategy keys to the copy paths through a dictionary built during copying. The result
 * is written under a free file name in Global.portfolioFolder and passed to
 * Owner.openPortfolioHandler.
 */
namespace IxroLio.Portfolio
{
    using galdaLio.Portfolio;
    using galdaLio.Strategies;
    using IxroLio.Portfolio.Import;
    using IxroLio.Portfolio.Views;
    using IxroLio.UI;
    using PortfolioCharts;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using IxroLio.Portfolio.Resources.Forms;
    
    
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        
        internal sealed partial class PortfolioSaver
        {
            
            internal void SavePortfolio()
            {
                string strategyFolder;
                // The counter starts at 1 so the first candidate is BaseName itself. From 2 upward
                // the name comes from a format string filled with BaseName and the counter, e.g.
                // the second try uses BaseName and "2". The loop stops at the first candidate path
                // for which the existence check returns false.
                int i = 1;
                while (true)
                {
                    string folderName;
                    if (i > 1)
                    {
                        folderName = string.Format(ImportHelper.DecodeText(840861040, 7, null, typeof(BloombergImportForm.RatesRefreshState)), BaseName, i.ToString());
                    }
                    else
                    {
                        folderName = BaseName;
                    }
                    strategyFolder = Path.Combine(Global.strategyFolder, folderName);
                    if (!HedgeSettingsPanel2.PathExists<string>(strategyFolder, 189, 246))
                    {
                        break;
                    }
                    i = (i + 1);
                }
                // The folder is created only after the loop has chosen a name, so an existing
                // folder is never reused.
                PortfolioPanel3.EnsureDirectory<string>(strategyFolder, 891, 891);
                // dict maps each original strategy key to its copy path and is used later to rekey
                // hedge weights. strats collects every copy path, and as a set it keeps one entry
                // when two keys map to the same path.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                HashSet<string> strats = new HashSet<string>();
                foreach (KeyValuePair<string, StrategyContext> v in Owner.quickAlerts.Portfolio.Strategies)
                {
                    if (string.IsNullOrEmpty(v.Key))
                    {
                        continue;
                    }
                    // A key that fails this check is logged and skipped. It never enters dict or
                    // strats, so it is left out of the new portfolio, and so is any hedge weight
                    // under that key.
                    if (!SimulationOptions.CanResumeFile<string>(v.Key, 610, 582))
                    {
                        BloombergRateEntry.ႨႥ<object, string, zalneBex.Logger>(PortfolioRecord.GetLogger('t', 47), PortfolioWorkspaceControl.LookupStringB('\u0019', 3, 864652961), v.Key, 15, 84);
                        continue;
                    }
                    // The copy path is strategyFolder combined with a name that ProcessText
                    // derives from the key.
                    string text1 = Path.Combine(strategyFolder, PayoffChartForm.ProcessText<string>(v.Key, '\u0378', 803));
                    strats.Add(text1);
                    // The path is recorded before the copy is attempted, so a strategy whose copy
                    // throws is still listed in the new portfolio and keeps its hedge weight.
                    dict.Add(v.Key, text1);
                    try
                    {
                        ChartPartControl2.CopyFile<string, string>(v.Key, text1, true, 'Ɂ', 584);
                    }
                    catch (Exception ex)
                    {
                        FormRenameStrategy.Error<object, zalneBex.Logger, Exception>(PortfolioRecord.GetLogger('Ǖ', 398), String.Concat(new string[] {
                                    "Error exporting addons for strategy \"",
                                    v.Key,
                                    "\" with due new name \"",
                                    text1,
                                    "\".\n\n"}), ex, 206, 247);
                    }
                }
                // strats2 holds only the copy paths of suspended strategies, so the step after
                // loading can treat them apart from the active ones.
                HashSet<string> strats2 = new HashSet<string>();
                foreach (KeyValuePair<string, SuspendedStrategyData> v2 in Owner.quickAlerts.Portfolio.SuspendedStrategies)
                {
                    if (string.IsNullOrEmpty(v2.Key))
                    {
                        continue;
                    }
                    if (!SimulationOptions.CanResumeFile<string>(v2.Key, 304, 276))
                    {
                        BloombergRateEntry.ႨႥ<object, string, zalneBex.Logger>(PortfolioRecord.GetLogger('ū', 304), PortfolioWorkspaceControl.LookupString(2016742877, 5, null, 'y'), v2.Key, 520, 595);
                        continue;
                    }
                    // Suspended strategies follow the same check, path building and copy as active
                    // ones, and their paths go into strats, strats2 and dict.
                    string text1 = Path.Combine(strategyFolder, PayoffChartForm.ProcessText<string>(v2.Key, '\u008C', 215));
                    strats.Add(text1);
                    strats2.Add(text1);
                    dict.Add(v2.Key, text1);
                    try
                    {
                        ChartPartControl2.CopyFile<string, string>(v2.Key, text1, true, 'į', 294);
                    }
                    catch (Exception ex)
                    {
                        FormRenameStrategy.Error<object, zalneBex.Logger, Exception>(PortfolioRecord.GetLogger('˒', 649), String.Concat(new string[] {
                                    "Error exporting addons for strategy \"",
                                    v2.Key,
                                    "\" with due new name \"",
                                    text1,
                                    "\".\n\n"}), ex, 132, 189);
                    }
                }
                // Suspended stays true while the copies are loaded and configured. It is cleared
                // only just before SaveToFile, so the written file carries false.
                PortfolioData portfolioDataStrats = new PortfolioData();
                portfolioDataStrats.Suspended = true;
                portfolioDataStrats.AddMultipleStrategies(strats.ToList(), false);
                // Entries whose StrategyContext came back null are skipped; each loaded context is
                // passed to the helper with false.
                foreach (KeyValuePair<string, StrategyContext> v3 in portfolioDataStrats.Strategies)
                {
                    if ((v3.Value == null))
                    {
                        continue;
                    }
                    PortfolioHistoryForm.Ⴃ<StrategyContext>(v3.Value, false, 15, 109);
                }
                // Only the copies of strategies that were suspended in the source portfolio are
                // passed to this call.
                foreach (string n in strats2)
                {
                    PayoffChartControl.ShouldShutdown<string>(n, 1012, 1019);
                }
                // The portfolio file name is chosen the same way as the folder: BaseName first,
                // then BaseName formatted with 2, 3 and so on. Each name is put into another
                // format string and combined with Global.portfolioFolder until the check returns
                // false.
                string text2 = null;
                int k = 1;
                while (true)
                {
                    string name;
                    if (k > 1)
                    {
                        name = string.Format(ImportHelper.DecodeText(840861042, 5, null, typeof(ExposureChartControl.OffsetCalculator)), BaseName, k.ToString());
                    }
                    else
                    {
                        name = BaseName;
                    }
                    text2 = string.Format(PortfolioWorkspaceControl.LookupString(2016742806, 4, null, '\u000F'), name);
                    text2 = Path.Combine(Global.portfolioFolder, text2);
                    if (!SimulationOptions.CanResumeFile<string>(text2, 80, 116))
                    {
                        break;
                    }
                    k = (k + 1);
                }
                if (string.IsNullOrEmpty(text2))
                {
                    return;
                }
                // The stored portfolio name is the chosen file name without its extension.
                PortfolioSimulationWizard.SetPortfolioName<string, PortfolioData>(portfolioDataStrats, PortfolioHistoryForm.GetFileNameWithoutExtension<string>(text2, 13, 5), 832, 885);
                PortfolioPanel3.SetNotes<string, PortfolioData>(portfolioDataStrats, ctlViewHistoryMesh.GetNotes<PortfolioData>(Owner.quickAlerts.Portfolio, '\u009A', 240), '÷', '\u009D');
                portfolioDataStrats.HedgeStrategyNames.AddRange(Owner.quickAlerts.Portfolio.HedgeStrategyNames);
                // The weights are cleared before being refilled, so only rekeyed entries remain.
                portfolioDataStrats.HedgeWeights.Clear();
                // Each weight moves from its original key to that key's copy path. For example, a
                // weight of 0.5 under a copied key ends up under its copy path, while weights for
                // keys not in dict, or with an empty path, are dropped.
                foreach (KeyValuePair<string, double> kv in Owner.quickAlerts.Portfolio.HedgeWeights)
                {
                    string text1;
                    if (!dict.TryGetValue(kv.Key, out text1))
                    {
                        text1 = null;
                        continue;
                    }
                    if (string.IsNullOrEmpty(text1))
                    {
                        continue;
                    }
                    portfolioDataStrats.HedgeWeights.Add(text1, kv.Value);
                }
                // Hedge targets are applied from a value read from the source portfolio, after the
                // hedge names and weights are in place.
                GallalorImport.ApplyHedgeTargets<PortfolioData>(portfolioDataStrats, StrategyGridForm.GetPortfolioValue<PortfolioData>(Owner.quickAlerts.Portfolio, 557, 582), 925, 957);
                portfolioDataStrats.HedgeDeltaThreshold = Owner.quickAlerts.Portfolio.HedgeDeltaThreshold;
                portfolioDataStrats.HedgeEnabled = Owner.quickAlerts.Portfolio.HedgeEnabled;
                portfolioDataStrats.CashAmount = Owner.quickAlerts.Portfolio.CashAmount;
                portfolioDataStrats.GroupingPeriod = Owner.quickAlerts.Portfolio.GroupingPeriod;
                portfolioDataStrats.MarginAdjustment = Owner.quickAlerts.Portfolio.MarginAdjustment;
                portfolioDataStrats.UserDefinedRealized = Owner.quickAlerts.Portfolio.UserDefinedRealized;
                portfolioDataStrats.UseCorrelationForMontecarloResults = Owner.quickAlerts.Portfolio.UseCorrelationForMontecarloResults;
                portfolioDataStrats.CorrelationMainUnderlying = Owner.quickAlerts.Portfolio.CorrelationMainUnderlying;
                portfolioDataStrats.MontecarloAnalysisDays = Owner.quickAlerts.Portfolio.MontecarloAnalysisDays;
                portfolioDataStrats.MontecarloAnalysisStdDevs = Owner.quickAlerts.Portfolio.MontecarloAnalysisStdDevs;
                portfolioDataStrats.MontecarloAnalysisETFStdDevs = Owner.quickAlerts.Portfolio.MontecarloAnalysisETFStdDevs;
                portfolioDataStrats.UseBondsDeltaRatio = Owner.quickAlerts.Portfolio.UseBondsDeltaRatio;
                portfolioDataStrats.ValueAtRiskConfidenceLevel = Owner.quickAlerts.Portfolio.ValueAtRiskConfidenceLevel;
                portfolioDataStrats.ValueAtRiskHoldingPeriod = Owner.quickAlerts.Portfolio.ValueAtRiskHoldingPeriod;
                portfolioDataStrats.HistoryProfitLossAveragePeriods = Owner.quickAlerts.Portfolio.HistoryProfitLossAveragePeriods;
                // The view settings are cloned so the saved portfolio does not share the same
                // settings object with the open one.
                portfolioDataStrats.ChartsViewSettings = (Owner.quickAlerts.Portfolio.ChartsViewSettings.Clone() as PortfolioViewSettings);
                portfolioDataStrats.Suspended = false;
                // Saving happens only after every setting has been copied and Suspended cleared.
                portfolioDataStrats.SaveToFile(text2, true);
                // The handler is called only if one is set, and it receives the new in-memory
                // portfolio rather than the file path.
                Owner.openPortfolioHandler?.Invoke(Owner, portfolioDataStrats);
            }
        }
    }
}
