/*
 * Shows and edits, for one instrument row, a one-row grid of broker associations, one read-only
 * cell per broker column, each cell's Tag holding the cached BrokerEntry for that row. A static
 * cache keyed by symbol type, then broker column, is shared by all panels. InitializeColumnMap
 * rebuilds it from the database, LoadContracts and the Add/Remove helpers change it, and the
 * constructor reads it when a panel is built, so the cache must be filled before panels are
 * created. FromGridRow creates or reuses the panel under a parent row, and ApplyCellStyle colours
 * each cell from its entry. HandleCellClick, CanEditCell and ValidateCellValue send each symbol
 * type and column to its own dialog or static method, and the first two then update the cache and
 * the cell Tag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using beeUI;
using zalneBex;
using calneVo;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using DevComponents.DotNetBar;

namespace App.GridEditing
{
    /// <summary>
    /// Pannello broker
    /// </summary>
    internal sealed class BrokerGridPanel : GridPanel
    {
        /// <summary>
        /// Colonne della griglia
        /// </summary>
        internal enum BrokersColumns
        {
            /// <summary>
            /// EMPTY marks the leading "#" column, which holds no association. ApplyCellStyle
            /// leaves it unstyled, CheckOwnership returns false for it, and nothing is dispatched
            /// for it. Enum values double as cache keys and as the columnID stored in each column
            /// tag, so InitializeColumnMap creates a list for every value, EMPTY included.
            /// </summary>
            EMPTY,
            /// <summary>
            /// BARCHART is dispatched only for SECURITY. For FUTURE and OPTION its list stays empty
            /// after InitializeColumnMap, and clicks, removals and saves on that column return
            /// false.
            /// </summary>
            BARCHART,
            IB,
            IW,
            ZENVIREL,
            T3
        }

        /// <summary>
        /// Dati di associazione broker
        /// </summary>
        private sealed class BrokerEntry
        {
            /// <summary>
            /// Compared in ApplyCellStyle against ComboBoxHelpers.ComputeChecksum to choose a
            /// colour. InitializeColumnMap fills it from the third selected column, LoadContracts
            /// from the second, and HandleCellClick from UserInfo.SymbolManagerID. -1 means unset.
            /// </summary>
            public int ManagerId = -1;
            /// <summary>
            /// Association id passed to dialogs, ownership checks and database methods. Values
            /// below 1 count as no association, both for isNew in HandleCellClick and for the early
            /// exit in CanEditCell.
            /// </summary>
            public int EntryId = -1;
            /// <summary>
            /// Instrument key that the constructor compares with newConIdAssoc to pick each cell's
            /// entry. InitializeColumnMap reads it from the first selected column, while
            /// LoadContracts sets it to the id the query was run with.
            /// </summary>
            public int Position = -1;
        }

        /// <summary>
        /// Collezione dati colonna
        /// </summary>
        private static readonly ConcurrentDictionary<AppSettings.SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>> _dictionary = new ConcurrentDictionary<AppSettings.SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>>();
        /// <summary>
        /// Guards every List&lt;BrokerEntry&gt; inside the static _dictionary. The
        /// ConcurrentDictionary levels handle concurrent lookups and AddOrUpdate, but List&lt;T&gt;
        /// does not, and the Parallel.ForEach loaders append on pool threads while UI code reads
        /// and removes. One static lock is shared by all panels and all symbol types.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Id ownerRow corrente
        /// </summary>
        private readonly int instrumentId = -1;
        /// <summary>
        /// isin del titolo associato
        /// </summary>
        private readonly string isin = string.Empty;
        /// <summary>
        /// Tipo security / future / option
        /// </summary>
        public AppSettings.SymbolTypeEnum SymbolType;
        /// <summary>
        /// Associazione corrente
        /// </summary>
        private int newConIdAssoc = -1;
        /// <summary>
        /// Id della riga owner
        /// </summary>
        private int ownerRowId = -1;

        /// <summary>
        /// Costruttore Pannello
        /// </summary>
        /// <param name="symbolType">Tipo security / future / option</param>
        /// <param name="newConIDAssoc">Associazione corrente</param>
        /// <param name="IDInstrument">Id dell'owner row</param>
        /// <param name="ISIN">Isin dell'owner row</param>
        /// <param name="idOwnerRow">Id della riga owner</param>
        public BrokerGridPanel(AppSettings.SymbolTypeEnum symbolType, int newConIDAssoc, int IDInstrument, string ISIN, int idOwnerRow)
        {
            // The order of this list is the display order, which puts IW before IB, unlike the
            // enum. Cells are matched to cache lists through each column tag's columnID, never by
            // index, so reordering these entries changes only the layout.
            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    columnID = BrokersColumns.EMPTY,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 30,
                    ReadOnly = true,
                    HeaderText = "#"
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.BARCHART,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = "BarChart"
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.IW,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = "IW"
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.IB,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = "IB"
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.ZENVIREL,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = "Zenvirel"
                },
                new GenericColumnTag
                {
                    columnID = BrokersColumns.T3,
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                    AutoSize = false,
                    FixedWidth = true,
                    Width = 100,
                    ReadOnly = true,
                    HeaderText = "T3"
                }
            };

            // The Tag lookup further down reads each cell's GridColumn.Tag, so the columns have to
            // be created from these tags before the row is added.
            GenericColumnTag.CreateColumns(this, columns, null);
            // Font and edit behaviour are configured through shared helpers before the row exists.
            // The cell-level selection set at the end lets a click or selection address one broker
            // column, which HandleCellClick and CanEditCell rely on.
            FrmDataLogin.ApplyPanelFont<GridPanel, Font>(this, null, 176, 160);
            SplashForm.ApplyGridPanelEditOptions<GridPanel>(this, true, 'ϑ', 'ό');
            Common.SetReadOnly<GridContainer>(this, false, 967, 952);
            SymbolManager2.Editors.FormIBContractID.SetPanelOption<GridPanel>(this, false, 267, 344);
            SplashForm.ApplyGridPanelEditOptions<GridPanel>(this, false, '5', '*');
            UiHelpers.SetGridPanelFlags<GridPanel>(this, false, 387, 487);
            SelectionGranularity = SelectionGranularity.Cell;

            // SymbolType chooses the dispatch branch in every instance method. newConIdAssoc is
            // the key for cache lookups and is passed to every dialog, and isin goes to the
            // dialogs and into the removal confirmation text.
            this.SymbolType = symbolType;
            this.newConIdAssoc = newConIDAssoc;
            this.instrumentId = IDInstrument;
            this.isin = ISIN;
            this.ownerRowId = idOwnerRow;

            // Builds the single data row with one value per column, in the same order as the
            // column list. The fourth value, which falls in the IB column, is produced from
            // newConIDAssoc.
            GridRow gridRow = new GridRow(
                ComboBoxHelpers.GetCachedString('»', 5, 1185774475, null),
                CtlSecurityDetailsVirtual.DecodeString(2069681418, 23, 22, 1),
                CtlSecurityDetailsVirtual.DecodeString(2069681408, 19, 26, 6),
                DataManagerExt.ResolveText(5, newConIDAssoc, null, 62026135),
                CtlSecurityDetailsVirtual.DecodeString(2069681441, 26, 2, 6),
                CtlSecurityDetailsVirtual.DecodeString(2069681626, 3, 9, 5));

            ((CustomCollection<GridElement>)Rows).Insert(0, gridRow);

            // When the cache has never been filled for this symbol type, nothing is found and
            // every cell keeps a null Tag, which ApplyCellStyle paints as a missing association.
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> instrumentBrokersDictionary;
            _dictionary.TryGetValue(symbolType, out instrumentBrokersDictionary);

            if (instrumentBrokersDictionary != null)
            {
                // Each cell is resolved through its own column tag; cells without a column or a
                // GenericColumnTag are skipped and keep a null Tag.
                foreach (GridCell gridCell in gridRow.Cells)
                {
                    if (gridCell != null && gridCell.GridColumn != null)
                    {
                        GenericColumnTag tag = gridCell.GridColumn.Tag as GenericColumnTag;

                        if (tag != null)
                        {
                            // The cast relies on every tag built above carrying a BrokersColumns
                            // value in columnID.
                            BrokersColumns brokerColumn = (BrokersColumns)tag.columnID;

                            List<BrokerEntry> brokerDataHolder;
                            // A column with no list in the cache leaves that cell's Tag null.
                            instrumentBrokersDictionary.TryGetValue(brokerColumn, out brokerDataHolder);

                            if (brokerDataHolder != null)
                            {
                                lock (locker)
                                {
                                    // Takes the first entry whose Position equals newConIdAssoc,
                                    // or null if none does. For example, with entries at Position
                                    // 12 and 15 and newConIdAssoc 15, the cell gets the second
                                    // entry, and if two entries share Position 15 the one added
                                    // first wins. The read is locked because loaders may be
                                    // appending to the same list.
                                    gridCell.Tag = brokerDataHolder.FirstOrDefault((BrokerEntry model) => model.Position == this.newConIdAssoc);
                                }
                            }
                        }
                    }
                }
            }

            // The panel keeps its single row: users cannot insert or delete rows.
            AllowRowInsert = false;
            AllowRowDelete = false;
        }

        /// <summary>
        /// Chiamata all'avvio del programma e naviga tutti i titoli caricando i dati nella collezione statica
        /// </summary>
        public static void InitializeColumnMap()
        {
            try
            {
                // Without an open primary connection the method returns before clearing, so
                // whatever the cache held stays in place.
                if (AppSettings.ConnectionPrimary == null) return;
                if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;

                // From here the cache is rebuilt from scratch: it is cleared, then every pair of
                // symbol type and column gets an empty list. Later lookups therefore find a list
                // even for pairs no query fills, such as FUTURE or OPTION with BARCHART, or any
                // EMPTY column.
                _dictionary.Clear();

                // Enum.GetValues yields each declared SymbolTypeEnum value, so a new symbol type
                // gets empty lists here automatically, though it receives rows only if a query
                // below names it.
                foreach (AppSettings.SymbolTypeEnum symbolType in Enum.GetValues(typeof(AppSettings.SymbolTypeEnum)).Cast<AppSettings.SymbolTypeEnum>())
                {
                    ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> brokersPanel = new ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>();

                    foreach (BrokersColumns value in Enum.GetValues(typeof(BrokersColumns)).Cast<BrokersColumns>())
                    {
                        List<BrokerEntry> elementList = new List<BrokerEntry>();

                        // The update delegate returns the same new list, so a fresh list replaces
                        // any existing one for that key.
                        brokersPanel.AddOrUpdate(value, elementList, (col, x) => elementList);
                    }
                    _dictionary.AddOrUpdate(symbolType, brokersPanel, (type, col) => brokersPanel);
                }

                // One query per pair of symbol type and column, thirteen in all, with BARCHART
                // only for SECURITY. Each SELECT lists the instrument id first, the broker-side id
                // second and IDTipoTitolo third, matching the positional reads further down.
                List<Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>> queries = new List<Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>>
                {
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, @"SELECT IDTitolo ,IDBarChart, IDTipoTitolo FROM EvdaRaManager.tblTitoliBarchartIDAssoc "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IB, @"SELECT IDTitolo ,ConID        , IDTipoTitolo FROM EvdaRaManager.tblTitoliIBConID      "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.IB, @"SELECT IDTitolo ,ConID        , IDTipoTitolo FROM EvdaRaManager.tblFutureIBConID     "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.IB, @"SELECT IDTitolo ,ConID        , IDTipoTitolo FROM EvdaRaManager.tblOptionIBConID      "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IW, @"SELECT IDTitolo ,IDTitoloIWeb  , IDTipoTitolo FROM EvdaRaManager.tblTitoliIWConIDAssoc "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.IW, @"SELECT IDTitolo ,IDTitoloIWeb  , IDTipoTitolo FROM EvdaRaManager.tblFutureIWConIDAssoc"),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.IW, @"SELECT IDTitolo ,IDTitoloIWeb  , IDTipoTitolo FROM EvdaRaManager.tblOptionIWConID     "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, @"SELECT IDTitolo ,IDTitoloZenvirel, IDTipoTitolo FROM EvdaRaManager.tblTitoliZenvirelConID"),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.ZENVIREL, @"SELECT IDTitolo ,IDTitoloZenvirel, IDTipoTitolo FROM EvdaRaManager.tblFutureZenvirelConID "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.ZENVIREL, @"SELECT IDTitolo ,IDTitoloZenvirel, IDTipoTitolo FROM EvdaRaManager.tblOptionZenvirelConID "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.T3, @"SELECT IDTitolo ,IDTitoloT3   , IDTipoTitolo FROM EvdaRaManager.tblTitoliT3ConIDAssoc  "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.T3, @"SELECT IDTitolo ,IDTitoloT3   , IDTipoTitolo FROM EvdaRaManager.tblFutureT3ConIDAssoc "),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.T3, @"SELECT IDTitolo ,IDTitoloT3   , IDTipoTitolo FROM EvdaRaManager.tblOptionT3ConID     ")
                };

                // One connection string is shared by all the parallel queries; each query gets its
                // own reader.
                string connectionString = BrokerSelectionForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 506, 498);

                // Runs the queries on thread-pool threads. Each tuple names a different pair, so
                // each query appends to its own list, but adds still take the lock because panel
                // constructors may read those lists meanwhile. An exception in any query comes out
                // of Parallel.ForEach as an AggregateException, which the catch below logs, and
                // lists filled before the failure keep their rows.
                Parallel.ForEach(queries, (query) =>
                {
                    ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> concurrentDictionary;
                    _dictionary.TryGetValue(query.Item1, out concurrentDictionary);

                    // A missing type or column list makes this iteration skip its query instead of
                    // throwing.
                    if (concurrentDictionary == null) return;

                    List<BrokerEntry> brokersPanelList;
                    concurrentDictionary.TryGetValue(query.Item2, out brokersPanelList);

                    if (brokersPanelList == null) return;

                    // The reader is disposed by the using block even when a read throws.
                    using (IDataReader reader = FormWizardCommissioni.ExecuteQuery(connectionString, query.Item3, '\u007F', 77))
                    {
                        while (reader.Read())
                        {
                            // Fields are taken by position. Column 0 goes to Position, column 1 to
                            // EntryId and column 2 to ManagerId, so the SELECT column order must
                            // match this mapping.
                            BrokerEntry dataHolder = new BrokerEntry
                            {
                                EntryId = reader.GetInt32(1),
                                ManagerId = reader.GetInt32(2),
                                Position = reader.GetInt32(0)
                            };
                            // Adds are locked even though only this query writes this list,
                            // because UI threads may read it at the same time.
                            lock (locker)
                            {
                                brokersPanelList.Add(dataHolder);
                            }
                        }
                        reader.Close();
                    }
                });
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers cannot tell a failed load from an
                // empty one, and the cache may be left partly filled.
                Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Ricarica le associazioni di un ticker per titoli, future e opzioni
        /// </summary>
        /// <param name="tickerID">id del Ticker</param>
        /// <param name="cache">Id di future e opzioni da ricaricare</param>
        public static void LoadContracts(int tickerID, RecordCopier.CacheEntry cache)
        {
            try
            {
                // Does nothing without an open connection, with a ticker id below 1, or with a
                // null cache entry. Unlike InitializeColumnMap it never clears the cache; it only
                // appends, so entries already cached for the same instrument remain next to the
                // reloaded ones.
                if (AppSettings.ConnectionPrimary == null) return;
                if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return;
                if (tickerID < 1) return;
                if (cache == null) return;

                // The five security queries always run, once, for tickerID itself. These SELECTs
                // return the broker-side id first and IDTipoTitolo second, with no instrument
                // column, because the instrument id is already fixed by the parameter.
                List<Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>> queries = new List<Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>>
                {
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, @"SELECT IDBarChart, IDTipoTitolo FROM EvdaRaManager.tblTitoliBarchartIDAssoc  WHERE IDTitolo=?tickerID"),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IB     , @"SELECT ConID          ,IDTipoTitolo FROM EvdaRaManager.tblTitoliIBConID        WHERE IDTitolo=?tickerID"),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IW     , @"SELECT IDTitoloIWeb   ,IDTipoTitolo FROM EvdaRaManager.tblTitoliIWConIDAssoc  WHERE IDTitolo=?tickerID"),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL  , @"SELECT IDTitoloZenvirel  ,IDTipoTitolo FROM EvdaRaManager.tblTitoliZenvirelConID   WHERE IDTitolo=?tickerID"),
                    new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.T3     , @"SELECT IDTitoloT3     ,IDTipoTitolo FROM EvdaRaManager.tblTitoliT3ConIDAssoc   WHERE IDTitolo=?tickerID")
                };

                // Future queries are added only when cache.HasIncludedIds() is true, and option
                // queries only when cache.HasExcludedIds() is true; neither group has a BARCHART
                // query.
                if (cache.HasIncludedIds())
                {
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.IB     , @"SELECT ConID          ,IDTipoTitolo FROM EvdaRaManager.tblFutureIBConID       WHERE IDTitolo=?tickerID"));
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.IW     , @"SELECT IDTitoloIWeb   ,IDTipoTitolo FROM EvdaRaManager.tblFutureIWConIDAssoc WHERE IDTitolo=?tickerID"));
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.ZENVIREL  , @"SELECT IDTitoloZenvirel  ,IDTipoTitolo FROM EvdaRaManager.tblFutureZenvirelConID  WHERE IDTitolo=?tickerID"));
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.FUTURE  , BrokersColumns.T3     , @"SELECT IDTitoloT3     ,IDTipoTitolo FROM EvdaRaManager.tblFutureT3ConIDAssoc  WHERE IDTitolo=?tickerID"));
                }

                if (cache.HasExcludedIds())
                {
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.IB     , @"SELECT ConID          ,IDTipoTitolo FROM EvdaRaManager.tblOptionIBConID        WHERE IDTitolo=?tickerID"));
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.IW     , @"SELECT IDTitoloIWeb   ,IDTipoTitolo FROM EvdaRaManager.tblOptionIWConID       WHERE IDTitolo=?tickerID"));
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.ZENVIREL  , @"SELECT IDTitoloZenvirel  ,IDTipoTitolo FROM EvdaRaManager.tblOptionZenvirelConID    WHERE IDTitolo=?tickerID"));
                    queries.Add(new Tuple<AppSettings.SymbolTypeEnum, BrokersColumns, string>(AppSettings.SymbolTypeEnum.OPTION  , BrokersColumns.T3     , @"SELECT IDTitoloT3     ,IDTipoTitolo FROM EvdaRaManager.tblOptionT3ConID       WHERE IDTitolo=?tickerID"));
                }

                string connectionString = BrokerSelectionForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 372, 380);

                // Example: tickerID 42 with IncludedIds {7, 9} and no excluded ids gives 5
                // security queries run once with 42, plus 4 future queries each run twice, with 7
                // and with 9: 13 reads in all.
                Parallel.ForEach(queries, (query) =>
                {
                    ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> instrumentBrokersDictionary;
                    _dictionary.TryGetValue(query.Item1, out instrumentBrokersDictionary);

                    if (instrumentBrokersDictionary == null) return;

                    List<BrokerEntry> brokersPanelList;
                    instrumentBrokersDictionary.TryGetValue(query.Item2, out brokersPanelList);

                    if (brokersPanelList == null) return;

                    IEnumerable<int> ids;
                    // Picks which ids the query runs for: tickerID alone for SECURITY,
                    // cache.IncludedIds for FUTURE and cache.ExcludedIds for OPTION. Any other
                    // symbol type gets null and is skipped.
                    switch (query.Item1)
                    {
                        case AppSettings.SymbolTypeEnum.SECURITY:
                            ids = new int[] { tickerID };
                            break;
                        case AppSettings.SymbolTypeEnum.FUTURE:
                            ids = cache.IncludedIds;
                            break;
                        case AppSettings.SymbolTypeEnum.OPTION:
                            ids = cache.ExcludedIds;
                            break;
                        default:
                            ids = null;
                            break;
                    }

                    if (ids == null) return;

                    // Each id is bound to the same ?tickerID parameter, so future and option
                    // queries filter IDTitolo on that future or option id rather than on the
                    // ticker. An empty id sequence runs no query.
                    foreach (int id in ids)
                    {
                        MySqlParameter instrumentID = new MySqlParameter("?tickerID", MySqlDbType.Int32)
                        {
                            Value = id
                        };

                        using (IDataReader reader = DataGridForm.ExecuteReader(connectionString, query.Item3, new MySqlParameter[] { instrumentID }, 289, 296))
                        {
                            while (reader.Read())
                            {
                                // Position is the id the query ran with, since the row carries no
                                // instrument column; column 0 becomes EntryId and column 1 becomes
                                // ManagerId.
                                BrokerEntry dataHolder = new BrokerEntry
                                {
                                    EntryId = reader.GetInt32(0),
                                    ManagerId = reader.GetInt32(1),
                                    Position = id
                                };

                                // Same locking as in InitializeColumnMap, because several queries
                                // may target the same symbol type concurrently and panels may read
                                // the lists.
                                lock (locker)
                                {
                                    brokersPanelList.Add(dataHolder);
                                }
                            }
                            reader.Close();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // As in InitializeColumnMap, any error, including an AggregateException from the
                // parallel loop, is only logged, and rows already appended stay in the cache.
                Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Restituisce il pannello broker della riga, creandolo se non esiste
        /// </summary>
        /// <param name="gridRow"></param>
        /// <param name="symbolType">tipo enum SymbolTypeEnum</param>
        /// <returns></returns>
        public static BrokerGridPanel FromGridRow(SymbolManagerConnector.GridRowExt gridRow, AppSettings.SymbolTypeEnum symbolType)
        {
            // A null row gives null. Otherwise the first BrokerGridPanel already among the row's
            // children is reused, so repeated calls never add a second panel; in that case the
            // symbolType argument is ignored, even if it differs from the existing panel's
            // SymbolType.
            if (gridRow == null) return null;

            foreach (GridElement gridElement in gridRow.Rows)
            {
                if (gridElement is BrokerGridPanel panel) return panel;
            }

            // A new panel takes its cache key from MainForm2.GetRowId, its instrument id from
            // SecurityGridPanel.GetSecurityId, its isin from FormBrokerCosts.GetSecurityName and
            // its owner id from gridRow.OnwerID. It is inserted as the first child row, where the
            // loop above will find it next time.
            BrokerGridPanel grrList = new BrokerGridPanel(symbolType, MainForm2.GetRowId(gridRow, 323, 382), SecurityGridPanel.GetSecurityId(gridRow, 'Ψ', '\u038B'), FormBrokerCosts.GetSecurityName(gridRow, 'ˉ', 679), gridRow.OnwerID);
            gridRow.Rows.Insert(0, grrList);

            return grrList;
        }

        /// <summary>
        /// Gestisce il colore del gridPanel
        /// </summary>
        /// <param name="e"></param>
        public static void ApplyCellStyle(GridGetCellStyleEventArgs e)
        {
            // Leaves the style unchanged when the event, cell, row, column, panel, style or
            // background is missing, when the column has no GenericColumnTag, and for the EMPTY
            // column.
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) return;
            if (e.GridPanel == null || e.Style == null || e.Style.Background == null) return;

            GenericColumnTag tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;
            if ((BrokersColumns)tag.columnID == BrokersColumns.EMPTY) return;

            // The canvas luminance picks one colour from each pair: above 127 the first, otherwise
            // the second. For example, a canvas luminance of 200 paints a cell with no entry Red,
            // and 100 paints it Coral.
            int luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            BrokerEntry brokerInstrument = e.GridCell.Tag as BrokerEntry;

            // The checks run in order: no cached entry, then BrokerAssignmentForm.IsAccessAllowed,
            // then a ManagerId equal to ComboBoxHelpers.ComputeChecksum, otherwise olive or
            // yellow. While access is allowed the ManagerId test is never reached, so every cell
            // with an entry gets the same colour.
            if (brokerInstrument == null)
            {
                e.Style.Background.Color1 = luminance > 127 ? Color.Red : Color.Coral;
            }
            else if (BrokerAssignmentForm.IsAccessAllowed(289, 288))
            {
                // With access allowed, the colour comes from SecurityGridPanel.GetStatusColor on a
                // light canvas and from FormCurrencies.GetHighlightColor on a dark one.
                e.Style.Background.Color1 = luminance > 127 ? SecurityGridPanel.GetStatusColor('͖', 863) : FormCurrencies.GetHighlightColor(165, 224);
            }
            else if (brokerInstrument.ManagerId == ComboBoxHelpers.ComputeChecksum(773, 805))
            {
                e.Style.Background.Color1 = luminance > 127 ? Color.Green : FormCurrencies.GetHighlightColor(366, 299);
            }
            else
            {
                e.Style.Background.Color1 = luminance > 127 ? Color.Olive : Color.Yellow;
            }

            // Both gradient colours are made equal for a flat fill. Text is black on a background
            // whose luminance is above 127 and white otherwise, so it follows whichever colour was
            // chosen above.
            e.Style.Background.Color2 = e.Style.Background.Color1;
            e.Style.TextColor = e.Style.Background.Color1.Luminance() > 127 ? Color.Black : Color.White;

            // Selected states get a 2-pixel border in the metro base colour.
            // Selected-with-mouse-over states drop the border pattern and bold the current font.
            // Other style types keep only the colours set above.
            switch (e.StyleType)
            {
                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Selected:
                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelected:
                    e.Style.BorderColor.All = StyleManager.MetroColorGeneratorParameters.BaseColor;
                    e.Style.BorderThickness.All = 2;
                    break;
                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.SelectedMouseOver:
                case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelectedMouseOver:
                    e.Style.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
                    e.Style.Font = new Font(e.Style.Font, FontStyle.Bold);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Visualizza il form di selezione del codice associato e aggiorna la griglia ev gli ids se un ticker è associato
        /// </summary>
        /// <param name="e">e GridCellClickEventArgs ottenuto dal gridpanel corrente</param>
        /// <param name="selected">true durante l'aggiornamento della collezione</param>
        /// <returns>true se il form è stato confermato</returns>
        public bool HandleCellClick(GridCellClickEventArgs e, out bool selected)
        {
            // ret becomes true only when a dialog closes with OK. It stays false for the EMPTY
            // column, for BARCHART under FUTURE or OPTION, and for any symbol type without a
            // branch, in which case no dialog opens.
            selected = false;
            bool ret = false;
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null) return ret;

            // A clicked cell whose column has no GenericColumnTag returns false without opening
            // anything.
            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag tag)) return ret;
            BrokersColumns columnID = (BrokersColumns)tag.columnID;
            // entryId is -1 for a cell with no entry. Ownership is checked here without a warning,
            // and each dialog gets !force, which is true exactly when CheckOwnership did not
            // report the entry as the current user's. isNew is fixed from the old id before a
            // dialog can replace it.
            int entryId = GetEntryId(e.GridCell);
            bool force = CheckOwnership(entryId, columnID, false);
            bool isNew = entryId < 1;

            switch (SymbolType)
            {
                // Each symbol type and column opens its own dialog with the same four arguments.
                // On OK, the id the dialog exposes replaces entryId; on cancel, entryId keeps its
                // old value.
                case AppSettings.SymbolTypeEnum.SECURITY:
                    switch (columnID)
                    {
                        case BrokersColumns.BARCHART:
                            {
                                using (SymbolSettingsForm fss = new SymbolSettingsForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    // The id is read inside the using block, while the dialog
                                    // object is still alive, before the form is disposed.
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetCurrentId();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.IB:
                            {
                                using (SymbolEditForm fss = new SymbolEditForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.RecordId;
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.IW:
                            {
                                using (BrokerEditForm fss = new BrokerEditForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetSelectedCount();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.ZENVIREL:
                            {
                                using (SymbolEditForm2 fss = new SymbolEditForm2(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.EntityId();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.T3:
                            {
                                using (RecordEditDialog fss = new RecordEditDialog(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetUserId;
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    break;
                case AppSettings.SymbolTypeEnum.FUTURE:
                    switch (columnID)
                    {
                        case BrokersColumns.IB:
                            {
                                using (FuturesSymbolEditForm fss = new FuturesSymbolEditForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetSelectedId();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.IW:
                            {
                                using (BrokerAssignmentForm fss = new BrokerAssignmentForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetFilterIndex();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.ZENVIREL:
                            {
                                using (FuturesSymbolDialog fss = new FuturesSymbolDialog(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.AccountId;
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.T3:
                            {
                                using (BrokerSymbolForm fss = new BrokerSymbolForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetSelectedId();
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    break;
                case AppSettings.SymbolTypeEnum.OPTION:
                    switch (columnID)
                    {
                        case BrokersColumns.IB:
                            {
                                using (BrokerTransactionDialog fss = new BrokerTransactionDialog(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.DownloadMode;
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.IW:
                            {
                                using (ConvertHelpers fss = new ConvertHelpers(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetSelectedId();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.ZENVIREL:
                            {
                                using (OptionChainForm fss = new OptionChainForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.GetContractId();
                                    }
                                }
                                break;
                            }
                        case BrokersColumns.T3:
                            {
                                using (SymbolLegendForm fss = new SymbolLegendForm(entryId, newConIdAssoc, isin, !force))
                                {
                                    ret = fss.ShowDialog() == DialogResult.OK;
                                    if (ret)
                                    {
                                        entryId = fss.CurrentSelection;
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    break;
            }

            // The cache changes only when the cell had no association before the dialog; an OK on
            // an existing entry leaves the cache and the cell Tag as they were. Both operands of &
            // are plain bools, so the outcome equals &&.
            if (ret & isNew)
            {
                // selected is true while the cache is being updated and is reset at the end of the
                // block, so the caller sees true only if one of the lookups below returns early.
                selected = true;
                if (!_dictionary.TryGetValue(SymbolType, out var dictionary)) return ret;
                if (dictionary == null) return ret;

                if (!dictionary.TryGetValue(columnID, out var model)) return ret;
                if (model == null) return ret;

                // The new entry's Position is newConIdAssoc, the key the constructor matches cells
                // against, so a rebuilt panel finds this entry.
                var obj = new BrokerEntry
                {
                    ManagerId = calneVo.UserInfo.SymbolManagerID,
                    EntryId = entryId,
                    Position = this.newConIdAssoc
                };

                // Appended under the lock because other panels and the loaders share this list.
                lock (locker)
                {
                    model.Add(obj);
                }

                // The cell now holds the new entry, so a later click treats it as existing and
                // GetEntryId returns the dialog's id; invalidating the row's cell styles repaints
                // it through ApplyCellStyle.
                e.GridCell.Tag = obj;
                if (e.GridCell.GridRow != null)
                {
                    e.GridCell.GridRow.InvalidateCellStyle();
                }
                selected = false;
            }

            return ret;
        }

        /// <summary>
        /// Rimuove l'associazione della cella previa conferma
        /// </summary>
        /// <param name="cell">Cella corrente</param>
        /// <param name="removed">true durante l'aggiornamento della collezione</param>
        /// <param name="askConfirm">Chiede conferma all'utente</param>
        /// <returns>true se l'associazione è stata rimossa</returns>
        public bool CanEditCell(GridCell cell, out bool removed, bool askConfirm = true)
        {
            // Removal needs a cell with a cached entry whose id is at least 1 and which
            // CheckOwnership accepts; the ownership warning is shown only when askConfirm is true.
            // Any failed check returns false with removed still false.
            removed = false;
            if (cell == null || cell.GridRow == null || cell.GridColumn == null || cell.GridPanel == null) return false;
            if (cell.Tag == null) return false;

            if (!(cell.GridColumn.Tag is GenericColumnTag tag)) return false;
            BrokersColumns columnID = (BrokersColumns)tag.columnID;
            bool result = false;
            int entryId = GetEntryId(cell);

            if (entryId < 1) return false;
            if (!CheckOwnership(entryId, columnID, askConfirm)) return false;

            // Continues only when the confirmation dialog returns 100; any other answer returns
            // false with nothing changed. With askConfirm false no dialog appears at all, but
            // ownership is still checked above.
            if (askConfirm)
            {
                int answer = DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                    BrokersPanel.LookupCaption(),
                    string.Format(BrokersPanel.LookupString(), isin),
                    new string[] { BrokersPanel.LookupMessage(), BrokersPanel.LookupLabel() },
                    null,
                    DataManagerExt.ResolveText(8, 7, null, 62028499),
                    DataManagerExt.ResolveText(4, 5, null, 62028511),
                    false,
                    DataManagerExt.ResolveText(0, 5, null, 62028507),
                    'È',
                    221);
                if (answer != 100) return false;
            }

            // Calls the static method for this symbol type and column; a pair with no case leaves
            // result false. A false result returns before the cache or the Tag are touched.
            switch (SymbolType)
            {
                case AppSettings.SymbolTypeEnum.SECURITY:
                    switch (columnID)
                    {
                        case BrokersColumns.BARCHART: result = SymbolSettingsForm.RunCommandTransaction(entryId); break;
                        case BrokersColumns.IB: result = SymbolEditForm.SymbolExists(entryId); break;
                        case BrokersColumns.IW: result = BrokerEditForm.SaveCommissionRecord(entryId); break;
                        case BrokersColumns.ZENVIREL: result = SymbolEditForm2.IsOwnedByCurrentUser(entryId); break;
                        case BrokersColumns.T3: result = RecordEditDialog.ExecuteRecordChange(entryId); break;
                    }
                    break;
                case AppSettings.SymbolTypeEnum.FUTURE:
                    switch (columnID)
                    {
                        case BrokersColumns.IB: result = FuturesSymbolEditForm.TryUpsertRecord(entryId); break;
                        case BrokersColumns.IW: result = BrokerAssignmentForm.TrySaveRecord(entryId); break;
                        case BrokersColumns.ZENVIREL: result = FuturesSymbolDialog.InsertRecord(entryId); break;
                        case BrokersColumns.T3: result = BrokerSymbolForm.SaveSymbolRecord(entryId); break;
                    }
                    break;
                case AppSettings.SymbolTypeEnum.OPTION:
                    switch (columnID)
                    {
                        case BrokersColumns.IB: result = BrokerTransactionDialog.TryWriteRecords(entryId); break;
                        case BrokersColumns.IW: result = ConvertHelpers.DeleteRecord(entryId); break;
                        case BrokersColumns.ZENVIREL: result = OptionChainForm.ExecuteInTransaction(entryId); break;
                        case BrokersColumns.T3: result = SymbolLegendForm.SaveTransactionRows(entryId); break;
                    }
                    break;
            }

            if (!result) return result;

            // As with selected in HandleCellClick, removed is true only while the cache is being
            // changed and is reset inside the lock, so it comes back true only when the type or
            // column lookup fails.
            removed = true;
            if (!_dictionary.TryGetValue(SymbolType, out var dictionary)) return result;
            if (dictionary == null) return result;

            if (!dictionary.TryGetValue(columnID, out var model)) return result;
            if (model == null) return result;

            lock (locker)
            {
                // Removes only the first entry with this EntryId from this column's list, and
                // clears the Tag only if one was found. Other matches stay, unlike the
                // Remove*Entries helpers, which drop every match in every column. The row style is
                // invalidated either way.
                BrokerEntry entry = model.FirstOrDefault(x => x.EntryId == entryId);
                if (entry != null)
                {
                    model.Remove(entry);
                    cell.Tag = null;
                }
                if (cell.GridRow != null)
                {
                    cell.GridRow.InvalidateCellStyle();
                }
                removed = false;
            }

            return result;
        }

        /// <summary>
        /// Salva il nuovo valore dell'associazione della cella
        /// </summary>
        /// <param name="cell">Cella corrente</param>
        /// <param name="value">Nuovo valore</param>
        /// <returns>true se il salvataggio è riuscito</returns>
        public bool ValidateCellValue(GridCell cell, int value = -1)
        {
            // Returns false without an open connection, without a cell, row or panel, when
            // BrokerAssignmentForm.IsAccessAllowed refuses, or when the column has no
            // GenericColumnTag.
            if (AppSettings.ConnectionPrimary == null) return false;
            if (AppSettings.ConnectionPrimary.State != ConnectionState.Open) return false;
            if (cell == null || cell.GridRow == null || cell.GridPanel == null) return false;
            if (!BrokerAssignmentForm.IsAccessAllowed(283, 282)) return false;

            GenericColumnTag tag = cell.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return false;

            BrokersColumns columnID = (BrokersColumns)tag.columnID;
            // entryId is -1 for a cell with no entry and is passed on, together with the new
            // value, to the static method for this type and column. The result is whatever that
            // method returns. Unmatched pairs, including EMPTY and BARCHART outside SECURITY, fall
            // through to false. Neither the cache nor the cell Tag is changed here.
            int entryId = GetEntryId(cell);

            switch (SymbolType)
            {
                case AppSettings.SymbolTypeEnum.SECURITY:
                    switch (columnID)
                    {
                        case BrokersColumns.BARCHART: return SymbolSettingsForm.ExecuteInsertTransaction(entryId, value);
                        case BrokersColumns.IB: return SymbolEditForm.ExecuteSymbolUpdate(entryId, value);
                        case BrokersColumns.IW: return BrokerEditForm.SaveBrokerLink(entryId, value);
                        case BrokersColumns.ZENVIREL: return SymbolEditForm2.TrySave(entryId, value);
                        case BrokersColumns.T3: return RecordEditDialog.ExecuteInTransaction(entryId, value);
                    }
                    break;
                case AppSettings.SymbolTypeEnum.FUTURE:
                    switch (columnID)
                    {
                        case BrokersColumns.IB: return FuturesSymbolEditForm.TryExecuteUpdate(entryId, value);
                        case BrokersColumns.IW: return BrokerAssignmentForm.ExecuteUpdate(entryId, value);
                        case BrokersColumns.ZENVIREL: return FuturesSymbolDialog.InsertAccountLink(entryId, value);
                        case BrokersColumns.T3: return BrokerSymbolForm.TryUpdateRecord(entryId, value);
                    }
                    break;
                case AppSettings.SymbolTypeEnum.OPTION:
                    switch (columnID)
                    {
                        case BrokersColumns.IB: return BrokerTransactionDialog.TryUpdateRows(entryId, value);
                        case BrokersColumns.IW: return ConvertHelpers.UpdateRecord(entryId, value);
                        case BrokersColumns.ZENVIREL: return OptionChainForm.SetRecordOwner(entryId, value);
                        case BrokersColumns.T3: return SymbolLegendForm.InsertTransactionRows(entryId, value);
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Id dell'associazione contenuta nella cella
        /// </summary>
        /// <param name="cell">Cella corrente</param>
        /// <returns>Id o -1 se la cella non ha associazione</returns>
        private static int GetEntryId(GridCell cell)
        {
            // Returns -1 for a null cell, a null Tag or a Tag that is not a BrokerEntry, so
            // callers can test entryId < 1 for "no association".
            if (cell == null || cell.Tag == null) return -1;

            BrokerEntry entry = cell.Tag as BrokerEntry;
            if (entry == null) return -1;

            return entry.EntryId;
        }

        /// <summary>
        /// Verifica che l'associazione appartenga all'utente corrente
        /// </summary>
        /// <param name="entryId">Id dell'associazione</param>
        /// <param name="columnID">Colonna broker</param>
        /// <param name="showMessage">Mostra un avviso se non appartiene all'utente</param>
        /// <returns>true se l'associazione appartiene all'utente</returns>
        private bool CheckOwnership(int entryId, BrokersColumns columnID, bool showMessage)
        {
            // Asks the ownership method for this symbol type and column. EMPTY, BARCHART outside
            // SECURITY, and symbol types without a branch all give false.
            bool ret = false;
            if (columnID == BrokersColumns.EMPTY) return ret;

            switch (SymbolType)
            {
                case AppSettings.SymbolTypeEnum.SECURITY:
                    switch (columnID)
                    {
                        case BrokersColumns.BARCHART: ret = SymbolSettingsForm.IsOwnedByUser(entryId); break;
                        case BrokersColumns.IB: ret = SymbolEditForm.IsSymbolOwnedByUser(entryId); break;
                        case BrokersColumns.IW: ret = BrokerEditForm.IsOwnedByCurrentUser(entryId); break;
                        case BrokersColumns.ZENVIREL: ret = SymbolEditForm2.ExistsForCurrentUser(entryId); break;
                        case BrokersColumns.T3: ret = RecordEditDialog.IsOwnedByCurrentUser(entryId); break;
                    }
                    break;
                case AppSettings.SymbolTypeEnum.FUTURE:
                    switch (columnID)
                    {
                        case BrokersColumns.IB: ret = FuturesSymbolEditForm.IsOwnedByCurrentUser(entryId); break;
                        case BrokersColumns.IW: ret = BrokerAssignmentForm.HasSymbolManagerRecord(entryId); break;
                        case BrokersColumns.ZENVIREL: ret = FuturesSymbolDialog.MatchesCurrentUser(entryId); break;
                        case BrokersColumns.T3: ret = BrokerSymbolForm.IsOwnedByCurrentUser(entryId); break;
                    }
                    break;
                case AppSettings.SymbolTypeEnum.OPTION:
                    switch (columnID)
                    {
                        case BrokersColumns.IB: ret = BrokerTransactionDialog.HasSymbolManagerId(entryId); break;
                        case BrokersColumns.IW: ret = ConvertHelpers.IsOwnedByCurrentUser(entryId); break;
                        case BrokersColumns.ZENVIREL: ret = OptionChainForm.IsOwnedByCurrentUser(entryId); break;
                        case BrokersColumns.T3: ret = SymbolLegendForm.IsOwnedByCurrentUser(entryId); break;
                    }
                    break;
            }

            // The warning appears only when the result is false and showMessage is true.
            // HandleCellClick passes false, and CanEditCell passes its askConfirm flag; the title
            // and text come from Common resources.
            if (!ret & showMessage)
            {
                FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText43(), Common.ResourceText42(), true, null, 'Ā', 361);
            }

            return ret;
        }

        /// <summary>
        /// Rimuove dalla collezione dei titoli le associazioni con l'id indicato
        /// </summary>
        /// <param name="entryId">Id dell'associazione</param>
        public static void RemoveSecurityEntries(int entryId)
        {
            // Removes, under the lock, every SECURITY entry with this EntryId from every column
            // list, EMPTY included, whatever its Position; an unknown id removes nothing. Cells of
            // panels already built keep their Tag until the panel is rebuilt.
            if (!_dictionary.TryGetValue(AppSettings.SymbolTypeEnum.SECURITY, out var dictionary)) return;
            if (dictionary == null) return;

            lock (locker)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in dictionary)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.RemoveAll(x => x.EntryId == entryId);
                    }
                }
            }
        }

        /// <summary>
        /// Rimuove dalla collezione dei future le associazioni con l'id indicato
        /// </summary>
        /// <param name="entryId">Id dell'associazione</param>
        public static void RemoveFutureEntries(int entryId)
        {
            // Same steps as RemoveSecurityEntries, applied only to the FUTURE lists.
            if (!_dictionary.TryGetValue(AppSettings.SymbolTypeEnum.FUTURE, out var dictionary)) return;
            if (dictionary == null) return;

            lock (locker)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in dictionary)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.RemoveAll(x => x.EntryId == entryId);
                    }
                }
            }
        }

        /// <summary>
        /// Rimuove dalla collezione delle opzioni le associazioni con l'id indicato
        /// </summary>
        /// <param name="entryId">Id dell'associazione</param>
        public static void RemoveOptionEntries(int entryId)
        {
            // Same steps as RemoveSecurityEntries, applied only to the OPTION lists.
            if (!_dictionary.TryGetValue(AppSettings.SymbolTypeEnum.OPTION, out var dictionary)) return;
            if (dictionary == null) return;

            lock (locker)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in dictionary)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.RemoveAll(x => x.EntryId == entryId);
                    }
                }
            }
        }

        /// <summary>
        /// Aggiunge un'associazione alla collezione dei titoli
        /// </summary>
        /// <param name="column">Colonna broker</param>
        /// <param name="position">Id del titolo</param>
        /// <param name="entryId">Id dell'associazione</param>
        public static void AddSecurityEntry(BrokersColumns column, int position, int entryId)
        {
            // Returns without adding when the cache has no SECURITY list or no list for this
            // column, as before InitializeColumnMap has run.
            if (!_dictionary.TryGetValue(AppSettings.SymbolTypeEnum.SECURITY, out var dictionary)) return;
            if (dictionary == null) return;

            if (!dictionary.TryGetValue(column, out var model)) return;
            if (model == null) return;

            // ManagerId is filled from ComboBoxHelpers.ComputeChecksum, the same helper
            // ApplyCellStyle compares ManagerId against. Position is the instrument key that a
            // panel's newConIdAssoc must equal for the entry to show.
            var obj = new BrokerEntry()
            {
                ManagerId = ComboBoxHelpers.ComputeChecksum(379, 347),
                EntryId = entryId,
                Position = position
            };

            // Appended without looking for an existing entry, so a repeated call for the same
            // position adds a second entry that the constructor's first-match lookup never picks.
            // Only panels built after this call see the entry.
            model.Add(obj);
        }

        /// <summary>
        /// Aggiunge un'associazione alla collezione dei future
        /// </summary>
        /// <param name="column">Colonna broker</param>
        /// <param name="position">Id del future</param>
        /// <param name="entryId">Id dell'associazione</param>
        public static void AddFutureEntry(BrokersColumns column, int position, int entryId)
        {
            // Same steps as AddSecurityEntry on the FUTURE lists. A BARCHART entry added here is
            // stored, but no FUTURE branch ever acts on that column.
            if (!_dictionary.TryGetValue(AppSettings.SymbolTypeEnum.FUTURE, out var dictionary)) return;
            if (dictionary == null) return;

            if (!dictionary.TryGetValue(column, out var model)) return;
            if (model == null) return;

            var obj = new BrokerEntry()
            {
                ManagerId = ComboBoxHelpers.ComputeChecksum(772, 804),
                EntryId = entryId,
                Position = position
            };

            model.Add(obj);
        }

        /// <summary>
        /// Aggiunge un'associazione alla collezione delle opzioni
        /// </summary>
        /// <param name="column">Colonna broker</param>
        /// <param name="position">Id dell'opzione</param>
        /// <param name="entryId">Id dell'associazione</param>
        public static void AddOptionEntry(BrokersColumns column, int position, int entryId)
        {
            // Same steps as AddSecurityEntry on the OPTION lists; as for futures, a BARCHART entry
            // is stored but never dispatched.
            if (!_dictionary.TryGetValue(AppSettings.SymbolTypeEnum.OPTION, out var dictionary)) return;
            if (dictionary == null) return;

            if (!dictionary.TryGetValue(column, out var model)) return;
            if (model == null) return;

            var obj = new BrokerEntry()
            {
                ManagerId = ComboBoxHelpers.ComputeChecksum(157, 189),
                EntryId = entryId,
                Position = position
            };

            model.Add(obj);
        }
    }
}
