/*
 * Holds an account summary as a flat set of string properties, each tagged with a
 * System.ComponentModel Description attribute that carries an Italian label. Some properties keep
 * their value in a private field of this class. The rest have no storage here and read and write a
 * member of the account field directly. No property parses, checks or converts its value, so any
 * string, null included, is stored as given and returned unchanged. Delegated properties return
 * whatever account holds at the time of the read, including values written there by other code
 * that can reach it.
 */
using System.ComponentModel;

namespace App.OrderEntry
{
	internal sealed partial class AccountSummary
	{
		// Private backing fields
		private string totalAssetMargined;
		private string availableDerivatives;
		private string currentAccountBalance;
		private string overnightBoundBalance;
		private string liveOrders;
		private string boundMarginsPotentialPl;
		private string derivativesLiveOrders;
		private string potentialCashPl;
		private string derivativesOrdersPl;
		private string creditLine;
		/// <summary>
		/// Stores whatever text is set; nothing here limits it to a yes or no answer, even though
		/// the label names one.
		/// </summary>
		private string creditCoherent;
		private string collateralLiquidity;
		private string cashPositionValue;
		private string cashCommissionsLive;
		private string derivativesSuper;
		private string marginedLiveOrdersCommissions;
		private string superscalperPotentialPl;
		private string superDerivativesPl;
		/// <summary>
		/// The percentage is kept as text, so no numeric range such as 0 to 100 is enforced on it.
		/// </summary>
		private string marginErosionPercent;
		private string unmarginedPositionsValue;
		private string unmarginedPositionsPl;

		// Login account data that backs part of the values
		private LannoVia.ctlLogin.LoginAccountData account;

		#region Properties

		/// <summary>
		/// Keeps nothing locally. A set writes straight into the account member and a later get
		/// reads it back from there, so both ends always agree.
		/// </summary>
		[Description("Totale Asset")]
		public string TotalAsset
		{
			get { return account.Ⴃ; }
			set { account.Ⴃ = value; }
		}

		[Description("Totale Asset Marginato")]
		public string TotalAssetMargined
		{
			// A field-backed pair: the value lives only in this object and changes only through
			// this setter or other code in the class.
			get { return totalAssetMargined; }
			set { totalAssetMargined = value; }
		}

		[Description("Disponibile Operativo")]
		public string AvailableOperative
		{
			get { return account.Ⴈ; }
			set { account.Ⴈ = value; }
		}

		[Description("Disponibile Derivati")]
		public string AvailableDerivatives
		{
			get { return availableDerivatives; }
			set { availableDerivatives = value; }
		}

		[Description("Disponibile con Fido")]
		public string AvailableWithFido
		{
			get { return account.Ⴅ; }
			set { account.Ⴅ = value; }
		}

		[Description("Saldo Conto Corrente")]
		public string CurrentAccountBalance
		{
			get { return currentAccountBalance; }
			set { currentAccountBalance = value; }
		}

		[Description("Saldo Conto Corrente Vincolato Derivati Overnight")]
		public string OvernightBoundBalance
		{
			get { return overnightBoundBalance; }
			set { overnightBoundBalance = value; }
		}

		[Description("Partite Prenotate Banking")]
		public string BankingPendingItems
		{
			get { return account.Ⴐ; }
			set { account.Ⴐ = value; }
		}

		[Description("Ordini Live")]
		public string LiveOrders
		{
			get { return liveOrders; }
			set { liveOrders = value; }
		}

		[Description("Profit/Loss Realizzato")]
		public string RealizedProfitLoss
		{
			// Reads and writes the account member unchanged, so any formatting of the amount is
			// whatever that member already holds.
			get { return account.Ⴄ; }
			set { account.Ⴄ = value; }
		}

		[Description("Commissioni Cash (ordini eseguiti)")]
		public string CashCommissionsExecuted
		{
			get { return account.Ⴗ; }
			set { account.Ⴗ = value; }
		}

		[Description("Margini Vincolati e Profit/Loss Potenziale")]
		public string BoundMarginsPotentialPl
		{
			get { return boundMarginsPotentialPl; }
			set { boundMarginsPotentialPl = value; }
		}

		[Description("Cash e Ordini Live")]
		public string CashAndLiveOrders
		{
			get { return account.Ⴓ; }
			set { account.Ⴓ = value; }
		}

		[Description("Derivati e Ordini Live")]
		public string DerivativesLiveOrders
		{
			get { return derivativesLiveOrders; }
			set { derivativesLiveOrders = value; }
		}

		[Description("Profit/Loss Potenziale Cash")]
		public string PotentialCashPl
		{
			get { return potentialCashPl; }
			set { potentialCashPl = value; }
		}

		[Description("Derivati, Ordini Live e Profit/Loss Potenziale")]
		public string DerivativesOrdersPl
		{
			get { return derivativesOrdersPl; }
			set { derivativesOrdersPl = value; }
		}

		[Description("Fido")]
		public string CreditLine
		{
			get { return creditLine; }
			set { creditLine = value; }
		}

		[Description("Fido Coerente (Si/No)")]
		public string CreditCoherent
		{
			get { return creditCoherent; }
			set { creditCoherent = value; }
		}

		[Description("Liquidità Titoli in Garanzia")]
		public string CollateralLiquidity
		{
			get { return collateralLiquidity; }
			set { collateralLiquidity = value; }
		}

		[Description("Controvalore Posizione Cash")]
		public string CashPositionValue
		{
			get { return cashPositionValue; }
			set { cashPositionValue = value; }
		}

		[Description("Controvalore Posizione Short")]
		public string ShortPositionValue
		{
			get { return account.Ⴀ; }
			set { account.Ⴀ = value; }
		}

		[Description("Margine Posizioni Short e Ordini")]
		public string ShortMarginAndOrders
		{
			get { return account.Ⴍ; }
			set { account.Ⴍ = value; }
		}

		[Description("Ordini Live Long Cash")]
		public string LongCashLiveOrders
		{
			get { return account.Ⴜ; }
			set { account.Ⴜ = value; }
		}

		[Description("Commissioni Cash (Ordini Live)")]
		public string CashCommissionsLive
		{
			get { return cashCommissionsLive; }
			set { cashCommissionsLive = value; }
		}

		[Description("Controvalore Posizioni Cash Marginate (Superscalper)")]
		public string SuperscalperCashValue
		{
			// The same pass-through applies to the two-letter account members; the getter and
			// setter add no logic of their own.
			get { return account.ႨႣ; }
			set { account.ႨႣ = value; }
		}

		[Description("Margini Vincolati (Superservizi)")]
		public string SuperBoundMargins
		{
			get { return account.ႨႨ; }
			set { account.ႨႨ = value; }
		}

		[Description("Derivati (Superservizi)")]
		public string SuperDerivatives
		{
			get { return derivativesSuper; }
			// Backed by derivativesSuper, whose word order differs from the property name. A
			// search for superDerivatives finds the separate field behind SuperDerivativesPl
			// instead.
			set { derivativesSuper = value; }
		}

		[Description("Portafoglio Marginato (Superscalper)")]
		public string SuperscalperMarginedPortfolio
		{
			get { return account.ႨႥ; }
			set { account.ႨႥ = value; }
		}

		[Description("Ordini Live Marginati e Commissioni (Superscalper)")]
		public string MarginedLiveOrdersCommissions
		{
			get { return marginedLiveOrdersCommissions; }
			set { marginedLiveOrdersCommissions = value; }
		}

		[Description("Profit/Loss Potenziale Posizioni Marginate (Superscalper)")]
		public string SuperscalperPotentialPl
		{
			get { return superscalperPotentialPl; }
			set { superscalperPotentialPl = value; }
		}

		[Description("Profit/Loss Potenziale (Superderivati)")]
		public string SuperDerivativesPl
		{
			get { return superDerivativesPl; }
			set { superDerivativesPl = value; }
		}

		[Description("Ordini Live non Marginati")]
		public string UnmarginedLiveOrders
		{
			get { return account.ႨႰ; }
			set { account.ႨႰ = value; }
		}

		[Description("Limite Massimo Disponibile Operativo per Chiusura Automatica (Superservizi)")]
		public string AutoCloseAvailableLimit
		{
			get { return account.ႨႤ; }
			// The limit is held as text in account. Nothing in this class compares it with
			// AvailableOperative or acts on it.
			set { account.ႨႤ = value; }
		}

		[Description("Percentuale di Erosione dei Margini Vincolati (Superservizi)")]
		public string MarginErosionPercent
		{
			get { return marginErosionPercent; }
			set { marginErosionPercent = value; }
		}

		[Description("Totale Asset non Marginato")]
		public string UnmarginedTotalAsset
		{
			// Delegated like TotalAsset. The two totals share no storage, so setting one never
			// changes the other.
			get { return account.ႨႷ; }
			set { account.ႨႷ = value; }
		}

		[Description("Controvalore Posizioni non Marginate")]
		public string UnmarginedPositionsValue
		{
			// This field-backed value and the account-backed UnmarginedTotalAsset are set
			// independently; no code here keeps them consistent.
			get { return unmarginedPositionsValue; }
			set { unmarginedPositionsValue = value; }
		}

		[Description("Profit/Loss Potenziale Posizioni non Marginate")]
		public string UnmarginedPositionsPl
		{
			// The field has no initializer, so until something sets it this getter returns null,
			// as do all the other field-backed getters.
			get { return unmarginedPositionsPl; }
			set { unmarginedPositionsPl = value; }
		}
		#endregion
	}
}
