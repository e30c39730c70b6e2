using System;
using System.Reflection;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Misc;
using galdaLio.Portfolio;
using IxroLio.UI.Forms.Portfolio;
using Xunit;

namespace Tests.PortfolioHistoryDataEditor
{
    // 060's history data editor (IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor, the form 052's
    // ctlChartsCompound and 053's portfolio charts open): it lists the chosen interval's records by date and resets a
    // record from its context menu.
    public class HistoryDataEditorTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static object Controls(frmPortfolioHistoryDataEditor form) => typeof(frmPortfolioHistoryDataEditor).GetField("controls", Any).GetValue(form);

        private static T Part<T>(object holder, string name) => (T)holder.GetType().GetField(name, Any).GetValue(holder);

        private static PortfolioHistoryData Record(double rate, double theta)
        {
            return new PortfolioHistoryData { ExchangeRate = rate, Theta_AssetCurrency = theta };
        }

        [Fact]
        public void EditorListsTheDailyRecordsByDateAndResetsOne()
        {
            var history = new MultiTimeframeHistory<PortfolioHistoryData>();
            DateTime day = new DateTime(2026, 3, 2);
            history.Data_Daily[day.AddDays(2)] = Record(1.3, 30);
            history.Data_Daily[day] = Record(1.1, 10);
            history.Data_Daily[day.AddDays(1)] = Record(1.2, 20);

            // no interval given: the daily one
            using (var form = new frmPortfolioHistoryDataEditor(history, null, true))
            {
                Assert.Equal(Periodicity.Daily, form.TimeFrame.Periodicity);
                object controls = Controls(form);
                var rows = Part<SuperGridControl>(controls, "superGrid").PrimaryGrid.Rows;
                Assert.Equal(3, rows.Count);
                Assert.Equal(new[] { day, day.AddDays(1), day.AddDays(2) }, new[] { (DateTime)((GridRow)rows[0]).Tag, (DateTime)((GridRow)rows[1]).Tag, (DateTime)((GridRow)rows[2]).Tag });
                GridRow second = (GridRow)rows[1];
                Assert.Equal(1.2, (double)second.Cells[second.Cells.Count - 1].Value);
                // asset-currency data: its columns show, the others hide
                Assert.True(Part<GridColumn>(controls, "impliedVolColumn").Visible);
                Assert.False(Part<GridColumn>(controls, "symbolColumn").Visible);

                // reset the second record from the context menu: rate back to 1, the rest to 0, the date kept
                controls.GetType().GetField("selectedRow", Any).SetValue(controls, second);
                typeof(frmPortfolioHistoryDataEditor).GetMethod("resetRowToolStripMenuItem_Click", Any).Invoke(form, new object[] { null, EventArgs.Empty });
                PortfolioHistoryData reset = history.Data_Daily[day.AddDays(1)];
                Assert.Equal(1d, reset.ExchangeRate);
                Assert.Equal(0d, reset.Theta_AssetCurrency);
                Assert.Equal(day.AddDays(1), (DateTime)second.Cells[0].Value);
                Assert.Equal(1d, (double)second.Cells[second.Cells.Count - 1].Value);
                Assert.Equal(0d, (double)second.Cells[second.Cells.Count - 4].Value);
                Assert.Equal(30d, history.Data_Daily[day.AddDays(2)].Theta_AssetCurrency);
            }
        }

        [Fact]
        public void ResettingTheRateColumnShowsOneLikeTheData()
        {
            var history = new MultiTimeframeHistory<PortfolioHistoryData>();
            DateTime day = new DateTime(2026, 3, 2);
            history.Data_Daily[day] = Record(1.1, 10);
            history.Data_Daily[day.AddDays(1)] = Record(1.2, 20);

            using (var form = new frmPortfolioHistoryDataEditor(history, null, true))
            {
                // reset the exchange-rate column of the shown interval from the context menu: every rate shows 1, the
                // value the reset gives the data
                var rateColumn = (GridColumn)typeof(frmPortfolioHistoryDataEditor).GetField("exchangeRateColumn", Any).GetValue(form);
                typeof(frmPortfolioHistoryDataEditor).GetField("selectedColumn", Any).SetValue(form, rateColumn);
                typeof(frmPortfolioHistoryDataEditor).GetMethod("resetColumnToolStripMenuItem_Click", Any).Invoke(form, new object[] { null, EventArgs.Empty });

                var rows = Part<SuperGridControl>(Controls(form), "superGrid").PrimaryGrid.Rows;
                Assert.Equal(2, rows.Count);
                foreach (GridRow row in rows)
                    Assert.Equal(1d, (double)row.Cells[rateColumn].Value);
            }
        }

        [Fact]
        public void AnUnlistedHourIntervalFallsBackToOneHour()
        {
            var history = new MultiTimeframeHistory<PortfolioHistoryData>();
            using (var form = new frmPortfolioHistoryDataEditor(history, new PeriodicityPair(Periodicity.Hourly, 3), false))
            {
                Assert.Equal(Periodicity.Hourly, form.TimeFrame.Periodicity);
                Assert.Equal(1, form.TimeFrame.Interval);
                Assert.True(Part<GridColumn>(Controls(form), "symbolColumn").Visible);
            }
        }
    }
}
