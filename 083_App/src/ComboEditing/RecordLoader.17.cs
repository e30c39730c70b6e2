/*
 * Holds a static cache of per-id entries, a set of plain record types, and a grid-cell handler
 * that opens an edit dialog. ShowSecurityDialog checks that the shared connection is open and that
 * the cell, its row and a looked-up element exist. It then reads an integer tag from the row and,
 * for ids of 1 or more, shows CommissionEntryForm modally. DatabaseLoader runs scalar queries that
 * write four static fields of RecordLoader, and reader queries that change only entries already
 * present in ItemsById, so the cache must be filled before those loads run.
 * ParameterizedQueryRunner writes the same four fields through its Loader's connection string,
 * passing its own parameters.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ComboEditing
{
    internal static partial class RecordLoader
    {
        /// <summary>
        /// Both colours are resolved once, when the static fields of RecordLoader are initialised.
        /// </summary>
        private static Color HighlightColor = SecurityGridPanel.ResolveStatusColor('ĩ', 'ĭ');
        private static Color AlertColor = ControlKeyBinder.ResolveAccentColor(556, 'ɓ');
        /// <summary>
        /// DatabaseLoader only reads this map with TryGetValue and mutates the entries it finds;
        /// ids missing from it, or mapped to null, are skipped.
        /// </summary>
        private static ConcurrentDictionary<int, CachedItem> ItemsById = new ConcurrentDictionary<int, CachedItem>();

        /// <summary>
        /// Every precondition returns false on failure, and the checks run in order, so the cell is
        /// tested for null before GetRowOfCell sees it. The row is looked up again further down to
        /// read its tag.
        /// </summary>
        public static bool ShowSecurityDialog(GridCell m)
        {
            if (ConnectionHolder.Connection == null)
                return false;
            else if (ConnectionHolder.Connection.State != ConnectionState.Open)
                return false;
            else if (m == null)
                return false;
            else if (CommissionEntryForm.GetRowOfCell(m, 141, 229) == null)
                return false;
            else if (GridElementLookup.Ⴈ(m, 256, 363) == null)
                return false;
            else
            {
                // The value -1 marks failure. Any exception from reading the tag or from the
                // unboxing cast also gives -1. For example, a null tag throws on unboxing and a
                // boxed long throws InvalidCastException, and both end up rejected below.
                int num = -1;
                try
                {
                    num =(int) FuturesSymbolEditor.GetElementTag(CommissionEntryForm.GetRowOfCell(m, 692, 732), 643, 670);
                }
                catch
                {
                    num = -1;
                }

                // Zero and negative ids are refused here, so only ids of 1 or more reach the form.
                if (num < 1)
                    return false;
                else
                {
                    bool accepted = false;
                    // The using block disposes the form once the modal dialog closes; the result
                    // is captured first so it can be returned after disposal.
                    using (var f = new CommissionEntryForm(num))
                    {
                        // Only OK counts as accepted; Cancel, or closing the window, returns
                        // false.
                        accepted = f.ShowDialog() == DialogResult.OK;
                    }
                    return accepted;
                }
            }
        }
        /// <summary>
        /// This class and the record classes that follow, up to ArchivedRecord, hold fields only
        /// and carry no behaviour.
        /// </summary>
        private sealed class ImportRecord
        {
            public int Id;
            public int Volume;
            public int OpenPrice;
            public double HighPrice;
            public double LowPrice;
            public int ClosePrice;
            public int TickCount;
            public int Timestamp;
        }
        private sealed class ImportRow
        {
            public int Side;
            public int Quantity;
            public int Status;
            public int Slot;
            public double Amount;
            public double Fee;
            public int Flags;
            public int Sequence;
            public int Level;
            public int Count;
            public int Offset;
        }
        private class ItemRecord
        {
            public int Code;
            public int Group;
            public int MarketId;
            public string Symbol;
            public string Description;
            public string Isin;
            public double Multiplier;
            public string Exchange;
            public int Decimals;
        }
        private sealed class CodeRecord
        {
            public int Year;
            public int Month;
            public int Day;
            public string Ticker;
            public string Name;
            public string Note;
            public int Version;
        }
        private class CodeRecordDetail
        {
            public int Kind;
            public int Lot;
            public int Tick;
            public string Label;
            public string Venue;
            public string Currency;
            public int Precision;
        }
        private sealed class RecordRow2
        {
            public int Sequence;
            public int Sector;
            public int Index;
            public string Reference;
            public int Total;
        }
        /// <summary>
        /// This class inherits every ItemRecord field. IsActive starts true, and ExpiryDays is
        /// nullable, so "no expiry" stays distinct from zero days.
        /// </summary>
        private sealed class ExtendedSecurityRecord : RecordLoader.ItemRecord
        {
            public double Margin;
            public int? ExpiryDays;
            public bool IsActive = true;
            public int Rank;
        }
        private sealed class RecordRow
        {
            public int Weekday;
            public int StartHour;
            public int EndHour;
            public string Title;
            public string Summary;
            public string Caption;
            public int Priority;
            public int Retries;
            public int Mode;
        }
        /// <summary>
        /// The class adds no members, so it carries exactly the fields of CodeRecordDetail under
        /// another type.
        /// </summary>
        private sealed class DerivedInstrumentRecord : RecordLoader.CodeRecordDetail
        {
        }
        private sealed class ArchivedRecord
        {
            public int Position;
            public int Depth;
            public int Layer;
            public string Label;
            public int Weight;
        }
        /// <summary>
        /// Both key sets are allocated only on the first add, so a null set and an empty set both
        /// mean "no keys", and both Has methods return false for either.
        /// </summary>
        public sealed class CachedItem
        {
            public bool IsLoaded;
            public HashSet<int> PrimaryKeys;
            public HashSet<int> SecondaryKeys;

            public bool HasPrimaryKeys()
            {
                return PrimaryKeys == null ? false : PrimaryKeys.Count > 0;
            }

            public bool HasSecondaryKeys()
            {
                return (SecondaryKeys == null ? false : SecondaryKeys.Count > 0);
            }

            /// <summary>
            /// HashSet.Add ignores duplicates, so adding key 5 twice leaves PrimaryKeys with a
            /// count of 1.
            /// </summary>
            public void AddPrimaryKey(int key)
            {
                if (PrimaryKeys == null)
                    PrimaryKeys = new HashSet<int>();
                PrimaryKeys.Add(key);
            }

            public void AddSecondaryKey(int key)
            {
                if (SecondaryKeys == null)
                    SecondaryKeys = new HashSet<int>();
                SecondaryKeys.Add(key);
            }
        }
        /// <summary>
        /// PointValue and LotSize default to 1.0 and ExpiryDate to null, so an order built without
        /// those values still has usable numbers.
        /// </summary>
        public sealed class PurchaseOrder
        {
            public int Id;
            public RecordLoader.CachedItem Info = null;
            public double PointValue = 1.0;
            public string Name;
            public string Isin;
            public DateTime? ExpiryDate = null;
            public string Category;
            public string Market;
            public string Sector;
            public string Currency;
            public double LotSize = 1.0;
            public string Tick;
            public bool UseBidAsk = false;
            public int OwnerID;
            public int CategoryId;
            public int MarketId;
            public int SectorId;
            public int CurrencyId;
            public int TickId;
            public bool Modified;
        }
        /// <summary>
        /// Each instance is a grid button editor with a fixed style and colour table; its caption
        /// comes from a resource accessor.
        /// </summary>
        public sealed class DetailsButtonControl : GridButtonXEditControl
        {
            public DetailsButtonControl()
            {
                this.Style = eDotNetBarStyle.OfficeMobile2014;
                this.ColorTable = eButtonColor.BlueOrb;
                this.Text = SymbolManager2.Resources.Forms.Common.ႭႥ();
            }
        }
        /// <summary>
        /// ConnectionString must be set before either method is called. Each call passes it to
        /// MySqlHelper, which opens its own connection.
        /// </summary>
        private sealed class DatabaseLoader
        {
            public string ConnectionString;
            /// <summary>
            /// Any queryIndex outside 0–3 matches no case and changes nothing. In case 1, LIMIT 1
            /// applies after the aggregate, so SUM covers every selected row. Two selected rows
            /// with FeedVerify 0 and 1 give a sum of 1 and a result of 1. No selected rows give a
            /// NULL sum, so IF returns 0.
            /// </summary>
            internal void RunScalarQuery(int queryIndex)
            {
                switch (queryIndex)
                {
                    case 0:
                        // Each query gives 1 or 0 through IFNULL, as a 64-bit integer, so it is
                        // converted rather than unboxed; if the query throws, the field keeps its
                        // earlier value, which starts at 1.
                        try
                        {
                            RecordLoader.FirstValue = Convert.ToInt32(MySqlHelper.ExecuteScalar(this.ConnectionString, "SELECT IFNULL((SELECT 1 FROM MasterInstrument WHERE Selected IS TRUE LIMIT 1),0)"));
                        }
                        catch { }
                        break;
                    case 1:
                        try
                        {
                            RecordLoader.SecondValue = Convert.ToInt32(MySqlHelper.ExecuteScalar(this.ConnectionString, "SELECT IFNULL((SELECT IF(SUM(FeedVerify) >0,1,0) FROM MasterInstrument WHERE Selected IS TRUE LIMIT 1),0)"));
                        }
                        catch  {}
                        break;
                    case 2:
                        try
                        {
                            // Only selected rows whose Category is FUT, STK or BOND give 1; a
                            // selected OPT row alone gives 0.
                            RecordLoader.LotSizeLimit = Convert.ToInt32(MySqlHelper.ExecuteScalar(this.ConnectionString, "SELECT IFNULL((SELECT 1 FROM MasterInstrument WHERE Selected IS TRUE AND Category IN ('FUT','STK','BOND') LIMIT 1),0)"));
                        }
                        catch { }
                        break;
                    case 3:
                        try
                        {
                            // COUNT(1) comes back from MySQL as a 64-bit integer, so it is
                            // converted rather than unboxed; if the query throws, the empty catch
                            // leaves DefaultMarketId at its prior value.
                            RecordLoader.DefaultMarketId = Convert.ToInt32(MySqlHelper.ExecuteScalar(this.ConnectionString, "SELECT COUNT(1) FROM Feed"));
                        }
                        catch { }
                        break;
                }
            }
            /// <summary>
            /// Any queryIndex outside 0–2 does nothing. These reads have no catch, so query or
            /// reader errors reach the caller, and the using block still disposes the reader.
            /// </summary>
            internal void LoadSecurities(int queryIndex)
            {
                switch (queryIndex)
                {
                    case 0:
                        // This case only ever sets IsLoaded to true. An entry marked by an earlier
                        // load stays marked even if its row no longer matches these categories.
                        using (var sdrs = MySqlHelper.ExecuteReader(this.ConnectionString, "SELECT MasterInstrumentId FROM MasterInstrument WHERE Category IN ('FUT','STK','OPT','FOP','BOND') "))
                        {
                            while (sdrs.Read())
                            {
                                int ID = sdrs.GetInt32(0);
                                if (!RecordLoader.ItemsById.TryGetValue(ID, out var item) || item == null)
                                    continue;
                                item.IsLoaded = true;
                            }
                            sdrs.Close();
                        }
                        break;
                    case 1:
                        // Only column 0 is read. Each entry gets its own id as a primary key, so
                        // repeating this load does not grow the set beyond one key per entry.
                        using (var cursor = MySqlHelper.ExecuteReader(this.ConnectionString, "SELECT MasterInstrumentId,Tick FROM MasterInstrument"))
                        {
                            while (cursor.Read())
                            {
                                int ID = cursor.GetInt32(0);
                                if (!RecordLoader.ItemsById.TryGetValue(ID, out var item) || item == null)
                                    continue;
                                item.AddPrimaryKey(ID);
                            }
                            cursor.Close();
                        }
                        break;
                    case 2:
                        // This case filters on SecType rather than Category. A matching entry's
                        // own id goes into its secondary set, deduplicated as with primary keys.
                        using (var cursor = MySqlHelper.ExecuteReader(this.ConnectionString, "SELECT MasterInstrumentId FROM MasterInstrument WHERE SecType='STK'"))
                        {
                            while (cursor.Read())
                            {
                                int ID = cursor.GetInt32(0);
                                if (!RecordLoader.ItemsById.TryGetValue(ID, out var item) || item == null)
                                    continue;
                                item.AddSecondaryKey(ID);
                            }
                            cursor.Close();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Loader must be set before use. Its connection string and this object's Parameters go to
        /// every query.
        /// </summary>
        private sealed class ParameterizedQueryRunner
        {
            public MySqlParameter[] Parameters;
            public RecordLoader.DatabaseLoader Loader;
            internal void RunParameterizedQuery(int queryIndex)
            {
                switch (queryIndex)
                {
                    case 0:
                        try
                        {
                            // The result is unboxed straight to int. Any other boxed type, or
                            // null, throws, and the empty catch then leaves the field as it was.
                            RecordLoader.FirstValue = (int)MySqlHelper.ExecuteScalar(this.Loader.ConnectionString, SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857195707, 14, typeof(ControlKeyBinder), 5), this.Parameters);
                        }
                        catch { }
                        break;
                    case 1:
                        try
                        {
                            RecordLoader.SecondValue = (int)MySqlHelper.ExecuteScalar(this.Loader.ConnectionString, SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857195873, 6, typeof(ControlKeyBinder.CheckBoxListHandler), 8), this.Parameters);
                        }
                        catch { }
                        break;
                    case 2:
                        try
                        {
                            RecordLoader.LotSizeLimit = (int)MySqlHelper.ExecuteScalar(this.Loader.ConnectionString, ParameterNames.Ⴗ(7, 376849629, null), this.Parameters);
                        }
                        catch { }
                        break;
                    case 3:
                        try
                        {
                            RecordLoader.DefaultMarketId = (int)MySqlHelper.ExecuteScalar(this.Loader.ConnectionString, ComboItemLookup.ႠႭ(7, 1083011468, 12), this.Parameters);
                        }
                        catch { }
                        break;
                }
            }
        }
        /// <summary>
        /// Resolve ignores both arguments and returns the held set. Its shape fits the update
        /// delegate of ConcurrentDictionary.AddOrUpdate, where it would replace whatever value was
        /// stored.
        /// </summary>
        private sealed class CachedKeySetHolder
        {
            public RecordLoader.CachedItem CachedKeySet;
            internal RecordLoader.CachedItem Resolve(int key, RecordLoader.CachedItem existing)
            {
                return CachedKeySet;
            }
        }
        /// <summary>
        /// This holder works the same way as the one above, returning FallbackKeySet regardless of
        /// the key or the existing value.
        /// </summary>
        private sealed class FallbackKeySetHolder
        {
            public RecordLoader.CachedItem FallbackKeySet;
            internal RecordLoader.CachedItem ResolveFallback(int key, RecordLoader.CachedItem existing)
            {
                return FallbackKeySet;
            }
        }
        /// <summary>
        /// The values run from 0 for DETAILS to 17 for TICK_ID in declaration order, so moving a
        /// member changes every numeric value after it.
        /// </summary>
        public enum SecuritiesColumns
        {
            DETAILS,
            NAME,
            ISIN,
            EXPIRY,
            POINT_VALUE,
            LOT_SIZE,
            CATEGORY,
            MARKET,
            SECTOR,
            CURRENCY,
            TICK,
            USE_BIDASK,
            OWNER,
            CATEGORY_ID,
            MARKET_ID,
            SECTOR_ID,
            CURRENCY_ID,
            TICK_ID
        }
    }
}
