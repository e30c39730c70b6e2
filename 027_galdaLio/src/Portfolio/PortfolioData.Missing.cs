// The PortfolioData members 053's StrategyChartPart.8/.9,
// PortfolioAnalysisControl.8, StrategyPartControl and ChartPartControl4.Histogram call (Title: the existing field, made public), each the existing member of the
// same meaning. This version holds no currency conversion setting: ConvertCurrency is off and the rate is 1.
namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        public PortfolioViewSettings PortfolioView => ChartsViewSettings;
        public bool UseBondRatio => UseBondsDeltaRatio;
        public bool ConvertCurrency => false;
        public double GetExchangeRate(string currency) => 1.0;
        public T As<T>() where T : class => this as T;
        public T Get<T>() where T : class => this as T;
        // reading: the unadjusted margin is the baseline
        public double MarginOriginal => MarginBaseline;
    }
}
