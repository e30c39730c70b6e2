/*
 * Ribbon command handlers for the main ribbon form, plus the static constructor that sets the
 * form's shared static state. Most handlers fetch a target first: the watchlist grid, the chart
 * from GetActiveChart, or the chart from get_ChartControl. If there is no target they return
 * silently; otherwise they pass it to a helper class with a fixed pair of extra arguments. Others
 * forward the click to a form method, usually with null arguments. CreateChartFromTemplate builds
 * and docks a new chart from the active chart's template, and two permission handlers gate their
 * action on user authorization.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using calneVo;
using miraFen;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Runs once, before the type's static members are first used, so SelectedSymbol and
		/// ActiveWindowName start as empty strings rather than null.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static MainRibbonForm()
		{
			SelectedSymbol = string.Empty;
			// ActiveWindowName is held in a ThreadSafeObject wrapper instead of a plain string
			// field, so readers go through that wrapper.
			ActiveWindowName = new ThreadSafeObject<string>(string.Empty);
			// ActiveWindows maps each form instance to an int; ConcurrentDictionary lets several
			// threads add and remove entries without outside locking.
			ActiveWindows = new ConcurrentDictionary<MainRibbonForm, int>();
			// Both instance references start null, so any code that reads them must handle null
			// until they are assigned.
			Instance = null;
			Instance2 = null;
		}

		/// <summary>
		/// Opens the symbol data feed only when the user holds VolatilityFinder or FullSuite. The
		/// second check runs only if the first fails, and when both fail the click does nothing.
		/// </summary>
		private void ApplyStrategyPermissions(object p, EventArgs e)
		{
			if (!ctlSidebarStrategy.IsUserAuthorized(UserPermissions.VolatilityFinder, 866, '\u037D')
				&& !ctlSidebarStrategy.IsUserAuthorized(UserPermissions.FullSuite, 815, '\u0330'))
			{
				return;
			}
			OpenSymbolDataFeed();
		}

		/// <summary>
		/// Same gate as ApplyStrategyPermissions, but it checks StrategyFinder or FullSuite and
		/// then opens the market strategy.
		/// </summary>
		private void ApplyTradePermissions(object p, EventArgs e)
		{
			if (!ctlSidebarStrategy.IsUserAuthorized(UserPermissions.StrategyFinder, 747, '\u02F4')
				&& !ctlSidebarStrategy.IsUserAuthorized(UserPermissions.FullSuite, 921, '\u0386'))
			{
				return;
			}
			OpenMarketStrategy();
		}

		/// <summary>
		/// get_WatchlistControl can return null when there is no watchlist grid, so the command is
		/// skipped in that case.
		/// </summary>
		private void NotifyWatchlistOldFormat(object p, EventArgs e)
		{
			var grid = get_WatchlistControl();
			if (grid is null) { return; }

			frmOldFileFormatNotification.RunWatchlistCommand(grid, '\u0347', 829);
		}

		/// <summary>
		/// Uses the same null guard as the other watchlist handlers, then runs the ribbon tool on
		/// the grid.
		/// </summary>
		private void ShowWatchlistTools(object p, EventArgs e)
		{
			var grid = get_WatchlistControl();
			if (grid is null) { return; }

			RibbonTools.RunWatchlistTool(grid, 795, 788);
		}

		/// <summary>
		/// Calls the same notification command as NotifyWatchlistOldFormat, only with a different
		/// argument pair.
		/// </summary>
		private void NotifyWatchlistLegacyFormat(object p, EventArgs e)
		{
			var grid = get_WatchlistControl();
			if (grid is null) { return; }

			frmOldFileFormatNotification.RunWatchlistCommand(grid, '\u008E', 245);
		}

		/// <summary>
		/// Passes the original sender and event args through unchanged.
		/// </summary>
		private void ForwardChartEvent(object p, EventArgs e)
		{
			HandleChartEvent(p, e);
		}

		/// <summary>
		/// Despite its name, this forwards the click straight to ShutdownServices with the same
		/// sender and args.
		/// </summary>
		private void ForwardWatchlistEvent(object p, EventArgs e)
		{
			ShutdownServices(p, e);
		}

		/// <summary>
		/// Calls ShowChartDialog with null, so the dialog gets no preset value.
		/// </summary>
		private void ResetCharts(object p, EventArgs e)
		{
			ShowChartDialog(null);
		}

		/// <summary>
		/// Calls RefreshChartsOnLoad with null sender and args, as if from code rather than a real
		/// load event.
		/// </summary>
		private void ReloadLayout(object p, EventArgs e)
		{
			RefreshChartsOnLoad(null, null);
		}

		private void RefreshSymbols(object p, EventArgs e)
		{
			OnChartSettingsClick(null, null);
		}

		/// <summary>
		/// Builds a new docked chart from the active chart's template. Any step that finds nothing
		/// ends the method quietly, and any exception is logged rather than raised.
		/// </summary>
		private void CreateChartFromTemplate(object p, EventArgs e)
		{
			try
			{
				var chart = GetActiveChart();
				// The template is requested only when a chart exists, so a missing chart and a
				// missing template both lead to the same early return.
				ChartTemplate template = chart is null ? null : ctlSidebarStrategy.GetChartTemplate(chart, true, 131, 179);
				if (template is null)
				{
					return;
				}

				// The null-conditional yields null when GetSelection returns null, so a missing
				// selection and a null SymbolSelection both stop here before a chart is built.
				if (RibbonOrderManager.AreEqual<SymbolSelection, SymbolSelection>(RibbonNewsReader.GetSelection(template, 83, 119)?.SymbolSelection, null, 730, 677))
				{
					return;
				}

				// The selection is fetched again with a different argument pair for the
				// constructor, and DockStyle.Fill makes the chart fill its dock container.
				var control = new ctlChart(RibbonNewsReader.GetSelection(template, 665, 701), template.HistoricalDataID) { Dock = DockStyle.Fill, };

				// An orders symbol is considered only when the template has one, that is, when it
				// differs from null.
				if (RibbonOverSpreadScanner.AreDifferent<SymbolSelection, SymbolSelection>(RibbonOverSpreadScanner.GetOrdersSymbol(template, 459, 406), null, 236, 186))
				{
					// The as cast yields null if the returned feed is not an IDataFeed, and the
					// null check below then skips the override.
					var dataFeed = ctlSidebarStrategy.GetDataFeed(RibbonOverSpreadScanner.GetOrdersSymbol(template, 1009, 940), 804, 865) as IDataFeed;
					// A nonzero comparison means the orders symbol differs from the chart's own
					// symbol, so only then does the chart get a separate orders symbol.
					if (dataFeed != null
						&& dataFeed.CompareOrderSymbols(RibbonOverSpreadScanner.GetOrdersSymbol(template, 290, 383), template.Selection.SymbolSelection) != 0)
					{
						control.OrdersSymbolSelection = template.OrdersSymbol;
					}
				}

				// The template is set before event wiring and docking, so the chart already has it
				// when it is placed in its container.
				control.AutoApplyTemplate = template;
				WireChartEvents(control);
				CreateDockContainer(control, control.Title, ChartDisplayMode.Chart, control.ID);
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, so a failed template load does not leave
				// the ribbon click handler.
				Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// From here on, each chart handler reads GetActiveChart, returns when it is null, and
		/// passes the chart to one helper with its own fixed argument pair. Some helpers are
		/// reached from several handlers that differ only in that pair.
		/// </summary>
		private void OpenSimpleGridAnalysis(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategySimpleGridAnalysis.OpenSimpleGridAnalysis(chart, 586, 637);
		}

		private void OpenBacktestChart(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			chartBacktest.OpenBacktest(chart, 170, 157);
		}

		private void OpenOptimizeParameter(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			frmOptimizeParameter.OpenOptimizeParameter(chart, 493, 499);
		}

		private void OpenChartStrategy(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			// Despite the handler's name, the chart goes to MainTabbedForm.SaveChartTemplate.
			MainTabbedForm.SaveChartTemplate(chart, 347, 348);
		}

		/// <summary>
		/// Calls AddIndicatorToChart with null and -1 and does not look up the active chart first.
		/// </summary>
		private void ResetChartSelection(object p, EventArgs e)
		{
			AddIndicatorToChart(null, -1);
		}

		private void OpenChartAnalysis(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			WelcomeView.RunChartCommand(chart, '\u0138', 317);
		}

		private void OpenOptimizeAndWebSettings(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			frmOptimizeParameter.OpenOptimizeParameter(chart, 943, 944);
		}

		private void OpenBacktestChartAlt(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }

			chartBacktest.OpenBacktest(chart, 367, 343);
		}

		private void OpenOptimizeParameterAlt(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }

			frmOptimizeParameter.OpenOptimizeParameter(chart, 333, 365);
		}

		private void OpenBacktestChartFromRange(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			chartBacktest.OpenBacktest(chart, 199, 254);
		}

		private void OpenStrategyVolatility(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			ctlSidebarStrategy.OpenStrategy(chart, '\u00DE', 155);
		}

		private void OpenStrategyChartGrid(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			OrderConfirmationOptions.DrawChartVerticalLine(chart, '-', '\u0010');
		}

		private void OpenVolatilitySmile(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategyVolatilitySmile.OpenVolatilitySmile(chart, '\u014C', '\u016F');
		}

		private void OpenStrategyGreeks(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			ctlSidebarStrategy.OpenStrategy(chart, '\u01F2', 436);
		}

		private void OpenChartAnalysisB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			WelcomeView.RunChartCommand(chart, '\u008A', 140);
		}

		private void OpenStrategyFinder(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategyFinder.OpenStrategyFinder(chart, '\u01A3', 498);
		}

		private void OpenVolatilitySmileB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategyVolatilitySmile.OpenVolatilitySmile(chart, '\u00D5', '\u00F1');
		}

		private void OpenChartAnalysisC(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			WelcomeView.RunChartCommand(chart, '\u032C', 811);
		}

		private void OpenStrategyGreeksB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			ctlSidebarStrategy.OpenStrategy(chart, '\u01D4', 403);
		}

		private void OpenStrategyGreeksC(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			ctlSidebarStrategy.OpenStrategy(chart, '\u02EC', 676);
		}

		private void OpenChartCharts(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonChart.OpenChartAnalysis(chart, 263, 337);
		}

		private void OpenChartAnalysisD(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			WelcomeView.RunChartCommand(chart, '\u0146', 334);
		}

		private void OpenStrategyGreeksD(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			ctlSidebarStrategy.OpenStrategy(chart, '\u0097', 222);
		}

		private void OpenVolatilitySmileC(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategyVolatilitySmile.OpenVolatilitySmile(chart, '\u01A4', '\u0181');
		}

		private void OpenOptimizeParameterB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			frmOptimizeParameter.OpenOptimizeParameter(chart, 986, 1019);
		}

		private void OpenStrategyFinderB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategyFinder.OpenStrategyFinder(chart, '\u00A5', 247);
		}

		private void OpenChartAnalysisE(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			WelcomeView.RunChartCommand(chart, 'D', 77);
		}

		private void OpenOptimizeParameterC(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			frmOptimizeParameter.OpenOptimizeParameter(chart, 443, 409);
		}

		private void OpenChartsB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonChart.OpenChartAnalysis(chart, 118, 33);
		}

		/// <summary>
		/// Unlike the handlers above, this does not return on a null chart. The refresh always
		/// runs, and it calls GetActiveChart again, so it refreshes whatever chart is active after
		/// the helper returns, which may be null.
		/// </summary>
		private void OpenVolatilitySmileD(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart != null)
			{
				RibbonIcebergStrategyVolatilitySmile.OpenVolatilitySmile(chart, '\u0158', '\u017E');
			}
			ChartRefresher.Refresh(GetActiveChart());
		}

		/// <summary>
		/// Has the same shape as OpenVolatilitySmileD: an optional backtest call, then an
		/// unconditional refresh of the freshly queried active chart.
		/// </summary>
		private void OpenBacktestChartLoop(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart != null)
			{
				chartBacktest.OpenBacktest(chart, 216, 226);
			}
			ChartRefresher.Refresh(GetActiveChart());
		}

		/// <summary>
		/// The analysis command runs only with a chart, but the refresh after it runs in every
		/// case.
		/// </summary>
		private void OpenChartAnalysisLoop(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart != null)
			{
				WelcomeView.RunChartCommand(chart, '\u0301', 843);
			}
			ChartRefresher.Refresh(GetActiveChart());
		}

		/// <summary>
		/// Same guarded-call-then-refresh shape, calling RibbonChart.OpenChartAnalysis.
		/// </summary>
		private void OpenChartsLoop(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart != null)
			{
				RibbonChart.OpenChartAnalysis(chart, 429, 501);
			}
			ChartRefresher.Refresh(GetActiveChart());
		}

		/// <summary>
		/// Identical to OpenChartsLoop except for its argument pair.
		/// </summary>
		private void OpenChartsLoopB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart != null)
			{
				RibbonChart.OpenChartAnalysis(chart, 751, 694);
			}
			ChartRefresher.Refresh(GetActiveChart());
		}

		/// <summary>
		/// Identical to OpenBacktestChartLoop except for its argument pair.
		/// </summary>
		private void OpenBacktestChartLoopB(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart != null)
			{
				chartBacktest.OpenBacktest(chart, 249, 194);
			}
			ChartRefresher.Refresh(GetActiveChart());
		}

		/// <summary>
		/// Calls BindDataFeed with a null first argument and true.
		/// </summary>
		private void ResetChartsAlt(object p, EventArgs e)
		{
			BindDataFeed(null, true);
		}

		/// <summary>
		/// Shares the guard-and-dispatch pattern, sending the chart to the hedging settings helper.
		/// </summary>
		private void OpenHedgingSettings(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			RibbonIcebergStrategyHedgingSettings.OpenHedgingSettings(chart, 236, 197);
		}

		private void OpenChartAnalysisF(object p, EventArgs e)
		{
			var chart = GetActiveChart();
			if (chart is null) { return; }
			WelcomeView.RunChartCommand(chart, '\u033A', 817);
		}

		/// <summary>
		/// Calls OpenChartDialog with null, so it has no preset value, the same as ResetCharts does
		/// with ShowChartDialog.
		/// </summary>
		private void ReloadChartsAlt(object p, EventArgs e)
		{
			OpenChartDialog(null);
		}

		/// <summary>
		/// Restores the ribbon charts without reading any chart or argument.
		/// </summary>
		private void RefreshLayoutAlt(object p, EventArgs e)
		{
			RestoreRibbonCharts();
		}

		/// <summary>
		/// From here on, handlers read get_ChartControl instead of GetActiveChart, but keep the
		/// same return-on-null guard.
		/// </summary>
		private void OpenTpoChart(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			// The TPO helper gets an empty string along with its fixed char and int arguments.
			RibbonTPO.OpenTpoChart(chart, string.Empty, '\u03F5', 896);
		}

		private void OpenTpoChartB(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			AlertSettingsPanel.RunChartAction(chart, '\u018D', 416);
		}

		private void OpenWhatIfChart(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			// Here the argument order is int then char, the reverse of several other helpers.
			RibbonIcebergStrategyWhatIf.OpenWhatIf(chart, 515, '\u0273');
		}

		private void OpenOptimizationEstimate(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			ctlOptimizationEstimate.OpenOptimizationEstimate(chart, '\u009C', 181);
		}

		private void OpenChartsC(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			RibbonIcebergStrategyCharts.OpenCharts(chart, 808, 785);
		}

		private void OpenGlobalLayout(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			FormGlobalLayout.OpenGlobalLayout(chart, '\u01D4', 452);
		}

		private void OpenGlobalLayoutB(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			FormGlobalLayout.OpenGlobalLayout(chart, '\u0210', 513);
		}

		private void OpenVegaInOut(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			// Passes two plain characters, 'u' and 'c', as its fixed arguments.
			RibbonIcebergStrategyVegaInOut.OpenVegaInOut(chart, 'u', 'c');
		}

		/// <summary>
		/// Calls ResetChartsLayout with null sender and args, without a chart lookup.
		/// </summary>
		private void ResetChartsB(object p, EventArgs e)
		{
			ResetChartsLayout(null, null);
		}

		/// <summary>
		/// Uses the same guard as OpenOptimizationEstimate, written in block form, with a different
		/// argument pair.
		/// </summary>
		private void OpenOptimizationEstimateB(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null)
			{
				return;
			}
			ctlOptimizationEstimate.OpenOptimizationEstimate(chart, '\u01A7', 397);
		}

		/// <summary>
		/// Identical to OpenChartsC except for its argument pair.
		/// </summary>
		private void OpenChartsD(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null)
			{
				return;
			}
			RibbonIcebergStrategyCharts.OpenCharts(chart, 155, 161);
		}

		/// <summary>
		/// The third global-layout handler; it differs from the other two only in its argument
		/// pair.
		/// </summary>
		private void OpenGlobalLayoutC(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null)
			{
				return;
			}
			FormGlobalLayout.OpenGlobalLayout(chart, '\u0223', 561);
		}

		/// <summary>
		/// Sends the chart from get_ChartControl to the comparison helper, or does nothing when
		/// there is none.
		/// </summary>
		private void OpenComparisonChart(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			RibbonIcebergStrategyComparison.OpenComparison(chart, 755, 655);
		}

		/// <summary>
		/// Calls the same alert panel action as OpenTpoChartB, with a different argument pair.
		/// </summary>
		private void OpenChartAnalysisG(object p, EventArgs e)
		{
			var chart = get_ChartControl();
			if (chart is null) { return; }
			AlertSettingsPanel.RunChartAction(chart, '\u039A', 948);
		}
	}
}
