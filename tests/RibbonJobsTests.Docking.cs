// The ribbon's items that act on the active docked panel (MainRibbonForm.GetScanner and its kin read the dock manager's
// active item), the dock bars a closed tab leaves and the status bar's progress item, run from the window the start opens.
using System.Collections;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Tests.RibbonProgram
{
    public partial class RibbonJobsTests
    {
        // Job 14: the scanner the search button docks is selected in its bar, so it is the dock manager's active item;
        // the scanner tab's periodicity item (MainRibbonForm.StockScannerTab.cs, PeriodicityClosure.OnTimeframeSet) finds it through
        // GetScanner and sets its rows' timeframe.
        [Fact]
        public void Job14_DockedScanner_IsTheActivePanel_ThatTheScannerTabsPeriodicityItemSets()
        {
            JobResult result = fixture.Run(nameof(SetScannerTimeframe));
            Assert.Null(result.Failure);
            Assert.Equal("ctlScanner", result["active"]);
            Assert.Equal("True", result["changed"]);
            Assert.Equal("True", result["clicked"]);
            Assert.Equal(result["item"], result["timeframe"]);
        }

        private static void SetScannerTimeframe(RibbonJob job)
        {
            var manager = (DotNetBarManager)job.Get("barManager");
            int changes = 0;
            ActiveDockContainerChangedEventHandler counted = (s, e) => changes++;
            manager.ActiveDockContainerChanged += counted;
            job.Click(job.Item(job.Get("AccountFields.Tab"), "OnSearchSelected"));
            manager.ActiveDockContainerChanged -= counted;
            Control scanner = manager.ActiveDockContainerItem == null ? null : DockedControl(manager.ActiveDockContainerItem);
            job.Fact("active", scanner?.GetType().Name);
            job.Fact("changed", changes > 0);
            if (scanner == null)
                return;
            job.OnDialog(dialog =>
            {
                var picked = new DataFeed.SymbolSelection { Symbol = job.Symbol, DataFeed = DataFeed.DataManager.ConnectedDataFeeds.Keys.Single() };
                ((System.Collections.Generic.List<DataFeed.SymbolSelection>)job.Get("MultipleSelection", dialog)).Add(picked);
                dialog.DialogResult = DialogResult.OK;
                return true;
            });
            ((Button)job.Get("Columns.ButtonAdd", scanner)).PerformClick();
            job.WaitFor(() => job.Result.Dialogs.Count > 0, 30);
            BaseItem item = job.Item(job.Get("ribbonControl"), "OnTimeframeSet");
            job.Fact("item", item.Tag);
            job.Fact("clicked", job.Click(item));
            var column = (GridColumn)job.Get("Columns.ColumnSecond", scanner);
            GridRow row = ((IEnumerable)job.Get("superGrid.PrimaryGrid.Rows", scanner)).OfType<GridRow>().FirstOrDefault();
            job.Fact("timeframe", row?.Cells[column].Value);
        }

        [Fact]
        public void ClosingTheOnlyTabOfAnotherBar_RemovesTheBarWithoutBreakingTheLoop()
        {
            JobResult result = fixture.Run(nameof(CloseOnlyTabOfExtraBar));
            Assert.Null(result.Failure);
            Assert.Equal("True", result["added"]);
            Assert.Equal("False", result["kept"]);
        }

        // A bar of the dock manager other than the default one holds a single tab; UpdateBarsForItem (MainRibbonForm.DockItems.cs)
        // closes it, and the bar left empty leaves the manager's bars while they are being walked.
        private static void CloseOnlyTabOfExtraBar(RibbonJob job)
        {
            var manager = (DotNetBarManager)job.Get("barManager");
            var bar = new Bar();
            var item = new DockContainerItem();
            bar.Items.Add(item);
            manager.AddBar(bar);
            job.Fact("added", manager.Bars.Contains(bar));
            job.Call(job.Form, "UpdateBarsForItem", item);
            job.Fact("kept", manager.Bars.Contains(bar));
        }

        [Fact]
        public void ProgressSetFromAnotherThread_KeepsTheProgressItemShownWithItsValues()
        {
            JobResult result = fixture.Run(nameof(SetProgressFromWorker));
            Assert.Null(result.Failure);
            Assert.Equal("True", result["ended"]);
            Assert.Equal("True", result["visible"]);
            Assert.Equal("3", result["value"]);
            Assert.Equal("10", result["maximum"]);
        }

        // SetProgress (MainRibbonForm.ProgressBar.cs) called off the window's thread hands its values to the window's thread
        // through a window message; the progress item stays shown with them.
        private static void SetProgressFromWorker(RibbonJob job)
        {
            var progress = (ProgressBarItem)job.Get("ProgressItem");
            int maximum = progress.Maximum;
            job.Call(job.Form, "ShowProgressBar");
            var worker = new Thread(() =>
            {
                try { job.Call(job.Form, "SetProgress", 3, 10); }
                catch (System.Exception ex) { job.Result.Failure = ex.ToString(); }
            }) { IsBackground = true };
            worker.Start();
            job.Fact("ended", job.WaitFor(() => !worker.IsAlive, 30));
            job.Fact("visible", progress.Visible);
            job.Fact("value", progress.Value);
            job.Fact("maximum", progress.Maximum);
            job.Call(job.Form, "HideProgressBar");
            progress.Maximum = maximum;
        }
    }
}
