/*
 * Exports a report of the portfolio's payoff analysis. After checking that the needed inputs
 * exist, it asks the user for a title, subtitle, chart size and save path. It then renders one PNG
 * chart per selected measure, builds grid export data per strategy and collects the current price
 * of each distinct main underlying. From these it assembles a top-level export object plus one
 * child per strategy that has its own analysis points, using portfolio-level inputs where a
 * strategy has none. The ExportContext carries the path, the chart image map and this data to
 * RunExport, which is started on the thread pool as the last step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Analysis;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Portfolio.Views;
using IxroLio.Tools;
using IxroLio.UI;
using Nevron.GraphicsCore;

namespace PortfolioCharts
{
	internal sealed partial class PayoffAnalysisControl : UserControl
	{
		public void ExportPortfolioReport()
		{
			ExportContext exportContext = new ExportContext();
			// Every early return before the save dialog leaves the context unused, so nothing is
			// written and no background work starts.
			if (Portfolio == null || Portfolio.Strategies == null)
			{
				return;
			}
			if (optionInput == null || chartHost.EvaluatorInput == null || analysisPoints == null || chartHost.AnalysisPointsByKey == null)
			{
				return;
			}
			string title = Portfolio.Name;
			// The subtitle is the current local time formatted with a resolved format string; the
			// user can still edit it in the settings dialog.
			DateTime now = DateTime.Now;
			string subTitle = now.ToString(ctlViewHistoryMesh.ResolveCachedText(4, 1365469642, typeof(StateCodeAttribute)));
			int chartsWidth = 800;
			int chartsHeight = 600;
			// The 800×600 defaults never reach the export: if the dialog is not accepted the
			// method returns, and if it is, the dialog's width and height replace them.
			using (FrmExportSettings exportSettings = new FrmExportSettings(title, subTitle))
			{
				if (exportSettings.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				title = exportSettings.Title;
				subTitle = exportSettings.SubTitle;
				chartsWidth = exportSettings.ChartsWidth;
				chartsHeight = exportSettings.ChartsHeight;
			}
			// The suggested file name is a format string filled with the final title and subtitle,
			// so edits made in the dialog appear in it.
			string fileName = string.Format(ItemPickerForm.LookUpString(null, 1379919075, null, 4), title, subTitle);
			exportContext.FilePath = ctlViewHistoryMesh.ShowSaveDialog<string, string, string>(ctlViewHistoryMesh.ResolveCachedText(2, 1365469604, typeof(ChartZoomPanel.ItemId)), Global.exportFolder, fileName, 413, 511);
			// A cancelled save dialog yields a null or empty path, which aborts the export before
			// any chart is rendered.
			if (string.IsNullOrEmpty(exportContext.FilePath))
			{
				return;
			}
			string currencySymbol = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(3, 692730314, null, 6);
			string currencyFormat = string.Format(GridFontHelper.ႭႳ(840861108, 4, null, typeof(HedgeHistoryPanel.MeshViewModel)), currencySymbol);
			// The latest expiry is taken; with no expiries LastOrDefault gives default(DateTime).
			DateTime preferredExpiry = Portfolio.Expiries.OrderBy(expiry => expiry).LastOrDefault<DateTime>();
			// The same dictionary is stored in the context and filled below, so the context sees
			// every image path added in the loop.
			Dictionary<AnalysisMeasureType, string> dictionary = exportContext.FileMap = new Dictionary<AnalysisMeasureType, string>();
			try
			{
				// The chart panel is shown and the progress bar and action button hidden while
				// images are rendered; the finally block hides the panel and shows the progress
				// bar again even if rendering throws.
				chartPanel.Visible = true;
				chartHost.ProgressBar.Visible = false;
				chartHost.ActionButton.Visible = false;
				NPngImageFormat pngImageFormat = new NPngImageFormat();
				if (MeasureTypes != null)
				{
					foreach (AnalysisMeasureType analysisMeasureType in MeasureTypes)
					{
						// The chart is redrawn for this measure at the chosen size before it is
						// saved. Because the fields are passed by ref, the call may replace
						// analysisPoints, optionInput and EvaluatorInput, which are later put into
						// the export data.
						PlotPayoffCurves(analysisMeasureType, ref analysisPoints, ref optionInput, ref chartHost.EvaluatorInput, chartsWidth, chartsHeight);
						string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), CorrelationPartControl.ResolveText(9, null, 0, 659709420), IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(23, 692730143, null, 5));
						// CreateDirectory does nothing if the folder already exists, so running it
						// on every pass is harmless.
						Directory.CreateDirectory(text);
						string imageNameFormat = GridFontHelper.ႭႳ(840861074, 6, null, typeof(StrategyPartControl.WorkflowGridPanel.AlertResourceKey));
						Guid imageId = Guid.NewGuid();
						// A new Guid in each file name keeps the images from overwriting one
						// another within one export.
						text = Path.Combine(text, string.Format(imageNameFormat, imageId.ToString(HedgeSettingsPanel.DecryptString(1272594072, 7, typeof(CashFlowChartControl.ChartExportState)))));
						if (File.Exists(text))
						{
							File.Delete(text);
						}
						chartHost.ChartControl.ImageExporter.SaveToImageFile(text, pngImageFormat);
						// A measure is mapped to its image only if the file really exists after
						// saving. A measure listed twice would make Add throw; the catch logs it
						// and the remaining measures are skipped.
						if (File.Exists(text))
						{
							dictionary.Add(analysisMeasureType, text);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ctlViewHistoryMesh.LogError<Exception, Logger>(PortfolioRecord.GetLogger('\u0358', 771), ex, '\u017A', 287);
			}
			finally
			{
				chartPanel.Visible = false;
				chartHost.ProgressBar.Visible = true;
			}
			Dictionary<string, StrategyEvaluatorSimpleGridExportData> dictionary2 = new Dictionary<string, StrategyEvaluatorSimpleGridExportData>();
			try
			{
				chartPanel.Visible = true;
				chartHost.ProgressBar.Visible = false;
				chartHost.ActionButton.Visible = false;
				foreach (KeyValuePair<string, StrategyContext> keyValuePair in Portfolio.Strategies)
				{
					// Entries with an empty key or no strategy are skipped, and a null result from
					// CreateGridExportData is left out, so a later lookup by key can miss.
					if (string.IsNullOrEmpty(keyValuePair.Key) || keyValuePair.Value == null)
					{
						continue;
					}
					StrategyEvaluatorSimpleGridExportData strategyEvaluatorSimpleGridExportData = CreateGridExportData(keyValuePair.Key, keyValuePair.Value);
					if (strategyEvaluatorSimpleGridExportData != null)
					{
						dictionary2.Add(keyValuePair.Key, strategyEvaluatorSimpleGridExportData);
					}
				}
			}
			catch (Exception ex)
			{
				ctlViewHistoryMesh.LogError<Exception, Logger>(PortfolioRecord.GetLogger('\u0093', 200), ex, '\u0105', 352);
			}
			finally
			{
				chartPanel.Visible = false;
				chartHost.ProgressBar.Visible = true;
			}
			Dictionary<string, double> dictionary3 = new Dictionary<string, double>();
			try
			{
				foreach (KeyValuePair<string, StrategyContext> keyValuePair2 in Portfolio.Strategies)
				{
					// Only the first strategy seen for each underlying name supplies its price, so
					// the dictionary holds one price per distinct underlying.
					if (keyValuePair2.Value == null || keyValuePair2.Value.UserDefinedMainUnderlying == null || dictionary3.ContainsKey(keyValuePair2.Value.UserDefinedMainUnderlying.Name))
					{
						continue;
					}
					dictionary3.Add(keyValuePair2.Value.UserDefinedMainUnderlying.Name, keyValuePair2.Value.UserDefinedMainUnderlying.GetProfitLossPrice(ProfitLossPrice.GoodSyntheticLast));
				}
			}
			catch (Exception ex)
			{
				ctlViewHistoryMesh.LogError<Exception, Logger>(PortfolioRecord.GetLogger('\u018B', 464), ex, '\u013E', 347);
			}
			exportContext.ExportData = new StrategyEvaluatorSimpleGridExportData
			{
				CalculatedPoints = analysisPoints,
				CalculatedColumnsInput = chartHost.EvaluatorInput,
				CalculatedRowsInput = optionInput,
				CurrencyFormat = currencyFormat,
				PreferredExpiryDateTime = preferredExpiry,
				UnderlyingRange = chartHost.PrimaryPayoffRange,
				TimeRange = chartHost.SecondaryPayoffRange,
				VolatilityRange = currentPayoff,
				RiskFreeRange = chartHost.TertiaryPayoffRange,
				SelectedOutputsOrdered = MeasureTypes,
				ChartImages = dictionary,
				MontecarloMaxRiskChange = Portfolio.MontecarloMaxRiskChange,
				MontecarloMaxProfitChange = Portfolio.MontecarloMaxProfitChange,
				DisplayMontecarloChange = true,
				IsFX = Portfolio.IsFXPortfolio,
				Title = title,
				SubTitle = subTitle
			};
			// With exactly one distinct underlying, the report header shows its name and price;
			// for example, two strategies on the same underlying still count as one. With none or
			// several, the portfolio name is used instead.
			if (dictionary3.Count == 1)
			{
				KeyValuePair<string, double> keyValuePair3 = dictionary3.FirstOrDefault<KeyValuePair<string, double>>();
				exportContext.ExportData.UnderlyingName = keyValuePair3.Key;
				exportContext.ExportData.UnderlyingCurrentPrice = keyValuePair3.Value;
			}
			else
			{
				exportContext.ExportData.PortfolioName = Portfolio.Name;
			}
			if (chartHost.AnalysisPointsByKey != null)
			{
				exportContext.ExportData.Childs = new List<StrategyEvaluatorSimpleGridExportData>();
				foreach (KeyValuePair<string, List<AnalysisPointData>> keyValuePair4 in chartHost.AnalysisPointsByKey)
				{
					if (keyValuePair4.Value == null)
					{
						continue;
					}
					StrategyContext strategyContext;
					// A child is built only for keys that match a strategy that has a main
					// underlying; other point lists are dropped.
					if (!Portfolio.Strategies.TryGetValue(keyValuePair4.Key, out strategyContext))
					{
						continue;
					}
					if (strategyContext == null || strategyContext.UserDefinedMainUnderlying == null)
					{
						continue;
					}
					OptionEvaluatorInput rowAnalysisInputs;
					// Each missing or null per-strategy input falls back to the portfolio-level
					// value: row inputs to optionInput, column inputs to EvaluatorInput, and the
					// range to PrimaryPayoffRange.
					if (!optionInputsByName.TryGetValue(keyValuePair4.Key, out rowAnalysisInputs) || rowAnalysisInputs == null)
					{
						rowAnalysisInputs = optionInput;
					}
					OptionEvaluatorInput columnAnalysisInputs;
					if (!optionInputCache.TryGetValue(keyValuePair4.Key, out columnAnalysisInputs) || columnAnalysisInputs == null)
					{
						columnAnalysisInputs = chartHost.EvaluatorInput;
					}
					PayoffRange payoffRange;
					if (!payoffRanges.TryGetValue(keyValuePair4.Key, out payoffRange) || payoffRange == null)
					{
						payoffRange = chartHost.PrimaryPayoffRange;
					}
					StrategyEvaluatorSimpleGridExportData strategyEvaluatorSimpleGridExportData2;
					// UnScaled stays null when no grid data was built for this strategy in the
					// second pass.
					if (!dictionary2.TryGetValue(keyValuePair4.Key, out strategyEvaluatorSimpleGridExportData2))
					{
						strategyEvaluatorSimpleGridExportData2 = null;
					}
					StrategyEvaluatorSimpleGridExportData childData = new StrategyEvaluatorSimpleGridExportData
					{
						CalculatedPoints = keyValuePair4.Value,
						CalculatedColumnsInput = columnAnalysisInputs,
						CalculatedRowsInput = rowAnalysisInputs,
						CurrencyFormat = currencyFormat,
						PreferredExpiryDateTime = preferredExpiry,
						UnderlyingRange = payoffRange,
						TimeRange = chartHost.SecondaryPayoffRange,
						VolatilityRange = currentPayoff,
						RiskFreeRange = chartHost.TertiaryPayoffRange,
						SelectedOutputsOrdered = MeasureTypes,
						MontecarloMaxRiskChange = strategyContext.MontecarloMaxRiskChange,
						MontecarloMaxProfitChange = strategyContext.MontecarloMaxProfitChange,
						DisplayMontecarloChange = true,
						IsFX = strategyContext.IsFXStrategy,
						UnderlyingName = strategyContext.UserDefinedMainUnderlying.Name,
						UnderlyingCurrentPrice = strategyContext.UserDefinedMainUnderlying.GetProfitLossPrice(ProfitLossPrice.GoodSyntheticLast),
						UnScaled = strategyEvaluatorSimpleGridExportData2
					};
					exportContext.ExportData.Childs.Add(childData);
				}
			}
			// RunExport is started without being awaited, so this method returns at once and any
			// failure inside it is not observed here.
			Task.Run(new Action(exportContext.RunExport));
		}
	}
}
