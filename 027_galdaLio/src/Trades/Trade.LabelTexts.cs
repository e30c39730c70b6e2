/*
 * Renders a trade's fields as display text for list columns: each private method reads one
 * property of this Trade, its Instrument or its Quotation and returns a string, with empty text
 * for columns that do not apply. Numbers are mostly formatted with the provider returned by
 * SuspendedStrategyData.GetInvariantCulture or with CultureInfo.InvariantCulture, sometimes
 * together with a format string obtained from a lookup call. The quotation columns share one
 * guard, so they produce text only for option instruments that carry a quotation. The methods keep
 * no fields of their own and can be called in any order.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;


using calneVo;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using DataFeed;
using Loader;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
		#region Columns

		private string SymbolText()
		{
			// Text is built only when Instrument is set and the SymbolSelectionsEqual call against
			// null returns true; the key from BuildOptionKey then has every ',' turned into '.' by
			// string.Replace, so a key such as "A,B" is shown as "A.B".
			if (Instrument != null && GreeksSnapshot.SymbolSelectionsEqual<SymbolSelection, SymbolSelection>(Instrument.Symbol, null, 405, 472)) return (OptionFiniteDiffAmericanCall.BuildOptionKey<SymbolSelection>(Instrument.Symbol, 'ʐ', 721).Replace(',', '.'));
			return (string.Empty);
		}

		private string BrokerCostsText()
		{
			// Formats with the provider from GetInvariantCulture rather than the current thread
			// culture; the other plain amount columns below repeat this pattern, each with its own
			// call.
			return BrokerCosts.ToString(SuspendedStrategyData.GetInvariantCulture(327, 'Ĩ'));
		}

		private string AmountText()
		{
			return Amount.ToString(SuspendedStrategyData.GetInvariantCulture(1003, '΄'));
		}

		private string UnderlyingNetPriceText()
		{
			// UnderlyingNetPrice is formatted only when the ToInt64Value check returns true, using
			// a looked-up format string and CultureInfo.InvariantCulture; otherwise the column is
			// blank.
			if (FXOptionEuropeanVanillaPut.ToInt64Value(UnderlyingNetPrice, 'Ǣ', 410)) return (UnderlyingNetPrice.ToString(WarrantPut.DecodeString(8, 35495836, null), CultureInfo.InvariantCulture));
			return string.Empty;
		}

		private string OrderSourceText()
		{
			// The enum's text from EnumToString is passed with ',' and '.' to ReplaceChars, the
			// same call used by the correction type and completion reason columns.
			return StrategyMoneynessModeExtensions.ReplaceChars<string>(calneVo.Extensions.EnumToString(Source), ',', '.', 986, 1004);
		}

		private string OrderCorrectionTypeText()
		{
			return StrategyMoneynessModeExtensions.ReplaceChars<string>(calneVo.Extensions.EnumToString(CorrectionType2), ',', '.', 927, 937);
		}

		private string OrderCompletionReasonText()
		{
			return StrategyMoneynessModeExtensions.ReplaceChars<string>(calneVo.Extensions.EnumToString(CompletionReason2), ',', '.', 213, 227);
		}

		private string IdText()
		{
			// Shows the data-feed order id assigned by SetId, not the trade's own Id, which
			// KeyText shows instead.
			return DataFeedOrderIDValue.ToString();
		}

		private string QuotationText()
		{
			// Blank unless a quotation exists and the instrument is an Option, derived types
			// included since 'is' matches subclasses; the five quotation columns below use this
			// same guard.
			if (Quotation == null || Instrument == null || !(Instrument is Option)) return string.Empty;
			return FXOptionPutWindowBarrierUpIn.GetImpliedVolatility<TheoreticalQuotation>(Quotation, 'Ϳ', 826).ToString(AssemblyResolver.Ⴈ(6, 9, 330496646, null), CultureInfo.InvariantCulture);
		}

		private string StrikeQuotationText()
		{
			if (Quotation == null || Instrument == null || !(Instrument is Option)) return string.Empty;
			// The value shown is Quotation.Delta, read directly from the quotation rather than
			// through a helper call.
			return Quotation.Delta.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(FXOptionCallWindowBarrierUpOut), 1921023582), CultureInfo.InvariantCulture);
		}

		private string GreeksText()
		{
			if (Quotation == null || Instrument == null || !(Instrument is Option)) return string.Empty;
			return GreeksComposition.ႤႰ<TheoreticalQuotation>(Quotation, 'ͱ', 808).ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(PortfolioData), 1921023582), CultureInfo.InvariantCulture);
		}

		private string SecurityQuotationText()
		{
			if (Quotation == null || Instrument == null || !(Instrument is Option)) return string.Empty;
			// The value shown is Quotation.Theta, formatted with a string from DecodeLookupString
			// and the invariant culture.
			return Quotation.Theta.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(UnderlyingFutureFendetix), 1921023576), CultureInfo.InvariantCulture);
		}

		private string OptionQuotationText()
		{
			if (Quotation == null || Instrument == null || !(Instrument is Option)) return string.Empty;
			return AutoHedgeNormalLogDelta.ComputeQuotationValue<TheoreticalQuotation>(Quotation, 'Q', '\u0012').ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(Underlying), 1921023581), CultureInfo.InvariantCulture);
		}

		private string ValueQuotationText()
		{
			if (Quotation == null || Instrument == null || !(Instrument is Option)) return string.Empty;
			return WarrantPut.CalculateRho<TheoreticalQuotation>(Quotation, 42, 56).ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(Properties), 1921023570), CultureInfo.InvariantCulture);
		}

		private string DefaultLabel()
		{
			// Completed trades and all other trades get different label strings, each obtained
			// from its own lookup call.
			if (IsComplete()) return UnderlyingForward.DecodeString(1195227030, 7, 4L);
			return FXOptionPutWindowBarrierUpIn.LookupString(5, 5, 1070608578);
		}

		private string RealizedText()
		{
			return Realized.ToString(SuspendedStrategyData.GetInvariantCulture(524, 'ɣ'));
		}

		private string ExposureLabel()
		{
			// Checks run in the order Underlying, OptionCall, OptionPut; any other instrument
			// type, or a null Instrument, yields empty text because 'is' is false for null.
			if (Instrument is Underlying) return PortfolioViewHistoryDataSettings.ႨႰ(356351215, 22, 5, null);
			if (Instrument is OptionCall) return FXOptionDoubleTouchWindow.ResolveString(1, 14, 827616798);
			if (Instrument is OptionPut) return OptionVolatilitySnapshot.GetCachedString(7, 11, 16, 1108838914);
			return string.Empty;
		}

		private string StrikeText()
		{
			// 'as' gives null both for a null Instrument and for a non-option one, so both cases
			// return empty text.
			Option option = Instrument as Option;
			if (option != null) return (option.Strike.ToString(SuspendedStrategyData.GetInvariantCulture(128, 'ï')));
			return (string.Empty);
		}

		private string ExpiryDateText()
		{
			// Empty text for a null instrument or when either comparison of ExpiryDate against
			// DateTime.MinValue or DateTime.MaxValue holds; otherwise the date uses a looked-up
			// format string and, since no provider is passed, the current thread culture.
			if (Instrument == null || galdaLio.Resources.Security.Ⴄ(Instrument.ExpiryDate, DateTime.MinValue, 700, '˯')) return string.Empty;
			if (galdaLio.Resources.Security.Ⴄ(Instrument.ExpiryDate, DateTime.MaxValue, 759, 'ʤ')) return string.Empty;
			return Instrument.ExpiryDate.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(1, typeof(galdaLio.Resources.Strategy), 1921023406));
		}

		private string DeltaRealizedText()
		{
			// The delta, theta, vega, rho and gamma realized columns all follow the same pattern
			// as RealizedText, each with its own GetInvariantCulture call.
			return DeltaRealized.ToString(SuspendedStrategyData.GetInvariantCulture(369, 'Ğ'));
		}

		private string ThetaRealizedText()
		{
			return ThetaRealized.ToString(SuspendedStrategyData.GetInvariantCulture(892, '̓'));
		}

		private string VegaRealizedText()
		{
			return VegaRealized.ToString(SuspendedStrategyData.GetInvariantCulture(659, '˼'));
		}

		private string RhoRealizedText()
		{
			return RhoRealized.ToString(SuspendedStrategyData.GetInvariantCulture(577, 'Ȯ'));
		}

		private string GammaRealizedText()
		{
			return GammaRealized.ToString(SuspendedStrategyData.GetInvariantCulture(653, 'ˢ'));
		}

		private string FilledAskText()
		{
			return FilledAsk.ToString(SuspendedStrategyData.GetInvariantCulture(667, '˴'));
		}

		private string FilledBidText()
		{
			return FilledBid.ToString(SuspendedStrategyData.GetInvariantCulture(997, 'Ί'));
		}

		private string FilledSpreadText()
		{
			return FilledSpread.ToString(SuspendedStrategyData.GetInvariantCulture(832, '̯'));
		}

		private string FilledSpreadPercentText()
		{
			return FilledSpreadPercent.ToString(SuspendedStrategyData.GetInvariantCulture(828, '͓'));
		}

		private string KeyText()
		{
			return Id.ToString();
		}

		private string UnderlyingRawPriceText()
		{
			// Same guard and format lookup as UnderlyingNetPriceText, applied here to the raw
			// price instead of the net one.
			if (FXOptionEuropeanVanillaPut.ToInt64Value(UnderlyingRawPrice, 'Ă', 378)) return UnderlyingRawPrice.ToString(WarrantPut.DecodeString(8, 35495836, null), CultureInfo.InvariantCulture);
			return string.Empty;
		}

		private string NotionalExposureText()
		{
			return NotionalExposure.ToString(SuspendedStrategyData.GetInvariantCulture(272, 'ſ'));
		}

		private string FilledExchangeRateText()
		{
			// This is the only amount column that passes both a format string and the
			// GetInvariantCulture provider to ToString.
			return FilledExchangeRate.ToString(PortfolioViewHistoryDataSettings.ႨႰ(356351904, 19, 2, null), SuspendedStrategyData.GetInvariantCulture(24, 'w'));
		}

		private string AmountSecurityCurrencyText()
		{
			// The _SecurityCurrency columns mirror the amount, realized, notional and accrued
			// columns, formatting the security-currency values with the same kind of provider.
			return Amount_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(138, 'å'));
		}

		private string RealizedSecurityCurrencyText()
		{
			return Realized_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(535, 'ɸ'));
		}

		private string DeltaRealizedSecurityCurrencyText()
		{
			return DeltaRealized_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(9, 'f'));
		}

		private string ThetaRealizedSecurityCurrencyText()
		{
			return ThetaRealized_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(621, 'Ȃ'));
		}

		private string VegaRealizedSecurityCurrencyText()
		{
			return VegaRealized_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(211, '¼'));
		}

		private string RhoRealizedSecurityCurrencyText()
		{
			return RhoRealized_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(218, 'µ'));
		}

		private string GammaRealizedSecurityCurrencyText()
		{
			return GammaRealized_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(427, 'Ǆ'));
		}

		private string NotionalExposureSecurityCurrencyText()
		{
			return NotionalExposure_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(299, 'ń'));
		}

		private string BondAccruedRateoSecurityCurrencyText()
		{
			return BondAccruedRateo_SecurityCurrency.ToString(SuspendedStrategyData.GetInvariantCulture(739, 'ʌ'));
		}

		private string BondAccruedRateoText()
		{
			return BondAccruedRateo.ToString(SuspendedStrategyData.GetInvariantCulture(328, 'ħ'));
		}

		private string StrategyNameLabel()
		{
			// The strategy name is passed with ',' and '_' to ReplaceChars; the portfolio name
			// column below does the same with its own arguments.
			return StrategyMoneynessModeExtensions.ReplaceChars<string>(StrategyName, ',', '_', 89, 111);
		}

		private string PortfolioNameLabel()
		{
			return StrategyMoneynessModeExtensions.ReplaceChars<string>(PortfolioName, ',', '_', 19, 37);
		}

		#endregion

		private Trade ResolveTrade(Guid id, Trade trade)
		{
			// Returns this trade whatever id and trade are passed in; neither parameter is read.
			return this;
		}

		private void SetId(Guid id, Guid orderId)
		{
			// Only DataFeedOrderIDValue changes, to orderId; the id argument is not used, so this
			// method leaves the trade's own Id as it was.
			DataFeedOrderIDValue = orderId;
		}
	}
}
