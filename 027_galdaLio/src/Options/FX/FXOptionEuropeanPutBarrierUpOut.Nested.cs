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
    public partial class FXOptionEuropeanPutBarrierUpOut
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public struct ChartStyle
        {
            public Color Background;
            public Color Foreground;
            public Color Border;
            public bool IsHighlighted;
        }
        /// <summary>Holder of the values its users set and read.</summary>
        public class BarrierInputs
        {
            public double Time;
            public EventHandler<string> ChangeHandler;
            public OptionSeries Series;
            public double Volatility;
            public double[] Weights;
            public double Rate;
            public double Barrier;
            public double Dividend;
            public double Threshold;
        }
    }
}
