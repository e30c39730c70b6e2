/*
 * Helpers that decorate Windows Forms charts in place: watermark-style titles tagged
 * TagPerTitle.Filigrana, dashed strip lines at a value on an axis, legend separator and text
 * items, and Y-axis label formats. Each method only changes the chart, axis or legend collection
 * passed to it and keeps no state between calls, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace beeAnalyzer
{
    public partial class Tools
    {
        public static void Chart_Insert_TradeMarkTitle(
          MyChart chart,
          Color TextColor,
          bool InsertTiker,
          string TikerText,
          int TikerFontDim = 32)
        {
            // The new title's name is a random integer from 0 to 9998.
            Title title = chart.Titles.Add(new Random().Next(0, 9999).ToString());
            // Docking goes to the first chart area only when one exists; otherwise the title docks
            // to the chart as a whole.
            if (chart.ChartAreas.Count > 0)
                title.DockedToChartArea = chart.ChartAreas[0].Name;
            title.Docking = Docking.Bottom;
            title.IsDockedInsideChartArea = true;
            title.Alignment = ContentAlignment.BottomLeft;
            title.DockingOffset = 0;
            title.Font = new Font("Calibri", 8f);
            title.Tag = TagPerTitle.Filigrana;
            title.ForeColor = TextColor;
            // The second, larger title is added only when the flag is set and the text is
            // non-empty.
            if (!InsertTiker)
                return;
            if (string.IsNullOrEmpty(TikerText))
                return;
            Title tikerTitle = new Title { Text = TikerText };
            chart.Titles.Add(tikerTitle);
            if (chart.ChartAreas.Count > 0)
                tikerTitle.DockedToChartArea = chart.ChartAreas[0].Name;
            tikerTitle.Docking = Docking.Top;
            tikerTitle.IsDockedInsideChartArea = true;
            tikerTitle.Alignment = ContentAlignment.TopLeft;
            // An alpha of 32 out of 255 keeps the text's RGB colour at about 12.5% opacity, so the
            // large bold text shows as a faint mark behind the plot.
            tikerTitle.ForeColor = Color.FromArgb(32, TextColor.R, TextColor.G, TextColor.B);
            tikerTitle.DockingOffset = 0;
            tikerTitle.Font = new Font("Calibri", TikerFontDim, FontStyle.Bold);
            tikerTitle.Tag = TagPerTitle.Filigrana;
        }

        public static void AddStripLine(
          Color StripLineColor,
          Axis axis,
          decimal Value,
          string Text,
          float CharDimension = 8.75f,
          string FontName = "Tahoma")
        {
            // A zero value adds no line, so a level at exactly zero cannot be marked with this
            // method.
            if (Value == 0M)
                return;
            StripLine stripLine = new StripLine();
            // The decimal is converted to a double because IntervalOffset is a double.
            double num = (double)Value;
            stripLine.Text = Text;
            stripLine.Font = new Font(FontName, CharDimension);
            stripLine.ForeColor = StripLineColor;
            stripLine.ToolTip = Text;
            stripLine.BackColor = StripLineColor;
            stripLine.IntervalType = DateTimeIntervalType.Auto;
            stripLine.BorderDashStyle = ChartDashStyle.Dash;
            // With Interval left at its default, the strip is drawn once at IntervalOffset, which
            // is Value in axis units, and the 0.01 width makes it a thin band.
            stripLine.IntervalOffset = num;
            stripLine.StripWidth = 0.01;
            axis.StripLines.Add(stripLine);
        }

        public static void AddLegendLine(LegendItemsCollection LIC)
        {
            LegendItem legendItem = new LegendItem();
            legendItem.ImageStyle = LegendImageStyle.Line;
            // Alpha 64 makes the separator line translucent black.
            legendItem.Color = Color.FromArgb(64, 0, 0, 0);
            legendItem.SeparatorType = LegendSeparatorStyle.GradientLine;
            legendItem.BackGradientStyle = GradientStyle.LeftRight;
            LIC.Add(legendItem);
        }

        public static void AddTextLegendItem(
          LegendItemsCollection LIC,
          string name,
          string ToolTip,
          string Testo,
          bool showMarker,
          ContentAlignment TextAlignment)
        {
            LegendItem legendItem = new LegendItem();
            legendItem.ImageStyle = LegendImageStyle.Marker;
            legendItem.Color = Color.FromArgb(255, 100, 100, 100);
            legendItem.MarkerStyle = MarkerStyle.Circle;
            legendItem.MarkerSize = 15;
            LegendCell markerCell = new LegendCell();
            markerCell.CellType = LegendCellType.SeriesSymbol;
            LegendCell textCell = new LegendCell();
            textCell.CellType = LegendCellType.Text;
            textCell.ToolTip = ToolTip;
            textCell.Name = name;
            textCell.Text = Testo;
            textCell.Alignment = TextAlignment;
            // Without the marker cell the item holds only the text cell; the SeriesSymbol cell
            // draws the grey size-15 circle set above.
            if (showMarker)
                legendItem.Cells.Add(markerCell);
            legendItem.Cells.Add(textCell);
            LIC.Add(legendItem);
        }

        internal static void SetAxisLabelFormats(Chart chart)
        {
            if (chart == null)
                return;
            // Both maxima start at negative infinity, so an axis with no Y values stays infinite
            // and its label format is left unchanged.
            double primaryMax = double.NegativeInfinity;
            double secondaryMax = double.NegativeInfinity;
            foreach (Series s in chart.Series)
            {
                // For points with Y values {3, 1250}, seriesMax ends at 1250; a series with no
                // points stays at negative infinity, which Math.Max ignores when it is merged
                // below.
                double seriesMax = double.NegativeInfinity;
                foreach (DataPoint point in s.Points)
                {
                    foreach (double d in point.YValues)
                        seriesMax = Math.Max(seriesMax, d);
                }
                // Any axis type other than Primary counts toward the secondary maximum.
                if (s.YAxisType == AxisType.Primary)
                    primaryMax = Math.Max(primaryMax, seriesMax);
                else
                    secondaryMax = Math.Max(secondaryMax, seriesMax);
            }
            foreach (ChartArea chartArea in chart.ChartAreas)
            {
                // The same formats go to every chart area, using the maxima taken over all series.
                if (!double.IsInfinity(primaryMax))
                    chartArea.AxisY.LabelStyle.Format = calneVo.Extensions.ScaleString(primaryMax, "#0", 1);
                if (!double.IsInfinity(secondaryMax))
                    chartArea.AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(secondaryMax, "0", 1);
            }
        }
    }
}
