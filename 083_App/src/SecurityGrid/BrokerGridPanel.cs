/*
 * Shows a one-row grid panel for a single symbol row, with one cell per column, and colors each
 * cell by whether a cached entry exists for it and who owns that entry. The entries live in a
 * static cache keyed by symbol type, then column, then a list of entries. RebuildCache clears that
 * cache and refills it, and PopulateRows appends to it; both run their database queries in
 * parallel. The constructor tags each cell with the cached entry whose Slot equals the row id.
 * Later, the click, removal and value methods read that tag to get a record id and pick a
 * per-type, per-column call. The constructor, the loaders, HandleCellClick, UpdateCellSelection
 * and the Remove methods lock syncRoot around list access.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using calneVo;

namespace SecurityGrid
{
    /// <summary>
    /// Child panel for one symbol row. The entry cache is static, so every instance reads the same
    /// lists. A panel built after a cache rebuild sees the new lists. A panel built before it keeps
    /// whatever entry objects it already put in its cell tags.
    /// </summary>
    sealed internal class BrokerGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
    {
        /// <summary>
        /// Two-level map: symbol type, then column, then a list of entries. The dictionaries are
        /// concurrent, but the lists are plain List&lt;T&gt;, so list reads and writes take
        /// syncRoot. The map is empty until RebuildCache runs. Until then, lookups here return
        /// nothing and cells stay untagged.
        /// </summary>
        static ConcurrentDictionary<global::App.GridEditing.AppSettings.SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>> entriesCache;
        /// <summary>
        /// One lock object for every entry list in the cache, whatever its symbol type or column.
        /// </summary>
        static readonly object syncRoot;
        /// <summary>
        /// Chooses the branch of each dispatch switch in the click, removal, ownership and value
        /// methods. A value other than SECURITY, FUTURE or OPTION reaches the default branches,
        /// which do nothing and return false.
        /// </summary>
        public global::App.GridEditing.AppSettings.SymbolTypeEnum SymbolType;
        /// <summary>
        /// RowId is compared with each entry's Slot to find the entry for a cell, and it is stored
        /// as Slot when a new entry is created. RowId and Name are also passed to every edit dialog
        /// opened from a click.
        /// </summary>
        private OptionChainForm2.RowContext context;

        /// <summary>
        /// Builds the columns, applies the grid settings, copies the row identity into context,
        /// inserts the single display row, and then tags each cell from the cache. The tagging must
        /// come after the row is inserted because it walks that row's cells.
        /// </summary>
        public BrokerGridPanel(global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType, int rowId, int symbolId, string name, int ownerId)
        {
            // Placeholder values, replaced by the constructor arguments further down, once the
            // column and grid setup is done.
            this.context = new OptionChainForm2.RowContext();
            context.RowId = -1;
            context.SymbolId = -1;
            context.Name = string.Empty;
            context.OwnerId = -1;
            // Six column definitions, in the same order as the BrokersColumns values and the six
            // values of the row below. The columnID set here is what the later methods cast back
            // to BrokersColumns, so a column's tag decides which branch a click on it takes. EMPTY
            // is 30 pixels wide and every other column is 100. All six are read-only and fixed
            // width.
            var columns = new List<beeUI.GenericColumnTag>
            {
                new beeUI.GenericColumnTag{columnID = BrokersColumns.EMPTY, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = false, FixedWidth = true, Width = 30, ReadOnly = true, HeaderText = PurchaseOrderPanel.ReadTableString(15, 0, typeof(CommissionForm.DialogState), 1009691461)},
                new beeUI.GenericColumnTag{columnID = BrokersColumns.BARCHART, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = false, FixedWidth = true, Width = 100, ReadOnly = true, HeaderText = LegendForm.DecodeStringAlt(13L, 30, 8, 1476782556)},
                new beeUI.GenericColumnTag{columnID = BrokersColumns.IW, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = false, FixedWidth = true, Width = 100, ReadOnly = true, HeaderText = SymbolManager2.Resources.Forms.FormSectors.GetText(3, null, typeof(LegendLoader.InstrumentBase), 1750127636)},
                new beeUI.GenericColumnTag{columnID = BrokersColumns.IB, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = false, FixedWidth = true, Width = 100, ReadOnly = true, HeaderText = LegendForm.DecodeStringAlt(3L, 31, 3, 1476782530)},
                new beeUI.GenericColumnTag{columnID = BrokersColumns.ZENVIREL, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = false, FixedWidth = true, Width = 100, ReadOnly = true, HeaderText = LegendForm.DecodeString(174622008, 4, name)},
                new beeUI.GenericColumnTag{columnID = BrokersColumns.T3, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, AutoSize = false, FixedWidth = true, Width = 100, ReadOnly = true, HeaderText = LegendForm.DecodeStringAlt(9L, 24, 3, 1476782580)}
            };

            // Creates the grid columns from the tag list. Every later lookup reads the tag back
            // from GridColumn.Tag to know which column a cell belongs to.
            beeUI.GenericColumnTag.CreateColumns(this, columns, null);

            CommissionEditorForm.SetPanelFont<Font, GridPanel>(this, null, 453, 'Ǩ');
            FuturesSymbolEditForm.ConfigureGridPanel<GridPanel>(this, true, 662, 701);
            DataEntryForm.SetGridOptions<GridContainer>(this, false, 636, 596);
            FeatureFlags.SetPanelFlag<GridPanel>(this, false, 'ϛ', 991);
            BrokerSymbolForm.ApplyGridOptions<GridPanel>(this, false, '\u009E', 233);
            FeatureFlags.SetPanelFlag<GridPanel>(this, false, '6', 51);
            // Cell-level selection, so a click or selection refers to one column's cell. The click
            // and removal methods dispatch on that column.
            SelectionGranularity = SelectionGranularity.Cell;

            // The constructor arguments are stored only now, after the panel configuration calls
            // above, which take no part of the row identity.
            SymbolType = symbolType;
            context.RowId = rowId;
            context.SymbolId = symbolId;
            context.Name = name;
            context.OwnerId = ownerId;

            // One display value per column, in column order. The tagging loop below later gives
            // each cell its cache entry.
            var row = new GridRow(new object[] {
                PurchaseOrderPanel.ReadTableString(ownerId, 7, typeof(SymbolManager2.Resources.Forms.FormCurrencies), 1009691458),
                LegendForm.DecodeStringAlt(12L, 26, 4, 1476782544),
                SymbolManager2.Resources.Forms.FormSectors.GetText(2, null, typeof(OptionChainForm2), 1750127637),
                CommissionForm.DecodeText(19, 'm', 659073969, 5),
                SymbolManager2.Resources.Forms.FormSectors.GetText(5, null, typeof(FuturesSymbolEditForm.SymbolDownloader), 1750127623),
                LegendForm.DecodeStringAlt(9L, 1, 3, 1476782580) });
            // This is the panel's only row. Row insert and delete are turned off at the end of the
            // constructor so it stays the only one.
            Rows.Insert(0, row);

            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            // No cached map for this symbol type, for example before RebuildCache has run. Tagging
            // is then skipped and every cell is styled as having no entry.
            if (!entriesCache.TryGetValue(symbolType, out columnMap))
                columnMap = null;

            if (columnMap != null)
            {
                // For each cell, this finds its column's list and takes the first entry whose Slot
                // equals context.RowId. Example: with RowId 42, if the IB list holds {Kind 7, Slot
                // 42}, the IB cell's tag becomes that entry, and GetCellRecordId later returns 7
                // for it.
                foreach (GridCell cell in row.Cells)
                {
                    if (cell != null && cell.GridColumn != null)
                    {
                        var columnTag = cell.GridColumn.Tag as beeUI.GenericColumnTag;

                        if (columnTag is beeUI.GenericColumnTag)
                        {
                            // EMPTY also has a list, because RebuildCache makes one for every enum
                            // value. Neither RebuildCache nor PopulateRows queries EMPTY, so that
                            // list stays empty unless an Add method is called with EMPTY.
                            var column = (BrokersColumns)columnTag.columnID;
                            List<BrokerEntry> entries;

                            if (!columnMap.TryGetValue(column, out entries))
                                entries = null;

                            if (entries != null)
                            {
                                // The lock is needed because the loaders may still be adding to
                                // these lists on worker threads while a panel is being built.
                                lock (syncRoot)
                                {
                                    // FirstOrDefault gives null when no entry has this Slot, so
                                    // the tag becomes null. If several entries share the Slot,
                                    // only the earliest added one is used.
                                    var entry = entries.FirstOrDefault(m => m.Slot == context.RowId);
                                    cell.Tag = entry;
                                }
                            }
                        }
                    }
                }
            }

            // Users cannot add or remove rows, which keeps the single row that the tagging and
            // click logic work on.
            AllowRowInsert = false;
            AllowRowDelete = false;
        }

        /// <summary>
        /// Rebuilds the whole cache. It returns quietly if the second connection is missing or not
        /// open. Otherwise it replaces every list with a new empty one for each symbol type and
        /// column, then runs 13 fixed queries in parallel, one per type and column pair. BARCHART
        /// is queried only for SECURITY.
        /// </summary>
        public static void RebuildCache()
        {
            try
            {
                // Checked before the Clear below, so a closed connection leaves the existing cache
                // in place instead of emptying it.
                if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                {
                    return;
                }

                // Clearing discards the old lists. Panels built earlier keep the entry objects
                // already in their tags, but later lookups only see the new lists.
                entriesCache.Clear();

                // Every symbol type gets a map, and every column in it gets an empty list. Later
                // lookups then find a list even for pairs that no query fills.
                foreach (global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType in Enum.GetValues(typeof(global::App.GridEditing.AppSettings.SymbolTypeEnum)).Cast<global::App.GridEditing.AppSettings.SymbolTypeEnum>())
                {
                    var columnMap = new ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>();

                    foreach (BrokersColumns column in Enum.GetValues(typeof(BrokersColumns)).Cast<BrokersColumns>())
                    {
                        var entries = new List<BrokerEntry>();
                        // The map is new, so AddOrUpdate always adds here; the update lambda
                        // returns the same fresh list anyway.
                        columnMap.AddOrUpdate(column, entries, (k, old) => entries);
                    }

                    entriesCache.AddOrUpdate(symbolType, columnMap, (k, old) => columnMap);
                }

                // Each tuple is a symbol type, a column and the query text whose rows fill that
                // list. LoadEntries reads columns 0, 1 and 2 of each result row as Kind, ManagerId
                // and Slot.
                var queries = new List<Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>> {
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, CommissionForm.DecodeText(22, '\u0003', 659073979, 2)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IB, SymbolManager2.Resources.Forms.FormSectors.GetText(1, null, typeof(OptionChainForm2.LoadContext), 1750124465)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IB, BrokersForm.DecodeLookupString(6, 509997731, null)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IB, CommissionForm.DecodeText(28, 'ç', 659074024, 0)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IW, SymbolManager2.Resources.Forms.FormSectors.GetText(7, null, typeof(BrokersForm), 1750124366)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IW, BrokersForm.DecodeLookupString(4, 509997814, null)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IW, CommissionForm.DecodeText(7, '¢', 659074011, 2)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, SymbolManager2.Resources.Forms.FormSectors.GetText(7, null, typeof(LegendLoader.InstrumentBase), 1750124389)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.ZENVIREL, BrokersForm.DecodeLookupString(5, 509997766, null)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.ZENVIREL, CommissionForm.DecodeText(28, '´', 659073803, 1)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.T3, SymbolManager2.Resources.Forms.FormSectors.GetText(2, null, typeof(BrokerGridForm.ScheduleEntry), 1750124348)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.T3, BrokersForm.DecodeLookupString(6, 509997577, null)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.T3, CommissionForm.DecodeText(30, ']', 659073915, 5)) };
                // The connection string is read once and handed to every worker, so each query
                // runs on a connection opened by MySqlHelper for that call rather than on a shared
                // one.
                string connectionString = AccountSetupForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 420, 391);
                // Parallel.ForEach returns only after every query has finished. Each query writes
                // to a different list. If a worker throws, the exception reaches the catch below,
                // and lists filled by the other queries keep their rows.
                Parallel.ForEach(queries, query => LoadEntries(query, connectionString));
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller gets no sign that the
                // cache is partly or wholly empty.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Appends entries for one owner without clearing anything, so calling it twice for the
        /// same owner adds the rows twice. It always runs five SECURITY queries. It adds four
        /// FUTURE queries when rows has active ids and four OPTION queries when it has pending ids,
        /// for 5, 9 or 13 queries in all.
        /// </summary>
        public static void PopulateRows(int ownerId, LegendLoader.CachedRows rows)
        {
            try
            {
                // The same connection check as RebuildCache. It runs before any query is built.
                if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                    return;

                // Owner ids below 1, such as 0 or the -1 default, are treated as having no owner,
                // and nothing is loaded.
                if (ownerId < 1)
                    return;

                if (rows == null)
                {
                    return;
                }

                // SECURITY queries take the owner id as their parameter in LoadRows, so they need
                // nothing from rows.
                var queries = new List<Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>> {
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.BARCHART, BrokersForm.DecodeLookupString(2, 509997662, null)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IB, CommissionForm.DecodeText(24, 'Ã', 659073707, 4)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.IW, SymbolManager2.Resources.Forms.FormSectors.GetText(0, null, typeof(ControlBinder), 1750124247)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.ZENVIREL, BrokersForm.DecodeLookupString(8, 509998481, null)),
                new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, BrokersColumns.T3, CommissionForm.DecodeText(10, '^', 659073772, 2))
                };

                // The FUTURE queries are needed only when active ids exist, because LoadRows runs
                // them once per active id.
                if (rows.HasActiveIds())
                {
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IB, BrokersForm.DecodeLookupString(3, 509998548, null)));
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.IW, LegendForm.DecodeString(174622025, 7, null)));
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.ZENVIREL, SymbolManager2.Resources.Forms.FormSectors.GetText(1, null, typeof(BrokerEntry), 1750124183)));
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, BrokersColumns.T3, PurchaseOrderPanel.ReadTableString(15, 2, typeof(OnSaveClick.MarketColumnMarker), 1009694804)));
                }

                // The OPTION queries run once per pending id in LoadRows, so they are added only
                // when pending ids exist.
                if (rows.HasPendingIds())
                {
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IB, PurchaseOrderPanel.ReadTableString(5, 7, typeof(ResourceTypeMarker), 1009694744)));
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.IW, CommissionForm.DecodeText(2, '2', 659073576, 5)));
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.ZENVIREL, LegendForm.DecodeStringAlt(10L, 11, 1, 1476788007)));
                    queries.Add(new Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string>(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, BrokersColumns.T3, BrokersForm.DecodeLookupString(0, 509998350, null)));
                }

                // One connection string is shared by the workers, as in RebuildCache. Each worker
                // opens its own connection through MySqlHelper.
                string connectionString = AccountSetupForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 494, 461);
                // The call blocks until every query finishes. Unlike RebuildCache, it does not
                // create the lists first, so a pair with no list yet, for example before any
                // RebuildCache, is skipped inside LoadRows.
                Parallel.ForEach(queries, query => LoadRows(query, ownerId, rows, connectionString));
            }
            catch (Exception ex)
            {
                // Failures are logged only. Entries already appended by queries that finished stay
                // in the cache.
                zalneBex.Logger.SymbolManager.Error(ex);
            }
        }

        /// <summary>
        /// Returns the BrokerGridPanel already among row.Rows, or builds one from the row's own
        /// values and inserts it. A null row gives null. When a panel already exists, symbolType is
        /// ignored, so a repeat call with a different type returns the old panel unchanged.
        /// </summary>
        public static BrokerGridPanel FromGridContainer(SymbolManagerConnector.GridRowExt row, global::App.GridEditing.AppSettings.SymbolTypeEnum symbolType)
        {
            if (row == null)
                return null;

            // Returns the first child that is a BrokerGridPanel, so at most one is created per row
            // by this method.
            foreach (GridElement element in row.Rows)
            {
                var existing = element as BrokerGridPanel;

                if (existing is BrokerGridPanel)
                {
                    return existing;
                }
            }

            // The row id, contract id and name are read from the row through helper calls, and the
            // owner id from row.OnwerID. These become the context used for cache matching and for
            // the dialogs.
            BrokerGridPanel panel = new BrokerGridPanel(symbolType,
                FuturesSymbolForm.GetRowId<SymbolManagerConnector.GridRowExt>(row, 185, 219),
                SymbolManager2.Resources.Forms.FormIBContractID.GetContractId<SymbolManagerConnector.GridRowExt>(row, '̅', 874),
                DataGridPanel.GetSecurityName<SymbolManagerConnector.GridRowExt>(row, 937, 964),
                row.OnwerID);
            // Inserted at index 0, so the panel comes before the row's other child rows.
            row.Rows.Insert(0, panel);

            return panel;
        }

        /// <summary>
        /// Style handler that changes the event's style object in place. It returns without changes
        /// if the event, cell, row, column, panel, style or background is missing, and it leaves
        /// the EMPTY column with its default style.
        /// </summary>
        public static void ApplyCellStyle(GridGetCellStyleEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null)
                return;

            if (e.Style == null || e.Style.Background == null)
                return;

            var columnTag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

            if (columnTag is beeUI.GenericColumnTag && (BrokersColumns)columnTag.columnID == BrokersColumns.EMPTY)
                return;

            // The canvas luminance decides between the light-theme and dark-theme colors; 127 is
            // the cutoff. Example: a canvas luminance of 200 selects Green, Olive or Red, while 40
            // selects the other color of each pair (Yellow, Coral, or the GetColor pair).
            int luminance = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
            var entry = e.GridCell.Tag as BrokerEntry;

            // A cell counts as having a record only when its tag is a BrokerEntry. Any other tag,
            // or a null tag, falls to the red or coral branch.
            if (entry is BrokerEntry)
            {
                // While this flag is on, every tagged cell gets the same GetColor pair, whoever
                // its ManagerId is. Ownership coloring applies only when the flag is off.
                if (FeatureFlags.IsEnabled(656, 680))
                    e.Style.Background.Color1 = luminance > 127 ? BrokerGridForm.GetColor('ͼ', 'Ͷ') : BrokerGridForm.GetColor('γ', 'κ');
                else if (entry.ManagerId == calneVo.UserInfo.SymbolManagerID)
                    e.Style.Background.Color1 = luminance > 127 ? Color.Green : BrokerGridForm.GetColor('ˇ', 'ˎ');
                else
                    e.Style.Background.Color1 = luminance > 127 ? Color.Olive : Color.Yellow;
            }
            else
            {
                // No entry: red on a light canvas, coral on a dark one.
                e.Style.Background.Color1 = luminance > 127 ? Color.Red : Color.Coral;
            }

            // Setting Color2 equal to Color1 turns any gradient into a solid fill.
            e.Style.Background.Color2 = e.Style.Background.Color1;
            // Text color is picked from the fill's own luminance, so it contrasts with the fill.
            // Example: Color.Yellow is bright, so its luminance is above 127 and the text is
            // black; Color.Red falls below, so the text is white.
            e.Style.TextColor = calneVo.Extensions.Luminance(e.Style.Background.Color1) > 127 ? Color.Black : Color.White;

            // Only the four selected states add a 2-pixel border in the base color and a bold
            // font; every other state keeps just the fill and text color.
            switch (e.StyleType)
            {
                case StyleType.Selected:
                case StyleType.SelectedMouseOver:
                case StyleType.ReadOnlySelected:
                case StyleType.ReadOnlySelectedMouseOver:
                    e.Style.BorderColor.All = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
                    e.Style.BorderThickness.All = 2;
                    e.Style.BorderPattern.All = default(LinePattern);
                    // The bold font is a new Font built from the current one, so the style passed
                    // in is not changed in place.
                    e.Style.Font = new Font(e.Style.Font, FontStyle.Bold);
                    break;
            }
        }

        /// <summary>
        /// Opens the edit dialog for the clicked cell's symbol type and column, and returns true
        /// when it closes with OK. The refresh out value is true only when a new record was
        /// confirmed but the cache could not be updated locally. In that case the caller has to
        /// reload.
        /// </summary>
        public bool HandleCellClick(GridCellClickEventArgs e, out bool refresh)
        {
            refresh = false;

            bool handled = false;

            // The same guard as ApplyCellStyle. Nothing is opened when a part of the event is
            // missing.
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null || e.GridPanel == null)
                return handled;

            var columnTag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;

            if (columnTag == null)
                return handled;

            // An untagged cell gives recordId -1, so isNew is true. The ownership check is still
            // made with that id, without showing a message, and each dialog gets !owned as its
            // fourth argument.
            var column = (BrokersColumns)columnTag.columnID;
            int recordId = GetCellRecordId(e.GridCell);
            bool owned = CheckOwnership(recordId, column, false);
            bool isNew = recordId < 1;

            // Only the listed type and column pairs open a dialog. BARCHART exists only under
            // SECURITY, and EMPTY or any unlisted pair returns false at once.
            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            using (var form = new AccountSetupForm(recordId, context.RowId, context.Name, !owned))
                            {
                                // Each branch follows the same pattern: handled comes from the
                                // dialog result, and only on OK is recordId replaced with the id
                                // the dialog reports. A cancelled dialog leaves recordId at its
                                // earlier value.
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.SelectedId();
                            }
                            break;

                        case BrokersColumns.IB:
                            using (var form = new BrokerEditForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.BrokerId();
                            }
                            break;

                        case BrokersColumns.IW:
                            using (var form = new SymbolSettingsForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.GetRecordId();
                            }
                            break;

                        case BrokersColumns.ZENVIREL:
                            using (var form = new PurchaseOrderForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.CurrentId();
                            }
                            break;

                        case BrokersColumns.T3:
                            using (var form = new CommissionEditor(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.RecordId();
                            }
                            break;

                        default:
                            return handled;
                    }

                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IB:
                            using (var form = new FuturesSymbolEditForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.BrokerId();
                            }
                            break;

                        case BrokersColumns.IW:
                            using (var form = new CommissionEditorForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.CurrentIndex();
                            }
                            break;

                        case BrokersColumns.ZENVIREL:
                            using (var form = new CommissionForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.ItemIndex();
                            }
                            break;

                        case BrokersColumns.T3:
                            using (var form = new FuturesSymbolForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.GetCurrentSymbolId();
                            }
                            break;

                        default:
                            return handled;
                    }

                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IB:
                            using (var form = new OptionChainForm2(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.RecordId();
                            }
                            break;

                        case BrokersColumns.IW:
                            using (var form = new SymbolEditForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.Id();
                            }
                            break;

                        case BrokersColumns.ZENVIREL:
                            using (var form = new SymbolEditorForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.Id();
                            }
                            break;

                        case BrokersColumns.T3:
                            using (var form = new BrokerSymbolForm(recordId, context.RowId, context.Name, !owned))
                            {
                                handled = form.ShowDialog() == DialogResult.OK;
                                if (handled)
                                    recordId = form.BrokerId();
                            }
                            break;

                        default:
                            return handled;
                    }

                    break;

                default:
                    return handled;
            }

            // Only a confirmed dialog on a cell with no record changes the cache. Editing an
            // existing record returns handled with refresh false and leaves the cache as it was.
            // Both operands are bool, so & gives the same result as &&.
            if (handled & isNew)
            {
                // Set before the lookups so that each early return below tells the caller to
                // refresh.
                refresh = true;

                ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

                if (!entriesCache.TryGetValue(SymbolType, out columnMap))
                    columnMap = null;

                if (columnMap == null)
                    return handled;

                List<BrokerEntry> entries;

                if (!columnMap.TryGetValue(column, out entries))
                    entries = null;

                if (entries == null)
                    return handled;

                // The new entry uses the same fields the constructor matches on: Slot is the row
                // id, Kind is the id from the dialog, and ManagerId is the current user, so
                // ApplyCellStyle draws it with the owner colors.
                var entry = new BrokerEntry { ManagerId = calneVo.UserInfo.SymbolManagerID, Kind = recordId, Slot = context.RowId };

                lock (syncRoot)
                {
                    entries.Add(entry);
                }

                // Tagging the cell directly shows the new record at once, without rebuilding the
                // panel.
                e.GridCell.Tag = entry;

                if (e.GridCell.GridRow != null)
                {
                    // Invalidating the row's cell style makes the grid ask for styles again, so
                    // ApplyCellStyle runs with the new tag.
                    e.GridCell.GridRow.InvalidateCellStyle();
                }

                // The local update worked, so the caller does not need to reload.
                refresh = false;
            }

            return handled;
        }

        /// <summary>
        /// Runs in this order: argument checks, a tag must be present, the record id must be 1 or
        /// more, an ownership check (which shows a message when confirm is true), an optional
        /// confirmation dialog, then the per-column call. If that call returns true, the matching
        /// entry leaves the cache and the cell tag is cleared.
        /// </summary>
        public bool UpdateCellSelection(GridCell cell, out bool refresh, bool confirm = true)
        {
            refresh = false;

            if (cell == null || cell.GridRow == null || cell.GridColumn == null || cell.GridPanel == null)
                return false;

            if (cell.Tag == null)
                return false;

            var columnTag = cell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (columnTag == null) return false;

            var column = (BrokersColumns)columnTag.columnID;
            bool removed = false;
            int recordId = GetCellRecordId(cell);

            // A tag that is not a BrokerEntry gives -1 here, so cells whose tag is not a real
            // record stop at this check.
            if (recordId < 1)
                return false;

            // The confirm flag also controls whether the not-owner message is shown, so a call
            // with confirm false fails silently for records the user does not own.
            if (!CheckOwnership(recordId, column, confirm))
                return false;

            // The task dialog takes a caption, the text formatted with the row name, and delete
            // and cancel button labels. The method goes on only when the call returns 100; any
            // other return ends it with false. With confirm false, the dialog is skipped.
            if (confirm && ComboCellEditor.ShowTaskMessage<string, string, IWin32Window, string, string, string>(
                    SymbolManager2.Resources.Forms.BrokersPanel.DeleteCaption(),
                    string.Format(SymbolManager2.Resources.Forms.BrokersPanel.DeleteConfirmText(), context.Name),
                    new string[] { SymbolManager2.Resources.Forms.BrokersPanel.DeleteButtonText(), SymbolManager2.Resources.Forms.BrokersPanel.CancelButtonText() },
                    null,
                    LegendForm.DecodeStringAlt(5L, 16, 3, 1476781562),
                    LegendForm.DecodeStringAlt(6L, 25, 8, 1476781553),
                    false,
                    LegendForm.DecodeStringAlt(2L, 1, 3, 1476781562),
                    563, 'ȃ') != 100)
                return false;

            // Type and column pairs not listed here, such as BARCHART under FUTURE, leave removed
            // false, so the cache is left unchanged.
            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            removed = AccountSetupForm.RecordExists(recordId);
                            break;

                        case BrokersColumns.IB:
                            removed = BrokerEditForm.CommissionExists(recordId);
                            break;

                        case BrokersColumns.IW:
                            removed = SymbolSettingsForm.SaveSettings(recordId);
                            break;

                        case BrokersColumns.ZENVIREL:
                            removed = PurchaseOrderForm.ExecuteInsertTransaction(recordId);
                            break;

                        case BrokersColumns.T3:
                            removed = CommissionEditor.TrySaveRecord(recordId);
                            break;
                    }

                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IB:
                            removed = FuturesSymbolEditForm.SaveFuturesSymbol(recordId);
                            break;

                        case BrokersColumns.IW:
                            removed = CommissionEditorForm.SaveRecord(recordId);
                            break;

                        case BrokersColumns.ZENVIREL:
                            removed = CommissionForm.TrySaveOrder(recordId);
                            break;

                        case BrokersColumns.T3:
                            removed = FuturesSymbolForm.TrySaveBrokerRecord(recordId);
                            break;
                    }

                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IB:
                            removed = OptionChainForm2.InsertPriceRecord(recordId);
                            break;

                        case BrokersColumns.IW:
                            removed = SymbolEditForm.InsertCacheRecord(recordId);
                            break;

                        case BrokersColumns.ZENVIREL:
                            removed = SymbolEditorForm.SaveRecord(recordId);
                            break;

                        case BrokersColumns.T3:
                            removed = BrokerSymbolForm.DeleteRecord(recordId);
                            break;
                    }

                    break;
            }

            // The cache is updated only when the per-column call returned true. refresh is set
            // first so that a missing map or list leaves it true for the caller.
            if (removed)
            {
                refresh = true;

                ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

                if (!entriesCache.TryGetValue(SymbolType, out columnMap))
                    columnMap = null;

                if (columnMap != null)
                {
                    List<BrokerEntry> entries;

                    if (!columnMap.TryGetValue(column, out entries))
                        entries = null;

                    if (entries != null)
                    {
                        lock (syncRoot)
                        {
                            // The match is on Kind alone, so the first entry in this column's list
                            // with this record id is removed, whatever its Slot.
                            BrokerEntry entry = entries.FirstOrDefault(m => m.Kind == recordId);

                            if (entry is BrokerEntry)
                            {
                                entries.Remove(entry);
                                // Clearing the tag makes the cell render with the no-entry color
                                // on its next style pass.
                                cell.Tag = null;

                                if (cell.GridRow != null)
                                {
                                    cell.GridRow.InvalidateCellStyle();
                                }

                                // refresh goes back to false only when an entry was actually found
                                // and removed. If no entry matched, it stays true.
                                refresh = false;
                            }
                        }
                    }
                }
            }

            // The result is the per-column call's result, even when no cache entry matched.
            return removed;
        }

        /// <summary>
        /// Returns false when the connection is not open, the cell is incomplete or the flag is
        /// off. Otherwise it passes the cell's record id (-1 when untagged) and value (-1 by
        /// default) to the call for this type and column and returns its result. The cache is never
        /// changed here.
        /// </summary>
        public bool HasColumnValue(GridCell cell, int value = (-1))
        {
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
                return false;

            if (cell == null || cell.GridRow == null || cell.GridPanel == null)
                return false;

            if (!FeatureFlags.IsEnabled(744, 720))
                return false;

            // This reads cell.GridColumn without the null check that the other handlers make
            // before their tag lookups.
            var columnTag = cell.GridColumn.Tag as beeUI.GenericColumnTag;

            if (!(columnTag is beeUI.GenericColumnTag))
                return false;

            var column = (BrokersColumns)columnTag.columnID;
            // No check for a record id below 1 is made here, unlike UpdateCellSelection, so -1 can
            // reach the per-column call.
            var recordId = GetCellRecordId(cell);

            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART: return AccountSetupForm.SaveRecord(recordId, value);
                        case BrokersColumns.IB: return BrokerEditForm.SaveCommission(recordId, value);
                        case BrokersColumns.IW: return SymbolSettingsForm.ExecuteUpdate(recordId, value);
                        case BrokersColumns.ZENVIREL: return PurchaseOrderForm.ExecuteUpdateTransaction(recordId, value);
                        case BrokersColumns.T3: return CommissionEditor.TrySaveLinks(recordId, value);
                        default: return false;
                    }

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IB: return FuturesSymbolEditForm.RemoveSymbolRecord(recordId, value);
                        case BrokersColumns.IW: return CommissionEditorForm.SaveRecord(recordId, value);
                        case BrokersColumns.ZENVIREL: return CommissionForm.TrySaveTransaction(recordId, value);
                        case BrokersColumns.T3: return FuturesSymbolForm.SaveSymbolManagerRecord(recordId, value);
                        default: return false;
                    }

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IB: return OptionChainForm2.ExecuteUpdate(recordId, value);
                        case BrokersColumns.IW: return SymbolEditForm.SaveSymbolRecord(recordId, value);
                        case BrokersColumns.ZENVIREL: return SymbolEditorForm.PersistRecord(recordId, value);
                        case BrokersColumns.T3: return BrokerSymbolForm.InsertRecord(recordId, value);
                        default: return false;
                    }

                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Turns a cell's tag into a record id. It gives -1 for a null cell, a null tag or a tag of
        /// another type, and otherwise the entry's Kind. Callers treat anything below 1 as no
        /// record.
        /// </summary>
        private static int GetCellRecordId(GridCell cell)
        {
            if (cell == null)
                return -1;

            if (cell.Tag == null)
                return -1;

            BrokerEntry entry = cell.Tag as BrokerEntry;

            if (entry == null)
                return -1;

            return entry.Kind;
        }

        /// <summary>
        /// Asks the ownership call for this type and column. The EMPTY column returns false at once
        /// with no message. Other unmapped pairs also give false, and then show the not-owner
        /// message when showMessage is true.
        /// </summary>
        private bool CheckOwnership(int recordId, BrokersColumns column, bool showMessage)
        {
            bool owned = false;

            if (column == BrokersColumns.EMPTY)
                return owned;

            switch (SymbolType)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    switch (column)
                    {
                        case BrokersColumns.BARCHART:
                            owned = AccountSetupForm.MatchesCurrentUser(recordId);
                            break;

                        case BrokersColumns.IB:
                            owned = BrokerEditForm.IsOwnedByCurrentUser(recordId);
                            break;

                        case BrokersColumns.IW:
                            owned = SymbolSettingsForm.CheckOwnership(recordId);
                            break;

                        case BrokersColumns.ZENVIREL:
                            owned = PurchaseOrderForm.IsOwnedByCurrentUser(recordId);
                            break;

                        case BrokersColumns.T3:
                            owned = CommissionEditor.IsOwnedBy(recordId);
                            break;

                        default:
                            break;
                    }

                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    switch (column)
                    {
                        case BrokersColumns.IB:
                            owned = FuturesSymbolEditForm.IsOwnedByCurrentUser(recordId);
                            break;

                        case BrokersColumns.IW:
                            owned = CommissionEditorForm.IsSymbolManagerOwner(recordId);
                            break;

                        case BrokersColumns.ZENVIREL:
                            owned = CommissionForm.IsCurrentSymbolManager(recordId);
                            break;

                        case BrokersColumns.T3:
                            owned = FuturesSymbolForm.IsCurrentUserRecord(recordId);
                            break;

                        default:
                            break;
                    }

                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    switch (column)
                    {
                        case BrokersColumns.IB:
                            owned = OptionChainForm2.CheckSymbolManagerAccess(recordId);
                            break;

                        case BrokersColumns.IW:
                            owned = SymbolEditForm.IsOwnedByCurrentUser(recordId);
                            break;

                        case BrokersColumns.ZENVIREL:
                            owned = SymbolEditorForm.IsOwnedByCurrentUser(recordId);
                            break;

                        case BrokersColumns.T3:
                            owned = BrokerSymbolForm.IsOwnedByCurrentUser(recordId);
                            break;

                        default:
                            break;
                    }

                    break;
            }

            // Both operands are bool, so & here acts like &&. The message appears only for a
            // non-owned record when the caller asked for it.
            if (!owned & showMessage)
            {
                ControlUtilities.ShowMessage<IWin32Window, string, string>(SymbolManager2.Resources.Forms.Common.NotOwnerText(), SymbolManager2.Resources.Forms.Common.NotOwnerCaption(), true, null, 720, 707);
            }

            return owned;
        }

        /// <summary>
        /// Removes every entry with this Kind from every SECURITY column list, all under one lock.
        /// Slot is not checked, so entries for the same id in several rows all go. Nothing happens
        /// when no SECURITY map is cached. Cell tags still holding removed entries are left
        /// unchanged.
        /// </summary>
        public static void RemoveSecurityEntries(int recordId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, out columnMap))
                columnMap = null;

            if (columnMap == null)
                return;

            lock (syncRoot)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in columnMap)
                {
                    if (pair.Value == null)
                        continue;

                    pair.Value.RemoveAll(m => m.Kind == recordId);
                }
            }
        }

        /// <summary>
        /// The same as RemoveSecurityEntries, but for the FUTURE lists: entries with this Kind are
        /// removed from every column under the lock.
        /// </summary>
        public static void RemoveFutureEntries(int recordId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, out columnMap))
                columnMap = null;

            if (columnMap == null)
                return;

            lock (syncRoot)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in columnMap)
                {
                    if (pair.Value == null)
                        continue;

                    pair.Value.RemoveAll(m => m.Kind == recordId);
                }
            }
        }

        /// <summary>
        /// The same as RemoveSecurityEntries, but for the OPTION lists: entries with this Kind are
        /// removed from every column under the lock.
        /// </summary>
        public static void RemoveOptionEntries(int recordId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, out columnMap))
                columnMap = null;

            if (columnMap == null)
                return;

            lock (syncRoot)
            {
                foreach (KeyValuePair<BrokersColumns, List<BrokerEntry>> pair in columnMap)
                {
                    if (pair.Value == null)
                        continue;

                    pair.Value.RemoveAll(m => m.Kind == recordId);
                }
            }
        }

        /// <summary>
        /// Appends an entry owned by the current user to one SECURITY column list. Nothing happens
        /// when the cache has no SECURITY map or no list for the column, for example before
        /// RebuildCache has run. Duplicates are not checked, and for a slot with several entries
        /// the constructor's lookup uses the first one added.
        /// </summary>
        public static void AddSecurityEntry(BrokersColumns column, int slot, int recordId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY, out columnMap))
            {
                return;
            }

            if (columnMap == null)
                return;

            List<BrokerEntry> entries;

            if (!columnMap.TryGetValue(column, out entries))
            {
                return;
            }

            if (entries == null)
                return;

            BrokerEntry entry = new BrokerEntry { ManagerId = calneVo.UserInfo.SymbolManagerID, Kind = recordId, Slot = slot };
            entries.Add(entry);
        }

        /// <summary>
        /// The FUTURE version of AddSecurityEntry. It has the same silent no-op when the map or
        /// list is missing.
        /// </summary>
        public static void AddFutureEntry(BrokersColumns column, int slot, int recordId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE, out columnMap))
            {
                return;
            }

            if (columnMap == null)
                return;

            List<BrokerEntry> entries;

            if (!columnMap.TryGetValue(column, out entries))
            {
                return;
            }

            if (entries == null)
                return;

            BrokerEntry entry = new BrokerEntry { ManagerId = calneVo.UserInfo.SymbolManagerID, Kind = recordId, Slot = slot };
            entries.Add(entry);
        }

        /// <summary>
        /// The OPTION version of AddSecurityEntry. It has the same silent no-op when the map or
        /// list is missing.
        /// </summary>
        public static void AddOptionEntry(BrokersColumns column, int slot, int recordId)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION, out columnMap))
            {
                return;
            }

            if (columnMap == null)
                return;

            List<BrokerEntry> entries;

            if (!columnMap.TryGetValue(column, out entries))
            {
                return;
            }

            if (entries == null)
                return;

            BrokerEntry entry = new BrokerEntry { ManagerId = calneVo.UserInfo.SymbolManagerID, Kind = recordId, Slot = slot };
            entries.Add(entry);
        }

        /// <summary>
        /// Creates the empty cache and the lock object before any static or instance member uses
        /// them. The cache stays empty until RebuildCache or the Add methods fill it.
        /// </summary>
        [SecuritySafeCritical]
        static BrokerGridPanel()
        {
            entriesCache = new ConcurrentDictionary<global::App.GridEditing.AppSettings.SymbolTypeEnum, ConcurrentDictionary<BrokersColumns, List<BrokerEntry>>>();
            syncRoot = new object();
        }

        /// <summary>
        /// Worker for RebuildCache. It looks up the list for the tuple's type and column, which
        /// RebuildCache created just before, runs the query text, and appends one entry per result
        /// row. Each row's columns 0, 1 and 2 become Kind, ManagerId and Slot.
        /// </summary>
        private static void LoadEntries(Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string> query, string connectionString)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(query.Item1, out columnMap))
            {
                columnMap = null;
            }

            // When the type has no map or the column has no list, the query is skipped without
            // running, so the list is never created here.
            if (columnMap == null)
                return;

            List<BrokerEntry> entries;

            if (!columnMap.TryGetValue(query.Item2, out entries))
            {
                entries = null;
            }

            if (entries == null)
                return;

            using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query.Item3))
            {
                while (reader.Read())
                {
                    var entry = new BrokerEntry
                    {
                        Kind = reader.GetInt32(0),
                        ManagerId = reader.GetInt32(1),
                        Slot = reader.GetInt32(2)
                    };

                    // The lock is taken per row, so readers that also lock syncRoot never see the
                    // list in the middle of an Add.
                    lock (syncRoot)
                    {
                        entries.Add(entry);
                    }
                }

                reader.Close();
            }
        }

        /// <summary>
        /// Worker for PopulateRows. A SECURITY query runs once with the owner id as its parameter.
        /// A FUTURE query runs once per active id, and an OPTION query once per pending id. Every
        /// result row is appended to the list for the tuple's type and column, and nothing already
        /// there is removed.
        /// </summary>
        private static void LoadRows(Tuple<global::App.GridEditing.AppSettings.SymbolTypeEnum, BrokersColumns, string> query, int ownerId, LegendLoader.CachedRows rows, string connectionString)
        {
            ConcurrentDictionary<BrokersColumns, List<BrokerEntry>> columnMap;

            if (!entriesCache.TryGetValue(query.Item1, out columnMap))
                columnMap = null;

            if (columnMap == null)
                return;

            List<BrokerEntry> entries;

            if (!columnMap.TryGetValue(query.Item2, out entries))
                entries = null;

            // The list must already exist, having been made by RebuildCache. Otherwise the query
            // is skipped and nothing is loaded for this pair.
            if (entries == null)
                return;

            switch (query.Item1)
            {
                case global::App.GridEditing.AppSettings.SymbolTypeEnum.SECURITY:
                    {
                        // The owner id is bound as an Int32 parameter instead of being placed in
                        // the query text.
                        var ownerParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(2, null, typeof(LookupEntry.Item), 1750130642), MySqlDbType.Int32);
                        ownerParameter.Value = ownerId;

                        using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query.Item3, ownerParameter))
                        {
                            while (reader.Read())
                            {
                                var entry = new BrokerEntry
                                {
                                    Kind = reader.GetInt32(0),
                                    ManagerId = reader.GetInt32(1),
                                    Slot = reader.GetInt32(2)
                                };

                                lock (syncRoot)
                                {
                                    entries.Add(entry);
                                }
                            }

                            reader.Close();
                        }
                    }
                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.FUTURE:
                    // PopulateRows adds FUTURE queries only when HasActiveIds is true, but the
                    // null check is made again here before the loop.
                    if (rows.ActiveIds == null)
                        return;

                    // One query runs per id, and results accumulate in the same list. Example:
                    // active ids {3, 8} run the query twice and append the rows of both runs.
                    foreach (int id in rows.ActiveIds)
                    {
                        var idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(5, null, typeof(SymbolManager2.Resources.Forms.BrokersPanel), 1750130645), MySqlDbType.Int32);
                        idParameter.Value = id;

                        using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query.Item3, idParameter))
                        {
                            while (reader.Read())
                            {
                                var entry = new BrokerEntry
                                {
                                    Kind = reader.GetInt32(0),
                                    ManagerId = reader.GetInt32(1),
                                    Slot = reader.GetInt32(2)
                                };

                                lock (syncRoot)
                                {
                                    entries.Add(entry);
                                }
                            }

                            reader.Close();
                        }
                    }
                    break;

                case global::App.GridEditing.AppSettings.SymbolTypeEnum.OPTION:
                    // The pending-id version of the FUTURE branch. The loop is skipped when the
                    // collection is null.
                    if (rows.PendingIds == null)
                        return;

                    // One query per pending id, each result appended under the lock, exactly as in
                    // the FUTURE branch.
                    foreach (int id in rows.PendingIds)
                    {
                        var idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.GetText(5, null, typeof(CommissionEditorForm), 1750130645), MySqlDbType.Int32);
                        idParameter.Value = id;

                        using (MySqlDataReader reader = MySqlHelper.ExecuteReader(connectionString, query.Item3, idParameter))
                        {
                            while (reader.Read())
                            {
                                var entry = new BrokerEntry
                                {
                                    Kind = reader.GetInt32(0),
                                    ManagerId = reader.GetInt32(1),
                                    Slot = reader.GetInt32(2)
                                };

                                lock (syncRoot)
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

        /// <summary>
        /// One cached record. Kind is the record id that GetCellRecordId returns, Slot is compared
        /// with the panel's RowId, and ManagerId is compared with the current user in
        /// ApplyCellStyle. All three start at -1 until a loader or an Add method sets them.
        /// </summary>
        sealed private class BrokerEntry
        {
            public int Kind = -1;
            public int Slot = -1;
            public int ManagerId = -1;
        }

        /// <summary>
        /// The numeric values are the columnIDs stored in the column tags and are cast back in
        /// every handler. EMPTY (0) is a marker column: it is never queried, never styled, and the
        /// ownership check always rejects it.
        /// </summary>
        internal enum BrokersColumns
        {
            EMPTY = 0,
            BARCHART = 1,
            IB = 2,
            IW = 3,
            ZENVIREL = 4,
            T3 = 5
        }
    }
}
