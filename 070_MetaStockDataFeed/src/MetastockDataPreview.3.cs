/*
 * Restyles a chart from a SingleSignal_Chart_Settings object. It feeds the settings' background,
 * text and grid colours into helper calls per chart area, then walks the standard Chart
 * collections to recolour axis titles, labels, strip lines, legends, series labels and titles. The
 * first series gets the signal colour and the chart is refreshed. Later passes overwrite, for
 * every axis, any label colour the helper calls set earlier.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro;
using Microsoft.VisualBasic;
using App.Rendering;
using fenviLin;
using MetaStockDataFeed.My;

namespace MetaStockDataFeed
{
    public partial class MetastockDataPreview : MetroForm
    {
        /// <summary>
        /// Takes the chart and its settings; all text-like elements share v.Text_color, while grid
        /// and signal colours come from their own fields.
        /// </summary>
        internal void ApplyChartTheme(Chart e, SingleSignal_Chart_Settings v)
        {
            // The top and bottom background colours go to the same helper, top first, then the
            // gradient style call follows.
            SetChartBackColor(e, v.BackgroundTop_Color, 29, 83);
            SetChartBackColor(e, v.backgroundBottom_Color, 67, 12);
            My.Resources.immaginiBottoni.SetBackGradientStyle(e, GradientStyle.TopBottom, 'ī', 'Ō');
            // Per-area styling iterates the collection returned by the helper, not e.ChartAreas
            // directly, so its contents decide which areas get this block.
            foreach (ChartArea ChartArea in PropertyGridForm.GetChartAreas(e, 541, 623))
            {
                UiHelpers.SetBackGradient(ChartArea, GradientStyle.TopBottom, 893, '̌');
                // The whole per-area block runs only when that helper collection is non-empty; an
                // empty result skips all of it.
                if (PropertyGridForm.GetChartAreas(e, 913, 995).Count > 0)
                {
                    MyComputer.SetChartAreaBackColor(ChartArea, v.InnerBackgroundTop_color, '̖', 839);
                    MyComputer.SetChartAreaBackColor(ChartArea, v.InnerbackgroundBottom_color, 'ɚ', 520);
                    // Each of these label, tick mark and axis calls passes v.Text_color; only the
                    // helper's extra arguments differ between lines.
                    griglia.SetLabelForeColor(griglia.GetAxisLabelStyle(PropertyGridForm.GetAxis(ChartArea, 39, 43), 377, 'Ũ'), v.Text_color, 597, 562);
                    griglia.SetLabelForeColor(griglia.GetAxisLabelStyle(PropertyGridForm.GetAxis(ChartArea, 981, 987), 539, 'Ȋ'), v.Text_color, 474, 445);
                    griglia.SetLabelForeColor(griglia.GetAxisLabelStyle(PropertyGridForm.GetAxis(ChartArea, 42, 39), 816, '̡'), v.Text_color, 885, 786);
                    griglia.SetLabelForeColor(griglia.GetAxisLabelStyle(PropertyGridForm.GetAxis(ChartArea, 616, 615), 579, 'ɒ'), v.Text_color, 384, 487);
                    TagPerPoints.SetGridLineColor(ResourceStrings.GetMajorTickMark(PropertyGridForm.GetAxis(ChartArea, 872, 868), 'ͭ', '͟'), v.Text_color, 720, 667);
                    TagPerPoints.SetGridLineColor(ResourceStrings.GetMajorTickMark(PropertyGridForm.GetAxis(ChartArea, 364, 354), 'ˤ', '˖'), v.Text_color, 296, 355);
                    TagPerPoints.SetGridLineColor(ResourceStrings.GetMajorTickMark(PropertyGridForm.GetAxis(ChartArea, 461, 448), 'λ', 'Ή'), v.Text_color, 959, 1012);
                    TagPerPoints.SetGridLineColor(ResourceStrings.GetMajorTickMark(PropertyGridForm.GetAxis(ChartArea, 192, 207), '{', 'I'), v.Text_color, 399, 452);
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 794, 790), v.Text_color, 4, '`');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 759, 761), v.Text_color, 934, 'ς');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 303, 290), v.Text_color, 10, 'n');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 1022, 1009), v.Text_color, 755, 'ʗ');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 451, 463), v.Text_color, 827, '͞');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 13, 3), v.Text_color, 235, '\u008E');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 708, 713), v.Text_color, 212, '±');
                    TagPerPoints.SetAxisColors(PropertyGridForm.GetAxis(ChartArea, 748, 739), v.Text_color, 484, 'Ɓ');
                    // Grid lines take v.Grid_color rather than the text colour, and the following
                    // calls set their dash style to dotted.
                    TagPerPoints.SetGridLineColor(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 886, 890), 16, 73), v.Grid_color, 894, 821);
                    TagPerPoints.SetGridLineColor(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 1000, 998), 943, 1014), v.Grid_color, 482, 425);
                    TagPerPoints.SetGridLineColor(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 569, 564), 21, 76), v.Grid_color, 158, 213);
                    TagPerPoints.SetGridLineColor(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 392, 391), 728, 641), v.Grid_color, 11, 64);
                    My.Resources.MetaStockDataFeed.SetLineDashStyle(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 634, 630), 369, 296), ChartDashStyle.Dot, 851, '̽');
                    My.Resources.MetaStockDataFeed.SetLineDashStyle(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 347, 341), 305, 360), ChartDashStyle.Dot, 187, 'Õ');
                    My.Resources.MetaStockDataFeed.SetLineDashStyle(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 1021, 1010), 606, 519), ChartDashStyle.Dot, 4, 'j');
                    My.Resources.MetaStockDataFeed.SetLineDashStyle(TagPerPoints.GetMajorGrid(PropertyGridForm.GetAxis(ChartArea, 450, 463), 767, 678), ChartDashStyle.Dot, 121, '\u0017');
                    griglia.SetCursorLineColor(griglia.GetCursorX(ChartArea, 830, '̭'), v.Text_color, 347, 328);
                    // CursorY is set directly on the area, while CursorX goes through the helper
                    // on the previous line; both use the text colour.
                    ChartArea.CursorY.LineColor = v.Text_color;
                    // Each area's title font is rebuilt from the first area's font in e.ChartAreas
                    // with the style replaced by Bold, so e must contain at least one area. Italic
                    // or underline on that font is dropped, and every area ends up with the first
                    // area's family and size.
                    ChartArea.AxisX.TitleFont = new Font(e.ChartAreas[0].AxisX.TitleFont, FontStyle.Bold);
                    ChartArea.AxisX2.TitleFont = new Font(e.ChartAreas[0].AxisX2.TitleFont, FontStyle.Bold);
                    ChartArea.AxisY2.TitleFont = new Font(e.ChartAreas[0].AxisY2.TitleFont, FontStyle.Bold);
                    ChartArea.AxisY.TitleFont = new Font(e.ChartAreas[0].AxisY.TitleFont, FontStyle.Bold);
                }
            }
            // Makes only the first title bold, and only when one exists; the indexer would throw
            // on an empty collection.
            if (e.Titles.Count > 0)
            {
                e.Titles[0].Font = new Font(e.Titles[0].Font, FontStyle.Bold);
            }
            // Covers every area in e.ChartAreas, including any the helper loop skipped, so text
            // colours reach all axes whatever the guard decided.
            foreach (ChartArea ChartArea1 in e.ChartAreas)
            {
                int num = 0;
                // Axes holds the area's X, Y, X2 and Y2 axes, so each area is visited four times
                // here.
                Axis[] chartAreaAxes = ChartArea1.Axes;
                int length = chartAreaAxes.Length;
                while (num < length)
                {
                    Axis Axis = chartAreaAxes[num];
                    Axis.TitleForeColor = v.Text_color;
                    Axis.LabelStyle.ForeColor = v.Text_color;
                    // Strip line text takes the same colour so labels drawn on bands match the
                    // axis labels.
                    foreach (StripLine StripLine in Axis.StripLines)
                    {
                        StripLine.ForeColor = v.Text_color;
                    }
                    num = checked(num + 1);
                }
            }
            foreach (Legend Legend in e.Legends)
            {
                Legend.ForeColor = v.Text_color;
                Legend.TitleForeColor = v.Text_color;
            }
            // Only point label text is recoloured here; series line colours are left alone apart
            // from the first series below.
            foreach (Series Series in e.Series)
            {
                Series.LabelForeColor = v.Text_color;
            }
            foreach (Title Title in e.Titles)
            {
                Title.ForeColor = v.Text_color;
            }
            // Only the first series gets SignalSerie_color; with no series the colour is not
            // applied.
            if (e.Series.Count > 0)
            {
                object item = e.Series[0];
                // The null check keeps the cast from running on a null entry.
                if (!Information.IsNothing(item))
                {
                    ((Series)item).Color = v.SignalSerie_color;
                }
            }
            // Update makes the control redraw its invalidated regions right away instead of
            // waiting for the next paint.
            e.Update();
        }
    }
}
