using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using calneVo;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio.Hedging;
using Loader;
using zalneBex;

namespace galdaLio.Underlyings
{
    public partial class UnderlyingETF
    {
        // The Type column shows the instrument kind, as the root-namespace copy of the class does.
        private string TypeToString() => "ETF";
        private object GetSecurityType() => "ETF";

        /// <summary>Holder of the values its users set and read.</summary>
        public class SubscriptionState
        {
            public SymbolSelection Selection;
            public Guid SecondId;
            public EventHandler<OptionChain> OptionChainUpdated;
            public bool IsEnabled;
            public Guid FirstId;
            public ThreadSafeBool IsBusy;
            public string Label;
        }
    }
}
