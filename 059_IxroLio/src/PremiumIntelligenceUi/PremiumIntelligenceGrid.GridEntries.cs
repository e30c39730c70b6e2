/*
 * Builds the columns of the premium intelligence super-grid and manages the list of PIEntry items
 * shown in it. BuildColumns turns a fixed table of 31 GenericColumnTag descriptors into GridColumn
 * objects. It keeps only the columns that pass a user check or appear in RootCategory.Childs, and
 * takes header and tooltip text from the ColumnHeaders and ColumnTooltips dictionaries when they
 * have a non-empty value. ResetGrid and SetEntries both clear grid sorting before touching the
 * stored entries and both finish with EndDataUpdate. The entries and filteredEntries lists are
 * read and changed only inside lock(this) here, so any other code that touches them needs the same
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PremiumIntelligenceGrid : UserControl
    {
        /// <summary>
        /// Initializes the super-grid columns, applies their headers and tooltips and adds them to the primary grid.
        /// </summary>
        private void BuildColumns()
        {
            // The array order sets the order in which columns are considered and therefore their
            // DisplayIndex. Moving a tag in this array moves its column in the grid.
            // Column00–Column03 and Column30 are left-aligned and all others right-aligned.
            // Column09 and Column16–Column21 use CurrencyGridCell. Only Column22 and Column23
            // carry a Tooltip in the tag itself. Tags with IsVisible = false pass that setting to
            // GetGridColumn along with the rest of the descriptor.
            var tag = new[]
            {
                new GenericColumnTag
                {
                    // columnID is cast to ColumnId further down and used as the key for the
                    // permission filter and for both text dictionaries, so each tag needs a
                    // distinct id.
                    columnID = ColumnId.Column00,
                    AutoSize = true,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895537, null, 0, null),
                    Nome = ctlMontecarlo.GetCachedString(2, 18, 300327923),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column01,
                    AutoSize = true,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = PremiumIntelligenceData.LookupString(18, 5, 2000925228),
                    Nome = frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel), 6, 518045317),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column02,
                    AutoSize = true,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = SymbolGridControl.DecodeString(151282082, 8, 5),
                    Nome = SymbolDefinitionList.DecodeString(7, null, 235148354),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column03,
                    AutoSize = true,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895521, null, 3, null),
                    Nome = ctlMontecarlo.GetCachedString(2, 23, 300327918),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column04,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(9, 3, 2000925242),
                    Nome = frmVolatilityCalculator.LookupString(typeof(DpdCalculator.OnErrorDelegate), 3, 518045333),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column05,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolGridControl.DecodeString(151282099, 0, 15),
                    Nome = SymbolDefinitionList.DecodeString(4, null, 235148470),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column06,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895531, null, 0, null),
                    Nome = ctlMontecarlo.GetCachedString(2, 0, 300327901),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column07,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(9, 7, 2000925383),
                    Nome = frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ctlStrategyEvaluator), 0, 518045415),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column08,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolGridControl.DecodeString(151281957, 3, 11),
                    Nome = SymbolDefinitionList.DecodeString(7, null, 235148313),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column09,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ctlMontecarlo.GetCachedString(7, 9, 300327876),
                    Nome = PremiumIntelligenceData.LookupString(25, 8, 2000925378),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell)
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column10,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolDefinitionList.DecodeString(6, null, 235148472),
                    Nome = ProbabilityMapCalculator.DecodeString(438895581, null, 8, null),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column11,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ctlMontecarlo.GetCachedString(8, 13, 300327865),
                    Nome = PremiumIntelligenceData.LookupString(21, 3, 2000925408),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column12,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = frmVolatilityCalculator.LookupString(typeof(CtlAnalysisChartSettingsAxis), 6, 518045429),
                    Nome = SymbolGridControl.DecodeString(151282063, 7, 12),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column13,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895555, null, 3, null),
                    Nome = ctlMontecarlo.GetCachedString(4, 16, 300327869),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column14,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = frmVolatilityCalculator.LookupString(typeof(SkewCalculator.OptionMarketPriceClosure), 6, 518045437),
                    Nome = SymbolGridControl.DecodeString(151282065, 7, 15),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column15,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895552, null, 8, null),
                    Nome = ctlMontecarlo.GetCachedString(5, 25, 300327854),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column16,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = frmVolatilityCalculator.LookupString(typeof(ColumnId), 4, 518045432),
                    Nome = SymbolGridControl.DecodeString(151281761, 2, 12),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column17,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(18, 2, 2000925431),
                    Nome = frmVolatilityCalculator.LookupString(typeof(SortKeyClosure), 0, 518045395),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell)
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column18,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895603, null, 1, null),
                    Nome = ctlMontecarlo.GetCachedString(5, 1, 300327834),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell)
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column19,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolGridControl.DecodeString(151281784, 1, 5),
                    Nome = SymbolDefinitionList.DecodeString(8, null, 235148453),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell)
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column20,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(11, 5, 2000925313),
                    Nome = frmVolatilityCalculator.LookupString(typeof(ResourceAnchor), 4, 518045473),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell)
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column21,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = ProbabilityMapCalculator.DecodeString(438895589, null, 6, null),
                    Nome = ctlMontecarlo.GetCachedString(2, 23, 300327819),
                    ReadOnly = false,
                    CellType = typeof(CurrencyGridCell),
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column22,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolDefinitionList.DecodeString(1, null, 235148417),
                    Tooltip = ProbabilityMapCalculator.DecodeString(438895123, null, 4, null),
                    Nome = ctlMontecarlo.GetCachedString(2, 13, 300327547),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column23,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(15, 7, 2000925330),
                    Tooltip = frmVolatilityCalculator.LookupString(typeof(frmOptionEvaluator), 8, 518045489),
                    Nome = SymbolGridControl.DecodeString(151281742, 7, 12),
                    ReadOnly = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column24,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolDefinitionList.DecodeString(8, null, 235148416),
                    Nome = ProbabilityMapCalculator.DecodeString(438895118, null, 5, null),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column25,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(9, 1, 2000925340),
                    Nome = frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.PremiumDataResolver), 8, 518045468),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column26,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolDefinitionList.DecodeString(0, null, 235148535),
                    Nome = ProbabilityMapCalculator.DecodeString(438895162, null, 1, null),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column27,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(19, 7, 2000925346),
                    Nome = frmVolatilityCalculator.LookupString(typeof(CtlPremiumIntelligence.CalculationState), 8, 518045544),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column28,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = SymbolDefinitionList.DecodeString(2, null, 235148512),
                    Nome = ProbabilityMapCalculator.DecodeString(438895151, null, 6, null),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column29,
                    AutoSize = true,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = PremiumIntelligenceData.LookupString(5, 1, 2000925352),
                    Nome = frmVolatilityCalculator.LookupString(typeof(DpdChartControl), 5, 518045554),
                    ReadOnly = false,
                    IsVisible = false
                },

                new GenericColumnTag
                {
                    columnID = ColumnId.Column30,
                    AutoSize = true,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = SymbolDefinitionList.DecodeString(1, null, 235148500),
                    Nome = ProbabilityMapCalculator.DecodeString(438895174, null, 3, null),
                    ReadOnly = false
                }
            };

            // Clearing first makes BuildColumns repeatable. Without it, a second call would append
            // a full second set of columns after the first.
            superGrid.PrimaryGrid.Columns.Clear();

            // i advances only for columns that are actually added, so display indexes stay
            // contiguous. For example, if Column01 is skipped, Column02 gets index 1 rather than
            // 2.
            var i = 0;

            foreach (var columnTag in tag)
            {
                // The cast recovers the enum value for the lookups below; the tag stores it in
                // columnID.
                var id = (ColumnId)columnTag.columnID;
                // A column is kept when IsCurrentUserAdmin returns true or when
                // RootCategory.Childs contains its id. Otherwise it is skipped entirely: no
                // GridColumn is created and no display index is used.
                if (!ctlMarketStrategy.IsCurrentUserAdmin(919, '\u038B') && !RootCategory.Childs.Contains(id))
                    continue;

                // The result is cast with as, so the lines that follow rely on GetGridColumn
                // returning a GridColumn for every tag.
                var column = ctlMarketStrategy.GetGridColumn(columnTag, 216, 224) as GridColumn;
                // The post-increment gives the first kept column index 0 and leaves i ready for
                // the next kept column.
                column.DisplayIndex = i++;

                // A missing key and an empty value are treated alike, so neither case overwrites
                // the HeaderText the column already has from GetGridColumn.
                if (!ColumnHeaders.TryGetValue(id, out string header))
                    header = string.Empty;
                // Only a non-empty dictionary header replaces the column's header. An empty string
                // cannot be used to blank a header from here.
                if (!string.IsNullOrEmpty(header))
                    column.HeaderText = header;

                // Same rule as for headers. Without a non-empty entry in ColumnTooltips, the
                // column keeps whatever ToolTip it already has. This is how the tag tooltips of
                // Column22 and Column23 can survive.
                if (!ColumnTooltips.TryGetValue(id, out string tooltip))
                    tooltip = string.Empty;
                if (!string.IsNullOrEmpty(tooltip))
                    column.ToolTip = tooltip;

                // Columns are added in array order, which matches the DisplayIndex values just
                // assigned.
                superGrid.PrimaryGrid.Columns.Add(column);
            }

            // Freezing works by position, so it applies to the first five columns actually added.
            // If Column01 is filtered out, the frozen set is Column00, Column02, Column03,
            // Column04 and Column05.
            superGrid.PrimaryGrid.FrozenColumnCount = 5;
        }

        /// <summary>
        /// Resets the super-grid control. Clears the selection and the symbol groups, empties the stored entries, sets the virtual row count to zero and calls <see cref="beeSuperGrid.ClearRowsForContainer(GridContainer)"/>.
        /// </summary>
        public void ResetGrid()
        {
            // The selected row and the calculator's current entry are dropped before the lists are
            // emptied. This leaves neither one still referring to an entry that is no longer
            // stored.
            selectedRow = null;
            calculatorState.piEntry = null;
            // Symbol groups are cleared along with the entries, so grouping does not survive a
            // reset.
            SymbolGroups.Clear();
            // Sorting is cleared before the data goes away, in the same order SetEntries uses
            // before it changes the list.
            ctlVolatilityCalculator.ClearGridSorting(superGrid.PrimaryGrid, 1018, 949);
            // Only the two list clears run under the lock. The grid calls before and after it run
            // outside, on the caller's thread.
            lock (this)
            {
                // Both the full list and the filtered view are emptied together, so neither keeps
                // items the other no longer has.
                entries.Clear();
                filteredEntries.Clear();
            }

            // With the virtual row count at zero, the virtual grid has no row positions to ask
            // for, so it never reaches into the emptied lists.
            superGrid.PrimaryGrid.VirtualRowCount = 0;
            // Rows already built for the primary container are removed as well, so cells made from
            // the old entries do not stay on screen.
            beeSuperGrid.ClearRowsForContainer(superGrid.PrimaryGrid);
            // Closing the data update makes the grid redraw with the new zero row count and no
            // rows.
            superGrid.PrimaryGrid.EndDataUpdate();
        }

        /// <summary>
        /// Adds the given entries to the ones stored in this instance and refreshes the grid.
        /// </summary>
        public void SetEntries(List<PIEntry> items)
        {
            // A null or empty list returns before anything changes. In that case sorting is not
            // cleared and the grid is neither refreshed nor resized, so calling with no items
            // leaves the grid exactly as it was.
            if (items == null)
                return;
            if (items.Count < 1)
                return;

            // Sorting is cleared first because the new items are appended after the existing ones.
            // An old sort order would no longer describe the combined list.
            ctlVolatilityCalculator.ClearGridSorting(superGrid.PrimaryGrid, 800, 879);
            lock (this)
            {
                // Items are appended, not substituted. Duplicates are not checked, and
                // filteredEntries is not updated here, so call ResetGrid first to replace the
                // contents instead of extending them.
                entries.AddRange(items);
            }

            // The call's result is not awaited, so EndDataUpdate and the column sizing below run
            // straight after it is started.
            SaveSortStateAsync();
            // EndDataUpdate tells the grid to pick up the enlarged entry list.
            superGrid.PrimaryGrid.EndDataUpdate();
            // Columns are sized after the data update so the widths reflect the grid font and the
            // newly added content.
            GridStyle.AutoSizeColumns(superGrid.PrimaryGrid, superGrid.Font);
        }

        /// <summary>
        /// The attribute is only a hint to the JIT. It does not change the locking below.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public List<PIEntry> GetEntries()
        {
            // The lock covers only reading the field. The caller gets the same live list that
            // SetEntries and ResetGrid change, not a copy, so enumerating or editing it needs lock
            // on this control as well.
            lock (this)
            {
                return entries;
            }
        }
    }
}
