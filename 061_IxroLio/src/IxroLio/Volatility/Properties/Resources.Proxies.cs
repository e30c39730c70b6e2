// IxroLio.Volatility.Properties.Resources: no file of the part holds this class; written from its callers
// (ImpliedVolatilityChart2 pieces, ctlProbabilityCone.Worker). Its string table is not in the source.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Properties
{
    internal partial class Resources
    {
        internal static string LookupString(int index, object context, int key, Type anchor) => "";
        internal static void SetAnalysisDate<T0>(T0 calc, DateTime date, char key1, int key2) where T0 : elbeRen.OptionCalc => calc.AnalysisDate = date;
        internal static void SetControlForeColor<T0>(T0 control, Color color, int key1, int key2) where T0 : Control => control.ForeColor = color;
        internal static DateTime GetAcquiredDateTime<T0>(T0 surface, int key1, int key2) where T0 : beeTheoreticals.TheoreticalSurface => surface.AcquiredDateTime;
        internal static double GetStripLineOffset(StripLine stripLine, int key1, char key2) => stripLine.IntervalOffset;
        // (key1 ^ key2) 35 is the pointer's X and 36 its Y: every call site passes one of the two, in (X, Y) pairs to
        // HitTest and to position.X / position.Y (ctlVolatilityCone.CurvesAndLegend, RealTimeVolatilityPanel.Redraw, ChartPartControl.Zoom).
        internal static int GetMouseCoordinate<T0>(T0 e, int key1, int key2) where T0 : MouseEventArgs => (key1 ^ key2) == 36 ? e.Y : e.X;
    }
}
