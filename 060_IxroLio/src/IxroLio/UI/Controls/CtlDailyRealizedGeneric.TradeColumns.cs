/*
 * Decides which trade columns the grid panel shows and in what order, fills cell text from each
 * trade's preformatted values, and stores the chosen layout. GetColumnLayout takes a saved list
 * from the strategy context, then from the portfolio layout, and otherwise a default.
 * ApplyColumnLayout then shows and orders the columns and writes the list back, to the strategy
 * context when one exists. GetVisibleColumns reads the on-screen order back as a list, and
 * ApplyTradeProperties sends the property half of each pair through ApplyColumnLayout.
 */
namespace IxroLio.UI.Controls
{
    using galdaLio;
    using galdaLio.Strategies;
    using galdaLio.Trades;
    using beeUI;
    using DevComponents.DotNetBar.SuperGrid;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        private sealed partial class ColumnPanel : GridPanel
        {
            static ColumnPanel()
            {
                EmptyValue = string.Empty;
            }

            /// <summary>
            /// Returns an empty string when the event args, the column's GenericColumnTag or the
            /// row's DailyRealizedTrade is missing. Otherwise it returns the text stored under the
            /// column's property in the trade's FormattedPropertiesMap.
            /// </summary>
            public string GetFormattedValue(GridGetCellFormattedValueEventArgs b)
            {
                if (b == null)
                {
                    return string.Empty;
                }
                GenericColumnTag column_tag = b.GridCell?.GridColumn?.Tag as GenericColumnTag;
                if (column_tag == null)
                {
                    return string.Empty;
                }
                DailyRealizedTrade trade = b.GridCell?.GridRow?.Tag as DailyRealizedTrade;
                if (trade == null)
                {
                    return string.Empty;
                }
                object value;
                try
                {
                    // Unboxing a null or differently typed columnID throws here, and the catch
                    // below turns that into an empty value.
                    Trade.Properties columnID = (Trade.Properties) column_tag.columnID;
                    if ((trade.FormattedPropertiesMap != null) && trade.FormattedPropertiesMap.ContainsKey(columnID))
                    {
                        value = trade.FormattedPropertiesMap[columnID];
                    }
                    else
                    {
                        value = string.Empty;
                    }
                }
                catch (Exception)
                {
                    value = string.Empty;
                }
                // A map entry that is not a string comes back as null rather than an empty string.
                return value as string;
            }

            /// <summary>
            /// An empty saved list counts the same as no saved list, so the default layout is used
            /// for it as well. That default depends on whether portfolio data is present.
            /// </summary>
            private List<Trade.Properties> GetColumnLayout(bool useSaved = true)
            {
                List<Trade.Properties> columns = null;
                if (useSaved)
                {
                    columns = this.owner?.gridHost.StrategyContext?.DailyRealizedTradesViewColumns;
                    if (columns == null)
                    {
                        columns = this.owner?.portfolioData?.PortfolioLayout?.DailyRealizedColumns;
                    }
                }
                if ((columns == null) || (columns.Count < 1))
                {
                    columns = Trade.GetDefaultLayout(this.owner?.portfolioData != null);
                }
                return columns;
            }

            private void ApplyColumnLayout(List<Trade.Properties> columns)
            {
                if (columns == null)
                {
                    return;
                }
                // Columns with no tag or a null columnID stay as they are, and index counts them.
                // For example, with two such columns and the layout [A, B], A gets display index 2
                // and B gets 3.
                int index = 0;
                foreach (GridColumn column in this.Columns)
                {
                    GenericColumnTag column_tag = column.Tag as GenericColumnTag;
                    if ((column_tag != null) && (column_tag.columnID != null))
                    {
                        column.Visible = false;
                    }
                    else
                    {
                        index++;
                    }
                }
                foreach (Trade.Properties property in columns)
                {
                    // Properties with no matching column are skipped. A property listed twice
                    // moves its column to the later slot and uses up one extra index.
                    GridColumn column_obj = this.FindColumn(property);
                    if (column_obj != null)
                    {
                        column_obj.Visible = true;
                        column_obj.DisplayIndex = index++;
                    }
                }
                // Hidden columns are numbered after every shown one, in collection order, so they
                // never sit between the laid-out columns.
                foreach (GridColumn column in this.Columns)
                {
                    if (!column.Visible)
                    {
                        column.DisplayIndex = index++;
                    }
                }
                this.ApplyFont();
                // Only one place is written: the strategy context wins, and the portfolio layout
                // is updated only when there is no context.
                if (this.owner?.gridHost.StrategyContext != null)
                {
                    this.owner.gridHost.StrategyContext.DailyRealizedTradesViewColumns = columns;
                    return;
                }
                if (this.owner?.portfolioData?.PortfolioLayout != null)
                {
                    this.owner.portfolioData.PortfolioLayout.DailyRealizedColumns = columns;
                }
            }

            /// <summary>
            /// Linear scan that returns the first column whose tag's columnID equals the property,
            /// or null if there is none.
            /// </summary>
            private GridColumn FindColumn(Trade.Properties property)
            {
                foreach (GridColumn column in this.Columns)
                {
                    if (column == null)
                    {
                        continue;
                    }
                    GenericColumnTag column_tag = column.Tag as GenericColumnTag;
                    if ((column_tag != null) && ((Trade.Properties) column_tag.columnID == property))
                    {
                        return column;
                    }
                }
                return null;
            }

            private List<Trade.Properties> GetVisibleColumns()
            {
                // Keying by DisplayIndex makes the values come out in on-screen order.
                SortedDictionary<int, Trade.Properties> dictionary = new SortedDictionary<int, Trade.Properties>();
                foreach (GridColumn column in this.Columns)
                {
                    if (!column.Visible)
                    {
                        continue;
                    }
                    GenericColumnTag column_tag = column.Tag as GenericColumnTag;
                    if (column_tag == null)
                    {
                        continue;
                    }
                    try
                    {
                        Trade.Properties columnID = (Trade.Properties) column_tag.columnID;
                        // A repeated DisplayIndex makes Add throw. The empty catch swallows that,
                        // so only the first column at that index is kept, and columns whose IDs
                        // fail the cast are dropped.
                        dictionary.Add(column.DisplayIndex, columnID);
                    }
                    catch (Exception)
                    {
                    }
                }
                return dictionary.Values.ToList<Trade.Properties>();
            }

            private void ApplyTradeProperties(List<System.Tuple<Trade.Properties, string>> properties, bool refresh)
            {
                // A null or empty list leaves the current layout untouched.
                if ((properties == null) || (properties.Count < 1))
                {
                    return;
                }
                List<Trade.Properties> list = new List<Trade.Properties>();
                foreach (System.Tuple<Trade.Properties, string> pair in properties)
                {
                    list.Add(pair.Item1);
                }
                this.ApplyColumnLayout(list);
            }
        }
    }
}
