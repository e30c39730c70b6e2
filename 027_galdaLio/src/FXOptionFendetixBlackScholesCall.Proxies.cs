using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class FXOptionFendetixBlackScholesCall
    {
        internal static string FormatCurrency(double value, string currency, int key1, char key2) => calneVo.Extensions.ToCurrencyString(value, currency);
        internal static string FormatCurrency<T0>(double value, T0 currency, int key1, char key2) where T0 : class => calneVo.Extensions.ToCurrencyString(value, (string)(object)currency);
        // The inverse of GetTradePriceFromBrokerPrice: a trade price in underlying units.
        public double GetBrokerPriceFromTradePrice(double tradePrice) => tradePrice / UnderlyingPrice;
    }
}
