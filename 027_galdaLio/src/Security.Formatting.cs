/*
 * Turns the numeric, boolean and enum properties of a Security into display strings. Most members
 * either hand a value to GetStrategyCurrencyString or call ToString with a format text fetched
 * from a lookup helper and a culture from SuspendedStrategyData.GetInvariantCulture. Boolean flags
 * choose between two looked-up label texts, and the smart-move members return a fixed looked-up
 * text when HedgeSmartMove is null. The methods only read state and do not depend on being called
 * in any order.
 */
using System;
using System.Globalization;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using Loader;
using galdaLio.Trades;
using PutCallParityCalculator = galdaLio.Options.PutCallParity.PutCallParity;
using StrategyResources = galdaLio.Resources.Strategy;
using PortfolioDataResources = galdaLio.Resources.PortfolioData;

namespace galdaLio
{
   public partial class Security
   {
      /// <summary>
      /// ThetaPercent is formatted with a format text from DecodeLookupString and a culture from
      /// GetInvariantCulture. FormatRhoPercent and FormatVanna pass the same two numeric arguments
      /// to DecodeLookupString and differ only in the type argument.
      /// </summary>
      private string FormatThetaPercent()
      {
         return ThetaPercent.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(3, typeof(PortfolioData), 1921023577),
            SuspendedStrategyData.GetInvariantCulture(440, '\u01D7'));
      }

      /// <summary>
      /// Same pattern as FormatThetaPercent, but with different lookup arguments, so the format
      /// text may differ from the one used for theta.
      /// </summary>
      private string FormatVegaPercent()
      {
         return VegaPercent.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof(ChainDownloadStatus), 1921023583),
            SuspendedStrategyData.GetInvariantCulture(64, '/'));
      }

      private string FormatRhoPercent()
      {
         return RhoPercent.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(3, typeof(FXOptionFendetixBlackScholesPut), 1921023577),
            SuspendedStrategyData.GetInvariantCulture(323, '\u012C'));
      }

      /// <summary>
      /// The first label is returned only when a trades object exists and reports Disabled. A null
      /// m_trades falls through to the second label, so a security with no trades object is shown
      /// like one whose trades are enabled.
      /// </summary>
      private string DescribeTradeStatus()
      {
         if (m_trades != null && m_trades.Disabled)
            return UnderlyingForward.DecodeString(1195227033, 8, 12L);

         return FXOptionPutWindowBarrierUpIn.LookupString(3, 4, 1070608580);
      }

      /// <summary>
      /// The quantity format text comes from ResolveText. FormatRealMarketQuantity passes the same
      /// first argument with a different second one.
      /// </summary>
      private string FormatPaperTradingQuantity()
      {
         return PaperTradingQuantity.ToString(PortfolioViewHistoryDataSettings.ResolveText(356351909, 9, 7, null),
            SuspendedStrategyData.GetInvariantCulture(743, '\u0288'));
      }

      /// <summary>
      /// The format text is built by BuildKey from a decoded prefix and the digit count
      /// PriceDecimalDigits + 1. For PriceDecimalDigits = 2, the text "3" is passed, so the average
      /// load price gets one decimal digit more than the price precision. Unlike most members here,
      /// this uses CultureInfo.InvariantCulture directly rather than GetInvariantCulture.
      /// </summary>
      private string FormatPaperTradingAverageLoadPrice()
      {
         string format = PutCallParityCalculator.BuildKey(WarrantPut.DecodeString(3, 35493391, null), (PriceDecimalDigits + 1).ToString(), '\u032D', 807);
         return PaperTradingAverageLoadPrice.ToString(format, CultureInfo.InvariantCulture);
      }

      private string FormatRealMarketQuantity()
      {
         return RealMarketQuantity.ToString(PortfolioViewHistoryDataSettings.ResolveText(356351909, 10, 7, null),
            SuspendedStrategyData.GetInvariantCulture(800, '\u034F'));
      }

      /// <summary>
      /// Same construction as FormatPaperTradingAverageLoadPrice, split into named steps. The
      /// prefix and BuildKey arguments differ, so the resulting format text may differ too.
      /// </summary>
      private string FormatRealMarketAverageLoadPrice()
      {
         string prefix = WarrantPut.DecodeString(0, 35493388, null);
         int digits = PriceDecimalDigits + 1;
         string format = PutCallParityCalculator.BuildKey(prefix, digits.ToString(), '\u01DA', 464);
         return RealMarketAverageLoadPrice.ToString(format, CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// Realized profit and loss, like every other money-valued member below, goes through
      /// GetStrategyCurrencyString so all such amounts share one currency presentation.
      /// </summary>
      private string FormatPaperTradingRealized()
      {
         return GetStrategyCurrencyString(PaperTradingRealized);
      }

      private string FormatRealMarketRealized()
      {
         return GetStrategyCurrencyString(RealMarketRealized);
      }

      private string FormatDebitCredit()
      {
         return GetStrategyCurrencyString(DebitCredit);
      }

      private string FormatResidualValue()
      {
         return GetStrategyCurrencyString(ResidualValue);
      }

      private string FormatAverageAmount()
      {
         return GetStrategyCurrencyString(AverageAmount);
      }

      private string FormatContractTimeValue()
      {
         return GetStrategyCurrencyString(ContractTimeValue);
      }

      /// <summary>
      /// RiskFreeRate takes its format text from AssemblyResolver.ResolveText rather than from the
      /// lookup helpers used for the Greeks.
      /// </summary>
      private string FormatRiskFreeRate()
      {
         return RiskFreeRate.ToString(AssemblyResolver.ResolveText(8, 4, 330496648, null),
            SuspendedStrategyData.GetInvariantCulture(131, '\u00EC'));
      }

      private string FormatContractExerciseValue()
      {
         return GetStrategyCurrencyString(ContractExerciseValue);
      }

      /// <summary>
      /// The weight is first formatted as a number with a resource format text and culture. That
      /// text is then passed as argument 0 to string.Format with a cached composite template, so
      /// the template decides the surrounding text.
      /// </summary>
      private string FormatHedgingWeightPercent()
      {
         return string.Format(OptionVolatilitySnapshot.GetCachedString(5, 11, 13, 1108836444),
            m_hedgingWeightPercent.ToString(StrategyResources.GetResourceString(2, typeof(StrategiesManagement), 1625827200),
               SuspendedStrategyData.GetInvariantCulture(626, '\u021D')));
      }

      private string FormatPositionExerciseValue()
      {
         return GetStrategyCurrencyString(PositionExerciseValue);
      }

      private string FormatMarkToMarket()
      {
         return GetStrategyCurrencyString(MarkToMarket);
      }

      private string FormatRealizedDelta()
      {
         return GetStrategyCurrencyString(RealizedDelta);
      }

      private string FormatRealizedTheta()
      {
         return GetStrategyCurrencyString(RealizedTheta);
      }

      private string FormatRealizedVega()
      {
         return GetStrategyCurrencyString(RealizedVega);
      }

      private string FormatRealizedRho()
      {
         return GetStrategyCurrencyString(RealizedRho);
      }

      private string FormatUnRealizedDelta()
      {
         return GetStrategyCurrencyString(UnRealizedDelta);
      }

      private string FormatUnRealizedTheta()
      {
         return GetStrategyCurrencyString(UnRealizedTheta);
      }

      private string FormatUnRealizedVega()
      {
         return GetStrategyCurrencyString(UnRealizedVega);
      }

      private string FormatUnRealizedRho()
      {
         return GetStrategyCurrencyString(UnRealizedRho);
      }

      /// <summary>
      /// The higher-order Greeks from Vanna through Ultima are formatted as plain numbers with
      /// looked-up format texts, not as currency amounts. Their Contract counterparts further down
      /// use GetStrategyCurrencyString instead.
      /// </summary>
      private string FormatVanna()
      {
         return Vanna.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(3, typeof(FutureMode), 1921023577),
            SuspendedStrategyData.GetInvariantCulture(444, '\u01D3'));
      }

      private string FormatCharm()
      {
         return Charm.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(MultiTimeframeHistory<>), 1921023581),
            SuspendedStrategyData.GetInvariantCulture(157, '\u00F2'));
      }

      private string FormatSpeed()
      {
         return Speed.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(PortfolioData), 1921023580),
            SuspendedStrategyData.GetInvariantCulture(562, '\u025D'));
      }

      private string FormatZomma()
      {
         return Zomma.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(SecurityTypeProperties), 1921023576),
            SuspendedStrategyData.GetInvariantCulture(535, '\u0278'));
      }

      private string FormatColorGreek()
      {
         return ColorGreek.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(1, typeof(Underlying), 1921023579),
            SuspendedStrategyData.GetInvariantCulture(270, '\u0161'));
      }

      private string FormatVeta()
      {
         return Veta.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(FXOptionDoubleTouch), 1921023580),
            SuspendedStrategyData.GetInvariantCulture(842, '\u0325'));
      }

      private string FormatVomma()
      {
         return Vomma.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(MultiTimeframeHistory<>), 1921023582),
            SuspendedStrategyData.GetInvariantCulture(112, '\u001F'));
      }

      private string FormatUltima()
      {
         return Ultima.ToString(FXOptionFendetixBlackScholesPut.DecodeLookupString(0, typeof(FXOptionFendetixBlackScholesPut), 1921023578),
            SuspendedStrategyData.GetInvariantCulture(922, '\u03F5'));
      }

      /// <summary>
      /// A true InSession picks the first label and false picks the second. The two texts come from
      /// different lookup helpers.
      /// </summary>
      private string DescribeSessionLabel()
      {
         if (InSession)
            return FXOptionPutWindowBarrierUpIn.LookupString(8, 7, 1070608591);

         return UnderlyingForward.DecodeString(1195227026, 3, 9L);
      }

      /// <summary>
      /// Realized and unrealized gamma share the currency formatting used for the other realized
      /// and unrealized Greeks.
      /// </summary>
      private string FormatRealizedGamma()
      {
         return GetStrategyCurrencyString(RealizedGamma);
      }

      private string FormatUnRealizedGamma()
      {
         return GetStrategyCurrencyString(UnRealizedGamma);
      }

      /// <summary>
      /// UseForHedge, CanTrade and CanShort below all follow one shape. The true case uses
      /// FXOptionPutWindowBarrierUpIn.LookupString and the false case uses
      /// UnderlyingForward.DecodeString.
      /// </summary>
      private string DescribeHedgeLabel()
      {
         if (UseForHedge)
            return FXOptionPutWindowBarrierUpIn.LookupString(1, 4, 1070608582);

         return UnderlyingForward.DecodeString(1195227033, 8, 6L);
      }

      private string DescribeTradeLabel()
      {
         if (CanTrade)
            return FXOptionPutWindowBarrierUpIn.LookupString(7, 7, 1070608576);

         return UnderlyingForward.DecodeString(1195227026, 3, 5L);
      }

      private string DescribeShortLabel()
      {
         if (CanShort)
            return FXOptionPutWindowBarrierUpIn.LookupString(4, 10, 1070608579);

         return UnderlyingForward.DecodeString(1195227027, 2, 13L);
      }

      /// <summary>
      /// Only a priority of exactly 0 gets the first text. Any other value, including a negative
      /// one, gets the second text.
      /// </summary>
      private string DescribeHedgePriorityLabel()
      {
         if (HedgePriority == 0)
            return FXOptionDoubleTouchWindow.ResolveString(1, 14, 827615757);

         return AssemblyResolver.ResolveText(0, 4, 330496697, null);
      }

      /// <summary>
      /// Enum ToString yields the member name. An undefined numeric value is printed as its number.
      /// </summary>
      private string FormatHedgePriceType()
      {
         return HedgePriceType.ToString();
      }

      /// <summary>
      /// The null check comes first, so IsSmartMoveActive is never called with a null smart move. A
      /// null or inactive move yields the second label.
      /// </summary>
      private string DescribeSmartMoveLabel()
      {
         if (HedgeSmartMove != null && OnGammaScalpingSuggestedTradeEventArgs.IsSmartMoveActive(HedgeSmartMove, 820, 780))
            return FXOptionPutWindowBarrierUpIn.LookupString(6, 10, 1070608577);

         return UnderlyingForward.DecodeString(1195227029, 4, 13L);
      }

      /// <summary>
      /// With no smart move, a fixed looked-up text is returned instead of a number. Otherwise the
      /// integer from GetSmartMoveValue is printed with the current culture, since no format or
      /// culture is given.
      /// </summary>
      private string DescribeSmartMoveValue()
      {
         if (HedgeSmartMove == null)
            return PortfolioViewHistoryDataSettings.ResolveText(356351606, 12, 6, null);

         int value = PortfolioDataResources.GetSmartMoveValue(HedgeSmartMove, 719, '\u029E');
         return value.ToString();
      }

      /// <summary>
      /// The null case returns a fixed looked-up text, which is not the same lookup as the one in
      /// DescribeSmartMoveValue.
      /// </summary>
      private string FormatSmartMoveTimeSpan()
      {
         if (HedgeSmartMove == null)
            return PortfolioViewHistoryDataSettings.ResolveText(356351605, 1, 5, null);

         // The move time is read from the smart move and then passed by reference to
         // TimeSpanToValue, which yields the double that gets formatted.
         TimeSpan moveTime = UnderlyingFuture.GetMoveTime(HedgeSmartMove, 745, '\u02C1');
         double value = FXOptionCallWindowBarrierUpIn.TimeSpanToValue(ref moveTime, 256, '\u0168');
         return value.ToString(PortfolioViewHistoryDataSettings.ResolveText(356351606, 7, 6, null),
            SuspendedStrategyData.GetInvariantCulture(496, '\u019F'));
      }

      /// <summary>
      /// Each contract-level Greek from here through ContractZomma is shown as a currency amount
      /// via GetStrategyCurrencyString.
      /// </summary>
      private string FormatContractDelta()
      {
         return GetStrategyCurrencyString(ContractDelta);
      }

      private string FormatContractGamma()
      {
         return GetStrategyCurrencyString(ContractGamma);
      }

      private string FormatContractTheta()
      {
         return GetStrategyCurrencyString(ContractTheta);
      }

      private string FormatContractVega()
      {
         return GetStrategyCurrencyString(ContractVega);
      }

      private string FormatContractRho()
      {
         return GetStrategyCurrencyString(ContractRho);
      }

      private string FormatContractVanna()
      {
         return GetStrategyCurrencyString(ContractVanna);
      }

      private string FormatContractVomma()
      {
         return GetStrategyCurrencyString(ContractVomma);
      }

      private string FormatContractCharm()
      {
         return GetStrategyCurrencyString(ContractCharm);
      }

      private string FormatContractVeta()
      {
         return GetStrategyCurrencyString(ContractVeta);
      }

      private string FormatContractColor()
      {
         return GetStrategyCurrencyString(ContractColor);
      }

      private string FormatContractSpeed()
      {
         return GetStrategyCurrencyString(ContractSpeed);
      }

      private string FormatContractUltima()
      {
         return GetStrategyCurrencyString(ContractUltima);
      }

      private string FormatContractZomma()
      {
         return GetStrategyCurrencyString(ContractZomma);
      }

      /// <summary>
      /// Each of the three named directions maps to its own looked-up text.
      /// </summary>
      private string DescribeHedgeOrderDirection()
      {
         switch (HedgeOrderDirection)
         {
            case HedgeOrderDirection.HEDGE_ORDER_DIRECTION_BOTH:
               return WarrantPut.DecodeString(7, 35492773, null);
            case HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_LONG:
               return PortfolioViewHistoryDataSettings.ResolveText(356350137, 27, 1, null);
            case HedgeOrderDirection.HEDGE_ORDER_DIRECTION_ONLY_SHORT:
               return StrategyResources.GetResourceString(4, typeof(GammaScalpingStartStatus), 1625826270);
            // Any HedgeOrderDirection value other than the three named cases yields an empty
            // string rather than an exception.
            default:
               return string.Empty;
         }
      }

      /// <summary>
      /// HedgeMinQuantity uses a ResolveText format text with arguments that differ from those used
      /// for the paper and real quantities.
      /// </summary>
      private string FormatHedgeMinQuantity()
      {
         return HedgeMinQuantity.ToString(PortfolioViewHistoryDataSettings.ResolveText(356351907, 16, 1, null),
            SuspendedStrategyData.GetInvariantCulture(697, '\u02D6'));
      }

      /// <summary>
      /// The delta correction amount is a money value, so it uses the shared currency formatting.
      /// </summary>
      private string FormatDeltaCorrectionAmount()
      {
         return GetStrategyCurrencyString(DeltaCorrectionAmount);
      }

      /// <summary>
      /// The time of day is encoded as the integer hour * 100 + minute, so 14:05 becomes 1405 and
      /// 09:07 becomes 907, with no leading zero. Seconds and the date are dropped. BidLastTick is
      /// read once for the hour and again for the minute.
      /// </summary>
      private string FormatBidLastTick()
      {
         DateTime tick = BidLastTick;
         int value = tick.Hour * 100;
         tick = BidLastTick;
         value += tick.Minute;
         return value.ToString();
      }

      /// <summary>
      /// Same hour * 100 + minute encoding as FormatBidLastTick, applied to AskLastTick.
      /// </summary>
      private string FormatAskLastTick()
      {
         DateTime tick = AskLastTick;
         int value = tick.Hour * 100;
         tick = AskLastTick;
         value += tick.Minute;
         return value.ToString();
      }

      /// <summary>
      /// Same hour * 100 + minute encoding, applied to LastLastTick. For example, 00:30 gives 30.
      /// </summary>
      private string FormatLastLastTick()
      {
         DateTime tick = LastLastTick;
         int value = tick.Hour * 100;
         tick = LastLastTick;
         value += tick.Minute;
         return value.ToString();
      }
   }
}
