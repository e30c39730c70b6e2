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
    public partial class UnderlyingBond
    {
        /// <summary>Holder of the values its users set and read.</summary>
        public class ColorScheme
        {
            public Color GridColor;
            public Color BorderColor;
            public Color ShadowColor;
            public Color TextColor;
            public Color ForegroundColor;
            public Color BackgroundColor;
            public Color ErrorColor;
            public Color HeaderColor;
            public Color InfoColor;
            public Color LightColor;
            public Color HoverColor;
            public Color AccentColor;
            public Color SuccessColor;
            public Color WarningColor;
            public Color SelectionColor;
            public Color LinkColor;
            public Color DarkColor;
            public int RowHeight;
            public int ColumnWidth;
            public double Opacity;
        }
    }
}
