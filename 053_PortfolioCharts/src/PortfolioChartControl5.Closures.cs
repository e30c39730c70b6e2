/*
 * Small helper objects back delegates used by PortfolioChartControl5: two selectors split
 * date-keyed portfolio history pairs into key and value, two filters test a pair's date against a
 * stored date through PortfolioLine.CompareDates, one binding returns a stored legend cell, and
 * one handler drops a strategy from the owner's history editors. Each filter or handler reads
 * fields that must be set before its method is used as a delegate.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;

using galdaLio;
using IxroLio.Workflow.Core;
using beeHistoricalData;
using BaseItems = beeBaseItems.Items;
using calneVo;
using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
    {
        internal sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns the entry's date so the method can serve as a key selector.
            /// </summary>
            internal DateTime GetDate(KeyValuePair<DateTime , PortfolioHistoryData> pair)
            {
                return pair.Key;
            }

            /// <summary>
            /// Value selector paired with GetDate.
            /// </summary>
            internal PortfolioHistoryData GetPortfolio(KeyValuePair<DateTime , PortfolioHistoryData> pair)
            {
                return pair.Value;
            }
        }

        private sealed class DateFilter
        {
            public DateTime TargetDate;
            public Func<KeyValuePair<DateTime , PortfolioHistoryData> , bool> DateFilter2;
            public DateFilter()
            {
            }

            /// <summary>
            /// Compares the pair's date with TargetDate, which must be assigned first; otherwise
            /// the default DateTime is compared.
            /// </summary>
            internal bool MatchesDate(KeyValuePair<DateTime , PortfolioHistoryData> pair)
            {
                return PortfolioLine.CompareDates(pair.Key , TargetDate , 113 , 86);
            }
        }

        internal sealed class LegendCellBinding
        {
            public System.Windows.Forms.DataVisualization.Charting.LegendCell Cell;
            public LegendCellBinding()
            {
            }

            /// <summary>
            /// Ignores both arguments and returns the stored Cell, so every call yields the same
            /// cell.
            /// </summary>
            internal System.Windows.Forms.DataVisualization.Charting.LegendCell GetCell(System.Windows.Forms.DataVisualization.Charting.Series series , System.Windows.Forms.DataVisualization.Charting.LegendCell cell)
            {
                return Cell;
            }
        }

        private sealed class DateFilterState
        {
            public DateTime Date;
            public DateFilterState()
            {
            }

            /// <summary>
            /// Same comparison as MatchesDate, but against Date and with different numeric
            /// arguments.
            /// </summary>
            internal bool IsInWindow(KeyValuePair<DateTime , PortfolioHistoryData> pair)
            {
                return PortfolioLine.CompareDates(pair.Key , Date , 700 , 667);
            }
        }

        private sealed class StrategyCloseHandler
        {
            public PortfolioChartControl5 Owner;
            public StrategyContext Strategy;
            public StrategyCloseHandler()
            {
            }

            /// <summary>
            /// Owner and Strategy must be set before subscribing, since a null Owner throws here
            /// when the form closes.
            /// </summary>
            internal void OnFormClosing(object sender , FormClosingEventArgs e)
            {
                Owner.state.HistoryEditors.Remove(Strategy);
            }
        }
    }
}
