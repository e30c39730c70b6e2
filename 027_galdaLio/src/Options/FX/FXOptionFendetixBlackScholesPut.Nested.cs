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
    public partial class FXOptionFendetixBlackScholesPut
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public struct IntListPair
        {
            public List<int> SecondaryIndices;
            public List<int> PrimaryIndices;
        }
    }
}
