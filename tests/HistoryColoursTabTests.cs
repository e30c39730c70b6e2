using System.Drawing;
using galdaLio.Portfolio;
using IxroLio.Payoff.Forms;
using Xunit;

namespace Tests.HistoryColoursTab
{
    // 052's history colours tab (IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors, a page of the payoff template
    // dialog): it loads the history settings' colours into its pickers and writes them back.
    public class HistoryColoursTabTests
    {
        [Fact]
        public void ColoursShownAreWrittenBackToTheSameSettingsAndANullHistoryIsRefused()
        {
            var shown = new PortfolioViewHistoryDataSettings
            {
                Realized = Color.Gold,
                RhoColor = Color.Navy,
                UnRealized = Color.Crimson,
                BackgroundBottomColor = Color.Teal,
            };
            var saved = new PortfolioViewHistoryDataSettings();
            using (var tab = new ctlPortfolioHistoryDataColors())
            {
                tab.DisplaySettings(null, null, shown);
                Assert.True(tab.ApplySettings(null, null, saved));
                // written directly (Realized) and through the Breakeven/Background buttons' pairing
                Assert.Equal(Color.Gold.ToArgb(), saved.Realized.ToArgb());
                Assert.Equal(Color.Navy.ToArgb(), saved.RhoColor.ToArgb());
                Assert.Equal(Color.Crimson.ToArgb(), saved.UnRealized.ToArgb());
                // the grid picker: read and written through the key-switched proxies
                Assert.Equal(Color.Teal.ToArgb(), saved.BackgroundBottomColor.ToArgb());

                // no history: nothing written, false
                Assert.False(tab.ApplySettings(null, null, null));
            }
        }
    }
}
