using System;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using Xunit;

namespace Tests.StepB
{
    /// <summary>Jobs of 034_beeUI: the message dialogs, the dock container items and the price cells of the grids.</summary>
    [Collection("StepB windows")]
    public class BeeUITests
    {
        [Fact]
        public void TaskMessageShowsTitleAndTextAndTerminateClosesIt()
        {
            beeDialogs.Initialize();
            Form form = beeDialogs.ShowTaskMessage("Title", "Message text", false);
            try
            {
                Assert.Equal("Title", form.Text);
                Assert.Contains(AllControls(form), c => c is Label && c.Text == "Message text");
            }
            finally
            {
                beeDialogs.Terminate();
            }
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void DockContainerItemKeepsItsIdAndNeverStoresAnEmptyOne()
        {
            var id = Guid.NewGuid();
            Assert.Equal(id, new beeDockContainerItem("name", "text", id).GUID);
            Assert.NotEqual(Guid.Empty, new beeDockContainerItem("name", "text", Guid.Empty).GUID);
            var item = new beeDockContainerItem(id) { GUID = Guid.Empty };
            Assert.NotEqual(Guid.Empty, item.GUID);
        }

        [Fact]
        public void HighlightCellMarksRiseFallAndIgnoresTextThatIsNotANumber()
        {
            var cell = new HighlightGridCell { SupportsNeutral = true };
            cell.Value = 10.0;
            Assert.Equal(PriceGridCell.HighlighStatus.NEUTRAL, cell.HighlightStatus);
            cell.Value = 11.5;
            Assert.Equal(PriceGridCell.HighlighStatus.UP, cell.HighlightStatus);
            cell.Value = 9.0;
            Assert.Equal(PriceGridCell.HighlighStatus.DOWN, cell.HighlightStatus);
            cell.Value = "not a number";
            Assert.Equal(PriceGridCell.HighlighStatus.DOWN, cell.HighlightStatus);
            Assert.Equal(9.0, cell.PreviousValue);
        }

        static Control[] AllControls(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
    }
}
