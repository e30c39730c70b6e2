namespace galdaLio.Portfolio
{
    // The figures 053's PortfolioChartControl5.3/.7 chart and list
    // per day, which no version holds; each returns the member of the same meaning, the rest are plain values.
    // Reading: the total payoff is the P/L at now, the market values the mark to market, the contract deltas the greeks.
    public partial class PortfolioHistoryData
    {
        public double TotalMarketValue => this.MarkToMarket;
        public double BOD_TotalMarketValue { get; set; }
        public double TotalPayoff => this.AtNow;
        public double TotalContractPvBpDeltaQty => this.Delta;
        public double TotalContractPvBpGammaQty => this.Gamma;
        public double TotalContractPvBpVegaQty => this.Vega;
        public double NPV => this.MarkToMarket;
        public double Commissions { get; set; }
        public double ImpliedVolatility { get; set; }
        public double DtE { get; set; }
        public double DtOE { get; set; }
    }
}
