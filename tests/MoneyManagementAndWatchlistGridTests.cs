using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using Support;
using Xunit;

namespace Tests.MoneyManagementAndWatchlistGrid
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

    /// <summary>
    /// 036's watchlist grid (dalmeRel.DataManagerUI2, as the main program's CreateWatchlistView makes it): a watchlist loaded
    /// into it gives one row a symbol, the Symbol column (frozen, so shown) holding its name.
    /// </summary>
    public class WatchlistGridTests
    {
        // A connected feed that trades through its own order manager (the grid builds its order panel from it).
        private sealed class FeedProxy : RealProxy
        {
            private readonly DataFeedConfig config = new DataFeedConfig { Features = DatafeedFeatures.CustomOrderManager | DatafeedFeatures.Trade };

            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_CONFIG" ? config
                    : call.MethodName == "GetOrderManagerControl" ? new ctlBaseOrderManager()
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void AWatchlistOfThreeSymbolsShowsThreeRowsWithTheirNames()
        {
            DataManager.ConnectedDataFeeds["TP16Feed"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                using (var form = new Form { Width = 1000, Height = 500 })
                {
                    var grid = new dalmeRel.DataManagerUI2 { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    Application.DoEvents();

                    var data = new DataManagerUIData();
                    foreach (var s in new[] { "AAA", "BBB", "CCC" })
                        data.Rows.Add(new RowTag(new SymbolSelection { Symbol = s, Name = s + " Inc", DataFeed = "TP16Feed" }, false));
                    // the watchlist's columns, as a saved one carries them (the grid shows those alone)
                    data.Columns[0] = new DataManagerUIColumn { ColumnID = (int)dalmeRel.ColumnId.Symbol, Visible = true };
                    grid.LoadData(data);
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }

                    var sg = (beeUI.beeSuperGrid)typeof(dalmeRel.DataManagerUI2).GetField("symbolGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                    Assert.Equal(3, sg.PrimaryGrid.Rows.Count);
                    var symbol = sg.FindColumnById(dalmeRel.ColumnId.Symbol, sg.PrimaryGrid);
                    Assert.True(symbol.Visible);
                    Assert.Equal("BBB Inc", ((GridRow)sg.PrimaryGrid.Rows[1]).Cells[symbol].Value);
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("TP16Feed", out _);
            }
        }

        // A row keeps a profit/loss mode (the grid's profit/loss menu); the user types a new last price into its Last cell.
        [Fact]
        public void EditingTheLastPriceOfARowWithAProfitLossModeRefreshesItsProfitLoss()
        {
            DataManager.ConnectedDataFeeds["TG1Feed"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                using (var form = new Form { Width = 1000, Height = 500 })
                {
                    var grid = new dalmeRel.DataManagerUI2 { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    Application.DoEvents();

                    var data = new DataManagerUIData();
                    data.Rows.Add(new RowTag(new SymbolSelection { Symbol = "AAA", Name = "AAA Inc", DataFeed = "TG1Feed" }, false));
                    data.Columns[0] = new DataManagerUIColumn { ColumnID = (int)dalmeRel.ColumnId.Symbol, Visible = true };
                    data.Columns[1] = new DataManagerUIColumn { ColumnID = (int)dalmeRel.ColumnId.Last, Visible = true };
                    grid.LoadData(data);
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }

                    var sg = (beeUI.beeSuperGrid)typeof(dalmeRel.DataManagerUI2).GetField("symbolGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                    var row = (GridRow)sg.PrimaryGrid.Rows[0];
                    ((RowTag)row.Tag).PLMode = ProfitLossCalcMode.Currency;
                    // the profit/loss updates waiting for the grid's window, as the row's profit/loss callback queues them
                    var pending = (System.Collections.Concurrent.ConcurrentQueue<Tuple<GridRow, bool, double>>)typeof(dalmeRel.DataManagerUI2).GetField("PendingRowUpdates", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
                    while (pending.TryDequeue(out _)) { }

                    using (var editor = new GridDoubleInputEditControl { EditorValue = 101.5 })
                    {
                        var edit = new GridEditEventArgs(sg.PrimaryGrid, row.Cells[sg.FindColumnById(dalmeRel.ColumnId.Last, sg.PrimaryGrid)], editor);
                        typeof(dalmeRel.DataManagerUI2).GetMethod("HandleGridEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { sg, edit });
                        Assert.False(edit.Cancel);
                    }

                    bool refreshed = false;
                    foreach (var update in pending)
                        refreshed |= update.Item1 == row && update.Item2;
                    Assert.True(refreshed);
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("TG1Feed", out _);
            }
        }
    }
}
