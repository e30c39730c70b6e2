/*
 * Sets the Y-axis range of a results chart and recolours its text. SetScaleBreak reads only the
 * first chart area and the first series: it takes the extremes of the points and of any Y strip
 * lines, then pads them and enforces minimum bounds and span. FontColor applies one colour to
 * every axis, strip line, legend, series label and title of the form's Chart.
 */
namespace beeOptimizer
{
    using fenviLin;
    using calneVo;
    using beeUI;
    using beeUserFunctionManager;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;
    using DevComponents.Instrumentation;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Nevron.Chart;
    using Nevron.Chart.WinForm;
    using Nevron.UI.WinForm.Controls;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DevComponents.AdvTree;

    public partial class ResultAnalyzer
        : RibbonForm
    {
        public static void SetScaleBreak(Chart Chart)
        {
            // Without an area, a series or a point there is nothing to scale, so the axis is left
            // as it is.
            if (Chart.ChartAreas.Count < 1 || Chart.Series.Count < 1 || Chart.Series[0].Points.Count < 1)
            {
                return;
            }
            double Max = Enumerable.Max<DataPoint>(Chart.Series[0].Points, new Func<DataPoint, double>(GetPointMaximum));
            double Min = Enumerable.Min<DataPoint>(Chart.Series[0].Points, new Func<DataPoint, double>(GetPointMinimum));
            // Starts at double.MaxValue so that, with no strip lines, the point minimum always
            // wins the comparison below.
            double Minimum = double.MaxValue;
            if (Chart.ChartAreas[0].AxisY.StripLines.Count > 0)
            {
                Minimum = Enumerable.Min<StripLine>(Chart.ChartAreas[0].AxisY.StripLines, new Func<StripLine, double>(GetStripLineValue));
            }
            double LowestValue = Conversions.ToDouble(Interaction.IIf(Min < Minimum, Min, Minimum));
            double MinMaxDif = Max - LowestValue;
            Axis y = Chart.ChartAreas[0].AxisY;
            // A spread under 0.0001 counts as flat. For example, LowestValue 5 gives the range
            // 4.75 to 5.25. That span of 0.5 is then widened to 3.75 to 6.25 at the final check.
            if ((MinMaxDif == 0.0) || (MinMaxDif < 0.0001))
            {
                if ((LowestValue == 0.0) || (Math.Abs(LowestValue) < 0.0001))
                {
                    y.Minimum = -1.0;
                    y.Maximum = 1.0;
                }
                else
                {
                    y.Minimum = LowestValue - (0.05 * Math.Abs(LowestValue));
                    y.Maximum = LowestValue + (0.05 * Math.Abs(LowestValue));
                }
            }
            else
            {
                // The data is padded by 20% of the spread below and 10% above. For example, a
                // lowest value of 50 and a maximum of 100 give a spread of 50 and an axis from 40
                // to 105.
                y.Minimum = LowestValue - (0.2 * MinMaxDif);
                y.Maximum = Max + (0.1 * MinMaxDif);
            }
            // Any bound whose magnitude is at most 1 is pushed out to -1 or +1.
            if (Math.Abs(y.Minimum) <= 1.0)
            {
                y.Minimum = -1.0;
            }
            if (Math.Abs(y.Maximum) <= 1.0)
            {
                y.Maximum = 1.0;
            }
            // A span below 1 is widened by 1 on each side.
            if (Math.Abs(y.Maximum - y.Minimum) < 1.0)
            {
                y.Minimum = y.Minimum + -1.0;
                y.Maximum = y.Maximum + 1.0;
            }
        }

        /// <summary>
        /// Every colour update goes through the form's Chart field, so other charts are not
        /// touched.
        /// </summary>
        private void FontColor(Color color)
        {
            foreach (ChartArea area in this.Chart.ChartAreas)
            {
                foreach (Axis axis in area.Axes)
                {
                    axis.TitleForeColor = color;
                    axis.LabelStyle.ForeColor = color;
                    foreach (StripLine line in axis.StripLines)
                    {
                        line.ForeColor = color;
                    }
                }
            }
            foreach (Legend legend in this.Chart.Legends)
            {
                legend.ForeColor = color;
                legend.TitleForeColor = color;
            }
            foreach (Series series in this.Chart.Series)
            {
                series.LabelForeColor = color;
            }
            foreach (Title title in this.Chart.Titles)
            {
                title.ForeColor = color;
            }
        }
    }
}
