/*
 * Ribbon command handlers for the main form, each wired as an EventHandler. Most of them fetch the
 * current chart through GetChartControl, stop silently when it is null, and pass that chart with
 * two fixed arguments to a static generic action method on another class. Some of these also
 * re-fetch the chart afterwards and pass it to ChartTabHelper.Refresh, even when no chart was
 * found. Others are one-line forwarders that hand sender and e to another handler on this form. A
 * further set opens tools only after HasPermission accepts fixed UserPermissions values, and
 * returns without any message when it refuses.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeChart;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Forms.Subviews;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal MainRibbonForm.ChartPanel3 ChartTab;
		internal MainRibbonForm.AlertsPanel3 AlertsPanel;
		internal MainRibbonForm.OptionsPanel2 OptionsPanel;
		internal MainRibbonForm.AlertsPanel2 ChartPanel;
		private MainRibbonForm.SettingsPanel settingsPanel;
		internal MainRibbonForm.AlertSettings AlertConfig;
		internal MainRibbonForm.AlertRibbonBar TradingTab;
		internal MainRibbonForm.BacktestPanel Backtests;
		internal MainRibbonForm.BackstageTab AnalysisTab;
		internal MainRibbonForm.BacktestTab ChartButtonsPanel;
		internal MainRibbonForm.AlertsListControl AlertsList;
		internal MainRibbonForm.AlertNotifier Tabs;
		internal MainRibbonForm.AlertControls AlertPanel;
		private bool isLoaded;
		internal MainRibbonForm.CommissionPanel ExportButton;
		internal MainRibbonForm.AccountTabSection WatchlistPanel;
		internal int RefreshCount;
		private bool isLoaded2;
		private DockContainerItem dockItem;
		private string SelectedSymbol;

		/// <summary>
		/// Template for the early-return handlers below. The chart is read once into a local, so
		/// the null test and the action work on the same instance. When there is no chart, the
		/// click is dropped with no feedback.
		/// </summary>
		private void OnWebPanelActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// Handlers that call the same helper differ only in these two literal arguments. To
			// rewire a button, copy the exact pair along with the helper.
			ctlWeb.ChartAction<beeChart.ctlChart2>(ctlChart, 243, '»');
		}

		private void OnChartPanelActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// TextBuilder.ChartAction is shared by the ChartPanel handlers. Each one passes its
			// own integer pair, so keep each pair with its handler.
			TextBuilder.ChartAction<beeChart.ctlChart2>(ctlChart, 140, 142);
		}

		private void OnTpoImagesActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonTPOImages.ChartAction<beeChart.ctlChart2>(ctlChart, 207, 236);
		}

		private void OnNewsReaderActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonNewsReader.ChartAction<beeChart.ctlChart2>(ctlChart, 535, 'ʖ');
		}

		private void OnChartPanelActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			TextBuilder.ChartAction<beeChart.ctlChart2>(ctlChart, 912, 915);
		}

		private void OnDatafeedLostActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			frmDatafeedConnectionLost.ChartAction<beeChart.ctlChart2>(ctlChart, 742, 761);
		}

		private void OnWebPanelActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// ctlWeb exposes both ChartAction and ChartActionAlt, and the WebPanel handlers are
			// split between them. Check which of the two a handler calls before merging handlers.
			ctlWeb.ChartActionAlt<beeChart.ctlChart2>(ctlChart, 944, 908);
		}

		private void OnIcebergChartsActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonTPOImages.ChartAction<beeChart.ctlChart2>(ctlChart, 468, 496);
		}

		private void OnWebPanelActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			ctlWeb.ChartActionAlt<beeChart.ctlChart2>(ctlChart, 346, 359);
		}

		private void OnAboutActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmAbout.ChartAction<beeChart.ctlChart2>(ctlChart, 927, 'Ω');
		}

		private void OnDatafeedConnectActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmConnectDataFeed.ChartAction<beeChart.ctlChart2>(ctlChart, 325, 347);
		}

		private void OnAboutActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmAbout.ChartAction<beeChart.ctlChart2>(ctlChart, 403, 'Ƥ');
		}

		private void OnDatafeedLostActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			frmDatafeedConnectionLost.ChartAction<beeChart.ctlChart2>(ctlChart, 474, 506);
		}

		private void OnNavigatorActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// The char literal comes first and the int second, the reverse of the handlers above.
			// Keep the argument order as written.
			ChartCommandHelper.ChartAction<beeChart.ctlChart2>(ctlChart, 'Ϳ', 883);
		}

		private void OnDatafeedLostActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			frmDatafeedConnectionLost.ChartAction<beeChart.ctlChart2>(ctlChart, 349, 380);
		}

		private void OnDatafeedConnectActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmConnectDataFeed.ChartAction<beeChart.ctlChart2>(ctlChart, 336, 335);
		}

		private void OnChartPanelActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			TextBuilder.ChartAction<beeChart.ctlChart2>(ctlChart, 317, 313);
		}

		/// <summary>
		/// Unlike the early-return handlers, this one continues when there is no chart. The action
		/// is skipped, but ChartTabHelper.Refresh still runs.
		/// </summary>
		private void OnNavigateNextChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart != null)
			{
				brameDor.frmConnectDataFeed.ChartAction<beeChart.ctlChart2>(ctlChart, 688, 656);
			}
			// GetChartControl is called again instead of reusing ctlChart. Refresh therefore gets
			// whatever the form reports after the action ran, which can be null when the first
			// lookup found nothing.
			ChartTabHelper.Refresh(this.GetChartControl());
		}

		/// <summary>
		/// Same helper as OnNewsReaderActionOne, but in the refresh-after-action form. The chart
		/// tab is refreshed whether or not the action ran.
		/// </summary>
		private void OnNavigateAlertsChart(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart != null)
			{
				RibbonNewsReader.ChartAction<beeChart.ctlChart2>(ctlChart, 338, 'ǐ');
			}
			ChartTabHelper.Refresh(this.GetChartControl());
		}

		/// <summary>
		/// Combines the char-first argument order of OnNavigatorActionOne with the trailing
		/// refresh. Both details must be kept when editing.
		/// </summary>
		private void OnNavigatorActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart != null)
			{
				ChartCommandHelper.ChartAction<beeChart.ctlChart2>(ctlChart, 'ţ', 366);
			}
			ChartTabHelper.Refresh(this.GetChartControl());
		}

		private void OnTpoImagesActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart != null)
			{
				RibbonTPOImages.ChartAction<beeChart.ctlChart2>(ctlChart, 368, 341);
			}
			ChartTabHelper.Refresh(this.GetChartControl());
		}

		private void OnAboutActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart != null)
			{
				brameDor.frmAbout.ChartAction<beeChart.ctlChart2>(ctlChart, 431, 'Ɨ');
			}
			ChartTabHelper.Refresh(this.GetChartControl());
		}

		/// <summary>
		/// Last of the handlers that refresh the chart tab after acting. The handlers below return
		/// early and call no refresh.
		/// </summary>
		private void OnChartPanelActionFour(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart != null)
			{
				TextBuilder.ChartAction<beeChart.ctlChart2>(ctlChart, 677, 672);
			}
			ChartTabHelper.Refresh(this.GetChartControl());
		}

		/// <summary>
		/// Returns to the early-return form. No refresh follows, unlike OnNavigateAlertsChart,
		/// which uses the same helper.
		/// </summary>
		private void OnNewsReaderActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonNewsReader.ChartAction<beeChart.ctlChart2>(ctlChart, 730, 'ə');
		}

		private void OnNavigatorActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// The first argument is written as a Unicode escape rather than a printable literal.
			// Replace it only with the same char value.
			ChartCommandHelper.ChartAction<beeChart.ctlChart2>(ctlChart, '\u0307', 777);
		}

		private void OnDatafeedLostActionFour(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			frmDatafeedConnectionLost.ChartAction<beeChart.ctlChart2>(ctlChart, 164, 134);
		}

		private void OnAboutActionFour(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmAbout.ChartAction<beeChart.ctlChart2>(ctlChart, 297, 'Đ');
		}

		private void OnDatafeedConnectActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmConnectDataFeed.ChartAction<beeChart.ctlChart2>(ctlChart, 898, 931);
		}

		private void OnWebPanelActionFour(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			ctlWeb.ChartActionAlt<beeChart.ctlChart2>(ctlChart, 362, 340);
		}

		private void OnChartPanelActionFive(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			TextBuilder.ChartAction<beeChart.ctlChart2>(ctlChart, 712, 718);
		}

		private void OnDatafeedLostActionFive(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			frmDatafeedConnectionLost.ChartAction<beeChart.ctlChart2>(ctlChart, 858, 889);
		}

		private void OnNewsReaderActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonNewsReader.ChartAction<beeChart.ctlChart2>(ctlChart, 633, '˽');
		}

		private void OnWebPanelActionFive(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			ctlWeb.ChartActionAlt<beeChart.ctlChart2>(ctlChart, 478, 481);
		}

		private void OnWebPanelActionSix(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			ctlWeb.ChartActionAlt<beeChart.ctlChart2>(ctlChart, 127, 63);
		}

		/// <summary>
		/// Only handler here to use RibbonIcebergStrategyVolatilitySmile. The pattern is otherwise
		/// the same as the early-return handlers.
		/// </summary>
		private void OnVolatilitySmileAction(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonIcebergStrategyVolatilitySmile.ChartAction<beeChart.ctlChart2>(ctlChart, 729, 'ʢ');
		}

		/// <summary>
		/// Works on the chart's StockChartX1 member instead of the chart object. The generic
		/// argument is AxStockChartX, and the helper is StockChartAction, not ChartAction.
		/// </summary>
		private void OnStockChartAction(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// The null guard covers only ctlChart. StockChartX1 is read from it without a check of
			// its own.
			RibbonTPOImages.StockChartAction<AxSTOCKCHARTXLib.AxStockChartX>(ctlChart.StockChartX1, 214, 170);
		}

		private void OnMainImagesActionOne(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			// frmMainImages is reached through the same early-return pattern. Only the helper
			// class and the argument pair differ.
			frmMainImages.ChartAction<beeChart.ctlChart2>(ctlChart, 373, 'Ž');
		}

		private void OnAboutActionFive(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			brameDor.frmAbout.ChartAction<beeChart.ctlChart2>(ctlChart, 441, 'ƃ');
		}

		/// <summary>
		/// Passes null for both sender and e. OnForwardTpoEvent calls the same method with real
		/// arguments, so InitializeAnalyzerReports receives both kinds of call.
		/// </summary>
		private void OnRibbonForwardAction(object sender, EventArgs e)
		{
			this.InitializeAnalyzerReports(null, null);
		}

		private void OnTpoImagesActionThree(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			RibbonTPOImages.ChartAction<beeChart.ctlChart2>(ctlChart, 508, 474);
		}

		private void OnMainImagesActionTwo(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			frmMainImages.ChartAction<beeChart.ctlChart2>(ctlChart, 364, 'ť');
		}

		private void OnWebPanelActionSeven(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			ctlWeb.ChartAction<beeChart.ctlChart2>(ctlChart, 688, '˹');
		}

		private void OnChartPanelActionSix(object sender, EventArgs e)
		{
			beeChart.ctlChart2 ctlChart = this.GetChartControl();
			if (ctlChart == null)
			{
				return;
			}
			TextBuilder.ChartAction<beeChart.ctlChart2>(ctlChart, 331, 332);
		}

		/// <summary>
		/// Forwarder: the original sender and e are passed on unchanged, so the target sees the
		/// control that raised the event.
		/// </summary>
		private void OnForwardChartEvent(object sender, EventArgs e)
		{
			this.OnSaveWorkspaceClicked(sender, e);
		}

		/// <summary>
		/// The event arguments are discarded. ShowDockContainer takes none.
		/// </summary>
		private void OnInvokeHiddenAction(object sender, EventArgs e)
		{
			ShowDockContainer();
		}

		private void OnForwardPanelEvent(object sender, EventArgs e)
		{
			OnRefreshClick(sender, e);
		}

		private void OnForwardTpoEvent(object sender, EventArgs e)
		{
			this.InitializeAnalyzerReports(sender, e);
		}

		private void OnForwardStrategyEvent(object sender, EventArgs e)
		{
			this.OnReloadWorkspaceClicked(sender, e);
		}

		private void OnForwardSettingsEvent(object sender, EventArgs e)
		{
			this.OnNewChartClicked(sender, e);
		}

		private void OnForwardCommandEvent(object sender, EventArgs e)
		{
			OnResetLayoutClicked(sender, e);
		}

		/// <summary>
		/// Two checks joined so that the tool opens if either passes. The method returns only when
		/// both HasPermission calls fail.
		/// </summary>
		private void OnPermissionGatedAction(object sender, EventArgs e)
		{
			// The integer is cast to calneVo.UserPermissions, which C# allows for any int value.
			// Because && short-circuits, the second check runs only after the first one fails.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, '˼', 'ʕ')
				&& !RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)64, 'ƞ', 'Ƿ'))
			{
				return;
			}
			this.OpenDpdTool();
		}

		/// <summary>
		/// Same either-permission gate as OnPermissionGatedAction. Here the second permission value
		/// is 65 instead of 64.
		/// </summary>
		private void OnPermissionGatedWatchlist(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, 'ʺ', '˓')
				&& !RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)65, 'Ț', 'ɳ'))
			{
				return;
			}
			this.OpenMarketStrategyTool();
		}

		private void OnForwardSidebarEvent(object sender, EventArgs e)
		{
			this.MessageBoxHelper(sender, e);
		}

		/// <summary>
		/// Gated on a single permission value, 54. OnSidebarStrategyRefresh uses the same value.
		/// </summary>
		private void OnPermissionGatedSubmit(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)54, '\u0314', 'ͽ'))
			{
				return;
			}
			ShowCointegrationResult();
		}

		/// <summary>
		/// Gated on value 67. OnCloseChartAction further down calls InitializePortfolioView with no
		/// check at all.
		/// </summary>
		private void OnPermissionGatedNotify(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, '\u0002', 'k'))
			{
				return;
			}
			InitializePortfolioView();
		}

		private void OnPermissionGatedClose(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, 'ˮ', 'ʇ'))
			{
				return;
			}
			BuildCompareView();
		}

		/// <summary>
		/// InitializeEvaluatorPanel is given null for all three arguments.
		/// </summary>
		private void OnPermissionGatedSave(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, 'ά', 'υ'))
			{
				return;
			}
			InitializeEvaluatorPanel(null, null, null);
		}

		/// <summary>
		/// Builds a new ctlMontecarlo on every permitted click. This handler keeps no reference to
		/// it, so any reuse or disposal depends on CreateDockItem.
		/// </summary>
		private void OnMontecarloAction(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, '4', ']'))
			{
				return;
			}
			IxroLio.Tools.ctlMontecarlo ctlMontecarlo = new IxroLio.Tools.ctlMontecarlo();
			// The dock style is set to Fill before the control is handed over, so it takes the
			// whole client area of whatever hosts it.
			CtlSettingsSpeech.SetDock<Control>(ctlMontecarlo, DockStyle.Fill, 794, 806);
			// The caption comes from RibbonNew.GetCaption. ViewMode.Montecarlo and Guid.Empty are
			// passed as the remaining identifying values.
			this.CreateDockItem(ctlMontecarlo, RibbonNew.GetCaption(), ViewMode.Montecarlo, Guid.Empty);
		}

		private void OnSidebarStrategyShow(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, '\u0359', '\u0330'))
			{
				return;
			}
			// CreateStrategyControl is called with true. The sibling handler OnSidebarStrategyHide
			// calls CreateHistoricalImpliedControl instead.
			CreateStrategyControl(true);
		}

		private void OnSidebarStrategyHide(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, 'Ơ', 'ǉ'))
			{
				return;
			}
			CreateHistoricalImpliedControl();
		}

		/// <summary>
		/// Forwarders follow, each relaying sender and e to one target. Renaming or removing a
		/// target breaks only the forwarder that calls it.
		/// </summary>
		private void OnForwardRibbonEvent(object sender, EventArgs e)
		{
			this.LoadRibbonCharts(sender, e);
		}

		private void OnForwardOpenEvent(object sender, EventArgs e)
		{
			OpenReportAnalyzer(sender, e);
		}

		private void OnForwardCloseEvent(object sender, EventArgs e)
		{
			LoadOptimizationResult(sender, e);
		}

		private void OnForwardResizeEvent(object sender, EventArgs e)
		{
			OnWatchlistActivated(sender, e);
		}

		private void OnForwardRefreshEvent(object sender, EventArgs e)
		{
			OnDocumentOpenClicked(sender, e);
		}

		/// <summary>
		/// Uses permission value 54, the same as OnPermissionGatedSubmit, rather than the 67 used
		/// by most gates here.
		/// </summary>
		private void OnSidebarStrategyRefresh(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)54, 'ċ', 'Ţ'))
			{
				return;
			}
			OpenRibbonPage();
		}

		/// <summary>
		/// Permission-gated entry to ShowOpenPortfolioDialog. OnMainMenuAbout opens the same dialog
		/// with no permission check.
		/// </summary>
		private void OnMainMenuAction(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, 'ʚ', '˳'))
			{
				return;
			}
			// The dialog's argument is produced by DecodeString at call time from three fixed
			// integers. Change these together with their counterparts only after checking
			// DecodeString.
			ShowOpenPortfolioDialog(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112266, 14, 7));
		}

		/// <summary>
		/// LoadStrategyFiles runs only after the value-67 check passes.
		/// </summary>
		private void OnPermissionGatedReset(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, '˰', 'ʙ'))
			{
				return;
			}
			LoadStrategyFiles();
		}

		/// <summary>
		/// The check uses Unicode-escaped chars, and passing it leads to
		/// GetHistoricalImpliedControl. The return value of that call is discarded.
		/// </summary>
		private void OnIcebergEvaluatorToggle(object sender, EventArgs e)
		{
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission((calneVo.UserPermissions)67, '\u0364', '\u030D'))
			{
				return;
			}
			GetHistoricalImpliedControl();
		}

		/// <summary>
		/// The remaining forwarders keep sender and e. Several target names do not match the
		/// forwarder's name, so follow the call, not the name.
		/// </summary>
		private void OnForwardExportEvent(object sender, EventArgs e)
		{
			ShowSelectedPanel(sender, e);
		}

		private void OnForwardImportEvent(object sender, EventArgs e)
		{
			CreateChildWindow(sender, e);
		}

		private void OnForwardPrintEvent(object sender, EventArgs e)
		{
			DisposeConnectDataFeed(sender, e);
		}

		/// <summary>
		/// Hands both arguments to ShutdownAnalyzer unchanged.
		/// </summary>
		private void OnForwardChartSwitch(object sender, EventArgs e)
		{
			this.ShutdownAnalyzer(sender, e);
		}

		private void OnForwardLayoutEvent(object sender, EventArgs e)
		{
			RunMetroDialog(sender, e);
		}

		private void OnForwardDockEvent(object sender, EventArgs e)
		{
			this.OnDockClicked(sender, e);
		}

		/// <summary>
		/// Same target as OnPermissionGatedNotify, but reached with no permission check.
		/// </summary>
		private void OnCloseChartAction(object sender, EventArgs e)
		{
			InitializePortfolioView();
		}

		/// <summary>
		/// Opens the portfolio dialog ungated, with a different DecodeString argument triple from
		/// OnMainMenuAction.
		/// </summary>
		private void OnMainMenuAbout(object sender, EventArgs e)
		{
			ShowOpenPortfolioDialog(brameDor.Resources.Forms.frmMain_it.DecodeString(1083112267, 12, 6));
		}

		private void OnForwardNavigateEvent(object sender, EventArgs e)
		{
			// GetPortfolioControl is passed in without a null test, unlike the chart handlers. The
			// false flag is the second argument to RefreshPortfolioPanel.
			RefreshPortfolioPanel(GetPortfolioControl(), false);
		}

		private void OnForwardNavigatorEvent(object sender, EventArgs e)
		{
			// Reads the portfolio control afresh on each click and passes it to
			// PortfolioBrowseTabHelper.Show without a guard.
			PortfolioBrowseTabHelper.Show(GetPortfolioControl());
		}
	}
}
