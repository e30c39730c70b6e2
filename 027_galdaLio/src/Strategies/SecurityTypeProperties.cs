/*
 * Holds profit and loss figures, mostly in pairs for the contract currency and the asset currency,
 * as public fields that callers read and write directly. Two percentage properties derive
 * unrealized profit relative to the matching total amount. Both constructors leave every field
 * set, either through Clear or by copying another instance. Fields marked OptionalField stay zero
 * when older serialized data lacks them.
 */
using System;
using System.Runtime.Serialization;
using galdaLio.Options.FX;
using Loader;

namespace galdaLio.Strategies
{
    [Serializable]
    public partial class SecurityTypeProperties
    {
        public SecurityTypeProperties()
        {
            Clear();
        }

        /// <summary>
        /// Copies all eleven fields, and a null source yields an all-zero instance through Clear.
        /// Any new field must be added both here and in Clear, or copies and resets will leave it
        /// out.
        /// </summary>
        public SecurityTypeProperties(SecurityTypeProperties rhs)
        {
            if (rhs != null)
            {
                //
                // Asset Currency
                //
                UnRealized_AssetCurrency = rhs.UnRealized_AssetCurrency;
                Realized_AssetCurrency = rhs.Realized_AssetCurrency;
                BrokerCosts = rhs.BrokerCosts;
                Delta_AssetCurrency = rhs.Delta_AssetCurrency;
                MarkToMarket_AssetCurrency = rhs.MarkToMarket_AssetCurrency;

                //
                // Contract Currency
                //
                UnRealized = rhs.UnRealized;
                Realized = rhs.Realized;
                Delta = rhs.Delta;
                MarkToMarket = rhs.MarkToMarket;
                TotalAmount = rhs.TotalAmount;
                TotalAmount_AssetCurrency = rhs.TotalAmount_AssetCurrency;
            }
            else
                Clear();
        }

        /// <summary>
        /// Unrealized.
        /// </summary>
        public double UnRealized_AssetCurrency;

        /// <summary>
        /// Realized.
        /// </summary>
        public double Realized_AssetCurrency;

        /// <summary>
        /// Broker Costs (assetCurrency).
        /// </summary>
        public double BrokerCosts;

        /// <summary>
        /// Delta (assetCurrency).
        /// </summary>
        public double Delta_AssetCurrency;

        /// <summary>
        /// Mark to Market (assetCurrency).
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public double MarkToMarket_AssetCurrency;

        /// <summary>
        /// Unrealized.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public double UnRealized;

        /// <summary>
        /// UnRealized Percentage.
        /// </summary>
        public double UnRealizedPercent
        {
            // Returns zero when either helper check on TotalAmount holds, or when the helper's
            // magnitude is below double.Epsilon, so a zero total is never used as a divisor.
            // Otherwise a magnitude of 200 with UnRealized 25 gives 12.5.
            get
            {
                if (CustomMarketSessionTimes.IsInfinite(TotalAmount, 'Ɏ', 571))
                    return 0;
                if (FXOptionEuropeanVanillaPut.ToInt64Value(TotalAmount, '\u000E', 119))
                    return 0;
                double totalAmount = CorrelationTracker.AbsoluteValue(TotalAmount, 'f', 7);
                // double.Epsilon is the smallest positive double, so only a zero or negative
                // magnitude fails this test.
                if (totalAmount < double.Epsilon)
                    return 0;
                return UnRealized / totalAmount * 100;
            }
        }

        /// <summary>
        /// UnRealized Percentage (assetCurrency).
        /// </summary>
        public double UnRealizedPercent_AssetCurrency
        {
            // Follows the same steps as UnRealizedPercent but uses the asset-currency pair, so
            // UnRealized_AssetCurrency of -10 over a magnitude of 40 gives -25.
            get
            {
                if (CustomMarketSessionTimes.IsInfinite(TotalAmount_AssetCurrency, '*', 95))
                    return 0;
                if (FXOptionEuropeanVanillaPut.ToInt64Value(TotalAmount_AssetCurrency, 'Ƌ', 498))
                    return 0;
                double totalAmount = CorrelationTracker.AbsoluteValue(TotalAmount_AssetCurrency, 'é', 136);
                if (totalAmount < double.Epsilon)
                    return 0;
                return UnRealized_AssetCurrency / totalAmount * 100;
            }
        }

        /// <summary>
        /// Realized.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public double Realized;

        /// <summary>
        /// Delta.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public double Delta;

        /// <summary>
        /// Mark to Market.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public double MarkToMarket;

        /// <summary>
        /// Total Amount (Total Amount).
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public double TotalAmount;

        /// <summary>
        /// Total Amount (Asset's currency).
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public double TotalAmount_AssetCurrency;

        /// <summary>
        /// Zeroes every field. The default constructor calls it, and the copy constructor calls it
        /// when given null.
        /// </summary>
        public void Clear()
        {
            UnRealized_AssetCurrency = 0;
            Realized_AssetCurrency = 0;
            BrokerCosts = 0;
            Delta_AssetCurrency = 0;
            MarkToMarket_AssetCurrency = 0;
            UnRealized = 0;
            Realized = 0;
            Delta = 0;
            MarkToMarket = 0;
            TotalAmount = 0;
            TotalAmount_AssetCurrency = 0;
        }
    }
}
