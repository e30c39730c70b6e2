/*
 * Builds two lookup tables that map each PortfolioData.Properties value to a parameterless getter:
 * one table returns the property as text, the other as an object. Both tables are instance fields,
 * and this code creates either one on demand if it is still null. The tables are filled only once.
 * The first call adds every entry, and later calls find a non-empty string table and return at
 * once. Other code can then reach a property's getter by its enum key.
 */
using System;
using System.Collections.Generic;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Fills both accessor tables with one getter per property key and may be called more than
        /// once. Only a call that finds the string table empty adds anything, so this method never
        /// adds the same key twice.
        /// </summary>
        private void BuildAccessorTables()
        {
            // Creates the string table only when the field is null, so a table that was already
            // assigned is kept and reused whether or not it has entries.
            if (stringAccessors == null) stringAccessors = new Dictionary<PortfolioData.Properties, Func<string>>();
            // Creates the object table in the same lazy way but separately from the string table,
            // so either field may already exist while the other is still null.
            if (objectAccessors == null) objectAccessors = new Dictionary<PortfolioData.Properties, Func<object>>();
            // The guard reads only the string table's count. On a second call that table holds 91
            // entries, so the method returns before any Add runs again, since Dictionary.Add
            // throws ArgumentException on a repeated key. It follows that the object table is
            // filled only when the string table was empty on entry. If an Add below threw partway,
            // the partly filled string table would make later calls return here without finishing
            // either table.
            if (stringAccessors.Count > 0) return;

            // obj1 is a second reference to the same dictionary, not a copy, so every Add below
            // goes straight into the stringAccessors field.
            Dictionary<PortfolioData.Properties, Func<string>> obj1 = stringAccessors;
            // Each entry pairs an enum key with a method group converted to Func<string>. The
            // getter is only stored here, not run. A later lookup runs it at that moment, so it
            // yields text for the current state rather than a value captured while building.
            obj1.Add(PortfolioData.Properties.Name, GetNameText);
            obj1.Add(PortfolioData.Properties.Notes, GetNotesText);
            obj1.Add(PortfolioData.Properties.Delta, GetDeltaText);
            obj1.Add(PortfolioData.Properties.Gamma, GetGammaText);
            obj1.Add(PortfolioData.Properties.Theta, GetThetaText);
            obj1.Add(PortfolioData.Properties.Vega, GetVegaText);
            obj1.Add(PortfolioData.Properties.Rho, GetRhoText);
            obj1.Add(PortfolioData.Properties.DeltaPercent, GetDeltaPercentText);
            obj1.Add(PortfolioData.Properties.GammaPercent, GetGammaPercentText);
            obj1.Add(PortfolioData.Properties.ThetaPercent, GetThetaPercentText);
            obj1.Add(PortfolioData.Properties.VegaPercent, GetVegaPercentText);
            obj1.Add(PortfolioData.Properties.RhoPercent, GetRhoPercentText);
            // Keys need not follow the enum's declared order. A Dictionary finds each key by hash,
            // so the order of these lines only decides where a duplicate key would throw.
            obj1.Add(PortfolioData.Properties.Expiries, GetExpiriesText);
            obj1.Add(PortfolioData.Properties.ProfitProbability, GetProfitProbabilityText);
            obj1.Add(PortfolioData.Properties.Commitment, GetCommitmentText);
            obj1.Add(PortfolioData.Properties.ValueAtRisk, GetValueAtRiskText);
            obj1.Add(PortfolioData.Properties.UnRealized, GetUnRealizedText);
            // Each key gets its own delegate. Nothing in this method derives one property from
            // another, so any dependency between values lives inside the getters.
            obj1.Add(PortfolioData.Properties.MarkToMarket, GetMarkToMarketText);
            obj1.Add(PortfolioData.Properties.ToCorrect, GetToCorrectText);
            obj1.Add(PortfolioData.Properties.Debit, GetDebitText);
            obj1.Add(PortfolioData.Properties.Credit, GetCreditText);
            obj1.Add(PortfolioData.Properties.AtNow, GetAtNowText);
            obj1.Add(PortfolioData.Properties.Realized, GetRealizedText);
            obj1.Add(PortfolioData.Properties.UserDefinedRealizedStrategies, GetUserDefinedRealizedStrategiesText);
            obj1.Add(PortfolioData.Properties.UserDefinedRealized, GetUserDefinedRealizedText);
            obj1.Add(PortfolioData.Properties.BrokerCosts, GetBrokerCostsText);
            obj1.Add(PortfolioData.Properties.UnderlyingsUnRealized, GetUnderlyingsUnRealizedText);
            obj1.Add(PortfolioData.Properties.UnderlyingsRealized, GetUnderlyingsRealizedText);
            obj1.Add(PortfolioData.Properties.UnderlyingsBrokerCosts, GetUnderlyingsBrokerCostsText);
            // A new property needs one line here and a matching line in the object table. A key
            // that is present in one table but missing from the other leaves that property with
            // only one of its two forms.
            obj1.Add(PortfolioData.Properties.UnderlyingsDelta, GetUnderlyingsDeltaText);
            obj1.Add(PortfolioData.Properties.OptionsUnRealized, GetOptionsUnRealizedText);
            obj1.Add(PortfolioData.Properties.OptionsRealized, GetOptionsRealizedText);
            obj1.Add(PortfolioData.Properties.OptionsBrokerCosts, GetOptionsBrokerCostsText);
            obj1.Add(PortfolioData.Properties.OptionsDelta, GetOptionsDeltaText);
            obj1.Add(PortfolioData.Properties.RealizedDelta, GetRealizedDeltaText);
            obj1.Add(PortfolioData.Properties.RealizedTheta, GetRealizedThetaText);
            obj1.Add(PortfolioData.Properties.RealizedVega, GetRealizedVegaText);
            obj1.Add(PortfolioData.Properties.RealizedRho, GetRealizedRhoText);
            obj1.Add(PortfolioData.Properties.UnRealizedDelta, GetUnRealizedDeltaText);
            obj1.Add(PortfolioData.Properties.UnRealizedTheta, GetUnRealizedThetaText);
            obj1.Add(PortfolioData.Properties.UnRealizedVega, GetUnRealizedVegaText);
            obj1.Add(PortfolioData.Properties.UnRealizedRho, GetUnRealizedRhoText);
            obj1.Add(PortfolioData.Properties.MarginBaseline, GetMarginBaselineText);
            obj1.Add(PortfolioData.Properties.MarginAdjusted, GetMarginAdjustedText);
            obj1.Add(PortfolioData.Properties.MarginPortfolioAdjusted, GetMarginPortfolioAdjustedText);
            // A getter in this table must take no arguments and return string. A method with any
            // other signature fails to compile at its Add line, not at lookup time.
            obj1.Add(PortfolioData.Properties.Vanna, GetVannaText);
            obj1.Add(PortfolioData.Properties.Vomma, GetVommaText);
            obj1.Add(PortfolioData.Properties.Charm, GetCharmText);
            obj1.Add(PortfolioData.Properties.Veta, GetVetaText);
            obj1.Add(PortfolioData.Properties.ColorGreek, GetColorGreekText);
            obj1.Add(PortfolioData.Properties.Speed, GetSpeedText);
            obj1.Add(PortfolioData.Properties.Ultima, GetUltimaText);
            obj1.Add(PortfolioData.Properties.Zomma, GetZommaText);
            obj1.Add(PortfolioData.Properties.TimeValue, GetTimeValueText);
            obj1.Add(PortfolioData.Properties.MontecarloMaxProfit, GetMontecarloMaxProfitText);
            obj1.Add(PortfolioData.Properties.MontecarloMaxRisk, GetMontecarloMaxRiskText);
            obj1.Add(PortfolioData.Properties.MaxProfit, GetMaxProfitText);
            obj1.Add(PortfolioData.Properties.MaxRisk, GetMaxRiskText);
            obj1.Add(PortfolioData.Properties.ExpectedDividends, GetExpectedDividendsText);
            obj1.Add(PortfolioData.Properties.RealizedDividends, GetRealizedDividendsText);
            obj1.Add(PortfolioData.Properties.NextDividendsDate, GetNextDividendsDateText);
            obj1.Add(PortfolioData.Properties.LastRealizedDividendsDate, GetLastRealizedDividendsDateText);
            obj1.Add(PortfolioData.Properties.AvgDividendYield, GetAvgDividendYieldText);
            obj1.Add(PortfolioData.Properties.NonHedgeUnRealized, GetNonHedgeUnRealizedText);
            obj1.Add(PortfolioData.Properties.NonHedgeAtNow, GetNonHedgeAtNowText);
            obj1.Add(PortfolioData.Properties.HedgeUnRealized, GetHedgeUnRealizedText);
            obj1.Add(PortfolioData.Properties.HedgeAtNow, GetHedgeAtNowText);
            obj1.Add(PortfolioData.Properties.NonHedgeMarkToMarket, GetNonHedgeMarkToMarketText);
            obj1.Add(PortfolioData.Properties.HedgeMarkToMarket, GetHedgeMarkToMarketText);
            obj1.Add(PortfolioData.Properties.NonHedgeTotalWeightedDeltaPercent, GetNonHedgeTotalWeightedDeltaPercentText);
            obj1.Add(PortfolioData.Properties.HedgeTotalDeltaPercent, GetHedgeTotalDeltaPercentText);
            obj1.Add(PortfolioData.Properties.HedgeDeltaCorrection, GetHedgeDeltaCorrectionText);
            obj1.Add(PortfolioData.Properties.UnAccounted, GetUnAccountedText);
            obj1.Add(PortfolioData.Properties.AtNowUnAccounted, GetAtNowUnAccountedText);
            obj1.Add(PortfolioData.Properties.UnderlyingsMarkToMarket, GetUnderlyingsMarkToMarketText);
            obj1.Add(PortfolioData.Properties.OptionsMarkToMarket, GetOptionsMarkToMarketText);
            obj1.Add(PortfolioData.Properties.ExpectedProfit, GetExpectedProfitText);
            obj1.Add(PortfolioData.Properties.NotionalDelta, GetNotionalDeltaText);
            obj1.Add(PortfolioData.Properties.TotalAmount, GetTotalAmountText);
            // These Add lines are the only place in this method that decides which properties get
            // a text getter. A Properties value listed in neither table gets no accessor from this
            // method.
            obj1.Add(PortfolioData.Properties.MontecarloMaxRiskChange, GetMontecarloMaxRiskChangeText);
            obj1.Add(PortfolioData.Properties.MontecarloMaxProfitChange, GetMontecarloMaxProfitChangeText);
            obj1.Add(PortfolioData.Properties.CommitmentLong, GetCommitmentLongText);
            obj1.Add(PortfolioData.Properties.CommitmentShort, GetCommitmentShortText);
            obj1.Add(PortfolioData.Properties.ValueAtRiskLong, GetValueAtRiskLongText);
            obj1.Add(PortfolioData.Properties.ValueAtRiskShort, GetValueAtRiskShortText);
            obj1.Add(PortfolioData.Properties.Expectancy, GetExpectancyText);
            obj1.Add(PortfolioData.Properties.AtNowPercent, GetAtNowPercentText);
            obj1.Add(PortfolioData.Properties.AtNowPercentOnMaxRisk, GetAtNowPercentOnMaxRiskText);
            obj1.Add(PortfolioData.Properties.OptionsTotalAmount, GetOptionsTotalAmountText);
            obj1.Add(PortfolioData.Properties.UnderlyingsTotalAmount, GetUnderlyingsTotalAmountText);
            // This is the last text entry. After it is added, the string table holds 91 keys, and
            // that non-zero count is what the early-return guard tests on every later call.
            obj1.Add(PortfolioData.Properties.AtNowDailyChange, GetAtNowDailyChangeText);

            // obj2 likewise refers to the objectAccessors field itself. The lines below register
            // the same keys in the same order as the string table, each with a matching getter
            // that returns object instead of text.
            Dictionary<PortfolioData.Properties, Func<object>> obj2 = objectAccessors;
            // Method group conversion to Func<object> accepts only methods whose return type is a
            // reference type. Each Value getter must therefore already return object or another
            // reference type, so any numeric result is boxed inside the getter, not by the table.
            obj2.Add(PortfolioData.Properties.Name, GetNameValue);
            obj2.Add(PortfolioData.Properties.Notes, GetNotesValue);
            obj2.Add(PortfolioData.Properties.Delta, GetDeltaValue);
            obj2.Add(PortfolioData.Properties.Gamma, GetGammaValue);
            obj2.Add(PortfolioData.Properties.Theta, GetThetaValue);
            obj2.Add(PortfolioData.Properties.Vega, GetVegaValue);
            obj2.Add(PortfolioData.Properties.Rho, GetRhoValue);
            obj2.Add(PortfolioData.Properties.DeltaPercent, GetDeltaPercentValue);
            obj2.Add(PortfolioData.Properties.GammaPercent, GetGammaPercentValue);
            obj2.Add(PortfolioData.Properties.ThetaPercent, GetThetaPercentValue);
            obj2.Add(PortfolioData.Properties.VegaPercent, GetVegaPercentValue);
            obj2.Add(PortfolioData.Properties.RhoPercent, GetRhoPercentValue);
            // Each lookup by key is an average constant-time hash lookup, so adding more entries
            // to either table does not make finding one getter slower.
            obj2.Add(PortfolioData.Properties.Expiries, GetExpiriesValue);
            obj2.Add(PortfolioData.Properties.ProfitProbability, GetProfitProbabilityValue);
            obj2.Add(PortfolioData.Properties.Commitment, GetCommitmentValue);
            obj2.Add(PortfolioData.Properties.ValueAtRisk, GetValueAtRiskValue);
            obj2.Add(PortfolioData.Properties.UnRealized, GetUnRealizedValue);
            obj2.Add(PortfolioData.Properties.MarkToMarket, GetMarkToMarketValue);
            obj2.Add(PortfolioData.Properties.ToCorrect, GetToCorrectValue);
            obj2.Add(PortfolioData.Properties.Debit, GetDebitValue);
            obj2.Add(PortfolioData.Properties.Credit, GetCreditValue);
            obj2.Add(PortfolioData.Properties.AtNow, GetAtNowValue);
            obj2.Add(PortfolioData.Properties.Realized, GetRealizedValue);
            obj2.Add(PortfolioData.Properties.UserDefinedRealizedStrategies, GetUserDefinedRealizedStrategiesValue);
            obj2.Add(PortfolioData.Properties.UserDefinedRealized, GetUserDefinedRealizedValue);
            obj2.Add(PortfolioData.Properties.BrokerCosts, GetBrokerCostsValue);
            obj2.Add(PortfolioData.Properties.UnderlyingsUnRealized, GetUnderlyingsUnRealizedValue);
            obj2.Add(PortfolioData.Properties.UnderlyingsRealized, GetUnderlyingsRealizedValue);
            obj2.Add(PortfolioData.Properties.UnderlyingsBrokerCosts, GetUnderlyingsBrokerCostsValue);
            obj2.Add(PortfolioData.Properties.UnderlyingsDelta, GetUnderlyingsDeltaValue);
            obj2.Add(PortfolioData.Properties.OptionsUnRealized, GetOptionsUnRealizedValue);
            obj2.Add(PortfolioData.Properties.OptionsRealized, GetOptionsRealizedValue);
            obj2.Add(PortfolioData.Properties.OptionsBrokerCosts, GetOptionsBrokerCostsValue);
            obj2.Add(PortfolioData.Properties.OptionsDelta, GetOptionsDeltaValue);
            obj2.Add(PortfolioData.Properties.RealizedDelta, GetRealizedDeltaValue);
            obj2.Add(PortfolioData.Properties.RealizedTheta, GetRealizedThetaValue);
            obj2.Add(PortfolioData.Properties.RealizedVega, GetRealizedVegaValue);
            obj2.Add(PortfolioData.Properties.RealizedRho, GetRealizedRhoValue);
            obj2.Add(PortfolioData.Properties.UnRealizedDelta, GetUnRealizedDeltaValue);
            obj2.Add(PortfolioData.Properties.UnRealizedTheta, GetUnRealizedThetaValue);
            obj2.Add(PortfolioData.Properties.UnRealizedVega, GetUnRealizedVegaValue);
            obj2.Add(PortfolioData.Properties.UnRealizedRho, GetUnRealizedRhoValue);
            // A duplicate key at this point would throw after the whole string table is complete.
            // Text getters would then exist for every property while this table stayed partly
            // filled.
            obj2.Add(PortfolioData.Properties.MarginBaseline, GetMarginBaselineValue);
            obj2.Add(PortfolioData.Properties.MarginAdjusted, GetMarginAdjustedValue);
            obj2.Add(PortfolioData.Properties.MarginPortfolioAdjusted, GetMarginPortfolioAdjustedValue);
            obj2.Add(PortfolioData.Properties.Vanna, GetVannaValue);
            obj2.Add(PortfolioData.Properties.Vomma, GetVommaValue);
            obj2.Add(PortfolioData.Properties.Charm, GetCharmValue);
            obj2.Add(PortfolioData.Properties.Veta, GetVetaValue);
            obj2.Add(PortfolioData.Properties.ColorGreek, GetColorGreekValue);
            obj2.Add(PortfolioData.Properties.Speed, GetSpeedValue);
            obj2.Add(PortfolioData.Properties.Ultima, GetUltimaValue);
            obj2.Add(PortfolioData.Properties.Zomma, GetZommaValue);
            obj2.Add(PortfolioData.Properties.TimeValue, GetTimeValueValue);
            obj2.Add(PortfolioData.Properties.MontecarloMaxProfit, GetMontecarloMaxProfitValue);
            obj2.Add(PortfolioData.Properties.MontecarloMaxRisk, GetMontecarloMaxRiskValue);
            obj2.Add(PortfolioData.Properties.MaxProfit, GetMaxProfitValue);
            obj2.Add(PortfolioData.Properties.MaxRisk, GetMaxRiskValue);
            obj2.Add(PortfolioData.Properties.ExpectedDividends, GetExpectedDividendsValue);
            obj2.Add(PortfolioData.Properties.RealizedDividends, GetRealizedDividendsValue);
            // Date-named keys use the same Func<object> shape as the others. The table says
            // nothing about the runtime type, so callers must cast each result to whatever type
            // its getter actually returns.
            obj2.Add(PortfolioData.Properties.NextDividendsDate, GetNextDividendsDateValue);
            obj2.Add(PortfolioData.Properties.LastRealizedDividendsDate, GetLastRealizedDividendsDateValue);
            obj2.Add(PortfolioData.Properties.AvgDividendYield, GetAvgDividendYieldValue);
            obj2.Add(PortfolioData.Properties.NonHedgeUnRealized, GetNonHedgeUnRealizedValue);
            obj2.Add(PortfolioData.Properties.NonHedgeAtNow, GetNonHedgeAtNowValue);
            obj2.Add(PortfolioData.Properties.HedgeUnRealized, GetHedgeUnRealizedValue);
            obj2.Add(PortfolioData.Properties.HedgeAtNow, GetHedgeAtNowValue);
            obj2.Add(PortfolioData.Properties.NonHedgeMarkToMarket, GetNonHedgeMarkToMarketValue);
            obj2.Add(PortfolioData.Properties.HedgeMarkToMarket, GetHedgeMarkToMarketValue);
            obj2.Add(PortfolioData.Properties.NonHedgeTotalWeightedDeltaPercent, GetNonHedgeTotalWeightedDeltaPercentValue);
            obj2.Add(PortfolioData.Properties.HedgeTotalDeltaPercent, GetHedgeTotalDeltaPercentValue);
            obj2.Add(PortfolioData.Properties.HedgeDeltaCorrection, GetHedgeDeltaCorrectionValue);
            obj2.Add(PortfolioData.Properties.UnAccounted, GetUnAccountedValue);
            obj2.Add(PortfolioData.Properties.AtNowUnAccounted, GetAtNowUnAccountedValue);
            obj2.Add(PortfolioData.Properties.UnderlyingsMarkToMarket, GetUnderlyingsMarkToMarketValue);
            obj2.Add(PortfolioData.Properties.OptionsMarkToMarket, GetOptionsMarkToMarketValue);
            obj2.Add(PortfolioData.Properties.ExpectedProfit, GetExpectedProfitValue);
            obj2.Add(PortfolioData.Properties.NotionalDelta, GetNotionalDeltaValue);
            obj2.Add(PortfolioData.Properties.TotalAmount, GetTotalAmountValue);
            obj2.Add(PortfolioData.Properties.MontecarloMaxRiskChange, GetMontecarloMaxRiskChangeValue);
            obj2.Add(PortfolioData.Properties.MontecarloMaxProfitChange, GetMontecarloMaxProfitChangeValue);
            obj2.Add(PortfolioData.Properties.CommitmentLong, GetCommitmentLongValue);
            obj2.Add(PortfolioData.Properties.CommitmentShort, GetCommitmentShortValue);
            obj2.Add(PortfolioData.Properties.ValueAtRiskLong, GetValueAtRiskLongValue);
            obj2.Add(PortfolioData.Properties.ValueAtRiskShort, GetValueAtRiskShortValue);
            obj2.Add(PortfolioData.Properties.Expectancy, GetExpectancyValue);
            obj2.Add(PortfolioData.Properties.AtNowPercent, GetAtNowPercentValue);
            obj2.Add(PortfolioData.Properties.AtNowPercentOnMaxRisk, GetAtNowPercentOnMaxRiskValue);
            obj2.Add(PortfolioData.Properties.OptionsTotalAmount, GetOptionsTotalAmountValue);
            obj2.Add(PortfolioData.Properties.UnderlyingsTotalAmount, GetUnderlyingsTotalAmountValue);
            // This is the last object entry. With it, both tables hold the same 91 keys, so any
            // key found in one table has an entry in the other too, as long as nothing else adds
            // or removes entries.
            obj2.Add(PortfolioData.Properties.AtNowDailyChange, GetAtNowDailyChangeValue);
        }
    }
}
