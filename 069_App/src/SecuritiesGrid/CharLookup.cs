/*
 * Exposes a flat set of account figures as string properties, each tagged with an Italian display
 * label through DescriptionAttribute so that code reading component metadata, such as
 * TypeDescriptor or a property grid, can show a caption for each value. Fifteen properties keep
 * their value in a private field of this class, and twenty-two read and write a member of one
 * FloatCompare.AccountRecord created with the object. The two kinds of storage are mixed in
 * declaration order, so only each accessor shows where a value lives. No property parses,
 * validates or converts its text.
 */
using System.ComponentModel;


#pragma warning disable 1591

namespace SecuritiesGrid
{
    /// <summary>
    /// Internal and sealed, so only this assembly can create it and no subclass can change where
    /// the accessors store values. A new instance starts with every field-backed property null,
    /// while the record-backed properties report whatever a newly constructed AccountRecord holds.
    /// </summary>
    internal sealed class CharLookup
    {
        #region Fields

        /// <summary>
        /// Backing stores for the properties that bypass the record. Each defaults to null and is
        /// touched only by its matching property, so setting one never changes the record or any
        /// other field.
        /// </summary>
        string marginedTotalAssets;
        string currentAccountBalance;
        string liveOrders;
        string realizedProfitLoss;
        string cashCommissionsExecuted;
        string restrictedMarginsAndPotentialProfitLoss;
        string creditLine;
        string cashPositionValue;
        string longCashLiveOrders;
        string cashCommissionsLiveOrders;
        string marginedCashPositionValue;
        string potentialDerivativesProfitLoss;
        string maximumAutoCloseLimit;
        string unmarginedPositionsValue;
        string unmarginedPositionsPotentialProfitLoss;

        #endregion

        /// <summary>
        /// The first record-backed property: getter and setter go straight to one record member.
        /// Each of the twenty-two record-backed properties uses a different member, so writing one
        /// never changes another.
        /// </summary>
        [Description(@"Totale Asset")]
        public string TotalAssets {
            get { return record.Ⴓ; }
            // value is already a string, so the as cast passes it through unchanged, null
            // included; nothing is checked on the way into the record.
            set { this.record.Ⴓ = value as string; }
        }

        /// <summary>
        /// Despite the related label, this value is stored apart from TotalAssets and from the
        /// record, so setting one of the pair leaves the other as it was.
        /// </summary>
        [Description(@"Totale Asset Marginato")]
        public string MarginedTotalAssets {
            get { return marginedTotalAssets; }
            set { marginedTotalAssets = value; }
        }

        [Description(@"Disponibile Operativo")]
        public string AvailableTrading {
            get { return this.record.Ⴗ; }
            set { this.record.Ⴗ = value as string; }
        }

        [Description(@"Disponibile Derivati")]
        public string AvailableDerivatives {
            get { return this.record.Ⴀ; }
            set { this.record.Ⴀ = value as string; }
        }
        [Description(@"Disponibile con Fido")]
        public string AvailableWithCredit {
            get { return this.record.Ⴐ; }
            set { this.record.Ⴐ = value as string; }
        }

        /// <summary>
        /// Kept in a local field, while the restricted overnight balance just below goes to the
        /// record; nothing keeps the two in step.
        /// </summary>
        [Description(@"Saldo Conto Corrente")]
        public string CurrentAccountBalance {
            get { return currentAccountBalance; }
            set { currentAccountBalance = value; }
        }

        [Description(@"Saldo Conto Corrente Vincolato Derivati Overnight")]
        public string RestrictedOvernightDerivativesBalance {
            get { return this.record.Ⴍ; }
            set { this.record.Ⴍ = value as string; }
        }

        [Description(@"Partite Prenotate Banking")]
        public string ReservedBankingItems {
            get { return this.record.Ⴃ; }
            set { this.record.Ⴃ = value as string; }
        }

        [Description(@"Ordini Live")]
        public string LiveOrders {
            get { return liveOrders; }
            set { liveOrders = value; }
        }

        [Description(@"Profit/Loss Realizzato")]
        public string RealizedProfitLoss {
            get { return realizedProfitLoss; }
            set { realizedProfitLoss = value; }
        }

        [Description(@"Commissioni Cash (ordini eseguiti)")]
        public string CashCommissionsExecuted {
            get { return cashCommissionsExecuted; }
            set { cashCommissionsExecuted = value; }
        }

        [Description(@"Margini Vincolati e Profit/Loss Potenziale")]
        public string RestrictedMarginsAndPotentialProfitLoss {
            get { return restrictedMarginsAndPotentialProfitLoss; }
            set { restrictedMarginsAndPotentialProfitLoss = value; }
        }

        [Description(@"Cash e Ordini Live")]
        public string CashAndLiveOrders {
            get { return this.record.Ⴈ; }
            set { this.record.Ⴈ = value as string; }
        }

        [Description(@"Derivati e Ordini Live")]
        public string DerivativesAndLiveOrders {
            get { return this.record.Ⴄ; }
            set { this.record.Ⴄ = value as string; }
        }

        [Description(@"Profit/Loss Potenziale Cash")]
        public string PotentialCashProfitLoss {
            get { return this.record.Ⴅ; }
            set { this.record.Ⴅ = value as string; }
        }

        [Description(@"Derivati, Ordini Live e Profit/Loss Potenziale")]
        public string DerivativesLiveOrdersPotentialProfitLoss {
            get { return this.record.Ⴜ; }
            set { this.record.Ⴜ = value as string; }
        }

        [Description(@"Fido")]
        public string CreditLine {
            get { return creditLine; }
            set { creditLine = value; }
        }

        /// <summary>
        /// The label asks for a yes/no answer, but the property stores any text, including null or
        /// empty, without comparing it to those two words.
        /// </summary>
        [Description(@"Fido Coerente (Si/No)")]
        public string CreditConsistent {
            get { return this.record.ႷႳ; }
            set { this.record.ႷႳ = value as string; }
        }

        [Description(@"Liquidità Titoli in Garanzia")]
        public string LiquidityOfCollateralSecurities {
            get { return this.record.ႷႷ; }
            set { this.record.ႷႷ = value as string; }
        }

        /// <summary>
        /// Stored locally, while ShortPositionValue right after it lives in the record, so the cash
        /// and short figures can be set independently.
        /// </summary>
        [Description(@"Controvalore Posizione Cash")]
        public string CashPositionValue {
            get { return cashPositionValue; }
            set { cashPositionValue = value; }
        }

        [Description(@"Controvalore Posizione Short")]
        public string ShortPositionValue {
            get { return this.record.ႷႠ; }
            set { this.record.ႷႠ = value as string; }
        }

        [Description(@"Margine Posizioni Short e Ordini")]
        public string ShortPositionsAndOrdersMargin {
            get { return this.record.ႷႰ; }
            set { this.record.ႷႰ = value as string; }
        }

        [Description(@"Ordini Live Long Cash")]
        public string LongCashLiveOrders {
            get { return longCashLiveOrders; }
            set { longCashLiveOrders = value; }
        }

        [Description(@"Commissioni Cash (Ordini Live)")]
        public string CashCommissionsLiveOrders {
            get { return cashCommissionsLiveOrders; }
            set { cashCommissionsLiveOrders = value; }
        }

        [Description(@"Controvalore Posizioni Cash Marginate (Superscalper)")]
        public string MarginedCashPositionValue {
            get { return marginedCashPositionValue; }
            set { marginedCashPositionValue = value; }
        }

        [Description(@"Margini Vincolati (Superservizi)")]
        public string RestrictedMargins {
            get { return this.record.ႷႭ; }
            set { this.record.ႷႭ = value as string; }
        }

        [Description(@"Derivati (Superservizi)")]
        public string SuperservicesDerivatives {
            get { return this.record.ႷႣ; }
            set { this.record.ႷႣ = value as string; }
        }

        [Description(@"Portafoglio Marginato (Superscalper)")]
        public string MarginedPortfolio {
            get { return this.record.ႷႨ; }
            set { this.record.ႷႨ = value as string; }
        }

        [Description(@"Ordini Live Marginati e Commissioni (Superscalper)")]
        public string MarginedLiveOrdersAndCommissions {
            get { return this.record.ႷႤ; }
            set { this.record.ႷႤ = value as string; }
        }

        [Description(@"Profit/Loss Potenziale Posizioni Marginate (Superscalper)")]
        public string MarginedPositionsPotentialProfitLoss {
            get { return this.record.ႷႥ; }
            set { this.record.ႷႥ = value as string; }
        }

        [Description(@"Profit/Loss Potenziale (Superderivati)")]
        public string PotentialDerivativesProfitLoss {
            get { return potentialDerivativesProfitLoss; }
            set { potentialDerivativesProfitLoss = value; }
        }

        [Description(@"Ordini Live non Marginati")]
        public string UnmarginedLiveOrders {
            get { return this.record.ႷႼ; }
            set { this.record.ႷႼ = value as string; }
        }

        /// <summary>
        /// Held as text like every figure here, so no numeric limit is parsed or enforced when it
        /// is set.
        /// </summary>
        [Description(@"Limite Massimo Disponibile Operativo per Chiusura Automatica (Superservizi)")]
        public string MaximumAutoCloseLimit {
            get { return maximumAutoCloseLimit; }
            set { maximumAutoCloseLimit = value; }
        }

        /// <summary>
        /// The percentage is kept as plain text: no percent sign is added or removed and no range
        /// such as 0 to 100 is checked.
        /// </summary>
        [Description(@"Percentuale di Erosione dei Margini Vincolati (Superservizi)")]
        public string RestrictedMarginErosionPercentage {
            get { return this.record.ႠႳ; }
            set { this.record.ႠႳ = value as string; }
        }

        [Description(@"Totale Asset non Marginato")]
        public string UnmarginedTotalAssets {
            get { return this.record.ႠႷ; }
            set { this.record.ႠႷ = value as string; }
        }

        /// <summary>
        /// Unlike UnmarginedTotalAssets just above, which lives in the record, this and the next
        /// property use local fields, so none of the unmargined figures is derived from another.
        /// </summary>
        [Description(@"Controvalore Posizioni non Marginate")]
        public string UnmarginedPositionsValue {
            get { return unmarginedPositionsValue; }
            set { unmarginedPositionsValue = value; }
        }

        [Description(@"Profit/Loss Potenziale Posizioni non Marginate")]
        public string UnmarginedPositionsPotentialProfitLoss {
            get { return unmarginedPositionsPotentialProfitLoss; }
            set { unmarginedPositionsPotentialProfitLoss = value; }
        }

        /// <summary>
        /// Created once when the object is constructed and never replaced, so every record-backed
        /// accessor on one instance reads and writes the same object. It is private, so code
        /// outside this class reaches its members only through these properties.
        /// </summary>
        FloatCompare.AccountRecord record = new FloatCompare.AccountRecord();
    }
}

#pragma warning restore
