/*
 * Loads security reference data from the MySQL symbol database, caches it per data feed and shows
 * it in a SuperGrid panel with its own cell formatting and styling. ReadDefaultValues fills the
 * default IDs and rebuilds SecurityInfoByID with dividend, futures and options flags.
 * PreloadSecurities then runs one large join per feed and stores the rows in PreloadedSecurities,
 * taking each row's flags from SecurityInfoByID, so it has to run after ReadDefaultValues to see
 * those flags. CreateColumns builds the columns, ReadSecuritiesFromPreloadedSecurities fills rows
 * from the cache in the same column order, and GetCellFormattedValue and GetCellStyle take the
 * grid's formatted-value and cell-style event arguments. Separately, UpdateLastUseDateForSymbols
 * collects use times in memory and WriteLastDateTimeUsedSymbols writes them in one transaction on
 * its own connection, with all shared state held in static concurrent dictionaries.
 */
namespace SymbolManagerConnector
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;

    using calneVo;
    using zalneBex;
    using beeUI;

    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;

    using MySql.Data.MySqlClient;

    using SymbolManagerConnector.Resources;

    /// <summary>
    /// The underlying grid.
    /// </summary>
    public static class UnderlyingGrid
    {
        #region Default values

        /// <summary>The default market ID.</summary>
        public static int DefaultMarketID
        {
            // Each default ID starts at 1 and changes only when a ReadDefaultValues query returns
            // an Int32; a failed query leaves the last value in place.
            get
            {
                return defaultMarketID;
            }
        }

        /// <summary>The default currency ID.</summary>
        public static int DefaultCurrencyID
        {
            get
            {
                return defaultCurrencyID;
            }
        }

        /// <summary>The default tick ID.</summary>
        public static int DefaultTickID
        {
            get
            {
                return defaultTickID;
            }
        }

        /// <summary>The default sector ID.</summary>
        public static int DefaultSectorID
        {
            get
            {
                return defaultSectorID;
            }
        }

        /// <summary>
        /// The read default values.
        /// </summary>
        /// <param name="db">
        /// The db.
        /// </param>
        /// <param name="canHaveOptions">
        /// The can have options.
        /// </param>
        /// <param name="optionsTable">
        /// The options table.
        /// </param>
        public static void ReadDefaultValues(MySqlConnection db, bool canHaveOptions = true, string optionsTable = "")
        {
            // With no open connection nothing is read: the default IDs keep their values and
            // SecurityInfoByID is left as it was, not cleared.
            if (db == null || db.State != ConnectionState.Open)
            {
                return;
            }

            // Admins and other users query the defaults through different statements; both paths
            // end in the shared rebuild of SecurityInfoByID below.
            if (calneVo.UserInfo.Admin)
            {
                using (var cmd = new MySqlCommand("SELECT market_id FROM bee_syminfo.users_sessions WHERE user_id=? ORDER BY dt_log DESC", db))
                {
                    try
                    {
                        // The unboxing cast only succeeds for a boxed Int32, so a null result (no
                        // matching row) or any other type throws and the catch keeps the previous
                        // value; ExecuteScalar takes the first row, which ORDER BY dt_log DESC
                        // makes the newest session.
                        defaultMarketID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }

                using (var cmd = new MySqlCommand("SELECT currency_id FROM  bee_syminfo.currency WHERE currency_name=?", db))
                {
                    try
                    {
                        defaultCurrencyID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }

                // The tick lookup has its name written into the query text and has no placeholder.
                using (
                    var cmd = new MySqlCommand("SELECT tick_id FROM bee_syminfo.tick WHERE tick_name='P'", db))
                {
                    try
                    {
                        defaultTickID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }

                using (var cmd = new MySqlCommand("SELECT sector_id FROM bee_syminfo.sector WHERE sector_name=?", db))
                {
                    try
                    {
                        defaultSectorID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }
            }
            else
            {
                // One parameter carrying the user's SymbolManagerID is created here and added to
                // each of the four commands below.
                var p = new MySqlParameter("?marketid", MySqlDbType.Int32);
                p.Value = calneVo.UserInfo.SymbolManagerID;

                // As in the admin branch, each result goes through an (int) unboxing cast inside
                // try/catch, so any failure leaves that default unchanged.
                using (var cmd = new MySqlCommand("SELECT market_name FROM  bee_syminfo.markets where market_id=?", db))
                {
                    cmd.Parameters.Add(p);
                    try
                    {
                        defaultMarketID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }

                using (var cmd = new MySqlCommand("SELECT currency_name FROM bee_syminfo.currency where currency_id=?", db))
                {
                    cmd.Parameters.Add(p);
                    try
                    {
                        defaultCurrencyID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }

                using (var cmd = new MySqlCommand("SELECT tick_name FROM bee_syminfo.tick where tick_id=?", db))
                {
                    cmd.Parameters.Add(p);
                    try
                    {
                        defaultTickID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }

                using (var cmd = new MySqlCommand("SELECT sector_name FROM  bee_syminfo.sector where sector_id=?", db))
                {
                    cmd.Parameters.Add(p);
                    try
                    {
                        defaultSectorID = (int)cmd.ExecuteScalar();
                    }
                    catch
                    {
                        // keep the previous default
                    }
                }
            }

            // The map is emptied and rebuilt: only IDs listed in securities_categorized get an
            // entry, each starting with all flags false, and the later queries only set flags on
            // those entries. Unlike the default-ID queries, these reads have no try/catch, so a
            // database error propagates to the caller and leaves the map holding whatever was
            // added before it.
            SecurityInfoByID.Clear();
            using (var cmd = new MySqlCommand(@"select security_id from securities_categorized order by security_id", db))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var id = r.GetInt32(0);
                    var info = new SecurityInfo();
                    // Because the update function returns the new object, a repeated ID just gets
                    // a fresh entry with all flags false.
                    SecurityInfoByID.AddOrUpdate(id, info, (i, securityInfo) => info);
                }

                // Each reader is closed before the next command runs on the same connection,
                // because a MySqlConnection allows only one open reader at a time.
                r.Close();
            }

            using (var cmd = new MySqlCommand(@"select security_id from securities_dividends", db))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var id = r.GetInt32(0);

                    SecurityInfo info;
                    // Dividend rows whose ID is not in securities_categorized are ignored, since
                    // only existing entries are updated; several dividend rows for one security
                    // just set the flag again.
                    if (SecurityInfoByID.TryGetValue(id, out info) && info != null)
                    {
                        info.HasDividends = true;
                    }
                }

                r.Close();
            }

            using (var cmd = new MySqlCommand(@"select security_id from securities_futures", db))
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var id = r.GetInt32(0);

                    SecurityInfo info;
                    if (SecurityInfoByID.TryGetValue(id, out info) && info != null)
                    {
                        info.HasFutures = true;
                    }
                }

                r.Close();
            }

            // With options allowed and no options table named, a security is marked when it
            // appears as an underlyingID in securities_options; with canHaveOptions false every
            // HasOptions stays false.
            if (canHaveOptions && string.IsNullOrEmpty(optionsTable))
            {
                using (var cmd = new MySqlCommand(@"select distinct(underlyingID) from securities_options", db))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var id = r.GetInt32(0);

                        SecurityInfo info;
                        if (SecurityInfoByID.TryGetValue(id, out info) && info != null)
                        {
                            info.HasOptions = true;
                        }
                    }

                    r.Close();
                }
            }

            // Determine which securities belong to the universe of the given options table
            if (canHaveOptions && !string.IsNullOrEmpty(optionsTable))
            {
                // temp collects every tableID whose tableName equals optionsTable; the table name
                // is bound as a parameter, not spliced into the text.
                var temp = new List<int>();

                using (var cmd = new MySqlCommand(@"select tableID from _universes where tableName = @tableName", db))
                {
                    cmd.Parameters.AddWithValue("@tableName", optionsTable);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            temp.Add(r.GetInt32(0));
                        }

                        r.Close();
                    }
                }

                // Each _universes row overwrites HasOptions for its underlying security with
                // whether its tableID is in temp, so for a security listed under several tables
                // the row read last decides. E.g. with temp = {4}, a security whose only row has
                // tableID 4 becomes true and one whose only row has tableID 2 becomes false;
                // securities with no row keep false from the rebuild above.
                using (var cmd = new MySqlCommand(@"select tableID,underlyingID from _universes", db))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var securityID = r.GetInt32(1);
                        var tableID = r.GetInt32(0);

                        SecurityInfo info;
                        if (SecurityInfoByID.TryGetValue(securityID, out info) && info != null)
                        {
                            info.HasOptions = temp.Contains(tableID);
                        }
                    }

                    r.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// The create columns.
        /// </summary>
        /// <param name="pnl">
        /// The pnl.
        /// </param>
        /// <param name="f">
        /// The f.
        /// </param>
        public static void CreateColumns(GridPanel pnl, Font f)
        {
            // A null panel or font means no columns are created.
            if (pnl == null || f == null)
            {
                return;
            }

            // The order of this list is the column order that
            // ReadSecuritiesFromPreloadedSecurities relies on when it builds each row's value
            // array; it is not the SecuritiesColumns enum order (EXPIRY is fifth here but fourth
            // in the enum). Symbol and name are frozen so they stay in view when scrolling
            // sideways, the three boolean columns render as check boxes, and owner plus the five
            // ID columns are hidden but still hold values that SetPredefinedOnlyVisibility and
            // GetCellStyle read.
            var g = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.SYMBOL, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, Frozen = true, MinWidth = 50, HeaderText = Columns.SYMBOL, 
                }, 
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.NAME, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, Frozen = true, MinWidth = 50, HeaderText = Columns.NAME, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.MARKET, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.MARKET, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CATEGORY, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.CATEGORY, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.EXPIRY, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.EXPIRY, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CURRENCY, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.CURRENCY, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.SECTOR, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.SECTOR, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.HAS_OPTIONS, 
                    Alignment = Alignment.MiddleCenter, 
                    AutoSize = true, 
                    ReadOnly = true, 
                    HeaderText = Columns.HASOPTIONS, 
                    RenderType = typeof(GridCheckBoxXEditControl)
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.ISIN, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, MinWidth = 50, HeaderText = Columns.ISIN, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.POINT_VALUE, Alignment = Alignment.MiddleRight, AutoSize = true, ReadOnly = true, MinWidth = 50, HeaderText = Columns.POINT_VALUE, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.LOT_SIZE, Alignment = Alignment.MiddleRight, AutoSize = true, ReadOnly = true, MinWidth = 50, HeaderText = Columns.LOT_SIZE, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.TICK, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.TICK, 
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.USE_BIDASK, 
                    Alignment = Alignment.MiddleCenter, 
                    AutoSize = true, 
                    ReadOnly = true, 
                    HeaderText = Columns.USE_BIDASK, 
                    RenderType = typeof(GridCheckBoxXEditControl)
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.OWNER, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.OWNER, IsVisible = false
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CATEGORY_ID, 
                    Alignment = Alignment.MiddleLeft, 
                    AutoSize = true, 
                    ReadOnly = true, 
                    HeaderText = Columns.CATEGORY_ID, 
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.MARKET_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.MARKET_ID, IsVisible = false
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.SECTOR_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.SECTOR_ID, IsVisible = false
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.CURRENCY_ID, 
                    Alignment = Alignment.MiddleLeft, 
                    AutoSize = true, 
                    ReadOnly = true, 
                    HeaderText = Columns.CURRENCY_ID, 
                    IsVisible = false
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.TICK_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = Columns.TICK_ID, IsVisible = false
                },
                new GenericColumnTag
                {
                    columnID = SecuritiesColumns.TOTAL_RETURN, 
                    Alignment = Alignment.MiddleCenter, 
                    AutoSize = true, 
                    ReadOnly = true, 
                    HeaderText = Columns.TOTAL_RETURN, 
                    RenderType = typeof(GridCheckBoxXEditControl)
                }
            };

            // GetCellFormattedValue and GetCellStyle later identify a cell's column by the
            // GenericColumnTag found in GridColumn.Tag, using its columnID.
            GenericColumnTag.CreateColumns(pnl, g, f);
        }

        /// <summary>
        /// The has preloaded data.
        /// </summary>
        /// <param name="datafeedName">
        /// The datafeed name.
        /// </param>
        /// <returns>
        /// The has preloaded data.
        /// </returns>
        public static bool HasPreloadedData(string datafeedName)
        {
            // True once a PreloadSecurities run for this feed has stored its list, even an empty
            // one; false while a run is in progress or after a failed run, because
            // PreloadSecurities removes the entry first. A null name makes ConcurrentDictionary
            // throw.
            return PreloadedSecurities.ContainsKey(datafeedName);
        }

        /// <summary>
        /// The preload securities.
        /// </summary>
        /// <param name="db">
        /// The db.
        /// </param>
        /// <param name="datafeedName">
        /// The datafeed name.
        /// </param>
        /// <param name="requiredBrokerTable">
        /// The required broker table.
        /// </param>
        /// <param name="brokerSymbolSelection">
        /// The broker symbol selection.
        /// </param>
        public static void PreloadSecurities(
            MySqlConnection db, string datafeedName, string requiredBrokerTable = "", string brokerSymbolSelection = "")
        {
            // Without a feed name or an open connection the existing cache entry is left
            // untouched.
            if (string.IsNullOrEmpty(datafeedName) || db == null || db.State != ConnectionState.Open)
            {
                return;
            }

            List<PreloadedSymbolData> tmpdata;
            // The old list is dropped before querying, so if anything below throws the feed ends
            // up with no cache entry rather than stale data.
            PreloadedSecurities.TryRemove(datafeedName, out tmpdata);

            try
            {
                string cmdString;

                // The broker-symbol variants are used only when both the broker table and the
                // selection are given; requiredBrokerTable itself appears in no query text and
                // only switches the query.
                if (string.IsNullOrEmpty(requiredBrokerTable) || string.IsNullOrEmpty(brokerSymbolSelection))
                {
                    if (calneVo.UserInfo.Admin)
                    {
                        // Every variant returns 21 columns in a fixed order that the reader loop
                        // reads by index: 0 id, 1 symbol, 2 name, 3 point value, 4 lot size, 5
                        // category, 6 market, 7 sector, 8 currency, 9 hasOptions, 10 isin, 11
                        // tick, 12 expiry, 13 useBidAsk, 14 owner, 15 to 19 the five IDs, 20
                        // totalReturn. Point value is point_value times multiplier rounded to
                        // @pointdigits decimals, e.g. 0.00001234567 × 100 = 0.001234567, returned
                        // as 0.001235 at 6 digits.
                        cmdString =
                            @"SELECT s.security_id, symbol, names.`name__name__` AS name,ROUND(point_value * multiplier,@pointdigits) AS 'Point Value',@lotsizestring AS 'Lot Size',categories.`category__category_name__` AS 'Asset Category',markets.`market__market_name__` AS 'Exchange',sectors.`sector__sector_name__` AS 'Sector',currencies.`currency__currency_name__` AS 'Currency',securities.hasOptions,securities.isin,ticks.`tick__tick_name__` AS 'Reg. Tick',dateOfExpiration,useBidAsk,securities.owner,s.category_id,s.market_id,s.sector_id,securities.currency_id,securities.tick_id,securities.totalReturn
      FROM bee_syminfo.securities_info AS s 
      LEFT JOIN securities ON securities.id = s.security_id 
      LEFT JOIN `names` ON `names`.id = securities.name_id 
      LEFT JOIN categories ON categories.id = s.category_id 
      LEFT JOIN markets ON markets.id = s.market_id 
      LEFT JOIN sectors ON sectors.id = s.sector_id 
      LEFT JOIN currencies ON currencies.id = securities.currency_id 
      LEFT JOIN ticks ON ticks.id = securities.tick_id;";
                    }
                    else
                    {
                        cmdString =
                            string.Format(
                                @"SELECT s.security_id, symbol, names.`name__name__` AS name,ROUND(point_value * multiplier,@pointdigits) AS 'Point Value',@lotsizestring AS 'Lot Size',categories.`category__category_name__` AS 'Asset Category',markets.`market__market_name__` AS 'Exchange',sectors.`sector__sector_name__` AS 'Sector',currencies.`currency__currency_name__` AS 'Currency',securities.hasOptions,securities.isin,ticks.`tick__tick_name__` AS 'Reg. Tick',dateOfExpiration,useBidAsk,securities.owner,s.category_id,s.market_id,s.sector_id,securities.currency_id,securities.tick_id,securities.totalReturn
      FROM bee_syminfo.securities_info AS s 
      LEFT JOIN securities ON securities.id = s.security_id 
      LEFT JOIN `names` ON `names`.id = securities.name_id 
      LEFT JOIN categories ON categories.id = s.category_id 
      LEFT JOIN markets ON markets.id = s.market_id 
      LEFT JOIN sectors ON sectors.id = s.sector_id 
      LEFT JOIN currencies ON currencies.id = securities.currency_id 
      LEFT JOIN ticks ON ticks.id = securities.tick_id;",
                                calneVo.UserInfo.SymbolManagerID);
                    }
                }
                else
                {
                    if (calneVo.UserInfo.Admin)
                    {
                        // Here the symbol is the comma-joined distinct broker symbols marked
                        // selected = 1 for the @dataSource feed; when none is selected it falls
                        // back to the security's symbol in security_symbols for the same data
                        // source. The unfiltered join can return more than one row per security
                        // when several security_symbols rows match it.
                        cmdString =
                                @"SELECT s.security_id, ifnull(tblFilteredBySelection.brokerSymbol,tblUnfiltered.symbol) AS symbol, names.`name__name__` AS name,ROUND(point_value * multiplier,@pointdigits) AS 'Point Value',@lotsizestring AS 'Lot Size',categories.`category__category_name__` AS 'Asset Category',markets.`market__market_name__` AS 'Exchange',sectors.`sector__sector_name__` AS 'Sector',currencies.`currency__currency_name__` AS 'Currency',securities.hasOptions,securities.isin,ticks.`tick__tick_name__` AS 'Reg. Tick',dateOfExpiration,useBidAsk,securities.owner,s.category_id,s.market_id,s.sector_id,securities.currency_id,securities.tick_id,securities.totalReturn
      FROM bee_syminfo.securities_info AS s 
      LEFT JOIN securities ON securities.id = s.security_id 
      LEFT JOIN `names` ON `names`.id = securities.name_id 
      LEFT JOIN categories ON categories.id = s.category_id 
      LEFT JOIN markets ON markets.id = s.market_id 
      LEFT JOIN sectors ON sectors.id = s.sector_id 
      LEFT JOIN currencies ON currencies.id = securities.currency_id 
      LEFT JOIN ticks ON ticks.id = securities.tick_id 
 LEFT JOIN security_symbols AS tblUnfiltered ON tblUnfiltered.security_id = s.security_id and tblUnfiltered.dataSource = @dataSource
 LEFT JOIN (SELECT security_id,group_concat(DISTINCT brokerSymbol) AS brokerSymbol FROM security_symbols WHERE dataSource = @dataSource and selected = 1 GROUP BY security_id) AS tblFilteredBySelection ON tblFilteredBySelection.security_id = s.security_id;";
                    }
                    else
                    {
                        // bs gives each security that has symbols for @dataSource a comma-joined
                        // list of its distinct broker symbols from tbl1; tbl2, the rows at that
                        // security's highest priority (maxid+1 = priority+1 holds exactly when
                        // priority equals the maximum), joins to it only on security ID.
                        // Securities with no symbol for the feed get a NULL symbol from the outer
                        // join.
                        cmdString =
                            @"SELECT s.security_id, bs.brokersymbol AS symbol, names.`name__name__` AS name,ROUND(point_value * multiplier,@pointdigits) AS 'Point Value',@lotsizestring AS 'Lot Size',categories.`category__category_name__` AS 'Asset Category',markets.`market__market_name__` AS 'Exchange',sectors.`sector__sector_name__` AS 'Sector',currencies.`currency__currency_name__` AS 'Currency',securities.hasOptions,securities.isin,ticks.`tick__tick_name__` AS 'Reg. Tick',dateOfExpiration,useBidAsk,securities.owner,s.category_id,s.market_id,s.sector_id,securities.currency_id,securities.tick_id,securities.totalReturn
      FROM bee_syminfo.securities_info AS s 
      LEFT JOIN securities ON securities.id = s.security_id 
      LEFT JOIN `names` ON `names`.id = securities.name_id 
      LEFT JOIN categories ON categories.id = s.category_id 
      LEFT JOIN markets ON markets.id = s.market_id 
      LEFT JOIN sectors ON sectors.id = s.sector_id 
      LEFT JOIN currencies ON currencies.id = securities.currency_id 
      LEFT JOIN ticks ON ticks.id = securities.tick_id
      LEFT JOIN (SELECT tbl1.securityID, group_concat(DISTINCT(tbl1.brokerSymbol)) AS brokerSymbol 
                 FROM 
                    (SELECT security_id AS securityID,brokersymbol FROM security_symbols WHERE dataSource = @dataSource) AS tbl1
	                    JOIN (select maxt.security_id AS securityID,maxt.brokerSymbol AS brokersymbol FROM
	                    (SELECT t1.maxid AS maxid, sm.security_id,sm.brokersymbol, sm.priority FROM
		                    (SELECT security_id,MAX(priority) AS maxid FROM bee_syminfo.security_symbols WHERE dataSource = @dataSource GROUP BY security_id) AS t1
		                    LEFT JOIN
		                    (SELECT security_id,brokersymbol,priority FROM bee_syminfo.security_symbols WHERE dataSource = @dataSource ORDER BY security_id,brokerSymbol) AS sm
		                    ON sm.security_id = t1.security_id) AS maxt
                    WHERE maxt.maxid+1 = maxt.priority+1) AS tbl2 ON tbl1.securityID = tbl2.securityID GROUP BY tbl1.securityID) AS bs ON bs.securityID = s.security_id;";
                    }
                }

                var data = new List<PreloadedSymbolData>();

                // @dataSource is bound to brokerSymbolSelection for every variant, @pointdigits to
                // the 6-digit rounding constant and @lotsizestring to 1.0, so the Lot Size column
                // holds the same constant on every row.
                using (var cmd = new MySqlCommand(cmdString, db) { Parameters = { new MySqlParameter("@dataSource", brokerSymbolSelection), new MySqlParameter("@pointdigits", PointValueDigits), new MySqlParameter("@lotsizestring", LotSize) } })
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        var data1 = new PreloadedSymbolData();
                        data1.ID = r.GetInt32(0);
                        // Info comes from the map built by ReadDefaultValues; a security absent
                        // there gets null Info, and with it HasOptions false and no dividend
                        // styling.
                        SecurityInfoByID.TryGetValue(data1.ID, out data1.Info);
                        // GetString and GetInt32 throw on NULL, so a row with a NULL symbol, name,
                        // category, market, sector, currency, tick, flag or ID column aborts the
                        // whole loop; the catch below logs it and the feed is left without a cache
                        // entry. Only isin (10) and expiry (12) are checked for NULL first.
                        data1.Symbol = r.GetString(1);
                        data1.Name = r.GetString(2);
                        data1.MarketName = r.GetString(6);
                        data1.CategoryName = r.GetString(5);
                        data1.Expiry = null;
                        data1.CurrencyName = r.GetString(8);
                        data1.SectorName = r.GetString(7);
                        // The query's own hasOptions column (index 9) is not read; the flag comes
                        // from SecurityInfo, which follows canHaveOptions and the options-table
                        // rules of ReadDefaultValues.
                        data1.HasOptions = data1.Info != null && data1.Info.HasOptions;
                        data1.Isin = null;
                        data1.PointValue = r.GetDouble(3);
                        data1.LotSize = r.GetDouble(4);
                        data1.TickName = r.GetString(11);
                        // Integer flag columns become bools by comparison with zero, e.g. 2 gives
                        // true and 0 gives false.
                        data1.UseBidAsk = r.GetInt32(13) != 0;
                        data1.Owner = r.GetInt32(14);
                        data1.CategoryID = r.GetInt32(15);
                        data1.MarketID = r.GetInt32(16);
                        data1.SectorID = r.GetInt32(17);
                        data1.CurrencyID = r.GetInt32(18);
                        data1.TickID = r.GetInt32(19);
                        if (!r.IsDBNull(10))
                        {
                            data1.Isin = r.GetString(10);
                        }

                        if (!r.IsDBNull(12))
                        {
                            data1.Expiry = r.GetDateTime(12);
                        }

                        data1.TotalReturn = r.GetInt32(20) != 0;
                        data.Add(data1);
                    }

                    r.Close();
                }

                // The finished list is published in one step, so readers see either no entry or
                // the complete list, never a half-filled one.
                PreloadedSecurities.AddOrUpdate(datafeedName, data, (s, existing) => data);
            }
            catch (Exception e)
            {
                Logger.SymbolManager.Error(e);
            }
        }

        /// <summary>
        /// The get preloaded symbols.
        /// </summary>
        /// <param name="datafeedName">
        /// The datafeed name.
        /// </param>
        /// <returns>
        /// </returns>
        public static List<PreloadedSymbolData> GetPreloadedSymbols(string datafeedName)
        {
            // A null or empty feed name returns null without refreshing the options color.
            if (string.IsNullOrEmpty(datafeedName))
            {
                return null;
            }

            List<PreloadedSymbolData> s;

            try
            {
                // OptionsColor is refreshed from the current Metro canvas: a light canvas (red
                // channel above 127, e.g. 240) gets dark blue text, a dark one (e.g. 30) light sky
                // blue. A failure here is only logged and the previous color stays.
                var metroParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
                OptionsColor = metroParameters.CanvasColor.R > 127 ? Color.DarkBlue : Color.LightSkyBlue;
            }
            catch (Exception e)
            {
                Logger.SymbolManager.Error(e);
            }

            // Null when the feed has no entry; otherwise the cached list itself is returned, so
            // changes made to it show up in later reads and grid fills.
            return PreloadedSecurities.TryGetValue(datafeedName, out s) ? s : null;
        }

        /// <summary>
        /// The read securities from preloaded securities.
        /// </summary>
        /// <param name="pnl">
        /// The pnl.
        /// </param>
        /// <param name="datafeedName">
        /// The datafeed name.
        /// </param>
        /// <returns>
        /// The read securities from preloaded securities.
        /// </returns>
        public static bool ReadSecuritiesFromPreloadedSecurities(GridPanel pnl, string datafeedName)
        {
            if (pnl == null || string.IsNullOrEmpty(datafeedName))
            {
                return false;
            }

            List<PreloadedSymbolData> data;
            // A feed that was never preloaded, or whose last preload failed, has no entry and
            // yields false without touching the panel.
            PreloadedSecurities.TryGetValue(datafeedName, out data);
            if (data == null)
            {
                return false;
            }

            try
            {
                var metroParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
                // The options color is refreshed the same way as in GetPreloadedSymbols, so
                // GetCellStyle colors names to match the current theme.
                OptionsColor = metroParameters.CanvasColor.R > 127 ? Color.DarkBlue : Color.LightSkyBlue;

                // Clearing and refilling happen between BeginDataUpdate and EndDataUpdate so the
                // grid handles the rows as one batch.
                pnl.BeginDataUpdate();
                pnl.Rows.Clear();

                foreach (var d in data)
                {
                    // Values are positional and follow the column list in CreateColumns (20
                    // entries, EXPIRY fifth, HAS_OPTIONS eighth), not the SecuritiesColumns enum;
                    // changing one order without the other shifts values into the wrong columns.
                    var objects = new object[]
                        {
                            d.Symbol, d.Name, d.MarketName, d.CategoryName, d.Expiry, d.CurrencyName, d.SectorName, d.HasOptions, d.Isin, 
                            d.PointValue, d.LotSize, d.TickName, d.UseBidAsk, d.Owner, d.CategoryID, d.MarketID, d.SectorID, d.CurrencyID, d.TickID, d.TotalReturn
                        };

                    var row = new GridRowExt(objects);
                    // Tag, RowID and SecurityID all carry the security ID; GetCellStyle casts Tag
                    // back to int to look up dividend info, while SetPredefinedOnlyVisibility
                    // reads the hidden owner cell rather than OnwerID.
                    row.Tag = d.ID;
                    row.RowID = d.ID;
                    row.SecurityID = d.ID;
                    row.SecurityName = d.Name;
                    row.OnwerID = d.Owner;
                    pnl.Rows.Add(row);
                }

                pnl.EndDataUpdate();
                // Column widths are fitted once, after all rows are in.
                GridStyle.AutoSizeColumns(pnl, null);
                
                return true;
            }
            catch (Exception e)
            {
                Logger.SymbolManager.Error(e);
                // Any error while filling is logged and reported as false; rows added before the
                // error stay in the panel.
                return false;
            }
        }

        /// <summary>
        /// The get cell formatted value.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        public static void GetCellFormattedValue(GridGetCellFormattedValueEventArgs e)
        {
            // Each link from the event down to the column's GenericColumnTag must be present; any
            // missing link leaves the formatted value as the grid produced it.
            if (e == null)
            {
                return;
            }

            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }

            if (e.GridCell.GridColumn == null)
            {
                return;
            }

            if (e.GridPanel == null)
            {
                return;
            }

            var f = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (f == null)
            {
                return;
            }

            DateTime? d;

            // Only the expiry column is reformatted: a null or non-DateTime value becomes an empty
            // string, and a date uses the current culture's short date pattern ("d") with no time
            // part.
            switch ((SecuritiesColumns)f.columnID)
            {
                case SecuritiesColumns.EXPIRY:
                    d = e.GridCell.Value as DateTime?;
                    e.FormattedValue = !d.HasValue ? string.Empty : d.Value.ToString("d");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The get cell style.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        public static void GetCellStyle(DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.Style == null)
            {
                return;
            }

            if (e.GridCell == null)
            {
                return;
            }

            if (e.GridCell.GridRow == null)
            {
                return;
            }

            if (e.GridCell.GridColumn == null)
            {
                return;
            }

            // Selected styles are returned unchanged so the selection highlight is not overridden
            // by expiry or name styling.
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    return;
            }

            var ownerID = -1;
            var hasOptions = false;
            var hasDividends = false;
            var dt = default(DateTime?);

            // Flags come from a PreloadedSymbolData in the row's Tag when one is there; otherwise
            // owner, options and expiry are read from the row's own cells through beeSuperGrid and
            // the dividend flag from SecurityInfoByID.
            var sec = e.GridCell.GridRow.Tag as PreloadedSymbolData;
            if (sec != null)
            {
                ownerID = sec.Owner;
                hasOptions = sec.HasOptions;
                hasDividends = sec.Info != null && sec.Info.HasDividends;
                dt = sec.Expiry;
            }
            else
            {
                var gridControl = e.GridCell.SuperGrid as beeSuperGrid;
                if (gridControl != null)
                {
                    // When the grid is not a beeSuperGrid, ownerID stays -1, hasOptions false and
                    // expiry null.
                    ownerID = gridControl.ReadPSettingValue(e.GridCell.GridRow, SecuritiesColumns.OWNER, ownerID);
                    hasOptions = gridControl.ReadPSettingValue(e.GridCell.GridRow, SecuritiesColumns.HAS_OPTIONS, false);

                    var columnCell = gridControl.GetCell(e.GridCell.GridRow, SecuritiesColumns.EXPIRY);
                    dt = columnCell != null ? columnCell.Value as DateTime? : null;
                }

                int securityID;
                try
                {
                    // Rows filled by ReadSecuritiesFromPreloadedSecurities carry the boxed int
                    // security ID in Tag; a null or non-int Tag throws here and maps to -1, which
                    // gets no dividend flag unless SecurityInfoByID holds that key.
                    securityID = (int)e.GridCell.GridRow.Tag;
                }
                catch
                {
                    securityID = -1;
                }

                SecurityInfo info;
                hasDividends = SecurityInfoByID.TryGetValue(securityID, out info) && info != null && info.HasDividends;
            }

            // An expiry earlier than local now overrides all other styling, for every cell of the
            // row: gray background on both gradient colors and the text color that InverseBW
            // derives from that gray, then return.
            if (dt.HasValue && dt.Value < DateTime.Now)
            {
                e.Style.Background.Color1 = ExpiredColor;
                e.Style.Background.Color2 = ExpiredColor;
                e.Style.TextColor = calneVo.Extensions.InverseBW(ExpiredColor);
                return;
            }

            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            // Options color, bold and italic apply to the name column only.
            if ((SecuritiesColumns)tag.columnID != SecuritiesColumns.NAME)
            {
                return;
            }

            if (hasOptions)
            {
                e.Style.TextColor = OptionsColor;
            }

            // For an admin, names owned by anyone but their SymbolManagerID are bold; for other
            // users only their own are. E.g. with SymbolManagerID 12, owner 12 is bold for a user
            // but not for an admin, owner 5 the reverse, and an unknown owner (-1) is bold only
            // for an admin.
            if (calneVo.UserInfo.Admin)
            {
                if (ownerID != calneVo.UserInfo.SymbolManagerID)
                {
                    e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
                }
            }
            else if (ownerID == calneVo.UserInfo.SymbolManagerID)
            {
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Bold);
            }

            if (hasDividends)
            {
                // Italic is OR-ed into the current style, so a name can be both bold and italic.
                e.Style.Font = new Font(e.Style.Font, e.Style.Font.Style | FontStyle.Italic);
            }
        }

        /// <summary>
        /// The has options.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        /// <returns>
        /// The has options.
        /// </returns>
        public static bool HasOptions(GridRowExt row)
        {
            // False for a null row or one not in a beeSuperGrid; otherwise the HAS_OPTIONS cell is
            // read with false passed as the fallback.
            if (row == null)
            {
                return false;
            }

            if (!(row.SuperGrid is beeSuperGrid grid))
            {
                return false;
            }

            return grid.ReadPSettingValue(row, SecuritiesColumns.HAS_OPTIONS, false);
        }

        /// <summary>
        /// The set predefined only visibility.
        /// </summary>
        /// <param name="pnl">
        /// The pnl.
        /// </param>
        /// <param name="predefinedOnly">
        /// The predefined only.
        /// </param>
        public static void SetPredefinedOnlyVisibility(GridPanel pnl, bool predefinedOnly)
        {
            if (pnl == null)
            {
                return;
            }

            // Nothing changes unless the grid is a beeSuperGrid that has an OWNER column in this
            // panel.
            if (!(pnl.SuperGrid is beeSuperGrid grid))
            {
                return;
            }

            var owner = grid.GetColumn(SecuritiesColumns.OWNER, pnl) as GridColumn;
            if (owner == null)
            {
                return;
            }

            pnl.BeginDataUpdate();

            try
            {
                // With predefinedOnly a row stays visible only if its owner value is negative,
                // e.g. -1 visible and 12 hidden; a row whose owner cell is missing or null is
                // skipped and keeps its current visibility.
                if (predefinedOnly)
                {
                    foreach (var gridElement in pnl.Rows)
                    {
                        var row = gridElement as GridRow;
                        if (row == null)
                        {
                            continue;
                        }

                        var c = row.Cells[owner];
                        if (c == null || c.Value == null)
                        {
                            continue;
                        }

                        var intValue = -1;
                        try
                        {
                            // A value that is not a boxed int throws and counts as -1, which keeps
                            // the row visible.
                            intValue = (int)c.Value;
                        }
                        catch
                        {
                            intValue = -1;
                        }

                        row.Visible = intValue < 0;
                    }
                }
                else
                {
                    // Without predefinedOnly every row is shown again, whatever its owner.
                    foreach (var gridElement in pnl.Rows)
                    {
                        var row = gridElement as GridRow;
                        if (row == null)
                        {
                            continue;
                        }

                        row.Visible = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Main.Error(e);
            }
            finally
            {
                // EndDataUpdate runs even after an error so the panel does not stay in update
                // mode.
                pnl.EndDataUpdate();
            }
        }

        /// <summary>
        /// The update last use date for symbols.
        /// </summary>
        /// <param name="symbolsIDs">
        /// The symbols ids.
        /// </param>
        public static void UpdateLastUseDateForSymbols(IList<int> symbolsIDs)
        {
            if (symbolsIDs == null || symbolsIDs.Count < 1)
            {
                return;
            }

            // One UTC timestamp is taken per call, so all IDs in a call share it and a repeated ID
            // simply takes the newer time; nothing in this class removes entries from the
            // dictionary.
            var curDateTime = DateTime.UtcNow;

            foreach (var id in symbolsIDs)
            {
                LastSymbolUseTime.AddOrUpdate(id, curDateTime, (i, time) => curDateTime);
            }
        }

        /// <summary>
        /// The write last date time used symbols.
        /// </summary>
        /// <param name="abortFlag">
        /// The abort flag.
        /// </param>
        public static void WriteLastDateTimeUsedSymbols(ref ThreadSafeBool abortFlag)
        {
            // Nothing is written, and no connection is opened, while no use time has been
            // recorded.
            if (LastSymbolUseTime == null || LastSymbolUseTime.Count < 1)
            {
                return;
            }

            // Environment.TickCount is sampled so the elapsed milliseconds can be logged at the
            // end.
            var tickCount = Environment.TickCount;

            var manualException = false;
            // A dedicated symbol-manager connection comes from GetConnection and is disposed at
            // the end of this block; without an open one the method returns without logging.
            using (var connection = GetConnection())
            {
                if (connection == null || connection.State != ConnectionState.Open)
                {
                    return;
                }

                using (var cmd = new MySqlCommand(@"UPDATE bee_syminfo.securities_info SET lastUsed=CURRENT_TIMESTAMP WHERE security_id=?", connection))
                {
                    cmd.Parameters.Add(new MySqlParameter("?id", MySqlDbType.Int32));
                    cmd.Prepare();
                }

                // All updates run in one POTransaction: on any exception it is rolled back, so
                // none of this round's rows are kept, and the error is logged.
                using (var trans = new POTransaction(connection))
                {
                    try
                    {
                        using (var cmd = new MySqlCommand(@"UPDATE bee_syminfo.securities_info SET lastUsed=? WHERE security_id=?", connection))
                        {
                            var p1 = new MySqlParameter("?param1", MySqlDbType.Int32);
                            var p2 = new MySqlParameter("?param2", MySqlDbType.DateTime);

                            // Parameters are added in the order of the placeholders in the text:
                            // the DateTime p2 for lastUsed first, then the Int32 p1 for
                            // security_id; their names are not used by the text.
                            cmd.Parameters.Add(p2);
                            cmd.Parameters.Add(p1);

                            // The whole dictionary is written on each call, including IDs written
                            // in earlier calls, and the stored UTC times go into lastUsed as they
                            // are.
                            foreach (var keyValue in LastSymbolUseTime)
                            {
                                // The abort flag is checked before each row; on abort the loop
                                // stops and the rows already updated are still committed below.
                                if (abortFlag != null && abortFlag.Value)
                                {
                                    manualException = true;
                                    break;
                                }

                                p1.Value = keyValue.Key;
                                p2.Value = keyValue.Value;
                                cmd.ExecuteNonQuery();
                            }
                        }

                        trans.Commit();
                    }
                    catch (Exception e)
                    {
                        trans.Rollback();
                        Logger.SymbolManager.Error(e);
                    }
                }

                connection.Close();
            }

            // The logged count is the dictionary size, not the number of rows actually written
            // when the run was aborted.
            tickCount = Environment.TickCount - tickCount;
            if (manualException)
            {
                Logger.SymbolManager.InfoFormat("Done writing last used date for {0} performed in {1} ms (premature exit)", LastSymbolUseTime.Count, tickCount);
            }
            else
            {
                Logger.SymbolManager.InfoFormat("Done writing last used date for {0} performed in {1} ms", LastSymbolUseTime.Count, tickCount);
            }
        }

        /// <summary>
        /// The get connection.
        /// </summary>
        /// <returns>
        /// </returns>
        private static MySqlConnection GetConnection()
        {
            // The build date is passed in DateTime.ToBinary form and the revision as an
            // invariant-culture string, together with the forced SYMBOL_MANAGER permission set.
            var buildDate = calneVo.Misc.ThisAssemblyWrite();
            var rev = Tools.CurrentRevision();

            return
                Connection.GetConnection(
                    Connection.ForcedDBPermissions.SYMBOL_MANAGER, rev.ToString(CultureInfo.InvariantCulture), buildDate.ToBinary());
        }

        #region Properties

        /// <summary>
        /// The SecurityInfo class.
        /// </summary>
        public class SecurityInfo
        {
            /// <summary>The has dividends.</summary>
            public bool HasDividends;

            /// <summary>The has futures.</summary>
            public bool HasFutures;

            /// <summary>The has options.</summary>
            public bool HasOptions;
        }

        /// <summary>
        /// The PreloadedSymbolData class.
        /// </summary>
        public class PreloadedSymbolData
        {
            /// <summary>The id.</summary>
            public int ID;

            /// <summary>The info.</summary>
            public SecurityInfo Info;

            /// <summary>The symbol.</summary>
            public string Symbol;

            /// <summary>The name.</summary>
            public string Name;

            /// <summary>The market name.</summary>
            public string MarketName;

            /// <summary>The category name.</summary>
            public string CategoryName;

            /// <summary>The expiry.</summary>
            public DateTime? Expiry;

            /// <summary>The currency name.</summary>
            public string CurrencyName;

            /// <summary>The sector name.</summary>
            public string SectorName;

            /// <summary>The has options.</summary>
            public bool HasOptions;

            /// <summary>The isin.</summary>
            public string Isin;

            /// <summary>The point value.</summary>
            public double PointValue;

            /// <summary>The lot size.</summary>
            public double LotSize;

            /// <summary>The tick name.</summary>
            public string TickName;

            /// <summary>The owner.</summary>
            public int Owner;

            /// <summary>The category id.</summary>
            public int CategoryID;

            /// <summary>The market id.</summary>
            public int MarketID;

            /// <summary>The sector id.</summary>
            public int SectorID;

            /// <summary>The currency id.</summary>
            public int CurrencyID;

            /// <summary>The tick id.</summary>
            public int TickID;

            /// <summary>The use bid ask.</summary>
            public bool UseBidAsk;

            /// <summary>The total return.</summary>
            public bool TotalReturn;
        }

        /// <summary>
        /// The securities columns.
        /// </summary>
        public enum SecuritiesColumns
        {
            /// <summary>The symbol.</summary>
            SYMBOL,

            /// <summary>The name.</summary>
            NAME,

            /// <summary>The isin.</summary>
            ISIN,

            /// <summary>The expiry.</summary>
            EXPIRY,

            /// <summary>The point value.</summary>
            POINT_VALUE,

            /// <summary>The lot size.</summary>
            LOT_SIZE,

            /// <summary>The category.</summary>
            CATEGORY,

            /// <summary>The market.</summary>
            MARKET,

            /// <summary>The sector.</summary>
            SECTOR,

            /// <summary>The currency.</summary>
            CURRENCY,

            /// <summary>The tick.</summary>
            TICK,

            /// <summary>The owner.</summary>
            OWNER,

            /// <summary>The category id.</summary>
            CATEGORY_ID,

            /// <summary>The market id.</summary>
            MARKET_ID,

            /// <summary>The sector id.</summary>
            SECTOR_ID,

            /// <summary>The currency id.</summary>
            CURRENCY_ID,

            /// <summary>The tick id.</summary>
            TICK_ID,

            /// <summary>The has options.</summary>
            HAS_OPTIONS,

            /// <summary>The use bidask.</summary>
            USE_BIDASK,

            /// <summary>The total return.</summary>
            TOTAL_RETURN
        }
        #endregion

        #region Static Fields

        /// <summary>The default market ID.</summary>
        private static int defaultMarketID = 1;

        /// <summary>The default currency ID.</summary>
        private static int defaultCurrencyID = 1;

        /// <summary>The default tick ID.</summary>
        private static int defaultTickID = 1;

        /// <summary>The default sector ID.</summary>
        private static int defaultSectorID = 1;

        /// <summary>The decimals the point value (point value times multiplier) is rounded to.</summary>
        private const int PointValueDigits = 6;

        /// <summary>The lot size shown for every security.</summary>
        private const double LotSize = 1.0;

        /// <summary>The text color of symbols that have options.</summary>
        private static Color OptionsColor = Color.Blue;

        /// <summary>The background color of expired securities.</summary>
        private static readonly Color ExpiredColor = Color.LightGray;

        /// <summary>The preloaded securities.</summary>
        private static readonly ConcurrentDictionary<string, List<PreloadedSymbolData>> PreloadedSecurities =
            new ConcurrentDictionary<string, List<PreloadedSymbolData>>();

        /// <summary>The security info by id.</summary>
        private static readonly ConcurrentDictionary<int, SecurityInfo> SecurityInfoByID =
            new ConcurrentDictionary<int, SecurityInfo>();

        /// <summary>The last symbol use time.</summary>
        private static readonly ConcurrentDictionary<int, DateTime> LastSymbolUseTime =
            new ConcurrentDictionary<int, DateTime>();

        #endregion
    }
}
