using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using lorreRia;
using Xunit;

namespace Tests.WatchlistSave
{
    /// <summary>
    /// 036's watchlist grid (dalmeRel.DataManagerUI2): saving a watchlist takes the grid's snapshot (GetData, which
    /// SaveTemplate writes to the file): its rows in the grid's order and its title, read back from the saved file.
    /// </summary>
    public class WatchlistSaveTests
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
        public void ASavedWatchlistHoldsItsRowsInOrderAndItsTitle()
        {
            DataManager.ConnectedDataFeeds["WatchlistTestFeed"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            string file = Path.Combine(Path.GetTempPath(), "watchlist_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (var form = new Form { Width = 1000, Height = 500 })
                {
                    var grid = new dalmeRel.DataManagerUI2 { Dock = DockStyle.Fill };
                    form.Controls.Add(grid);
                    form.Show();
                    Application.DoEvents();

                    var loaded = new DataManagerUIData();
                    foreach (var s in new[] { "AAA", "BBB", "CCC" })
                        loaded.Rows.Add(new RowTag(new SymbolSelection { Symbol = s, Name = s + " Inc", DataFeed = "WatchlistTestFeed" }, false));
                    loaded.Columns[0] = new DataManagerUIColumn { ColumnID = (int)dalmeRel.ColumnId.Symbol, Visible = true };
                    grid.LoadData(loaded);
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    grid.Title = "Tech";

                    var saved = Assert.IsType<DataManagerUIData>(grid.GetData());
                    Assert.True(saved.SaveToFile(file));
                    var reread = DataManagerUIData.LoadFromFile(file);

                    Assert.Equal(new[] { "AAA", "BBB", "CCC" }, reread.Rows.Select(r => r.ChartSelection.SymbolSelection.Symbol));
                    Assert.Equal(new[] { "AAA", "BBB", "CCC" }, reread.RowsGroup.Rows.Select(r => r.ChartSelection.SymbolSelection.Symbol));
                    Assert.Equal("Tech", reread.DocumentTitle);
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("WatchlistTestFeed", out _);
                if (File.Exists(file)) File.Delete(file);
            }
        }

        // The virtual watchlist's document (DataManagerVirtualData): saved to its own file, and beside other parts of a
        // workspace (lorreRia.SerializationSupport), as MainWindowWorkspace reads it back.
        [Fact]
        public void AVirtualWatchlistDocumentIsReadBackFromItsFileAndFromAWorkspace()
        {
            string file = Path.Combine(Path.GetTempPath(), "virtualwatchlist_" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                Assert.True(new DataManagerVirtualData { DocumentTitle = "Tech" }.SaveToFile(file));
                Assert.Equal("Tech", DataManagerVirtualData.LoadFromFile(file).DocumentTitle);

                var ms = new MemoryStream();
                var bw = new BinaryWriter(ms);
                lorreRia.SerializationSupport.Write(bw, new DataManagerVirtualData { DocumentTitle = "Energy" });
                bw.Write(42);
                ms.Position = 0;
                var br = new BinaryReader(ms);
                Assert.Equal("Energy", lorreRia.SerializationSupport.ReadDataManagerVirtualData(br).DocumentTitle);
                Assert.Equal(42, br.ReadInt32());
            }
            finally
            {
                if (File.Exists(file)) File.Delete(file);
            }
        }
    }
}
