using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Strategy.Controls;
using Xunit;

namespace Tests.StrategyPanelLegs
{
    /// <summary>056: the strategy panel, made as 033 makes it (MainRibbonForm.30.2: a strategy and the Simple chain view),
    /// opens on a form and shows the strategy's two legs in the legs grid of its strategy tab.</summary>
    public class StrategyPanelTests
    {
        [Fact]
        public void ThePanelShowsTheStrategysLegsInItsLegsGrid()
        {
            var strategy = new StrategyContext();
            var first = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "LEGA" }) { Last = 100.0 };
            var second = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "LEGB" }) { Last = 50.0 };
            Assert.True(strategy.AddSecurity(first));
            Assert.True(strategy.AddSecurity(second));
            using (var form = new Form { Width = 1100, Height = 700 })
            {
                var panel = new ctlStrategy(ref strategy, ChainViewMode.Simple, true) { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                panel.FullRedraw();
                Application.DoEvents();

                // The tab control fills the panel (its layout resources) and the legs grid shows on the strategy tab.
                Assert.Equal(panel.ClientSize, panel.Controls.Find("superTabControl1", true).Single().Size);
                var legs = panel.Controls.Find("CtlStrategyMixedLegs", true).Single();
                Assert.True(legs.Visible && legs.Width > 0);
                var grid = (SuperGridControl)legs.GetType().GetField("grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(legs);
                Assert.Equal(new object[] { first, second }, grid.PrimaryGrid.Rows.OfType<GridRow>().Select(r => r.Tag).ToArray());
                using (var bmp = new Bitmap(panel.Width, panel.Height))
                {
                    Paint(panel, bmp, Point.Empty);
                    bmp.Save("/tmp/StrategyPanelLegs.png");
                }
            }
        }

        [Fact]
        public void AfterSwitchingToAnotherStrategyTheOldUnderlyingNoLongerCallsThePanel()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "LEGC" }) { Last = 100.0 };
            Assert.True(strategy.AddSecurity(stock));
            using (var form = new Form { Width = 1100, Height = 700 })
            {
                var panel = new ctlStrategy(ref strategy, ChainViewMode.Simple, true) { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                Assert.Contains(ChainHandlers(stock), d => d.Target == panel);

                panel.Strategy = new StrategyContext();
                Assert.DoesNotContain(ChainHandlers(stock), d => d.Target == panel);
            }
        }

        private static System.Delegate[] ChainHandlers(Underlying underlying)
        {
            var handler = (System.Delegate)typeof(Underlying).GetField("chainDownloadCompleteHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(underlying);
            return handler == null ? new System.Delegate[0] : handler.GetInvocationList();
        }

        // Mono's DrawToBitmap paints the control alone: each shown child is painted over it at its place.
        private static void Paint(Control c, Bitmap bmp, Point at)
        {
            if (!c.Visible || c.Width <= 0 || c.Height <= 0) return;
            c.DrawToBitmap(bmp, new Rectangle(at, c.Size));
            for (int i = c.Controls.Count - 1; i >= 0; i--)
                Paint(c.Controls[i], bmp, new Point(at.X + c.Controls[i].Left, at.Y + c.Controls[i].Top));
        }
    }
}
