using System;
using AnalysisPointData = galdaLio.Analysis.AnalysisPointData;

namespace PortfolioCharts
{
    // The selectors AnalysisChartControl.AnalysisPoints snaps a point by and .10 clears
    // and sorts the points by, read as the twins PayoffAnalysisControl.2.3 and .9.3's ExpiryKeyCache read them, and the grid font
    // the FontSettings setter and the grid setup apply (the control's font until a setting is given), which no file holds.
    internal sealed partial class AnalysisChartControl
    {
        private void UpdateGridFont() => gridContext.Grid.Font = fontSettings?.GetFont() ?? Font;

        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<AnalysisPointData, double> GammaSelector;
            public static Func<AnalysisPointData, double> ThetaSelector;
            public static Func<AnalysisPointData, double> VegaSelector;
            public static Func<AnalysisPointData, double> RhoSelector;

            internal double ReadGamma(AnalysisPointData point) => point.UnderlyingPrice;
            internal double ReadTheta(AnalysisPointData point) => point.AnalysisDate;
            internal double ReadVega(AnalysisPointData point) => point.Volatility;
            internal double ReadRho(AnalysisPointData point) => point.RiskFreeRate;
            internal void ProcessPoint(AnalysisPointData point) => point.Clear();
            internal double ReadSpot(AnalysisPointData point) => point.UnderlyingPrice;
            internal double ReadStrike(AnalysisPointData point) => point.AnalysisDate;
            internal double ReadPremium(AnalysisPointData point) => point.Volatility;
            internal double ReadVolatility(AnalysisPointData point) => point.RiskFreeRate;
            internal double ReadDelta(AnalysisPointData point) => point.ForeignRiskFreeRate;
        }
    }
}
