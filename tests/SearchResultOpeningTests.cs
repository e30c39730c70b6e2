using System;
using System.IO;
using System.Linq;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Search.Engine;
using IxroLio.UI;
using Xunit;

namespace Tests.SearchResultOpening
{
    /// <summary>054: a search result's saved strategy opens (SearchEngine.OpenStrategy, which 055's results list calls on a
    /// double-click): read from the result's file, resumed, named after the result and handed to the open-strategy event when a window is to show it; a result without a file opens nothing.</summary>
    public class OpenSearchResultTests
    {
        [Fact]
        public void ASavedResultOpensResumedAndNamed()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection());
            Assert.True(strategy.AddSecurity(stock));
            strategy.Suspended = true;
            string file = Path.Combine(Path.GetTempPath(), "searchresult_" + Guid.NewGuid().ToString("N") + ".strategy");
            Assert.True(strategy.SaveToFile(file, false));

            StrategyContext shown = null;
            GlobalEvents.OnOpenStrategyObjectDelegate onOpen = (s, st) => shown = st;
            GlobalEvents.OnOpenStrategyObject += onOpen;
            try
            {
                Assert.Null(SearchEngine.OpenStrategy(new SearchResultStrategyInfo(), false, true));
                Assert.Null(shown);

                var result = new SearchResultStrategyInfo { FileName = file };
                StrategyContext opened = SearchEngine.OpenStrategy(result, true, true);
                Assert.NotNull(opened);
                Assert.Same(opened, shown);
                Assert.False(opened.Suspended);
                Assert.False(string.IsNullOrEmpty(opened.Name));
                // Opened again without a window: the event is not raised.
                shown = null;
                Assert.NotNull(SearchEngine.OpenStrategy(result, false, false));
                Assert.Null(shown);
            }
            finally
            {
                GlobalEvents.OnOpenStrategyObject -= onOpen;
                File.Delete(file);
            }
        }
    }
}
