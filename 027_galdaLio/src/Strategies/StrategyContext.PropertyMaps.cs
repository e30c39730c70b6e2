/*
 * Builds two lookup tables on StrategyContext that map each Properties key to a parameterless
 * method, one returning display text and one returning the value as an object.
 * InitializePropertyMaps creates each dictionary if it is null and fills both in one pass. It
 * skips the fill when the text map already has entries, so calling it again leaves the tables as
 * they are. Both tables receive the same 200 keys in the same order. Most keys are bound to
 * methods of this class, and a few to members of the shared DelegateCache.Instance object. The
 * tables hold delegates, not results, so each invocation of an entry runs its bound method at that
 * moment.
 */
using System;
using System.Collections.Generic;

namespace galdaLio.Strategies
{
   public partial class StrategyContext:IDisposable
   {
      #region format properties
      /// <summary>
      /// Fills the dictionaries of the display properties, once
      /// </summary>
      private void InitializePropertyMaps()
      {
         // The null checks keep a dictionary that was already assigned to the field, with any
         // entries it holds, instead of replacing it. Only a missing dictionary is created here.
         if (FormattedPropertiesMap == null) FormattedPropertiesMap = new Dictionary<Properties, Func<string>>();
         // PropertiesMap is checked on its own, apart from FormattedPropertiesMap, so either field
         // may be null on entry. After these two lines neither field is null, and the Add calls
         // below can rely on that.
         if (PropertiesMap == null) PropertiesMap = new Dictionary<Properties, Func<object>>();

         // Only the text map's Count decides whether to fill. On a first call with both fields
         // null, both maps are created with Count 0, the guard passes, and each map ends with 200
         // entries. On a second call Count is 200, so the method returns at once. PropertiesMap is
         // not checked here. If it already held keys while the text map was empty, the first
         // repeated key below would make Dictionary.Add throw ArgumentException.
         if (FormattedPropertiesMap.Count > 0) return;

         // Dictionary.Add throws ArgumentException when the key is already present, so each
         // Properties value can be registered only once per map. Converting a method group to
         // Func<string> requires the bound method to take no arguments and return string. If an
         // Add throws partway through, the entries added before it remain. Count is then above
         // zero, so a later call returns at the guard and the remaining keys stay missing.
         FormattedPropertiesMap.Add(Properties.Name, GetStrategyName);
         // The _AssetCurrency keys here are bound to Format methods with no numeric suffix. The
         // same names without the suffix are registered further down: Delta and Gamma use
         // GetDeltaText and GetGammaText, and the rest use the Format...2 methods. Each quantity
         // therefore has two separate text methods, and changing one does not change the other's
         // binding.
         FormattedPropertiesMap.Add(Properties.Delta_AssetCurrency, FormatDelta);
         FormattedPropertiesMap.Add(Properties.Gamma_AssetCurrency, FormatGamma);
         FormattedPropertiesMap.Add(Properties.Theta_AssetCurrency, FormatTheta);
         FormattedPropertiesMap.Add(Properties.Vega_AssetCurrency, FormatVega);
         FormattedPropertiesMap.Add(Properties.Rho_AssetCurrency, FormatRho);
         FormattedPropertiesMap.Add(Properties.Vanna_AssetCurrency, FormatVanna);
         FormattedPropertiesMap.Add(Properties.Vomma_AssetCurrency, FormatVomma);
         FormattedPropertiesMap.Add(Properties.Charm_AssetCurrency, FormatCharm);
         FormattedPropertiesMap.Add(Properties.Veta_AssetCurrency, FormatVeta);
         FormattedPropertiesMap.Add(Properties.ColorGreek_AssetCurrency, FormatColorGreek);
         FormattedPropertiesMap.Add(Properties.Speed_AssetCurrency, FormatSpeed);
         FormattedPropertiesMap.Add(Properties.Ultima_AssetCurrency, FormatUltima);
         FormattedPropertiesMap.Add(Properties.Zomma_AssetCurrency, FormatZomma);
         FormattedPropertiesMap.Add(Properties.TimeValue_AssetCurrency, FormatTimeValue);
         // Five percent keys follow in Delta, Gamma, Theta, Vega, Rho order. The unsuffixed
         // percent keys further down repeat that same order.
         FormattedPropertiesMap.Add(Properties.DeltaPercent_AssetCurrency, FormatDeltaPercent);
         FormattedPropertiesMap.Add(Properties.GammaPercent_AssetCurrency, FormatGammaPercent);
         FormattedPropertiesMap.Add(Properties.ThetaPercent_AssetCurrency, FormatThetaPercent);
         FormattedPropertiesMap.Add(Properties.VegaPercent_AssetCurrency, FormatVegaPercent);
         FormattedPropertiesMap.Add(Properties.RhoPercent_AssetCurrency, FormatRhoPercent);
         // The breakeven keys are registered here in absolute form. Their percent forms,
         // DownsideBreakEvenPercent and UpsideBreakEvenPercent, come later, and each is bound to
         // its own method.
         FormattedPropertiesMap.Add(Properties.DownsideBreakEven, FormatDownsideBreakEven);
         FormattedPropertiesMap.Add(Properties.UpsideBreakEven, FormatUpsideBreakEven);
         // Expiries, DaysToExpiry and ListDaysToExpiry are three distinct keys. They are bound to
         // FormatExpiryDates, FormatDaysToExpiry and ExpiryDatesText, and only the last of these
         // lacks the Format prefix.
         FormattedPropertiesMap.Add(Properties.Expiries, FormatExpiryDates);
         // KellyBetFraction and Odds are registered only in this form, with no _AssetCurrency twin
         // anywhere in the table.
         FormattedPropertiesMap.Add(Properties.KellyBetFraction, FormatKellyBetFraction);
         FormattedPropertiesMap.Add(Properties.Odds, FormatOdds);
         // MaxProfit and MaxRisk, and their Montecarlo counterparts, have both a suffixed and an
         // unsuffixed key. The unsuffixed keys are bound later to the matching ...2 methods.
         FormattedPropertiesMap.Add(Properties.MaxProfit_AssetCurrency, FormatMaxProfit);
         FormattedPropertiesMap.Add(Properties.MaxRisk_AssetCurrency, FormatMaxRisk);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxProfit_AssetCurrency, FormatMontecarloMaxProfit);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxRisk_AssetCurrency, FormatMontecarloMaxRisk);
         // ProfitProbability and ReturnRateToExpiry each have a single key, while ExpectedProfit
         // and SyntheticProfit get an unsuffixed twin further down.
         FormattedPropertiesMap.Add(Properties.ProfitProbability, FormatProfitProbability);
         FormattedPropertiesMap.Add(Properties.ExpectedProfit_AssetCurrency, FormatExpectedProfit);
         FormattedPropertiesMap.Add(Properties.SyntheticProfit_AssetCurrency, FormatSyntheticProfit);
         FormattedPropertiesMap.Add(Properties.ReturnRateToExpiry, FormatReturnRateToExpiry);
         FormattedPropertiesMap.Add(Properties.Commitment_AssetCurrency, FormatCommitment);
         FormattedPropertiesMap.Add(Properties.ValueAtRisk_AssetCurrency, FormatValueAtRisk);
         // UnRealized and MarkToMarket also appear later split under Underlyings and Options
         // prefixes. Each split key is bound to its own method, and nothing in this method derives
         // one entry from another.
         FormattedPropertiesMap.Add(Properties.UnRealized_AssetCurrency, FormatUnRealized);
         FormattedPropertiesMap.Add(Properties.MarkToMarket_AssetCurrency, FormatMarkToMarket);
         FormattedPropertiesMap.Add(Properties.ToCorrect_AssetCurrency, FormatToCorrect);
         // Debit and Credit are bound to FormatNegatedTotalAmount and FormatTotalAmount, not to
         // methods named after the keys. Trace these two keys by those method names. The raw map
         // follows the same pattern with the NegatedTotalAmount and PositiveTotalAmount getters.
         FormattedPropertiesMap.Add(Properties.Debit_AssetCurrency, FormatNegatedTotalAmount);
         FormattedPropertiesMap.Add(Properties.Credit_AssetCurrency, FormatTotalAmount);
         FormattedPropertiesMap.Add(Properties.PortfolioValue_AssetCurrency, FormatPortfolioValue);
         FormattedPropertiesMap.Add(Properties.AtNow_AssetCurrency, FormatAtNow);
         FormattedPropertiesMap.Add(Properties.Realized_AssetCurrency, FormatRealized);
         // UserDefinedRealized and BrokerCosts are single keys with no _AssetCurrency twin. The
         // Underlyings and Options broker-cost keys below follow the same rule.
         FormattedPropertiesMap.Add(Properties.UserDefinedRealized, FormatUserDefinedRealized);
         FormattedPropertiesMap.Add(Properties.BrokerCosts, FormatBrokerCosts);
         // The three ratio keys and the two breakeven percent keys are registered once each, with
         // no currency variant.
         FormattedPropertiesMap.Add(Properties.MaxProfitTotalAmountRatio, FormatMaxProfitTotalAmount);
         FormattedPropertiesMap.Add(Properties.MaxProfitMaxRiskRatio, FormatMaxProfitRisk);
         FormattedPropertiesMap.Add(Properties.ExpectedProfitRisk, FormatExpectedProfitRisk);
         FormattedPropertiesMap.Add(Properties.DownsideBreakEvenPercent, FormatDownsideBreakEvenPercent);
         FormattedPropertiesMap.Add(Properties.UpsideBreakEvenPercent, FormatUpsideBreakEvenPercent);
         FormattedPropertiesMap.Add(Properties.DaysToExpiry, FormatDaysToExpiry);
         FormattedPropertiesMap.Add(Properties.ListDaysToExpiry, ExpiryDatesText);
         // The Underlyings and Options blocks list the same four measures in the same order:
         // UnRealized, Realized, BrokerCosts and Delta. Only UnRealized, Realized and Delta get an
         // unsuffixed twin later.
         FormattedPropertiesMap.Add(Properties.UnderlyingsUnRealized_AssetCurrency, FormatUnderlyingsUnRealized);
         FormattedPropertiesMap.Add(Properties.UnderlyingsRealized_AssetCurrency, FormatUnderlyingsRealized);
         FormattedPropertiesMap.Add(Properties.UnderlyingsBrokerCosts, FormatUnderlyingsBrokerCosts);
         FormattedPropertiesMap.Add(Properties.UnderlyingsDelta_AssetCurrency, FormatUnderlyingsDelta);
         FormattedPropertiesMap.Add(Properties.OptionsUnRealized_AssetCurrency, FormatOptionsUnRealized);
         FormattedPropertiesMap.Add(Properties.OptionsRealized_AssetCurrency, FormatOptionsRealized);
         FormattedPropertiesMap.Add(Properties.OptionsBrokerCosts, FormatOptionsBrokerCosts);
         FormattedPropertiesMap.Add(Properties.OptionsDelta_AssetCurrency, FormatOptionsDelta);
         // Category, Sector and MarketsNames use Get...Text methods for their text. The raw map
         // pairs them with GetCategory, GetSector and GetMarketsNames.
         FormattedPropertiesMap.Add(Properties.Category, GetCategoryText);
         FormattedPropertiesMap.Add(Properties.Sector, GetSectorText);
         FormattedPropertiesMap.Add(Properties.MarketsNames, GetMarketsNamesText);
         // The Realized and UnRealized splits cover Delta, Theta, Vega and Rho only. No split of
         // the other greek keys is registered in either map.
         FormattedPropertiesMap.Add(Properties.RealizedDelta_AssetCurrency, FormatRealizedDelta);
         FormattedPropertiesMap.Add(Properties.RealizedTheta_AssetCurrency, FormatRealizedTheta);
         FormattedPropertiesMap.Add(Properties.RealizedVega_AssetCurrency, FormatRealizedVega);
         FormattedPropertiesMap.Add(Properties.RealizedRho_AssetCurrency, FormatRealizedRho);
         FormattedPropertiesMap.Add(Properties.UnRealizedDelta_AssetCurrency, FormatUnRealizedDelta);
         FormattedPropertiesMap.Add(Properties.UnRealizedTheta_AssetCurrency, FormatUnRealizedTheta);
         FormattedPropertiesMap.Add(Properties.UnRealizedVega_AssetCurrency, FormatUnRealizedVega);
         FormattedPropertiesMap.Add(Properties.UnRealizedRho_AssetCurrency, FormatUnRealizedRho);
         // The text for Color comes from a DelegateCache.Instance member, not from a method of
         // this class. DelegateCache.Instance is read once, when this line runs. If Instance later
         // returns a different object, this stored entry does not follow it.
         FormattedPropertiesMap.Add(Properties.Color, DelegateCache.Instance.GetEmptyText);
         // MarginBaseline and MarginAdjusted are registered here and again in unsuffixed form
         // below. MarginAdjustmentPercent is bound to GetMarginMultiplierText here and to
         // GetMarginExcessPercent in the raw map.
         FormattedPropertiesMap.Add(Properties.MarginBaseline_AssetCurrency, FormatMarginBaseline);
         FormattedPropertiesMap.Add(Properties.MarginAdjusted_AssetCurrency, FormatMarginAdjusted);
         // InSession has one key, and its text is produced by GetWhatIfSessionText.
         FormattedPropertiesMap.Add(Properties.InSession, GetWhatIfSessionText);
         FormattedPropertiesMap.Add(Properties.MarginAdjustmentPercent, GetMarginMultiplierText);
         // DeltaProtect and ElapsedDays are bound to Format methods. DeltaProtect also gets an
         // unsuffixed twin further down, while ElapsedDays does not.
         FormattedPropertiesMap.Add(Properties.DeltaProtect_AssetCurrency, FormatDeltaProtect);
         FormattedPropertiesMap.Add(Properties.ElapsedDays, FormatElapsedDays);
         // CurrentTime and CurrentDate are served by DelegateCache members in both maps, so their
         // text and raw values come from the shared instance rather than from this context. As
         // with Color, Instance is read only at registration.
         FormattedPropertiesMap.Add(Properties.CurrentTime, DelegateCache.Instance.GetTimeCode);
         FormattedPropertiesMap.Add(Properties.CurrentDate, DelegateCache.Instance.FormatDate);
         // RealizedEquity and AtExpiry each get an unsuffixed twin later, bound to
         // FormatRealizedEquity2 and FormatAtExpiry2.
         FormattedPropertiesMap.Add(Properties.RealizedEquity_AssetCurrency, FormatRealizedEquity);
         FormattedPropertiesMap.Add(Properties.AtExpiry_AssetCurrency, FormatAtExpiry);
         // StatusColor takes its text from the same DelegateCache instance as Color but through a
         // different member. The two entries can therefore be changed separately.
         FormattedPropertiesMap.Add(Properties.StatusColor, DelegateCache.Instance.EmptyText2);
         // Among the dividend keys, the amounts use Format methods, while the dates, the yield,
         // DaysToDividendDate and NextDividendAmount use Get...Text methods.
         FormattedPropertiesMap.Add(Properties.ExpectedDividends_AssetCurrency, FormatExpectedDividends);
         FormattedPropertiesMap.Add(Properties.RealizedDividends_AssetCurrency, FormatRealizedDividends);
         FormattedPropertiesMap.Add(Properties.NextDividendDate, GetNextDividendDateText);
         FormattedPropertiesMap.Add(Properties.LastRealizedDividendDate, GetLastRealizedDividendDateText);
         FormattedPropertiesMap.Add(Properties.DividendYield, GetDividendYieldText);
         // Two main-underlying keys follow, bound to GetMainUnderlyingDataFeedName and
         // GetMainUnderlyingNameText. Neither has a currency variant.
         FormattedPropertiesMap.Add(Properties.MainUnderlyingDataFeed, GetMainUnderlyingDataFeedName);
         FormattedPropertiesMap.Add(Properties.MainUnderlyingName, GetMainUnderlyingNameText);
         FormattedPropertiesMap.Add(Properties.WorkingArea, GetMainUnderlyingPriceText);
         FormattedPropertiesMap.Add(Properties.WorkingAreaPercent, GetWorkingAreaPercentText);
         // CurrentPricePayoffFirstExpiry and PendingDeltaPercentATM keep the _AssetCurrency suffix
         // on the key. Their unsuffixed keys are registered later with the 2 methods.
         FormattedPropertiesMap.Add(Properties.CurrentPricePayoffFirstExpiry_AssetCurrency, FormatCurrentPricePayoffFirstExpiry);
         FormattedPropertiesMap.Add(Properties.PendingDeltaPercentATM_AssetCurrency, FormatPendingDeltaPercent);
         // RecalculateInterval's text comes from GetRecalcIntervalText. Its raw value is
         // registered separately below with GetRecalcIntervalWhole.
         FormattedPropertiesMap.Add(Properties.RecalculateInterval, GetRecalcIntervalText);
         FormattedPropertiesMap.Add(Properties.DaysToDividendDate, GetDaysToNextDividendDateText);
         FormattedPropertiesMap.Add(Properties.AtNowPercent, GetAtNowPercentText);
         // AtNowEquity and the two MarkToMarket split keys complete the first suffixed block.
         // Their unsuffixed twins are among the last entries of the plain block.
         FormattedPropertiesMap.Add(Properties.AtNowEquity_AssetCurrency, FormatAtNowEquity);
         FormattedPropertiesMap.Add(Properties.UnderlyingsMarkToMarket_AssetCurrency, FormatUnderlyingsMarkToMarket);
         FormattedPropertiesMap.Add(Properties.OptionsMarkToMarket_AssetCurrency, FormatOptionsMarkToMarket);
         FormattedPropertiesMap.Add(Properties.Suspended, GetWorkingAreaText);
         FormattedPropertiesMap.Add(Properties.NextDividendAmount, GetNextDividendAmountText);
         FormattedPropertiesMap.Add(Properties.TargetCap, GetTargetCapText);
         // From here the keys repeat without the _AssetCurrency suffix. Each is bound to a method
         // separate from its suffixed twin's, so the two entries for one quantity can produce
         // different text.
         FormattedPropertiesMap.Add(Properties.Delta, GetDeltaText);
         FormattedPropertiesMap.Add(Properties.Gamma, GetGammaText);
         FormattedPropertiesMap.Add(Properties.Theta, FormatTheta2);
         FormattedPropertiesMap.Add(Properties.Vega, FormatVega2);
         FormattedPropertiesMap.Add(Properties.Rho, FormatRho2);
         FormattedPropertiesMap.Add(Properties.Vanna, FormatVanna2);
         FormattedPropertiesMap.Add(Properties.Vomma, FormatVomma2);
         FormattedPropertiesMap.Add(Properties.Charm, FormatCharm2);
         FormattedPropertiesMap.Add(Properties.Veta, FormatVeta2);
         FormattedPropertiesMap.Add(Properties.ColorGreek, FormatColorGreek2);
         FormattedPropertiesMap.Add(Properties.Speed, FormatSpeed2);
         FormattedPropertiesMap.Add(Properties.Ultima, FormatUltima2);
         FormattedPropertiesMap.Add(Properties.Zomma, FormatZomma2);
         FormattedPropertiesMap.Add(Properties.TimeValue, FormatTimeValue2);
         FormattedPropertiesMap.Add(Properties.DeltaPercent, FormatDeltaPercent2);
         FormattedPropertiesMap.Add(Properties.GammaPercent, FormatGammaPercent2);
         FormattedPropertiesMap.Add(Properties.ThetaPercent, FormatThetaPercent2);
         FormattedPropertiesMap.Add(Properties.VegaPercent, FormatVegaPercent2);
         FormattedPropertiesMap.Add(Properties.RhoPercent, FormatRhoPercent2);
         // Profit, risk and P&L keys follow in the same order as their suffixed forms above.
         // Adding a suffixed key without an entry here leaves the plain lookup missing.
         FormattedPropertiesMap.Add(Properties.MaxProfit, FormatMaxProfit2);
         FormattedPropertiesMap.Add(Properties.MaxRisk, FormatMaxRisk2);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxProfit, FormatMontecarloMaxProfit2);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxRisk, FormatMontecarloMaxRisk2);
         FormattedPropertiesMap.Add(Properties.ExpectedProfit, FormatExpectedProfit2);
         FormattedPropertiesMap.Add(Properties.SyntheticProfit, FormatSyntheticProfit2);
         FormattedPropertiesMap.Add(Properties.Commitment, FormatCommitment2);
         FormattedPropertiesMap.Add(Properties.ValueAtRisk, FormatValueAtRisk2);
         FormattedPropertiesMap.Add(Properties.UnRealized, FormatUnRealized2);
         FormattedPropertiesMap.Add(Properties.MarkToMarket, FormatMarkToMarket2);
         FormattedPropertiesMap.Add(Properties.ToCorrect, FormatToCorrect2);
         FormattedPropertiesMap.Add(Properties.Debit, FormatNegatedTotalAmount2);
         FormattedPropertiesMap.Add(Properties.Credit, FormatTotalAmount2);
         FormattedPropertiesMap.Add(Properties.PortfolioValue, FormatPortfolioValue2);
         FormattedPropertiesMap.Add(Properties.AtNow, FormatAtNow2);
         FormattedPropertiesMap.Add(Properties.Realized, FormatRealized2);
         FormattedPropertiesMap.Add(Properties.UnderlyingsUnRealized, FormatUnderlyingsUnRealized2);
         FormattedPropertiesMap.Add(Properties.UnderlyingsRealized, FormatUnderlyingsRealized2);
         FormattedPropertiesMap.Add(Properties.UnderlyingsDelta, FormatUnderlyingsDelta2);
         FormattedPropertiesMap.Add(Properties.OptionsUnRealized, FormatOptionsUnRealized2);
         FormattedPropertiesMap.Add(Properties.OptionsRealized, FormatOptionsRealized2);
         FormattedPropertiesMap.Add(Properties.OptionsDelta, FormatOptionsDelta2);
         FormattedPropertiesMap.Add(Properties.RealizedDelta, FormatRealizedDelta2);
         FormattedPropertiesMap.Add(Properties.RealizedTheta, FormatRealizedTheta2);
         FormattedPropertiesMap.Add(Properties.RealizedVega, FormatRealizedVega2);
         FormattedPropertiesMap.Add(Properties.RealizedRho, FormatRealizedRho2);
         FormattedPropertiesMap.Add(Properties.UnRealizedDelta, FormatUnRealizedDelta2);
         FormattedPropertiesMap.Add(Properties.UnRealizedTheta, FormatUnRealizedTheta2);
         FormattedPropertiesMap.Add(Properties.UnRealizedVega, FormatUnRealizedVega2);
         FormattedPropertiesMap.Add(Properties.UnRealizedRho, FormatUnRealizedRho2);
         FormattedPropertiesMap.Add(Properties.MarginBaseline, FormatMarginBaseline2);
         FormattedPropertiesMap.Add(Properties.MarginAdjusted, FormatMarginAdjusted2);
         FormattedPropertiesMap.Add(Properties.DeltaProtect, FormatDeltaProtect2);
         FormattedPropertiesMap.Add(Properties.RealizedEquity, FormatRealizedEquity2);
         FormattedPropertiesMap.Add(Properties.AtExpiry, FormatAtExpiry2);
         FormattedPropertiesMap.Add(Properties.ExpectedDividends, FormatExpectedDividends2);
         FormattedPropertiesMap.Add(Properties.RealizedDividends, FormatRealizedDividends2);
         FormattedPropertiesMap.Add(Properties.CurrentPricePayoffFirstExpiry, FormatCurrentPricePayoffFirstExpiry2);
         FormattedPropertiesMap.Add(Properties.PendingDeltaPercentATM, FormatPendingDeltaPercent2);
         FormattedPropertiesMap.Add(Properties.AtNowEquity, FormatAtNowEquity2);
         FormattedPropertiesMap.Add(Properties.UnderlyingsMarkToMarket, FormatUnderlyingsMarkToMarket2);
         FormattedPropertiesMap.Add(Properties.OptionsMarkToMarket, FormatOptionsMarkToMarket2);
         // From NotionalDelta on, suffixed and plain keys are registered close together instead of
         // in two blocks. The plain methods here drop the 2 suffix, for example
         // FormatNotionalDelta and FormatTotalAmountPlain.
         FormattedPropertiesMap.Add(Properties.NotionalDelta_AssetCurrency, FormatNotionalDeltaAssetCurrency);
         FormattedPropertiesMap.Add(Properties.NotionalDelta, FormatNotionalDelta);
         FormattedPropertiesMap.Add(Properties.TotalAmount_AssetCurrency, FormatTotalAmountAssetCurrency);
         FormattedPropertiesMap.Add(Properties.TotalAmount, FormatTotalAmountPlain);
         // AtNowDailyChange and its percent form have no _AssetCurrency twin. Their methods are
         // named DailyPL rather than after the keys.
         FormattedPropertiesMap.Add(Properties.AtNowDailyChange, FormatDailyPL);
         FormattedPropertiesMap.Add(Properties.AtNowDailyChangePercent, FormatDailyPLPercent);
         // The MontecarloMaxProfitChange_AssetCurrency key is bound to
         // FormatMontecarloMaxProfitAssetCurrency, a name without Change. That method differs from
         // FormatMontecarloMaxProfit, which serves MontecarloMaxProfit_AssetCurrency.
         FormattedPropertiesMap.Add(Properties.MontecarloMaxRiskChange_AssetCurrency, FormatMontecarloMaxRiskChangeAssetCurrency);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxProfitChange_AssetCurrency, FormatMontecarloMaxProfitAssetCurrency);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxRiskChange, FormatMontecarloMaxRiskChange);
         FormattedPropertiesMap.Add(Properties.MontecarloMaxProfitChange, FormatMontecarloMaxProfitChange);
         // Commitment and ValueAtRisk each have four long and short keys, two suffixed and two
         // plain. All eight are bound to distinct methods.
         FormattedPropertiesMap.Add(Properties.Commitment_Long_AssetCurrency, FormatCommitmentLongAssetCurrency);
         FormattedPropertiesMap.Add(Properties.Commitment_Short_AssetCurrency, FormatCommitmentShortAssetCurrency);
         FormattedPropertiesMap.Add(Properties.Commitment_Long, FormatCommitmentLong);
         FormattedPropertiesMap.Add(Properties.Commitment_Short, FormatCommitmentShort);
         FormattedPropertiesMap.Add(Properties.ValueAtRisk_Long_AssetCurrency, FormatValueAtRiskLongAssetCurrency);
         FormattedPropertiesMap.Add(Properties.ValueAtRisk_Short_AssetCurrency, FormatValueAtRiskShortAssetCurrency);
         FormattedPropertiesMap.Add(Properties.ValueAtRisk_Long, FormatValueAtRiskLong);
         FormattedPropertiesMap.Add(Properties.ValueAtRisk_Short, FormatValueAtRiskShort);
         // The key is spelled CurrentExchageRate in Properties and must be written that way. Its
         // method is spelled FormatCurrentExchangeRate.
         FormattedPropertiesMap.Add(Properties.CurrentExchageRate, FormatCurrentExchangeRate);
         // MainUnderlyingPrice and the two daily price change keys have no currency variant.
         FormattedPropertiesMap.Add(Properties.MainUnderlyingPrice, FormatMainUnderlyingPrice);
         FormattedPropertiesMap.Add(Properties.DailyPriceChange, FormatDailyPriceChange);
         FormattedPropertiesMap.Add(Properties.DailyPriceChangePercent, FormatDailyPriceChangePercent);
         FormattedPropertiesMap.Add(Properties.AtNowPercentOnMaxRisk, FormatAtNowPercentOnMaxRisk);
         // UserDefinedMainUnderlyingSymbol takes its text from GetMainUnderlyingSymbol. Its raw
         // value comes from GetUserDefinedMainUnderlyingSymbol.
         FormattedPropertiesMap.Add(Properties.UserDefinedMainUnderlyingSymbol, GetMainUnderlyingSymbol);
         // Expectancy is registered with the suffixed key first, as in the NotionalDelta and
         // TotalAmount pairs.
         FormattedPropertiesMap.Add(Properties.Expectancy_AssetCurrency, FormatExpectancyAssetCurrency);
         FormattedPropertiesMap.Add(Properties.Expectancy, FormatExpectancy);
         // Here the plain key comes before the _AssetCurrency key, the reverse of the pairs just
         // above. Dictionary lookups by key do not depend on the order of the Add calls.
         FormattedPropertiesMap.Add(Properties.UnderlyingsTotalAmount, FormatUnderlyingsTotalAmount);
         FormattedPropertiesMap.Add(Properties.UnderlyingsTotalAmount_AssetCurrency, FormatUnderlyingsTotalAmountAssetCurrency);
         FormattedPropertiesMap.Add(Properties.UnderlyingsUnRealizedPercent, FormatUnderlyingsUnRealizedPercent);
         FormattedPropertiesMap.Add(Properties.UnderlyingsUnRealizedPercent_AssetCurrency, FormatUnderlyingsUnRealizedPercentAssetCurrency);
         FormattedPropertiesMap.Add(Properties.OptionsTotalAmount, FormatOptionsTotalAmount);
         FormattedPropertiesMap.Add(Properties.OptionsTotalAmount_AssetCurrency, FormatOptionsTotalAmountAssetCurrency);
         FormattedPropertiesMap.Add(Properties.OptionsUnRealizedPercent, FormatOptionsUnRealizedPercent);
         FormattedPropertiesMap.Add(Properties.OptionsUnRealizedPercent_AssetCurrency, FormatOptionsUnRealizedPercentAssetCurrency);
         // The two return-on-investment keys are the last entries in both maps and have no
         // currency variant.
         FormattedPropertiesMap.Add(Properties.MaxProfitReturnOnInvestment, FormatMaxProfitReturnOnInvestment);
         // This is the last text entry. Reading a key through the indexer throws
         // KeyNotFoundException when the key is absent, so any key added here needs a matching Add
         // in the raw block below.
         FormattedPropertiesMap.Add(Properties.MaxProfitReturnOnInvestmentAnnualized, FormatMaxProfitReturnOnInvestmentAnnualized);

         // This second pass registers the same keys, in the same order, into PropertiesMap.
         // Converting a method group to Func<object> performs no boxing, so each method bound here
         // must return a reference type. Name uses GetName here and GetStrategyName in the text
         // map.
         PropertiesMap.Add(Properties.Name, GetName);
         // The suffixed greek keys use Get...AssetCurrency methods. The unsuffixed keys further
         // down use the bare Get names.
         PropertiesMap.Add(Properties.Delta_AssetCurrency, GetDeltaAssetCurrency);
         PropertiesMap.Add(Properties.Gamma_AssetCurrency, GetGammaAssetCurrency);
         PropertiesMap.Add(Properties.Theta_AssetCurrency, GetThetaAssetCurrency);
         PropertiesMap.Add(Properties.Vega_AssetCurrency, GetVegaAssetCurrency);
         PropertiesMap.Add(Properties.Rho_AssetCurrency, GetRhoAssetCurrency);
         PropertiesMap.Add(Properties.Vanna_AssetCurrency, GetVannaAssetCurrency);
         PropertiesMap.Add(Properties.Vomma_AssetCurrency, GetVommaAssetCurrency);
         PropertiesMap.Add(Properties.Charm_AssetCurrency, GetCharmAssetCurrency);
         PropertiesMap.Add(Properties.Veta_AssetCurrency, GetVetaAssetCurrency);
         PropertiesMap.Add(Properties.ColorGreek_AssetCurrency, GetColorGreekAssetCurrency);
         PropertiesMap.Add(Properties.Speed_AssetCurrency, GetSpeedAssetCurrency);
         PropertiesMap.Add(Properties.Ultima_AssetCurrency, GetUltimaAssetCurrency);
         PropertiesMap.Add(Properties.Zomma_AssetCurrency, GetZommaAssetCurrency);
         PropertiesMap.Add(Properties.TimeValue_AssetCurrency, GetTimeValueAssetCurrency);
         PropertiesMap.Add(Properties.DeltaPercent_AssetCurrency, GetDeltaPercentAssetCurrency);
         PropertiesMap.Add(Properties.GammaPercent_AssetCurrency, GetGammaPercentAssetCurrency);
         PropertiesMap.Add(Properties.ThetaPercent_AssetCurrency, GetThetaPercentAssetCurrency);
         PropertiesMap.Add(Properties.VegaPercent_AssetCurrency, GetVegaPercentAssetCurrency);
         PropertiesMap.Add(Properties.RhoPercent_AssetCurrency, GetRhoPercentAssetCurrency);
         // GetDownsideBreakEven and GetUpsideBreakEven serve the raw breakeven values. Their
         // percent forms use separate getters below.
         PropertiesMap.Add(Properties.DownsideBreakEven, GetDownsideBreakEven);
         PropertiesMap.Add(Properties.UpsideBreakEven, GetUpsideBreakEven);
         PropertiesMap.Add(Properties.Expiries, GetExpiries);
         PropertiesMap.Add(Properties.KellyBetFraction, GetKellyBetFraction);
         PropertiesMap.Add(Properties.Odds, GetOdds);
         PropertiesMap.Add(Properties.MaxProfit_AssetCurrency, GetMaxProfitAssetCurrency);
         PropertiesMap.Add(Properties.MaxRisk_AssetCurrency, GetMaxRiskAssetCurrency);
         PropertiesMap.Add(Properties.MontecarloMaxProfit_AssetCurrency, GetMontecarloMaxProfitAssetCurrency);
         PropertiesMap.Add(Properties.MontecarloMaxRisk_AssetCurrency, GetMontecarloMaxRiskAssetCurrency);
         PropertiesMap.Add(Properties.ProfitProbability, GetProfitProbability);
         PropertiesMap.Add(Properties.ExpectedProfit_AssetCurrency, GetExpectedProfitAssetCurrency);
         PropertiesMap.Add(Properties.SyntheticProfit_AssetCurrency, GetSyntheticProfitAssetCurrency);
         PropertiesMap.Add(Properties.ReturnRateToExpiry, GetReturnRateToExpiry);
         PropertiesMap.Add(Properties.Commitment_AssetCurrency, GetCommitmentAssetCurrency);
         PropertiesMap.Add(Properties.ValueAtRisk_AssetCurrency, GetValueAtRiskAssetCurrency);
         PropertiesMap.Add(Properties.UnRealized_AssetCurrency, GetUnRealizedAssetCurrency);
         PropertiesMap.Add(Properties.MarkToMarket_AssetCurrency, GetMarkToMarketAssetCurrency);
         PropertiesMap.Add(Properties.ToCorrect_AssetCurrency, GetToCorrectAssetCurrency);
         // Debit and Credit raw values come from GetNegatedTotalAmountAssetCurrency and
         // GetPositiveTotalAmountAssetCurrency. The unsuffixed pair uses GetNegatedTotalAmount and
         // GetPositiveTotalAmount.
         PropertiesMap.Add(Properties.Debit_AssetCurrency, GetNegatedTotalAmountAssetCurrency);
         PropertiesMap.Add(Properties.Credit_AssetCurrency, GetPositiveTotalAmountAssetCurrency);
         PropertiesMap.Add(Properties.PortfolioValue_AssetCurrency, GetPortfolioValueAssetCurrency);
         PropertiesMap.Add(Properties.AtNow_AssetCurrency, GetAtNowAssetCurrency);
         PropertiesMap.Add(Properties.Realized_AssetCurrency, GetRealizedAssetCurrency);
         PropertiesMap.Add(Properties.UserDefinedRealized, GetUserDefinedRealized);
         PropertiesMap.Add(Properties.BrokerCosts, GetBrokerCosts);
         PropertiesMap.Add(Properties.MaxProfitTotalAmountRatio, GetMaxProfitTotalAmount);
         PropertiesMap.Add(Properties.MaxProfitMaxRiskRatio, GetMaxProfitRisk);
         PropertiesMap.Add(Properties.ExpectedProfitRisk, GetExpectedProfitRisk);
         PropertiesMap.Add(Properties.DownsideBreakEvenPercent, GetDownsideBreakEvenPercent);
         PropertiesMap.Add(Properties.UpsideBreakEvenPercent, GetUpsideBreakEvenPercent);
         // DaysToExpiry reads GetDaysToNextExpiry, and ListDaysToExpiry reads
         // GetDistinctExpiryDays. Their text counterparts are FormatDaysToExpiry and
         // ExpiryDatesText.
         PropertiesMap.Add(Properties.DaysToExpiry, GetDaysToNextExpiry);
         PropertiesMap.Add(Properties.ListDaysToExpiry, GetDistinctExpiryDays);
         PropertiesMap.Add(Properties.UnderlyingsUnRealized_AssetCurrency, GetUnderlyingsUnRealizedAssetCurrency);
         PropertiesMap.Add(Properties.UnderlyingsRealized_AssetCurrency, GetUnderlyingsRealizedAssetCurrency);
         PropertiesMap.Add(Properties.UnderlyingsBrokerCosts, GetUnderlyingsBrokerCosts);
         PropertiesMap.Add(Properties.UnderlyingsDelta_AssetCurrency, GetUnderlyingsDeltaAssetCurrency);
         PropertiesMap.Add(Properties.OptionsUnRealized_AssetCurrency, GetOptionsUnRealizedAssetCurrency);
         PropertiesMap.Add(Properties.OptionsRealized_AssetCurrency, GetOptionsRealizedAssetCurrency);
         PropertiesMap.Add(Properties.OptionsBrokerCosts, GetOptionsBrokerCosts);
         PropertiesMap.Add(Properties.OptionsDelta_AssetCurrency, GetOptionsDeltaAssetCurrency);
         // Category, Sector and MarketsNames return their raw values through methods without the
         // Text suffix.
         PropertiesMap.Add(Properties.Category, GetCategory);
         PropertiesMap.Add(Properties.Sector, GetSector);
         PropertiesMap.Add(Properties.MarketsNames, GetMarketsNames);
         PropertiesMap.Add(Properties.RealizedDelta_AssetCurrency, GetRealizedDeltaAssetCurrency);
         PropertiesMap.Add(Properties.RealizedTheta_AssetCurrency, GetRealizedThetaAssetCurrency);
         PropertiesMap.Add(Properties.RealizedVega_AssetCurrency, GetRealizedVegaAssetCurrency);
         PropertiesMap.Add(Properties.RealizedRho_AssetCurrency, GetRealizedRhoAssetCurrency);
         PropertiesMap.Add(Properties.UnRealizedDelta_AssetCurrency, GetUnRealizedDeltaAssetCurrency);
         PropertiesMap.Add(Properties.UnRealizedTheta_AssetCurrency, GetUnRealizedThetaAssetCurrency);
         PropertiesMap.Add(Properties.UnRealizedVega_AssetCurrency, GetUnRealizedVegaAssetCurrency);
         PropertiesMap.Add(Properties.UnRealizedRho_AssetCurrency, GetUnRealizedRhoAssetCurrency);
         // Color's raw value comes from GetColor on this class, while its text entry comes from
         // DelegateCache.
         PropertiesMap.Add(Properties.Color, GetColor);
         PropertiesMap.Add(Properties.MarginBaseline_AssetCurrency, GetMarginBaselineAssetCurrency);
         PropertiesMap.Add(Properties.MarginAdjusted_AssetCurrency, GetMarginAdjustedAssetCurrency);
         PropertiesMap.Add(Properties.InSession, GetInSession);
         // MarginAdjustmentPercent's raw value comes from GetMarginExcessPercent.
         PropertiesMap.Add(Properties.MarginAdjustmentPercent, GetMarginExcessPercent);
         PropertiesMap.Add(Properties.DeltaProtect_AssetCurrency, GetDeltaProtectAssetCurrency);
         PropertiesMap.Add(Properties.ElapsedDays, GetElapsedDays);
         // The raw time and date values come from GetTimeKey and GetDateKey on the
         // DelegateCache.Instance object read at this moment.
         PropertiesMap.Add(Properties.CurrentTime, DelegateCache.Instance.GetTimeKey);
         PropertiesMap.Add(Properties.CurrentDate, DelegateCache.Instance.GetDateKey);
         PropertiesMap.Add(Properties.RealizedEquity_AssetCurrency, GetRealizedEquityAssetCurrency);
         PropertiesMap.Add(Properties.AtExpiry_AssetCurrency, GetAtExpiryAssetCurrency);
         // StatusColor's raw value comes from GetStatusColor on this class.
         PropertiesMap.Add(Properties.StatusColor, GetStatusColor);
         PropertiesMap.Add(Properties.ExpectedDividends_AssetCurrency, GetExpectedDividendsAssetCurrency);
         PropertiesMap.Add(Properties.RealizedDividends_AssetCurrency, GetRealizedDividendsAssetCurrency);
         PropertiesMap.Add(Properties.NextDividendDate, GetNextDividendDate);
         PropertiesMap.Add(Properties.LastRealizedDividendDate, GetLastRealizedDividendDate);
         PropertiesMap.Add(Properties.DividendYield, GetDividendYield);
         PropertiesMap.Add(Properties.MainUnderlyingDataFeed, GetMainUnderlyingDataFeed);
         PropertiesMap.Add(Properties.MainUnderlyingName, GetMainUnderlyingName);
         PropertiesMap.Add(Properties.WorkingArea, GetWorkingArea);
         PropertiesMap.Add(Properties.WorkingAreaPercent, GetWorkingAreaPercent);
         PropertiesMap.Add(Properties.CurrentPricePayoffFirstExpiry_AssetCurrency, GetCurrentPricePayoffFirstExpiry);
         PropertiesMap.Add(Properties.PendingDeltaPercentATM_AssetCurrency, GetPendingDeltaPercentAssetCurrency);
         // RecalculateInterval's raw value comes from GetRecalcIntervalWhole.
         PropertiesMap.Add(Properties.RecalculateInterval, GetRecalcIntervalWhole);
         PropertiesMap.Add(Properties.DaysToDividendDate, GetDaysToNextDividendDate);
         PropertiesMap.Add(Properties.AtNowPercent, GetAtNowPercent);
         // AtNowEquity_AssetCurrency reads GetAtNowPlusRealizedEquityAssetCurrency. Its unsuffixed
         // key uses GetAtNowPlusRealizedEquity.
         PropertiesMap.Add(Properties.AtNowEquity_AssetCurrency, GetAtNowPlusRealizedEquityAssetCurrency);
         PropertiesMap.Add(Properties.UnderlyingsMarkToMarket_AssetCurrency, GetUnderlyingsMarkToMarketAssetCurrency);
         PropertiesMap.Add(Properties.OptionsMarkToMarket_AssetCurrency, GetOptionsMarkToMarketAssetCurrency);
         PropertiesMap.Add(Properties.Suspended, GetSuspended);
         PropertiesMap.Add(Properties.NextDividendAmount, GetNextDividendAmount);
         PropertiesMap.Add(Properties.TargetCap, GetTargetCap);
         // The unsuffixed raw greeks start here, each bound to a bare Get method such as GetDelta.
         PropertiesMap.Add(Properties.Delta, GetDelta);
         PropertiesMap.Add(Properties.Gamma, GetGamma);
         PropertiesMap.Add(Properties.Theta, GetTheta);
         PropertiesMap.Add(Properties.Vega, GetVega);
         PropertiesMap.Add(Properties.Rho, GetRho);
         PropertiesMap.Add(Properties.Vanna, GetVanna);
         PropertiesMap.Add(Properties.Vomma, GetVomma);
         PropertiesMap.Add(Properties.Charm, GetCharm);
         PropertiesMap.Add(Properties.Veta, GetVeta);
         PropertiesMap.Add(Properties.ColorGreek, GetColorGreek);
         PropertiesMap.Add(Properties.Speed, GetSpeed);
         PropertiesMap.Add(Properties.Ultima, GetUltima);
         PropertiesMap.Add(Properties.Zomma, GetZomma);
         PropertiesMap.Add(Properties.TimeValue, GetTimeValue);
         PropertiesMap.Add(Properties.DeltaPercent, GetDeltaPercent);
         PropertiesMap.Add(Properties.GammaPercent, GetGammaPercent);
         PropertiesMap.Add(Properties.ThetaPercent, GetThetaPercent);
         PropertiesMap.Add(Properties.VegaPercent, GetVegaPercent);
         PropertiesMap.Add(Properties.RhoPercent, GetRhoPercent);
         // The unsuffixed profit, risk and P&L getters follow in the same order as the text block.
         PropertiesMap.Add(Properties.MaxProfit, GetMaxProfit);
         PropertiesMap.Add(Properties.MaxRisk, GetMaxRisk);
         PropertiesMap.Add(Properties.MontecarloMaxProfit, GetMontecarloMaxProfit);
         PropertiesMap.Add(Properties.MontecarloMaxRisk, GetMontecarloMaxRisk);
         PropertiesMap.Add(Properties.ExpectedProfit, GetExpectedProfit);
         PropertiesMap.Add(Properties.SyntheticProfit, GetSyntheticProfit);
         PropertiesMap.Add(Properties.Commitment, GetCommitment);
         PropertiesMap.Add(Properties.ValueAtRisk, GetValueAtRisk);
         PropertiesMap.Add(Properties.UnRealized, GetUnRealized);
         PropertiesMap.Add(Properties.MarkToMarket, GetMarkToMarket);
         PropertiesMap.Add(Properties.ToCorrect, GetToCorrect);
         PropertiesMap.Add(Properties.Debit, GetNegatedTotalAmount);
         PropertiesMap.Add(Properties.Credit, GetPositiveTotalAmount);
         PropertiesMap.Add(Properties.PortfolioValue, GetPortfolioValue);
         PropertiesMap.Add(Properties.AtNow, GetAtNow);
         PropertiesMap.Add(Properties.Realized, GetRealized);
         PropertiesMap.Add(Properties.UnderlyingsUnRealized, GetUnderlyingsUnRealized);
         PropertiesMap.Add(Properties.UnderlyingsRealized, GetUnderlyingsRealized);
         PropertiesMap.Add(Properties.UnderlyingsDelta, GetUnderlyingsDelta);
         PropertiesMap.Add(Properties.OptionsUnRealized, GetOptionsUnRealized);
         PropertiesMap.Add(Properties.OptionsRealized, GetOptionsRealized);
         PropertiesMap.Add(Properties.OptionsDelta, GetOptionsDelta);
         PropertiesMap.Add(Properties.RealizedDelta, GetRealizedDelta);
         PropertiesMap.Add(Properties.RealizedTheta, GetRealizedTheta);
         PropertiesMap.Add(Properties.RealizedVega, GetRealizedVega);
         PropertiesMap.Add(Properties.RealizedRho, GetRealizedRho);
         PropertiesMap.Add(Properties.UnRealizedDelta, GetUnRealizedDelta);
         PropertiesMap.Add(Properties.UnRealizedTheta, GetUnRealizedTheta);
         PropertiesMap.Add(Properties.UnRealizedVega, GetUnRealizedVega);
         PropertiesMap.Add(Properties.UnRealizedRho, GetUnRealizedRho);
         PropertiesMap.Add(Properties.MarginBaseline, GetMarginBaseline);
         PropertiesMap.Add(Properties.MarginAdjusted, GetMarginAdjusted);
         PropertiesMap.Add(Properties.DeltaProtect, GetDeltaProtect);
         PropertiesMap.Add(Properties.RealizedEquity, GetRealizedEquity);
         PropertiesMap.Add(Properties.AtExpiry, GetAtExpiry);
         PropertiesMap.Add(Properties.ExpectedDividends, GetExpectedDividends);
         PropertiesMap.Add(Properties.RealizedDividends, GetRealizedDividends);
         // The unsuffixed key here uses GetCurrentPricePayoffFirstExpiry2, and the suffixed key
         // uses GetCurrentPricePayoffFirstExpiry. This runs the other way from the
         // Get...AssetCurrency naming used elsewhere in this map.
         PropertiesMap.Add(Properties.CurrentPricePayoffFirstExpiry, GetCurrentPricePayoffFirstExpiry2);
         PropertiesMap.Add(Properties.PendingDeltaPercentATM, GetPendingDeltaPercent);
         PropertiesMap.Add(Properties.AtNowEquity, GetAtNowPlusRealizedEquity);
         PropertiesMap.Add(Properties.UnderlyingsMarkToMarket, GetUnderlyingsMarkToMarket);
         PropertiesMap.Add(Properties.OptionsMarkToMarket, GetOptionsMarkToMarket);
         // From NotionalDelta on, the raw getters keep the pairing used in the text block: an
         // AssetCurrency method for the suffixed key and a bare method for the plain one.
         PropertiesMap.Add(Properties.NotionalDelta_AssetCurrency, GetNotionalDeltaAssetCurrency);
         PropertiesMap.Add(Properties.NotionalDelta, GetNotionalDelta);
         PropertiesMap.Add(Properties.TotalAmount_AssetCurrency, GetTotalAmountAssetCurrency);
         PropertiesMap.Add(Properties.TotalAmount, GetTotalAmount);
         PropertiesMap.Add(Properties.AtNowDailyChange, GetDailyPL);
         PropertiesMap.Add(Properties.AtNowDailyChangePercent, GetDailyPLPercent);
         PropertiesMap.Add(Properties.MontecarloMaxRiskChange_AssetCurrency, GetMontecarloMaxRiskChangeAssetCurrency);
         // This key is bound to GetMontecarloMaxProfitAssetCurrency2, which is distinct from
         // GetMontecarloMaxProfitAssetCurrency used for MontecarloMaxProfit_AssetCurrency. The two
         // keys can be edited independently.
         PropertiesMap.Add(Properties.MontecarloMaxProfitChange_AssetCurrency, GetMontecarloMaxProfitAssetCurrency2);
         PropertiesMap.Add(Properties.MontecarloMaxRiskChange, GetMontecarloMaxRiskChange);
         PropertiesMap.Add(Properties.MontecarloMaxProfitChange, GetMontecarloMaxProfitChange);
         PropertiesMap.Add(Properties.Commitment_Long_AssetCurrency, GetCommitmentLongAssetCurrency);
         PropertiesMap.Add(Properties.Commitment_Short_AssetCurrency, GetCommitmentShortAssetCurrency);
         PropertiesMap.Add(Properties.Commitment_Long, GetCommitmentLong);
         PropertiesMap.Add(Properties.Commitment_Short, GetCommitmentShort);
         PropertiesMap.Add(Properties.ValueAtRisk_Long_AssetCurrency, GetValueAtRiskLongAssetCurrency);
         PropertiesMap.Add(Properties.ValueAtRisk_Short_AssetCurrency, GetValueAtRiskShortAssetCurrency);
         PropertiesMap.Add(Properties.ValueAtRisk_Long, GetValueAtRiskLong);
         PropertiesMap.Add(Properties.ValueAtRisk_Short, GetValueAtRiskShort);
         // The key keeps the CurrentExchageRate spelling, while the getter is
         // GetCurrentExchangeRate.
         PropertiesMap.Add(Properties.CurrentExchageRate, GetCurrentExchangeRate);
         // MainUnderlyingPrice's raw value comes from GetUserDefinedMainUnderlyingPrice. Its text
         // comes from FormatMainUnderlyingPrice.
         PropertiesMap.Add(Properties.MainUnderlyingPrice, GetUserDefinedMainUnderlyingPrice);
         PropertiesMap.Add(Properties.DailyPriceChange, GetDailyPriceChange);
         PropertiesMap.Add(Properties.DailyPriceChangePercent, GetDailyPriceChangePercent);
         PropertiesMap.Add(Properties.AtNowPercentOnMaxRisk, GetAtNowPercentOnMaxRisk);
         // UserDefinedMainUnderlyingSymbol's raw value comes from
         // GetUserDefinedMainUnderlyingSymbol.
         PropertiesMap.Add(Properties.UserDefinedMainUnderlyingSymbol, GetUserDefinedMainUnderlyingSymbol);
         PropertiesMap.Add(Properties.Expectancy_AssetCurrency, GetExpectancyAssetCurrency);
         PropertiesMap.Add(Properties.Expectancy, GetExpectancy);
         PropertiesMap.Add(Properties.UnderlyingsTotalAmount, GetUnderlyingsTotalAmount);
         PropertiesMap.Add(Properties.UnderlyingsTotalAmount_AssetCurrency, GetUnderlyingsTotalAmountAssetCurrency);
         PropertiesMap.Add(Properties.UnderlyingsUnRealizedPercent, GetUnderlyingsUnRealizedPercent);
         PropertiesMap.Add(Properties.UnderlyingsUnRealizedPercent_AssetCurrency, GetUnderlyingsUnRealizedPercentAssetCurrency);
         PropertiesMap.Add(Properties.OptionsTotalAmount, GetOptionsTotalAmount);
         PropertiesMap.Add(Properties.OptionsTotalAmount_AssetCurrency, GetOptionsTotalAmountAssetCurrency);
         PropertiesMap.Add(Properties.OptionsUnRealizedPercent, GetOptionsUnRealizedPercent);
         PropertiesMap.Add(Properties.OptionsUnRealizedPercent_AssetCurrency, GetOptionsUnRealizedPercentAssetCurrency);
         PropertiesMap.Add(Properties.MaxProfitReturnOnInvestment, GetMaxProfitReturnOnInvestment);
         // After this line each map holds 200 entries with identical key sets. A new key needs one
         // Add in each block to keep the two maps in step.
         PropertiesMap.Add(Properties.MaxProfitReturnOnInvestmentAnnualized, GetMaxProfitReturnOnInvestmentAnnualized);
      }
      #endregion format properties
   }
}
