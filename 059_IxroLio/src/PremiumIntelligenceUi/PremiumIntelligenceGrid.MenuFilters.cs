/*
 * Filters and sorts premium-intelligence entries for the grid and hands the result to the owning
 * control, and also reads saved index lists from a binary stream.
 * FilterSortClosure.ApplyFilterSort builds one lazy query: it applies the owner's series,
 * moneyness and signal selections, then one ValueFilterClosure per column value, then a multi-key
 * ordering made of SortKeyClosure selectors. The query is run into a list under a lock on the
 * owner, and a window message is posted afterwards. FilterHandlers cancels the grid's filter help
 * and popup events.
 */
namespace PremiumIntelligenceUi
{
    using DataFeed;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Tools;
    using IxroLio.Tools.Forms;
    using IxroLio.Tools.LongShortPremiumIntelligence;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        /// <summary>
        /// Delegates to ChooseColumnCategories; the event arguments are ignored.
        /// </summary>
        private void HandleRefreshRequested(object sender, EventArgs e)
        {
            ChooseColumnCategories();
        }

        private void HandleClearRequested(object sender, EventArgs e)
        {
            LoadSignals();
        }

        private void HandleCloseRequested(object sender, EventArgs e)
        {
            ExportGridColumns();
        }

        /// <summary>
        /// Reads one saved index list. Returns false without touching indices when the first Int32
        /// is not the marker value. Otherwise it skips one Int32, reads a count and appends that
        /// many Int32s, returning true. A zero or negative count appends nothing.
        /// </summary>
        internal static bool TryReadIndexList(BinaryReader reader, List<int> indices)
        {
            if (reader.ReadInt32() != 783451926)
            {
                return false;
            }
            // This Int32 is read only to move the stream past it, so the count that follows lines
            // up.
            reader.ReadInt32();
            int count = reader.ReadInt32();
            // If the stream ends before count values are read, BinaryReader throws
            // EndOfStreamException and the values already read stay in indices.
            for (int i = 0; i < count; i++)
            {
                indices.Add(reader.ReadInt32());
            }
            return true;
        }

        /// <summary>
        /// Shared singleton; the static delegate fields can hold grid filter callbacks next to the
        /// instance handlers below.
        /// </summary>
        [Serializable]
        internal sealed class FilterHandlers
        {
            public static readonly FilterHandlers Instance = new FilterHandlers();
            public static EventHandler<GridFilterHelpOpeningEventArgs> GridFilterHelpOpening;
            public static EventHandler<GridFilterPopupLoadEventArgs> GridFilterPopupLoad;
            public static EventHandler<GridFilterPopupOpeningEventArgs> GridFilterPopupOpening;
            public static Func<string, HashSet<string>, HashSet<string>> SetResolver;

            /// <summary>
            /// Each of the three handlers sets Cancel, so the grid never shows its own filter help,
            /// popup load or popup opening.
            /// </summary>
            internal void OnHelpOpening(object sender, GridFilterHelpOpeningEventArgs e)
            {
                e.Cancel = true;
            }

            internal void OnPopupLoad(object sender, GridFilterPopupLoadEventArgs e)
            {
                e.Cancel = true;
            }

            internal void OnPopupOpening(object sender, GridFilterPopupOpeningEventArgs e)
            {
                e.Cancel = true;
            }

            /// <summary>
            /// The key is not used. A null set yields a fresh empty set that is returned but kept
            /// nowhere, so callers must store the result themselves.
            /// </summary>
            internal HashSet<string> EnsureSet(string key, HashSet<string> set)
            {
                return set ?? new HashSet<string>();
            }
        }

        /// <summary>
        /// Holds the inputs for one filter-and-sort pass; Owner and SortSpecs must be set, and
        /// Entries and SortValues must not be null, before ApplyFilterSort runs.
        /// </summary>
        internal sealed class FilterSortClosure
        {
            public List<PIEntry> Entries;
            public PremiumIntelligenceGrid Owner;
            /// <summary>
            /// Despite the name, each pair here becomes a value filter, not a sort key.
            /// </summary>
            public Dictionary<ColumnId, object> SortValues;
            public List<Tuple<ColumnId, bool>> SortSpecs;
            /// <summary>
            /// The three predicate fields start null and are filled with the Matches methods on
            /// first use, so later passes on the same object reuse the delegates.
            /// </summary>
            public Func<PIEntry, bool> SeriesPredicate;
            public Func<PIEntry, bool> MoneynessPredicate;
            public Func<PIEntry, bool> SignalPredicate;

            internal void ApplyFilterSort()
            {
                // Nothing is evaluated until ToList below, so the Matches methods read the owner's
                // selections at that point, not when Where is called.
                IEnumerable<PIEntry> entries = Entries;
                if (Owner.SelectedOptionSeries.HasValue)
                {
                    entries = entries.Where(SeriesPredicate ?? (SeriesPredicate = MatchesSeries));
                }
                if (Owner.SelectedMoneyness.HasValue)
                {
                    entries = entries.Where(MoneynessPredicate ?? (MoneynessPredicate = MatchesMoneyness));
                }
                if (Owner.PremiumSignal.HasValue)
                {
                    entries = entries.Where(SignalPredicate ?? (SignalPredicate = MatchesSignal));
                }

                // Each pair gets its own ValueFilterClosure because the query is lazy. If one
                // object were reused, every filter would see the last key and value by the time
                // the query runs.
                foreach (KeyValuePair<ColumnId, object> filter in SortValues)
                {
                    ValueFilterClosure valueFilter = new ValueFilterClosure();
                    valueFilter.Key = filter.Key;
                    valueFilter.Value = filter.Value;
                    entries = entries.Where(valueFilter.MatchesValue);
                }

                // An empty SortSpecs keeps the filtered order of Entries.
                if (SortSpecs.Count > 0)
                {
                    IOrderedEnumerable<PIEntry> ordered = null;
                    for (int i = 0; i < SortSpecs.Count; i++)
                    {
                        // A new SortKeyClosure per spec keeps each key selector bound to its own
                        // column, for the same lazy-evaluation reason as the filters.
                        SortKeyClosure sortKey = new SortKeyClosure();
                        Tuple<ColumnId, bool> spec = SortSpecs[i];
                        // A null spec is skipped. The first non-null spec starts the ordering, so
                        // a null spec at index 0 does not leave ThenBy to be called on null.
                        if (spec == null)
                        {
                            continue;
                        }
                        sortKey.Key = spec.Item1;
                        bool descending = spec.Item2;
                        Func<PIEntry, object> keySelector = sortKey.GetSortKey;
                        // For specs [(A, false), (B, true)], entries sort by A ascending, and
                        // entries with equal A sort by B descending. Keys are compared as object
                        // through GetCellValue.
                        if (ordered == null)
                        {
                            ordered = descending ? entries.OrderByDescending(keySelector) : entries.OrderBy(keySelector);
                        }
                        else
                        {
                            ordered = descending ? ordered.ThenByDescending(keySelector) : ordered.ThenBy(keySelector);
                        }
                    }
                    entries = ordered;
                }

                // ToList runs inside the lock, so all filtering and sorting happen while Owner is
                // locked, and filteredEntries is replaced by a complete list in one step.
                lock (Owner)
                {
                    Owner.filteredEntries = entries.ToList();
                }
                // Posted only after filteredEntries holds the new list and the lock is released.
                beeUI.UIExtensions.PostMessage(Owner.calculatorState.handleReference, 1026u, IntPtr.Zero, IntPtr.Zero);
            }

            /// <summary>
            /// These three predicates read the owner's nullable selections and are added only when
            /// those selections have a value, so Value does not throw here.
            /// </summary>
            internal bool MatchesSeries(PIEntry entry)
            {
                return entry.Series == Owner.SelectedOptionSeries.Value;
            }

            internal bool MatchesMoneyness(PIEntry entry)
            {
                return entry.Moneyness == Owner.SelectedMoneyness.Value;
            }

            internal bool MatchesSignal(PIEntry entry)
            {
                return entry.Signal == Owner.PremiumSignal.Value;
            }
        }

        /// <summary>
        /// Matches one entry against one column value. Text columns match a case-insensitive
        /// substring, enum columns match exactly or by substring, and numeric columns match against
        /// their formatted text.
        /// </summary>
        private sealed class ValueFilterClosure
        {
            public ColumnId Key;
            public object Value;

            internal bool MatchesValue(PIEntry entry)
            {
                switch (Key)
                {
                    case ColumnId.Underlying:
                        {
                            SymbolSelection underlying = entry.Underlying;
                            // An entry without an underlying, or whose symbol name is null, never
                            // matches.
                            string symbolName = underlying == null ? null : frmVolatilityCalculator.GetSymbolName(underlying, 886, '\u0311');
                            if (symbolName == null)
                            {
                                return false;
                            }
                            return symbolName.IndexOf(Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
                        }
                    case ColumnId.TradingClass:
                        if (entry.TradingClass == null)
                        {
                            return false;
                        }
                        return entry.TradingClass.IndexOf(Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
                    case ColumnId.Series:
                        // An enum value compares exactly. Any other value is matched as a
                        // substring of the enum's text, so a typed fragment also matches.
                        if (Value is OptionSeries)
                        {
                            return entry.Series == (OptionSeries)Value;
                        }
                        return calneVo.Extensions.EnumToString(entry.Series).IndexOf(Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
                    case ColumnId.Expiration:
                        {
                            // The expiration date is formatted with a looked-up format string
                            // before the substring test, so the match depends on that format's
                            // text.
                            string dateFormat = frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.TriggerLevelsCalculator.ExpiryDateFilter), 8, 518045368);
                            return entry.Expiration.ToString(dateFormat).IndexOf(Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
                        }
                    case ColumnId.Signal:
                        if (Value is PremiumIntelligenceSignal)
                        {
                            return entry.Signal == (PremiumIntelligenceSignal)Value;
                        }
                        return calneVo.Extensions.EnumToString(entry.Signal).IndexOf(Value.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
                    default:
                        {
                            // For every other column, the cell value is converted to a double. A
                            // null cell or one that cannot be converted never matches.
                            object cellValue = GetCellValue(entry, Key);
                            double? number = null;
                            if (cellValue != null)
                            {
                                number = calneVo.Extensions.ConvertToDoubleOrNull(cellValue);
                            }
                            if (!number.HasValue)
                            {
                                return false;
                            }
                            // The number is formatted with InvariantCulture, so the decimal
                            // separator does not follow the user's locale. Only here is the filter
                            // text trimmed before the test.
                            string text = number.Value.ToString(ctlMontecarlo.GetCachedString(1, 0, 300327682), CultureInfo.InvariantCulture);
                            return text.IndexOf(Value.ToString().Trim(), StringComparison.OrdinalIgnoreCase) >= 0;
                        }
                }
            }
        }

        /// <summary>
        /// Wraps one column id so GetCellValue can serve as an OrderBy key selector.
        /// </summary>
        private sealed class SortKeyClosure
        {
            public ColumnId Key;

            internal object GetSortKey(PIEntry entry)
            {
                return GetCellValue(entry, Key);
            }
        }
    }
}
