using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.WhatIf;
using Xunit;

namespace Tests.ForwardCurveEditor
{
    // 062's forward curve editor (App.ForwardCurves.ControlHelpers, the simulation panel's curveEditor): it lists a
    // forward curve's segments one row each and deletes the selected segment, joining its neighbours' prices.
    public class ForwardCurveEditorTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static ForwardCurveSegment Segment(int day, double start, double end)
        {
            return new ForwardCurveSegment { StartDate = new DateTime(2026, 1, day), EndDate = new DateTime(2026, 1, day + 1), StartPrice = start, EndPrice = end };
        }

        [Fact]
        public void EditorListsTheCurveAndDeletesTheSelectedSegment()
        {
            var curve = new ForwardCurve();
            curve.Segments.Add(Segment(5, 100, 104));
            curve.Segments.Add(Segment(6, 104, 110));
            curve.Segments.Add(Segment(7, 110, 107));
            Type type = typeof(ForwardCurve).Assembly.GetType("App.ForwardCurves.ControlHelpers");
            var form = new Form();
            try
            {
                var editor = (UserControl)Activator.CreateInstance(type, true);
                form.Controls.Add(editor);
                form.Show();
                type.GetProperty("Curve").SetValue(editor, curve);
                var grid = (beeSuperGrid)type.GetField("superGrid", Any).GetValue(editor);
                GridRow[] rows = grid.PrimaryGrid.Rows.Cast<GridRow>().ToArray();
                Assert.Equal(curve.Segments, rows.Select(r => r.Tag));
                GridCell start = rows[1].Cells.Cast<GridCell>().First(c => c.GridColumn.Tag is GenericColumnTag t && t.columnID.ToString() == "StartDate");
                Assert.Equal(new DateTime(2026, 1, 6).ToString(), start.Value);

                // The middle segment goes; the next one now starts where the first ends.
                start.IsSelected = true;
                type.GetMethod("DeleteSegmentFromGrid").Invoke(editor, null);
                Assert.Equal(2, curve.Segments.Count);
                Assert.Equal(104, curve.Segments[1].StartPrice);
                Assert.Equal(2, grid.PrimaryGrid.Rows.Count);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
