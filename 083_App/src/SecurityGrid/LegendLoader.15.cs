/*
 * Loads security data from MySQL into static state shared by the partial LegendLoader class, and
 * opens an owner dialog for a security grid row. The static constructor first sets four integer
 * fields to 1, sets two colors and creates an empty concurrent cache of CachedRows keyed by
 * security id. LoadContext and BatchRunner each run one numbered step per call. Some steps
 * overwrite one of the integer fields with a scalar query result, and LoadSecurity steps update
 * cache entries from reader rows. Callers choose the steps and their order through the integer
 * argument. Warning 8618 is disabled so non-nullable fields may stay unassigned.
 */
#pragma warning disable 8618

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2.Resources.Forms;
using MySql.Data.MySqlClient;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// Returns true only when Connection2 exists and is open, the cell has both a row and a
        /// panel, the row's OWNER cell holds an int of at least 1, and the dialog closes with OK;
        /// every other path returns false without showing anything.
        /// </summary>
        public static bool ShowSecurityDialog(GridCell cell)
        {
            bool result = false;
            if (ConnectionHolder.Connection2 != null)
            {
                if (ConnectionHolder.Connection2.State == ConnectionState.Open)
                {
                    if (cell != null && cell.GridRow != null && cell.GridPanel != null)
                    {
                        int owner = -1;
                        try
                        {
                            // The value is unboxed directly to int, so null, DBNull or a boxed
                            // long throws; for example a boxed long 5 fails here and the catch
                            // turns it into -1.
                            owner = (int)cell.GridRow.Cells[(int)SecuritiesColumns.OWNER].Value;
                        }
                        catch
                        {
                            owner = -1;
                        }
                        // Owner ids of 0 or below, including the -1 failure marker, count as no
                        // owner and skip the dialog.
                        if (owner >= 1)
                        {
                            using ControlHelper controlHelper = new(owner);
                            // The using declaration disposes controlHelper when this block ends,
                            // after ShowDialog has returned its result.
                            result = controlHelper.ShowDialog() == DialogResult.OK;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs once before the first use of LegendLoader, so the four integer fields read 1 until
        /// a load step replaces them, and the cache exists before any step reads it.
        /// </summary>
        static LegendLoader()
        {
            CodeColumnIndex = 1;
            pendingCount = 1;
            ExpiryColumnIndex = 1;
            pendingTotal = 1;
            HighlightColor = FlagHelper.GetColor(199, 242);
            DimColor = FlagHelper.GetColor(1016, 974);
            // Load steps only look up existing keys and never add any, so entries must be in this
            // dictionary before LoadSecurity runs or their rows are skipped.
            SecurityCacheById = new ConcurrentDictionary<int, CachedRows>();
        }

        private sealed class LegendLayoutData
        {
            public int XOffset;
            public int YOffset;
            public int Width;
            public double ScaleX;
            public double ScaleY;
            public int Columns;
            public int Rows;
            public int Spacing;
        }

        private sealed class ChartLayoutData
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
            public double Zoom;
            public double Angle;
            public int Depth;
            public int Padding;
            public int Margin;
            public int Border;
            public int Gap;
        }

        private class InstrumentBase
        {
            public int Id;
            public int Code;
            public int Type;
            public string Title;
            public string Description;
            public string Source;
            public double Weight;
            public string Status;
            public int Level;
        }

        private sealed class SectorRecord
        {
            public int Key;
            public int Group;
            public int Order;
            public string Label;
            public string Tooltip;
            public string Value;
            public int Flags;
        }

        private class LegendRecord
        {
            public int Number;
            public int Rank;
            public int Count;
            public string Alias;
            public string FullName;
            public string Notes;
            public int Version;
        }

        private sealed class CodeRecord
        {
            public int Sequence;
            public int Position;
            public int Length;
            public string Text;
            public int Checksum;
        }

        /// <summary>
        /// IsActive starts as true, so a new record counts as active until it is set to false.
        /// </summary>
        private sealed class InstrumentRecord : InstrumentBase
        {
            public double Price2;
            public int? Quantity2;
            public int Multiplier;
            public bool IsActive = true;
        }

        private sealed class DetailRecord
        {
            public int Identifier;
            public int Index;
            public int Kind;
            public string Name;
            public string Symbol;
            public string Exchange;
            public int Lot;
            public int Tick;
            public int Session;
        }

        /// <summary>
        /// Adds no members, so it holds exactly the fields of LegendRecord.
        /// </summary>
        private sealed class DerivedRecord : LegendRecord
        {
        }

        private sealed class ItemRow
        {
            public int Total;
            public int Subtotal;
            public int Tax;
            public string Remark;
            public int Sum;
        }

        /// <summary>
        /// One cache entry per security id, holding a loaded flag and two id sets that are created
        /// only when the first id is added.
        /// </summary>
        public sealed class CachedRows
        {
            public bool IsLoaded;
            public System.Collections.Generic.HashSet<int>? ActiveIds;
            public System.Collections.Generic.HashSet<int>? PendingIds;

            /// <summary>
            /// Treats a null set and an empty set the same, so callers need no separate null check.
            /// </summary>
            public bool HasActiveIds()
            {
                if (ActiveIds != null && ActiveIds.Count > 0)
                {
                    return true;
                }
                return false;
            }

            public bool HasPendingIds()
            {
                if (PendingIds != null && PendingIds.Count > 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Creates the set on first use, and HashSet ignores duplicates, so adding 7 twice
            /// leaves ActiveIds with a count of 1.
            /// </summary>
            public void AddActiveId(int id)
            {
                if (ActiveIds == null)
                {
                    ActiveIds = new();
                }
                ActiveIds.Add(id);
            }

            public void AddPendingId(int id)
            {
                if (PendingIds == null)
                {
                    PendingIds = new();
                }
                PendingIds.Add(id);
            }
        }

        /// <summary>
        /// PointValue and Factor start at 1 rather than 0, while the other numeric fields start at
        /// 0 and the strings at null.
        /// </summary>
        public sealed class PageRecord
        {
            public int Id;
            public LegendLoader.CachedRows Cache;
            public string Code;
            public string Name;
            public DateTime? ExpiryDate;
            public string Isin;
            public string Exchange;
            public string Market;
            public string Sector;
            public string Currency;
            public bool UseBidAsk;
            public int Decimals;
            public int LotSize;
            public int Category;
            public int Owner;
            public int SecurityType;
            public int Sort;
            public bool IsEnabled;
            public double PointValue = 1d;
            public double Factor = 1d;
        }

        /// <summary>
        /// The constructor fixes the button's style and orange color table and takes its caption
        /// from Common.GetEditButtonText.
        /// </summary>
        public sealed class GridButtonEditor : GridButtonXEditControl
        {
            public GridButtonEditor()
            {
                this.Style = eDotNetBarStyle.OfficeMobile2014;
                this.ColorTable = eButtonColor.OrangeWithBackground;
                this.Text = Common.GetEditButtonText();
            }
        }
        
        /// <summary>
        /// Holds the connection string that every query below uses, so it must be set before any
        /// step method is called.
        /// </summary>
        private sealed class LoadContext
        {
            public string ConnectionString;

            /// <summary>
            /// Steps 0 to 3 each set one field from a scalar query, and any other step value does
            /// nothing.
            /// </summary>
            internal void LoadColumnIndex(int step)
            {
                switch (step)
                {
                    case 0:
                        {
                            try
                            {
                                // If the query throws, returns null or returns a non-int value,
                                // the cast fails and the empty catch leaves CodeColumnIndex
                                // unchanged, either the constructor's 1 or an earlier loaded
                                // value; the other three cases behave the same way.
                                CodeColumnIndex = (int)MySqlHelper.ExecuteScalar(ConnectionString, BrokersForm.DecodeLookupString(2, 509999593, null));
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case 1:
                        {
                            try
                            {
                                pendingCount = (int)MySqlHelper.ExecuteScalar(ConnectionString, CommissionForm.DecodeText(20, '§', 659077382, 4));
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case 2:
                        {
                            try
                            {
                                ExpiryColumnIndex = (int)MySqlHelper.ExecuteScalar(ConnectionString, FormSectors.DecodeText(8, null, typeof(CommissionForm.DialogState), 1750126404));
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case 3:
                        {
                            try
                            {
                                pendingTotal = (int)MySqlHelper.ExecuteScalar(ConnectionString, BrokersForm.DecodeLookupString(5, 509999416, null));
                            }
                            catch
                            {
                            }
                            break;
                        }
                }
            }

            /// <summary>
            /// Step 0 marks entries as loaded, step 1 fills their active id sets and step 2 fills
            /// their pending id sets; any other step returns at once.
            /// </summary>
            internal void LoadSecurity(int step)
            {
                CachedRows? entry;
                switch (step)
                {
                    case 0:
                        {
                            // Unlike LoadColumnIndex, these steps catch nothing, so a failing
                            // query or read passes its exception to the caller.
                            MySqlDataReader? mysqlDataReader = MySqlHelper.ExecuteReader(ConnectionString, CommissionForm.DecodeText(20, 'ª', 659077492, 7));
                            try
                            {
                                while (mysqlDataReader.Read())
                                {
                                    int num = mysqlDataReader.GetInt32(0);
                                    // Only ids that are already keys in the cache are used, and
                                    // unknown ids from the result are skipped silently.
                                    if (!SecurityCacheById.TryGetValue(num, out entry))
                                    {
                                        continue;
                                    }
                                    if (entry != null)
                                    {
                                        entry.IsLoaded = true;
                                    }
                                }
                                // Close runs only after all rows are read, and the finally block
                                // disposes the reader even if Read throws partway through.
                                mysqlDataReader.Close();
                                return;
                            }
                            finally
                            {
                                if (mysqlDataReader != null)
                                {
                                    ((IDisposable)mysqlDataReader).Dispose();
                                }
                            }
                        }
                    case 1:
                        {
                            MySqlDataReader? mysqlDataReader = MySqlHelper.ExecuteReader(ConnectionString, LegendForm.DecodeStringAlt(11L, 17, 5, 1476784681));
                            try
                            {
                                while (mysqlDataReader.Read())
                                {
                                    int num = mysqlDataReader.GetInt32(0);
                                    if (!SecurityCacheById.TryGetValue(num, out entry))
                                    {
                                        continue;
                                    }
                                    // The id added is the entry's own key, so when the reader
                                    // returns 42 and key 42 exists, entry 42 ends up with 42 in
                                    // its ActiveIds.
                                    entry?.AddActiveId(num);
                                }
                                mysqlDataReader.Close();
                                return;
                            }
                            finally
                            {
                                if (mysqlDataReader != null)
                                {
                                    ((IDisposable)mysqlDataReader).Dispose();
                                }
                            }
                        }
                    case 2:
                        {
                            MySqlDataReader? mysqlDataReader = MySqlHelper.ExecuteReader(ConnectionString, PurchaseOrderPanel.ReadTableString(step, 4, typeof(OrderParameters), 1009692922));
                            try
                            {
                                while (mysqlDataReader.Read())
                                {
                                    int num = mysqlDataReader.GetInt32(0);
                                    if (!SecurityCacheById.TryGetValue(num, out entry))
                                    {
                                        continue;
                                    }
                                    // As in step 1, each matched entry gets its own key, here in
                                    // PendingIds, and repeated rows for the same id add nothing
                                    // because the set ignores duplicates.
                                    entry?.AddPendingId(num);
                                }
                                mysqlDataReader.Close();
                                return;
                            }
                            finally
                            {
                                if (mysqlDataReader != null)
                                {
                                    ((IDisposable)mysqlDataReader).Dispose();
                                }
                            }
                        }
                    default:
                        {
                            return;
                        }
                }
            }
        }

        /// <summary>
        /// Sets the same four fields as LoadColumnIndex but with other query texts and the shared
        /// Parameters array, taking the connection string from Loader.
        /// </summary>
        private sealed class BatchRunner
        {
            public MySqlParameter[]? Parameters;
            public LoadContext? Loader;

            /// <summary>
            /// Loader and Parameters must be assigned first; a null Loader throws inside the try
            /// and is swallowed, so the field keeps its value and nothing reports the failure.
            /// </summary>
            internal void LoadParameterizedColumns(int step)
            {
                switch (step)
                {
                    case 0:
                        {
                            try
                            {
                                CodeColumnIndex = (int)MySqlHelper.ExecuteScalar(Loader!.ConnectionString, LegendForm.DecodeString(174628167, 2, null), Parameters!);
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case 1:
                        {
                            try
                            {
                                pendingCount = (int)MySqlHelper.ExecuteScalar(Loader!.ConnectionString, BrokersForm.DecodeLookupString(3, 509999372, null), Parameters!);
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case 2:
                        {
                            try
                            {
                                ExpiryColumnIndex = (int)MySqlHelper.ExecuteScalar(Loader!.ConnectionString, LegendForm.DecodeStringAlt(1L, 0, 3, 1476784630), Parameters!);
                            }
                            catch
                            {
                            }
                            break;
                        }
                    case 3:
                        {
                            try
                            {
                                // Step values outside 0 to 3 fall through the switch and leave all
                                // four fields unchanged.
                                pendingTotal = (int)MySqlHelper.ExecuteScalar(Loader!.ConnectionString, CommissionForm.DecodeText(15, '\u009A', 659077291, 7), Parameters!);
                            }
                            catch
                            {
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Lookup ignores its id and existing-value arguments and always returns the stored Entry,
        /// a shape that fits the update delegate of ConcurrentDictionary&lt;int,
        /// CachedRows&gt;.AddOrUpdate.
        /// </summary>
        private sealed class CacheUpdater
        {
            public CachedRows? Entry;

            internal CachedRows Lookup(int id, CachedRows? existing)
            {
                return Entry!;
            }
        }

        private sealed class CachedEntryLookup
        {
            public CachedRows? Entry;

            /// <summary>
            /// Like CacheUpdater.Lookup, returns Entry whatever id or existing value is passed, and
            /// Entry must be set first because the null-forgiving operator hides a null.
            /// </summary>
            internal CachedRows Lookup(int id, CachedRows? existing)
            {
                return Entry!;
            }
        }

        /// <summary>
        /// Specifecies the SecuritiesColumns.
        /// </summary>
        public enum SecuritiesColumns
        {
            /// <summary>
            /// Members take their default ordinals from 0, so OWNER is 12, the cell index
            /// ShowSecurityDialog reads; inserting or reordering members before OWNER changes which
            /// cell is read.
            /// </summary>
            DETAILS, NAME, ISIN, EXPIRY, POINT_VALUE, LOT_SIZE, CATEGORY, MARKET, SECTOR, CURRENCY, TICK, USE_BIDASK, OWNER, CATEGORY_ID, MARKET_ID, SECTOR_ID, CURRENCY_ID, TICK_ID
        }
    }
}
