/*
 * Computes summary statistics over numeric series: spread and z-score ranges and crossings written
 * into a cointegration result, trailing moving averages and variances, a deviation around a given
 * centre, element-wise transforms and tick-to-DateTime conversion. MovingVariance takes its window
 * centre from MovingAverage. Every method catches exceptions, logs them and returns null, zero or
 * nothing, so callers must check for those values.
 */
using System;
using System.Windows.Forms;
using lorriTix;

namespace App.Charting {
	internal static partial class BacktestRunner
    {

		/// <summary>
		/// Fills the range, crossing-count and interval fields of c in place, returning unchanged
		/// when a series is null or the lengths differ. Spread crossings are moves across 1.0 and
		/// z-score crossings moves across 0, strict on both sides, so 0.9, 1.0, 1.1 counts no
		/// crossing.
		/// </summary>
		static void FillCrossingStatistics(ref JohansenCointegrationResults c)
        {
			try {

				if (c == null || c.spread == null || c.zscore == null)
					return;

				if (c.spread.Length != c.zscore.Length)
					return;

				double maxSpread = double.NegativeInfinity;
				double maxZScore = double.NegativeInfinity;
				double minSpread = double.PositiveInfinity;
				double minZScore = double.PositiveInfinity;
				int spreadCrosses = 0;
				int zScoreCrosses = 0;
				int lastSpreadCrossValue = -1;
				int lastZScoreCrossValue = 0;
				var min = c.spread.Length;
				if (min > 0)
				{
					maxSpread = minSpread = c.spread[0];
					maxZScore = minZScore = c.zscore[0];
				}

				// Starts at 1 so each value can be compared with its predecessor; index 0 enters
				// the max and min through the start values set above.
				for (int i = 1; i <min; i++)
				{
					double val = c.spread[i];
					if (val > maxSpread)
						maxSpread = val;

					if (val < minSpread)
						minSpread = val;

					if ((c.spread[i] > 1.0 && c.spread[i - 1] < 1.0) || (c.spread[i] < 1.0 && c.spread[i - 1] > 1.0))
					{
						lastSpreadCrossValue = i;
						spreadCrosses++;
					}
				}

				for (int i = 1; i < min; i++)
				{
					double val = c.zscore[i];
					if (val > maxZScore)
						maxZScore = val;

					if (val < minZScore)
						minZScore = val;

					if ((c.zscore[i] > 0 && c.zscore[i - 1] < 0) || (c.zscore[i] < 0 && c.zscore[i - 1] > 0))
					{
						lastZScoreCrossValue = i;
						zScoreCrosses++;
					}
				}

				c.maxSpreadValue = maxSpread;
				c.minSpreadValue = minSpread;
				c.spreadDivergence = maxSpread - minSpread;
				c.numCrossings = spreadCrosses;
				// Average interval is length over crossings, e.g. 100 samples with 4 crossings
				// gives 25; with no crossings both it and the extend ratio are 0.
				c.averageCrossInterval = spreadCrosses > 0 ? (double)min / spreadCrosses : 0;
				c.spreadExtendOnCrossInterval = c.averageCrossInterval > 0 ? c.spreadDivergence / c.averageCrossInterval : 0;
				// Samples since the last crossing, e.g. length 100 with the last crossing at index
				// 90 gives 10; with no crossing the field keeps its previous value.
				if (lastSpreadCrossValue > 0)
					c.spreadLastCross = min - lastSpreadCrossValue;

				c.maxZScoreValue = maxZScore;
				c.minZScoreValue = minZScore;
				c.lastZScoreValue = c.zscore[min - 1];
				c.zscoreDivergence = maxZScore - minZScore;
				c.numCrossingsZScore = zScoreCrosses;

				if (lastZScoreCrossValue > 0)
					c.lastCrossZScore = min - lastZScoreCrossValue;
				c.averageCrossIntervalZScore = zScoreCrosses > 0 ? (double)min / zScoreCrosses : 0;
				c.zscoreExtendOnCrossInterval = c.averageCrossIntervalZScore > 0 ? c.zscoreDivergence / c.averageCrossIntervalZScore : 0;

			} catch(Exception ex) {

				CointegrationMonitorForm.GetOverspreadLogger(364, 375).Error(ex);
			}
		}

        /// <summary>
        /// Counts from the first entry IsNotNumber does not flag to the end, e.g. length 10 with
        /// entries 0 to 2 flagged gives 7; later flagged entries still count, and arrays shorter
        /// than 3 or fully flagged give 0.
        /// </summary>
        private static int CountSamples(double[] c)
        {
			int result = default;
			
			try {
				
				if (c == null) {
					return 0;
				}
				
				if (c.Length < 3) {
					return 0;
				}

				result = 0;
				for (int i = 0; i < c.Length; ++i)
				{
					if (frmOverspreadNotification.IsNotNumber(c[i], 670, '˪'))
						continue;

					result = c.Length - i;
					break;
				}
			
			} catch(Exception e) {

				CointegrationMonitorForm.GetOverspreadLogger(488, 499).Error(e);
				result = 0;
			}
			return result;
        }

		/// <summary>
		/// Treats the trailing values of c as DateTime tick counts, keeping the count
		/// GetMinimumValue returns for the length and e and dropping the leading data_trim values;
		/// empty input or ticks outside DateTime's range give null.
		/// </summary>
		public static System.DateTime[] ToDateTimes(double[] c, int e = 250)
		{
			System.DateTime[] result = default;
			System.Array data_result_reverse = default; 
			int data_nSample = default, data_trim = default;

			try {

				if (c == null)
					return null;

				if (c.Length < 1)
					return result;

				data_nSample = lorriTix.Resources.Forms.frmInvalidData.GetMinimumValue(c.Length, e, 69, 58);
				data_trim = c.Length - data_nSample;
				data_result_reverse = new System.DateTime[data_nSample];

				for (int i = 0; i < data_nSample; ++i)
					((System.DateTime[])data_result_reverse)[i] = new System.DateTime((long)c[i + data_trim]);

				result = (System.DateTime[])data_result_reverse;

			} catch(Exception ex) {

				CointegrationMonitorForm.GetOverspreadLogger(251, 224).Error(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Each index i from e onward averages c[i-e+1] through c[i]; a window holding a flagged
		/// value gives NaN, as do the first e indexes. E.g. e=3, c={1,2,3,4} gives {NaN,NaN,NaN,3}.
		/// Input shorter than e gives null.
		/// </summary>
		public static double[] MovingAverage(double[] c, int e) {

			double[] result = default;
			
			int sampleSize = default;
			double[] tmp = default;
			int tmpLength = default;
			double sum = default;
			bool flag = default;
			int flagCount = default;

			try {

				if (c == null)
					return result;

				if (c.Length < e)
					return result;

				sampleSize = c.Length;
				tmp = Cointegration.AngleMath.CreateFilled(sampleSize, double.NaN);
				tmpLength = e;
				for (int i = 0; i < tmpLength; i++)
					tmp[i] = double.NaN;

				for (int i = tmpLength; i < sampleSize; i++)
				{
					sum = 0;
					flag = false;
					flagCount = 0;
					// Stops after e accepted values or at the first flagged one; since i >= e, k
					// never falls below 1.
					for (int k = i; flagCount < e; k--)
					{
						if (frmOverspreadNotification.IsNotNumber(c[k], 154, 'î'))
						{
							flag = true;
							break;
						}
						sum += c[k];
						flagCount++;
					}

					if (flag)
					{
						tmp[i] = double.NaN;
					}
					else
					{
						sum /= e;
						tmp[i] = sum;
					}
				}

				return tmp;

			} catch(Exception ex) {

				CointegrationMonitorForm.GetOverspreadLogger(868, 895).Error(ex);
				result = null;
			}

			return result;
		}


		/// <summary>
		/// Population variance over the same window, centred on the moving average at each index
		/// and divided by e. E.g. e=3, c={1,2,3,4}: at index 3 the mean is 3, deviations squared
		/// are 1, 0, 1, giving 2/3. Earlier indexes and flagged means stay NaN.
		/// </summary>
		public static double[] MovingVariance(double[] c, int e)
        {
			double[] result = default;
			int sample = default;
			System.Array v = default, t = default;
			double variance = default;

			try {
				
				if (c == null)
					return null;

				if (c.Length < e)
					return null;

				sample = c.Length;
				t = MovingAverage(c, e);
				v = Cointegration.AngleMath.CreateFilled(sample, double.NaN);

				for (int i = e; i < sample; i++)
				{
					variance = 0;
					var mean = ((double[])t)[i];

					if(frmOverspreadNotification.IsNotNumber(mean, 292, 'Ő')) {

						((double[])v)[i] = double.NaN;
					} else {

						//this calculates variance and normalizes it.
						for (int k = i; k >= i - e + 1; k--)
						{
							variance += (c[k] - mean) * (c[k] - mean);
						}

						((double[])v)[i] = variance / e;
					}
				}

				return (double[])v;

			} catch(Exception ex) {

				CointegrationMonitorForm.GetOverspreadLogger(746, 753).Error(ex);
				result = null;
			}
			return result;
		}


		/// <summary>
		/// Averages squared deviations of all elements from the centre e, then passes that through
		/// ComputeRoot; {1,2,3} with centre 2 gives 2/3 before it. Null or fewer than 3 elements
		/// gives 0.
		/// </summary>
		public static double StandardDeviation(double[] c, double e) {
			
			double result = default;

			try {

				if (c == null || c.Length < 3)
					return 0;

				double sum = 0;
				for (var i = 0; i < c.Length; i++)
				{
					var val = c[i] - e;
					sum += val * val;
				}

				result = sum / c.Length;
		
				result = ctlSpreadViewStategy.ComputeRoot(result, 192, 222);

			} catch(Exception ex) {

				CointegrationMonitorForm.GetOverspreadLogger(637, 614).Error(ex);
				result = 0;
			}
			return result;
        }


        /// <summary>
        /// Applies ComputeRoot to each element into a new array of equal length; null or fewer than
        /// 3 elements gives null.
        /// </summary>
        public static double[] TransformValues(double[] c)
        {

			double[] result = default;
			try {
				if (c != null && 3 <= c.Length) {
					int num = c.Length;
					double[] array = Cointegration.AngleMath.CreateFilled(num, double.NaN);
					for (int i = 0; i < num; i++) {
						array[i] = ctlSpreadViewStategy.ComputeRoot(c[i], 41, 55);
					}
					result = array;
				} else {
					result = null;
				}
			} catch(Exception ex) {

				CointegrationMonitorForm.GetOverspreadLogger(581, 606).Error(ex);
				result = null;
			}
			return result;
        }
	}
}
