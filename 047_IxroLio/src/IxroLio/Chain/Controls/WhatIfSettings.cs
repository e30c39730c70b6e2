using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// What-if settings of a comparison (price and volatility scenario), written from its callers;
    /// it also names the what-if planner grid's state. The text table DecodeString reads is not in
    /// the source, so it returns no text.
    /// </summary>
    public partial class WhatIfSettings
    {
        public double UnderlyingPrice { get; set; }
        public double InitialPrice { get; set; }
        public double PriceChange { get; set; }
        public double PriceIncrement { get; set; }
        public int PriceDecimalDigits { get; set; }
        public double VolatilityChange { get; set; }
        public DateTime AnalysisDate { get; set; }

        internal static string DecodeString(long table, int key, int length)
        {
            return "";
        }

        internal sealed class SettingsValues
        {
            internal DateTime PriceDate;
            internal DateTime ValueDate;
            internal string SettingsText;
        }

        internal sealed class WhatIfState
        {
            internal beeSuperGrid Grid;
            internal List<StrategyContext> Strategies;
            internal Dictionary<GridColumn, int> CellColumnIndex;
            internal ConcurrentDictionary<GridCell, int> EditCellTimestamp;

            // The planner reads the maps above under these names too.
            internal List<StrategyContext> StrategyContexts => Strategies;
            internal List<StrategyContext> Comparisons => Strategies;
            internal Dictionary<GridColumn, int> ColumnWidths => CellColumnIndex;
            internal Dictionary<GridColumn, int> Columns => CellColumnIndex;
            internal ConcurrentDictionary<GridCell, int> EditedCells => EditCellTimestamp;
            internal ConcurrentDictionary<GridCell, int> PendingCells => EditCellTimestamp;
        }
    }
}
