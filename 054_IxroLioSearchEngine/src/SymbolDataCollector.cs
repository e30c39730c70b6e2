/*
 * Collects market data for one symbol and writes a snapshot of its option chain to a local SQLite
 * database. Run drives the whole sequence synchronously on the calling thread: it resolves a data
 * feed and an underlying, then waits in turn for the chain download, an underlying price, put-call
 * parity values and, when enabled, an implied volatility history. It then requests parametric
 * volatility curves for a chosen set of trading classes and expiries and finally calls
 * SaveToDatabase. SaveToDatabase opens the file through OpenDatabase and writes at most one row
 * per chain element through SaveOptionElement, all inside one transaction. Phase, progress and IV
 * history are shared with callback threads under _lock, and PhaseChanged and ProgressChanged tell
 * observers when to read the locked properties.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;

namespace IxroLio.Search.Engine
{
	/// <summary>
	/// Acquires the option chain, volatility curves and option values of a single symbol and stores them in the local database.
	/// </summary>
	internal sealed class SymbolDataCollector
	{
		/// <summary>
		/// Object used for locking critical sections.
		/// </summary>
		private readonly object _lock;

		/// <summary>
		/// Limit passed to the options list selection.
		/// </summary>
		private readonly int _expiryLimit = int.MaxValue;

		/// <summary>
		/// First limit passed to the options list selection.
		/// </summary>
		private readonly double _firstSelectionLimit;

		/// <summary>
		/// Instrument to process.
		/// </summary>
		private readonly SymbolSelection _symbol;

		/// <summary>
		/// Trading class filters.
		/// </summary>
		private readonly Dictionary<string, TradingClassFilter> _tradingClassFilters;

		/// <summary>
		/// Status or error message of the last run.
		/// </summary>
		private readonly ThreadSafeObject<string> _statusMessage = new ThreadSafeObject<string>(string.Empty);

		/// <summary>
		/// Second limit passed to the options list selection.
		/// </summary>
		private readonly double _secondSelectionLimit;

		/// <summary>
		/// Number of strikes to use for parametric curve fitting.
		/// </summary>
		private readonly int _numStrikes;

		/// <summary>
		/// Cancellation of the running operation.
		/// </summary>
		private readonly CancellationTokenSource _cancellation;

		/// <summary>
		/// Progress percentage reported by the curve acquisition.
		/// </summary>
		private int _progressPercent;

		/// <summary>
		/// Current processing phase.
		/// </summary>
		private SearchPhase _phase;

		/// <summary>
		/// Historical implied volatility data.
		/// </summary>
		private IDictionary<DateTime, double> _ivHistory;

		/// <summary>
		/// Written by OnProgress under _lock together with _progressTotal and _progressPercent, so
		/// a reader holding the lock sees one consistent report.
		/// </summary>
		private int _progressCurrent;

		private int _progressTotal;

		/// <summary>
		/// Copied into the acquisition settings in Run. This and the flags below are plain fields
		/// read without locking.
		/// </summary>
		private int _intervalBetweenExpiries;

		/// <summary>
		/// Null is passed through unchanged to the acquisition settings.
		/// </summary>
		private double? _maxStrikeDistanceInStdDevs;

		private bool _extendedOptionSelection;

		private bool _downloadImpliedVolatilityHistory;

		/// <summary>
		/// When false, Run adds ALLOW_MARKET_MAKER to the flags it passes to the curve acquisition.
		/// </summary>
		private bool _excludeMarketMakerQuotes;

		/// <summary>
		/// When true, Run reduces the expiry selections to a few expiries near fixed day counts.
		/// </summary>
		private bool _limitedExpirySelection;

		/// <summary>
		/// Flags for theoretical acquisition.
		/// </summary>
		private TheoreticalParametricAcquisitionFlags _acquisitionFlags = TheoreticalParametricAcquisitionFlags.EXTEND_VOLATILITY_LOW_STRIKE_TO_ZERO | TheoreticalParametricAcquisitionFlags.EXTEND_VOLATILITY_HIGH_STRIKE_TO_INFINITY;

		/// <summary>
		/// Logger instance.
		/// </summary>
		private Logger _logger = Logger.Iceberg;

		/// <summary>
		/// Raised whenever the processing phase changes.
		/// </summary>
		public event EventHandler PhaseChanged;

		/// <summary>
		/// Raised whenever the curve acquisition reports progress.
		/// </summary>
		public event EventHandler ProgressChanged;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="symbol">Symbol to process.</param>
		/// <param name="firstSelectionLimit">First limit for the options list selection.</param>
		/// <param name="secondSelectionLimit">Second limit for the options list selection.</param>
		/// <param name="numStrikes">Number of strikes to use.</param>
		/// <param name="tradingClassFilters">Trading class filters.</param>
		/// <param name="expiryLimit">Limit for the options list selection.</param>
		/// <param name="cancellation">Cancellation token source.</param>
		public SymbolDataCollector(SymbolSelection symbol, double firstSelectionLimit, double secondSelectionLimit, int numStrikes, Dictionary<string, TradingClassFilter> tradingClassFilters, int expiryLimit, CancellationTokenSource cancellation)
		{
			// The lock object is created first so that the locked properties can be read as soon
			// as the instance exists.
			_lock = new object();

			_symbol = symbol;
			_firstSelectionLimit = firstSelectionLimit;
			_secondSelectionLimit = secondSelectionLimit;
			_numStrikes = numStrikes;
			_tradingClassFilters = tradingClassFilters;
			// This overwrites the field initializer, so the value given by the caller is always
			// the one used.
			_expiryLimit = expiryLimit;
			_cancellation = cancellation;
		}

		/// <summary>
		/// Gets the current step reported by the curve acquisition.
		/// </summary>
		public int ProgressCurrent
		{
			// Locked because OnProgress writes this value from the thread that runs the curve
			// acquisition.
			get
			{
				lock (_lock)
				{
					return _progressCurrent;
				}
			}
		}

		/// <summary>
		/// Gets the number of steps reported by the curve acquisition.
		/// </summary>
		public int ProgressTotal
		{
			get
			{
				lock (_lock)
				{
					return _progressTotal;
				}
			}
		}

		/// <summary>
		/// Gets the progress percentage.
		/// </summary>
		public int ProgressPercent
		{
			get
			{
				lock (_lock)
				{
					return _progressPercent;
				}
			}
		}

		/// <summary>
		/// Gets the current processing phase.
		/// </summary>
		public SearchPhase Phase
		{
			get
			{
				lock (_lock)
				{
					return _phase;
				}
			}
		}

		/// <summary>
		/// Gets the name of the symbol being analyzed.
		/// </summary>
		public string SymbolName
		{
			get
			{
				// A null symbol yields an empty name instead of throwing; Run then fails on the
				// same null check.
				if (_symbol == null)
				{
					return string.Empty;
				}
				return _symbol.Name;
			}
		}

		/// <summary>
		/// Gets the status or error message.
		/// </summary>
		public string StatusMessage
		{
			get
			{
				// The value is read through ThreadSafeObject because OnImpliedVolatilityHistory
				// may set it from a feed callback while Run is also writing it.
				return _statusMessage.Value;
			}
		}

		/// <summary>
		/// Gets the underlying that was analyzed.
		/// </summary>
		public Underlying CurrentUnderlying { get; private set; }

		/// <summary>
		/// Gets or sets whether the market maker flag is left out of the acquisition flags.
		/// </summary>
		public bool ExcludeMarketMakerQuotes
		{
			get
			{
				return _excludeMarketMakerQuotes;
			}
			set
			{
				_excludeMarketMakerQuotes = value;
			}
		}

		/// <summary>
		/// Gets or sets the interval between expiries.
		/// </summary>
		public int IntervalBetweenExpiries
		{
			get
			{
				return _intervalBetweenExpiries;
			}
			set
			{
				_intervalBetweenExpiries = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum strike distance in standard deviations.
		/// </summary>
		public double? MaxStrikeDistanceInStdDevs
		{
			get
			{
				return _maxStrikeDistanceInStdDevs;
			}
			set
			{
				_maxStrikeDistanceInStdDevs = value;
			}
		}

		/// <summary>
		/// Gets or sets the theoretical acquisition flags.
		/// </summary>
		public TheoreticalParametricAcquisitionFlags AcquisitionFlags
		{
			get
			{
				return _acquisitionFlags;
			}
			set
			{
				_acquisitionFlags = value;
			}
		}

		/// <summary>
		/// Gets or sets whether only a few expiries around fixed horizons are used.
		/// </summary>
		public bool LimitedExpirySelection
		{
			get
			{
				return _limitedExpirySelection;
			}
			set
			{
				_limitedExpirySelection = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag passed to the options list selection.
		/// </summary>
		public bool ExtendedOptionSelection
		{
			get
			{
				return _extendedOptionSelection;
			}
			set
			{
				_extendedOptionSelection = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the implied volatility history is downloaded and saved.
		/// </summary>
		public bool DownloadImpliedVolatilityHistory
		{
			get
			{
				return _downloadImpliedVolatilityHistory;
			}
			set
			{
				_downloadImpliedVolatilityHistory = value;
			}
		}

		/// <summary>
		/// Gets or sets the logger.
		/// </summary>
		public Logger Log
		{
			get
			{
				return _logger;
			}
			set
			{
				_logger = value;
			}
		}

		/// <summary>
		/// Runs the analysis.
		/// </summary>
		/// <returns>TRUE if successful.</returns>
		public bool Run()
		{
			// A missing symbol fails before any logging or feed access, with only the status
			// message set.
			if (_symbol == null)
			{
				_statusMessage.Value = SearchOptionMoneyness.Ⴃ(1260668665, 8, 'Ø');
				return false;
			}
			Logger logger = Log;
			if (logger != null)
			{
				AutoBrief.OnRunnerStateChangedEventArgs.Ⴄ<string, Logger>(logger, PlanningRunner.Ⴀ(1999663719, 2, 3), new object[] { _symbol.Name, _firstSelectionLimit, _secondSelectionLimit, _numStrikes }, 774, 837);
			}
			// Run fails when the result of this call is not an IDataFeed.
			IDataFeed dataFeed = SearchPlanning.Ⴄ<SymbolSelection>(_symbol, 537, 573) as IDataFeed;
			if (dataFeed == null)
			{
				_statusMessage.Value = Resources.Search.Ⴍ<string, string>(SearchResultFilter.Ⴀ('ì', 7, 1651470414), _symbol.Name, '(', 18);
				return false;
			}
			// The futures chain is fetched before the strategy context exists; a null result just
			// skips the futures loop further down.
			var futuresChain = dataFeed.GetFuturesChain(_symbol, false);
			logger = Log;
			if (logger != null)
			{
				SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, SearchResultsUserDefinedLimits.Ⴐ(null, 1039465805, 1, 14), _symbol.Name, 133, 'É');
			}
			Underlying underlying = null;
			// Everything created from here on is torn down in the finally block, whichever return
			// path the method takes.
			StrategyContext strategyContext = new StrategyContext();
			try
			{
				// The context stays suspended for the whole run except during
				// WaitForPutCallParity, which resumes it only while it waits.
				strategyContext.Suspended = true;
				if (strategyContext.StrategySettings != null)
				{
					SearchLeg.ႷႰ<StrategySettings>(strategyContext.StrategySettings, true, 482, 'Ǹ');
					SerializationSupport.ႭႤ<StrategySettings>(strategyContext.StrategySettings, StrategyMoneynessMode.THEO_OPTION_PRICE_STANDARD_UNDERLYING_VALUE, '́', 797);
				}
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, PlanningRunner.Ⴀ(1999663503, 2, 0), _symbol.Name, 867, '̯');
				}
				// Run fails with a status message when this call does not yield an Underlying.
				underlying = SearchResultStrategyInfo.ႠႭ<SymbolSelection, IDataFeed>(dataFeed, _symbol, '˪', 656) as Underlying;
				if (underlying == null)
				{
					_statusMessage.Value = Resources.Search.Ⴍ<string, string>(SearchResultFilter.Ⴀ('À', 0, 1651470762), _symbol.Name, 'ώ', 1012);
					return false;
				}
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, SearchResultFilter.Ⴀ('â', 0, 1651470741), _symbol.Name, 300, 'Š');
				}
				// Each phase change is written under the lock, and the event is raised afterwards
				// outside it, so handlers that read Phase cannot deadlock.
				lock (_lock)
				{
					_phase = SearchPhase.DOWNLOAD_CHAIN;
				}
				PhaseChanged?.Invoke(this, EventArgs.Empty);
				OptionsChainDownloadFlags downloadFlags = (OptionsChainDownloadFlags)11;
				SearchResultStrategyInfo.Ⴜ<StrategyContext, Security>(strategyContext, underlying, 180, 'Ú');
				underlying.StartDownload(downloadFlags);
				SearchEnginePreview.ႨႠ(60000, 991, 994);
				// Guid.Empty remains the expected ID when the history is not requested.
				Guid ivRequestId = Guid.Empty;
				if (DownloadImpliedVolatilityHistory)
				{
					// The lambda captures the ivRequestId variable itself, not its current value,
					// so it reads the ID when the callback runs, using the value assigned on the
					// next line.
					OnGetImpliedVolatilityHistoryDelegate ivHistoryCallback = (feed, requestId, success, error, history) => OnImpliedVolatilityHistory(requestId, ivRequestId, success, error, history);
					ivRequestId = dataFeed.GetImpliedVolatilityHistory(_symbol, ivHistoryCallback);
				}
				SearchPlanning.ႷႨ<StrategyContext>(strategyContext, 280, 305);
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, PlanningRunner.Ⴀ(1999663561, 3, 2), _symbol.Name, 292, 'Ũ');
				}
				// Fails when the download takes longer than 60 seconds or cancellation is
				// requested.
				if (!WaitForDownload(underlying, _cancellation))
				{
					_statusMessage.Value = Resources.Search.Ⴍ<string, string>(PlanningRunner.Ⴀ(1999663375, 2, 3), _symbol.Name, 'Î', 244);
					return false;
				}
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, PlanningRunner.Ⴀ(1999663430, 1, 0), _symbol.Name, 91, '\u0017');
				}
				lock (_lock)
				{
					_phase = SearchPhase.UNDERLYING_REALTIME;
				}
				PhaseChanged?.Invoke(this, EventArgs.Empty);
				// Requires a usable last price within 15 seconds, possibly one derived from bid
				// and ask inside WaitForUnderlyingPrice.
				if (!WaitForUnderlyingPrice(underlying, _cancellation))
				{
					_statusMessage.Value = Resources.Search.Ⴍ<string, string>(SearchResultFilter.Ⴀ('¼', 6, 1651470786), _symbol.Name, 'ϓ', 1001);
					return false;
				}
				// The chain is checked only after the price wait, so a download that ended without
				// a chain fails here.
				if (underlying.OptionsChain == null)
				{
					_statusMessage.Value = Resources.Search.Ⴍ<string, string>(SearchResultFilter.Ⴀ('Ú', 4, 1651470639), _symbol.Name, 'ǅ', 511);
					return false;
				}
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, SearchResultFilter.Ⴀ('-', 7, 1651470614), _symbol.Name, 560, 'ɼ');
				}
				if (DownloadImpliedVolatilityHistory)
				{
					// The boolean result is not checked, so a timeout or cancellation here does
					// not end the run; Run then saves only a history that actually arrived.
					WaitForImpliedVolatilityHistory();
				}
				if (futuresChain != null)
				{
					// Null entries, and symbols for which the call does not yield an
					// UnderlyingFuture, are skipped.
					foreach (SymbolSelection futureSymbol in futuresChain)
					{
						if (futureSymbol == null)
						{
							continue;
						}
						UnderlyingFuture future = SerializationSupport.ႭႳ<SymbolSelection>(futureSymbol, 854, 835) as UnderlyingFuture;
						if (future == null)
						{
							continue;
						}
						SearchOptionMoneyness.ႷႳ<Underlying>(future, 364, 'ŝ');
						SearchOptionMoneyness.ႷႰ<UnderlyingFuture, Underlying>(future, underlying, 373, 269);
						SearchOptionDelta.Ⴜ<UnderlyingFuture, Underlying>(underlying, future, 'Ę', 'Ĳ');
					}
				}
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, SearchResultFilter.Ⴀ('r', 7, 1651470674), _symbol.Name, 971, '·');
				}
				DateTime referenceDate = SearchOptionDelta.Ⴐ('å', 177);
				// A result that is null, not a List, or empty ends the run with a status message,
				// so every later step has at least one selection.
				List<OptionChainTradingClassExpirySelection> selections = SearchEngine.Ⴐ(underlying, _tradingClassFilters, _expiryLimit, _firstSelectionLimit, _secondSelectionLimit, ExtendedOptionSelection) as List<OptionChainTradingClassExpirySelection>;
				if (selections == null || selections.Count < 1)
				{
					_statusMessage.Value = Resources.Search.Ⴍ<string, string>(SearchOptionMoneyness.Ⴃ(1260668608, 2, '7'), _symbol.Name, '̐', 810);
					return false;
				}
				if (LimitedExpirySelection)
				{
					// Days are measured from referenceDate and may be fractional. The picks below
					// may overlap; the HashSet keeps an entry picked twice only once.
					Func<OptionChainTradingClassExpirySelection, double> daysToExpiry = x => (x.Expiry - referenceDate).TotalDays;
					HashSet<OptionChainTradingClassExpirySelection> chosen = new HashSet<OptionChainTradingClassExpirySelection>();
					// Nearest takes the expiry under 4 days closest to 3 days, monthly takes the
					// one from 20 to 30 days closest to 25, and longer takes the expiry closest to
					// 45 days with no range limit. For expiries at 2, 7, 9, 24 and 50 days this
					// gives 2, 24 and 50, since 50 is 5 days from 45 and 24 is 21 days away.
					OptionChainTradingClassExpirySelection nearest = selections.Where(x => daysToExpiry(x) < 4.0).OrderBy(x => Math.Abs(daysToExpiry(x) - 3.0)).FirstOrDefault();
					OptionChainTradingClassExpirySelection monthly = selections.Where(x => daysToExpiry(x) >= 20.0 && daysToExpiry(x) <= 30.0).OrderBy(x => Math.Abs(daysToExpiry(x) - 25.0)).FirstOrDefault();
					OptionChainTradingClassExpirySelection longer = selections.OrderBy(x => Math.Abs(daysToExpiry(x) - 45.0)).FirstOrDefault();
					if (nearest != null)
					{
						chosen.Add(nearest);
					}
					if (monthly != null)
					{
						chosen.Add(monthly);
					}
					if (longer != null)
					{
						chosen.Add(longer);
					}
					// From the expiries between 5 and 10 days the earliest and the latest are
					// added; in the example above these are 7 and 9, making five chosen entries.
					// With one such expiry both picks are the same entry.
					List<OptionChainTradingClassExpirySelection> weeklies = selections.Where(x => daysToExpiry(x) >= 5.0 && daysToExpiry(x) <= 10.0).ToList();
					if (weeklies.Count > 0)
					{
						OptionChainTradingClassExpirySelection earliest = weeklies.OrderBy(x => x.Expiry).FirstOrDefault();
						OptionChainTradingClassExpirySelection latest = weeklies.OrderByDescending(x => x.Expiry).FirstOrDefault();
						if (earliest != null)
						{
							chosen.Add(earliest);
						}
						if (latest != null)
						{
							chosen.Add(latest);
						}
					}
					// The list is replaced only when something was chosen; otherwise the full
					// selection stays. The result is sorted by expiry, then by trading class.
					if (chosen.Count > 0)
					{
						selections = chosen.OrderBy(x => x.Expiry).ThenBy(x => x.TradingClass).ToList();
					}
				}
				// The joined text is used only for the log message below.
				string selectionText = string.Join(SearchOptionMoneyness.Ⴃ(1260669224, 0, 'b'), selections.Select(x => SearchParameters.ႥႳ<object>(x, 813, '̑')));
				logger = Log;
				if (logger != null)
				{
					SearchMasterStrategy.Ⴗ<Logger, object, object, string>(logger, SearchResultsUserDefinedLimits.Ⴐ(null, 1039465739, 4, 5), _symbol.Name, selectionText, 439, 'Ǿ');
				}
				lock (_lock)
				{
					_phase = SearchPhase.UNDERLYING_PUT_CALL_PARITY;
				}
				PhaseChanged?.Invoke(this, EventArgs.Empty);
				// The list is cleared first so that selections from earlier runs do not stay in
				// the underlying.
				underlying.SelectedPutCallParityTradingClassesExpiries.Clear();
				// Expiries are grouped per trading class, with null or empty classes all under
				// string.Empty. A duplicate expiry in the selections is added to its list twice.
				Dictionary<string, List<DateTime>> parityExpiries = new Dictionary<string, List<DateTime>>();
				foreach (OptionChainTradingClassExpirySelection selection in selections)
				{
					string tradingClass = selection.TradingClass;
					if (string.IsNullOrEmpty(tradingClass))
					{
						tradingClass = string.Empty;
					}
					List<DateTime> expiries;
					if (!parityExpiries.TryGetValue(tradingClass, out expiries) || expiries == null)
					{
						expiries = new List<DateTime>();
						parityExpiries[tradingClass] = expiries;
					}
					expiries.Add(selection.Expiry);
				}
				foreach (KeyValuePair<string, List<DateTime>> pair in parityExpiries)
				{
					underlying.SelectedPutCallParityTradingClassesExpiries.Add(pair.Key, pair.Value);
				}
				// The status message and false are returned only when this method returns false,
				// which happens on a null argument or on cancellation.
				if (!WaitForPutCallParity(strategyContext, underlying, _cancellation))
				{
					_statusMessage.Value = Resources.Search.Ⴍ<string, string>(SearchOptionMoneyness.Ⴃ(1260668604, 3, 'Ù'), _symbol.Name, 'ˌ', 758);
					return false;
				}
				logger = Log;
				if (logger != null)
				{
					SearchStrategyAdminParameters.Ⴜ<object, Logger, string>(logger, SearchOptionMoneyness.Ⴃ(1260668268, 4, '0'), _symbol.Name, 569, 'ɵ');
				}
				// OnProgress receives the progress reports of the curve acquisition and forwards
				// them through the locked progress properties and ProgressChanged.
				Action<string, int, int, int> progress = OnProgress;
				lock (_lock)
				{
					_phase = SearchPhase.CHAIN_REALTIME;
				}
				PhaseChanged?.Invoke(this, EventArgs.Empty);
				// The same grouping as for parity, but into HashSets, so a duplicate expiry
				// appears only once per trading class.
				ConcurrentDictionary<string, HashSet<DateTime>> tradingClassesExpiries = new ConcurrentDictionary<string, HashSet<DateTime>>();
				foreach (OptionChainTradingClassExpirySelection selection in selections)
				{
					string tradingClass = selection.TradingClass;
					if (string.IsNullOrEmpty(tradingClass))
					{
						tradingClass = string.Empty;
					}
					// AddOrUpdate keeps an existing set and replaces only a null one, so every
					// selection of one class adds to the same set.
					HashSet<DateTime> expiries = tradingClassesExpiries.AddOrUpdate(tradingClass, new HashSet<DateTime>(), (key, existing) => existing ?? new HashSet<DateTime>());
					if (expiries != null)
					{
						expiries.Add(selection.Expiry);
					}
				}
				logger = Log;
				if (logger != null)
				{
					logger.DebugFormat(SearchOptionMoneyness.Ⴃ(1260668201, 2, 'Ï'), _symbol.Name);
				}
				// This works on a local copy, so adding ALLOW_MARKET_MAKER never changes the
				// AcquisitionFlags property.
				TheoreticalParametricAcquisitionFlags flags = AcquisitionFlags;
				if (!ExcludeMarketMakerQuotes)
				{
					flags |= TheoreticalParametricAcquisitionFlags.ALLOW_MARKET_MAKER;
				}
				TheoreticalParametricAcquisitionSettings settings = new TheoreticalParametricAcquisitionSettings
				{
					SelectedTradingClassesAndExpiries = tradingClassesExpiries,
					SelectedNumStrikes = _numStrikes,
					CustomStrikes = null,
					Flags = flags,
					DailySeries = underlying.HistoricalData,
					IntervalBetweenExpiries = IntervalBetweenExpiries,
					MaxStrikeDistanceInStdDevs = MaxStrikeDistanceInStdDevs,
					GetPutCallParityFunction = underlying.GetPutCallParityValue
				};
				TheoreticalSurfacesCollection surfaces;
				// The curve acquisition reports through progress and honours _cancellation; on
				// failure the status message gets the symbol name appended.
				if (!underlying.GetParametricVolatilityCurvesFromMarket(settings, progress, _cancellation, out surfaces))
				{
					_statusMessage.Value = string.Concat(SearchOptionMoneyness.Ⴃ(1260668404, 3, '\u009D'), _symbol.Name);
					return false;
				}
				// The history is read under the lock because the feed callback may have replaced
				// it. Only a non-empty history is saved, so failed or empty answers write nothing.
				if (DownloadImpliedVolatilityHistory)
				{
					IDictionary<DateTime, double> ivHistory;
					lock (_lock)
					{
						ivHistory = _ivHistory;
					}
					if (ivHistory != null && ivHistory.Count > 0)
					{
						ImpliedVolatilityStorage.SaveIVHistory(_symbol, ivHistory);
					}
				}
				logger = Log;
				if (logger != null)
				{
					logger.DebugFormat(SearchResultsUserDefinedLimits.Ⴐ(null, 1039465681, 1, 15), _symbol.Name);
				}
				// The result of the run is the result of saving the chain; the finally block still
				// runs afterwards.
				return SaveToDatabase(underlying);
			}
			finally
			{
				// Teardown runs on every return path: real-time processing stops, the underlying
				// is removed from the context and detached from its strategy, and the context is
				// disposed last.
				strategyContext.StopRealTime();
				if (underlying != null)
				{
					strategyContext.RemoveSecurity(underlying, false);
					underlying.Strategy = null;
					CurrentUnderlying = underlying;
				}
				strategyContext.Dispose();
			}
		}

		/// <summary>
		/// Stores the option chain of the underlying in the local database.
		/// </summary>
		/// <param name="underlying">Underlying to store.</param>
		/// <returns>TRUE if the chain was saved.</returns>
		private bool SaveToDatabase(Underlying underlying)
		{
			// A null underlying or chain, or a true result from the call on the underlying, fails
			// before any database access.
			if (underlying == null || AutoBrief.Runner.Ⴍ<Security>(underlying, 'ș', 545) || underlying.OptionsChain == null)
			{
				_statusMessage.Value = SearchOptionMoneyness.Ⴃ(1260668331, 7, '#');
				return false;
			}
			string databasePath;
			// A connection that failed to open comes back as null and is turned into a failure
			// below; databasePath is not used further.
			SQLiteConnection connection = OpenDatabase(out databasePath);
			try
			{
				if (connection == null || connection.State != ConnectionState.Open)
				{
					_statusMessage.Value = SearchResultFilter.ႭႭ<string, object>(SearchResultFilter.Ⴀ('+', 3, 1651470995), SearchEnginePreview.ႣႰ<Security>(underlying, 1007, 960), 343, 'Ī');
					return false;
				}
				// All rows of one snapshot are written in one transaction, so an exception leaves
				// none of them stored.
				SQLiteTransaction transaction = connection.BeginTransaction();
				try
				{
					// This command runs once before any element is written, bound to one string
					// value derived from the underlying.
					using (SQLiteCommand command = new SQLiteCommand(SearchOptionMoneyness.Ⴃ(1260669823, 4, 'n'), connection))
					{
						command.Parameters.Add(new SQLiteParameter(SearchOptionMoneyness.Ⴃ(1260670319, 4, 'ê')) { DbType = DbType.String, Value = SearchResultLeg.Ⴜ<SymbolSelection>(Extensions.Ⴍ<Security>(underlying, 763, '˞'), 770, 790) });
						command.ExecuteNonQuery();
					}
					List<OptionChainElement> elements = underlying.OptionsChain.GetElementsAsList();
					// One timestamp is taken for the whole snapshot, so every row written in this
					// call carries the same time and the same days-to-expiry reference.
					DateTime timestamp = DateTime.Now;
					// Elements that SaveOptionElement skips are not errors, so a commit can
					// succeed with fewer rows than elements, or with none.
					elements.ForEach(element => SaveOptionElement(underlying, element, timestamp, connection));
					transaction.Commit();
				}
				catch (Exception ex)
				{
					// Any exception from the commands or the per-element work rolls back the whole
					// snapshot and reports failure.
					transaction.Rollback();
					Logger.Iceberg.Error(ex);
					_statusMessage.Value = SearchOptionMoneyness.Ⴃ(1260668331, 7, '#');
					return false;
				}
				connection.Close();
			}
			finally
			{
				// The connection is disposed on every path, including the early return when it was
				// not open.
				if (connection != null)
				{
					connection.Dispose();
				}
			}
			// True is reached only after a commit.
			return true;
		}

		/// <summary>
		/// Calculates the values of one option and writes them to the database.
		/// </summary>
		/// <param name="underlying">Underlying of the option.</param>
		/// <param name="element">Option chain element.</param>
		/// <param name="timestamp">Time of the snapshot.</param>
		/// <param name="connection">Open database connection.</param>
		private void SaveOptionElement(Underlying underlying, OptionChainElement element, DateTime timestamp, SQLiteConnection connection)
		{
			// Each guard returns without writing a row; none of them sets a status message or
			// throws.
			if (underlying == null || Extensions.Ⴍ<Security>(underlying, 618, 'ɏ') == null)
			{
				return;
			}
			if (element == null || element.Symbol == null)
			{
				return;
			}
			if (connection == null)
			{
				return;
			}
			Tick tick = SearchResultLeg.ႳႤ<string>(SearchResultLeg.Ⴜ<SymbolSelection>(element.Symbol, 769, 789), 636, 'ȏ') as Tick;
			if (tick == null)
			{
				return;
			}
			// Both tick values must be at least 1e-08; zero or missing values skip the element.
			if (SearchStrategyAdminParameters.ႰႣ<Tick>(tick, 573, 574) < 1e-08)
			{
				return;
			}
			if (AutoBrief.OnStartRunEventArgs.Ⴅ<Tick>(tick, 'Ƣ', 476) < 1e-08)
			{
				return;
			}
			// The average of the two tick values checked above; for example 1.20 and 1.30 give
			// 1.25, which is then passed to the calculation below.
			double midPrice = (SearchStrategyAdminParameters.ႰႣ<Tick>(tick, 995, 992) + AutoBrief.OnStartRunEventArgs.Ⴅ<Tick>(tick, 'd', 26)) / 2.0;
			// The calculator is disposed at the end of the using block, including on the early
			// returns inside it.
			using (OptionCalc calc = Resources.AutoBrief.ႳႰ<OptionChainElement>(element, '\u001C', 80) as OptionCalc)
			{
				if (calc == null)
				{
					return;
				}
				// The value passed as underlying.Last is the one that WaitForUnderlyingPrice made
				// usable, possibly derived from bid and ask.
				double underlyingPrice = Resources.Search.Ⴀ<string, Underlying>(underlying, timestamp, SearchOptionDelta.Ⴅ<OptionChainElement>(element, 4, 54), element.Expiry, underlying.Last, 793, 880);
				TradingClassFilter.Ⴈ<OptionCalc>(calc, false, 'Ȝ', 609);
				SearchParameters.Ⴜ<OptionCalc>(calc, timestamp, 369, 291);
				SearchLeg.ႷႤ<OptionCalc>(calc, element.Expiry, 283, 326);
				SearchStrategyAdminParameters.ႰႤ<OptionCalc>(calc, element.Strike, 368, 274);
				SearchStrategyAdminParameters.ႰႤ<OptionCalc>(calc, underlyingPrice, 568, 603);
				SearchStrategyAdminParameters.ႰႳ<OptionCalc>(calc, OptionCalc.DEFAULT_RISK_FREE_RATE, 100, 15);
				TradingClassFilter.Ⴈ<OptionCalc>(calc, true, 'ç', 154);
				double lowVolatility = double.NaN;
				double highVolatility = double.NaN;
				double volatilityGuess = double.NaN;
				// With a value from the underlying passing the check, the bounds become a third
				// and three times that value, so 0.25 gives 0.0825 and 0.75; otherwise all three
				// stay NaN.
				if (SearchResultsUserDefinedLimits.ႣႳ(SearchPlanning.ႷႠ<Underlying>(underlying, 'À', 150), 287, 338))
				{
					volatilityGuess = SearchPlanning.ႷႠ<Underlying>(underlying, 'ģ', 373);
					lowVolatility = volatilityGuess * 0.33;
					highVolatility = volatilityGuess * 3.0;
				}
				PlanningRunner.ႳႳ<OptionCalc>(calc, midPrice, true, 8, lowVolatility, highVolatility, volatilityGuess, 153, 'Ã');
				// Results below 0.2 or above 1000 skip the element, so no row is written for them.
				if (SearchOptionMoneyness.Ⴜ<OptionCalc>(calc, 'ϙ', 968) < 0.2)
				{
					return;
				}
				if (SearchOptionMoneyness.Ⴜ<OptionCalc>(calc, 'ǻ', 490) > 1000.0)
				{
					return;
				}
				// The serialized symbol must be between 1 and 8000 bytes; outside this range a
				// message is logged and the element is skipped.
				List<byte> symbolData = element.Symbol.SaveToStream() as List<byte>;
				if (symbolData == null || symbolData.Count < 1)
				{
					Logger logger = Log;
					if (logger != null)
					{
						PlanningRunner.ႥႤ<object, Logger>(logger, PlanningRunner.Ⴀ(1999663342, 4, 2), 'ƚ', 399);
					}
					return;
				}
				if (symbolData.Count > 8000)
				{
					Logger logger = Log;
					if (logger != null)
					{
						PlanningRunner.ႥႤ<object, Logger>(logger, SearchOptionMoneyness.Ⴃ(1260668307, 2, '?'), 'ȣ', 566);
					}
					return;
				}
				// One row is written per element, with parameters in the order the command text
				// uses; all run inside the transaction of SaveToDatabase.
				using (SQLiteCommand command = new SQLiteCommand(Resources.Search.Ⴍ<string, string>(SearchResultsUserDefinedLimits.Ⴐ(null, 1039465174, 3, 9), SearchResultFilter.Ⴀ('²', 2, 1651472644), 'Η', 941), connection))
				{
					command.Parameters.Add(new SQLiteParameter(SearchOptionMoneyness.Ⴃ(1260670315, 0, '®')) { DbType = DbType.String, Value = SearchResultLeg.Ⴜ<SymbolSelection>(Extensions.Ⴍ<Security>(underlying, 784, '̵'), 826, 814) });
					command.Parameters.Add(new SQLiteParameter(SearchOptionMoneyness.Ⴃ(1260670335, 6, 'Ý')) { DbType = DbType.Double, Value = underlyingPrice });
					command.Parameters.Add(new SQLiteParameter(SearchOptionMoneyness.Ⴃ(1260670292, 0, '®')) { DbType = DbType.DateTime, Value = timestamp });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('½', 2, 1651473060)) { DbType = DbType.Int32, Value = (int)element.Series });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('w', 4, 1651473076)) { DbType = DbType.String, Value = SearchOptionDelta.Ⴅ<OptionChainElement>(element, 459, 505) });
					command.Parameters.Add(new SQLiteParameter(SearchResultsUserDefinedLimits.Ⴐ(null, 1039465012, 6, 3)) { DbType = DbType.DateTime, Value = element.Expiry });
					command.Parameters.Add(new SQLiteParameter(SearchResultsUserDefinedLimits.Ⴐ(null, 1039465023, 7, 3)) { DbType = DbType.Double, Value = element.Strike });
					command.Parameters.Add(new SQLiteParameter(SearchResultsUserDefinedLimits.Ⴐ(null, 1039464960, 6, 1)) { DbType = DbType.Double, Value = SearchStrategyAdminParameters.ႰႣ<Tick>(tick, 128, 131) });
					command.Parameters.Add(new SQLiteParameter(PlanningRunner.Ⴀ(1999665759, 8, 5)) { DbType = DbType.Double, Value = AutoBrief.OnStartRunEventArgs.Ⴅ<Tick>(tick, '\u000B', 117) });
					command.Parameters.Add(new SQLiteParameter(SearchOptionMoneyness.Ⴃ(1260670244, 0, '¼')) { DbType = DbType.Double, Value = tick.Price });
					// One day is added to the days until expiry, so an expiry 10.5 days after the
					// timestamp is stored as 11.5, and an expiry on the timestamp itself as 1.0.
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('«', 7, 1651473031)) { DbType = DbType.Double, Value = 1.0 + (element.Expiry - timestamp).TotalDays });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('Ë', 8, 1651473048)) { DbType = DbType.Double, Value = calc.Volatility });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('(', 6, 1651473133)) { DbType = DbType.Double, Value = calc.Delta });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('+', 0, 1651473138)) { DbType = DbType.Double, Value = calc.Gamma });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('0', 0, 1651473145)) { DbType = DbType.Double, Value = calc.Theta });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('ç', 4, 1651473092)) { DbType = DbType.Double, Value = calc.Vega });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('\u009A', 7, 1651473103)) { DbType = DbType.Double, Value = calc.Rho });
					command.Parameters.Add(new SQLiteParameter(SearchResultFilter.Ⴀ('³', 6, 1651473111)) { DbType = DbType.Double, Value = calc.TimeValue });
					// The binary parameter is sized to the byte count checked above, which is at
					// most 8000.
					SQLiteParameter dataParameter = command.Parameters.Add(SearchResultFilter.Ⴀ('B', 8, 1651473108), DbType.Binary, symbolData.Count);
					dataParameter.Value = symbolData.ToArray();
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Opens the local database and makes sure its schema is up to date.
		/// </summary>
		/// <param name="databasePath">Path of the database file.</param>
		/// <returns>The open connection, or NULL on failure.</returns>
		private static SQLiteConnection OpenDatabase(out string databasePath)
		{
			// Every step runs inside one try, so a failure in any command returns null with an
			// empty path and is logged.
			try
			{
				databasePath = PlanningRunner.ႳႨ<string, string, string>(SearchOptionMoneynessCompare.Ⴀ(981, 928), SearchOptionMoneyness.Ⴃ(1260670367, 7, '%'), SearchResultsUserDefinedLimits.Ⴐ(null, 1039464877, 7, 10), 'ʙ', 684);
				SQLiteConnection connection = new SQLiteConnection(SearchResultFilter.ႭႭ<string, object>(PlanningRunner.Ⴀ(1999665656, 15, 6), databasePath, 187, 'Æ'));
				// The connection is opened before the schema commands, which all run on it in
				// turn.
				connection.Open();
				using (SQLiteCommand command = new SQLiteCommand(SearchResultsUserDefinedLimits.Ⴐ(null, 1039464894, 6, 5), connection))
				{
					command.ExecuteNonQuery();
				}
				using (SQLiteCommand command = new SQLiteCommand(Resources.Search.Ⴍ<string, string>(Resources.Search.Ⴍ<string, string>(Resources.Search.Ⴍ<string, string>(Resources.Search.Ⴍ<string, string>(Resources.Search.Ⴍ<string, string>(Resources.Search.Ⴍ<string, string>(Resources.Search.Ⴍ<string, string>(SearchResultsUserDefinedLimits.Ⴐ(null, 1039464855, 0, 1), SearchResultFilter.Ⴀ('8', 5, 1651472920), ',', 22), PlanningRunner.Ⴀ(1999665604, 13, 5), '϶', 972), SearchResultFilter.Ⴀ('\u0092', 5, 1651473332), 'Ȳ', 520), PlanningRunner.Ⴀ(1999665521, 6, 8), '·', 957), SearchResultFilter.Ⴀ('ã', 6, 1651473311), 'Ͻ', 967), PlanningRunner.Ⴀ(1999665290, 14, 1), '\u0014', 46), SearchResultFilter.Ⴀ('\u001E', 5, 1651473360), '˦', 732), connection))
				{
					command.ExecuteNonQuery();
				}
				// The two commands inside run only when ColumnExists returns false for the given
				// names.
				if (!ColumnExists(SearchOptionMoneyness.Ⴃ(1260670055, 6, 'A'), PlanningRunner.Ⴀ(1999665299, 13, 8), connection))
				{
					using (SQLiteCommand command = new SQLiteCommand(SearchOptionMoneyness.Ⴃ(1260670056, 2, 'G'), connection))
					{
						command.ExecuteNonQuery();
					}
					using (SQLiteCommand command = new SQLiteCommand(SearchOptionMoneyness.Ⴃ(1260670021, 4, 'ý'), connection))
					{
						command.ExecuteNonQuery();
					}
				}
				using (SQLiteCommand command = new SQLiteCommand(SearchOptionMoneyness.Ⴃ(1260670006, 1, '['), connection))
				{
					command.ExecuteNonQuery();
				}
				// The caller takes ownership of the open connection and must dispose it, as
				// SaveToDatabase does.
				return connection;
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				databasePath = string.Empty;
				return null;
			}
		}

		/// <summary>
		/// Waits until the underlying has finished downloading its data.
		/// </summary>
		/// <param name="underlying">Underlying to check.</param>
		/// <param name="cancellation">Cancellation token source.</param>
		/// <returns>TRUE if the download finished in time.</returns>
		private static bool WaitForDownload(Underlying underlying, CancellationTokenSource cancellation)
		{
			// A null underlying counts as a failed download.
			if (underlying == null)
			{
				return false;
			}
			SearchOptionMoneynessCompare.Ⴃ(1500, 433, 459);
			bool timedOut = false;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			// Polls every 50 ms while IsDownloadingData is true. Cancellation returns false at
			// once; passing 60,000 ms also ends in false, through timedOut.
			while (underlying.IsDownloadingData)
			{
				if (cancellation != null && cancellation.IsCancellationRequested)
				{
					return false;
				}
				if (stopwatch.ElapsedMilliseconds > 60000L)
				{
					timedOut = true;
					break;
				}
				Thread.Sleep(50);
			}
			return !timedOut;
		}

		/// <summary>
		/// Waits until the underlying has a usable last price, deriving it from bid and ask when possible.
		/// </summary>
		/// <param name="underlying">Underlying to check.</param>
		/// <param name="cancellation">Cancellation token source.</param>
		/// <returns>TRUE if a price was available in time.</returns>
		private static bool WaitForUnderlyingPrice(Underlying underlying, CancellationTokenSource cancellation)
		{
			// A null underlying counts as having no price.
			if (underlying == null)
			{
				return false;
			}
			bool timedOut = false;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			while (true)
			{
				if (cancellation != null && cancellation.IsCancellationRequested)
				{
					return false;
				}
				// A last price passing the check ends the wait at once, before bid and ask are
				// looked at.
				if (SearchResultsUserDefinedLimits.ႣႳ(underlying.Last, 432, 509))
				{
					break;
				}
				double bid = underlying.Bid;
				double ask = SearchOptionMoneynessRange.ႣႤ<Security>(underlying, 47, 115);
				// When both local bid and ask values pass the same check, Last is set to their
				// average, so 99.5 and 100.5 give 100.0. Otherwise polling continues every 50 ms
				// until 15,000 ms have passed.
				if (SearchResultsUserDefinedLimits.ႣႳ(bid, 675, 750) && SearchResultsUserDefinedLimits.ႣႳ(ask, 818, 895))
				{
					underlying.Last = (bid + ask) / 2.0;
					break;
				}
				if (stopwatch.ElapsedMilliseconds > 15000L)
				{
					timedOut = true;
					break;
				}
				Thread.Sleep(50);
			}
			return !timedOut;
		}

		/// <summary>
		/// Waits until put-call parity values are available for the selected trading classes and expiries.
		/// </summary>
		/// <param name="strategyContext">Strategy context of the underlying.</param>
		/// <param name="security">Underlying security.</param>
		/// <param name="cancellation">Cancellation token source.</param>
		/// <returns>FALSE if nothing could be waited for or the operation was cancelled.</returns>
		private static bool WaitForPutCallParity(StrategyContext strategyContext, Security security, CancellationTokenSource cancellation)
		{
			if (strategyContext == null)
			{
				return false;
			}
			Underlying underlying = security as Underlying;
			if (underlying == null)
			{
				return false;
			}
			// The context runs only while this method waits and is suspended again in finally,
			// even after cancellation or an exception.
			strategyContext.Suspended = false;
			try
			{
				// Elapsed time is the difference between two readings of this call, compared with
				// 20000 further down.
				int start = SearchResultsUserDefinedLimits.ႣႥ(683, 665);
				double parityValue = 0.0;
				double secondValue = 0.0;
				bool parityFlag = false;
				while (true)
				{
					if (cancellation != null && cancellation.IsCancellationRequested)
					{
						return false;
					}
					bool allAvailable = true;
					// Each class and expiry must pass both checks. The scan stops at the first
					// failure, and an empty dictionary counts as all available on the first pass.
					foreach (KeyValuePair<string, List<DateTime>> pair in underlying.SelectedPutCallParityTradingClassesExpiries)
					{
						if (pair.Value == null)
						{
							continue;
						}
						foreach (DateTime expiry in pair.Value)
						{
							// parityValue is filled by reference by the first call and then tested
							// by the second.
							allAvailable &= SearchResultsUserDefinedLimits.ႣႨ<Underlying, string>(underlying, pair.Key, expiry, ref parityValue, ref secondValue, ref parityFlag, 483, 391);
							allAvailable &= SearchResultsUserDefinedLimits.ႣႳ(parityValue, 312, 373);
							if (!allAvailable)
							{
								break;
							}
						}
						if (!allAvailable)
						{
							break;
						}
					}
					if (allAvailable)
					{
						break;
					}
					// After the limit the loop stops without setting any flag, and the method goes
					// on to return true.
					if (SearchResultsUserDefinedLimits.ႣႥ(868, 854) - start > 20000)
					{
						break;
					}
					// Polling is slower here than in the other waits, every 200 ms.
					Thread.Sleep(200);
				}
			}
			catch (Exception ex)
			{
				// Exceptions during the wait are logged and not passed on; the method then returns
				// true.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				strategyContext.Suspended = true;
			}
			return true;
		}

		/// <summary>
		/// Waits until the implied volatility history request has been answered.
		/// </summary>
		/// <returns>TRUE if the answer arrived in time.</returns>
		private bool WaitForImpliedVolatilityHistory()
		{
			bool timedOut = false;
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			while (true)
			{
				// Cancellation is checked before each poll; a cancelled run returns false without
				// waiting.
				CancellationTokenSource cancellation = _cancellation;
				if (cancellation != null && cancellation.IsCancellationRequested)
				{
					return false;
				}
				bool received;
				lock (_lock)
				{
					// Only null counts as not received. An empty dictionary, stored for failed or
					// empty answers, ends the wait.
					received = _ivHistory != null;
				}
				if (received)
				{
					break;
				}
				// After 15,000 ms the wait ends with false; it polls every 100 ms until then.
				if (stopwatch.ElapsedMilliseconds > 15000L)
				{
					timedOut = true;
					break;
				}
				Thread.Sleep(100);
			}
			return !timedOut;
		}

		/// <summary>
		/// Called when the implied volatility history has been received.
		/// </summary>
		/// <param name="requestId">ID of the answered request.</param>
		/// <param name="expectedRequestId">ID of the request sent by this instance.</param>
		/// <param name="success">TRUE if successful.</param>
		/// <param name="error">Error string.</param>
		/// <param name="history">Implied volatility history.</param>
		private void OnImpliedVolatilityHistory(Guid requestId, Guid expectedRequestId, bool success, string error, IDictionary<DateTime, double> history)
		{
			// Callbacks for which this comparison of the two request IDs is true return at once
			// and leave _ivHistory and the status message untouched.
			if (SearchOptionDelta.Ⴃ(requestId, expectedRequestId, 591, 562))
			{
				return;
			}
			// A failure sets a status message that includes the error text, or a default text when
			// the error is null or empty.
			if (!success)
			{
				string message = string.IsNullOrEmpty(error) ? SearchResultFilter.Ⴀ('Õ', 2, 1651470452) : error;
				_statusMessage.Value = SearchStrategy.Ⴐ<string, string, string, string>(PlanningRunner.Ⴀ(1999663653, 7, 5), _symbol.Name, SearchResultFilter.Ⴀ('\u0004', 2, 1651470404), message, 512, 604);
				lock (_lock)
				{
					// An empty dictionary rather than null ends WaitForImpliedVolatilityHistory
					// promptly, and the Count check in Run then skips saving.
					_ivHistory = new Dictionary<DateTime, double>();
				}
				return;
			}
			// A successful but null or empty history is handled like a failure: a status message
			// and an empty dictionary.
			if (history == null || history.Count < 1)
			{
				_statusMessage.Value = Resources.Search.Ⴄ<string, string, string>(PlanningRunner.Ⴀ(1999663649, 12, 1), _symbol.Name, SearchOptionMoneyness.Ⴃ(1260668441, 3, 'Ë'), 'α', 'Ώ');
				lock (_lock)
				{
					_ivHistory = new Dictionary<DateTime, double>();
				}
				return;
			}
			lock (_lock)
			{
				// The dictionary given by the feed is stored as it is; Run later reads it under
				// the same lock.
				_ivHistory = history;
			}
		}

		/// <summary>
		/// Called when the curve acquisition reports progress.
		/// </summary>
		/// <param name="message">Progress text.</param>
		/// <param name="current">Current step.</param>
		/// <param name="total">Number of steps.</param>
		/// <param name="percent">Progress percentage.</param>
		private void OnProgress(string message, int current, int total, int percent)
		{
			// The three values are replaced together under the lock so that readers never see a
			// step count from one report mixed with another.
			lock (_lock)
			{
				_progressCurrent = current;
				_progressTotal = total;
				_progressPercent = percent;
			}
			// The event is raised outside the lock and on the thread that reported progress, so
			// handlers can read the locked properties without deadlocking.
			ProgressChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
