using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace Loader
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class PayoffState
    {
        // The copy constructor shares the layout's lists; a fresh pass gets its own, so clearing and filling
        // them does not touch the shown layout before CopyFrom hands the result back. Trades is left unset:
        // CollectTrades fills it only when it is null.
        public void ResetState()
        {
            Trades = null; OptionsPortfolio = new List<galdaLio.Security>(); SampleValues = new List<double>(new double[10]); Prices = new List<double>();
            ChainSelections = new List<OptionChainTradingClassExpirySelection>(); PendingChainSelections = new List<OptionChainTradingClassExpirySelection>();
        }
        internal static double GetMinTick(int tickId, double price, int key1, char key2) => SymbolManagerConnector.Connection.GetMinTick(tickId, price);
    }
}
