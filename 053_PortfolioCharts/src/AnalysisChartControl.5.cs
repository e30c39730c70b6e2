/*
 * Collects everything a portfolio analysis export needs and hands it to a background run. After
 * guard checks, a settings dialog supplies the title, subtitle and image size, and a save dialog
 * supplies the target path. One chart image is then rendered per selected measure, grid data is
 * built per strategy, and the current close price is read once per distinct underlying. These feed
 * one parent export record with a child record per analysed strategy. The chart panel is swapped
 * in for the grid content while rendering and swapped back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using DataFeed;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;
using FrmExportSettings = IxroLio.Tools.FrmExportSettings;

namespace PortfolioCharts
{
    internal sealed partial class AnalysisChartControl : UserControl
    {
        public void BuildExport()
        {
            // Created before the guards, so an early return simply drops it.
            var export = new ExportContext();

            // The null-conditional also covers a null Portfolio, so no portfolio or no strategy
            // map means nothing is exported.
            if (gridContext.Portfolio?.Strategies == null) return;

            // All four are read later as the parent record's points and inputs, so the export
            // needs every one of them.
            if (evaluatorInput == null || gridContext.ColumnsInput == null || analysisPoints == null ||
                gridContext.AnalysisPointsByStrategy == null)
                return;

            #region export settings

            string title = gridContext.Portfolio.Name;
            DateTime now = DateTime.Now;
            // The subtitle defaults to the current local time, formatted with a decoded pattern,
            // and the user can edit it in the dialog.
            string subTitle = now.ToString(BloombergRateRow.DecodeString(1526011342, null, 6, typeof(GallalorImport.GallalorImportMarker)));
            int width = 800;
            int height = 600;

            using (var settingsForm = new FrmExportSettings(title, subTitle))
            {
                // Cancelling the dialog ends the whole export before any file or image is written.
                if (settingsForm.ShowDialog() != DialogResult.OK)
                    return;

                title = settingsForm.Title;
                subTitle = settingsForm.SubTitle;
                width = settingsForm.ChartsWidth;
                height = settingsForm.ChartsHeight;
            }

            // The suggested file name joins the title and subtitle as chosen in the dialog, not
            // the defaults.
            string fileName = string.Format(BloombergRateRow.DecodeString(1526011353, null, 4, typeof(GallalorImport.GallalorImportToken)), title, subTitle);
            export.FilePath = PortfolioChartControl4.SaveDialogPath(HistogramSettingsControl.DecryptString(0, 0, 388007082),
                IxroLio.UI.Global.exportFolder, fileName, 'ʉ', 755);

            // A null or empty path from the save dialog ends the export here.
            if (string.IsNullOrEmpty(export.FilePath))
                return;

            string currencySymbol = PortfolioView2.DecodeString(3, 9, 1, 499294144);
            // The decoded pattern takes the symbol as its argument, and the result is shared by
            // the parent record and every child.
            string currencyFormat = string.Format(ctlPortfolio.DecodeString(1494300004, null, '\u0096', 7), currencySymbol);

            #endregion

            // Takes the latest expiry. An empty list gives default(DateTime), which is
            // DateTime.MinValue.
            DateTime preferredExpiry = gridContext.Portfolio.Expiries.OrderBy(d => d).LastOrDefault();

            // Maps each measure to the path of its rendered PNG, and the same dictionary later
            // becomes ChartImages.
            export.MeasureNames = new Dictionary<AnalysisMeasureType, string>();

            #region chart images

            try
            {
                // The chart must be visible to render, so it replaces the grid content until the
                // finally block swaps them back.
                chartPanel.Visible = true;
                gridContext.ContentPanel.Visible = false;
                actionButton.Visible = false;

                var imageFormat = new NPngImageFormat();

                if (measureTypes != null)
                {
                    foreach (AnalysisMeasureType bm in measureTypes)
                    {
                        // The ref arguments let RenderSurface replace these fields, and the export
                        // record built later reads whatever values the last measure left.
                        RenderSurface(bm, ref analysisPoints, ref evaluatorInput, ref gridContext.ColumnsInput, width, height);

                        string imagePath = Path.Combine(PortfolioChartControl4.GetDefaultFolderName('Ȧ', 'ɏ'),
                            PortfolioChartControl2.DecodeString(1773931828, 8, '¦', null),
                            ResourceLookup.DecodeString('W', 8, typeof(AttributeReader.LookupMarker), 1188598939));
                        // Does nothing if the folder already exists.
                        Directory.CreateDirectory(imagePath);

                        // A new GUID for each image keeps file names distinct across measures and
                        // across runs.
                        Guid imageId = Guid.NewGuid();
                        imagePath = Path.Combine(imagePath,
                            string.Format(HistogramSettingsControl.DecryptString(0, 7, 388007072),
                                imageId.ToString(BloombergRateRow.DecodeString(1526011363, null, 5, typeof(PortfolioChartControl.PanelSlot)))));

                        if (File.Exists(imagePath))
                            File.Delete(imagePath);

                        // A file left over under the same name was deleted first, so the check
                        // below sees only this save.
                        chartControl.ImageExporter.SaveToImageFile(imagePath, imageFormat);

                        // Only a file that was really written is recorded. If measureTypes lists a
                        // measure twice, Add throws, the catch logs it and the remaining measures
                        // get no image.
                        if (File.Exists(imagePath))
                            export.MeasureNames.Add(bm, imagePath);
                    }
                }
            }
            catch (Exception x)
            {
                // Errors are only logged, and the export goes on with the images saved so far.
                Logger.LogError(x);
            }
            finally
            {
                chartPanel.Visible = false;
                gridContext.ContentPanel.Visible = true;
            }

            #endregion

            #region strategy results

            // Keyed by strategy name and looked up later to fill each child's UnScaled data.
            var _strategyColl = new Dictionary<string, StrategyEvaluatorSimpleGridExportData>();

            try
            {
                chartPanel.Visible = true;
                gridContext.ContentPanel.Visible = false;
                actionButton.Visible = false;

                foreach (KeyValuePair<string, StrategyContext> strategy in gridContext.Portfolio.Strategies)
                {
                    // Entries with an empty name or a null context get no grid data.
                    if (string.IsNullOrEmpty(strategy.Key) || strategy.Value == null)
                        continue;

                    StrategyEvaluatorSimpleGridExportData results = BuildGridExportData(strategy.Key, strategy.Value);

                    // A null result is not stored, so that strategy's child later gets a null
                    // UnScaled.
                    if (results != null)
                        _strategyColl.Add(strategy.Key, results);
                }
            }
            catch (Exception x)
            {
                Logger.LogError(x);
            }
            finally
            {
                chartPanel.Visible = false;
                gridContext.ContentPanel.Visible = true;
            }

            #endregion

            #region underlying prices

            // Holds one current close price per underlying name.
            var underlyingPrices = new Dictionary<string, double>();

            try
            {
                foreach (KeyValuePair<string, StrategyContext> strategy in gridContext.Portfolio.Strategies)
                {
                    if (strategy.Value == null || strategy.Value.UserDefinedMainUnderlying == null)
                        continue;

                    Security underlying = strategy.Value.UserDefinedMainUnderlying;

                    // If several strategies share an underlying, the price is read once, from the
                    // first strategy that names it.
                    if (!underlyingPrices.ContainsKey(underlying.Name))
                        underlyingPrices.Add(underlying.Name, underlying.GetProfitLossPrice(ProfitLossPrice.CURRENT_CLOSE));
                }
            }
            catch (Exception x)
            {
                // Nothing visible was changed in this block, so no finally is needed.
                Logger.LogError(x);
            }

            #endregion

            #region double analysis

            // The parent record describes the whole portfolio, and its ranges, inputs and points
            // are the control's current values.
            export.ExportData = new StrategyEvaluatorSimpleGridExportData
            {
                CalculatedPoints = analysisPoints,
                CalculatedColumnsInput = gridContext.ColumnsInput,
                CalculatedRowsInput = evaluatorInput,
                CurrencyFormat = currencyFormat,
                PreferredExpiryDateTime = preferredExpiry,
                UnderlyingRange = primaryPayoffRange,
                TimeRange = secondaryPayoffRange,
                VolatilityRange = tertiaryPayoffRange,
                RiskFreeRange = gridContext.RiskFreeRange,

                SelectedOutputsOrdered = measureTypes,

                ChartImages = export.MeasureNames,

                MontecarloMaxRiskChange = gridContext.Portfolio.MontecarloMaxRiskChange,
                MontecarloMaxProfitChange = gridContext.Portfolio.MontecarloMaxProfitChange,
                DisplayMontecarloChange = true,
                IsFX = gridContext.Portfolio.IsFXPortfolio,
                Title = title,
                SubTitle = subTitle,
            };

            // Exactly one distinct underlying fills in its name and price. For example, two
            // strategies on the same stock give Count 1. With zero or several underlyings the
            // portfolio name is used instead.
            if (underlyingPrices.Count == 1)
            {
                KeyValuePair<string, double> singleUnderlying = underlyingPrices.FirstOrDefault();
                export.ExportData.UnderlyingName = singleUnderlying.Key;
                export.ExportData.UnderlyingCurrentPrice = singleUnderlying.Value;
            }
            else
            {
                export.ExportData.PortfolioName = gridContext.Portfolio.Name;
            }

            // The guard at the top already returned when this was null, so Childs is created on
            // every run that reaches here.
            if (gridContext.AnalysisPointsByStrategy != null)
            {
                export.ExportData.Childs = new List<StrategyEvaluatorSimpleGridExportData>();

                foreach (KeyValuePair<string, List<AnalysisPointData>> strategy_creator in gridContext.AnalysisPointsByStrategy)
                {
                    if (strategy_creator.Value == null)
                        continue;

                    StrategyContext scp;
                    // Strategies missing from the portfolio, or lacking a main underlying, are
                    // skipped, so there can be fewer children than entries.
                    bool bret = gridContext.Portfolio.Strategies.TryGetValue(strategy_creator.Key, out scp);

                    if (!bret)
                        scp = null;

                    if (scp == null || scp.UserDefinedMainUnderlying == null)
                        continue;

                    OptionEvaluatorInput input;
                    // With no per-strategy rows input, the portfolio-level evaluatorInput is used.
                    bret = evaluatorInputs.TryGetValue(strategy_creator.Key, out input);

                    if (!bret)
                        input = null;

                    if (input == null)
                        input = evaluatorInput;


                    OptionEvaluatorInput inputCols;
                    // With no per-strategy columns input, the shared ColumnsInput is used.
                    bret = optionInputsByName.TryGetValue(strategy_creator.Key, out inputCols);

                    if (!bret)
                        inputCols = null;

                    if (inputCols == null)
                        inputCols = gridContext.ColumnsInput;


                    PayoffRange rangebyStrategy;
                    // With no per-strategy underlying range, the portfolio's primary range is
                    // used.
                    bret = gridContext.UnderlyingRanges.TryGetValue(strategy_creator.Key, out rangebyStrategy);
                    if (!bret)
                        rangebyStrategy = null;

                    if (rangebyStrategy == null)
                        rangebyStrategy = primaryPayoffRange;

                    StrategyEvaluatorSimpleGridExportData scapResults;
                    // Stays null when no grid data was built for this strategy in the earlier
                    // pass.
                    if (!_strategyColl.TryGetValue(strategy_creator.Key, out scapResults))
                    {
                        scapResults = null;
                    }

                    Security mainUnderlying = scp.UserDefinedMainUnderlying;

                    // Time, volatility and risk-free ranges are shared with the parent, while the
                    // Monte Carlo limits, FX flag and underlying come from the strategy itself.
                    StrategyEvaluatorSimpleGridExportData child = new StrategyEvaluatorSimpleGridExportData
                    {
                        CalculatedPoints = strategy_creator.Value,
                        CalculatedColumnsInput = inputCols,
                        CalculatedRowsInput = input,
                        CurrencyFormat = currencyFormat,
                        PreferredExpiryDateTime = preferredExpiry,
                        UnderlyingRange = rangebyStrategy,
                        TimeRange = secondaryPayoffRange,
                        VolatilityRange = tertiaryPayoffRange,
                        RiskFreeRange = gridContext.RiskFreeRange,
                        SelectedOutputsOrdered = measureTypes,

                        MontecarloMaxRiskChange = scp.MontecarloMaxRiskChange,
                        MontecarloMaxProfitChange = scp.MontecarloMaxProfitChange,
                        DisplayMontecarloChange = true,
                        IsFX = scp.IsFXStrategy,
                        UnderlyingName = mainUnderlying.Name,
                        UnderlyingCurrentPrice = mainUnderlying.GetProfitLossPrice(ProfitLossPrice.CURRENT_CLOSE),
                        UnScaled = scapResults,
                    };

                    export.ExportData.Childs.Add(child);
                }
            }

            #endregion

            // The export runs on a pool task that is neither awaited nor observed, so this method
            // returns before the file is written and exceptions from RunExport do not surface
            // here.
            Task.Factory.StartNew(export.RunExport);
        }
    }
}
