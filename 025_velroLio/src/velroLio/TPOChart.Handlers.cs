// Members of the TPO chart and its series that the tree calls but does not hold (the designer wires
// the buttons to handlers under these names; the series draws its labels and lines through them).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using Nevron.Chart;
using Nevron.GraphicsCore;

namespace velroLio
{
    public partial class TPOChart
    {
        /// <summary>Rebuilds the profiles from the points held and redraws.</summary>
        private void OnChart()
        {
            if (GroupInfo.Series != null)
                GroupInfo.Series.RecalculateSeries();
            chartControl.Refresh();
        }

        private void ApplyOptions() { OnChart(); }

        private void Recalculate() { OnChart(); }

        /// <summary>A fresh series is made when none is attached yet.</summary>
        private void PrepareSeries(ref BarSerie series)
        {
            if (GroupInfo.Series == null)
                GroupInfo.Series = new TPOSeries(this, GroupInfo.Options);
        }

        private void HandleRefreshTimerTick(object sender, EventArgs e) { OnChart(); }

        private void HandleContentAreaChanged(object sender, EventArgs e) { chartControl.Refresh(); }

        private void OnPrintButtonClick(object sender, EventArgs e) { PrintChart(); }

        private void OnExportButtonClick(object sender, EventArgs e) { SaveAsImage(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)); }

        private void OnApplyButtonClick(object sender, EventArgs e) { ApplyTemplate(); }

        private void OnCloseButtonClick(object sender, EventArgs e) { FindForm()?.Close(); }

        private void OnHelpButtonClick(object sender, EventArgs e) { AdvancedSettings(); }

        // The option buttons, in the order the designer lays them out, run the display toggles.
        private void OnOptionButton3Click(object sender, EventArgs e) { btnChart_Race_Click(sender, e); }
        private void OnOptionButton4Click(object sender, EventArgs e) { btnChart_Entry_Click(sender, e); }
        private void OnOptionButton5Click(object sender, EventArgs e) { btnChart_ACT_Click(sender, e); }
        private void OnOptionButton7Click(object sender, EventArgs e) { btnChart_Squares_Click(sender, e); }
        private void OnOptionButton9Click(object sender, EventArgs e) { btnBlock_Click(sender, e); }
        private void OnOptionButton10Click(object sender, EventArgs e) { btnChart_Grid_Click(sender, e); }
        private void OnOptionButton11Click(object sender, EventArgs e) { btnChart_Volume_Click(sender, e); }
        private void OnOptionButton12Click(object sender, EventArgs e) { btnScaleOnRight_Click(sender, e); }
        private void OnOptionButton13Click(object sender, EventArgs e) { btnChangeLetterColor_Click(sender, e); }
    }

    public partial class TPOProfitGroupInfo
    {
        /// <summary>The start of the profile on the time axis (StartAt).</summary>
        public double ProfitStart { get { return StartAt; } }
    }

    public partial class TPOPoint
    {
        /// <summary>The price a point stands at on the scale: its bar's close.</summary>
        public double Price { get { return Bar.Close; } }
    }

    public partial class TPOSeries
    {
        /// <summary>
        /// Maps a chart value (x on the profile axis, y a price) to a point on the control, linearly
        /// over the axis ranges; false when the value lies outside them and clip is set.
        /// </summary>
        private bool TransformPoint(NVector2DD value, ref NPointF point, bool clip)
        {
            NRange1DD rangeX, rangeY;
            GetAxisRanges(out rangeX, out rangeY);
            double width = Math.Max(1, chartControl.Width), height = Math.Max(1, chartControl.Height);
            double spanX = rangeX.End - rangeX.Begin, spanY = rangeY.End - rangeY.Begin;
            if (spanX <= 0 || spanY <= 0)
                return false;
            double x = Math.Max(rangeX.Begin, Math.Min(rangeX.End, value.X)), y = Math.Max(rangeY.Begin, Math.Min(rangeY.End, value.Y));
            point = new NPointF((float)((x - rangeX.Begin) / spanX * width), (float)(height - (y - rangeY.Begin) / spanY * height));
            return !clip || (x == value.X && y == value.Y);
        }

        /// <summary>A horizontal line at price from left to right, the price text at its left end and the label at its right.</summary>
        private void DrawPriceLabel(TPOProfitGroupInfo info, NGraphics graphics, NChartRenderingContext2D context, double left, double right, double price, string text, string label, Color color)
        {
            NPointF p1 = new NPointF(), p2 = new NPointF();
            TransformPoint(new NVector2DD(left, price), ref p1, false);
            TransformPoint(new NVector2DD(right, price), ref p2, false);
            graphics.PaintRectangle(new NColorFillStyle(color), null, new NRectangleF(p1.X, p1.Y, Math.Max(1f, p2.X - p1.X), 1f));
            NTextStyle style = new NTextStyle(options.LetterFont, color);
            if (!string.IsNullOrEmpty(text))
                graphics.PaintText(text, style, p1);
            if (!string.IsNullOrEmpty(label))
                graphics.PaintText(label, style, p2);
        }

        /// <summary>The selectors BuildProfiles sorts, groups and recalculates with.</summary>
        private sealed class PriceSorters
        {
            internal static readonly PriceSorters Instance = new PriceSorters();

            internal double GetPointLow(TPOPoint p) { return p.Bar.Low; }
            internal double GetPointHigh(TPOPoint p) { return p.Bar.High; }
            internal DateTime GetPointTimeTracked(TPOPoint p) { return p.Time; }
            internal TPOPointInfo GetPointInfoValue(KeyValuePair<DateTime, TPOPointInfo> pair) { return pair.Value; }
            internal DateTime GetPointInfoDate(TPOPointInfo info) { return info.Time; }
            internal DateTime GetPointInfoStamp(TPOPointInfo info) { return info.Time; }
            internal DateTime GetPointInfoMark(TPOPointInfo info) { return info.Time; }
            internal void RecalcProfitGroup(TPOProfitGroupInfo group) { group.RecalcData(); }
        }
    }
}
