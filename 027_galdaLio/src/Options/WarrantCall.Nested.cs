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
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio.Options
{
    public partial class WarrantCall
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public class RiskMetrics
        {
            public double First;
            public double Second;
            public double Third;
            public double Fourth;
        }
        /// <summary>Holder of the values its users set and read.</summary>
        public class ChartLabelStyle
        {
            public Color LabelColor;
            public int LineWidth;
            public ChartDashStyle DashStyle;
            public AxisType AxisKind;
            public bool IsVisible;
            public bool IsEnabled;
            public string Title;
            public StringAlignment HorizontalAlignment;
            public StringAlignment VerticalAlignment;
        }
    }
}
