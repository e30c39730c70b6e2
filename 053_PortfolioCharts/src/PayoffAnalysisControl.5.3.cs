/*
 * Builds a payoff export from the current chart host state and hands it to a background task.
 * After null guards and a settings dialog, it renders each selected output to a temporary PNG in
 * the export folder. It then builds unscaled grid data for each strategy and records a neutral
 * profit/loss price for each distinct underlying. These parts go into one parent
 * StrategyEvaluatorSimpleGridExportData, with a child for each results entry whose strategy has a
 * main underlying. Any per-strategy input or range that has no cached entry falls back to the
 * shared control on chartHost.
 */
using galdaLio;
using IxroLio.Tools;
using IxroLio.UI;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        public void BuildExport()
        {
            // Any missing piece of state ends the method silently, before the dialog opens, so
            // nothing is rendered or exported.
            if (chartHost.evaluator == null)
                return;

            if (chartHost.evaluator.Strategies == null)
                return;

            if (optionInput == null)
                return;

            if (chartHost.inputControl == null)
                return;

            if (analysisPoints == null)
                return;

            if (chartHost.resultsControl == null)
                return;

            var title = chartHost.evaluator.Name;
            var subtitle = "screenshot";
            var chartsWidth = 800;
            var chartsHeight = 600;

            // Cancelling the dialog aborts the whole export. On OK, the title, subtitle and chart
            // size entered by the user replace the defaults, and the dialog is disposed when the
            // using block ends.
            using (var temp = new FrmExportSettings(title, subtitle))
            {
                if (temp.ShowDialog() == DialogResult.OK)
                {
                    title = temp.Title;
                    subtitle = temp.SubTitle;
                    chartsWidth = temp.ChartsWidth;
                    chartsHeight = temp.ChartsHeight;
                }
                else
                {
                    return;
                }
            }
            // The folder and name are joined by plain concatenation, not Path.Combine, so a title
            // "Book" gives "Book_screenshot.png" appended directly to Global.exportFolder.
            var fname = (title + "_" + subtitle + ".png");                                
            fname = Global.exportFolder + fname;
            if (String.IsNullOrEmpty(fname))
                return;

            //order by prefferred expiry
            var prefferedExpiryDateTime = chartHost.evaluator.Expiries.OrderBy(item => item).LastOrDefault();

            //do chart images
            var ss = new Dictionary<AnalysisMeasureType, string>();

            // The chart panel is shown while rendering and hidden again in finally, even if a
            // render or save throws. The progress bar comes back but the run button stays hidden.
            try
            {
                chartPanel.Visible = true;
                chartHost.progressBar.Visible = false;
                chartHost.runButton.Visible = false;
                var format = new NPngImageFormat();

                if (chartHost.selectedOutputs != null)
                {
                    foreach (var analysisType in chartHost.selectedOutputs)
                    {
                        // Outputs are rendered one after another into the same
                        // chartHost.chartControl, so each save must follow its own render within
                        // the same iteration, or the images would be mixed up.
                        this.RenderSurface(analysisType, ref analysisPoints, ref optionInput, ref chartHost.inputControl, chartsWidth, chartsHeight);
                        var folderName = Global.exportFolder;
                        Directory.CreateDirectory(folderName);
                        // A GUID name keeps each temporary image unique, so images from earlier
                        // outputs or exports are not overwritten.
                        var imageName = Path.Combine(folderName, "Temp" + Guid.NewGuid() + ".png");

                        if (File.Exists(imageName))
                            File.Delete(imageName);

                        chartHost.chartControl.ImageExporter.SaveToImageFile(imageName, format);

                        // Only images that really exist after saving are recorded, keyed by output
                        // type. A repeated output type would make Add throw, and the catch would
                        // end the loop keeping the images saved so far.
                        if (File.Exists(imageName))
                        {
                            ss.Add(analysisType, imageName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors only go to debug output, and the export goes on with whatever images were
                // collected.
                Debug.WriteLine(ex.Message);
            }
            finally
            {
                chartPanel.Visible = false;
                chartHost.progressBar.Visible = true;
            }

            //add unscaled to export
            var ss2 = new Dictionary<String, StrategyEvaluatorSimpleGridExportData>();

            try
            {
                chartPanel.Visible = true;
                chartHost.progressBar.Visible = false;
                chartHost.runButton.Visible = false;

                // Keys come from the Strategies dictionary, so Add cannot collide here. Entries
                // with an empty key, a null context or no grid data are left out of the unscaled
                // set.
                foreach (var analysisGridData in chartHost.evaluator.Strategies)
                {
                    if (!String.IsNullOrEmpty(analysisGridData.Key))
                    {
                        if (analysisGridData.Value != null)
                        {
                            var grid = BuildGridExportData(analysisGridData.Key, analysisGridData.Value);

                            if (grid != null)
                            {
                                ss2.Add(analysisGridData.Key, grid);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            finally
            {
                chartPanel.Visible = false;
                chartHost.progressBar.Visible = true;
            }


            //send underlying prices
            var dx = new Dictionary<String, double>();

            try
            {
                // Only the first strategy seen for each underlying name supplies its price. A main
                // underlying that is not a Security throws on the cast, and the catch stops
                // collecting prices at that point.
                foreach (var strategyContext in chartHost.evaluator.Strategies)
                {
                    if (strategyContext.Value == null)
                        continue;

                    if (strategyContext.Value.UserDefinedMainUnderlying == null)
                        continue;

                    var underlying = (Security)strategyContext.Value.UserDefinedMainUnderlying;

                    if (dx.ContainsKey(underlying.Name))
                        continue;

                    dx.Add(underlying.Name, underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.NEUTRAL));
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }

            var eData = new StrategyEvaluatorSimpleGridExportData()
            {
                CalculatedPoints = analysisPoints,
                CalculatedColumnsInput = chartHost.inputControl,
                CalculatedRowsInput = optionInput,
                CurrencyFormat = currencyFormat as string,
                PreferredExpiryDateTime = prefferedExpiryDateTime,
                UnderlyingRange = chartHost.spotRangeControl,
                TimeRange = chartHost.priceRangeControl,
                VolatilityRange = currentPayoff,
                RiskFreeRange = chartHost.volatilityRangeControl,
                SelectedOutputsOrdered = chartHost.selectedOutputs,
                ChartImages = ss,
                MontecarloMaxRiskChange = chartHost.evaluator.MontecarloMaxRiskChange,
                MontecarloMaxProfitChange = chartHost.evaluator.MontecarloMaxProfitChange,
                DisplayMontecarloChange = true,
                IsFX = chartHost.evaluator.IsFXStrategy,
                Title = title,
                SubTitle = subtitle                
                
            };

            //only one strategy for this data, send the underlying name and price
            if (dx.Count == 1)
            {
                // Two strategies on the same underlying collapse to one entry here, so the export
                // shows that underlying's name and price. With two or more different underlyings,
                // or none, only the portfolio name is set.
                var dXKVP = dx.FirstOrDefault();

                eData.UnderlyingName = dXKVP.Key;
                eData.UnderlyingCurrentPrice = dXKVP.Value;
            }
            else
            {
                eData.PortfolioName = chartHost.evaluator.Name;
            }

            if (chartHost.resultsControl != null)
            {
                eData.Childs = new List<StrategyEvaluatorSimpleGridExportData>();

                // A child is built only for results entries with non-null points whose key matches
                // a strategy that has a main underlying. Other entries are dropped without notice.
                foreach (var strategyExposition in chartHost.resultsControl)
                {
                    if (strategyExposition.Value == null)
                        continue;

                    StrategyContext strategy;

                    // On a miss TryGetValue already leaves the out value null, so the explicit
                    // null in the else branch changes nothing.
                    if (chartHost.evaluator.Strategies.TryGetValue(strategyExposition.Key, out strategy))
                    {

                    }
                    else
                    {
                        strategy = null;
                    }

                    if (strategy != null && strategy.UserDefinedMainUnderlying != null)
                    {
                        OptionEvaluatorInput cC;

                        // The column input for each strategy comes from optionInputCache when
                        // present, otherwise from the shared chartHost.inputControl. Row inputs
                        // and the underlying range below follow the same pattern with their own
                        // caches.
                        if (optionInputCache.TryGetValue(strategyExposition.Key, out cC))
                        {

                        }
                        else
                        {
                            cC = null;
                        }

                        if (cC == null)
                            cC = chartHost.inputControl;

                        OptionEvaluatorInput cR;

                        if (optionInputsByName.TryGetValue(strategyExposition.Key, out cR))
                        {

                        }
                        else
                        {
                            cR = null;
                        }

                        if (cR == null)
                            cR = optionInput;

                        PayoffRange rFR;

                        if (payoffRanges.TryGetValue(strategyExposition.Key, out rFR))
                        {

                        }
                        else
                        {
                            rFR = null;
                        }

                        if (rFR == null)
                            rFR = chartHost.spotRangeControl;

                        StrategyEvaluatorSimpleGridExportData uns = null;

                        // uns stays null when the strategy produced no grid data, so the child's
                        // UnScaled may be null.
                        ss2.TryGetValue(strategyExposition.Key, out uns);

                        // Monte Carlo changes, the FX flag and the underlying name and price come
                        // from the strategy itself, while the time, volatility and risk-free
                        // ranges are shared with the parent payload.
                        var s2 = new StrategyEvaluatorSimpleGridExportData()
                        {
                            CalculatedPoints = strategyExposition.Value,
                            CalculatedColumnsInput = cC,
                            CalculatedRowsInput = cR,
                            CurrencyFormat = currencyFormat as string,
                            PreferredExpiryDateTime = prefferedExpiryDateTime,
                            UnderlyingRange = rFR,
                            TimeRange = chartHost.priceRangeControl,
                            VolatilityRange = currentPayoff,
                            RiskFreeRange = chartHost.volatilityRangeControl,
                            SelectedOutputsOrdered = chartHost.selectedOutputs,
                            MontecarloMaxRiskChange = strategy.MontecarloMaxRiskChange,
                            MontecarloMaxProfitChange = strategy.MontecarloMaxProfitChange,
                            DisplayMontecarloChange = true,
                            IsFX = strategy.IsFXStrategy,
                            UnderlyingName = (strategy.UserDefinedMainUnderlying as Security).Name,
                            UnderlyingCurrentPrice = (strategy.UserDefinedMainUnderlying as Security).GetProfitLossPrice(DataFeed.ProfitLossPrice.NEUTRAL),
                            UnScaled = uns
                        };

                        eData.Childs.Add(s2 as StrategyEvaluatorSimpleGridExportData);
                    }
                }
            }

            // The task is neither awaited nor stored, so BuildExport returns before the export
            // finishes, and an exception thrown by ExportData does not reach this caller.
            Task.Factory.StartNew(eData.ExportData);
        }
    }
}
