/*
 * Click handlers for the main ribbon form's menu items. Most of them forward to other form methods
 * or open a new control in a dock item. Several fetch the historical/implied comparison control
 * and act on it only when one is returned. Some handlers run only when the user holds certain
 * permissions. UpdateWhatIfSettings copies the analysis date from the alerts tab into the strategy
 * control's what-if settings and then refreshes the days label.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using garraTra;
using calneVo;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.Controls;
using static calneVo.BaseItems;

namespace App.Ribbon
{
	#region RIBBON MENU
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		/// <summary>
		/// Builds a new WhatIfSettings from the alerts tab's analysis date and assigns it to the
		/// strategy control. Its other fields are set to NaN or int.MinValue, not copied from the
		/// current settings. The method returns early and changes nothing when the form is
		/// disposing, not loaded, or has no ctlStrategy or current settings.
		/// </summary>
		private void UpdateWhatIfSettings()
		{
			if (IsDisposed || Disposing)
				return;
			if (!isLoaded)
				return;
			// The settings are updated only when CreateRibbonControl returns a ctlStrategy.
			var fm = CreateRibbonControl() as ctlStrategy;
			if (fm == null)
				return;
			WhatIfSettings current = fm.StrategyWhatIfSettings;
			if (current == null)
				return;

			// If reading the input throws, the error is logged and the date stays MinValue, so the
			// check below returns.
			DateTime analysisDate = DateTime.MinValue;
			try
			{
				analysisDate = AlertsTab.AnalysisDateInput.Value;
			}
			catch (Exception ex)
			{
				Program.ResolveLogger().Error(ex);
			}
			if (analysisDate == DateTime.MinValue || analysisDate == DateTime.MaxValue)
				return;

			// An existing MinValue or MaxValue date skips the one-minute check, so the update
			// always goes ahead in that case.
			if (current.Date != DateTime.MinValue && current.Date != DateTime.MaxValue)
			{
				// Abs makes the order of subtraction irrelevant. For example, 10:00:30 against
				// 10:00:00 is 0.5 minutes, which returns without an update.
				TimeSpan difference = current.Date - analysisDate;
				if (Math.Abs(difference.TotalMinutes) < 1d)
					return;
			}

			AlertsTab.AnalysisDateInput.Refresh();
			// Assigning a new object, rather than editing the current one, makes the property
			// setter run.
			fm.StrategyWhatIfSettings = new WhatIfSettings
			{
				Date = analysisDate,
				InterestRate = double.NaN,
				DaysShift = int.MinValue,
				PriceIncrement = double.NaN,
				UnderlyingPrice = double.NaN,
				VolatilityChange = double.NaN
			};

			DateTime now = DateTime.Now;
			// Cuts the current time down to the whole minute, so 14:37:52.5 becomes 14:37:00.
			now = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
			// The label shows the days from that minute to the analysis date. The value can be
			// fractional, and it is negative for a past date. Two days ahead at the same minute
			// gives "2".
			AlertsTab.DaysLabel.Text = (analysisDate - now).TotalDays.ToString("", CultureInfo.InvariantCulture) + "";
		}

		private void OnComparisonItemClicked(object sender, EventArgs e)
		{
			var fm = GetHistoricalImpliedComparison();
			// A missing or uninitialised comparison is created or fetched instead, and nothing is
			// recalculated on this click.
			if (fm == null || !fm.IsInitialized)
			{
				GetHistoricalImpliedControl();
				return;
			}
			fm.Recalculate();
			// The dock title is updated only when the item found is a DockContainerItem.
			var dockItem = FindDockItem(fm) as DevComponents.DotNetBar.DockContainerItem;
			if (dockItem != null)
				dockItem.Text = fm.Title;
			activeDockTarget.UpdateComparisonState(fm);
		}

		private void OnRefreshClick3(object sender, EventArgs e)
		{
			UpdateTabTitle();
		}

		private void OnCopyClick(object sender, EventArgs e)
		{
			var fm = GetHistoricalImpliedComparison();
			if (fm == null) return;
			fm.Copy();
		}

		private void OnHedgeClick(object sender, EventArgs e)
		{
			var fm = GetHistoricalImpliedComparison();
			if (fm == null) return;
			fm.Hedge();
		}

		private void OnStockScanClick(object sender, EventArgs e)
		{
			var fm = GetHistoricalImpliedComparison();
			if (fm == null) return;
			fm.ScanStocks();
		}

		private void OnConversionClick(object sender, EventArgs e)
		{
			var fm = GetHistoricalImpliedComparison();
			if (fm == null) return;
			fm.Recalculate();
		}

		private void OnSyncComparisonClick(object sender, EventArgs e)
		{
			UserControl fm = GetHistoricalImpliedComparison();
			// The type pattern skips both null and any other control type.
			if (fm is IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison choice)
				choice.Synchronize();
		}

		private void OnFormAction(object sender, EventArgs e)
		{
			OnSaveWorkspaceClicked(sender, e);
		}

		private void OnReloadClick(object sender, EventArgs e)
		{
			ShowDockContainer();
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			CreateChartFromSelection(null);
		}

		private void OnNewStrategyClick(object sender, EventArgs e)
		{
			CreateWatchlist();
		}

		private void OnNewPortfolioClick(object sender, EventArgs e)
		{
			OnNewChartClicked(null, null);
		}

		private void OnRefreshAllClick(object sender, EventArgs e)
		{
			BindOrderManagers(null, true);
		}

		private void OnSubscribeClick(object sender, EventArgs e)
		{
			bool flag = false;
			// Every key that resolves a ctlPortfolio is rebound and brought to front. The last one
			// processed ends up with focus.
			foreach (var item in InstanceCounts)
			{
				if (item.Key == null)
					continue;
				var fme = item.Key.ResolveControlForType(typeof(garraTra.ctlPortfolio)) as Control;
				if (fme == null)
					continue;
				RebindControlItem(item.Key, fme);
				item.Key.BringToFront();
				item.Key.Focus();
				flag = true;
			}
			if (flag)
				return;

			// A new portfolio view is created only when no existing instance matched.
			var screen = new garraTra.ctlPortfolio();
			screen.Dock = DockStyle.Fill;
			var containerItem = CreateDockItem(screen, screen.Title, ViewMode.Portfolio, screen.ID);
			// This handler keeps the dock item's text in step with later changes to the
			// portfolio's title.
			screen.OnTitleChanged += (s, args) => containerItem.Text = screen.Title;
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			MessageBoxHelper(null, null);
		}

		private void OnDisplayClick(object sender, EventArgs e)
		{
			ShowCointegrationResult();
		}

		private void OnStartClick(object sender, EventArgs e)
		{
			InitializePortfolioView();
		}

		private void OnPauseClick(object sender, EventArgs e)
		{
			CreateStrategyControl(true);
		}

		private void OnPermissionCheckA(object sender, EventArgs e)
		{
			// The Developer permission also grants access here and in the tools below.
			if (HasPermission(UserPermissions.Dpd) || HasPermission(UserPermissions.Developer))
				OpenDpdTool();
		}

		private void OnPermissionCheckB(object sender, EventArgs e)
		{
			if (HasPermission(UserPermissions.MarketStrategy) || HasPermission(UserPermissions.Developer))
				OpenMarketStrategyTool();
		}

		private void OnExportClick(object sender, EventArgs e)
		{
			ShowTemplateSelection();
		}

		private void OnImportClick(object sender, EventArgs e)
		{
			InitializeSearchPanels();
		}

		private void OnAddConversionSearch(object sender, EventArgs e)
		{
			IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch inform = new IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion.CtlConversionStrategySearch();
			inform.Dock = DockStyle.Fill;
			CreateDockItem(inform, inform.Title, ViewMode.Search, Guid.NewGuid());
		}

		private void OnOpenWatchlist(object sender, EventArgs e)
		{
			BuildCompareView();
		}

		private void OnOpenSearch(object sender, EventArgs e)
		{
			InitializeEvaluatorPanel(null, null, null);
		}

		private void OnAddMontecarlo(object sender, EventArgs e)
		{
			IxroLio.Tools.ctlMontecarlo inform = new IxroLio.Tools.ctlMontecarlo();
			inform.Dock = DockStyle.Fill;
			UserControl fm = inform;
			// This view uses a fixed title and Guid.Empty, unlike the conversion search, which
			// gets a fresh Guid.
			CreateDockItem(fm, "Simple option conversion", ViewMode.Tool, Guid.Empty);
		}

		private void OnOpenOptions(object sender, EventArgs e)
		{
			CreateHistoricalImpliedControl();
		}

		private void OnPreviewNews(object sender, EventArgs e)
		{
			NewsReader fm = GetNewsReader();
			if (fm == null) return;
			// This calls the reader's own click handlers directly, passing null sender and
			// arguments.
			fm.itemReader_Click(null, null);
		}

		private void OnNewsDetails(object sender, EventArgs e)
		{
			NewsReader fm = GetNewsReader();
			if (fm == null) return;
			fm.btnLeft_Click(null, null);
		}

		private void OnRefreshLayout(object sender, EventArgs e)
		{
			LoadRibbonCharts(sender, e);
		}

		private void OnReportAnalyzerClick(object sender, EventArgs e)
		{
			OpenReportAnalyzer(sender, e);
		}

		private void OnLoadOptimizationClick(object sender, EventArgs e)
		{
			LoadOptimizationResult(sender, e);
		}

		private void OnWatchlistActivatedClick(object sender, EventArgs e)
		{
			OnWatchlistActivated(sender, e);
		}

		private void OnDocumentOpenClick(object sender, EventArgs e)
		{
			OnDocumentOpenClicked(sender, e);
		}

		private void OnStrategyPermissionClick(object sender, EventArgs e)
		{
			if (HasPermission(UserPermissions.Strategy))
				OpenRibbonPage();
		}

		private void OnLaunchClick(object sender, EventArgs e)
		{
			if (HasPermission(UserPermissions.Developer))
				ShowOpenPortfolioDialog("");
		}
	}
	#endregion
}
