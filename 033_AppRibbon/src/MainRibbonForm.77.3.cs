/*
 * Keeps the main ribbon in step with the active views and holds the ribbon's click handlers.
 * ChartAxisState copies check states from a watchlist, and from its order manager when it has one,
 * onto ribbon buttons. ChartRibbonUpdater passes FileFormatItem to a helper along with a flag for
 * whether more than one window is open. ClickHandlers keeps one shared Instance whose methods open
 * dialogs, load or save the workspace, pick links by interface language, and route cointegration
 * pairs to monitors and spread views. Each nested class calls RibbonIcebergVolatilityFinder_it.Ⴍ
 * in its static constructor, before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using galdaLio;
using brameDor;
using brameDor.Forms;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Tools.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class ChartAxisState
		{
			static ChartAxisState()
			{
				RibbonIcebergVolatilityFinder_it.Ⴍ();
			}

			/// <summary>
			/// A null watchlist leaves every item unchanged. Each ribbon field is checked for null
			/// before use, so a ribbon with only some items built still updates the items it has.
			/// </summary>
			public void ApplyWatchlistState(ctlWatchlist watchlist)
			{
				if (watchlist == null)
				{
					return;
				}
				if (ManageOrdersItem != null)
				{
					RibbonOrderManager.Ⴜ<ButtonItem>(ManageOrdersItem, RibbonIcebergStrategyMontecarlo.ႤႳ<ctlWatchlist>(watchlist, 740, 725), 286, 370);
				}
				// The result is typed as object and tested with is before any cast. A watchlist
				// whose value is not a ctlBaseOrderManager takes the else branch, and the
				// order-manager buttons keep their old state.
				object orderManager = FrmNotifyFeatureTriggerLevels.ႳႤ<ctlWatchlist>(watchlist, '̽', 894);
				if (orderManager is ctlBaseOrderManager)
				{
					if (ChartBar != null)
					{
						// ChartBar gets true here and false in the else branch below, so its flag
						// follows whether an order manager is present.
						frmUIPreview.Ⴄ<System.Windows.Forms.Control>(ChartBar, true, 168, 146);
					}
					if (FourthButton != null)
					{
						RibbonOrderManager.Ⴜ<ButtonItem>(FourthButton, IcebergSettingsPanel.IsWaitingFilterEnabled<ctlBaseOrderManager>((ctlBaseOrderManager)orderManager, 221, 226), 395, 487);
					}
					if (ActiveOrdersItem != null)
					{
						RibbonOrderManager.Ⴜ<ButtonItem>(ActiveOrdersItem, IcebergSettingsPanel.IsStatusFilterActive<ctlBaseOrderManager>((ctlBaseOrderManager)orderManager, 1009, 982), 192, 172);
					}
					if (OrdersItem != null)
					{
						RibbonOrderManager.Ⴜ<ButtonItem>(OrdersItem, RibbonNewsReader.Ⴜ<ctlBaseOrderManager>(orderManager as ctlBaseOrderManager, 'ǫ', 388), 209, 189);
					}
					if (CancelledFilterItem != null)
					{
						// These three check states are read straight from the order manager's
						// StatusFilterCancelled, StatusFilterRejected and LegendVisible
						// properties, with no helper call in between.
						CancelledFilterItem.Checked = (orderManager as ctlBaseOrderManager).StatusFilterCancelled;
					}
					if (EighthButton != null)
					{
						EighthButton.Checked = (orderManager as ctlBaseOrderManager).StatusFilterRejected;
					}
					if (LegendItem != null)
					{
						LegendItem.Checked = (orderManager as ctlBaseOrderManager).LegendVisible;
					}
				}
				else if (ChartBar != null)
				{
					frmUIPreview.Ⴄ<System.Windows.Forms.Control>(ChartBar, false, 659, 681);
				}
				// Runs after either branch, so MicroChartItem follows the watchlist whether or not
				// an order manager exists.
				if (MicroChartItem != null)
				{
					MicroChartItem.Checked = watchlist.MicroChartVisible;
				}
			}
		}

		internal sealed class ChartRibbonUpdater
		{
			public RibbonTabItem ChartTab;

			public ButtonItem FileFormatItem;

			static ChartRibbonUpdater()
			{
				RibbonIcebergVolatilityFinder_it.Ⴍ();
			}

			/// <summary>
			/// Passes whether OpenForms holds more than one form. With two windows open the flag is
			/// true, with one it is false. Nothing happens when FileFormatItem is null.
			/// </summary>
			public void ShowOldFileNotice()
			{
				if (FileFormatItem != null)
				{
					frmOldFileFormatNotification.ႤႤ<BaseItem>(FileFormatItem, OpenForms.Count > 1, 795, '͓');
				}
			}
		}

		[Serializable]
		internal sealed partial class ClickHandlers
		{
			/// <summary>
			/// Created once in the static constructor, after the Ⴍ call, and shared by every
			/// caller.
			/// </summary>
			public static readonly ClickHandlers Instance;

			/// <summary>
			/// Static delegate slots shared by all forms. Like every static reference field, each
			/// stays null until something assigns it.
			/// </summary>
			public static EventHandler OnHelpClick;

			public static EventHandler OnSettingsClick;

			public static EventHandler OnAboutClick;

			public static EventHandler OnSaveWorkspaceClick;

			public static EventHandler OnLoadWorkspaceClick;

			public static EventHandler OnExitClick;

			public static EventHandler OnNewWindowClick;

			public static EventHandler OnCloseWindowClick;

			public static EventHandler OnRefreshClick;

			public static EventHandler OnUndoClick;

			public static EventHandler OnRedoClick;

			public static MethodInvoker RefreshDelegateHandler;

			public static EventHandler OnCopyClick;

			public static EventHandler OnPasteClick;

			public static EventHandler OnPrintClick;

			public static EventHandler OnPreviewClick;

			public static EventHandler OnOptionsClick;

			public static EventHandler OnToolsClick;

			public static EventHandler OnViewClick;

			/// <summary>
			/// Both Func slots take and return AnalysisMeasureType, the same signature as
			/// PassThroughMeasureA and PassThroughMeasureB below.
			/// </summary>
			public static Func<AnalysisMeasureType, AnalysisMeasureType> AnalysisMeasureSelector;

			public static Func<AnalysisMeasureType, AnalysisMeasureType> AnalysisMeasureChooser;

			public static EventHandler OnChartClick;

			public static EventHandler OnWatchlistClick;

			public static EventHandler OnScannerClick;

			public static EventHandler OnBacktestClick;

			public static EventHandler OnOptimizerClick;

			public static ctlCointegrationResult.OnAddPairsToMonitorDelegate AddPairsToMonitorHandler;

			public static ctlCointegrationResult.OnRemovePairDelegate RemovePairHandler;

			public static ctlCointegrationResult.OnFiltersSaveDelegate SaveFiltersHandler;

			public static ctlCointegrationResult.OnCreateChartDelegate CreateChartHandler;

			public static ctlCointegrationResult.OnAddToWatchlistDelegate AddToWatchlistHandler;

			public static EventHandler OnVolatilityClick;

			public static EventHandler OnSmileClick;

			public static EventHandler OnSpreadClick;

			public static EventHandler OnCointegrationClick;

			public static EventHandler OnPairsClick;

			public static EventHandler OnAlertsClick;

			public static EventHandler OnNewsClick;

			public static EventHandler OnCalendarClick;

			public static EventHandler OnPortfolioClick;

			public static EventHandler OnAccountClick;

			public static EventHandler OnTradesClick;

			public static EventHandler OnOrdersClick;

			public static MethodInvoker RefreshInvokerHandler;

			public static EventHandler OnLayoutClick;

			public static QatCustomizeDialogEventHandler QatCustomizeHandler;

			public static Func<MainRibbonForm, int, int> FormCountSelector;

			public static ctlWatchlist.OnChangeChartSelectionForChartGroupDelegate ChartSelectionChangedHandler;

			public static Func<List<ctlBaseOrderManager>> OrderListProvider;

			public static Func<KeyValuePair<string, IDataFeed>, int> FeedEntrySelector;

			public static Func<DockContainerItem, int, int> DockItemSelector;

			public static EventHandler OnDockClick;

			public static EventHandler OnFloatClick;

			public static EventHandler OnPinClick;

			public static EventHandler OnResetClick;

			public static EventHandler OnDefaultsClick;

			static ClickHandlers()
			{
				RibbonIcebergVolatilityFinder_it.Ⴍ();
				Instance = new ClickHandlers();
			}

			public ClickHandlers()
			{
			}

			/// <summary>
			/// Empty handler. Attaching it to an event has no effect, and the same holds for the
			/// other empty handlers in this class.
			/// </summary>
			internal void HandlePlaceholder(object sender, EventArgs e)
			{
			}

			internal void HandleBlankEvent(object sender, EventArgs e)
			{
			}

			internal void OpenAccountsDetailsInChart(object sender, EventArgs e)
			{
				// A new frmAccountsDetails is built on every click. ShowAccountsDetailsDialog
				// makes the same call with different trailing arguments.
				chartBacktest.Ⴀ<System.Windows.Forms.Control>(new frmAccountsDetails(), 'γ', 969);
			}

			internal void RunStartupSequence(object sender, EventArgs e)
			{
				MainRibbonForm.InitializeShell();
			}

			internal void ResetApplicationState(object sender, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void ShowVolatilityCalculator(object sender, EventArgs e)
			{
				// The calculator opens only when the permission check for
				// UserPermissions.VolatilityCalculator returns true. Otherwise the click does
				// nothing. Each allowed click opens another modeless window.
				if (ctlSidebarStrategy.Ⴍ(UserPermissions.VolatilityCalculator, 669, 'ʂ'))
				{
					new frmVolatilityCalculator().Show();
				}
			}

			internal void LoadWorkspaceFromFile(object sender, EventArgs e)
			{
				GlobalWorkspace.LoadFromFileAndApply();
			}

			internal void SaveWorkspaceToFile(object sender, EventArgs e)
			{
				// The save dialog gets two looked-up strings and the workspace folder. Whatever
				// path Globals.SaveDialog returns goes straight to GetWorkspaceAndSaveToFile.
				GlobalWorkspace.GetWorkspaceAndSaveToFile(Globals.SaveDialog(RibbonStockScanner.Ⴅ<object, string>(frmMainImages.Ⴍ(4, 3, 323202277, 6), frmMain.ႳႭႳ(), '[', 84), brameDorFolders.workspaceFolder, ctlWelcome.Ⴗ(844014590, null, 5, 8)));
			}

			internal void ApplyMarketScanner(object sender, EventArgs e)
			{
				MainRibbonForm.RefreshOpenForms();
			}

			internal void ShowAccountsDetailsDialog(object sender, EventArgs e)
			{
				chartBacktest.Ⴀ<System.Windows.Forms.Control>(new frmAccountsDetails(), '̛', 865);
			}

			internal void OnRestoreLayoutClick(object sender, EventArgs e)
			{
				MainRibbonForm.RestoreLayout();
			}

			internal void RefreshAllChildForms()
			{
				// OpenForms.Keys is copied into a new list first, so changes to OpenForms made by
				// the per-form calls cannot break the enumeration.
				foreach (MainRibbonForm form in new List<MainRibbonForm>(OpenForms.Keys))
				{
					// IsLoaded is true only around ReloadDockContainers and the Ⴀ call. There is
					// no try/finally, so if either call throws, that form keeps IsLoaded true and
					// the remaining forms are not visited.
					form.IsLoaded = true;
					form.ReloadDockContainers();
					MethodExtensions.Ⴀ<Form>(form, 862, 774);
					form.IsLoaded = false;
				}
			}

			internal void ResetSessionKey(object sender, EventArgs e)
			{
				MainRibbonForm.OpenExternalLink(string.Empty);
			}

			internal void OpenHelpLink(object sender, EventArgs e)
			{
				// For any language other than Italian, a looked-up string is started as a process.
				// For Italian, a different resource string goes to ResourceLookup.ႥႷ and no
				// process is started.
				if (ctlSidebarAlerts.Ⴈ(263, 383) != LanguageSettings.Language.Italian)
				{
					Process.Start(frmMainImages.ႰႰ(2, 1137877307, null));
				}
				else
				{
					ResourceLookup.ႥႷ<string>(ResourceLookup.Ⴐ(9, typeof(RibbonIcebergStrategy3DAnalysis), 3, 1178899899), 'ʡ', '˥');
				}
			}

			internal void OpenSupportLink(object sender, EventArgs e)
			{
				if (ctlSidebarAlerts.Ⴈ(189, 197) != LanguageSettings.Language.Italian)
				{
					Process.Start(frmOptimizeParameter.Ⴓ(265561242, null, 2));
				}
				else
				{
					ResourceLookup.ႥႷ<string>(ResourceLookup.Ⴐ(0, typeof(ButtonGroupState2), 4, 1178899473), '̾', 'ͺ');
				}
			}

			internal void ShowHelpDialogMessage(object sender, EventArgs e)
			{
				ResourceLookup.ႥႷ<string>(RibbonWindow.Ⴍ(typeof(ComboSelectionHandler), 2043846184, 8), 'Ȩ', 'ɬ');
			}

			internal void ShowUserGuideMessage(object sender, EventArgs e)
			{
				ResourceLookup.ႥႷ<string>(frmOptimizeParameter.Ⴓ(265560869, null, 5), '\u0097', 'Ó');
			}

			internal void OpenDataFolder(object sender, EventArgs e)
			{
				// Both language branches call ResourceLookup.ႥႷ, each with its own string. The
				// Process.Start after the if runs in every case.
				if (ctlSidebarAlerts.Ⴈ(827, 835) != LanguageSettings.Language.Italian)
				{
					ResourceLookup.ႥႷ<string>(frmMain.Ⴍ('=', 869899243, 5), '̬', 'ͨ');
				}
				else
				{
					ResourceLookup.ႥႷ<string>(frmMainImages.Ⴍ(7, 1, 323202260, 31), '̹', 'ͽ');
				}
				// The path joins the value from ctlSidebarAlerts.Ⴀ with a looked-up segment
				// through Path.Combine.
				Process.Start(Path.Combine(ctlSidebarAlerts.Ⴀ(238, 164), RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963691, 6, 'Ó')));
			}

			internal void ShowAboutWindow(object sender, EventArgs e)
			{
				chartBacktest.Ⴀ<System.Windows.Forms.Control>(new frmAbout(), 'Π', 986);
			}

			/// <summary>
			/// Identity mapping: the measure comes back unchanged, and PassThroughMeasureB behaves
			/// the same way.
			/// </summary>
			internal AnalysisMeasureType PassThroughMeasureA(AnalysisMeasureType measure)
			{
				return measure;
			}

			internal AnalysisMeasureType PassThroughMeasureB(AnalysisMeasureType measure)
			{
				return measure;
			}

			internal void HandleIdleEvent(object sender, EventArgs e)
			{
			}

			internal void RefreshPanelLayout(object sender, EventArgs e)
			{
				// Forwards sender and e unchanged to the form-level RefreshOnUiThread.
				MainRibbonForm.RefreshOnUiThread(sender, e);
			}

			internal void HandleEmptyEvent(object sender, EventArgs e)
			{
			}

			internal void ShutdownApplication(object sender, EventArgs e)
			{
				MainRibbonForm.ShowScriptEditor();
			}

			internal void LoadWorkspaceQuick(object sender, EventArgs e)
			{
				GlobalWorkspace.LoadFromFileAndApply();
			}

			internal void AddPairsToCointegrationMonitor(List<CointegrationPair> pairs)
			{
				// A null list, an empty list, a null first pair or a null monitor each end the
				// method without any effect.
				if (pairs == null || pairs.Count < 1)
				{
					return;
				}
				CointegrationPair firstPair = pairs[0];
				if (firstPair == null)
				{
					return;
				}
				// Only the first pair decides which monitor is created. The whole list, including
				// pairs[0], is then added to it. For three pairs, the monitor comes from pairs[0]
				// and AddPairs receives all three. Null entries after index 0 are not checked
				// here.
				ctlCointegrationMonitor monitor = MainRibbonForm.CreateMonitor(firstPair);
				if (monitor == null)
				{
					return;
				}
				monitor.AddPairs(pairs);
			}

			internal void RefreshSpreadViews(CointegrationPair pair)
			{
				// Works in two passes: it first collects matching dock items from every open form,
				// then acts on them. So the Bar call never runs while LoadDockContainers results
				// are still being walked.
				List<beeDockContainerItem> matchingItems = new List<beeDockContainerItem>();
				foreach (MainRibbonForm form in OpenForms.Keys)
				{
					foreach (DockContainerItem dockItem in form.LoadDockContainers())
					{
						// This is a direct cast, so a dock item that is not a beeDockContainerItem
						// throws InvalidCastException and stops the scan.
						beeDockContainerItem item = (beeDockContainerItem)dockItem;
						ctlSpreadViewControl spreadView = MainRibbonForm.FindDockedControl(item) as ctlSpreadViewControl;
						// Matching uses reference equality through the object casts. A spread view
						// whose pair is a different but equal CointegrationPair instance is not
						// selected.
						if (spreadView != null && (object)RibbonIcebergVolatilityFinder_it.ႠႭ<ctlSpreadViewControl>(spreadView, 530, 'ȧ') == (object)pair)
						{
							matchingItems.Add(item);
						}
					}
				}
				foreach (beeDockContainerItem item in matchingItems)
				{
					// The as cast skips any item whose container is not a Bar, so only items
					// docked in a Bar reach the sidebar call.
					Bar bar = SuperGridView.GetContainerControl<BaseItem>(item, 'p', 78) as Bar;
					if (bar != null)
					{
						ctlSidebarExpert.ႣႣ<Bar, DockContainerItem>(bar, item, 137, 'Á');
					}
				}
			}
		}
	}
}
