/*
 * Builds the columns of a strategy grid panel and supplies a default column layout for it.
 * CreateGridColumns makes one column tag per ColumnHeaders entry, sorted by header text, and sets
 * each tag's alignment, cell type, tooltip and editor from the property lists and per-key
 * overrides. It then clears the panel, can add a portfolio name column first, and moves the
 * properties named in a layout list to the front as frozen columns. GetDefaultLayout returns such
 * a layout list, so its result can be passed as the fourth entry of additionalParameters.
 */
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Reads additionalParameters by position: [0] is the portfolio flag, [1] the name column's
        /// header text, [2] that header's text color, and [3] the list of properties to freeze at
        /// the front.
        /// </summary>
        public static void CreateGridColumns(GridPanel panel, object[] additionalParameters = null)
        {
            if (panel == null)
                return;

            bool isPortfolio = false;
            string name = string.Empty;
            Color color = Color.White;
            IList<StrategyContext.Properties> strategyLayout = null;
            // A failed cast jumps to the empty catch, so that entry and every later one keep their
            // defaults. For example, a non-bool at [0] also discards the name, color and layout.
            try
            {
                if (additionalParameters != null)
                {
                    if (additionalParameters.Length > 0)
                        isPortfolio = (bool)additionalParameters[0];
                    if (additionalParameters.Length > 1)
                        name = additionalParameters[1] as string;
                    if (additionalParameters.Length > 2)
                        color = (Color)additionalParameters[2];
                    if (additionalParameters.Length > 3)
                        strategyLayout = additionalParameters[3] as IList<StrategyContext.Properties>;
                }
            }
            catch { }
            List<GenericColumnTag> listTags = new List<GenericColumnTag>();
            // Tags are built in alphabetical order of header text, and that order is kept for
            // every column not named in the layout.
            foreach (var pair in ColumnHeaders.OrderBy(k => k.Value))
            {
                GenericColumnTag colTag = new GenericColumnTag();
                // Properties listed in NumericProperties are right-aligned and all others
                // left-aligned.
                colTag.Alignment = NumericProperties.Contains(pair.Key) ? DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight : DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                colTag.HeaderText = pair.Value;
                colTag.Width = 8;
                // Keys in SpecialColumnKeys keep the default cell type unless the switch below
                // sets one.
                if (!SpecialColumnKeys.Contains(pair.Key))
                    colTag.CellType = typeof(CurrencyGridCell);
                // Falls back to the header text when the key has no tooltip entry.
                if (!ColumnTooltips.TryGetValue(pair.Key, out string description))
                    description = pair.Value;
                colTag.Tooltip = description;
                colTag.AutoSize = false;
                colTag.columnID = pair.Key;
                colTag.Filter = false;
                colTag.Frozen = false;
                colTag.IsVisible = true;
                // Spaces and percent signs both become underscores, so "Delta %" gives "Delta__".
                colTag.Nome = pair.Value.Replace(" ", "_").Replace("%", "_");
                colTag.NumericFormat = "N2";
                colTag.ReadOnly = true;
                // Only these five keys override the defaults set above. CurrentExchageRate and
                // UserDefinedRealized are the only editable columns, and both use a double input
                // editor.
                switch (pair.Key)
                {
                    case Properties.StatusColor:
                        colTag.HeaderText = "Margin Currency";
                        colTag.Width = 6;
                        colTag.MinWidth = 6;
                        colTag.CellType = typeof(ColorGridCell);
                        break;
                    case Properties.CurrentExchageRate:
                        colTag.ReadOnly = false;
                        colTag.EditorType = typeof(beeGridDoubleInputEditControl);
                        break;
                    case Properties.Color:
                        colTag.CellType = typeof(ColorGridCell);
                        colTag.HeaderText = "Margin Currency Used";
                        break;
                    case Properties.InSession:
                        colTag.CellType = typeof(BooleanGridCell);
                        break;
                    case Properties.UserDefinedRealized:
                        colTag.ReadOnly = false;
                        colTag.EditorType = typeof(beeGridDoubleInputEditControl);
                        break;
                }
                listTags.Add(colTag);
            }

            panel.Columns.Clear();
            int i = 0;
            int frozen = 0;

            // The name column takes DisplayIndex 0 and counts as one frozen column, so the
            // property columns are numbered after it.
            if (isPortfolio)
            {
                GridColumn nameColumn = new GridColumn();
                nameColumn.DisplayIndex = i++;
                nameColumn.HeaderText = name;
                nameColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                nameColumn.Width = 40;
                nameColumn.MinimumWidth = 40;
                nameColumn.ReadOnly = true;
                nameColumn.SortMode = ColumnSortMode.None;
                nameColumn.HeaderStyles.Default.TextColor = color;
                panel.Columns.Add(nameColumn);
                frozen++;
            }

            if ((strategyLayout != null) && (strategyLayout.Count > 0))
            {
                try
                {
                    List<GenericColumnTag> filteredTags = new List<GenericColumnTag>();
                    // A property repeated in strategyLayout adds its tag only once, at the position
                    // of its first occurrence.
                    foreach (StrategyContext.Properties property in strategyLayout)
                        foreach (var tag in listTags)
                            if ((tag is beeUI.GenericColumnTag) && ((StrategyContext.Properties)(tag.columnID) == property) && !filteredTags.Contains(tag))
                                filteredTags.Add(tag);

                    // Each tag in the layout is removed from its place and reinserted at pos, so
                    // the front of listTags follows layout order. For example, the layout [Vega,
                    // AtNow] gives Vega, then AtNow, then the rest alphabetically. Properties with
                    // no matching tag add nothing.
                    int pos = 0;
                    foreach (var tag in filteredTags)
                    {
                        if (tag == null)
                            continue;
                        tag.Frozen = true;
                        listTags.Remove(tag);
                        listTags.Insert(pos, tag);
                        pos++;
                        frozen++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }

            // GetColum turns each tag into a GridColumn. DisplayIndex continues from i, which is 1
            // when a name column was added.
            foreach (GridColumn col in listTags.Select(tag => (GridColumn)tag.GetColum()))
            {
                col.DisplayIndex = i++;
                panel.Columns.Add(col);
            }
            // The frozen count is the name column, if any, plus every layout column that was
            // moved.
            panel.FrozenColumnCount = frozen;
        }
        /// <summary>
        /// With the flag set, the list uses ValueAtRisk and the absolute break-even properties;
        /// without it, it uses MaxProfit and the percent break-evens.
        /// </summary>
        public static List<StrategyContext.Properties> GetDefaultLayout(bool useMontecarloMaxProfitLoss)
        {
            StrategyContext.Properties maxProfitLoss;
            if (useMontecarloMaxProfitLoss)
                maxProfitLoss = StrategyContext.Properties.ValueAtRisk;
            else
                maxProfitLoss = StrategyContext.Properties.MaxProfit;

            StrategyContext.Properties upsideBreakEven;
            if (useMontecarloMaxProfitLoss)
                upsideBreakEven = StrategyContext.Properties.UpsideBreakEven;
            else
                upsideBreakEven = StrategyContext.Properties.UpsideBreakEvenPercent;

            StrategyContext.Properties downsideBreakEven;
            if (useMontecarloMaxProfitLoss)
                downsideBreakEven = StrategyContext.Properties.DownsideBreakEven;
            else
                downsideBreakEven = StrategyContext.Properties.DownsideBreakEvenPercent;

            // When the flag is false, the two percent break-evens appear twice in this list, and
            // when it is true, ValueAtRisk appears twice. CreateGridColumns keeps only the first
            // occurrence of each, so later duplicates do not change the column order.
            return new List<StrategyContext.Properties>()
            {
                StrategyContext.Properties.AtNow,
                StrategyContext.Properties.UnRealized,
                StrategyContext.Properties.Realized,
                StrategyContext.Properties.RealizedEquity,
                StrategyContext.Properties.AtNowPercent,
                upsideBreakEven,
                downsideBreakEven,
                StrategyContext.Properties.DownsideBreakEvenPercent,
                StrategyContext.Properties.UpsideBreakEvenPercent,
                StrategyContext.Properties.ListDaysToExpiry,
                StrategyContext.Properties.ElapsedDays,
                maxProfitLoss,
                StrategyContext.Properties.DeltaPercent,
                StrategyContext.Properties.GammaPercent,
                StrategyContext.Properties.Theta,
                StrategyContext.Properties.Vega,
                StrategyContext.Properties.Rho,
                StrategyContext.Properties.BrokerCosts,
                StrategyContext.Properties.ValueAtRisk
            };
        }
    }
}
