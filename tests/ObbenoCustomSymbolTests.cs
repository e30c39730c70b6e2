extern alias ObbenoFeed;
using System;
using System.Reflection;
using DataFeed;
using Xunit;
using ObbenoBroker = ObbenoFeed::Obbeno.Obbeno;
using SymbolEntryPanel = ObbenoFeed::SymbolGrid.OrderEntryPanel;

namespace Tests.ObbenoCustomSymbol
{
    // 086_SymbolGrid: the custom symbol panel (SymbolGrid.OrderEntryPanel, which the broker order window creates):
    // a loaded symbol, confirmed with OK, comes back as a new custom record of the Obbeno feed that keeps the
    // loaded fields the panel does not edit.
    public class ObbenoCustomSymbolTests
    {
        [Fact]
        public void OkBuildsACustomRecordOfTheFeedFromTheLoadedSymbol()
        {
            using (var panel = new SymbolEntryPanel())
            {
                int changes = 0;
                panel.AddSelectionHandler((s, e) => changes++);
                panel.LoadSelection(new SymbolSelection { Symbol = "FIB", ID = "old", SecurityID = 42, CurrencyID = 3, PointValue = 5, LotSize = 10 });

                typeof(SymbolEntryPanel).GetMethod("OnOkButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { panel, EventArgs.Empty });

                SymbolSelection built = panel.Selection;
                Assert.Equal(1, changes);
                Assert.Equal("FIB", built.ID);
                Assert.Equal("FIB", built.Symbol);
                Assert.Equal(5, built.PointValue);
                Assert.Equal(10, built.LotSize);
                Assert.Equal(3, built.CurrencyID);
                Assert.Equal(-1, built.SecurityID);
                Assert.Equal(new ObbenoBroker().DataFeedName, built.DataFeed);
            }
        }
    }
}
