/*
 * Builds a futures term-structure chart from the contracts of a strategy's main underlying.
 * Switching to a different strategy context tears down the previous chart, the feed subscriptions
 * and the expiry choices, then starts a background chain load for the new underlying's symbol.
 * LoadSymbols adds incoming contracts to the chart host and fills the combo box with their
 * distinct trading classes. BuildTermStructure turns the matching contracts into one history point
 * per expiry, subscribing to each on its feed, and ShiftChartWindow moves the visible X-axis range
 * by index offsets.
 */
using System.Threading.Tasks;
using System;
using System.Linq;
using System.Collections.Generic;
using DataFeed;
using galdaLio.Strategies;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        #region Instance Members

        private void ApplyStrategyContext(StrategyContext context)
        {
            var state = new TermStructureState();
            state.Owner = this;
            // Passing the context already shown returns here, so the chart and its subscriptions
            // stay as they are.
            if (context == strategy)
                return;
            expiryStripLine.Text = string.Empty;
            expiryStripLine.IntervalOffset = double.NegativeInfinity;
            priceSeries.Points.Clear();
            // Subscriptions made in BuildTermStructure are released here, while AllSymbols still
            // lists them; after the clear below they could no longer be found.
            foreach (var s in chartHost.AllSymbols)
            {
                var feed = AvailableDataFeeds.GetBySymbolSelection(s);
                if (feed != null)
                    feed.UnSubscribe(s);
            }
            chartHost.AllSymbols.Clear();
            chartHost.SymbolSelections.Clear();
            strategy = context;
            ApplyTemplate();
            expiryComboBox.Items.Clear();

            state.Symbol = context != null && context.MainUnderlying != null ? context.MainUnderlying.Symbol : null;
            if (state.Symbol == null)
                return;
            state.Feed = AvailableDataFeeds.GetBySymbolSelection(state.Symbol);
            if (state.Feed == null)
                return;
            // LoadChain runs on a thread-pool thread, so this method returns before loading ends;
            // the state object carries the owner, symbol and feed to it.
            Task.Run(new Action(state.LoadChain));
        }

        private void LoadSymbols(IList<SymbolSelection> symbols)
        {
            if (symbols == null)
                return;
            // Entries are appended to what is already there; ApplyStrategyContext is what empties
            // the list for a new context.
            chartHost.SymbolSelections.AddRange(symbols);
            var set = new HashSet<string>();
            foreach (var s in chartHost.SymbolSelections)
            {
                if (s == null)
                {
                    continue;
                }
                // DateTime.MinValue and DateTime.MaxValue both count as having no real expiry, so
                // such entries add no trading class.
                if (s.EffectiveExpiry == DateTime.MinValue)
                {
                    continue;
                }
                if (s.EffectiveExpiry == DateTime.MaxValue)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(s.TradingClass))
                {
                    continue;
                }
                set.Add(s.TradingClass);
            }
            // With no usable trading class the chart panel is hidden, and a null class makes
            // BuildTermStructure apply no class filter.
            if (set.Count <= 0)
            {
                this.chartHost.ChartPanel.Visible = false;
                BuildTermStructure(null);
            }
            else
            {
                this.chartHost.ChartPanel.Visible = true;
                // Classes are listed in ascending string order, and the first one is preselected.
                set.OrderBy(c => c).ToList().ForEach(delegate (string c)
                {
                    expiryComboBox.Items.Add(c);
                });
                if (expiryComboBox.Items.Count <= 0)
                {
                    return;
                }
                expiryComboBox.SelectedIndex = 0;
            }
        }

        private void BuildTermStructure(string tradingClass)
        {
            this.chartHost.HistoryPoints.Clear();
            HashSet<DateTime> hashSet = new HashSet<DateTime>();
            // Within one expiry the entry with the larger PointValue * LotSize comes first, e.g.
            // products 50 and 10 on the same date keep the 50 entry.
            foreach (SymbolSelection symbolSelection in chartHost.SymbolSelections.OrderBy(v => v.EffectiveExpiry).ThenByDescending(v => v.PointValue * v.LotSize))
            {
                if (symbolSelection == null)
                {
                    continue;
                }
                if (symbolSelection.EffectiveExpiry == DateTime.MinValue)
                {
                    continue;
                }
                if (symbolSelection.EffectiveExpiry == DateTime.MaxValue)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(tradingClass) && !string.Equals(symbolSelection.TradingClass, tradingClass))
                {
                    continue;
                }
                // Only the first entry per expiry is used, which gives one point per date on the
                // curve.
                if (hashSet.Contains(symbolSelection.EffectiveExpiry))
                {
                    continue;
                }
                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbolSelection);
                if (dataFeed != null)
                {
                    dataFeed.Subscribe(symbolSelection, true, true, null);
                    chartHost.AllSymbols.Add(symbolSelection);
                }
                // Each point holds the trading class, the expiry and PointValue * LotSize, and it
                // is added even when no feed was found.
                chartHost.HistoryPoints.Add(new Tuple<string, DateTime, double>(symbolSelection.TradingClass, symbolSelection.EffectiveExpiry, symbolSelection.PointValue * symbolSelection.LotSize));
                hashSet.Add(symbolSelection.EffectiveExpiry);
            }
        }

        private void ShiftChartWindow(int startOffset, int endOffset, bool refresh = true)
        {
            int count = this.priceSeries?.Points?.Count ?? 0;
            if (count > 0)
            {
                int selectedRangeStart = this.axisMinimum ?? 0;
                // With no stored range the window starts at 0..count+1, e.g. 0..11 for 10 points.
                int num = this.axisMaximum ?? (count + 1);
                selectedRangeStart += startOffset;
                num += endOffset;
                if (selectedRangeStart < 0)
                {
                    selectedRangeStart = 0;
                }
                // An end beyond count snaps to count + 1, but an end equal to count stays at
                // count. With 10 points and offsets (-1, +5) from 0..11, the range becomes 0..11.
                if (num > count)
                {
                    num = count + 1;
                }
                // If the offsets make the start reach or pass the end, the old range is kept.
                if (selectedRangeStart >= num)
                {
                    return;
                }
                this.axisMinimum = selectedRangeStart;
                this.axisMaximum = num;
                chartHost.Chart.ChartAreas[0].AxisX.Minimum = axisMinimum.Value;
                chartHost.Chart.ChartAreas[0].AxisX.Maximum = axisMaximum.Value;
                RefreshAxisScale();
                if (refresh)
                {
                    chartHost.Chart.Refresh();
                }
            }
        }

        #endregion
    }
}
