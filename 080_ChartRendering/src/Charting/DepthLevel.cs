/*
 * Holds one market-depth level (level number, offer count, price, size) that can be copied from
 * another level, merged from a MarketDepthItem, reset to placeholder values and tested for
 * emptiness. It also nests a holder for a single Direct2D color and a struct grouping stroke,
 * spacing, color and opacity values for drawing.
 */
using DataFeed;
using System.Drawing;
using System.Runtime.InteropServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using StockChartDX.Resources;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;

namespace Charting
{
    internal sealed class DepthLevel
    {
        // One key pair takes the larger value (a lower bound, as the callers pass 0), the others the smaller.
        internal static int ClampValue(int value, int max, int key, int salt) => (key ^ salt) == 31 ? global::System.Math.Max(value, max) : global::System.Math.Min(value, max);

        public int Level;
        public int Offers;
        public double Price;
        public double Size;
        /// <summary>
        /// Copies all four fields, so the two instances hold equal values afterwards.
        /// </summary>
        public void CopyFrom(DepthLevel a)
        {
            this.Price = a.Price;
            this.Size = a.Size;
            this.Offers = a.Offers;
            this.Level = a.Level;
        }
        /// <summary>
        /// Merges field by field: price and size are overwritten only when their checks pass,
        /// offers only when non-negative, and Level is never touched, so unchanged or invalid
        /// incoming values keep the current ones; a null item changes nothing.
        /// </summary>
        public void UpdateFrom(MarketDepthItem a)
        {
            if (a == null)
            {
                return;
            }
            if (Cursors.IsValidPriceValue(AreaSeriesRenderer2.GetDepthPrice(a, 267, 283), '\u0145', 327))
            {
                this.Price = AreaSeriesRenderer2.GetDepthPrice(a, 508, 492);
            }
            if (Cursors.IsValidPriceValue(ITextEditorForm.GetItemSize(a, 1011, '\u03EF'), '\u0084', 134))
            {
                this.Size = a.Size;
            }
            if (a.Offers >= 0)
            {
                this.Offers = a.Offers;
            }
        }
        /// <summary>
        /// Marks every field except Level as unset; Level keeps its old value.
        /// </summary>
        public void Reset()
        {
            this.Offers = int.MinValue;
            this.Price = double.NaN;
            this.Size = double.NaN;
        }
        /// <summary>
        /// A level counts as empty only when neither price nor size passes the check and offers is
        /// negative, which the int.MinValue from Reset satisfies.
        /// </summary>
        public bool IsEmpty()
        {
            if (DateTimeConversions.IsSignificant(this.Price))
            {
                return false;
            }
            if (DateTimeConversions.IsSignificant(this.Size))
            {
                return false;
            }
            return this.Offers < 0;
        }

        internal sealed class ColorHolder
        {
            internal D2DColor Color;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ChartStyle
        {
            internal double Thickness;
            internal int Margin;
            internal int Padding;
            internal D2DColor FillColor;
            internal D2DColor BorderColor;
            internal D2DColor ShadowColor;
            internal D2DColor TextColor;
            internal D2DColor HighlightColor;
            internal float Opacity;
            internal D2DDashStyle StrokeStyle;
        }
    }
}
