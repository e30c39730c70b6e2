/*
 * Routes ribbon, menu and panel events of the main form to the form's own helpers and to static
 * helper classes. Watchlist handlers fetch the current watchlist through GetWatchlist, ignore the
 * click when it is null, and otherwise pass it on. Several handlers check a user permission first
 * and return silently when it is missing. ApplyChartSelectionToStrategy records the active dock
 * item's guid in a recent list capped at 64, applies the ribbon for that item's control, and for a
 * strategy moves an open chart to the strategy's main underlying. Both DOM openers share one flow:
 * create a book form, skip it if missing or already open, wire an order-manager callback and show
 * it.
 */
using calneVo;
using miraFen;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Each watchlist handler below uses the same guard: with no current watchlist the click
		/// does nothing.
		/// </summary>
		private void OnBrokerRibbonClick(object p, EventArgs @as)
		{
			ctlWatchlist ctlWatchlist = GetWatchlist();
			if (ctlWatchlist == null)
			{
				return;
			}
			RibbonBroker.ResetWatchlist(ctlWatchlist, 593, 567);
		}

		private void OnToolsRibbonClick(object p, EventArgs @as)
		{
			ctlWatchlist ctlWatchlist = GetWatchlist();
			if (ctlWatchlist == null)
			{
				return;
			}
			RibbonTools.RunWatchlistAction(ctlWatchlist, 'ˈ', 672);
		}

		private void OnWatchlistRibbonClick(object p, EventArgs @as)
		{
			ctlWatchlist ctlWatchlist = GetWatchlist();
			if (ctlWatchlist == null)
			{
				return;
			}
			ComponentHelpers.RefreshWatchlistView(ctlWatchlist, 'ό', 999);
		}

		private void OnVolatilityConeClick3(object p, EventArgs @as)
		{
			ctlWatchlist ctlWatchlist = GetWatchlist();
			if (ctlWatchlist == null)
			{
				return;
			}
			RibbonIcebergStrategyVolatilityCone.ExecuteWatchlistCommand(ctlWatchlist, 106, 99);
		}

		private void OnSecondToolsRibbonClick(object p, EventArgs @as)
		{
			ctlWatchlist ctlWatchlist = GetWatchlist();
			if (ctlWatchlist == null)
			{
				return;
			}
			RibbonTools.RunWatchlistAction(ctlWatchlist, 'ͥ', 780);
		}

		private void OnChooseColumnsClick(object p, EventArgs @as)
		{
			ctlWatchlist ctlWatchlist = GetWatchlist();
			if (ctlWatchlist == null)
			{
				return;
			}
			// The grid lookup may yield null, and the null-conditional call then skips
			// ChooseColumns.
			ComponentHelpers.GetWatchlistGrid(ctlWatchlist, 656, 716)?.ChooseColumns();
		}

		/// <summary>
		/// Forwards with null sender and args, while OnNewWindowClick reaches ShowDockContainer
		/// with this and EventArgs.Empty.
		/// </summary>
		private void OnRibbonActionOne(object p, EventArgs @as)
		{
			ShowDockContainer(null, null);
		}

		private void OnRibbonActionTwo(object p, EventArgs @as)
		{
			RefreshDockItems();
		}

		private void OnRibbonActionThree(object p, EventArgs @as)
		{
			CloseAllDockTabs(null, null);
		}

		/// <summary>
		/// Stores the quick access toolbar layout text in settings after every customization, so
		/// the setting always holds the latest layout.
		/// </summary>
		private void OnQatCustomize(object p, QatCustomizeDialogEventArgs @as)
		{
			beeSettings.brameDor.Window.QATLayout = RibbonNew.GetQatLayoutText(ribbonControl, 'ʠ', 'ʖ');
		}

		/// <summary>
		/// Tabs are compared by reference through object casts, so only those exact tab instances
		/// match; the report tab is checked first and returns, so at most one update runs.
		/// </summary>
		private void OnOpenStrategyRequested(object p, EventArgs @as)
		{
			if ((object)RibbonChart.GetSelectedRibbonTab(ribbonControl, 728, 'ʇ') == (object)DataItems.ReportTab)
			{
				DataItems.UpdateReportRibbon();
				return;
			}
			if ((object)RibbonChart.GetSelectedRibbonTab(ribbonControl, 162, 'ý') == (object)BrokerPanel.Tab)
			{
				BrokerPanel.UpdateConnectionButtons();
			}
		}

		/// <summary>
		/// Acts only when the first check fails and the second does not report ready; it then runs
		/// ShowWindowOnUiThread on the UI thread through Invoke, which waits until it has run.
		/// </summary>
		private void ShowWindowWhenReady()
		{
			if (!global::App.Ribbon.SettingsPanel.IsControlLive<Control>(this, 'ʚ', 691))
			{
				if (TradingSettingsPanel.IsControlReady<Control>(this, 366, 372))
				{
					return;
				}
				Invoke(new MethodInvoker(ShowWindowOnUiThread));
			}
		}

		/// <summary>
		/// A minimized window is set to Normal, sized to the primary screen's bounds and shown; any
		/// other window state is left unchanged.
		/// </summary>
		private void ShowWindowOnUiThread()
		{
			if (PowerSavingsPanel.GetWindowState<RibbonForm>(this, '\u008A', 192) == FormWindowState.Minimized)
			{
				WindowState = FormWindowState.Normal;
				Bounds = frmConnectDataFeed.GetPrimaryScreen(441, 422).Bounds;
				Show();
			}
		}

		private void OnSymbolsRefreshed()
		{
			InitializeIndicatorMenus();
		}

		private void OnSymbolSelected(object p, SymbolSelection @as)
		{
			OpenChartFromSelection(@as);
		}

		private void OnChartSelected(object p, ChartSelection @as)
		{
			OpenChartSelection(@as);
		}

		private string GetWatchlistTitle(object p, ctlWatchlist @as)
		{
			return GetWatchlistTabName(@as);
		}

		/// <summary>
		/// A null watchlist gives "", a watchlist with no matching DockContainerItem gives
		/// String.Empty, and otherwise the dock item's Name is returned.
		/// </summary>
		public string GetWatchlistTabName(ctlWatchlist watchlist)
		{
			if (watchlist == null)
			{
				return "";
			}

			DockContainerItem item = this.FindDockContainerItem(watchlist) as DockContainerItem;

			if (item == null)
			{
				return String.Empty;
			}

			return item.Name;
		}

		/// <summary>
		/// The sender is ignored; the new name is handed to SetItemText for this watchlist.
		/// </summary>
		private void SetWatchlistName(object p, ctlWatchlist @as, string by)
		{
			SetItemText(@as, by);
		}

		/// <summary>
		/// Requires the OptionStrategies permission. The view from CreateStrategyView(false) is
		/// used only when it is a ctlStrategy; any other result drops the selection.
		/// </summary>
		private void AddUnderlyingToStrategy(object p, SymbolSelection @as)
		{
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.OptionStrategies, 311, 'ě'))
			{
				return;
			}
			object obj = CreateStrategyView(false);
			if (obj is ctlStrategy)
			{
				(obj as ctlStrategy).AddUnderlying(@as);
			}
		}

		/// <summary>
		/// Only clears isLoaded.
		/// </summary>
		private void ResetPendingFlag(object p, EventArgs @as)
		{
			isLoaded = false;
		}

		/// <summary>
		/// Only a right click opens the context menu. contextMenuItem is enabled only with more
		/// than one dock item, and a null list counts as 0: one item disables it, two enable it.
		/// </summary>
		private void OnRibbonMouseDown(object p, MouseEventArgs @as)
		{
			if (RibbonIcebergStrategy3DAnalysis.GetMouseButton(@as, 374, 273) != MouseButtons.Right)
			{
				return;
			}
			List<DockContainerItem> dockItems = (List<DockContainerItem>)GetDockItems();
			int count = (dockItems != null) ? dockItems.Count : 0;
			PowerSavingsPanel.SetEnabledState<ToolStripItem>(contextMenuItem, count > 1, '\u009E', 233);
			contextMenu.Show(Cursor.Position);
		}

		/// <summary>
		/// All steps run inside one try, so any exception is logged through Logger.Main and the
		/// remaining steps are skipped.
		/// </summary>
		private void ApplyChartSelectionToStrategy()
		{
			try
			{
				DockItemMatcher matcher = new DockItemMatcher();
				// The active dock container is used first; when there is none, or it is not a
				// beeDockContainerItem so the as cast gives null, settingsPanel.LastDockItem is
				// used.
				matcher.DockItem = (DockContainerItem)RibbonIcebergStrategyVolatilityCone.GetActiveDockContainer<DotNetBarManager>(barManager, 570, 630) as beeDockContainerItem;
				if (matcher.DockItem == null)
				{
					matcher.DockItem = settingsPanel.LastDockItem as beeDockContainerItem;
				}
				// Only an item with a non-empty guid is recorded: every existing copy of its guid
				// is removed before it is appended, so it appears once, at the end.
				if (matcher.DockItem != null && RibbonIcebergStrategyFinderResults.AreGuidsDifferent(StrategyForm.GetDockGuid(matcher.DockItem, 859, '̾'), Guid.Empty, 463, 416))
				{
					settingsPanel.RecentDockGuids.RemoveAll(new Predicate<Guid>(matcher.MatchesDockGuid));
					settingsPanel.RecentDockGuids.Add(StrategyForm.GetDockGuid(matcher.DockItem, 576, 'ȥ'));
				}
				// Drops the oldest entries from the front until at most 64 remain, so 66 entries
				// lose the two at the front; this runs even when no guid was added.
				while (settingsPanel.RecentDockGuids.Count > 64)
				{
					settingsPanel.RecentDockGuids.RemoveAt(0);
				}
				// The control may be null when no dock item was found, and ApplyControlRibbon is
				// called with it in that case too.
				Control control = FindDockContainerControl(matcher.DockItem);
				ApplyControlRibbon(control, false);
				miraFen.ctlChart chart = control as miraFen.ctlChart;
				if (chart != null)
				{
					RibbonIcebergStrategyGeneral.InvokeChartAction(chart, 826, 'Ͷ');
				}
				// Any control that is not a strategy stops here, after the chart action above has
				// already run.
				ctlStrategy strategy = control as ctlStrategy;
				if (strategy == null)
				{
					return;
				}
				DataFeedGridForm.ResetStrategyView(strategy, 359, 381);
				// Syncing needs both an open chart and a strategy context; without either, nothing
				// more changes.
				miraFen.ctlChart openChart = FindOpenChart();
				if (openChart == null)
				{
					return;
				}
				if (RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 561, 570) == null)
				{
					return;
				}
				SymbolSelection symbol = null;
				// The context's main underlying symbol is preferred; the strategy's user-defined
				// main underlying is used when there is none or when the equality check against
				// null succeeds.
				bool hasMainUnderlying = RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 715, 704), 152, 201) != null;
				if (hasMainUnderlying)
				{
					symbol = global::App.Ribbon.SettingsPanel.GetSymbolSelection<Underlying>(RibbonIcebergSearchSpecificStrategyConversion.GetMainUnderlying<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(strategy, 569, 562), 426, 507), 'ķ', 307);
				}
				if (!hasMainUnderlying || frmAccountsDetails.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(symbol, null, 790, 887))
				{
					symbol = strategy.Strategy.UserDefinedMainUnderlying.Symbol;
				}
				// With no symbol from either source there is nothing to apply.
				if (symbol == null)
				{
					return;
				}
				// Skips the change when CompareForOrders returns 0, meaning the chart already
				// shows a matching symbol.
				if (openChart.ChartSelection.SymbolSelection.CompareForOrders(symbol) == 0)
				{
					return;
				}
				// The new selection starts from the chart's current one and replaces only the
				// symbol, with the value from symbol.CreateCopy().
				ChartSelection selection = new ChartSelection(openChart.ChartSelection)
				{
					SymbolSelection = ((object)symbol != null) ? symbol.CreateCopy() : null
				};
				openChart.ChangeChartSelection(selection, true);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// CreateBookForm reports through alreadyOpen whether the form already existed; an existing
		/// form is neither rewired nor shown again, while a new one gets the callback, the default
		/// Windows location and is shown. The price argument passed is 0.0.
		/// </summary>
		private void OpenDomForSymbol(object p, SymbolSelection @as)
		{
			bool alreadyOpen = false;
			FrmBaseDOM dom = RibbonOverSpreadScanner.CreateBookForm(@as, 0.0, ref alreadyOpen, 904, 899);
			if (dom == null)
			{
				return;
			}
			if (alreadyOpen)
			{
				return;
			}
			dom.OnOpenOrderManager = OpenOrderManagerFromDom;
			RibbonIcebergOptionsEvaluator2D.SetFormStartPosition<Form>(dom, FormStartPosition.WindowsDefaultLocation, 'Ʈ', 511);
			dom.Show();
		}

		private void OpenOrderManagerFromDom(object p)
		{
			ApplyOrderFeed(null, true);
		}

		/// <summary>
		/// Same flow as OpenDomForSymbol, with its own callback that also calls
		/// ApplyOrderFeed(null, true).
		/// </summary>
		private void OpenDomWindow(object p, SymbolSelection @as)
		{
			bool alreadyOpen = false;
			FrmBaseDOM dom = RibbonOverSpreadScanner.CreateBookForm(@as, 0.0, ref alreadyOpen, 706, 713);
			if (dom == null)
			{
				return;
			}
			if (alreadyOpen)
			{
				return;
			}
			dom.OnOpenOrderManager = OpenOrderManagerFromDomAlt;
			RibbonIcebergOptionsEvaluator2D.SetFormStartPosition<Form>(dom, FormStartPosition.WindowsDefaultLocation, 'ƒ', 451);
			dom.Show();
		}

		private void OpenOrderManagerFromDomAlt(object p)
		{
			ApplyOrderFeed(null, true);
		}

		/// <summary>
		/// Wraps the single string in a one-element array and loads it through LoadPortfolioFiles.
		/// </summary>
		private void SetStatusText(object p, string @as)
		{
			LoadPortfolioFiles(new string[1] { @as });
		}

		private void OnPortfolioChanged(object p, PortfolioData @as)
		{
			AddPortfolioPanel(@as);
		}

		/// <summary>
		/// This and the following handlers forward to a form method, passing this and
		/// EventArgs.Empty instead of the incoming sender and args.
		/// </summary>
		private void OnReportsClick(object p, EventArgs @as)
		{
			LoadChartsOnStartup(this, EventArgs.Empty);
		}

		private void OnSettingsClick2(object p, EventArgs @as)
		{
			OpenAnalyzerReport(this, EventArgs.Empty);
		}

		private void OnHelpClick(object p, EventArgs @as)
		{
			OpenOptimizationResult(this, EventArgs.Empty);
		}

		private void OnLogoutClick(object p, EventArgs @as)
		{
			RefreshWatchlist(this, EventArgs.Empty);
		}

		private void OnExportClick2(object p, EventArgs @as)
		{
			OnAddDocumentClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// The Scanner permission is required; without it nothing happens.
		/// </summary>
		private void OnRefreshAllClick(object p, EventArgs @as)
		{
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Scanner, 962, 'Ϯ'))
			{
				return;
			}
			RefreshScannerView();
		}

		private void OnCalculatorClick(object p, EventArgs @as)
		{
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.OptionStrategies, 225, 'Í'))
			{
				return;
			}
			// The dialog argument is produced at run time by DecodeText.
			ShowOpenDialog(frmCalcoliRapidi.DecodeText(6, 1569610251, 4));
		}

		/// <summary>
		/// The OptionStrategies permission is required before ScanStrategyFolder runs.
		/// </summary>
		private void OnResetLayoutClick2(object p, EventArgs @as)
		{
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.OptionStrategies, 687, 'ʃ'))
			{
				return;
			}
			ScanStrategyFolder();
		}

		private void OnAboutClick(object p, EventArgs @as)
		{
			RouteActivePart(this, EventArgs.Empty);
		}

		private void OnNewWindowClick(object p, EventArgs @as)
		{
			ShowDockContainer(this, EventArgs.Empty);
		}

		private void OnCloseAllClick(object p, EventArgs @as)
		{
			OnSaveWorkspaceClick(this, EventArgs.Empty);
		}

		private void OnSaveLayoutClick(object p, EventArgs @as)
		{
			UpdateDockContainers();
		}

		private void OnLoadLayoutClick(object p, EventArgs @as)
		{
			ResetActiveItem(this, EventArgs.Empty);
		}

		private void OnOptionsClick2(object p, EventArgs @as)
		{
			InitializeAnalyzer(this, EventArgs.Empty);
		}

		private void OnTradingRulesClick(object p, EventArgs @as)
		{
			OnDataManagerClick(this, EventArgs.Empty);
		}

		private void OnAlertsClick(object p, EventArgs @as)
		{
			OnNewDocumentClick(this, EventArgs.Empty);
		}

		private void OnBackupClick(object p, EventArgs @as)
		{
			// The ChartSelector permission gates opening the chart selector.
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.ChartSelector, 388, 'ƨ'))
			{
				return;
			}
			OpenChartSelector(this, EventArgs.Empty);
		}

		private void OnSyncClick(object p, EventArgs @as)
		{
			OnResetClick(this, EventArgs.Empty);
		}
	}
}
