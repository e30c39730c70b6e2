/*
 * Holds the drawing and label state for one chart bar: its price range, time span, quantity,
 * symbol character, colors and rectangles. Index, Low, High, end time and Bounds live on a shared
 * BarRenderState object, while the rest are kept in this class's own fields. The Format methods
 * build display text from this state. Those that take a SymbolSelection return an empty string
 * when it is null. The constructor seeds the values that mark a bar as not yet filled in.
 */
using unvell.D2DLib;
using DataFeed;
using System;
using System.Globalization;
namespace ChartRendering
{
    internal sealed class SeriesBounds
    {
        private int count;
        private DateTime startTime;
        private double quantity;
        private char symbol;
        private D2DColor fillColor;
        private D2DColor lineColor;
        private D2DRect clipBounds;
        /// <summary>
        /// Setters for Index, Low, High, end time and Bounds write through to this object rather
        /// than to fields of this class.
        /// </summary>
        private CandlesPainter.BarRenderState bar;
        public int Index() { return bar.Index; }
        public void SetIndex(int a) { bar.Index = a; }
        public int Count() { return count; }
        public void SetCount(int a) { count = a; }
        public double Low() { return bar.Low; }
        public void SetLow(double a) { bar.Low = a; }
        public double High() { return bar.High; }
        public void SetHigh(double a) { bar.High = a; }
        /// <summary>
        /// Averages Low and High, so Low 10 and High 12 give 11. On a freshly constructed instance
        /// the result is NaN, because +infinity plus -infinity is NaN.
        /// </summary>
        public double Mid() { return (Low() + High()) * 0.5; }
        public DateTime EndTime() { return bar.Timestamp; }
        public void SetEndTime(DateTime a) { bar.Timestamp = a; }
        public DateTime StartTime() { return startTime; }
        public void SetStartTime(DateTime a) { startTime = a; }
        public double Quantity() { return quantity; }
        public void SetQuantity(double a) { quantity = a; }
        public char Symbol() { return symbol; }
        public void SetSymbol(char a) { symbol = a; }
        public D2DColor FillColor() { return fillColor; }
        public void SetFillColor(D2DColor a) { fillColor = a; }
        public D2DColor LineColor() { return lineColor; }
        public void SetLineColor(D2DColor a) { lineColor = a; }
        public D2DRect Bounds() { return bar.Bounds; }
        public void SetBounds(D2DRect a) { bar.Bounds = a; }
        public D2DRect ClipBounds() { return clipBounds; }
        public void SetClipBounds(D2DRect a) { clipBounds = a; }
        /// <summary>
        /// Formats the midpoint price through the selection's own price formatting.
        /// </summary>
        public string FormatPrice(SymbolSelection a)
        {
            if (((object)a) != null)
            {
                return a.GetPriceString(Mid());
            }
            else
            {
                return string.Empty;
            }
        }
        public string FormatTimestamp()
        {
            DateTime time = EndTime();
            // Fills a format string resolved at run time with the symbol as a one-character
            // string, the end time rendered in two formats, and the start time.
            return string.Format(ResourceStrings.DecodeString(null, 4, 1794150049), new string(Symbol(), 1), time.ToString(TpoProfile.ResolveString(775985671, typeof(ChartPanel), 1, null)), time.ToString(CandlesPainter.DecodeString(7, null, 1539749268, 0)), StartTime().ToString(CandlesPainter.DecodeString(12, null, 1539749276, 8)));
        }
        public string FormatVolume(SymbolSelection a)
        {
            if (((object)a) != null)
            {
                // The text is the symbol followed by the midpoint price, not the stored quantity.
                return string.Format(ChartDataLoader.LevelBucket.Decode(16902037, 6L, null, 1), (object)new string(Symbol(), 1), (object)a.GetPriceString(Mid()));
            }
            else
            {
                return string.Empty;
            }
        }
        public string FormatQuantity(SymbolSelection a)
        {
            double num;
            if (((object)a) != null)
            {
                num = a.OrdersQuantityBlockSize;
            }
            else
            {
                return string.Empty;
            }
            // The negated comparison also catches NaN. A zero, negative or NaN block size falls
            // back to 1, so quantity 3 with block 100 gives 300, and with block 0 gives 3.
            if (!(num > 0.0))
            {
                num = 1.0;
            }
            // Invariant culture keeps the number formatting independent of the machine's locale.
            return (Quantity() * num).ToString(StockChartDX.OnOrderPriceChangedEventArgs.Ⴗ(13, null, 8, 2037042857), CultureInfo.InvariantCulture);
        }
        public SeriesBounds()
        {
            bar = new CandlesPainter.BarRenderState();
            // Low starts at +infinity and High at -infinity, so any real price lies below Low and
            // above High.
            double num = double.PositiveInfinity;
            bar.Low = num;
            double num2 = double.NegativeInfinity;
            bar.High = num2;
            DateTime maxValue = DateTime.MaxValue;
            bar.Timestamp = maxValue;
            // End time starts at DateTime.MaxValue and start time at DateTime.MinValue. The NaN
            // rectangles mark the bounds as not yet set.
            startTime = DateTime.MinValue;
            symbol = 'A';
            fillColor = D2DColor.Transparent;
            lineColor = D2DColor.Transparent;
            D2DRect naN = D2DRect.NaN;
            bar.Bounds = naN;
            clipBounds = D2DRect.NaN;
        }
    }
}
