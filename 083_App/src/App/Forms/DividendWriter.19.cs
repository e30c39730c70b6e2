/*
 * Holds shared state and helpers for a security grid backed by a MySQL connection: a thread-safe
 * cache of CacheEntry objects keyed by integer id, plain record classes, a details button cell and
 * the column enumeration. ShowSecurityEditor turns a clicked grid cell into a modal
 * TransactionEditForm and reports whether the user confirmed it. QueryContext and ParameterBatch
 * run scalar queries that store integers into the class's static counters, and QueryContext also
 * runs readers that update entries already in the cache. Readers never add keys to the cache, so
 * it must be filled elsewhere before ReadSecurities can have any effect.
 */
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;

namespace App.Forms
{
    internal static partial class DividendWriter
    {
        /// <summary>
        /// Both colours are computed once, when the class is first touched, and are then shared by
        /// every caller.
        /// </summary>
        private static Color highlightColor = SymbolOptionsForm.PickColor(825, 823);
        private static Color backgroundColor = CtlSecurityDetailsVirtual.GetBackgroundColor(176, 237);
        /// <summary>
        /// Concurrent dictionary, so readers and writers on different threads can share it without
        /// extra locking; the key is the same id that ReadSecurities reads from the first column.
        /// </summary>
        private static ConcurrentDictionary<int, CacheEntry> cache = new ConcurrentDictionary<int, CacheEntry>();

        /// <summary>
        /// Returns true only when the dialog closes with OK; every guard that fails returns false
        /// without opening anything.
        /// </summary>
        public static bool ShowSecurityEditor(GridCell m_Grid)
        {
            bool modificato = false;
            // A missing or non-open shared connection means the editor could not load or save, so
            // the method bails out first.
            if (ConnectionHolder.cn == null)
                return modificato;
            if (ConnectionHolder.cn.State != System.Data.ConnectionState.Open)
                return modificato;
            if (m_Grid == null)
                return modificato;
            if (m_Grid.GridRow == null)
                return modificato;
            if (m_Grid.GridPanel == null)
                return modificato;

            Int32 idRow = -1;
            try
            {
                // The row Tag must hold a boxed int; a null Tag or any other type makes the cast
                // throw, which is caught and treated as -1.
                idRow = (int)m_Grid.GridRow.Tag;
            }
            catch
            { idRow = -1; }
            // Ids below 1 (including the -1 fallback) are rejected, e.g. a Tag of 0 returns false.
            if (idRow < 1)
                return modificato;
            Form movimentoDiv = new TransactionEditForm(idRow);
            // The finally block disposes the form even if ShowDialog throws, so its window handle
            // is released in both cases.
            try
            {
                modificato = movimentoDiv.ShowDialog() == DialogResult.OK;
            }
            finally
            {
                if (movimentoDiv is TransactionEditForm)
                    ((TransactionEditForm)movimentoDiv).Dispose();
            }
            return modificato;
        }

        private sealed class ImportRow
        {
            public int Id;
            public int Level;
            public int Count;
            public double Price;
            public double Volume;
            public int Side;
            public int Status;
            public int Version;
        }

        private sealed class DividendRecord
        {
            public int Rank;
            public int Quantity;
            public int Period;
            public int Multiplier;
            public double Margin;
            public double Tolerance;
            public int Decimals;
            public int Group;
            public int Weight;
            public int Order;
            public int Grade;
        }

        private class RecordEntry
        {
            public int Kind;
            public int Length;
            public int Slot;
            public string Label;
            public string Symbol;
            public string Description;
            public double Ratio;
            public string Notes;
            public int Rounding;
        }

        private sealed class ExchangeInfo
        {
            public int Position;
            public int Offset;
            public int Sequence;
            public string Exchange;
            public string Currency;
            public string Ticker;
            public int Precision;
        }

        private class LinkedEntry
        {
            public int Type;
            public int Index;
            public int Batch;
            public string Title;
            public string Tag;
            public string Comment;
            public int Rate;
        }

        private sealed class RecordRow
        {
            public int Code;
            public int Flag;
            public int Level;
            public string Name;
            public int Total;
        }

        private sealed class ExtendedSecurityInfo : RecordEntry
        {
            public double Weight;
            public int? Limit;
            public int Bucket;
            /// <summary>
            /// Starts true, unlike the inherited fields, which take their type defaults.
            /// </summary>
            public bool Enabled = true;
        }

        private sealed class SecurityLayout
        {
            public int Rows;
            public int Columns;
            public int Cells;
            public string Prefix;
            public string Suffix;
            public string Format;
            public int Padding;
            public int Start;
            public int End;
        }

        /// <summary>
        /// Adds no members; it is usable anywhere a LinkedEntry is expected.
        /// </summary>
        private sealed class PositionRecord : LinkedEntry
        {
        }

        private sealed class OrderRecord
        {
            public int Kind;
            public int Depth;
            public int Step;
            public string Caption;
            public int Limit;
        }

        /// <summary>
        /// Both id sets stay null until the first AddId or AddAltId call, so code reading them
        /// directly must handle null.
        /// </summary>
        public sealed class CacheEntry
        {
            public bool isActive;
            public HashSet<int> ids;
            public HashSet<int> altIds;

            /// <summary>
            /// Treats a null set and an empty set alike, returning false for both.
            /// </summary>
            public bool HasIds()
            {
                if (ids == null)
                    return false;
                return ids.Count > 0;
            }

            public bool HasAltIds()
            {
                if (altIds == null)
                    return false;
                return altIds.Count > 0;
            }

            /// <summary>
            /// HashSet ignores duplicates, so adding the same id twice leaves Count at 1.
            /// </summary>
            public void AddId(int id)
            {
                if (ids == null)
                    ids = new HashSet<int>();
                ids.Add(id);
            }

            public void AddAltId(int id)
            {
                if (altIds == null)
                    altIds = new HashSet<int>();
                altIds.Add(id);
            }
        }

        public sealed class SecurityRecord
        {
            public int Id;
            public CacheEntry Filter;
            public string Code;
            public string Name;
            public DateTime? ExpiryDate;
            public string Isin;
            public string Sector;
            public string Category;
            public string Market;
            public string Currency;
            public bool UseBidAsk;
            public int PointValue;
            public int LotSize;
            public int TickSize;
            public int Owner;
            public int CategoryId;
            public int MarketId;
            public bool Enabled;
            /// <summary>
            /// Scale factors default to 1 so that an unset record multiplies values by one rather
            /// than by zero.
            /// </summary>
            public double PointScale = 1d;
            public double LotScale = 1d;
        }

        /// <summary>
        /// Grid button cell whose style, colour table and caption are fixed in the constructor, so
        /// every instance looks the same.
        /// </summary>
        public sealed class DetailsCell : GridButtonXEditControl
        {
            public DetailsCell() : base()
            {
                this.Style = eDotNetBarStyle.OfficeMobile2014;
                this.ColorTable = eButtonColor.OrangeWithBackground;
                this.Text = Common.GetDetailsCaption();
            }
        }

        private sealed class QueryContext
        {
            public string ConnectionString;

            /// <summary>
            /// Each index 0 to 3 selects one query and one target field; any other index does
            /// nothing.
            /// </summary>
            internal void StoreScalarIds(int index)
            {
                switch (index)
                {
                    case 0:
                        try
                        {
                            // If the query fails or the scalar is null or not a boxed int, the
                            // exception is swallowed and cachedDetailsId keeps its previous value;
                            // the same holds for the other three cases.
                            cachedDetailsId = (int)MySqlHelper.ExecuteScalar(ConnectionString, StringDecoder.Decode('\u001E', 7, 1455501111, 8));
                        }
                        catch
                        {
                        }
                        break;
                    case 1:
                        try
                        {
                            pendingCount = (int)MySqlHelper.ExecuteScalar(ConnectionString, SymbolComboHelper.DecryptString(1814562144, 6, 3L, '\u0012'));
                        }
                        catch
                        {
                        }
                        break;
                    case 2:
                        try
                        {
                            retryCount = (int)MySqlHelper.ExecuteScalar(ConnectionString, OptionsPanel.LookupText(13L, 224315699, null, 2));
                        }
                        catch
                        {
                        }
                        break;
                    case 3:
                        try
                        {
                            maxRetries = (int)MySqlHelper.ExecuteScalar(ConnectionString, StringDecoder.Decode('Ö', 13, 1455501161, 8));
                        }
                        catch
                        {
                        }
                        break;
                }
            }

            /// <summary>
            /// Index 0 marks entries active, 1 adds to ids, 2 adds to altIds; other indexes do
            /// nothing.
            /// </summary>
            internal void ReadSecurities(int index)
            {
                switch (index)
                {
                    case 0:
                        using (MySqlDataReader reader = MySqlHelper.ExecuteReader(ConnectionString, SymbolComboHelper.DecryptString(1814562098, 7, 1L, 'N')))
                        {
                            while (reader.Read())
                            {
                                int id = reader.GetInt32(0);
                                CacheEntry entry;
                                // Ids returned by the query that have no cache entry are skipped;
                                // no entry is created here.
                                if (!cache.TryGetValue(id, out entry))
                                    entry = null;
                                if (entry != null)
                                    entry.isActive = true;
                            }
                            reader.Close();
                        }
                        break;
                    case 1:
                        using (MySqlDataReader reader = MySqlHelper.ExecuteReader(ConnectionString, DataFeedForm.LookupText(8L, 4, 851696480)))
                        {
                            while (reader.Read())
                            {
                                int id = reader.GetInt32(0);
                                CacheEntry entry;
                                if (!cache.TryGetValue(id, out entry))
                                    entry = null;
                                // The value added is the same id used as the cache key, so after
                                // case 1 an entry keyed 42 holds 42 in its ids set.
                                if (entry != null)
                                    entry.AddId(id);
                            }
                            reader.Close();
                        }
                        break;
                    case 2:
                        using (MySqlDataReader reader = MySqlHelper.ExecuteReader(ConnectionString, DataFeedForm2.DecodeText(6, 1071694940, 5)))
                        {
                            while (reader.Read())
                            {
                                int id = reader.GetInt32(0);
                                CacheEntry entry;
                                if (!cache.TryGetValue(id, out entry))
                                    entry = null;
                                if (entry != null)
                                    entry.AddAltId(id);
                            }
                            reader.Close();
                        }
                        break;
                }
            }
        }

        private sealed class ParameterBatch
        {
            public MySqlParameter[] Parameters;
            public QueryContext Loader;

            /// <summary>
            /// Same four targets as QueryContext.StoreScalarIds, but every query is run with the
            /// shared Parameters array bound.
            /// </summary>
            internal void SaveSecurity(int index)
            {
                switch (index)
                {
                    case 0:
                        try
                        {
                            // Loader.ConnectionString is read inside the try, so a null Loader is
                            // also swallowed and leaves the field unchanged.
                            cachedDetailsId = (int)MySqlHelper.ExecuteScalar(Loader.ConnectionString, StringLookup.GetText(961376246, null, 5, 14L), Parameters);
                        }
                        catch
                        {
                        }
                        break;
                    case 1:
                        try
                        {
                            pendingCount = (int)MySqlHelper.ExecuteScalar(Loader.ConnectionString, StringDecoder.Decode('\u0086', index, 1455501142, 5), Parameters);
                        }
                        catch
                        {
                        }
                        break;
                    case 2:
                        try
                        {
                            retryCount = (int)MySqlHelper.ExecuteScalar(Loader.ConnectionString, DataFeedForm.LookupText(12L, 0, 851696559), Parameters);
                        }
                        catch
                        {
                        }
                        break;
                    case 3:
                        try
                        {
                            maxRetries = (int)MySqlHelper.ExecuteScalar(Loader.ConnectionString, SymbolComboHelper.DecryptString(1814562301, 1, 1L, '«'), Parameters);
                        }
                        catch
                        {
                        }
                        break;
                }
            }
        }

        private sealed class EntryHolder
        {
            public CacheEntry Set;

            /// <summary>
            /// Ignores both arguments and returns Set; the (key, existing) shape matches the update
            /// delegate of ConcurrentDictionary.AddOrUpdate, where it would replace whatever entry
            /// was stored.
            /// </summary>
            internal CacheEntry GetSet(int key, CacheEntry existing)
            {
                return Set;
            }
        }

        private sealed class LoadContext
        {
            public CacheEntry Set;

            /// <summary>
            /// Behaves the same as EntryHolder.GetSet: the key and existing entry are ignored and
            /// Set is returned.
            /// </summary>
            internal CacheEntry GetSet(int key, CacheEntry existing)
            {
                return Set;
            }
        }

        /// <summary>
        /// Members take ordinal values in declaration order, from DETAILS = 0 to TICK_ID = 17, so
        /// reordering them changes every value after the moved member.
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
