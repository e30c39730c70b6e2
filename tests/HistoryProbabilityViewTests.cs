using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Volatility.Controls.Charts;
using Xunit;

namespace Tests.HistoryProbabilityView
{
    /// <summary>061: the history probability view, opened on a form for an underlying with an option chain and given its
    /// daily bars, shows for each expiry how often the price moved by each threshold within the days left, and the bars.</summary>
    public class HistoryProbabilityTests
    {
        static readonly double[] Thresholds = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 14, 16, 18, 20, 25, 30, 35, 40, 45, 50, 75 };

        static StrategyContext Strategy(DateTime[] expiries)
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "HIST" }) { Last = 100 };
            var chain = new OptionChain();
            foreach (DateTime expiry in expiries)
                foreach (var series in new[] { OptionSeries.CALL, OptionSeries.PUT })
                    chain.Add(new OptionChainElement { Expiry = expiry, Strike = 100, Series = series, Symbol = new SymbolSelection { TradingClass = "HIST", ImportTicker = "O" + expiry.Day + series } });
            stock.SetOptionsChain(chain);
            Assert.True(strategy.AddSecurity(stock));
            strategy.Calculate(DateTime.Today);
            return strategy;
        }

        static BarSerie Bars(int count, out List<Bar> list)
        {
            var random = new Random(3);
            var bars = new BarSerie();
            list = new List<Bar>();
            double close = 100;
            DateTime day = new DateTime(2023, 1, 2);
            for (int i = 0; i < count; i++)
            {
                double open = close;
                close *= 1 + 0.03 * (random.NextDouble() * 2 - 1);
                list.Add(new Bar(day.AddDays(i), open, Math.Max(open, close) * 1.01, Math.Min(open, close) * 0.99, close, 1000));
                bars.Append(list[i]);
            }
            return bars;
        }

        // The share (in percent) of start bars from which the highest high or the lowest low of the next trading days moved
        // at least the threshold away from the start's close.
        static double Expected(List<Bar> bars, int days, double threshold)
        {
            int breaches = 0, samples = 0;
            for (int bar = 0; bar < bars.Count - 1 - days; bar++)
            {
                double close = bars[bar].Close;
                var window = bars.Skip(bar + 1).Take(days).ToList();
                double rise = window.Max(b => b.High) * 100 / close - 100, fall = 100 - window.Min(b => b.Low) * 100 / close;
                if (rise >= threshold || fall >= threshold)
                    breaches++;
                samples++;
            }
            return breaches * 100.0 / samples;
        }

        [Fact]
        public void EachExpiryRowHoldsTheShareOfPastMovesReachingEachThreshold()
        {
            DateTime[] expiries = { DateTime.Today.AddDays(10), DateTime.Today.AddDays(31), DateTime.Today.AddDays(92) };
            BarSerie serie = Bars(300, out List<Bar> bars);
            using (var form = new Form { Width = 1100, Height = 600 })
            {
                var view = new ctlHistoryProbability { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = Strategy(expiries);
                // The view asks for the underlying's daily bars: at least 500.
                view.FullRedraw();
                Assert.Equal(500, view.HistoricalBarsCount);
                // The bars come back through the view's own data callback, as the history feed hands them on.
                var contextId = (Guid)Field(view, "historyContextId");
                typeof(ctlHistoryProbability).GetMethod("OnHistoryDataAvailable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { contextId, serie });
                Assert.Equal(300, view.HistoricalBarsCount);
                var grid = (SuperGridControl)Field(Field(view, "gridHost"), "Grid");
                var until = DateTime.Now.AddSeconds(10);
                while (grid.PrimaryGrid.Rows.Count == 0 && DateTime.Now < until)
                    Application.DoEvents();

                // One row an expiry, headed by its calendar days; one column a threshold.
                Assert.Equal(3, grid.PrimaryGrid.Rows.Count);
                Assert.Equal(Thresholds.Length, grid.PrimaryGrid.Columns.Count);
                for (int r = 0; r < 3; r++)
                {
                    var row = (GridRow)grid.PrimaryGrid.Rows[r];
                    int calendarDays = int.Parse(row.RowHeaderText);
                    Assert.InRange(calendarDays, (expiries[r] - DateTime.Now).TotalDays - 1, (expiries[r] - DateTime.Now).TotalDays + 1);
                    // Calendar days are looked at as trading days (5 in 7).
                    int days = Math.Max((int)Math.Round(calendarDays * 5d / 7d), 1);
                    for (int c = 0; c < Thresholds.Length; c++)
                        Assert.Equal(Expected(bars, days, Thresholds[c]), (double)row.Cells[c].Value, 9);
                }
                // A longer time to expiry reaches a 5% move more often.
                Assert.True((double)((GridRow)grid.PrimaryGrid.Rows[2]).Cells[3].Value > (double)((GridRow)grid.PrimaryGrid.Rows[0]).Cells[3].Value);

                // The chart shows the bars as candles (high, low, open, close), then five empty days.
                var chart = (Chart)Field(view, "chart");
                DataPointCollection points = chart.Series[0].Points;
                Assert.Equal(305, points.Count);
                Assert.Equal(bars[7].Date.ToOADate(), points[7].XValue, 6);
                Assert.Equal(new[] { bars[7].High, bars[7].Low, bars[7].Open, bars[7].Close }, points[7].YValues);
                Assert.All(points.Skip(300), p => Assert.True(p.IsEmpty));
            }
        }

        [Fact]
        public void ChoosingAnExpiryMarksThePriceLevelsOfItsLikelyAndUnlikelyMoves()
        {
            DateTime[] expiries = { DateTime.Today.AddDays(31) };
            BarSerie serie = Bars(300, out List<Bar> bars);
            using (var form = new Form { Width = 1100, Height = 600 })
            {
                var view = new ctlHistoryProbability { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.Strategy = Strategy(expiries);
                view.FullRedraw();
                typeof(ctlHistoryProbability).GetMethod("OnHistoryDataAvailable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { (Guid)Field(view, "historyContextId"), serie });
                object state = Field(view, "gridHost");
                var grid = (SuperGridControl)Field(state, "Grid");
                var until = DateTime.Now.AddSeconds(10);
                while (grid.PrimaryGrid.Rows.Count == 0 && DateTime.Now < until)
                    Application.DoEvents();

                // The user selects the expiry's row.
                var row = (GridRow)grid.PrimaryGrid.Rows[0];
                grid.PrimaryGrid.SetActiveRow(row);
                var selectionChanged = (MulticastDelegate)typeof(SuperGridControl).GetField("SelectionChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
                selectionChanged.DynamicInvoke(grid, new GridEventArgs { GridPanel = grid.PrimaryGrid });

                // The likely move: the threshold reached most often (75% or more, not always); the unlikely one: the threshold
                // reached least often (under 25%, not never). Each is drawn at the price (100) plus and minus the move.
                double[] shares = row.Cells.Cast<GridCell>().Select(c => (double)c.Value).ToArray();
                int likely = -1, unlikely = -1;
                for (int c = 0; c < shares.Length; c++)
                {
                    double rounded = Math.Round(shares[c]);
                    if (rounded == 100 || rounded == 0)
                        continue;
                    if (rounded >= 75 && (likely < 0 || shares[c] > shares[likely]))
                        likely = c;
                    else if (rounded < 25 && (unlikely < 0 || shares[c] < shares[unlikely]))
                        unlikely = c;
                }
                Assert.True(likely >= 0 && unlikely >= 0);
                double Offset(object owner, string line) => ((StripLine)Field(owner, line)).IntervalOffset;
                Assert.Equal(100 + Thresholds[likely], Offset(state, "LowerStripLine"), 9);
                Assert.Equal(100 - Thresholds[likely], Offset(state, "MiddleStripLine"), 9);
                Assert.Equal(100 + Thresholds[unlikely], Offset(state, "MarginStripLine"), 9);
                Assert.Equal(100 - Thresholds[unlikely], Offset(view, "ReferenceStripLine"), 9);
            }
        }

        static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }
}
