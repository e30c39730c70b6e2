/*
 * Holds one price bar's high, low, open and close, plus an optional volume, as public fields set
 * directly or through the constructors, which take the prices in high, low, open, close order.
 */
namespace velroLio
{
    public partial class TPOBar
    {
        public double High;
        public double Low;
        public double Open;
        public double Close;
        public double Volume;

        public TPOBar()
        {
        }

        /// <summary>
        /// Volume stays at its default of zero here.
        /// </summary>
        public TPOBar(double high, double low, double open, double close)
        {
            High = high;
            Low = low;
            Close = close;
            Open = open;
        }

        public TPOBar(double high, double low, double open, double close, double volume)
        {
            High = high;
            Low = low;
            Close = close;
            Open = open;
            Volume = volume;
        }
    }
}
