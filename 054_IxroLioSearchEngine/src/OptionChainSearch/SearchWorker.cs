/*
 * Runs one complete option-chain search for a single selected underlying, step by step on the
 * calling thread, and saves the result to a SQLite file. RunSearch fetches the data feed and
 * underlying, waits for the chain and real-time quotes, attaches futures, polls put-call parity,
 * filters expiries by a day window and downloads parametric volatility curves before saveResult
 * writes every chain element. The current phase and progress counters are shared with other
 * threads under objectLock_, and the status text sits in a ThreadSafeObject. Every failure path
 * sets a status message and returns false. StepCompleted fires at each phase change and
 * ProgressChanged fires during the curve download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using galdaLio;
using beeTheoreticals;
using DataFeed;
using IxroLio.Search.Engine;
using Resources = IxroLio.Search.Engine.Resources;

namespace OptionChainSearch
{
	internal sealed partial class SearchWorker
	{
		/// <summary>
		/// Only stores the arguments and does no work; the token source is later handed to the
		/// volatility-curve download so the search can be cancelled there.
		/// </summary>
		public SearchWorker(DataFeed.SymbolSelection iUnderlying, double minimumPutCallParity, double maximumPutCallParity, int bidAskSpreadPercentageLimit, CancellationTokenSource cts)
		{
			underlying = iUnderlying;
			minimumPutCallParityLimit = minimumPutCallParity;
			maximumPutCallParityLimit = maximumPutCallParity;
			bidAskSpreadPercentageLimit_ = bidAskSpreadPercentageLimit;
			cts_ = cts;
		}

		/// <summary>
		/// Both events are raised on the thread running RunSearch, not on the thread that
		/// subscribed.
		/// </summary>
		public event EventHandler StepCompleted;
		public event EventHandler ProgressChanged;

		/// <summary>
		/// Guards progressPhase_, progressValuePhase_, progressMaximumPhase_ and resultCount_, so a
		/// reader on another thread sees each value whole.
		/// </summary>
		private readonly object objectLock_ = new object();
		readonly ThreadSafeObject<string> statusMessage_ = new ThreadSafeObject<string>(string.Empty);
		private int progressValuePhase_;
		private int progressMaximumPhase_;
		private int resultCount_;

		/// <summary>
		/// Returns the current progress value reported during the curve download, not a paging
		/// offset.
		/// </summary>
		public int PageOffset
		{
			get
			{
				lock (objectLock_)
				{
					return progressValuePhase_;
				}
			}
		}

		/// <summary>
		/// Returns the progress maximum reported during the curve download.
		/// </summary>
		public int PageLimit
		{
			get
			{
				lock (objectLock_)
				{
					return progressMaximumPhase_;
				}

			}
		}

		public int ResultCount
		{
			get
			{
				lock (objectLock_)
				{
					return resultCount_;
				}
			}
		}

		public SearchPhase Phase
		{
			get
			{
				lock (objectLock_)
				{
					return progressPhase_;
				}
			}
		}

		/// <summary>
		/// Returns an empty string when no underlying was given to the constructor.
		/// </summary>
		public string SymbolName
		{
			get
			{
				if (underlying == null)
					return string.Empty;
				return underlying.Name;
			}
		}

		public string StatusText
		{
			get
			{
				return statusMessage_.Value;
			}
		}

		private DataFeed.SymbolSelection underlying;
		private double minimumPutCallParityLimit;
		private double maximumPutCallParityLimit;
		private int bidAskSpreadPercentageLimit_;
		private SearchPhase progressPhase_;
		private CancellationTokenSource cts_;

		/// <summary>
		/// Blocks for at least about a minute because of the fixed sleep below, plus the polling
		/// waits. Returns true only when the curves were downloaded and saveResult succeeded; a
		/// false result leaves the reason in StatusText.
		/// </summary>
		public bool RunSearch()
		{
			IDataFeed dataFeed;
			if (underlying == null)
			{
				statusMessage_.Value = Resources.Search.UnderlyingNotSelected;
				return false;
			}

			Logger.Iceberg.DebugFormat("SearchEngine Run - Interest Minimum Putcallparity:{0} - Maxmimum Putcallparity:{1} - Spread Percentage:{2}",
				underlying.Name, minimumPutCallParityLimit, maximumPutCallParityLimit, bidAskSpreadPercentageLimit_);

			dataFeed = Resources.Search.GetDataFeed(underlying);
			if (dataFeed == null)
			{
				statusMessage_.Value = string.Format(Resources.Search.DataFeedFailure,
					underlying.Name);
				return false;
			}

			var futuresChain = dataFeed.GetFuturesChain(underlying, false);
			StrategyContext sc = new StrategyContext();
			try
			{
				// The strategy context stays suspended during setup; updateQuotesMasterDerivatives
				// lifts the suspension only while it polls parity and then restores it.
				sc.Suspended = true;
				if (sc.Settings != null)
				{
					sc.Settings.RealTimeEnabled = true;
					sc.Settings.MoneynessMode = StrategyMoneynessMode.ByStraightDelta;
				}

				Underlying master = dataFeed.GetUnderlying(underlying);
				if (master == null)
				{
					statusMessage_.Value = string.Format(Resources.Search.UnderlyingFailure,
						underlying.Name);
					return false;
				}

				drawSelectionChangedEvent(SearchPhase.DOWNLOAD_CHAIN);

				// The chain load is started and the master assigned to the context, then the
				// thread waits a fixed 60 seconds before real-time starts.
				master.LoadOptionsChain();
				sc.MasterSecurity = master;
				Thread.Sleep(60000);
				sc.StartRealTime();

				if (!waitRealTimeDownloadCompletition(master))
				{
					statusMessage_.Value = string.Format(Resources.Search.ChainDownloadFailure,
						underlying.Name);
					return false;
				}

				drawSelectionChangedEvent(SearchPhase.UNDERLYING_REALTIME);

				// Fails if no valid bid and ask arrive within about 15 seconds; on success the
				// underlying's Last is set to their midpoint.
				if (!updateQuotesMasterUnderlying(master))
				{
					statusMessage_.Value = string.Format(Resources.Search.UnderlyingPriceNegativeZero,
						underlying.Name);
					return false;
				}

				if (master.OptionsChain == null)
				{
					statusMessage_.Value = string.Format(Resources.Search.OptionsChainFailure,
						underlying.Name);
					return false;
				}

				// If the futures chain is not an IList, no futures are attached and the run goes
				// on. Null items and items whose security is not an UnderlyingFuture are skipped.
				IList<DataFeed.SymbolSelection> underlyingFuturesList = futuresChain as IList<DataFeed.SymbolSelection>;
				if (underlyingFuturesList != null)
				{
					foreach (DataFeed.SymbolSelection item in underlyingFuturesList)
					{
						if (item == null)
							continue;

						UnderlyingFuture underlyingFuture = item.GetSecurity() as UnderlyingFuture;
						if (underlyingFuture == null)
							continue;

						underlyingFuture.Underlying = master;
						master.AddFuture(underlyingFuture);
					}
				}

				drawSelectionChangedEvent(SearchPhase.UNDERLYING_PUT_CALL_PARITY);

				// The parity selection is rebuilt from every trading class and expiry in the
				// chain, before any day-window filtering.
				master.SelectedPutCallParityTradingClassesExpiries.Clear();
				Dictionary<string, List<DateTime>> dictionaryTradingClassExpiry = new Dictionary<string, List<DateTime>>();

				// Wiriting data in the dictionary
				foreach (OptionChainTradingClassExpirySelection item in master.OptionsChain.GetTradingClassesAndExpiries())
				{
					List<DateTime> list;
					string storedTradingClass;
					storedTradingClass = item.TradingClass;
					// A null or empty trading class is stored under the empty-string key, so all
					// classless expiries share one list. Duplicate expiries are appended again,
					// not merged.
					if (String.IsNullOrEmpty(storedTradingClass))
						storedTradingClass = string.Empty;

					if (!dictionaryTradingClassExpiry.TryGetValue(storedTradingClass, out list))
						list = null;
					if (list == null)
					{
						list = new List<DateTime>();
						dictionaryTradingClassExpiry.Add(storedTradingClass, list);
					}

					if (list != null)
						list.Add(item.Expiry);
				}

				// Uploading the precedent data in the master structure but only the referred trading classes and the referred expiries
				foreach (KeyValuePair<string, List<DateTime>> item in dictionaryTradingClassExpiry)
					master.SelectedPutCallParityTradingClassesExpiries.Add(item.Key, item.Value);

				// Polls put-call parity for every entry in
				// SelectedPutCallParityTradingClassesExpiries.
				if (!updateQuotesMasterDerivatives(sc, master))
				{
					statusMessage_.Value = string.Format(Resources.Search.UpdateQuotesMasterDerivativesFailure,
						underlying.Name);

					return false;
				}

				drawSelectionChangedEvent(SearchPhase.CHAIN_REALTIME);

				// The window is counted in fractional days from now, using the two parity limits
				// as its lower and upper bounds. With limits 7 and 60, an expiry 30.5 days away is
				// kept, while expiries 3 days and 90 days away are dropped.
				DateTime lastExpiry = DateTime.Now;
				List<OptionChainTradingClassExpirySelection> tradingClassExpiryList = master.OptionsChain.GetTradingClassesAndExpiries();
				Func<OptionChainTradingClassExpirySelection, bool> whereClauseForTradinClasses =
					new Func<OptionChainTradingClassExpirySelection, bool>(t =>
						{
							double daysToExpiry = (t.Expiry - lastExpiry).TotalDays;
							return daysToExpiry >= minimumPutCallParityLimit && daysToExpiry <= maximumPutCallParityLimit;
						});

				tradingClassExpiryList = tradingClassExpiryList.Where(whereClauseForTradinClasses).ToList();
				// When the underlying has a real expiry date later than now, options expiring on a
				// later calendar day are dropped as well.
				if (master.ExpiryDate != DateTime.MinValue && master.ExpiryDate != DateTime.MaxValue && master.ExpiryDate > lastExpiry)
				{
					Func<OptionChainTradingClassExpirySelection, bool> whereClause =
						new Func<OptionChainTradingClassExpirySelection, bool>(t => t.Expiry.Date <= master.ExpiryDate.Date);
					tradingClassExpiryList = tradingClassExpiryList.Where(whereClause).ToList();
				}

				// ToList always yields a List, so this only checks that at least one trading class
				// and expiry passed the filters.
				if (tradingClassExpiryList is List<OptionChainTradingClassExpirySelection>)
					if ((tradingClassExpiryList as List<OptionChainTradingClassExpirySelection>).Count < 1)
					{
						statusMessage_.Value = string.Format(Resources.Search.ExpiresForSelectedTradingClassesFailure, underlying.Name);
						return false;
					}

				// Grouped the same way as the first dictionary, but only from the filtered list;
				// this is the set passed to the curve download.
				Dictionary<string, List<DateTime>> _dictionaryTradingClassExpiry = new Dictionary<string, List<DateTime>>();

				foreach (OptionChainTradingClassExpirySelection item in tradingClassExpiryList)
				{
					List<DateTime> list;
					string storedTradingClass;
					storedTradingClass = item.TradingClass;
					if (String.IsNullOrEmpty(storedTradingClass))
						storedTradingClass = string.Empty;

					if (!_dictionaryTradingClassExpiry.TryGetValue(storedTradingClass, out list))
						list = null;
					if (list == null)
					{
						list = new List<DateTime>();
						_dictionaryTradingClassExpiry.Add(storedTradingClass, list);
					}

					if (list != null)
						list.Add(item.Expiry);
				}

				// Progress callback for the curve download: the string argument is ignored, and
				// the three integers become value, maximum and result count. The event is raised
				// after the lock is released, so handlers can read the properties without
				// deadlocking.
				Action<string, int, int, int> action =
					new Action<string, int, int, int>((val, _val0, val1, val2) =>
					{
						lock (objectLock_)
						{
							progressValuePhase_ = _val0;
							progressMaximumPhase_ = val1;
							resultCount_ = val2;
						}
						EventHandler handler = ProgressChanged;
						if (handler != null)
							handler(this, EventArgs.Empty);
					});

				TheoreticalSurfacesCollection results = null;
				bool downloaded;

				// results is passed by reference and filled by the download; only the boolean
				// outcome decides whether saving goes ahead.
				downloaded = master.GetParametricVolatilityCurvesFromMarket(_dictionaryTradingClassExpiry,
					bidAskSpreadPercentageLimit_, (List<double>)null, action, cts_, ref results, true, true);

				if (downloaded == false)
				{
					statusMessage_.Value = string.Format(Resources.Search.UnderlyingMarketFailure, underlying.Name);
					return false;
				}

				return saveResult(master);
			}
			finally
			{
				// Runs on every exit, including each early return above, so real-time is always
				// stopped and the context disposed.
				sc.StopRealTime();
				sc.Dispose();
				sc = null;
			}
		}

		/// <summary>
		/// Refuses to save when the underlying is null, suspended or has no chain.
		/// </summary>
		private bool saveResult(Underlying underlying)
		{
			SQLiteConnection connectionSearch;
			string filePath;
			if (underlying == null || underlying.Suspended || underlying.OptionsChain == null)
			{
				statusMessage_.Value = Resources.Search.SaveResultFailure;
				return false;
			}

			// prepareDatabase returns null on any setup error, which is reported below as a
			// database failure.
			connectionSearch = prepareDatabase(out filePath);
			try
			{
				if (connectionSearch == null || connectionSearch.State != ConnectionState.Open)
				{
					statusMessage_.Value = string.Format(Resources.Search.DatabaseFailure, underlying.Symbol);
					return false;
				}

				// Every chain element is written within one transaction; on any failure everything
				// is rolled back and logged, and the method returns false.
				SQLiteTransaction transaction = connectionSearch.BeginTransaction();
				try
				{
					// Read and inserts Ticker for record lock
					using (SQLiteCommand tickerCommand = new SQLiteCommand(Resources.Search.SQL_COMMAND_TEXT_4, connectionSearch))
					{
						SQLiteParameter parameter = new SQLiteParameter("@ticker");
						parameter.DbType = DbType.String;
						// If Symbol is not a SymbolSelection, the cast yields null and reading
						// Ticker throws, which the catch below turns into a rollback.
						parameter.Value = (underlying.Symbol as DataFeed.SymbolSelection).Ticker;
						tickerCommand.Parameters.Add(parameter);
						tickerCommand.ExecuteNonQuery();
					}

					// Writing the data in the worksheet
					List<DataFeed.OptionChainElement> actualList = underlying.OptionsChain.GetElementsAsList();
					// One timestamp is taken before the loop, so every row written in this run
					// carries the same filling time.
					DateTime fillingTime = DateTime.Now;

					actualList.ForEach((DataFeed.OptionChainElement _item) =>
					{
						insertRecord(underlying, _item, fillingTime, connectionSearch);
					});

					transaction.Commit();
				}
				catch (Exception exception)
				{
					// Any exception from the ticker command or any insertRecord call undoes all
					// rows of this run.
					transaction.Rollback();
					Logger.Iceberg.Error(exception);
					statusMessage_.Value = Resources.Search.SaveResultFailure;
					return false;
				}
				// Reached only after a commit; the finally block disposes the connection on every
				// path.
				connectionSearch.Close();
			}
			finally
			{
				if (connectionSearch != null)
					((IDisposable)connectionSearch).Dispose();
			}
			return true;
		}

		/// <summary>
		/// Waits 2 seconds before the first check, then polls every millisecond. Returns false if
		/// IsDownloadingData is still true after 60 seconds.
		/// </summary>
		private static bool waitRealTimeDownloadCompletition(Underlying master)
		{
			if (master == null)
				return false;

			Thread.Sleep(2000);
			bool timeout = false;
			var elapsedTime = new Stopwatch();
			elapsedTime.Start();
			while (master.IsDownloadingData)
			{
				if (elapsedTime.ElapsedMilliseconds > 60000)
				{
					timeout = true;
					break;
				}
				Thread.Sleep(1);
			}

			return !timeout;
		}

		/// <summary>
		/// Polls every millisecond until both bid and ask are valid, or until 15 seconds pass; ris
		/// records the timeout.
		/// </summary>
		private static bool updateQuotesMasterUnderlying(Underlying master)
		{
			if (master == null)
				return false;

			bool ris = false;
			Stopwatch sw = new Stopwatch();
			double bid, ask;
			sw.Start();

			while (true)
			{
				bid = master.Bid;
				ask = master.Ask;

				if (DoubleExtensions.IsValid(bid) && DoubleExtensions.IsValid(ask))
				{
					// Midpoint, for example bid 99.5 and ask 100.5 give Last 100.
					master.Last = (bid + ask) / 2;
					break;
				}

				if (sw.ElapsedMilliseconds > 15000)
				{
					ris = true;
					break;
				}
				Thread.Sleep(1);
			}

			return !ris;
		}

		/// <summary>
		/// Repeats a full pass every 200 ms, for up to about 20 seconds by TickCount. It stops
		/// early once every listed expiry returns parity with a valid price. Exceptions are logged,
		/// not rethrown, and the context is suspended again in every case.
		/// </summary>
		private static bool updateQuotesMasterDerivatives(StrategyContext sc, Security security)
		{
			if (sc == null)
				return false;

			Underlying master = security as Underlying;
			if (master == null)
				return false;

			sc.Suspended = false;
			try
			{
				int startTime = Environment.TickCount;
				double parityPrice = 0;
				double parityRate = 0;
				bool parityFound = false;

				while (true)
				{
					bool localResult = true;
					foreach (KeyValuePair<string, List<DateTime>> current1 in master.SelectedPutCallParityTradingClassesExpiries)
					{
						if (current1.Value == null)
							continue;

						foreach (DateTime current2 in current1.Value)
						{
							// The first failing expiry ends the pass at once, and the outer loop
							// breaks too, so the next attempt starts from the beginning.
							localResult &= master.GetPutCallParity(current1.Key, current2, ref parityPrice, ref parityRate, ref parityFound);
							localResult &= DoubleExtensions.IsValid(parityPrice);
							if (!localResult)
								break;
						}

						if (!localResult)
							break;
					}

					if (localResult)
						break;

					if (Environment.TickCount - startTime > 20000)
						break;

					Thread.Sleep(200);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				sc.Suspended = true;
			}

			return true;
		}

		/// <summary>
		/// Opens the search database under the result folder, runs the setup statements, creates
		/// the tables from the concatenated resource fragments and adds the EMail column when it is
		/// absent. Any exception is logged and yields null with an empty path.
		/// </summary>
		private static SQLiteConnection prepareDatabase(out string filePath)
		{
			SQLiteConnection connectionSearch = null;
			try
			{
				filePath = Path.Combine(Extensions.GetResultFolder(), Resources.Search.SEARCH_FOLDER, Resources.Search.SEARCH_DATABASE);
				connectionSearch = new SQLiteConnection(string.Format(Resources.Search.SQL_CONNECTION_STRING, filePath));
				connectionSearch.Open();

				SQLiteCommand commandTickers = new SQLiteCommand(Resources.Search.SQL_COMMAND_TEXT_13, (SQLiteConnection)connectionSearch);
				try
				{
					commandTickers.ExecuteNonQuery();
				}
				finally
				{
					if (commandTickers != null)
						((IDisposable)commandTickers).Dispose();
				}

				using (SQLiteCommand commandCreate = new SQLiteCommand(string.Concat(
						Resources.Search.SQL_CREATE_TABLE_0,
						Resources.Search.SQL_CREATE_TABLE_1,
						Resources.Search.SQL_CREATE_TABLE_2,
						Resources.Search.SQL_CREATE_TABLE_3,
						Resources.Search.SQL_CREATE_TABLE_4,
						Resources.Search.SQL_CREATE_TABLE_5,
						Resources.Search.SQL_CREATE_TABLE_6,
						Resources.Search.SQL_CREATE_TABLE_7), connectionSearch))
					commandCreate.ExecuteNonQuery();

				// The added column is filled by the following update only when it has just been
				// created, so existing databases are upgraded once.
				if (!columnExists("EMail", Resources.Search.SQL_COMMAND_TEXT_1, connectionSearch))
				{
					using (SQLiteCommand commandAddColumn = new SQLiteCommand(Resources.Search.SQL_COMMAND_TEXT_3, connectionSearch))
						commandAddColumn.ExecuteNonQuery();

					using (SQLiteCommand commandUpdateColumn = new SQLiteCommand(Resources.Search.SQL_COMMAND_TEXT_2, connectionSearch))
						commandUpdateColumn.ExecuteNonQuery();
				}

				SQLiteCommand command = new SQLiteCommand(Resources.Search.SQL_COMMAND_TEXT_17, (SQLiteConnection)connectionSearch);
				try
				{
					command.ExecuteNonQuery();
				}
				finally
				{
					if (command != null)
						((IDisposable)command).Dispose();
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
				filePath = string.Empty;
				connectionSearch = null;
			}

			return connectionSearch;
		}

		/// <summary>
		/// Builds the query from the two resource fragments around whereCondition and compares
		/// column index 1 of each row with columnName, ignoring case under the invariant culture.
		/// Returns false when the connection is null or no row matches.
		/// </summary>
		private static bool columnExists(string columnName, string whereCondition, SQLiteConnection connectionSearch)
		{
			bool result = false;
			if (connectionSearch == null)
				return result;

			SQLiteCommand command = new SQLiteCommand(Resources.Search.SQL_COMMAND_TEXT_19 + whereCondition + Resources.Search.SQL_COMMAND_TEXT_20, connectionSearch);
			try
			{
				SQLiteDataReader localDataReaderInsider = (SQLiteDataReader)command.ExecuteReader();
				try
				{
					while (localDataReaderInsider.Read())
					{
						if (CaseInsensitiveComparer.DefaultInvariant.Compare(localDataReaderInsider.GetString(1), columnName) == 0)
						{
							result = true;
							break;
						}
					}
					localDataReaderInsider.Close();
				}
				finally
				{
					if (localDataReaderInsider != null)
						((IDisposable)localDataReaderInsider).Dispose();
				}
			}
			finally
			{
				if (command != null)
					((IDisposable)command).Dispose();
			}

			return result;
		}

		/// <summary>
		/// Sets the phase under the lock, then raises StepCompleted outside it. The handler is
		/// copied first so an unsubscribe in between cannot cause a null call.
		/// </summary>
		private void drawSelectionChangedEvent(SearchPhase iPhase)
		{
			lock (objectLock_)
			{
				progressPhase_ = iPhase;
			}

			EventHandler handler = StepCompleted;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// A plain field holder with no behaviour of its own.
		/// </summary>
		internal sealed class ResultSortContext
		{
			internal List<SearchResultSortItem> SortItems;
			internal SearchStrategyAdminParameters Parameters;
			internal string SortKey;
			internal int SortDirection;
		}

		/// <summary>
		/// A plain field holder for search request settings; it has no logic of its own.
		/// </summary>
		internal sealed class SearchRequestOptions
		{
			internal bool IncludeCalls;
			internal bool IncludePuts;
			internal int MaxResults;
			internal bool IncludeSpreads;
			internal List<string> Symbols;
			internal bool IsEnabled;
			internal bool IsSimulated;
			internal string Label;
			internal string Filter;
			internal ProfitLossPrice ProfitLossTarget;
		}
	}
}
