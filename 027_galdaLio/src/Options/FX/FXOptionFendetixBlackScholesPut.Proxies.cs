using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class FXOptionFendetixBlackScholesPut
    {
        internal static string DecodeLookupString(int a0, Type a1, int a2) => "";
        // The inverse of GetTradePriceFromBrokerPrice: a trade price in underlying units.
        public double GetBrokerPriceFromTradePrice(double tradePrice) => tradePrice / UnderlyingPrice;
    }
}
