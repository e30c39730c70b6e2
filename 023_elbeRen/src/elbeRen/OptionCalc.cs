using System;
using System.IO;
using DataFeed;
using renlaVel;

namespace elbeRen
{
    /// <summary>
    /// Base of every option calculator: holds the option's inputs (spot, strike, dates, rates in
    /// percent, volatility in percent, dividends, barriers) and its last price and greeks. Setting
    /// an input recalculates while CalcEnabled is on; each calculator prices in CalculateMethod.
    /// </summary>
    public abstract partial class OptionCalc : IDisposable
    {
        public delegate void OnCreateOptionsEvaluatorDelegate(object sender, OptionCalc calc, int index, int count);

        public const double DEFAULT_RISK_FREE_RATE = 1.0;
        public const double DEFAULT_FOREIGN_RISK_FREE_RATE = 0.0;
        public const double MIN_VOLATILITY_VALUE = 0.01;
        public const double MAX_VOLATILITY_VALUE = 1000.0;
        public const double ONE_OVER_365 = 1.0 / 365.0;
        public const int DEFAULT_NUM_STEPS = 100;

        public static int ThreadsCount = Environment.ProcessorCount;

        protected OptionClass m_class;
        protected OptionSeries m_series;
        protected OptionCalcMethod m_method;
        protected bool m_futureOption;
        protected bool m_exotic;
        protected ExoticType m_exoticType;

        protected double m_underlyingPrice;
        protected double m_strike;
        protected double m_volatility;
        protected DateTime m_analysisDate = DateTime.Today;
        protected DateTime m_expiryDate = DateTime.Today;
        protected double m_yearsToExpiry;
        protected double m_riskFreeRate = DEFAULT_RISK_FREE_RATE;
        protected double m_LLRiskFreeRate = DEFAULT_RISK_FREE_RATE * 0.01;
        protected double m_foreignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE;
        protected double m_LLForeignRiskFreeRate = DEFAULT_FOREIGN_RISK_FREE_RATE * 0.01;
        protected Dividends m_dividends;
        protected double m_theoreticalDividends;
        protected int m_numSteps = DEFAULT_NUM_STEPS;
        protected bool m_calcEnabled = true;

        protected double m_upperBarrier;
        protected double m_lowerBarrier;
        protected double m_barrierRebate;
        protected DateTime m_windowStartDate;
        protected DateTime m_windowEndDate;
        protected BarrierKnockInOutEnum m_barrierKIO;
        protected BarrierActiveEnum m_barrierActive;
        protected FXPaymentForeignDomesticEnum m_barrierForeignDomestic;
        protected FXDeltaConvention m_deltaConvention;
        protected FXPremiumConvention m_premiumConvention;

        protected OptionCalc()
        {
        }

        protected OptionCalc(OptionCalc rhs)
        {
            if (rhs == null)
                return;
            m_class = rhs.m_class;
            m_series = rhs.m_series;
            m_method = rhs.m_method;
            m_futureOption = rhs.m_futureOption;
            m_exotic = rhs.m_exotic;
            m_exoticType = rhs.m_exoticType;
            m_underlyingPrice = rhs.m_underlyingPrice;
            m_strike = rhs.m_strike;
            m_volatility = rhs.m_volatility;
            m_analysisDate = rhs.m_analysisDate;
            m_expiryDate = rhs.m_expiryDate;
            m_yearsToExpiry = rhs.m_yearsToExpiry;
            m_riskFreeRate = rhs.m_riskFreeRate;
            m_LLRiskFreeRate = rhs.m_LLRiskFreeRate;
            m_foreignRiskFreeRate = rhs.m_foreignRiskFreeRate;
            m_LLForeignRiskFreeRate = rhs.m_LLForeignRiskFreeRate;
            m_dividends = rhs.m_dividends;
            m_theoreticalDividends = rhs.m_theoreticalDividends;
            m_numSteps = rhs.m_numSteps;
            m_upperBarrier = rhs.m_upperBarrier;
            m_lowerBarrier = rhs.m_lowerBarrier;
            m_barrierRebate = rhs.m_barrierRebate;
            m_windowStartDate = rhs.m_windowStartDate;
            m_windowEndDate = rhs.m_windowEndDate;
            m_barrierKIO = rhs.m_barrierKIO;
            m_barrierActive = rhs.m_barrierActive;
            m_barrierForeignDomestic = rhs.m_barrierForeignDomestic;
            m_deltaConvention = rhs.m_deltaConvention;
            m_premiumConvention = rhs.m_premiumConvention;
            m_exoticAlive = rhs.m_exoticAlive;
            m_vannaVolgaAtmVolatility = rhs.m_vannaVolgaAtmVolatility;
            m_vannaVolgaRR25Volatility = rhs.m_vannaVolgaRR25Volatility;
            m_vannaVolgaBF25Volatility = rhs.m_vannaVolgaBF25Volatility;
            m_vannaVolgaPut25Volatility = rhs.m_vannaVolgaPut25Volatility;
            m_vannaVolgaCall25Volatility = rhs.m_vannaVolgaCall25Volatility;
            CopyResults(rhs);
            m_calcEnabled = rhs.m_calcEnabled;
        }

        private void CopyResults(OptionCalc rhs)
        {
            Price = rhs.Price; Delta = rhs.Delta; Gamma = rhs.Gamma; Theta = rhs.Theta; Vega = rhs.Vega; Rho = rhs.Rho;
            Vanna = rhs.Vanna; Charm = rhs.Charm; Speed = rhs.Speed; Zomma = rhs.Zomma; Color = rhs.Color;
            Veta = rhs.Veta; Vomma = rhs.Vomma; Ultima = rhs.Ultima;
        }

        // results
        public double Price { get; set; }
        public double Delta { get; set; }
        public double Gamma { get; set; }
        public double Theta { get; set; }
        public double Vega { get; set; }
        public double Rho { get; set; }
        public double Vanna { get; set; }
        public double Charm { get; set; }
        public double Speed { get; set; }
        public double Zomma { get; set; }
        public double Color { get; set; }
        public double Veta { get; set; }
        public double Vomma { get; set; }
        public double Ultima { get; set; }

        // identity
        public OptionClass Class { get => m_class; set => m_class = value; }
        public OptionSeries Series { get => m_series; set => m_series = value; }
        public OptionCalcMethod Method { get => m_method; set => m_method = value; }
        public bool FutureOption { get => m_futureOption; set => m_futureOption = value; }
        public bool Exotic { get => m_exotic; set => m_exotic = value; }
        public ExoticType ExoticType { get => m_exoticType; set => m_exoticType = value; }
        public virtual bool IsFX => false;

        /// <summary>
        /// While false, input changes only store the value; turning it on recalculates once.
        /// </summary>
        public bool CalcEnabled
        {
            get => m_calcEnabled;
            set
            {
                m_calcEnabled = value;
                if (value)
                    Calculate();
            }
        }

        // inputs
        public double UnderlyingPrice { get => m_underlyingPrice; set { m_underlyingPrice = value; Calculate(); } }
        public double Strike { get => m_strike; set { m_strike = value; Calculate(); } }

        /// <summary>Annual volatility in percent (25 means 25%).</summary>
        public double Volatility { get => m_volatility; set => SetVolatility(value, false); }

        public DateTime AnalysisDate { get => m_analysisDate; set { m_analysisDate = value; Calculate(); } }
        public DateTime ExpiryDate { get => m_expiryDate; set { m_expiryDate = value; Calculate(); } }
        public double YearsToExpiry => m_yearsToExpiry;
        /// <summary>The price per year to expiry (the price itself once expired).</summary>
        public double YearlyPrice => m_yearsToExpiry > 0.0 ? Price / m_yearsToExpiry : Price;

        /// <summary>
        /// The value at the given underlying price and analysis date of the given units, each paying the given
        /// payout: the calculator prices one unit of payout.
        /// </summary>
        public double CalculatePrice(double underlyingPrice, double units, DateTime analysisDate, double payout)
        {
            CalcEnabled = false;
            UnderlyingPrice = underlyingPrice;
            AnalysisDate = analysisDate;
            CalcEnabled = true;
            return Price * units * payout;
        }

        /// <summary>The year fractions count calendar days over a 365-day year.</summary>
        public DayCountConvention DayCountConvention => DayCountConvention.ACT_365;

        /// <summary>Domestic risk-free rate in percent.</summary>
        public double RiskFreeRate
        {
            get => m_riskFreeRate;
            set { m_riskFreeRate = value; m_LLRiskFreeRate = value * 0.01; Calculate(); }
        }

        /// <summary>Foreign risk-free rate (or dividend yield) in percent.</summary>
        public double ForeignRiskFreeRate
        {
            get => m_foreignRiskFreeRate;
            set { m_foreignRiskFreeRate = value; m_LLForeignRiskFreeRate = value * 0.01; Calculate(); }
        }

        public Dividends Dividends { get => m_dividends; set { m_dividends = value; Calculate(); } }
        public double TheoreticalDividends { get => m_theoreticalDividends; set { m_theoreticalDividends = value; Calculate(); } }
        public int NumSteps { get => m_numSteps; set { m_numSteps = value; Calculate(); } }

        public virtual double UpperBarrier { get => m_upperBarrier; set { m_upperBarrier = value; Calculate(); } }
        public virtual double LowerBarrier { get => m_lowerBarrier; set { m_lowerBarrier = value; Calculate(); } }
        public double BarrierRebate { get => m_barrierRebate; set { m_barrierRebate = value; Calculate(); } }
        public virtual DateTime WindowStartDate { get => m_windowStartDate; set { m_windowStartDate = value; Calculate(); } }
        public virtual DateTime WindowEndDate { get => m_windowEndDate; set { m_windowEndDate = value; Calculate(); } }
        public virtual bool UseSimulatedGreeks { get => false; set { } }
        public BarrierKnockInOutEnum BarrierKIO { get => m_barrierKIO; set { m_barrierKIO = value; Calculate(); } }
        public KnockOutTypeEnum BarrierKnockOutType { get; set; }
        public BarrierActiveEnum BarrierActive { get => m_barrierActive; set { m_barrierActive = value; Calculate(); } }
        public FXPaymentForeignDomesticEnum BarrierForeignDomestic { get => m_barrierForeignDomestic; set { m_barrierForeignDomestic = value; Calculate(); } }
        public FXDeltaConvention DeltaConvention { get => m_deltaConvention; set { m_deltaConvention = value; Calculate(); } }
        public FXPremiumConvention PremiumConvention { get => m_premiumConvention; set { m_premiumConvention = value; Calculate(); } }

        /// <summary>
        /// Stores the volatility (percent) and recalculates, unless keepPrice asks to leave the
        /// last results as they are.
        /// </summary>
        public void SetVolatility(double volatility, bool keepPrice)
        {
            m_volatility = volatility;
            if (!keepPrice)
                Calculate();
        }

        /// <summary>
        /// The greeks per 1% move of the underlying at the given price: delta as the value change,
        /// gamma as the change of that delta; theta, vega and rho as they stand (per day and per
        /// point).
        /// </summary>
        public void CalculatePercentGreeks(double underlyingPrice, out double delta, out double gamma, out double theta, out double vega, out double rho)
        {
            delta = Delta * underlyingPrice * 0.01;
            gamma = Gamma * underlyingPrice * underlyingPrice * 0.0001;
            theta = Theta;
            vega = Vega;
            rho = Rho;
        }

        public void GetPercentGreeks(double underlyingPrice, ref double delta, ref double gamma, ref double theta, ref double vega, ref double rho)
        {
            CalculatePercentGreeks(underlyingPrice, out delta, out gamma, out theta, out vega, out rho);
        }

        /// <summary>
        /// Prices the option for the current inputs; on or after expiry the price is the payoff
        /// and the greeks are zero.
        /// </summary>
        public bool Calculate()
        {
            if (!m_calcEnabled)
                return false;
            m_yearsToExpiry = (m_expiryDate - m_analysisDate).TotalDays / 365.0;
            if (m_yearsToExpiry <= 0.0)
            {
                m_yearsToExpiry = 0.0;
                Price = GetPayoffAtExpiry(m_underlyingPrice);
                Delta = Gamma = Theta = Vega = Rho = Vanna = Charm = Speed = Zomma = Color = Veta = Vomma = Ultima = 0.0;
                return true;
            }
            bool result = CalculateMethod();
            CalculateTimeValue();
            return result;
        }

        /// <summary>Price less the intrinsic value (the payoff at expiry at today's spot).</summary>
        public double TimeValue { get; protected set; }

        /// <summary>The underlying price at which the option pays back its price at expiry.</summary>
        public double BreakEvenPoint => m_series == OptionSeries.PUT ? m_strike - Price : m_strike + Price;

        protected virtual void CalculateTimeValue()
        {
            TimeValue = Price - GetPayoffAtExpiry(m_underlyingPrice);
        }

        protected abstract bool CalculateMethod();

        public abstract OptionCalc CreateCopy();

        public OptionCalc Clone()
        {
            return CreateCopy();
        }

        public abstract double GetPayoffAtExpiry(double underlyingPrice);

        /// <summary>
        /// Price curve on numSteps points from xMin (step (xMax - xMin) / numSteps) at analysisDate;
        /// null for fewer than one step.
        /// </summary>
        public virtual double[] GetPayoff(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            if (numSteps < 1)
                return null;
            double[] payoff = new double[numSteps];
            double step = (xMax - xMin) / numSteps;
            using (OptionCalc calc = CreateCopy())
            {
                calc.CalcEnabled = false;
                calc.m_analysisDate = analysisDate;
                for (int i = 0; i < numSteps; i++)
                {
                    calc.m_underlyingPrice = xMin + i * step;
                    calc.CalcEnabled = true;
                    payoff[i] = calc.Price;
                    calc.m_calcEnabled = false;
                }
            }
            return payoff;
        }

        /// <summary>
        /// Curves on one grid of numSteps points from xMin: the payoff at expiry (or the price at
        /// expiryDate when that is before ExpiryDate), the price at atNowDate and at
        /// montecarloDate, and the greeks at atNowDate. Null for fewer than one step or an empty
        /// range.
        /// </summary>
        public virtual PayoffData GetPayoffData(double xMin, double xMax, int numSteps, DateTime expiryDate, DateTime atNowDate, DateTime montecarloDate)
        {
            if (numSteps < 1 || Math.Abs(xMax - xMin) < double.Epsilon)
                return null;
            if (xMin > xMax)
            {
                double tmp = xMin;
                xMin = xMax;
                xMax = tmp;
            }
            PayoffData pd = new PayoffData() { XMin = xMin, XMax = xMax, NumPoints = numSteps, AtNowAnalysisDate = atNowDate, AtExpiryAnalysisDate = expiryDate, AtMontecarloAnalysisDate = montecarloDate };
            using (OptionCalc calc = CreateCopy())
            {
                for (int i = 0; i < numSteps; i++)
                {
                    double x = xMin + i * pd.Step;
                    calc.m_calcEnabled = false;
                    calc.m_underlyingPrice = x;
                    calc.m_analysisDate = expiryDate;
                    calc.CalcEnabled = true;
                    pd.AtExpiry[i] = expiryDate >= ExpiryDate ? GetPayoffAtExpiry(x) : calc.Price;
                    calc.m_calcEnabled = false;
                    calc.m_analysisDate = montecarloDate;
                    calc.CalcEnabled = true;
                    pd.AtMontecarlo[i] = calc.Price;
                    calc.m_calcEnabled = false;
                    calc.m_analysisDate = atNowDate;
                    calc.CalcEnabled = true;
                    pd.AtNow[i] = calc.Price;
                    pd.DeltaCurve[i] = calc.Delta;
                    pd.GammaCurve[i] = calc.Gamma;
                    pd.VegaCurve[i] = calc.Vega;
                    pd.ThetaCurve[i] = calc.Theta;
                    pd.RhoCurve[i] = calc.Rho;
                }
            }
            return pd;
        }

        /// <summary>
        /// Implied volatility in percent: bisection on the price between the given bounds (or
        /// MIN_VOLATILITY_VALUE and MAX_VOLATILITY_VALUE), to a price tolerance of
        /// 10^(-Precision-2). Stores it when AutoSet is true.
        /// </summary>
        public virtual double CalculateVolatility(double TargetPrice, bool AutoSet, int Precision, double minVolatility, double maxVolatility, double underlyingVolatility)
        {
            double prec = Math.Pow(10.0, -Precision - 2);
            double lo = minVolatility > 0.0 ? minVolatility : MIN_VOLATILITY_VALUE;
            double hi = maxVolatility > lo ? maxVolatility : MAX_VOLATILITY_VALUE;
            double result = lo;
            using (OptionCalc calc = CreateCopy())
            {
                calc.m_calcEnabled = true;
                calc.SetVolatility(lo, false);
                double priceLo = calc.Price;
                calc.SetVolatility(hi, false);
                double priceHi = calc.Price;
                if (TargetPrice <= priceLo)
                    result = lo;
                else if (TargetPrice >= priceHi)
                    result = hi;
                else
                {
                    for (int i = 0; i < 200; i++)
                    {
                        result = 0.5 * (lo + hi);
                        calc.SetVolatility(result, false);
                        double diff = calc.Price - TargetPrice;
                        if (Math.Abs(diff) < prec)
                            break;
                        if (diff > 0.0)
                            hi = result;
                        else
                            lo = result;
                    }
                }
            }
            if (AutoSet)
                SetVolatility(result, false);
            return result;
        }

        /// <summary>Steps used by the tree and grid methods: the set count, or DEFAULT_NUM_STEPS when none is set.</summary>
        public static int CALC_STEPS(int numSteps)
        {
            return numSteps > 0 ? numSteps : DEFAULT_NUM_STEPS;
        }

        // serialization: each calculator writes its own magic number, then the common state
        internal virtual void SaveBinaryWriter(BinaryWriter bw)
        {
            SaveBinaryWriter(bw, 0);
        }

        protected void SaveBinaryWriter(BinaryWriter bw, int magicNumber)
        {
            bw.Write(magicNumber);
            bw.Write(m_futureOption);
            bw.Write(m_underlyingPrice);
            bw.Write(m_strike);
            bw.Write(m_volatility);
            bw.Write(m_analysisDate.ToBinary());
            bw.Write(m_expiryDate.ToBinary());
            bw.Write(m_riskFreeRate);
            bw.Write(m_foreignRiskFreeRate);
            bw.Write(m_theoreticalDividends);
            bw.Write(m_numSteps);
            bw.Write(m_upperBarrier);
            bw.Write(m_lowerBarrier);
            bw.Write(m_barrierRebate);
            bw.Write(m_windowStartDate.ToBinary());
            bw.Write(m_windowEndDate.ToBinary());
        }

        public virtual void Dispose()
        {
        }
    }
}
