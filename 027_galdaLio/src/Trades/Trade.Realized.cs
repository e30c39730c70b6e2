using System;
using System.Runtime.CompilerServices;
using galdaLio.Underlyings;

namespace galdaLio.Trades
{
    public partial class Trade
    {
        /// <summary>
        /// Gets realized PNL in settlement currency (USD,EUR, etc.).
        /// </summary>
        /// <returns>Realized PNL.</returns>
        public virtual double GetRealized()
        {
            if (Security == null)
            {
                return 0;
            }

            // Forwards and futures take the asset currency result, converted at the fill rate
            // only.
            if (Security is UnderlyingForward)
            {
                return this.GetRealized_AssetCurrency() * FilledExchangeRate;
            }

            if (Security is UnderlyingFuture)
            {
                return this.GetRealized_AssetCurrency() * FilledExchangeRate;
            }

            if (Security is UnderlyingFutureFendetix)
                return this.GetRealized_AssetCurrency() * FilledExchangeRate;

            double filledQuantity = this.GetFilledQuantity();

            if (Math.Abs(filledQuantity) < double.Epsilon)
            {
                filledQuantity = this.Quantity;
            }

            if (Math.Abs(filledQuantity) < double.Epsilon)
            {
                return 0;
            }

            if (Math.Abs(PrevQuantity) < double.Epsilon)
            {
                return 0;
            }

            if (filledQuantity > 0 && PrevQuantity > 0)
            {
                return 0;
            }

            if (filledQuantity < 0 && PrevQuantity < 0)
            {
                return 0;
            }

            double filledPrice = GetFilledPrice();

            double lesserPositionQuantity = -filledQuantity;

            if (Math.Abs(PrevQuantity) < Math.Abs(lesserPositionQuantity))
            {
                lesserPositionQuantity = PrevQuantity;
            }

            // The cost basis is converted at PrevMeanExchangeRate and the proceeds at
            // FilledExchangeRate, so an exchange rate move is included. With size 4, fill 7,
            // average 5, PointValue * LotSize 1, filled rate 1.1 and mean rate 1.0, the result is
            // 30.8 - 20 = 10.8.
            double prevAveragePriceWCosts = lesserPositionQuantity * this.PrevAveragePrice * this.Security.PointValue * this.Security.LotSize * this.PrevMeanExchangeRate;

            return lesserPositionQuantity * filledPrice * Security.PointValue * Security.LotSize * this.FilledExchangeRate - prevAveragePriceWCosts;
        }

        /// <summary>
        /// Gets realized PNL split into its parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public virtual void GetRealizedParts(ref double totalRealized_AssetCurrency, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double bondRateoRealized)
        {
            var t = this.FilledPrice2;

            INT_GetRealizedParts(t, ref totalRealized_AssetCurrency, ref deltaRealized, ref gammaRealized, ref thetaRealized, ref vegaRealized, ref rhoRealized, ref bondRateoRealized);
        }
    }
}
