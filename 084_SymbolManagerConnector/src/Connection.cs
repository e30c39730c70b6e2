/*
 * Holds a static, in-memory copy of market reference data read from a MySQL database, and answers
 * trading-hour, expiration, dividend, currency and price-tick questions from that copy.
 * GetConnection opens a connection, retrying on failure, with the permission level cleared by an
 * authorization check. ReadSharedData holds a lock on the markets dictionary while it clears and
 * refills the shared dictionaries in one pass: tick bands, broker costs, dividends, market times,
 * categories, currencies, markets, sectors and tick names. The lookup methods only read these
 * dictionaries, so Initialize or ReadSharedDataIfNotAvailable must run first. The session and
 * expiration methods pair a market's time-zone name from markets with its sessions in MarketTimes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using calneVo;
using zalneBex;
using renlaVel;
using MySql.Data.MySqlClient;

namespace SymbolManagerConnector
{
    public static class Connection
    {
		/// <summary>
		/// GetConnection keeps READ_WRITE only when the authorization check passes and otherwise
		/// downgrades it to READ_ONLY. The connection-string builders choose the write account for
		/// READ_WRITE, or when the SecurityDividends flag is true.
		/// </summary>
		public enum ForcedDBPermissions { READ_ONLY, READ_WRITE, SYMBOL_MANAGER }

		/// <summary>
		/// Broker costs keyed by ID. ReadBrokerCosts fills this dictionary and ClearSharedData
		/// empties it.
		/// </summary>
		static ConcurrentDictionary<Int32, BrokerCosts> BC = new ConcurrentDictionary<Int32, BrokerCosts>();

		/// <summary>
		/// Besides caching markets by ID, this dictionary is the lock object for every load and
		/// clear, and a non-zero Count marks the shared data as loaded.
		/// </summary>
		public static ConcurrentDictionary<int, MarketDescription> markets = new ConcurrentDictionary<int, MarketDescription>();
		public static ConcurrentDictionary<int, CategoryDescription> categories = new ConcurrentDictionary<int, CategoryDescription>();
		public static ConcurrentDictionary<int, CurrencyDescription> currencies = new ConcurrentDictionary<int, CurrencyDescription>();
		public static ConcurrentDictionary<int, string> sectors = new ConcurrentDictionary<int, string>();
		/// <summary>
		/// Tick names keyed by tick ID. ReadTicks replaces them entry by entry on each load.
		/// </summary>
		public static ConcurrentDictionary<int, string> tick_names = new ConcurrentDictionary<int, string>();

		/// <summary>
		/// Dividend rows grouped per security ID. ReadSecurityDividends empties this at its own
		/// start, and GetDividendsBySecurityID reads it.
		/// </summary>
		private static ConcurrentDictionary<Int32, List<SecurityDividends>> securityDividends = new ConcurrentDictionary<int, List<SecurityDividends>>();

		/// <summary>
		/// Price bands per tick ID, each row holding a min price, a max price and a tick value.
		/// GetMinTick chooses among them.
		/// </summary>
		private static readonly ConcurrentDictionary<Int32, List<TickCache>> _tickCache = new ConcurrentDictionary<int, List<TickCache>>();

		#region [SECURITIES METHODS]
		/// <summary>
		/// Returns null when no row with this ID was loaded.
		/// </summary>
		public static BrokerCosts GetBrokerCosts(Int32 id)
		{
			if (BC == null)
				return null;
			BrokerCosts bc;
			if (BC.TryGetValue(id, out bc)) {
				return bc;
			}
			return null;
		}

		/// <summary>
		/// Does nothing unless the connection is open. It empties BC first, so after a successful
		/// call the dictionary holds only this query's rows. Columns 2 and 3 become flags (non-zero
		/// is true), and columns 5 and 6 become Max and Min.
		/// </summary>
		private static void ReadBrokerCosts(MySqlConnection conn)
		{
			if (conn == null)
				return;
			if (conn.State != ConnectionState.Open)
				return;
		
			BC.Clear();
			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(1, null, 286832812, 8L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader()) {
				while (dtr.Read()) {
					BrokerCosts brc = new BrokerCosts();
					POTransaction.SetID<BrokerCosts>(brc, dtr.GetInt32(0), 'Γ', 933);
					CategoryDescription.SetName<BrokerCosts, string>(brc, dtr.GetString(1), 'ȝ', 546);
					POTransaction.ႥႨ<BrokerCosts>(brc, dtr.GetInt32(2) != 0, 994, 1001);
					POTransaction.ႥႨ<BrokerCosts>(brc, dtr.GetInt32(3) != 0, 632, 628);
					SymbolManagerConnector.Resources.Columns.SetValue<BrokerCosts>(brc, dtr.GetDouble(4), 193, 140);
					brc.Max = dtr.GetDouble(5);
					brc.Min = dtr.GetDouble(6);
					// When the query yields a duplicate ID, the later row replaces the earlier
					// one.
					BC.AddOrUpdate(brc.ID, brc, (k, cache) => brc);
				}
				dtr.Close();
			}
		}

		/// <summary>
		/// Loads the shared data over a read-only connection and logs any exception instead of
		/// throwing it. ReadSharedData returns early once markets is non-empty, so calling this
		/// again does not reload.
		/// </summary>
		public static void Initialize()
		{
			using (MySqlConnection conn = GetConnection(ForcedDBPermissions.READ_ONLY, MarketDescription.Ⴗ(7, null, 286832893, 9L)))
			{
				try
				{
					ReadSharedData(conn);
				}
				catch (Exception e)
				{
					CategoryDescription.Error<Exception, Logger>(SymbolManagerConnector.Resources.Columns.GetSymbolManager(929, 963), e, 752, 'ˤ');
				}
				finally
				{
					if (conn != null)
						conn.Close();
				}
			}
		}

		public static void Terminate()
		{
		}

		/// <summary>
		/// The caller owns the returned connection and must dispose it. The result is null when
		/// every attempt fails or the permission check throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static MySqlConnection GetConnection(ForcedDBPermissions withWritePermission = ForcedDBPermissions.READ_ONLY, string authorization = "", long authorizationCheck = 0)
		{
			MySqlConnection conn = null;
			try
			{
				if (withWritePermission == ForcedDBPermissions.READ_WRITE)
				{
					// authorizationCheck is read as a tick count and marked UTC. The tick value
					// derived from it, formatted as text, must equal authorization or write access
					// is dropped.
					DateTime dt_auth = new DateTime(authorizationCheck);
					if (dt_auth.Kind != DateTimeKind.Utc)
						dt_auth = DateTime.SpecifyKind(dt_auth, DateTimeKind.Utc);
					long authTicks = MarketDescription.GetTicks(ref dt_auth, 'ŏ', 'š');
					if (authorization != authTicks.ToString(MarketDescription.Ⴗ(3, null, 286833361, 12L)))
						withWritePermission = ForcedDBPermissions.READ_ONLY;
				}

				uint count = 0;
				// Makes up to 10 attempts and sleeps one second after each failure, so a database
				// that stays down blocks the caller for at least ten seconds.
				while (count < 10)
				{
					try
					{
						conn = new MySqlConnection(GetConnectionString(withWritePermission));
						conn.Open();
						if (conn.State == ConnectionState.Open)
							break;
					}
					catch (Exception e)
					{
						CategoryDescription.Error<Exception, Logger>(SymbolManagerConnector.Resources.Columns.GetSymbolManager(58, 88), e, 832, '͔');
						if (conn != null)
							conn.Dispose();
						conn = null;
						Thread.Sleep(1000);
					}
					count++;
				}
			}
			catch (Exception e)
			{
				Logger.SymbolManager.Error(e);
				if (conn != null)
				{
					conn.Dispose();
					conn = null;
				}
			}
			return conn;
		}

		/// <summary>
		/// The server, database, user and password come from lookups. The write account and the
		/// final builder flag both follow the same condition: READ_WRITE or the SecurityDividends
		/// flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static string GetConnectionString(ForcedDBPermissions withWritePermission = ForcedDBPermissions.READ_ONLY)
		{
			string server = MarketDescription.Ⴗ(1, null, 286832838, 6L);
			int port = 6033;
			string dbName = MarketDescription.Ⴗ(1, null, 286832854, 8L);
			string username = SecurityDividends.Ⴓ(597, 564) || withWritePermission == ForcedDBPermissions.READ_WRITE ? MarketDescription.Ⴗ(5, null, 286832684, 0L) : MarketDescription.Ⴗ(2, null, 286832677, 10L);
			string password = MarketDescription.Ⴗ(0, null, 286832688, 8L);

			return ConnectionSettings.Build(server, dbName, username, password, 30, SecurityDividends.Ⴓ(597, 564) || withWritePermission == ForcedDBPermissions.READ_WRITE);
		}

		/// <summary>
		/// Same as the overload above, but a blank dbName falls back to a default name.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static string GetConnectionString(string dbName, ForcedDBPermissions withWritePermission = ForcedDBPermissions.READ_ONLY)
		{
			if (dbName.IsEmptyOrWhiteSpace())
				dbName = MarketDescription.Ⴗ(0, null, 286832855, 2L);
			string server = MarketDescription.Ⴗ(4, null, 286832835, 7L);
			uint port = 6033;
			string username = SecurityDividends.Ⴓ(450, 419) || withWritePermission == ForcedDBPermissions.READ_WRITE ? MarketDescription.Ⴗ(4, null, 286832685, 11L) : MarketDescription.Ⴗ(5, null, 286832674, 9L);
			string password = MarketDescription.Ⴗ(3, null, 286832691, 14L);
			return ConnectionSettings.Build(server, dbName, username, password, 30, SecurityDividends.Ⴓ(450, 419) || withWritePermission == ForcedDBPermissions.READ_WRITE);
		}

		/// <summary>
		/// Returns an empty filter when the SecurityDividends flag is true. Otherwise it returns a
		/// formatted fragment that every read query splices in through string.Format.
		/// </summary>
		public static string GetUserDBFilter()
		{
			if (SecurityDividends.Ⴓ(376, 281))
				return string.Empty;

			return string.Format(MarketDescription.Ⴗ(4, null, 286832731, 13L), CurrencyDescription.Ⴗ('ˇ', 'ʩ'));
		}
		#endregion [SECURITIES METHODS]

		#region [ONLY READ CACHE METHODS]
		/// <summary>
		/// The lock makes concurrent callers wait, then see Count &gt; 0 and return. Because
		/// markets is read only after tick bands, costs, dividends, market times, categories and
		/// currencies, a failure in those steps leaves markets empty and the next call retries. A
		/// failure in sectors or ticks leaves markets filled, so no retry follows.
		/// </summary>
		public static void ReadSharedData(MySqlConnection conn)
		{
			bool somethingLocked = false;
			try
			{
				Monitor.Enter(markets, ref somethingLocked);
				try
				{
					if (markets.Count > 0)
						return;

					if (conn == null)
						return;

					// ClearSharedData takes the same lock again. Monitor allows this because the
					// lock is re-entrant on the same thread.
					ClearSharedData();

					ReadTickCache(conn);
					ReadBrokerCosts(conn);
					ReadSecurityDividends(conn);

					// The session and expiration lookups further down depend on
					// MarketTimes.marketTimes being filled here.
					MarketTimes.ReadMarketTimes(conn);

					ReadCategories(conn);
					ReadCurrencies(conn);
					ReadMarkets(conn);
					ReadSectors(conn);
					ReadTicks(conn);
				}
				catch (Exception e)
				{
					Logger.SymbolManager.Error(e);
				}
			}
			finally
			{
				if (somethingLocked)
					Monitor.Exit(markets);
			}
		}

		/// <summary>
		/// Checks Count before opening a connection so that an already loaded cache costs no
		/// connect. The lock stays held during the connect, so concurrent callers wait rather than
		/// each opening their own connection.
		/// </summary>
		public static void ReadSharedDataIfNotAvailable()
		{
			bool somethingLocked = false;
			try
			{
				Monitor.Enter(markets, ref somethingLocked);
				if (markets.Count > 0)
					return;

				using (MySqlConnection conn = GetConnection(ForcedDBPermissions.READ_ONLY, MarketDescription.Ⴗ(7, null, 286832893, 11L)))
				{
					ReadSharedData(conn);
					if (conn != null)
						conn.Close();
				}
			}
			finally
			{
				if (somethingLocked)
					Monitor.Exit(markets);
			}
		}

		/// <summary>
		/// Clears under the markets lock so that a clear cannot interleave with a load that is in
		/// progress.
		/// </summary>
		public static void ClearSharedData()
		{
			bool somethingLocked = false;
			try
			{
				Monitor.Enter(markets, ref somethingLocked);

				markets.Clear();
				categories.Clear();
				currencies.Clear();
				sectors.Clear();

				_tickCache.Clear();

				BC.Clear();

				MarketTimes.marketTimes.Clear();
			}
			finally
			{
				if (somethingLocked)
					Monitor.Exit(markets);
			}
		}
		#endregion [ONLY READ CACHE METHODS]

		#region [MARKET SHARED METHODS]
		/// <summary>
		/// An exact primary match returns at once. A match on the alternative code is remembered
		/// (the last one seen wins) and returned only if no primary match exists. Example: with
		/// currencies {1:"USD", 2:"EUR"}, ("GBP", "EUR") returns 2. When both codes are blank, or
		/// nothing matches, the result is -1.
		/// </summary>
		public static int GetCurrencyCodeFromISO3LettersCode(string iso3LettersCode, string alternativeCode = "")
		{
			if (iso3LettersCode.IsEmptyOrWhiteSpace() && alternativeCode.IsEmptyOrWhiteSpace())
				return -1;

			Int32 id = -1;
			foreach (var kvp in currencies)
			{
				if (kvp.Value == null)
					continue;
				if (kvp.Value.Name.IsEqual(iso3LettersCode))
					return kvp.Key;
				if (kvp.Value.Name.IsEqual(alternativeCode))
					id = kvp.Key;
			}
			return id;
		}
		#endregion [MARKET SHARED METHODS]

		#region [MARKETS METHODS]
		/// <summary>
		/// Column 2 holds a time-zone ID that is later passed to
		/// TimeZoneInfo.FindSystemTimeZoneById. If that ID cannot be resolved, the methods below
		/// fall back to market-zone clock times.
		/// </summary>
		private static void ReadMarkets(MySqlConnection conn)
		{
			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(0, null, 286832901, 3L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader())
			{
				while (dtr.Read())
				{
					int market_id = dtr.GetInt32(0);
					string name = dtr.GetString(1);
					string timeZone = dtr.GetString(2);

					MarketDescription sm = new MarketDescription() { Name = name, TimeZone = timeZone };
					markets.AddOrUpdate(market_id, sm, (k, cache) => sm);
				}
				dtr.Close();
			}
		}
		#endregion [MARKETS METHODS]

		#region [CURRENCIES METHODS]
		/// <summary>
		/// Only the format column is checked for NULL, which maps to an empty string. A NULL in
		/// another column makes the reader throw, which ends the whole load inside ReadSharedData.
		/// </summary>
		private static void ReadCurrencies(MySqlConnection conn)
		{
			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(1, null, 286833139, 7L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader())
			{
				while (dtr.Read())
				{
					int currency_id = dtr.GetInt32(0);
					string iso3Letters = dtr.GetString(1);
					string symbol = dtr.GetString(2);
					int digits = dtr.GetInt32(3);

					string fmt = dtr.IsDBNull(4) ? string.Empty : dtr.GetString(4);

					double rfRate = dtr.GetDouble(5);

					CurrencyDescription ci = new CurrencyDescription()
					{
						Name = iso3Letters,
						Symbol = symbol,
						Digits = digits,
						Format = fmt,
						RiskFreeRate = rfRate
					};
					currencies.AddOrUpdate(currency_id, ci, (k, cache) => ci);
				}
				dtr.Close();
			}
		}
		#endregion [CURRENCIES METHODS]

		#region [SECTORS METHODS]
		/// <summary>
		/// Fills sectors with ID-to-name pairs. A duplicate ID keeps the last name.
		/// </summary>
		private static void ReadSectors(MySqlConnection conn)
		{
			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(2, null, 286833001, 0L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader())
			{
				while (dtr.Read())
				{
					int id = dtr.GetInt32(0);
					string name = dtr.GetString(1);

                    sectors.AddOrUpdate(id, name, (k, cache) => name);
				}
				dtr.Close();
			}
		}
		#endregion [SECTORS METHODS]

		#region [CATEGORIES METHODS]
		/// <summary>
		/// Fills categories with name and abbreviation. A duplicate ID keeps the last row.
		/// </summary>
		private static void ReadCategories(MySqlConnection conn)
		{
			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(4, null, 286833027, 0L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader())
			{
				while (dtr.Read())
				{
					int id = dtr.GetInt32(0);
					string name = dtr.GetString(1);
					string abb = dtr.GetString(2);

					CategoryDescription sm = new CategoryDescription() { Name = name, Abbreviation = abb };
					categories.AddOrUpdate(id, sm, (k, cache) => sm);
				}
				dtr.Close();
			}
		}
		#endregion [CATEGORIES METHODS]

		#region [TICKS METHODS]
		/// <summary>
		/// Fills tick_names with ID-to-name pairs.
		/// </summary>
		private static void ReadTicks(MySqlConnection conn)
		{
			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(5, null, 286832978, 10L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader())
			{
				while (dtr.Read())
				{
					int id = dtr.GetInt32(0);
					string name = dtr.GetString(1);

					tick_names.AddOrUpdate(id, name, (k, cache) => name);
				}
				dtr.Close();
			}
		}
		#endregion [TICKS METHODS]

		/// <summary>
		/// Unlike the other readers, this one appends rather than replaces: several rows with the
		/// same tick ID accumulate in one list. It relies on ClearSharedData having emptied
		/// _tickCache first, or earlier rows would stay alongside the new ones.
		/// </summary>
		private static void ReadTickCache(MySqlConnection conn)
		{
			if (conn == null)
				return;
			if (conn.State != ConnectionState.Open)
				return;

			using (MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(8, null, 286828533, 4L), GetUserDBFilter()), conn))
			using (var dtr = cmd.ExecuteReader())
			{
				while (dtr.Read())
				{
					TickCache brc = new TickCache
					{
						id_tick = dtr.GetInt32(0),
						min_price = dtr.GetDouble(1),
						max_price = dtr.GetDouble(2),
						value = dtr.GetDouble(3)
					};

					// The first row for an ID creates a one-element list. Later rows are added to
					// the existing list, which is replaced by a new list if null.
					_tickCache.AddOrUpdate(brc.id_tick, new List<TickCache> { brc }, (k, cache) => {
						if (cache == null)
							cache = new List<TickCache>();
						cache.Add(brc);
						return cache;
					});
				}
				dtr.Close();
			}
		}

		#region [SECURITIES DIVIDENDS METHODS]
		/// <summary>
		/// AddOrUpdate returns either the new empty list or the existing one unchanged, and each
		/// row is then added to that list. Example: three rows for security 7 produce one list of
		/// three entries.
		/// </summary>
		private static void ReadSecurityDividends(MySqlConnection conn)
		{
			if (conn == null)
				return;
			if (conn.State != ConnectionState.Open)
				return;

			securityDividends.Clear();
			using(MySqlCommand cmd = new MySqlCommand(string.Format(MarketDescription.Ⴗ(1, null, 286828208, 0L), GetUserDBFilter()), conn))
			using(var dtr = cmd.ExecuteReader())
			{
				while(dtr.Read())
				{
					int security_id = dtr.GetInt32(0);
					DateTime dt = dtr.GetDateTime(1);
					Double dividend_amount = dtr.GetDouble(2);
					Double taxation = dtr.GetDouble(3);

					object v = securityDividends.AddOrUpdate(security_id, new List<SecurityDividends>() { }, (k, cache) => cache);
					if (v is List<SecurityDividends>)
					{ 
						SecurityDividends sd = new SecurityDividends()
						{
							DividendDate = dt,
							DividendAmount = dividend_amount,
							Taxation = taxation
						};
						(v as List<SecurityDividends>).Add(sd);
					}
				}
				dtr.Close();
			}
		}

		/// <summary>
		/// Returns the cached list instance itself, so changes made by the caller are visible to
		/// every other reader. Returns null for an unknown security.
		/// </summary>
		public static List<SecurityDividends> GetDividendsBySecurityID(Int32 security_id)
		{
			List<SecurityDividends> lst;
			if(securityDividends.TryGetValue(security_id, out lst))
			{
				return lst;
			}
			return null;
		}

		/// <summary>
		/// Builds one entry per dividend date. When two rows share a date, the first one is kept
		/// because the update delegate returns the existing value. An unknown security yields an
		/// empty Dividends object.
		/// </summary>
		public static Dividends GetDividendsObjectBySecurityID(Int32 security_id)
		{
			Dividends dividends = new Dividends();
			var lst = GetDividendsBySecurityID(security_id);
			if (lst != null)
			{
				foreach (var v in lst)
				{
					DividendEntry de = new DividendEntry();
					de.DividendAmount = v.DividendAmount;
					de.TaxationPercent = v.Taxation;
					dividends.Items.AddOrUpdate(v.DividendDate, de, (dkey, dvalue) => dvalue);
				}
			}
			return dividends;
		}
		#endregion [SECURITIES DIVIDENDS METHODS]

		#region [TRADING HOURS METHODS]
		/// <summary>
		/// The callback runs on a thread-pool thread, except for an empty or null market list,
		/// which triggers an immediate synchronous callback with zero times and false.
		/// </summary>
		public static void GetTradingHours(List<Int32> marketIDs, DateTime analysisDate, Action<TimeSpan, TimeSpan, bool> onComplete)
		{
			if (onComplete == null)
				return;
			if (marketIDs == null || marketIDs.Count < 1)
			{
				onComplete(TimeSpan.Zero, TimeSpan.Zero, false);
				return;
			}

			Task.Run(() =>
			{
				bool currentlyInSession = false;
				DateTime dtStart = DateTime.MinValue;
				DateTime dtEnd = DateTime.MinValue;
				try
				{
					GetCurrentTimeSession(marketIDs, analysisDate, out dtStart, out dtEnd);
					// Returning here still runs the finally block, so the callback reports today's
					// session times with currentlyInSession left false.
					if (dtStart == DateTime.MinValue || dtEnd == DateTime.MinValue)
					{
						GetTodayTimeSession(marketIDs, analysisDate, out dtStart, out dtEnd);
						return;
					}
					currentlyInSession = IsInSession(marketIDs, analysisDate);
				}
				finally
				{
					// Because this is in a finally block, the callback fires even if a lookup
					// throws, carrying whatever values were set by then.
					onComplete?.Invoke(dtStart.TimeOfDay, dtEnd.TimeOfDay, currentlyInSession);
				}
			});
		}

		/// <summary>
		/// Returns zero times and false for a null or empty list. With no current session, it falls
		/// back to today's session, shifted by a span computed from both ends, and reports the
		/// market as not in session.
		/// </summary>
		public static void GetTradingHours(List<Int32> marketIDs, DateTime analysisDate, out TimeSpan tsStartTime, out TimeSpan tsEndTime, out bool currentlyInSession, bool analysisIsExpiry = true)
		{
			tsEndTime = tsStartTime = new TimeSpan(0);
			currentlyInSession = false;

			if (marketIDs == null)
				return;
			if (marketIDs.Count < 1)
				return;

			DateTime dtStart = DateTime.MinValue;
			DateTime dtEnd = DateTime.MinValue;

			GetCurrentTimeSession(marketIDs, analysisDate, out dtStart, out dtEnd);
			if (dtStart == DateTime.MinValue || dtEnd == DateTime.MinValue)
			{
				GetTodayTimeSession(marketIDs, analysisDate, out dtStart, out dtEnd);
				tsStartTime = dtStart.TimeOfDay;
				tsEndTime = dtEnd.TimeOfDay;
				// The total length of the span is checked, so only a zero-length session returns
				// the times unadjusted.
				if ((dtEnd - dtStart).TotalMinutes == 0)
				{
					currentlyInSession = false;
					return;
				}

				// An expiry analysis moves the start back by the span. Otherwise the end moves
				// forward by it.
				if (analysisIsExpiry)
					tsStartTime = tsStartTime.Add(
						MarketDescription.Negate(
							CategoryDescription.ႨႤ(
								CategoryDescription.ႠႠ(ref dtEnd, 934, 990),
								CategoryDescription.ႠႠ(ref dtStart, 483, 411),
							'\'', 102), 698, 665));
				else
					tsEndTime = tsEndTime.Add(
						CategoryDescription.ႨႤ(
							CategoryDescription.ႠႠ(ref dtEnd, 859, 803),
							CategoryDescription.ႠႠ(ref dtStart, 726, 686),
						'ʸ', 761));

				currentlyInSession = false;
				return;
			}

			bool tzInSession = IsInSession(marketIDs, analysisDate);
			tsStartTime = dtStart.TimeOfDay;
			tsEndTime = dtEnd.TimeOfDay;
			// For a session that crosses midnight, whole days are added so that start precedes
			// end. Example: Sun 23:00 to Mon 22:00 gives one day, so an expiry yields a start of
			// -01:00; otherwise the end becomes 1.22:00.
			if (dtEnd.Date > dtStart.Date)
			{
				if (analysisIsExpiry)
					tsStartTime = tsStartTime.Add(-(dtEnd.Date - dtStart.Date));
				else
					tsEndTime = tsEndTime.Add(dtEnd.Date - dtStart.Date);
			}

			currentlyInSession = tzInSession;
		}

		/// <summary>
		/// The first market in list order that has a current session decides the result. If none
		/// has one, both outputs are MinValue.
		/// </summary>
		public static void GetCurrentTimeSession(List<Int32> marketIDs, DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd)
		{
			dtStart = dtEnd = DateTime.MinValue;

			if (marketIDs == null)
				return;
			if (marketIDs.Count < 1)
				return;

			foreach (Int32 market_id in marketIDs)
			{
				GetTicketTimes(market_id, analysisDate, out dtStart, out dtEnd);
				if (dtStart != DateTime.MinValue && dtEnd != DateTime.MinValue)
					return;
			}

			dtStart = dtEnd = DateTime.MinValue;
		}

		/// <summary>
		/// Produces the envelope over all markets: the earliest start and the latest end. Example:
		/// 09:00–17:30 and 08:00–16:00 give 08:00–17:30. Markets without a session today are
		/// skipped.
		/// </summary>
		public static void GetTodayTimeSession(List<Int32> marketIDs, DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd)
		{
			dtEnd = dtStart = DateTime.MinValue;

			if (marketIDs == null)
				return;
			if (marketIDs.Count < 1)
				return;

			foreach (Int32 market_id in marketIDs)
			{
				GetTodaySessionTimes(market_id, analysisDate, out var mStart, out var mEnd);
				if (mStart == DateTime.MinValue)
					continue;
				if (mEnd == DateTime.MinValue)
					continue;

				if (dtStart == DateTime.MinValue)
					dtStart = mStart;
				else if (mStart < dtStart)
					dtStart = mStart;

				if (dtEnd == DateTime.MinValue)
					dtEnd = mEnd;
				else if (mEnd > dtEnd)
					dtEnd = mEnd;
			}
		}

		/// <summary>
		/// Requires entries in both markets and MarketTimes.marketTimes and logs a warning when one
		/// is missing. A MinValue analysisDate means now. Sessions are checked first in the current
		/// week and then shifted one week ahead, and the first matching session in list order wins.
		/// </summary>
		internal static void GetTicketTimes(Int32 market_id, DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd)
		{
			dtEnd = dtStart = DateTime.MinValue;

			if (!markets.TryGetValue(market_id, out var m) || m == null)
			{
				POTransaction.Warn<object, Logger>(SymbolManagerConnector.Resources.Columns.GetSymbolManager(63, 93), SymbolManagerConnector.Resources.Columns.Format<string, string>(MarketDescription.Ⴗ(8, null, 286828252, 3L), market_id.ToString(), 886, '͐'), 'ŕ', 'Ă');
				return;
			}

			if (!MarketTimes.marketTimes.TryGetValue(market_id, out var sm) || sm == null)
			{
				POTransaction.Warn<object, Logger>(SymbolManagerConnector.Resources.Columns.GetSymbolManager(391, 485), SymbolManagerConnector.Resources.Columns.Format<string, string>(MarketDescription.Ⴗ(1, null, 286828133, 12L), market_id.ToString(), 148, '²'), 'Ϋ', 'ϼ');
				return;
			}

			try
			{
				TimeZoneInfo.FindSystemTimeZoneById(m.TimeZone);
			}
			catch { }

			List<Tuple<DateTime, DateTime>> lst = sm.GetCurrentSessions();
			if (lst == null || lst.Count < 1)
			{
				POTransaction.WarnFormat<Logger, object, string>(SymbolManagerConnector.Resources.Columns.GetSymbolManager(957, 991), MarketDescription.Ⴗ(2, null, 286828460, 10L), market_id.ToString(), '`', '.');
				return;
			}

			if (analysisDate == DateTime.MinValue)
				analysisDate = POTransaction.GetNow(33, '\u0016');
			analysisDate = CategoryDescription.ႠႠ(ref analysisDate, 503, 397);

			DateTime sessionStart = DateTime.MinValue;
			DateTime sessionEnd = DateTime.MinValue;

			// Checks each session with its bounds moved by week × 7 days. It stores the unshifted
			// bounds, and the caller adds the seven days back for week 1.
			Func<int, bool> fnTFCheck = (week) =>
			{
				foreach (var session in lst)
				{
					if (session == null)
						continue;

					if (CurrencyDescription.Ⴃ(session.Item1.AddDays(7d * week), analysisDate, 182, '\u0085')
						&& CurrencyDescription.Ⴃ(analysisDate, session.Item2.AddDays(7d * week), 793, '̪'))
					{
						DateTime item = session.Item1;
						sessionStart = CategoryDescription.ႠႠ(ref item, 939, 978);
						item = session.Item2;
						sessionEnd = CategoryDescription.ႠႠ(ref item, 417, 472);
						return true;
					}
				}
				return false;
			};

			if (fnTFCheck(0))
			{
				dtStart = CategoryDescription.ႠႠ(ref sessionStart, 558, 599);
				dtEnd = sessionEnd.ToLocalTime();
				return;
			}
			if (fnTFCheck(1))
			{
				dtStart = sessionStart.AddDays(7d).ToLocalTime();
				dtEnd = sessionEnd.AddDays(7d).ToLocalTime();
				return;
			}

			dtEnd = dtStart = DateTime.MinValue;
		}

		/// <summary>
		/// For each session, it moves the stored start back to the session's start weekday,
		/// shifting the end by the same amount. It then moves the end forward to its end weekday,
		/// and past the start if needed. It returns the first session whose converted start falls
		/// on the weekday of analysisDate. Only the weekday is compared, not the calendar date.
		/// </summary>
		private static void GetTodaySessionTimes(Int32 market_id, DateTime analysisDate, out DateTime dtStart, out DateTime dtEnd)
		{
			dtEnd = dtStart = DateTime.MinValue;

			if (!markets.TryGetValue(market_id, out var m) || m == null)
				return;

			if (!MarketTimes.marketTimes.TryGetValue(market_id, out var mt) || mt == null)
				return;

			TimeZoneInfo tz = null;
			try
			{
				tz = TimeZoneInfo.FindSystemTimeZoneById(m.TimeZone);
			}
			catch { tz = null; }

			DateTime today = analysisDate;
			if (today == DateTime.MinValue)
				today = POTransaction.GetNow(389, 'Ʋ');
			DayOfWeek todayWeekDay = today.DayOfWeek;

			foreach (MarketSession session in mt.sessions)
			{
				if (session == null)
					continue;

				DayOfWeek startDay = GetDayOfWeek(session.startDay);
				DayOfWeek endDay = GetDayOfWeek(session.endDay);

				// With Kind set to Unspecified, ConvertTime reads the value as being in the market
				// zone instead of rejecting a Local or Utc Kind.
				dtStart = DateTime.SpecifyKind(session.sessionStartMarketTz, DateTimeKind.Unspecified);
				dtEnd = DateTime.SpecifyKind(session.sessionEndMarketTz, DateTimeKind.Unspecified);

				while (dtStart.DayOfWeek != startDay)
				{
					dtStart = dtStart.AddDays(-1d);
					dtEnd = dtEnd.AddDays(-1d);
				}
				while (dtEnd.DayOfWeek != endDay)
					dtEnd = dtEnd.AddDays(1d);
				while (CurrencyDescription.Ⴃ(dtEnd, dtStart, 367, 'ş'))
					dtEnd = dtEnd.AddDays(1d);

				// If the zone name did not resolve, the times stay on the market's clock.
				if (tz != null)
				{
					dtStart = TimeZoneInfo.ConvertTime(dtStart, tz, TimeZoneInfo.Local);
					dtEnd = TimeZoneInfo.ConvertTime(dtEnd, tz, TimeZoneInfo.Local);
				}

				if (dtStart.DayOfWeek == todayWeekDay)
					return;
			}

			dtEnd = dtStart = DateTime.MinValue;
		}
		
		/// <summary>
		/// Uses the same numbering as DayOfWeek, with 0 for Sunday and 6 for Saturday. Any other
		/// value, such as 7 or -1, gives Monday.
		/// </summary>
		public static DayOfWeek GetDayOfWeek(int v)
		{
			DayOfWeek weekDay = DayOfWeek.Monday;
			switch (v)
			{
				case 0:
					weekDay = DayOfWeek.Sunday;
					break;
				case 1:
					weekDay = DayOfWeek.Monday;
					break;
				case 2:
					weekDay = DayOfWeek.Tuesday;
					break;
				case 3:
					weekDay = DayOfWeek.Wednesday;
					break;
				case 4:
					weekDay = DayOfWeek.Thursday;
					break;
				case 5:
					weekDay = DayOfWeek.Friday;
					break;
				case 6:
					weekDay = DayOfWeek.Saturday;
					break;
			}

			return weekDay;
		}

		/// <summary>
		/// A null or empty list counts as in session. Otherwise the result is true if any listed
		/// market is in session.
		/// </summary>
		public static bool IsInSession(List<Int32> market_ids, DateTime dt)
		{
			if (market_ids == null)
				return true;
			if (market_ids.Count < 1)
				return true;
			foreach (Int32 market_id in market_ids)
			{
				if (MarketTimes.IsInSession(market_id, dt))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Only the first market's time zone is used. The input comes back unchanged when that
		/// market has no zone entry.
		/// </summary>
		public static DateTime FromMarketToLocalTimeZone(List<Int32> market_ids, DateTime dt)
		{
			if (market_ids == null)
				return dt;
			if (market_ids.Count < 1)
				return dt;
			Int32 market_id = market_ids[0];

			if (!MarketTimes.marketTimezones.TryGetValue(market_id, out var tz))
				return dt;

			dt = TimeZoneInfo.ConvertTime(dt, tz, TimeZoneInfo.Local);
			return dt;
		}
		#endregion [TRADING HOURS METHODS]

		#region [TRADINGHOURS EXPIRATION MACRO METHODS]
		/// <summary>
		/// The per-market overload also returns the input when a market has no session data. A
		/// later market is therefore consulted only when an earlier result is MinValue or MaxValue,
		/// and in that case the input is finally returned unchanged.
		/// </summary>
		public static DateTime GetMarketTimeZoneExpirationDateTime(List<Int32> marketIDs, DateTime expirationDate)
		{
			if (marketIDs == null || marketIDs.Count < 1)
				return expirationDate;
			foreach (Int32 market_id in marketIDs)
			{
				DateTime retDt = GetMarketTimeZoneExpirationDateTime(market_id, expirationDate);
				if (retDt != DateTime.MinValue && retDt != DateTime.MaxValue)
					return retDt;
			}
			return expirationDate;
		}

		/// <summary>
		/// Tries markets in order with the same rule as the market-zone version above, and returns
		/// the first result that is neither MinValue nor MaxValue.
		/// </summary>
		public static DateTime GetLocalTimeZoneExpirationDateTime(List<Int32> marketIDs, DateTime expirationDate)
		{
			if (marketIDs == null || marketIDs.Count < 1)
				return expirationDate;
			foreach (Int32 market_id in marketIDs)
			{
				DateTime retDt = GetLocalTimeZoneExpirationDateTime(market_id, expirationDate);
				if (retDt != DateTime.MinValue && retDt != DateTime.MaxValue)
					return retDt;
			}
			return expirationDate;
		}

		/// <summary>
		/// Maps MinValue and MaxValue inputs to MinValue. Among sessions ending on the expiration's
		/// weekday, it takes the latest end time of day. Example: Friday sessions ending at 16:00
		/// and 22:00 give 22:00 on the expiration day. When no session matches, the input is
		/// returned.
		/// </summary>
		public static DateTime GetMarketTimeZoneExpirationDateTime(Int32 marketID, DateTime expirationDate)
		{
			if (expirationDate == DateTime.MinValue)
				return DateTime.MinValue;
			if (expirationDate == DateTime.MaxValue)
				return DateTime.MinValue;
			if (!MarketTimes.marketTimes.TryGetValue(marketID, out var mt) || mt == null)
				return expirationDate;

			// The cast gives 0 for Sunday, which is the numbering GetDayOfWeek uses for session
			// days.
			int expirationDay = (Int32)expirationDate.DayOfWeek;
			DateTime tsExpirationTime = DateTime.MinValue;
			foreach (MarketSession session in mt.sessions)
			{
				if (session == null)
					continue;
				if (session.endDay != expirationDay)
					continue;
				var expirationDay0 = CategoryDescription.ႠႠ(ref expirationDate, 928, 984);
				var time = expirationDay0.Add(session.sessionEndMarketTz.TimeOfDay);
				if (time > tsExpirationTime)
					tsExpirationTime = time;
			}
			return tsExpirationTime == DateTime.MinValue ? expirationDate : tsExpirationTime;
		}

		/// <summary>
		/// An unknown market returns the original expirationDate, not the market-zone time. An
		/// unresolvable zone returns the market-zone time without conversion.
		/// </summary>
		public static DateTime GetLocalTimeZoneExpirationDateTime(Int32 marketID, DateTime expirationDate)
		{
			DateTime marketExpiration = GetMarketTimeZoneExpirationDateTime(marketID, expirationDate);
			if (marketExpiration == DateTime.MinValue)
				return marketExpiration;
			if (marketExpiration == DateTime.MaxValue)
				return marketExpiration;

			if (!markets.TryGetValue(marketID, out var m) || m == null)
				return expirationDate;

			TimeZoneInfo tz = null;
			try
			{
				tz = TimeZoneInfo.FindSystemTimeZoneById(m.TimeZone);
			}
			catch { tz = null; }

			if (tz == null)
				return marketExpiration;

			return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(marketExpiration, DateTimeKind.Unspecified), tz, TimeZoneInfo.Local);
		}
		#endregion [TRADINGHOURS EXPIRATION MACRO METHODS]
		
		#region [ROUNDING METHODS]
		/// <summary>
		/// A price whose absolute value is below double.Epsilon, in effect zero, is returned
		/// untouched and no tick lookup happens.
		/// </summary>
		public static double RoundTick(Int32 tick_id, double price)
		{
			if (Math.Abs(price) < double.Epsilon)
				return price;
			double mt = GetMinTick(tick_id, price);
			return price.RoundTick(mt);
		}

		/// <summary>
		/// Defaults to 0.001 when the tick ID has no bands. Each band is tested against four slots,
		/// in priority order: both bounds positive with min &lt; price ≤ max; negative min with
		/// price ≤ max; negative max with min &lt; price; both bounds negative. A later row
		/// overwrites an earlier one in the same slot, and the first filled slot gives the tick.
		/// Example: bands (1, 10]→0.01 and min 10/max -1→0.05 give 0.01 at a price of 5 and 0.05 at
		/// 50.
		/// </summary>
		public static Double GetMinTick(Int32 tick_id, double price)
		{
			if (_tickCache == null)
				return 0.001;

			List<TickCache> j;
			if (!_tickCache.TryGetValue(tick_id, out j))
				return 0.001;
			if (j == null)
				return 0.001;

			TickCache[] price_level = new TickCache[4];
			
			foreach (TickCache o in j)
			{
				if (!(o is TickCache tickCache))
					continue;

				if (tickCache.min_price > 0 && tickCache.max_price > 0 && tickCache.min_price < price && tickCache.max_price >= price)
					price_level[0] = tickCache;
				if (tickCache.min_price < 0 && tickCache.max_price > 0 && tickCache.max_price >= price)
					price_level[1] = tickCache;
				if (tickCache.min_price > 0 && tickCache.max_price < 0 && tickCache.min_price < price)
					price_level[2] = tickCache;
				if (tickCache.min_price < 0 && tickCache.max_price < 0)
					price_level[3] = tickCache;
			}

			for (Int32 n = 0; n < price_level.Length; n++)
			{
				if (price_level[n] is TickCache tc)
					return tc.value;
			}
			return 0.001;
		}

		/// <summary>
		/// Adds ticks until the rounded value exceeds price, with at most 101 steps. If more than
		/// one step was needed, it tries one tick back from that value, because the tick size can
		/// change at a band edge, and keeps the smaller value if it is still above price. A null
		/// function, or no success, returns price.
		/// </summary>
		public static double GetNextTick(Func<double, double> fnGetMinTick, double price)
		{
			if (fnGetMinTick == null)
				return price;

			double nextP = price;
			for (int innerCounter = 0; innerCounter <= 100; innerCounter++)
			{
				double tradingLevel = fnGetMinTick(nextP);
				nextP += tradingLevel;
				var R = RoundTick(fnGetMinTick, nextP);
				if (R > price)
				{
					if (innerCounter <= 0)
						return R;
					nextP = R - tradingLevel;
					nextP = RoundTick(fnGetMinTick, nextP);
					if (nextP > price)
						return nextP;
					return R;
				}
			}
			return price;
		}

		/// <summary>
		/// Mirrors GetNextTick downward: it returns the nearest rounded price below the input, or
		/// the input itself after 101 steps or for a null function.
		/// </summary>
		public static double GetPrevTick(Func<double, double> fnGetMinTick, double price)
		{
			if (fnGetMinTick == null)
				return price;

			double prevP = price;
			for (int innerCounter = 0; innerCounter <= 100; innerCounter++)
			{
				double tradingLevel = fnGetMinTick(prevP);
				prevP -= tradingLevel;
				var R = RoundTick(fnGetMinTick, prevP);
				if (R < price)
				{
					if (innerCounter <= 0)
						return R;
					prevP = R + tradingLevel;
					prevP = RoundTick(fnGetMinTick, prevP);
					if (prevP < price)
						return prevP;
					return R;
				}
			}
			return price;
		}
		
		/// <summary>
		/// Same as the public RoundTick, but the tick size comes from the supplied function instead
		/// of the tick cache.
		/// </summary>
		static double RoundTick(Func<double, double> fnGetMinTick, double price)
		{
			if (Math.Abs(price) < double.Epsilon)
				return price;
			if (fnGetMinTick == null)
				return price;
			double mt = fnGetMinTick.Invoke(price);
			return price.RoundTick(mt);
		}

		#endregion [ROUNDING METHODS]
	}
}
