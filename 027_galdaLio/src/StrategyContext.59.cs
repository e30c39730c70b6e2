/*
 * Declares, inside the strategy context, a numbered catalogue of the figures and attributes a
 * strategy can report. Each member is paired with a readable label through a DataAnnotations
 * Display attribute. Every member has an explicit integer value between 0 and 203, so a member
 * keeps its number wherever it sits in the list, and a few numbers are left unassigned. Many money
 * figures appear twice: once with an _AssetCurrency suffix and once without it, usually with
 * labels that differ only by the "(Assets Currency)" tag. This part of the partial class adds only
 * the nested enum, with no state or methods.
 */
using System;

namespace galdaLio
{
	public partial class StrategyContext : IDisposable
	{
		/// <summary>
		/// Each member's integer identity is its explicit value, not its position. Moving a line
		/// leaves every number unchanged, while editing a number changes what any int conversion,
		/// stored integer or ordering comparison sees. Because Name is 0, default(Properties) and
		/// an unassigned field of this type both read as Name.
		/// </summary>
		public enum Properties
		{
			/// <summary>
			/// The label can be read at run time through reflection. For example,
			/// typeof(Properties).GetField("Name").GetCustomAttribute&lt;DisplayAttribute&gt;().GetName()
			/// returns "Strategy Name", while Properties.Name.ToString() still returns the member
			/// name "Name".
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Strategy Name")]
			Name = 0,
			/// <summary>
			/// Value 1 is not assigned, so the sequence jumps from Name (0) to 2. Casting the
			/// integer 1 to Properties still compiles, but Enum.IsDefined returns false for it and
			/// its ToString() gives "1" instead of a member name.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta (Assets Currency)")]
			Delta_AssetCurrency = 2,
			[System.ComponentModel.DataAnnotations.Display(Name = "Gamma (Assets Currency)")]
			Gamma_AssetCurrency = 3,
			[System.ComponentModel.DataAnnotations.Display(Name = "Theta (Assets Currency)")]
			Theta_AssetCurrency = 4,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vega (Assets Currency)")]
			Vega_AssetCurrency = 5,
			[System.ComponentModel.DataAnnotations.Display(Name = "Rho (Assets Currency)")]
			Rho_AssetCurrency = 6,
			/// <summary>
			/// The five "1%" members run parallel to the five plain Greeks above them, exactly 5
			/// apart: Delta_AssetCurrency 2 pairs with DeltaPercent_AssetCurrency 7, and so on up
			/// to Rho 6 with RhoPercent 11. Only the numbering and the label stem tie each pair
			/// together.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta 1% (Assets Currency)")]
			DeltaPercent_AssetCurrency = 7,
			[System.ComponentModel.DataAnnotations.Display(Name = "Gamma 1% (Assets Currency)")]
			GammaPercent_AssetCurrency = 8,
			[System.ComponentModel.DataAnnotations.Display(Name = "Theta 1% (Assets Currency)")]
			ThetaPercent_AssetCurrency = 9,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vega 1% (Assets Currency)")]
			VegaPercent_AssetCurrency = 10,
			[System.ComponentModel.DataAnnotations.Display(Name = "Rho 1% (Assets Currency)")]
			RhoPercent_AssetCurrency = 11,
			/// <summary>
			/// The break-even labels are abbreviated as "BEP". Their percentage counterparts,
			/// DownsideBreakEvenPercent (42) and UpsideBreakEvenPercent (43), sit further down, so
			/// related figures are not always adjacent in number.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Down BEP")]
			DownsideBreakEven = 12,
			[System.ComponentModel.DataAnnotations.Display(Name = "Up BEP")]
			UpsideBreakEven = 13,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expiry Dates")]
			Expiries = 14,
			/// <summary>
			/// These two members carry no currency suffix and have no unsuffixed twin later in the
			/// list. MaxProfit_AssetCurrency (17) is different: its twin is MaxProfit (115).
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Kelly Bet")]
			KellyBetFraction = 15,
			[System.ComponentModel.DataAnnotations.Display(Name = "Odds")]
			Odds = 16,
			[System.ComponentModel.DataAnnotations.Display(Name = "Max Profit (Assets Currency)")]
			MaxProfit_AssetCurrency = 17,
			[System.ComponentModel.DataAnnotations.Display(Name = "Max Risk (Assets Currency)")]
			MaxRisk_AssetCurrency = 18,
			/// <summary>
			/// The Montecarlo figures have plain twins at 117 and 118. Their "MC ... Change"
			/// variants are separate members, 173 to 176.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Montecarlo Max Profit (Assets Currency)")]
			MontecarloMaxProfit_AssetCurrency = 19,
			[System.ComponentModel.DataAnnotations.Display(Name = "Montecarlo Max Risk (Assets Currency)")]
			MontecarloMaxRisk_AssetCurrency = 20,
			[System.ComponentModel.DataAnnotations.Display(Name = "Profit Probability")]
			ProfitProbability = 21,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expected Profit (Assets Currency)")]
			ExpectedProfit_AssetCurrency = 22,
			[System.ComponentModel.DataAnnotations.Display(Name = "Synthetic Profit (Assets Currency)")]
			SyntheticProfit_AssetCurrency = 23,
			/// <summary>
			/// The member name says "ToExpiry" but the label says "at Expiry". Code and any reader
			/// of the attribute see different wording for the same value, 24.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Return Rate at Expiry")]
			ReturnRateToExpiry = 24,
			[System.ComponentModel.DataAnnotations.Display(Name = "Commitment (Assets Currency)")]
			Commitment_AssetCurrency = 25,
			[System.ComponentModel.DataAnnotations.Display(Name = "VaR (Assets Currency)")]
			ValueAtRisk_AssetCurrency = 26,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Assets Currency)")]
			UnRealized_AssetCurrency = 27,
			[System.ComponentModel.DataAnnotations.Display(Name = "Mark To Market (Assets Currency)")]
			MarkToMarket_AssetCurrency = 28,
			/// <summary>
			/// The member is named ToCorrect_AssetCurrency but labelled "Total To Hedge (Assets
			/// Currency)", so searching the code for the label text will not find it. The next
			/// value, 30, is left unassigned; this matches the gap at 126 after ToCorrect in the
			/// plain series.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Total To Hedge (Assets Currency)")]
			ToCorrect_AssetCurrency = 29,
			/// <summary>
			/// Numbering resumes at 31 after the gap at 30. Debit and Credit keep adjacent values
			/// here (31, 32) and in the plain series (127, 128).
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Debit (Assets Currency)")]
			Debit_AssetCurrency = 31,
			[System.ComponentModel.DataAnnotations.Display(Name = "Credit (Assets Currency)")]
			Credit_AssetCurrency = 32,
			[System.ComponentModel.DataAnnotations.Display(Name = "Portfolio Value (Assets Currency)")]
			PortfolioValue_AssetCurrency = 33,
			/// <summary>
			/// Several figures build on At Now under separate numbers: AtNowPercent (98),
			/// AtNowEquity_AssetCurrency (99), AtNowDailyChange (171), AtNowDailyChangePercent
			/// (172) and AtNowPercentOnMaxRisk (189).
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "At Now (Assets Currency)")]
			AtNow_AssetCurrency = 34,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Assets Currency)")]
			Realized_AssetCurrency = 35,
			/// <summary>
			/// These two carry no currency suffix. The value after BrokerCosts (37), 38, is
			/// unassigned, so the ratio members that follow start at 39.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "User-Defined Realized")]
			UserDefinedRealized = 36,
			[System.ComponentModel.DataAnnotations.Display(Name = "Broker Costs")]
			BrokerCosts = 37,
			/// <summary>
			/// The ratio members have no currency variant. Their labels describe the quotient, for
			/// example "Max Profit / Max Risk", and nothing in the enum computes it.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Max Profit / Total Amount")]
			MaxProfitTotalAmountRatio = 39,
			[System.ComponentModel.DataAnnotations.Display(Name = "Max Profit / Max Risk")]
			MaxProfitMaxRiskRatio = 40,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expected Profit / Max Risk")]
			ExpectedProfitRisk = 41,
			[System.ComponentModel.DataAnnotations.Display(Name = "% Down BEP")]
			DownsideBreakEvenPercent = 42,
			[System.ComponentModel.DataAnnotations.Display(Name = "% Up BEP")]
			UpsideBreakEvenPercent = 43,
			/// <summary>
			/// The two labels differ: "Days to First Expiry" for DaysToExpiry and "Days to
			/// Expiries" for ListDaysToExpiry. The member names alone do not show that one refers
			/// to the first expiry and the other to a list.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Days to First Expiry")]
			DaysToExpiry = 44,
			[System.ComponentModel.DataAnnotations.Display(Name = "Days to Expiries")]
			ListDaysToExpiry = 45,
			/// <summary>
			/// Members 46 to 53 split Un-Realized, Realized, Broker Costs and Delta into Underlying
			/// and Options groups of four each. Only the Un-Realized, Realized and Delta members in
			/// these groups get plain twins later; the broker-cost ones keep no suffix at all.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Underlying) (Assets Currency)")]
			UnderlyingsUnRealized_AssetCurrency = 46,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Underlying) (Assets Currency)")]
			UnderlyingsRealized_AssetCurrency = 47,
			[System.ComponentModel.DataAnnotations.Display(Name = "Broker Costs (Underlying)")]
			UnderlyingsBrokerCosts = 48,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta (Underlying) (Assets Currency)")]
			UnderlyingsDelta_AssetCurrency = 49,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Options) (Assets Currency)")]
			OptionsUnRealized_AssetCurrency = 50,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Options) (Assets Currency)")]
			OptionsRealized_AssetCurrency = 51,
			[System.ComponentModel.DataAnnotations.Display(Name = "Broker Costs (Options)")]
			OptionsBrokerCosts = 52,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta (Options) (Assets Currency)")]
			OptionsDelta_AssetCurrency = 53,
			/// <summary>
			/// Category, Sector and MarketsNames share the same numeric space as the money figures.
			/// The enum makes no distinction between text-like and numeric members.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Category")]
			Category = 54,
			[System.ComponentModel.DataAnnotations.Display(Name = "Sector")]
			Sector = 55,
			[System.ComponentModel.DataAnnotations.Display(Name = "Markets")]
			MarketsNames = 56,
			/// <summary>
			/// Members 57 to 64 break Realized and then Un-Realized into Delta, Theta, Vega and
			/// Rho. The plain twins follow the same order at 138 to 145.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Delta) (Assets Currency)")]
			RealizedDelta_AssetCurrency = 57,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Theta) (Assets Currency)")]
			RealizedTheta_AssetCurrency = 58,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Vega) (Assets Currency)")]
			RealizedVega_AssetCurrency = 59,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Rho) (Assets Currency)")]
			RealizedRho_AssetCurrency = 60,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Delta) (Assets Currency)")]
			UnRealizedDelta_AssetCurrency = 61,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Theta) (Assets Currency)")]
			UnRealizedTheta_AssetCurrency = 62,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Vega) (Assets Currency)")]
			UnRealizedVega_AssetCurrency = 63,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Rho) (Assets Currency)")]
			UnRealizedRho_AssetCurrency = 64,
			/// <summary>
			/// Color (65) is labelled "Strategy Color". It is distinct from ColorGreek (78 and
			/// 154), whose labels are "Color (Assets Currency)" and "Color", and from StatusColor
			/// (84).
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Strategy Color")]
			Color = 65,
			[System.ComponentModel.DataAnnotations.Display(Name = "Margin (Assets Currency)")]
			MarginBaseline_AssetCurrency = 66,
			[System.ComponentModel.DataAnnotations.Display(Name = "Margin Adj. (Assets Currency)")]
			MarginAdjusted_AssetCurrency = 67,
			[System.ComponentModel.DataAnnotations.Display(Name = "In Session")]
			InSession = 68,
			[System.ComponentModel.DataAnnotations.Display(Name = "Margin Adj. %")]
			MarginAdjustmentPercent = 69,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta To Protect (Assets Currency)")]
			DeltaProtect_AssetCurrency = 70,
			[System.ComponentModel.DataAnnotations.Display(Name = "Elapsed Days")]
			ElapsedDays = 71,
			[System.ComponentModel.DataAnnotations.Display(Name = "Current Time")]
			CurrentTime = 72,
			/// <summary>
			/// RealizedEquity is labelled "Un-Accounted", not with its member name. The label "At
			/// Now + Un-Accounted" on AtNowEquity (99, 164) refers to this figure by its label.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Accounted (Assets Currency)")]
			RealizedEquity_AssetCurrency = 73,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vanna (Assets Currency)")]
			Vanna_AssetCurrency = 74,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vomma (Assets Currency)")]
			Vomma_AssetCurrency = 75,
			[System.ComponentModel.DataAnnotations.Display(Name = "Charm (Assets Currency)")]
			Charm_AssetCurrency = 76,
			[System.ComponentModel.DataAnnotations.Display(Name = "Veta (Assets Currency)")]
			Veta_AssetCurrency = 77,
			/// <summary>
			/// The member is named ColorGreek, but its label is "Color (Assets Currency)". Any
			/// label-based lookup for "Color" must take care not to confuse it with the Color
			/// member at 65.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Color (Assets Currency)")]
			ColorGreek_AssetCurrency = 78,
			[System.ComponentModel.DataAnnotations.Display(Name = "Speed (Assets Currency)")]
			Speed_AssetCurrency = 79,
			[System.ComponentModel.DataAnnotations.Display(Name = "Ultima (Assets Currency)")]
			Ultima_AssetCurrency = 80,
			[System.ComponentModel.DataAnnotations.Display(Name = "Zomma (Assets Currency)")]
			Zomma_AssetCurrency = 81,
			[System.ComponentModel.DataAnnotations.Display(Name = "Time Value (Assets Currency)")]
			TimeValue_AssetCurrency = 82,
			/// <summary>
			/// AtExpiry is labelled "Payoff At Expiry". CurrentPricePayoffFirstExpiry (94, 162)
			/// carries the related label "Payoff At First Expiry".
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Payoff At Expiry (Assets Currency)")]
			AtExpiry_AssetCurrency = 83,
			[System.ComponentModel.DataAnnotations.Display(Name = "Status Color")]
			StatusColor = 84,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expected Dividends (Assets Currency)")]
			ExpectedDividends_AssetCurrency = 85,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized Dividends (Assets Currency)")]
			RealizedDividends_AssetCurrency = 86,
			[System.ComponentModel.DataAnnotations.Display(Name = "Next Dividend Date")]
			NextDividendDate = 87,
			[System.ComponentModel.DataAnnotations.Display(Name = "Last Realized Dividend Date")]
			LastRealizedDividendDate = 88,
			[System.ComponentModel.DataAnnotations.Display(Name = "Dividend Yield")]
			DividendYield = 89,
			/// <summary>
			/// MainUnderlyingDataFeed is labelled just "DataFeed", and MainUnderlyingName
			/// "Underlying Name". Their labels omit the "Main" in the member names.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "DataFeed")]
			MainUnderlyingDataFeed = 90,
			[System.ComponentModel.DataAnnotations.Display(Name = "Underlying Name")]
			MainUnderlyingName = 91,
			[System.ComponentModel.DataAnnotations.Display(Name = "Working Area")]
			WorkingArea = 92,
			[System.ComponentModel.DataAnnotations.Display(Name = "% Working Area")]
			WorkingAreaPercent = 93,
			[System.ComponentModel.DataAnnotations.Display(Name = "Payoff At First Expiry (Assets Currency)")]
			CurrentPricePayoffFirstExpiry_AssetCurrency = 94,
			[System.ComponentModel.DataAnnotations.Display(Name = "Pending Delta 1% (Assets Currency)")]
			PendingDeltaPercentATM_AssetCurrency = 95,
			/// <summary>
			/// RecalculateInterval is labelled "Recalc. Interval" and has no currency variant.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Recalc. Interval")]
			RecalculateInterval = 96,
			[System.ComponentModel.DataAnnotations.Display(Name = "Days to Next Dividend Date")]
			DaysToDividendDate = 97,
			[System.ComponentModel.DataAnnotations.Display(Name = "At Now %")]
			AtNowPercent = 98,
			[System.ComponentModel.DataAnnotations.Display(Name = "At Now + Un-Accounted (Assets Currency)")]
			AtNowEquity_AssetCurrency = 99,
			[System.ComponentModel.DataAnnotations.Display(Name = "Mark To Market (Underlying) (Assets Currency)")]
			UnderlyingsMarkToMarket_AssetCurrency = 100,
			[System.ComponentModel.DataAnnotations.Display(Name = "Mark To Market (Options) (Assets Currency)")]
			OptionsMarkToMarket_AssetCurrency = 101,
			[System.ComponentModel.DataAnnotations.Display(Name = "Suspended")]
			Suspended = 102,
			[System.ComponentModel.DataAnnotations.Display(Name = "Next Dividend Amount")]
			NextDividendAmount = 103,
			/// <summary>
			/// TargetCap (104) is the last member of the first block. Every member from 105 to 166
			/// has a name without the _AssetCurrency suffix.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Target Cap")]
			TargetCap = 104,
			/// <summary>
			/// From here to 166, most members repeat an earlier figure without the suffix, but the
			/// distance is not constant. Delta goes from 2 to 105 (103 apart), MaxProfit from 17 to
			/// 115 (98 apart) and ExpectedProfit from 22 to 119 (97 apart), so no single offset
			/// maps one series onto the other.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta")]
			Delta = 105,
			[System.ComponentModel.DataAnnotations.Display(Name = "Gamma")]
			Gamma = 106,
			[System.ComponentModel.DataAnnotations.Display(Name = "Theta")]
			Theta = 107,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vega")]
			Vega = 108,
			[System.ComponentModel.DataAnnotations.Display(Name = "Rho")]
			Rho = 109,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta 1%")]
			DeltaPercent = 110,
			[System.ComponentModel.DataAnnotations.Display(Name = "Gamma 1%")]
			GammaPercent = 111,
			[System.ComponentModel.DataAnnotations.Display(Name = "Theta 1%")]
			ThetaPercent = 112,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vega 1%")]
			VegaPercent = 113,
			[System.ComponentModel.DataAnnotations.Display(Name = "Rho 1%")]
			RhoPercent = 114,
			[System.ComponentModel.DataAnnotations.Display(Name = "Max Profit")]
			MaxProfit = 115,
			[System.ComponentModel.DataAnnotations.Display(Name = "Max Risk")]
			MaxRisk = 116,
			[System.ComponentModel.DataAnnotations.Display(Name = "Montecarlo Max Profit")]
			MontecarloMaxProfit = 117,
			[System.ComponentModel.DataAnnotations.Display(Name = "Montecarlo Max Risk")]
			MontecarloMaxRisk = 118,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expected Profit")]
			ExpectedProfit = 119,
			[System.ComponentModel.DataAnnotations.Display(Name = "Synthetic Profit")]
			SyntheticProfit = 120,
			[System.ComponentModel.DataAnnotations.Display(Name = "Commitment")]
			Commitment = 121,
			[System.ComponentModel.DataAnnotations.Display(Name = "VaR")]
			ValueAtRisk = 122,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized")]
			UnRealized = 123,
			[System.ComponentModel.DataAnnotations.Display(Name = "Mark To Market")]
			MarkToMarket = 124,
			[System.ComponentModel.DataAnnotations.Display(Name = "Total To Hedge")]
			ToCorrect = 125,
			/// <summary>
			/// Debit is 127 because 126 is left unassigned. Casting 126 to Properties gives a value
			/// that Enum.IsDefined rejects, just as for 1, 30 and 38.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Debit")]
			Debit = 127,
			[System.ComponentModel.DataAnnotations.Display(Name = "Credit")]
			Credit = 128,
			[System.ComponentModel.DataAnnotations.Display(Name = "Portfolio Value")]
			PortfolioValue = 129,
			[System.ComponentModel.DataAnnotations.Display(Name = "At Now")]
			AtNow = 130,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized")]
			Realized = 131,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Underlying)")]
			UnderlyingsUnRealized = 132,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Underlying)")]
			UnderlyingsRealized = 133,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta (Underlying)")]
			UnderlyingsDelta = 134,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Options)")]
			OptionsUnRealized = 135,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Options)")]
			OptionsRealized = 136,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta (Options)")]
			OptionsDelta = 137,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Delta)")]
			RealizedDelta = 138,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Theta)")]
			RealizedTheta = 139,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Vega)")]
			RealizedVega = 140,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized (Rho)")]
			RealizedRho = 141,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Delta)")]
			UnRealizedDelta = 142,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Theta)")]
			UnRealizedTheta = 143,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Vega)")]
			UnRealizedVega = 144,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized (Rho)")]
			UnRealizedRho = 145,
			/// <summary>
			/// The twin labels here do not differ only by the currency tag. MarginBaseline reads
			/// "Margin (Theor.)" while MarginBaseline_AssetCurrency reads "Margin (Assets
			/// Currency)", and MarginAdjusted reads "Margin (Adj.)" against "Margin Adj. (Assets
			/// Currency)".
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Margin (Theor.)")]
			MarginBaseline = 146,
			[System.ComponentModel.DataAnnotations.Display(Name = "Margin (Adj.)")]
			MarginAdjusted = 147,
			[System.ComponentModel.DataAnnotations.Display(Name = "Delta To Protect")]
			DeltaProtect = 148,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Accounted")]
			RealizedEquity = 149,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vanna")]
			Vanna = 150,
			[System.ComponentModel.DataAnnotations.Display(Name = "Vomma")]
			Vomma = 151,
			[System.ComponentModel.DataAnnotations.Display(Name = "Charm")]
			Charm = 152,
			[System.ComponentModel.DataAnnotations.Display(Name = "Veta")]
			Veta = 153,
			[System.ComponentModel.DataAnnotations.Display(Name = "Color")]
			ColorGreek = 154,
			[System.ComponentModel.DataAnnotations.Display(Name = "Speed")]
			Speed = 155,
			[System.ComponentModel.DataAnnotations.Display(Name = "Ultima")]
			Ultima = 156,
			[System.ComponentModel.DataAnnotations.Display(Name = "Zomma")]
			Zomma = 157,
			[System.ComponentModel.DataAnnotations.Display(Name = "Time Value")]
			TimeValue = 158,
			[System.ComponentModel.DataAnnotations.Display(Name = "Payoff At Expiry")]
			AtExpiry = 159,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expected Dividends")]
			ExpectedDividends = 160,
			[System.ComponentModel.DataAnnotations.Display(Name = "Realized Dividends")]
			RealizedDividends = 161,
			[System.ComponentModel.DataAnnotations.Display(Name = "Payoff At First Expiry")]
			CurrentPricePayoffFirstExpiry = 162,
			[System.ComponentModel.DataAnnotations.Display(Name = "Pending Delta 1%")]
			PendingDeltaPercentATM = 163,
			[System.ComponentModel.DataAnnotations.Display(Name = "At Now + Un-Accounted")]
			AtNowEquity = 164,
			[System.ComponentModel.DataAnnotations.Display(Name = "Mark To Market (Underlying)")]
			UnderlyingsMarkToMarket = 165,
			[System.ComponentModel.DataAnnotations.Display(Name = "Mark To Market (Options)")]
			OptionsMarkToMarket = 166,
			/// <summary>
			/// From 167 on, each twin pair sits on adjacent numbers, with the suffixed member
			/// first. For example, NotionalDelta_AssetCurrency is 167 and NotionalDelta is 168.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Notional Delta (Assets Currency)")]
			NotionalDelta_AssetCurrency = 167,
			[System.ComponentModel.DataAnnotations.Display(Name = "Notional Delta")]
			NotionalDelta = 168,
			[System.ComponentModel.DataAnnotations.Display(Name = "Total Amount (Assets Currency)")]
			TotalAmount_AssetCurrency = 169,
			[System.ComponentModel.DataAnnotations.Display(Name = "Total Amount")]
			TotalAmount = 170,
			/// <summary>
			/// AtNowDailyChange is labelled "Daily P/L" and its percentage "Daily P/L %". The label
			/// wording does not mention At Now.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Daily P/L")]
			AtNowDailyChange = 171,
			[System.ComponentModel.DataAnnotations.Display(Name = "Daily P/L %")]
			AtNowDailyChangePercent = 172,
			/// <summary>
			/// Both suffixed members come first (173, 174), then both plain ones (175, 176). The
			/// pairs are grouped by kind rather than interleaved one by one.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "MC Max Risk Change (Assets Currency)")]
			MontecarloMaxRiskChange_AssetCurrency = 173,
			[System.ComponentModel.DataAnnotations.Display(Name = "MC Max Profit Change (Assets Currency)")]
			MontecarloMaxProfitChange_AssetCurrency = 174,
			[System.ComponentModel.DataAnnotations.Display(Name = "MC Max Risk Change")]
			MontecarloMaxRiskChange = 175,
			[System.ComponentModel.DataAnnotations.Display(Name = "MC Max Profit Change")]
			MontecarloMaxProfitChange = 176,
			/// <summary>
			/// Commitment and VaR split into Long and Short the same way: two suffixed members
			/// followed by two plain ones (177 to 180 and 181 to 184).
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Commitment (Long) (Assets Currency)")]
			Commitment_Long_AssetCurrency = 177,
			[System.ComponentModel.DataAnnotations.Display(Name = "Commitment (Short) (Assets Currency)")]
			Commitment_Short_AssetCurrency = 178,
			[System.ComponentModel.DataAnnotations.Display(Name = "Commitment (Long)")]
			Commitment_Long = 179,
			[System.ComponentModel.DataAnnotations.Display(Name = "Commitment (Short)")]
			Commitment_Short = 180,
			[System.ComponentModel.DataAnnotations.Display(Name = "VaR (Long) (Assets Currency)")]
			ValueAtRisk_Long_AssetCurrency = 181,
			[System.ComponentModel.DataAnnotations.Display(Name = "VaR (Short) (Assets Currency)")]
			ValueAtRisk_Short_AssetCurrency = 182,
			[System.ComponentModel.DataAnnotations.Display(Name = "VaR (Long)")]
			ValueAtRisk_Long = 183,
			[System.ComponentModel.DataAnnotations.Display(Name = "VaR (Short)")]
			ValueAtRisk_Short = 184,
			/// <summary>
			/// CurrentExchageRate is labelled "Exchange Rate". It has no currency variant, like
			/// MainUnderlyingPrice and the daily price change members after it.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Exchange Rate")]
			CurrentExchageRate = 185,
			[System.ComponentModel.DataAnnotations.Display(Name = "Underlying Price")]
			MainUnderlyingPrice = 186,
			[System.ComponentModel.DataAnnotations.Display(Name = "Daily Price Change")]
			DailyPriceChange = 187,
			[System.ComponentModel.DataAnnotations.Display(Name = "Daily Price Change %")]
			DailyPriceChangePercent = 188,
			[System.ComponentModel.DataAnnotations.Display(Name = "At Now % / Max Risk")]
			AtNowPercentOnMaxRisk = 189,
			/// <summary>
			/// UserDefinedMainUnderlyingSymbol is labelled just "Symbol".
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Symbol")]
			UserDefinedMainUnderlyingSymbol = 190,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expectancy (Assets Currency)")]
			Expectancy_AssetCurrency = 191,
			[System.ComponentModel.DataAnnotations.Display(Name = "Expectancy")]
			Expectancy = 192,
			/// <summary>
			/// Here the order within each pair is reversed compared with 167 to 192: the plain
			/// member comes first. For example, UnderlyingsTotalAmount is 193 and
			/// UnderlyingsTotalAmount_AssetCurrency is 194; the same holds for the Options members
			/// at 197 to 200.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Total Amount (Underlying)")]
			UnderlyingsTotalAmount = 193,
			[System.ComponentModel.DataAnnotations.Display(Name = "Total Amount (Underlying) (Assets Currency)")]
			UnderlyingsTotalAmount_AssetCurrency = 194,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized % (Underlying)")]
			UnderlyingsUnRealizedPercent = 195,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized % (Underlying) (Assets Currency)")]
			UnderlyingsUnRealizedPercent_AssetCurrency = 196,
			[System.ComponentModel.DataAnnotations.Display(Name = "Total Amount (Options)")]
			OptionsTotalAmount = 197,
			[System.ComponentModel.DataAnnotations.Display(Name = "Total Amount (Options) (Assets Currency)")]
			OptionsTotalAmount_AssetCurrency = 198,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized % (Options)")]
			OptionsUnRealizedPercent = 199,
			[System.ComponentModel.DataAnnotations.Display(Name = "Un-Realized % (Options) (Assets Currency)")]
			OptionsUnRealizedPercent_AssetCurrency = 200,
			/// <summary>
			/// CurrentDate (201) is a separate member from CurrentTime (72); the two are far apart
			/// in number.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Current Date")]
			CurrentDate = 201,
			/// <summary>
			/// MaxProfitReturnOnInvestmentAnnualized (203) is the highest value. A new member with
			/// a fresh number above it avoids reusing any existing value or unassigned gap.
			/// </summary>
			[System.ComponentModel.DataAnnotations.Display(Name = "Return on Investment %")]
			MaxProfitReturnOnInvestment = 202,
			[System.ComponentModel.DataAnnotations.Display(Name = "Annualized Return on Investment %")]
			MaxProfitReturnOnInvestmentAnnualized = 203,
		}
	}
}
