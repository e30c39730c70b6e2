/*
 * Ribbon click handlers for the main form, nearly all of which follow one pattern. Each looks up a
 * target (the watchlist control, the active chart from GetActiveChart, or the chart control from
 * GetChartControl) and returns silently when it is null. Otherwise it passes the target and two
 * fixed arguments to a static helper. Several handlers differ only in those fixed arguments, so
 * buttons that share a helper are told apart by them alone. A few handlers forward to other form
 * methods with null or placeholder arguments, and CreateChartFromTemplate builds and docks a new
 * chart from the active chart's template. The static constructor sets the shared static state
 * before any instance exists.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using calneVo;
using miraFen;
using zalneBex;
using dalmeRel;
using brameDor;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Opens the panel when either permission check passes; with || the second check runs only
		/// when the first returns false.
		/// </summary>
		private void RefreshAccountPanels(object sender, EventArgs e)
		{
			if (frmAccountsDetails.HasPermission(UserPermissions.Dpd, 'ɓ', 578) || frmAccountsDetails.HasPermission(UserPermissions.Professional, '\u0005', 20))
			{
				this.OpenDpdPanel();
			}
		}

		/// <summary>
		/// Same two-check gate as RefreshAccountPanels, but with a different permission pair and a
		/// different panel to open.
		/// </summary>
		private void RefreshTradePanels(object sender, EventArgs e)
		{
			if (frmAccountsDetails.HasPermission(UserPermissions.MarketStrategy, 'ȟ', 526) || frmAccountsDetails.HasPermission(UserPermissions.Professional, 'ƶ', 423))
			{
				OpenMarketStrategyPanel();
			}
		}

		/// <summary>
		/// Watchlist handlers: with no watchlist control, the click does nothing and no helper is
		/// called.
		/// </summary>
		private void ShowWatchlistAnalysisGrid(object sender, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}
			RibbonIcebergStrategyGridAnalysis.ShowAnalysisGrid(watchlist, 'Ő', 361);
		}

		private void ShowWatchlistSidebarExpert(object sender, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}
			// ShowWatchlistSidebarExpertPanel calls the same helper, so the two trailing arguments
			// are the only difference between the two buttons.
			ctlSidebarExpert.ShowSidebarExpert(watchlist, 'Β', 1018);
		}

		private void ShowWatchlistSidebarExpertPanel(object sender, EventArgs e)
		{
			ctlWatchlist watchlist = GetWatchlistControl();
			if (watchlist == null)
			{
				return;
			}
			ctlSidebarExpert.ShowSidebarExpert(watchlist, '˭', 644);
		}

		private void ForwardWatchlistClick(object sender, EventArgs e)
		{
			// Passes the original sender and event args through unchanged, so the target sees the
			// real ribbon item as sender.
			OnConnectDataFeed(sender, e);
		}

		private void ForwardWatchlistSelection(object sender, EventArgs e)
		{
			ResetDockSite(sender, e);
		}

		private void ResetChartFilter(object sender, EventArgs e)
		{
			// Null means no preset argument is passed to ShowChartSelector.
			ShowChartSelector(null);
		}

		private void ResetChartSearch(object sender, EventArgs e)
		{
			// Reuses the load handler directly, with both sender and args discarded as null.
			OnRibbonLoad(null, null);
		}

		private void ResetChartView(object sender, EventArgs e)
		{
			OnSelectChartClicked(null, null);
		}

		/// <summary>
		/// Builds a new document chart from the active chart's template; any failure along the way
		/// is only logged.
		/// </summary>
		private void CreateChartFromTemplate(object sender, EventArgs e)
		{
			try
			{
				ctlChart activeChart = GetActiveChart();
				ChartTemplate template;
				// With no active chart the template stays null and the method returns at the next
				// check.
				if (activeChart == null)
				{
					template = null;
				}
				else
				{
					template = RibbonNew.GetTemplate(activeChart, true, 'ȯ', 'ɺ');
				}
				if (template == null)
				{
					return;
				}
				// The ?. makes this true both when GetSelection returns null and when its
				// SymbolSelection is null, so a chart is never built without a symbol selection.
				if (DataManagerExt.AreEqual(chartSignal.GetSelection(template, 773, '̜')?.SymbolSelection, (SymbolSelection)null, 'û', 219))
				{
					return;
				}
				// GetSelection is called again here rather than reused from the check above, with
				// different trailing arguments. The new chart also gets the template's
				// HistoricalDataID as a non-null Guid?.
				ctlChart chart = new ctlChart(chartSignal.GetSelection(template, 452, 'ǝ'), new Guid?(template.HistoricalDataID));
				// Makes the new chart fill whatever host it is docked into.
				frmCalcoliRapidiCommissioni.SetDock<Control>(chart, DockStyle.Fill, 'k', 89);
				// The orders symbol is considered only when the template has one. Otherwise the
				// chart keeps its own default.
				if (RibbonOverSpreadWatchlist.AreNotEqual(RibbonBroker.GetOrdersSymbol(template, 'ο', 'Γ'), (SymbolSelection)null, 246, 'è'))
				{
					IDataFeed dataFeed = (IDataFeed)RibbonIcebergStrategyFinder.FindDataFeed(RibbonBroker.GetOrdersSymbol(template, '\u0381', 'έ'), 'ɑ', 'ɓ');
					// Both conditions must hold: a data feed is found for the orders symbol, and
					// that feed's comparison says it differs from the chart symbol (nonzero). If
					// the feed reports them equal, OrdersSymbolSelection is left unset.
					if (dataFeed != null && dataFeed.CompareOrderSymbols(RibbonBroker.GetOrdersSymbol(template, '͜', 'Ͱ'), template.Selection.SymbolSelection) != 0)
					{
						// Assigns the template's OrdersSymbol property directly, not the value
						// returned by GetOrdersSymbol.
						chart.OrdersSymbolSelection = template.OrdersSymbol;
					}
				}
				// The template is attached before events are subscribed and before docking, so the
				// chart already holds it when it is shown.
				chart.AutoApplyTemplate = template;
				SubscribeChartEvents(chart);
				// Docking is the last step, so an exception in any earlier step leaves no new dock
				// item. The chart's Title and ID are passed through to the dock item.
				this.CreateDockItem(chart, chart.Title, DockSide.Document, chart.ID);
			}
			catch (Exception ex)
			{
				// Exceptions are caught and logged but never rethrown, so the ribbon click always
				// completes.
				Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// Active-chart handlers: each returns without side effects when there is no active chart.
		/// </summary>
		private void ShowChartGridAnalysis(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// ShowChartSimpleGridAnalysis, ShowChartSimpleGridAnalysisB and
			// ShowChartSimpleGridAnalysisC call the same helper and differ only in these two
			// arguments.
			RibbonIcebergStrategySimpleGridAnalysis.ShowSimpleGridAnalysis(chart, 'Ǭ', 493);
		}

		private void OpenChartInWorkspace(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// OpenChartInWorkspace, OpenChartInWorkspaceAlt and OpenChartWorkspaceB share this
			// call and differ only in the trailing numbers.
			GlobalWorkspace.OpenInWorkspace(chart, 755, 650);
		}

		private void ShowChartFinderResults(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// The ShowChartFinderResults variants all route through this one helper with distinct
			// argument pairs.
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 307, 'Ė');
		}

		private void ShowChartFinderResultsAlt(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 330, 'Ŭ');
		}

		private void ClearChartSelectionIndex(object sender, EventArgs e)
		{
			// Null with -1 is passed instead of a search result and index.
			AddIndicatorFromSearch(null, -1);
		}

		private void OpenChartInWorkspaceAlt(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			GlobalWorkspace.OpenInWorkspace(chart, 981, 943);
		}

		private void ShowChartFinderResultsThird(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 733, '˺');
		}

		private void ShowChartStrategyA(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// The four ShowChartStrategy handlers (A to D) differ only in the numeric pair passed
			// here.
			chartStrategy.ShowStrategy(chart, 258, 301);
		}

		private void ShowChartSimpleGridAnalysis(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategySimpleGridAnalysis.ShowSimpleGridAnalysis(chart, 'Ŭ', 366);
		}

		private void DispatchChartA(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// DispatchChartA and DispatchChartB share this call with different argument pairs.
			OrderConfirmationPanel.RefreshChartOverlays(chart, 896, 1007);
		}

		private void ShowChartFinderResultsFourth(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 162, '\u008A');
		}

		private void UpdateChartAppsCounter(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// Calls OpenWorkspace, a different method from the OpenInWorkspace used by the
			// handlers above.
			GlobalWorkspace.OpenWorkspace(chart, 713, 712);
		}

		private void ShowChartDataManager(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// ShowChartDataManager and ShowChartDataManagerB differ only in these arguments.
			DataManagerExt.ShowDataManager(chart, 12, '\0');
		}

		private void ShowChartFinderResultsFifth(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 952, 'Α');
		}

		private void ShowChartFinderResultsSixth(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 891, '͑');
		}

		private void ShowChartStrategyB(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			chartStrategy.ShowStrategy(chart, 777, 825);
		}

		private void ShowChartStrategyC(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			chartStrategy.ShowStrategy(chart, 982, 999);
		}

		private void ShowChartSplash(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			SplashScreen.ShowSplash(chart, 696, 'ˏ');
		}

		private void DispatchChartB(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			OrderConfirmationPanel.RefreshChartOverlays(chart, 129, 241);
		}

		private void OpenChartWorkspaceB(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			GlobalWorkspace.OpenInWorkspace(chart, 303, 340);
		}

		private void ShowChartStrategyD(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			chartStrategy.ShowStrategy(chart, 239, 221);
		}

		private void ShowChartSimpleGridAnalysisB(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategySimpleGridAnalysis.ShowSimpleGridAnalysis(chart, 'Õ', 214);
		}

		private void ShowChartDataManagerB(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			DataManagerExt.ShowDataManager(chart, 453, 'ǈ');
		}

		private void ShowChartFinderResultsSeventh(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 651, 'ʠ');
		}

		private void OpenChartWorkspaceC(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			GlobalWorkspace.OpenWorkspace(chart, 272, 274);
		}

		private void ShowChartImages(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			frmMainImages.ShowImages(chart, 163, '\u0092');
		}

		private void ShowChartSimpleGridAnalysisC(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategySimpleGridAnalysis.ShowSimpleGridAnalysis(chart, 'Ō', 328);
		}

		private void ShowChartOverSpreadView(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// ShowChartOverSpreadView and ShowChartOverSpreadViewB share this call.
			// ShowChartOverSpreadViewC uses ShowOverSpreadViewAlt instead.
			RibbonOverSpreadView.ShowOverSpreadView(chart, 827, 801);
		}

		private void ShowChartOverSpreadViewB(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonOverSpreadView.ShowOverSpreadView(chart, 434, 425);
		}

		/// <summary>
		/// Unlike the handlers above, this one does not return on a missing chart. The helper call
		/// is skipped, but RefreshChart still runs.
		/// </summary>
		private void OpenFirstChartAndWorkspace(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart != null)
			{
				GlobalWorkspace.OpenInWorkspace(chart, 837, 825);
			}
			// GetActiveChart is queried a second time here, and its result, which may be null,
			// goes straight to RefreshChart.
			ChartPanel.RefreshChart(GetActiveChart());
		}

		/// <summary>
		/// Same skip-then-refresh shape as OpenFirstChartAndWorkspace, with RefreshChartOverlays as
		/// the conditional step.
		/// </summary>
		private void DispatchFirstChartAndUpdate(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart != null)
			{
				OrderConfirmationPanel.RefreshChartOverlays(chart, 73, 56);
			}
			ChartPanel.RefreshChart(GetActiveChart());
		}

		private void OpenFirstChartWorkspace(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart != null)
			{
				GlobalWorkspace.OpenInWorkspace(chart, 189, 192);
			}
			ChartPanel.RefreshChart(GetActiveChart());
		}

		private void ShowFirstChartImages(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart != null)
			{
				frmMainImages.ShowImages(chart, 585, 'ɻ');
			}
			ChartPanel.RefreshChart(GetActiveChart());
		}

		/// <summary>
		/// Conditional OpenWorkspace call, followed by the unconditional RefreshChart on a fresh
		/// GetActiveChart result.
		/// </summary>
		private void UpdateFirstChartCharTable(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart != null)
			{
				GlobalWorkspace.OpenWorkspace(chart, 27, 24);
			}
			ChartPanel.RefreshChart(GetActiveChart());
		}

		private void ShowFirstChartSplash(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart != null)
			{
				SplashScreen.ShowSplash(chart, 598, 'Ȯ');
			}
			ChartPanel.RefreshChart(GetActiveChart());
		}

		private void ShowStartupMessage(object sender, EventArgs e)
		{
			// Passes null with true to LoadOrderManagers; the event's sender and args are not
			// used.
			LoadOrderManagers(null, true);
		}

		private void ShowChartOverSpreadViewC(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			// Uses ShowOverSpreadViewAlt rather than ShowOverSpreadView, with a char as its last
			// argument.
			RibbonOverSpreadView.ShowOverSpreadViewAlt(chart, 843, '͗');
		}

		private void ShowChartFinderResultsEighth(object sender, EventArgs e)
		{
			ctlChart chart = GetActiveChart();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyFinderResults.ShowFinderResults(chart, 180, '\u0098');
		}

		private void ShowSettingsDialog(object sender, EventArgs e)
		{
			// Opens the selection dialog with a null argument; nothing from the click event is
			// passed.
			ShowChartSelectionDialog(null);
		}

		private void RunStartupChecks(object sender, EventArgs e)
		{
			// Runs LoadCharts with no arguments. sender and e are ignored.
			LoadCharts();
		}

		/// <summary>
		/// Chart-control handlers: these use GetChartControl, which returns a beeChart.ctlChart2,
		/// not the ctlChart from GetActiveChart. They also return silently on null.
		/// </summary>
		private void ShowAboutForChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			// This is the frmAbout under brameDor.Resources.Forms, called with an empty string.
			// The ShowVersion handlers below call brameDor.frmAbout, a different type.
			brameDor.Resources.Forms.frmAbout.ShowAbout(chart, string.Empty, 756, 669);
		}

		private void ShowAboutVersion(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			// The ShowAboutVersion handlers (plain, B, C and D) call the same method and differ
			// only in these two numbers.
			brameDor.frmAbout.ShowVersion(chart, 944, 896);
		}

		private void ConnectDataFeedA(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			// ConnectDataFeedA, ConnectDataFeedB and ConnectDataFeedC share this call with
			// different char pairs.
			frmConnectDataFeed.ConnectDataFeed(chart, '˰', 'ʽ');
		}

		private void ShowAboutVersionB(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			brameDor.frmAbout.ShowVersion(chart, 1011, 962);
		}

		private void ShowSettingsMessagesChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			// ShowSettingsMessagesChart and ShowSettingsMessagesChartB differ only in these
			// arguments.
			CtlSettingsMessages.ShowMessages(chart, 166, 249);
		}

		private void ConnectDataFeedB(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			frmConnectDataFeed.ConnectDataFeed(chart, 'ʜ', '˒');
		}

		private void ShowAboutVersionC(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			brameDor.frmAbout.ShowVersion(chart, 260, 310);
		}

		private void ShowVolatilitySkewChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			// ShowVolatilitySkewChart and ShowVolatilitySkewChartB share this helper with
			// different arguments.
			RibbonIcebergStrategyVolatilitySkew.ShowVolatilitySkew(chart, '˵', 743);
		}

		private void ShowDefaultSettings(object sender, EventArgs e)
		{
			// Calls the add-indicator handler with null sender and args.
			OnAddIndicator(null, null);
		}

		private void ShowVolatilitySkewChartB(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			RibbonIcebergStrategyVolatilitySkew.ShowVolatilitySkew(chart, 'Ì', 223);
		}

		private void OptimizeParametersChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			frmOptimizeParameter.OptimizeParameters(chart, 84, '+');
		}

		private void ShowSettingsMessagesChartB(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			CtlSettingsMessages.ShowMessages(chart, 1023, 927);
		}

		private void ShowSignalChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			chartSignal.ShowSignal(chart, 180, 'É');
		}

		private void ShowBrokerChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			RibbonBroker.ShowBroker(chart, 751, 689);
		}

		private void ShowAboutVersionD(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			brameDor.frmAbout.ShowVersion(chart, 601, 618);
		}

		private void ConnectDataFeedC(object sender, EventArgs e)
		{
			beeChart.ctlChart2 chart = GetChartControl();
			if (chart == null)
			{
				return;
			}
			frmConnectDataFeed.ConnectDataFeed(chart, 'Ű', 'Ŀ');
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is accessed. It
		/// puts the shared statics into their starting state: empty strings, an empty concurrent
		/// map and both instance references null.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static MainRibbonForm()
		{
			lastStatusText = string.Empty;
			// The shared string starts as empty, not null, inside its thread-safe wrapper.
			SharedState = new ThreadSafeObject<string>(string.Empty);
			// ConcurrentDictionary allows count updates per form from more than one thread. Each
			// form instance is a key with an int value.
			FormRefCounts = new ConcurrentDictionary<MainRibbonForm, int>();
			// Instance and Instance2 start unset and are null until assigned.
			Instance = null;
			Instance2 = null;
		}
	}
}
