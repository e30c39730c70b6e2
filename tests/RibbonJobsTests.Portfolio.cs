// The portfolio, scanner and accounts jobs of 033's ribbon (README "The ribbon jobs (033)": 14, 22, 23, 25, 38), run
// from the window the start opens.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        // Job 14: the first tab's search button docks a new stock scanner (ctlScanner); its add-symbols button asks the one
        // connected feed (the IB feed) for symbols, and the symbol picked in the feed's selection window becomes a row.
        [Fact]
        public void Job14_SearchButton_DocksAStockScanner_ThatTakesThePickedSymbol()
        {
            JobResult result = fixture.Run(nameof(OpenScanner));
            Assert.Null(result.Failure);
            Assert.Equal("True", result["clicked"]);
            Assert.Equal("ctlScanner", result["docked"]);
            Assert.Equal(new[] { "SymbolSelectionForm|" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|') + 1)));
            Assert.Equal(RibbonWindowFixture.Symbol, result["rows"]);
        }

        private static void OpenScanner(RibbonJob job)
        {
            int before = DockItems(job).Count;
            job.Fact("clicked", job.Click(job.Item(job.Get("AccountFields.Tab"), "OnSearchSelected")));
            Control scanner = DockItems(job).Count == before + 1 ? DockedControl(DockItems(job).Last()) : null;
            job.Fact("docked", scanner?.GetType().Name);
            if (scanner == null)
                return;
            PickTheSymbol(job);
            ((Button)job.Get("Columns.ButtonAdd", scanner)).PerformClick();
            job.WaitFor(() => job.Result.Dialogs.Count > 0, 30);
            var rows = (IEnumerable)job.Get("superGrid.PrimaryGrid.Rows", scanner);
            job.Fact("rows", string.Join(",", rows.Cast<object>().Select(r => (job.Get("Tag", r) as DataFeed.SymbolSelection)?.Symbol)));
        }

        // Jobs 22, 23, 25: the first tab's orders button (a new portfolio panel, ctlIxroLioPortfolio) is shown with the
        // full-access permission only, and the welcome panel's portfolio tile is enabled with the Chart1 permission only;
        // the portfolio tab's hedging and report-export buttons are shown to an administrator only. The user here holds
        // none of these: the items stay hidden or disabled, and no panel, dialog or window opens.
        [Fact]
        public void Job22_23_25_PortfolioItems_StayClosedWithoutTheirPermissions()
        {
            JobResult result = fixture.Run(nameof(OpenPortfolio));
            Assert.Null(result.Failure);
            Assert.Equal("False", result["ordersClicked"]);
            Assert.Equal("False", result["tileEnabled"]);
            Assert.Equal("False", result["hedgingClicked"]);
            Assert.Equal("False", result["exportClicked"]);
            Assert.Equal("0", result["docked"]);
            Assert.Empty(result.Dialogs);
            Assert.Empty(result.Windows);
        }

        private static void OpenPortfolio(RibbonJob job)
        {
            int before = DockItems(job).Count;
            job.Fact("ordersClicked", job.Click(job.Item(job.Get("AccountFields.Tab"), "OnOrdersSelected")));
            Control tile = job.Find("WelcomePanel").Select(w => (Control)job.Get("WelcomeButtonSet.noticeButton", w)).FirstOrDefault();
            job.Fact("tileEnabled", tile != null && tile.Enabled);
            object tab = job.Form.GetType().GetNestedType("RibbonButtonRegistry", BindingFlags.NonPublic).GetField("TabItem").GetValue(null);
            job.Fact("hedgingClicked", job.Click(job.Item(tab, "OpenHedgeSettingsWindow")));
            job.Fact("exportClicked", job.Click(job.Item(tab, "RefreshPortfolio")));
            job.Fact("docked", DockItems(job).Count - before);
        }

        // Job 38: the accounts tab's accounts button opens frmAccountsDetails over the connected feeds; the IB feed of the
        // start offers account details, but the window's tab control holds no tab under its key, so it shows no feed tab.
        [Fact]
        public void Job38_AccountsButton_OpensTheAccountsWindow()
        {
            JobResult result = fixture.Run(nameof(OpenAccounts));
            Assert.Null(result.Failure);
            Assert.Equal("True", result["clicked"]);
            Assert.Equal("0", result["feedTabs"]);
            Assert.Equal(new[] { "frmAccountsDetails|" }, result.Windows.Select(w => w.Substring(0, w.IndexOf('|') + 1)));
        }

        private static void OpenAccounts(RibbonJob job)
        {
            job.Fact("clicked", job.Click(job.Item(job.Get("ChartPanel2.ScannerTab"), "ShowAccountsDetails")));
            Form window = job.Window("frmAccountsDetails");
            job.Fact("feedTabs", window == null ? null : ((ICollection)job.Get("ribbonWatchlist.STC.Tabs", window)).Count);
        }

        // Job 13: the first tab's login button docks a new watchlist (DataManagerUI2); its add-symbols menu item asks the one
        // connected feed (the IB feed) for symbols, and the symbol picked in the feed's selection window becomes a row.
        [Fact]
        public void Job13_LoginButton_DocksAWatchlist_ThatTakesThePickedSymbol()
        {
            JobResult result = fixture.Run(nameof(OpenWatchlist));
            Assert.Null(result.Failure);
            Assert.Equal("True", result["clicked"]);
            Assert.Equal("DataManagerUI2", result["docked"]);
            Assert.Equal(new[] { "SymbolSelectionForm|" }, result.Dialogs.Select(d => d.Substring(0, d.IndexOf('|') + 1)));
            Assert.Equal(RibbonWindowFixture.Symbol, result["rows"]);
        }

        private static void OpenWatchlist(RibbonJob job)
        {
            int before = DockItems(job).Count;
            job.Fact("clicked", job.Click(job.Item(job.Get("AccountFields.Tab"), "OnLoginSelected")));
            Control watchlist = DockItems(job).Count == before + 1 ? DockedControl(DockItems(job).Last()) : null;
            job.Fact("docked", watchlist?.GetType().Name);
            if (watchlist == null)
                return;
            PickTheSymbol(job);
            ((ToolStripMenuItem)job.Get("deselectMenuItem", watchlist)).PerformClick();
            job.WaitFor(() => job.Result.Dialogs.Count > 0, 30);
            var rows = (IEnumerable)job.Get("symbolGrid.PrimaryGrid.Rows", watchlist);
            job.Fact("rows", string.Join(",", rows.Cast<object>().Select(r => job.Get("Tag.ChartSelection.SymbolSelection.Symbol", r))));
        }

        // The feed's symbol selection window, when it opens, answers with the test's symbol on the connected feed.
        private static void PickTheSymbol(RibbonJob job)
        {
            job.OnDialog(dialog =>
            {
                var picked = new DataFeed.SymbolSelection { Symbol = job.Symbol, DataFeed = DataFeed.DataManager.ConnectedDataFeeds.Keys.Single() };
                ((System.Collections.Generic.List<DataFeed.SymbolSelection>)job.Get("MultipleSelection", dialog)).Add(picked);
                dialog.DialogResult = DialogResult.OK;
                return true;
            });
        }

        // The window's dock items (MainRibbonForm.CreateDockContainer adds each panel's item to ribbonBar).
        private static System.Collections.Generic.List<object> DockItems(RibbonJob job)
        {
            return ((IEnumerable)job.Get("ribbonBar.Items")).Cast<object>().Where(i => i is DockContainerItem).ToList();
        }

        private static Control DockedControl(object dockItem)
        {
            var container = ((DockContainerItem)dockItem).Control;
            return container != null && container.Controls.Count > 0 ? container.Controls[0] : null;
        }
    }
}
