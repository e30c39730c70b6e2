/*
 * Static entry point for FX pair conventions. Every method forwards its arguments unchanged to
 * FxSettlementCalculator, so the conventions themselves are decided there. The overloads let
 * callers also supply a premium currency, a yearsToExpiry value, or an explicit settlement
 * convention.
 */
using System;
using OptionPricing;


namespace elbeRen.FX
{
    public static class FXRules
    {
        /// <summary>
        /// AggressiveInlining only asks the JIT to inline this forwarding call and does not change
        /// the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DataFeed.FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair)
        {
            return FxSettlementCalculator.GetDeltaConvention(pair);
        }


        /// <summary>
        /// Passes a caller-chosen premium currency along with the pair, for example the value of
        /// FXPairIdentifier.PremiumCurrency.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DataFeed.FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair, string premiumCurrency)
        {
            return FxSettlementCalculator.ResolveDeltaConvention(pair, premiumCurrency);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DataFeed.FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair, double yearsToExpiry)
        {
            return FxSettlementCalculator.GetDeltaConventionForStrike(pair, yearsToExpiry);
        }


        /// <summary>
        /// Combines both extra inputs; each of the four overloads calls a different calculator
        /// method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DataFeed.FXDeltaConvention GetDeltaConvention(FXPairIdentifier pair, string premiumCurrency, double yearsToExpiry)
        {
            return FxSettlementCalculator.ResolveDeltaConventionForStrike(pair, premiumCurrency, yearsToExpiry);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DateTime GetSettlementDate(FXPairIdentifier pair, DateTime tradeDate)
        {
            return FxSettlementCalculator.GetSettlementDate(pair, tradeDate);
        }


        /// <summary>
        /// Lets the caller supply the settlement convention, for example T_1, together with the
        /// pair and trade date; the two-argument overload passes no convention.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DateTime GetSettlementDate(FXPairIdentifier pair, DateTime tradeDate, FXSettlementConvention settlementConvention)
        {
            return FxSettlementCalculator.ComputeSettlementDate(pair, tradeDate, settlementConvention);
        }
    }
}
