/*
 * Builds price and greek curves for FX barrier options over a range of spot prices, plus a
 * closed-form set of barrier greeks from a mirrored-spot method. GetPayoff and GetPayoffData both
 * validate and order the range, then step the spot across it. At each step they read prices either
 * from an intrinsic payoff at expiry or from clones made by GetVanillaEuropeanOption. Each clone
 * is set up by turning CalcEnabled off, changing the analysis date, then setting a spot and
 * turning CalcEnabled back on before reading Price. The vanna-volga ratio and flags are copied
 * into every clone, so clones price consistently with the original.
 */
using System;
using calneVo;
using renlaVel;
using DataFeed;
using OptionPricing;


#region Internal Classes

namespace elbeRen.FX.Barrier
{ 
    /// <summary>
    /// Abstract base for FX barrier calculators; concrete subclasses must expose a public
    /// constructor taking an instance of their own type, because GetVanillaEuropeanOption clones
    /// through Activator.CreateInstance with this as the only argument.
    /// </summary>
    public abstract class FXOptionCalcBarrier : OptionCalc
    {
        #region Constructors
    
        protected FXOptionCalcBarrier()
        {
        }


        /// <summary>
        /// Copy constructor used for cloning; the base copies its own state first, and a null
        /// source leaves the vanna-volga fields at their defaults.
        /// </summary>
        protected FXOptionCalcBarrier(FXOptionCalcBarrier rhs)
            :base(rhs)
        {
            if (rhs == null)
                return;

            m_vannaVolgaAtmVolatility = rhs.m_vannaVolgaAtmVolatility;
            m_vannaVolgaRR25Volatility = rhs.m_vannaVolgaRR25Volatility;
            m_vannaVolgaBF25Volatility = rhs.m_vannaVolgaBF25Volatility;
            m_vannaVolgaPut25Volatility = rhs.m_vannaVolgaPut25Volatility;
            m_vannaVolgaCall25Volatility = rhs.m_vannaVolgaCall25Volatility;
            m_vvRatio = rhs.m_vvRatio;
            m_useVannaVolga = rhs.m_useVannaVolga;
            m_useSimulatedGreeks = rhs.m_useSimulatedGreeks;
        }
        #endregion Constructors


        #region Public Properties

		/// <summary>
		/// Zero means no ratio has been set yet; readers should go through VannaVolgaRatio or
		/// GetVanillaEuropeanOption, which both treat zero as 1.0.
		/// </summary>
		protected double m_vvRatio;
		
		/// <summary>
		/// Falls back to 1.0 when the stored ratio is exactly zero, so a caller multiplying a price
		/// by it never gets zero from an unset ratio.
		/// </summary>
		public double VannaVolgaRatio 
		{
			get
			{
				if (m_vvRatio != 0.0)
				{
					return m_vvRatio;
				}		
				else
				{
					return 1.0;
				}	
			}
		}
        
        public bool UseVannaVolga
        {
            get { return m_useVannaVolga; }
            set 
            {
                m_useVannaVolga = value;
            }
        }

		/// <summary>
		/// Both flags default to true, and the copy constructor carries them into clones.
		/// </summary>
		protected bool m_useVannaVolga			= true;
		protected bool m_useSimulatedGreeks		= true;
        
		public override bool IsFX
        {
            get
            {   
                {
                    return true;
                }
            }
        }
        #endregion Public Properties

        
        #region Public Function
		
		/// <summary>
		/// Returns numSteps prices sampled from xMin upward in equal steps; any exception, an empty
		/// step count or a zero-width range yields null rather than a partial array.
		/// </summary>
		public override double[] GetPayoff(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{	
			double[] payoff = null;
			
            try
            {
                if (numSteps < 1)
                {
                    return null;
                }

                if (Math.Abs(xMax - xMin) < double.Epsilon)
                {
                    return null;
                }

                // Swapping lets callers pass the bounds in either order; the rest of the method
                // assumes xMin < xMax.
                if (xMin > xMax)
                {
                    double tmp = xMin;
                    xMin = xMax;
                    xMax = tmp;
                }

                payoff = new double[numSteps];

                double x	= xMin;
                // The step divides by numSteps, so the last sample sits one step below xMax: xMin
                // 1.00, xMax 1.20, numSteps 4 gives step 0.05 and points 1.00, 1.05, 1.10, 1.15.
                double step = (xMax - xMin) / (numSteps);

                // On or after expiry no model is needed, so the intrinsic payoff is used and no
                // clone is created.
                if (analysisDate >= ExpiryDate)
                {
                    for (int i = 0; i < numSteps; i++, x += step)
                    {
                        payoff[i] = GetPayoffAtExpiry(x);
                    }

                    return payoff;
                }

                object option = GetVanillaEuropeanOption(xMin, xMax);

                if (option == null)
                {
                    return null;
                }

                // The clone is disposed when the loop finishes; the as-cast is applied to an
                // object that GetVanillaEuropeanOption already returned as FXOptionCalcBarrier.
                using (FXOptionCalcBarrier optFX = option as FXOptionCalcBarrier)
                {
                    // Recalculation is switched off while the analysis date changes, and switched
                    // on again after each spot is set, before Price is read.
                    optFX.CalcEnabled = false;
                    optFX.AnalysisDate = analysisDate;
                    
                    for (int i = 0; i < numSteps; i++, x += step)
                    {
                        // Calcolo del prezzo dell'europea per la analysisDate
                        optFX.UnderlyingPrice = x;
                        optFX.CalcEnabled = true;

                        // Calcolo del prezzo dell'europea stressata
                        payoff[i] = optFX.m_vvRatio * optFX.Price;
                    }
                }
            }
            catch
            {
                payoff = null;
            }

            return payoff;
		} 
		
        /// <summary>
        /// Fills a PayoffData with at-now prices and greeks, an at-expiry curve and a Monte Carlo
        /// date curve over the same grid; returns null on bad input, on any exception, or when a
        /// needed clone could not be built.
        /// </summary>
        public override PayoffData GetPayoffData(double xMin, double xMax, int numSteps, DateTime expiryDate, DateTime atNowDate, DateTime montecarloDate)
		{
            PayoffData pd = null;

            try
            {
                if (numSteps < 1)
                {
                    return null;
                }

                if (Math.Abs(xMax - xMin) < double.Epsilon)
                {
                    return null;
                }

                if (xMin > xMax)
                {
                    double tmp = xMin;
                    xMin = xMax;
                    xMax = tmp;
                }

                pd = new PayoffData()
                {
                    XMin = xMin,
                    XMax = xMax,
                    NumPoints = numSteps,
                    AtNowAnalysisDate = atNowDate,
                    AtExpiryAnalysisDate = expiryDate,
                    AtMontecarloAnalysisDate = montecarloDate
                };

                // The step comes from PayoffData so the three curves share one grid with the XMin,
                // XMax and NumPoints just stored.
                double step     = pd.Step;
                // Set when a clone is missing; pd is still filled as far as possible but discarded
                // at the end.
                bool failed     = false;

                FXOptionCalcBarrier optAtNow = GetVanillaEuropeanOption(xMin, xMax);

                // Calcolo del payoff all'Expiry
                using (FXOptionCalcBarrier optEuroAtExpiry = expiryDate < ExpiryDate ? GetVanillaEuropeanOption(xMin, xMax) : null)            
                {
                    if (expiryDate < ExpiryDate)
                    {
                        if (optEuroAtExpiry != null)
                        {
                            optEuroAtExpiry.CalcEnabled = false;
                            optEuroAtExpiry.AnalysisDate = expiryDate;
                        }
                        else
                        {
                            failed = true;
                        }
                    }

                    if (optAtNow != null)
                    {
                        using (optAtNow)
                        {
                            optAtNow.CalcEnabled = false;
                            optAtNow.AnalysisDate = atNowDate;

                            double x = xMin;

                            for (int i = 0; i < numSteps; i++, x += step)
                            {
                                optAtNow.UnderlyingPrice = x;
                                optAtNow.CalcEnabled = true;

                                // salvo il payoff std
                                pd.AtNow[i] = optAtNow.Price;

                                // salvo le greche std
                                pd.DeltaCurve[i] = optAtNow.Delta;
                                pd.GammaCurve[i] = optAtNow.Gamma;
                                pd.ThetaCurve[i] = optAtNow.Theta;
                                pd.VegaCurve[i] = optAtNow.Vega;
                                pd.RhoCurve[i] = optAtNow.Rho;                                    

                                // Chosen per point: an expiry date on or after ExpiryDate uses the
                                // intrinsic payoff, and an earlier date prices the second clone at
                                // that date.
                                if (expiryDate >= ExpiryDate)
                                {
                                    pd.AtExpiry[i] = GetPayoffAtExpiry(x);
                                }
                                else if (optEuroAtExpiry != null)
                                {
                                    // Calcolo dell'europea per la analysisDate
                                    optEuroAtExpiry.UnderlyingPrice = x;
                                    optEuroAtExpiry.CalcEnabled = true;

                                    // salvo il payoff della vanilla
                                    pd.AtExpiry[i] = optEuroAtExpiry.Price;
                                }
                            }
                        }
                    }
                    else
                    {
                        failed = true;
                    }
                }

                // Reuses an existing curve when the Monte Carlo date matches one already computed.
                // MinValue, MaxValue or a year before 1970 are also treated as "now", so no
                // separate pricing run happens for those.
                if (montecarloDate == expiryDate)
                {
                    Array.Copy(pd.AtExpiry, pd.AtMontecarlo, pd.NumPoints);
                }
                else if (montecarloDate == atNowDate
                    || montecarloDate == DateTime.MinValue
                    || montecarloDate == DateTime.MaxValue
                    || montecarloDate.Year < 1970)
                {
                    // Se montecarloDate == atNowDate devo riutilizzare i dati dell'atNowDate
                    Array.Copy(pd.AtNow, pd.AtMontecarlo, pd.NumPoints);
                }
                else
                {
                    double x = xMin;

                    // Calcolo del payoff montecarlo
                    using (OptionCalc optMontecarlo = CreateCopy() as OptionCalc)
                    {
                        optMontecarlo.CalcEnabled = false;
                        optMontecarlo.AnalysisDate = montecarloDate;

                        for (int i = 0; i < numSteps; i++, x += step)
                        {
                            optMontecarlo.UnderlyingPrice = x;
                            optMontecarlo.CalcEnabled = true;

                            // salvo il payoff montecarlo
                            pd.AtMontecarlo[i] = optMontecarlo.Price;
                        }
                    }
                }

                if (failed)
                {
                    pd = null;
                }
            }
            catch
            {
                pd = null;
            }

            return pd;
        }
		#endregion Public Function
		
        
        #region Private/Protected Methods

		/// <summary>
		/// Clones this option by reflection. When the clone's ratio is still zero, it forces
		/// vanna-volga on and seeds a zero spot with the range midpoint (1.0 and 1.2 give 1.1). It
		/// then enables calculation and replaces a ratio failing IsValidPrice with 1.0.
		/// </summary>
		FXOptionCalcBarrier GetVanillaEuropeanOption(double v, double x)
		{
            // Create an option identical to this, used to get the VV ratio 
            OptionCalc opt = Activator.CreateInstance(GetType(), new object[] { this }) as FXOptionCalcBarrier;

            if (opt == null)
                return null;

            if ((opt as FXOptionCalcBarrier).m_vvRatio == 0.0)
            {
                (opt as FXOptionCalcBarrier).m_useVannaVolga = true;

                if ((opt as FXOptionCalcBarrier).UnderlyingPrice == 0.0)
                    (opt as FXOptionCalcBarrier).UnderlyingPrice = (v + x) * 0.5;

                (opt as FXOptionCalcBarrier).CalcEnabled = true; 
            }

            if (!((opt as FXOptionCalcBarrier).m_vvRatio).IsValidPrice())
                (opt as FXOptionCalcBarrier).m_vvRatio = 1.0;

			return opt as FXOptionCalcBarrier;			
		}
		

        /*
         * Smile-consistent-pricing-of-barrier-options-in-fx-markets-zhang.pdf
         * A smile-consistent method for pricing vanilla and barrier options in the FOREX market
         */
        protected void CalculateGreeks(
            double barrier, 
            out double delta, 
            out double gamma,
            out double theta,
            out double vega, 
            out double rho)
        {
            // reset
            rho = vega = theta = gamma = delta = 0.0;

            // A zero spot would divide by zero in m and beta, and a zero volatility would divide
            // by zero in the exponent 2μ/σ².
            if (UnderlyingPrice == 0.0 ||
                m_series == OptionSeries.None ||
                Volatility == 0.0)
            {
                return;
            }

            // Zhang Paper
            double m		    = barrier * barrier / UnderlyingPrice;
            // Volatility is held in percent, so 10 becomes 0.10.
            double v		    = Volatility * 0.01;

            double mu			= Zhang_V();
            double betaZhang	= Math.Pow(barrier / UnderlyingPrice, 2.0 * mu / (v * v));
            double spotVar		= UnderlyingPrice * v * v;
            // Alpha is 2μ/(S σ²), the term from differentiating beta with respect to spot; delta
            // and gamma apply it through the product rule.
            double alphaZhang	= 2.0 * mu / spotVar;

            double cpFlag		= m_series == OptionSeries.Call ? 1.0 : -1.0;

            double price		= 0.0;
            double vanillaDelta	= 0.0;
            double vanillaGamma	= 0.0;
            double vanillaTheta	= 0.0;
            double vanillaVega	= 0.0;
            double vanillaRho	= 0.0;

            if (m_series == OptionSeries.Call)
            {
                BlackScholesPricing.ComputeCallGreeks(
                    m,
                    Strike,
                    m_yearsToExpiry,
                    m_LLRiskFreeRate,
                    v,
                    out price,
                    out vanillaDelta,
                    out vanillaGamma,
                    out vanillaVega,
                    out vanillaTheta,
                    out vanillaRho);
            }
            else
            {
                BlackScholesPricing.ComputePutGreeks(
                    m,
                    Strike,
                    m_yearsToExpiry,
                    m_LLRiskFreeRate,
                    v,
                    out price,
                    out vanillaDelta,
                    out vanillaGamma,
                    out vanillaVega,
                    out vanillaTheta,
                    out vanillaRho);
            }

            delta = betaZhang * (vanillaDelta - alphaZhang * price);

            gamma = betaZhang * (2.0 * mu * (2.0 * mu + v * v) / (spotVar * spotVar) * price + vanillaGamma
                                 - 4.0 * mu / spotVar * vanillaDelta);

            vega = betaZhang * (vanillaVega - 4.0 * m_LLRiskFreeRate / (v * v * v) * price * Math.Log(barrier / UnderlyingPrice));

            rho = betaZhang * m_yearsToExpiry * cpFlag * Math.Exp(-m_LLRiskFreeRate * m_yearsToExpiry) * Strike
                  * NormalDistribution.NormalCumulativeDistribution(cpFlag * vanillaDelta);

            theta = betaZhang * vanillaTheta;

            // Knock-out values come from knock-in values by parity: vanilla minus knock-in for
            // each greek.
            if (m_barrierKIO == BarrierKnockInOutEnum.KnockOut)
            {
                // The vanilla greeks for the parity are those at the actual spot, not the mirrored one.
                if (m_series == OptionSeries.Call)
                    BlackScholesPricing.ComputeCallGreeks(UnderlyingPrice, Strike, m_yearsToExpiry, m_LLRiskFreeRate, v, out _, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho);
                else
                    BlackScholesPricing.ComputePutGreeks(UnderlyingPrice, Strike, m_yearsToExpiry, m_LLRiskFreeRate, v, out _, out vanillaDelta, out vanillaGamma, out vanillaVega, out vanillaTheta, out vanillaRho);

                delta = vanillaDelta - delta;
                gamma = vanillaGamma - gamma;
                theta = vanillaTheta - theta;
                vega = vanillaVega - vega;
                rho = vanillaRho - rho;
            }
        }


        /// <summary>
        /// Drift of the log spot, r_d − r_f − σ²/2; for example, rates 0.03 and 0.01 with
        /// volatility 10 give 0.02 − 0.005 = 0.015.
        /// </summary>
        protected double Zhang_V()
        {
            double v = Volatility * 0.01;
            return (m_LLRiskFreeRate - m_LLForeignRiskFreeRate - v * v * 0.5);
        }

        /// <summary>
        /// A Black-Scholes style d term, (ln(A/B) + v·T)/volT. It returns 0 when B or volT is near
        /// zero, or when A/B is not positive, which also covers NaN through the negated comparison.
        /// For example, A 1.1, B 1.0, v 0.015, T 1 and volT 0.1 give about (0.0953 + 0.015)/0.1 ≈
        /// 1.10.
        /// </summary>
        protected double Zhang_DBS(double A, double B, double v, double volT)
        {
            if (Math.Abs(B) < double.Epsilon || Math.Abs(volT) < double.Epsilon)
            {
                return 0.0;
            }

            if (!(A / B > double.Epsilon))
            {
                return 0.0;
            }

            return ((Math.Log(A / B) + v * m_yearsToExpiry) / volT);
        }

        /// <summary>
        /// Static read-only table of 28 rows, each a pair of values from −1, 0 and 1, shared by all
        /// instances.
        /// </summary>
        private static readonly int[,] ToSign =
        { 
            { 1,  0}, { -1,  0 }, {  1,  0}, { -1,  0}, {  1, -1 }, { -1,  1}, {  1, -1 }, {-1,  1}, { 1,  1 }, {-1, -1 },
            { 1,  1}, { -1, -1 }, {  1,  1}, { -1,  1}, {  1,  1 }, {-1,  1}, {  1, -1 }, {-1, -1}, { 1, -1 }, {-1, -1 },
            { 1,  1}, { -1,  1 }, {  1,  1}, { -1, -1}, {  1, -1 }, {-1, -1}, {  1, -1 }, {-1, -1}
        };
    
        #endregion Private/Protected Methods
    }
}
#endregion Internal Classes
