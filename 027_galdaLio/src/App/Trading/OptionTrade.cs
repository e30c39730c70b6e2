/*
 * Option trade that turns an option's strike into a notional exposure and picks its filled
 * exchange rate from the strategy's exchange settings. Both property getters fall back to defaults
 * when data is missing. Binary serialization writes a fixed tag that Deserialize checks before
 * filling a fresh instance.
 */
using System.IO;

namespace App.Trading
{
    internal sealed class OptionTrade : galdaLio.Trade
    {
        public override double NotionalExposure_SecurityCurrency
        {
            get
            {
                double num = 0.0;
                // A security that is not an Option has zero exposure.
                galdaLio.Option option = (object)this.SecurityRef as galdaLio.Option;
                if (option == null)
                    return 0.0;
                // Strike notional, e.g. strike 100, filled 2, point value 1, lot size 100 gives
                // 20000.
                num = option.Strike * this.GetFilledQuantity() * this.SecurityRef.PointValue * this.SecurityRef.LotSize;
                double undPxforNLD = this.UnderlyingNetPrice;
                // If the trade's own underlying net price fails the check and an underlying
                // exists, the underlying's mid profit/loss price is used instead.
                if (!galdaLio.FXOptionFendetixBlackScholesPutCrypto.IsValidPrice(undPxforNLD, 933, 899) && option.Underlying != null)
                    undPxforNLD = option.Underlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.Mid);
                // If no usable price is found, the undivided notional is returned; otherwise, e.g.
                // 20000 / 50 = 400.
                if (!galdaLio.FXOptionFendetixBlackScholesPutCrypto.IsValidPrice(undPxforNLD, 1001, 975))
                    return num;
                return num / undPxforNLD;
            }
        }

        public override double FilledExchangeRate
        {
            get
            {
                // With no security or strategy the rate is neutral, 1.0.
                if (this.SecurityRef == null || this.SecurityRef.Strategy == null)
                    return 1.0;
                if (this.SecurityRef.Strategy.MonetaryExchangeInfo == null)
                    return galdaLio.FXOptionFendetixBlackScholesPutCrypto.IsValidPrice(this.UnderlyingNetPrice, 332, 362) ? this.UnderlyingNetPrice : 1.0;
                // Only UNDERLYING mode takes the option's underlying net price; other modes give
                // 1.0.
                if (this.SecurityRef.Strategy.MonetaryExchangeInfo.ExchangeMode != galdaLio.StrategyMonetaryExchangeMode.UNDERLYING)
                    return 1.0;
                galdaLio.Option option = (object)this.Security as galdaLio.Option;
                return option != null ? option.UnderlyingNetPrice : 1.0;
            }
            // Assigned values are discarded, so the rate is always derived by the getter.
            set
            {
            }
        }

        private RateParameters.DisposalState disposalState = new RateParameters.DisposalState();

        internal OptionTrade(galdaLio.Security _stock, double _requestedQuantity, 
            DataFeed.TradeLimitPrice _tradePrice, 
            double _askedplotprice = 0.0, galdaLio.OrderSource _dbCode = galdaLio.OrderSource.MANUAL) 
            : base(_stock, _requestedQuantity, _tradePrice, _askedplotprice, _dbCode)
        {
        }

        internal OptionTrade(galdaLio.Security rs, DataFeed.SingleRealMarketOrder smo)
            : base(rs, smo)
        {
        }

        internal OptionTrade(galdaLio.Trade tp)
            : base(tp)
        {
        }

        private OptionTrade()
        {
        }

        public override galdaLio.Trade CreateCopy()
        {
            OptionTrade optionTrade = new OptionTrade((galdaLio.Trade)this);
            return (galdaLio.Trade)optionTrade;
        }

        protected override void Dispose(bool disposing)
        {
            // The flag is set once, but base disposal runs on every call.
            if (!this.disposalState.IsDisposed)
            {
                this.disposalState.IsDisposed = true;
            }
            base.Dispose(disposing);
        }

        public void ReleaseResources()
        {
            this.Dispose(true);
        }

        internal override void Serialize(BinaryWriter aWriter)
        {
            // Deserialize accepts only streams that start with this same tag.
            this.WriteWithVersion(aWriter, 996239644);
        }

        internal static OptionTrade Deserialize(MemoryStream memStream)
        {
            galdaLio.Trade trade = (galdaLio.Trade)null;
            if (memStream != null)
            {
                // Rewinds the stream so the tag is read first, whatever its current position.
                memStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader((Stream)memStream))
                {
                    if (binaryReader.ReadInt32() != 996239644)
                        return (OptionTrade)null;
                    trade = (galdaLio.Trade)new OptionTrade();
                    // The field count that follows the tag tells ReadFields how many fields to
                    // read.
                    int numOfProps = binaryReader.ReadInt32();
                    galdaLio.Trade.ReadFields(binaryReader, (OptionTrade)trade, numOfProps);
                }
            }
            // A null stream yields null.
            return trade as OptionTrade;
        }
    }
}
