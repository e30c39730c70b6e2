// The ribbon's items that act on the active docked panel (MainRibbonForm.GetScanner and its kin read the dock manager's
// active item), run from the window the start opens.
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Xunit;

namespace Tests.StepU033
{
    public partial class StepU033RibbonJobsTests
    {
        // Job 14: the scanner the search button docks is selected in its bar, so it is the dock manager's active item;
        // the scanner tab's periodicity item (MainRibbonForm.45.cs, PeriodicityClosure.OnTimeframeSet) finds it through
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
    }
}
