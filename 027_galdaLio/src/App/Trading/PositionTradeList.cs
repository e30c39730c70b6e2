/*
 * A trade list for a position that computes unrealized profit and loss, summed transaction costs
 * and a binary round trip keyed by a type constant. CalculateUnRealizedParts zeroes the per-level
 * unrealized fields and stores the conversion factor, while CalculateUnRealized fills the matched
 * and switched values from a price. FromMemoryStream only rebuilds a list whose leading key
 * matches the one passed to SaveBinaryWriter.
 */
using galdaLio;

namespace App.Trading
{
    sealed class PositionTradeList : TradeList
	{
        /// <summary>
        /// Checked against the first Int32 when reading, so streams from other list types are
        /// rejected.
        /// </summary>
        const int BinaryKey = 625335828;

        internal PositionTradeList(Security aSecurity) : base(aSecurity) {}

        internal PositionTradeList(Security aSecurity, TradeList aDefinition) : base(aSecurity, aDefinition) {}

		bool mBusy = false;

        public override double PositionQuantity
        {
            get
            {
                // A fixed quantity, when set, takes precedence over the computed position
                // quantity.
                double? fixedQuantity = mFixedPositionQuantity;
                if (fixedQuantity.HasValue)
                    return fixedQuantity.GetValueOrDefault();
                return mPositionQuantity;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!mBusy)
                mBusy = true;

            base.Dispose(disposing);
        }

        public override void CalculateUnRealizedParts(double aExchangeCurrencyRate)
        {
            matchedUnRealized = 0;
            matchedUnRealizedOri = 0;
            matchedUnRealizedBook = 0;
            matchedUnRealizedStrategy = 0;
            matchedUnRealizedPortfolio = 0;
            switchUnRealized = 0;
            switchUnRealizedOri = 0;
            switchUnRealizedBook = 0;
            switchUnRealizedStrategy = 0;
            switchUnRealizedPortfolio = 0;

            // The stored factor is the given rate times the strategy currency rate, with a zero
            // strategy rate read as 1; for example, 1.2 with a strategy rate of 0 gives 1.2.
            exchangeCurrencyRate = aExchangeCurrencyRate;

            double ratio = 1;
            if (base.Security != null)
                ratio = base.Security.GetStrategyCurrencyExchangeRate();
            else
                ratio = 1;
            if (ratio == 0)
                ratio = 1;
            factorForTransferRatio = exchangeCurrencyRate * ratio;
        }

        public override void CalculateUnRealized(double aPriceDiff)
        {
            // A NaN price zeroes both results instead of letting NaN spread into them.
            if (double.IsNaN(aPriceDiff))
            {
                mMatchedUnRealized = 0;
                mSwitchUnRealized = 0;
                return;
            }

            double multiplyer = 0;

            if (base.Security == null)
            {
                multiplyer = 0;
            }
            else
                multiplyer = base.Security.PointValue * base.Security.LotSize * Quantity;

            // A zero multiplier, such as a missing security or zero quantity, zeroes the results
            // and skips the division by AverageLoadPricePosition.
            if (multiplyer == 0)
            {
                mMatchedUnRealized = 0;
                mSwitchUnRealized = 0;
                return;
            }

            // Example: price 110 against an average load price of 100 with quantity 5, point value 1
            // and lot size 1 gives (1.1 - 1) * 5 = 0.5.
            mMatchedUnRealized = (aPriceDiff / AverageLoadPricePosition - 1) * multiplyer;

            double ratio = 1;
            if (base.Security != null)
                ratio = base.Security.GetStrategyCurrencyExchangeRate();
            if (ratio == 0)
                ratio = 1;

            // A zero strategy rate is treated as 1, so the switched value then equals the matched
            // one.
            mSwitchUnRealized = mMatchedUnRealized * ratio;
        }

        internal override void SumTradeValues(ref double aTransactionCost, ref double aTransactionCostOri)
        {
            double pointValue = 1;
            double lotSize = 1;
            if (this.Security != null)
            {
                pointValue = Security.PointValue;
                lotSize = Security.LotSize;
            }
            // Both totals are overwritten rather than added to, so the ref inputs are ignored.
            aTransactionCost = 0;
            aTransactionCostOri = 0;
            if (null != mTrades)
            {
                foreach (Trade t in mTrades)
                {
                    // Example: quantity 2, point value 10, lot size 1 and broker costs 3 give -17,
                    // and a filled rate of 1.5 adds -25.5 to the second total.
                    double tradeCost = -t.GetQuantity()
                        * pointValue
                        * lotSize
                        + t.BrokerCosts;
                    aTransactionCost += tradeCost;
                    aTransactionCostOri +=  tradeCost * t.FilledExchangeRate;
                }
            }
        }

        internal override void WriteBinaryState(System.IO.BinaryWriter aWriter)
        {
            // Uses the same key that FromMemoryStream checks when reading back.
            SaveBinaryWriter(aWriter, BinaryKey);
        }

        internal static PositionTradeList FromMemoryStream(System.IO.MemoryStream aStream)
        {
            if (null == aStream)
            {
                return null;
            }

            // Reading restarts from the beginning whatever the stream's current position.
            aStream.Seek(0, System.IO.SeekOrigin.Begin);
            // Disposing this reader also closes the given stream, so callers can't reuse it
            // afterwards.
            using (System.IO.BinaryReader lReader = new System.IO.BinaryReader(aStream))
            {
                if (lReader.ReadInt32() != BinaryKey)
                {
                    return null;
                }
                // The second Int32 is read only to move past it, and its value is discarded.
                lReader.ReadInt32();
                // The rebuilt list has no security, so PointValue and LotSize fall back to 1 in
                // SumTradeValues.
                PositionTradeList ldefinition = new PositionTradeList(null);
                GetFromBinaryReader(lReader, ldefinition);
                return ldefinition;
            }
        }

    }
}
