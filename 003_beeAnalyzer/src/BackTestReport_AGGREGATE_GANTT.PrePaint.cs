/*
 * Labels each point of a chart's "GANTT" series with a percentage during chart-area pre-paint.
 * Each pass first removes the untagged annotations left by the previous pass from the chart that
 * GetChart returns. It then adds one rectangle annotation for each point tagged with TagPerPoints.
 * Each annotation's height comes from the axis span, and its colours come from the current style's
 * canvas luminance. The first point's Duration is the base for every percentage, so that point is
 * handled before the loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
  public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
  {
    
    private void chart2_PrePaint(object sender, ChartPaintEventArgs e)
    {
      ChartArea area;
      Series serie = null;
      MyChart chrt;
      // PrePaint fires for several chart elements, so work happens only once the chart area itself
      // is being painted.
      if (!(e.ChartElement is ChartArea))
      {
        return;
      }
      area = (ChartArea)e.ChartElement;
      if (!(sender is MyChart))
      {
        return;
      }
      chrt = (MyChart)sender;
      bool found = false;
      foreach (var singleserie in chrt.Series)
      {
        // The comparison is case-sensitive, so a series named "gantt" would not match.
        if (Operators.CompareString(singleserie.Name, "GANTT", false) == 0)
        {
          found = true;
          serie = singleserie;
          break;
        }
      }
      // Returning on an empty series also keeps the point count used as a divisor further down
      // from being zero.
      if (!found || serie.Points.Count == 0)
      {
        return;
      }
      // Annotations added below have no Tag, so this removal stops them from piling up on every
      // repaint, while tagged annotations survive. They are collected first because removing
      // inside the foreach would change the collection being enumerated.
      var tagobjects = new List<Annotation>();
      foreach (var tagnobj in GetChart().Annotations)
      {
        if (Information.IsNothing(tagnobj.Tag))
        {
          tagobjects.Add(tagnobj);
        }
      }
      foreach (var tagobj in tagobjects)
      {
        GetChart().Annotations.Remove(tagobj);
      }
      tagobjects.Clear();

      double maxXValue = area.AxisX.Maximum - 1d;
      double minXValue = area.AxisX.Minimum;
      float maxXConvertedPos = (float)e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, maxXValue);
      float minXConvertedPos = (float)e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, minXValue);
      int pointsnu = serie.Points.Count;
      // Each bar gets 80% of an equal share of the axis span, and half of that is used. For
      // example, positions 10 and 90 with 4 points give 80 / 4 = 20, then 20 × 0.8 / 2 = 8.
      double barchartHeight = Math.Abs((maxXConvertedPos - minXConvertedPos) / pointsnu) * 0.8d / 2.0d;

      var firstpoint = serie.Points[0];
      if (Information.IsNothing(firstpoint))
      {
        return;
      }
      if (Information.IsNothing(firstpoint.Tag) || !(firstpoint.Tag is TagPerPoints))
      {
        return;
      }
      var firsttag = (TagPerPoints)firstpoint.Tag;
      string firstDuration = Conversions.ToString(firsttag.MyTimePeriodCollection.Duration.TotalMilliseconds);
      string firstTotalDuration = Conversions.ToString(firsttag.MyTimePeriodCollection.TotalDuration.TotalMilliseconds);
      double firstDurationPerc;
      // A zero or near-zero Duration yields 0% instead of a division. Otherwise, for example,
      // TotalDuration 1000 ms over Duration 4000 ms gives 25.00%.
      if (Conversions.ToDouble(firstDuration) <= double.Epsilon)
      {
        firstDurationPerc = 0d;
      }
      else
      {
        firstDurationPerc = Conversions.ToDouble(firstTotalDuration) / Conversions.ToDouble(firstDuration) * 100d;
      }
      double firstYPointValue = firstpoint.YValues[0];
      double firstXPointValue = firstpoint.XValue;
      var firstTextAnnotation = new PointF();
      // The Y-axis position supplies the horizontal coordinate and the X-axis position the
      // vertical one, matching the swap used for every point.
      firstTextAnnotation.X = (float)e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.Y, firstYPointValue);
      firstTextAnnotation.Y = (float)e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, firstXPointValue);
      string firstLabelText = firstDurationPerc.ToString("N2") + "%";
      var semiTransparentColor = StyleManager.MetroColorGeneratorParameters;
      // A luminance above 127 means a light canvas, which gets a light grey box with black text.
      // Darker canvases get a dark box with white text, and both boxes use alpha 200.
      int new_res = calneVo.Extensions.Luminance(semiTransparentColor.CanvasColor);
      var backColor = new_res > 127 ? Color.FromArgb(200, 215, 215, 215) : Color.FromArgb(200, 40, 40, 40);
      var perfColor = new_res > 127 ? Color.Black : Color.White;
      var firstAnnot = new RectangleAnnotation();
      firstAnnot.Text = firstLabelText;
      firstAnnot.Font = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Bold);
      firstAnnot.BackGradientStyle = GradientStyle.DiagonalLeft;
      firstAnnot.BackColor = backColor;
      firstAnnot.BackSecondaryColor = backColor;
      firstAnnot.LineColor = perfColor;
      firstAnnot.ForeColor = perfColor;
      firstAnnot.Height = barchartHeight;
      firstAnnot.X = (double)firstTextAnnotation.X;
      firstAnnot.Y = (double)firstTextAnnotation.Y;
      GetChart().Annotations.Add(firstAnnot);

      int lastIndex = serie.Points.Count - 1;
      // The loop starts at index 1 because the first point is already labelled above. Points
      // without a TagPerPoints tag get no label.
      for (int index = 1; index <= lastIndex; index++)
      {
        var point = serie.Points[index];
        if (Information.IsNothing(point))
        {
          continue;
        }

        if (Information.IsNothing(point.Tag) || !(point.Tag is TagPerPoints))
        {
          continue;
        }

        var tagpoint = (TagPerPoints)point.Tag;
        string startDuration = Conversions.ToString(tagpoint.MyTimePeriodCollection.Duration.TotalMilliseconds);
        string startTotalDuration = Conversions.ToString(tagpoint.MyTimePeriodCollection.TotalDuration.TotalMilliseconds);
        double weightedVal;
        if (Conversions.ToDouble(startDuration) <= double.Epsilon)
        {
          weightedVal = 0d;
        }
        else
        {
          // Each later point is expressed against the first point's Duration rather than its own,
          // so all labels share one base.
          weightedVal = Conversions.ToDouble(startTotalDuration) / Conversions.ToDouble(firstDuration) * 100d;
        }
        double yPointValue = point.YValues[0];
        double xPointValue = point.XValue;
        float yConvertedPoint = (float)e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.Y, yPointValue);
        float xConvertedPoint = (float)e.ChartGraphics.GetPositionFromAxis(area.Name, AxisName.X, xPointValue);
        var xyTextAnnotation = new PointF();
        xyTextAnnotation.X = yConvertedPoint;
        xyTextAnnotation.Y = xConvertedPoint;
        string labelText = weightedVal.ToString("N2") + "%";
        var txtAnnot = new RectangleAnnotation();
        txtAnnot.Text = labelText;
        txtAnnot.Font = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Bold);
        txtAnnot.BackGradientStyle = GradientStyle.DiagonalLeft;
        txtAnnot.BackColor = backColor;
        txtAnnot.BackSecondaryColor = backColor;
        txtAnnot.LineColor = perfColor;
        txtAnnot.ForeColor = perfColor;
        txtAnnot.Height = barchartHeight;
        txtAnnot.X = (double)xyTextAnnotation.X;
        txtAnnot.Y = (double)xyTextAnnotation.Y;
        GetChart().Annotations.Add(txtAnnot);
      }
    }
  }
}
