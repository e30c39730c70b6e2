/*
 * Turns a trade's stored fields into display strings, or into plain objects, for presentation.
 * Formatters tied to a security first check SecurityRef, and the option-only ones also need a
 * Quotation, returning an empty string or null when these are missing. Price fields take their
 * decimal digits from the security when one is set and otherwise fall back to default invariant
 * formatting. Amounts in security currency go to one shared helper together with CurrencySymbol.
 * The formatters share only the trade's fields and can be called in any order.
 */
using System;
using galdaLio;
using DataFeed;
using System.Globalization;
using galdaLio.Underlyings;
using galdaLio.Resources;
using beeGlobal;
using beeTheoreticals;
using galdaLio;
using Montecarlo;
using galdaLio.Analysis;
using galdaLio.WhatIf;
using galdaLio.Strategies;

namespace galdaLio
{
	public partial class Trade : IDisposable
	{
		/// <summary>
		/// Returns empty unless a Quotation exists and SecurityRef is an Option, so non-option
		/// trades show a blank cell; the next five formatters open with the same guard. The result
		/// is formatted with the invariant culture, so its decimal separator does not follow the
		/// user's locale.
		/// </summary>
		private string FormatTheoreticalPrice()
		{
			if (Quotation == null || SecurityRef == null || !(SecurityRef is Option))
			{
				return string.Empty;
			}
			return FXOptionEuropeanCallBarrierUpIn.Ⴅ<TheoreticalQuotation>(Quotation, 1005, 978).ToString(EquityChartTemplate.Ⴜ(2, null, 129502500, 27), CultureInfo.InvariantCulture);
		}

		private string FormatUnderlyingIndexValue()
		{
			if (Quotation == null || SecurityRef == null || !(SecurityRef is Option))
			{
				return string.Empty;
			}
			return UnderlyingIndex.Ⴈ<TheoreticalQuotation>(Quotation, 193, 195).ToString(FXOptionCall.Ⴃ(null, 14, 2131616365, 5), CultureInfo.InvariantCulture);
		}

		private string FormatOptionTheoreticalValue()
		{
			if (Quotation == null || SecurityRef == null || !(SecurityRef is Option))
			{
				return string.Empty;
			}
			return OptionBinomialEuropeanCall.Ⴀ<TheoreticalQuotation>(Quotation, 70, 42).ToString(FXOptionCall.Ⴃ(null, 6, 2131616362, 2), CultureInfo.InvariantCulture);
		}

		private string FormatBinomialQuotation()
		{
			if (Quotation == null || SecurityRef == null || !(SecurityRef is Option))
			{
				return string.Empty;
			}
			return OptionBinomialEuropeanCall.Ⴀ<TheoreticalQuotation>(Quotation, 650, 743).ToString(FXOptionCall.Ⴃ(null, 1, 2131616364, 4), CultureInfo.InvariantCulture);
		}

		private string FormatCurrencyCrossQuote()
		{
			if (Quotation == null || SecurityRef == null || !(SecurityRef is Option))
			{
				return string.Empty;
			}
			return UnderlyingCurrencyCross.Ⴅ<TheoreticalQuotation>(Quotation, 'Ƹ', 499).ToString(FXOptionCall.Ⴃ(null, 6, 2131616365, 5), CultureInfo.InvariantCulture);
		}

		private string FormatFutureBinomialValue()
		{
			if (Quotation == null || SecurityRef == null || !(SecurityRef is Option))
			{
				return string.Empty;
			}
			return OptionFutureBinomialCall.Ⴗ<TheoreticalQuotation>(Quotation, 483, 508).ToString(FXOptionCall.Ⴃ(null, 15, 2131616360, 0), CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Chooses between two labels only on IsComplete(), with no check on the security.
		/// </summary>
		private string LookupLabel()
		{
			if (IsComplete())
			{
				return App.Trading.ParameterBuilder.Ⴍ(1550700113, 0, 6L);
			}
			return FXOptionEuropeanPutBarrierUpIn.Ⴗ(1, typeof(UnderlyingStock), 125592306);
		}

		/// <summary>
		/// Realized and the realized Greek values further down all go through the same ႳႷ helper,
		/// so changing that helper changes all of these cells together.
		/// </summary>
		private string FormatRealized()
		{
			return ႳႷ(Realized);
		}

		/// <summary>
		/// An is test is false for a null SecurityRef, so a missing security and one of any other
		/// type both fall through to the empty string. Underlying is tested before the option
		/// types.
		/// </summary>
		private string DescribeOptionType()
		{
			if (SecurityRef is Underlying)
			{
				return ChainViewSettings.Ⴅ(1243082733, null, 2, typeof(OptionFiniteDiffAmericanCall));
			}
			if (SecurityRef is OptionCall)
			{
				return WarrantCall.Ⴄ(638905334, 2, null);
			}
			if (SecurityRef is OptionPut)
			{
				return FXOptionEuropeanCallBarrierUpOut.Ⴗ(7, 2061779524, null, typeof(StrategyContext.BrokerCostAccumulator));
			}
			return string.Empty;
		}

		private string FormatOptionStrike()
		{
			// as yields null both for a missing security and for a non-option, so one check covers
			// both cases.
			Option option = SecurityRef as Option;
			if (option == null)
			{
				return string.Empty;
			}
			return option.Strike.ToString(galdaLio.Resources.TradeTooltip.ႠႣ(266, 274));
		}

		private string FormatExpiryDate()
		{
			// ExpiryDate at DateTime.MinValue or DateTime.MaxValue means no expiry and shows as
			// empty. A missing SecurityRef also shows as empty, as in the other
			// formatters.
			if (SecurityRef == null || OptionFiniteDiffAmericanCall.Ⴐ(SecurityRef.ExpiryDate, DateTime.MinValue, 626, 574) || OptionFiniteDiffAmericanCall.Ⴐ(SecurityRef.ExpiryDate, DateTime.MaxValue, 45, 97))
			{
				return string.Empty;
			}
			return SecurityRef.ExpiryDate.ToString(EquityChartTemplate.Ⴜ(0, null, 129501882, 29));
		}

		private string FormatDeltaRealized()
		{
			return ႳႷ(DeltaRealized);
		}

		private string FormatThetaRealized()
		{
			return ႳႷ(ThetaRealized);
		}

		private string FormatVegaRealized()
		{
			return ႳႷ(VegaRealized);
		}

		private string FormatRhoRealized()
		{
			return ႳႷ(RhoRealized);
		}

		private string FormatGammaRealized()
		{
			return ႳႷ(GammaRealized);
		}

		/// <summary>
		/// With no security there is no digit count, so FilledAsk falls back to default invariant
		/// formatting. Otherwise a format string is built from SecurityRef.PriceDecimalDigits, so
		/// the shown precision follows the security. FilledBid and FilledSpread use the same
		/// pattern.
		/// </summary>
		private string FormatFilledAsk()
		{
			if (SecurityRef == null)
			{
				return FilledAsk.ToString(CultureInfo.InvariantCulture);
			}
			string format = FXOptionPutBarrier.Ⴈ<string, string>(FXOptionEuropeanCallBarrierUpOut.Ⴗ(4, 2061786912, null, typeof(UnderlyingETF.bx)), SecurityRef.PriceDecimalDigits.ToString(), 'ˉ', 'ˏ');
			return FilledAsk.ToString(format, galdaLio.Resources.TradeTooltip.ႠႣ(443, 419));
		}

		private string FormatFilledBid()
		{
			if (SecurityRef == null)
			{
				return FilledBid.ToString(CultureInfo.InvariantCulture);
			}
			string format = FXOptionPutBarrier.Ⴈ<string, string>(FXOptionEuropeanCallBarrierUpOut.Ⴗ(0, 2061786916, null, typeof(PortfolioSimulationParameters)), SecurityRef.PriceDecimalDigits.ToString(), 'ǫ', 'ǭ');
			return FilledBid.ToString(format, galdaLio.Resources.TradeTooltip.ႠႣ(587, 595));
		}

		private string FormatFilledSpread()
		{
			if (SecurityRef == null)
			{
				return FilledSpread.ToString(CultureInfo.InvariantCulture);
			}
			string format = FXOptionPutBarrier.Ⴈ<string, string>(FXOptionEuropeanCallBarrierUpOut.Ⴗ(0, 2061786916, null, typeof(StrategiesManagement.ႠႷႭႰ)), SecurityRef.PriceDecimalDigits.ToString(), 'ē', 'ĕ');
			return FilledSpread.ToString(format, galdaLio.Resources.TradeTooltip.ႠႣ(161, 185));
		}

		private string FormatFilledSpreadPercent()
		{
			return FilledSpreadPercent.ToString(App.Trading.ParameterBuilder.Ⴍ(1550697942, 2, 15L), galdaLio.Resources.TradeTooltip.ႠႣ(664, 640));
		}

		private string FormatSelectedValue()
		{
			return InstrumentId.ToString();
		}

		private string FormatUnderlyingPrice()
		{
			// Blank when no security is set or when the test on UnderlyingRawPrice succeeds.
			if (SecurityRef == null || Underlying.ႨႨ(UnderlyingRawPrice, 626, 614))
			{
				return string.Empty;
			}
			// The underlying is taken from an option or from a future. For any other security, or
			// when the linked underlying is not an Underlying, it stays null.
			Underlying underlying = null;
			Option option = SecurityRef as Option;
			if (option != null)
			{
				underlying = option.Underlying as Underlying;
			}
			else
			{
				UnderlyingFuture future = SecurityRef as UnderlyingFuture;
				if (future != null)
				{
					underlying = future.Underlying as Underlying;
				}
			}
			// A null format leaves ToString to its default format, so the raw price is still
			// shown, with the invariant culture.
			string format = null;
			if (underlying != null)
			{
				// Shows one digit more than the underlying quotes: an underlying with
				// PriceDecimalDigits 2 passes 3 here.
				format = FXOptionPutBarrier.Ⴈ<string, string>(FXOptionEuropeanCallBarrierUpOut.Ⴗ(3, 2061786919, null, typeof(galdaLio.Portfolio.PortfolioViewCommitmentSettings)), (underlying.PriceDecimalDigits + 1).ToString(), '̤', '̢');
			}
			return UnderlyingRawPrice.ToString(format, CultureInfo.InvariantCulture);
		}

		private string FormatNotionalExposure()
		{
			return ႳႷ(NotionalExposure);
		}

		private string FormatFilledExchangeRate()
		{
			return FilledExchangeRate.ToString(ChainViewSettings.Ⴅ(1243082604, null, 2, typeof(WarrantCall)), galdaLio.Resources.TradeTooltip.ႠႣ(421, 445));
		}

		private string FormatAmountInSecurityCurrency()
		{
			// Each security-currency amount below goes to this same helper with CurrencySymbol,
			// and only the value and the last two arguments differ.
			return PortfolioSimulationParameters.Ⴓ<string>(Amount_SecurityCurrency, CurrencySymbol, 'ǚ', 480);
		}

		private string FormatRealizedInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(Realized_SecurityCurrency, CurrencySymbol, '̝', 807);
		}

		private string FormatDeltaRealizedInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(DeltaRealized_SecurityCurrency, CurrencySymbol, 'ς', 1016);
		}

		private string FormatThetaRealizedInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(ThetaRealized_SecurityCurrency, CurrencySymbol, '˃', 761);
		}

		private string FormatVegaRealizedInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(VegaRealized_SecurityCurrency, CurrencySymbol, '͞', 868);
		}

		private string FormatRhoRealizedInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(RhoRealized_SecurityCurrency, CurrencySymbol, '̽', 775);
		}

		private string FormatGammaRealizedInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(GammaRealized_SecurityCurrency, CurrencySymbol, '˘', 738);
		}

		private string FormatNotionalExposureInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(NotionalExposure_SecurityCurrency, CurrencySymbol, 'Ų', 328);
		}

		private string FormatBondAccruedRateoInSecurityCurrency()
		{
			return PortfolioSimulationParameters.Ⴓ<string>(BondAccruedRateo_SecurityCurrency, CurrencySymbol, '·', 141);
		}

		private string FormatBondAccruedRate()
		{
			return ႳႷ(BondAccruedRateo);
		}

		private string GetStrategyName()
		{
			return StrategyName;
		}

		private string GetPortfolioName()
		{
			return PortfolioName;
		}

		private object GetSecurityReference()
		{
			return OpenedAt;
		}

		private object GetOptionReference()
		{
			return ReferencePrice;
		}

		private object GetLinkedSecurity()
		{
			return LimitPrice;
		}

		private object GetUnderlyingReference()
		{
			return ExecutedPrice;
		}

		private object GetQuoteSource()
		{
			return ClosedAt;
		}

		private object GetFilledQuantityObject()
		{
			return GetFilledQuantity();
		}

		private object GetFilledPriceOrZero()
		{
			// double.Epsilon is the smallest positive double, so this maps zero, negative prices
			// and Epsilon itself to 0.0. NaN fails the comparison and is returned unchanged.
			double filledPrice = GetFilledPrice();
			if (filledPrice <= double.Epsilon)
			{
				return 0.0;
			}
			return filledPrice;
		}

		private object GetPositionState()
		{
			return ExecutionVenue;
		}

		private object GetPositionSnapshot()
		{
			return StatusCode;
		}

		private object GetDataFeed()
		{
			// Returns null, not an empty string, when no security is set or when it has no data
			// feed.
			if (SecurityRef == null || SecurityRef.DataFeed == null)
			{
				return null;
			}
			return SecurityRef.DataFeed;
		}

		private object GetSymbol()
		{
			// Null when no security is set or when the helper test on Symbol against null does not
			// pass.
			if (SecurityRef == null || !FXOptionPutBarrier.Ⴃ<SymbolSelection, SymbolSelection>(SecurityRef.Symbol, null, 'ɡ', 557))
			{
				return null;
			}
			return SecurityRef.Symbol;
		}

		private object GetSymbolName()
		{
			// Applies the same test as GetSymbol but yields an empty string instead of null. It
			// reads Symbol.Name only after that test passes.
			if (SecurityRef == null || !FXOptionPutBarrier.Ⴃ<SymbolSelection, SymbolSelection>(SecurityRef.Symbol, null, 'ă', 335))
			{
				return string.Empty;
			}
			return SecurityRef.Symbol.Name;
		}
	}
}
