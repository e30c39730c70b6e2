/*
 * Builds two lookup tables that map each PortfolioData.Properties key to a method on this
 * instance, one returning display text and one returning the value as object. InitializeGetters
 * creates each dictionary if it is null and fills both once. After that, the check on
 * StringGetters.Count makes later calls return without adding anything. Each entry is a delegate
 * bound to this object, so a lookup runs the named method when it is invoked and sees the
 * portfolio's state at that moment, not when the table was built. The two blocks register the same
 * keys in the same order, one delegate per key in each table.
 */
using System;
using System.Collections.Generic;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable {
        /// <summary>
        /// Must run before any code reads StringGetters or ObjectGetters by key, because until then
        /// a table may be null or empty. Repeated calls cost little: after the first full run they
        /// stop at the Count check and keep the existing delegates.
        /// </summary>
        private void InitializeGetters()
        {
            // Null checks, rather than always assigning a new dictionary, keep any dictionary
            // already in the field, and the Count check below then sees whatever it already holds.
            if (this.StringGetters == null)
                this.StringGetters = new Dictionary<Properties, Func<string>>();
            // ObjectGetters is created independently of StringGetters, so either one can be null
            // while the other is not, and each is handled on its own.
            if (this.ObjectGetters == null)
                this.ObjectGetters = new Dictionary<Properties, Func<object>>();
            // Only StringGetters is tested, so the two tables are treated as filled together: a
            // StringGetters holding even one entry skips both blocks. Dictionary.Add throws
            // ArgumentException for a key already present, so ObjectGetters must not hold these
            // keys while StringGetters is empty.
            if (this.StringGetters.Count > 0)
                return;
            // Name and Notes read ExportName and ExportNotes on the text side but NameBoxed and
            // NotesBoxed on the object side, so the two values for one key come from differently
            // named methods; trace a value by the method bound here, not by the key name.
            this.StringGetters.Add(PortfolioData.Properties.Name, new Func<string>(this.ExportName));
            this.StringGetters.Add(PortfolioData.Properties.Notes, new Func<string>(this.ExportNotes));
            // Delta through Rho are followed by the five matching percent keys. Each of those is
            // bound to its own method, so nothing in this table derives a percent from the plain
            // value.
            this.StringGetters.Add(PortfolioData.Properties.Delta, new Func<string>(this.DeltaText));
            this.StringGetters.Add(PortfolioData.Properties.Gamma, new Func<string>(this.GammaText));
            this.StringGetters.Add(PortfolioData.Properties.Theta, new Func<string>(this.ThetaText));
            this.StringGetters.Add(PortfolioData.Properties.Vega, new Func<string>(this.VegaText));
            this.StringGetters.Add(PortfolioData.Properties.Rho, new Func<string>(this.RhoText));
            this.StringGetters.Add(PortfolioData.Properties.DeltaPercent, new Func<string>(this.DeltaPercentText));
            this.StringGetters.Add(PortfolioData.Properties.GammaPercent, new Func<string>(this.GammaPercentText));
            this.StringGetters.Add(PortfolioData.Properties.ThetaPercent, new Func<string>(this.ThetaPercentText));
            this.StringGetters.Add(PortfolioData.Properties.VegaPercent, new Func<string>(this.VegaPercentText));
            this.StringGetters.Add(PortfolioData.Properties.RhoPercent, new Func<string>(this.RhoPercentText));
            // From Expiries to ToCorrect the method name is the key name plus Text. Most entries
            // follow that pattern, which helps locate the method for a key, but Name, Notes,
            // Debit, Credit and AtNowDailyChange do not.
            this.StringGetters.Add(PortfolioData.Properties.Expiries, new Func<string>(this.ExpiriesText));
            this.StringGetters.Add(PortfolioData.Properties.ProfitProbability, new Func<string>(this.ProfitProbabilityText));
            this.StringGetters.Add(PortfolioData.Properties.Commitment, new Func<string>(this.CommitmentText));
            this.StringGetters.Add(PortfolioData.Properties.ValueAtRisk, new Func<string>(this.ValueAtRiskText));
            this.StringGetters.Add(PortfolioData.Properties.UnRealized, new Func<string>(this.UnRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.MarkToMarket, new Func<string>(this.MarkToMarketText));
            this.StringGetters.Add(PortfolioData.Properties.ToCorrect, new Func<string>(this.ToCorrectText));
            // Debit and Credit have no methods named after them: Debit reads
            // NegatedTotalAmountText and Credit reads TotalAmountText2. The TotalAmount key
            // further down reads TotalAmountText, so three keys are served by three different
            // methods whose names refer to the total amount.
            this.StringGetters.Add(PortfolioData.Properties.Debit, new Func<string>(this.NegatedTotalAmountText));
            this.StringGetters.Add(PortfolioData.Properties.Credit, new Func<string>(this.TotalAmountText2));
            // AtNow and Realized sit between the broker-cost and user-defined keys; a lookup by
            // key does not depend on the order of the Add calls.
            this.StringGetters.Add(PortfolioData.Properties.AtNow, new Func<string>(this.AtNowText));
            this.StringGetters.Add(PortfolioData.Properties.Realized, new Func<string>(this.RealizedText));
            // UserDefinedRealizedStrategies and UserDefinedRealized are separate keys bound to
            // separate methods, so this table does not route one through the other.
            this.StringGetters.Add(PortfolioData.Properties.UserDefinedRealizedStrategies, new Func<string>(this.UserDefinedRealizedStrategiesText));
            this.StringGetters.Add(PortfolioData.Properties.UserDefinedRealized, new Func<string>(this.UserDefinedRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.BrokerCosts, new Func<string>(this.BrokerCostsText));
            // The four Underlyings keys here and the four Options keys after them form parallel
            // sets of UnRealized, Realized, BrokerCosts and Delta. Their MarkToMarket and
            // TotalAmount counterparts are registered further down, also as an Underlyings/Options
            // pair.
            this.StringGetters.Add(PortfolioData.Properties.UnderlyingsUnRealized, new Func<string>(this.UnderlyingsUnRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.UnderlyingsRealized, new Func<string>(this.UnderlyingsRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.UnderlyingsBrokerCosts, new Func<string>(this.UnderlyingsBrokerCostsText));
            this.StringGetters.Add(PortfolioData.Properties.UnderlyingsDelta, new Func<string>(this.UnderlyingsDeltaText));
            this.StringGetters.Add(PortfolioData.Properties.OptionsUnRealized, new Func<string>(this.OptionsUnRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.OptionsRealized, new Func<string>(this.OptionsRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.OptionsBrokerCosts, new Func<string>(this.OptionsBrokerCostsText));
            this.StringGetters.Add(PortfolioData.Properties.OptionsDelta, new Func<string>(this.OptionsDeltaText));
            // The Realized and UnRealized Greek keys cover Delta, Theta, Vega and Rho only; this
            // table registers no Gamma variant of either.
            this.StringGetters.Add(PortfolioData.Properties.RealizedDelta, new Func<string>(this.RealizedDeltaText));
            this.StringGetters.Add(PortfolioData.Properties.RealizedTheta, new Func<string>(this.RealizedThetaText));
            this.StringGetters.Add(PortfolioData.Properties.RealizedVega, new Func<string>(this.RealizedVegaText));
            this.StringGetters.Add(PortfolioData.Properties.RealizedRho, new Func<string>(this.RealizedRhoText));
            this.StringGetters.Add(PortfolioData.Properties.UnRealizedDelta, new Func<string>(this.UnRealizedDeltaText));
            this.StringGetters.Add(PortfolioData.Properties.UnRealizedTheta, new Func<string>(this.UnRealizedThetaText));
            this.StringGetters.Add(PortfolioData.Properties.UnRealizedVega, new Func<string>(this.UnRealizedVegaText));
            this.StringGetters.Add(PortfolioData.Properties.UnRealizedRho, new Func<string>(this.UnRealizedRhoText));
            // Three margin keys, each with its own method; the order Baseline, Adjusted,
            // PortfolioAdjusted repeats in the object block.
            this.StringGetters.Add(PortfolioData.Properties.MarginBaseline, new Func<string>(this.MarginBaselineText));
            this.StringGetters.Add(PortfolioData.Properties.MarginAdjusted, new Func<string>(this.MarginAdjustedText));
            this.StringGetters.Add(PortfolioData.Properties.MarginPortfolioAdjusted, new Func<string>(this.MarginPortfolioAdjustedText));
            // The higher-order Greeks from Vanna to Zomma are plain key-to-Text pairs; ColorGreek
            // is the key used here, with ColorGreekText and ColorGreekBoxed as its methods.
            this.StringGetters.Add(PortfolioData.Properties.Vanna, new Func<string>(this.VannaText));
            this.StringGetters.Add(PortfolioData.Properties.Vomma, new Func<string>(this.VommaText));
            this.StringGetters.Add(PortfolioData.Properties.Charm, new Func<string>(this.CharmText));
            this.StringGetters.Add(PortfolioData.Properties.Veta, new Func<string>(this.VetaText));
            this.StringGetters.Add(PortfolioData.Properties.ColorGreek, new Func<string>(this.ColorGreekText));
            this.StringGetters.Add(PortfolioData.Properties.Speed, new Func<string>(this.SpeedText));
            this.StringGetters.Add(PortfolioData.Properties.Ultima, new Func<string>(this.UltimaText));
            this.StringGetters.Add(PortfolioData.Properties.Zomma, new Func<string>(this.ZommaText));
            this.StringGetters.Add(PortfolioData.Properties.TimeValue, new Func<string>(this.TimeValueText));
            // MontecarloMaxProfit and MontecarloMaxRisk are separate keys from MaxProfit and
            // MaxRisk just below. They are also separate from the MontecarloMaxRiskChange and
            // MontecarloMaxProfitChange keys registered later, which list risk before profit.
            this.StringGetters.Add(PortfolioData.Properties.MontecarloMaxProfit, new Func<string>(this.MontecarloMaxProfitText));
            this.StringGetters.Add(PortfolioData.Properties.MontecarloMaxRisk, new Func<string>(this.MontecarloMaxRiskText));
            this.StringGetters.Add(PortfolioData.Properties.MaxProfit, new Func<string>(this.MaxProfitText));
            this.StringGetters.Add(PortfolioData.Properties.MaxRisk, new Func<string>(this.MaxRiskText));
            // The dividend keys cover amounts, two dates and a yield, and all of them come back as
            // strings here. The matching ObjectGetters entries return object, and each Boxed
            // method decides the runtime type.
            this.StringGetters.Add(PortfolioData.Properties.ExpectedDividends, new Func<string>(this.ExpectedDividendsText));
            this.StringGetters.Add(PortfolioData.Properties.RealizedDividends, new Func<string>(this.RealizedDividendsText));
            this.StringGetters.Add(PortfolioData.Properties.NextDividendsDate, new Func<string>(this.NextDividendsDateText));
            this.StringGetters.Add(PortfolioData.Properties.LastRealizedDividendsDate, new Func<string>(this.LastRealizedDividendsDateText));
            this.StringGetters.Add(PortfolioData.Properties.AvgDividendYield, new Func<string>(this.AvgDividendYieldText));
            // Hedge and NonHedge keys are not symmetric: both sides have UnRealized, AtNow and
            // MarkToMarket. NonHedge has TotalWeightedDeltaPercent where Hedge has
            // TotalDeltaPercent, and only Hedge has DeltaCorrection.
            this.StringGetters.Add(PortfolioData.Properties.NonHedgeUnRealized, new Func<string>(this.NonHedgeUnRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.NonHedgeAtNow, new Func<string>(this.NonHedgeAtNowText));
            this.StringGetters.Add(PortfolioData.Properties.HedgeUnRealized, new Func<string>(this.HedgeUnRealizedText));
            this.StringGetters.Add(PortfolioData.Properties.HedgeAtNow, new Func<string>(this.HedgeAtNowText));
            this.StringGetters.Add(PortfolioData.Properties.NonHedgeMarkToMarket, new Func<string>(this.NonHedgeMarkToMarketText));
            this.StringGetters.Add(PortfolioData.Properties.HedgeMarkToMarket, new Func<string>(this.HedgeMarkToMarketText));
            this.StringGetters.Add(PortfolioData.Properties.NonHedgeTotalWeightedDeltaPercent, new Func<string>(this.NonHedgeTotalWeightedDeltaPercentText));
            this.StringGetters.Add(PortfolioData.Properties.HedgeTotalDeltaPercent, new Func<string>(this.HedgeTotalDeltaPercentText));
            this.StringGetters.Add(PortfolioData.Properties.HedgeDeltaCorrection, new Func<string>(this.HedgeDeltaCorrectionText));
            // UnAccounted and AtNowUnAccounted keep the Text naming here. On the object side
            // AtNowUnAccounted is bound to AtNowPlusUnAccountedBoxed, so the two tables do not
            // share a name pattern for that key.
            this.StringGetters.Add(PortfolioData.Properties.UnAccounted, new Func<string>(this.UnAccountedText));
            this.StringGetters.Add(PortfolioData.Properties.AtNowUnAccounted, new Func<string>(this.AtNowUnAccountedText));
            this.StringGetters.Add(PortfolioData.Properties.UnderlyingsMarkToMarket, new Func<string>(this.UnderlyingsMarkToMarketText));
            this.StringGetters.Add(PortfolioData.Properties.OptionsMarkToMarket, new Func<string>(this.OptionsMarkToMarketText));
            this.StringGetters.Add(PortfolioData.Properties.ExpectedProfit, new Func<string>(this.ExpectedProfitText));
            this.StringGetters.Add(PortfolioData.Properties.NotionalDelta, new Func<string>(this.NotionalDeltaText));
            this.StringGetters.Add(PortfolioData.Properties.TotalAmount, new Func<string>(this.TotalAmountText));
            this.StringGetters.Add(PortfolioData.Properties.MontecarloMaxRiskChange, new Func<string>(this.MontecarloMaxRiskChangeText));
            this.StringGetters.Add(PortfolioData.Properties.MontecarloMaxProfitChange, new Func<string>(this.MontecarloMaxProfitChangeText));
            // The long and short variants of Commitment and ValueAtRisk are entries separate from
            // the Commitment and ValueAtRisk totals near the top; this table does not combine
            // them.
            this.StringGetters.Add(PortfolioData.Properties.CommitmentLong, new Func<string>(this.CommitmentLongText));
            this.StringGetters.Add(PortfolioData.Properties.CommitmentShort, new Func<string>(this.CommitmentShortText));
            this.StringGetters.Add(PortfolioData.Properties.ValueAtRiskLong, new Func<string>(this.ValueAtRiskLongText));
            this.StringGetters.Add(PortfolioData.Properties.ValueAtRiskShort, new Func<string>(this.ValueAtRiskShortText));
            this.StringGetters.Add(PortfolioData.Properties.Expectancy, new Func<string>(this.ExpectancyText));
            // AtNowPercent and AtNowPercentOnMaxRisk are bound to their own methods, and this
            // table does not link either one to the AtNow or MaxRisk entries.
            this.StringGetters.Add(PortfolioData.Properties.AtNowPercent, new Func<string>(this.AtNowPercentText));
            this.StringGetters.Add(PortfolioData.Properties.AtNowPercentOnMaxRisk, new Func<string>(this.AtNowPercentOnMaxRiskText));
            this.StringGetters.Add(PortfolioData.Properties.OptionsTotalAmount, new Func<string>(this.OptionsTotalAmountText));
            this.StringGetters.Add(PortfolioData.Properties.UnderlyingsTotalAmount, new Func<string>(this.UnderlyingsTotalAmountText));
            // The last text entry binds AtNowDailyChange to DailyPLText, another key whose method
            // is not named after it; the object block ends with the matching DailyPLBoxed.
            this.StringGetters.Add(PortfolioData.Properties.AtNowDailyChange, new Func<string>(this.DailyPLText));
            // Second block: the same keys in the same order as the text block, each bound to a
            // Boxed method returning object. A key added to only one block is missing from the
            // other table, and a lookup there by that key finds nothing.
            this.ObjectGetters.Add(PortfolioData.Properties.Name, new Func<object>(this.NameBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Notes, new Func<object>(this.NotesBoxed));
            // Callers receive object from these delegates and must cast to the type each Boxed
            // method actually returns. A mismatched cast throws InvalidCastException where the
            // value is used, not here.
            this.ObjectGetters.Add(PortfolioData.Properties.Delta, new Func<object>(this.DeltaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Gamma, new Func<object>(this.GammaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Theta, new Func<object>(this.ThetaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Vega, new Func<object>(this.VegaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Rho, new Func<object>(this.RhoBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.DeltaPercent, new Func<object>(this.DeltaPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.GammaPercent, new Func<object>(this.GammaPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ThetaPercent, new Func<object>(this.ThetaPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.VegaPercent, new Func<object>(this.VegaPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.RhoPercent, new Func<object>(this.RhoPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Expiries, new Func<object>(this.ExpiriesBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ProfitProbability, new Func<object>(this.ProfitProbabilityBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Commitment, new Func<object>(this.CommitmentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ValueAtRisk, new Func<object>(this.ValueAtRiskBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnRealized, new Func<object>(this.UnRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MarkToMarket, new Func<object>(this.MarkToMarketBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ToCorrect, new Func<object>(this.ToCorrectBoxed));
            // Debit is bound to TotalAmountNegatedBoxed and Credit to TotalAmountSignBoxed. These
            // names do not mirror NegatedTotalAmountText and TotalAmountText2 on the text side, so
            // match the text and object getters for a key by the key, not by the method name.
            this.ObjectGetters.Add(PortfolioData.Properties.Debit, new Func<object>(this.TotalAmountNegatedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Credit, new Func<object>(this.TotalAmountSignBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.AtNow, new Func<object>(this.AtNowBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Realized, new Func<object>(this.RealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UserDefinedRealizedStrategies, new Func<object>(this.UserDefinedRealizedStrategiesBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UserDefinedRealized, new Func<object>(this.UserDefinedRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.BrokerCosts, new Func<object>(this.BrokerCostsBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnderlyingsUnRealized, new Func<object>(this.UnderlyingsUnRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnderlyingsRealized, new Func<object>(this.UnderlyingsRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnderlyingsBrokerCosts, new Func<object>(this.UnderlyingsBrokerCostsBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnderlyingsDelta, new Func<object>(this.UnderlyingsDeltaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.OptionsUnRealized, new Func<object>(this.OptionsUnRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.OptionsRealized, new Func<object>(this.OptionsRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.OptionsBrokerCosts, new Func<object>(this.OptionsBrokerCostsBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.OptionsDelta, new Func<object>(this.OptionsDeltaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.RealizedDelta, new Func<object>(this.RealizedDeltaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.RealizedTheta, new Func<object>(this.RealizedThetaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.RealizedVega, new Func<object>(this.RealizedVegaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.RealizedRho, new Func<object>(this.RealizedRhoBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnRealizedDelta, new Func<object>(this.UnRealizedDeltaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnRealizedTheta, new Func<object>(this.UnRealizedThetaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnRealizedVega, new Func<object>(this.UnRealizedVegaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnRealizedRho, new Func<object>(this.UnRealizedRhoBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MarginBaseline, new Func<object>(this.MarginBaselineBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MarginAdjusted, new Func<object>(this.MarginAdjustedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MarginPortfolioAdjusted, new Func<object>(this.MarginPortfolioAdjustedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Vanna, new Func<object>(this.VannaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Vomma, new Func<object>(this.VommaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Charm, new Func<object>(this.CharmBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Veta, new Func<object>(this.VetaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ColorGreek, new Func<object>(this.ColorGreekBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Speed, new Func<object>(this.SpeedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Ultima, new Func<object>(this.UltimaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Zomma, new Func<object>(this.ZommaBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.TimeValue, new Func<object>(this.TimeValueBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MontecarloMaxProfit, new Func<object>(this.MontecarloMaxProfitBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MontecarloMaxRisk, new Func<object>(this.MontecarloMaxRiskBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MaxProfit, new Func<object>(this.MaxProfitBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MaxRisk, new Func<object>(this.MaxRiskBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ExpectedDividends, new Func<object>(this.ExpectedDividendsBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.RealizedDividends, new Func<object>(this.RealizedDividendsBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.NextDividendsDate, new Func<object>(this.NextDividendsDateBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.LastRealizedDividendsDate, new Func<object>(this.LastRealizedDividendsDateBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.AvgDividendYield, new Func<object>(this.AvgDividendYieldBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.NonHedgeUnRealized, new Func<object>(this.NonHedgeUnRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.NonHedgeAtNow, new Func<object>(this.NonHedgeAtNowBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.HedgeUnRealized, new Func<object>(this.HedgeUnRealizedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.HedgeAtNow, new Func<object>(this.HedgeAtNowBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.NonHedgeMarkToMarket, new Func<object>(this.NonHedgeMarkToMarketBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.HedgeMarkToMarket, new Func<object>(this.HedgeMarkToMarketBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.NonHedgeTotalWeightedDeltaPercent, new Func<object>(this.NonHedgeTotalWeightedDeltaPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.HedgeTotalDeltaPercent, new Func<object>(this.HedgeTotalDeltaPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.HedgeDeltaCorrection, new Func<object>(this.HedgeDeltaCorrectionBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnAccounted, new Func<object>(this.UnAccountedBoxed));
            // AtNowUnAccounted is served by AtNowPlusUnAccountedBoxed here but by
            // AtNowUnAccountedText in the text block.
            this.ObjectGetters.Add(PortfolioData.Properties.AtNowUnAccounted, new Func<object>(this.AtNowPlusUnAccountedBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnderlyingsMarkToMarket, new Func<object>(this.UnderlyingsMarkToMarketBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.OptionsMarkToMarket, new Func<object>(this.OptionsMarkToMarketBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ExpectedProfit, new Func<object>(this.ExpectedProfitBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.NotionalDelta, new Func<object>(this.NotionalDeltaBoxed));
            // TotalAmount's object getter is TotalAmountBoxed, the third method named for the
            // total amount in this block after the Debit and Credit entries.
            this.ObjectGetters.Add(PortfolioData.Properties.TotalAmount, new Func<object>(this.TotalAmountBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MontecarloMaxRiskChange, new Func<object>(this.MontecarloMaxRiskChangeBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.MontecarloMaxProfitChange, new Func<object>(this.MontecarloMaxProfitChangeBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.CommitmentLong, new Func<object>(this.CommitmentLongBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.CommitmentShort, new Func<object>(this.CommitmentShortBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ValueAtRiskLong, new Func<object>(this.ValueAtRiskLongBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.ValueAtRiskShort, new Func<object>(this.ValueAtRiskShortBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.Expectancy, new Func<object>(this.ExpectancyBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.AtNowPercent, new Func<object>(this.AtNowPercentBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.AtNowPercentOnMaxRisk, new Func<object>(this.AtNowPercentOnMaxRiskBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.OptionsTotalAmount, new Func<object>(this.OptionsTotalAmountBoxed));
            this.ObjectGetters.Add(PortfolioData.Properties.UnderlyingsTotalAmount, new Func<object>(this.UnderlyingsTotalAmountBoxed));
            // This is the final Add. After it both tables hold the same keys with one delegate
            // each, and later calls to InitializeGetters leave them unchanged.
            this.ObjectGetters.Add(PortfolioData.Properties.AtNowDailyChange, new Func<object>(this.DailyPLBoxed));
        }
    }
}
