/*
 * Parses a currency-pair string into base and quote codes, then works out a premium currency and a
 * settlement convention from them once, at construction. The premium currency is chosen by
 * comparing where the two codes sit in a fixed ranking list. The convention comes from matching
 * the formatted pair identifier against a few resolved strings that map to T_1; everything else is
 * T_2. Static helpers apply the same rules to an existing FXPairIdentifier, so instance and static
 * results follow one logic.
 */
using System;
using System.Collections.Generic;
using elbeRen;
using elbeRen.FX;
using elbeRen.FX.Barrier.European;
using elbeRen.FX.Binary;


namespace OptionPricing
{
    internal sealed class PairSplitter
    {
        #region Constructors


        /// <summary>
        /// Input that SplitPair rejects (null, or under six characters after trimming) returns
        /// early. That leaves both codes and the premium currency null, and the convention at the
        /// enum's default value rather than T_2. The codes are assigned before the settlement
        /// lookup because that lookup goes through GetIdentifier, which reads _ccy1 and _ccy2.
        /// </summary>
        public PairSplitter(string v)
        {
            var convertor = SplitPair(v);

            if (convertor is null || convertor.Length < 2)
                return;

            _ccy1 = convertor[0];
            _ccy2 = convertor[1];
            SetPremiumCurrency(SelectPremiumCurrency(convertor[0], convertor[1]));
            SetSettlementConvention(GetSettlementConventionForIdentifier(GetIdentifier()));
        }


        #endregion Constructors



        #region Properties


        public string GetBaseCurrency() { return _ccy1; }


        public string GetQuoteCurrency() { return _ccy2; }


        /// <summary>
        /// Formats base then quote into a format string resolved at call time. For an unparsed pair
        /// both arguments are null, which string.Format renders as empty text.
        /// </summary>
        public string GetIdentifier()
        {
            return string.Format(
                OptionPricer2.ResolveSymbolName(typeof(BinaryPricing.PricingResult), 2003575816, 'c', 3),
                GetBaseCurrency(),
                GetQuoteCurrency());
        }


        public string GetPremium() { return _premiumCurrency; }


        public void SetPremiumCurrency(string v) => _premiumCurrency = v;


        public FXSettlementConvention GetSettlementConvention() { return _settlementConvention; }


        public void SetSettlementConvention(FXSettlementConvention v) => _settlementConvention = v;


        #endregion Properties


        #region Methods


        public override string ToString()
        {
            return GetIdentifier();
        }


        public static string[] SplitPair(string v)
        {
            // Trimming and upper-casing first makes " eurusd " and "EURUSD" split the same way.
            // For null input the null-conditional leaves v null instead of throwing.
            v = v?.Trim().ToUpper();

            if (v is null || v.Length < 6)
                return null;

            // Only the first six characters are used, so "EURUSD.X" yields EUR and USD and the
            // rest is ignored.
            return new string[] { v.Substring(0, 3), v.Substring(3, 3) };
        }


        public static string ResolvePremiumCurrency(FXPairIdentifier v)
        {
            // A null pair gives an empty string here, whereas the constructor path leaves the
            // premium currency null for input it cannot split.
            if (v is null)
                return string.Empty;

            return SelectPremiumCurrency(v.CCY1, v.CCY2);
        }


        /// <summary>
        /// The code with the lower index in FxCurrencySequence wins: if v is at index 2 and x at 5,
        /// v is returned. If only one code is in the list, that code is returned. If neither is
        /// listed, or both codes are the same, the second argument x is returned. List.IndexOf
        /// matches exactly and is case-sensitive.
        /// </summary>
        private static string SelectPremiumCurrency(string v, string x)
        {
            int ccy1Rank = FxCurrencySequence.IndexOf(v);
            int ccy2Rank = FxCurrencySequence.IndexOf(x);

            if (ccy1Rank < 0 && ccy2Rank < 0)
                return x;

            if (ccy1Rank < 0)
                return x;

            if (ccy2Rank < 0)
                return v;

            return ccy1Rank < ccy2Rank ? v : x;
        }


        public static FXSettlementConvention ResolveSettlementConvention(FXPairIdentifier pair)
        {
            // A null pair gives T_2; otherwise the convention is recomputed from the pair's
            // Identifier with the same lookup the constructor uses.
            if (pair is null)
                return FXSettlementConvention.T_2;

            return GetSettlementConventionForIdentifier(pair.Identifier);
        }


        private static FXSettlementConvention GetSettlementConventionForIdentifier(string v)
        {
            // Anything that is not exactly six characters long is T_2, so only a six-character
            // identifier can reach T_1.
            if (v is null || v.Length != 6)
                return FXSettlementConvention.T_2;

            // Switching on the first character limits each input to at most three candidate
            // comparisons, each using ordinal, case-sensitive string equality. A first character
            // outside the four cases, or no match, falls through to T_2.
            switch (v[0])
            {
                case 'C':
                    if (v == FXOptionCalcTouchCallWindow.ResolveString(8, null, 846431058)
                        || v == OptionPricer3.ResolveCachedString(6, 20, 2065295623))
                        return FXSettlementConvention.T_1;
                    break;

                case 'E':
                    if (v == FXOptionCalcBarrierEuropeanCallWindowUpIn.LookupString(944729680, 29, 8)
                        || v == FXOptionCalcBarrierEuropeanPutWindowDownOut.LookupString(6, 0, 1300167402, 11))
                        return FXSettlementConvention.T_1;
                    break;

                case 'T':
                    if (v == OptionPricer2.ResolveSymbolName(typeof(OptionCalcFiniteDiffEuropeanPut), 2003575832, 'ü', 8))
                        return FXSettlementConvention.T_1;
                    break;

                case 'U':
                    if (v == OptionCalcAbstractCall.DecodeString(856462050, 8, 3L)
                        || v == FXOptionCalcBarrierEuropeanCallUpIn.LookupLabel(7, typeof(PricingTables), 466126443)
                        || v == BarrierPricing.ReadCachedText(0, 11, 1516437989))
                        return FXSettlementConvention.T_1;
                    break;
            }

            return FXSettlementConvention.T_2;
        }


        #endregion Methods


        #region Fields


        /// <summary>
        /// Both currency codes stay null when the constructor input cannot be split.
        /// </summary>
        private string _ccy1;

        private string _ccy2;

        private string _premiumCurrency;

        private FXSettlementConvention _settlementConvention;


        /// <summary>
        /// Precedence list for SelectPremiumCurrency, where earlier entries win over later ones. It
        /// is built once when the type is initialised. Reordering it changes the chosen premium
        /// currency for any pair whose two codes both appear.
        /// </summary>
        private static readonly List<string> FxCurrencySequence = new List<string>()
        {
            { elbeRen.VixVolatility.OptionMarketData.ReadCachedString(null, null, 244910966, 4) },
            { FXOptionCalcBarrierEuropeanPutWindowDownOut.LookupString(5, 5, 1300167389, 3) },
            { FXOptionCalcBarrierEuropeanCallUpIn.LookupLabel(4, typeof(DateHelper.DateTable), 466126484) },
            { OptionPricer2.ResolveSymbolName(typeof(OptionCalcFutureBinomialCall), 2003575809, '/', 6) },
            { FXOptionCalcBarrierEuropeanCallWindowUpIn.LookupString(944729705, 15, 5) },
            { FXOptionCalcTouchCallWindow.ResolveString(6, null, 846431040) },
            { OptionCalcAbstractCall.DecodeString(856461841, 7, 6L) },
            { BarrierPricing.ReadCachedText(3, 9, 1516438010) },
            { elbeRen.VixVolatility.OptionMarketData.ReadCachedString(null, null, 244910973, 5) },
            { FXOptionCalcBarrierEuropeanPutWindowDownOut.LookupString(14, 2, 1300167396, 13) },
            { FXOptionCalcBarrierEuropeanPutWindowDownOut.LookupString(4, 2, 1300167406, 3) },
            { OptionPricer2.ResolveSymbolName(typeof(FxOptionPricer.GreeksResult), 2003575812, '>', 5) },
            { BarrierPricing.ReadCachedText(5, 10, 1516437990) },
            { elbeRen.VixVolatility.OptionMarketData.ReadCachedString(null, null, 244910966, 8) },
            { OptionPricer3.ResolveCachedString(1, 19, 2065295628) }
        };


        #endregion Fields
    }
}
