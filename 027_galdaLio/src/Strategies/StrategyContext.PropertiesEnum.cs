/*
 * Names the strategy metrics, settings and grid columns that the program identifies through
 * StrategyContext.Properties. Each member has an explicit int value, and every member numbered 0
 * to 203 also has a caption through the DataAnnotations Display attribute. A defined member's
 * caption can be read by reflection, for example
 * typeof(Properties).GetField(p.ToString()).GetCustomAttribute<DisplayAttribute>()?.GetName(),
 * which yields null for members 204 to 287 because they carry no attribute. Most money metrics
 * come as two members, one ending in _AssetCurrency and one without, and the enum links the two
 * only by their names. The type holds no state and needs no call order, so what code using it
 * depends on is that names, numbers and captions stay as written.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Every member has an explicit value, so inserting or moving a member leaves the others'
        /// numbers unchanged. The values 1, 30, 38 and 126 belong to no member:
        /// Enum.IsDefined(typeof(Properties), 30) is false, and (Properties)30 prints as "30" from
        /// ToString. C# accepts two members with the same number, and ToString or Enum.GetName may
        /// then return either name, so a new member needs a value no member already uses.
        /// </summary>
        public enum Properties
        {
            /// <summary>
            /// Name is 0, so default(Properties), every element of a new Properties array and any
            /// field never assigned all read as Name. None, further down, is 262 and does not mark
            /// an unset value.
            /// </summary>
            [Display(Name = "Strategy Name")]
            Name = 0,

            /// <summary>
            /// Every member whose name ends in _AssetCurrency has "(Assets Currency)" at the end of
            /// its caption, and no other member's caption contains it. Keeping both halves of that
            /// match on a new member lets the two forms be told apart by name or by caption alike.
            /// </summary>
            [Display(Name = "Delta (Assets Currency)")]
            Delta_AssetCurrency = 2,

            [Display(Name = "Gamma (Assets Currency)")]
            Gamma_AssetCurrency = 3,

            [Display(Name = "Theta (Assets Currency)")]
            Theta_AssetCurrency = 4,

            [Display(Name = "Vega (Assets Currency)")]
            Vega_AssetCurrency = 5,

            [Display(Name = "Rho (Assets Currency)")]
            Rho_AssetCurrency = 6,

            /// <summary>
            /// No Display attribute here sets ResourceType, so GetName returns each Name string
            /// exactly as written, and captions such as "Delta 1% (Assets Currency)" are fixed text
            /// rather than resource keys.
            /// </summary>
            [Display(Name = "Delta 1% (Assets Currency)")]
            DeltaPercent_AssetCurrency = 7,

            [Display(Name = "Gamma 1% (Assets Currency)")]
            GammaPercent_AssetCurrency = 8,

            [Display(Name = "Theta 1% (Assets Currency)")]
            ThetaPercent_AssetCurrency = 9,

            [Display(Name = "Vega 1% (Assets Currency)")]
            VegaPercent_AssetCurrency = 10,

            [Display(Name = "Rho 1% (Assets Currency)")]
            RhoPercent_AssetCurrency = 11,

            /// <summary>
            /// Captions need not match member names: DownsideBreakEven shows as "Down BEP".
            /// Enum.Parse matches member names only, so turning a caption back into a member means
            /// scanning the Display attributes.
            /// </summary>
            [Display(Name = "Down BEP")]
            DownsideBreakEven = 12,

            [Display(Name = "Up BEP")]
            UpsideBreakEven = 13,

            [Display(Name = "Expiry Dates")]
            Expiries = 14,

            [Display(Name = "Kelly Bet")]
            KellyBetFraction = 15,

            [Display(Name = "Odds")]
            Odds = 16,

            [Display(Name = "Max Profit (Assets Currency)")]
            MaxProfit_AssetCurrency = 17,

            [Display(Name = "Max Risk (Assets Currency)")]
            MaxRisk_AssetCurrency = 18,

            [Display(Name = "Montecarlo Max Profit (Assets Currency)")]
            MontecarloMaxProfit_AssetCurrency = 19,

            [Display(Name = "Montecarlo Max Risk (Assets Currency)")]
            MontecarloMaxRisk_AssetCurrency = 20,

            [Display(Name = "Profit Probability")]
            ProfitProbability = 21,

            [Display(Name = "Expected Profit (Assets Currency)")]
            ExpectedProfit_AssetCurrency = 22,
            
            [Display(Name = "Synthetic Profit (Assets Currency)")]
            SyntheticProfit_AssetCurrency = 23,

            [Display(Name = "Return Rate at Expiry")]
            ReturnRateToExpiry = 24,

            [Display(Name = "Commitment (Assets Currency)")]
            Commitment_AssetCurrency = 25,

            [Display(Name = "VaR (Assets Currency)")]
            ValueAtRisk_AssetCurrency = 26,

            [Display(Name = "Un-Realized (Assets Currency)")]
            UnRealized_AssetCurrency = 27,

            [Display(Name = "Mark To Market (Assets Currency)")]
            MarkToMarket_AssetCurrency = 28,

            /// <summary>
            /// Captions and names can differ in wording as well as spacing: this member shows as
            /// "Total To Hedge", and RealizedEquity_AssetCurrency further down shows as
            /// "Un-Accounted". Searching the code for the caption text therefore does not find the
            /// member.
            /// </summary>
            [Display(Name = "Total To Hedge (Assets Currency)")]
            ToCorrect_AssetCurrency = 29,

            /// <summary>
            /// The value 30 is skipped here. Putting a new member into a gap gives it a number no
            /// current member has, but any integer already held elsewhere with that value would
            /// then convert to the new member.
            /// </summary>
            [Display(Name = "Debit (Assets Currency)")]
            Debit_AssetCurrency = 31,

            [Display(Name = "Credit (Assets Currency)")]
            Credit_AssetCurrency = 32,

            [Display(Name = "Portfolio Value (Assets Currency)")]
            PortfolioValue_AssetCurrency = 33,

            [Display(Name = "At Now (Assets Currency)")]
            AtNow_AssetCurrency = 34,

            [Display(Name = "Realized (Assets Currency)")]
            Realized_AssetCurrency = 35,

            /// <summary>
            /// UserDefinedRealized and BrokerCosts have no _AssetCurrency twin, unlike
            /// Realized_AssetCurrency (35), which pairs with Realized (131).
            /// </summary>
            [Display(Name = "User-Defined Realized")]
            UserDefinedRealized = 36,

            [Display(Name = "Broker Costs")]
            BrokerCosts = 37,

            /// <summary>
            /// The value 38 is skipped between BrokerCosts (37) and this member.
            /// </summary>
            [Display(Name = "Max Profit / Total Amount")]
            MaxProfitTotalAmountRatio = 39,

            [Display(Name = "Max Profit / Max Risk")]
            MaxProfitMaxRiskRatio = 40,

            [Display(Name = "Expected Profit / Max Risk")]
            ExpectedProfitRisk = 41,

            [Display(Name = "% Down BEP")]
            DownsideBreakEvenPercent = 42,

            [Display(Name = "% Up BEP")]
            UpsideBreakEvenPercent = 43,

            /// <summary>
            /// The caption, not the name, separates these two members: DaysToExpiry is "Days to
            /// First Expiry", while ListDaysToExpiry is "Days to Expiries".
            /// </summary>
            [Display(Name = "Days to First Expiry")]
            DaysToExpiry = 44,

            [Display(Name = "Days to Expiries")]
            ListDaysToExpiry = 45,

            [Display(Name = "Un-Realized (Underlying) (Assets Currency)")]
            UnderlyingsUnRealized_AssetCurrency = 46,

            [Display(Name = "Realized (Underlying) (Assets Currency)")]
            UnderlyingsRealized_AssetCurrency = 47,

            [Display(Name = "Broker Costs (Underlying)")]
            UnderlyingsBrokerCosts = 48,

            [Display(Name = "Delta (Underlying) (Assets Currency)")]
            UnderlyingsDelta_AssetCurrency = 49,

            [Display(Name = "Un-Realized (Options) (Assets Currency)")]
            OptionsUnRealized_AssetCurrency = 50,

            [Display(Name = "Realized (Options) (Assets Currency)")]
            OptionsRealized_AssetCurrency = 51,

            [Display(Name = "Broker Costs (Options)")]
            OptionsBrokerCosts = 52,

            [Display(Name = "Delta (Options) (Assets Currency)")]
            OptionsDelta_AssetCurrency = 53,

            /// <summary>
            /// The enum records no value type. Text members such as Category and MarketsNames,
            /// states such as InSession and Suspended, and settings such as RecalculateInterval
            /// share one list with numeric metrics, so nothing here tells a reader what kind of
            /// value a member stands for.
            /// </summary>
            [Display(Name = "Category")]
            Category = 54,

            [Display(Name = "Sector")]
            Sector = 55,

            [Display(Name = "Markets")]
            MarketsNames = 56,

            [Display(Name = "Realized (Delta) (Assets Currency)")]
            RealizedDelta_AssetCurrency = 57,

            [Display(Name = "Realized (Theta) (Assets Currency)")]
            RealizedTheta_AssetCurrency = 58,

            [Display(Name = "Realized (Vega) (Assets Currency)")]
            RealizedVega_AssetCurrency = 59,

            [Display(Name = "Realized (Rho) (Assets Currency)")]
            RealizedRho_AssetCurrency = 60,

            [Display(Name = "Un-Realized (Delta) (Assets Currency)")]
            UnRealizedDelta_AssetCurrency = 61,

            [Display(Name = "Un-Realized (Theta) (Assets Currency)")]
            UnRealizedTheta_AssetCurrency = 62,

            [Display(Name = "Un-Realized (Vega) (Assets Currency)")]
            UnRealizedVega_AssetCurrency = 63,

            [Display(Name = "Un-Realized (Rho) (Assets Currency)")]
            UnRealizedRho_AssetCurrency = 64,

            /// <summary>
            /// Color is captioned "Strategy Color". The caption "Color" belongs to ColorGreek
            /// (154), and "Color (Assets Currency)" belongs to ColorGreek_AssetCurrency (78), so a
            /// lookup by the caption "Color" returns the greek, not this member.
            /// </summary>
            [Display(Name = "Strategy Color")]
            Color = 65,

            [Display(Name = "Margin (Assets Currency)")]
            MarginBaseline_AssetCurrency = 66,

            [Display(Name = "Margin Adj. (Assets Currency)")]
            MarginAdjusted_AssetCurrency = 67,
            
            [Display(Name = "In Session")]
            InSession = 68,

            [Display(Name = "Margin Adj. %")]
            MarginAdjustmentPercent = 69,

            [Display(Name = "Delta To Protect (Assets Currency)")]
            DeltaProtect_AssetCurrency = 70,

            [Display(Name = "Elapsed Days")]
            ElapsedDays = 71,
            
            [Display(Name = "Current Time")]
            CurrentTime = 72,

            /// <summary>
            /// The caption reads "Un-Accounted" although the name says RealizedEquity.
            /// AtNowEquity_AssetCurrency's caption reuses that wording.
            /// </summary>
            [Display(Name = "Un-Accounted (Assets Currency)")]
            RealizedEquity_AssetCurrency = 73,

            [Display(Name = "Vanna (Assets Currency)")]
            Vanna_AssetCurrency = 74,
            
            [Display(Name = "Vomma (Assets Currency)")]
            Vomma_AssetCurrency = 75,

            [Display(Name = "Charm (Assets Currency)")]
            Charm_AssetCurrency = 76,
            
            [Display(Name = "Veta (Assets Currency)")]
            Veta_AssetCurrency = 77,
            
            [Display(Name = "Color (Assets Currency)")]
            ColorGreek_AssetCurrency = 78,

            [Display(Name = "Speed (Assets Currency)")]
            Speed_AssetCurrency = 79,

            [Display(Name = "Ultima (Assets Currency)")]
            Ultima_AssetCurrency = 80,

            [Display(Name = "Zomma (Assets Currency)")]
            Zomma_AssetCurrency = 81,

            [Display(Name = "Time Value (Assets Currency)")]
            TimeValue_AssetCurrency = 82,

            [Display(Name = "Payoff At Expiry (Assets Currency)")]
            AtExpiry_AssetCurrency = 83,

            [Display(Name = "Status Color")]
            StatusColor = 84,

            [Display(Name = "Expected Dividends (Assets Currency)")]
            ExpectedDividends_AssetCurrency = 85,
            
            [Display(Name = "Realized Dividends (Assets Currency)")]
            RealizedDividends_AssetCurrency = 86,

            [Display(Name = "Next Dividend Date")]
            NextDividendDate = 87,
            
            [Display(Name = "Last Realized Dividend Date")]
            LastRealizedDividendDate = 88,

            [Display(Name = "Dividend Yield")]
            DividendYield = 89,

            [Display(Name = "DataFeed")]
            MainUnderlyingDataFeed = 90,

            [Display(Name = "Underlying Name")]
            MainUnderlyingName = 91,

            [Display(Name = "Working Area")]
            WorkingArea = 92,

            [Display(Name = "% Working Area")]
            WorkingAreaPercent = 93,

            [Display(Name = "Payoff At First Expiry (Assets Currency)")]
            CurrentPricePayoffFirstExpiry_AssetCurrency = 94,
            
            [Display(Name = "Pending Delta 1% (Assets Currency)")]
            PendingDeltaPercentATM_AssetCurrency = 95,

            [Display(Name = "Recalc. Interval")]
            RecalculateInterval = 96,

            [Display(Name = "Days to Next Dividend Date")]
            DaysToDividendDate = 97,

            [Display(Name = "At Now %")]
            AtNowPercent = 98,

            /// <summary>
            /// Its caption joins the captions of AtNow_AssetCurrency and
            /// RealizedEquity_AssetCurrency with a plus sign.
            /// </summary>
            [Display(Name = "At Now + Un-Accounted (Assets Currency)")]
            AtNowEquity_AssetCurrency = 99,

            [Display(Name = "Mark To Market (Underlying) (Assets Currency)")]
            UnderlyingsMarkToMarket_AssetCurrency = 100,

            [Display(Name = "Mark To Market (Options) (Assets Currency)")]
            OptionsMarkToMarket_AssetCurrency = 101,

            [Display(Name = "Suspended")]
            Suspended = 102,

            [Display(Name = "Next Dividend Amount")]
            NextDividendAmount = 103,

            [Display(Name = "Target Cap")]
            TargetCap = 104,

            /// <summary>
            /// Delta starts the members without the suffix, which follow their _AssetCurrency twins
            /// in the same order. The gap between paired numbers drifts, so no constant turns one
            /// form into the other: it is 103 for Delta (2 and 105), 98 for MaxProfit (17 and 115)
            /// and 96 for Commitment (25 and 121). Switching form needs an explicit map or a name
            /// lookup.
            /// </summary>
            [Display(Name = "Delta")]
            Delta = 105,
            
            [Display(Name = "Gamma")]
            Gamma = 106,

            [Display(Name = "Theta")]
            Theta = 107,
            
            [Display(Name = "Vega")]
            Vega = 108,

            [Display(Name = "Rho")]
            Rho = 109,
            
            [Display(Name = "Delta 1%")]
            DeltaPercent = 110,

            [Display(Name = "Gamma 1%")]
            GammaPercent = 111,

            [Display(Name = "Theta 1%")]
            ThetaPercent = 112,

            [Display(Name = "Vega 1%")]
            VegaPercent = 113,

            [Display(Name = "Rho 1%")]
            RhoPercent = 114,

            [Display(Name = "Max Profit")]
            MaxProfit = 115,
            
            [Display(Name = "Max Risk")]
            MaxRisk = 116,

            [Display(Name = "Montecarlo Max Profit")]
            MontecarloMaxProfit = 117,

            [Display(Name = "Montecarlo Max Risk")]
            MontecarloMaxRisk = 118,

            [Display(Name = "Expected Profit")]
            ExpectedProfit = 119,

            [Display(Name = "Synthetic Profit")]
            SyntheticProfit = 120,

            [Display(Name = "Commitment")]
            Commitment = 121,
            
            [Display(Name = "VaR")]
            ValueAtRisk = 122,

            [Display(Name = "Un-Realized")]
            UnRealized = 123,

            [Display(Name = "Mark To Market")]
            MarkToMarket = 124,

            [Display(Name = "Total To Hedge")]
            ToCorrect = 125,

            /// <summary>
            /// Skipping 126 here matches the skip of 30 before Debit_AssetCurrency. The gap of 96
            /// therefore holds on both sides: ToCorrect is 29 and 125, and Debit is 31 and 127.
            /// </summary>
            [Display(Name = "Debit")]
            Debit = 127,

            [Display(Name = "Credit")]
            Credit = 128,

            [Display(Name = "Portfolio Value")]
            PortfolioValue = 129,

            [Display(Name = "At Now")]
            AtNow = 130,

            [Display(Name = "Realized")]
            Realized = 131,

            [Display(Name = "Un-Realized (Underlying)")]
            UnderlyingsUnRealized = 132,

            [Display(Name = "Realized (Underlying)")]
            UnderlyingsRealized = 133,

            [Display(Name = "Delta (Underlying)")]
            UnderlyingsDelta = 134,

            [Display(Name = "Un-Realized (Options)")]
            OptionsUnRealized = 135,

            [Display(Name = "Realized (Options)")]
            OptionsRealized = 136,

            [Display(Name = "Delta (Options)")]
            OptionsDelta = 137,

            [Display(Name = "Realized (Delta)")]
            RealizedDelta = 138,

            [Display(Name = "Realized (Theta)")]
            RealizedTheta = 139,
            
            [Display(Name = "Realized (Vega)")]
            RealizedVega = 140,

            [Display(Name = "Realized (Rho)")]
            RealizedRho = 141,

            [Display(Name = "Un-Realized (Delta)")]
            UnRealizedDelta = 142,

            [Display(Name = "Un-Realized (Theta)")]
            UnRealizedTheta = 143,
            
            [Display(Name = "Un-Realized (Vega)")]
            UnRealizedVega = 144,

            [Display(Name = "Un-Realized (Rho)")]
            UnRealizedRho = 145,

            /// <summary>
            /// A pair's captions are not always the plain caption plus " (Assets Currency)". Here
            /// the twin of "Margin (Theor.)" is "Margin (Assets Currency)", and the twin of "Margin
            /// (Adj.)" is "Margin Adj. (Assets Currency)". Building one caption from the other by
            /// string edits fails for these members.
            /// </summary>
            [Display(Name = "Margin (Theor.)")]
            MarginBaseline = 146,

            [Display(Name = "Margin (Adj.)")]
            MarginAdjusted = 147,

            [Display(Name = "Delta To Protect")]
            DeltaProtect = 148,

            [Display(Name = "Un-Accounted")]
            RealizedEquity = 149,

            [Display(Name = "Vanna")]
            Vanna = 150,
            
            [Display(Name = "Vomma")]
            Vomma = 151,

            [Display(Name = "Charm")]
            Charm = 152,
            
            [Display(Name = "Veta")]
            Veta = 153,
            
            [Display(Name = "Color")]
            ColorGreek = 154,

            [Display(Name = "Speed")]
            Speed = 155,

            [Display(Name = "Ultima")]
            Ultima = 156,

            [Display(Name = "Zomma")]
            Zomma = 157,

            [Display(Name = "Time Value")]
            TimeValue = 158,

            [Display(Name = "Payoff At Expiry")]
            AtExpiry = 159,
            
            [Display(Name = "Expected Dividends")]
            ExpectedDividends = 160,
            
            [Display(Name = "Realized Dividends")]
            RealizedDividends = 161,

            [Display(Name = "Payoff At First Expiry")]
            CurrentPricePayoffFirstExpiry = 162,
            
            [Display(Name = "Pending Delta 1%")]
            PendingDeltaPercentATM = 163,

            [Display(Name = "At Now + Un-Accounted")]
            AtNowEquity = 164,

            [Display(Name = "Mark To Market (Underlying)")]
            UnderlyingsMarkToMarket = 165,

            [Display(Name = "Mark To Market (Options)")]
            OptionsMarkToMarket = 166,

            /// <summary>
            /// The pairs from here on take adjacent numbers, currency form first: NotionalDelta is
            /// 167 and 168, and TotalAmount is 169 and 170. That is unlike the drifting gaps of the
            /// earlier pairs.
            /// </summary>
            [Display(Name = "Notional Delta (Assets Currency)")]
            NotionalDelta_AssetCurrency = 167,

            [Display(Name = "Notional Delta")]
            NotionalDelta = 168,

            [Display(Name = "Total Amount (Assets Currency)")]
            TotalAmount_AssetCurrency = 169,

            [Display(Name = "Total Amount")]
            TotalAmount = 170,
            
            [Display(Name = "Daily P/L")]
            AtNowDailyChange = 171,

            [Display(Name = "Daily P/L %")]
            AtNowDailyChangePercent = 172,
            
            /// <summary>
            /// These four captions begin with "MC" rather than "Montecarlo", so a caption search
            /// for "Montecarlo" finds members 19, 20, 117 and 118 but misses 173 to 176.
            /// </summary>
            [Display(Name = "MC Max Risk Change (Assets Currency)")]
            MontecarloMaxRiskChange_AssetCurrency = 173,

            [Display(Name = "MC Max Profit Change (Assets Currency)")]
            MontecarloMaxProfitChange_AssetCurrency = 174,

            [Display(Name = "MC Max Risk Change")]
            MontecarloMaxRiskChange = 175,

            [Display(Name = "MC Max Profit Change")]
            MontecarloMaxProfitChange = 176,

            /// <summary>
            /// Commitment's long/short split runs currency long, currency short, plain long, plain
            /// short (177 to 180), and VaR repeats that layout at 181 to 184. The undivided forms
            /// remain at 25 and 121, and at 26 and 122.
            /// </summary>
            [Display(Name = "Commitment (Long) (Assets Currency)")]
            Commitment_Long_AssetCurrency = 177,

            [Display(Name = "Commitment (Short) (Assets Currency)")]
            Commitment_Short_AssetCurrency = 178,

            [Display(Name = "Commitment (Long)")]
            Commitment_Long = 179,

            [Display(Name = "Commitment (Short)")]
            Commitment_Short = 180,

            [Display(Name = "VaR (Long) (Assets Currency)")]
            ValueAtRisk_Long_AssetCurrency = 181,

            [Display(Name = "VaR (Short) (Assets Currency)")]
            ValueAtRisk_Short_AssetCurrency = 182,

            [Display(Name = "VaR (Long)")]
            ValueAtRisk_Long = 183,

            [Display(Name = "VaR (Short)")]
            ValueAtRisk_Short = 184,

            /// <summary>
            /// CurrentExchageRate (185) and CurrentExchangeRate (225) are two distinct members.
            /// Enum.Parse matches names exactly, so text naming one never yields the other, and a
            /// switch case on one does not catch the other.
            /// </summary>
            [Display(Name = "Exchange Rate")]
            CurrentExchageRate = 185,

            [Display(Name = "Underlying Price")]
            MainUnderlyingPrice = 186,

            [Display(Name = "Daily Price Change")]
            DailyPriceChange = 187,

            [Display(Name = "Daily Price Change %")]
            DailyPriceChangePercent = 188,

            [Display(Name = "At Now % / Max Risk")]
            AtNowPercentOnMaxRisk = 189,

            /// <summary>
            /// This member holds the caption "Symbol". The member named Symbol (270) has no
            /// caption, so a caption lookup for "Symbol" resolves to 190.
            /// </summary>
            [Display(Name = "Symbol")]
            UserDefinedMainUnderlyingSymbol = 190,

            [Display(Name = "Expectancy (Assets Currency)")]
            Expectancy_AssetCurrency = 191,

            [Display(Name = "Expectancy")]
            Expectancy = 192,

            [Display(Name = "Total Amount (Underlying)")]
            UnderlyingsTotalAmount = 193,

            [Display(Name = "Total Amount (Underlying) (Assets Currency)")]
            UnderlyingsTotalAmount_AssetCurrency = 194,

            [Display(Name = "Un-Realized % (Underlying)")]
            UnderlyingsUnRealizedPercent = 195,

            [Display(Name = "Un-Realized % (Underlying) (Assets Currency)")]
            UnderlyingsUnRealizedPercent_AssetCurrency = 196,

            [Display(Name = "Total Amount (Options)")]
            OptionsTotalAmount = 197,

            [Display(Name = "Total Amount (Options) (Assets Currency)")]
            OptionsTotalAmount_AssetCurrency = 198,

            [Display(Name = "Un-Realized % (Options)")]
            OptionsUnRealizedPercent = 199,

            [Display(Name = "Un-Realized % (Options) (Assets Currency)")]
            OptionsUnRealizedPercent_AssetCurrency = 200,

            [Display(Name = "Current Date")]
            CurrentDate = 201,

            /// <summary>
            /// The caption leaves out "Max Profit", so "Return on Investment %" names this member
            /// and "Annualized Return on Investment %" names the next one.
            /// </summary>
            [Display(Name = "Return on Investment %")]
            MaxProfitReturnOnInvestment = 202,

            /// <summary>
            /// This is the highest-numbered member with a Display attribute. Every member above 203
            /// returns null from a caption lookup.
            /// </summary>
            [Display(Name = "Annualized Return on Investment %")]
            MaxProfitReturnOnInvestmentAnnualized = 203,

            // Members below are named by 052's ctlSimplePayoff and held by no file here; each does
            // only what its readers there make of it (no caption, no tooltip entry). They carry no
            // Display name, so ColumnHeaders (StrategyContext.ColumnTables.cs) does not list them.
            // ctlSimplePayoff.cs: the control's strategyProperties before a template sets SelectedGreek.
            AT_MONEY = 204,
            // ctlSimplePayoff.InternalPayoffChartManagement.cs: choose the payoff curve's legend text.
            PayoffAmount = 205,
            PayoffPercent = 206,
            PayoffPoints = 207,
            PayoffReturnOnMargin = 208,
            PayoffReturnOnRisk = 209,
            // ctlSimplePayoff.InternalPayoffChartManagement.cs: keys of the greek label's tooltip.
            UnderlyingZoomPercent = 210,
            FixedFXRate = 211,
            // ctlSimplePayoff.ChartMouseAction.cs: choose the crosshair series caption by unit.
            cntInfobar_PriceLevels_format1 = 212,
            /// <summary>
            /// The five format members are consecutive, 212 to 216, so (Properties)(212 + n)
            /// reaches each of them for n from 0 to 4. That holds only while no other member takes
            /// a value in that range.
            /// </summary>
            cntInfobar_PriceLevels_format2 = 213,
            cntInfobar_PriceLevels_format3 = 214,
            cntInfobar_PriceLevels_format4 = 215,
            cntInfobar_PriceLevels_format5 = 216,
            // 055's CtlSearchResultsList.InitializeDefaultColumns: entries of the results list's default layout.
            // No file gives them a getter in PropertiesMap, so the list has no value for them.
            Description = 217,
            Price = 218,
            /// <summary>
            /// BreakEven (219) and BreakEven2 (232) are separate from DownsideBreakEven (12) and
            /// UpsideBreakEven (13), so code keyed on one set does not see the other.
            /// </summary>
            BreakEven = 219,
            ExpectedValue = 220,
            Cost = 221,
            ReturnOnRisk = 222,
            // Another version's members that 050 names: the settings subview's properties strip column (Common) and
            // StrategyHedgePanel's formatted currency (Currency).
            Common = 223,
            Currency = 224,
            // 060's properties strip (CtlStrategyPropertiesHorizontal) edits it as a rate.
            CurrentExchangeRate = 225,
            // 055's CtlSimpleResultsList.BuildColumnProperties: columns of the simple results list's default layout.
            // No file gives them a getter in PropertiesMap, so the list has no value for them.
            Underlying = 226,
            StrategyType = 227,
            LowStrikePrice = 228,
            HighStrikePrice = 229,
            MidStrikePrice = 230,
            OptionLegDistance = 231,
            BreakEven2 = 232,
            WIN = 233,
            TargetType = 234,
            // 055's CtlConversionStrategySearch: columns of the conversion search's results list.
            // No file gives them a getter in PropertiesMap, so the list has no value for them.
            Detail = 235,
            /// <summary>
            /// MaxReturn and MaxLoss are separate from MaxProfit (115) and MaxRisk (116), so a
            /// switch handling the latter two does not handle these.
            /// </summary>
            MaxReturn = 236,
            MaxLoss = 237,
            NetInitialCost = 238,
            NetPriceQuote = 239,
            NetPriceBid = 240,
            NetPriceAsk = 241,
            PLKST = 242,
            PLNST = 243,
            ExerciseRisk = 244,
            QuickReturn = 245,
            NetPriceLast = 246,
            // 047's ctlComparison.StrategyColumns: the comparison's strategy view columns.
            // No file gives them a getter in PropertiesMap, so the view has no value for them.
            MonteCarloStrategyPL = 247,
            TheoreticalStrategyPL = 248,
            ProfitableUnderlyingMovement = 249,
            ProfitableUnderlyingMovementPercent = 250,
            StrategyMargin = 251,
            StrategyCost = 252,
            // 056's ctlStrategy.UnderlyingAdding: the position columns a stock or futures strategy swaps, and the analysis
            // output 056's VaR settings panel shows. No file gives them a getter in PropertiesMap.
            Shares = 253,
            Contracts = 254,
            SharesValue = 255,
            ContractsValue = 256,
            STR_ANALYSIS_27 = 257,
            // 053's StrategyPartControl.6/.9: the strategies grid's fixed head columns (the row's id, its parent
            // row and the shown name), which it keeps first in every column layout. No file gives them a
            // getter in PropertiesMap.
            ID = 258,
            Parent = 259,
            DISPLAY_NAME = 260,
            // 053's grids and charts: GridPartControl.ColumnLayout (Comment), GridPartControl.RowCells (None, the icon columns),
            // PortfolioGridControl2.4 (Strategy, Symbol), PortfolioView3 (Size, CostOfRiskUnitsHistogram, DeltasInLots),
            // StrategyPartControl.8 (the chart/legs/alerts/workflows columns), StrategyPartControl (BackgroundColor) and
            // ctlPortfolioModel.Strategies (LINE_COLOR). No file gives them a getter in PropertiesMap.
            Comment = 261,
            /// <summary>
            /// None is 262, not 0, so an unassigned Properties value reads as Name, not None.
            /// </summary>
            None = 262,
            TypeIcon = 263,
            StatusIcon = 264,
            AlertIcon = 265,
            NoteIcon = 266,
            TrendIcon = 267,
            FlagIcon = 268,
            Strategy = 269,
            /// <summary>
            /// Symbol has no caption, and DISPLAY_NAME (260) is likewise separate from Name (0),
            /// whose caption is "Strategy Name".
            /// </summary>
            Symbol = 270,
            Size = 271,
            CostOfRiskUnitsHistogram = 272,
            DeltasInLots = 273,
            StrategyChart = 274,
            PayoffChart = 275,
            PnLChart = 276,
            Legs = 277,
            Alerts = 278,
            Workflows = 279,
            BackgroundColor = 280,
            /// <summary>
            /// LINE_COLOR, BackgroundColor, the colour members below, StatusColor (84) and Color
            /// (65) are all distinct members with no caption linking any of them.
            /// </summary>
            LINE_COLOR = 281,
            // 053's PortfolioGridControl2.6: the row and quote colour columns whose value the strategies grid keeps in
            // the cell's Tag for styling. No file gives them a getter in PropertiesMap.
            RowColor = 282,
            BidValueColor = 283,
            AskValueColor = 284,
            LastValueColor = 285,
            BidSizeValueColor = 286,
            /// <summary>
            /// AskSizeValueColor is the highest value in the enum, so 288 is the first number above
            /// every member. The gaps at 1, 30, 38 and 126 are the only unused values below it.
            /// </summary>
            AskSizeValueColor = 287,
        }
    }
}
