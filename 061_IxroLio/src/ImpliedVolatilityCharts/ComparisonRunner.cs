/*
 * Computes, for one symbol, a volatility for each comparison period by weighting the options at
 * the listed expiries just before and after each period's end, and relates it to the runner's own
 * volatility value. Start either restores results from a process-wide snapshot cache or creates a
 * strategy context, subscribes to the underlying's download event and starts real-time data.
 * Control then passes through three callbacks in order: OnDataDownloadComplete picks expiries and
 * hooks OnAfterCalculate, which waits for usable put-call parity pairs, prunes the rest and swaps
 * in OnCalculated, which computes, caches and finishes with status OK. The callbacks, Stop and
 * Dispose share the strategy field under the sync lock, while status is read and written under a
 * lock on the instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using galdaLio.Options.PutCallParity;
using DataFeed;
using IxroLio.Volatility.Controls.Comparison;
using SymbolManagerConnector;
using Messages = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison;

namespace ImpliedVolatilityCharts
{
	internal sealed partial class ComparisonRunner : IDisposable
	{
		private const int StreamSignature = 995326662;

		private const int StreamVersion = 2;

		/// <summary>
		/// Static, so every runner in the process shares it; it is keyed first by period length in
		/// days and then by symbol identifier. Periods that map to the same day count share one
		/// entry.
		/// </summary>
		private static readonly ConcurrentDictionary<int, ConcurrentDictionary<string, ComparisonSnapshot>> Snapshots = new ConcurrentDictionary<int, ConcurrentDictionary<string, ComparisonSnapshot>>();

		/// <summary>
		/// Guards the strategy field and the callback chain; status uses a separate lock on the
		/// instance.
		/// </summary>
		private readonly object sync = new object();

		/// <summary>
		/// Computed volatility per period, written by OnCalculated, TryLoadSnapshot and
		/// Deserialize.
		/// </summary>
		private readonly ConcurrentDictionary<ComparisonVolatilityPeriods, double> periodVolatilities = new ConcurrentDictionary<ComparisonVolatilityPeriods, double>();

		/// <summary>
		/// Bracketing expiries per period chosen in OnDataDownloadComplete; either item is null
		/// when no usable expiry exists on that side.
		/// </summary>
		private readonly ConcurrentDictionary<ComparisonVolatilityPeriods, Tuple<DateTime?, DateTime?>> periodRanges = new ConcurrentDictionary<ComparisonVolatilityPeriods, Tuple<DateTime?, DateTime?>>();

		/// <summary>
		/// Last finite value read from the underlying, kept so GetComparisonVolatility still
		/// answers after the strategy is gone.
		/// </summary>
		private double comparisonVolatility = double.NaN;

		private double volatility = double.NaN;

		private RunStatus status;

		private bool isActive;

		private SymbolSelection symbolSelection;

		private StrategyContext strategy;

		/// <summary>
		/// Reset to Math.Min(selected expiry count, 5) each time expiries are selected.
		/// </summary>
		private int maxAttempts = 20;

		/// <summary>
		/// Counts OnAfterCalculate callbacks since expiries were selected.
		/// </summary>
		private int attempts;

		/// <summary>
		/// Counts OnCalculated callbacks; the computation runs on the third.
		/// </summary>
		private int calculations;

		private EventHandler stateChanged;

		private EventHandler<string> statusMessage;

		/// <summary>
		/// Raised by RaiseErrorMessage and subscribed through AddSymbolChanged and
		/// RemoveSymbolChanged.
		/// </summary>
		private EventHandler<string> errorMessage;

		/// <summary>
		/// Used only by Deserialize, which fills the fields itself.
		/// </summary>
		private ComparisonRunner()
		{
		}

		public ComparisonRunner(SymbolSelection symbolSelection)
		{
			SetSymbolSelection(symbolSelection);
		}

		public RunStatus GetStatus()
		{
			lock (this)
			{
				return status;
			}
		}

		private void SetStatus(RunStatus value)
		{
			// Skipping equal values keeps listeners from seeing a change event that changed
			// nothing.
			if (value == status)
			{
				return;
			}
			// Entering an active status first stops any earlier run, which releases its strategy
			// context.
			if (ChartHelpers.IsRunActive(value))
			{
				Stop();
			}
			lock (this)
			{
				status = value;
			}
			RaiseStateChanged();
		}

		public SymbolSelection GetSymbolSelection()
		{
			return symbolSelection;
		}

		private void SetSymbolSelection(SymbolSelection value)
		{
			symbolSelection = value;
		}

		public bool GetIsActive()
		{
			return isActive;
		}

		public void SetIsActive(bool value)
		{
			isActive = value;
		}

		public double GetVolatility()
		{
			return volatility;
		}

		private void SetVolatility(double value)
		{
			// NaN never compares equal, so this check is what stops NaN-to-NaN from counting as a
			// change; a NaN on only one side still passes both checks.
			if (double.IsNaN(volatility) && double.IsNaN(value))
			{
				return;
			}
			// With double.Epsilon as the bound only an exact match is skipped.
			if (Math.Abs(volatility - value) < double.Epsilon)
			{
				return;
			}
			volatility = value;
			RaiseStateChanged();
		}

		public string GetSymbolName()
		{
			SymbolSelection selection = GetSymbolSelection();
			if (selection == null)
			{
				return null;
			}
			return selection.Identifier;
		}

		public double GetComparisonVolatility()
		{
			// The field is copied once so a concurrent Stop cannot null it between the checks.
			StrategyContext context = strategy;
			Underlying underlying = context == null ? null : context.Underlying;
			double value = underlying == null ? double.NaN : underlying.Volatility;
			// A missing or non-finite reading returns the cached value instead, which is NaN until
			// a finite reading has been seen.
			if (double.IsNaN(value) || double.IsInfinity(value))
			{
				return comparisonVolatility;
			}
			comparisonVolatility = value;
			return value;
		}

		public void AddStateChanged(EventHandler value)
		{
			AddHandler(ref stateChanged, value);
		}

		public void RemoveStateChanged(EventHandler value)
		{
			RemoveHandler(ref stateChanged, value);
		}

		public void AddStatusMessage(EventHandler<string> value)
		{
			AddHandler(ref statusMessage, value);
		}

		public void RemoveStatusMessage(EventHandler<string> value)
		{
			RemoveHandler(ref statusMessage, value);
		}

		public void AddSymbolChanged(EventHandler<string> value)
		{
			AddHandler(ref errorMessage, value);
		}

		public void RemoveSymbolChanged(EventHandler<string> value)
		{
			RemoveHandler(ref errorMessage, value);
		}

		/// <summary>
		/// Lock-free subscribe: the combined delegate is stored only if the field still holds the
		/// value it was built from; otherwise the loop retries against the newer value.
		/// </summary>
		private static void AddHandler<T>(ref T field, T value) where T : class
		{
			T current = field;
			T previous;
			do
			{
				previous = current;
				T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
				current = Interlocked.CompareExchange(ref field, combined, previous);
			}
			while (!ReferenceEquals(current, previous));
		}

		/// <summary>
		/// Same retry loop as AddHandler, using Delegate.Remove, which leaves the field null once
		/// the last handler goes.
		/// </summary>
		private static void RemoveHandler<T>(ref T field, T value) where T : class
		{
			T current = field;
			T previous;
			do
			{
				previous = current;
				T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
				current = Interlocked.CompareExchange(ref field, remaining, previous);
			}
			while (!ReferenceEquals(current, previous));
		}

		private void RaiseStateChanged()
		{
			// Copying the delegate first means a handler removed on another thread cannot null it
			// between the check and the call.
			EventHandler handler = stateChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void RaiseStatusMessage(string message)
		{
			EventHandler<string> handler = statusMessage;
			if (handler == null)
			{
				return;
			}
			handler(this, message);
		}

		private void RaiseErrorMessage(string message)
		{
			EventHandler<string> handler = errorMessage;
			if (handler != null)
			{
				handler(this, message);
			}
		}

		public void Dispose()
		{
			// Stop returns early when status is OK and then leaves the context in place, so the
			// block below is what releases it in that case.
			Stop();
			lock (sync)
			{
				StrategyContext previous = strategy;
				strategy = null;
				if (previous != null)
				{
					previous.Dispose();
				}
			}
		}

		public void Start()
		{
			Stop();
			// A cached result for every period finishes the run at once, with no data feed or
			// strategy.
			if (TryLoadSnapshot())
			{
				RaiseStatusMessage(string.Format(Messages.ComparisonCompleted(), GetSymbolName()));
				SetStatus(RunStatus.OK);
				// SetStatus raises nothing when status was already OK, so listeners are notified
				// here explicitly.
				RaiseStateChanged();
				return;
			}
			// Clears any values TryLoadSnapshot copied before it found a missing period.
			Reset();
			SetStatus(RunStatus.Running);
			RaiseStateChanged();
			SymbolSelection selection = GetSymbolSelection();
			IDataFeed dataFeed = (selection == null ? null : selection.DataFeed) as IDataFeed;
			if (dataFeed == null)
			{
				RaiseErrorMessage(string.Format(Messages.DataFeedNotAvailable(), GetSymbolName()));
				SetStatus(RunStatus.Error);
				RaiseStateChanged();
				return;
			}
			// Created before the underlying lookup, so a failed lookup leaves this context in the
			// field until the next Stop or Dispose.
			strategy = new StrategyContext();
			Underlying underlying = dataFeed.GetUnderlying(GetSymbolSelection());
			if (underlying == null)
			{
				RaiseErrorMessage(string.Format(Messages.UnderlyingNotFound(), GetSymbolName()));
				SetStatus(RunStatus.Error);
				RaiseStateChanged();
				return;
			}
			strategy.AddSecurity(underlying);
			// The handler must be attached before StartRealTime, or the download completion could
			// be missed.
			underlying.OnDataDownloadComplete += new Underlying.OnDataDownloadCompleteDelegate(OnDataDownloadComplete);
			RaiseStateChanged();
			RaiseStatusMessage(string.Format(Messages.WaitingForData(), GetSymbolName()));
			strategy.StartRealTime();
		}

		public void Stop()
		{
			lock (sync)
			{
				// A finished run keeps its strategy; only Dispose releases it.
				if (GetStatus() == RunStatus.OK)
				{
					return;
				}
				StrategyContext previous = strategy;
				strategy = null;
				// The old context is disposed about 100 ms later on a thread-pool continuation
				// instead of inside the lock, and the field is cleared at once so late callbacks
				// see null and return.
				Task.Delay(100).ContinueWith(task =>
				{
					if (previous != null)
					{
						previous.Dispose();
					}
				});
				SetStatus(RunStatus.Stopped);
			}
		}

		public void Reset()
		{
			Stop();
			comparisonVolatility = double.NaN;
			volatility = double.NaN;
			periodVolatilities.Clear();
			periodRanges.Clear();
			// The explicit event below covers the case where status was already Stopped and
			// SetStatus raised nothing.
			SetStatus(RunStatus.Stopped);
			RaiseStateChanged();
		}

		public double GetPeriodVolatility(ComparisonVolatilityPeriods period)
		{
			double result;
			if (!periodVolatilities.TryGetValue(period, out result))
			{
				result = double.NaN;
			}
			// Infinity is reported as NaN, so callers only need to test for NaN.
			if (double.IsInfinity(result))
			{
				result = double.NaN;
			}
			return result;
		}

		public double GetVolatilityRatio(ComparisonVolatilityPeriods period)
		{
			double periodVolatility;
			if (!periodVolatilities.TryGetValue(period, out periodVolatility))
			{
				return double.NaN;
			}
			if (double.IsInfinity(periodVolatility) || double.IsNaN(periodVolatility))
			{
				return double.NaN;
			}
			if (double.IsInfinity(volatility) || double.IsNaN(volatility))
			{
				return double.NaN;
			}
			// A zero or tiny denominator gives NaN instead of an infinite ratio. Example:
			// volatility 0.24 and period volatility 0.20 give 1.2.
			if (Math.Abs(periodVolatility) < double.Epsilon)
			{
				return double.NaN;
			}
			return volatility / periodVolatility;
		}

		private bool TryLoadSnapshot()
		{
			SymbolSelection selection = GetSymbolSelection();
			string symbol = selection == null ? null : selection.Identifier;
			if (string.IsNullOrEmpty(symbol))
			{
				return false;
			}
			// All periods with a positive day count must have a snapshot for this symbol; the
			// first gap returns false, with values for earlier periods already copied.
			foreach (ComparisonVolatilityPeriods period in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
			{
				int days = ChartStyleHelpers.GetPeriodDays(period);
				if (days < 1)
				{
					continue;
				}
				ConcurrentDictionary<string, ComparisonSnapshot> bySymbol;
				if (!Snapshots.TryGetValue(days, out bySymbol))
				{
					bySymbol = null;
				}
				if (bySymbol == null)
				{
					return false;
				}
				ComparisonSnapshot snapshot;
				if (!bySymbol.TryGetValue(symbol, out snapshot))
				{
					snapshot = null;
				}
				if (snapshot == null)
				{
					return false;
				}
				// Each snapshot carries the same two runner-wide values, so the last period
				// visited decides them.
				comparisonVolatility = snapshot.comparisonVolatility;
				volatility = snapshot.impliedVolatility;
				// The snapshot's ratio field holds the weighted period volatility that
				// OnCalculated stored.
				periodVolatilities.AddOrUpdate(period, snapshot.ratio, (key, existing) => snapshot.ratio);
			}
			return true;
		}

		private void OnDataDownloadComplete(Underlying underlying)
		{
			lock (sync)
			{
				// Comparing the resolved context with the current strategy drops callbacks from a
				// run that has since been stopped or replaced.
				StrategyContext context = underlying == null ? null : SkewnessSettingsForm.GetStrategyContext<Security>(underlying, 209, 233);
				if (context != strategy)
				{
					return;
				}
				if (underlying == null || underlying.DataFeed == null || underlying.OptionChain == null)
				{
					RaiseErrorMessage(string.Format(Messages.OptionChainNotAvailable(), GetSymbolName()));
					SetStatus(RunStatus.Error);
					return;
				}
				SetVolatility(BinarySerializationExtensions.GetHistoricalVolatility<Underlying>(underlying, 641, 'ʚ'));
				DateTime now = SkewnessSettingsForm.GetDateTime('»', 203);
				// When the runner is active the market session check is skipped and the strategy's
				// session times mode is set to None.
				if (GetIsActive())
				{
					StrategySettings settings = strategy == null ? null : strategy.Settings;
					if (settings != null)
					{
						strategy.Settings.MarketSessionTimesMode = StrategyMarketSessionTimesMode.None;
					}
				}
				else
				{
					Underlying parent = underlying.ParentUnderlying;
					List<int> marketIds;
					if (parent == null)
					{
						marketIds = null;
					}
					else
					{
						SymbolSelection parentSelection = parent.SymbolSelection;
						marketIds = parentSelection == null ? null : parentSelection.MarketIDs;
					}
					// The & operator evaluates both session checks, one for the parent's market
					// IDs and one for the chain's, and both must be in session.
					bool underlyingInSession = Connection.IsInSession(marketIds, now);
					List<int> chainMarketIds = underlying.OptionChain.GetMarketIDs();
					if (!(underlyingInSession & Connection.IsInSession(chainMarketIds, now)))
					{
						RaiseErrorMessage(string.Format(Messages.MarketClosed(), GetSymbolName()));
						SetStatus(RunStatus.MarketClosed);
						return;
					}
				}
				string root = underlying.OptionChain.Root;
				List<DateTime> expiries = underlying.OptionChain.GetExpiries(root) as List<DateTime>;
				if (expiries == null || expiries.Count < 1)
				{
					RaiseErrorMessage(string.Format(Messages.NoExpiries(), GetSymbolName()));
					SetStatus(RunStatus.Error);
					return;
				}
				// Sorting is needed because LastOrDefault and FirstOrDefault below rely on date
				// order.
				expiries.Sort();
				HashSet<DateTime> selected = new HashSet<DateTime>();
				foreach (ComparisonVolatilityPeriods period in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
				{
					int days = ChartStyleHelpers.GetPeriodDays(period);
					if (days < 1)
					{
						continue;
					}
					DateTime target = SkewnessSettingsForm.GetDateTime('͈', 824).AddDays(days);
					// Strictly before and strictly after, so an expiry that falls exactly on the
					// target is used by neither side. With no match the default DateTime.MinValue
					// is returned, which the checks below treat as absent.
					DateTime before = expiries.LastOrDefault(expiry => expiry < target);
					DateTime after = expiries.FirstOrDefault(expiry => expiry > target);
					bool noBefore = before == DateTime.MinValue || before == DateTime.MaxValue;
					bool noAfter = after == DateTime.MinValue || after == DateTime.MaxValue;
					if (noBefore && noAfter)
					{
						RaiseErrorMessage(string.Format(Messages.NoMatchingExpiries(), GetSymbolName()));
						SetStatus(RunStatus.Error);
						return;
					}
					DateTime? first = null;
					DateTime? second = null;
					// The earlier expiry is used only if more than one day away from the reference
					// time. Example: a 30-day target with expiries at 0.5, 28 and 35 days gives 28
					// and 35; with only 0.5 and 35, just 35 is kept.
					if (before != DateTime.MinValue && before != DateTime.MaxValue && (before - now).TotalDays > 1d)
					{
						first = before;
					}
					if (after != DateTime.MinValue && after != DateTime.MaxValue)
					{
						second = after;
					}
					Tuple<DateTime?, DateTime?> range = new Tuple<DateTime?, DateTime?>(first, second);
					periodRanges.AddOrUpdate(period, range, (key, existing) => range);
					if (first.HasValue)
					{
						selected.Add(first.Value);
					}
					if (second.HasValue)
					{
						selected.Add(second.Value);
					}
				}
				// The HashSet removes expiries shared by neighbouring periods, so each date is
				// requested once.
				List<DateTime> dates = selected.ToList();
				dates.Sort();
				strategy.Settings.MoneynessMode = StrategyMoneynessMode.SurfaceRanks;
				PutCallParity parity = underlying.PutCallParityCalculator as PutCallParity;
				if (parity == null)
				{
					RaiseErrorMessage(string.Format(Messages.PutCallParityNotAvailable(), GetSymbolName()));
					SetStatus(RunStatus.Error);
					return;
				}
				parity.SelectedExpiries.Clear();
				parity.SelectedExpiries.Add(root, dates);
				// Caps how many calculation rounds OnAfterCalculate waits for complete data before
				// accepting partial data.
				maxAttempts = Math.Min(dates.Count, 5);
				attempts = 0;
				strategy.OnAfterCalculate += new EventHandler<EventArgs>(OnAfterCalculate);
				RaiseStatusMessage(string.Format(Messages.CalculatingVolatility(), GetSymbolName()));
			}
		}

		private void OnAfterCalculate(object sender, EventArgs e)
		{
			lock (sync)
			{
				if (strategy == null)
				{
					return;
				}
				PutCallParity parity = strategy.Underlying.PutCallParityCalculator as PutCallParity;
				if (parity == null)
				{
					return;
				}
				int total;
				int valid = CountValidPairs(parity, out total);
				// Until attempts exceeds maxAttempts every pair must be valid to proceed; after
				// that one valid pair is enough, and none ends the run with an error. Example:
				// with maxAttempts 3, the fourth callback proceeds if at least one pair is valid.
				attempts++;
				if (attempts > maxAttempts)
				{
					if (valid < 1)
					{
						// Removing with a new delegate works because delegate equality compares
						// target and method.
						strategy.OnAfterCalculate -= new EventHandler<EventArgs>(OnAfterCalculate);
						RaiseErrorMessage(string.Format(Messages.TooManyAttempts(), GetSymbolName()));
						SetStatus(RunStatus.Error);
						return;
					}
				}
				else if (valid < total)
				{
					return;
				}
				PruneSelectedExpiries(parity);
				calculations = 0;
				// From now on each calculation goes to OnCalculated instead of this handler.
				strategy.OnAfterCalculate -= new EventHandler<EventArgs>(OnAfterCalculate);
				strategy.OnAfterCalculate += new EventHandler<EventArgs>(OnCalculated);
				RaiseStatusMessage(string.Format(Messages.ComputingComparison(), GetSymbolName()));
			}
		}

		/// <summary>
		/// Returns the number of usable pairs and sets total to every expiry listed; a pair is
		/// usable when parity is found with a finite forward and a finite, nonzero rate, and both
		/// call and put exist.
		/// </summary>
		private int CountValidPairs(PutCallParity parity, out int total)
		{
			total = 0;
			int valid = 0;
			if (parity == null)
			{
				return 0;
			}
			foreach (KeyValuePair<string, List<DateTime>> entry in parity.SelectedExpiries)
			{
				if (entry.Value == null)
				{
					continue;
				}
				foreach (DateTime expiry in entry.Value)
				{
					total++;
					double forward = 0d;
					double rate = 0d;
					bool synthetic = false;
					if (!parity.TryGetParity(entry.Key, expiry, ref forward, ref rate, ref synthetic))
					{
						continue;
					}
					if (double.IsNaN(forward) || double.IsInfinity(forward))
					{
						continue;
					}
					if (double.IsNaN(rate) || double.IsInfinity(rate) || Math.Abs(rate) < double.Epsilon)
					{
						continue;
					}
					OptionChainElement callElement = null;
					OptionChainElement putElement = null;
					if (!parity.TryGetOptions(entry.Key, expiry, ref callElement, ref putElement))
					{
						continue;
					}
					if (callElement == null || putElement == null)
					{
						continue;
					}
					valid++;
				}
			}
			return valid;
		}

		/// <summary>
		/// Applies the same tests as CountValidPairs and rebuilds SelectedExpiries without the
		/// failing expiries, dropping any root left with none.
		/// </summary>
		private void PruneSelectedExpiries(PutCallParity parity)
		{
			if (parity == null)
			{
				return;
			}
			ConcurrentDictionary<string, HashSet<DateTime>> invalid = new ConcurrentDictionary<string, HashSet<DateTime>>();
			Action<string, DateTime> markInvalid = (key, expiry) =>
			{
				// ConcurrentDictionary rejects null keys, so null and empty keys are both stored
				// under string.Empty.
				if (string.IsNullOrEmpty(key))
				{
					key = string.Empty;
				}
				HashSet<DateTime> created = new HashSet<DateTime>();
				// The factory may run on a retry, so the set actually stored is used rather than
				// the local one.
				HashSet<DateTime> dates = invalid.AddOrUpdate(key, created, (k, existing) => existing ?? created);
				if (dates != null)
				{
					dates.Add(expiry);
				}
			};
			foreach (KeyValuePair<string, List<DateTime>> entry in parity.SelectedExpiries)
			{
				if (entry.Value == null)
				{
					continue;
				}
				foreach (DateTime expiry in entry.Value)
				{
					double forward = 0d;
					double rate = 0d;
					bool synthetic = false;
					if (!parity.TryGetParity(entry.Key, expiry, ref forward, ref rate, ref synthetic))
					{
						markInvalid(entry.Key, expiry);
						continue;
					}
					if (double.IsNaN(forward) || double.IsInfinity(forward))
					{
						markInvalid(entry.Key, expiry);
						continue;
					}
					if (double.IsNaN(rate) || double.IsInfinity(rate) || Math.Abs(rate) < double.Epsilon)
					{
						markInvalid(entry.Key, expiry);
						continue;
					}
					OptionChainElement callElement = null;
					OptionChainElement putElement = null;
					if (!parity.TryGetOptions(entry.Key, expiry, ref callElement, ref putElement))
					{
						markInvalid(entry.Key, expiry);
						continue;
					}
					if (callElement == null || putElement == null)
					{
						markInvalid(entry.Key, expiry);
					}
				}
			}
			ConcurrentDictionary<string, List<DateTime>> remaining = new ConcurrentDictionary<string, List<DateTime>>();
			foreach (KeyValuePair<string, List<DateTime>> entry in parity.SelectedExpiries)
			{
				List<DateTime> created = new List<DateTime>();
				List<DateTime> kept = remaining.AddOrUpdate(entry.Key, created, (k, existing) => existing ?? created);
				if (kept == null)
				{
					continue;
				}
				HashSet<DateTime> rejected;
				if (!invalid.TryGetValue(entry.Key, out rejected))
				{
					rejected = null;
				}
				foreach (DateTime expiry in entry.Value)
				{
					if (rejected == null || !rejected.Contains(expiry))
					{
						kept.Add(expiry);
					}
				}
				// Kept lists are sorted so the rebuilt selection stays in date order.
				kept.Sort();
			}
			HashSet<string> emptyKeys = new HashSet<string>();
			foreach (KeyValuePair<string, List<DateTime>> entry in remaining)
			{
				int count = entry.Value == null ? 0 : entry.Value.Count;
				if (count < 1)
				{
					emptyKeys.Add(entry.Key);
				}
			}
			foreach (string key in emptyKeys)
			{
				List<DateTime> removed;
				remaining.TryRemove(key, out removed);
			}
			parity.SelectedExpiries.Clear();
			parity.AddSelections(new Dictionary<string, List<DateTime>>(remaining));
		}

		private void OnCalculated(object sender, EventArgs e)
		{
			lock (sync)
			{
				if (strategy == null)
				{
					return;
				}
				calculations++;
				// The first two calculations after pruning are skipped, so values are computed on
				// the third.
				if (calculations < 3)
				{
					return;
				}
				PutCallParity parity = strategy.Underlying.PutCallParityCalculator as PutCallParity;
				if (parity == null)
				{
					return;
				}
				foreach (ComparisonVolatilityPeriods period in calneVo.Extensions.GetEnumValues<ComparisonVolatilityPeriods>())
				{
					Tuple<DateTime?, DateTime?> range;
					if (!periodRanges.TryGetValue(period, out range))
					{
						range = null;
					}
					if (range == null)
					{
						continue;
					}
					int days = ChartStyleHelpers.GetPeriodDays(period);
					if (days < 1)
					{
						continue;
					}
					DateTime target = SkewnessSettingsForm.GetDateTime('\u000B', 123).AddDays(days);
					double totalDistance = 0d;
					// First pass: the sum of day distances from the target over the bracketing
					// expiries still selected, used to normalise the weights.
					foreach (KeyValuePair<string, List<DateTime>> entry in parity.SelectedExpiries)
					{
						if (entry.Value == null)
						{
							continue;
						}
						foreach (DateTime expiry in entry.Value)
						{
							if (IsRangeBound(expiry, range))
							{
								totalDistance += Math.Abs((expiry - target).TotalDays);
							}
						}
					}
					// Zero means no bound survived pruning, or the only bound lies exactly on the
					// target; the period keeps no new value.
					if (totalDistance < double.Epsilon)
					{
						continue;
					}
					double periodVolatility = 0d;
					foreach (KeyValuePair<string, List<DateTime>> entry in parity.SelectedExpiries)
					{
						if (entry.Value == null)
						{
							continue;
						}
						foreach (DateTime expiry in entry.Value)
						{
							if (!IsRangeBound(expiry, range))
							{
								continue;
							}
							OptionChainElement callElement = null;
							OptionChainElement putElement = null;
							if (!parity.TryGetOptions(entry.Key, expiry, ref callElement, ref putElement))
							{
								continue;
							}
							if (callElement == null || putElement == null)
							{
								continue;
							}
							Option call = strategy.GetSecurity(strategy.Underlying, callElement, false, false) as Option;
							Option put = strategy.GetSecurity(strategy.Underlying, putElement, false, false) as Option;
							if (call == null || put == null)
							{
								continue;
							}
							SymbolSelection callSelection = call.SymbolSelection;
							Tick callTick = (callSelection == null ? null : callSelection.LastTick) as Tick;
							// NaN tick fields are skipped so an incomplete tick does not overwrite
							// earlier prices before the option is recalculated.
							if (callTick != null)
							{
								if (!double.IsNaN(callTick.Price))
								{
									call.Last = callTick.Price;
								}
								if (!double.IsNaN(callTick.Bid))
								{
									call.Bid = callTick.Bid;
								}
								if (!double.IsNaN(callTick.Ask))
								{
									call.Ask = callTick.Ask;
								}
								SkewnessSettingsForm.CalculateSecurity<Security>(call, SkewnessSettingsForm.GetDateTime('Ⱦ', 590), false, 324, 314);
							}
							SymbolSelection putSelection = put.SymbolSelection;
							Tick putTick = (putSelection == null ? null : putSelection.LastTick) as Tick;
							if (putTick != null)
							{
								if (!double.IsNaN(putTick.Price))
								{
									put.Last = putTick.Price;
								}
								if (!double.IsNaN(putTick.Bid))
								{
									put.Bid = putTick.Bid;
								}
								if (!double.IsNaN(putTick.Ask))
								{
									put.Ask = putTick.Ask;
								}
								SkewnessSettingsForm.CalculateSecurity<Security>(put, SkewnessSettingsForm.GetDateTime('Ț', 618), false, 894, 768);
							}
							double distance = Math.Abs((expiry - target).TotalDays);
							// Nearer expiries get more weight. Example: distances 5 and 10 give
							// total 15 and weights 10/15 and 5/15, which sum to 1. A single bound
							// gives weight 0, which is replaced by 1.
							double weight = (totalDistance - distance) / totalDistance;
							if (Math.Abs(weight) < double.Epsilon)
							{
								weight = 1d;
							}
							// Each expiry contributes the mean of its call and put volatility.
							periodVolatility += weight * ((call.Volatility + put.Volatility) * 0.5);
						}
					}
					periodVolatilities.AddOrUpdate(period, periodVolatility, (key, existing) => periodVolatility);
					ComparisonSnapshot snapshot = new ComparisonSnapshot
					{
						comparisonVolatility = GetComparisonVolatility(),
						impliedVolatility = GetVolatility(),
						ratio = periodVolatility
					};
					ConcurrentDictionary<string, ComparisonSnapshot> created = new ConcurrentDictionary<string, ComparisonSnapshot>();
					// Reuses the cache for this day count if present, so other symbols' entries
					// are kept.
					ConcurrentDictionary<string, ComparisonSnapshot> bySymbol = Snapshots.AddOrUpdate(days, created, (key, existing) => existing ?? created);
					if (bySymbol == null)
					{
						continue;
					}
					SymbolSelection selection = GetSymbolSelection();
					string symbol = selection == null ? null : selection.Identifier;
					if (string.IsNullOrEmpty(symbol))
					{
						continue;
					}
					bySymbol.AddOrUpdate(symbol, snapshot, (key, existing) => snapshot);
				}
				// The handler is detached after all periods are written, so later calculations do
				// not repeat the work.
				strategy.OnAfterCalculate -= new EventHandler<EventArgs>(OnCalculated);
				SetStatus(RunStatus.OK);
				RaiseStatusMessage(string.Format(Messages.ComparisonCompleted(), GetSymbolName()));
			}
		}

		private static bool IsRangeBound(DateTime expiry, Tuple<DateTime?, DateTime?> range)
		{
			if (range.Item1.HasValue && expiry == range.Item1.Value)
			{
				return true;
			}
			return range.Item2.HasValue && expiry == range.Item2.Value;
		}

		/// <summary>
		/// Fields are written to a memory stream first and then passed with it to
		/// calneVo.LoadSave.Write. Order: signature, version, selection, the two volatilities,
		/// status, period count with period and value pairs, active flag; Deserialize must read
		/// them back in the same order.
		/// </summary>
		internal void Serialize(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter data = new BinaryWriter(stream))
				{
					data.Write(StreamSignature);
					data.Write(StreamVersion);
					SymbolSelection.Write(data, GetSymbolSelection());
					data.Write(comparisonVolatility);
					data.Write(volatility);
					data.Write((int)GetStatus());
					data.Write(periodVolatilities.Count);
					foreach (KeyValuePair<ComparisonVolatilityPeriods, double> entry in periodVolatilities)
					{
						data.Write((int)entry.Key);
						data.Write(entry.Value);
					}
					data.Write(GetIsActive());
					calneVo.LoadSave.Write(writer, stream);
				}
			}
		}

		internal static ComparisonRunner Deserialize(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				// The saved block is read into a memory stream and rewound before parsing.
				BinarySerializationExtensions.ReadSaveData<MemoryStream, BinaryReader>(reader, stream, 'J', 36);
				stream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader data = new BinaryReader(stream))
				{
					// A different signature returns null rather than a partly filled runner.
					if (data.ReadInt32() != StreamSignature)
					{
						return null;
					}
					int version = data.ReadInt32();
					ComparisonRunner runner = new ComparisonRunner();
					runner.SetSymbolSelection(SymbolSelection.Read(data, true));
					runner.comparisonVolatility = data.ReadDouble();
					runner.volatility = data.ReadDouble();
					// A stored active status is restored as Stopped, since the new runner has no
					// run in progress.
					RunStatus storedStatus = (RunStatus)data.ReadInt32();
					runner.SetStatus(ChartHelpers.IsRunActive(storedStatus) ? RunStatus.Stopped : storedStatus);
					int count = data.ReadInt32();
					for (int i = 0; i < count; i++)
					{
						ComparisonVolatilityPeriods period = (ComparisonVolatilityPeriods)data.ReadInt32();
						double value = data.ReadDouble();
						runner.periodVolatilities.AddOrUpdate(period, value, (key, existing) => value);
					}
					// The active flag exists only from stream version 2, so older streams leave it
					// false.
					if (version > 1)
					{
						runner.SetIsActive(data.ReadBoolean());
					}
					return runner;
				}
			}
		}

		/// <summary>
		/// Cached result for one symbol and period length, stored in Snapshots and read back by
		/// TryLoadSnapshot.
		/// </summary>
		private sealed class ComparisonSnapshot
		{
			public double comparisonVolatility;

			public double impliedVolatility;

			public double ratio;
		}
	}
}
