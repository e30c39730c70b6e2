/*
 * Public wrapper that parses a pair once through a PairSplitter. It exposes the base and quote
 * codes, the identifier, the premium currency and the settlement convention, plus static helpers
 * that forward to the splitter's rules.
 */
using OptionPricing;


namespace elbeRen.FX
{
    public class FXPairIdentifier
    {
        public FXPairIdentifier(string currencyPair)
        {
            _fXPairIdentifierCore = new PairSplitter(currencyPair);
        }


        /// <summary>
        /// The fallback to an empty string applies when there is no splitter, or when the splitter
        /// returns null, as it does for the codes of an unparsed pair.
        /// </summary>
        public string CCY1 => _fXPairIdentifierCore?.GetBaseCurrency() ?? string.Empty;


        public string CCY2 => _fXPairIdentifierCore?.GetQuoteCurrency() ?? string.Empty;


        public string Identifier => _fXPairIdentifierCore?.GetIdentifier() ?? string.Empty;


        public string PremiumCurrency => _fXPairIdentifierCore?.GetPremium() ?? string.Empty;


        public FXSettlementConvention SettlementConvention => _fXPairIdentifierCore?.GetSettlementConvention() ?? FXSettlementConvention.T_2;


        public override string ToString()
        {
            return Identifier;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string[] GetCurrenciesForPair(string currencyPair)
        {
            return PairSplitter.SplitPair(currencyPair);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static string GetPremiumCurrency(FXPairIdentifier pair)
        {
            return PairSplitter.ResolvePremiumCurrency(pair);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static FXSettlementConvention GetSettlementConvention(FXPairIdentifier pair)
        {
            return PairSplitter.ResolveSettlementConvention(pair);
        }


        private readonly PairSplitter _fXPairIdentifierCore;
    }
}
