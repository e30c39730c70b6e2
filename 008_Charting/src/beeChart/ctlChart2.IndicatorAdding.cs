/*
 * Adds scripted indicators to a StockChartX chart and stores them in the indicators dictionary,
 * keyed by script ID. AddIndicator runs the script over backtest.Series and picks a panel. It then
 * creates one spline series for each output that has enough data, fills and styles it, and links
 * later outputs to the first so they form one group. MakeUniqueSeriesName checks the chart's
 * existing series names so new names never collide. FindIndicatorByGroup searches the stored
 * entries, and SetChartTemplate and CalculateIndicator are guarded wrappers around template
 * loading and recalculation.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using beeAnalyzer;
using calneVo;
using beeChart.Resources;
using zalneBex;
using beeScripts;
using brameDor;
using Charting;
using PrinoTec.EasyScript;
using STOCKCHARTXLib;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Returns without effect when the name is empty, the file is missing or the loader yields
        /// null. Otherwise it applies the template, passing useFreeze through and false as the
        /// third argument.
        /// </summary>
        public void SetChartTemplate(string fileName, bool useFreeze)
        {
            if (string.IsNullOrEmpty(fileName)) return;
            if (!File.Exists(fileName))
                return;

            ChartTemplate template = frmSelectChartGroup.LoadChartTemplate(fileName);

            if (template == null)
                return;
            ApplyChartTemplate(template, useFreeze, false);
        }

        /// <summary>
        /// Iterates a snapshot copy, so concurrent dictionary changes don't disturb the loop. The
        /// match is case-insensitive against the group name or any chart series name stored as a
        /// seriesNames value. Enumeration order of a ConcurrentDictionary is undefined, so
        /// duplicate names make the hit arbitrary.
        /// </summary>
        private TChartIndicator FindIndicatorByGroup(string name)
        {
            var list = new List<TChartIndicator>(indicators.Values.ToList());
            foreach (var item in list)
            {
                if (item == null)
                    continue;
                if (string.Compare(item.groupName, name, true) == 0)
                    return item;
                foreach (var group in item.seriesNames)
                {
                    if (string.Compare(group.Value, name, true) == 0)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Tries the base name, then a counter suffix starting at 2, always appended to the
        /// original base rather than the previous attempt. The series count is read once before the
        /// loop.
        /// </summary>
        private string MakeUniqueSeriesName(string s)
        {

            string allowed = s;
            int o = 1;
            int size = ChartExtensions.GetStockChartIndex(StockChartX1);
            while (true)
            {
                bool b = false;
                for (int i = 0; i < size; i++)
                {
                    if (!string.Equals(ExportHelpers.GetSeriesName(StockChartX1, i), allowed))
                        continue;
                    b = true;
                    break;
                }
                if (!b)
                    break;
                o++;
                allowed = s + @" [" + o.ToString();
            }
            return allowed;
        }

        public void AddIndicator(ScriptedIndicator indicator, int preferredPanel = -1, bool update = true, int previousPanelCount = -1)
        {
            bool frozen = false;
            try
            {
                if (indicator == null)
                {
                    Logger.Main.Error(TextResources.Notify_UnableToAddIndicatorFromFile, "IndicatorChartGroup");
                    return;
                }

                // The script runs once, and every series below reads from this single result
                // dictionary.
                ConcurrentDictionary<string, TaSdkField> outputs = indicator.Calculate(backtest.Series, false, true);
                if (outputs == null || outputs.Count < 1)
                {
                    Logger.Main.Error("The script didn't produce any output", "Analyzer.CalculateIndicatorsForPanes");
                    if (update)
                        ChartSettingsPanel.ResetChartSeries(StockChartX1);
                    return;
                }

                // Freezing is paired with the Freeze(false) below only when update is true. An
                // exception between them is logged by the catch, which also unfreezes the chart.
                if (update)
                    StockChartX1.Freeze(true);
                frozen = update;

                // Panel stays 0, or the loop's last result, when no valid preferred panel is given
                // and the script is an overlay.
                int panel = 0;
                if (previousPanelCount > 0)
                {
                    // The loop ends only once ReadRecordCount reaches previousPanelCount, and
                    // panel keeps the value from the final call.
                    while (StrategySettingsForm.ReadRecordCount(StockChartX1) < previousPanelCount)
                        panel = Resources.beeOptimizationDialogManager.ResolvePanelSize(StockChartX1);
                }

                // Example: with 3 records, preferredPanel 2 is used as is, while 5 or -1 falls
                // through to the overlay check.
                if (preferredPanel >= 0 && preferredPanel < StrategySettingsForm.ReadRecordCount(StockChartX1))
                {
                    panel = preferredPanel;
                }
                else if (!Resources.beeAnalyzerDialogManager.GetOverlay(indicator.script))
                {
                    panel = Resources.beeOptimizationDialogManager.ResolvePanelSize(StockChartX1);
                }

                // groupName is unique before any series is added, so it can serve as both the
                // entry's group name and the first drawn series' name.
                string groupName = MakeUniqueSeriesName(ChartSettingsPanel2.GetIndicatorTitle(indicator, true));
                TChartIndicator e = new TChartIndicator()
                {
                    script = indicator,
                    groupName = groupName,
                    panel = panel
                };

                // first becomes false only after an output is actually drawn. If the first output
                // is skipped, the next usable one leads the group.
                bool first = true;
                string symbolSeries = GetSymbol() + "";
                int count = StrategySettingsForm.ReadRecordCount(StockChartX1);
                int x = 0;
                // x advances for skipped outputs too, so each name comes from its own position in
                // Outputs.
                foreach (var output in indicator.script.Outputs)
                {
                    string key = OptimizeParameterForm.ReplaceString(SignalColorEditor.GetOutputNameOf(indicator, x++, true, false), '.', 'õ');
                    string lookupKey = OptimizeParameterForm.ReplaceString(key, '.', 'õ');

                    TaSdkField field;
                    if (!outputs.TryGetValue(lookupKey, out field))
                        field = null;
                    if (field == null)
                    {
                        TextWrapper.LogDebugFormat(Logger.Main, "{0}", lookupKey);
                        continue;
                    }
                    // An output shorter than the record count is skipped instead of being partly
                    // drawn.
                    if (field.DataLength < count)
                    {
                        OrderQuantityView.LogDebug(Logger.Main, "{0} {1} {2}", lookupKey, count, field.DataLength);
                        continue;
                    }

                    string n = key;
                    if (first)
                        n = groupName;
                    n = MakeUniqueSeriesName(n);

                    e.seriesNames.Add(key, n);
                    Resources.ctlSidebarStrategy.AddChartSeries(StockChartX1, n, SeriesType.Spline, panel);

                    // Chart records are numbered from 1 and field.Data from 0, hence i + 1 here
                    // and below. This pass dates every record from the symbol series, and the next
                    // pass overwrites the values.
                    for (int i = 0; i < count; i++)
                    {
                        double jdate = OrderSignalHandler.GetJulianDate(StockChartX1, symbolSeries, i + 1);
                        SeriesStyle.AppendChartValue(StockChartX1, n, jdate, -987654321);
                    }

                    for (int i = 0; i < count; i++)
                    {
                        double ahh = field.Data[i];
                        // Invalid numbers get the same constant the first pass wrote.
                        if (TextWrapper.IsInvalidNumber(ahh))
                            ahh = -987654321;
                        BacktestChartPanel.EditRecordValue(StockChartX1, n, i + 1, ahh);
                    }

                    ParameterInputForm.SetSeriesStyle(StockChartX1, n, Resources.frmOptimizeParameter.GetLineStyle(output));
                    StockChartX1.set_SeriesWeight(n, Resources.beeAnalyzerDialogManager.GetWidth(output));

                    StockChartX1.set_SeriesColor(n, (uint)ColorTranslator.ToOle(output.DefaultColor));
                    if (!first)
                    {
                        // Linking by groupName works because the first drawn series was given
                        // exactly that name.
                        StockChartX1.LinkSeries(groupName, n);
                    }

                    // The title shows the output key, not the possibly suffixed series name.
                    StockChartX1.SetSeriesTitle(n, key);

                    if (indicator.CustomColors.ContainsKey(lookupKey))
                    {
                        var colors = indicator.CustomColors[lookupKey];
                        if (colors != null)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                // Each record's color value is truncated to an int.
                                int cc = (int)colors.Data[i];
                                StockChartX1.SetSeriesCustomColor(n, i + 1, cc);
                            }
                        }
                    }
                    first = false;
                }

                // frozen is cleared so the catch won't unfreeze a second time.
                if (update)
                {
                    AttachChartHandlers();
                    StockChartX1.Freeze(false);
                    frozen = false;
                    StockChartX1.Update();
                }

                // Registration comes after drawing, so an exception leaves no entry. An entry with
                // the same script ID is replaced, and an indicator whose outputs were all skipped
                // is still stored.
                indicators.AddOrUpdate(e.script.ID, e, (previous, existing) =>
                {
                    return e;
                });

            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex, "Chart.AddIndicator");
                if (frozen)
                    StockChartX1.Freeze(false);
            }
        }

        /// <summary>
        /// Recalculates in place and discards the returned outputs. It does nothing for a null
        /// indicator, a null series or fewer than 3 items, and only logs exceptions.
        /// </summary>
        private void CalculateIndicator(TChartIndicator indicator)
        {
            try
            {
                if (indicator == null)
                    return;
                int count = backtest.Series != null ? SettingsPanel.GetCount(backtest.Series) : 0;
                if (count < 3)
                    return;
                indicator.script.Calculate(backtest.Series, true, true);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
    }
}
