/*
 * Compares a cointegration result's z-scores with a normal distribution through a Q-Q pairing and
 * turns the mean gap into a 0–100 quality score, and derives a cycle phase as sine series from a
 * spread series. BuildQqPlot trims leading NaN z-scores, sorts them, pairs each with a standard
 * normal quantile from InverseNormalCdf, which relies on RationalTailApproximation, and averages
 * the absolute gaps. ComputeCycleSinCos differences the spread over a lag, smooths first and
 * second differences, accumulates phase rotation to estimate a dominant period, then correlates
 * the last period of values with a sine and cosine. Each method catches and logs its exceptions
 * instead of throwing.
 */
namespace Cointegration
{
	using System;
	using System.Windows.Forms;

	using System.Windows.Forms.DataVisualization.Charting;
	
	using lorriTix;
	using lorriTix.Resources.Classes;
	
	
	
	static partial class AngleMath
	{
		
		/// <summary>
		/// Results go into the existing c.qqplot object; if it is null the assignment throws and is
		/// logged. Fewer than three z-scores leave qqplot untouched.
		/// </summary>
		internal static void BuildQqPlot( ref JohansenCointegrationResults  c)
		{
			
			int i, n, start;
			double[] res;
			

			try
			{
				
				if (c == null)
					return;   


				
				if (c.zscore == null)
					return;
				if (c.zscore.Length < 3)
					return;
				
				
				
				
				n = c.zscore.Length;
				
				
				
				// If every value is NaN, start stays 0 and all values are copied, NaN included.
				start = 0;
				
				
				
				for (i = 0; i < n; i++)
				{
					if (double.IsNaN(c.zscore[i]))
						continue;
					
					start = i;
					break;
				}
				// Only leading NaNs are removed; NaNs later in the series stay in samples and are
				// skipped at the distance step.
				if (start != 0)
				{
					n = n - start;
					
					
					res = new double[n];
					for (i = 0; i < n; i++)
					{
						res[i] = c.zscore[i + start];
					}
					
					
					c.qqplot.samples = new double[n];
					for (i = 0; i < n; i++)
					{
						c.qqplot.samples [i] = res[i];
					}
				}
				else
				{
					
					
					c.qqplot.samples = new double[n];
					for (i = 0; i < n; i++)
					{
						c.qqplot.samples [i] = c.zscore[i];
					}
				}
				
				
				// Sorting makes the i-th sample the i-th empirical quantile, so it lines up with
				// the i-th theoretical quantile.
				Array.Sort(c.qqplot.samples);
				
				
				
				c.qqplot.theoretical = new double[n];
				
				
				for( i=0;i < n; i++)
				{
					// Positions (i + 0.5) / n stay strictly inside (0, 1), so no infinities arise;
					// n = 4 gives 0.125, 0.375, 0.625, 0.875.
					c.qqplot.theoretical [i]  = InverseNormalCdf((i + 0.5 ) / n);
				}
				
				
				double dist=0;
				int cnt=0;
				// Mean absolute gap between matched quantiles, counting only pairs where both
				// values are finite.
				for( i=0;i < n; i++)
				{
					
					if(double.IsNaN(c.qqplot.samples[i]))
						continue;
					
					if(double.IsInfinity(c.qqplot.samples[i]))
						continue;
					
					
					if(double.IsNaN(c.qqplot.theoretical[i]))
						continue;
					
					if(double.IsInfinity(c.qqplot.theoretical[i]))
						continue;
					
					
					dist += Math.Abs(c.qqplot.samples [i] -c.qqplot.theoretical [i]);
					cnt ++;
				}
				
				
				const double max = 0.2;
				
				const double m = 1.5;
				
				if(cnt > 0)
				{
					dist /= cnt;
					
					
					c.qqplot.avgDistance = dist;
					
					
					// The gap is clamped to [0.2, 1.5], shifted to [0, 1.3] and turned into a
					// percentage taken from 100: a mean of 0.46 gives 0.26, then 20, so quality
					// 80; 0.2 or less gives 100, 1.5 or more gives 0.
					dist = Math.Min(Math.Max(dist , max) , m);
					
					
					dist = dist - max;   // distance 0.2  - acceptable
					
					
					double quality = 100 * dist / 1.3;
					
					
					
					c.qqplot.quality = 100 - quality;
				}
				else
				{
					// With no finite pair both fields read 0.
					c.qqplot.avgDistance = 0;
					c.qqplot.quality = 0;
				}
				
			}

			catch( Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
			}
			
			return ;
		}
		
		
		/// <summary>
		/// Returns the standard normal quantile for prob, with signed infinities outside (0, 1);
		/// the lower half reuses the upper-tail formula and negates it by symmetry.
		/// </summary>
		private static double InverseNormalCdf(double prob )
		{
			
			double the_X;
			double the_input, the_output;
			
			
			try
			{
				the_X = prob;
				if(the_X <= 0.0)
				{
					
					// abort calculation
					return double.NegativeInfinity;
				}
				
				if(the_X >= 1.0)
				{
					return double.PositiveInfinity;
				}
				
				
				if(the_X < 0.5)
					
					// approximation by a rational fraction for the tail of  the normal curve
				{
					the_input = -2.0 * Math.Log( the_X);
					the_input = Math.Sqrt( the_input);
					the_output = -RationalTailApproximation(the_input);
				}
				else
				{
					// The upper half works from 1 - prob so the tail variable is built from the
					// smaller tail probability.
					the_input = 1.0 - the_X ;
					the_input = -2.0 * Math.Log ( the_input);
					the_input = Math.Sqrt( the_input) ;
					the_output = RationalTailApproximation( the_input);
				}
			}
			catch( Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
				the_output = 0;
			}
			
			return the_output;
		}
		/// <summary>
		/// For prob 0.5, t = sqrt(-2 ln 0.5) ≈ 1.1774; the ratio is about 3.4751 / 2.9515 ≈ 1.1774,
		/// so the quantile comes out near 0.
		/// </summary>
		private static double RationalTailApproximation( double t )
		{
			try
			{
				double[] c = new double[] {2.515517,0.802853,0.010328};
				double[] d = new double[]  {1.432788,0.189269,0.001308};
				
				
				return t - ((c[2] * t + c[1]) * t + c[0]) / (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
			}
			catch( Exception ex)
			{
				PairSettings.GetLogger(365, 'ŝ').Error(ex);
					
			}	
			
			
			return 0;
			
		}
		
		
		
		#region CWT -----------------------------------------------------------------
		
		
		
		static void ComputeCycleSinCos( double[] spreadsWithoutNaN , int level   , out  double[] outsin ,  out double[] outcos		)
		{
			outsin = null;
			outcos = null;
			try
			{
				if (spreadsWithoutNaN == null)
					return;
				if (spreadsWithoutNaN.Length <= level)
					return;
				
				int n = spreadsWithoutNaN.Length;
				int start = 0;
				for (int j = 0; j < n; j++)
				{
					if (double.IsNaN(spreadsWithoutNaN[j]))
						continue;
					
					start = j;
					break;
				}
				// start is 0 both when nothing is NaN and when everything is; checking element 0
				// tells them apart.
				if (start == 0 && double.IsNaN(spreadsWithoutNaN[0]))
					return;
				
				n = n - start;
				if (n < level)
					return;
				
				double[] trimmed = CreateFilled(n, double.NaN);
				for (int j = 0; j < n; j++)
				{
					trimmed[j] = spreadsWithoutNaN[j + start];
				}
				// From here on indices refer to the trimmed series, so the outputs are shifted by
				// start against the input.
				spreadsWithoutNaN = trimmed;
				
				double[] x = CreateFilled(n, 0);
				double[] tempx = CreateFilled(n, 0);
				double[] ddx = CreateFilled(n, 0);
				double[] period = CreateFilled(n, 0);
				double[] dx = CreateFilled(n, 0);
				double[] smoothedDdx = CreateFilled(n, 0);
				double[] phase = CreateFilled(n, 0);
				double[] deltaPhase = CreateFilled(n, 0);
				int[] index = new int[n];
				outsin = CreateFilled(n, double.NaN);
				outcos = CreateFilled(n, double.NaN);
				
				
				for (int j = 0; j < n; j++)
				{
					if (j < level)
						continue;
					
					x[j] = spreadsWithoutNaN[j] - spreadsWithoutNaN[j - level];
					
					if (j < level + 3)
						continue;
					
					tempx[j]  = x[j - 3];
					dx[j] = 0.33 * tempx[j] + 0.67 * dx[j - 1];
					
					if (j < level + 6)
						continue;
					
					ddx[j]  = 0.75 * (x[j] - x[j - 6]) + 0.25 * (x[j - 2] - x[j - 4]);
					smoothedDdx[j] = 0.2 * ddx[j] + 0.8 * smoothedDdx[j - 1];
					
					// When the summed slope is zero, phase[j] stays 0 before the quadrant
					// adjustments.
					if (Math.Abs(dx[j] + dx[j - 1]) > double.Epsilon)
					{
						// Atan of the absolute ratio yields 0..90 degrees;
						// the checks below move it into the right quadrant.
						phase[j] = RadiansToDegrees(Math.Atan(Math.Abs((smoothedDdx[j] + smoothedDdx[j - 1]) / (dx[j] + dx[j - 1]))));
					}
					
					if (dx[j] < 0 && smoothedDdx[j] > 0)
					{
						phase[j] = 180 - phase[j];
					}
					if (dx[j] < 0 && smoothedDdx[j] < 0)
					{
						phase[j] = 180 + phase[j];
					}
					if (dx[j] > 0 && smoothedDdx[j] < 0)
					{
						phase[j] = 360 - phase[j];
					}
					
					// deltaPhase is the drop in phase since the previous bar; a wrap from under 90
					// to over 270 adds 360, and the result is held within 1 to 60.
					deltaPhase[j] = phase[j - 1] - phase[j];
					if (phase[j - 1] < 90 && phase[j] > 270)
					{
						deltaPhase[j] = 360 + phase[j - 1] - phase[j];
					}
					if (deltaPhase[j] < 1)
					{
						deltaPhase[j] = 1;
					}
					if (deltaPhase[j] > 60)
					{
						deltaPhase[j] = 60;
					}
					index[j] = 0;
					
					// Forty-six bars past level keep the 40-bar lookback on bars where deltaPhase
					// was computed.
					if (j < level + 46)
						continue;
					
					// instantaneous period
					double sum = 0;
					// index becomes the bar count at which accumulated rotation first passes 360;
					// a steady 20 per bar reaches 380 at i = 18. If 360 is never passed, the
					// previous index is reused.
					for (int i = 0; i < 40; i++)
					{
						sum += deltaPhase[j - i];
						if (sum > 360)
						{
							if (index[j] != 0)
								break;
							
							index[j] = i;
						}
					}
					if (index[j] == 0)
					{
						index[j] = index[j - 1];
					}
					// The period moves a quarter of the way toward the new index on each bar.
					period[j] = 0.25 * index[j] + 0.75 * period[j - 1];
					
					int length = (int)Math.Floor(period[j]);
					double aa = 0;
					double bb = 0;
					for (int i = 0; i < length; i++)
					{
						double N = length;
						aa += Math.Sin(DegreesToRadians(360 * i / N)) * spreadsWithoutNaN[j - i];
						bb += Math.Cos(DegreesToRadians(360 * i / N)) * spreadsWithoutNaN[j - i];
					}
					
					// The angle comes from atan(aa / bb), shifted by 90, plus 180 when bb is
					// negative, and wrapped when above 315: aa = 1, bb = -1 gives -45 + 90 + 180 =
					// 225.
					double tmp = 0;
					if (Math.Abs(bb) > 0.001)
					{
						tmp = RadiansToDegrees(Math.Atan(aa / bb));
					}
					else
					{
						tmp = 90 * BinarySerializers.SignOf(aa, 799, 821);
					}
					tmp += 90;
					if (bb < 0)
					{
						tmp += 180;
					}
					if (tmp > 315)
					{
						tmp -= 360;
					}
					
					// outcos is the sine of the phase advanced by 45 degrees, not a cosine.
					outsin[j] = Math.Sin(DegreesToRadians(tmp));
					outcos[j] = Math.Sin(DegreesToRadians(tmp + 45));
				}
			}
			catch( Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
				
			}	
		}
		#endregion
	

	}
	
}
