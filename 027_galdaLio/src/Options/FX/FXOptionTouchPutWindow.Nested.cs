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

namespace galdaLio.Options.FX
{
    public partial class FXOptionTouchPutWindow
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public class PricingState
        {
            public DateTime StartDate;
            public string Label;
            public DateTime EndDate;
            public bool IsActive;
            public double Price;
            public SymbolSelection Selection;
            public OptionChainElement FirstElement;
            public OptionChainElement SecondElement;
        }
    }
}
