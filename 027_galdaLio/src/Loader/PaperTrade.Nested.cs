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

namespace Loader
{
    internal sealed partial class PaperTrade
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public class ColorSettings
        {
            public Color ProfitColor;
            public Color LossColor;
            public bool UseGradient;
            public int BorderWidth;
            public Color HeaderColor;
            public Color SelectionColor;
            public Color GridColor;
        }
    }
}
