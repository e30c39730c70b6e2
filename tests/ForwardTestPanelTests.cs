using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using IxroLio.WhatIf;
using Xunit;

namespace Tests.ForwardTestPanel
{
    // 062's forward test panel (ctlForwardTest, ForwardTestUi.ControlHelpers) in the what-if simulation window that 066's
    // workflow list opens: the curve the test runs on goes to both its curve editor and its generator preview chart.
    public class ForwardTestPanelTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static ForwardCurveSegment Segment(int day, double start, double end)
        {
            return new ForwardCurveSegment { StartDate = new DateTime(2026, 1, day), EndDate = new DateTime(2026, 1, day + 1), StartPrice = start, EndPrice = end };
        }

        [Fact]
        public void SimulationWindowShowsTheTestCurveInEditorAndChart()
        {
            var curve = new ForwardCurve();
            curve.Segments.Add(Segment(5, 100, 104));
            curve.Segments.Add(Segment(6, 104, 110));
            Form form = IxroLio.WhatIf.Forms.frmSimulation.CreateSimulationWindow(null);
            try
            {
                Control panel = form.Controls.Cast<Control>().Single(c => c.GetType().FullName == "ForwardTestUi.ControlHelpers");
                Type type = panel.GetType();
                type.GetMethod("PrepareForwardCurve", Any).Invoke(panel, new object[] { curve });

                object state = type.GetField("forwardTestState", Any).GetValue(panel);
                Control editor = (Control)state.GetType().GetField("curveEditor").GetValue(state);
                Control chart = (Control)state.GetType().GetField("Chart").GetValue(state);
                Assert.Same(curve, editor.GetType().GetProperty("Curve").GetValue(editor));
                var grid = (beeSuperGrid)editor.GetType().GetField("superGrid", Any).GetValue(editor);
                Assert.Equal(2, grid.PrimaryGrid.Rows.Count);
                Assert.Same(curve, chart.GetType().GetProperty("ForwardCurve").GetValue(chart));

                // With no strategy the curve makes no bars, so the test cannot step forward.
                Assert.False((bool)type.GetMethod("AdvanceSimulation").Invoke(panel, new object[] { true }));
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
