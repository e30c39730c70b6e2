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

namespace galdaLio.Resources
{
    internal sealed partial class SecurityTooltip
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public class TooltipState
        {
            public bool IsEnabled;
        }
    }
}
