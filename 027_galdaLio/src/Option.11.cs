/*
 * Builds per-position sensitivity curves for an option by sweeping the forward or spot level
 * across a range and recording one Greek at each point. Every GetCurve method follows the same
 * path: it checks the instance and inputs, creates its own OptionCalc copy, sets the analysis date
 * on it once, then steps ForwardOrSpotForScenarios from xMin upward. At each point it reads a
 * single value and scales it by prop_PositionMultiplier. The copy is disposed in a finally block,
 * so no calc object outlives the call.
 */
using System;
using System.Xml.Serialization;
using galdaLio.Resources;
using galdaLio.Underlyings;
using renlaVel;
using elbeRen;
using calneVo;
using beeSettings.UnderlyingTypes;

namespace galdaLio
{
	public partial class Option : Security
	{
		// Get vega curve 
		public override double[] GetCurveVega(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			// A disposed option yields null, not an array, and so does a numSteps below one;
			// callers must check for null before indexing.
			if(this.IsDisposed)
			{
				return null;
			}

			if(numSteps < 1)
			{
				return null;
			}

			double[] retArr = new double[numSteps];

			// With no trades this method returns null. With trades of zero quantity it returns a
			// zero-filled array of length numSteps, so the curve is flat instead of missing.
			if(m_trades == null)
			{
				return null;
			}

			if(m_trades.Quantity == 0)
			{
				return new double[numSteps];
			}

			// The grid starts at xMin and never reaches xMax: with xMin 90, xMax 110 and numSteps
			// 4, step is 5 and the points are 90, 95, 100, 105. If xMax is below xMin, step is
			// negative and the sweep runs downward.
			double step = (xMax - xMin)/(double)numSteps;

			double optionPosValue = xMin;

			// This method creates the calc object and owns it. All scenario settings below go to
			// this object, and the finally block disposes it.
			object tmpOptionCalc = this.CreateOptionCalcCopy(true);

			try
			{
					
				(tmpOptionCalc as OptionCalc).Independental = false;

				// The analysis date is set once before the loop, so every point on the curve
				// shares the same analysisDate.
				SecurityTooltip_it.SetAnalysisDate((OptionCalc) tmpOptionCalc, analysisDate, '\u0313', 792);

				int i = 0;

				while(i < numSteps)
				{
					(tmpOptionCalc as OptionCalc).Independental = false;

					((OptionCalc) tmpOptionCalc).ForwardOrSpotForScenarios =  optionPosValue;

					(tmpOptionCalc as OptionCalc).Independental = true;
					// On each pass, ForwardOrSpotForScenarios is written only while Independental
					// is false, and the result is read only after Independental is set back to
					// true. Vega comes from SumSensitivities with two fixed integer arguments
					// instead of from a property.
					retArr[i] = FXOptionEuropeanVanillaCall.SumSensitivities((OptionCalc) tmpOptionCalc, 476, 499) * prop_PositionMultiplier;

					optionPosValue = optionPosValue + step;

					i++;
				}
								
			}
			finally
			{
				// Disposal runs even when a sensitivity call throws partway through the sweep, so
				// a failed curve leaves no calc object behind.
				if(tmpOptionCalc != null)
				{
					(tmpOptionCalc as OptionCalc).Dispose();
				}
			}

			return retArr;
		}

		// Get Rho curve
		public override double[] GetCurveRho(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if(this.IsDisposed)
			{
				return null;
			}

			if(numSteps < 1)
			{
				return null;
			}

			double[] retArr = new double[numSteps];

			// Unlike the vega curve, missing trades here give a zero-filled array, the same as
			// zero quantity.
			if(m_trades == null)
			{
				return new double[numSteps];
			}

			if(m_trades.Quantity == 0)
			{
				return new double[numSteps];
			}

			double step = (xMax - xMin)/(double)numSteps;

			double optionPosValue = xMin;

			object tmpOptionCalc = (OptionCalc)this.CreateOptionCalcCopy(true);

			try
			{
				(tmpOptionCalc as OptionCalc).Independental = false;

				SecurityTooltip_it.SetAnalysisDate((OptionCalc) tmpOptionCalc, analysisDate, '\u02D0', 731);

				int i = 0;

				while(i < numSteps)
				{
					(tmpOptionCalc as OptionCalc).Independental = false;

					((OptionCalc) tmpOptionCalc).ForwardOrSpotForScenarios =  optionPosValue;

					(tmpOptionCalc as OptionCalc).Independental = true;
					// Rho is read from the Rho3 property after the scenario level is set, then
					// scaled to the position.
					retArr[i] = ((OptionCalc) tmpOptionCalc).Rho3 * prop_PositionMultiplier;

					optionPosValue = optionPosValue + step;

					i++;
				}

			}
			finally
			{
				if(tmpOptionCalc != null)
				{
					(tmpOptionCalc as OptionCalc).Dispose();
				}
			}

			return retArr;
		}
		// Get vanna curve 
		public override double[] GetCurveVanna(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if(this.IsDisposed)
			{
				return null;
			}

			if(numSteps < 1)
			{
				return null;
			}

			double[] retArr = new double[numSteps];

			// Missing trades and zero quantity both produce a zero-filled array of length
			// numSteps.
			if(m_trades == null)
			{
				return new double[numSteps];
			}

			if(m_trades.Quantity == 0)
			{
				return new double[numSteps];
			}

			double step = (xMax - xMin)/(double)numSteps;

			double optionPosValue = xMin;

			object tmpOptionCalc = (OptionCalc)this.CreateOptionCalcCopy(true);

			try
			{
				(tmpOptionCalc as OptionCalc).Independental = false;

				SecurityTooltip_it.SetAnalysisDate((OptionCalc) tmpOptionCalc, analysisDate, '\u027F', 628);

				int i = 0;

				while(i < numSteps)
				{
					(tmpOptionCalc as OptionCalc).Independental = false;

					((OptionCalc) tmpOptionCalc).ForwardOrSpotForScenarios =  optionPosValue;

					(tmpOptionCalc as OptionCalc).Independental = true;
					// Each point holds the calc's Vanna at that forward or spot level, scaled by
					// the position multiplier.
					retArr[i] = ((OptionCalc) tmpOptionCalc).Vanna * prop_PositionMultiplier;

					optionPosValue = optionPosValue + step;

					i++;
				}
					
			}
			finally
			{
				if(tmpOptionCalc != null)
				{
					(tmpOptionCalc as OptionCalc).Dispose();
				}
			}

			return retArr;
		}

		// Get charm curve
		public override double[] GetCurveCharm(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if(this.IsDisposed)
			{
				return null;
			}

			if(numSteps < 1)
			{
				return null;
			}

			double[] retArr = new double[numSteps];

			// Missing trades give null here, while zero quantity gives zeros.
			if(m_trades == null)
			{
				return null;
			}

			if(m_trades.Quantity == 0)
			{
				return new double[numSteps];
			}

			double step = (xMax - xMin)/(double)numSteps;

			double optionPosValue = xMin;

			object tmpOptionCalc = (OptionCalc)this.CreateOptionCalcCopy(true);

			try
			{
				(tmpOptionCalc as OptionCalc).Independental = false;

				SecurityTooltip_it.SetAnalysisDate((OptionCalc) tmpOptionCalc, analysisDate, '\u00D2', 217);

				int i = 0;

				while(i < numSteps)
				{
					(tmpOptionCalc as OptionCalc).Independental = false;

					((OptionCalc) tmpOptionCalc).ForwardOrSpotForScenarios =  optionPosValue;

					(tmpOptionCalc as OptionCalc).Independental = true;
					// Charm is taken at each scenario level with the analysis date fixed, so only
					// the forward or spot level varies across the array.
					retArr[i] = ((OptionCalc) tmpOptionCalc).Charm  * prop_PositionMultiplier;

					optionPosValue = optionPosValue + step;

					i++;
				}
					
			}
			finally
			{
				if(tmpOptionCalc != null)
				{
					(tmpOptionCalc as OptionCalc).Dispose();
				}
			}

			return retArr;
		}

		// Get speed curve 
		public override double[] GetCurveSpeed(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if(this.IsDisposed)
			{
				return null;
			}

			if(numSteps < 1)
			{
				return null;
			}

			double[] retArr = new double[numSteps];

			// Missing trades and zero quantity both give a zero-filled array.
			if(m_trades == null)
			{
				return new double[numSteps];
			}

			if(m_trades.Quantity == 0)
			{
				return new double[numSteps];
			}

			double step = (xMax - xMin)/(double)numSteps;

			double optionPosValue = xMin;

			object tmpOptionCalc = this.CreateOptionCalcCopy(true);

			try
			{
					
				(tmpOptionCalc as OptionCalc).Independental = false;

				SecurityTooltip_it.SetAnalysisDate((OptionCalc) tmpOptionCalc, analysisDate, '\u0204', 527);

				int i = 0;

				while(i < numSteps)
				{
					(tmpOptionCalc as OptionCalc).Independental = false;

					((OptionCalc) tmpOptionCalc).ForwardOrSpotForScenarios =  optionPosValue;

					(tmpOptionCalc as OptionCalc).Independental = true;
					// Speed is read per point and scaled like the other curves.
					retArr[i] = ((OptionCalc) tmpOptionCalc).Speed * prop_PositionMultiplier;

					optionPosValue = optionPosValue + step;

					i++;
				}
								
			}
			finally
			{
				if(tmpOptionCalc != null)
				{
					(tmpOptionCalc as OptionCalc).Dispose();
				}
			}

			return retArr;
		}

		//Get zomma curve 
		public override double[] GetCurveZomma(double xMin, double xMax, int numSteps, DateTime analysisDate)
		{
			if(this.IsDisposed)
			{
				return null;
			}

			if(numSteps < 1)
			{
				return null;
			}

			double[] retArr = new double[numSteps];

			// Missing trades give null, as in the vega and charm curves.
			if(m_trades == null)
			{
				return null;
			}

			if(m_trades.Quantity == 0)
			{
				return new double[numSteps];
			}

			double step = (xMax - xMin)/(double)numSteps;

			double optionPosValue = xMin;

			object tmpOptionCalc = (OptionCalc)this.CreateOptionCalcCopy(true);

			try
			{
				(tmpOptionCalc as OptionCalc).Independental = false;

				SecurityTooltip_it.SetAnalysisDate((OptionCalc) tmpOptionCalc, analysisDate, 'S', 88);

				int i = 0;

				while(i < numSteps)
				{
					(tmpOptionCalc as OptionCalc).Independental = false;

					((OptionCalc) tmpOptionCalc).ForwardOrSpotForScenarios =  optionPosValue;

					(tmpOptionCalc as OptionCalc).Independental = true;
					// Like vega, zomma is summed through SumSensitivities with its own pair of
					// fixed integer arguments, then scaled to the position.
					retArr[i] = FXOptionEuropeanVanillaCall.SumSensitivities((OptionCalc) tmpOptionCalc, 149, 165) * prop_PositionMultiplier;

					optionPosValue = optionPosValue + step;

					i++;
				}
					
			}
			finally
			{
				if(tmpOptionCalc != null)
				{
					(tmpOptionCalc as OptionCalc).Dispose();
				}
			}

			// Index i of the result corresponds to the level xMin plus i times step.
			return retArr;
		}
	}

}
