/*
 * Loads symbol reference data from a MySQL database into static in-memory maps and turns it into
 * SymbolSelection objects for order entry. RefreshCaches opens one connection and runs the loaders
 * in a fixed order: combo lists, id maps, symbols with their options and futures, then expiries.
 * The symbol loader consults the id maps while building records, so the maps must be filled first.
 * LoadingFlag stays set for the whole refresh, and FindSelection returns null while it is set.
 * BuildSelection merges a preloaded symbol row with the cached symbol record, the first options
 * record and every futures record for the same id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using LannoVia;
using LannoVia.Properties;
using LannoVia.Resources;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;

namespace App.OrderEntry
{
  internal static partial class SymbolCache
  {
    /// <summary>
    /// Filled by LoadIdMaps from columns 2 (key) and 3 (value). LoadSymbols uses it to replace a
    /// SymbolRecord's Id when the symbol row's key is present. It is a plain Dictionary that is
    /// cleared and refilled on each refresh.
    /// </summary>
    public static Dictionary<int, int> ConversionIds = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by a futures row's ManagerId; a matching value replaces FuturesRecord.BrokerCostsId in
    /// LoadSymbols.
    /// </summary>
    public static Dictionary<int, int> BrokerCostIds = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by an options row's SymbolId; a matching value replaces OptionsRecord.BrokerCostsId in
    /// LoadSymbols.
    /// </summary>
    public static Dictionary<int, int> SecurityMarketIds = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by column 2 of the symbol query; BuildSelection looks entries up by the preloaded
    /// row's ID.
    /// </summary>
    public static Dictionary<int, SymbolCache.SymbolRecord> SymbolsById = new Dictionary<int, SymbolCache.SymbolRecord>();

    /// <summary>
    /// Each list holds options records in the order their rows were read; BuildSelection only ever
    /// uses the first entry.
    /// </summary>
    public static ConcurrentDictionary<int, List<SymbolCache.OptionsRecord>> OptionsByUnderlying = new ConcurrentDictionary<int, List<SymbolCache.OptionsRecord>>();

    /// <summary>
    /// Each list holds futures records in row order; BuildSelection turns every non-null entry into
    /// a FuturesSymbol.
    /// </summary>
    public static ConcurrentDictionary<int, List<SymbolCache.FuturesRecord>> FuturesByUnderlying = new ConcurrentDictionary<int, List<SymbolCache.FuturesRecord>>();

    /// <summary>
    /// True from the start of RefreshCaches until its finally block; FindSelection refuses to build
    /// selections while it is true.
    /// </summary>
    public static ThreadSafeBool LoadingFlag = new ThreadSafeBool(false);

    /// <summary>
    /// Future expiries keyed by id, stored with DateTimeKind.Utc.
    /// </summary>
    public static readonly ConcurrentDictionary<int, DateTime> FuturesExpiryById = new ConcurrentDictionary<int, DateTime>();

    public static readonly ConcurrentDictionary<int, DateTime> OptionsExpiryById = new ConcurrentDictionary<int, DateTime>();

    /// <summary>
    /// Display text comes from column 2 of each row and the item value from column 0 as an integer.
    /// </summary>
    public static List<ComboItem> MarketComboItems = new List<ComboItem>();

    public static List<ComboItem> CurrencyComboItems = new List<ComboItem>();

    /// <summary>
    /// With forceReload false, only the shared-connection-data reload is skipped; every other step
    /// runs. LoadIdMaps must run before LoadSymbols, because symbol, options and futures records
    /// read the three id maps as they are created.
    /// </summary>
    public static void RefreshCaches(bool forceReload = false)
    {
      SymbolCache.LoadingFlag.Value = true;
      // This single connection is shared by every loader below, and each loader does nothing
      // useful when it is not open.
      using (MySqlConnection connection = (MySqlConnection) Resources.OpenConnection(default (SymbolManagerConnector.Connection.ForcedDBPermissions), ComboHelpers.DecodeString(6L, 440754828, 2), 0L, 392, 'Ǣ'))
      {
        try
        {
          if (forceReload)
            SubscriptionState.LoadSharedConnectionData(connection, 238, 'Û');
          SymbolCache.LoadComboItems(connection);
          OrderRecord.LoadDefaults(connection, true, ComboHelpers.DecodeString(13L, 440754838, 7), 728, 'ʨ');
          BracketOrderForm.ExecuteStatement(connection, SubscriptionState.DecodeString(1606637349, 4L, null, 0), SubscriptionState.DecodeString(1606637388, 8L, null, 8), SubscriptionState.DecodeString(1606637381, 15L, null, 4), 990, 973);
          SymbolCache.LoadIdMaps(connection);
          SymbolCache.LoadSymbols(connection);
          SymbolCache.LoadExpiries(connection);
        }
        catch (Exception ex)
        {
          // LoadComboItems, LoadSymbols and LoadExpiries catch their own exceptions, but
          // LoadIdMaps does not. A failure there, such as a duplicate key, lands here and skips
          // LoadSymbols and LoadExpiries, so those maps keep their previous contents.
          PropertyGridView.GetLogger(874, 842).Error(ex);
        }
        finally
        {
          // Runs even after an exception, so FindSelection starts working again after a failed
          // refresh.
          SymbolCache.LoadingFlag.Value = false;
          if (connection != null)
            connection.Close();
        }
      }
    }

    /// <summary>
    /// Both lists are cleared before querying. An exception partway through leaves them holding
    /// only the rows added so far. Both queries are filtered by UserInfo.SymbolManagerID.
    /// </summary>
    private static void LoadComboItems(MySqlConnection connection)
    {
      if (connection == null || connection.State != ConnectionState.Open)
        return;
      try
      {
        SymbolCache.MarketComboItems.Clear();
        SymbolCache.CurrencyComboItems.Clear();
        using (MySqlCommand mySqlCommand = new MySqlCommand(ErrCodes.DecodeString(null, 4, 1275629207), connection))
        {
          mySqlCommand.Parameters.Add(new MySqlParameter(ComboHelpers.DecodeString(1L, 440754845, 3), MySqlDbType.Int32)
          {
            Value = (object) UserInfo.SymbolManagerID
          });
          using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
          {
            while (mySqlDataReader.Read())
              SymbolCache.MarketComboItems.Add(new ComboItem(Resources.ReadString(mySqlDataReader, 2, 'Č', 376), (object) ctlLogin.ReadInt32(mySqlDataReader, 0, 1016, 'Ρ')));
            mySqlDataReader.Close();
          }
        }
        using (MySqlCommand mySqlCommand = new MySqlCommand(SubscriptionState.DecodeString(1606637394, 7L, null, 3), connection))
        {
          mySqlCommand.Parameters.Add(new MySqlParameter(ComboHelpers.DecodeString(8L, 440754840, 6), MySqlDbType.Int32)
          {
            Value = (object) UserInfo.SymbolManagerID
          });
          using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
          {
            while (mySqlDataReader.Read())
              SymbolCache.CurrencyComboItems.Add(new ComboItem(mySqlDataReader.GetString(2), (object) mySqlDataReader.GetInt32(0)));
            mySqlDataReader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.DFIWBank.Error(ex);
      }
    }

    /// <summary>
    /// Unlike the other loaders, this clears its maps before checking the connection, so a closed
    /// connection leaves all three maps empty. Dictionary.Add throws on a repeated key, and there
    /// is no catch here.
    /// </summary>
    private static void LoadIdMaps(MySqlConnection connection)
    {
      SymbolCache.ConversionIds.Clear();
      SymbolCache.BrokerCostIds.Clear();
      SymbolCache.SecurityMarketIds.Clear();
      if (connection == null || connection.State != ConnectionState.Open)
        return;
      using (MySqlCommand mySqlCommand = new MySqlCommand(SocketExtensions.DecodeString(809263487, 3, null, null), connection))
      {
        mySqlCommand.Parameters.Add(new MySqlParameter(ComboHelpers.DecodeString(3L, 440754845, 3), MySqlDbType.Int32)
        {
          Value = (object) UserInfo.SymbolManagerID
        });
        using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
        {
          while (mySqlDataReader.Read())
          {
            // Column 2 is the key and column 3 the value: a row with 17 and 42 gives
            // ConversionIds[17] = 42.
            int key = ctlLogin.ReadInt32(mySqlDataReader, 2, 149, 'Ì');
            int value = ctlLogin.ReadInt32(mySqlDataReader, 3, 957, 'Ϥ');
            SymbolCache.ConversionIds.Add(key, value);
          }
          mySqlDataReader.Close();
        }
      }
      using (MySqlCommand mySqlCommand = new MySqlCommand(ErrCodes.DecodeString(null, 0, 1275629263), connection))
      {
        mySqlCommand.Parameters.Add(new MySqlParameter(ComboHelpers.DecodeString(8L, 440754844, 2), MySqlDbType.Int32)
        {
          Value = (object) UserInfo.SymbolManagerID
        });
        using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
        {
          while (mySqlDataReader.Read())
          {
            int key = ctlLogin.ReadInt32(mySqlDataReader, 2, 902, 'ϟ');
            int value = ctlLogin.ReadInt32(mySqlDataReader, 3, 333, 'Ĕ');
            SymbolCache.BrokerCostIds.Add(key, value);
          }
          mySqlDataReader.Close();
        }
      }
      using (MySqlCommand mySqlCommand = new MySqlCommand(ErrCodes.DecodeString(null, 7, 1275629056), connection))
      {
        mySqlCommand.Parameters.Add(new MySqlParameter(ComboHelpers.DecodeString(11L, 440754843, 5), MySqlDbType.Int32)
        {
          Value = (object) UserInfo.SymbolManagerID
        });
        using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
        {
          while (mySqlDataReader.Read())
          {
            int key = mySqlDataReader.GetInt32(2);
            int value = mySqlDataReader.GetInt32(3);
            SymbolCache.SecurityMarketIds.Add(key, value);
          }
          mySqlDataReader.Close();
        }
      }
    }

    /// <summary>
    /// Runs three queries in turn: plain symbols, options by underlying, then futures by
    /// underlying. One exception ends the whole method, so later queries are not run, and their
    /// maps stay as cleared.
    /// </summary>
    private static void LoadSymbols(MySqlConnection connection)
    {
      if (connection == null || connection.State != ConnectionState.Open)
        return;
      try
      {
        SymbolCache.SymbolsById.Clear();
        SymbolCache.OptionsByUnderlying.Clear();
        SymbolCache.FuturesByUnderlying.Clear();
        string text = string.Empty;
        string filter = ComboHelpers.GetSymbolFilter(987, 1002);
        // An empty or null filter selects the unfiltered query. Otherwise the filter is inserted
        // into the formatted query text.
        if (string.IsNullOrEmpty(filter))
          text = SocketExtensions.DecodeString(809263412, 8, null, null);
        else
          text = string.Format(Resources.DecodeString(1, 6L, 435264937), (object) filter);
        using (MySqlCommand mySqlCommand = new MySqlCommand(text, connection))
        {
          using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
          {
            while (mySqlDataReader.Read())
            {
              int key = ctlLogin.ReadInt32(mySqlDataReader, 2, 41, 'p');
              SymbolCache.SymbolRecord value = new SymbolCache.SymbolRecord()
              {
                Symbol = Resources.ReadString(mySqlDataReader, 3, 'ϟ', 939),
                Id = ctlLogin.ReadInt32(mySqlDataReader, 4, 250, '£')
              };
              // Example: a row with key 17 and column 4 equal to 5 starts with Id 5. If
              // ConversionIds[17] is 42, the stored Id becomes 42.
              if (SymbolCache.ConversionIds.ContainsKey(key))
                value.Id = SymbolCache.ConversionIds[key];
              // Add throws on a repeated key. The catch then abandons the options and futures
              // queries as well.
              SymbolCache.SymbolsById.Add(key, value);
            }
            mySqlDataReader.Close();
          }
        }
        text = SocketExtensions.DecodeString(809263563, 3, null, null);
        using (MySqlCommand mySqlCommand = new MySqlCommand(text, connection))
        {
          using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
          {
            while (mySqlDataReader.Read())
            {
              int underlyingId = ctlLogin.ReadInt32(mySqlDataReader, 2, 496, 'Ʃ');
              // FilterMode and FilterLevel are the same fixed values for every record;
              // BuildSelection later hands them to ApplySearchFilter.
              SymbolCache.OptionsRecord options = new SymbolCache.OptionsRecord()
              {
                SymbolId = ctlLogin.ReadInt32(mySqlDataReader, 0, 943, '϶'),
                CategoryId = ctlLogin.ReadInt32(mySqlDataReader, 3, 549, 'ɼ'),
                PointValue = ctlLogin.ReadDouble(mySqlDataReader, 4, 479, 'Ɲ'),
                LotSize = ctlLogin.ReadDouble(mySqlDataReader, 5, 499, 'Ʊ'),
                TickId = ctlLogin.ReadInt32(mySqlDataReader, 10, 910, 'ϗ'),
                SymbolCode = Resources.ReadString(mySqlDataReader, 14, 'Ò', 166),
                NumMonths = ctlLogin.ReadInt32(mySqlDataReader, 17, 220, '\u0085'),
                ChainStyles = ctlLogin.ReadInt32(mySqlDataReader, 18, 360, 'ı'),
                BrokerCostsId = ctlLogin.ReadInt32(mySqlDataReader, 19, 250, '£'),
                FilterMode = 1,
                FilterLevel = 4,
                MarketId = ctlLogin.ReadInt32(mySqlDataReader, 8, 188, 'å')
              };
              // Columns 15 and 16 may be null. A null leaves the empty-string default in place.
              if (!mySqlDataReader.IsDBNull(15))
                options.SearchSymbol = Resources.ReadString(mySqlDataReader, 15, 'h', 28);
              if (!mySqlDataReader.IsDBNull(16))
                options.SearchMarket = Resources.ReadString(mySqlDataReader, 16, 'v', 2);
              // The override is looked up by this row's SymbolId from column 0, not by the
              // underlying id.
              if (SymbolCache.SecurityMarketIds.ContainsKey(options.SymbolId))
                options.BrokerCostsId = SymbolCache.SecurityMarketIds[options.SymbolId];
              // The first row for an underlying creates a one-item list, and later rows append to
              // that list. Example: two rows with underlying 7 give OptionsByUnderlying[7] =
              // [first, second].
              SymbolCache.OptionsByUnderlying.AddOrUpdate(underlyingId, new List<SymbolCache.OptionsRecord>() { options }, (key, list) =>
              {
                if (list != null)
                {
                  list.Add(options);
                  return list;
                }
                return new List<SymbolCache.OptionsRecord>() { options };
              });
            }
            mySqlDataReader.Close();
          }
        }
        text = SocketExtensions.DecodeString(809263522, 4, null, null);
        using (MySqlCommand mySqlCommand = new MySqlCommand(text, connection))
        {
          using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
          {
            while (mySqlDataReader.Read())
            {
              int underlyingId = ctlLogin.ReadInt32(mySqlDataReader, 2, 271, 'Ŗ');
              // TickId and BrokerCostsId use GetInt32 directly, which throws on a database null
              // and ends the load through the catch.
              SymbolCache.FuturesRecord futures = new SymbolCache.FuturesRecord()
              {
                ManagerId = ctlLogin.ReadInt32(mySqlDataReader, 0, 481, 'Ƹ'),
                PointValue = ctlLogin.ReadDouble(mySqlDataReader, 3, 323, 'ā'),
                LotSize = ctlLogin.ReadDouble(mySqlDataReader, 4, 718, 'ʌ'),
                MarketId = ctlLogin.ReadInt32(mySqlDataReader, 5, 960, 'Ι'),
                ContractId = ctlLogin.ReadInt32(mySqlDataReader, 6, 239, '¶'),
                TickId = mySqlDataReader.GetInt32(7),
                BrokerCostsId = mySqlDataReader.GetInt32(14)
              };
              if (!mySqlDataReader.IsDBNull(11))
                futures.MarketCode = mySqlDataReader.GetString(11);
              if (!mySqlDataReader.IsDBNull(12))
                futures.TypeName = mySqlDataReader.GetString(12);
              if (!mySqlDataReader.IsDBNull(13))
                futures.SearchNames = mySqlDataReader.GetString(13);
              CurrencyDescription currencyDescription;
              // The currency name is found through ContractId. When no entry exists, Currency
              // keeps its empty default.
              if (!SymbolManagerConnector.Connection.currencies.TryGetValue(futures.ContractId, out currencyDescription))
                currencyDescription = (CurrencyDescription) null;
              if (currencyDescription != null)
                futures.Currency = currencyDescription.Name;
              // The override is keyed by ManagerId from column 0 and replaces the value read from
              // column 14.
              if (SymbolCache.BrokerCostIds.ContainsKey(futures.ManagerId))
                futures.BrokerCostsId = SymbolCache.BrokerCostIds[futures.ManagerId];
              SymbolCache.FuturesByUnderlying.AddOrUpdate(underlyingId, new List<SymbolCache.FuturesRecord>() { futures }, (key, list) =>
              {
                if (list != null)
                {
                  list.Add(futures);
                  return list;
                }
                return new List<SymbolCache.FuturesRecord>() { futures };
              });
            }
            mySqlDataReader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.DFIWBank.Error(ex);
      }
    }

    /// <summary>
    /// Column 1 of each row names the kind, column 2 gives the id and column 3 the date. Both maps
    /// are cleared up front. An exception leaves them with only the rows read before it.
    /// </summary>
    private static void LoadExpiries(MySqlConnection connection)
    {
      if (connection == null || connection.State != ConnectionState.Open)
        return;
      try
      {
        SymbolCache.OptionsExpiryById.Clear();
        SymbolCache.FuturesExpiryById.Clear();
        using (MySqlCommand mySqlCommand = new MySqlCommand(SubscriptionState.DecodeString(1606637472, 11L, null, 4), connection))
        {
          mySqlCommand.Parameters.Add(new MySqlParameter(Resources.DecodeString(5, 7L, 435264965), MySqlDbType.String)
          {
            Value = (object) SubscriptionState.DecodeString(1606637348, 0L, null, 1)
          });
          using (MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader())
          {
            while (mySqlDataReader.Read())
            {
              // Rows whose kind text matches no ItemKind name exactly fall back to Unknown and are
              // skipped.
              SymbolCache.ItemKind kind = SymbolCache.EnumLookup.FindByName(Resources.ReadString(mySqlDataReader, 1, 'ǃ', 439));
              if (kind == SymbolCache.ItemKind.Unknown)
                continue;
              int key = ctlLogin.ReadInt32(mySqlDataReader, 2, 363, 'Ĳ');
              DateTime expiry = OrderRecord.ReadDateTime(mySqlDataReader, 3, 'w', 125);
              // SpecifyKind only relabels the value as UTC; the clock time itself is not shifted.
              expiry = DateTime.SpecifyKind(expiry, DateTimeKind.Utc);
              // Option expiries land in the options map and future expiries in the futures
              // map. The merge keeps the existing date when CompareDates returns true for
              // (existing, new), so with repeated ids the surviving value depends on row order and
              // on that helper.
              if (kind == SymbolCache.ItemKind.Option)
                SymbolCache.OptionsExpiryById.AddOrUpdate(key, expiry, (id, existing) => ComboHelpers.CompareDates(existing, expiry, 595, 610) ? existing : expiry);
              if (kind == SymbolCache.ItemKind.Future)
                SymbolCache.FuturesExpiryById.AddOrUpdate(key, expiry, (id, existing) => ComboHelpers.CompareDates(existing, expiry, 535, 550) ? existing : expiry);
            }
            mySqlDataReader.Close();
          }
        }
      }
      catch (Exception ex)
      {
        Logger.DFIB.Error(ex);
      }
    }

    /// <summary>
    /// Returns null when data is null or when any step throws. Values from the preloaded row are
    /// set first, and cached symbol, options and futures data are then laid over them.
    /// </summary>
    public static SymbolSelection BuildSelection(UnderlyingGrid.PreloadedSymbolData data, BrokerOrderParameters orderParameters)
    {
      try
      {
        if (data == null)
          return (SymbolSelection) null;
        List<int> list = new List<int>() { data.MarketID };
        SymbolSelection symbolSelection = new SymbolSelection()
        {
          Name = data.Name,
          Expiry = data.Expiry ?? DateTime.MinValue,
          PointValue = data.PointValue,
          LotSize = data.LotSize,
          TickID = data.TickID,
          DataFeed = SubscriptionState.DecodeString(1606637350, 4L, null, 3),
          MarketIDs = list,
          CategoryID = data.CategoryID,
          CurrencyID = data.CurrencyID,
          SectorID = data.SectorID,
          ETFRatio = 1.0,
          ISIN = data.Isin,
          SecurityID = data.ID,
          ID = data.Symbol,
          Symbol = data.Symbol,
          UseBidAskForRealtime = data.UseBidAsk,
          SecurityType = ComboHelpers.DecodeString(10L, 440754915, 4)
        };
        symbolSelection.BrokerOrderParameters = orderParameters;
        CurrencyDescription currencyDescription;
        // The currency name is looked up by the preloaded CurrencyID. When nothing matches,
        // Currency is not assigned here.
        if (!SymbolManagerConnector.Connection.currencies.TryGetValue(data.CurrencyID, out currencyDescription))
          currencyDescription = (CurrencyDescription) null;
        if (currencyDescription != null)
          symbolSelection.Currency = currencyDescription.Name;
        SymbolCache.SymbolRecord symbolRecord;
        // A cached record replaces Symbol, while ID keeps the preloaded symbol text. Its Id, which
        // may already have been swapped through ConversionIds, becomes BrokerCostsID.
        if (SymbolCache.SymbolsById.TryGetValue(data.ID, out symbolRecord) && symbolRecord != null)
        {
          symbolSelection.Symbol = symbolRecord.Symbol;
          symbolSelection.BrokerCostsID = symbolRecord.Id;
        }
        List<SymbolCache.OptionsRecord> optionsList;
        // Only the first options record for this id is used; any further records for the same
        // underlying are ignored.
        if (SymbolCache.OptionsByUnderlying.TryGetValue(data.ID, out optionsList) && optionsList != null && optionsList.Count > 0 && optionsList[0] != null)
        {
          SymbolCache.OptionsRecord options = optionsList[0];
          symbolSelection.OptionsData = new OptionsSymbol()
          {
            CategoryID = options.CategoryId,
            PointValue = options.PointValue,
            LotSize = options.LotSize,
            TickID = options.TickId,
            IW_Symbol = options.SymbolCode,
            IW_AdvSearchNumMonths = options.NumMonths,
            IW_OptChainStyles = options.ChainStyles,
            BrokerCostsID = options.BrokerCostsId,
            IW_AdvSearchTypeFilter = 3,
            IB_Symbol = (string) null,
            Zenvirel_MarketCode = string.Empty,
            Zenvirel_UnderlyingMarketCode = string.Empty,
            Zenvirel_UnderlyingStockCode = string.Empty
          };
          // The assignments after this call run later, so they replace any value it gives
          // MarketIDs, IW_AdvSearchSymbol or IW_AdvSearchMarket. The T3 lists are emptied after it
          // as well.
          ctlLogin.ApplySearchFilter(symbolSelection.OptionsData, options.FilterMode, options.FilterLevel, 76, '\u007F');
          symbolSelection.OptionsData.MarketIDs = new List<int>() { options.MarketId };
          symbolSelection.OptionsData.IW_AdvSearchSymbol = options.SearchSymbol;
          symbolSelection.OptionsData.IW_AdvSearchMarket = options.SearchMarket;
          symbolSelection.OptionsData.T3_Exclude.Clear();
          symbolSelection.OptionsData.T3_Search.Clear();
        }
        List<SymbolCache.FuturesRecord> futuresList;
        // FuturesData stays null when there is no list, or when every entry in it is null.
        if (SymbolCache.FuturesByUnderlying.TryGetValue(data.ID, out futuresList) && futuresList != null)
        {
          foreach (SymbolCache.FuturesRecord futures in futuresList)
          {
            if (futures == null)
              continue;
            FuturesSymbol futuresSymbol = new FuturesSymbol()
            {
              IB_Symbol = string.Empty,
              IB_Exchange = string.Empty,
              IB_PrimaryExchange = string.Empty,
              IB_Multiplier = string.Empty,
              IB_TradingClass = string.Empty,
              Zenvirel_MarketCode = string.Empty,
              Zenvirel_UnderlyingMarketCode = string.Empty,
              Zenvirel_UnderlyingStockCode = string.Empty,
              T3_Group = string.Empty,
              SymbolManagerID = futures.ManagerId,
              PointValue = futures.PointValue,
              LotSize = futures.LotSize,
              MarketID = futures.MarketId,
              IB_Currency = futures.Currency,
              TickID = futures.TickId,
              IW_Market = futures.MarketCode,
              IW_Type = futures.TypeName,
              BrokerCostsID = futures.BrokerCostsId
            };
            if (!string.IsNullOrEmpty(futures.SearchNames))
            {
              // SearchNames is split on '|' with empty pieces dropped. For example, "A|B||" gives
              // ["A", "B"]. A value of only pipes yields nothing, so IW_Search is not assigned.
              string[] searchNames = futures.SearchNames.Split(new char[1]
              {
                '|'
              }, StringSplitOptions.RemoveEmptyEntries);
              if (searchNames.Length != 0)
              {
                futuresSymbol.IW_Search = new List<string>();
                futuresSymbol.IW_Search.AddRange((IEnumerable<string>) searchNames);
              }
            }
            if (symbolSelection.FuturesData == null)
              symbolSelection.FuturesData = new List<FuturesSymbol>();
            symbolSelection.FuturesData.Add(futuresSymbol);
          }
        }
        return symbolSelection;
      }
      catch (Exception ex)
      {
        Logger.DFIWBank.Error(ex);
        return (SymbolSelection) null;
      }
    }

    /// <summary>
    /// Fetches the preloaded list on each call and searches it linearly by ID. It returns null
    /// while a refresh runs, when the fetched object is not a List of PreloadedSymbolData, or when
    /// no row has the id, because BuildSelection returns null for a null row.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static SymbolSelection FindSelection(int id, BrokerOrderParameters orderParameters)
    {
      List<UnderlyingGrid.PreloadedSymbolData> symbols = (List<UnderlyingGrid.PreloadedSymbolData>) null;
      if (!SymbolCache.LoadingFlag.Value)
        symbols = UnderlyingGrid.GetPreloadedSymbols(SubscriptionState.DecodeString(1606637346, 9L, null, 7)) as List<UnderlyingGrid.PreloadedSymbolData>;
      if (symbols == null)
        return (SymbolSelection) null;
      return SymbolCache.BuildSelection(symbols.FirstOrDefault<UnderlyingGrid.PreloadedSymbolData>((Func<UnderlyingGrid.PreloadedSymbolData, bool>) (s => s.ID == id)), orderParameters);
    }

    /// <summary>
    /// Ids below 1 and ids absent from the map both yield DateTime.MinValue.
    /// </summary>
    public static DateTime GetFuturesExpiry(int id)
    {
      if (id < 1)
        return DateTime.MinValue;
      DateTime minValue;
      if (!SymbolCache.FuturesExpiryById.TryGetValue(id, out minValue))
        minValue = DateTime.MinValue;
      return minValue;
    }

    /// <summary>
    /// Same lookup rule as GetFuturesExpiry, applied to the options expiry map.
    /// </summary>
    public static DateTime GetOptionsExpiry(int id)
    {
      if (id < 1)
        return DateTime.MinValue;
      DateTime minValue;
      if (!SymbolCache.OptionsExpiryById.TryGetValue(id, out minValue))
        minValue = DateTime.MinValue;
      return minValue;
    }

    /// <summary>
    /// Id starts as column 4 of the symbol row and may be replaced through ConversionIds;
    /// BuildSelection copies it into BrokerCostsID.
    /// </summary>
    public sealed class SymbolRecord
    {
      public int Id;
      public string Symbol = string.Empty;
    }

    /// <summary>
    /// LoadSymbols overwrites the defaults of every field it reads. Only SearchSymbol and
    /// SearchMarket can keep their empty defaults, when their columns are null.
    /// </summary>
    public sealed class OptionsRecord
    {
      public int SymbolId;
      public int TickId;
      public int NumMonths;
      public int ChainStyles;
      public int BrokerCostsId;
      public int FilterMode;
      public int FilterLevel;
      public int MarketId;
      public int CategoryId = 4;
      public double PointValue = 1.0;
      public double LotSize = 1.0;
      public string SymbolCode = string.Empty;
      public string SearchSymbol = string.Empty;
      public string SearchMarket = string.Empty;
    }

    /// <summary>
    /// Currency, MarketCode, TypeName and SearchNames keep their empty defaults when the matching
    /// column is null or no currency entry exists.
    /// </summary>
    public sealed class FuturesRecord
    {
      public int ManagerId;
      public int MarketId;
      public int ContractId;
      public int TickId;
      public int BrokerCostsId;
      public double PointValue = 1.0;
      public double LotSize = 1.0;
      public string Currency = string.Empty;
      public string MarketCode = string.Empty;
      public string TypeName = string.Empty;
      public string SearchNames = string.Empty;
    }

    public static class EnumLookup
    {
      /// <summary>
      /// Compares the name case-sensitively against the text of each ItemKind value and returns the
      /// first match. A null or unmatched name returns Unknown.
      /// </summary>
      public static SymbolCache.ItemKind FindByName(string name)
      {
        foreach (SymbolCache.ItemKind kind in Enum.GetValues(typeof (SymbolCache.ItemKind)).Cast<SymbolCache.ItemKind>())
        {
          if (string.Equals(kind.ToString(), name))
            return kind;
        }
        return SymbolCache.ItemKind.Unknown;
      }
    }
  }
}
