/*
 * The partial MainForm relays notifications from background components to the UI thread and then
 * to open MainRibbonForm windows. Handlers such as OnRunnerStateChanged and
 * OnPendingOrderRequested copy their arguments into small helper objects and, when called off the
 * UI thread, re-dispatch through RibbonNewsReader.InvokeOnControl. On the UI thread they look up a
 * ribbon form through MainRibbonForm.InstanceCounts or FindExistingInstance and hand the work to
 * it. OnSymbolsChanged works differently: it stores its arguments in shared state and posts a
 * window message. The nested ChartHandlers singleton relays chart, crosshair and message events to
 * ribbon forms or to the static pendingMessages queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using garraTra;
using calneVo;
using lorreRia;
using beeExpertGenerator.Forms;
using galdaLio.Strategies;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using dalmeRel;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.UI;

namespace App.Ribbon {
	internal sealed partial class MainForm : MetroAppForm {
		/// <summary>
		/// Calls HookResourceResolve before any other static state is set up, then creates
		/// LastUpdated and the concurrent queue that ChartHandlers.EnqueueMessage fills. Both are
		/// static, so every MainForm instance shares them.
		/// </summary>
		static MainForm() {
			frmDataLogin.HookResourceResolve();
			LastUpdated = new ThreadSafeObject<DateTime>(DateTime.MinValue);
			pendingMessages = new ConcurrentQueue<string>();
		}

		/// <summary>
		/// Copies the sender and event args into a RunnerStateClosure, so a call that arrives off
		/// the UI thread can be replayed through closure.RelayStateChange with the same data. On
		/// the UI thread it walks MainRibbonForm.InstanceCounts and notifies the
		/// CtlAutoBriefRunning control of the first form that has one.
		/// </summary>
		private void OnRunnerStateChanged(object sender, OnRunnerStateChangedEventArgs e) {
			RunnerStateClosure closure = new RunnerStateClosure();
			closure.Form = this;
			closure.Sender = sender;
			closure.State = e;
			// If either of these two checks returns true, the event is dropped and not relayed
			// anywhere.
			if (TradingSettingsPanel.IsControlReady<Control>(this, 138, 144)) {
				return;
			}
			if (SettingsPanel.IsControlLive<Control>(this, 'Ƿ', 478)) {
				return;
			}
			// This check comes after the early exits, so a dropped event is never marshaled to the
			// UI thread.
			if (InvokeRequired) {
				RibbonNewsReader.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(closure.RelayStateChange), 'Ȍ', 613);
				return;
			}
			foreach (KeyValuePair<MainRibbonForm, int> entry in MainRibbonForm.InstanceCounts) {
				// entry.Key?. guards against a null form key. A form without a CtlAutoBriefRunning
				// control is skipped through the null check below.
				CtlAutoBriefRunning running = entry.Key?.GetControlByType(typeof(CtlAutoBriefRunning)) as CtlAutoBriefRunning;
				if (running == null) {
					continue;
				}
				RibbonOverSpreadWatchlist.NotifyStateChanged<OnRunnerStateChangedEventArgs, CtlAutoBriefRunning>(running, closure.State, 912, 'ϗ');
				// Only the first matching control is notified. Running controls on later forms
				// receive nothing.
				break;
			}
		}

		/// <summary>
		/// Creates a Container, stores it as finderState.Components and builds the StyleManager on
		/// that container, so the form's component container owns the manager. It then applies
		/// Metro style and colors, font-based auto scaling from 6x13 base dimensions, a 132x38
		/// client size and the window flags. ResumeLayout(false) resumes layout without forcing
		/// pending layout to run at once.
		/// </summary>
		private void BuildLayout() {
			MainForm form = this;
			// Container implements both IDisposable and IContainer, so the cast on the next line
			// always succeeds.
			IDisposable container = new Container();
			form.finderState.Components = (IContainer)container;
			styleManager = new StyleManager(finderState.Components);
			MainWindowWorkspace.HideControl<Control>(this, 864, '̦');
			RibbonIcebergStrategyFinderResults.SetManagerStyle<StyleManager>(styleManager, eStyle.Metro, 275, 376);
			frmOldFileFormatNotification.ApplyMetroColorParameters<StyleManager>(styleManager, new MetroColorGeneratorParameters(frmOldFileFormatNotification.ResolveStatusColor('Ɵ', 400), StrategyForm.MakeColor(255, 163, 26, 329, 319)), 512, 551);
			FormGlobalLayout.SetAutoScaleDimensions<ContainerControl>(this, new SizeF(6f, 13f), 376, 256);
			RibbonPremiumIntelligence.SetAutoScaleMode<ContainerControl>(this, AutoScaleMode.Font, 17, 'L');
			ChartSizeHelper.SetClientSize<Form>(this, new Size(132, 38), 621, 'Ȃ');
			RibbonIcebergStrategyHedgingCharts.SetFont<Control, Font>(this, new Font(ThemeSelectorControl.ResolveText('x', 20, 387665778, 4), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0), 2, 42);
			RibbonIcebergPortfolio.SetMaximizeBox<Form>(this, false, 226, 156);
			// Together with the SetMaximizeBox call and ShowInTaskbar, this leaves the window
			// without maximize or minimize boxes and keeps it off the taskbar.
			MinimizeBox = false;
			Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040542, 'â', typeof(MainRibbonForm.ControlContext), 6);
			ShowInTaskbar = false;
			Text = DataFeedGridForm.DecryptString(20, 470646757, 8, 'd');
			ResumeLayout(false);
		}

		/// <summary>
		/// Calls the same HideControl helper that BuildLayout calls before it applies the style.
		/// </summary>
		private void OnShown(object sender, EventArgs e) {
			MainWindowWorkspace.HideControl<Control>(this, 940, 'ϫ');
		}

		/// <summary>
		/// This handler and OnSearchTermChanged treat their text the same way: both pass it to
		/// SetStatusText with true.
		/// </summary>
		private void OnSearchTextChanged(object sender, string text) {
			SetStatusText(text, true);
		}

		private void OnSearchTermChanged(object sender, string text) {
			SetStatusText(text, true);
		}

		/// <summary>
		/// The arguments go into pendingOrdersState instead of travelling with the message, which
		/// carries zero parameters. Whatever handles the message must read them from that field. A
		/// later change overwrites an earlier one if the message has not been handled yet.
		/// </summary>
		private void OnSymbolsChanged(object sender, SymbolsChangedWithPendingOrdersEventArgs e) {
			pendingOrdersState.Value = e;
			ChartSizeHelper.PostMessage(windowHandle, 1025u, IntPtr.Zero, IntPtr.Zero, '͓', '͕');
		}

		/// <summary>
		/// The message is captured in a ChannelNotifier so the off-thread path can replay it
		/// through NotifyMessage. On the UI thread, the message is silently ignored without
		/// Portfolio permission or when no ribbon form exists. Otherwise it is handed to the open
		/// dialog of that form.
		/// </summary>
		private void OnPendingOrderRequested(object sender, string message) {
			ChannelNotifier notifier = new ChannelNotifier();
			notifier.Message = message;
			if (InvokeRequired) {
				RibbonNewsReader.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(notifier.NotifyMessage), 'ĳ', 346);
				return;
			}
			if (!RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.Portfolio, 345, 'ŵ')) {
				return;
			}
			MainRibbonForm ribbonForm = MainRibbonForm.FindExistingInstance();
			if (ribbonForm != null) {
				ribbonForm.ShowOpenDialog(notifier.Message);
			}
		}

		private void ReloadContent() {
			HookNewsReader();
		}

		/// <summary>
		/// Runs the same two early-exit checks as OnRunnerStateChanged, in reverse order. It then
		/// uses Control.Invoke, which blocks the caller until ShowPreviewState has run on the UI
		/// thread. The task argument is not read.
		/// </summary>
		private void ScheduleUiWork(Task task) {
			if (SettingsPanel.IsControlLive<Control>(this, 'ǝ', 500)) {
				return;
			}
			if (TradingSettingsPanel.IsControlReady<Control>(this, 169, 179)) {
				return;
			}
			Invoke(new MethodInvoker(ShowPreviewState));
		}

		/// <summary>
		/// Sets activeRequests to 0 and passes finderState.CancelFlag with false to
		/// frmUIPreview.SetThreadSafeValue, then writes a debug log entry. Reached through
		/// ScheduleUiWork, these steps run on the UI thread.
		/// </summary>
		private void ShowPreviewState() {
			activeRequests = 0;
			frmUIPreview.SetThreadSafeValue<ThreadSafeBool>(finderState.CancelFlag, false, 31, 103);
			chartBacktest.GetLogger(178, 254).Debug(RibbonIcebergStrategyGeneral.DecodeResourceKey(5, 1, 1925661154, 1));
		}

		/// <summary>
		/// Passes a null sender and EventArgs.Empty so the event-handler-shaped FlushPendingWork
		/// can be called directly from code.
		/// </summary>
		private void OnRefreshRequested() {
			FlushPendingWork(null, EventArgs.Empty);
		}

		private void RefreshLayout() {
			StartDataFeeds();
		}

		[Serializable]
		private sealed partial class ChartHandlers {
			/// <summary>
			/// Single shared instance created by the static constructor. None of the instance
			/// methods below read instance fields, so they behave the same whichever instance they
			/// are bound to.
			/// </summary>
			public static readonly ChartHandlers Instance;
			public static EventHandler<string> ChartTextRequested;
			public static EventHandler<string> ChartTextUpdated;
			public static EventHandler ChartOpened;
			public static EventHandler ChangeHandler;
			public static EventHandler ChartResized;
			public static EventHandler ChartRefreshed;
			public static EventHandler ChartCleared;
			public static EventHandler ChartSelectionCleared;
			public static EventHandler<bool> CrosshairToggled;
			public static EventHandler ChartDataRefreshed;
			public static EventHandler<ChartSelection> ChartSelectionChanged;
			public static EventHandler ChartLoaded;
			public static miraFen.ctlChart.OnGetActiveChartDelegate ActiveChartGetter;
			public static miraFen.ctlChart.OnGetCrosshairStatusDelegate CrosshairStatusGetter;
			public static EventHandler<bool> TwitterToggled;
			public static miraFen.ctlChart.OnGetTwitterStatusDelegate TwitterStatusGetter;
			public static EventHandler SpeechToggled;
			public static EventHandler<string> SpeechTextRequested;
			public static EventHandler<string> SpeechTextUpdated;
			public static miraFen.ctlChart.OnGetSpeechStatusDelegate SpeechStatusGetter;
			public static EventHandler<bool> IndicatorToggled;
			public static EventHandler IndicatorsCleared;
			public static miraFen.ctlChart.OnReloadIndicatorButtonDelegate IndicatorButtonReloader;
			public static EventHandler SignalsReloaded;
			public static EventHandler AlertsRefreshed;
			public static EventHandler LayoutChanged;
			public static EventHandler PanelsChanged;
			public static EventHandler<miraFen.ctlChart> ChartAttached;
			public static EventHandler ChartDetached;
			public static beeChart.ctlChart2.OnGetActiveChartDelegate ActiveChart2Getter;
			public static beeChart.ctlChart2.OnGetCrosshairStatusDelegate CrosshairStatus2Getter;
			public static EventHandler<bool> Chart2Toggled;
			public static beeChart.ctlChart2.OnGetTwitterStatusDelegate Twitter2StatusGetter;
			public static EventHandler Chart2Refreshed;
			public static EventHandler<string> Chart2TextRequested;
			public static EventHandler<string> Chart2TextUpdated;
			public static beeChart.ctlChart2.OnGetSpeechStatusDelegate Speech2StatusGetter;
			public static EventHandler<bool> Speech2Toggled;
			public static EventHandler Speech2Cleared;
			public static beeChart.ctlChart2.OnReloadIndicatorButtonDelegate Indicator2ButtonReloader;
			public static EventHandler Chart2Cleared;
			public static EventHandler Chart2Opened;
			public static EventHandler Chart2Closed;
			public static EventHandler Chart2Resized;
			public static EventHandler<beeChart.ctlChart2> Chart2Attached;
			public static ctlWatchlist.OnGetActiveWatchlistDelegate ActiveWatchlistGetter;
			public static ctlWatchlist.OnReloadIndicatorButtonDelegate WatchlistIndicatorReloader;
			public static EventHandler WatchlistOpened;
			public static EventHandler WatchlistClosed;
			public static EventHandler WatchlistRefreshed;
			public static EventHandler WatchlistCleared;
			public static EventHandler WatchlistChanged;
			public static EventHandler WatchlistSelectionChanged;
			public static RowTag.OnQuickAlertsShowListDelegate QuickAlertsListGetter;
			public static EventHandler<string> QuickAlertTextRequested;
			public static EventHandler QuickAlertsRefreshed;
			public static StrategyContext.OnMessageNotificationDelegate MessageNotificationHandler;
			public static EventHandler<galdaLio.OnGammaScalpingSuggestedTradeEventArgs> GammaScalpingTradeHandler;
			public static GlobalEvents.OnOpenStrategyDelegate OpenStrategyHandler;
			public static GlobalEvents.OnOpenStrategyObjectDelegate OpenStrategyObjectHandler;
			public static GlobalEvents.OnOpenUnderlyingChartDelegate OpenUnderlyingChartHandler;
			public static GlobalEvents.OnSelectStrategyHistoricalChartSymbolDelegate SelectHistoricalChartSymbolHandler;
			public static EventHandler StrategyHistoryRefreshed;
			public static GlobalEvents.OnOpenPortfolioObjectDelegate OpenPortfolioObjectHandler;
			public static GlobalEvents.OnCreateWatchlistFromSymbolsListDelegate CreateWatchlistHandler;
			public static EventHandler ExpertChartRefreshed;
			public static FrmExpertGenerator.OnCreateChartImageDelegate ChartImageCreatedHandler;
			public static ThreadStart ThreadStartOne;
			public static Action ActionOne;
			public static MethodInvoker UiInvokerOne;
			public static Action ActionTwo;
			public static MethodInvoker UiInvokerTwo;
			public static ThreadStart ThreadStartTwo;
			public static Func<KeyValuePair<MainRibbonForm, int>, MainRibbonForm> ChartTabSelector;

			/// <summary>
			/// Calls HookResourceResolve first, in the same way as MainForm's static constructor,
			/// before creating Instance.
			/// </summary>
			static ChartHandlers() {
				frmDataLogin.HookResourceResolve();
				Instance = new ChartHandlers();
			}

			/// <summary>
			/// A null message is replaced by string.Empty so the trim and emptiness helpers never
			/// receive null. Messages that are still empty after trimming are dropped. The rest go
			/// into MainForm.pendingMessages, a ConcurrentQueue, so this method can be called from
			/// any thread.
			/// </summary>
			internal void EnqueueMessage(object sender, string message) {
				if (message == null) {
					message = string.Empty;
				}
				message = RibbonIcebergOptionsEvaluator3D.TrimText<string>(message, '~', 59);
				if (RibbonIcebergStrategyComparison.IsStringEmpty<string>(message, 423, 484)) {
					return;
				}
				pendingMessages.Enqueue(message);
			}

			/// <summary>
			/// Passes the message to AppStartup.SpeakMessage unchanged, without the null and empty
			/// handling that EnqueueMessage applies.
			/// </summary>
			internal void ForwardMessage(object sender, string message) {
				AppStartup.SpeakMessage(message);
			}

			/// <summary>
			/// OnWindowShown, OnStatusRefreshed and OnLayoutRefreshed all call
			/// MainForm.RefreshChartWindows and ignore their arguments.
			/// </summary>
			internal void OnWindowShown(object sender, EventArgs e) {
				MainForm.RefreshChartWindows();
			}

			internal void OnStatusRefreshed(object sender, EventArgs e) {
				MainForm.RefreshChartWindows();
			}

			/// <summary>
			/// Calls StrategyForm.ShutdownServices on every invocation, without checking the sender
			/// or event arguments.
			/// </summary>
			internal void OnFilterApplied(object sender, EventArgs e) {
				StrategyForm.ShutdownServices(334, 'ŷ');
			}

			internal void OnChartRefreshed(object sender, EventArgs e) {
				RibbonChart.ResetApplicationState('ű', 276);
			}

			/// <summary>
			/// PrepareSignalReload runs before ctlChart.ReloadAllSignals, so every chart reloads
			/// only after that step.
			/// </summary>
			internal void OnSignalsReloaded(object sender, EventArgs e) {
				RibbonIcebergPortfolio.PrepareSignalReload(768, '͘');
				miraFen.ctlChart.ReloadAllSignals();
			}

			/// <summary>
			/// Calls InitializeIndicatorMenus on every form key in MainRibbonForm.InstanceCounts.
			/// It does nothing when the dictionary is empty.
			/// </summary>
			internal void UnsubscribeAll(object sender, EventArgs e) {
				foreach (MainRibbonForm ribbonForm in MainRibbonForm.InstanceCounts.Keys) {
					ribbonForm.InitializeIndicatorMenus();
				}
			}

			/// <summary>
			/// A sender that is not a Control reaches FindOwnerForm as null because of the as cast.
			/// When no owner form is found the flag is dropped. Otherwise the original sender and
			/// flag go to ApplyChartState.
			/// </summary>
			internal void SetChartActive(object sender, bool active) {
				MainRibbonForm ribbonForm = MainRibbonForm.FindOwnerForm(sender as Control);
				if (ribbonForm == null) {
					return;
				}
				ribbonForm.ApplyChartState(sender, active);
			}

			internal void OnLayoutRefreshed(object sender, EventArgs e) {
				MainForm.RefreshChartWindows();
			}

			/// <summary>
			/// Only the form returned by FindExistingInstance gets the new chart control, which is
			/// created with a null second argument and Guid.Empty.
			/// </summary>
			internal void OnChartSelected(object sender, ChartSelection selection) {
				MainRibbonForm ribbonForm = MainRibbonForm.FindExistingInstance();
				if (ribbonForm == null) {
					return;
				}
				ribbonForm.CreateChartControl(selection, null, Guid.Empty);
			}

			/// <summary>
			/// The null-conditional call means the event does nothing when the sender has no owning
			/// ribbon form.
			/// </summary>
			internal void OnChartClosing(object sender, EventArgs e) {
				MainRibbonForm.FindOwnerForm(sender as Control)?.InitializeAnalyzer(sender, e);
			}

			/// <summary>
			/// Returns null when FindExistingInstance finds no form. Otherwise it returns that
			/// form's active chart.
			/// </summary>
			internal miraFen.ctlChart GetActiveChart2() {
				if (MainRibbonForm.FindExistingInstance() == null) {
					return null;
				}
				return MainRibbonForm.FindExistingInstance().GetActiveChart();
			}

			/// <summary>
			/// Returns false when there is no ribbon form. Otherwise it reports the state of the
			/// chart group's crosshair button, read through IsButtonChecked.
			/// </summary>
			internal bool HasActiveChart() {
				MainRibbonForm ribbonForm = MainRibbonForm.FindExistingInstance();
				if (ribbonForm == null) {
					return false;
				}
				return IcebergStrategyPanel.IsButtonChecked<ButtonItem>(MainRibbonForm.FindExistingInstance().ChartGroup.CrossHairButton, 962, 1023);
			}

			/// <summary>
			/// Applies the same enabled value to the crosshair button of every ribbon form, which
			/// keeps all open windows in step.
			/// </summary>
			internal void SetCrosshairEnabled(object sender, bool enabled) {
				foreach (MainRibbonForm ribbonForm in MainRibbonForm.InstanceCounts.Keys) {
					RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ribbonForm.ChartGroup.CrossHairButton, enabled, 905, 'υ');
				}
			}

			/// <summary>
			/// Returns true as soon as any ribbon form contains a ctlTwitter control. It returns
			/// false when none does or InstanceCounts is empty.
			/// </summary>
			internal bool HasOpenCharts() {
				foreach (MainRibbonForm ribbonForm in MainRibbonForm.InstanceCounts.Keys) {
					if (ribbonForm.GetControlByType(typeof(ctlTwitter)) != null) {
						return true;
					}
				}
				return false;
			}
		}
	}
}
