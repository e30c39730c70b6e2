/*
 * Keeps a process-wide cache of broker entries, grouped by symbol type and then by broker column,
 * and shows them in a one-row grid panel nested under a symbol row. InitializeEntries rebuilds the
 * cache from MySQL queries run in parallel, and PopulateDefaultEntries adds to it for one symbol
 * and its related keys. A panel's constructor only reads the cache, so the cache must be filled
 * first: each cell's Tag is set to the first cached entry whose OwnerId equals the row id, and
 * ApplyCellStyle colours cells from that Tag. HandleCellClick opens a dialog chosen by symbol type
 * and column and records a newly created entry in both the cache and the cell. HandleCellChange
 * runs a per-column operation and, on success, drops the entry again. The loaders, the
 * constructor, both handlers and the Remove methods take the static syncRoot lock around list
 * access.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using SymbolManager2;
using SymbolManager2.Resources.Forms;

using calneVo;
using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using SymbolTypeEnum = global::App.GridEditing.AppSettings.SymbolTypeEnum;

namespace ComboEditing
{
    /// <summary>
    /// Every per-type decision in this class switches first on SymbolType and then on the column's
    /// BrokersColumns value. Only SECURITY has a BARCHART action; FUTURE and OPTION treat that
    /// column as having no action.
    /// </summary>
    internal sealed class BrokerGridPanel : GridPanel
    {
        /// <summary>
        /// Values stored in each column tag's columnID and used as keys of the per-column entry
        /// lists. EMPTY (0) is the narrow leading column: ApplyCellStyle leaves it unstyled and
        /// CanModifyEntry always refuses it. InitializeEntries walks every value, EMPTY included,
        /// so each one gets a list.
        /// </summary>
        internal enum BrokersColumns
        {
            EMPTY = 0,
            BARCHART,
            IB,
            IW,
            ZENVIREL,
            T3
        }

        /// <summary>
        /// Static cache shared by all panels, mapping symbol type to column to entry list. Both
        /// dictionary levels are concurrent, but the List values are not, which is why list access
        /// takes syncRoot. Before InitializeEntries runs, the outer map is empty, so every lookup
        /// fails and constructors leave all cells untagged.
        /// </summary>
        private static ConcurrentDictionary<SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>> entriesByType;
        /// <summary>
        /// Runs once per process, before any static member or instance is used, so the cache and
        /// the lock always exist when the loaders or constructors reach them.
        /// </summary>
        static BrokerGridPanel()
        {
            entriesByType = new ConcurrentDictionary<SymbolTypeEnum, ConcurrentDictionary<BrokerGridPanel.BrokersColumns, List<BrokerEntry>>>();
            syncRoot = new object();
        }
        /// <summary>
        /// One cached row read from the database. Id is the value handed to dialogs and operations
        /// as entryId. OwnerId is matched against the panel's row id. ManagerId is compared with
        /// BrokerEditForm.ComputeKey in ApplyCellStyle. All three start at -1 until they are set.
        /// </summary>
        private sealed class BrokerEntry
        {
            public int Id = -1;
            public int OwnerId = -1;
            public int ManagerId = -1;
        }
        /// <summary>
        /// Carries the id for RemoveOptionEntries so its RemoveAll predicate is an instance method.
        /// MatchesTargetId compares Id only, so entries with that id are removed whatever their
        /// OwnerId.
        /// </summary>
        private sealed class ClearFilter
        {
            public int TargetId;

            internal bool MatchesTargetId(BrokerEntry entry)
            {
                return entry.Id == TargetId;
            }
        }
        /// <summary>
        /// A single lock covers every list of every symbol type. It is held only briefly, around
        /// Add, Remove, FirstOrDefault and RemoveAll, and never across a database query or a
        /// dialog.
        /// </summary>
        private static readonly object syncRoot;

        /// <summary>
        /// Set once in the constructor. It is shown to every dialog and is inserted into the delete
        /// confirmation message.
        /// </summary>
        private readonly string securityName = string.Empty;
        /// <summary>
        /// Picks the branch in the click, delete, permission and edit switches. If it is changed
        /// after construction, those switches use another type's dialogs and lists, while the cell
        /// tags stay the ones found for the constructor's type.
        /// </summary>
        public SymbolTypeEnum SymbolType;
        /// <summary>
        /// RowId does two jobs: it is the owner matched when tagging cells, and the owner written
        /// into entries created from a click. The -1 values remain only until the constructor
        /// overwrites them.
        /// </summary>
        private OptionsPanel.SelectionInfo selection = new OptionsPanel.SelectionInfo { RowId = -1, SecurityId = -1, OwnerId = -1 };

        /// <summary>
        ///     costruttore base
        /// </summary>
        /// <param name="symbolType">Tipo simbolo</param>
        public BrokerGridPanel(SymbolTypeEnum symbolType, int rowId, int securityId, string securityName, int ownerId)
        {
            // Six column tags. IW is listed before IB, so the on-screen order differs from the
            // enum order; every lookup identifies a column by its tag's columnID, never by its
            // position. EMPTY is 30 wide and the others 100, and each tag is marked ReadOnly, so
            // values change only through the dialogs.
            List<GenericColumnTag> list = new List<GenericColumnTag>()
            {
                new GenericColumnTag(){ columnID = BrokersColumns.EMPTY, Alignment=Alignment.MiddleCenter, AutoSize=false, FixedWidth=true, Width=30, ReadOnly=true, HeaderText = BrokerCostForm.DecodeString(5, 3L, 1351609485) },
                new GenericColumnTag(){ columnID = BrokersColumns.BARCHART, Alignment=Alignment.MiddleCenter, AutoSize=false, FixedWidth=true, Width=100, ReadOnly=true, HeaderText = FormLegend.DecodeString(2, 3L, null, 539267064) },
                new GenericColumnTag(){ columnID = BrokersColumns.IW, Alignment=Alignment.MiddleCenter, AutoSize=false, FixedWidth=true, Width=100, ReadOnly=true, HeaderText = FormLegend.DecodeString(4, 13L, null, 539267045) },
                new GenericColumnTag(){ columnID = BrokersColumns.IB, Alignment=Alignment.MiddleCenter, AutoSize=false, FixedWidth=true, Width=100, ReadOnly=true, HeaderText = FormLegend.DecodeString(7, 1L, null, 539267051) },
                new GenericColumnTag(){ columnID = BrokersColumns.ZENVIREL, Alignment=Alignment.MiddleCenter, AutoSize=false, FixedWidth=true, Width=100, ReadOnly=true, HeaderText = ParameterNames.DecodeString(7, 376849078, null) },
                new GenericColumnTag(){ columnID = BrokersColumns.T3, Alignment=Alignment.MiddleCenter, AutoSize=false, FixedWidth=true, Width=100, ReadOnly=true, HeaderText = FormLegend.DecodeString(0, 2L, null, 539266062) }
            };
            // The columns must exist before the row is inserted, because the tagging loop below
            // reads each cell's GridColumn.Tag.
            GenericColumnTag.CreateColumns(this, list, null);
            BrokerCostsForm2.SetPanelFont<GridPanel, Font>(this, null, 692, 736);
            StyleApplier.ApplyGridPanelOptions<GridPanel>(this, true, 406, 388);
            // The panel itself is made not read-only here, between the two ApplyGridPanelOptions
            // calls, while each column tag keeps ReadOnly set.
            this.ReadOnly = false;
            StyleApplier.ApplyGridPanelOptions<GridPanel>(this, false, 611, 624);
            DataManagerExt.SetPanelOption<GridPanel>(this, false, 1023, 950);
            FormDividends.SetPanelFlag<GridPanel>(this, false, 145, 187);
            // Cell granularity lets a click or a delete target one broker cell. The handlers then
            // resolve that cell through its column tag.
            this.SelectionGranularity = SelectionGranularity.Cell;

            // These values are stored before the row is built because the tagging loop reads
            // selection.RowId.
            this.SymbolType = symbolType;
            selection.RowId = rowId;
            selection.SecurityId = securityId;
            this.securityName = securityName;
            selection.OwnerId = ownerId;

            // One data row holds six fixed display values in the order the columns were created.
            // The cached entry for each cell is kept in the cell's Tag, not in its value.
            GridRow gridRow = new GridRow(new object[]
            {
                    BrokerCostForm.DecodeString(4, 2L, 1351609484),
                    FormLegend.DecodeString(2, 15L, null, 539267064),
                    FormLegend.DecodeString(6, 7L, null, 539267047),
                    ComboItemLookup.DecodeString(4, 1083009410, 14),
                    FormLegend.DecodeString(4, 12L, null, 539266050),
                    FormLegend.DecodeString(0, 1L, null, 539266062)
            });

            // The row is inserted at index 0 before its cells are walked, so each cell has its
            // column. Any cell whose GridColumn is still null is skipped by the loop.
            this.Rows.Insert(0, gridRow);
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;
            // If the symbol type has no entry in the cache (for example, before InitializeEntries
            // has run), every cell keeps a null Tag, and ApplyCellStyle paints it in the no-entry
            // colour.
            if (!BrokerGridPanel.entriesByType.TryGetValue(symbolType, out columnMap))
            {
                columnMap = null;
            }
            if (columnMap != null)
            {
                foreach (GridCell cell in gridRow.Cells)
                {
                    // The is-check here acts only as a null test, since the enumerated item is
                    // already a GridCell.
                    if (cell is GridCell && cell.GridColumn != null)
                    {
                        GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;
                        if (tag is GenericColumnTag)
                        {
                            BrokersColumns key = (BrokersColumns)tag.columnID;
                            List<BrokerEntry> entries;
                            if (!columnMap.TryGetValue(key, out entries))
                            {
                                entries = null;
                            }
                            if (entries != null)
                            {
                                lock (BrokerGridPanel.syncRoot)
                                {
                                    // Only the first entry with a matching owner is used, and a
                                    // cell with no match gets a null Tag. Example: the list holds
                                    // {Id 7, Owner 3} and {Id 9, Owner 3}, and RowId is 3, so the
                                    // Tag becomes the entry with Id 7 and the entry with Id 9 is
                                    // not shown.
                                    BrokerEntry entry = entries.FirstOrDefault(x => x.OwnerId == selection.RowId);
                                    cell.Tag = entry;
                                }
                            }
                        }
                    }
                }
            }
            // With row insert and delete turned off, the panel keeps its single row. Deleting in
            // HandleCellChange acts on the cached entry and the cell Tag, not on the grid row.
            base.AllowRowInsert = false;
            base.AllowRowDelete = false;
        }
        /// <summary>
        /// Rebuilds the whole cache. It returns without touching anything when there is no
        /// connection or the connection is not open. Otherwise it clears the cache, creates an
        /// empty list for every symbol type and column pair, then fills 13 of those lists from
        /// queries. Exceptions are logged and not rethrown, so a failure part-way leaves some lists
        /// filled and others empty.
        /// </summary>
        public static void InitializeEntries()
        {
            try
            {
                if (ConnectionHolder.Connection == null)
                {
                    return;
                }
                if (ConnectionHolder.Connection.State != ConnectionState.Open)
                {
                    return;
                }
                // Clearing drops the old lists. Panels built earlier still hold the old
                // BrokerEntry objects in their cell tags, and those objects are no longer in any
                // list.
                BrokerGridPanel.entriesByType.Clear();
                using (IEnumerator<SymbolTypeEnum> enumerator = Enum.GetValues(typeof(SymbolTypeEnum)).Cast<SymbolTypeEnum>().GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SymbolTypeEnum key = enumerator.Current;

                        // Every column gets its own new list. The update delegate returns that
                        // same list, so a repeated key would simply replace it.
                        ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> concurrentDictionary = new ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>();

                        using (IEnumerator<BrokersColumns> enumerator2 = Enum.GetValues(typeof(BrokersColumns)).Cast<BrokersColumns>().GetEnumerator())
                        {
                            while (enumerator2.MoveNext())
                            {
                                var key2 = enumerator2.Current;
                                var entries = new List<BrokerEntry>();
                                concurrentDictionary.AddOrUpdate(key2, entries, (BrokersColumns x, List<BrokerEntry> y) => entries);
                            }
                        }
                        // The outer map is filled the same way. After this loop every type has a
                        // full column map, even for pairs that no query fills.
                        BrokerGridPanel.entriesByType.AddOrUpdate(key, concurrentDictionary, (SymbolTypeEnum x, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> y) => concurrentDictionary);
                    }
                }

                // There are 13 query pairs. BARCHART is loaded only for SECURITY, and IB, IW,
                // ZENVIREL and T3 are loaded for each of SECURITY, FUTURE and OPTION. EMPTY, and
                // BARCHART for FUTURE and OPTION, always stay empty.
                List<Tuple<SymbolTypeEnum, BrokersColumns, string>> list = new List<Tuple<SymbolTypeEnum, BrokersColumns, string>>();
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, SymbolManager2.Properties.Resources.DecodeString(2042841042, null, 4)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.IB, ComboItemLookup.DecodeString(6, 1083009413, 11)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.IB, FrmDataLogin.DecodeString(1857197366, 1, typeof(BrokerGridPanel.ClearFilter), 3)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.IB, BrokerCostForm.DecodeString(7, 4L, 1351612628)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.IW, FormLegend.DecodeString(7, 0L, null, 539268023)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.IW, ParameterNames.DecodeString(2, 376849217, null)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.IW, ColumnMappingWizard.DecodeString(5, null, 1188767414)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, SymbolManager2.Properties.Resources.DecodeString(2042840960, null, 5)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.ZENVIREL, ComboItemLookup.DecodeString(2, 1083009142, 25)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.ZENVIREL, FrmDataLogin.DecodeString(1857197316, 11, typeof(SymbolManager2.Editors.FormIBContractID), 0)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.T3, BrokerCostForm.DecodeString(1, 0L, 1351612419)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.T3, FormLegend.DecodeString(8, 2L, null, 539268049)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.T3, ParameterNames.DecodeString(5, 376849269, null)));

                // The connection string is fetched once and shared by all parallel iterations.
                // Each iteration opens its own reader with it.
                string connectionString = ComboItemLookup.GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.None, 8, 'Y');

                // The queries run concurrently on pool threads, and ForEach blocks until all of
                // them finish. Each item targets a different list, but every Add still takes
                // syncRoot. An exception in any iteration ends the loop with an
                // AggregateException, which the catch below logs.
                Parallel.ForEach(list, delegate (Tuple<SymbolTypeEnum, BrokersColumns, string> item)
                {
                    ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> cd;
                    if (!BrokerGridPanel.entriesByType.TryGetValue(item.Item1, out cd))
                    {
                        cd = null;
                    }
                    if (cd != null)
                    {
                        List<BrokerEntry> list2;
                        if (!cd.TryGetValue(item.Item2, out list2))
                        {
                            list2 = null;
                        }
                        if (list2 != null)
                        {
                            // Each result row must supply integers in columns 0, 1 and 2 (id,
                            // manager id, owner id). A NULL or non-integer value makes GetInt32
                            // throw, which aborts this query and the whole ForEach.
                            using (IDataReader dataReader = OptionChainForm2.ExecuteReader<string, string>(connectionString, item.Item3, 637, 597))
                            {
                                // The reader is cast to MySqlDataReader on every call. A reader of
                                // any other type throws InvalidCastException.
                                while (((MySql.Data.MySqlClient.MySqlDataReader)dataReader).Read())
                                {
                                    int id = ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).GetInt32(0);
                                    int managerId = ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).GetInt32(1);
                                    int ownerId = ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).GetInt32(2);
                                    var entry = new BrokerEntry { Id = id, ManagerId = managerId, OwnerId = ownerId };
                                    lock (BrokerGridPanel.syncRoot)
                                    {
                                        list2.Add(entry);
                                    }
                                }
                                ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).Close();
                            }
                        }
                        // This return ends only the current item's iteration, not the ForEach.
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
                // Logging is the only reaction to failure here. Callers get no signal, and the
                // cache is left as far as it got.
                zalneBex.Logger.SymbolManager.Error(ex as Exception);
            }
        }

        /// <summary>
        /// Adds entries for one symbol and its related keys to the existing cache without clearing
        /// it. It needs an open connection, a symbolId of at least 1 and a non-null request. Pairs
        /// whose list was never created by InitializeEntries are skipped silently. Nothing is
        /// removed first, so calling it twice for the same symbol adds duplicate entries, and the
        /// constructor shows only the first entry per owner.
        /// </summary>
        public static void PopulateDefaultEntries(int symbolId, RecordLoader.CachedItem request)
        {
            try
            {
                if (ConnectionHolder.Connection == null)
                {
                    return;
                }
                if (ConnectionHolder.Connection.State != ConnectionState.Open)
                {
                    return;
                }
                // Zero and negative ids, including the -1 default used elsewhere, return before
                // any query runs.
                if (symbolId < 1)
                {
                    return;
                }
                if (request == null)
                {
                    return;
                }

                // Five SECURITY queries, one per non-empty column including BARCHART, are always
                // queued. Each is later run with symbolId as its parameter.
                List<Tuple<SymbolTypeEnum, BrokersColumns, string>> list = new List<Tuple<SymbolTypeEnum, BrokersColumns, string>>();
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, ParameterNames.DecodeString(6, 376849191, null)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.IB, ColumnMappingWizard.DecodeString(2, null, 1188767328)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.IW, SymbolManager2.Properties.Resources.DecodeString(2042840176, null, 1)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, ComboItemLookup.DecodeString(3, 1083009059, 26)));
                list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.SECURITY, BrokersColumns.T3, FrmDataLogin.DecodeString(1857197513, 13, typeof(DataLoginForm), 1)));
                // The four FUTURE queries are queued only when the request reports primary keys.
                // They run once per key, further down.
                if (request.HasPrimaryKeys())
                {
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.IB, FormLegend.DecodeString(5, 1L, null, 539268075)));
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.IW, SymbolManager2.Properties.Resources.DecodeString(2042840119, null, 7)));
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.ZENVIREL, BrokerCostForm.DecodeString(4, 2L, 1351612541)));
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.FUTURE, BrokersColumns.T3, ColumnMappingWizard.DecodeString(4, null, 1188767271)));
                }
                // The four OPTION queries are queued only when the request reports secondary keys.
                // They run once per secondary key.
                if (request.HasSecondaryKeys())
                {
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.IB, BrokerCostForm.DecodeString(6, 10L, 1351612809)));
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.IW, ColumnMappingWizard.DecodeString(8, null, 1188767732)));
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.ZENVIREL, FrmDataLogin.DecodeString(1857197455, symbolId, typeof(SecurityGridPanel), 6)));
                    list.Add(new Tuple<SymbolTypeEnum, BrokersColumns, string>(SymbolTypeEnum.OPTION, BrokersColumns.T3, ParameterNames.DecodeString(7, 376849389, null)));
                }

                // As in InitializeEntries, one connection string is shared by every query of this
                // call.
                string connectionString = ComboItemLookup.GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions.None, 817, '\u0360');

                // Items run in parallel, but inside one item the per-key queries run one after
                // another on the same thread.
                Parallel.ForEach(list, delegate (Tuple<SymbolTypeEnum, BrokersColumns, string> item)
                {
                    ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> concurrentDictionary;
                    if (!BrokerGridPanel.entriesByType.TryGetValue(item.Item1, out concurrentDictionary))
                    {
                        concurrentDictionary = null;
                    }
                    // A symbol type missing from the cache, or a column missing from its map,
                    // skips this item only; the other items still run.
                    if (concurrentDictionary == null)
                    {
                        return;
                    }
                    List<BrokerEntry> list2;
                    if (!concurrentDictionary.TryGetValue(item.Item2, out list2))
                    {
                        list2 = null;
                    }
                    if (list2 == null)
                    {
                        return;
                    }
                    // The symbol type decides which value fills the query parameter: symbolId for
                    // SECURITY, each primary key for FUTURE, and each secondary key for OPTION.
                    // Example: PrimaryKeys {11, 12} makes each of the four FUTURE queries run
                    // twice, once with 11 and once with 12, and all rows go into that column's
                    // list.
                    switch (item.Item1)
                    {
                        case SymbolTypeEnum.SECURITY:
                            LoadEntries(connectionString, item.Item3, FrmDataLogin.DecodeString(1857193033, 6, typeof(FuturesSymbolDialog.ContractCodeMapper), 8), symbolId, list2);
                            break;
                        case SymbolTypeEnum.FUTURE:
                            // HasPrimaryKeys may be true while the collection itself is null. In
                            // that case only this iteration ends.
                            if (request.PrimaryKeys == null)
                            {
                                return;
                            }
                            foreach (int key in request.PrimaryKeys)
                            {
                                LoadEntries(connectionString, item.Item3, FrmDataLogin.DecodeString(1857193026, 7, typeof(ConnectionHolder), 3), key, list2);
                            }
                            break;
                        case SymbolTypeEnum.OPTION:
                            if (request.SecondaryKeys == null)
                            {
                                return;
                            }
                            foreach (int key in request.SecondaryKeys)
                            {
                                LoadEntries(connectionString, item.Item3, FrmDataLogin.DecodeString(1857193025, 4, typeof(ParameterNames), 0), key, list2);
                            }
                            break;
                    }
                });
            }
            catch (Exception ex)
            {
                // As in InitializeEntries, a failed query is only logged, and any rows already
                // appended stay in the cache.
                zalneBex.Logger.SymbolManager.Error(ex as Exception);
            }
        }

        /// <summary>
        /// Runs one query with a single Int32 parameter, named by parameterName and set to value,
        /// then appends one BrokerEntry per result row to entries under syncRoot. Columns 0, 1 and
        /// 2 are read as id, manager id and owner id. Exceptions are not caught here; they reach
        /// the caller's Parallel.ForEach.
        /// </summary>
        private static void LoadEntries(string connectionString, string query, string parameterName, int value, List<BrokerEntry> entries)
        {
            MySql.Data.MySqlClient.MySqlParameter parameter = new MySql.Data.MySqlClient.MySqlParameter(parameterName, MySql.Data.MySqlClient.MySqlDbType.Int32)
            {
                Value = value
            };
            // The using block disposes the reader even when Read or GetInt32 throws part-way
            // through the rows.
            using (IDataReader dataReader = SymbolEditForm.ExecuteReaderQuery<string, string>(connectionString, query, new MySql.Data.MySqlClient.MySqlParameter[] { parameter }, 110, 19))
            {
                while (((MySql.Data.MySqlClient.MySqlDataReader)dataReader).Read())
                {
                    int id = ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).GetInt32(0);
                    int managerId = ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).GetInt32(1);
                    int ownerId = ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).GetInt32(2);
                    var entry = new BrokerEntry { Id = id, ManagerId = managerId, OwnerId = ownerId };
                    lock (BrokerGridPanel.syncRoot)
                    {
                        entries.Add(entry);
                    }
                }

                ((MySql.Data.MySqlClient.MySqlDataReader)dataReader).Close();
            }
        }

        /// <summary>
        ///     Costruisce la griglia
        /// </summary>
        /// <param name="row">Riga griglia Symbols selezionato</param>
        /// <param name="symbolType">Recuperato dalla selezione sul tipo di simbolo</param>
        public static BrokerGridPanel CreateRowPanel(SymbolManagerConnector.GridRowExt row, SymbolTypeEnum symbolType)
        {
            // Returns null for a null row. Otherwise it returns the first BrokerGridPanel already
            // among the row's children, or builds a new one from the row's ids, name and owner.
            if (row == null)
                return null;

            // check if grid exists skipping symboltypeenum
            foreach (GridElement element in row.Rows)
            {
                // An existing panel is returned even when its SymbolType differs from the
                // argument, so the symbolType passed in only matters the first time.
                BrokerGridPanel existing = element as BrokerGridPanel;
                if (existing != null)
                    return existing;
            }
            var obj = new BrokerGridPanel(symbolType, BrokerCostsWizardForm.GetRowId(row, 555, 'ɚ'), BrokerCostForm.GetSecurityId(row, 129, 169), BrokerCostsForm.GetSecurityName(row, 590, 'ɶ'), row.OnwerID);
            // The new panel becomes the first child row, and the loop above finds it on later
            // calls.
            row.Rows.Insert(0, obj as GridElement);
            return obj;
        }



        /// <summary>
        /// Static handler for a cell-style request. It changes nothing when the arguments, cell,
        /// row, column, panel, style or background are null, and it also leaves the EMPTY column
        /// alone. Otherwise it picks a background from the cell's Tag, in a light or dark variant
        /// chosen by the theme's base colour, and sets a contrasting text colour.
        /// </summary>
        public static void ApplyCellStyle(GridGetCellStyleEventArgs m)
        {
            if (m == null)
            {
                return;
            }
            if (m.GridCell == null)
            {
                return;
            }
            if (m.GridCell.GridRow == null)
            {
                return;
            }
            if (m.GridCell.GridColumn == null)
            {
                return;
            }
            if (m.GridPanel == null)
            {
                return;
            }
            if (m.Style == null)
            {
                return;
            }
            if (m.Style.Background == null)
            {
                return;
            }

            GenericColumnTag gridElement = m.GridCell.GridColumn.Tag as GenericColumnTag;
            // A column without a GenericColumnTag makes this test false, so such a column is still
            // styled like a broker column.
            if (gridElement is GenericColumnTag && (BrokersColumns)gridElement.columnID == BrokersColumns.EMPTY)
            {
                return;
            }

            // The luminance of the theme's base colour is computed once per call. A value above
            // 127 selects the first colour of each pair below, and 127 or less selects the second.
            MetroColorGeneratorParameters parameters = BrokerEntryForm.GetMetroColorParameters(960, 'ϕ');
            int luminance = FuturesSymbolEditor.GetColorLuminance(FormMarkets.GetMetroBaseColor(ref parameters, 'Ď', 379), 897, 'ή');

            // Cases are tested in order: no entry gives red or coral; full access gives theme
            // colours; a ManagerId equal to ComputeKey gives green or a theme colour; anything
            // else gives olive or yellow. Full access is checked before ManagerId, so with full
            // access every tagged cell gets the same colour whatever its manager.
            BrokerEntry entry = m.GridCell.Tag as BrokerEntry;
            if (entry == null)
            {
                m.Style.Background.Color1 = luminance > 127 ? Color.Red : Color.Coral;
            }
            else if (FormWizardCommissioni.HasFullAccess(612, 581))
            {
                m.Style.Background.Color1 = luminance > 127 ? SymbolManager2.Properties.Resources.GetThemeColor(70, '\'') : SymbolManager2.Properties.Resources.GetThemeColor(690, '˒');
            }
            else if (entry.ManagerId == BrokerEditForm.ComputeKey(841, 778))
            {
                m.Style.Background.Color1 = luminance > 127 ? Color.Green : SymbolManager2.Properties.Resources.GetThemeColor(461, 'ƭ');
            }
            else
            {
                m.Style.Background.Color1 = luminance > 127 ? Color.Olive : Color.Yellow;
            }
            // Setting both gradient colours to the same value gives the cell a solid fill.
            m.Style.Background.Color2 = m.Style.Background.Color1;
            // Text colour follows the final background: black when its luminance is above 127,
            // white otherwise. This keeps the text readable on both the light and dark variants.
            m.Style.TextColor = calneVo.Extensions.Luminance(m.Style.Background.Color1) > 127 ? Color.Black : Color.White;

            // Selected states get a two-pixel border in the theme base colour. Read-only
            // mouse-over removes the border pattern and makes the font bold. Other style types
            // keep only the colours set above.
            switch (m.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    m.Style.BorderColor.All = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
                    m.Style.BorderThickness.All = 2;
                    break;
                case StyleType.ReadOnlyMouseOver:
                    m.Style.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
                    // A new bold Font is created from the current style font every time this style
                    // type is requested.
                    m.Style.Font = new Font(m.Style.Font, FontStyle.Bold);
                    break;
            }
        }

        /// <summary>
        ///     Al click sulla cella apri il form del broker
        /// </summary>
        public bool HandleCellClick(GridCellClickEventArgs e, out bool pending)
        {
            pending = false;
            bool result = false;

            if (e == null)
                return result;

            if (e.GridCell == null)
                return result;

            if (e.GridCell.GridRow == null)
                return result;

            if (e.GridCell.GridColumn == null)
                return result;

            // riga e colonna devono essere definite
            if (e.GridPanel == null)
                return result;

            GenericColumnTag gridElement = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (gridElement == null)
                return result;

            BrokersColumns enabledSMBrokersColumns = (BrokersColumns)gridElement.columnID;

            // An untagged cell yields -1 here, which makes isNew true below.
            int entryId = GetEntryId(e.GridCell);
            // Permission is checked without showing a message. It only decides whether the dialog
            // opens read-only, and it is always false for the EMPTY column.
            bool canModify = this.CanModifyEntry(entryId, enabledSMBrokersColumns, false);
            // Any id below 1 counts as new, including a tagged entry whose Id is 0 or negative.
            bool isNew = entryId < 1;

            switch (this.SymbolType)
            {
                case SymbolTypeEnum.SECURITY:
                {
                    switch (enabledSMBrokersColumns)
                        {
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                using (SymbolSettingsForm2 barchartWindow = new SymbolSettingsForm2(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    // The while with an immediate break acts as an if. It stores
                                    // the OK result and, on OK only, reads the id the dialog ended
                                    // with.
                                    while (result = (barchartWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = barchartWindow.get_SelectedId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.IB:
                                using (BrokerAccountForm ibWindow = new BrokerAccountForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (ibWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = ibWindow.AccountId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.IW:
                                using (RecordEditForm iwWindow = new RecordEditForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (iwWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = iwWindow.RecordId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                using (MarketEditForm zenvirelWindow = new MarketEditForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (zenvirelWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = zenvirelWindow.GetMarketId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.T3:
                                using (BrokerEditForm t3Window = new BrokerEditForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (t3Window.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = t3Window.RecordId();
                                        break;
                                    }
                                }
                                break;
                        }
                }
                break;
                case SymbolTypeEnum.FUTURE:
                {
                    switch (enabledSMBrokersColumns)
                        {
                            // BARCHART has no dialog for FUTURE, and likewise for OPTION further
                            // down, so a click there returns false. The EMPTY column matches no
                            // case and also ends with false.
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                return result;
                            case BrokerGridPanel.BrokersColumns.IB:
                                using (FuturesSymbolEditor ibWindow = new FuturesSymbolEditor(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (ibWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = ibWindow.SymbolId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.IW:
                                using (DataFeedForm iwWindow = new DataFeedForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (iwWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = iwWindow.SelectedKey();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                using (FuturesSymbolDialog zenvirelWindow = new FuturesSymbolDialog(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (zenvirelWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = zenvirelWindow.SymbolId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.T3:
                                using (FuturesSymbolForm t3Window = new FuturesSymbolForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (t3Window.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = t3Window.GetSelectedIndex();
                                        break;
                                    }
                                }
                                break;
                        }
                }
                break;
                case SymbolTypeEnum.OPTION:
                {

                    switch (enabledSMBrokersColumns)
                        {
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                return result;
                            case BrokerGridPanel.BrokersColumns.IB:
                                using (BrokerEntryForm ibWindow = new BrokerEntryForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (ibWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = ibWindow.GetCurrentIndex();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.IW:
                                using (SymbolEditForm iwWindow = new SymbolEditForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (iwWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = iwWindow.ItemId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                using (OptionChainForm2 zenvirelWindow = new OptionChainForm2(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (zenvirelWindow.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = zenvirelWindow.ChainId();
                                        break;
                                    }
                                }
                                break;
                            case BrokerGridPanel.BrokersColumns.T3:
                                using (SymbolSettingsForm t3Window = new SymbolSettingsForm(entryId, selection.RowId, this.securityName, !canModify))
                                {
                                    while (result = (t3Window.ShowDialog() == DialogResult.OK))
                                    {
                                        entryId = t3Window.CurrentId();
                                        break;
                                    }
                                }
                                break;
                        }
                }
                break;
            }

            // Only a new entry is recorded. An OK on an already tagged cell leaves the cache and
            // the Tag as they were.
            if (result && isNew)
            {
                pending = true;
                var items = BrokerGridPanel.entriesByType;
                ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> concurrentDictionary;
                if (!items.TryGetValue(this.SymbolType, out concurrentDictionary))
                {
                    concurrentDictionary = null;
                }
                if (concurrentDictionary != null)
                {
                    List<BrokerEntry> list;
                    if (!concurrentDictionary.TryGetValue(enabledSMBrokersColumns, out list))
                    {
                        list = null;
                    }
                    if (list != null)
                    {
                        // The new entry takes the dialog's id, the current user's SymbolManagerID
                        // and the row id as owner, so panels built later for the same row find it.
                        // Example: RowId 42 and a dialog id of 305 give {Id 305, Owner 42}.
                        var entry = new BrokerEntry { ManagerId = calneVo.UserInfo.SymbolManagerID, Id = entryId, OwnerId = selection.RowId };
                        lock (BrokerGridPanel.syncRoot)
                        {
                            list.Add(entry);
                        }
                        ((GridElement)e.GridCell).Tag = entry;
                        // Invalidating the row's cell style makes the grid ask ApplyCellStyle
                        // again, so the cell leaves the no-entry colour.
                        if (e.GridCell.GridRow != null)
                        {
                            e.GridCell.GridRow.InvalidateCellStyle();
                        }
                        // pending is cleared only on this path, after both the cache list and the
                        // cell hold the new entry.
                        pending = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///     Al delete della cella azzero il record aggiuntivo broker
        /// </summary>
        public bool HandleCellChange(GridCell cell, out bool pending, bool confirm = true)
        {
            bool result = false;
            pending = false;

            if (cell == null)
                return false;

            if (cell.GridRow == null)
                return false;

            if (cell.GridColumn == null)
                return false;

            // riga e colonna devono esistere
            if (cell.GridPanel == null)
                return false;

            // An untagged cell has no entry to remove, so it returns false without any message.
            if (cell.Tag == null)
                return false;

            GenericColumnTag gridElement = cell.GridColumn.Tag as GenericColumnTag;
            if (gridElement == null)
                return false;

            BrokersColumns enabledSMBrokersColumns = (BrokersColumns)gridElement.columnID;

            int entryId = GetEntryId(cell);
            if (entryId < 1)
                return false;

            // The confirm flag also decides whether a refusal shows the not-owner message. With
            // confirm false, the method refuses silently and skips the confirmation dialog.
            if (!this.CanModifyEntry(entryId, enabledSMBrokersColumns, confirm))
                return false;

            // Only a return value of 100 lets the deletion continue; every other result cancels
            // it.
            if (confirm && CheckBoxStateSetter.ShowConfirmation<string, string, string, IWin32Window, string, string>(
                    BrokersPanel.DeleteCaption(),
                    PurchaseOrderControl.FormatMessage<object, string>(BrokersPanel.DeleteMessageFormat(), this.securityName, 'Ħ', 'Ķ'),
                    new string[]
                    {
                        BrokersPanel.ConfirmText(),
                        BrokersPanel.CancelText()
                    },
                    null,
                    ParameterNames.DecodeString(6, 376851400, null),
                    ParameterNames.DecodeString(2, 376851404, null),
                    false,
                    ParameterNames.DecodeString(4, 376851402, null),
                    621, 584) != 100)
                return false;

            // The operation's bool result decides whether the cached entry is dropped. BARCHART
            // for FUTURE and OPTION leaves the result false, so nothing is removed.
            switch (this.SymbolType)
            {
                case SymbolTypeEnum.SECURITY:
                {
                    switch (enabledSMBrokersColumns)
                        {
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                result = SymbolSettingsForm2.TryInsertSettings(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.IB:
                                result = BrokerAccountForm.TryInsertAccount(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.IW:
                                result = RecordEditForm.TryPersist(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                result = MarketEditForm.TrySaveMarket(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.T3:
                                result = BrokerEditForm.TrySaveRecord(entryId);
                                break;
                        }
                }
                break;
                case SymbolTypeEnum.FUTURE:
                {
                    switch (enabledSMBrokersColumns)
                        {
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                break;
                            case BrokerGridPanel.BrokersColumns.IB:
                                result = FuturesSymbolEditor.SaveSymbolSet(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.IW:
                                result = DataFeedForm.SaveWithTransaction(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                result = FuturesSymbolDialog.TrySaveFuturesSymbol(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.T3:
                                result = FuturesSymbolForm.TryUpdateAccount(entryId);
                                break;
                        }
                }
                break;
                case SymbolTypeEnum.OPTION:
                {
                    switch (enabledSMBrokersColumns)
                        {
                            case BrokerGridPanel.BrokersColumns.BARCHART:
                                break;
                            case BrokerGridPanel.BrokersColumns.IB:
                                result = BrokerEntryForm.CheckSymbolManagerAccess(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.IW:
                                result = SymbolEditForm.TryCreateRecord(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.ZENVIREL:
                                result = OptionChainForm2.SaveOptionChain(entryId);
                                break;
                            case BrokerGridPanel.BrokersColumns.T3:
                                result = SymbolSettingsForm.SaveSymbolRecord(entryId);
                                break;
                        }
                }
                break;
            }

            // When the operation fails, the cache and the Tag are unchanged and pending stays
            // false.
            if (!result)
                return result;

            pending = true;
            var items = BrokerGridPanel.entriesByType;

            ConcurrentDictionary<BrokersColumns, List<BrokerGridPanel.BrokerEntry>> concurrentDictionary;
            if (!items.TryGetValue(this.SymbolType, out concurrentDictionary))
            {
                concurrentDictionary = null;
            }
            if (concurrentDictionary != null)
            {
                List<BrokerGridPanel.BrokerEntry> list;
                if (!concurrentDictionary.TryGetValue(enabledSMBrokersColumns, out list))
                {
                    list = null;
                }
                if (list != null)
                {
                    lock (BrokerGridPanel.syncRoot)
                    {
                        // Only the first entry with this Id in this type and column list is
                        // removed, whatever its owner. Example: Id 305 is cached for owners 42 and
                        // 43, and deleting from row 42's panel removes whichever of the two comes
                        // first in the list.
                        var entry = list.FirstOrDefault(x => x.Id == entryId);
                        if (entry is BrokerGridPanel.BrokerEntry)
                        {
                            list.Remove(entry);
                            cell.Tag = null;
                            if (cell.GridRow != null)
                            {
                                cell.GridRow.InvalidateCellStyle();
                            }
                            // When no matching entry is found (for example, after the cache was
                            // rebuilt), pending stays true and the cell keeps its Tag, even though
                            // the result is true.
                            pending = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns -1 for a null cell, a null Tag, or a Tag that is not a BrokerEntry, and the
        /// entry's Id otherwise. Callers treat any value below 1 as "no entry".
        /// </summary>
        private static int GetEntryId(GridCell cell)
        {
            if (cell == null)
            {
                return -1;
            }
            if (cell.Tag == null)
            {
                return -1;
            }
            BrokerEntry entry = cell.Tag as BrokerGridPanel.BrokerEntry;
            if (!(entry is BrokerGridPanel.BrokerEntry))
            {
                return -1;
            }
            return entry.Id;
        }

        /// <summary>
        /// Answers whether the current user may change the entry, using a different check for each
        /// column and symbol type. Pairs with no case stay false. When showMessage is true, a false
        /// result shows the not-owner message.
        /// </summary>
        private bool CanModifyEntry(int entryId, BrokerGridPanel.BrokersColumns column, bool showMessage)
        {
            bool result = false;

            switch (column)
            {
                case BrokersColumns.EMPTY:
                    // EMPTY returns before the message block, so it is refused silently even when
                    // showMessage is true.
                    return result;
                case BrokersColumns.BARCHART:
                    // Only SECURITY has a BARCHART check. For FUTURE and OPTION the result stays
                    // false, and the message is shown if it was requested.
                    switch (this.SymbolType)
                    {
                        case SymbolTypeEnum.SECURITY:
                            result = SymbolSettingsForm2.IsCurrentSymbolManager(entryId);
                            break;
                    }
                    break;
                case BrokersColumns.IB:
                    switch (this.SymbolType)
                    {
                        case SymbolTypeEnum.SECURITY:
                            result = BrokerAccountForm.IsOwnedByCurrentUser(entryId);
                            break;
                        case SymbolTypeEnum.FUTURE:
                            result = FuturesSymbolEditor.IsOwnedByCurrentUser(entryId);
                            break;
                        case SymbolTypeEnum.OPTION:
                            result = BrokerEntryForm.HasSymbolManagerRecord(entryId);
                            break;
                    }
                    break;
                case BrokersColumns.IW:
                    switch (this.SymbolType)
                    {
                        case SymbolTypeEnum.SECURITY:
                            result = RecordEditForm.IsOwnedByCurrentUser(entryId);
                            break;
                        case SymbolTypeEnum.FUTURE:
                            result = DataFeedForm.IsCurrentUserRecord(entryId);
                            break;
                        case SymbolTypeEnum.OPTION:
                            result = SymbolEditForm.IsOwnedByCurrentUser(entryId);
                            break;
                    }
                    break;
                case BrokersColumns.ZENVIREL:
                    switch (this.SymbolType)
                    {
                        case SymbolTypeEnum.SECURITY:
                            result = MarketEditForm.IsOwnedByCurrentUser(entryId);
                            break;
                        case SymbolTypeEnum.FUTURE:
                            result = FuturesSymbolDialog.IsSymbolOwnedByUser(entryId);
                            break;
                        case SymbolTypeEnum.OPTION:
                            result = OptionChainForm2.IsChainOwner(entryId);
                            break;
                    }
                    break;
                case BrokersColumns.T3:
                    switch (this.SymbolType)
                    {
                        case SymbolTypeEnum.SECURITY:
                            result = BrokerEditForm.RecordExists(entryId);
                            break;
                        case SymbolTypeEnum.FUTURE:
                            result = FuturesSymbolForm.IsCurrentUserRecord(entryId);
                            break;
                        case SymbolTypeEnum.OPTION:
                            result = SymbolSettingsForm.IsAccountOwnedByUser(entryId);
                            break;
                    }
                    break;
                // A columnID outside the enum also reaches the message block with a false result.
                default:
                    break;
            }
            if (!result && showMessage)
            {
                SymbolManager2.Resources.Forms.Common.ShowMessage<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.NotOwnerText(), SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), true, null, '΅', 998);
            }
            return result;
        }

        /// <summary>
        /// Returns false unless the connection is open, the cell has a row and panel, the user has
        /// full access, and the column has a GenericColumnTag. Otherwise it returns the result of
        /// the call for the type and column, given the entry id and targetId. BARCHART outside
        /// SECURITY, EMPTY and unknown columns give false.
        /// </summary>
        public bool CanEditCell(GridCell cell, int targetId = -1)
        {
            if (ConnectionHolder.Connection == null)
            {
                return false;
            }
            if (ConnectionHolder.Connection.State != ConnectionState.Open)
            {
                return false;
            }
            if (cell == null)
            {
                return false;
            }
            if (cell.GridRow == null)
            {
                return false;
            }
            if (cell.GridPanel == null)
            {
                return false;
            }
            if (!FormWizardCommissioni.HasFullAccess(442, 411))
            {
                return false;
            }
            GenericColumnTag gridElement = cell.GridColumn.Tag as GenericColumnTag;
            if (gridElement == null)
            {
                return false;
            }
            BrokersColumns enabledSMBrokersColumns = (BrokersColumns)gridElement.columnID;
            // An untagged cell passes -1 as the entry id. The targetId default is also -1.
            int entryId = GetEntryId(cell);
            switch (this.SymbolType)
            {
                case SymbolTypeEnum.SECURITY:
                    switch (enabledSMBrokersColumns)
                    {
                        case BrokerGridPanel.BrokersColumns.BARCHART:
                            return SymbolSettingsForm2.TryUpdateSettings(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.IB:
                            return BrokerAccountForm.TryExecuteUpdate(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.IW:
                            return RecordEditForm.TrySaveWithId(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.ZENVIREL:
                            return MarketEditForm.TryInsertMarket(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.T3:
                            return BrokerEditForm.SaveSelection(entryId, targetId);
                        default:
                            break;
                    }
                    break;
                case SymbolTypeEnum.FUTURE:
                    switch (enabledSMBrokersColumns)
                    {
                        case BrokerGridPanel.BrokersColumns.BARCHART:
                            return false;
                        case BrokerGridPanel.BrokersColumns.IB:
                            return FuturesSymbolEditor.SaveSymbolRecord(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.IW:
                            return DataFeedForm.TryExecuteUpdate(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.ZENVIREL:
                            return FuturesSymbolDialog.TryInsertSymbolRecord(entryId, targetId);
                        case BrokerGridPanel.BrokersColumns.T3:
                            return FuturesSymbolForm.TryInsertSymbol(entryId, targetId);
                        default:
                            break;
                    }
                    break;
                case SymbolTypeEnum.OPTION:
                    switch (enabledSMBrokersColumns)
                    {
                        case BrokerGridPanel.BrokersColumns.BARCHART:
                            return false;
                        case BrokersColumns.IB:
                            return BrokerEntryForm.SaveSymbolManagerRecord(entryId, targetId);
                        case BrokersColumns.IW:
                            return SymbolEditForm.TryDeleteRecord(entryId, targetId);
                        case BrokersColumns.ZENVIREL:
                            return OptionChainForm2.SaveChainRow(entryId, targetId);
                        case BrokersColumns.T3:
                            return SymbolSettingsForm.SaveSymbolAccount(entryId, targetId);
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Removes every SECURITY entry with this Id from all column lists, whatever its owner.
        /// Example: Id 305 cached under IB and T3 is removed from both. Open panels whose cell tags
        /// hold those entries keep them until the Tag is replaced.
        /// </summary>
        public static void RemoveSecurityEntries(int id)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;
            if (!BrokerGridPanel.entriesByType.TryGetValue(SymbolTypeEnum.SECURITY, out columnMap))
            {
                columnMap = null;
            }
            if (columnMap == null)
            {
                return;
            }
            // The lock is held for the whole walk, so no loader or handler can add to or read
            // these lists half-way through the removal.
            lock (BrokerGridPanel.syncRoot)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in columnMap)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.RemoveAll((BrokerEntry x) => x.Id == id);
                    }
                }
            }
        }

        /// <summary>
        /// Same as RemoveSecurityEntries, applied to the FUTURE lists.
        /// </summary>
        public static void RemoveFutureEntries(int id)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;
            if (!BrokerGridPanel.entriesByType.TryGetValue(SymbolTypeEnum.FUTURE, out columnMap))
            {
                columnMap = null;
            }
            if (columnMap == null)
            {
                return;
            }
            lock (BrokerGridPanel.syncRoot)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in columnMap)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.RemoveAll((BrokerEntry x) => x.Id == id);
                    }
                }
            }
        }

        /// <summary>
        /// Same removal for the OPTION lists, with ClearFilter.MatchesTargetId as the predicate
        /// instead of a lambda.
        /// </summary>
        public static void RemoveOptionEntries(int id)
        {
            ClearFilter filter = new ClearFilter { TargetId = id };
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;
            if (!BrokerGridPanel.entriesByType.TryGetValue(SymbolTypeEnum.OPTION, out columnMap))
            {
                columnMap = null;
            }
            if (columnMap == null)
            {
                return;
            }
            lock (BrokerGridPanel.syncRoot)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in columnMap)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.RemoveAll(filter.MatchesTargetId);
                    }
                }
            }
        }

        /// <summary>
        /// Appends an entry to the SECURITY list for the given column, with ManagerId taken from
        /// BrokerEditForm.ComputeKey. It returns silently when the cache or the column list does
        /// not exist. There is no duplicate check, and no open panel's cell Tag changes; only
        /// panels built afterwards see the entry.
        /// </summary>
        public static void AddSecurityEntry(BrokersColumns column, int ownerId, int entryId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerGridPanel.BrokerEntry>> columnMap;
            if (!BrokerGridPanel.entriesByType.TryGetValue(SymbolTypeEnum.SECURITY, out columnMap))
            {
                return;
            }
            if (columnMap == null)
            {
                return;
            }
            List<BrokerGridPanel.BrokerEntry> entries;
            if (!columnMap.TryGetValue(column, out entries))
            {
                return;
            }
            if (entries == null)
            {
                return;
            }
            BrokerEntry entry = new BrokerGridPanel.BrokerEntry { ManagerId = BrokerEditForm.ComputeKey(185, 250), Id = entryId, OwnerId = ownerId };
            entries.Add(entry);
        }

        /// <summary>
        /// Same as AddSecurityEntry, writing to the FUTURE list for the given column.
        /// </summary>
        public static void AddFutureEntry(BrokersColumns column, int ownerId, int entryId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerGridPanel.BrokerEntry>> columnMap;
            if (!BrokerGridPanel.entriesByType.TryGetValue(SymbolTypeEnum.FUTURE, out columnMap))
            {
                return;
            }
            if (columnMap == null)
            {
                return;
            }
            List<BrokerGridPanel.BrokerEntry> entries;
            if (!columnMap.TryGetValue(column, out entries))
            {
                return;
            }
            if (entries == null)
            {
                return;
            }
            BrokerEntry entry = new BrokerGridPanel.BrokerEntry { ManagerId = BrokerEditForm.ComputeKey(567, 628), Id = entryId, OwnerId = ownerId };
            entries.Add(entry);
        }

        /// <summary>
        /// Same as AddSecurityEntry, writing to the OPTION list for the given column.
        /// </summary>
        public static void AddOptionEntry(BrokersColumns column, int ownerId, int entryId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerGridPanel.BrokerEntry>> columnMap;
            if (!BrokerGridPanel.entriesByType.TryGetValue(SymbolTypeEnum.OPTION, out columnMap))
            {
                return;
            }
            if (columnMap == null)
            {
                return;
            }
            List<BrokerGridPanel.BrokerEntry> entries;
            if (!columnMap.TryGetValue(column, out entries))
            {
                return;
            }
            if (entries == null)
            {
                return;
            }
            BrokerEntry entry = new BrokerGridPanel.BrokerEntry { ManagerId = BrokerEditForm.ComputeKey(794, 857), Id = entryId, OwnerId = ownerId };
            entries.Add(entry);
        }
    }
}
