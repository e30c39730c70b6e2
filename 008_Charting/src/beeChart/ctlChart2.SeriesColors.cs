/*
 * Copies each output series of a scripted indicator into the StockChartX1 chart control, along
 * with any per-sample colours the script supplies. The method returns early when the indicator is
 * null, e is below 1, the chart count x is under 3, or the script has no results. A redraw flag
 * read from the script decides between two paths: rewriting all x records, or only the last e+1. A
 * call that passes false to SetFullRedrawOnce follows, before any output is drawn. Any exception
 * is logged rather than thrown to the caller.
 */
using beeAnalyzer;
using fenviLin;
using calneVo;
using beeBook;
using beeChart.Resources;
using lorreRia;
using renlaVel;
using zalneBex;
using beeOptimizer;
using beeScripts;
using beeSettings;
using brameDor;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Charts.Style;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Charting;

namespace beeChart
{
    /// <summary>
    /// Provides functionality for drawing charts
    /// </summary>
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Adds user-defined curves in the chart, that is Series not
        /// defined by the Application, but by scripted indicators.
        /// </summary>
        /// <param name="c">The indicator to draw</param>
        /// <param name="e">The index of the last bar drawn in the chart</param>
        /// <param name="p">Refresh the chart after each output?</param>
        private void ApplySeriesColors(TChartIndicator c, int e, bool p)
        {
            // x is read from the chart control and sets how many trailing samples of each series
            // are plotted, numbered as records 1..x.
            int x;
            ConcurrentDictionary<string, TaSdkField> Results;
            string outputName;
            string resultName;
            TaSdkField FoundSerie;
            TaSdkField SerieColors;
            // offset aligns the end of a series with the end of the chart, so the last x samples
            // are used.
            int offset;
            string isn;
            string mappedName;
            // firstPass stays true until an output is actually drawn, so outputs skipped by the
            // checks below do not use it up.
            bool firstPass;
            int outputIndex;
            bool fullRedraw;
            int i;
            double newValue;
            int SerieColor;
            try
            {
                if (c == null)
                {
                    return;
                }
                // With e at 0 or below there is nothing to draw on the partial path, so the method
                // exits before touching the chart.
                if (e < 1)
                {
                    return;
                }
                x = StrategySettingsForm.ReadRecordCount<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 304, 'Į');
                if (x < 3)
                {
                    return;
                }
                Results = c.script.Results;
                if (Results == null)
                {
                    return;
                }
                if (Results.Count == 0)
                {
                    return;
                }

                // Either of the two flags read here forces the full path for every output in this
                // call.
                fullRedraw = frmSelectChartGroup.GetScriptedRedrawFlag<brameDor.ScriptedIndicator>(c.script, 'ʭ', 640)
                    || frmSelectChartGroup.GetScriptedRedrawFlag<brameDor.ScriptedIndicator>(c.script, '`', 78);
                OrderSignalHandler.SetFullRedrawOnce<brameDor.ScriptedIndicator>(c.script, false, 'ɺ', 'ɘ');

                // do outputs
                firstPass = true;
                // outputIndex is incremented inside the name lookup before any continue, so it
                // always matches the output's position in Outputs.
                outputIndex = 0;
                foreach (beeScripts.TIndicatorOutput output in c.script.script.Outputs)
                {
                    // get Custom Indicator name
                    outputName = OptimizeParameterForm.ReplaceString<string>(SignalColorEditor.GetOutputNameOf<brameDor.ScriptedIndicator>(c.script, outputIndex++, true, false, 'ß', '²'), '.', '�', 'Ÿ', 259);

                    // try to get series
                    resultName = OptimizeParameterForm.ReplaceString<string>(outputName, '.', '�', 'Ħ', 349);
                    // An output with no entry in Results under the transformed name is skipped
                    // rather than drawn empty.
                    if (!Results.TryGetValue(resultName, out FoundSerie))
                    {
                        FoundSerie = null;
                    }
                    if (FoundSerie == null)
                    {
                        continue;
                    }
                    // A series shorter than x is skipped, because indexing i + offset would
                    // otherwise run outside its data.
                    if (frmObjectProperties.GetDataLength<TaSdkField>(FoundSerie, 476, 497) < x)
                    {
                        continue;
                    }
                    // For example, a data length of 120 with x = 100 gives offset 20, so the full
                    // path reads Data[20..119] into records 1..100.
                    offset = frmObjectProperties.GetDataLength<TaSdkField>(FoundSerie, 650, 679) - x;

                    // chart serie name
                    isn = outputName;
                    // The first output drawn is named after the indicator's group. A mapping in
                    // seriesNames still takes precedence for it and for later outputs.
                    if (firstPass)
                    {
                        isn = c.groupName;
                    }
                    if (c.seriesNames.TryGetValue(outputName, out mappedName))
                    {
                        isn = mappedName;
                    }

                    // The full path rewrites every record, while the partial path leaves earlier
                    // records as they were last written.
                    if (fullRedraw)
                    {
                        // plot all samples
                        for (i = 0; i < x; i++)
                        {
                            newValue = FoundSerie.Data[i + offset];
                            // Values that IsInvalidNumber rejects are written as -987654321.0
                            // instead of the raw value.
                            if (TextWrapper.IsInvalidNumber(newValue, 'ǿ', 'Ɛ'))
                            {
                                newValue = -987654321.0;
                            }
                            BacktestChartPanel.EditRecordValue<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, isn, i + 1, newValue, 684, 674);
                        }

                        // set graph colors
                        if (!c.script.CustomColors.TryGetValue(resultName, out SerieColors))
                        {
                            SerieColors = null;
                        }
                        // Colours are applied only when the colour array length equals x exactly.
                        // Otherwise the series keeps whatever colours it already had.
                        if (SerieColors != null && SerieColors.Data != null
                            && frmObjectProperties.GetDataLength<TaSdkField>(SerieColors, 329, 356) == x)
                        {
                            for (i = 0; i < x; i++)
                            {
                                SerieColor = (int)SerieColors.Data[i];
                                // Entries equal to 8289918 are skipped, leaving that record's
                                // existing colour unchanged.
                                if (SerieColor == 8289918)
                                {
                                    continue;
                                }
                                // Custom colours use 1-based record numbers here, like the values
                                // above.
                                StockChartX1.SetSeriesCustomColor(isn, i + 1, SerieColor);
                            }
                        }
                    }
                    else
                    {
                        // plot latest samples
                        for (i = e; i >= 0; i--)
                        {
                            // With i counting down from e to 0, records are written oldest to
                            // newest, ending at record x.
                            newValue = FoundSerie.Data[x - i - 1 + offset];
                            if (TextWrapper.IsInvalidNumber(newValue, 'Ǆ', 'ƫ'))
                            {
                                newValue = -987654321.0;
                            }
                            // The partial path writes e+1 bars, reading data index x - i - 1 +
                            // offset into record x - i. For example, with x = 100, offset 0 and
                            // e = 2, data 97, 98 and 99 go to records 98, 99 and 100.
                            BacktestChartPanel.EditRecordValue<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, isn, x - i, newValue, 293, 299);
                        }

                        // set graph colors
                        if (!c.script.CustomColors.TryGetValue(resultName, out SerieColors))
                        {
                            SerieColors = null;
                        }
                        // The same exact-length rule as on the full path decides whether colours
                        // are applied here.
                        if (SerieColors != null && SerieColors.Data != null
                            && frmObjectProperties.GetDataLength<TaSdkField>(SerieColors, 658, 703) == x)
                        {
                            for (i = e; i >= 0; i--)
                            {
                                // Colour indices are shifted by offset, like the values above.
                                // For example, x = 100, offset 0 and e = 2 read colours 97, 98 and
                                // 99 into records 97, 98 and 99.
                                SerieColor = (int)SerieColors.Data[x - i - 1 + offset];
                                // As on the full path, 8289918 entries leave the record's colour
                                // untouched.
                                if (SerieColor == 8289918)
                                {
                                    continue;
                                }
                                ChartSettingsPanel.SetSeriesColor<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, isn, x - i - 1, SerieColor, 'ș', 584);
                            }
                        }
                    }

                    // Only reached after an output has been drawn, so later outputs use their own
                    // or mapped names instead of the group name.
                    firstPass = false;
                    if (p)
                    {
                        // When p is true, the control repaints after each output rather than
                        // leaving the repaint to the caller.
                        StockChartX1.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown while handling one output also ends the loop, so the
                // remaining outputs are not drawn in this call.
                zalneBex.Logger.Main.Error(ex);
            }
        }
    }
}
