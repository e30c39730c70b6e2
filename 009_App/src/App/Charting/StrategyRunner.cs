// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using calneVo;
using miraFen;
using jallaLix;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using PrinoTec.EasyScript;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using StockChartDX;
using System.Threading;
using DataFeed;
using zalneBex;

namespace App.Charting
{
	internal sealed partial class StrategyRunner : BacktestController2
	{
		private bool isActive2;

		private string orderSymbol;

		private string orderTag;

		private readonly PrinoTec.EasyScript.Script backtestScript;

		private bool isCancelled;

		private DataFeed.ChartSelection chartSelection;

		private double lastResult;

		protected string statusText;

		protected frmSignalNotification notificationForm;

		private readonly ThreadSafeBool isRunning;

		public bool isActive;

		public bool IsEnabled;

		public ConcurrentDictionary<Guid,PendingOrder> PendingOrders;

		internal readonly ThreadSafeBool StopRequested;

		private readonly calneVo.ThreadSafeLong elapsedTicks;

		private IntrabarsVolumeEditor.BacktestState engine;

		/// <summary>
		/// Adds a handler to the Loaded event without a lock. It snapshots the current delegate,
		/// builds the combined delegate from it, and publishes it with CompareExchange only if
		/// Loaded still holds the snapshot. If another thread changed Loaded in between, the loop
		/// retries with the newer value, so no concurrent add or remove is lost.
		/// </summary>
		public void AddStatusChanged(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> eventHandler = this.Loaded;
			EventHandler<EventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<EventArgs> value = (EventHandler<EventArgs>)(((ControllerSelectionForm.DelegateCombiner<Delegate, Delegate>(eventHandler2, handler, 766, 751))));
				eventHandler = Interlocked.CompareExchange(ref this.Loaded, value, eventHandler2);
			}
			while (eventHandler != (object)eventHandler2);
		}

		/// <summary>
		/// Mirrors AddStatusChanged with the same compare-and-swap loop on Loaded, using
		/// RemoveDelegate to build the replacement delegate. A racing writer makes the loop retry
		/// against the fresh value.
		/// </summary>
		public void RemoveStatusChanged(EventHandler<EventArgs> handler)
		{
			EventHandler<EventArgs> eventHandler = this.Loaded;
			EventHandler<EventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<EventArgs> value = (EventHandler<EventArgs>)(((MainTabsControl.RemoveDelegate<Delegate, Delegate>(eventHandler2, handler, 77, 77))));
				eventHandler = Interlocked.CompareExchange(ref this.Loaded, value, eventHandler2);
			}
			while (eventHandler != (object)eventHandler2);
		}

		/// <summary>
		/// Same lock-free add loop, but the target is the error handler stored on the engine state
		/// rather than a field of this class. CompareExchange works on it by reference, so
		/// concurrent subscribers retry instead of overwriting each other.
		/// </summary>
		public void AddBacktestError(EventHandler<BacktestErrorArgs> handler)
		{
			EventHandler<BacktestErrorArgs> eventHandler = this.engine.errorHandler;
			EventHandler<BacktestErrorArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<BacktestErrorArgs> value = (EventHandler<BacktestErrorArgs>)(((ControllerSelectionForm.DelegateCombiner<Delegate, Delegate>(eventHandler2, handler, 686, 703))));
				eventHandler = Interlocked.CompareExchange(ref this.engine.errorHandler, value, eventHandler2);
			}
			while (eventHandler != (object)eventHandler2);
		}

		/// <summary>
		/// Lock-free removal from the engine's error handler, using the same retry-on-change loop
		/// as AddBacktestError.
		/// </summary>
		public void RemoveBacktestError(EventHandler<BacktestErrorArgs> handler)
		{
			EventHandler<BacktestErrorArgs> eventHandler = this.engine.errorHandler;
			EventHandler<BacktestErrorArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<BacktestErrorArgs> value = (EventHandler<BacktestErrorArgs>)(((MainTabsControl.RemoveDelegate<Delegate, Delegate>(eventHandler2, handler, 482, 482))));
				eventHandler = Interlocked.CompareExchange(ref this.engine.errorHandler, value, eventHandler2);
			}
			while (eventHandler != (object)eventHandler2);
		}

		public override ctlChart GetChart()
		{
			return base.GetChart();
		}

		/// <summary>
		/// The base class stores the chart first. Orders are copied into the current status only
		/// when the chart, its strategy settings and their order list are all non-null. Passing
		/// null, or a chart without orders, leaves the status's existing orders untouched.
		/// </summary>
		public override void SetChart(ctlChart chart)
		{
			base.SetChart(chart);
			if (chart != null)
			{
				if (chart.StrategySettings != null)
				{
					if (chart.StrategySettings.Orders != null)
					{
						GetStatus().orders = chart.StrategySettings.Orders;
					}
				}
			}
		}

		/// <summary>
		/// The same StrategyState object is returned until Reset swaps it. Callers such as SetChart
		/// therefore mutate the live status.
		/// </summary>
		public StrategyStatus GetStatus()
		{
			return this.StrategyState;
		}

		private void SetStatus(StrategyStatus status)
		{
			this.StrategyState = status;
		}

		/// <summary>
		/// Returns null when no chart is attached.
		/// </summary>
		public override StrategySettings GetSettings()
		{
			ctlChart ctlChart = this.GetChart();
			if (ctlChart != null)
			{
				return ctlChart.StrategySettings.Settings;
			}
			StrategySettings result = null;
			return result;
		}

		/// <summary>
		/// Returns null when no chart is attached.
		/// </summary>
		public override string GetStrategyName()
		{
			ctlChart ctlChart = this.GetChart();
			if (ctlChart != null)
			{
				return ChartSelectionExtensions.GetName<ChartBacktestSettings>(ctlChart.StrategySettings, 243, 156);
			}
			string result2 = null;
			return result2;
		}

		/// <summary>
		/// Silently does nothing when there is no chart or the chart has no strategy settings.
		/// </summary>
		public override void SetStrategyName(string name)
		{
			ctlChart ctlChart = this.GetChart();
			ChartStrategySettings chartStrategySettings;
			if ((chartStrategySettings = (ctlChart != null) ? ctlChart.StrategySettings : null) != null)
			{
				ctlStrategySettingsBrokerCosts.SetName<ChartBacktestSettings, string>(chartStrategySettings, name, 'v', 8);
				return;
			}
		}

		/// <summary>
		/// The chart's settings are typed as the broader ChartBacktestSettings. Only the
		/// ChartStrategySettings subtype is passed on, and anything else, including a missing
		/// chart, yields false.
		/// </summary>
		public bool HasStrategySettings()
		{
			ChartBacktestSettings chartBacktestSettings = base.GetChart()?.StrategySettings;
			if (!(chartBacktestSettings is ChartStrategySettings))
			{
				return false;
			}
			return OrderSettings.IsRealMarket<ChartStrategySettings>(chartBacktestSettings as ChartStrategySettings, 924, 968);
		}

		/// <summary>
		/// Applies the value only when the chart's settings are ChartStrategySettings; otherwise
		/// the call is a no-op.
		/// </summary>
		public void SetChartSignal(bool value)
		{
			object obj = base.GetChart()?.StrategySettings;
			if (obj is ChartStrategySettings)
			{
				miraFen.Resources.chartSignal.ApplyRealMarket<ChartStrategySettings>(obj as ChartStrategySettings, value, 527, 585);
				return;
			}
		}

		/// <summary>
		/// Uses the same type gate as HasStrategySettings: a missing chart or non-strategy settings
		/// yields false.
		/// </summary>
		internal bool IsStrategyValid()
		{
			ChartBacktestSettings chartBacktestSettings = base.GetChart()?.StrategySettings;
			if (!(chartBacktestSettings is ChartStrategySettings))
			{
				return false;
			}
			return OrderChartHost.HasBacktestPosition<ChartStrategySettings>(chartBacktestSettings as ChartStrategySettings, 1010, 936);
		}

		/// <summary>
		/// No-op when there is no chart or no strategy settings.
		/// </summary>
		internal void SetStrategyEnabled(bool enabled)
		{
			ctlChart ctlChart = this.GetChart();
			ChartStrategySettings chartStrategySettings;
			if ((chartStrategySettings = (ctlChart != null) ? ctlChart.StrategySettings : null) != null)
			{
				miraFen.Resources.beeAnalyzerDialogManager.ApplyStrategyEnabled<ChartStrategySettings>(chartStrategySettings, enabled, '8', 110);
				return;
			}
		}

		/// <summary>
		/// Hands out the settings' own parameter dictionary, so changes by the caller affect the
		/// chart's settings. Returns null when no chart is attached.
		/// </summary>
		public override ConcurrentDictionary<string,string> GetParameterMap()
		{
			ctlChart ctlChart = this.GetChart();
			return ctlChart?.StrategySettings.Parameters;
		}

		/// <summary>
		/// String fields start empty rather than null. Every thread-safe wrapper is created before
		/// the script's events are hooked, so a progress, completion or error callback never finds
		/// a null wrapper.
		/// </summary>
		public StrategyRunner(frmSignalNotification signalNotification)
		{
			this.orderSymbol = string.Empty;
			object obj;
			obj = string.Empty;
			this.engine.symbol = (string)obj;
			this.orderTag = string.Empty;
			System.Collections.IEnumerable enumerable;
			enumerable = string.Empty;
			this.engine.name = (string)enumerable;
			this.backtestScript = new PrinoTec.EasyScript.Script();
			this.statusText = string.Empty;
			obj = new calneVo.ThreadSafeObject<System.DateTime>(System.DateTime.MinValue);
			this.engine.lastUpdate = (calneVo.ThreadSafeObject<System.DateTime>)obj;
			obj = new calneVo.ThreadSafeObject<PrinoTec.EasyScript.SignalType>(default(PrinoTec.EasyScript.SignalType));
			this.engine.signalType = (calneVo.ThreadSafeObject<PrinoTec.EasyScript.SignalType>)obj;
			this.isRunning = new calneVo.ThreadSafeBool(false);
			this.StrategyState = new PrinoTec.EasyScript.StrategyStatus();
			this.PendingOrders = new System.Collections.Concurrent.ConcurrentDictionary<System.Guid, StrategyRunner.PendingOrder>();
			this.StopRequested = new calneVo.ThreadSafeBool(false);
			obj = new calneVo.ThreadSafeDouble(0.0);
			this.engine.Position = obj as calneVo.ThreadSafeDouble;
			calneVo.ThreadSafeLong ticks;
			ticks = new calneVo.ThreadSafeLong(0L);
			this.elapsedTicks = ticks;
			obj = new calneVo.ThreadSafeObject<string>(string.Empty);
			this.engine.status = (calneVo.ThreadSafeObject<string>)obj;
			miraFen.Resources.CtlPriceStyleCandlesFootprint.ApplyRequiredBars<PrinoTec.EasyScript.Script>(this.backtestScript, false, 270, 352);
			// Progress, completion and error events from the script are routed to this instance's
			// handlers for its whole lifetime.
			this.backtestScript.OnBacktestProgress += new System.EventHandler<PrinoTec.EasyScript.BacktestProgressEventArgs>(this.OnBacktestProgress);
			this.backtestScript.OnBacktestComplete += new System.EventHandler<PrinoTec.EasyScript.BacktestCompletedEventArgs>(this.OnBacktestCompleted);
			this.backtestScript.OnBacktestError += new System.EventHandler<PrinoTec.EasyScript.BacktestErrorArgs>(this.OnBacktestError);
			this.notificationForm = signalNotification;
		}

		/// <summary>
		/// Clears the attached chart and all run state so a new run can start. Returns false,
		/// changing nothing, when there is no chart, either control check on the chart is true, its
		/// Closing flag is set, or the confirmation dialog returns anything other than 100. With
		/// askConfirmation false, the dialog is skipped entirely.
		/// </summary>
		public override bool ValidateState(bool askConfirmation)
		{
			object obj = base.GetChart();
			if (!(obj is ctlChart))
			{
				return false;
			}
			if (miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(obj as ctlChart, '\u0081', 247))
			{
				return false;
			}
			if (miraFen.Resources.ctlOptimizationEstimate.IsControlDisposing<Control>(obj as ctlChart, '\u033E', 864))
			{
				return false;
			}
			if (miraFen.Resources.beeOptimizationDialogManager.ReadThreadSafeBool<ThreadSafeBool>((obj as ctlChart).Closing, 392, 445))
			{
				return false;
			}
			if (askConfirmation && OptimizationForm.ShowTaskDialogWithOwner<string, string, System.Windows.Forms.IWin32Window, string, string, string>(miraFen.Resources.chartStrategy.LocalizedText15(), miraFen.Resources.chartStrategy.LocalizedText14(), new string[] { (miraFen.Resources.chartStrategy.LocalizedText12()), (miraFen.Resources.chartStrategy.LocalizedText13()) }, null, ValueEventArgs.DecodeString(0, 1311280772, null, 12), ValueEventArgs.DecodeString(4, 1311280768, null, 11), false, ValueEventArgs.DecodeString(4, 1311280768, null, 16), 978, 1004) != 100)
			{
				return false;
			}
			// Signal symbols are removed from the chart between the two ApplyChartOptions calls
			// (true, then false), wrapping the bulk removal. UpdateChart then runs after the
			// second call.
			TradeState.ApplyChartOptions<StockChartControl>((obj as ctlChart).StockChartX1, true, 143, '¶');
			foreach (KeyValuePair<string,StyleSnapshot> keyValuePair in this.SignalItems)
			{
				BinaryExtensions.RemoveSymbol<StockChartControl, string>((obj as ctlChart).StockChartX1, keyValuePair.Key, 505, 'ǧ');
			}
			TradeState.ApplyChartOptions<StockChartControl>((obj as ctlChart).StockChartX1, false, 575, 'Ȇ');
			LineOnCloseSettingsForm.UpdateChart<StockChartControl>((obj as ctlChart).StockChartX1, 'ϵ', 1014);
			(obj as ctlChart).ClearOrders(null, false);
			this.SignalItems.Clear();
			// The name is captured before SetStrategyName clears it, because the log message below
			// still needs it.
			string value = this.GetStrategyName();
			this.SetStrategyName(string.Empty);
			ctlChart.RaiseErrorRaised(obj as ctlChart, string.Empty);
			// Resets position, pending orders, elapsed ticks, trade count, orders and both profit
			// figures, so the next run does not inherit totals from the previous one.
			this.engine.LastTrade = null;
			OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(this.engine.Position, 0.0, 'ώ', 926);
			this.PendingOrders.Clear();
			miraFen.Resources.frmOptimizeParameter.SetLongValue<calneVo.ThreadSafeLong>(this.elapsedTicks, 0L, 33, 30);
			this.TradeCounter = 0;
			this.Orders.Clear();
			OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(this.NetProfit, 0.0, '΅', 981);
			OptimizeParameterForm2.SetThreadSafeValue<ThreadSafeDouble>(this.OpenProfitLoss, 0.0, '˯', 703);
			miraFen.Resources.CtlPriceStyleCandlesFootprint.ResetStrategyStatus<PrinoTec.EasyScript.StrategyStatus>(this.GetStatus(), 786, 856);
			// Detaching OnScriptMessage is harmless even if it was never attached, because
			// removing an unregistered handler from a C# event does nothing.
			this.backtestScript.OnMessage -= new System.EventHandler<PrinoTec.EasyScript.ScriptMessageEventArgs>(this.OnScriptMessage);
			(obj as ctlChart).StockChartX1.SetPLValues((obj as ctlChart).GetChartId(), decimal.Zero, decimal.Zero);
			(obj as ctlChart).RaiseRefreshRequested();
			(obj as ctlChart).chartHost.fourthTab.Text = miraFen.Resources.chartStrategy.LocalizedText40();
			// The info log entry is written only for charts whose title does not start with the
			// localized prefix.
			if (!(obj as ctlChart).Title.StartsWith(miraFen.Resources.ctlChart.LocalizedText043()))
			{
				zalneBex.Logger.Main.Info(string.Format(miraFen.Resources.chartStrategy.LocalizedText11(), value, (obj as ctlChart).Title));
			}
			// Cleared last, so a stop requested during the previous run does not immediately halt
			// the next one.
			this.StopRequested.Value = false;
			return true;
		}

		/// <summary>
		/// The engine type is read from the chart's symbol selection when the
		/// AreSymbolSelectionsEqual check against null passes, and defaults otherwise. The status
		/// is replaced only when it is missing or its engine type differs. For example, a plain
		/// status on a chart now reporting CRYPTO_CURRENCIES becomes a
		/// StrategyStatusCryptoCurrencies. When the types match, the existing status and its orders
		/// are kept.
		/// </summary>
		public override void Reset()
		{
			object obj = this.GetChart()?.SymbolSelection;
			DataFeed.StrategyEngineType strategyEngineType = miraFen.Resources.Images.AreSymbolSelectionsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(obj as DataFeed.SymbolSelection, null, 'Ł', 304) ? (obj as DataFeed.SymbolSelection).StrategyEngine : default(DataFeed.StrategyEngineType);
			bool flag = (this.GetStatus() == null) || OptimizeParameterForm2.GetStrategyEngineType<PrinoTec.EasyScript.StrategyStatus>(this.GetStatus(), 291, 268) != strategyEngineType;
			if (!flag)
			{
				return;
			}
			StrategyEngineType strategyEngineType2 = strategyEngineType;
			if (strategyEngineType2 == DataFeed.StrategyEngineType.CRYPTO_CURRENCIES)
			{
				this.SetStatus(new PrinoTec.EasyScript.StrategyStatusCryptoCurrencies());
				return;
			}
			this.SetStatus(new PrinoTec.EasyScript.StrategyStatus());
		}

		public override void ApplyTemplate(miraFen.ChartTemplate template)
		{
		}

		/// <summary>
		/// The handler is attached through an as cast to System.EventHandler, so it must be exactly
		/// that delegate type. Any other delegate type becomes null and attaches nothing.
		/// </summary>
		internal static void AddClickHandler<T0, T1>(T1 item, T0 handler, char key1, char key2) where T0 : System.Delegate where T1 : System.Windows.Forms.ToolStripItem
		{
			item.Click += handler as System.EventHandler;
		}
	}
}
