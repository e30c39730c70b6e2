/*
 * Holds one trade's price, volume, direction and time, maps the direction to an image key, and
 * builds a readable summary string.
 */
namespace DataFeed
{
    using calneVo;
    using System;
    using System.Globalization;

    public class TimeAndSalesItem
    {
        public double Price;
        public double Volume;
        public TimeAndSalesDirection Direction;
        public DateTime Time;

        public string DirectionImage
        {
            get
            {
                switch (Direction)
                {
                    case TimeAndSalesDirection.BUY:
                        return "Up";
                    case TimeAndSalesDirection.SELL:
                        return "Down";
                }
                // Any direction other than BUY or SELL falls through to "Flat".
                return "Flat";
            }
        }

        /// <summary>
        /// Price and volume use the invariant culture, so the decimal separator is always a period;
        /// ".00" renders 12.5 as "12.50" and 0.5 as ".50".
        /// </summary>
        public override string ToString() =>
            string.Format(
                "Price:{0}, Volume:{1}, Time:{2}, Direction:{3}",
                Price.ToString(".00", CultureInfo.InvariantCulture),
                Volume.ToString(CultureInfo.InvariantCulture),
                Time,
                Direction.ToString());
    }
}
