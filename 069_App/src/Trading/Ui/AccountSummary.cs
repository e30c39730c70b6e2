/*
 * Holds an account's balance, margin and profit/loss figures as text, one string property per
 * figure, each tagged with a DescriptionAttribute label that TypeDescriptor-based consumers read
 * instead of the property name. Of the 37 properties, 19 read and write straight through to
 * numbered slots Value01 to Value19 of one shared FeedHelpers.RecordFields member. The other 18
 * keep their value in a private field of their own. No property parses, validates or recomputes
 * anything, so whatever text is assigned is returned unchanged, including null.
 */
namespace Trading.Ui
{
    /// <summary>
    /// Sealed and internal, so the property set here is the full public shape that reflection or
    /// property-descriptor consumers see for this type.
    /// </summary>
    internal sealed class AccountSummary
    {
       /// <summary>
       /// The label is plain attribute metadata. Changing it alters only what descriptor-based
       /// readers report for the property, not its value or its storage.
       /// </summary>
       [global::System.ComponentModel.Description("Totale Asset")]
       public string TotalAsset { get { return this.record.Value01; } set { this.record.Value01 = value; } }

       [global::System.ComponentModel.Description("Totale Asset Marginato")]
       public string TotalAssetMargined { get { return this.totalAssetMargined; } set { this.totalAssetMargined = value; } }

       [global::System.ComponentModel.Description("Disponibile Operativo")]
       public string AvailableOperating { get { return this.availableOperating; } set { this.availableOperating = value; } }

       [global::System.ComponentModel.Description("Disponibile Derivati")]
       public string AvailableDerivatives { get { return this.availableDerivatives; } set { this.availableDerivatives = value; } }

       [global::System.ComponentModel.Description("Disponibile con Fido")]
       public string AvailableWithFido { get { return this.availableWithFido; } set { this.availableWithFido = value; } }

       [global::System.ComponentModel.Description("Saldo Conto Corrente")]
       public string CashAccountBalance { get { return this.cashAccountBalance; } set { this.cashAccountBalance = value; } }

       [global::System.ComponentModel.Description("Saldo Conto Corrente Vincolato Derivati Overnight")]
       public string OvernightLinkedBalance { get { return this.overnightLinkedBalance; } set { this.overnightLinkedBalance = value; } }

       [global::System.ComponentModel.Description("Partite Prenotate Banking")]
       public string BankingPendingItems { get { return this.record.Value02; } set { this.record.Value02 = value; } }

       [global::System.ComponentModel.Description("Ordini Live")]
       public string LiveOrders { get { return this.record.Value03; } set { this.record.Value03 = value; } }

       [global::System.ComponentModel.Description("Profit/Loss Realizzato")]
       public string RealizedProfitLoss { get { return this.record.Value04; } set { this.record.Value04 = value; } }

       [global::System.ComponentModel.Description("Commissioni Cash (ordini eseguiti)")]
       public string CashCommissions { get { return this.record.Value05; } set { this.record.Value05 = value; } }

       [global::System.ComponentModel.Description("Margini Vincolati e Profit/Loss Potenziale")]
       public string MarginsLinkedAndPotentialPL { get { return this.marginsLinkedAndPotentialPL; } set { this.marginsLinkedAndPotentialPL = value; } }

       [global::System.ComponentModel.Description("Cash e Ordini Live")]
       public string CashAndLiveOrdersTotal { get { return this.cashAndLiveOrdersTotal; } set { this.cashAndLiveOrdersTotal = value; } }

       [global::System.ComponentModel.Description("Derivati e Ordini Live")]
       public string DerivativesAndLiveOrders { get { return this.record.Value06; } set { this.record.Value06 = value; } }

       [global::System.ComponentModel.Description("Profit/Loss Potenziale Cash")]
       public string PotentialCashProfitLoss { get { return this.potentialCashProfitLoss; } set { this.potentialCashProfitLoss = value; } }

       [global::System.ComponentModel.Description("Derivati, Ordini Live e Profit/Loss Potenziale")]
       public string DerivativesLiveOrdersPotentialPL { get { return this.record.Value07; } set { this.record.Value07 = value; } }

       [global::System.ComponentModel.Description("Fido")]
       public string Fido { get { return this.fido; } set { this.fido = value; } }

       /// <summary>
       /// The yes/no flag is kept as a string like every other figure. Nothing here limits it to
       /// two values or turns it into a bool.
       /// </summary>
       [global::System.ComponentModel.Description("Fido Coerente (Si/No)")]
       public string FidoConsistent { get { return this.fidoConsistent; } set { this.fidoConsistent = value; } }

       [global::System.ComponentModel.Description("Liquidità Titoli in Garanzia")]
       public string SecuritiesCollateralLiquidity { get { return this.securitiesCollateralLiquidity; } set { this.securitiesCollateralLiquidity = value; } }

       [global::System.ComponentModel.Description("Controvalore Posizione Cash")]
       public string CashPositionValue { get { return this.record.Value08; } set { this.record.Value08 = value; } }

       [global::System.ComponentModel.Description("Controvalore Posizione Short")]
       public string ShortPositionValue { get { return this.shortPositionValue; } set { this.shortPositionValue = value; } }

       [global::System.ComponentModel.Description("Margine Posizioni Short e Ordini")]
       public string ShortPositionsAndOrdersMargin { get { return this.record.Value09; } set { this.record.Value09 = value; } }

       [global::System.ComponentModel.Description("Ordini Live Long Cash")]
       public string LongCashLiveOrders { get { return this.record.Value10; } set { this.record.Value10 = value; } }

       [global::System.ComponentModel.Description("Commissioni Cash (Ordini Live)")]
       public string CashCommissionsLiveOrders { get { return this.record.Value11; } set { this.record.Value11 = value; } }

       [global::System.ComponentModel.Description("Controvalore Posizioni Cash Marginate (Superscalper)")]
       public string MarginedCashPositionValue { get { return this.marginedCashPositionValue; } set { this.marginedCashPositionValue = value; } }

       [global::System.ComponentModel.Description("Margini Vincolati (Superservizi)")]
       public string LinkedMarginsSuperservices { get { return this.record.Value12; } set { this.record.Value12 = value; } }

       [global::System.ComponentModel.Description("Derivati (Superservizi)")]
       public string DerivativesSuperservices { get { return this.derivativesSuperservices; } set { this.derivativesSuperservices = value; } }

       [global::System.ComponentModel.Description("Portafoglio Marginato (Superscalper)")]
       public string MarginedPortfolioSuperscalper { get { return this.record.Value13; } set { this.record.Value13 = value; } }

       [global::System.ComponentModel.Description("Ordini Live Marginati e Commissioni (Superscalper)")]
       public string LiveMarginedOrdersCommissions { get { return this.record.Value14; } set { this.record.Value14 = value; } }

       [global::System.ComponentModel.Description("Profit/Loss Potenziale Posizioni Marginate (Superscalper)")]
       public string MarginedPositionsPotentialPL { get { return this.marginedPositionsPotentialPL; } set { this.marginedPositionsPotentialPL = value; } }

       [global::System.ComponentModel.Description("Profit/Loss Potenziale (Superderivati)")]
       public string SuperderivativesPotentialPL { get { return this.record.Value15; } set { this.record.Value15 = value; } }

       [global::System.ComponentModel.Description("Ordini Live non Marginati")]
       public string LiveUnmarginedOrders { get { return this.record.Value16; } set { this.record.Value16 = value; } }

       [global::System.ComponentModel.Description("Limite Massimo Disponibile Operativo per Chiusura Automatica (Superservizi)")]
       public string MaxAvailableAutoCloseLimit { get { return this.maxAvailableAutoCloseLimit; } set { this.maxAvailableAutoCloseLimit = value; } }

       /// <summary>
       /// The percentage is stored as given, so any sign, scale or percent symbol is whatever the
       /// assigning code wrote.
       /// </summary>
       [global::System.ComponentModel.Description("Percentuale di Erosione dei Margini Vincolati (Superservizi)")]
       public string MarginErosionPercentage { get { return this.marginErosionPercentage; } set { this.marginErosionPercentage = value; } }

       [global::System.ComponentModel.Description("Totale Asset non Marginato")]
       public string TotalAssetUnmargined { get { return this.record.Value17; } set { this.record.Value17 = value; } }

       [global::System.ComponentModel.Description("Controvalore Posizioni non Marginate")]
       public string UnmarginedPositionValue { get { return this.record.Value18; } set { this.record.Value18 = value; } }

       [global::System.ComponentModel.Description("Profit/Loss Potenziale Posizioni non Marginate")]
       public string UnmarginedPositionsPotentialPL { get { return this.record.Value19; } set { this.record.Value19 = value; } }

        internal static int[] Lookup;

        /// <summary>
        /// The field-backed properties get and set these 18 fields. They start out null until
        /// something assigns them, and their getters then return null.
        /// </summary>
        private string totalAssetMargined;
        private string availableOperating;
        private string availableDerivatives;
        private string availableWithFido;
        private string cashAccountBalance;
        private string overnightLinkedBalance;
        private string marginsLinkedAndPotentialPL;
        private string cashAndLiveOrdersTotal;
        private string potentialCashProfitLoss;
        private string fido;
        private string fidoConsistent;
        private string securitiesCollateralLiquidity;
        private string shortPositionValue;
        private string marginedCashPositionValue;
        private string derivativesSuperservices;
        private string marginedPositionsPotentialPL;
        private string maxAvailableAutoCloseLimit;
        private string marginErosionPercentage;
        /// <summary>
        /// This is the single store behind all 19 record-backed properties. Every one of those
        /// getters and setters dereferences it, so it must be in place before any of them is used.
        /// </summary>
        private FeedHelpers.RecordFields record;
    }
}
