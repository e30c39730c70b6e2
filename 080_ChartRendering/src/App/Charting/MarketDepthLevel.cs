/*
 * Holds one market depth price level: price, size, offer count and index. A NaN price, a NaN size
 * or a negative offer count marks the level as empty. Reset puts the level in that state, LoadFrom
 * merges only the valid values from a feed item, and CopyFrom duplicates another level.
 */
using System.Runtime.CompilerServices;
using DataFeed;

namespace App.Charting
{
    internal sealed class MarketDepthLevel
    {
        public int Index;
        public int Offers;
        public double Price;
        public double Size;

        public void CopyFrom(MarketDepthLevel spanelBarIndexValue)
         {
            Price = spanelBarIndexValue.Price;
            Size = spanelBarIndexValue.Size;
            Offers = spanelBarIndexValue.Offers;
            Index = spanelBarIndexValue.Index;
        }
        public void LoadFrom(MarketDepthItem marketDepthItem)
        {
            if (marketDepthItem == null) 
                return;

            // An invalid incoming value leaves the current field unchanged, and Index is never
            // touched here.
            if (!double.IsNaN(marketDepthItem.Price))
                Price = marketDepthItem.Price;
            if (!double.IsNaN(marketDepthItem.Size))
                Size = marketDepthItem.Size;
            if (marketDepthItem.Offers >= 0)
                Offers = marketDepthItem.Offers;
        }

        public void Reset()
        {
            Offers = int.MinValue;
            Price = double.NaN;
            Size = double.NaN;
        }

        public bool IsEmpty()
        {
            return double.IsNaN(Price) || double.IsNaN(Size) || Offers < 0;
        }
    }
}
