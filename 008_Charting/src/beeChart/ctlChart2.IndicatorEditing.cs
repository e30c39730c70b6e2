/*
 * Keeps scripted indicators on the StockChartX control in step with their script outputs, and
 * handles removing, adding and editing them. UpdateIndicatorSeries runs an indicator's script over
 * the backtest series. It writes each output over all records when a full redraw is flagged and
 * only into the last two records otherwise, then applies per-point colors. RemoveIndicatorSeries
 * and RemoveAllIndicators drop indicators from the shared indicators dictionary and their series
 * from the chart, with Freeze calls around the changes. EditIndicator shows the parameter dialog
 * and rebuilds the indicator by removing and re-adding it inside one frozen section, while
 * BtnIndicator_Click routes a menu click to the active chart's AddIndicator.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Charting;
using DataFeed;
using DevComponents.DotNetBar;
using PrinoTec.EasyScript;
using STOCKCHARTXLib;
using zalneBex;
using brameDor;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {

        /// <summary>
        /// Writes the script outputs of c into the chart series. applyColors only matters on the
        /// incremental path, where it also recolors the second-to-last point, and isRefresh forces
        /// a chart Update after each written output.
        /// </summary>
        private void UpdateIndicatorSeries(TChartIndicator c, bool applyColors, double yAxisVal,
      bool isRefresh)
        {
            try
            {
                if (c == null)
                {
                    return;
                }

                int barCount = backtest.Series != null
                    ? SettingsPanel.GetCount<BarSerieInterface>(backtest.Series, 753, 643)
                    : 0;
                // With fewer than three bars nothing is updated; a null backtest series counts as
                // zero bars.
                if (barCount < 3)
                {
                    return;
                }

                // lastIndex is the record count read from the chart. It is both the number of
                // points written on a full redraw and the length every output must have.
                int lastIndex = StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 980, 'ϊ');
                var v = c.script.Calculate(backtest.Series, true, true);
                if (!(v is ConcurrentDictionary<string, TaSdkField>))
                {
                    return;
                }

                ConcurrentDictionary<string, TaSdkField> outputs = v;
                // An empty result leaves the chart untouched and the redraw flag still set.
                if (outputs.Count < 1) return;

                bool isFirstOutput = true;

                string nameToCompare = c.groupName;

                int seriesCounter = 0;
                // seriesCounter advances for every declared output, even skipped ones, so each
                // output name is looked up by its position in Outputs.
                foreach (var x in c.script.script.Outputs)
                {
                    #region RESOLVE VARIABLE NAMES

                    string seriesID = OptimizeParameterForm.ReplaceString<string>(
                        SignalColorEditor.GetOutputNameOf<ScriptedIndicator>(c.script, seriesCounter++, true, false, 'â', '\u008F'),
                        '.', '\uFFFD', '\u0010', 107);

                    string seriesID1 = OptimizeParameterForm.ReplaceString<string>(seriesID, '.', '\uFFFD', 'ʞ', 741);

                    // seriesID1 is the key into the calculated outputs and CustomColors, while
                    // seriesID stays the key into c.seriesNames; outputs missing from the result
                    // are skipped.
                    if (!outputs.ContainsKey(seriesID1))
                        continue;

                    TaSdkField output_source = outputs[seriesID1];
                    if (output_source == null)
                        continue;

                    // Outputs whose length differs from the chart's record count are skipped, so
                    // their values never shift against the bars.
                    if (beeChart.Resources.frmObjectProperties.GetDataLength<TaSdkField>(output_source, 237, 192) != lastIndex)
                    {
                        continue;
                    }

                    // The first output actually written is named after the indicator group, later
                    // ones keep their own ID, and an entry in c.seriesNames overrides both. With
                    // group "RSI1" and outputs A and B, where B is mapped to "Sig", A goes to
                    // "RSI1" and B to "Sig". Because isFirstOutput is cleared only after a write,
                    // a skipped first output passes the group name on to the next one.
                    string seriesName = seriesID;
                    if (isFirstOutput)
                    {
                        seriesName = nameToCompare;
                    }

                    if (c.seriesNames.ContainsKey(seriesID))
                    {
                        seriesName = c.seriesNames[seriesID];
                    }

                    #endregion

                    // A requested full redraw holds for every output; the flag is reset after the
                    // loop once an output was written, so it happens only once.
                    bool fullRedraw = frmSelectChartGroup.GetScriptedRedrawFlag<ScriptedIndicator>(c.script, 'a', 76)
                        || frmSelectChartGroup.GetScriptedRedrawFlag<ScriptedIndicator>(c.script, 'Ϡ', 974);

                    if (fullRedraw)
                    {
                        #region UPDATE INDICATOR DATA IN THE CHART

                        // Rewrites every record from 0 to lastIndex-1. Values that IsInvalidNumber
                        // rejects are stored as the fixed constant below instead.
                        for (int i = 0; i < lastIndex; i++)
                        {
                            double value = output_source.Data[i];
                            if (TextWrapper.IsInvalidNumber(value, 'ʋ', 'ˤ'))
                            {
                                value = -9.87654321E+08;
                            }
                            BacktestChartPanel.EditRecordValue<string, AxStockChartX>(StockChartX1, seriesName, i, value, 760, 758);
                        }

                        #endregion

                        #region COLOR THE VALUES

                        if (c.script.CustomColors.ContainsKey(seriesID1))
                        {
                            object aa = c.script.CustomColors[seriesID1];
                            if (aa is TaSdkField)
                            {
                                // Colors are applied point by point over the color field's own
                                // length; entries equal to 8289918 leave that point's color
                                // unchanged.
                                for (int j = 0; j < (aa as TaSdkField).DataLength; j++)
                                {
                                    int color = (int)((TaSdkField)aa).Data[j];
                                    if (color != 8289918)
                                    {
                                        StockChartX1.SetSeriesCustomColor(seriesName, j, color);
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region UPDATE INDICATOR DATA IN THE CHART

                        // Incremental path: only the records at lastIndex-2 and lastIndex-1 are
                        // rewritten, so with 100 records these are indexes 98 and 99.
                        double doubleValue = output_source.Data[lastIndex - 2];
                        if (TextWrapper.IsInvalidNumber(doubleValue, '\u0089', 'æ'))
                        {
                            doubleValue = -9.87654321E+08;
                        }
                        BacktestChartPanel.EditRecordValue<string, AxStockChartX>(StockChartX1, seriesName, lastIndex - 2,
                                doubleValue, 298, 292);

                        doubleValue = output_source.Data[lastIndex - 1];
                        if (TextWrapper.IsInvalidNumber(doubleValue, '˨', 'ʇ'))
                        {
                            doubleValue = -9.87654321E+08;
                        }
                        BacktestChartPanel.EditRecordValue<string, AxStockChartX>(StockChartX1, seriesName, lastIndex - 1,
                               doubleValue, 205, 195);

                        #endregion

                        #region COLOR THE VALUES

                        // The last color entry goes to the last bar, counted from the backtest
                        // series; 8289918 means no color is set.
                        int customColor = 8289918;
                        if (c.script.CustomColors.ContainsKey(seriesID1))
                        {
                            object aa = c.script.CustomColors[seriesID1];
                            if (aa is TaSdkField)
                            {
                                customColor = (int)(aa as TaSdkField).Data[
                                    beeChart.Resources.frmObjectProperties.GetDataLength<TaSdkField>(aa as TaSdkField, 748, 705) - 1];
                            }

                            if (customColor != 8289918)
                            {
                                ChartSettingsPanel.SetSeriesColor<string, AxStockChartX>(StockChartX1, seriesName,
                                    SettingsPanel.GetCount<BarSerieInterface>(backtest.Series, 273, 355) - 1, customColor, 'ƚ', 459);
                            }

                            // With applyColors, the second-to-last color entry is also applied to
                            // the bar before the last one.
                            if (applyColors)
                            {
                                customColor = 8289918;
                                if (aa is TaSdkField)
                                {
                                    customColor = (int)((TaSdkField)aa).Data[
                                        beeChart.Resources.frmObjectProperties.GetDataLength<TaSdkField>(aa as TaSdkField, 999, 970) - 2];

                                    if (customColor != 8289918)
                                    {
                                        ChartSettingsPanel.SetSeriesColor<string, AxStockChartX>(StockChartX1, seriesName,
                                            SettingsPanel.GetCount<BarSerieInterface>(backtest.Series, 841, 827) - 2, customColor, 'Ī', 379);
                                    }
                                }
                            }
                        }

                        #endregion
                    }

                    isFirstOutput = false;
                    // Updating inside the loop redraws once per written output, not once per call.
                    if (isRefresh)
                    {
                        StockChartX1.Update();
                    }
                }

                // The redraw flag is cleared only when at least one output was written, so a pass
                // that skipped every output still draws fully next time.
                if (!isFirstOutput)
                    OrderSignalHandler.SetFullRedrawOnce<ScriptedIndicator>(c.script, false, 'Ź', 'ś');
            }
            catch (Exception ex)
            {
                // Any failure is logged and not rethrown to the caller.
                Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Removes the indicator from the indicators dictionary by script ID, deletes every chart
        /// series listed in c.seriesNames, then calls RemoveIndicatorFromCharts.
        /// removeChildrenFromChart only decides whether this call freezes the chart itself; callers
        /// that already hold a freeze pass false.
        /// </summary>
        private void RemoveIndicatorSeries(TChartIndicator c, bool removeChildrenFromChart = true)
        {
            try
            {
                if (removeChildrenFromChart)
                {
                    StockChartX1.Freeze(true);
                }

                TChartIndicator cnn;
                // TryRemove does nothing when the ID is already absent, so a repeated removal does
                // not throw at this step.
                indicators.TryRemove(c.script.ID, out cnn);
                foreach (KeyValuePair<string, string> seriesName in c.seriesNames)
                {
                    StockChartX1.RemoveSeries(seriesName.Value);
                }
                if (removeChildrenFromChart)
                {
                    StockChartX1.Freeze(false);
                }

                RemoveIndicatorFromCharts(c);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }

        public void RemoveAllIndicators(bool useFreeze = true)
        {
            // A snapshot of the values is taken because each RemoveIndicatorSeries call removes
            // its entry from indicators during the loop.
            var ips = new List<TChartIndicator>(indicators.Values.ToList());

            if (useFreeze)
            {
                StockChartX1.Freeze(true);
            }
            
            foreach (var ip in ips)
            {
                // Passing false keeps the inner calls from toggling the freeze, so the whole batch
                // is redrawn once at the end.
                RemoveIndicatorSeries(ip, false);
            }

            if (useFreeze)
            {
                StockChartX1.Freeze(false);
            }
        }

        /// <summary>
        /// Static click handler for indicator buttons. The button text is the indicator name handed
        /// to AddIndicator on the chart returned by activeChartGetter; a sender that is not a
        /// ButtonItem, or a missing chart, is logged and ignored.
        /// </summary>
        public static void BtnIndicator_Click(object sender, EventArgs e)
        {
            if (!(sender is ButtonItem))
            {
                Logger.Main.Fatal("System error. " +
                    "BtnIndicator_Click was not called from an instance of ButtonItem.");
                return;
            }

            ButtonItem t = (ButtonItem)sender;

            ctlChart2 activeChart = activeChartGetter?.Invoke();
            if (activeChart == null)
            {
                Logger.Main.Debug("The request form is not a ctlChart2 as expected.");
                return;
            }

            activeChart.AddIndicator(t.Text);
        }

        /// <summary>
        /// Call the edit form for a given indicator
        /// </summary>
        /// <param name="indicatorKey"></param>
        public void EditIndicator(string indicatorKey)
        {
            TChartIndicator c = FindIndicatorByGroup(indicatorKey);
            if (c == null)
            {
                return; 
            }

            #region LAUNCH THE EDIT FORM

            using (FrmIndicatorParameters2 pd = new FrmIndicatorParameters2(c.script, indicatorKey))
            {
                if (pd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // panelIndex and recordCount are read before the old series are removed, while the
                // indicator's series still exist on the chart.
                int panelIndex = ChartPropertyApplier.ResolveSeriesPanel<AxStockChartX, string>(StockChartX1, indicatorKey, 475, 'Ƿ');
                int recordCount = StrategySettingsForm.ReadRecordCount<AxStockChartX>(StockChartX1, 811, '\u0336');

                StockChartX1.Freeze(true);

                bool checkApplyToCharts = pd.chkOverlap.Checked;

                // Overlap puts the indicator on panel 0; otherwise an indicator that is currently
                // on panel 0 is moved to the panel from ResolvePanelSize.
                if (checkApplyToCharts)
                {
                    panelIndex = 0;
                }
                else if (panelIndex == 0)
                {
                    panelIndex = beeChart.Resources.beeOptimizationDialogManager.ResolvePanelSize<AxStockChartX>(StockChartX1, 501, 401);
                }

                // a temporary series keeps the target panel alive while the old series are removed
                string placeholderName = string.Empty;
                if (panelIndex != 0)
                {
                    // The placeholder name joins a prefix with the current tick count, so each
                    // edit gets a fresh name.
                    string prefix = SignalColorEditor.DecodeString(4, 1637666384, 31, 4L);
                    DateTime now = ChartSettingsPanel2.CurrentTimestamp('\u031C', '\u0369');
                    long ticks = beeChart.Resources.DataManager.GetTicks(ref now, 514, 524);
                    placeholderName = beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(prefix, ticks.ToString(), 89, 125);

                    beeChart.Resources.ctlSidebarStrategy.AddChartSeries<AxStockChartX, string>(StockChartX1, placeholderName,
                        (SeriesType)502, panelIndex, 991, 'Έ');
                }

                // Order matters: the old series go only after the placeholder exists, and the new
                // indicator is added before the placeholder is removed. Passing false keeps the
                // freeze taken above in place.
                RemoveIndicatorSeries(c, false);
                AddIndicator(beeChart.Resources.chartStrategy.GetScriptedIndicator<FrmIndicatorParameters2>(pd, 'Ĥ', 292),
                    panelIndex, false, recordCount);

                if (panelIndex != 0)
                {
                    StockChartX1.RemoveSeries(placeholderName);
                }

                AttachChartHandlers();

                StockChartX1.Freeze(false);
                StockChartX1.Update();

                // Passes the edited indicator on to the other charts, the counterpart of the
                // RemoveIndicatorFromCharts call made inside RemoveIndicatorSeries.
                AddIndicatorToCharts(pd.IndicatorItem, -1, true, -1);
            }

            #endregion
        }
    }
}
