using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using Support;
using Xunit;

namespace Tests.StepP16
{
    /// <summary>
    /// 036's money-management form (Support.WatchlistGridForm, opened by the watchlist grid for its rows): one grid row a
    /// watchlist row, its amounts editable, OK writes them back to the rows.
    /// </summary>
    public class MoneyManagementFormTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static RowTag Row(string symbol)
        {
            return new RowTag(new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = symbol, DataFeed = "TP16None" } }, false);
        }

        [Fact]
        public void StopLossesEditedInTheFormAreSavedToTheirRows()
        {
            var first = Row("ESZ6");
            var second = Row("NQZ6");
            first.StopLossAmount.Value = 50;

            using (var form = new WatchlistGridForm(new List<RowTag> { first, second }))
            {
                form.Show();
                Application.DoEvents();

                object columns = Field<object>(form, "_Columns");
                var grid = (SuperGridControl)columns.GetType().GetField("SummaryGrid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(columns);
                var stopLoss = (GridColumn)columns.GetType().GetField("ChangeColumn", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(columns);

                Assert.Equal(2, grid.PrimaryGrid.Rows.Count);
                var firstRow = (GridRow)grid.PrimaryGrid.Rows[0];
                var secondRow = (GridRow)grid.PrimaryGrid.Rows[1];
                // A stop loss is shown as a loss (negative) and saved back as the row's positive amount.
                Assert.Equal(-50d, firstRow.Cells[stopLoss].Value);

                secondRow.Cells[stopLoss].Value = -30d;
                Field<ButtonX>(form, "btnOk").PerformClick();

                Assert.Equal(50d, first.StopLossAmount.Value);
                Assert.Equal(30d, second.StopLossAmount.Value);
            }
        }
    }
}
