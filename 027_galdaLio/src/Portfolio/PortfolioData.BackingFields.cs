using System;
using System.Collections.Generic;
using DataFeed;
using calneVo;
using galdaLio.Strategies;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        // The set function of RunGuardedUpdate (as the root copy's ClearStrategyLink): drops the pricing sync object.
        private int UpdatePortfolio(int value)
        {
            state.SyncState.Value = null;
            return value;
        }
        // The date format PortfolioData.Texts.cs shows expiries in.
        private static System.Globalization.DateTimeFormatInfo DateFormat => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;

        // The backing fields of the properties in PortfolioData.Figures.cs, which no piece declares.
        private double ႣႨ;
        private double ႣႰ;
        private double ႣႣ;
        private DateTime aaw;
        private double ႳႤ;
        private PortfolioSimulationParameters aaz;
        private double ႳႥ;
        private double ႳႭ;
        private double ႳႷ;
        private double ႳႠ;
        private double ႳႨ;
        private int aba;
        private double zk;
        private double zl;
        private double ႳႳ;
        private double ႼႤ;
        private bool abb;
        private string abc;
        private double zx;
        private int zn;
        private HashSet<PeriodicityPair> abd;
        private double ႼႥ;
        private double abe;
        private static PropertyCategory<Properties> abf;
    }
}
