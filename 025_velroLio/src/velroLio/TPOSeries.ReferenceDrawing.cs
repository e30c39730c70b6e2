/*
 * Draws the price-anchored overlays of one TPO profile group: reference lines, volume bars,
 * initial balance and open range rectangles, and their price labels. Horizontal positions are
 * fractions of info.Duration added to a left pixel offset, and vertical positions are prices.
 * Rectangles are built by converting both corners through TransformPoint and painting with
 * NGraphics. The initial balance and open range methods replace unset bounds with bar data and
 * write them back into info, so later draws see the defaulted values. FormatPrice supplies the
 * label text for initial balance bounds, and DrawPriceLabel draws the labels.
 */
using App.Formatting;
using DataFeed;
using Nevron.Chart;
using Nevron.GraphicsCore;
using System;
using System.Drawing;
using System.Globalization;

namespace velroLio
{
   public partial class TPOSeries : INCustomSeriesCallback
   {
      /// <summary>
      /// Draws one price label per enabled entry in options.ReferenceLines, all in
      /// ReferenceLinesColor; disabled entries are skipped and an empty list draws nothing.
      /// </summary>
      private void DrawReferenceLines(TPOProfitGroupInfo info, NChartRenderingContext2D context, NGraphics g, int left)
      {
         foreach (TPOOptionsReferenceLine referenceLine in this.options.ReferenceLines)
         {
            if (referenceLine.IsEnabled)
            {
               // The label is anchored half a price step above the line's price, the middle of
               // that price level's row, since levels span price to price plus one step.
               double ySupport = referenceLine.Price + this.options.MinPriceStepReal / 2.0;
               // Example: left 100, Duration 60, topMargin 0.1 and volumeShare 0.25 give lineStart
               // 106 and lineEnd 145, which ends the line where the volume column begins.
               double lineStart = left + this.geometry.topMargin * info.Duration;
               double lineEnd = left + (1.0 - this.geometry.volumeShare) * info.Duration;
               double num = referenceLine.Price;
               // Without a chart, selection or symbol selection, the raw configured price is shown
               // unchanged; otherwise it is first passed through Quadrant.RoundToTick.
               if (this.chart != null && this.chart.Selection != null && this.chart.Selection.SymbolSelection != null)
                  num = Quadrant.RoundToTick(this.chart.Selection.SymbolSelection, num, 938, 1015);
               // InvariantCulture keeps the decimal separator the same on every locale.
               string text1 = num.ToString(KeyResolver.DecodeString(75000620, '±', 2), CultureInfo.InvariantCulture);
               string label = referenceLine.Label;
               this.DrawPriceLabel(info, g, context, lineStart, lineEnd, ySupport, text1, label, this.options.ReferenceLinesColor);
            }
         }
      }

      /// <summary>
      /// Paints one horizontal volume bar for a price level, one price step tall, with a length
      /// proportional to plevel.NormVolume.
      /// </summary>
      private void DrawVolumeBar(TPOProfitGroupInfo info, NGraphics g, TPOPriceLevelGroupInfo plevel, double price, int xx)
      {
         Color volumeColor = this.options.VolumeColor;
         double min;
         double max;
         // When the overlay flag is off, the bar grows from the top margin across the space left
         // of the volume column. When it is on, the bar sits inside the volume column, after the
         // spacing gap.
         if (!this.options.IsVolumeBarOverlayVisible)
         {
            min = xx + this.geometry.topMargin * info.Duration;
            // Example: xx 100, Duration 60, topMargin 0.1, volumeShare 0.25, NormVolume 0.5 give
            // min 106 and max 106 + 0.5 × 0.65 × 60 = 125.5.
            max = min + plevel.NormVolume * (1.0 - this.geometry.topMargin - this.geometry.volumeShare) * info.Duration;
         }
         else
         {
            // Example with spacing 0.05: min = 100 + 0.8 × 60 = 148 and max = 148 + 0.2 × 0.5 × 60
            // = 154.
            min = xx + (1.0 - this.geometry.volumeShare + this.geometry.spacing) * info.Duration;
            max = min + (this.geometry.volumeShare - this.geometry.spacing) * plevel.NormVolume * info.Duration;
         }
         // Zero stroke width, so the fill alone gives the bar's look.
         NStrokeStyle stroke = new NStrokeStyle(0.0f, volumeColor);
         NPointF p1 = new NPointF();
         this.TransformPoint(new NVector2DD(min, price), ref p1, true);
         NPointF p2 = new NPointF();
         // The step is rounded to six decimals before it is added, so the bar's top edge lands on
         // the next level's price.
         this.TransformPoint(new NVector2DD(max, price + Math.Round(this.options.MinPriceStepReal, 6, MidpointRounding.AwayFromZero)), ref p2, true);
         // The higher price gives the smaller Y, so p2 supplies the top edge. The 1-pixel top and
         // 2-pixel height trims leave a gap between bars of adjacent levels.
         NRectangleF rect = new NRectangleF()
         {
            X = p1.X + 2f,
            Y = p2.Y + 1f,
            Width = p2.X - p1.X,
            Height = p1.Y - p2.Y - 2f
         };
         NColorFillStyle fillStyle = new NColorFillStyle(volumeColor);
         g.PaintRectangle(fillStyle, stroke, rect);
      }

      /// <summary>
      /// Fills and outlines, in one color, the rectangle between two x positions and two prices.
      /// The top price must be the higher one for the height to come out positive.
      /// </summary>
      private void DrawRectangle(
        TPOProfitGroupInfo info,
        NGraphics widget,
        double left,
        double right,
        double bottom,
        double top,
        System.Drawing.Color color)
      {
         NStrokeStyle stroke = new NStrokeStyle(1f, color);
         NPointF p1 = new NPointF();
         this.TransformPoint(new NVector2DD(left, bottom), ref p1, true);
         NPointF p2 = new NPointF();
         this.TransformPoint(new NVector2DD(right, top), ref p2, true);
         NRectangleF rect = new NRectangleF()
         {
            X = p1.X,
            Y = p2.Y,
            Width = p2.X - p1.X,
            Height = p1.Y - p2.Y
         };
         NColorFillStyle nfillStyle = new NColorFillStyle(color);
         widget.PaintRectangle(nfillStyle, stroke, rect);
      }

      /// <summary>
      /// Same mapping as DrawRectangle, but the rectangle is shrunk by 2 pixels on the left and 1
      /// pixel at top and bottom so neighbouring cells don't touch.
      /// </summary>
      private void DrawInsetRectangle(
        TPOProfitGroupInfo info,
        NGraphics widget,
        double left,
        double right,
        double bottom,
        double top,
        System.Drawing.Color color)
      {
         NStrokeStyle nstrokeStyle = new NStrokeStyle(1f, color);
         NPointF p1 = new NPointF();
         this.TransformPoint(new NVector2DD(left, bottom), ref p1, true);
         NPointF p2 = new NPointF();
         this.TransformPoint(new NVector2DD(right, top), ref p2, true);
         NRectangleF rect = new NRectangleF()
         {
            X = p1.X + 2f,
            Y = p2.Y + 1f,
            Width = p2.X - p1.X - 2f,
            Height = p1.Y - p2.Y - 2f
         };
         NColorFillStyle nfillStyle = new NColorFillStyle(color);
         widget.PaintRectangle(nfillStyle, nstrokeStyle, rect);
      }

      /// <summary>
      /// Builds the label text for a price. It starts from 5 digits and, when a symbol selection is
      /// available and the tick check passes, takes the digit count from the tick and adjusts the
      /// price with SerializationSupport.ClampValue.
      /// </summary>
      private string FormatPrice(double price)
      {
         int length = 5;
         if (this.chart != null && this.chart.Selection != null && this.chart.Selection.SymbolSelection != null)
         {
            double tick = Dimensions.GetMinTickValue(this.chart.Selection.SymbolSelection, price, 962, 1008);
            if (TPOViewPoint.IsInvalidPrice(tick, 498, 'Ǒ'))
            {
               length = TpoOptionsPanel.CountDecimalDigits(tick, 993, 'Ϝ');
               price = SerializationSupport.ClampValue(price, tick, '©', 'ß');
            }
         }
         // This looked-up format is used only when length ends at zero or below; any positive
         // count builds a prefix plus that many optional '#' digit placeholders.
         string format = TpoOptionsPanel2.LookupString(null, 1327381885, null, 7);
         if (length > 0)
            format = ChartOptionsForm.DecodeString('[', 6, 1082194992, 5) + new string('#', length);
         return price.ToString(format, CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// Draws the initial balance as a narrow band starting at secondaryWidth and labelGap wide,
      /// then labels its low and high at the left of the volume column unless HideIBLabels is set.
      /// </summary>
      private void DrawInitialBalance(
        TPOProfitGroupInfo info,
        NGraphics me,
        NChartRenderingContext2D context,
        int left)
      {
         double num1 = left + this.geometry.secondaryWidth * info.Duration;
         double num2 = num1 + this.geometry.labelGap * info.Duration;
         // Values below double.Epsilon count as unset. They fall back to the group bar's high and
         // low and are stored back into info.InitialBalance.
         if (info.InitialBalance.High < double.Epsilon)
            info.InitialBalance.High = info.Bar.High;
         if (info.InitialBalance.Low < double.Epsilon)
            info.InitialBalance.Low = info.Bar.Low;
         double low = info.InitialBalance.Low;
         // One price step is added so the band covers the high's own row, not just up to its lower
         // edge.
         double bottom = info.InitialBalance.High + this.options.MinPriceStepReal;
         this.DrawRectangle(info, me, num1, num2, low, bottom, this.options.InitialBalanceColor);
         if (!this.options.HideIBLabels)
         {
            double ret = 1.0 - this.geometry.volumeShare;
            string text1 = this.FormatPrice(info.InitialBalance.Low);
            string text2 = this.FormatPrice(info.InitialBalance.High);
            // Labels span from the band's left edge to the start of the volume column, as with the
            // reference lines.
            double top = left + ret * info.Duration;
            this.DrawPriceLabel(info, me, context, num1, top, low, text1, string.Empty, this.options.InitialBalanceColor);
            this.DrawPriceLabel(info, me, context, num1, top, bottom, text2, string.Empty, this.options.InitialBalanceColor);
         }
      }

      /// <summary>
      /// Same steps as DrawInitialBalance, applied to InitialBalance1 with its band filled in
      /// InitialBalance1Color.
      /// </summary>
      private void DrawInitialBalance1(
        TPOProfitGroupInfo info,
        NGraphics me,
        NChartRenderingContext2D context,
        int left)
      {
         double num1 = left + this.geometry.secondaryWidth * info.Duration;
         double num2 = num1 + this.geometry.labelGap * info.Duration;
         if (info.InitialBalance1.High < double.Epsilon)
            info.InitialBalance1.High = info.Bar.High;
         if (info.InitialBalance1.Low < double.Epsilon)
            info.InitialBalance1.Low = info.Bar.Low;
         double low = info.InitialBalance1.Low;
         double num3 = info.InitialBalance1.High + this.options.MinPriceStepReal;
         this.DrawRectangle(info, me, num1, num2, low, num3, this.options.InitialBalance1Color);
         if (!this.options.HideIBLabels)
         {
            double ret = 1.0 - this.geometry.volumeShare;
            string text1 = this.FormatPrice(info.InitialBalance1.Low);
            string text2 = this.FormatPrice(info.InitialBalance1.High);
            double top = left + ret * info.Duration;
            this.DrawPriceLabel(info, me, context, num1, top, low, text1, string.Empty, this.options.InitialBalanceColor);
            this.DrawPriceLabel(info, me, context, num1, top, num3, text2, string.Empty, this.options.InitialBalanceColor);
         }
      }

      /// <summary>
      /// Same steps as DrawInitialBalance, applied to InitialBalance2 with its band filled in
      /// InitialBalance2Color.
      /// </summary>
      private void DrawInitialBalance2(
        TPOProfitGroupInfo info,
        NGraphics me,
        NChartRenderingContext2D context,
        int left)
      {
         double num1 = left + this.geometry.secondaryWidth * info.Duration;
         double num2 = num1 + this.geometry.labelGap * info.Duration;
         if (info.InitialBalance2.High < double.Epsilon)
            info.InitialBalance2.High = info.Bar.High;
         if (info.InitialBalance2.Low < double.Epsilon)
            info.InitialBalance2.Low = info.Bar.Low;
         double low = info.InitialBalance2.Low;
         double num3 = info.InitialBalance2.High + this.options.MinPriceStepReal;
         this.DrawRectangle(info, me, num1, num2, low, num3, this.options.InitialBalance2Color);
         if (!this.options.HideIBLabels)
         {
            double ret = 1.0 - this.geometry.volumeShare;
            string text1 = this.FormatPrice(info.InitialBalance2.Low);
            string text2 = this.FormatPrice(info.InitialBalance2.High);
            double top = left + ret * info.Duration;
            this.DrawPriceLabel(info, me, context, num1, top, low, text1, string.Empty, this.options.InitialBalanceColor);
            this.DrawPriceLabel(info, me, context, num1, top, num3, text2, string.Empty, this.options.InitialBalanceColor);
         }
      }

      /// <summary>
      /// Same steps as DrawInitialBalance, applied to InitialBalance3 with its band filled in
      /// InitialBalance3Color.
      /// </summary>
      private void DrawInitialBalance3(
        TPOProfitGroupInfo info,
        NGraphics me,
        NChartRenderingContext2D context,
        int left)
      {
         double num1 = left + this.geometry.secondaryWidth * info.Duration;
         double num2 = num1 + this.geometry.labelGap * info.Duration;
         if (info.InitialBalance3.High < double.Epsilon)
            info.InitialBalance3.High = info.Bar.High;
         if (info.InitialBalance3.Low < double.Epsilon)
            info.InitialBalance3.Low = info.Bar.Low;
         double low = info.InitialBalance3.Low;
         double ret = info.InitialBalance3.High + this.options.MinPriceStepReal;
         this.DrawRectangle(info, me, num1, num2, low, ret, this.options.InitialBalance3Color);
         if (!this.options.HideIBLabels)
         {
            double num3 = 1.0 - this.geometry.volumeShare;
            string text1 = this.FormatPrice(info.InitialBalance3.Low);
            string text2 = this.FormatPrice(info.InitialBalance3.High);
            double top = left + num3 * info.Duration;
            this.DrawPriceLabel(info, me, context, num1, top, low, text1, string.Empty, this.options.InitialBalanceColor);
            this.DrawPriceLabel(info, me, context, num1, top, ret, text2, string.Empty, this.options.InitialBalanceColor);
         }
      }

      /// <summary>
      /// Draws the open range band at the same x position as the initial balance band, with no
      /// labels.
      /// </summary>
      private void DrawOpenRange(TPOProfitGroupInfo info, NGraphics me, int left)
      {
         double num1 = left + this.geometry.secondaryWidth * info.Duration;
         double num2 = num1 + this.geometry.labelGap * info.Duration;
         // Unset bounds are filled from the first period's bar only when info.FirstInfo and its
         // Bar exist; otherwise the stored values are drawn as they are.
         if (info.OpenRange.High < double.Epsilon && info.FirstInfo != null && info.FirstInfo.Bar != null)
            info.OpenRange.High = info.FirstInfo.Bar.High;
         if (info.OpenRange.Low < double.Epsilon && info.FirstInfo != null && info.FirstInfo.Bar != null)
            info.OpenRange.Low = info.FirstInfo.Bar.Low;
         double low = info.OpenRange.Low;
         // Unlike the initial balance, no price step is added here, so the band's top edge sits
         // exactly at the open range high.
         double bottom = info.OpenRange.High;
         this.DrawRectangle(info, me, num1, num2, low, bottom, this.options.OpenRangeColor);
      }
   }
}
