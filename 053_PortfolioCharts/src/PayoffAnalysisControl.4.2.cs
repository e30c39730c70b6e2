/*
 * Exports the payoff simulation grid of the current portfolio. After the user confirms export
 * settings and a save location, it renders one chart image per selected measure, evaluates each
 * strategy, and records one price per underlying ticker. It then builds a parent grid record with
 * one child record per analysed strategy. All of this goes into an ExportJob, whose Run is started
 * on the thread pool, so the report is written after this method has returned. Image rendering,
 * strategy evaluation and price collection each have their own try block, so a failure in one is
 * logged and the export goes on with whatever had been gathered before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using IxroLio.Tools;
using IxroLio.UI;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Runs on the UI thread, since it shows modal dialogs and toggles controls; only job.Run
        /// is moved off it, at the very end.
        /// </summary>
        public void ExportSimulationGrid()
        {
            var job = new ExportJob();
            // Any missing input ends the export silently, before any dialog appears, so the later
            // code can use these members without checking them.
            if (settings.Portfolio == null) return;
            if (settings.Portfolio.Strategies == null)
                return;
            if (evaluatorInput == null) return;
            if (settings.ColumnsInput == null) return;
            if (settings.CalculatedPoints == null) return;
            if (analysisPoints == null) return;

            #region ExportSettings
            var title = settings.Portfolio.Name;
            // The default subtitle is the current time, formatted with a pattern fetched from
            // resources; the user may replace both title and subtitle in the dialog.
            var subTitle = DateTime.Now.ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 0, 375084182, null));
            int chartsWidth = 800;
            int chartsHeight = 600;
            // The dialog is disposed on both paths; cancelling it leaves the chart size at 800 by
            // 600 but exits anyway.
            using (var frm = new FrmExportSettings(title, subTitle))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    title = frm.Title;
                    subTitle = frm.SubTitle;
                    chartsWidth = frm.ChartsWidth;
                    chartsHeight = frm.ChartsHeight;
                }
                else
                {
                    return;
                }
            }
            // The suggested file name is built from the confirmed title and subtitle, so it
            // follows whatever the user typed.
            var expfilename = string.Format(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 4, 375084189, null), title, subTitle);
            job.ExportPath = PortfolioAnalysisControl2.ShowSaveDialog(ctlGreeksHistogram.GetString(2, 141280560, 5), Global.exportFolder, expfilename, 979, 'ϴ');
            // An empty or whitespace path means the save dialog was cancelled, so nothing has been
            // rendered or evaluated yet when this returns.
            if (string.IsNullOrWhiteSpace(job.ExportPath))
                return;
            var currencyFormat = string.Format(PortfolioChartControl2.DecodeText(2, 975719514, null), ctlCommitmentPieChart.DecodeString(1864660517, 0, null));
            #endregion

            #region PrepareStrategyData

            // Sorting ascending and taking the last element gives the latest expiry; with no
            // expiries it is the element type's default value.
            var MaxExpiryDateTime = settings.Portfolio.Expiries.OrderBy(p => p).LastOrDefault();
            job.MeasureLabels = new Dictionary<AnalysisMeasureType, string>();

            // While charts render, the panel is shown in place of the progress bar and the results
            // panel is hidden. The finally block swaps panel and progress bar back even on
            // failure, but the results panel stays hidden.
            try
            {
                panel.Visible = true;
                progressBar.Visible = false;
                settings.ResultsPanel.Visible = false;

                var imageFormat = new NPngImageFormat();
                if (measureTypes != null)
                {
                    foreach (AnalysisMeasureType measureType in measureTypes)
                    {
                        // The calculated points and both inputs are passed by ref, so any
                        // replacement made while rendering is what GridData reads further down.
                        RenderSurfacePalette(measureType, ref settings.CalculatedPoints, ref evaluatorInput, ref settings.ColumnsInput, chartsWidth, chartsHeight);

                        var imagePath = Path.Combine(ctlCashFlowByExpiryHistogram.GetString(188, 148), frmHedgeSettings.GetString(634196867, 4, 12, 4), ctlGreeksHistogram.GetString(5, 205945209, 13));
                        Directory.CreateDirectory(imagePath);
                        // A new GUID in each file name keeps the images from overwriting one
                        // another within the loop.
                        imagePath = Path.Combine(imagePath, string.Format(ctlGreeksHistogram.GetString(3, 141280559, 0), Guid.NewGuid().ToString(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 4, 375084195, null))));
                        if (File.Exists(imagePath))
                            File.Delete(imagePath);

                        settings.Chart.ImageExporter.SaveToImageFile(imagePath, imageFormat);
                        // Only images that actually reached disk are recorded, so a measure whose
                        // save failed silently has no entry in ChartImages.
                        if (File.Exists(imagePath))
                            job.MeasureLabels.Add(measureType, imagePath);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(Simulation.GetString('̚', 864), e);
            }
            finally
            {
                panel.Visible = false;
                progressBar.Visible = true;
            }

            // Holds the per-strategy evaluation results; they are later attached to the child
            // records as UnScaled.
            var StrategyOutput_calc = new Dictionary<string, StrategyEvaluatorSimpleGridExportData>();
            try
            {
                panel.Visible = true;
                progressBar.Visible = false;
                settings.ResultsPanel.Visible = false;

                foreach (var item in settings.Portfolio.Strategies)
                {
                    // Blank keys, null strategies and null evaluations are skipped. An exception
                    // from one strategy ends the whole loop, leaving only the strategies evaluated
                    // before it.
                    if (string.IsNullOrWhiteSpace(item.Key)) continue;
                    if (item.Value == null) continue;
                    var nuevo = EvaluateStrategyEvaluatorSimpleGridExportData(item.Key, item.Value);
                    if (nuevo == null) continue;
                    StrategyOutput_calc.Add(item.Key, nuevo);
                }
            }
            catch (Exception e)
            {
                Logger.Error(Simulation.GetString('\u0002', 120), e);
            }
            finally
            {
                panel.Visible = false;
                progressBar.Visible = true;
            }
            // Maps each main-underlying ticker to its profit/loss price; when several strategies
            // share a ticker, the first one met supplies the price.
            var UnderlyingPrice_calc = new Dictionary<string, double>();

            try
            {
                foreach (var item in settings.Portfolio.Strategies)
                {
                    if (item.Value == null) continue;
                    if (item.Value.UserDefinedMainUnderlying == null) continue;
                    if (UnderlyingPrice_calc.ContainsKey(item.Value.UserDefinedMainUnderlying.Ticker)) continue;
                    UnderlyingPrice_calc.Add(item.Value.UserDefinedMainUnderlying.Ticker, item.Value.UserDefinedMainUnderlying.GetProfitLossPrice());
                }
            }
            catch (Exception e)
            {
                Logger.Error(Simulation.GetString('h', 18), e);
            }

            #endregion

            #region GenerateWriteReport
            //prepare data
            job.GridData = new StrategyEvaluatorSimpleGridExportData()
            {
                CalculatedPoints = settings.CalculatedPoints,
                CalculatedColumnsInput = settings.ColumnsInput,
                CalculatedRowsInput = evaluatorInput,
                CurrencyFormat = currencyFormat,
                PreferredExpiryDateTime = MaxExpiryDateTime,
                UnderlyingRange = settings.UnderlyingRange,
                TimeRange = settings.TimeRange,
                VolatilityRange = settings.VolatilityRange,
                RiskFreeRange = settings.RiskFreeRange,
                SelectedOutputsOrdered = measureTypes,
                ChartImages = job.MeasureLabels,
                MontecarloMaxRiskChange = settings.Portfolio.MontecarloMaxRiskChange,
                MontecarloMaxProfitChange = settings.Portfolio.MontecarloMaxProfitChange,
                DisplayMontecarloChange = true,
                IsFX = settings.Portfolio.IsFXStrategy,
                Title = title,
                SubTitle = subTitle
            };

            // Exactly one distinct ticker, for example three strategies all on the same
            // underlying, labels the report with that underlying and its price. Zero tickers, or
            // two or more, label it with the portfolio name instead.
            if (UnderlyingPrice_calc.Count == 1)
            {
                var trystrategy = UnderlyingPrice_calc.FirstOrDefault();
                job.GridData.UnderlyingName = trystrategy.Key;
                job.GridData.UnderlyingCurrentPrice = trystrategy.Value;
            }
            else
            {
                job.GridData.PortfolioName = settings.Portfolio.Name;
            }

            if (analysisPoints != null)
            {
                // One child record is added per analysis entry that has points and a strategy with
                // a main underlying; every other entry is dropped without a trace.
                job.GridData.Childs = new List<StrategyEvaluatorSimpleGridExportData>();
                foreach (var item in analysisPoints)
                {
                    if (item.Value == null) continue;

                    StrategyContext tryStrategy;
                    // The strategy is looked up by the analysis key; a key with no matching
                    // strategy yields no child.
                    if (settings.Portfolio.Strategies.TryGetValue(item.Key, out tryStrategy) == false) tryStrategy = null;
                    if (tryStrategy == null) continue;
                    if (tryStrategy.UserDefinedMainUnderlying == null) continue;

                    OptionEvaluatorInput calculatedRowsInput;
                    // Per-key row inputs, column inputs and underlying ranges each fall back to
                    // the portfolio-wide value when missing or null, so every child has all three
                    // set.
                    if (inputsByKey.TryGetValue(item.Key, out calculatedRowsInput) == false) calculatedRowsInput = null;
                    if (calculatedRowsInput == null)
                        calculatedRowsInput = evaluatorInput;

                    OptionEvaluatorInput calculatedColumnsInput;
                    if (settings.ColumnsInputsByKey.TryGetValue(item.Key, out calculatedColumnsInput) == false) calculatedColumnsInput = null;
                    if (calculatedColumnsInput == null)
                        calculatedColumnsInput = settings.ColumnsInput;

                    PayoffRange UnderlyingRange;
                    if (payoffRangesByKey.TryGetValue(item.Key, out UnderlyingRange) == false) UnderlyingRange = null;
                    if (UnderlyingRange == null)
                        UnderlyingRange = settings.UnderlyingRange;

                    StrategyEvaluatorSimpleGridExportData tryUnScaled;
                    // UnScaled stays null for strategies whose evaluation was skipped or failed
                    // above.
                    if (StrategyOutput_calc.TryGetValue(item.Key, out tryUnScaled) == false) tryUnScaled = null;

                    StrategyEvaluatorSimpleGridExportData preparedData = new StrategyEvaluatorSimpleGridExportData()
                    {
                        CalculatedPoints = item.Value,
                        CalculatedColumnsInput = calculatedColumnsInput,
                        CalculatedRowsInput = calculatedRowsInput,
                        CurrencyFormat = currencyFormat,
                        PreferredExpiryDateTime = MaxExpiryDateTime,
                        UnderlyingRange = UnderlyingRange,
                        TimeRange = settings.TimeRange,
                        VolatilityRange = settings.VolatilityRange,
                        RiskFreeRange = settings.RiskFreeRange,
                        SelectedOutputsOrdered = measureTypes,
                        MontecarloMaxRiskChange = tryStrategy.MontecarloMaxRiskChange,
                        MontecarloMaxProfitChange = tryStrategy.MontecarloMaxProfitChange,
                        DisplayMontecarloChange = true,
                        IsFX = tryStrategy.IsFXStrategy,
                        UnderlyingName = ((Security)tryStrategy.UserDefinedMainUnderlying).Name,
                        UnderlyingCurrentPrice = ((Security)tryStrategy.UserDefinedMainUnderlying).GetProfitLossPrice(),
                        UnScaled = tryUnScaled
                    };
                    job.GridData.Childs.Add(preparedData);
                }
            }

            // Fire and forget: the task is not awaited, so an exception thrown by job.Run is not
            // seen by this method.
            Task.Run(new Action(job.Run));
            #endregion
        }
    }
}
