/*
 * Samples one option Greek (vega, rho, vanna, charm or speed) at evenly spaced underlying prices
 * and returns the values as an array, each scaled by prop_PositionMultiplier. All five methods
 * share the same steps. A disposed option or a step count below one gives null. No trades, or zero
 * quantity, gives an all-zero array. Otherwise a calculator from CreateOptionCalcCopy is fixed to
 * the analysis date, moved through the prices and disposed in a finally block.
 */
using System;

using elbeRen;

namespace galdaLio.Options
{
	public partial class Option : Security
	{
		#region Greeks analysis

        #region Curve Greeks

		/// <summary>
		/// Vega curve; the other four methods repeat this code and differ only in which Greek
		/// property is read.
		/// </summary>
		public override double[] GetCurveVega(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			double[] res;

			// Null here signals an unusable option, which is different from the all-zero array
			// returned for an empty position.
			if (IsDisposed)
				return null;

			if (numSteps < 1) return null;
			res = new double[numSteps];

			// An empty or missing position still yields numSteps entries, so callers can plot a
			// flat zero line.
			if (m_trades == null || m_trades.Quantity == 0)
			{
				Array.Clear(res, 0, numSteps);
				return res;
			}

			// The range is split into numSteps intervals starting at xMin. For example, xMin 100,
			// xMax 110 and numSteps 5 give a step of 2 and prices 100, 102, 104, 106 and 108, so
			// xMax itself is never sampled.
			double l_step = (xMax - xMin) / numSteps;
			double l_curUnderPrice = xMin;
			OptionCalc l_elbeRen = CreateOptionCalcCopy();
			int n1;

			try
			{
				// The analysis date is set once, with calculation off, and holds for every point
				// in the sweep.
				l_elbeRen.CalcEnabled = false;
				l_elbeRen.AnalysisDate = analysisDate;
				for (n1 = 0; n1 < numSteps; n1++)
				{
					l_elbeRen.CalcEnabled = false;
					// The price is changed while CalcEnabled is false, and the Greek is read only
					// after it is switched back on.
					l_elbeRen.UnderlyingPrice = l_curUnderPrice;
					l_elbeRen.CalcEnabled = true;
					res[n1] = l_elbeRen.Vega * prop_PositionMultiplier;
					// The next price comes from adding the step repeatedly rather than from xMin +
					// n1 * step, so later points can carry small floating-point drift.
					l_curUnderPrice += l_step;
				}
			}
			finally
			{
				// Disposal runs even if reading a Greek throws; the null-conditional also covers a
				// null copy.
				l_elbeRen?.Dispose();
			}
			return res;
		}
		/// <summary>
		/// Rho curve, sampled over the same price grid as vega.
		/// </summary>
		public override double[] GetCurveRho(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			double[] res;
			if (IsDisposed)
				return null;

			if (numSteps < 1) return null;
			res = new double[numSteps];

			if (m_trades == null || m_trades.Quantity == 0)
			{
				Array.Clear(res, 0, numSteps);
				return res;
			}

			double l_step = (xMax - xMin) / numSteps;
			double l_curUnderPrice = xMin;
			OptionCalc l_elbeRen = CreateOptionCalcCopy();
			int n1;
			try
			{
				l_elbeRen.CalcEnabled = false;
				l_elbeRen.AnalysisDate = analysisDate;
				for (n1 = 0; n1 < numSteps; n1++)
				{
					l_elbeRen.CalcEnabled = false;
					l_elbeRen.UnderlyingPrice = l_curUnderPrice;
					l_elbeRen.CalcEnabled = true;
					// Rho is scaled per point by the same position multiplier.
					res[n1] = l_elbeRen.Rho * prop_PositionMultiplier;
					l_curUnderPrice += l_step;
				}
			}
			finally
			{
				l_elbeRen?.Dispose();
			}
			return res;
		}

        /// <summary>
        /// Vanna curve over the same price grid.
        /// </summary>
        public override double[] GetCurveVanna(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            double[] res;
            if (IsDisposed)
                return null;

            if (numSteps < 1) return null;
            res = new double[numSteps];

            if (m_trades == null || m_trades.Quantity == 0)
            {
                Array.Clear(res, 0, numSteps);
                return res;
            }

            double l_step = (xMax - xMin) / numSteps;
            double l_curUnderPrice = xMin;
            OptionCalc l_elbeRen = CreateOptionCalcCopy();
            int n1;
            try
            {
                l_elbeRen.CalcEnabled = false;
                l_elbeRen.AnalysisDate = analysisDate;
                for (n1 = 0; n1 < numSteps; n1++)
                {
                    l_elbeRen.CalcEnabled = false;
                    l_elbeRen.UnderlyingPrice = l_curUnderPrice;
                    l_elbeRen.CalcEnabled = true;
                    res[n1] = l_elbeRen.Vanna * prop_PositionMultiplier;
                    l_curUnderPrice += l_step;
                }
            }
            finally
            {
                l_elbeRen?.Dispose();
            }
            return res;
        }

        /// <summary>
        /// Charm curve; the analysis date stays fixed, and only the underlying price varies.
        /// </summary>
        public override double[] GetCurveCharm(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            double[] res;
            if (IsDisposed)
                return null;

            if (numSteps < 1) return null;
            res = new double[numSteps];

            if (m_trades == null || m_trades.Quantity == 0)
            {
                Array.Clear(res, 0, numSteps);
                return res;
            }

            double l_step = (xMax - xMin) / numSteps;
            double l_curUnderPrice = xMin;
            OptionCalc l_elbeRen = CreateOptionCalcCopy();
            int n1;
            try
            {
                l_elbeRen.CalcEnabled = false;
                l_elbeRen.AnalysisDate = analysisDate;
                for (n1 = 0; n1 < numSteps; n1++)
                {
                    l_elbeRen.CalcEnabled = false;
                    l_elbeRen.UnderlyingPrice = l_curUnderPrice;
                    l_elbeRen.CalcEnabled = true;
                    res[n1] = l_elbeRen.Charm * prop_PositionMultiplier;
                    l_curUnderPrice += l_step;
                }
            }
            finally
            {
                l_elbeRen?.Dispose();
            }
            return res;
        }

        /// <summary>
        /// Speed curve over the same price grid.
        /// </summary>
        public override double[] GetCurveSpeed(double xMin, double xMax, int numSteps, DateTime analysisDate)
        {
            double[] res;
            if (IsDisposed)
                return null;

            if (numSteps < 1) return null;
            res = new double[numSteps];

            if (m_trades == null || m_trades.Quantity == 0)
            {
                Array.Clear(res, 0, numSteps);
                return res;
            }

            double l_step = (xMax - xMin) / numSteps;
            double l_curUnderPrice = xMin;
            OptionCalc l_elbeRen = CreateOptionCalcCopy();
            int n1;
            try
            {
                l_elbeRen.CalcEnabled = false;
                l_elbeRen.AnalysisDate = analysisDate;
                for (n1 = 0; n1 < numSteps; n1++)
                {
                    l_elbeRen.CalcEnabled = false;
                    l_elbeRen.UnderlyingPrice = l_curUnderPrice;
                    l_elbeRen.CalcEnabled = true;
                    // Each speed value is multiplied by prop_PositionMultiplier, as in the other
                    // curves.
                    res[n1] = l_elbeRen.Speed * prop_PositionMultiplier;
                    l_curUnderPrice += l_step;
                }
            }
            finally
            {
                l_elbeRen?.Dispose();
            }
            return res;
        }

        #endregion
        #endregion

    }
}
