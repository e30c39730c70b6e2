/*
 * Holds a breakdown of amounts for transactions not yet booked, one nullable decimal per category,
 * bound to JSON by Newtonsoft.Json under the name in each JsonProperty attribute. The class is a
 * flat record: it computes no total and applies no sign convention, so whether withdrawals, fees
 * or reservations arrive as negative numbers depends on the payload. All seventeen values start
 * null in the constructor. Because NullValueHandling.Ignore is set on each one, a null value is
 * left out when the object is serialized, and a JSON null leaves the property untouched on
 * deserialization.
 */
using Newtonsoft.Json;
using System.ComponentModel;

namespace SaxoBank
{
    /// <summary>
    /// Every amount is a decimal, so a value such as 0.1 is held exactly in base ten instead of
    /// being rounded as a double would be.
    /// </summary>
    internal sealed class TransactionsNotBookedDetail
    {
        /// <summary>
        /// Each property follows the same pattern: a Description label, a JSON key equal to the
        /// property name, and null meaning the category was absent rather than zero.
        /// </summary>
        [Description("Accrual")]
        [JsonProperty(PropertyName = "Accrual", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Accrual
        {
            get;
            set;
        }

        [Description("Additional transaction cost")]
        [JsonProperty(PropertyName = "AdditionalTransactionCost", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? AdditionalTransactionCost
        {
            get;
            set;
        }

        [Description("Bond value")]
        [JsonProperty(PropertyName = "BondValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? BondValue
        {
            get;
            set;
        }

        [Description("Cash deposit")]
        [JsonProperty(PropertyName = "CashDeposit", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CashDeposit
        {
            get;
            set;
        }

        [Description("Cash reservation")]
        [JsonProperty(PropertyName = "CashReservation", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CashReservation
        {
            get;
            set;
        }

        [Description("Cash withdrawal")]
        [JsonProperty(PropertyName = "CashWithdrawal", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CashWithdrawal
        {
            get;
            set;
        }

        [Description("Certificates value")]
        [JsonProperty(PropertyName = "CertificatesValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? CertificatesValue
        {
            get;
            set;
        }

        [Description("Commission")]
        [JsonProperty(PropertyName = "Commission", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? Commission
        {
            get;
            set;
        }

        [Description("Exchange fee")]
        [JsonProperty(PropertyName = "ExchangeFee", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? ExchangeFee
        {
            get;
            set;
        }

        [Description("External charges")]
        [JsonProperty(PropertyName = "ExternalCharges", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? ExternalCharges
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from CashReservation; the class stores both as given and does not combine or
        /// compare them.
        /// </summary>
        [Description("Funds reserved by order")]
        [JsonProperty(PropertyName = "FundsReservedByOrder", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? FundsReservedByOrder
        {
            get;
            set;
        }

        /// <summary>
        /// The C# name and the JSON key are both LeveragedKnockOutProductsValue, so renaming the
        /// property alone would not change the wire name.
        /// </summary>
        [Description("Leveraged Knock-Out products value")]
        [JsonProperty(PropertyName = "LeveragedKnockOutProductsValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? LeveragedKnockOutProductsValue
        {
            get;
            set;
        }

        [Description("Mutual fund value")]
        [JsonProperty(PropertyName = "MutualFundValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? MutualFundValue
        {
            get;
            set;
        }

        [Description("Option premium")]
        [JsonProperty(PropertyName = "OptionPremium", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? OptionPremium
        {
            get;
            set;
        }

        [Description("Share value")]
        [JsonProperty(PropertyName = "ShareValue", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? ShareValue
        {
            get;
            set;
        }

        [Description("Stamp duty")]
        [JsonProperty(PropertyName = "StampDuty", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? StampDuty
        {
            get;
            set;
        }

        [Description("Warrant premium")]
        [JsonProperty(PropertyName = "WarrantPremium", NullValueHandling = NullValueHandling.Ignore)]
        public decimal? WarrantPremium
        {
            get;
            set;
        }

        /// <summary>
        /// Because every amount starts null, a caller summing the categories must skip nulls or
        /// replace them, for example by treating a missing StampDuty as 0, and that choice is made
        /// outside this class.
        /// </summary>
        public TransactionsNotBookedDetail()
        {
            Accrual = null;
            AdditionalTransactionCost = null;
            BondValue = null;
            CashDeposit = null;
            CashReservation = null;
            CashWithdrawal = null;
            CertificatesValue = null;
            Commission = null;
            ExchangeFee = null;
            ExternalCharges = null;
            FundsReservedByOrder = null;
            LeveragedKnockOutProductsValue = null;
            MutualFundValue = null;
            OptionPremium = null;
            ShareValue = null;
            StampDuty = null;
            WarrantPremium = null;
        }
    }
}
