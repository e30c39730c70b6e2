/*
 * Saves a column dictionary to disk as a gzip-compressed binary stream and reads it back,
 * accepting both compressed and plain files. Save and Load wrap a file stream in the matching
 * compression and binary layers, then hand the writer or reader to the overloads that do the
 * actual serialization. The same file also holds a set of static delegate slots and per-item
 * getter methods, each of which turns a WatchlistItem into a single value returned as object. In
 * every getter a null item yields null, and in the chained lookups a null link along the way also
 * yields null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

using calneVo;

using lorreRia;

using dalmeRel.Resources;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        private sealed partial class ColumnDictionary : Dictionary<int, DataManagerUIColumn>
        {
            /// <summary>
            /// FileMode.Create overwrites an existing file or creates a new one, so the previous
            /// contents are always replaced and never appended to.
            /// </summary>
            internal void Save(string e)
            {
                using (Stream stream = new FileStream(e, FileMode.Create))
                using (Stream compressed = new GZipStream(stream, CompressionMode.Compress, false))
                using (BinaryWriter binaryWriter = new BinaryWriter(compressed))
                {
                    // The writer overload produces the bytes. The using blocks dispose the writer
                    // first, then the GZipStream, then the file. Because leaveOpen is false,
                    // closing the GZipStream writes the gzip trailer and also closes the file
                    // stream, so a file written here always starts with the gzip header.
                    Save(binaryWriter);
                }
            }

            /// <summary>
            /// Returns null when either path check rejects the argument. Otherwise it detects
            /// compression by inspecting the file's first two bytes and hands the resulting reader
            /// to the reader overload.
            /// </summary>
            internal static ColumnDictionary Load(string e)
            {
                // The two checks run in this order. A true result from the first check returns
                // null, and a false result from the second check returns null, so only a path that
                // passes both reaches the file open.
                if (Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(e, 'ó', 161))
                {
                    return null;
                }
                if (!Resources.frmWatchlistLoadFromPortfolio.CheckPathValid<string>(e, '¦', 247))
                {
                    return null;
                }

                // The file is opened read-only, and FileShare.ReadWrite lets it open even while
                // another handle has it open for writing.
                using (FileStream stream = new FileStream(e, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // Defaults to compressed. A stream that cannot seek cannot be peeked and
                    // rewound, so it is handed to GZipStream without checking its header.
                    bool flag = true;
                    if (stream.CanSeek)
                    {
                        int first = stream.ReadByte();
                        int second = stream.ReadByte();
                        // Rewinding is required in both branches: GZipStream must read the header
                        // bytes itself, and the plain reader must start at the first byte.
                        stream.Seek(0L, SeekOrigin.Begin);
                        // 31 and 139 are the gzip magic bytes 0x1F 0x8B. A file beginning 0x1F
                        // 0x8B is decompressed, and anything else, including a file shorter than
                        // two bytes where ReadByte returns -1, is read as plain binary.
                        if (first != 31 || second != 139)
                        {
                            flag = false;
                        }
                    }

                    if (flag)
                    {
                        using (Stream baseStream2 = new GZipStream(stream, CompressionMode.Decompress, false))
                        using (BinaryReader binaryReader2 = new BinaryReader(baseStream2))
                        {
                            return Load(binaryReader2);
                        }
                    }

                    // This branch reads files that were stored without compression; Save itself
                    // never produces such files.
                    using (BinaryReader binaryReader = new BinaryReader(stream))
                    {
                        return Load(binaryReader);
                    }
                }
            }
        }

        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// A single shared instance. Its instance methods match the Func&lt;WatchlistItem,
            /// object&gt; signature of the cell getter fields below.
            /// </summary>
            public static readonly DelegateCache SharedInstance = new DelegateCache();

            /// <summary>
            /// None of these static delegate fields has an initializer, so each stays null until
            /// something assigns it.
            /// </summary>
            public static Func<WatchlistItem, string> SymbolNameGetter;

            public static Func<WatchlistItem, object> CellGetter1;

            public static Func<WatchlistItem, object> CellGetter2;

            public static Func<WatchlistItem, object> CachedSelectorFirst;

            public static Func<WatchlistItem, object> CellGetter4;

            public static Func<WatchlistItem, object> CellGetter5;

            public static Func<WatchlistItem, object> CellGetter6;

            public static Func<WatchlistItem, object> CellGetter7;

            public static Func<WatchlistItem, object> CellGetter8;

            public static Func<WatchlistItem, object> CellGetter9;

            public static Func<WatchlistItem, object> CellGetter10;

            public static Func<WatchlistItem, object> CellGetter11;

            public static Func<WatchlistItem, object> CellGetter12;

            public static Func<WatchlistItem, object> CellGetter13;

            public static Func<WatchlistItem, object> CachedSelector;

            public static Func<WatchlistItem, object> CellGetter15;

            public static Func<WatchlistItem, object> CellGetter16;

            public static Func<WatchlistItem, object> CellGetter17;

            public static Func<WatchlistItem, object> CellGetter18;

            public static Func<WatchlistItem, object> CellGetter19;

            public static Func<WatchlistItem, object> CellGetter20;

            public static Func<WatchlistItem, object> CellGetter21;

            public static Func<WatchlistItem, object> CellGetter22;

            public static Func<WatchlistItem, object> CellGetter23;

            public static Func<WatchlistItem, object> CellGetter24;

            public static Func<WatchlistItem, object> CellGetter25;

            public static Func<WatchlistItem, object> CellGetter26;

            public static Func<WatchlistItem, object> CellGetter27;

            public static Func<WatchlistItem, object> CellGetter28;

            public static Func<WatchlistItem, object> CellGetter29;

            public static Func<WatchlistItem, object> CellGetter30;

            public static Func<WatchlistItem, object> CellGetter31;

            public static Func<WatchlistItem, object> CellGetter32;

            public static Func<WatchlistItem, object> CellGetter33;

            public static Func<WatchlistItem, object> CellGetter34;

            public static Func<WatchlistItem, object> CellGetter35;

            public static Func<WatchlistItem, object> CellGetter36;

            public static Func<WatchlistItem, object> CellGetter37;

            public static Func<WatchlistItem, object> CellGetter38;

            public static Func<WatchlistItem, object> CellGetter39;

            public static Func<WatchlistItem, object> CellGetter40;

            public static Func<WatchlistItem, object> CellGetter41;

            public static Func<WatchlistItem, object> CellGetter42;

            public static Func<WatchlistItem, object> CellGetter43;

            public static Func<WatchlistItem, object> CellGetter44;

            public static Func<WatchlistItem, object> CellGetter45;

            public static Func<WatchlistItem, object> CellGetter46;

            public static Func<WatchlistItem, object> CellGetter47;

            public static Func<WatchlistItem, object> CellGetter48;

            public static Func<GridColumn, int> GridColumnOrder;

            public static Func<PropertyCategory<ColumnId>, bool> CategoryVisibilityFilter;

            public static Func<Guid, int, int> GuidIndexSelector;

            public static Action RefreshAction;

            public static Func<DataManagerScriptedIndicator, DataManagerScriptedIndicator> ScriptedIndicatorSelector;

            public static Func<KeyValuePair<Guid, DataManagerAlert>, DataManagerAlert> AlertSelector;

            public static Func<DataManagerScriptedIndicator, DataManagerScriptedIndicator> ScriptedIndicatorCopier;

            /// <summary>
            /// Walks item, then chart selection, then symbol selection, then Name. Each link is
            /// checked, so for example an item whose chart selection has no symbol selection
            /// returns null instead of throwing.
            /// </summary>
            internal string GetSymbolName2(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                ChartSelection chartSelection = frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(e, 775, 850);
                if (chartSelection == null)
                {
                    return null;
                }
                SymbolSelection symbolSelection = chartSelection.SymbolSelection;
                if (symbolSelection == null)
                {
                    return null;
                }
                return symbolSelection.Name;
            }

            /// <summary>
            /// Wrapping the value in double? and returning it as object boxes a plain double, so
            /// callers see a double or null, never a Nullable wrapper.
            /// </summary>
            internal object GetPrimaryNumber(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new double?(Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue<WatchlistItem>(e, 531, 'ɑ'));
            }

            internal object GetSecondaryNumber(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new double?(Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue<WatchlistItem>(e, 522, 'ɉ'));
            }

            /// <summary>
            /// This getter works in two steps: it fetches the money-management object for the item,
            /// then reads a price from that object.
            /// </summary>
            internal object GetMoneyManagementAmount(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                WatchlistMoneyManagement moneyManagement = Support.ChartSelectionForm.GetMoneyManagement<WatchlistItem>(e, 937, 906);
                // A missing money-management object returns null before any price is read, so the
                // second call never receives null.
                if (moneyManagement == null)
                {
                    return null;
                }
                return new double?(Support.SettingsForm.GetAveragePrice<WatchlistMoneyManagement>(moneyManagement, 877, 833));
            }

            /// <summary>
            /// Boxed as int rather than double, so callers that cast the cell value must expect an
            /// int here.
            /// </summary>
            internal object GetIntegerValue(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new int?(Resources.ctlChart.GetBarsCount<WatchlistItem>(e, 640, 720));
            }

            internal object GetNumericValueA(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new double?(Properties.Resources.GetItemValue<WatchlistItem>(e, 404, 485));
            }

            internal object GetNumericValueB(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new double?(Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue<WatchlistItem>(e, 185, 'ý'));
            }

            /// <summary>
            /// Follows the same guarded chain as GetSymbolName2 but returns the symbol selection's
            /// Category instead of its Name.
            /// </summary>
            internal object GetCategoryName(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                ChartSelection chartSelection = frmDataManagerIndicatorParameters2.GetChartSelection<WatchlistItem>(e, 274, 327);
                if (chartSelection == null)
                {
                    return null;
                }
                SymbolSelection symbolSelection = chartSelection.SymbolSelection;
                if (symbolSelection == null)
                {
                    return null;
                }
                return symbolSelection.Category;
            }

            internal object GetNumericValueC(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new double?(Resources.frmWatchlistLoadFromPortfolio.GetWatchlistItemValue<WatchlistItem>(e, 537, 'ɜ'));
            }

            /// <summary>
            /// Like the other numeric getters, it boxes a double, and null is returned only when
            /// the item is null.
            /// </summary>
            internal object GetMoneyNumber(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new double?(Resources.frmWatchlistMoneyManagement.GetMarketValue<WatchlistItem>(e, '\u0002', 78));
            }

            /// <summary>
            /// Returns the enum value boxed, so callers can test the result with a type check and
            /// get null only for a null item.
            /// </summary>
            internal object GetTimeAndSalesDirection(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return new TimeAndSalesDirection?(Resources.DataManagerUI2.GetLastTradeDirection<WatchlistItem>(e, 'ʉ', '˿'));
            }

            /// <summary>
            /// The lookup result is returned unwrapped, so this getter's non-null result has
            /// whatever type that call returns, unlike the numeric getters.
            /// </summary>
            internal object GetLookupValue(WatchlistItem e)
            {
                if (e == null)
                {
                    return null;
                }
                return Support.ChartSelectionForm.GetMicroChartData<WatchlistItem>(e, 't', '.');
            }
        }
    }
}
