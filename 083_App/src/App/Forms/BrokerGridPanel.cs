/*
 * Shows a one-row grid of six cells for a parent row, with one cell per BrokersColumns value, and
 * colors each cell by whether a matching BrokerEntry exists in a static cache shared by every
 * panel. That cache is keyed first by symbol type and then by column, and each key holds a list of
 * entries read from the database. LoadAllBrokers clears and rebuilds every list, and
 * LoadBrokerSymbols only appends entries for one owner to lists that already exist, so
 * LoadAllBrokers has to run first. Both loaders run their queries with Parallel.ForEach and add to
 * the lists only while holding cacheLock. Clicking a cell opens the editor dialog chosen by
 * SymbolType and column, and the delete, status and add/remove helpers keep the cache and each
 * cell's Tag in step with the records, so that ApplyCellStyle can repaint the cell.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace App.Forms
{
    internal sealed class BrokerGridPanel : GridPanel
    {
        /// <summary>
        /// Static cache shared by all panels: symbol type, then column, then the list of entries
        /// for that pair. The two ConcurrentDictionary layers can be read from any thread. The
        /// inner List&lt;BrokerEntry&gt; values are not thread-safe, which is why additions and
        /// removals on them go through cacheLock. A missing key at either level is treated
        /// everywhere as "no entries", so cells then show as having no record.
        /// </summary>
        private static ConcurrentDictionary<global::App.GridEditing.AppSettings.SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>> brokerCache;

        /// <summary>
        /// Single lock object for every List&lt;BrokerEntry&gt; in brokerCache, across all symbol
        /// types and columns. It is held only for one add, one lookup or one removal pass.
        /// </summary>
        private static readonly object cacheLock;

        /// <summary>
        /// Identity of the parent row this panel belongs to. Until the constructor overwrites the
        /// values, they stay at -1 and the empty title. Id is the value matched against
        /// BrokerEntry.Level when cells are bound, it is passed to every editor dialog, and it
        /// becomes the Level of entries created by HandleCellClick.
        /// </summary>
        private CommissionGridPanel.ItemRecord itemRecord = new CommissionGridPanel.ItemRecord
        {
            Id = -1,
            Order = -1,
            Title = string.Empty,
            Code = -1
        };

        /// <summary>
        /// Picks which branch of brokerCache the panel reads and writes. It also picks which
        /// editor, delete and status routine handles a column, since each of those switches on
        /// SymbolType first.
        /// </summary>
        public global::App.GridEditing.AppSettings.SymbolTypeEnum SymbolType;

        static BrokerGridPanel()
        {
            // Created once per process. LoadAllBrokers later clears and refills this same
            // instance, so references held elsewhere stay valid.
            brokerCache = new ConcurrentDictionary<global::App.GridEditing.AppSettings.SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>>();
            cacheLock = new object();
        }

        /// <summary>
        /// Builds the six columns, configures the grid, inserts the single data row at index 0 and
        /// then binds each cell to its cached entry. If the cache has not been filled for
        /// symbolType yet, no cell gets a Tag and every non-EMPTY cell paints in the "no record"
        /// colors.
        /// </summary>
        public BrokerGridPanel(global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType, int id, int order, string title, int ownerId)
        {
            // The columns are listed in the same order as the BrokersColumns values. The EMPTY
            // column is a fixed 30 pixels wide and the other five are a fixed 100 pixels. All of
            // them are read-only, so user input reaches the data only through the click handlers.
            var columnTags = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    columnID = BrokersColumns.EMPTY,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 30,
                    ReadOnly = true,
                    HeaderText = DataFeedForm2.DecodeText(13, 1071694328, 8)
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.BARCHART,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = DataFeedForm.LookupText(8L, 6, 851695713)
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.IwBroker,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = OptionsPanel.LookupText(6L, 224317148, title, 4)
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.IbBroker,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = DataFeedForm.LookupText(10L, 4, 851695774)
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.ZENVIREL,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = StringLookup.GetText(961377936, null, 7, 7L)
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.T3Broker,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = DataFeedForm.LookupText(3L, 7, 851695747)
                }
            };
            // Each column keeps its GenericColumnTag. ApplyCellStyle, HandleCellClick,
            // ToggleCellSelection and EvaluateCell all read the column's Tag back as a
            // GenericColumnTag and cast columnID to BrokersColumns to decide what to do.
            GenericColumnTag.CreateColumns(this, columnTags, (Font)null);
            ControlHelper.SetFont<Font, GridPanel>(this, null, 807, 856);
            OptionChainForm2.SetAllowEdit<GridPanel>(this, true, 796, 776);
            SymbolSelectionForm.SetReadOnly<GridContainer>(this, false, 'ɔ', 'ɹ');
            SymbolEditForm.SetGridOption<GridPanel>(this, false, 216, 131);
            FormCurrencies.SetPanelOption<GridPanel>(this, false, 'ȿ', 608);
            OptionsPanel.SetPanelFlag<GridPanel>(this, false, '˼', '˘');
            DividendsForm.SetSelectionGranularity<GridPanel>(this, SelectionGranularity.Cell, '\u0382', 'έ');
            // SymbolType and itemRecord are set before the cache lookup below, because the binding
            // loop filters entries by itemRecord.Id.
            SymbolType = symbolType;
            itemRecord.Id = id;
            itemRecord.Order = order;
            itemRecord.Title = title;
            itemRecord.Code = ownerId;
            // One value per column, in the same order as the column tags, so the row's cells line
            // up with the six columns.
            var row = new GridRow(new object[]
            {
                DataFeedForm2.DecodeText(9, 1071694324, 4),
                DataFeedForm.LookupText(6L, 1, 851695718),
                OptionsPanel.LookupText(5L, 224317147, null, 3),
                SymbolComboHelper.DecryptString(1814567404, 7, 7L, 'á'),
                OptionsPanel.LookupText(0L, 224317093, title, 6),
                DataFeedForm.LookupText(2L, 2, 851695750)
            });
            ((CustomCollection<GridElement>)CommissionGridPanel.GetRowItems<GridContainer>(this, 528, 608)).Insert(0, row);
            // A failed lookup leaves columns null, which skips the binding loop entirely. That
            // happens, for example, when no load has run yet or when LoadAllBrokers is between its
            // Clear and its rebuild.
            if (!brokerCache.TryGetValue(symbolType, out var columns))
            {
                columns = null;
            }
            if (columns != null)
            {
                foreach (GridCell cell in (CustomCollection<GridCell>)BrokersPanel.GetRowCells<GridRow>(row, 928, 'Θ'))
                {
                    // A cell without a column, or a column without a GenericColumnTag, is left
                    // untagged rather than failing the whole loop.
                    if (cell != null && Common.GetCellColumn<GridCell>(cell, '̶', 819) != null)
                    {
                        var columnTag = DividendsForm.GetTag<GridElement>(Common.GetCellColumn<GridCell>(cell, 'ɑ', 596), 62, 'y') as GenericColumnTag;
                        if (columnTag != null)
                        {
                            var column = (BrokersColumns)columnTag.columnID;
                            // The EMPTY column also has its own list in the cache. That list is
                            // never filled by the loaders, so its cell ends up with a null Tag.
                            if (!columns.TryGetValue(column, out var entries))
                            {
                                entries = null;
                            }
                            if (entries != null)
                            {
                                // A loader may still be appending to this list on a worker thread,
                                // so the search runs under the same lock the loaders take.
                                lock (cacheLock)
                                {
                                    // Only the first entry whose Level equals the row id is used.
                                    // With no match the Tag is set to null. If several entries
                                    // share that Level, the later ones are not shown in this
                                    // panel.
                                    var entry = entries.FirstOrDefault(x => x.Level == itemRecord.Id);
                                    cell.Tag = entry;
                                }
                            }
                        }
                    }
                }
            }
            // The panel always keeps exactly its one row; users cannot add or remove rows.
            base.AllowRowInsert = false;
            base.AllowRowDelete = false;
        }

        /// <summary>
        /// Full reload of the cache. It does nothing unless Connection2 exists and is open. Any
        /// exception is logged and swallowed, so a failing query can leave some lists partly filled
        /// or empty while the others are complete.
        /// </summary>
        public static void LoadAllBrokers()
        {
            try
            {
                if (ConnectionHolder.Connection2 != null && SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, 'Ǌ', 'ǣ') == ConnectionState.Open)
                {
                    // Clearing first means that panels built during the reload find no key and
                    // show every cell as missing until the rebuild below reinserts the
                    // dictionaries.
                    brokerCache.Clear();
                    // An empty list is created for every combination of symbol type and column,
                    // including EMPTY and pairs that no query fills, such as FUTURE with BARCHART.
                    // Later code can then tell "no records" (empty list) apart from "cache not
                    // loaded" (missing key).
                    foreach (var symbolType in ((System.Collections.IEnumerable)ControlHelper.GetEnumValues<Type>(typeof(global::App.GridEditing.AppSettings.SymbolTypeEnum), 346, 315)).Cast<global::App.GridEditing.AppSettings.SymbolTypeEnum>())
                    {
                        var columns = new ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>();
                        foreach (var column in ((System.Collections.IEnumerable)ControlHelper.GetEnumValues<Type>(typeof(BrokersColumns), 257, 352)).Cast<BrokersColumns>())
                        {
                            var entries = new List<BrokerEntry>();
                            // The inner dictionary is brand new, so AddOrUpdate always takes the
                            // add path here. The update delegate would also store the same fresh
                            // list.
                            columns.AddOrUpdate(column, entries, (key, existing) => entries);
                        }
                        // Same reasoning as above: after Clear, AddOrUpdate inserts a new key each
                        // time.
                        brokerCache.AddOrUpdate(symbolType, columns, (key, existing) => columns);
                    }
                    // Each tuple holds the symbol type, the column and the query text whose rows
                    // fill that list. There are thirteen in total: five for SECURITY (every column
                    // except EMPTY) and four each for FUTURE and OPTION (no BARCHART).
                    var queries = new List<Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>>();
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, SymbolComboHelper.DecryptString(1814567398, 8, 3L, 'ë')));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IbBroker, OptionsPanel.LookupText(4L, 224319255, null, 1)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IbBroker, StringDecoder.Decode('=', 8, 1455501735, 8)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IbBroker, SymbolComboHelper.DecryptString(1814567358, 1, 5L, ':')));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IwBroker, OptionsPanel.LookupText(14L, 224319481, null, 6)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IwBroker, StringDecoder.Decode('Ì', 4, 1455501723, 7)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IwBroker, SymbolComboHelper.DecryptString(1814566989, 3, 6L, 'k')));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, OptionsPanel.LookupText(14L, 224319398, null, 6)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.ZENVIREL, StringDecoder.Decode('à', 11, 1455501770, 7)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.ZENVIREL, SymbolComboHelper.DecryptString(1814566939, 6, 1L, '\u0092')));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.T3Broker, OptionsPanel.LookupText(8L, 224319383, null, 3)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.T3Broker, StringDecoder.Decode('\u0087', 7, 1455501617, 8)));
                    queries.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.T3Broker, SymbolComboHelper.DecryptString(1814566945, 0, 4L, '\u008B')));

                    // The read-permission connection string is resolved once and shared by every
                    // parallel query.
                    string connectionString = SymbolSelectionForm.ResolveConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.DBRead, 4, '\t');

                    // The queries run concurrently. Each tuple targets a different list, but the
                    // add is still done under cacheLock, because panels and other methods touch
                    // the same lists.
                    Parallel.ForEach(queries, query =>
                    {
                        // If the key or list is missing, only that query is skipped, through
                        // return inside the lambda. The other queries still run.
                        if (!brokerCache.TryGetValue(query.Item1, out var columns))
                        {
                            columns = null;
                        }
                        if (columns == null)
                        {
                            return;
                        }
                        if (!columns.TryGetValue(query.Item2, out var entries))
                        {
                            entries = null;
                        }
                        if (entries == null)
                        {
                            return;
                        }
                        // The using block disposes the reader even when reading throws partway
                        // through.
                        using (var reader = SymbolEditForm2.ExecuteReaderOrNull<string, string>(connectionString, query.Item3, 571, 518) as MySqlDataReader)
                        {
                            while (reader.Read())
                            {
                                // Result columns 0, 1 and 2 are read by position as Number,
                                // OwnerId and Level, so every query here has to return them in
                                // that order.
                                int number = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 0, 473, 'Ǣ');
                                int ownerId = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 1, 611, 'ɘ');
                                int level = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 2, 882, '͉');
                                var entry = new BrokerEntry
                                {
                                    Number = number,
                                    OwnerId = ownerId,
                                    Level = level
                                };
                                // The enter call sets lockTaken. The finally block releases
                                // cacheLock only when it was actually taken, so an exception
                                // before the lock is acquired does not cause an unmatched exit.
                                bool lockTaken = false;
                                try
                                {
                                    FormSectors.EnterLock<object>(cacheLock, ref lockTaken, '˵', 668);
                                    entries.Add(entry);
                                }
                                finally
                                {
                                    if (lockTaken)
                                    {
                                        Monitor.Exit(cacheLock);
                                    }
                                }
                            }
                            // The reader is closed explicitly before the using block disposes it.
                            reader.Close();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Errors, including those raised on Parallel.ForEach workers, end up here and are
                // only logged; callers get no signal that loading failed.
                Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Appends the records of one owner to lists that already exist. It never clears or creates
        /// keys, so it depends on LoadAllBrokers having run. It does nothing when the connection is
        /// not open, when ownerId is below 1 or when cache is null. Existing entries are kept, so
        /// rows already present get appended again.
        /// </summary>
        public static void LoadBrokerSymbols(int ownerId, DividendWriter.CacheEntry cache)
        {
            try
            {
                if (ConnectionHolder.Connection2 != null && SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, '\u000B', '"') == ConnectionState.Open)
                {
                    if (ownerId >= 1)
                    {
                        if (cache != null)
                        {
                            // The five SECURITY queries always run. The FUTURE and OPTION queries
                            // are added below only when the cache entry reports ids for them.
                            var list = new List<Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>>
                            {
                                Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, StringDecoder.Decode('Þ', ownerId, 1455501685, 3)),
                                Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IbBroker, SymbolComboHelper.DecryptString(1814567157, 5, 3L, '?')),
                                Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IwBroker, OptionsPanel.LookupText(0L, 224319099, null, 6)),
                                Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, StringDecoder.Decode('\u001B', 9, 1455501491, 0)),
                                Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.T3Broker, SymbolComboHelper.DecryptString(1814567089, 0, 11L, '\u009B'))
                            };

                            // The FUTURE queries are run once for each id in cache.ids, in the
                            // switch below.
                            if (cache.HasIds())
                            {
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IbBroker, StringDecoder.Decode('¡', 8, 1455501554, 3)));
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IwBroker, StringLookup.GetText(961377923, null, 2, 1L)));
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.ZENVIREL, OptionsPanel.LookupText(3L, 224319039, null, 3)));
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.T3Broker, DataFeedForm2.DecodeText(5, 1071700642, 4)));
                            }

                            // The OPTION queries are run once for each id in cache.altIds.
                            if (cache.HasAltIds())
                            {
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IbBroker, DataFeedForm2.DecodeText(26, 1071701346, 3)));
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IwBroker, SymbolComboHelper.DecryptString(1814567802, 8, 3L, 'Ê')));
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.ZENVIREL, DataFeedForm.LookupText(9L, 6, 851690188)));
                                list.Add(Tuple.Create(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.T3Broker, StringDecoder.Decode('I', ownerId, 1455501373, 5)));
                            }

                            // As in LoadAllBrokers, one read-permission connection string is
                            // shared by all the parallel queries.
                            string connectionString = SymbolSelectionForm.ResolveConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.DBRead, 745, 'ˤ');
                            Parallel.ForEach(list, query =>
                            {
                                // A missing key or list skips only this query. That is the normal
                                // outcome if LoadAllBrokers has not built the cache.
                                if (!brokerCache.TryGetValue(query.Item1, out var columns))
                                {
                                    columns = null;
                                }
                                if (columns == null)
                                {
                                    return;
                                }
                                if (!columns.TryGetValue(query.Item2, out var entries))
                                {
                                    entries = null;
                                }
                                if (entries == null)
                                {
                                    return;
                                }
                                // The parameter bound to each query depends on the symbol type:
                                // ownerId for SECURITY, and each id from the cache entry for
                                // FUTURE or OPTION.
                                switch (query.Item1)
                                {
                                    case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                                        {
                                            // A single Int32 parameter carries ownerId. The query
                                            // text has to contain a matching parameter name.
                                            var ownerParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 12L, '\u0097'), MySqlDbType.Int32);
                                            BrokersPanel.SetParameterValue<DbParameter, object>(ownerParameter, ownerId, '̓', 862);
                                            using (var reader = SymbolGridForm.RunReader<string, string>(connectionString, query.Item3, new MySqlParameter[] { ownerParameter }, '¬', '½') as MySqlDataReader)
                                            {
                                                // Rows are read by position, as Number, OwnerId and
                                                // Level, just as in LoadAllBrokers.
                                                while (FormTicks.ReadNext<DbDataReader>(reader, 987, 920))
                                                {
                                                    int number = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 0, 898, 'ι');
                                                    int owner = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 1, 1022, 'υ');
                                                    int level = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 2, 512, 'Ȼ');
                                                    var entry = new BrokerEntry
                                                    {
                                                        Number = number,
                                                        OwnerId = owner,
                                                        Level = level
                                                    };
                                                    // The add is done under cacheLock because this
                                                    // lambda runs on several worker threads and panels
                                                    // read the same lists.
                                                    bool lockTaken = false;
                                                    try
                                                    {
                                                        FormSectors.EnterLock<object>(cacheLock, ref lockTaken, 'Ğ', 375);
                                                        entries.Add(entry);
                                                    }
                                                    finally
                                                    {
                                                        if (lockTaken)
                                                        {
                                                            DataFeedWizardForm.ReleaseLock<object>(cacheLock, 'ε', 923);
                                                        }
                                                    }
                                                }
                                                OptionChainForm2.CloseReader<DbDataReader>(reader, '̼', 889);
                                            }
                                            break;
                                        }
                                    case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                                        {
                                            // HasIds let these queries into the list, but ids can
                                            // still be null. In that case this query adds nothing.
                                            if (cache.ids == null)
                                            {
                                                return;
                                            }
                                            // Each id runs the query again with a new parameter
                                            // object, and every returned row is appended to the
                                            // same list. For example, with ids {4, 9} the query
                                            // runs twice and the list gains the rows of both runs.
                                            foreach (int id in cache.ids)
                                            {
                                                var idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564190, 5, 3L, '\u001C'), MySqlDbType.Int32);
                                                BrokersPanel.SetParameterValue<DbParameter, object>(idParameter, id, '̂', 799);
                                                using (var reader = SymbolGridForm.RunReader<string, string>(connectionString, query.Item3, new MySqlParameter[] { idParameter }, 'f', 'w') as MySqlDataReader)
                                                {
                                                    while (FormTicks.ReadNext<DbDataReader>(reader, 334, 269))
                                                    {
                                                        int number = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 0, 353, 'Ś');
                                                        int owner = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 1, 368, 'ŋ');
                                                        int level = DataFeedForm2.ReadColumnInt<DbDataReader>(reader, 2, 510, 'ǅ');
                                                        var entry = new BrokerEntry
                                                        {
                                                            Number = number,
                                                            OwnerId = owner,
                                                            Level = level
                                                        };
                                                        bool lockTaken = false;
                                                        try
                                                        {
                                                            FormSectors.EnterLock<object>(cacheLock, ref lockTaken, '?', 86);
                                                            entries.Add(entry);
                                                        }
                                                        finally
                                                        {
                                                            if (lockTaken)
                                                            {
                                                                DataFeedWizardForm.ReleaseLock<object>(cacheLock, '̢', 780);
                                                            }
                                                        }
                                                    }
                                                    OptionChainForm2.CloseReader<DbDataReader>(reader, 'ȶ', 627);
                                                }
                                            }
                                            break;
                                        }
                                    case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                                        {
                                            // Same guard as the FUTURE branch, using altIds.
                                            if (cache.altIds == null)
                                            {
                                                return;
                                            }
                                            foreach (int id in cache.altIds)
                                            {
                                                var idParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 1L, 's'), MySqlDbType.Int32);
                                                BrokersPanel.SetParameterValue<DbParameter, object>(idParameter, id, 'ğ', 258);
                                                using (var reader = SymbolGridForm.RunReader<string, string>(connectionString, query.Item3, new MySqlParameter[] { idParameter }, 'Ö', 'Ç') as MySqlDataReader)
                                                {
                                                    // This branch reads the rows with reader.Read and
                                                    // GetInt32, and takes the lock with a lock
                                                    // statement, while still storing columns 0 to 2 in
                                                    // the same fields.
                                                    while (reader.Read())
                                                    {
                                                        int number = reader.GetInt32(0);
                                                        int owner = reader.GetInt32(1);
                                                        int level = reader.GetInt32(2);
                                                        var entry = new BrokerEntry
                                                        {
                                                            Number = number,
                                                            OwnerId = owner,
                                                            Level = level
                                                        };
                                                        lock (cacheLock)
                                                        {
                                                            entries.Add(entry);
                                                        }
                                                    }
                                                    reader.Close();
                                                }
                                            }
                                            break;
                                        }
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in LoadAllBrokers, failures are only logged.
                Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Returns the BrokerGridPanel already nested in row if there is one. Otherwise it creates
        /// one from the row's id, security id, name and owner, and inserts it at index 0 of
        /// row.Rows. A null row gives null. When an existing panel is returned, the symbolType
        /// argument is ignored, even if it differs from that panel's SymbolType.
        /// </summary>
        public static BrokerGridPanel CreateBrokerPanel(GridRowExt row, global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType)
        {
            if (row == null)
            {
                return null;
            }
            // This check is what stops repeated calls from nesting a second panel under the same
            // row.
            foreach (GridElement element in (CustomCollection<GridElement>)CommissionGridPanel.GetRowItems<GridContainer>(row, 326, 310))
            {
                if (element is BrokerGridPanel existing)
                {
                    return existing;
                }
            }
            var panel = new BrokerGridPanel(symbolType, FormWizardCommissioni.GetRowId<GridRowExt>(row, 314, 339), OptionsChainDownloadForm.GetSecurityId<GridRowExt>(row, '̇', 791), StringDecoder.GetRowName<GridRowExt>(row, 'ͯ', 858), row.OnwerID);
            ((CustomCollection<GridElement>)((GridContainer)row).Rows).Insert(0, panel);
            return panel;
        }

        /// <summary>
        /// Colors one cell while the grid draws it. It returns early when the event, cell, row,
        /// column, panel, style or background is missing, and it leaves the EMPTY column with its
        /// default style. Otherwise it picks a background from the cell's BrokerEntry and the
        /// current canvas brightness. It then derives the text color from that background and
        /// adjusts the border and font by StyleType.
        /// </summary>
        public static void ApplyCellStyle(GridGetCellStyleEventArgs m)
        {
            if (m == null || FuturesPanel.GetEventCell<GridCellEventArgs>(m, 402, 461) == null || OrderEntryForm.GetRowOfCell<GridCell>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 728, 647), 'Ù', 186) == null || Common.GetCellColumn<GridCell>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 73, 22), 'š', 356) == null || SymbolManager2.Resources.NewSecurities.Common.GetEventPanel<GridEventArgs>(m, 548, 598) == null || FormCategories.GetEventStyle<GridGetCellStyleEventArgs>(m, 'Ϧ', 916) == null || OptionChainForm3.GetBackground<VisualStyle>(FormCategories.GetEventStyle<GridGetCellStyleEventArgs>(m, 'ñ', 131), 535, 533) == null)
            {
                return;
            }
            var columnTag = DividendsForm.GetTag<GridElement>(Common.GetCellColumn<GridCell>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 1022, 929), 'Ƴ', 438), 756, 'ʳ') as GenericColumnTag;
            if (columnTag == null)
            {
                return;
            }
            // The EMPTY column never gets a BrokerEntry, so styling it would only paint it as
            // "missing".
            if ((BrokersColumns)columnTag.columnID == BrokersColumns.EMPTY)
            {
                return;
            }
            var colorParameters = GridComboEditor.GetMetroColorParameters('ϋ', 931);
            // Canvas luminance above 127 is treated as a light theme and picks the darker color of
            // each pair below. For example, with a luminance of 200 a cell without an entry gets
            // Red, while with a luminance of 40 it gets Coral.
            int canvasLuminance = FormSectors.GetLuminance(DataGridForm.GetCanvasColor(ref colorParameters, 'Ğ', 263), '˓', '˃');
            var entry = DividendsForm.GetTag<GridElement>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 85, 10), 425, 'Ǯ') as BrokerEntry;
            if (entry != null)
            {
                // The privileged-user check comes first, so those users see one color for every
                // entry no matter who owns it. The owner comparison below applies only to other
                // users.
                if (FormLegend.IsPrivilegedUser('ƞ', 389))
                {
                    SymbolManager2.Forms.FormLegend.SetColor1<Background>(OptionChainForm3.GetBackground<VisualStyle>(FormCategories.GetEventStyle<GridGetCellStyleEventArgs>(m, 'ϡ', 915), 522, 520), canvasLuminance > 127 ? SymbolOptionsForm.PickColor(975, 960) : DirectoryCleanupForm.PickStatusColor(33, '\u0013'), 'Ǒ', 441);
                }
                else if (entry.OwnerId == DataGridForm.ComputeCode('H', 37))
                {
                    // An entry whose OwnerId equals the code from ComputeCode gets the Green pair.
                    // Entries with any other owner fall through to Olive or Yellow.
                    OptionChainForm3.GetBackground<VisualStyle>(FormCategories.GetEventStyle<GridGetCellStyleEventArgs>(m, '\u038B', 1017), 734, 732).Color1 = canvasLuminance > 127 ? Color.Green : DirectoryCleanupForm.PickStatusColor(205, 'ÿ');
                }
                else
                {
                    ((VisualStyle)m.Style).Background.Color1 = canvasLuminance > 127 ? Color.Olive : Color.Yellow;
                }
            }
            else
            {
                ((VisualStyle)m.Style).Background.Color1 = canvasLuminance > 127 ? Color.Red : Color.Coral;
            }
            ((VisualStyle)m.Style).Background.Color2 = ((VisualStyle)m.Style).Background.Color1;
            ((VisualStyle)m.Style).TextColor = ((VisualStyle)m.Style).Background.Color1.Luminance() > 127 ? Color.Black : Color.White;
            // Color2 is set equal to Color1 for a flat fill. The text color is black on fills with
            // luminance above 127 and white otherwise, so text stays readable on both themes.
            switch (m.StyleType)
            {
                // Selected states get a 2-pixel border in the Metro base color so the selected
                // cell stands out from its colored fill.
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    ((VisualStyle)m.Style).BorderColor.All = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
                    ((VisualStyle)m.Style).BorderThickness.All = 2;
                    break;
                // These states keep the border and font they already have.
                case StyleType.ReadOnly:
                case StyleType.ReadOnlyMouseOver:
                case StyleType.Empty:
                    break;
                // Every other state removes the border pattern and shows bold text.
                default:
                    ((VisualStyle)m.Style).BorderPattern.All = LinePattern.None;
                    ((VisualStyle)m.Style).Font = new Font(((VisualStyle)m.Style).Font, FontStyle.Bold);
                    break;
            }
        }

        /// <summary>
        /// Opens the editor dialog for the clicked cell and returns true only when the dialog ends
        /// with OK. An existing entry passes its Number; an empty cell passes -1, which opens the
        /// dialog for a new record. The dialog opens read-only when CheckPermission fails.
        /// cacheOutdated is true only when a new record was saved but could not be added to the
        /// cache, which tells the caller to reload.
        /// </summary>
        public bool HandleCellClick(GridCellClickEventArgs m, out bool cacheOutdated)
        {
            bool saved = false;
            cacheOutdated = false;
            if (m == null || FuturesPanel.GetEventCell<GridCellEventArgs>(m, 97, 62) == null || OrderEntryForm.GetRowOfCell<GridCell>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 416, 511), 'Ù', 186) == null || Common.GetCellColumn<GridCell>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 205, 146), '\u000F', 10) == null || SymbolManager2.Resources.NewSecurities.Common.GetEventPanel<GridEventArgs>(m, 642, 752) == null)
            {
                // Missing cell, row, column or panel means nothing is opened and false is
                // returned.
                return saved;
            }
            if (!(DividendsForm.GetTag<GridElement>(Common.GetCellColumn<GridCell>(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 369, 302), 'ȁ', 516), 839, '̀') is GenericColumnTag columnTag))
            {
                return saved;
            }
            var column = (BrokersColumns)columnTag.columnID;
            // GetEntryNumber gives -1 for an untagged cell, and -1 makes isNew true below.
            int number = GetEntryNumber(FuturesPanel.GetEventCell<GridCellEventArgs>(m, 630, 553));
            // showMessage is false here, because a click without permission still opens the dialog
            // read-only rather than being refused.
            bool canEdit = CheckPermission(number, column, false);
            bool isNew = number < 1;
            // Combinations with no case, such as the EMPTY column or FUTURE with BARCHART, open
            // nothing and leave saved false.
            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            using (var form = new SettingsEditorForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                // Only DialogResult.OK counts as saved. Cancel or closing the
                                // dialog leaves saved false, and number keeps its previous value.
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'Ǒ', 'Ɯ') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    // The id reported by the form replaces number, so a newly
                                    // created record's id is what goes into the cache entry below.
                                    number = form.CurrentId();
                                }
                            }
                            break;
                        case BrokersColumns.IbBroker:
                            using (var form = new SymbolEditForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'ȳ', 'ɾ') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.RecordId;
                                }
                            }
                            break;
                        case BrokersColumns.IwBroker:
                            using (var form = new PositionEditForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'ɑ', 'Ȝ') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.RecordId();
                                }
                            }
                            break;
                        case BrokersColumns.ZENVIREL:
                            using (var form = new SymbolMappingForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, '̏', '͂') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.SourceId();
                                }
                            }
                            break;
                        case BrokersColumns.T3Broker:
                            using (var form = new DividendsForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, '̈', 'ͅ') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.GetRecordId();
                                }
                            }
                            break;
                    }
                    break;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            using (var form = new ContractEditorForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'π', '\u038D') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.CurrentId();
                                }
                            }
                            break;
                        case BrokersColumns.IwBroker:
                            using (var form = new ContractEditorForm2(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'ʠ', '˭') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.SelectedContractId();
                                }
                            }
                            break;
                        case BrokersColumns.ZENVIREL:
                            using (var form = new DataFeedForm2(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'ǝ', 'Ɛ') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.FeedId();
                                }
                            }
                            break;
                        case BrokersColumns.T3Broker:
                            using (var form = new FuturesSymbolForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, '͔', '̙') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.RecordId;
                                }
                            }
                            break;
                    }
                    break;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            using (var form = new OptionChainForm2(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'ʨ', '˥') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.GetOptionId();
                                }
                            }
                            break;
                        case BrokersColumns.IwBroker:
                            using (var form = new SymbolOptionsForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'Ϗ', '\u0382') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.EntryId();
                                }
                            }
                            break;
                        case BrokersColumns.ZENVIREL:
                            using (var form = new SymbolEditForm2(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, '6', '{') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.SymbolId();
                                }
                            }
                            break;
                        case BrokersColumns.T3Broker:
                            using (var form = new OptionsChainDownloadForm(number, itemRecord.Id, itemRecord.Title, !canEdit))
                            {
                                saved = OrderEntryForm.ShowFormDialog<System.Windows.Forms.Form>(form, 'ͮ', '̣') == System.Windows.Forms.DialogResult.OK;
                                if (saved)
                                {
                                    number = form.GetCurrentId();
                                }
                            }
                            break;
                    }
                    break;
            }
            // Both operands are plain bools, so & gives the same result as && here. An edit to an
            // existing entry leaves the cache untouched, because its Number does not change.
            if (saved & isNew)
            {
                // The flag is set first and cleared only after the entry is in the cache. A
                // missing key or list therefore reaches the caller as "outdated".
                cacheOutdated = true;
                if (!brokerCache.TryGetValue(SymbolType, out var columns))
                {
                    columns = null;
                }
                if (columns != null)
                {
                    if (!columns.TryGetValue(column, out var entries))
                    {
                        entries = null;
                    }
                    if (entries != null)
                    {
                        // The new entry is owned by the current user's id and stores the panel's
                        // row id as its Level.
                        var entry = new BrokerEntry
                        {
                            OwnerId = UserInfo.SymbolManagerID,
                            Number = number,
                            Level = itemRecord.Id
                        };
                        // Added under cacheLock because loaders may be appending to this list on
                        // other threads.
                        lock (cacheLock)
                        {
                            entries.Add(entry);
                        }
                        // Tagging the cell lets GetEntryNumber return the new number on the next
                        // click, and InvalidateCellStyle makes the grid restyle the row through
                        // ApplyCellStyle.
                        m.GridCell.Tag = entry;
                        if (m.GridCell.GridRow != null)
                        {
                            m.GridCell.GridRow.InvalidateCellStyle();
                        }
                        cacheOutdated = false;
                    }
                }
            }
            return saved;
        }

        /// <summary>
        /// Asks for confirmation and then runs the removal routine for the cell's record. It
        /// returns that routine's result. It returns false without doing anything when the cell has
        /// no BrokerEntry, when its Number is below 1, when permission is refused or when the user
        /// declines. When the routine succeeds, the matching entry is removed from the cache and
        /// the cell's Tag is cleared.
        /// </summary>
        public bool ToggleCellSelection(GridCell m, out bool cacheOutdated, bool confirm = true)
        {
            cacheOutdated = false;
            if (m == null || OrderEntryForm.GetRowOfCell<GridCell>(m, '\u0098', 251) == null || Common.GetCellColumn<GridCell>(m, 'ϒ', 983) == null || FuturesPanel.GetElementPanel<GridElement>(m, 956, 954) == null)
            {
                return false;
            }
            // An untagged cell has no record to act on. The tag check on the column below is
            // separate, because a cell's Tag and its column's Tag are different objects.
            if (DividendsForm.GetTag<GridElement>(m, 368, 'ķ') == null)
            {
                return false;
            }
            if (!(DividendsForm.GetTag<GridElement>(Common.GetCellColumn<GridCell>(m, 'ĉ', 268), 280, 'ş') is GenericColumnTag columnTag))
            {
                return false;
            }
            var column = (BrokersColumns)columnTag.columnID;
            bool deleted = false;
            int number = GetEntryNumber(m);
            // Numbers below 1 include the -1 that GetEntryNumber returns for a Tag that is not a
            // BrokerEntry.
            if (number < 1)
            {
                return false;
            }
            // With confirm true, a refused permission also shows the "not allowed" message inside
            // CheckPermission.
            if (!CheckPermission(number, column, confirm))
            {
                return false;
            }
            // The question dialog has to return 100 to go on. Any other result cancels, and false
            // is returned with the cache untouched. With confirm false, both the dialog and the
            // permission message are skipped.
            if (confirm && SymbolManager2.Properties.Resources.ShowQuestion<string, System.Windows.Forms.IWin32Window, string, string, string, string>(BrokersPanel.ConfirmCaption(), BrokerSelectionForm.FormatText<object, string>(BrokersPanel.ConfirmMessage(), itemRecord.Title, 755, 656), new string[] { BrokersPanel.ConfirmYesText(), BrokersPanel.ConfirmNoText() }, null, DataFeedForm.LookupText(2L, 3, 851695590), DataFeedForm.LookupText(3L, 7, 851695586), false, DataFeedForm.LookupText(2L, 4, 851695585), 319, 261) != 100)
            {
                return false;
            }
            // The routine is chosen by symbol type and column. Combinations with no case leave
            // deleted false, so the cache is not touched.
            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            deleted = SettingsEditorForm.DeleteById(number);
                            break;
                        case BrokersColumns.IbBroker:
                            deleted = SymbolEditForm.DeleteRecord(number);
                            break;
                        case BrokersColumns.IwBroker:
                            deleted = PositionEditForm.RecordExists(number);
                            break;
                        case BrokersColumns.ZENVIREL:
                            deleted = SymbolMappingForm.HasMapping(number);
                            break;
                        case BrokersColumns.T3Broker:
                            deleted = DividendsForm.SaveTransaction(number);
                            break;
                    }
                    break;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            deleted = ContractEditorForm.TryInsertBroker(number);
                            break;
                        case BrokersColumns.IwBroker:
                            deleted = ContractEditorForm2.SaveItemRecord(number);
                            break;
                        case BrokersColumns.ZENVIREL:
                            deleted = DataFeedForm2.TryInsertRecord(number);
                            break;
                        case BrokersColumns.T3Broker:
                            deleted = FuturesSymbolForm.TrySaveRecord(number);
                            break;
                    }
                    break;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            deleted = OptionChainForm2.SaveOptionChain(number);
                            break;
                        case BrokersColumns.IwBroker:
                            deleted = SymbolOptionsForm.RemoveRecordById(number);
                            break;
                        case BrokersColumns.ZENVIREL:
                            deleted = SymbolEditForm2.TrySaveSymbol(number);
                            break;
                        case BrokersColumns.T3Broker:
                            deleted = OptionsChainDownloadForm.ExistsInDatabase(number);
                            break;
                    }
                    break;
            }
            // Only a true result from the routine changes the cache. A false result leaves the
            // entry and the cell as they were.
            if (deleted)
            {
                cacheOutdated = true;
                if (!brokerCache.TryGetValue(SymbolType, out var columns))
                {
                    columns = null;
                }
                if (columns != null)
                {
                    if (!columns.TryGetValue(column, out var entries))
                    {
                        entries = null;
                    }
                    if (entries != null)
                    {
                        // The search and removal run under one lock so no loader can change the
                        // list between finding the entry and removing it.
                        bool lockTaken = false;
                        try
                        {
                            FormSectors.EnterLock<object>(cacheLock, ref lockTaken, 'ˋ', 674);
                            // Only the first entry with this Number in this column's list is
                            // removed. Entries with the same Number under other columns stay;
                            // RemoveSecurityEntries and the related methods clear every column.
                            var entry = entries.FirstOrDefault(x => x.Number == number);
                            if (entry != null)
                            {
                                entries.Remove(entry);
                                m.Tag = null;
                                if (m.GridRow != null)
                                {
                                    m.GridRow.InvalidateCellStyle();
                                }
                                // Stays true, telling the caller to reload, when the routine
                                // succeeded but no cached entry had this Number.
                                cacheOutdated = false;
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(cacheLock);
                            }
                        }
                    }
                }
            }
            return deleted;
        }

        /// <summary>
        /// Passes the cell's entry number and status to the status routine for the panel's symbol
        /// type and column, and returns that routine's result. The default status is -1. It returns
        /// false without any call when the connection is not open, when the cell, row or panel is
        /// missing, when the user is not privileged, or when the column has no GenericColumnTag.
        /// </summary>
        public bool EvaluateCell(GridCell m, int status = -1)
        {
            if (ConnectionHolder.Connection2 == null || SymbolManager2.Forms.FormLegend.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, 'Ġ', 'ĉ') != ConnectionState.Open)
            {
                return false;
            }
            if (m == null || OrderEntryForm.GetRowOfCell<GridCell>(m, '$', 71) == null || FuturesPanel.GetElementPanel<GridElement>(m, 434, 436) == null)
            {
                return false;
            }
            if (!FormLegend.IsPrivilegedUser('Ʌ', 606))
            {
                return false;
            }
            if (!(DividendsForm.GetTag<GridElement>(Common.GetCellColumn<GridCell>(m, 'Ù', 220), 551, 'ɠ') is GenericColumnTag columnTag))
            {
                return false;
            }
            var column = (BrokersColumns)columnTag.columnID;
            // No check that the number is at least 1 is made here, so an untagged cell passes -1
            // to the routine.
            int number = GetEntryNumber(m);
            // Combinations with no case, including the EMPTY column, return false.
            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            return SettingsEditorForm.TryUpdateStatus(number, status);
                        case BrokersColumns.IbBroker:
                            return SymbolEditForm.UpdateRecordValue(number, status);
                        case BrokersColumns.IwBroker:
                            return PositionEditForm.ExecuteUpdate(number, status);
                        case BrokersColumns.ZENVIREL:
                            return SymbolMappingForm.SaveMappingRecord(number, status);
                        case BrokersColumns.T3Broker:
                            return DividendsForm.TryExecuteUpdate(number, status);
                    }
                    return false;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            return ContractEditorForm.TryUpdateBroker(number, status);
                        case BrokersColumns.IwBroker:
                            return ContractEditorForm2.ExecuteInTransaction(number, status);
                        case BrokersColumns.ZENVIREL:
                            return DataFeedForm2.SavePurchaseOrder(number, status);
                        case BrokersColumns.T3Broker:
                            return FuturesSymbolForm.TryInsertOrUpdate(number, status);
                    }
                    return false;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            return OptionChainForm2.UpdateOptionRecord(number, status);
                        case BrokersColumns.IwBroker:
                            return SymbolOptionsForm.InsertRecord(number, status);
                        case BrokersColumns.ZENVIREL:
                            return SymbolEditForm2.SaveRecord(number, status);
                        case BrokersColumns.T3Broker:
                            return OptionsChainDownloadForm.InsertCostRecord(number, status);
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the Number of the BrokerEntry stored in the cell's Tag. It returns -1 when the
        /// cell is null, has no Tag, or holds a Tag of another type, and callers treat any value
        /// below 1 as "no record".
        /// </summary>
        private static int GetEntryNumber(GridCell m)
        {
            if (m == null)
            {
                return -1;
            }
            if (DividendsForm.GetTag<GridElement>(m, 961, 'Ά') == null)
            {
                return -1;
            }
            var entry = DividendsForm.GetTag<GridElement>(m, 557, 'ɪ') as BrokerEntry;
            if (entry == null)
            {
                return -1;
            }
            return entry.Number;
        }

        /// <summary>
        /// Asks the ownership check for this symbol type and column whether the current user may
        /// change record number. EMPTY returns false at once, without a message.
        /// </summary>
        private bool CheckPermission(int number, BrokersColumns column, bool showMessage)
        {
            bool allowed = false;
            if (column == BrokersColumns.EMPTY)
            {
                return allowed;
            }
            // Combinations with no case, such as FUTURE with BARCHART, leave allowed false. They
            // also show the message when showMessage is true.
            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            allowed = SettingsEditorForm.IsOwnedByCurrentUser(number);
                            break;
                        case BrokersColumns.IbBroker:
                            allowed = SymbolEditForm.IsOwnedByCurrentUser(number);
                            break;
                        case BrokersColumns.IwBroker:
                            allowed = PositionEditForm.IsOwnedByCurrentUser(number);
                            break;
                        case BrokersColumns.ZENVIREL:
                            allowed = SymbolMappingForm.IsOwnedByUser(number);
                            break;
                        case BrokersColumns.T3Broker:
                            allowed = DividendsForm.ExistsForUser(number);
                            break;
                    }
                    break;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            allowed = ContractEditorForm.IsCurrentUser(number);
                            break;
                        case BrokersColumns.IwBroker:
                            allowed = ContractEditorForm2.IsOwnedByCurrentUser(number);
                            break;
                        case BrokersColumns.ZENVIREL:
                            allowed = DataFeedForm2.IsManagerUser(number);
                            break;
                        case BrokersColumns.T3Broker:
                            allowed = FuturesSymbolForm.IsUserRecordPresent(number);
                            break;
                    }
                    break;
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IbBroker:
                            allowed = OptionChainForm2.IsSessionOwner(number);
                            break;
                        case BrokersColumns.IwBroker:
                            allowed = SymbolOptionsForm.IsOwnedByCurrentUser(number);
                            break;
                        case BrokersColumns.ZENVIREL:
                            allowed = SymbolEditForm2.IsOwnedByCurrentUser(number);
                            break;
                        case BrokersColumns.T3Broker:
                            allowed = OptionsChainDownloadForm.IsCurrentUserRecord(number);
                            break;
                    }
                    break;
            }
            // Both operands are plain bools, so & has the same result as &&: the message appears
            // only when permission is refused and the caller asked for it.
            if (!allowed & showMessage)
            {
                FormMarkets.ShowMessage<string, System.Windows.Forms.IWin32Window, string>(Common.NotAllowedText(), Common.NotAllowedCaption(), true, null, 'ŗ', 'š');
            }
            return allowed;
        }

        /// <summary>
        /// Removes every SECURITY entry with this Number from all columns, under cacheLock. It does
        /// nothing when the SECURITY key is missing. Cell Tags that still point at removed entries
        /// are not cleared here, so such cells keep their old color until they are rebound.
        /// </summary>
        public static void RemoveSecurityEntries(int number)
        {
            if (!brokerCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, out var columns))
            {
                columns = null;
            }
            if (columns != null)
            {
                bool lockTaken = false;
                try
                {
                    FormSectors.EnterLock<object>(cacheLock, ref lockTaken, 'ɐ', 569);
                    // Enumerating the ConcurrentDictionary is allowed while other threads use it.
                    // The lock covers the RemoveAll calls on the lists.
                    foreach (var pair in columns)
                    {
                        if (pair.Value != null)
                        {
                            pair.Value.RemoveAll(x => x.Number == number);
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(cacheLock);
                    }
                }
            }
        }

        /// <summary>
        /// Same as RemoveSecurityEntries, for the FUTURE branch of the cache.
        /// </summary>
        public static void RemoveFutureEntries(int number)
        {
            if (!brokerCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, out var columns))
            {
                columns = null;
            }
            if (columns != null)
            {
                bool lockTaken = false;
                try
                {
                    FormSectors.EnterLock<object>(cacheLock, ref lockTaken, 'ɢ', 523);
                    foreach (var pair in columns)
                    {
                        if (pair.Value != null)
                        {
                            pair.Value.RemoveAll(x => x.Number == number);
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(cacheLock);
                    }
                }
            }
        }

        /// <summary>
        /// Same as RemoveSecurityEntries, for the OPTION branch of the cache.
        /// </summary>
        public static void RemoveOptionEntries(int number)
        {
            if (!brokerCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, out var columns))
            {
                columns = null;
            }
            if (columns != null)
            {
                bool lockTaken = false;
                try
                {
                    FormSectors.EnterLock<object>(cacheLock, ref lockTaken, '̎', 871);
                    foreach (var pair in columns)
                    {
                        if (pair.Value != null)
                        {
                            pair.Value.RemoveAll(x => x.Number == number);
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(cacheLock);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one SECURITY entry for column, with the given level and number and an OwnerId
        /// from ComputeCode. It does nothing when the key or list is missing. A panel shows the
        /// entry only when level equals its row id, and only after its cells are bound again.
        /// </summary>
        public static void AddSecurityEntry(BrokersColumns column, int level, int number)
        {
            if (brokerCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, out var columns) && columns != null)
            {
                if (columns.TryGetValue(column, out var entries) && entries != null)
                {
                    var entry = new BrokerEntry
                    {
                        OwnerId = DataGridForm.ComputeCode('ɽ', 528),
                        Number = number,
                        Level = level
                    };
                    entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Same as AddSecurityEntry, for the FUTURE branch of the cache.
        /// </summary>
        public static void AddFutureEntry(BrokersColumns column, int level, int number)
        {
            if (brokerCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, out var columns) && columns != null)
            {
                if (columns.TryGetValue(column, out var entries) && entries != null)
                {
                    var entry = new BrokerEntry
                    {
                        OwnerId = DataGridForm.ComputeCode('θ', 981),
                        Number = number,
                        Level = level
                    };
                    entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// Same as AddSecurityEntry, for the OPTION branch of the cache.
        /// </summary>
        public static void AddOptionEntry(BrokersColumns column, int level, int number)
        {
            if (brokerCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, out var columns) && columns != null)
            {
                if (columns.TryGetValue(column, out var entries) && entries != null)
                {
                    var entry = new BrokerEntry
                    {
                        OwnerId = DataGridForm.ComputeCode('Ģ', 335),
                        Number = number,
                        Level = level
                    };
                    entries.Add(entry);
                }
            }
        }

        /// <summary>
        /// One cached record. Number is the id handed to the editor, removal and status routines.
        /// Level is matched against a panel's row id when cells are bound. OwnerId is compared in
        /// ApplyCellStyle to choose the cell color. All three default to -1 until set.
        /// </summary>
        private sealed class BrokerEntry
        {
            public int Number = -1;

            public int Level = -1;

            public int OwnerId = -1;
        }

        /// <summary>
        /// Each value is stored as a column's columnID, and the constructor lists the columns in
        /// this same order. EMPTY is the first value, and every handler skips it or returns false
        /// for it.
        /// </summary>
        internal enum BrokersColumns
        {
            EMPTY,
            BARCHART,
            IbBroker,
            IwBroker,
            ZENVIREL,
            T3Broker
        }
    }
}
