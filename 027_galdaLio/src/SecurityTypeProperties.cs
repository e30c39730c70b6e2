/*
 * Holds a serializable set of profit-and-loss figures, most of them kept both plain and in an
 * _AssetCurrency variant, plus broker costs and total amounts. The constructors and Clear leave
 * every field either zeroed or copied. The two percent properties give unrealized P&L as a share
 * of the matching total amount. Fields marked OptionalField with a later VersionAdded may be
 * missing from older serialized data and then deserialize to zero.
 */
using App.Trading;
using System;

namespace galdaLio
{
    [Serializable()]
    public partial class SecurityTypeProperties
    {
        public double UnRealized_AssetCurrency;
        public double Realized_AssetCurrency;
        public double BrokerCosts;
        public double Delta_AssetCurrency;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        public double MarkToMarket_AssetCurrency;

        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double UnRealized;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double Realized;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double Delta;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        public double MarkToMarket;

        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        public double TotalAmount;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
        public double TotalAmount_AssetCurrency;


        public double UnRealizedPercent
        {
            get
            {
                // Returns 0 when the total fails the Underlying.IsInvalidNumber check or when the
                // transformed total is below double.Epsilon. A zero or negative total therefore
                // yields 0 instead of a division by it.
                if (Underlying.IsInvalidNumber(TotalAmount, 690, 678)) { return 0.0; }
                double A = PersistentTradeList.TransformValue(TotalAmount, 628, 'ȹ');
                if (A < double.Epsilon) { return 0.0; }

                // Example: UnRealized of 50 over a transformed total of 1000 gives 5.0.
                return UnRealized / A * 100.0;
            }
        }
        public double UnRealizedPercent_AssetCurrency
        {
            get
            {
                // Mirrors UnRealizedPercent, using the _AssetCurrency total and the _AssetCurrency
                // unrealized value.
                if (Underlying.IsInvalidNumber(TotalAmount_AssetCurrency, 639, 619)) { return 0.0; }
                double A = PersistentTradeList.TransformValue(TotalAmount_AssetCurrency, 601, 'Ȕ');
                if (A < double.Epsilon) { return 0.0; }

                return UnRealized_AssetCurrency / A * 100.0;
            }
        }

        // Constructors /////////////////////////////////////////////////////////
        public SecurityTypeProperties() 
        {
            Clear();
        }

        public SecurityTypeProperties(
            SecurityTypeProperties rhs)
        {
            // A null source gives the same all-zero state as the default constructor.
            if (rhs != null)
            {
                this.UnRealized_AssetCurrency = rhs.UnRealized_AssetCurrency;
                this.Realized_AssetCurrency = rhs.Realized_AssetCurrency;
                this.BrokerCosts = rhs.BrokerCosts;
                this.Delta_AssetCurrency = rhs.Delta_AssetCurrency;
                this.MarkToMarket_AssetCurrency = rhs.MarkToMarket_AssetCurrency;

                this.UnRealized = rhs.UnRealized;
                this.Realized = rhs.Realized;
                this.Delta = rhs.Delta;
                this.MarkToMarket = rhs.MarkToMarket;

                this.TotalAmount = rhs.TotalAmount;
                this.TotalAmount_AssetCurrency = rhs.TotalAmount_AssetCurrency;
            }
            else { Clear(); }
        } // SecurityTypeProperties(SecurityTypeProperties)

        /// <summary>
        /// Resets all eleven fields to zero. A new field has to be added both here and in the copy
        /// constructor to keep the two complete.
        /// </summary>
        public void Clear()
        {
            UnRealized_AssetCurrency = 0.0;
            Realized_AssetCurrency = 0.0;
            BrokerCosts = 0.0;
            Delta_AssetCurrency = 0.0;

            MarkToMarket_AssetCurrency = 0.0;

            UnRealized = 0.0;
            Realized = 0.0;
            Delta = 0.0;
            MarkToMarket = 0.0;

            TotalAmount = 0.0;
            TotalAmount_AssetCurrency = 0.0;

        } // void Clear()
    }
}
