using System;
using System.Collections.Generic;

namespace IBApi
{
    /// <summary>
    /// Represents the type of the contract, i.e. stock, option, future etc.
    /// </summary>
    public class Contract
    {
        /// <summary>
        /// The unique contract ID
        /// </summary>
        public int ConId { get; set; }
        /// <summary>
        /// Contract's symbol
        /// </summary>
        public string Symbol { get; set; }
        /// <summary>
        /// Contract's security type
        /// </summary>
        public string SecType { get; set; }
        /// <summary>
        /// Contract's expiry (also called last trade date sometimes)
        /// YYMM or YYMMDD format
        /// </summary>
        public string LastTradeDateOrContractMonth { get; set; }
        /// <summary>
        /// Contract's last trade date, sent apart from the expiry by newer servers
        /// </summary>
        public string LastTradeDate { get; set; }
        /// <summary>
        /// Issuer id of a bond
        /// </summary>
        public string IssuerId { get; set; }
        /// <summary>
        /// Strike price of the contract
        /// </summary>
        public double Strike { get; set; }
        /// <summary>
        /// Contract's right (put, call, or null)
        /// </summary>
        public string Right { get; set; }
        /// <summary>
        /// Contract's multiplier
        /// </summary>
        public string Multiplier { get; set; }
        /// <summary>
        /// Contract's exchange
        /// </summary>
        public string Exchange { get; set; }
        /// <summary>
        /// Contract's currency
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// Contract's local symbol
        /// </summary>
        public string LocalSymbol { get; set; }
        /// <summary>
        /// Contract's trading class
        /// </summary>
        public string TradingClass { get; set; }

        /// <summary>Description of the legs of a combination contract (the IB feed reads it).</summary>
        public string ComboLegsDescription { get; set; }
        /// <summary>
        /// If not null then it specifies
        /// Standard = Ordinary cash settlement
        /// Physical delivery = Underlying driven value
        /// </summary>
        public string SettlementMethod { get; set; }
        /// <summary>
        /// For use with combination contracts, i.e. when <see cref="Contract.SecType"/> equals "BAG"
        /// </summary>
        public List<ComboLeg> ComboLegs { get; set; }
        /// <summary>
        /// Delta and underlying price for Delta-Neutral combo orders.
        /// Underlying (STK or FUT), delta and underlying reference price values must be specified to add a delta neutral order.
        /// </summary>
        public DeltaNeutralContract DeltaNeutralContract { get; set; }
        /// <summary>
        /// Bond's CUSIP id
        /// </summary>
        public string Cusip { get; set; }
        /// <summary>
        /// Bond's issue date
        /// </summary>
        public string IssueDate { get; set; }
        /// <summary>
        /// Contract's primary exchange
        /// </summary>
        public string PrimaryExch { get; set; }

        /// <summary>
        /// sets/gets the IncludeExpired flag
        /// </summary>
        public bool IncludeExpired { get; set; }
        /// <summary>
        /// Security's identifier when querying contract's details or placing orders
        ///    ISIN - example: apple: US0378331005
        ///    CUSIP - example: apple: 037833100
        /// </summary>
        public string SecIdType { get; set; }
        /// <summary>
        /// Identifier of the security type
        /// </summary>
        public string SecId { get; set; }
        /// <summary>
        /// Description of the contract
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Contract's issuer
        /// </summary>
        public string Issuer { get; set; }
        /// <summary>
        /// Bond's callable flag
        /// </summary>
        public string BondCallable { get; set; }
        /// <summary>
        /// Bond's putable flag
        /// </summary>
        public string BondPutable { get; set; }
        /// <summary>
        /// Contract's last trade time
        /// </summary>
        public string LastTradeTime { get; set; }
        /// <summary>
        /// Bond's maturity date
        /// </summary>
        public string Maturity { get; set; }
        /// <summary>
        /// Provides combos routing action
        /// </summary>
        public string ComboLegsDescrip { get; set; }

        /// <summary>
        /// This overload does not override object.Equals, so collections that call Equals(object)
        /// fall back to reference equality.
        /// </summary>
        public virtual bool Equals(Contract other)
        {
            // Reference equality short-circuits first; strings compare ordinally and
            // case-sensitively, and null and empty count as the same value. PrimaryExch,
            // LocalSymbol, SecId and the bond fields are ignored, so two contracts differing only
            // there are equal.
            return this == other || (other != null
               && ConId == other.ConId
               && Strike == other.Strike
               && IsComboAndUnderlyingConIdEquals(other.ComboLegs)
               && ((!string.IsNullOrEmpty(Symbol) && Symbol.Equals(other.Symbol)) || (string.IsNullOrEmpty(Symbol) && string.IsNullOrEmpty(other.Symbol)))
               && ((!string.IsNullOrEmpty(SecType) && SecType.Equals(other.SecType)) || (string.IsNullOrEmpty(SecType) && string.IsNullOrEmpty(other.SecType)))
               && ((!string.IsNullOrEmpty(LastTradeDateOrContractMonth) && LastTradeDateOrContractMonth.Equals(other.LastTradeDateOrContractMonth)) || (string.IsNullOrEmpty(LastTradeDateOrContractMonth) && string.IsNullOrEmpty(other.LastTradeDateOrContractMonth)))
               && ((!string.IsNullOrEmpty(Right) && Right.Equals(other.Right)) || (string.IsNullOrEmpty(Right) && string.IsNullOrEmpty(other.Right)))
               && ((!string.IsNullOrEmpty(Multiplier) && Multiplier.Equals(other.Multiplier)) || (string.IsNullOrEmpty(Multiplier) && string.IsNullOrEmpty(other.Multiplier)))
               && ((!string.IsNullOrEmpty(Exchange) && Exchange.Equals(other.Exchange)) || (string.IsNullOrEmpty(Exchange) && string.IsNullOrEmpty(other.Exchange)))
               && ((!string.IsNullOrEmpty(Currency) && Currency.Equals(other.Currency)) || (string.IsNullOrEmpty(Currency) && string.IsNullOrEmpty(other.Currency)))
               && ((!string.IsNullOrEmpty(TradingClass) && TradingClass.Equals(other.TradingClass)) || (string.IsNullOrEmpty(TradingClass) && string.IsNullOrEmpty(other.TradingClass))));
        }

        /// <summary>
        /// True if the contract is not a combo i.e. doesn't have any combo legs.
        /// Otherwise checks that combo leg underlying contract IDs match
        /// </summary>
        /// <param name="otherComboLegs"></param>
        /// <returns></returns>
        private bool IsComboAndUnderlyingConIdEquals(List<ComboLeg> otherComboLegs)
        {
            // A combo is any contract whose ComboLegs list is non-null; an empty list still counts
            // as a combo and matches only another empty list.
            bool isCombo = ComboLegs != null;
            bool otherIsCombo = otherComboLegs != null;

            // one is a combo and the other isn't
            if (isCombo ^ otherIsCombo)
            {
                // Exactly one side has legs, so the contracts cannot be the same.
                return false;
            }

            // both are combos
            if (isCombo && otherIsCombo)
            {
                // amount of combo legs should be the same
                if (ComboLegs.Count != otherComboLegs.Count)
                {
                    // Leg counts differ, so the legs cannot match pairwise.
                    return false;
                }
                // iteratively check each combo leg referenced contract ID
                for (int i = 0; i < ComboLegs.Count; ++i)
                {
                    // Legs are compared by position and by ConId only, so the same legs in another
                    // order, or with different ratio or action, give different results.
                    if (ComboLegs[i].ConId != otherComboLegs[i].ConId)
                    {
                        return false;
                    }
                }
            }

            // Reached when neither side is a combo, or every leg ConId matched in order.
            return true;
        }

        public override string ToString() {
            // Null string fields are left out of the text entirely, while empty strings still
            // print their label. A zero strike is omitted.
            var r = "conId: " + ConId +
                        (ReferenceEquals(Symbol, null) ? "" : ", symbol: " + Symbol) +
                        (ReferenceEquals(SecType, null) ? "" : ", secType: " + SecType) +
                        (ReferenceEquals(LastTradeDateOrContractMonth, null) ? "" : ", lastTradeDateOrContractMonth:: " + LastTradeDateOrContractMonth) +
                        (Strike == 0 ? "" : ", strike: " + Strike) +
                        (ReferenceEquals(Right, null) ? "" : ", right: " + Right) +
                        (ReferenceEquals(Multiplier, null) ? "" : ", multiplier: " + Multiplier) +
                        (ReferenceEquals(Exchange, null) ? "" : ", exchange: " + Exchange) +
                        (ReferenceEquals(PrimaryExch, null) ? "" : ", primaryExch: " + PrimaryExch) +
                        (ReferenceEquals(Currency, null) ? "" : ", currency: " + Currency) +
                        (ReferenceEquals(LocalSymbol, null) ? "" : ", localSymbol: " + LocalSymbol) +
                        (ReferenceEquals(TradingClass, null) ? "" : ", tradingClass: " + TradingClass) +
                        (ReferenceEquals(SecIdType, null) ? "" : ", secIdType: " + SecIdType) +
                        (ReferenceEquals(SecId, null) ? "" : ", secId: " + SecId) +
                        (ReferenceEquals(SettlementMethod, null) ? "" : ", settlementMethod: " + SettlementMethod) +
                        (ReferenceEquals(Description, null) ? "" : ", description: " + Description) +
                        (ReferenceEquals(IssueDate, null) ? "" : ", issueDate: " + IssueDate) +
                        (ReferenceEquals(Issuer, null) ? "" : ", issuer: " + Issuer) +
                        (ReferenceEquals(BondCallable, null) ? "" : ", bondCallable: " + BondCallable) +
                        (ReferenceEquals(BondPutable, null) ? "" : ", bondPutable: " + BondPutable) +
                        (ReferenceEquals(LastTradeTime, null) ? "" : ", lastTradeTime: " + LastTradeTime) +
                        (ReferenceEquals(Maturity, null) ? "" : ", maturity: " + Maturity) +
                        (ReferenceEquals(ComboLegsDescrip, null) ? "" : ", ComboLegs Descrip: " + ComboLegsDescrip);
            // Legs are appended after the scalar fields as [conId|ratio|action|exchange], one
            // bracket per leg.
            if (ComboLegs != null)
            {
                foreach (var leg in ComboLegs)
                {
                    r = r + ", combolegs[" + leg.ConId + "|" + leg.Ratio + "|" + leg.Action + "|" + leg.Exchange + "]";
                }
            }
            return r;
        }

        /// <summary>
        /// Provides a control to exclude selected attributes from hash code calculation
        /// </summary>
        [Flags]
        private enum AttributeToExclude
        {
            /// <summary>
            /// Default behavior.
            /// </summary>
            None = 0,
            /// <summary>
            /// Excludes the trading class from the generated hash code
            /// </summary>
            TradingClass = 1,
        }

        /// <summary>
        /// The preferred hash function to be used when putting Contracts into a Dictionary.
        /// </summary>
        public virtual int SimplifiedHashCodeForDictionary => SimplifiedHashCode(AttributeToExclude.TradingClass);

        /// <summary>
        /// Generates hash code for Contract objects.
        /// </summary>
        /// <param name="attributesToExclude"></param>
        /// <returns>Hash code for a Contract.</returns>
        private int SimplifiedHashCode(AttributeToExclude attributesToExclude)
        {
            // The 31-multiply-and-add sequence is meant to wrap on overflow, so unchecked keeps it
            // from throwing even if the project turns on overflow checking.
            unchecked
            {
                int prime = 31;
                int result = 1;
                // The field order must stay fixed, since each step multiplies the earlier total by
                // 31. For example, ConId 5 gives 31*1+5 = 36 before Currency is added.
                result = prime * result + ConId;
                result = prime * result + ((Currency == null) ? 0 : Currency.GetHashCode());
                result = prime * result + ((Exchange == null) ? 0 : Exchange.GetHashCode());
                result = prime * result + ((Multiplier == null) ? 0 : Multiplier.GetHashCode());
                result = prime * result + ((LastTradeDateOrContractMonth == null) ? 0 : LastTradeDateOrContractMonth.GetHashCode());
                result = prime * result + ((Right == null) ? 0 : Right.GetHashCode());
                result = prime * result + ((SecType == null) ? 0 : SecType.GetHashCode());
                result = prime * result + ((Symbol == null) ? 0 : Symbol.GetHashCode());
                // A zero strike adds 0, the same as a null string field.
                result = prime * result + ((Strike == 0) ? 0 : Strike.GetHashCode());
                // Passing null makes this true only when this contract has no combo legs.
                // TradingClass then joins the hash unless the caller excluded it, and the
                // dictionary hash always excludes it. Because Equals still compares TradingClass,
                // contracts that differ only there share a bucket but stay unequal.
                if (
                   IsComboAndUnderlyingConIdEquals(null)
                   && (attributesToExclude & AttributeToExclude.TradingClass) == AttributeToExclude.None
                )
                {
                    result = prime * result + ((TradingClass == null) ? 0 : TradingClass.GetHashCode());
                }

                return result;
            }
        }

        /// <summary>
        /// Equal contracts must hash alike, so every field folded in here also takes part in
        /// Equals. A null and an empty string hash differently while Equals treats them as equal,
        /// so such a pair can land in different buckets.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int prime = 31;
                int result = 1;
                result = prime * result + ConId;
                result = prime * result + ((Currency == null) ? 0 : Currency.GetHashCode());
                result = prime * result + ((Exchange == null) ? 0 : Exchange.GetHashCode());
                result = prime * result + ((Multiplier == null) ? 0 : Multiplier.GetHashCode());
                result = prime * result + ((LastTradeDateOrContractMonth == null) ? 0 : LastTradeDateOrContractMonth.GetHashCode());
                result = prime * result + ((Right == null) ? 0 : Right.GetHashCode());
                result = prime * result + ((SecType == null) ? 0 : SecType.GetHashCode());
                result = prime * result + ((Symbol == null) ? 0 : Symbol.GetHashCode());
                result = prime * result + ((Strike == 0) ? 0 : Strike.GetHashCode());
                result = prime * result + ((TradingClass == null) ? 0 : TradingClass.GetHashCode());
                // Only the leg shape is hashed, never the full legs. A single leg adds its ConId,
                // several legs add the count, and no legs add 0. Two-leg combos with different
                // legs therefore collide, and Equals tells them apart.
                result = prime * result + ((ComboLegs == null)
                    ? 0
                    : (ComboLegs.Count == 1)
                        ? ComboLegs[0].ConId
                        : ComboLegs.Count
                );
                return result;
            }
        }
    }
}
