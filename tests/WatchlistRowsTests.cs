using System.IO;
using DataFeed;
using lorreRia;
using Xunit;

namespace Tests.WatchlistRows
{
    /// <summary>
    /// 012's watchlist rows: a row saved in the older layout (RowTag) is read back as a watchlist item (WatchlistItem).
    /// </summary>
    public class WatchlistRowTests
    {
        [Fact]
        public void ARowSavedAsRowTagIsReadBackAsAWatchlistItemWithItsManualPosition()
        {
            var selection = new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "ESZ6", DataFeed = "WatchlistRowFeed" } };
            var row = new RowTag(selection, false) { UserNotes = "watch the open" };
            row.TakeProfitAmount.Value = 250;
            row.SetManualOpenPosition(2, 101.5);

            var ms = new MemoryStream();
            new BinaryWriter(ms).Write(row);
            ms.Position = 0;
            WatchlistItem item = new BinaryReader(ms).ReadWatchlistItem();

            Assert.Equal("ESZ6", item.ChartSelection.SymbolSelection.Symbol);
            Assert.Equal("watch the open", item.UserNotes);
            Assert.Equal(250, item.MoneyManagement.TakeProfitAmount.Value);
            Assert.Equal(2, item.MoneyManagement.ManualOpenPosition.Value.Quantity);
            Assert.Equal(101.5, item.MoneyManagement.ManualOpenPosition.Value.AveragePrice);
        }

        // An indicator drawn on a row (DrawOnly) keeps its cell's colours, which the watchlist grid reads back for the cell
        // (GetIndicatorStyle, 036 DataManagerUI2.CellStyle).
        [Fact]
        public void AnIndicatorDrawnOnARowGivesItsCellColoursBack()
        {
            var row = new RowTag(new ChartSelection { SymbolSelection = new SymbolSelection { Symbol = "ESZ6", DataFeed = "WatchlistRowFeed" } }, false);
            var indicator = new DataManagerScriptedIndicator { Script = new brameDor.ScriptedIndicator((brameDor.ScriptedIndicator)null) };
            indicator.Script.ResultsIndexed[0] = new PrinoTec.EasyScript.TaSdkField(2) { Data = new double[] { 4, 5 } };
            indicator.Script.CustomColorsIndexed[0] = new PrinoTec.EasyScript.TaSdkField(2) { Data = new double[] { 0, 0xFF0000 } };
            var cell = new DevComponents.DotNetBar.SuperGrid.GridCell(0d);
            row.OnGetIndicatorCell += (ind, output, tag) => cell;
            row.DrawOnly(indicator, false);

            Assert.Equal(5d, cell.Value);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), row.GetIndicatorStyle(indicator.ID, 0).Item1.ToArgb());
        }
    }
}
