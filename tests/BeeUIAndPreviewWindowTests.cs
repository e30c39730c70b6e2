using System;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using Xunit;

namespace Tests.BeeUIAndPreviewWindow
{
    /// <summary>Jobs of 034_beeUI: the message dialogs, the dock container items and the price cells of the grids.</summary>
    [Collection("BeeUI windows")]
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

        [Fact]
        public void HighlightCellWithoutNeutralSupportMarksRiseAndFallFromTheSecondValue()
        {
            var cell = new HighlightGridCell { SupportsNeutral = false };
            cell.Value = 10.0;
            Assert.Equal(PriceGridCell.HighlighStatus.NONE, cell.HighlightStatus);
            cell.Value = 11.5;
            Assert.Equal(PriceGridCell.HighlighStatus.UP, cell.HighlightStatus);
            cell.Value = 9.0;
            Assert.Equal(PriceGridCell.HighlighStatus.DOWN, cell.HighlightStatus);
            Assert.Equal(9.0, cell.PreviousValue);
        }

        [Fact]
        public void QuantityColumnWithColoursOffGetsItsCellsBeforeTheRowIsInAGrid()
        {
            var panel = new DevComponents.DotNetBar.SuperGrid.GridPanel();
            panel.Columns.Add(new DevComponents.DotNetBar.SuperGrid.GridColumn { Tag = new GenericColumnTag { CellType = typeof(QuantityGridCell), QuantityGridCellSupportsColors = false } });
            var row = new DevComponents.DotNetBar.SuperGrid.GridRow();

            GenericColumnTag.CreateRowCells(row, panel);

            var cell = Assert.IsType<QuantityGridCell>(Assert.Single(row.Cells));
            Assert.False(cell.SupportsColors);
        }

        static Control[] AllControls(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
    }
}

namespace Tests.BeeUIAndPreviewWindow
{
    /// <summary>Job of 082_App: the preview window opens in the theme, position and size given on the command line.</summary>
    [Xunit.Collection("BeeUI windows")]
    public class PreviewAppTests
    {
        static readonly System.Type MainForm = System.Type.GetType("Forms.Styling.MainForm, 082_App", true);

        static System.Windows.Forms.Form Open(string theme, int x, int y, int width, int height)
            => (System.Windows.Forms.Form)System.Activator.CreateInstance(MainForm, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, new object[] { theme, x, y, width, height }, null);

        [Xunit.Fact]
        public void WindowTakesThemePositionAndSizeAndShowsItsSampleControls()
        {
            using (var form = Open("Office2016Dark", 20, 30, 500, 400))
            {
                Xunit.Assert.Equal(new System.Drawing.Point(20, 30), form.Location);
                Xunit.Assert.Equal(new System.Drawing.Size(500, 400), form.ClientSize);
                Xunit.Assert.Equal("Office2016Dark", DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.ThemeName);
                var grid = All(form).OfType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>().Single();
                Xunit.Assert.Equal(3, grid.PrimaryGrid.Rows.Count);
                Xunit.Assert.Contains(All(form), c => c is DevComponents.DotNetBar.ButtonX && c.Text == "ButtonX");
            }
        }

        [Xunit.Fact]
        public void BadNumbersAndUnknownThemesLeaveTheDefaults()
        {
            var tryParse = MainForm.GetMethod("TryParseInt", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).MakeGenericMethod(typeof(string));
            var args = new object[] { "12x", 7, 'a', 1 };
            Xunit.Assert.False((bool)tryParse.Invoke(null, args));
            Xunit.Assert.Equal(7, args[1]);
            using (var form = Open("NoSuchTheme", int.MinValue, 30, 500, 400))
            {
                // The form's own style manager sets its default theme (white canvas); the unknown name changes nothing.
                Xunit.Assert.Equal(System.Drawing.Color.White.ToArgb(), DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.ToArgb());
                Xunit.Assert.NotEqual(30, form.Location.Y);
                Xunit.Assert.Equal(new System.Drawing.Size(500, 400), form.ClientSize);
            }
        }

        static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control root)
            => System.Linq.Enumerable.SelectMany(System.Linq.Enumerable.Cast<System.Windows.Forms.Control>(root.Controls), c => System.Linq.Enumerable.Concat(new[] { c }, All(c)));
    }
}
