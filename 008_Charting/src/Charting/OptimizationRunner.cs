/*
 * Runs either a single script backtest or a brute-force parameter optimization for the chart's
 * script, driven by a grid of name/value rows. ValidateTrades reads the grid and starts one of the
 * two paths. When any row is marked for optimization, it saves and resets the trailing mode, runs
 * ExamineOptimizationResult on a background task, and marshals the result onto the chart's thread
 * through Control.Invoke into BacktesterDialogManager_OnOptimizeEnded. That method either shows a
 * dialog or opens a ResultAnalyzer window. Picking a row in that window writes the row's values
 * back into the grid and calls ValidateTrades again. Handler fields are changed with lock-free
 * compare-and-swap loops, so subscribers may register from any thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using fenviLin;
using calneVo;
using zalneBex;
using beeOptimizer;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Charting
{
	sealed partial class OptimizationRunner : BacktestChartPanel
	{
		#region Variables

		/// <summary>
		/// Snapshots of the parameters being optimized in the current run. ValidateTrades clears
		/// and refills this only when at least one row is marked for optimization, and FindParam
		/// searches it by declaration name.
		/// </summary>
		readonly List<Param> optimizerRanges = new List<Param>();
		/// <summary>
		/// Trailing mode in effect before an optimization run reset it to default.
		/// BacktesterDialogManager_OnOptimizeEnded writes it back into settings.
		/// </summary>
		BacktestTrailingMode backtrailmode;

		/// <summary>
		/// Passed as the last argument of BackTest2 through GetStage. The constructor sets it to 0.
		/// </summary>
		int lastStage;

		/// <summary>
		/// Created fresh for each optimization run and handed to the optimizer.
		/// ExamineOptimizationResult checks IsCancellationRequested to choose the error text, and
		/// the end handler sets this to null again.
		/// </summary>
		public CancellationTokenSource cancellationSource;
		public StatusProgressPanel StatusPanel;
		/// <summary>
		/// Invoked when an optimization ends without opening a result window, and when a result row
		/// is selected or applied.
		/// </summary>
		EventHandler<EventArgs> statusHandler;
		/// <summary>
		/// Invoked only on the success path, just before the ResultAnalyzer window opens.
		/// </summary>
		EventHandler<EventArgs> errorHandler;
		/// <summary>
		/// Holds the title strings, the Changed and ValueChanged delegates, and the currently open
		/// ResultAnalyzer. Analyzer is null whenever no result window is open.
		/// </summary>
		beeChart.Resources.beeOptimizationDialogManager.AnalyzerSettings analyzerState;

		#endregion

		/// <summary>
		/// Starts with empty title, subtitle and label texts and stage 0.
		/// </summary>
		public OptimizationRunner()
		{
			analyzerState.Title = string.Empty;
			analyzerState.Subtitle = string.Empty;
			analyzerState.Label = string.Empty;
			SetStage(0);
		}

		public int GetStage()
		{
			return lastStage;
		}

		public void SetStage(int stage)
		{
			lastStage = stage;
		}

		/// <summary>
		/// Lock-free subscribe: the loop combines the handler with the delegate it last read, and
		/// stores the result only if the field still holds that delegate. If another thread changed
		/// the field in between, CompareExchange returns the newer value and the loop retries with
		/// it, so no concurrent subscription is lost.
		/// </summary>
		public void AddOptimizationHandler(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> current = analyzerState.Changed;
			EventHandler<EventArgs> previous;
			do
			{
				previous = current;
				EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref analyzerState.Changed, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Same retry loop as the Add methods, but with Delegate.Remove. This removes the last
		/// occurrence of the handler, leaves the list unchanged if the handler is absent, and
		/// leaves null once the final handler is removed.
		/// </summary>
		public void RemoveOptimizationHandler(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> current = analyzerState.Changed;
			EventHandler<EventArgs> previous;
			do
			{
				previous = current;
				EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref analyzerState.Changed, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Compare-and-swap subscribe on statusHandler, retried until no other thread changed the
		/// field in between.
		/// </summary>
		public void AddStatusHandler(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> current = statusHandler;
			EventHandler<EventArgs> previous;
			do
			{
				previous = current;
				EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref statusHandler, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Compare-and-swap unsubscribe on statusHandler; removing an absent handler leaves it
		/// unchanged.
		/// </summary>
		public void RemoveStatusHandler(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> current = statusHandler;
			EventHandler<EventArgs> previous;
			do
			{
				previous = current;
				EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref statusHandler, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Compare-and-swap subscribe on errorHandler.
		/// </summary>
		public void AddErrorHandler(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> current = errorHandler;
			EventHandler<EventArgs> previous;
			do
			{
				previous = current;
				EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref errorHandler, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Compare-and-swap unsubscribe on errorHandler.
		/// </summary>
		public void RemoveErrorHandler(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> current = errorHandler;
			EventHandler<EventArgs> previous;
			do
			{
				previous = current;
				EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref errorHandler, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Compare-and-swap subscribe on analyzerState.ValueChanged, which
		/// BacktesterDialogManager_OnOptimizeProgress raises with the current and total counts.
		/// </summary>
		public void AddProgressHandler(EventHandler<IndexRangeEventArgs> handler)
		{
			EventHandler<IndexRangeEventArgs> current = analyzerState.ValueChanged;
			EventHandler<IndexRangeEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<IndexRangeEventArgs> combined = (EventHandler<IndexRangeEventArgs>)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref analyzerState.ValueChanged, combined, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Compare-and-swap unsubscribe on analyzerState.ValueChanged.
		/// </summary>
		public void RemoveProgressHandler(EventHandler<IndexRangeEventArgs> handler)
		{
			EventHandler<IndexRangeEventArgs> current = analyzerState.ValueChanged;
			EventHandler<IndexRangeEventArgs> previous;
			do
			{
				previous = current;
				EventHandler<IndexRangeEventArgs> remaining = (EventHandler<IndexRangeEventArgs>)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref analyzerState.ValueChanged, remaining, previous);
			}
			while (current != previous);
		}

		/// <summary>
		/// Returns false without touching any state when there is no chart, when either
		/// IsControlAlive check is true, or when the chart is closing. In debugMode it also returns
		/// false if the user's answer to the task dialog comes back as 2 or 101. On the true path
		/// it wipes the previous run from the chart: signal series, strategy name, status text,
		/// orders, bar index and both P/L values.
		/// </summary>
		public override bool CanRun(bool debugMode)
		{
			if (Chart == null)
			{
				return false;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 405, 402))
			{
				return false;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 580, 578))
			{
				return false;
			}
			if (Chart.Closing.Value)
			{
				return false;
			}
			if (debugMode)
			{
				int answer = beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.chartBacktest.ResourceText09(), beeChart.Resources.chartBacktest.ResourceText08(), new string[]
				{
					beeChart.Resources.chartBacktest.ResourceText06(),
					beeChart.Resources.chartBacktest.ResourceText07()
				}, null, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.BacktestParameterHolder), 1554630103, 1), beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.HLineAddState), 1554630099, 5), false, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Properties.Resources), 1554630099, 5), '\u0304', 842);
				if (answer == 2)
				{
					return false;
				}
				if (answer == 101)
				{
					return false;
				}
			}
			beeChart.Properties.Resources.ConfigureStockChart(Chart.StockChartX1, true, 'ˍ', 'ʔ');
			// Each signal entry's chart text is reconfigured here, so this loop must run before
			// signalEntries is cleared below.
			foreach (KeyValuePair<string, SeriesStyle> keyValuePair in signalEntries)
			{
				ChartSettingsPanel2.ConfigureChartText(Chart.StockChartX1, keyValuePair.Key, 'Ɂ', 527);
			}
			beeChart.Properties.Resources.ConfigureStockChart(Chart.StockChartX1, false, 'n', '7');
			ChartSettingsPanel.ResetChartSeries(Chart.StockChartX1, 378, 272);
			signalEntries.Clear();
			strategyName.Value = string.Empty;
			beeChart.ctlChart2.RaiseStatusMessage(chart, string.Empty);
			((BaseItem)Chart.chartHost.OverviewTab).Text = beeChart.Resources.chartBacktest.ResourceText19();
			orders.Clear();
			barIndex = 0;
			netProfit.Value = 0d;
			openPositionPl.Value = 0d;
			// Runs after the P/L values are zeroed, so the chart and any open ResultAnalyzer are
			// sent zero results.
			AssignPlToChart();
			if (!Chart.Title.StartsWith(beeChart.Resources.ctlChart.LocalizedText31()))
			{
				Logger.Main.Info(string.Format(beeChart.Resources.chartBacktest.ResourceText16(), Chart.Title));
			}
			return true;
		}

		/// <summary>
		/// Returns false with nothing changed when the chart is unusable, when optimizationResult
		/// is null or empty, or when rowGrid is null. If the options panel has selected text, the
		/// user must answer the confirmation dialog with 100 to go on.
		/// </summary>
		public override bool ValidateTrades(bool isStrategy, string optimizationResult, SuperGridControl rowGrid, List<PrinoTec.EasyScript.Trade> trades)
		{
			if (Chart == null)
			{
				return false;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 398, 393))
			{
				return false;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 288, 294))
			{
				return false;
			}
			if (Chart.Closing.Value)
			{
				return false;
			}
			if (string.IsNullOrEmpty(optimizationResult))
			{
				return false;
			}
			if (rowGrid == null)
			{
				return false;
			}
			if (!string.IsNullOrEmpty(Chart.chartHost.OptionsPanel.SelectedText()))
			{
				if (beeChart.Resources.DataManager.ShowTaskDialog<IWin32Window, string, string, string, string, string>(beeChart.Resources.chartBacktest.ResourceText04(), beeChart.Resources.chartBacktest.ResourceText02(), new string[]
				{
					beeChart.Resources.chartBacktest.ResourceText05(),
					beeChart.Resources.chartBacktest.ResourceText03()
				}, null, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.Resources.ctlOptimizationEstimate), 1554630110, 8), beeChart.Resources.frmEditData.DecodeString(typeof(OptimizationRunner), 1554630102, 0), false, beeChart.Resources.frmEditData.DecodeString(typeof(beeChart.ctlChart2.PendingAction), 1554630110, 8), 'ʧ', 745) != 100)
				{
					return false;
				}
			}
			Chart.chartHost.OptionsPanel.SetEnabled(false);
			// Asks the user for confirmation only when the call is not for a strategy and a
			// strategy name is already set; otherwise CanRun resets the chart silently.
			CanRun(!isStrategy && !string.IsNullOrEmpty(strategyName.Value));
			strategyName.Value = optimizationResult;
			// A value of -1 marks the unused one of the pair; exactly one of quantity and amount
			// is read from settings, depending on the quantity mode.
			int quantity = -1;
			double amount = -1d;
			if (ProgressPanel2.GetQuantityMode(settings, 373, 288) == default(QuantityAmountMode))
			{
				quantity = (int)beeChart.Resources.frmSelectChart.ReadQuantityAmount(settings, 'Ȯ', 581);
			}
			else
			{
				amount = beeChart.Resources.frmSelectChart.ReadQuantityAmount(settings, 'ǘ', 435);
			}
			TimeFrame optimizerTimeframe = ChartExtensions.PeriodicityPairToTimeFrame(Chart.TimeFrame);
			barSeries = Chart.GetDataFromChart();
			List<string> ruleList = new List<string>();
			grid = rowGrid;
			// First pass over the grid. Column 0 holds the parameter name and column 1 its value.
			// Non-row elements, rows with an empty name or value, and names the script does not
			// know are skipped.
			foreach (GridElement gridElement in rowGrid.PrimaryGrid.Rows)
			{
				GridRow gridRow = gridElement as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				string text = gridRow.Cells[0].Value as string;
				string value = gridRow.Cells[1].Value as string;
				if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(value))
				{
					continue;
				}
				Param param = TextWrapper.FindScriptParam<ScriptBase, string>(script, text, 'ɤ', 582);
				if (param == null)
				{
					continue;
				}
				// A value matching the resource text after trimming and upper-casing marks the
				// parameter for optimization: its value is cleared and its declaration name is
				// queued. Any other value fixes the parameter, with its ranges zeroed and the grid
				// value assigned.
				if (beeChart.Resources.ctlSidebarBacktest.TextMatches(value.Trim().ToUpper(), beeChart.Resources.chartBacktest.ResourceText10(), 770, '\u030E'))
				{
					beeChart.Resources.frmSelectChartGroup.SetParamValue(param, string.Empty, '®', 'é');
					ruleList.Add(ExportHelpers.GetDeclarationName(param, 'ě', 317));
				}
				else
				{
					beeChart.Resources.ctlSidebarAlerts.SetParamRange(param, 0d, 801, 877);
					ControllerSelectionForm.SetEndValue(param, 0d, 50, 122);
					beeChart.Resources.ctlSidebarAlerts.SetParamRange(param, 0d, 493, 416);
					beeChart.Resources.frmSelectChartGroup.SetParamValue(param, value, 'Ͳ', '\u0335');
				}
			}
			// Optimization path, taken only when at least one row was marked.
			if (ruleList.Count > 0)
			{
				backtrailmode = settings.BacktestTrailMode;
				// The trailing mode is forced to default for the whole run; the saved mode is
				// restored when the run ends.
				settings.BacktestTrailMode = default(BacktestTrailingMode);
				optimizerRanges.Clear();
				foreach (string name in ruleList)
				{
					Param param = TextWrapper.FindScriptParam<ScriptBase, string>(script, name, 'Ť', 326);
					// Builds a separate snapshot of each queued script parameter, so FindParam
					// returns these copies and not the script's own objects.
					optimizerRanges.Add(new Param(ExportHelpers.GetDeclarationName(param, 'ƒ', 436), DataEditForm.GetParamLabel(param, 593, 517), ChartOrder.GetStartValue(param, 813, '\u0307'), beeChart.Resources.frmOrderCancelOrder.GetParamValue(param, 895, '\u031C'), beeChart.Resources.frmOrderCancelOrder.GetParamValue(param, 971, 'ί'), TradeParams.ReadAutoOptimize(param, 509, 'Ƶ'), IndexRangeEventArgs.GetParamText(param, '\u0326', 'ʹ'), IndexRangeEventArgs.GetParamText(param, '˃', 'ʐ')));
				}
				// Changed is raised on the calling thread before the background work starts.
				analyzerState.Changed?.Invoke(this, EventArgs.Empty);
				cancellationSource = new CancellationTokenSource();
				// Written by the background task and read by the continuation, which only starts
				// after the task has finished. If the task throws, the state stays default, with a
				// null Result.
				OptimizationState state = default(OptimizationState);
				Task.Run(() =>
				{
					try
					{
						state = ExamineOptimizationResult(ruleList, quantity, amount, settings.InitialCapital, optimizerTimeframe);
					}
					catch (Exception ex)
					{
						beeChart.Resources.ctlSidebarBacktest.ResolveLogger(977, 'ϝ').Error(ex);
					}
				}).ContinueWith(delegate(Task t)
				{
					try
					{
						// The continuation runs whether or not the task faulted. It drops the
						// result without a dialog when the chart was closed or removed in the
						// meantime.
						if (Chart == null)
						{
							return;
						}
						if (ControllerSelectionForm.IsControlAlive(Chart, 263, 257))
						{
							return;
						}
						if (ControllerSelectionForm.IsControlAlive(Chart, 426, 429))
						{
							return;
						}
						if (Chart.Closing.Value)
						{
							return;
						}
						// Control.Invoke runs the end handler on the chart's UI thread, because it
						// changes settings and opens forms.
						Chart.Invoke(new MethodInvoker(delegate()
						{
							BacktesterDialogManager_OnOptimizeEnded(state);
						}));
					}
					catch (Exception ex)
					{
						Logger.Main.Error(ex);
					}
				});
				// Returns at once; the outcome arrives later through
				// BacktesterDialogManager_OnOptimizeEnded.
				return true;
			}
			// Plain backtest path. parameters and reportValues are rebuilt from the grid. A
			// duplicate name in the grid makes SortedDictionary.Add throw ArgumentException.
			parameters.Clear();
			reportValues.Clear();
			foreach (GridElement gridElement in rowGrid.PrimaryGrid.Rows)
			{
				GridRow gridRow = gridElement as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				string text = gridRow.Cells[0].Value as string;
				string value = gridRow.Cells[1].Value as string;
				if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(value))
				{
					continue;
				}
				reportValues.Add(text, value);
				parameters.Add(new Param(text, string.Empty, 0d, 0d, 0d, false, value, string.Empty, value.GetType()));
			}
			// Starts the run with the fixed grid values; optimizing is passed as false.
			StartScriptBacktest(reportValues, quantity, amount, settings.InitialCapital, optimizerTimeframe, false);
			((BaseItem)Chart.chartHost.OverviewTab).Text = beeChart.Resources.chartBacktest.ResourceText20();
			Logger.Main.Info(string.Format(beeChart.Resources.chartBacktest.ResourceText01(), strategyName.Value, Chart.Title));
			return true;
		}

		/// <summary>
		/// Loads the buy, sell, short and cover scripts and passes each one through BuildPathText
		/// with every key/value pair, then starts BackTest2 on a read-only copy of the chart's
		/// bars.
		/// </summary>
		public void StartScriptBacktest(SortedDictionary<string, string> replacements, int quantity, double amount, double initialCapital, TimeFrame timeFrame, bool optimizing = false)
		{
			barSeries = Chart.GetDataFromChart();
			string buyScript = beeChart.Properties.Resources.GetStrategyBuyScript(script, '\u000C', 60);
			string sellScript = ChartPropertyApplier.ReadStrategyScript(script, 279, 366);
			string shortScript = ChartPropertyApplier.ReadStrategyScript(script, 197, 191);
			string coverScript = CodeEventArgs.GetExitShortScript(script, 286, 'ľ');
			// SortedDictionary keeps its keys sorted, so Reverse visits them in descending order.
			// For example, with keys Len and Length, Length is processed first.
			foreach (KeyValuePair<string, string> keyValuePair in replacements.Reverse())
			{
				buyScript = MainTabsControl.BuildPathText(buyScript, keyValuePair.Key, keyValuePair.Value, 466, 'Ǎ');
				sellScript = MainTabsControl.BuildPathText(sellScript, keyValuePair.Key, keyValuePair.Value, 616, 'ɷ');
				shortScript = MainTabsControl.BuildPathText(shortScript, keyValuePair.Key, keyValuePair.Value, 468, 'ǋ');
				coverScript = MainTabsControl.BuildPathText(coverScript, keyValuePair.Key, keyValuePair.Value, 5, '\u001A');
			}
			// If any of the four scripts fails validation, the method returns before any handler
			// is attached or Starting is raised.
			if (!ValidateBacktest(buyScript) || !ValidateBacktest(sellScript) || !ValidateBacktest(shortScript) || !ValidateBacktest(coverScript))
			{
				return;
			}
			PrinoTec.EasyScript.StrategyStatus status = new PrinoTec.EasyScript.StrategyStatus(buyScript, sellScript, shortScript, coverScript, Chart.Source, settings, beeChart.Resources.frmObjectProperties.GetUserFunctionManager(570, 'ɇ'));
			PrinoTec.EasyScript.Script backtester = new PrinoTec.EasyScript.Script();
			// A new Script instance is created for each run, so these subscriptions belong to that
			// instance only.
			backtester.OnBacktestProgress += OnBacktestProgress;
			backtester.OnBacktestComplete += OnBacktestCompleted;
			backtester.OnBacktestError += Script_OnBacktestError;
			Starting?.Invoke(this, EventArgs.Empty);
			DataFeed.ReadOnlyBarSerie series = new DataFeed.ReadOnlyBarSerie(barSeries);
			// Reset here; OptimizerWindow_OptimizationRowSelectionEvent acts only while this flag
			// is true.
			isRunning.Value = false;
			backtester.BackTest2(status, series, true, GetStage());
		}

		/// <summary>
		/// Runs on a thread-pool thread. It copies the inputs into the returned state, runs the
		/// brute-force optimizer over a single series built from the chart's bars, and stores its
		/// result. Any exception is turned into ErrorMessage, with a null Result.
		/// </summary>
		private OptimizationState ExamineOptimizationResult(List<string> ruleList, int quantity, double amount, double initialCapital, TimeFrame optimizerTimeframe)
		{
			OptimizationState result = default(OptimizationState);
			result.ParamNames = ruleList;
			result.Result = null;
			result.Attempts = quantity;
			result.StartValue = amount;
			result.Limit = initialCapital;
			result.Frame = optimizerTimeframe;
			result.ErrorMessage = string.Empty;
			try
			{
				List<Serie> list = new List<Serie>
				{
					ChartExtensions.BuildSerieFromSource(barSeries, Chart.Source)
				};
				PrinoTec.EasyScript.Script.debugOptimizing = true;
				// The Progress<T> is created inside Task.Run, where no SynchronizationContext is
				// set, so its callbacks arrive on thread-pool threads. That is why the tuple
				// handler has to Invoke onto the chart.
				beeOptimizerBase optimizer = new beeOptimizerBruteForce(script, list, quantity, amount, 1d, Chart.Multiplier, strategyName.Value, optimizerTimeframe, Chart.GetSymbol(), 1d, new Progress<Tuple<int, int, TimeSpan>>(new Action<Tuple<int, int, TimeSpan>>(BacktesterDialogManager_OnOptimizeProgress)), cancellationSource, MainTabsControl.GetBrokerCosts(settings, 435, 482));
				result.Result = optimizer.Optimize(true, beeChart.Resources.frmObjectProperties.GetUserFunctionManager(0, '}'), new Action<int>(BacktesterDialogManager_OnOptimizeProgress), Chart.Source, settings, false, false);
			}
			catch (Exception ex)
			{
				// The flag is cleared here only on failure; after a successful run it stays set
				// until the end handler clears it on the UI thread.
				PrinoTec.EasyScript.Script.debugOptimizing = false;
				result.Result = null;
				// When cancellation was requested, a fixed message replaces the exception text,
				// and the end handler tests ErrorMessage against text from the same decoder.
				result.ErrorMessage = cancellationSource.IsCancellationRequested ? SignalColorEditor.DecodeString(8, 1637666591, 24, 10L) : ex.ExtendedMessage(-1);
			}
			return result;
		}

		/// <summary>
		/// Always clears the debug flag and the cancellation source and restores the trailing mode
		/// first. It then stops with a dialog when ErrorMessage matches the decoded text, when
		/// Result is null, or when the results are empty or all null. Only when some result exists
		/// does it open the ResultAnalyzer window.
		/// </summary>
		private void BacktesterDialogManager_OnOptimizeEnded(OptimizationState optres)
		{
			PrinoTec.EasyScript.Script.debugOptimizing = false;
			cancellationSource = null;
			settings.BacktestTrailMode = backtrailmode;
			if (beeChart.Resources.ctlSidebarBacktest.TextMatches(optres.ErrorMessage, SignalColorEditor.DecodeString(4, 1637666579, 26, 12L), 554, 'Ȧ'))
			{
				statusHandler?.Invoke(this, EventArgs.Empty);
				ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.chartBacktest.ResourceText11(), beeChart.Resources.chartBacktest.ResourceText12(), true, null, 852, 823);
				return;
			}
			// Default message body, replaced by the prefix plus ErrorMessage when an error message
			// is present.
			string text = beeChart.Resources.chartBacktest.ResourceText15();
			if (optres.Result == null)
			{
				statusHandler?.Invoke(this, EventArgs.Empty);
				if (!string.IsNullOrEmpty(optres.ErrorMessage))
				{
					text = beeChart.Resources.chartBacktest.ResourceText14() + optres.ErrorMessage;
				}
				ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.chartBacktest.ResourceText13(), text, true, null, 946, 977);
				return;
			}
			if (OptimizeParameterForm.GetOptimizationResults(optres.Result, 796, 870).Length < 1)
			{
				statusHandler?.Invoke(this, EventArgs.Empty);
				if (!string.IsNullOrEmpty(optres.ErrorMessage))
				{
					text = beeChart.Resources.chartBacktest.ResourceText14() + optres.ErrorMessage;
				}
				ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.chartBacktest.ResourceText13(), text, true, null, 628, 535);
				return;
			}
			bool mayBeOverfittedParams = false;
			// Looks for any non-null entry. With a results array of [null, null], the flag stays
			// false and the method ends with the dialog below.
			for (int i = 0; i < OptimizeParameterForm.GetOptimizationResults(optres.Result, 589, 567).Length; i++)
			{
				if (OptimizeParameterForm.GetOptimizationResults(optres.Result, 173, 215)[i] != null)
				{
					mayBeOverfittedParams = true;
					break;
				}
			}
			if (!mayBeOverfittedParams)
			{
				statusHandler?.Invoke(this, EventArgs.Empty);
				if (!string.IsNullOrEmpty(optres.ErrorMessage))
				{
					text = beeChart.Resources.chartBacktest.ResourceText14() + optres.ErrorMessage;
				}
				ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.chartBacktest.ResourceText13(), text, true, null, 256, 355);
				return;
			}
			errorHandler?.Invoke(this, EventArgs.Empty);
			if (Chart != null)
			{
				Chart.Cursor = Cursors.WaitCursor;
				Chart.Invalidate();
				Chart.Update();
			}
			// The window is shown modelessly with Show. Row selections come back through
			// OptimizationRowSelectionEvent, and closing it clears analyzerState.Analyzer.
			analyzerState.Analyzer = new ResultAnalyzer(optres.Result, brameDorFolders.optimizationsFolder, brameDorFolders.layoutFolder, Optimizer_Chart_Settings.Default_Single_Chart_Settings, brameDorFolders.imageFolder)
			{
				myIDialogManager = beeChart.ctlChart2.OptimizerDialogManager
			};
			analyzerState.Analyzer.OptimizationRowSelectionEvent += OptimizerWindow_OptimizationRowSelectionEvent;
			analyzerState.Analyzer.FormClosed += OptimizerWindow_closed;
			analyzerState.Analyzer.Show();
		}

		private void OptimizerWindow_closed(object sender, FormClosedEventArgs e)
		{
			// With no window referenced, AssignPlToChart stops sending results to it.
			analyzerState.Analyzer = null;
		}

		/// <summary>
		/// Ignored unless isRunning is true. Clearing the flag first makes further selections
		/// no-ops until something sets it true again.
		/// </summary>
		private void OptimizerWindow_OptimizationRowSelectionEvent(object sender, ResultAnalyzer.OptimizationRowSelectionArgs e)
		{
			if (!isRunning.Value)
			{
				return;
			}
			isRunning.Value = false;
			statusHandler?.Invoke(this, EventArgs.Empty);
			if (Chart != null)
			{
				Chart.Cursor = beeChart.Resources.frmEditData.GetCursor('Ú', 242);
				Chart.Invalidate();
				Chart.Update();
			}
			OptionsDialogManager_OnOptimizeEnded(e);
		}

		/// <summary>
		/// Called on a thread-pool thread by Progress&lt;T&gt;. After the chart guards,
		/// Control.Invoke blocks until the chart's thread has raised ValueChanged.
		/// </summary>
		private void BacktesterDialogManager_OnOptimizeProgress(Tuple<int, int, TimeSpan> r)
		{
			if (Chart == null)
			{
				return;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 245, 243))
			{
				return;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 172, 171))
			{
				return;
			}
			if (Chart.Closing.Value)
			{
				return;
			}
			Chart.Invoke(new MethodInvoker(delegate()
			{
				BacktesterDialogManager_OnOptimizeProgress(r.Item1, r.Item2, r.Item3);
			}));
		}

		private void BacktesterDialogManager_OnOptimizeProgress(int progress, int all, TimeSpan timeRemaing)
		{
			// Subscribers receive the number of finished runs and the total. For example, 25 of
			// 100 arrives as IndexRangeEventArgs(25, 100).
			analyzerState.ValueChanged?.Invoke(this, new IndexRangeEventArgs(progress, all));
		}

		private void BacktesterDialogManager_OnOptimizeProgress(int result)
		{
		}

		/// <summary>
		/// Linear search through the last optimization's snapshots, returning the first one whose
		/// declaration name matches. It returns null when nothing matches, including before any
		/// optimization has run.
		/// </summary>
		public Param FindParam(string name)
		{
			foreach (Param param in optimizerRanges)
			{
				if (beeChart.Resources.ctlSidebarBacktest.TextMatches(ExportHelpers.GetDeclarationName(param, '\u0313', 869), name, 985, 'ϕ'))
				{
					return param;
				}
			}
			return null;
		}

		/// <summary>
		/// Copies the selected result's values into the grid rows whose names appear in
		/// e.parameters; other rows keep their values. It then reruns the backtest with them. When
		/// every row marked for optimization is covered, ValidateTrades takes the plain backtest
		/// path.
		/// </summary>
		private void btResultStrategySettingsMenuChangeClick(object sender, ResultAnalyzer.OptimizationRowSelectionArgs e)
		{
			statusHandler?.Invoke(this, EventArgs.Empty);
			if (Chart != null)
			{
				Chart.Cursor = beeChart.Resources.frmEditData.GetCursor('Ì', 228);
				Chart.Invalidate();
				Chart.Update();
			}
			Dictionary<string, string> values = e.parameters;
			if (values == null)
			{
				return;
			}
			if (grid == null)
			{
				return;
			}
			foreach (GridElement gridElement in grid.PrimaryGrid.Rows)
			{
				GridRow gridRow = gridElement as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				string name = gridRow.Cells[0].Value as string;
				string value = gridRow.Cells[1].Value as string;
				if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value))
				{
					continue;
				}
				if (values.ContainsKey(name))
				{
					value = values[name];
					gridRow.Cells[1].Value = value;
				}
			}
			string text = strategyName.Value;
			ResultAnalyzer resultAnalyzer = analyzerState.Analyzer;
			// The window reference is removed during the reset and rerun, so the P/L zeroing in
			// CanRun is not sent to it. The reference is put back before the final
			// AssignPlToChart.
			analyzerState.Analyzer = null;
			CanRun(false);
			// The trailing mode chosen in the result row replaces the one in settings for the
			// rerun.
			settings.BacktestTrailMode = e.trailingStopMode;
			// isStrategy is true, so the nested CanRun inside ValidateTrades does not ask the user
			// again.
			ValidateTrades(true, text, grid, null);
			analyzerState.Analyzer = resultAnalyzer;
			AssignPlToChart();
		}

		/// <summary>
		/// Drops the selection when the chart is unusable or the arguments are null; otherwise the
		/// apply step runs on the chart's thread through Control.Invoke.
		/// </summary>
		private void OptionsDialogManager_OnOptimizeEnded(ResultAnalyzer.OptimizationRowSelectionArgs optres)
		{
			if (Chart == null)
			{
				return;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 990, 984))
			{
				return;
			}
			if (ControllerSelectionForm.IsControlAlive(Chart, 89, 94))
			{
				return;
			}
			if (Chart.Closing.Value)
			{
				return;
			}
			if (optres == null)
			{
				return;
			}
			Chart.Invoke(new MethodInvoker(delegate()
			{
				btResultStrategySettingsMenuChangeClick(this, optres);
			}));
		}

		/// <summary>
		/// Reports a script error three ways: in the chart's status text, in the log, and in an
		/// error dialog that prefixes the error text.
		/// </summary>
		private void Script_OnBacktestError(object sender, PrinoTec.EasyScript.BacktestErrorArgs e)
		{
			beeChart.ctlChart2.RaiseStatusMessage(sender, e.Text);
			beeChart.Resources.chartStrategy.LogInfo(beeChart.Resources.ctlSidebarBacktest.ResolveLogger(279, 'ě'), e.Text, 'Þ', 249);
			beeDialogs.ShowTaskError(beeChart.Resources.chartBacktest.ResourceText18(), beeChart.Resources.chartBacktest.ResourceText17() + e.Text, true, null);
		}

		/// <summary>
		/// After the base update, also sends NetProfit and the current trailing mode to the open
		/// result window, if there is one.
		/// </summary>
		public override void AssignPlToChart()
		{
			base.AssignPlToChart();
			if (analyzerState.Analyzer != null)
			{
				analyzerState.Analyzer.NotifyResult(NetProfit, settings.BacktestTrailMode);
			}
		}

		/// <summary>
		/// A value type that carries the run's inputs and its outcome from the background task to
		/// the UI thread. The end handler reads only Result and ErrorMessage.
		/// </summary>
		internal struct OptimizationState
		{
			public OptimizationResult Result;
			public List<string> ParamNames;
			public int Attempts;
			public double StartValue;
			public double Limit;
			public TimeFrame Frame;
			public string ErrorMessage;
		}

		/// <summary>
		/// Types callers pass only as string-decoder keys.
		/// </summary>
		internal sealed class ProgressReporter
		{
		}

		internal sealed class RowSelectionHandler
		{
		}
	}
}
