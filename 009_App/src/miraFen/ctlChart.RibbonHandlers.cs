// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using App.Charting;
using fenviLin.TradingObjects;
using calneVo;
using miraFen.Resources;
using beeScripts;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace miraFen
{
	public partial class ctlChart : UserControl
	{
		/// <summary>
		/// Sets up the static state shared by every chart control: an empty default chart name,
		/// debug mode off, an empty list of instances, and two thread-safe flags that both start
		/// false.
		/// </summary>
		static ctlChart()
		{
			defaultChartName = string.Empty;
			debugMode = false;
			instances = new List<ctlChart>();
			isShuttingDown = new ThreadSafeBool(false);
			isRendering = new ThreadSafeBool(false);
			// The settings file name is built once by joining the results of three helper calls,
			// so every instance sees the same name.
			SettingsFileName = new string(RenkoStyleEditor.GetInvalidFileChars(640, 'ʏ')) + new string(BacktestController2.GetInvalidChars(733, 677)) + ValueEventArgs.DecodeString(3, 1311280845, null, 5);
		}

		private void HandleSymbolSelection(object a, SymbolSelection c)
		{
			// When the helper reports the selection as equal to null, the ribbon's own
			// symbol-change path runs instead of building a new selection.
			if (BinaryExtensions.AreSymbolsEqual<SymbolSelection, SymbolSelection>(c, null, '˘', 763))
			{
				RibbonChangeSymbol();
				return;
			}
			// Copies the current selection and replaces only its symbol, so the live selection is
			// not changed unless ChangeChartSelection accepts the copy.
			ChartSelection selection = new ChartSelection(ChartSelection) { SymbolSelection = c };
			// A symbol that cannot have a historical chart never reaches ChangeChartSelection; the
			// user gets an error form instead.
			if (selection.SymbolSelection.CanHaveHistoricalChart)
			{
				ChangeChartSelection(selection, true);
			}
			else
			{
				ChartOptionsPanel.ShowTaskErrorForm<IWin32Window, string, string>(Common.GetLocalizedText2(), Common.GetLocalizedText1(), true, null, 'ȩ', 545);
			}
		}

		private void HandlePeriodicityChanged(object a, PeriodicityPair c)
		{
			// A null pair is ignored, so the timeframe keeps its current periodicity and interval.
			if (c == null)
			{
				return;
			}
			RibbonChangeTimeframe(VolumeOverlayPanel.GetPeriodicity<PeriodicityPair>(c, 'ω', 'Ϭ'), FrmColoredAreas.GetPeriodicityInterval<PeriodicityPair>(c, 490, 450));
		}

		private void HandleBarsCountChanged(object a, int c)
		{
			// There is nothing to copy when the helper reports the current selection as equal to
			// null.
			if (ctlChartRibbon.AreSelectionsEqual<ChartSelection, ChartSelection>(ChartSelection, null, 155, 177))
			{
				return;
			}
			// An unchanged count returns early, which avoids reloading the chart with the same
			// data.
			if (c == ChartSelection.BarsCount)
			{
				return;
			}
			ChartSelection selection = new ChartSelection(ChartSelection);
			selection.BarsCount = c;
			ChangeChartSelection(selection, true);
		}

		private void HandleVolumeOverlayChanged(object a, VolumeOverlay c)
		{
			VolumeOverlay = c;
		}

		private void HandleVolumeOverlaySettings(object a, EventArgs c)
		{
			RibbonChangeVolumeOverlaySettings();
		}

		private void HandleGroupSelected(object a, int c)
		{
			// Any index outside 0 to Groups.Length - 1, for example -1, removes the chart from its
			// group.
			if (c < 0 || c >= ChartGroup.Groups.Length)
			{
				RibbonUngroup();
			}
			else
			{
				SelectedChartGroup = ChartGroup.Groups[c];
				NotifyChartChanged();
				// The group is written into the template only when the template holder holds a
				// ChartTemplate; other values are left as they are.
				if (objectProperties.TemplateHolder.Value is ChartTemplate template)
				{
					template.ChartGroup = SelectedChartGroup;
				}
				if (ctlSidebarAlerts.IsGroupEmpty<ChartGroup>(SelectedChartGroup, 604, 'ɚ'))
				{
					using (SelectChartGroupForm form = new SelectChartGroupForm(SelectedChartGroup))
					{
						BarGridForm.ShowDialogResult<Form>(form, 612, 624);
					}
				}
			}
			// Raised on both paths, whether the chart was grouped or ungrouped.
			ChartDisposing?.Invoke(this, EventArgs.Empty);
		}

		private void HandleEditChartGroup(object a, EventArgs c)
		{
			// With no selected group there is nothing to edit, so no dialog opens.
			if (SelectedChartGroup == null)
			{
				return;
			}
			using (SelectChartGroupForm form = new SelectChartGroupForm(SelectedChartGroup))
			{
				BarGridForm.ShowDialogResult<Form>(form, 960, 980);
			}
		}

		private void HandleSidebarToggled(object a, bool c)
		{
			if (c)
			{
				// Turning the sidebar on selects the book. Turning it off closes the sidebar only
				// if it is visible and the helper reports the first tab as selected.
				SelectBook();
			}
			else if (IsSidebarVisible && OptimizationDialog.GetSelectedTabIndex<SuperTabControl>(chartHost.tabControl, 715, 667) == 0)
			{
				OpenCloseSidebar();
			}
			ChartDisposing?.Invoke(this, EventArgs.Empty);
		}

		private void RefreshLayout()
		{
			RunBackgroundCalculation();
		}

		private void WireTradingEvents(object a, EventArgs c)
		{
			// Without a book view no handlers are attached.
			if (chartHost.bookView == null)
			{
				return;
			}
			// The first two callbacks are assigned and replace any earlier value. The
			// order-manager event uses +=, so each call adds one more subscription.
			chartHost.bookView.OnPlaceOrder = ConfirmAndPlaceOrder;
			chartHost.bookView.OnSettingsChanged = RefreshOpenPosition;
			chartHost.bookView.OnOpenOrderManager += OnStateChanged;
		}

		private void HandleMenuOpening(object a, CancelEventArgs c)
		{
			string key = SignalColorSettingsPanel.GetSelectedKey<StockChartControl>(StockChartX1, '̑', 839);
			// When the selected key matches the helper's comparison text, the method returns and
			// leaves the menu item's Enabled state unchanged.
			if (frmSelectChart.IsSameText<string, string>(key, chartSignal.DecodeStringFromTable(4, 132091851, 'n'), '0', 120))
			{
				return;
			}
			ObjectType objectType = miraFen.Resources.ctlChart.ResolveObjectType<StockChartControl>(StockChartX1, key, 444, 'ƈ');
			// Order, position and alert lines turn off the format item; every other object type
			// turns it on.
			if (objectType == ObjectType.OrderLine || objectType == ObjectType.PositionLine || objectType == ObjectType.otAlertLine)
			{
				mnuFormatObject2.Enabled = false;
			}
			else
			{
				mnuFormatObject2.Enabled = true;
			}
		}

		private void OnTextForwarded(object a, string c)
		{
			messageRaised?.Invoke(this, c);
		}

		private void MarkDirty(object a, EventArgs c)
		{
			isBusy = true;
		}

		private void PostRefreshMessage()
		{
			// No message is posted once the control is disposed, or when the readiness helper
			// returns true.
			if (OptimizationProgressPanel.IsControlDisposed<Control>(this, 600, 'ɓ'))
			{
				return;
			}
			if (ctlOptimizationEstimate.IsControlReady<Control>(this, 'ɸ', 525))
			{
				return;
			}
			UIExtensions.PostMessage(ChartHandle, 1059u, IntPtr.Zero, IntPtr.Zero);
		}

		private void ApplyPeriodicity()
		{
			LoadDividends();
			// With no refresh timer, only the notify, redraw and style steps run.
			if (objectProperties.RefreshTimer != null)
			{
				bool intraday = false;
				Periodicity periodicity = Periodicity;
				// Only periodicities from Secondly through Weekly in the enum's order get a
				// bar-boundary timer; anything else leaves the timer as it is and skips ahead to
				// the notify, redraw and style steps below.
				if (periodicity >= Periodicity.Second && periodicity <= Periodicity.Weekly)
				{
					intraday = true;
				}
				if (!intraday)
				{
					goto UpdateChart;
				}
				DateTime now = BarGridForm.GetNow(714, 751);
				DateTime next = OptimizationProgressPanel.GetDateTimeValue(objectProperties.LastBarTime.Value, 116, 42);
				// A last bar time that compares equal to DateTime.MinValue gives no base for the
				// timer, so rescheduling is skipped.
				if (ParameterOptionsPanel.CompareDates(next, DateTime.MinValue, 'ˋ', '˭'))
				{
					goto UpdateChart;
				}
				int seconds = TextWrapper.GetPeriodicity(Periodicity, Interval, 'å', 'ª');
				// A bar length under one second returns at once and also skips the notify, redraw
				// and style steps.
				if (seconds < 1)
				{
					return;
				}
				// Steps forward one bar at a time from the last bar until the time is no longer
				// earlier than now. For 300-second bars, a last bar at 10:00 and now at 10:12,
				// next becomes 10:05, then 10:10, then 10:15.
				do
				{
					next = StrategySettingsDialog.AddSecondsTo(ref next, seconds, 'Ǘ', 499);
				}
				while (KagiStyleForm.IsEarlier(next, now, 'ά', 974));
				DateTime date = miraFen.Resources.beeOptimizationDialogManager.GetDate(ref next, 'ϔ', 989);
				TimeSpan timeOfDay = PriceStyleForm.GetTimeOfDay(ref next, 31, 56);
				// Rebuilds next from its date plus its time of day in minutes, passed through
				// RoundValue.
				next = SignalColorSettingsPanel.AddMinutesTo(ref date, ChartOptionsPanel.RoundValue(FrmColoredAreas.GetTotalMinutes(ref timeOfDay, 404, 471), '¸', 205), 788, 825);
				TimeSpan delay = ControllerSelectionForm.GetElapsed(next, BarGridForm.GetNow(534, 563), 33, 29);
				// A delay that is zero or negative returns without rescheduling and skips the
				// later steps.
				if (delay.TotalMilliseconds < double.Epsilon)
				{
					return;
				}
				// Weekly bars keep -1, which under the Change(int, int) signature of
				// System.Threading.Timer turns off the periodic repeat. Other periodicities repeat
				// every bar length in milliseconds, for example 300000 for 300 seconds.
				int period = -1;
				if (Periodicity != Periodicity.Weekly)
				{
					period = seconds * 1000;
				}
				// The due time is rounded up to whole milliseconds, so the timer does not fire
				// before the bar boundary.
				objectProperties.RefreshTimer.Change((int)Math.Ceiling(delay.TotalMilliseconds), period);
			}
			UpdateChart:
			NotifyChartChanged();
			RedrawOpenPositionLine(true, false);
			ApplyChartStyles(false);
		}

		private void HandleIndicatorEntry(KeyValuePair<Guid, TChartIndicator> a)
		{
			// The type pattern rejects null values, so only real indicators are calculated.
			if (a.Value is TChartIndicator indicator)
			{
				CalculateIndicator(indicator);
			}
		}

		internal sealed class PendingAction2
		{
			public OrderSettings PrimaryStore;

			public TradeState SecondaryStore;

			/// <summary>
			/// Starts as an empty string rather than null.
			/// </summary>
			public string CacheLabel = string.Empty;
		}

		internal struct PendingAction
		{
			public Guid EntryId;

			public Tick EntryTick;

			public int EntryIndex;
		}

		internal sealed class PriceStyleProvider
		{
			public PriceStyleParameters PriceStyle;

			/// <summary>
			/// Both arguments are ignored; the stored PriceStyle is always returned, even if it is
			/// null.
			/// </summary>
			internal PriceStyleParameters GetPriceStyle(PriceStyleEnum a, PriceStyleParameters c)
			{
				return PriceStyle;
			}
		}

		internal sealed class OrderCallbackState
		{
			public ctlChart Owner;

			public Guid OrderId;

			internal void UpdatePosition(IDataFeed a, Guid c, OpenPosition e)
			{
				// Reacts only to updates for its own OrderId; updates for other ids are ignored.
				if (!miraFen.Resources.ctlChart.GuidsEqual(c, OrderId, 'õ', '\u009C'))
				{
					return;
				}
				Owner.openPosition.Value = e;
				Owner.RedrawOpenPositionLine(false, true);
				Owner.ApplyChartStyles(true);
				// After storing the position, redrawing and restyling, listeners are told that the
				// selection changed.
				Owner.selectionChanged?.Invoke(Owner, EventArgs.Empty);
			}
		}

		internal sealed class ChartSelectionState
		{
			public ctlChart Owner;

			public Guid TradeId;

			internal void ApplyPosition(IDataFeed a, Guid c, OpenPosition e)
			{
				// Unlike UpdatePosition, a matching update only stores the position and redraws
				// the line, with different flags; it applies no styles and raises no event.
				if (!miraFen.Resources.ctlChart.GuidsEqual(c, TradeId, 'ʃ', '˪'))
				{
					return;
				}
				Owner.openPosition.Value = e;
				Owner.RedrawOpenPositionLine(true, true);
			}
		}

		internal sealed partial class ChartKeyPair
		{
			public Guid ChartGuid;

			public ctlChart Chart;
		}

		[Serializable]
		internal sealed class OrderKeySelectors
		{
			/// <summary>
			/// A single shared instance. Its instance methods match the signatures of the static
			/// delegate fields below.
			/// </summary>
			public static readonly OrderKeySelectors Instance = new OrderKeySelectors();

			public static Func<PanelData, double> PanelY1Selector;

			public static Func<PanelData, double> PanelY2Selector;

			public static Func<Param, string> ParamLabelSelector;

			public static Func<Param, string> ParamValueSelector;

			public static Func<KeyValuePair<Guid, Order>, DateTime> OrderOpenTimeSelector;

			public static Func<KeyValuePair<Guid, Order>, DateTime> OrderCloseTimeSelector;

			public static Func<KeyValuePair<Guid, Order>, DateTime> OrderEntryTimeSelector;

			public static Func<string, bool> TextValidator;

			public static Func<Param, string> ParamNameSelector;

			internal double GetPanelY1(PanelData a)
			{
				return a.Y1;
			}

			internal double GetPanelY2(PanelData a)
			{
				return a.Y2;
			}

			internal string GetParamLabel(Param a)
			{
				// The label, value and name selectors all call the same helper and differ only in
				// the extra arguments they pass.
				return OrderSettings.GetParamValue<Param>(a, 665, '˄');
			}

			internal string GetParamValue(Param a)
			{
				return OrderSettings.GetParamValue<Param>(a, 341, 'Ĉ');
			}

			internal DateTime GetOrderOpenTime(KeyValuePair<Guid, Order> a)
			{
				return frmEditData.GetSignalExecutionTime<Order>(a.Value, 'd', 46);
			}

			internal DateTime GetOrderCloseTime(KeyValuePair<Guid, Order> a)
			{
				return frmEditData.GetSignalExecutionTime<Order>(a.Value, '\u0097', 221);
			}

			internal DateTime GetOrderEntryTime(KeyValuePair<Guid, Order> a)
			{
				return MainTabsControl.GetOrderTime<Order>(a.Value, 136, '¿');
			}

			internal bool IsNotEmpty(string a)
			{
				// True for any text the helper does not report as null or empty.
				return !ImbalanceStyleEditor.IsNullOrEmptyText<string>(a, 392, 505);
			}

			internal string GetParamName(Param a)
			{
				return OrderSettings.GetParamValue<Param>(a, 146, 'Ï');
			}
		}
	}
}
