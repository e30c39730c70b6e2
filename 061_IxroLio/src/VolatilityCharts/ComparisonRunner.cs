/*
 * Runs one symbol's comparison between option volatilities over several lookahead periods and a
 * historical volatility figure, then caches and persists the results. Start first tries the static
 * per-period snapshot cache; otherwise it builds a StrategyContext for the symbol's underlying,
 * starts real-time data and waits for OnDataDownloadComplete. That handler picks, for each
 * ComparisonVolatilityPeriods value, the expiries bracketing today plus the period's days, selects
 * them in the put-call parity calculator and hooks OnExpiriesCalculated, which later prunes
 * unusable expiries and swaps itself for OnVolatilityCalculated. The last handler blends call and
 * put volatilities of the bracketing expiries into one value per period, stores it in state and in
 * the shared cache, and sets status OK. Handlers run under syncRoot and check state.Context, and
 * status changes and new values are announced through the state's Completed event.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.PutCallParity;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Comparison;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Charts = IxroLio.Volatility.Controls.Charts;
using Res = IxroLio.Volatility.Resources;

namespace VolatilityCharts
{
	internal sealed partial class ComparisonRunner : IDisposable
	{
		/// <summary>
		/// One cached result for a symbol and period length: the primary and secondary values at
		/// the time of the run plus the blended volatility. TryLoadCached copies all three back
		/// into a runner.
		/// </summary>
		internal sealed class PeriodSnapshot
		{
			public double Primary;

			public double Secondary;

			public double Weighted;
		}

		/// <summary>
		/// Static, so it is shared by every runner: outer key is a period's length in days, inner
		/// key is symbol text. OnVolatilityCalculated writes it, TryLoadCached reads it and
		/// ClearSnapshots removes one symbol from every period.
		/// </summary>
		private static readonly ConcurrentDictionary<int, ConcurrentDictionary<string, PeriodSnapshot>> SnapshotsByDays = new ConcurrentDictionary<int, ConcurrentDictionary<string, PeriodSnapshot>>();

		/// <summary>
		/// Upper bound on calculation passes that OnExpiriesCalculated waits for every selected
		/// expiry to become usable. OnDataDownloadComplete overwrites this default with the number
		/// of selected dates capped at 5.
		/// </summary>
		private int maxAttempts = 20;

		/// <summary>
		/// Last finite value read by GetPrimaryValue, returned again when a fresh read is
		/// unavailable. NaN means nothing has been read since the last reset.
		/// </summary>
		private double primaryValue = double.NaN;

		private double secondaryValue = double.NaN;

		/// <summary>
		/// Counts OnExpiriesCalculated passes for the current run and is reset to 0 when the
		/// expiries are selected.
		/// </summary>
		private int attempts;

		private readonly object syncRoot = new object();

		/// <summary>
		/// Per period, the lower and upper bracketing expiry chosen in OnDataDownloadComplete;
		/// either side may be null. OnVolatilityCalculated uses only expiries that equal one of
		/// these bounds.
		/// </summary>
		private readonly ConcurrentDictionary<ComparisonVolatilityPeriods, Tuple<DateTime?, DateTime?>> expiryRanges = new ConcurrentDictionary<ComparisonVolatilityPeriods, Tuple<DateTime?, DateTime?>>();

		private DataFeed.SymbolSelection symbolSelection;

		private EventHandler<string> messageHandlers;

		private EventHandler<string> logHandlers;

		/// <summary>
		/// Holds the run status, the live StrategyContext, the Completed event, the per-period
		/// results, the Slot counter used by OnVolatilityCalculated and the enabled flag.
		/// </summary>
		private StringTable.ComparisonRunState state = new StringTable.ComparisonRunState();

		public RunStatus GetRunStatus()
		{
			lock (this)
			{
				return state.Status;
			}
		}

		/// <summary>
		/// Does nothing, and raises no event, when the status is unchanged. For a status that
		/// RunStatusExtensions.IsActive accepts, Stop runs first. The event is raised outside the
		/// lock.
		/// </summary>
		private void SetRunStatus(RunStatus status)
		{
			if (state.Status == status)
			{
				return;
			}
			if (RunStatusExtensions.IsActive(status))
			{
				Stop();
			}
			lock (this)
			{
				state.Status = status;
			}
			state.Completed?.Invoke(this, EventArgs.Empty);
		}

		public DataFeed.SymbolSelection GetSymbolSelection()
		{
			return symbolSelection;
		}

		private void SetSymbolSelection(DataFeed.SymbolSelection selection)
		{
			symbolSelection = selection;
		}

		public bool GetEnabled()
		{
			return state.IsRunning;
		}

		public void SetEnabled(bool enabled)
		{
			state.IsRunning = enabled;
		}

		public double GetSecondaryValue()
		{
			return secondaryValue;
		}

		/// <summary>
		/// Leaves the value alone when both the stored and the new value are NaN, or when the
		/// adjusted difference between them falls below double.Epsilon. Only a real change is
		/// stored and announced through Completed.
		/// </summary>
		private void SetSecondaryValue(double value)
		{
			if (Res.ctlImpliedRealTime.IsNaNValue(secondaryValue, 429, 'ǹ') && Res.ctlImpliedRealTime.IsNaNValue(value, 80, '\u0004'))
			{
				return;
			}
			if (Res.ctlImpliedVolatilityStandard.ComputeAdjustedValue(secondaryValue - value, 'Ά', 948) < double.Epsilon)
			{
				return;
			}
			secondaryValue = value;
			state.Completed?.Invoke(this, EventArgs.Empty);
		}

		public string GetSymbolKey()
		{
			DataFeed.SymbolSelection selection = GetSymbolSelection();
			if (selection == null)
			{
				return null;
			}
			return Charts.IVCompareDataSerializationSupport.GetSymbolName<DataFeed.SymbolSelection>(selection, 480, 'ǖ');
		}

		/// <summary>
		/// Reads the last price of the context's main underlying. A missing context, underlying or
		/// price, or a NaN or infinite price, returns the previously cached value. A usable price
		/// replaces that cache, so this getter also updates state.
		/// </summary>
		public double GetPrimaryValue()
		{
			double? price = null;
			StrategyContext context = state.Context;
			if (context != null)
			{
				Underlying underlying = Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(context, 264, 257);
				if (underlying != null)
				{
					price = Charts.IVCompareDataSerializationSupport.GetLastPrice<Security>(underlying, 66, '\f');
				}
			}
			double value = price.GetValueOrDefault(double.NaN);
			if (Res.ctlImpliedRealTime.IsNaNValue(value, 31, 'K') || Charts.ctlImpliedCompare.IsInfinite(value, 'Ž', 'ĕ'))
			{
				return primaryValue;
			}
			primaryValue = value;
			return value;
		}

		/// <summary>
		/// Lock-free add to the Completed delegate. Delegates are immutable, so a combined copy is
		/// built and published with CompareExchange. If another thread swapped the field in
		/// between, the loop rebuilds from the newer value so neither change is lost.
		/// </summary>
		public void AddStateListener(EventHandler handler)
		{
			EventHandler eventHandler = state.Completed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref state.Completed, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same compare-and-swap loop as AddStateListener, but with Delegate.Remove. Removing a
		/// handler that is not attached leaves the list unchanged.
		/// </summary>
		public void RemoveStateListener(EventHandler handler)
		{
			EventHandler eventHandler = state.Completed;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler value = (EventHandler)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref state.Completed, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap add for progress messages raised by RaiseMessage, retried until no
		/// other thread changed the field in between.
		/// </summary>
		public void AddMessageListener(EventHandler<string> handler)
		{
			EventHandler<string> eventHandler = messageHandlers;
			EventHandler<string> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<string> value = (EventHandler<string>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref messageHandlers, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from the progress-message handlers.
		/// </summary>
		public void RemoveMessageListener(EventHandler<string> handler)
		{
			EventHandler<string> eventHandler = messageHandlers;
			EventHandler<string> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<string> value = (EventHandler<string>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref messageHandlers, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void RaiseMessage(string message)
		{
			// Reads the field once through the null-conditional call, so a handler removed
			// concurrently cannot cause a null call.
			messageHandlers?.Invoke(this, message);
		}

		/// <summary>
		/// Compare-and-swap add for failure texts raised by RaiseLog; each error path logs through
		/// these before setting an error status.
		/// </summary>
		public void AddLogListener(EventHandler<string> handler)
		{
			EventHandler<string> eventHandler = logHandlers;
			EventHandler<string> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<string> value = (EventHandler<string>)Delegate.Combine(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref logHandlers, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		/// <summary>
		/// Compare-and-swap removal from the failure-text handlers.
		/// </summary>
		public void RemoveLogListener(EventHandler<string> handler)
		{
			EventHandler<string> eventHandler = logHandlers;
			EventHandler<string> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<string> value = (EventHandler<string>)Delegate.Remove(eventHandler2, handler);
				eventHandler = Interlocked.CompareExchange(ref logHandlers, value, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void RaiseLog(string message)
		{
			logHandlers?.Invoke(this, message);
		}

		/// <summary>
		/// Every runner, including one rebuilt by Load, goes through here, so PeriodResults is
		/// never null.
		/// </summary>
		private ComparisonRunner()
		{
			state.PeriodResults = new ConcurrentDictionary<ComparisonVolatilityPeriods, double>();
		}

		public ComparisonRunner(DataFeed.SymbolSelection selection)
			: this()
		{
			SetSymbolSelection(selection);
		}

		/// <summary>
		/// Stop detaches the context unless the run ended OK. The dispose under syncRoot then
		/// covers a context that a finished run still holds.
		/// </summary>
		public void Dispose()
		{
			Stop();
			lock (syncRoot)
			{
				state.Context?.Dispose();
				state.Context = null;
			}
		}

		/// <summary>
		/// A complete cache hit skips all data work and ends with status OK at once. TryLoadCached
		/// may overwrite values for some periods before it misses, and ResetValues then clears them
		/// before a fresh run. Otherwise the order matters: the context must exist before the
		/// underlying is added to it, and the download handler is attached before StartRealTime so
		/// the completion event is not missed.
		/// </summary>
		public void Start()
		{
			Stop();
			if (TryLoadCached())
			{
				RaiseMessage(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText21(), GetSymbolKey()));
				SetRunStatus(RunStatus.OK);
				state.Completed?.Invoke(this, EventArgs.Empty);
				return;
			}
			ResetValues();
			SetRunStatus(RunStatus.Running);
			state.Completed?.Invoke(this, EventArgs.Empty);
			// With no data feed for the selection the run ends with Error before any context is
			// created.
			DataFeed.IDataFeed feed = StringTable.GetDataFeed<DataFeed.SymbolSelection>(GetSymbolSelection(), 801, 864);
			if (feed == null)
			{
				RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText05(), GetSymbolKey()));
				SetRunStatus(RunStatus.Error);
				state.Completed?.Invoke(this, EventArgs.Empty);
				return;
			}
			state.Context = new StrategyContext();
			Underlying underlying = (Underlying)Res.CtlRealTimeImpliedVolatility.GetUnderlying<DataFeed.SymbolSelection, DataFeed.IDataFeed>(feed, GetSymbolSelection(), 'Ǒ', 389);
			if (underlying == null)
			{
				RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText04(), GetSymbolKey()));
				SetRunStatus(RunStatus.Error);
				state.Completed?.Invoke(this, EventArgs.Empty);
				return;
			}
			UiPropertyHelpers.AddSecurityToStrategy<StrategyContext, Security>(state.Context, underlying, 719, 'ʲ');
			underlying.OnDataDownloadComplete += OnDataDownloadComplete;
			state.Completed?.Invoke(this, EventArgs.Empty);
			RaiseMessage(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText23(), GetSymbolKey()));
			state.Context.StartRealTime();
		}

		/// <summary>
		/// A run that ended OK is left alone, so its context and results survive. Otherwise
		/// state.Context is cleared first, which makes the handlers ignore any late event from that
		/// context. The old context is disposed through a delayed call rather than inline.
		/// </summary>
		public void Stop()
		{
			lock (syncRoot)
			{
				if (GetRunStatus() == RunStatus.OK)
				{
					return;
				}
				StrategyContext context = state.Context;
				state.Context = null;
				Res.CtlSkewness.RunDelayed<Action>(100, delegate
				{
					context?.Dispose();
				}, 'û', 202);
				SetRunStatus(RunStatus.Stopped);
			}
		}

		/// <summary>
		/// Clears both values, all period results and the bracketing ranges. It does not touch the
		/// shared snapshot cache; ClearSnapshots does that.
		/// </summary>
		public void ResetValues()
		{
			Stop();
			primaryValue = double.NaN;
			secondaryValue = double.NaN;
			state.PeriodResults.Clear();
			expiryRanges.Clear();
			SetRunStatus(RunStatus.Stopped);
			state.Completed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Returns NaN for a period with no stored result or an infinite one, so callers only need
		/// to test for NaN.
		/// </summary>
		public double GetVolatility(ComparisonVolatilityPeriods period)
		{
			if (!state.PeriodResults.TryGetValue(period, out double value))
			{
				return double.NaN;
			}
			if (Charts.ctlImpliedCompare.IsInfinite(value, 'ņ', 'Į'))
			{
				return double.NaN;
			}
			return value;
		}

		/// <summary>
		/// Ratio of the secondary value to the period's volatility, for example 0.25 / 0.20 = 1.25.
		/// A missing, NaN or infinite value on either side, or a period value whose magnitude is
		/// below double.Epsilon, gives NaN instead of a division.
		/// </summary>
		public double GetRelativeValue(ComparisonVolatilityPeriods period)
		{
			if (!state.PeriodResults.TryGetValue(period, out double value))
			{
				return double.NaN;
			}
			if (Charts.ctlImpliedCompare.IsInfinite(value, 'Š', 'Ĉ'))
			{
				return double.NaN;
			}
			if (Res.ctlImpliedRealTime.IsNaNValue(value, 888, '̬'))
			{
				return double.NaN;
			}
			if (Charts.ctlImpliedCompare.IsInfinite(secondaryValue, 'Ð', '¸'))
			{
				return double.NaN;
			}
			if (Res.ctlImpliedRealTime.IsNaNValue(secondaryValue, 676, '˰'))
			{
				return double.NaN;
			}
			if (Math.Abs(value) < double.Epsilon)
			{
				return double.NaN;
			}
			return secondaryValue / value;
		}

		/// <summary>
		/// Removes the symbol from every period's cache so the next Start recalculates it. A null
		/// selection or an empty name leaves the cache untouched.
		/// </summary>
		public static void ClearSnapshots(DataFeed.SymbolSelection selection)
		{
			string key = ((selection == null) ? null : Charts.IVCompareDataSerializationSupport.GetSymbolName<DataFeed.SymbolSelection>(selection, 314, 'ď'));
			if (VolatilityViewSettings.IsTextEmpty<string>(key, 'Î', 196))
			{
				return;
			}
			foreach (KeyValuePair<int, ConcurrentDictionary<string, PeriodSnapshot>> item in SnapshotsByDays)
			{
				if (item.Value == null)
				{
					continue;
				}
				item.Value.TryRemove(key, out _);
			}
		}

		/// <summary>
		/// Succeeds only when every ComparisonVolatilityPeriods value has a snapshot for this
		/// symbol. A period with fewer than 1 day, or any missing snapshot, returns false at once.
		/// Each matched period overwrites the primary and secondary values, so after a hit they
		/// come from the last period visited.
		/// </summary>
		private bool TryLoadCached()
		{
			DataFeed.SymbolSelection selection = GetSymbolSelection();
			string key = ((selection == null) ? null : Charts.IVCompareDataSerializationSupport.GetSymbolName<DataFeed.SymbolSelection>(selection, 930, 'Η'));
			if (VolatilityViewSettings.IsTextEmpty<string>(key, 'ɓ', 601))
			{
				return false;
			}
			foreach (ComparisonVolatilityPeriods enumValue in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
			{
				int days = UiPropertyHelpers.GetPeriodDays(enumValue);
				if (days < 1)
				{
					return false;
				}
				if (!SnapshotsByDays.TryGetValue(days, out ConcurrentDictionary<string, PeriodSnapshot> snapshots))
				{
					snapshots = null;
				}
				if (snapshots == null)
				{
					return false;
				}
				if (!snapshots.TryGetValue(key, out PeriodSnapshot snapshot))
				{
					snapshot = null;
				}
				if (snapshot == null)
				{
					return false;
				}
				primaryValue = snapshot.Primary;
				secondaryValue = snapshot.Secondary;
				state.PeriodResults.AddOrUpdate(enumValue, snapshot.Weighted, (ComparisonVolatilityPeriods p, double existing) => snapshot.Weighted);
			}
			return true;
		}

		/// <summary>
		/// Runs once the underlying's data download completes. The identity check drops events from
		/// an underlying whose context is no longer the current run's. The historical series and
		/// the options chain are both required before anything is computed.
		/// </summary>
		private void OnDataDownloadComplete(Underlying underlying)
		{
			lock (syncRoot)
			{
				StrategyContext context = ((underlying == null) ? null : SerializationExtensions.GetSecurityStrategy<Security>(underlying, 915, 964));
				if (context != state.Context)
				{
					return;
				}
				if (underlying == null || Charts.ctlImpliedCompare.GetHistoricalBarSerie<Underlying>(underlying, 681, 673) == null || ImpliedVolatilityChart2.GetOptionsChain<Underlying>(underlying, 'Ƞ', 525) == null)
				{
					RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText06(), GetSymbolKey()));
					SetRunStatus(RunStatus.Error);
					return;
				}
				// The secondary value is the underlying's historical volatility, taken before the
				// session checks, so it is stored even when the run then stops for a closed
				// market.
				SetSecondaryValue(Res.CtlHistoricalImpliedComparison.GetHistoricalVolatility<Underlying>(underlying, 98, 49));
				DateTime now = UiPropertyHelpers.GetTimestamp(838, 794);
				// When enabled, the strategy's market-session mode is set and no session check is
				// made. Otherwise both the underlying's markets and the chain's markets must be in
				// session at the same moment, or the run stops with MarketClosed.
				if (GetEnabled())
				{
					StrategyContext strategy = state.Context;
					StrategySettings settings = ((strategy == null) ? null : Res.CtlSkewness.GetStrategySettings<StrategyContext>(strategy, 433, 393));
					if (settings != null)
					{
						Charts.CtlRealTimeImpliedVolatility.SetMarketSessionTimesMode<StrategySettings>(ColorPickerForm.GetStrategySettings<StrategyContext>(state.Context, 292, 'Ă'), default(StrategyMarketSessionTimesMode), 342, 359);
					}
				}
				else
				{
					Underlying mainUnderlying = ChartPartControl.GetMainUnderlying<Underlying>(underlying, 625, 600);
					List<int> marketIds = ((mainUnderlying == null) ? null : Res.ctlImpliedVolatilityStandard.GetSecuritySymbol<Security>(mainUnderlying, 89, 106)?.MarketIDs);
					bool inSession = SymbolManagerConnector.Connection.IsInSession(marketIds, now);
					List<int> chainMarketIds = ImpliedVolatilityChart2.GetOptionsChain<Underlying>(underlying, 'ω', 996).GetMarketIDs();
					if (!(inSession & SymbolManagerConnector.Connection.IsInSession(chainMarketIds, now)))
					{
						RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText14(), GetSymbolKey()));
						SetRunStatus(RunStatus.MarketClosed);
						return;
					}
				}
				// Expiries come from the chain's default trading class only, and the same class is
				// used as the key when the dates are selected in the put-call parity calculator
				// below.
				string tradingClass = (string)StringTable.GetDefaultTradingClass<DataFeed.OptionChain>(ImpliedVolatilityChart2.GetOptionsChain<Underlying>(underlying, '\u0003', 46), 680, '˃');
				List<DateTime> expiries = ImpliedVolatilityChart2.GetOptionsChain<Underlying>(underlying, 'Ć', 299).GetExpiries(tradingClass);
				if (expiries == null || expiries.Count < 1)
				{
					RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText07(), GetSymbolKey()));
					SetRunStatus(RunStatus.Error);
					return;
				}
				// LastOrDefault and FirstOrDefault below depend on this ascending order to find
				// the expiries nearest the target. An empty match yields default(DateTime), which
				// equals DateTime.MinValue; the comparisons against MinValue and MaxValue detect
				// that.
				expiries.Sort();
				// Collects the bounds of all periods; a set, because periods can share an expiry
				// and each date should be selected once.
				HashSet<DateTime> hashSet = new HashSet<DateTime>();
				foreach (ComparisonVolatilityPeriods enumValue in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
				{
					int days = UiPropertyHelpers.GetPeriodDays(enumValue);
					if (days < 1)
					{
						continue;
					}
					// The target date is today plus the period's days. A period whose days are
					// below 1 is skipped here, whereas TryLoadCached treats such a period as a
					// cache miss.
					DateTime today = UiPropertyHelpers.GetTimestamp(855, 779);
					DateTime startDate = ImpliedVolatilityChart2.AddDaysToDate(ref today, days, 381, 'Ř');
					DateTime before = expiries.LastOrDefault((DateTime date) => Res.CtlRealTimeImpliedVolatility.CompareDates(date, startDate, 149, 233));
					DateTime after = expiries.FirstOrDefault((DateTime date) => UiPropertyHelpers.IsAfterOrEqual(date, startDate, '/', 84));
					// Only when neither a lower nor an upper expiry exists does the whole run
					// fail; one side is enough to continue.
					if ((Res.CtlHistoricalImpliedComparison.AreDatesEqual(before, DateTime.MinValue, 'ř', 320) || Res.CtlHistoricalImpliedComparison.AreDatesEqual(before, DateTime.MaxValue, 'ʛ', 642))
						&& (Res.CtlHistoricalImpliedComparison.AreDatesEqual(after, DateTime.MinValue, 'ĩ', 304) || Res.CtlHistoricalImpliedComparison.AreDatesEqual(after, DateTime.MaxValue, 'ɜ', 581)))
					{
						RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText13(), GetSymbolKey()));
						SetRunStatus(RunStatus.Error);
						return;
					}
					DateTime? lower = null;
					DateTime? upper = null;
					// The lower bound is kept only when it lies more than one day away from the
					// current timestamp; otherwise the period uses its upper bound alone.
					if (ImpliedVolatilityChart2.AreDatesDifferent(before, DateTime.MinValue, 90, 95) && ImpliedVolatilityChart2.AreDatesDifferent(before, DateTime.MaxValue, 534, 531))
					{
						TimeSpan span = FrmTriggerLevels.GetTimeDifference(before, now, 'ǚ', 401);
						if (ColorPickerForm.TimeSpanToDays(ref span, 'Ύ', 'π') > 1.0)
						{
							lower = before;
						}
					}
					if (ImpliedVolatilityChart2.AreDatesDifferent(after, DateTime.MinValue, 570, 575) && ImpliedVolatilityChart2.AreDatesDifferent(after, DateTime.MaxValue, 511, 506))
					{
						upper = after;
					}
					Tuple<DateTime?, DateTime?> range = new Tuple<DateTime?, DateTime?>(lower, upper);
					expiryRanges.AddOrUpdate(enumValue, range, (ComparisonVolatilityPeriods p, Tuple<DateTime?, DateTime?> existing) => range);
					if (lower.HasValue)
					{
						hashSet.Add(lower.Value);
					}
					if (upper.HasValue)
					{
						hashSet.Add(upper.Value);
					}
				}
				// Sorted so the selected dates reach the calculator in ascending order.
				List<DateTime> dates = hashSet.ToList();
				dates.Sort();
				// Put-call parity moneyness is set before the put-call parity selection is filled in (the
				// enum has no Delta member; the run reads put-call parity values, so that mode is taken).
				state.Context.Settings.MoneynessMode = StrategyMoneynessMode.PUT_CALL_PARITY;
				PutCallParity putCallParity = underlying.PutCallParityCalculator;
				if (putCallParity == null)
				{
					RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText08(), GetSymbolKey()));
					SetRunStatus(RunStatus.Error);
					return;
				}
				// Replaces any previous selection with just this run's dates under the single
				// trading class.
				putCallParity.SelectedExpiries.Clear();
				putCallParity.SelectedExpiries.Add(tradingClass, dates);
				// Zero dates give zero passes, so the first OnExpiriesCalculated call ends the run
				// with Error.
				maxAttempts = Math.Min(dates.Count, 5);
				attempts = 0;
				state.Context.OnAfterCalculate += OnExpiriesCalculated;
				RaiseMessage(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText24(), GetSymbolKey()));
			}
		}

		/// <summary>
		/// Called after each strategy calculation. For the first maxAttempts passes it waits until
		/// every selected expiry is usable. After that it continues with whatever is usable, or
		/// ends with Error when nothing is. With 3 dates, passes 1 to 3 return early unless all 3
		/// are usable, and pass 4 continues with any usable date.
		/// </summary>
		private void OnExpiriesCalculated(object sender, EventArgs e)
		{
			lock (syncRoot)
			{
				if (state.Context == null)
				{
					return;
				}
				object parity = Res.ctlImpliedRealTime.GetPutCallParity<Underlying>(Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(state.Context, 615, 623), 400, 399);
				if (!(parity is PutCallParity putCallParity))
				{
					return;
				}
				// total is set by the same call, so found and total always describe the same
				// selection.
				int found = CountValidExpiries(putCallParity, out int total);
				attempts++;
				if (attempts <= maxAttempts)
				{
					if (found < total)
					{
						return;
					}
				}
				else if (found < 1)
				{
					state.Context.OnAfterCalculate -= OnExpiriesCalculated;
					RaiseLog(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText15(), GetSymbolKey()));
					SetRunStatus(RunStatus.Error);
					return;
				}
				// Pruning first means OnVolatilityCalculated only visits expiries that passed the
				// checks. Slot is reset to 0 before the handler swap so its pass count starts
				// fresh.
				RemoveInvalidExpiries(putCallParity);
				state.Slot = 0;
				state.Context.OnAfterCalculate -= OnExpiriesCalculated;
				state.Context.OnAfterCalculate += OnVolatilityCalculated;
				RaiseMessage(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText22(), GetSymbolKey()));
			}
		}

		/// <summary>
		/// An expiry counts when its put-call parity values can be read, both are finite, the
		/// factor's adjusted value is at least double.Epsilon, and both call and put chain elements
		/// load. total counts every date in non-null lists, usable or not. A null parity gives 0
		/// for both.
		/// </summary>
		private int CountValidExpiries(PutCallParity parity, out int total)
		{
			double parityValue = 0.0;
			double parityFactor = 0.0;
			bool parityFlag = false;
			DataFeed.OptionChainElement callElement = null;
			DataFeed.OptionChainElement putElement = null;
			total = 0;
			int count = 0;
			if (parity == null)
			{
				return 0;
			}
			foreach (KeyValuePair<string, List<DateTime>> selectedExpiry in parity.SelectedExpiries)
			{
				if (selectedExpiry.Value == null)
				{
					continue;
				}
				foreach (DateTime item in selectedExpiry.Value)
				{
					total++;
					if (!Res.ctlImpliedVolatilityStandard.GetPutCallParityValues<PutCallParity, string>(parity, selectedExpiry.Key, item, ref parityValue, ref parityFactor, ref parityFlag, 'ƫ', 451))
					{
						continue;
					}
					if (Res.ctlImpliedRealTime.IsNaNValue(parityValue, 421, 'Ǳ') || Charts.ctlImpliedCompare.IsInfinite(parityValue, 'Ύ', 'Ϧ'))
					{
						continue;
					}
					if (Res.ctlImpliedRealTime.IsNaNValue(parityFactor, 496, 'Ƥ') || Charts.ctlImpliedCompare.IsInfinite(parityFactor, 'į', 'Ň'))
					{
						continue;
					}
					if (Res.ctlImpliedVolatilityStandard.ComputeAdjustedValue(parityFactor, 'ɸ', 586) < double.Epsilon)
					{
						continue;
					}
					if (!Charts.ctlImpliedCompare.LoadChainElements<PutCallParity, string>(parity, selectedExpiry.Key, item, ref callElement, ref putElement, 368, 312))
					{
						continue;
					}
					if (callElement == null || putElement == null)
					{
						continue;
					}
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Applies the same checks as CountValidExpiries but drops the failing dates: it collects
		/// them per key, rebuilds each key's list without them in ascending order, drops keys left
		/// with no dates, then replaces the whole selection.
		/// </summary>
		private void RemoveInvalidExpiries(PutCallParity parity)
		{
			if (parity == null)
			{
				return;
			}
			double parityValue = 0.0;
			double parityFactor = 0.0;
			bool parityFlag = false;
			DataFeed.OptionChainElement callElement = null;
			DataFeed.OptionChainElement putElement = null;
			ConcurrentDictionary<string, HashSet<DateTime>> invalidDates = new ConcurrentDictionary<string, HashSet<DateTime>>();
			// Null or empty keys are folded into string.Empty. The factory keeps an existing set,
			// so repeated dates under one key share a single set.
			Action<string, DateTime> markInvalid = delegate(string expiryKey, DateTime date)
			{
				if (VolatilityViewSettings.IsTextEmpty<string>(expiryKey, '̲', 824))
				{
					expiryKey = string.Empty;
				}
				HashSet<DateTime> newDates = new HashSet<DateTime>();
				HashSet<DateTime> dates = invalidDates.AddOrUpdate(expiryKey, newDates, (string k, HashSet<DateTime> existing) => existing ?? newDates);
				if (dates != null)
				{
					dates.Add(date);
				}
			};
			foreach (KeyValuePair<string, List<DateTime>> selectedExpiry in parity.SelectedExpiries)
			{
				if (selectedExpiry.Value == null)
				{
					continue;
				}
				foreach (DateTime item in selectedExpiry.Value)
				{
					if (!Res.ctlImpliedVolatilityStandard.GetPutCallParityValues<PutCallParity, string>(parity, selectedExpiry.Key, item, ref parityValue, ref parityFactor, ref parityFlag, 'Ϟ', 950)
						|| Res.ctlImpliedRealTime.IsNaNValue(parityValue, 579, 'ȗ')
						|| Charts.ctlImpliedCompare.IsInfinite(parityValue, 'Î', '¦')
						|| Res.ctlImpliedRealTime.IsNaNValue(parityFactor, 220, '\u0088')
						|| Charts.ctlImpliedCompare.IsInfinite(parityFactor, '͕', '̽')
						|| Res.ctlImpliedVolatilityStandard.ComputeAdjustedValue(parityFactor, 'ί', 925) < double.Epsilon
						|| !Charts.ctlImpliedCompare.LoadChainElements<PutCallParity, string>(parity, selectedExpiry.Key, item, ref callElement, ref putElement, 46, 102)
						|| callElement == null
						|| putElement == null)
					{
						markInvalid(selectedExpiry.Key, item);
					}
				}
			}
			ConcurrentDictionary<string, List<DateTime>> validExpiries = new ConcurrentDictionary<string, List<DateTime>>();
			foreach (KeyValuePair<string, List<DateTime>> selectedExpiry2 in parity.SelectedExpiries)
			{
				List<DateTime> newList = new List<DateTime>();
				List<DateTime> list = validExpiries.AddOrUpdate(selectedExpiry2.Key, newList, (string k, List<DateTime> existing) => existing ?? newList);
				if (list == null)
				{
					continue;
				}
				invalidDates.TryGetValue(selectedExpiry2.Key, out HashSet<DateTime> invalid);
				if (selectedExpiry2.Value != null)
				{
					foreach (DateTime item2 in selectedExpiry2.Value)
					{
						if (invalid == null || !invalid.Contains(item2))
						{
							list.Add(item2);
						}
					}
				}
				list.Sort();
			}
			HashSet<string> emptyKeys = new HashSet<string>();
			foreach (KeyValuePair<string, List<DateTime>> entry in validExpiries)
			{
				if ((entry.Value?.Count ?? 0) < 1)
				{
					emptyKeys.Add(entry.Key);
				}
			}
			foreach (string emptyKey in emptyKeys)
			{
				validExpiries.TryRemove(emptyKey, out _);
			}
			parity.SelectedExpiries.Clear();
			parity.AddSelections(new Dictionary<string, List<DateTime>>(validExpiries));
		}

		/// <summary>
		/// Counts calculation passes and acts only from the third on, which gives the freshly
		/// pruned selection two passes first. For each period it blends the call and put
		/// volatilities of its bracketing expiries and then caches the result. After the loop it
		/// detaches itself and sets OK, so this work runs once per run.
		/// </summary>
		private void OnVolatilityCalculated(object sender, EventArgs e)
		{
			DataFeed.OptionChainElement callElement = null;
			DataFeed.OptionChainElement putElement = null;
			lock (syncRoot)
			{
				if (state.Context == null)
				{
					return;
				}
				state.Slot++;
				if (state.Slot < 3)
				{
					return;
				}
				object parity = Res.ctlImpliedRealTime.GetPutCallParity<Underlying>(Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(state.Context, 432, 440), 918, 905);
				if (!(parity is PutCallParity putCallParity))
				{
					return;
				}
				foreach (ComparisonVolatilityPeriods enumValue in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
				{
					if (!expiryRanges.TryGetValue(enumValue, out Tuple<DateTime?, DateTime?> range) || range == null)
					{
						continue;
					}
					int days = UiPropertyHelpers.GetPeriodDays(enumValue);
					if (days < 1)
					{
						continue;
					}
					DateTime today = UiPropertyHelpers.GetTimestamp(9, 85);
					DateTime target = ImpliedVolatilityChart2.AddDaysToDate(ref today, days, 982, 'ϳ');
					// Sum of the adjusted day distances from the target over the period's bound
					// expiries. It is the denominator of the weights below, and a total below
					// double.Epsilon skips the period.
					double totalDistance = 0.0;
					foreach (KeyValuePair<string, List<DateTime>> selectedExpiry in putCallParity.SelectedExpiries)
					{
						if (selectedExpiry.Value == null)
						{
							continue;
						}
						foreach (DateTime item in selectedExpiry.Value)
						{
							bool isBound = (range.Item1.HasValue && Res.CtlHistoricalImpliedComparison.AreDatesEqual(item, range.Item1.GetValueOrDefault(), 'ə', 576))
								|| (range.Item2.HasValue && Res.CtlHistoricalImpliedComparison.AreDatesEqual(item, range.Item2.GetValueOrDefault(), 'ņ', 351));
							if (!isBound)
							{
								continue;
							}
							TimeSpan span = FrmTriggerLevels.GetTimeDifference(item, target, 'Ɏ', 517);
							totalDistance += Res.ctlImpliedVolatilityStandard.ComputeAdjustedValue(ColorPickerForm.TimeSpanToDays(ref span, '͜', '̒'), 'Ŕ', 358);
						}
					}
					if (totalDistance < double.Epsilon)
					{
						continue;
					}
					double weightedVolatility = 0.0;
					foreach (KeyValuePair<string, List<DateTime>> selectedExpiry2 in putCallParity.SelectedExpiries)
					{
						if (selectedExpiry2.Value == null)
						{
							continue;
						}
						foreach (DateTime item2 in selectedExpiry2.Value)
						{
							bool isBound2 = (range.Item1.HasValue && !ImpliedVolatilityChart2.AreDatesDifferent(item2, range.Item1.GetValueOrDefault(), 196, 193))
								|| (range.Item2.HasValue && !ImpliedVolatilityChart2.AreDatesDifferent(item2, range.Item2.GetValueOrDefault(), 380, 377));
							if (!isBound2)
							{
								continue;
							}
							if (!Charts.ctlImpliedCompare.LoadChainElements<PutCallParity, string>(putCallParity, selectedExpiry2.Key, item2, ref callElement, ref putElement, 54, 126))
							{
								continue;
							}
							if (callElement == null || putElement == null)
							{
								continue;
							}
							object callObject = Res.ctlImpliedVolatilityStandard.CreateOptionFromChain<DataFeed.OptionChainElement, StrategyContext, Underlying>(state.Context, Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(state.Context, 850, 858), callElement, false, false, 61, 65);
							object putObject = Res.ctlImpliedVolatilityStandard.CreateOptionFromChain<DataFeed.OptionChainElement, StrategyContext, Underlying>(state.Context, Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(state.Context, 707, 715), putElement, false, false, 536, 612);
							if (!(callObject is Option call))
							{
								continue;
							}
							Option put = (Option)putObject;
							if (put == null)
							{
								continue;
							}
							DataFeed.Tick callTick = (DataFeed.Tick)CtlSkewnessSimplifiedView.GetSnapshotTick<DataFeed.SymbolSelection>(Res.ctlImpliedVolatilityStandard.GetSecuritySymbol<Security>(call, 688, 643), 798, 801);
							if (callTick != null)
							{
								if (ColorPickerForm.CheckPriceValid(callTick.Price, '6', 6))
								{
									ImpliedVolatilityChart2.SetLastPrice<Security>(call, callTick.Price, 'ɀ', 549);
								}
								if (ColorPickerForm.CheckPriceValid(Res.CtlRealTimeImpliedVolatility.GetBidPrice<DataFeed.Tick>(callTick, 266, 277), '\u0018', 40))
								{
									Res.CtlRealTimeImpliedVolatility.SetSecurityPrices<Security>(call, Res.CtlRealTimeImpliedVolatility.GetBidPrice<DataFeed.Tick>(callTick, 732, 707), 27, 112);
								}
								if (ColorPickerForm.CheckPriceValid(Charts.ctlVolatilityCone.GetAskPrice<DataFeed.Tick>(callTick, 256, 296), '̗', 807))
								{
									Res.CtlRealTimeImpliedVolatility.SetSecurityPrices<Security>(call, Charts.ctlVolatilityCone.GetAskPrice<DataFeed.Tick>(callTick, 134, 174), 336, 316);
								}
								ImpliedVolatilityChart2.CalculateSecurity<Security>(call, UiPropertyHelpers.GetTimestamp(136, 212), false, 892, 830);
							}
							DataFeed.Tick putTick = CtlSkewnessSimplifiedView.GetSnapshotTick<DataFeed.SymbolSelection>(Res.ctlImpliedVolatilityStandard.GetSecuritySymbol<Security>(put, 802, 785), 503, 456) as DataFeed.Tick;
							if (putTick != null)
							{
								if (ColorPickerForm.CheckPriceValid(putTick.Price, 'n', 94))
								{
									ImpliedVolatilityChart2.SetLastPrice<Security>(put, putTick.Price, '1', 84);
								}
								if (ColorPickerForm.CheckPriceValid(Res.CtlRealTimeImpliedVolatility.GetBidPrice<DataFeed.Tick>(putTick, 962, 989), 'm', 93))
								{
									Res.CtlRealTimeImpliedVolatility.SetSecurityPrices<Security>(put, Res.CtlRealTimeImpliedVolatility.GetBidPrice<DataFeed.Tick>(putTick, 136, 151), 830, 853);
								}
								if (ColorPickerForm.CheckPriceValid(Charts.ctlVolatilityCone.GetAskPrice<DataFeed.Tick>(putTick, 514, 554), 'ɇ', 631))
								{
									Res.CtlRealTimeImpliedVolatility.SetSecurityPrices<Security>(put, Charts.ctlVolatilityCone.GetAskPrice<DataFeed.Tick>(putTick, 162, 138), 921, 1013);
								}
								ImpliedVolatilityChart2.CalculateSecurity<Security>(put, UiPropertyHelpers.GetTimestamp(82, 14), false, 549, 615);
							}
							TimeSpan distance = FrmTriggerLevels.GetTimeDifference(item2, target, 'ž', 309);
							double dayDistance = Res.ctlImpliedVolatilityStandard.ComputeAdjustedValue(ColorPickerForm.TimeSpanToDays(ref distance, 'Σ', 'ϭ'), 'ʚ', 680);
							// A date farther from the target gets less weight. With distances 10
							// and 20, total 30 gives weights 20/30 and 10/30, which sum to 1. With
							// a single bound the weight is (d - d)/d = 0, and the next step turns
							// it into 1.0 so that expiry counts fully.
							double weight = (totalDistance - dayDistance) / totalDistance;
							if (Math.Abs(weight) < double.Epsilon)
							{
								weight = 1.0;
							}
							// Each bound expiry contributes the mean of its call and put
							// volatility, priced from snapshot ticks: last, bid and ask each
							// applied only when valid, then recalculated.
							weightedVolatility += weight * ((call.Volatility + put.Volatility) * 0.5);
						}
					}
					// A period with no usable bounds never reaches this point, so it keeps any
					// earlier result or stays absent.
					state.PeriodResults.AddOrUpdate(enumValue, weightedVolatility, (ComparisonVolatilityPeriods p, double existing) => weightedVolatility);
					// GetPrimaryValue is read here, so it also refreshes the cached primary value.
					PeriodSnapshot snapshot = new PeriodSnapshot
					{
						Primary = GetPrimaryValue(),
						Secondary = GetSecondaryValue(),
						Weighted = weightedVolatility
					};
					ConcurrentDictionary<string, PeriodSnapshot> newSnapshots = new ConcurrentDictionary<string, PeriodSnapshot>();
					ConcurrentDictionary<string, PeriodSnapshot> snapshots = SnapshotsByDays.AddOrUpdate(days, newSnapshots, (int k, ConcurrentDictionary<string, PeriodSnapshot> existing) => existing ?? newSnapshots);
					if (snapshots == null)
					{
						continue;
					}
					// The snapshot is stored under the selection's Identifier. Without one, the
					// period's result stays only in this runner.
					string identifier = GetSymbolSelection()?.Identifier;
					if (string.IsNullOrEmpty(identifier))
					{
						continue;
					}
					snapshots.AddOrUpdate(identifier, snapshot, (string k, PeriodSnapshot existing) => snapshot);
				}
				state.Context.OnAfterCalculate -= OnVolatilityCalculated;
				SetRunStatus(RunStatus.OK);
				RaiseMessage(string.Format(Res.CtlHistoricalImpliedComparison.LocalizedText21(), GetSymbolKey()));
			}
		}

		/// <summary>
		/// The payload is written to a memory buffer first and then handed to
		/// calneVo.LoadSave.Write together with the outer writer. Field order: a fixed marker int,
		/// format version 2, the symbol selection, primary value, secondary value, status as int,
		/// the result count with int/double pairs, and the enabled flag. Load must read in exactly
		/// this order.
		/// </summary>
		internal void Save(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(stream))
				{
					ColorPickerForm.WriteValue<BinaryWriter>(binaryWriter, 995326662, 794, '͇');
					ColorPickerForm.WriteValue<BinaryWriter>(binaryWriter, 2, 795, '͆');
					SerializationExtensions.WriteSymbolSelection<DataFeed.SymbolSelection, BinaryWriter>(binaryWriter, GetSymbolSelection(), 566, 601);
					Res.CtlRealTimeImpliedVolatility.WriteDouble<BinaryWriter>(binaryWriter, primaryValue, 879, 815);
					Res.CtlRealTimeImpliedVolatility.WriteDouble<BinaryWriter>(binaryWriter, secondaryValue, 755, 691);
					ColorPickerForm.WriteValue<BinaryWriter>(binaryWriter, (int)GetRunStatus(), 356, 'Ĺ');
					ColorPickerForm.WriteValue<BinaryWriter>(binaryWriter, state.PeriodResults.Count, 31, 'B');
					foreach (KeyValuePair<ComparisonVolatilityPeriods, double> item in state.PeriodResults)
					{
						ColorPickerForm.WriteValue<BinaryWriter>(binaryWriter, (int)item.Key, 359, 'ĺ');
						Res.CtlRealTimeImpliedVolatility.WriteDouble<BinaryWriter>(binaryWriter, item.Value, 384, 448);
					}
					// Written only by version 2 and later; Load reads it only when the version is
					// above 1.
					binaryWriter.Write(GetEnabled());
					calneVo.LoadSave.Write(writer, stream);
				}
			}
		}

		/// <summary>
		/// Returns null for a null reader or a buffer whose leading marker differs. The payload is
		/// copied into a memory stream and rewound before reading. The runner comes from the
		/// private constructor, so it has no context and no run in progress until Start.
		/// </summary>
		internal static ComparisonRunner Load(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				ChartPartControl.ReadFromStream<BinaryReader, MemoryStream>(reader, stream, 'þ', 132);
				Res.CtlSkewness.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 605, 'ɝ');
				using (BinaryReader binaryReader = new BinaryReader(stream))
				{
					if (CtlHistoricalImpliedComparison.ReadBufferedInt32<BinaryReader>(binaryReader, 18, '"') != 995326662)
					{
						return null;
					}
					int version = CtlHistoricalImpliedComparison.ReadBufferedInt32<BinaryReader>(binaryReader, 88, 'h');
					ComparisonRunner runner = new ComparisonRunner();
					runner.SetSymbolSelection(Res.CtlSkewness.ReadSymbolSelection<BinaryReader>(binaryReader, true, 449, 412));
					runner.primaryValue = ctlVolatility.ReadDoubleValue<BinaryReader>(binaryReader, 401, 412);
					runner.secondaryValue = ctlVolatility.ReadDoubleValue<BinaryReader>(binaryReader, 488, 485);
					// Goes through SetRunStatus, so listeners are notified. A stored Running or
					// active status is restored as Stopped, since the new runner has no run in
					// progress.
					RunStatus storedStatus = (RunStatus)CtlHistoricalImpliedComparison.ReadBufferedInt32<BinaryReader>(binaryReader, 861, 'ͭ');
					runner.SetRunStatus(storedStatus == RunStatus.Running || RunStatusExtensions.IsActive(storedStatus) ? RunStatus.Stopped : storedStatus);
					// The count comes from the data as written. AddOrUpdate keeps the last value
					// if a period appears more than once.
					int count = CtlHistoricalImpliedComparison.ReadBufferedInt32<BinaryReader>(binaryReader, 736, 'ː');
					for (int i = 0; i < count; i++)
					{
						ComparisonVolatilityPeriods period = (ComparisonVolatilityPeriods)CtlHistoricalImpliedComparison.ReadBufferedInt32<BinaryReader>(binaryReader, 477, 'ǭ');
						double value = ctlVolatility.ReadDoubleValue<BinaryReader>(binaryReader, 977, 988);
						runner.state.PeriodResults.AddOrUpdate(period, value, (ComparisonVolatilityPeriods p, double existing) => value);
					}
					if (version > 1)
					{
						runner.SetEnabled(binaryReader.ReadBoolean());
					}
					return runner;
				}
			}
		}
	}
}
