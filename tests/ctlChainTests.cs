using System;
using System.Reflection;
using System.Threading;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;
using Xunit;

namespace Tests.ChainControl
{
    public class ctlChainTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The chain's menu handlers walk the strikes of the selected expiry row nearest the
        // underlying's last price first; two strikes at that very price tie at distance zero.
        [Theory]
        [InlineData("RebuildOptionRows")]
        [InlineData("RefreshChainValues")]
        public void StrikesAtTheLastPriceAreWalkedWithoutHanging(string handler)
        {
            using (var chain = new ctlChain())
            {
                var grid = (beeSuperGrid)typeof(ctlChain).GetField("superGrid", Any).GetValue(chain);
                GridColumn strikeColumn = grid.GetColumnByID(ChainColumns.Strike);
                var expiry = new GridRow();
                grid.PrimaryGrid.Rows.Add(expiry);
                for (int i = 0; i < 2; i++)
                {
                    var row = new GridRow();
                    for (int c = 0; c < grid.PrimaryGrid.Columns.Count; c++)
                        row.Cells.Add(new GridCell());
                    row.Cells[strikeColumn.ColumnIndex].Tag = 100.0;
                    expiry.Rows.Add(row);
                }
                typeof(ctlChain).GetField("selectedRow", Any).SetValue(chain, expiry);
                typeof(ctlChain).GetField("underlying", Any).SetValue(chain, new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" }) { Last = 100.0 });

                MethodInfo walk = typeof(ctlChain).GetMethod(handler, Any);
                Exception error = null;
                var worker = new Thread(() =>
                {
                    try { walk.Invoke(chain, new object[] { null, EventArgs.Empty }); }
                    catch (Exception e) { error = e; }
                }) { IsBackground = true };
                worker.Start();

                Assert.True(worker.Join(10000), handler + " did not return");
                Assert.Null(error);
            }
        }
    }
}
