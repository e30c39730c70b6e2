/*
 * Formats a Security's volatility, P&L, Greek, dividend, bond and market-data properties as
 * display values. Most asset-currency amounts are formatted with "C" or "N2" under the current
 * culture, followed by a space and CurrencySymbol. Strategy-currency variants pass the raw value
 * to GetStrategyCurrencyString instead. A few rates and ratios use InvariantCulture and add no
 * symbol. The trade-property accessors at the end return object, giving an empty string or zero
 * when the data feed, symbol or trades reference is null.
 */
using calneVo;
using DataFeed;
using System;
using System.Globalization;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio.Hedging;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        // Volatility Text
        private string SampledRtVolatilityText() => SampledRTVolatility.ToString("P", CultureInfo.InvariantCulture);

        // Volatility Difference Text
        private string SampledRtVolatilityDifferenceText() => SampledRTVolatilityDifference.ToString("P", CultureInfo.InvariantCulture);

        // Dividend Amounts As String
        private string ExpectedDividendsStrategyText() => GetStrategyCurrencyString(ExpectedDividends);
        /// <summary>
        /// Both dividend texts hand the raw strategy value to GetStrategyCurrencyString instead of
        /// appending CurrencySymbol themselves.
        /// </summary>
        private string RealizedDividendsStrategyText() => GetStrategyCurrencyString(RealizedDividends);

        //--- Delta Texts ---

        // Percent Delta
        private string PendingDeltaPercentText() => PendingDeltaPercent.ToString("P2") + " " + CurrencySymbol;

        // Real Time
        private string RealTimeEnabledText()
        {
            // Returns one of two strings obtained through lookup calls with fixed arguments: the
            // first when RealTimeEnabled is true, the second otherwise.
            if (RealTimeEnabled)
                return FXOptionPutWindowBarrierUpIn.LookupString(2, 12, 1070608581);
            // Reached only when RealTimeEnabled is false; the numeric arguments select the
            // returned string, so changing any of them changes the text shown.
            return UnderlyingForward.DecodeString(1195227029, 4, 7L);
        }

        // Model Data
        private string ForeignRiskFreeRateText() => ForeignRiskFreeRate.ToString("N3", CultureInfo.InvariantCulture);
        /// <summary>
        /// A strategy-currency amount, so formatting is delegated to GetStrategyCurrencyString,
        /// unlike the asset-currency texts that follow, which format directly.
        /// </summary>
        private string ExoticPayoutStrategyText() => GetStrategyCurrencyString(ExoticPayout);
        /// <summary>
        /// "C" uses the current thread culture, which adds that culture's own currency sign before
        /// the space and CurrencySymbol are appended. Under en-US, 1234.5 gives "$1,234.50", then "
        /// " and CurrencySymbol, so the output varies with the machine's culture.
        /// </summary>
        private string CommitmentText()  => Commitment_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string TotalAmountText()  => TotalAmount_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string UnRealizedText()  => UnRealized_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string TotalCorrectionText()  => TotalCorrection_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string RealizedText()  => Realized_AssetCurrency.ToString("C") + " " + CurrencySymbol;

        /// <summary>
        /// Greek values use "N2" instead of "C": two decimals with group separators and no culture
        /// currency sign. Under en-US, 1234.567 becomes "1,234.57", then the space and
        /// CurrencySymbol.
        /// </summary>
        private string PositionDeltaText()  => PositionDelta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionGammaText()  => PositionGamma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionThetaText()  => PositionTheta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionVegaText()  => PositionVega_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionRhoText()  => PositionRho_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PaperTradingRealizedText()  => PaperTradingRealized_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string RealMarketRealizedText()  => RealMarketRealized_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string DebitCreditText()  => DebitCredit_AssetCurrency.ToString("C") + " " + CurrencySymbol;

        /// <summary>
        /// These are money amounts, so "C" applies again; a negative value follows the current
        /// culture's negative currency pattern, which is not always a leading minus sign.
        /// </summary>
        private string ResidualValueText()  => ResidualValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string AverageAmountText()  => AverageAmount_AssetCurrency.ToString("C") + " " + CurrencySymbol;

        private string ContractTimeValueText()  => ContractTimeValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string ContractExerciseValueText()  => ContractExerciseValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string PositionExerciseValueText()  => PositionExerciseValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string MarkToMarketText()  => MarkToMarket_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        /// <summary>
        /// Realized Greeks are formatted the same way as the position Greeks, with "N2" plus the
        /// space and CurrencySymbol.
        /// </summary>
        private string RealizedDeltaText()  => RealizedDelta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string RealizedThetaText()  => RealizedTheta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string RealizedVegaText()  => RealizedVega_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string RealizedRhoText()  => RealizedRho_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string UnRealizedDeltaText()  => UnRealizedDelta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string UnRealizedThetaText()  => UnRealizedTheta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string UnRealizedVegaText()  => UnRealizedVega_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string UnRealizedRhoText()  => UnRealizedRho_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string UnRealizedGammaText()  => UnRealizedGamma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        /// <summary>
        /// Contract-level Greeks read the ContractX_AssetCurrency properties but share the same
        /// "N2" format as the position and realized Greeks.
        /// </summary>
        private string ContractDeltaText()  => ContractDelta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractGammaText()  => ContractGamma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractThetaText()  => ContractTheta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractVegaText()  => ContractVega_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractRhoText()  => ContractRho_AssetCurrency.ToString("N2") + " " + CurrencySymbol;

        /// <summary>
        /// DeltaCorrectionAmount is a money amount, so it takes "C" rather than the "N2" used for
        /// Greek values.
        /// </summary>
        private string DeltaCorrectionAmountText()  => DeltaCorrectionAmount_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string PositionTimeValueText()  => PositionTimeValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;

        /// <summary>
        /// Higher-order position Greeks follow the same "N2" plus CurrencySymbol pattern as
        /// first-order ones.
        /// </summary>
        private string PositionVannaText()  => PositionVanna_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionVommaText()  => PositionVomma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionCharmText()  => PositionCharm_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionVetaText()  => PositionVeta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionColorText()  => PositionColor_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionSpeedText()  => PositionSpeed_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionUltimaText()  => PositionUltima_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string PositionZommaText()  => PositionZomma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;

        private string ContractVannaText()  => ContractVanna_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractVommaText()  => ContractVomma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractCharmText()  => ContractCharm_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractVetaText()  => ContractVeta_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractColorText()  => ContractColor_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractSpeedText()  => ContractSpeed_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractUltimaText()  => ContractUltima_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        private string ContractZommaText()  => ContractZomma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;

        /// <summary>
        /// Asset-currency counterparts of the strategy texts at the top; each pair reads a
        /// different property, for example ExpectedDividends_AssetCurrency here versus
        /// ExpectedDividends in ExpectedDividendsStrategyText.
        /// </summary>
        private string ExpectedDividendsAssetText()  => ExpectedDividends_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string RealizedDividendsAssetText()  => RealizedDividends_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string ExoticPayoutAssetText()  => ExoticPayout_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string RealizedGammaText()  => RealizedGamma_AssetCurrency.ToString("N2") + " " + CurrencySymbol;
        /// <summary>
        /// NotionalDelta takes "C" here, unlike the Greek texts' "N2", while the next line passes
        /// NotionalDelta to GetStrategyCurrencyString.
        /// </summary>
        private string NotionalDeltaText()  => NotionalDelta_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string NotionalDeltaStrategyText() => GetStrategyCurrencyString(NotionalDelta);
        /// <summary>
        /// Invariant culture always uses '.' as the decimal separator and ',' for grouping,
        /// whatever the machine culture; no currency symbol is appended.
        /// </summary>
        private string GammaUnderlyingRatioText() => GammaUnderlyingRatio.ToString("N2", CultureInfo.InvariantCulture);
        /// <summary>
        /// "P2" multiplies by 100, so a Coupon of 0.0375 yields "3.75 %" under the invariant
        /// culture.
        /// </summary>
        private string CouponText() => Coupon.ToString("P2", CultureInfo.InvariantCulture);

        /// <summary>
        /// Bond rateo amounts follow the asset-currency "C" pattern; their strategy-currency
        /// versions come two lines below.
        /// </summary>
        private string AccruedBondRateoText()  => AccruedBondRateo_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string UnRealizedBondRateoText()  => UnRealizedBondRateo_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string AccruedBondRateoStrategyText() => GetStrategyCurrencyString(AccruedBondRateo);
        private string UnRealizedBondRateoStrategyText() => GetStrategyCurrencyString(UnRealizedBondRateo);
        /// <summary>
        /// Plain ToString() with no format or culture, so the text depends entirely on the
        /// property's type.
        /// </summary>
        private string OptionPremiumConventionText() => OptionPremiumConvention.ToString();
        private string OptionDeltaConventionText() => OptionDeltaConvention.ToString();
        private string BidAskVolumeText() => BidAskVolume.ToString();
        /// <summary>
        /// Printed with "N2" rather than "P", so the stored value appears as is, without being
        /// multiplied by 100.
        /// </summary>
        private string AnnualizedPremiumPercentText() => AnnualizedPremiumPercent.ToString("N2", CultureInfo.InvariantCulture);

        private string ContractIntrinsicValueText() => ContractIntrinsicValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;
        private string PositionIntrinsicValueText() => PositionIntrinsicValue_AssetCurrency.ToString("C") + " " + CurrencySymbol;

        private string ContractIntrinsicValueStrategyText() => GetStrategyCurrencyString(ContractIntrinsicValue);
        private string PositionIntrinsicValueStrategyText() => GetStrategyCurrencyString(PositionIntrinsicValue);
        /// <summary>
        /// OpenInterest gets three decimals in invariant culture; 1500 becomes "1,500.000".
        /// </summary>
        private string OpenInterestText() => OpenInterest.ToString("N3", CultureInfo.InvariantCulture);
        /// <summary>
        /// DailyPL goes through GetStrategyCurrencyString even though the method name lacks the
        /// Strategy suffix the other such texts carry.
        /// </summary>
        private string DailyPLText() => GetStrategyCurrencyString(DailyPL);

        /// <summary>
        /// DateTime.MinValue counts as unset and yields an empty string. Otherwise the pattern
        /// prints year.month.day, the current culture's abbreviated day name in literal square
        /// brackets, and a 24-hour time.
        /// </summary>
        private string WindowStartDateText() => (WindowStartDate == DateTime.MinValue) ? String.Empty : WindowStartDate.ToString("yyyy.MM.dd [ddd] HH:mm:ss");
        /// <summary>
        /// Uses the same MinValue check and pattern as WindowStartDateText; keep the two in step
        /// when changing either.
        /// </summary>
        private string WindowEndDateText() => (WindowEndDate == DateTime.MinValue) ? String.Empty : WindowEndDate.ToString("yyyy.MM.dd [ddd] HH:mm:ss");

        // Notional Mode
        private string NotionalModeText() => calneVo.Extensions.EnumToString(NotionalMode);

        //
        // Trade Properties
        //

        // DataFeed
        private object DataFeedName() => (m_datafeed != null) ? m_datafeed.DataFeedName : string.Empty;

        // Symbol
        private object SymbolText() => (m_symbol != null) ? m_symbol.Symbol : string.Empty;

        // Position
        private object NumberOfTradesValue() => m_trades?.NumberOfTrades ?? 0;

        // Load price
        private object AverageLoadPriceValue() => AverageLoadPrice;

        // Quantity
        private object QuantityValue() => Quantity;

        // Bid
        private object BidValue() => this.Bid;

        // Ask
        private object AskValue() => this.Ask;

        // Last
        private object LastValue() => this.Last;

        // Bidsize
        private object BidSizeValue() => this.BidSize;

        // Asksize
        private object AskSizeValue() => this.AskSize;
    }
}
