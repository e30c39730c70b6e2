/*
 * Builds two lookup tables on a StrategyContext. Each table maps a Properties key to a callback:
 * one callback gives the property's display text and the other gives its raw value as an object.
 * InitializeAccessors creates either dictionary when its field is null and fills both in one pass.
 * It returns early once the formatter table already holds entries, so calls after the first
 * completed one add nothing. Both tables register the same keys in the same order, and most
 * callbacks are methods called by unqualified name, while a few keys are served by the object
 * ExpiryCallbacks.Instance returns when this runs. The tables hold delegates rather than results,
 * so invoking an entry computes its value or text at that moment.
 */
using System;
using System.Collections.Generic;
using beeNetwork;
using galdaLio.WhatIf;
using galdaLio.Analysis;
using Newtonsoft.Json;
using Montecarlo;
using beeCorrelation;
using beeBook;
using System.ComponentModel;
using System.Data.Common;
using renlaVel;
using galdaLio.Underlyings;
using calneVo;
using beeHistoricalData;
using zalneBex;
using zalneBex.Abstraction;
using beeSettings;

namespace galdaLio;

public partial class StrategyContext : IDisposable
{
	/// <summary>
	/// Fills formattedPropertiesCache and propertyValuesCache from scratch or does nothing. The
	/// early return matters because Dictionary.Add throws ArgumentException for a key already
	/// present, so running the Add calls again on filled tables would throw at the first one,
	/// Properties.Name. No entry is ever replaced or removed here, so a key's delegate stays as
	/// registered for the life of the dictionary.
	/// </summary>
	private void InitializeAccessors()
	{
		// Each field gets its own null check, so an existing dictionary is kept rather than
		// replaced, along with whatever entries it already holds.
		if (formattedPropertiesCache == null)
		{
			formattedPropertiesCache = new Dictionary<Properties, Func<string>>();
		}
		if (propertyValuesCache == null)
		{
			// Only this table's existence is checked. Its contents are never tested, so whether it
			// gets filled depends wholly on the formatter table's guard below.
			propertyValuesCache = new Dictionary<Properties, Func<object>>();
		}
		// The guard reads only formattedPropertiesCache.Count. First call: both fields are null,
		// two empty dictionaries are made, Count is 0, and every Add below runs. Second call:
		// Count is positive, so the method returns before touching either table. If any Add throws
		// partway, the entries added so far stay in place, and the next call returns here without
		// adding the rest of either table.
		if (formattedPropertiesCache.Count > 0)
		{
			return;
		}
		// Formatter block. Each entry converts a method group to Func<string>, which C# permits
		// only when the method returns string, so every formatter registered here returns text.
		// The delegate is built once, but the method runs on each invocation. For an instance
		// method the delegate also keeps a reference to this context as its target.
		formattedPropertiesCache.Add(Properties.Name, FormatName);
		// The greek keys come in two families registered separately: the _AssetCurrency family
		// here and the plain family that starts at Properties.Delta further down. Each key has its
		// own formatter, so changing one family's method leaves the other's output as it was.
		formattedPropertiesCache.Add(Properties.Delta_AssetCurrency, FormatDeltaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Gamma_AssetCurrency, FormatGammaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Theta_AssetCurrency, FormatThetaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Vega_AssetCurrency, FormatVegaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Rho_AssetCurrency, FormatRhoAssetCurrency);
		formattedPropertiesCache.Add(Properties.Vanna_AssetCurrency, FormatVannaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Vomma_AssetCurrency, FormatVommaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Charm_AssetCurrency, FormatCharmAssetCurrency);
		formattedPropertiesCache.Add(Properties.Veta_AssetCurrency, FormatVetaAssetCurrency);
		formattedPropertiesCache.Add(Properties.ColorGreek_AssetCurrency, FormatColorGreekAssetCurrency);
		formattedPropertiesCache.Add(Properties.Speed_AssetCurrency, FormatSpeedAssetCurrency);
		formattedPropertiesCache.Add(Properties.Ultima_AssetCurrency, FormatUltimaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Zomma_AssetCurrency, FormatZommaAssetCurrency);
		formattedPropertiesCache.Add(Properties.TimeValue_AssetCurrency, FormatTimeValueAssetCurrency);
		formattedPropertiesCache.Add(Properties.DeltaPercent_AssetCurrency, FormatDeltaPercentAssetCurrency);
		formattedPropertiesCache.Add(Properties.GammaPercent_AssetCurrency, FormatGammaPercentAssetCurrency);
		formattedPropertiesCache.Add(Properties.ThetaPercent_AssetCurrency, FormatThetaPercentAssetCurrency);
		formattedPropertiesCache.Add(Properties.VegaPercent_AssetCurrency, FormatVegaPercentAssetCurrency);
		formattedPropertiesCache.Add(Properties.RhoPercent_AssetCurrency, FormatRhoPercentAssetCurrency);
		// Breakeven, expiry, Kelly and odds keys have only one form each. No _AssetCurrency twin
		// is registered for them in either block.
		formattedPropertiesCache.Add(Properties.DownsideBreakEven, FormatDownsideBreakEven);
		formattedPropertiesCache.Add(Properties.UpsideBreakEven, FormatUpsideBreakEven);
		formattedPropertiesCache.Add(Properties.Expiries, FormatExpiries);
		formattedPropertiesCache.Add(Properties.KellyBetFraction, FormatKellyBetFraction);
		formattedPropertiesCache.Add(Properties.Odds, FormatOdds);
		// Profit, risk and Monte Carlo keys with the _AssetCurrency suffix. Their plain twins are
		// registered later, starting at Properties.MaxProfit, each with a separate formatter.
		formattedPropertiesCache.Add(Properties.MaxProfit_AssetCurrency, FormatMaxProfitAssetCurrency);
		formattedPropertiesCache.Add(Properties.MaxRisk_AssetCurrency, FormatMaxRiskAssetCurrency);
		formattedPropertiesCache.Add(Properties.MontecarloMaxProfit_AssetCurrency, FormatMontecarloMaxProfitAssetCurrency);
		formattedPropertiesCache.Add(Properties.MontecarloMaxRisk_AssetCurrency, FormatMontecarloMaxRiskAssetCurrency);
		formattedPropertiesCache.Add(Properties.ProfitProbability, FormatProfitProbability);
		formattedPropertiesCache.Add(Properties.ExpectedProfit_AssetCurrency, FormatExpectedProfitAssetCurrency);
		formattedPropertiesCache.Add(Properties.SyntheticProfit_AssetCurrency, FormatSyntheticProfitAssetCurrency);
		formattedPropertiesCache.Add(Properties.ReturnRateToExpiry, FormatReturnRateToExpiry);
		formattedPropertiesCache.Add(Properties.Commitment_AssetCurrency, FormatCommitmentAssetCurrency);
		formattedPropertiesCache.Add(Properties.ValueAtRisk_AssetCurrency, FormatValueAtRiskAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnRealized_AssetCurrency, FormatUnRealizedAssetCurrency);
		formattedPropertiesCache.Add(Properties.MarkToMarket_AssetCurrency, FormatMarkToMarketAssetCurrency);
		formattedPropertiesCache.Add(Properties.ToCorrect_AssetCurrency, FormatToCorrectAssetCurrency);
		formattedPropertiesCache.Add(Properties.Debit_AssetCurrency, FormatDebitAssetCurrency);
		formattedPropertiesCache.Add(Properties.Credit_AssetCurrency, FormatCreditAssetCurrency);
		formattedPropertiesCache.Add(Properties.PortfolioValue_AssetCurrency, FormatPortfolioValueAssetCurrency);
		formattedPropertiesCache.Add(Properties.AtNow_AssetCurrency, FormatAtNowAssetCurrency);
		formattedPropertiesCache.Add(Properties.Realized_AssetCurrency, FormatRealizedAssetCurrency);
		formattedPropertiesCache.Add(Properties.UserDefinedRealized, FormatUserDefinedRealized);
		// BrokerCosts and the ratio keys that follow have no _AssetCurrency variant. A lookup for
		// such a key is answered only by this one entry in each table.
		formattedPropertiesCache.Add(Properties.BrokerCosts, FormatBrokerCosts);
		formattedPropertiesCache.Add(Properties.MaxProfitTotalAmountRatio, FormatMaxProfitTotalAmountRatio);
		formattedPropertiesCache.Add(Properties.MaxProfitMaxRiskRatio, FormatMaxProfitMaxRiskRatio);
		formattedPropertiesCache.Add(Properties.ExpectedProfitRisk, FormatExpectedProfitRisk);
		formattedPropertiesCache.Add(Properties.DownsideBreakEvenPercent, FormatDownsideBreakEvenPercent);
		formattedPropertiesCache.Add(Properties.UpsideBreakEvenPercent, FormatUpsideBreakEvenPercent);
		// DaysToExpiry and ListDaysToExpiry are formatted by methods named after the keys. Their
		// raw values come from GetNextExpiryDays and GetExpiryOffsets in the value block, so the
		// names to follow differ between the two tables.
		formattedPropertiesCache.Add(Properties.DaysToExpiry, FormatDaysToExpiry);
		formattedPropertiesCache.Add(Properties.ListDaysToExpiry, FormatListDaysToExpiry);
		// Underlyings and Options breakdowns: UnRealized, Realized, BrokerCosts and Delta for each
		// side. Only the two BrokerCosts keys lack the currency suffix, and no plain counterpart
		// of them is registered later.
		formattedPropertiesCache.Add(Properties.UnderlyingsUnRealized_AssetCurrency, FormatUnderlyingsUnRealizedAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnderlyingsRealized_AssetCurrency, FormatUnderlyingsRealizedAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnderlyingsBrokerCosts, FormatUnderlyingsBrokerCosts);
		formattedPropertiesCache.Add(Properties.UnderlyingsDelta_AssetCurrency, FormatUnderlyingsDeltaAssetCurrency);
		formattedPropertiesCache.Add(Properties.OptionsUnRealized_AssetCurrency, FormatOptionsUnRealizedAssetCurrency);
		formattedPropertiesCache.Add(Properties.OptionsRealized_AssetCurrency, FormatOptionsRealizedAssetCurrency);
		formattedPropertiesCache.Add(Properties.OptionsBrokerCosts, FormatOptionsBrokerCosts);
		formattedPropertiesCache.Add(Properties.OptionsDelta_AssetCurrency, FormatOptionsDeltaAssetCurrency);
		formattedPropertiesCache.Add(Properties.Category, FormatCategory);
		formattedPropertiesCache.Add(Properties.Sector, FormatSector);
		formattedPropertiesCache.Add(Properties.MarketsNames, FormatMarketsNames);
		// The Realized and UnRealized greek breakdowns cover only Delta, Theta, Vega and Rho.
		// Their plain twins appear in the same order after the Options plain keys.
		formattedPropertiesCache.Add(Properties.RealizedDelta_AssetCurrency, FormatRealizedDeltaAssetCurrency);
		formattedPropertiesCache.Add(Properties.RealizedTheta_AssetCurrency, FormatRealizedThetaAssetCurrency);
		formattedPropertiesCache.Add(Properties.RealizedVega_AssetCurrency, FormatRealizedVegaAssetCurrency);
		formattedPropertiesCache.Add(Properties.RealizedRho_AssetCurrency, FormatRealizedRhoAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnRealizedDelta_AssetCurrency, FormatUnRealizedDeltaAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnRealizedTheta_AssetCurrency, FormatUnRealizedThetaAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnRealizedVega_AssetCurrency, FormatUnRealizedVegaAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnRealizedRho_AssetCurrency, FormatUnRealizedRhoAssetCurrency);
		// Color's text comes from ExpiryCallbacks.Instance rather than from this context, while
		// its raw value is GetColor on the context. Instance is evaluated once, on this line. The
		// delegate then keeps calling FormatColor on that same object even if Instance later
		// returns a different one.
		formattedPropertiesCache.Add(Properties.Color, ExpiryCallbacks.Instance.FormatColor);
		formattedPropertiesCache.Add(Properties.MarginBaseline_AssetCurrency, FormatMarginBaselineAssetCurrency);
		formattedPropertiesCache.Add(Properties.MarginAdjusted_AssetCurrency, FormatMarginAdjustedAssetCurrency);
		formattedPropertiesCache.Add(Properties.InSession, FormatInSession);
		formattedPropertiesCache.Add(Properties.MarginAdjustmentPercent, FormatMarginAdjustmentPercent);
		formattedPropertiesCache.Add(Properties.DeltaProtect_AssetCurrency, FormatDeltaProtectAssetCurrency);
		formattedPropertiesCache.Add(Properties.ElapsedDays, FormatElapsedDays);
		// CurrentTime and CurrentDate use the ExpiryCallbacks object in both tables. Color and
		// StatusColor use it only for their text.
		formattedPropertiesCache.Add(Properties.CurrentTime, ExpiryCallbacks.Instance.FormatCurrentTime);
		formattedPropertiesCache.Add(Properties.CurrentDate, ExpiryCallbacks.Instance.FormatCurrentDate);
		formattedPropertiesCache.Add(Properties.RealizedEquity_AssetCurrency, FormatRealizedEquityAssetCurrency);
		formattedPropertiesCache.Add(Properties.AtExpiry_AssetCurrency, FormatAtExpiryAssetCurrency);
		// StatusColor follows the Color pattern: its text comes from the ExpiryCallbacks object
		// read here, and its value comes from the context's GetStatusColor.
		formattedPropertiesCache.Add(Properties.StatusColor, ExpiryCallbacks.Instance.FormatStatusColor);
		formattedPropertiesCache.Add(Properties.ExpectedDividends_AssetCurrency, FormatExpectedDividendsAssetCurrency);
		formattedPropertiesCache.Add(Properties.RealizedDividends_AssetCurrency, FormatRealizedDividendsAssetCurrency);
		formattedPropertiesCache.Add(Properties.NextDividendDate, FormatNextDividendDate);
		formattedPropertiesCache.Add(Properties.LastRealizedDividendDate, FormatLastRealizedDividendDate);
		formattedPropertiesCache.Add(Properties.DividendYield, FormatDividendYield);
		formattedPropertiesCache.Add(Properties.MainUnderlyingDataFeed, FormatMainUnderlyingDataFeed);
		formattedPropertiesCache.Add(Properties.MainUnderlyingName, FormatMainUnderlyingName);
		formattedPropertiesCache.Add(Properties.WorkingArea, FormatWorkingArea);
		formattedPropertiesCache.Add(Properties.WorkingAreaPercent, FormatWorkingAreaPercent);
		formattedPropertiesCache.Add(Properties.CurrentPricePayoffFirstExpiry_AssetCurrency, FormatCurrentPricePayoffFirstExpiryAssetCurrency);
		formattedPropertiesCache.Add(Properties.PendingDeltaPercentATM_AssetCurrency, FormatPendingDeltaPercentAtmAssetCurrency);
		formattedPropertiesCache.Add(Properties.RecalculateInterval, FormatRecalculateInterval);
		formattedPropertiesCache.Add(Properties.DaysToDividendDate, FormatDaysToDividendDate);
		formattedPropertiesCache.Add(Properties.AtNowPercent, FormatAtNowPercent);
		formattedPropertiesCache.Add(Properties.AtNowEquity_AssetCurrency, FormatAtNowEquityAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnderlyingsMarkToMarket_AssetCurrency, FormatUnderlyingsMarkToMarketAssetCurrency);
		formattedPropertiesCache.Add(Properties.OptionsMarkToMarket_AssetCurrency, FormatOptionsMarkToMarketAssetCurrency);
		formattedPropertiesCache.Add(Properties.Suspended, FormatSuspended);
		formattedPropertiesCache.Add(Properties.NextDividendAmount, FormatNextDividendAmount);
		formattedPropertiesCache.Add(Properties.TargetCap, FormatTargetCap);
		// The plain greek family starts here. It has the same members and the same order as the
		// _AssetCurrency greek keys at the top of this block.
		formattedPropertiesCache.Add(Properties.Delta, FormatDelta);
		formattedPropertiesCache.Add(Properties.Gamma, FormatGamma);
		formattedPropertiesCache.Add(Properties.Theta, FormatTheta);
		formattedPropertiesCache.Add(Properties.Vega, FormatVega);
		formattedPropertiesCache.Add(Properties.Rho, FormatRho);
		formattedPropertiesCache.Add(Properties.Vanna, FormatVanna);
		formattedPropertiesCache.Add(Properties.Vomma, FormatVomma);
		formattedPropertiesCache.Add(Properties.Charm, FormatCharm);
		formattedPropertiesCache.Add(Properties.Veta, FormatVeta);
		formattedPropertiesCache.Add(Properties.ColorGreek, FormatColorGreek);
		formattedPropertiesCache.Add(Properties.Speed, FormatSpeed);
		formattedPropertiesCache.Add(Properties.Ultima, FormatUltima);
		formattedPropertiesCache.Add(Properties.Zomma, FormatZomma);
		formattedPropertiesCache.Add(Properties.TimeValue, FormatTimeValue);
		formattedPropertiesCache.Add(Properties.DeltaPercent, FormatDeltaPercent);
		formattedPropertiesCache.Add(Properties.GammaPercent, FormatGammaPercent);
		formattedPropertiesCache.Add(Properties.ThetaPercent, FormatThetaPercent);
		formattedPropertiesCache.Add(Properties.VegaPercent, FormatVegaPercent);
		formattedPropertiesCache.Add(Properties.RhoPercent, FormatRhoPercent);
		// Plain forms of the profit, risk, Monte Carlo and account keys follow. They match the
		// _AssetCurrency block above in order, but skip the keys that exist in one form only, such
		// as BrokerCosts and ProfitProbability.
		formattedPropertiesCache.Add(Properties.MaxProfit, FormatMaxProfit);
		formattedPropertiesCache.Add(Properties.MaxRisk, FormatMaxRisk);
		formattedPropertiesCache.Add(Properties.MontecarloMaxProfit, FormatMontecarloMaxProfit);
		formattedPropertiesCache.Add(Properties.MontecarloMaxRisk, FormatMontecarloMaxRisk);
		formattedPropertiesCache.Add(Properties.ExpectedProfit, FormatExpectedProfit);
		formattedPropertiesCache.Add(Properties.SyntheticProfit, FormatSyntheticProfit);
		formattedPropertiesCache.Add(Properties.Commitment, FormatCommitment);
		formattedPropertiesCache.Add(Properties.ValueAtRisk, FormatValueAtRisk);
		formattedPropertiesCache.Add(Properties.UnRealized, FormatUnRealized);
		formattedPropertiesCache.Add(Properties.MarkToMarket, FormatMarkToMarket);
		formattedPropertiesCache.Add(Properties.ToCorrect, FormatToCorrect);
		formattedPropertiesCache.Add(Properties.Debit, FormatDebit);
		formattedPropertiesCache.Add(Properties.Credit, FormatCredit);
		formattedPropertiesCache.Add(Properties.PortfolioValue, FormatPortfolioValue);
		formattedPropertiesCache.Add(Properties.AtNow, FormatAtNow);
		formattedPropertiesCache.Add(Properties.Realized, FormatRealized);
		formattedPropertiesCache.Add(Properties.UnderlyingsUnRealized, FormatUnderlyingsUnRealized);
		formattedPropertiesCache.Add(Properties.UnderlyingsRealized, FormatUnderlyingsRealized);
		formattedPropertiesCache.Add(Properties.UnderlyingsDelta, FormatUnderlyingsDelta);
		formattedPropertiesCache.Add(Properties.OptionsUnRealized, FormatOptionsUnRealized);
		formattedPropertiesCache.Add(Properties.OptionsRealized, FormatOptionsRealized);
		formattedPropertiesCache.Add(Properties.OptionsDelta, FormatOptionsDelta);
		formattedPropertiesCache.Add(Properties.RealizedDelta, FormatRealizedDelta);
		formattedPropertiesCache.Add(Properties.RealizedTheta, FormatRealizedTheta);
		formattedPropertiesCache.Add(Properties.RealizedVega, FormatRealizedVega);
		formattedPropertiesCache.Add(Properties.RealizedRho, FormatRealizedRho);
		formattedPropertiesCache.Add(Properties.UnRealizedDelta, FormatUnRealizedDelta);
		formattedPropertiesCache.Add(Properties.UnRealizedTheta, FormatUnRealizedTheta);
		formattedPropertiesCache.Add(Properties.UnRealizedVega, FormatUnRealizedVega);
		formattedPropertiesCache.Add(Properties.UnRealizedRho, FormatUnRealizedRho);
		formattedPropertiesCache.Add(Properties.MarginBaseline, FormatMarginBaseline);
		formattedPropertiesCache.Add(Properties.MarginAdjusted, FormatMarginAdjusted);
		formattedPropertiesCache.Add(Properties.DeltaProtect, FormatDeltaProtect);
		formattedPropertiesCache.Add(Properties.RealizedEquity, FormatRealizedEquity);
		formattedPropertiesCache.Add(Properties.AtExpiry, FormatAtExpiry);
		formattedPropertiesCache.Add(Properties.ExpectedDividends, FormatExpectedDividends);
		formattedPropertiesCache.Add(Properties.RealizedDividends, FormatRealizedDividends);
		formattedPropertiesCache.Add(Properties.CurrentPricePayoffFirstExpiry, FormatCurrentPricePayoffFirstExpiry);
		formattedPropertiesCache.Add(Properties.PendingDeltaPercentATM, FormatPendingDeltaPercentAtm);
		formattedPropertiesCache.Add(Properties.AtNowEquity, FormatAtNowEquity);
		formattedPropertiesCache.Add(Properties.UnderlyingsMarkToMarket, FormatUnderlyingsMarkToMarket);
		formattedPropertiesCache.Add(Properties.OptionsMarkToMarket, FormatOptionsMarkToMarket);
		// From here the two currency forms of a measure are registered close together rather than
		// in separate families, in most cases with the _AssetCurrency key first.
		formattedPropertiesCache.Add(Properties.NotionalDelta_AssetCurrency, FormatNotionalDeltaAssetCurrency);
		formattedPropertiesCache.Add(Properties.NotionalDelta, FormatNotionalDelta);
		formattedPropertiesCache.Add(Properties.TotalAmount_AssetCurrency, FormatTotalAmountAssetCurrency);
		formattedPropertiesCache.Add(Properties.TotalAmount, FormatTotalAmount);
		formattedPropertiesCache.Add(Properties.AtNowDailyChange, FormatAtNowDailyChange);
		formattedPropertiesCache.Add(Properties.AtNowDailyChangePercent, FormatAtNowDailyChangePercent);
		// The four Monte Carlo change keys are grouped by currency form, not by measure: both
		// _AssetCurrency keys come first, then both plain keys.
		formattedPropertiesCache.Add(Properties.MontecarloMaxRiskChange_AssetCurrency, FormatMontecarloMaxRiskChangeAssetCurrency);
		formattedPropertiesCache.Add(Properties.MontecarloMaxProfitChange_AssetCurrency, FormatMontecarloMaxProfitChangeAssetCurrency);
		formattedPropertiesCache.Add(Properties.MontecarloMaxRiskChange, FormatMontecarloMaxRiskChange);
		formattedPropertiesCache.Add(Properties.MontecarloMaxProfitChange, FormatMontecarloMaxProfitChange);
		// Commitment and ValueAtRisk each get four more keys, Long and Short in both currency
		// forms. These are separate from the total Commitment and ValueAtRisk keys registered
		// earlier.
		formattedPropertiesCache.Add(Properties.Commitment_Long_AssetCurrency, FormatCommitmentLongAssetCurrency);
		formattedPropertiesCache.Add(Properties.Commitment_Short_AssetCurrency, FormatCommitmentShortAssetCurrency);
		formattedPropertiesCache.Add(Properties.Commitment_Long, FormatCommitmentLong);
		formattedPropertiesCache.Add(Properties.Commitment_Short, FormatCommitmentShort);
		formattedPropertiesCache.Add(Properties.ValueAtRisk_Long_AssetCurrency, FormatValueAtRiskLongAssetCurrency);
		formattedPropertiesCache.Add(Properties.ValueAtRisk_Short_AssetCurrency, FormatValueAtRiskShortAssetCurrency);
		formattedPropertiesCache.Add(Properties.ValueAtRisk_Long, FormatValueAtRiskLong);
		formattedPropertiesCache.Add(Properties.ValueAtRisk_Short, FormatValueAtRiskShort);
		formattedPropertiesCache.Add(Properties.CurrentExchageRate, FormatCurrentExchangeRate);
		formattedPropertiesCache.Add(Properties.MainUnderlyingPrice, FormatMainUnderlyingPrice);
		formattedPropertiesCache.Add(Properties.DailyPriceChange, FormatDailyPriceChange);
		formattedPropertiesCache.Add(Properties.DailyPriceChangePercent, FormatDailyPriceChangePercent);
		formattedPropertiesCache.Add(Properties.AtNowPercentOnMaxRisk, FormatAtNowPercentOnMaxRisk);
		formattedPropertiesCache.Add(Properties.UserDefinedMainUnderlyingSymbol, FormatUserDefinedMainUnderlyingSymbol);
		formattedPropertiesCache.Add(Properties.Expectancy_AssetCurrency, FormatExpectancyAssetCurrency);
		formattedPropertiesCache.Add(Properties.Expectancy, FormatExpectancy);
		// Underlyings and Options totals and unrealized percents. Here the plain key is added
		// before its _AssetCurrency twin, the reverse of the order used just above.
		formattedPropertiesCache.Add(Properties.UnderlyingsTotalAmount, FormatUnderlyingsTotalAmount);
		formattedPropertiesCache.Add(Properties.UnderlyingsTotalAmount_AssetCurrency, FormatUnderlyingsTotalAmountAssetCurrency);
		formattedPropertiesCache.Add(Properties.UnderlyingsUnRealizedPercent, FormatUnderlyingsUnRealizedPercent);
		formattedPropertiesCache.Add(Properties.UnderlyingsUnRealizedPercent_AssetCurrency, FormatUnderlyingsUnRealizedPercentAssetCurrency);
		formattedPropertiesCache.Add(Properties.OptionsTotalAmount, FormatOptionsTotalAmount);
		formattedPropertiesCache.Add(Properties.OptionsTotalAmount_AssetCurrency, FormatOptionsTotalAmountAssetCurrency);
		formattedPropertiesCache.Add(Properties.OptionsUnRealizedPercent, FormatOptionsUnRealizedPercent);
		formattedPropertiesCache.Add(Properties.OptionsUnRealizedPercent_AssetCurrency, FormatOptionsUnRealizedPercentAssetCurrency);
		// The two return-on-investment keys have no _AssetCurrency variant. They close the
		// formatter block.
		formattedPropertiesCache.Add(Properties.MaxProfitReturnOnInvestment, FormatMaxProfitReturnOnInvestment);
		formattedPropertiesCache.Add(Properties.MaxProfitReturnOnInvestmentAnnualized, FormatMaxProfitReturnOnInvestmentAnnualized);
		// Value block, with the same keys in the same order as the formatter block, so the entry
		// at each position here shares its key with the entry at the same position above.
		// Converting a method group to Func<object> needs a return type with a reference
		// conversion to object. Each getter named here therefore returns object or another
		// reference type, and a getter returning a value type could not be registered this way
		// without a lambda.
		propertyValuesCache.Add(Properties.Name, GetName);
		propertyValuesCache.Add(Properties.Delta_AssetCurrency, GetDeltaAssetCurrency);
		propertyValuesCache.Add(Properties.Gamma_AssetCurrency, GetGammaAssetCurrency);
		propertyValuesCache.Add(Properties.Theta_AssetCurrency, GetThetaAssetCurrency);
		propertyValuesCache.Add(Properties.Vega_AssetCurrency, GetVegaAssetCurrency);
		propertyValuesCache.Add(Properties.Rho_AssetCurrency, GetRhoAssetCurrency);
		propertyValuesCache.Add(Properties.Vanna_AssetCurrency, GetVannaAssetCurrency);
		propertyValuesCache.Add(Properties.Vomma_AssetCurrency, GetVommaAssetCurrency);
		propertyValuesCache.Add(Properties.Charm_AssetCurrency, GetCharmAssetCurrency);
		propertyValuesCache.Add(Properties.Veta_AssetCurrency, GetVetaAssetCurrency);
		propertyValuesCache.Add(Properties.ColorGreek_AssetCurrency, GetColorGreekAssetCurrency);
		propertyValuesCache.Add(Properties.Speed_AssetCurrency, GetSpeedAssetCurrency);
		propertyValuesCache.Add(Properties.Ultima_AssetCurrency, GetUltimaAssetCurrency);
		propertyValuesCache.Add(Properties.Zomma_AssetCurrency, GetZommaAssetCurrency);
		propertyValuesCache.Add(Properties.TimeValue_AssetCurrency, GetTimeValueAssetCurrency);
		propertyValuesCache.Add(Properties.DeltaPercent_AssetCurrency, GetDeltaPercentAssetCurrency);
		propertyValuesCache.Add(Properties.GammaPercent_AssetCurrency, GetGammaPercentAssetCurrency);
		propertyValuesCache.Add(Properties.ThetaPercent_AssetCurrency, GetThetaPercentAssetCurrency);
		propertyValuesCache.Add(Properties.VegaPercent_AssetCurrency, GetVegaPercentAssetCurrency);
		propertyValuesCache.Add(Properties.RhoPercent_AssetCurrency, GetRhoPercentAssetCurrency);
		propertyValuesCache.Add(Properties.DownsideBreakEven, GetDownsideBreakEven);
		propertyValuesCache.Add(Properties.UpsideBreakEven, GetUpsideBreakEven);
		propertyValuesCache.Add(Properties.Expiries, GetExpiries);
		propertyValuesCache.Add(Properties.KellyBetFraction, GetKellyBetFraction);
		propertyValuesCache.Add(Properties.Odds, GetOdds);
		propertyValuesCache.Add(Properties.MaxProfit_AssetCurrency, GetMaxProfitAssetCurrency);
		propertyValuesCache.Add(Properties.MaxRisk_AssetCurrency, GetMaxRiskAssetCurrency);
		// The getter name here carries an extra In that the neighbouring Monte Carlo getters do
		// not. Search for GetMontecarloMaxProfitInAssetCurrency when tracing this key.
		propertyValuesCache.Add(Properties.MontecarloMaxProfit_AssetCurrency, GetMontecarloMaxProfitInAssetCurrency);
		propertyValuesCache.Add(Properties.MontecarloMaxRisk_AssetCurrency, GetMontecarloMaxRiskAssetCurrency);
		propertyValuesCache.Add(Properties.ProfitProbability, GetProfitProbability);
		propertyValuesCache.Add(Properties.ExpectedProfit_AssetCurrency, GetExpectedProfitAssetCurrency);
		propertyValuesCache.Add(Properties.SyntheticProfit_AssetCurrency, GetSyntheticProfitAssetCurrency);
		propertyValuesCache.Add(Properties.ReturnRateToExpiry, GetReturnRateToExpiry);
		propertyValuesCache.Add(Properties.Commitment_AssetCurrency, GetCommitmentAssetCurrency);
		propertyValuesCache.Add(Properties.ValueAtRisk_AssetCurrency, GetValueAtRiskAssetCurrency);
		propertyValuesCache.Add(Properties.UnRealized_AssetCurrency, GetUnRealizedAssetCurrency);
		propertyValuesCache.Add(Properties.MarkToMarket_AssetCurrency, GetMarkToMarketAssetCurrency);
		propertyValuesCache.Add(Properties.ToCorrect_AssetCurrency, GetToCorrectAssetCurrency);
		propertyValuesCache.Add(Properties.Debit_AssetCurrency, GetDebitAssetCurrency);
		propertyValuesCache.Add(Properties.Credit_AssetCurrency, GetCreditAssetCurrency);
		propertyValuesCache.Add(Properties.PortfolioValue_AssetCurrency, GetPortfolioValueAssetCurrency);
		propertyValuesCache.Add(Properties.AtNow_AssetCurrency, GetAtNowAssetCurrency);
		propertyValuesCache.Add(Properties.Realized_AssetCurrency, GetRealizedAssetCurrency);
		propertyValuesCache.Add(Properties.UserDefinedRealized, GetUserDefinedRealized);
		propertyValuesCache.Add(Properties.BrokerCosts, GetBrokerCosts);
		propertyValuesCache.Add(Properties.MaxProfitTotalAmountRatio, GetMaxProfitTotalAmountRatio);
		propertyValuesCache.Add(Properties.MaxProfitMaxRiskRatio, GetMaxProfitMaxRiskRatio);
		propertyValuesCache.Add(Properties.ExpectedProfitRisk, GetExpectedProfitRisk);
		propertyValuesCache.Add(Properties.DownsideBreakEvenPercent, GetDownsideBreakEvenPercent);
		propertyValuesCache.Add(Properties.UpsideBreakEvenPercent, GetUpsideBreakEvenPercent);
		// The raw day count for DaysToExpiry comes from GetNextExpiryDays, and the list form comes
		// from GetExpiryOffsets. Neither name matches its key.
		propertyValuesCache.Add(Properties.DaysToExpiry, GetNextExpiryDays);
		propertyValuesCache.Add(Properties.ListDaysToExpiry, GetExpiryOffsets);
		propertyValuesCache.Add(Properties.UnderlyingsUnRealized_AssetCurrency, GetUnderlyingsUnRealizedAssetCurrency);
		propertyValuesCache.Add(Properties.UnderlyingsRealized_AssetCurrency, GetUnderlyingsRealizedAssetCurrency);
		propertyValuesCache.Add(Properties.UnderlyingsBrokerCosts, GetUnderlyingsBrokerCosts);
		propertyValuesCache.Add(Properties.UnderlyingsDelta_AssetCurrency, GetUnderlyingsDeltaAssetCurrency);
		propertyValuesCache.Add(Properties.OptionsUnRealized_AssetCurrency, GetOptionsUnRealizedAssetCurrency);
		propertyValuesCache.Add(Properties.OptionsRealized_AssetCurrency, GetOptionsRealizedAssetCurrency);
		propertyValuesCache.Add(Properties.OptionsBrokerCosts, GetOptionsBrokerCosts);
		propertyValuesCache.Add(Properties.OptionsDelta_AssetCurrency, GetOptionsDeltaAssetCurrency);
		propertyValuesCache.Add(Properties.Category, GetCategory);
		propertyValuesCache.Add(Properties.Sector, GetSector);
		propertyValuesCache.Add(Properties.MarketsNames, GetMarketsNames);
		propertyValuesCache.Add(Properties.RealizedDelta_AssetCurrency, GetRealizedDeltaAssetCurrency);
		propertyValuesCache.Add(Properties.RealizedTheta_AssetCurrency, GetRealizedThetaAssetCurrency);
		propertyValuesCache.Add(Properties.RealizedVega_AssetCurrency, GetRealizedVegaAssetCurrency);
		propertyValuesCache.Add(Properties.RealizedRho_AssetCurrency, GetRealizedRhoAssetCurrency);
		propertyValuesCache.Add(Properties.UnRealizedDelta_AssetCurrency, GetUnRealizedDeltaAssetCurrency);
		propertyValuesCache.Add(Properties.UnRealizedTheta_AssetCurrency, GetUnRealizedThetaAssetCurrency);
		propertyValuesCache.Add(Properties.UnRealizedVega_AssetCurrency, GetUnRealizedVegaAssetCurrency);
		propertyValuesCache.Add(Properties.UnRealizedRho_AssetCurrency, GetUnRealizedRhoAssetCurrency);
		// Color's raw value comes from the context's GetColor, although its text came from
		// ExpiryCallbacks. The two entries for this key can therefore draw on different objects.
		propertyValuesCache.Add(Properties.Color, GetColor);
		propertyValuesCache.Add(Properties.MarginBaseline_AssetCurrency, GetMarginBaselineAssetCurrency);
		propertyValuesCache.Add(Properties.MarginAdjusted_AssetCurrency, GetMarginAdjustedAssetCurrency);
		propertyValuesCache.Add(Properties.InSession, GetInSession);
		// MarginAdjustmentPercent reads GetMarginMultiplierExcess. The key and getter names
		// differ, so trace this key through the table rather than by name.
		propertyValuesCache.Add(Properties.MarginAdjustmentPercent, GetMarginMultiplierExcess);
		propertyValuesCache.Add(Properties.DeltaProtect_AssetCurrency, GetDeltaProtectAssetCurrency);
		propertyValuesCache.Add(Properties.ElapsedDays, GetElapsedDays);
		// As in the formatter block, both CurrentTime and CurrentDate read from the
		// ExpiryCallbacks object captured when these lines run.
		propertyValuesCache.Add(Properties.CurrentTime, ExpiryCallbacks.Instance.GetCurrentTime);
		propertyValuesCache.Add(Properties.CurrentDate, ExpiryCallbacks.Instance.GetCurrentDate);
		propertyValuesCache.Add(Properties.RealizedEquity_AssetCurrency, GetRealizedEquityAssetCurrency);
		propertyValuesCache.Add(Properties.AtExpiry_AssetCurrency, GetAtExpiryAssetCurrency);
		propertyValuesCache.Add(Properties.StatusColor, GetStatusColor);
		propertyValuesCache.Add(Properties.ExpectedDividends_AssetCurrency, GetExpectedDividendsAssetCurrency);
		propertyValuesCache.Add(Properties.RealizedDividends_AssetCurrency, GetRealizedDividendsAssetCurrency);
		propertyValuesCache.Add(Properties.NextDividendDate, GetNextDividendDate);
		propertyValuesCache.Add(Properties.LastRealizedDividendDate, GetLastRealizedDividendDate);
		propertyValuesCache.Add(Properties.DividendYield, GetDividendYield);
		propertyValuesCache.Add(Properties.MainUnderlyingDataFeed, GetMainUnderlyingDataFeed);
		propertyValuesCache.Add(Properties.MainUnderlyingName, GetMainUnderlyingName);
		propertyValuesCache.Add(Properties.WorkingArea, GetWorkingArea);
		propertyValuesCache.Add(Properties.WorkingAreaPercent, GetWorkingAreaPercent);
		// The CurrentPricePayoffFirstExpiry_AssetCurrency key reads
		// GetCurrentPricePayoffFirstExpiry. The plain key further down reads
		// GetCurrentPricePayoffFirstExpiryWithAdjustment, so the two currency forms use
		// differently named getters.
		propertyValuesCache.Add(Properties.CurrentPricePayoffFirstExpiry_AssetCurrency, GetCurrentPricePayoffFirstExpiry);
		// The pending-delta keys read GetPendingDeltaPercentAssetCurrency here and
		// GetPendingDeltaPercent for the plain key. Neither getter name carries the ATM part of
		// the key.
		propertyValuesCache.Add(Properties.PendingDeltaPercentATM_AssetCurrency, GetPendingDeltaPercentAssetCurrency);
		// RecalculateInterval and DaysToDividendDate read GetRecalcInterval and
		// GetDaysToNextDividendDate, whose names differ from their keys and from their formatters
		// above.
		propertyValuesCache.Add(Properties.RecalculateInterval, GetRecalcInterval);
		propertyValuesCache.Add(Properties.DaysToDividendDate, GetDaysToNextDividendDate);
		propertyValuesCache.Add(Properties.AtNowPercent, GetAtNowPercent);
		// AtNowEquity_AssetCurrency reads GetAtNowPlusRealizedEquityAssetCurrency, while the plain
		// AtNowEquity key reads GetAtNowAndRealizedEquity. The formatters for both keys are named
		// after the keys instead.
		propertyValuesCache.Add(Properties.AtNowEquity_AssetCurrency, GetAtNowPlusRealizedEquityAssetCurrency);
		propertyValuesCache.Add(Properties.UnderlyingsMarkToMarket_AssetCurrency, GetUnderlyingsMarkToMarketAssetCurrency);
		propertyValuesCache.Add(Properties.OptionsMarkToMarket_AssetCurrency, GetOptionsMarkToMarketAssetCurrency);
		propertyValuesCache.Add(Properties.Suspended, GetSuspended);
		propertyValuesCache.Add(Properties.NextDividendAmount, GetNextDividendAmount);
		propertyValuesCache.Add(Properties.TargetCap, GetTargetCap);
		propertyValuesCache.Add(Properties.Delta, GetDelta);
		propertyValuesCache.Add(Properties.Gamma, GetGamma);
		propertyValuesCache.Add(Properties.Theta, GetTheta);
		propertyValuesCache.Add(Properties.Vega, GetVega);
		propertyValuesCache.Add(Properties.Rho, GetRho);
		propertyValuesCache.Add(Properties.Vanna, GetVanna);
		propertyValuesCache.Add(Properties.Vomma, GetVomma);
		propertyValuesCache.Add(Properties.Charm, GetCharm);
		propertyValuesCache.Add(Properties.Veta, GetVeta);
		propertyValuesCache.Add(Properties.ColorGreek, GetColorGreek);
		propertyValuesCache.Add(Properties.Speed, GetSpeed);
		propertyValuesCache.Add(Properties.Ultima, GetUltima);
		propertyValuesCache.Add(Properties.Zomma, GetZomma);
		propertyValuesCache.Add(Properties.TimeValue, GetTimeValue);
		propertyValuesCache.Add(Properties.DeltaPercent, GetDeltaPercent);
		propertyValuesCache.Add(Properties.GammaPercent, GetGammaPercent);
		propertyValuesCache.Add(Properties.ThetaPercent, GetThetaPercent);
		propertyValuesCache.Add(Properties.VegaPercent, GetVegaPercent);
		propertyValuesCache.Add(Properties.RhoPercent, GetRhoPercent);
		propertyValuesCache.Add(Properties.MaxProfit, GetMaxProfit);
		propertyValuesCache.Add(Properties.MaxRisk, GetMaxRisk);
		propertyValuesCache.Add(Properties.MontecarloMaxProfit, GetMontecarloMaxProfit);
		propertyValuesCache.Add(Properties.MontecarloMaxRisk, GetMontecarloMaxRisk);
		propertyValuesCache.Add(Properties.ExpectedProfit, GetExpectedProfit);
		propertyValuesCache.Add(Properties.SyntheticProfit, GetSyntheticProfit);
		propertyValuesCache.Add(Properties.Commitment, GetCommitment);
		propertyValuesCache.Add(Properties.ValueAtRisk, GetValueAtRisk);
		propertyValuesCache.Add(Properties.UnRealized, GetUnRealized);
		propertyValuesCache.Add(Properties.MarkToMarket, GetMarkToMarket);
		propertyValuesCache.Add(Properties.ToCorrect, GetToCorrect);
		// Debit's raw value is GetNegatedTotalAmount and Credit's is GetTotalAmountValue, while
		// their text comes from FormatDebit and FormatCredit. TotalAmount itself has its own entry
		// with GetTotalAmount further down.
		propertyValuesCache.Add(Properties.Debit, GetNegatedTotalAmount);
		propertyValuesCache.Add(Properties.Credit, GetTotalAmountValue);
		propertyValuesCache.Add(Properties.PortfolioValue, GetPortfolioValue);
		propertyValuesCache.Add(Properties.AtNow, GetAtNow);
		propertyValuesCache.Add(Properties.Realized, GetRealized);
		propertyValuesCache.Add(Properties.UnderlyingsUnRealized, GetUnderlyingsUnRealized);
		propertyValuesCache.Add(Properties.UnderlyingsRealized, GetUnderlyingsRealized);
		propertyValuesCache.Add(Properties.UnderlyingsDelta, GetUnderlyingsDelta);
		propertyValuesCache.Add(Properties.OptionsUnRealized, GetOptionsUnRealized);
		propertyValuesCache.Add(Properties.OptionsRealized, GetOptionsRealized);
		propertyValuesCache.Add(Properties.OptionsDelta, GetOptionsDelta);
		propertyValuesCache.Add(Properties.RealizedDelta, GetRealizedDelta);
		propertyValuesCache.Add(Properties.RealizedTheta, GetRealizedTheta);
		propertyValuesCache.Add(Properties.RealizedVega, GetRealizedVega);
		propertyValuesCache.Add(Properties.RealizedRho, GetRealizedRho);
		propertyValuesCache.Add(Properties.UnRealizedDelta, GetUnRealizedDelta);
		propertyValuesCache.Add(Properties.UnRealizedTheta, GetUnRealizedTheta);
		propertyValuesCache.Add(Properties.UnRealizedVega, GetUnRealizedVega);
		propertyValuesCache.Add(Properties.UnRealizedRho, GetUnRealizedRho);
		propertyValuesCache.Add(Properties.MarginBaseline, GetMarginBaseline);
		propertyValuesCache.Add(Properties.MarginAdjusted, GetMarginAdjusted);
		propertyValuesCache.Add(Properties.DeltaProtect, GetDeltaProtect);
		propertyValuesCache.Add(Properties.RealizedEquity, GetRealizedEquity);
		propertyValuesCache.Add(Properties.AtExpiry, GetAtExpiry);
		propertyValuesCache.Add(Properties.ExpectedDividends, GetExpectedDividends);
		propertyValuesCache.Add(Properties.RealizedDividends, GetRealizedDividends);
		// The plain CurrentPricePayoffFirstExpiry key uses the WithAdjustment getter, a different
		// method from the one its _AssetCurrency twin uses.
		propertyValuesCache.Add(Properties.CurrentPricePayoffFirstExpiry, GetCurrentPricePayoffFirstExpiryWithAdjustment);
		propertyValuesCache.Add(Properties.PendingDeltaPercentATM, GetPendingDeltaPercent);
		propertyValuesCache.Add(Properties.AtNowEquity, GetAtNowAndRealizedEquity);
		propertyValuesCache.Add(Properties.UnderlyingsMarkToMarket, GetUnderlyingsMarkToMarket);
		propertyValuesCache.Add(Properties.OptionsMarkToMarket, GetOptionsMarkToMarket);
		propertyValuesCache.Add(Properties.NotionalDelta_AssetCurrency, GetNotionalDeltaAssetCurrency);
		propertyValuesCache.Add(Properties.NotionalDelta, GetNotionalDelta);
		propertyValuesCache.Add(Properties.TotalAmount_AssetCurrency, GetTotalAmountAssetCurrency);
		propertyValuesCache.Add(Properties.TotalAmount, GetTotalAmount);
		// AtNowDailyChange and its percent key read GetDailyPL and GetDailyPLPercent.
		propertyValuesCache.Add(Properties.AtNowDailyChange, GetDailyPL);
		propertyValuesCache.Add(Properties.AtNowDailyChangePercent, GetDailyPLPercent);
		propertyValuesCache.Add(Properties.MontecarloMaxRiskChange_AssetCurrency, GetMontecarloMaxRiskChangeAssetCurrency);
		// This entry is a lambda rather than a method group. It reads
		// MontecarloMaxProfitChange_AssetCurrency each time it is invoked, not once at
		// registration, and converts the result to object at that point, boxing it if the member's
		// type is a value type. If that member belongs to the instance, the lambda keeps a
		// reference to this context.
		propertyValuesCache.Add(Properties.MontecarloMaxProfitChange_AssetCurrency, () => MontecarloMaxProfitChange_AssetCurrency);
		propertyValuesCache.Add(Properties.MontecarloMaxRiskChange, GetMontecarloMaxRiskChange);
		propertyValuesCache.Add(Properties.MontecarloMaxProfitChange, GetMontecarloMaxProfitChange);
		propertyValuesCache.Add(Properties.Commitment_Long_AssetCurrency, GetCommitmentLongAssetCurrency);
		propertyValuesCache.Add(Properties.Commitment_Short_AssetCurrency, GetCommitmentShortAssetCurrency);
		propertyValuesCache.Add(Properties.Commitment_Long, GetCommitmentLong);
		propertyValuesCache.Add(Properties.Commitment_Short, GetCommitmentShort);
		propertyValuesCache.Add(Properties.ValueAtRisk_Long_AssetCurrency, GetValueAtRiskLongAssetCurrency);
		propertyValuesCache.Add(Properties.ValueAtRisk_Short_AssetCurrency, GetValueAtRiskShortAssetCurrency);
		propertyValuesCache.Add(Properties.ValueAtRisk_Long, GetValueAtRiskLong);
		propertyValuesCache.Add(Properties.ValueAtRisk_Short, GetValueAtRiskShort);
		propertyValuesCache.Add(Properties.CurrentExchageRate, GetCurrentExchangeRate);
		// MainUnderlyingPrice's value comes from GetUserDefinedMainUnderlyingPrice, while its text
		// comes from FormatMainUnderlyingPrice. The symbol has its own
		// UserDefinedMainUnderlyingSymbol key below.
		propertyValuesCache.Add(Properties.MainUnderlyingPrice, GetUserDefinedMainUnderlyingPrice);
		propertyValuesCache.Add(Properties.DailyPriceChange, GetDailyPriceChange);
		propertyValuesCache.Add(Properties.DailyPriceChangePercent, GetDailyPriceChangePercent);
		propertyValuesCache.Add(Properties.AtNowPercentOnMaxRisk, GetAtNowPercentOnMaxRisk);
		propertyValuesCache.Add(Properties.UserDefinedMainUnderlyingSymbol, GetUserDefinedMainUnderlyingSymbol);
		propertyValuesCache.Add(Properties.Expectancy_AssetCurrency, GetExpectancyAssetCurrency);
		propertyValuesCache.Add(Properties.Expectancy, GetExpectancy);
		propertyValuesCache.Add(Properties.UnderlyingsTotalAmount, GetUnderlyingsTotalAmount);
		propertyValuesCache.Add(Properties.UnderlyingsTotalAmount_AssetCurrency, GetUnderlyingsTotalAmountAssetCurrency);
		propertyValuesCache.Add(Properties.UnderlyingsUnRealizedPercent, GetUnderlyingsUnRealizedPercent);
		propertyValuesCache.Add(Properties.UnderlyingsUnRealizedPercent_AssetCurrency, GetUnderlyingsUnRealizedPercentAssetCurrency);
		propertyValuesCache.Add(Properties.OptionsTotalAmount, GetOptionsTotalAmount);
		propertyValuesCache.Add(Properties.OptionsTotalAmount_AssetCurrency, GetOptionsTotalAmountAssetCurrency);
		propertyValuesCache.Add(Properties.OptionsUnRealizedPercent, GetOptionsUnRealizedPercent);
		propertyValuesCache.Add(Properties.OptionsUnRealizedPercent_AssetCurrency, GetOptionsUnRealizedPercentAssetCurrency);
		propertyValuesCache.Add(Properties.MaxProfitReturnOnInvestment, GetMaxProfitReturnOnInvestment);
		// Last entry of the value block, matching the last formatter entry. A new key needs an Add
		// in each block. The guard only looks at the formatter table, so a key added to one
		// dictionary alone would be found there and missing from the other.
		propertyValuesCache.Add(Properties.MaxProfitReturnOnInvestmentAnnualized, GetMaxProfitReturnOnInvestmentAnnualized);
	}
}
