/*
 * Loads contract reference data from a MySQL database into static concurrent dictionaries and
 * lists, then assembles SymbolSelection objects from them for order entry. RefreshCaches opens one
 * connection and fills the caches in a fixed order: combo items, default values and preloaded
 * securities, then the id maps, then symbol, option and futures data, then expiry and settlement
 * dates. The symbol step reads ContractIdMap, so the id maps must load before it. IsLoading and
 * ReloadLock are shared with FindSymbolSelection, which waits for a running refresh and then
 * builds a selection under the same lock through BuildSymbolSelection. The date getters read what
 * LoadDates stored, and CreateDataDirectories works only on the file system.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using IB;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;


namespace OrderEntry
{
	internal static partial class ContractCache
	{
		/// <summary>
		/// Creates every cache before first use, so code that reads them before the first refresh
		/// finds empty collections instead of null; ReloadLock is set by its own field initializer.
		/// </summary>
		static ContractCache()
		{
			ContractIdMap = new ConcurrentDictionary<int, int>();
			SecondaryIdMap = new ConcurrentDictionary<int, int>();
			TickIdMap = new ConcurrentDictionary<int, int>();
			SymbolDetailsById = new ConcurrentDictionary<int, SymbolDetail>();
			OptionsByUnderlying = new ConcurrentDictionary<int, List<OptionContract>>();
			FuturesByUnderlying = new ConcurrentDictionary<int, List<FuturesContract>>();
			IsLoading = new ThreadSafeBool(false);
			ExpiryDates = new ConcurrentDictionary<int, DateTime>();
			SettlementDates = new ConcurrentDictionary<int, DateTime>();

			CategoryItems = new List<ComboItem>();
			CurrencyItems = new List<ComboItem>();
		}

		/// <summary>
		/// Rebuilds all caches from the database in one pass. When the IsLoading acquire call
		/// returns false, the method returns without touching any cache. The flag is cleared in the
		/// outer finally, so an exception anywhere, including while opening the connection, still
		/// releases FindSymbolSelection from its wait. readSharedData adds one extra step before
		/// the loads.
		/// </summary>
		public static void RefreshCaches(bool readSharedData = false)
		{
			if (!IBAccountParametersPanel.TryAcquireFlag(IsLoading, false, true, '\u035E', '\u0334')) return;

			// ReloadLock is held for the whole reload, so FindSymbolSelection cannot build a
			// selection from half-cleared dictionaries while this runs.
			lock (ReloadLock)
			try
			{
				using (MySqlConnection Con = ExpirySelectionForm.OpenDatabaseConnection(default(SymbolManagerConnector.Connection.ForcedDBPermissions), ItemGridControl.ReadResourceString(79191525, 17, 2), 0L, 106, 54) as MySqlConnection)
				{
					try
					{
						if (readSharedData)
							ProgressForm.ReadSharedConnectionData(Con, 805, 828);

						// LoadComboItems logs and swallows its own errors, so a failure there does
						// not stop the steps after it.
						LoadComboItems(Con);
						ItemGridControl.ApplyDefaultValues(Con, true, ItemGridControl.ReadResourceString(79191523, 29, 7), 292, 'Ń');
						DataHelper.PreloadSecurities(Con, ctlBookSettings.DecodeString(6, 1650086699, null), ProgressForm.DecodeString(3L, 2, 1883872929), ctlBookSettings.DecodeString(0, 1650086705, null), 'Δ', 907);

						// LoadIdMaps has no handler of its own. If one of its queries throws, the
						// catch below skips LoadSymbols and LoadDates, and those caches keep their
						// previous contents while the id maps are left cleared or partly filled.
						LoadIdMaps(Con);
						LoadSymbols(Con);
						LoadDates(Con);
					}
					catch (Exception exc)
					{
						// Errors are logged, not rethrown, so callers of RefreshCaches get no sign
						// that the refresh failed.
						Logger.DFIB.Error(exc);
					}
					finally
					{
						if (Con != null) Con.Close();
					}
				}
			}
			finally
			{
				IsLoading.Value = false;
			}
		}

		#region DATABASE QUERIES
		/// <summary>
		/// Fills the three id maps from three queries of the same shape: each is filtered by the
		/// user's SymbolManagerID, and each row maps column 2 to column 3. The maps are cleared
		/// before the connection is checked, so a null or closed connection leaves them empty
		/// rather than stale.
		/// </summary>
		private static void LoadIdMaps(MySqlConnection con)
		{
			ContractIdMap.Clear();
			SecondaryIdMap.Clear();
			TickIdMap.Clear();

			if (con == null) return;
			if (con.State != ConnectionState.Open) return;

			#region ContractIdMap
			using (MySqlCommand command = new MySqlCommand(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943332, 4), con))
			{
				command.Parameters.Add(new MySqlParameter("SymbolManagerID", MySqlDbType.Int32)
				{
					Value = UserInfo.SymbolManagerID
				});

				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						int key = reader.GetInt32(2);
						int value = reader.GetInt32(3);
						// When a key appears in more than one row, the last row read wins; rows
						// 5→10 then 5→12 leave 5→12.
						ContractIdMap.AddOrUpdate(key, value, (k, v) => value);
					}

					reader.Close();
				}
			}
			#endregion

			#region SecondaryIdMap
			using (MySqlCommand command = new MySqlCommand(ItemGridControl.ReadResourceString(79191538, 29, 5), con))
			{
				command.Parameters.Add(new MySqlParameter("SymbolManagerID", MySqlDbType.Int32)
				{
					Value = UserInfo.SymbolManagerID
				});

				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						int key = reader.GetInt32(2);
						int value = reader.GetInt32(3);
						SecondaryIdMap.AddOrUpdate(key, value, (k, v) => value);
					}

					reader.Close();
				}
			}
			#endregion

			#region TickIdMap
			using (MySqlCommand command = new MySqlCommand(ctlBookSettings.DecodeString(8, 1650086665, null), con))
			{
				command.Parameters.Add(new MySqlParameter("SymbolManagerID", MySqlDbType.Int32)
				{
					Value = UserInfo.SymbolManagerID
				});

				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						int key = reader.GetInt32(2);
						int value = reader.GetInt32(3);
						TickIdMap.AddOrUpdate(key, value, (k, v) => value);
					}

					reader.Close();
				}
			}
			#endregion
		}

		/// <summary>
		/// Rebuilds the category and currency choices, with column 2 as the item text and column 0
		/// as its value. The clears come after the connection checks, so a null or closed
		/// connection leaves the previous entries in place.
		/// </summary>
		private static void LoadComboItems(MySqlConnection con)
		{
			if (con == null) return;
			if (con.State != ConnectionState.Open) return;

			try
			{
				// These are plain Lists, cleared and refilled under ReloadLock. Only
				// FindSymbolSelection also takes that lock, so other readers running during a
				// refresh can see partial contents.
				CategoryItems.Clear();
				CurrencyItems.Clear();

				using (MySqlCommand command = new MySqlCommand(IBAccountParametersPanel.DecodeString(417366466, '|', 7), con))
				{
					command.Parameters.Add(new MySqlParameter("SymbolManagerID", MySqlDbType.Int32)
					{
						Value = UserInfo.SymbolManagerID
					});

					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							CategoryItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
						}

						reader.Close();
					}
				}

				using (MySqlCommand command = new MySqlCommand(OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943397, 5), con))
				{
					command.Parameters.Add(new MySqlParameter("SymbolManagerID", MySqlDbType.Int32)
					{
						Value = UserInfo.SymbolManagerID
					});

					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							CurrencyItems.Add(new ComboItem(reader.GetString(2), reader.GetInt32(0)));
						}

						reader.Close();
					}
				}
			}
			catch (Exception exc)
			{
				Logger.DFIB.Error(exc);
			}
		}

		/// <summary>
		/// Builds SymbolDetailsById, OptionsByUnderlying and FuturesByUnderlying. Six result sets
		/// after the symbol details are read into local lists and then joined in memory. Exceptions
		/// are logged here and not rethrown, so a failure part way through leaves the three caches
		/// cleared or partly rebuilt, and LoadDates still runs afterward.
		/// </summary>
		private static void LoadSymbols(MySqlConnection con)
		{
			if (con == null) return;
			if (con.State != ConnectionState.Open) return;

			try
			{
				SymbolDetailsById.Clear();
				OptionsByUnderlying.Clear();
				FuturesByUnderlying.Clear();

				string query = string.Empty;
				string filter = SymbolSelectionFile.GetUserDbFilter(814, 858);

				// A null or empty filter selects the unfiltered query; otherwise the filter text
				// is put into the query with string.Format.
				if (string.IsNullOrEmpty(filter))
					query = ContractQuote.DecodeCachedString(869979303, 3, 18);
				else
					query = string.Format(OptionChainSelectionSnapshot.DecodeTypeString(typeof(GenericHelpers.StringSource), 838805455, 'Ó', 1), filter);

				#region Symbol details
				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// The cache key comes from column 2, while the detail's Id starts from
							// column 10 and may be replaced below.
							int key = reader.GetInt32(2);

							SymbolDetail detail = new SymbolDetail()
							{
								Id = reader.GetInt32(10),
								Multiplier = reader.GetDouble(7),
								Symbol = reader.GetString(3)
							};

							if (!reader.IsDBNull(4)) detail.Exchange = reader.GetString(4);
							if (!reader.IsDBNull(5)) detail.PrimaryExchange = reader.GetString(5);
							if (!reader.IsDBNull(6)) detail.Currency = reader.GetString(6);

							// int.MinValue marks a missing mapping. When ContractIdMap has the
							// key, its value replaces Id: for key 40, column 10 = 7 and map 40→95,
							// Id becomes 95.
							if (!ContractIdMap.TryGetValue(key, out int mappedId)) mappedId = int.MinValue;
							if (mappedId != int.MinValue) detail.Id = mappedId;

							// A repeated key keeps the detail from the last row read.
							SymbolDetailsById.AddOrUpdate(key, detail, (k, v) => detail);
						}

						reader.Close();
					}
				}
				#endregion

				#region Contract rows
				List<ContractRow> contractRows = new List<ContractRow>();
				query = ctlBookSettings.DecodeString(6, 1650086751, null);

				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// StyleValue and StyleMode are fixed at 1 and 4 instead of being read,
							// so columns 6 and 7 of this result set are not used.
							ContractRow row = new ContractRow()
							{
								Id = reader.GetInt32(0),
								OwnerId = reader.GetInt32(1),
								UnderlyingId = reader.GetInt32(2),
								CategoryId = reader.GetInt32(3),
								PointValue = reader.GetDouble(4),
								LotSize = reader.GetDouble(5),
								StyleValue = 1,
								StyleMode = 4,
								MarketId = reader.GetInt32(8),
								CurrencyId = reader.GetInt32(9),
								TickId = reader.GetInt32(10)
							};

							contractRows.Add(row);
						}

						reader.Close();
					}
				}
				#endregion

				#region Spreads
				List<SpreadRecord> spreads = new List<SpreadRecord>();
				query = ItemGridControl.ReadResourceString(79191479, 20, 8);

				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							SpreadRecord spread = new SpreadRecord()
							{
								SymbolManagerId = reader.GetInt32(0),
								OwnerId = reader.GetInt32(1),
								UnderlyingId = reader.GetInt32(2),
								PointValue = reader.GetDouble(3),
								LotSize = reader.GetDouble(4),
								MarketId = reader.GetInt32(5),
								CurrencyId = reader.GetInt32(6),
								TickId = reader.GetInt32(7)
							};

							spreads.Add(spread);
						}

						reader.Close();
					}
				}
				#endregion

				#region Equities
				List<EquityRecord> equities = new List<EquityRecord>();
				query = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943470, 5);

				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							EquityRecord equity = new EquityRecord()
							{
								Id = reader.GetInt32(0),
								OwnerId = reader.GetInt32(1),
								RowId = reader.GetInt32(2),
								Symbol = reader.GetString(3)
							};

							equity.Exchange = reader.IsDBNull(4) ? null : reader.GetString(4);
							equity.PrimaryExchange = reader.IsDBNull(5) ? null : reader.GetString(5);
							equity.Multiplier = reader.GetDouble(6);
							equity.TradingClass = reader.IsDBNull(7) ? null : reader.GetString(7);
							equity.BrokerCostsId = reader.GetInt32(8);
							equity.StrikeMultiplier = reader.GetDouble(9);
							// The integer in column 11 is cast directly to the enum, with no check
							// against its named values.
							equity.ChainDownloadMode = (OptionsChainDownloadMode)reader.GetInt32(11);
							// Any nonzero value counts as active.
							equity.Active = reader.GetInt32(12) != 0;

							// ParentId stays null when column 10 is NULL.
							if (!reader.IsDBNull(10)) equity.ParentId = reader.GetInt32(10);

							equities.Add(equity);
						}

						reader.Close();
					}
				}
				#endregion

				#region Legs
				List<LegRecord> legs = new List<LegRecord>();

				// Admin users get a query without a SymbolManagerID; for other users the
				// SymbolManagerID is formatted into the query text. The parents query below uses
				// the same split.
				if (OptionChainSelectionSnapshot.IsAdminUser(923, 902))
					query = ctlBookSettings.DecodeString(5, 1650086832, null);
				else
					query = string.Format(ContractQuote.DecodeCachedString(869979319, 7, 5), UserInfo.SymbolManagerID);

				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							LegRecord leg = new LegRecord()
							{
								Id = reader.GetInt32(0),
								OwnerId = reader.GetInt32(1),
								RowId = reader.GetInt32(2),
								BrokerCostsId = reader.GetInt32(3)
							};

							legs.Add(leg);
						}

						reader.Close();
					}
				}
				#endregion

				#region Underlyings
				List<UnderlyingRecord> underlyings = new List<UnderlyingRecord>();
				query = ItemGridControl.ReadResourceString(79191451, 4, 0);

				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							UnderlyingRecord record = new UnderlyingRecord()
							{
								Id = reader.GetInt32(0),
								OwnerId = reader.GetInt32(1),
								SymbolManagerId = reader.GetInt32(2),
								Symbol = reader.GetString(3)
							};

							record.Exchange = reader.IsDBNull(4) ? null : reader.GetString(4);
							record.PrimaryExchange = reader.IsDBNull(5) ? null : reader.GetString(5);
							record.Multiplier = reader.GetDouble(6);
							record.TradingClass = reader.IsDBNull(7) ? null : reader.GetString(7);
							record.BrokerCostsId = reader.GetInt32(8);

							underlyings.Add(record);
						}

						reader.Close();
					}
				}
				#endregion

				#region Parents
				List<ParentRecord> parents = new List<ParentRecord>();

				if (OptionChainSelectionSnapshot.IsAdminUser(550, 571))
					query = OptionChainSelectionSnapshot.DecodeTypeString(typeof(RequestDispatcher.CountState), 838805470, '5', 8);
				else
					query = string.Format(ctlBookSettings.DecodeString(6, 1650086905, null), UserInfo.SymbolManagerID);

				using (MySqlCommand command = new MySqlCommand(query, con))
				{
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							ParentRecord parent = new ParentRecord()
							{
								Id = reader.GetInt32(0),
								OwnerId = reader.GetInt32(1),
								SymbolManagerId = reader.GetInt32(2),
								BrokerCostsId = reader.GetInt32(3)
							};

							parents.Add(parent);
						}

						reader.Close();
					}
				}
				#endregion

				#region OptionsByUnderlying
				foreach (EquityRecord equity in equities)
				{
					// Each equity is joined to the first contract row whose Id equals its RowId,
					// and equities without one are skipped. This is a linear search per equity, so
					// the cost grows with equities times rows.
					ContractRow row = contractRows.FirstOrDefault(x => x.Id == equity.RowId);
					if (row == null) continue;

					OptionContract option = new OptionContract()
					{
						RowId = equity.RowId,
						CategoryId = row.CategoryId,
						PointValue = row.PointValue,
						LotSize = row.LotSize,
						StyleValue = row.StyleValue,
						StyleMode = row.StyleMode,
						CurrencyId = row.CurrencyId,
						TickId = row.TickId,
						Symbol = equity.Symbol,
						Multiplier = equity.Multiplier,
						BrokerCostsId = equity.BrokerCostsId,
						MarketId = row.MarketId,
						Exchange = equity.Exchange,
						PrimaryExchange = equity.PrimaryExchange,
						TradingClass = equity.TradingClass,
						StrikeMultiplier = equity.StrikeMultiplier,
						ParentId = equity.ParentId,
						ChainDownloadMode = equity.ChainDownloadMode,
						Active = equity.Active
					};

					// Category and currency names come from the SymbolManagerConnector.Connection
					// dictionaries. When an id is missing there, the empty-string defaults of
					// OptionContract stay.
					if (!SymbolManagerConnector.Connection.categories.TryGetValue(option.CategoryId, out CategoryDescription category))
						category = null;
					if (category != null)
						option.SecurityType = category.Abbreviation;

					if (!SymbolManagerConnector.Connection.currencies.TryGetValue(option.CurrencyId, out CurrencyDescription currency))
						currency = null;
					if (currency != null)
						option.Currency = currency.Name;

					// A matching leg overrides the broker costs id taken from the equity; only the
					// first leg with that RowId counts.
					LegRecord leg = legs.FirstOrDefault(x => x.RowId == equity.RowId);
					if (leg != null)
						option.BrokerCostsId = leg.BrokerCostsId;

					// Options are grouped by the contract row's UnderlyingId. The add value is
					// used for the first option of an underlying, and later ones are appended to
					// the existing list in place. Two equities whose rows share UnderlyingId 300
					// give one list of two options, in equity order.
					OptionsByUnderlying.AddOrUpdate(row.UnderlyingId, new List<OptionContract>() { option }, (k, list) =>
					{
						if (list == null) return new List<OptionContract>() { option };
						list.Add(option);
						return list;
					});
				}
				#endregion

				#region FuturesByUnderlying
				// Each underlying record is paired with the first spread that has the same
				// SymbolManagerId, and records without one are skipped. Sizes, market, tick and
				// currency id come from the spread; symbol and exchange data come from the record.
				foreach (UnderlyingRecord record in underlyings)
				{
					SpreadRecord spread = spreads.FirstOrDefault(x => x.SymbolManagerId == record.SymbolManagerId);
					if (spread == null) continue;

					FuturesContract futures = new FuturesContract()
					{
						SymbolManagerId = spread.SymbolManagerId,
						PointValue = spread.PointValue,
						LotSize = spread.LotSize,
						MarketId = spread.MarketId,
						CurrencyId = spread.CurrencyId,
						TickId = spread.TickId,
						Symbol = record.Symbol,
						Multiplier = record.Multiplier,
						BrokerCostsId = record.BrokerCostsId,
						Exchange = record.Exchange,
						PrimaryExchange = record.PrimaryExchange,
						TradingClass = record.TradingClass
					};

					if (!SymbolManagerConnector.Connection.currencies.TryGetValue(futures.CurrencyId, out CurrencyDescription currency))
						currency = null;
					if (currency != null)
						futures.Currency = currency.Name;

					// The first parent with the same SymbolManagerId overrides the broker costs id
					// from the record.
					ParentRecord parent = parents.FirstOrDefault(x => x.SymbolManagerId == record.SymbolManagerId);
					if (parent != null)
						futures.BrokerCostsId = parent.BrokerCostsId;

					// Futures are keyed by the spread's UnderlyingId, not the record's Id, so
					// several records can land in one list.
					FuturesByUnderlying.AddOrUpdate(spread.UnderlyingId, new List<FuturesContract>() { futures }, (k, list) =>
					{
						if (list == null) return new List<FuturesContract>() { futures };
						list.Add(futures);
						return list;
					});
				}
				#endregion
			}
			catch (Exception exc)
			{
				Logger.DFIB.Error(exc);
			}
		}

		/// <summary>
		/// Fills ExpiryDates and SettlementDates from one query that takes one named string
		/// parameter. Column 1 names the kind, column 2 the id and column 3 the date, which is
		/// marked UTC without any conversion.
		/// </summary>
		private static void LoadDates(MySqlConnection con)
		{
			if (con == null) return;
			if (con.State != ConnectionState.Open) return;

			try
			{
				SettlementDates.Clear();
				ExpiryDates.Clear();

				using (MySqlCommand command = new MySqlCommand(ctlBookSettings.DecodeString(0, 1650086432, null), con))
				{
					command.Parameters.Add(new MySqlParameter(ItemGridControl.ReadResourceName(1, 'ý', 2125342278, 8L), MySqlDbType.String)
					{
						Value = ctlBookSettings.DecodeString(5, 1650086696, null)
					});

					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							// Rows whose kind text is not an exact DateKind name are skipped.
							DateKind kind = TypeFinder.Find(reader.GetString(1));
							if (kind == DateKind.Unknown) continue;

							int id = reader.GetInt32(2);
							DateTime date = DateTime.SpecifyKind(reader.GetDateTime(3), DateTimeKind.Utc);

							// A Both row goes into both maps. For a repeated id the later date is
							// kept whatever the row order: D1 then D2 with D2 later leaves D2, and
							// so does D2 then D1.
							if (kind == DateKind.Settlement || kind == DateKind.Both)
								SettlementDates.AddOrUpdate(id, date, (k, existing) => existing > date ? existing : date);

							if (kind == DateKind.Expiry || kind == DateKind.Both)
								ExpiryDates.AddOrUpdate(id, date, (k, existing) => existing > date ? existing : date);
						}

						reader.Close();
					}
				}
			}
			catch (Exception exc)
			{
				Logger.DFIB.Error(exc);
			}
		}
		#endregion

		/// <summary>
		/// Turns one preloaded symbol into a SymbolSelection in layers: base fields from psd,
		/// security type and currency from the connection dictionaries, symbol and exchange data
		/// from SymbolDetailsById, an options template from OptionsByUnderlying and a futures list
		/// from FuturesByUnderlying, all looked up by psd.ID. A missing cache entry leaves that
		/// part at its defaults. Returns null for a null psd, or on any exception after logging it.
		/// </summary>
		public static SymbolSelection BuildSymbolSelection(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData psd, BrokerOrderParameters orderParams)
		{
			SymbolSelection symbolSelection = null;
			try
			{
				if (psd == null) return null;

				List<int> markets = new List<int>() { psd.MarketID };

				SymbolSelection underlying = new SymbolSelection()
				{
					ID = psd.ID.ToString()
					,
					Name = psd.Name
					,
					Strike = 0
					,
					Right = string.Empty
					,
					LocalSymbol = string.Empty
					,
					PointValue = psd.PointValue
					,
					LotSize = psd.LotSize
					,
					TickID = psd.TickID
					,
					IncludeExpired = false
					,
					DataFeed = ctlBookSettings.DecodeString(4, 1650086697, null)
					,
					MarketIDs = markets
					,
					CategoryID = psd.CategoryID
					,
					CurrencyID = psd.CurrencyID
					,
					SectorID = psd.SectorID
					,
					ETFRatio = 1
					,
					ISIN = psd.Isin
					,
					SecurityID = psd.ID
					,
					Exchange = string.Empty
					,
					PrimaryExchange = string.Empty
					,
					UseBidAskForRealtime = psd.UseBidAsk

				};

				underlying.TotalReturn = psd.TotalReturn;

				underlying.BrokerOrderParameters = orderParams;

				#region SecurityType (from Category)
				//We have to fetch the "SecurityType.Abbreviation" from the "SymbolManagerConnector.Connection.categories"
				if (!SymbolManagerConnector.Connection.categories.TryGetValue(psd.CategoryID, out CategoryDescription securityCategory))
					securityCategory = null;

				if (securityCategory != null)
					underlying.SecurityType = securityCategory.Abbreviation;
				#endregion

				#region Currency (from SymbolManagerConnector.Connection.currencies)
				//We have to fetch the "Currency.Name" from the "SymbolManagerConnector.Connection.currencies"
				if (!SymbolManagerConnector.Connection.currencies.TryGetValue(psd.CurrencyID, out CurrencyDescription curDesc))
					curDesc = null;
				if (curDesc != null)
					underlying.Currency = curDesc.Name;
				#endregion

				#region SymbolDetailsById

				if (!SymbolDetailsById.TryGetValue(psd.ID, out SymbolDetail securityInfo))
					securityInfo = null;

				if (securityInfo != null)
				{
					underlying.Symbol = securityInfo.Symbol;

					underlying.Exchange = securityInfo.Exchange;
					underlying.PrimaryExchange = securityInfo.PrimaryExchange;

					underlying.strExpiry = securityInfo.Currency;
					underlying.Multiplier = securityInfo.Multiplier.ToString(CultureInfo.InvariantCulture);

					// This Id may already have been replaced through ContractIdMap during
					// LoadSymbols.
					underlying.BrokerCostsID = securityInfo.Id;
				}
				#endregion
				#region OptionsByUnderlying

				if (!OptionsByUnderlying.TryGetValue(psd.ID, out List<OptionContract> options))
					options = null;

				// Only the first option in the list is used, even when the underlying has several.
				// A null first entry fails the type test and leaves OptionsData unset.
				if (options != null && options.Count > 0)
				{
					object optionObject = options[0];

					if (optionObject is OptionContract option)
					{
						underlying.OptionsData = new OptionsSymbol()
						{
							CategoryID = option.CategoryId,
							IW_Symbol = string.Empty,
							PointValue = option.PointValue,
							LotSize = option.LotSize,
							MarketIDs = new List<int>() { option.MarketId },
							TickID = option.TickId,
							BrokerCostsID = option.BrokerCostsId,
							ChainDownloadMode = option.ChainDownloadMode
						};

						SymbolDetailsPanel.ApplyStyleMethod(underlying.OptionsData, option.StyleValue, option.StyleMode, 591, 'ɩ');

						underlying.OptionsData.T3_Exclude.Clear();
						underlying.OptionsData.T3_Search.Clear();

						// Sizes, tick and broker costs are copied from the OptionsData just built,
						// so the option symbol matches that template.
						SymbolSelection optionSymbol = new SymbolSelection()
						{
							DataFeed = ctlBookSettings.DecodeString(8, 1650086693, null),
							Expiry = DateTime.MinValue,
							IncludeExpired = false,
							LocalSymbol = string.Empty,

							OptionsData = null,
							OrderType = 0,
							Right = string.Empty,
							strExpiry = string.Empty,
							Strike = 0,
							Timezone = string.Empty,
							Weight = 1,
							BrokerOrderParameters = underlying.BrokerOrderParameters,

							CategoryID = option.CategoryId,
							SecurityType = option.SecurityType,
							PointValue = underlying.OptionsData.PointValue,
							LotSize = underlying.OptionsData.LotSize,
							Currency = option.Currency,
							CurrencyID = option.CurrencyId,
							TickID = underlying.OptionsData.TickID,

							Symbol = option.Symbol,
							Exchange = option.Exchange,
							PrimaryExchange = option.PrimaryExchange,
							Multiplier = option.Multiplier.ToString(CultureInfo.InvariantCulture),
							TradingClass = option.TradingClass,
							BrokerCostsID = underlying.OptionsData.BrokerCostsID,

							StrikeMultiplier = option.StrikeMultiplier
						};

						ExpirySelectionForm.SetSymbolFlag(optionSymbol, option.Active, 'ξ', 979);
						underlying.OptionsData.IB_Symbol = optionSymbol;

						underlying.OptionsData.IB_Symbol.MarketIDs.Clear();
					}
				}

				#endregion
				#region FuturesByUnderlying

				if (!FuturesByUnderlying.TryGetValue(psd.ID, out List<FuturesContract> dt))
					dt = null;

				// Every non-null futures contract of the underlying becomes a FuturesSymbol.
				// FuturesData is created only on the first one, so it stays null when there are
				// none.
				if (dt != null)
				{
					foreach (var data in dt)
					{
						if (data == null) continue;

						FuturesSymbol fs = new FuturesSymbol()
						{
							IW_Market = string.Empty
							,
							IW_Search = null
							,
							IW_Type = string.Empty
							,
							Zenvirel_MarketCode = string.Empty
							,
							Zenvirel_UnderlyingMarketCode = string.Empty
							,
							Zenvirel_UnderlyingStockCode = string.Empty
							,
							T3_Group = string.Empty
							,

							SymbolManagerID = data.SymbolManagerId,
							PointValue = data.PointValue,
							LotSize = data.LotSize,
							MarketID = data.MarketId,
							IB_Currency = data.Currency,
							TickID = data.TickId,
							IB_Symbol = data.Symbol,
							IB_Exchange = data.Exchange,
							IB_PrimaryExchange = data.PrimaryExchange,
							IB_Multiplier = data.Multiplier.ToString(CultureInfo.InvariantCulture),
							IB_TradingClass = data.TradingClass,
							BrokerCostsID = data.BrokerCostsId
						};

						if (underlying.FuturesData == null)
							underlying.FuturesData = new List<FuturesSymbol>();

						underlying.FuturesData.Add(fs);
					}
				}
				#endregion

				// The finished selection goes through IBDataFeed.AdjustFTMIBFutures before it is
				// returned; an exception there also yields null.
				IBDataFeed.AdjustFTMIBFutures(underlying);

				symbolSelection = underlying;
			}
			catch (Exception exc)
			{
				Logger.DFIB.Error(exc);
				symbolSelection = null;
			}
			return symbolSelection;
		}

		/// <summary>
		/// Polls IsLoading every 50 ms until no refresh is marked running, with no timeout. It then
		/// takes ReloadLock, so the build cannot overlap a reload that starts after the poll.
		/// Returns null when the preloaded data is not a list of PreloadedSymbolData. When no entry
		/// has the given ID, the null psd reaches BuildSymbolSelection, which also returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static SymbolSelection FindSymbolSelection(int symbolManagerID, BrokerOrderParameters orderParams)
		{
			SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData psd = null;

			while (IsLoading.Value) Thread.Sleep(50);

			lock (ReloadLock)
			{
				var psdObject = SymbolManagerConnector.UnderlyingGrid.GetPreloadedSymbols(ctlBookSettings.DecodeString(5, 1650086696, null));
				if (psdObject is List<SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData> psds)
					psd = psds.FirstOrDefault(x => x.ID == symbolManagerID);
				else
					return null;

				return BuildSymbolSelection(psd, orderParams);
			}
		}

		/// <summary>
		/// Makes sure three folders exist under one root in the base directory, then empties them.
		/// Directory.CreateDirectory also creates the root and does nothing for folders that
		/// already exist. The lambda deletes only the files directly inside each folder and leaves
		/// subfolders and their contents. A file that cannot be deleted throws out of this method,
		/// and the folders after it are then not cleaned.
		/// </summary>
		public static void CreateDataDirectories()
		{
			string root = Path.Combine(ctlBookSettings.GetBaseDirectory(832, '\u0312'), ChartOrderForm.DecodeResourceString(null, 32552780, 5, 7L));
			string path1 = Path.Combine(root, ProgressForm.DecodeString(8L, 0, 1883872934));
			string path2 = Path.Combine(root, ContractQuote.DecodeCachedString(869979374, 5, 18));
			string path3 = Path.Combine(root, ItemGridControl.ReadResourceName(4, 'i', 2125342281, 6L));

			Directory.CreateDirectory(path1);
			Directory.CreateDirectory(path2);
			Directory.CreateDirectory(path3);

			Action<string> recreateDirectory = (path) =>
			{
				if (string.IsNullOrWhiteSpace(path)) return;
				if (!Directory.Exists(path)) return;

				DirectoryInfo dirInfo = new DirectoryInfo(path);
				if(dirInfo == null) return;

				foreach (FileInfo file in dirInfo.EnumerateFiles())
				{
					if (file == null) continue;
					file.Delete();
				}
			};

			recreateDirectory(path1);
			recreateDirectory(path2);
			recreateDirectory(path3);
		}
		
		/// <summary>
		/// Returns DateTime.MinValue both for ids below 1 and for ids LoadDates did not store, so
		/// callers cannot tell the two apart. Stored values carry DateTimeKind.Utc.
		/// </summary>
		public static DateTime GetExpiryDate(int id)
		{
			if (id < 1) return DateTime.MinValue;

			if (!ExpiryDates.TryGetValue(id, out DateTime timestamp)) return DateTime.MinValue;
			return timestamp;
		}

		/// <summary>
		/// Same rules as GetExpiryDate, applied to SettlementDates.
		/// </summary>
		public static DateTime GetSettlementDate(int id)
		{
			if (id < 1) return DateTime.MinValue;

			if (!SettlementDates.TryGetValue(id, out DateTime timestamp)) return DateTime.MinValue;
			return timestamp;
		}

		#region Caches
		/// <summary>
		/// Filled by LoadIdMaps. ContractIdMap also supplies the Id of each SymbolDetail during
		/// LoadSymbols.
		/// </summary>
		public static ConcurrentDictionary<int, int> ContractIdMap;
		public static ConcurrentDictionary<int, int> SecondaryIdMap;
		public static ConcurrentDictionary<int, int> TickIdMap;
		/// <summary>
		/// Keyed by column 2 of the symbol detail query and read in BuildSymbolSelection by psd.ID.
		/// </summary>
		public static ConcurrentDictionary<int, SymbolDetail> SymbolDetailsById;
		/// <summary>
		/// Keyed by underlying id. The lists inside are plain List instances that are appended to
		/// during loading.
		/// </summary>
		public static ConcurrentDictionary<int, List<OptionContract>> OptionsByUnderlying;
		public static ConcurrentDictionary<int, List<FuturesContract>> FuturesByUnderlying;
		/// <summary>
		/// Set by the acquire call in RefreshCaches and cleared in its finally; FindSymbolSelection
		/// waits while it is true.
		/// </summary>
		public static readonly ThreadSafeBool IsLoading;
		/// <summary>
		/// Serializes RefreshCaches with FindSymbolSelection.
		/// </summary>
		private static readonly object ReloadLock = new object();
		public static readonly ConcurrentDictionary<int, DateTime> ExpiryDates;
		public static readonly ConcurrentDictionary<int, DateTime> SettlementDates;
		public static List<ComboItem> CategoryItems;
		public static List<ComboItem> CurrencyItems;
		#endregion

		#region Data classes
		/// <summary>
		/// Names must match the kind text in the date rows exactly, because TypeFinder compares
		/// ToString output; Unknown rows are skipped.
		/// </summary>
		public enum DateKind
		{
			Both = 0,
			Settlement = 1,
			Expiry = 2,
			Unknown = 3
		}

		public static class TypeFinder
		{
			/// <summary>
			/// Exact, case-sensitive comparison. Null or unmatched text gives Unknown, and so does
			/// the text "Unknown" itself.
			/// </summary>
			public static DateKind Find(string text)
			{
				foreach (DateKind kind in Enum.GetValues(typeof(DateKind)).Cast<DateKind>())
				{
					if (kind.ToString() == text) return kind;
				}

				return DateKind.Unknown;
			}
		}

		/// <summary>
		/// Fields keep their defaults, empty strings and a multiplier of 1, when the matching
		/// columns are NULL.
		/// </summary>
		public sealed class SymbolDetail
		{
			public int Id;
			public string Exchange = string.Empty;
			public double Multiplier = 1d;
			public string PrimaryExchange = string.Empty;
			public string Currency = string.Empty;
			public string Symbol = string.Empty;
		}

		/// <summary>
		/// Joined result of an equity, its contract row and an optional leg. Active defaults to
		/// true, but LoadSymbols sets it from the equity each time it builds one.
		/// </summary>
		public sealed class OptionContract
		{
			public int BrokerCostsId;
			public int CategoryId;
			public OptionsChainDownloadMode ChainDownloadMode;
			public int StyleValue;
			public int CurrencyId;
			public int MarketId;
			public int StyleMode;
			public int RowId;
			public int? ParentId;
			public int TickId;
			public string Currency = string.Empty;
			public string Exchange = string.Empty;
			public double LotSize = 1d;
			public double Multiplier = 1d;
			public double PointValue = 1d;
			public string PrimaryExchange = string.Empty;
			public string SecurityType = string.Empty;
			public bool Active = true;
			public double StrikeMultiplier = 1d;
			public string Symbol = string.Empty;
			public string TradingClass = string.Empty;
		}

		/// <summary>
		/// Joined result of an underlying record, its spread and an optional parent.
		/// </summary>
		public sealed class FuturesContract
		{
			public int BrokerCostsId;
			public int CurrencyId;
			public int MarketId;
			public int SymbolManagerId;
			public int TickId;
			public string Currency = string.Empty;
			public string Exchange = string.Empty;
			public double LotSize = 1d;
			public double Multiplier = 1d;
			public double PointValue = 1d;
			public string PrimaryExchange = string.Empty;
			public string Symbol = string.Empty;
			public string TradingClass = string.Empty;
		}

		/// <summary>
		/// Filled in LoadSymbols and joined to equities by Id.
		/// </summary>
		public sealed class ContractRow
		{
			public int CategoryId;
			public int CurrencyId;
			public double LotSize;
			public int MarketId;
			public int StyleMode;
			public int Id;
			public int OwnerId;
			public double PointValue;
			public int UnderlyingId;
			public int StyleValue;
			public int TickId;
		}

		/// <summary>
		/// RowId links to ContractRow.Id and to LegRecord.RowId.
		/// </summary>
		public sealed class EquityRecord
		{
			public int BrokerCostsId;
			public OptionsChainDownloadMode ChainDownloadMode;
			public string Exchange;
			public int Id;
			public double Multiplier;
			public int RowId;
			public int OwnerId;
			public int? ParentId;
			public string PrimaryExchange;
			public bool Active;
			public string Symbol;
			public string TradingClass;
			public double StrikeMultiplier = 1d;
		}

		/// <summary>
		/// Its BrokerCostsId overrides the equity's when RowId matches.
		/// </summary>
		public sealed class LegRecord
		{
			public int BrokerCostsId;
			public int Id;
			public int RowId;
			public int OwnerId;
		}

		/// <summary>
		/// Matched to UnderlyingRecord by SymbolManagerId; its UnderlyingId becomes the
		/// FuturesByUnderlying key.
		/// </summary>
		public sealed class SpreadRecord
		{
			public int CurrencyId;
			public int SymbolManagerId;
			public double LotSize;
			public int MarketId;
			public int OwnerId;
			public double PointValue;
			public int UnderlyingId;
			public int TickId;
		}

		public sealed class UnderlyingRecord
		{
			public int BrokerCostsId;
			public string Exchange;
			public int SymbolManagerId;
			public int Id;
			public double Multiplier;
			public int OwnerId;
			public string PrimaryExchange;
			public string Symbol;
			public string TradingClass;
		}

		/// <summary>
		/// Its BrokerCostsId overrides the record's when SymbolManagerId matches.
		/// </summary>
		public sealed class ParentRecord
		{
			public int BrokerCostsId;
			public int SymbolManagerId;
			public int Id;
			public int OwnerId;
		}
		#endregion
	}
}
