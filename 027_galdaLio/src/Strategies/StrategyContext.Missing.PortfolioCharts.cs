// Members of StrategyContext that 053's portfolio charts and grids
// use and no file holds; each returns the existing member of the same meaning (reading: where the name alone gives it).
using System;
using galdaLio.Portfolio;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        // Greek figures of StrategyChartPart.4's bars: Carry is the time decay (Theta).
        public sealed class GreeksFigures
        {
            public double Delta, Gamma, Vega, Carry;
        }

        // AnalysisChartControl.AnalysisWorker marks the settings of a new context.
        public StrategySettings GetDefaultStrategySettings() => Settings;

        // reading: ChartPanel.SecondaryMode adds them to Delta/Gamma/Vega as StrategyChartPart.4 adds MktGreeksEffect: the greeks' un-realized effect.
        public double NetDelta => UnRealizedDelta;
        public double NetGamma => UnRealizedGamma;
        public double NetVega => UnRealizedVega;

        public GreeksFigures Greeks => new GreeksFigures { Delta = Delta, Gamma = Gamma, Vega = Vega, Carry = Theta };
        public GreeksFigures MktGreeksEffect => new GreeksFigures { Delta = UnRealizedDelta, Gamma = UnRealizedGamma, Vega = UnRealizedVega, Carry = UnRealizedTheta };

        // ChartPartControl3 orders and names the strategies by it.
        public string rStrategyIdentification => Name;

        // reading: ChartPartControl4.Histogram's margins histogram: the filter hides inactive strategies; bars are the absolute
        // baseline and adjusted margins.
        public bool IsFiltered(bool includeHidden) => !IsActive;
        public double GetAbsolute() => Math.Abs(MarginBaseline);
        public double GetGreeksWeight() => Math.Abs(MarginAdjusted);

        // ChartPointRangeForm.HistogramUpdate/.HistogramRefresh order the strategies by first expiry and underlying; reading: the beta-weighted figures
        // are the portfolio value, the 1% gamma and theta.
        public DateTime Expiration => GetPreferredExpiryDateTime();
        public double BetaNetLiq => PortfolioValue;
        public double BetaDollarGamma => GammaPercent;
        public double BetaTheta => Theta;
        public string OptionUnderlyingCode => MainUnderlyingName;

        // PortfolioAnalysisControl.8's what-if context: marked temporary, then calculated (it holds no portfolio link).
        public bool IsTemporary { get; set; }
        public void InitPortfolio(PortfolioData portfolio, StrategyCalculationMode mode) => Calculate(GetPreferredAnalysisDate(), mode);

        // reading: StrategyChartPart.2/.3's bars: description = name, profit target = target cap, result and P&L = at now,
        // margin series = baseline margin, asset currency value = portfolio value in asset currency.
        public string FullDescription => Name;
        public double ProfitTargetValue => TargetCap;
        public double Ya() => AtNow;
        public double oac() => MarginBaseline;
        public double AssetCurrencyValue => PortfolioValue_AssetCurrency;
        public double ProfitLoss => AtNow;

        // StrategyPartControl's type test.
        public T As<T>() where T : class => this as T;

        // ctlCommitmentHistogram.Logic skips strategies redrawn by hand.
        public bool IsManual => RedrawMode == StrategyRedrawMode.Manual;
    }
}
