using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using Xunit;

namespace Tests.IbSymbolGrid
{
    /// <summary>
    /// 067_IB's symbol grid (OrderEntry.SymbolGridControl) on a form: the securities columns, and
    /// the symbols sorted by the column the user sorts and filled into the grid's virtual rows.
    /// </summary>
    public class IbSymbolGridTests
    {
        [Fact]
        public void GridOnAFormShowsItsSymbolsInTheSortedColumnOrder()
        {
            var symbols = new List<UnderlyingGrid.PreloadedSymbolData>
            {
                new UnderlyingGrid.PreloadedSymbolData { ID = 1, Symbol = "IBM", Name = "International Business Machines", MarketName = "NYSE", PointValue = 1 },
                new UnderlyingGrid.PreloadedSymbolData { ID = 2, Symbol = "AAPL", Name = "Apple", MarketName = "NASDAQ", PointValue = 1 },
                new UnderlyingGrid.PreloadedSymbolData { ID = 3, Symbol = "ESZ6", Name = "E-mini S&P 500", MarketName = "CME", PointValue = 50, Expiry = new DateTime(2026, 12, 18) },
            };
            using (var form = new Form())
            {
                var grid = new OrderEntry.SymbolGridControl { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                Application.DoEvents();
                // ReloadGrid takes this list from the symbol manager's cache under the feed's name,
                // an encrypted string that reads empty here, so the test hands the grid its list.
                typeof(OrderEntry.SymbolGridControl).GetField("displayedSymbols", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, symbols);

                var superGrid = Find<beeUI.beeSuperGrid>(grid);
                GridColumn symbolColumn = superGrid.GetColumnByID(UnderlyingGrid.SecuritiesColumns.SYMBOL);
                Assert.NotNull(symbolColumn);
                superGrid.PrimaryGrid.SetSort(symbolColumn, SortDirection.Descending);
                Application.DoEvents();

                Assert.Equal(3, superGrid.PrimaryGrid.VirtualRowCount);
                GridColumn nameColumn = superGrid.GetColumnByID(UnderlyingGrid.SecuritiesColumns.NAME);
                var shown = Enumerable.Range(0, 3).Select(i => (GridRow)superGrid.PrimaryGrid.GetRowFromIndex(i))
                    .Select(r => r.Cells[symbolColumn.ColumnIndex].Value + " " + r.Cells[nameColumn.ColumnIndex].Value).ToArray();
                Assert.Equal(new[] { "IBM International Business Machines", "ESZ6 E-mini S&P 500", "AAPL Apple" }, shown);
                form.Close();
            }
        }

        [Fact]
        public void NullIdListAfterAnEmptyOneShowsEverySymbolAgain()
        {
            var symbols = new List<UnderlyingGrid.PreloadedSymbolData>
            {
                new UnderlyingGrid.PreloadedSymbolData { ID = 1, Symbol = "IBM", CategoryID = 1 },
                new UnderlyingGrid.PreloadedSymbolData { ID = 2, Symbol = "AAPL", CategoryID = 1 },
            };
            using (var grid = new OrderEntry.SymbolGridControl())
            {
                grid.SetSelectedIds(new List<int>());
                // null lifts the restriction the empty list set
                grid.SetSelectedIds(null);

                // ReloadGrid filters the cached list of the feed's encrypted name, which reads
                // empty here, so the test hands the grid its list and runs the filter step.
                FieldInfo displayed = typeof(OrderEntry.SymbolGridControl).GetField("displayedSymbols", BindingFlags.NonPublic | BindingFlags.Instance);
                displayed.SetValue(grid, symbols);
                typeof(OrderEntry.SymbolGridControl).GetMethod("ApplyColumnFilters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, null);

                Assert.Equal(2, ((List<UnderlyingGrid.PreloadedSymbolData>)displayed.GetValue(grid)).Count);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found) return found;
                T inner = Find<T>(child);
                if (inner != null) return inner;
            }
            return null;
        }
    }
}
