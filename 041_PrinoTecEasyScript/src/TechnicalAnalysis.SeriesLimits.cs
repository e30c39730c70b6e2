using System;
using System.Threading.Tasks;
using System.Linq;

namespace PrinoTec.EasyScript{
	/// <summary>
	/// TA-SDK style functions.
	/// Most indicator calculation functions are contained in this class.
	/// </summary>
	public static partial class TechnicalAnalysis {
		/// <summary>
		/// Represents a NULL value compliant with TA-SDK functions.
		/// </summary>

		/// <summary>
		/// Colorise the source indicator data between the provided limits. Depending on 'distanceFrom', data will be appropriately color coded. 
		/// 
		/// </summary>
		/// <param name="source">Input data</param>
		/// <param name="minLimit">Input minimum value from input data.</param>
		/// <param name="maxLimit">Input maximum value from input data.</param>
		/// <param name="order">Order to use when calculating colors. Options are bullish, bearish, or non-directional.</param>
		/// <param name="distanceFrom">Double value from which to calculate distance. Typical options are 0, or Double.NaN.</param>
		/// <retdesc>TaSdkField of dimension (2, input data length).</retdesc>
		/// <returns>TaSdkField of dimension (2, input data length).</returns>
		public static TaSdkField Colorize(TaSdkField source, double minLimit, double maxLimit, int order = 0, double distanceFrom = Double.NaN) {
			// With the default NaN distanceFrom, both directional comparisons below are false, so
			// only the non-directional branch runs. Example: min 20, max 80, source 50 gives 50.
			var len = source.DataLength;
			var dest = new TaSdkField(len);

			// ensure user isn't playing silly buggers with limits placement
			if (maxLimit < minLimit) {
				var temp = maxLimit;
				maxLimit = minLimit;
				minLimit = temp;
			}

			// Each index writes only its own slot, so the parallel loop needs no locking.
			Parallel.For(0, len, i => {
				// Any comparison with a NaN distanceFrom is false, so order 1 alone is not enough
				// to pick a directional branch.
				if (distanceFrom > maxLimit && order == 1)
					dest.Data[i] = (distanceFrom - source[i]) / (distanceFrom - minLimit) * 100;
				else
				if (distanceFrom < minLimit && order == 1)
					dest.Data[i] = (source[i] - distanceFrom) / (maxLimit - distanceFrom) * 100;
				else
					// non-directional indicator behaviour.
					dest.Data[i] = (source[i] - minLimit) / (maxLimit - minLimit) * 100;

				// Because of this, order == 1 with an equal min/max value will typically be 0.
				if (Double.IsNaN(dest.Data[i]))
					dest.Data[i] = order == 1 ? 0 : 100;
			});

			return dest;
		}

		/// <summary>
		/// Restrict the input data between the provided values.
		/// </summary>
		/// <param name="source">Input data</param>
		/// <param name="minLimit">Minimum value to use for restriction.</param>
		/// <param name="maxLimit">Maximum value to use for restriction.</param>
		/// <retdesc>TaSdkField of dimension (1, input data length).</retdesc>
		/// <returns>TaSdkField of dimension (1, input data length).</returns>
		public static TaSdkField Restrict(TaSdkField source, double minLimit, double maxLimit) {
			// A NaN limit makes its comparison below always false, so that side is left unclamped.
			var len = source.DataLength;
			var dest = new TaSdkField(len);

			// ensure user isn't playing silly buggers with limits placement
			if (!Double.IsNaN(minLimit) && !Double.IsNaN(maxLimit) &&
				!Double.IsInfinity(minLimit) && !Double.IsInfinity(maxLimit) &&
				minLimit > maxLimit) {
				// This swap is skipped when either limit is NaN or infinite, so inverted infinite
				// limits stay inverted.
				var temp = maxLimit;
				maxLimit = minLimit;
				minLimit = temp;
			}

			Parallel.For(0, len, i => {
				// A NaN source value fails both comparisons and passes through unchanged.
				dest.Data[i] =
					source[i] < minLimit ? minLimit :
					source[i] > maxLimit ? maxLimit :
					source[i];
			});

			return dest;
		}

		/// <summary>
		/// Restrict the input period between minimum or maximum values.
		/// </summary>
		/// <param name="source">Input data</param>
		/// <param name="minLimit">Minimum period to use for restriction.</param>
		/// <retdesc>TaSdkField of dimension (1, input data length).</retdesc>
		/// <returns>TaSdkField of dimension (1, input data length).</returns>
		public static TaSdkField RestrictPeriods(TaSdkField source, int minLimit) {
			// Only a lower bound is applied. The int limit is compared and stored as a double.
			var len = source.DataLength;
			var dest = new TaSdkField(len);

			// A NaN source value passes through unchanged here as well.
			Parallel.For(0, len, i => { dest.Data[i] = source[i] < minLimit ? minLimit : source[i]; });

			return dest;
		}

		/// <summary>
		/// Find the first valid (non-zero) value in the series and 
		/// hold it forward through the rest of the series overwriting
		/// the values in subsequent bars.
		/// </summary>
		/// <param name="source">Input data</param>
		/// <retdesc>TaSdkField of dimension (1, input data length).</retdesc>
		/// <returns>TaSdkField of dimension (1, input data length).</returns>
		/// <usage>newList = TechnicalAnalysis.FirstValidValue(someList);</usage>
		public static TaSdkField FirstValidValue(TaSdkField source) {
			// The loop must run sequentially because each bar depends on whether an earlier bar
			// was already found valid.
			var len = source.DataLength;
			var dest = new TaSdkField(len);

			double firstProcessedValue = NULL_VALUE;
			double previousValue = NULL_VALUE;

			// Bars before the first valid value are never written, so they keep whatever the
			// TaSdkField constructor set.
			for (var i = 0; i < len; ++i) {
				// once found, hold the first valid value forward
				if (firstProcessedValue != NULL_VALUE) {
					dest.Data[i] = firstProcessedValue;
					continue;
				}

				// load source value
				previousValue = source[i];

				// check that current value is set and non-zero
				if (Math.Abs(previousValue - NULL_VALUE) > Double.Epsilon && Math.Abs(previousValue) > Double.Epsilon) {
					// update first processed value
					firstProcessedValue = previousValue;

					// replace output with newly found value
					dest.Data[i] = firstProcessedValue;
				}
			}

			return dest;
		}

		/// <summary>
		/// Helper function that returns the absolute maximum value for an input data series. 
		/// </summary>
		/// <param name="source">Input data</param>
		/// <retdesc>TaSdkField of dimension (1, input data length).</retdesc>
		/// <returns>TaSdkField of dimension (1, input data length).</returns>
		/// <usage>newList = TechnicalAnalysis.AbsoluteMaximum(someList);</usage>
		public static TaSdkField AbsoluteMaximum(TaSdkField source) {
			// This is a running maximum, not one value for the whole series. Example: 0, 3, 1, 5
			// gives unwritten, 3, 3, 5.
			var len = source.DataLength;
			var dest = new TaSdkField(len);

			double firstProcessedValue = NULL_VALUE;
			double previousValue = NULL_VALUE;
			var waitingForFirst = true;

			// The loop is sequential because each output depends on the maximum so far.
			for (var i = 0; i < len; ++i) {
				previousValue = source[i];

				// skip non-finite and unset values
				if (Double.IsNaN(previousValue) || Double.IsInfinity(previousValue) || Math.Abs(previousValue - NULL_VALUE) < Double.Epsilon)
					continue;

				// Zeros are skipped only until the first non-zero value. After that, a zero counts
				// as a real value.
				if (waitingForFirst) {
					// leading zero values are ignored
					if (Math.Abs(previousValue) < Double.Epsilon)
						continue;

					waitingForFirst = false;
				}

				// The NULL_VALUE check seeds the running maximum with the first accepted value.
				if (Math.Abs(firstProcessedValue - NULL_VALUE) < Double.Epsilon || previousValue > firstProcessedValue)
					firstProcessedValue = previousValue;

				// Skipped bars are never written, so they keep the constructor's value rather than
				// the running maximum.
				dest.Data[i] = firstProcessedValue;
			}

			return dest;
		}

		/// <summary>
		/// Helper function that returns the absolute minimum value for an input data series. 
		/// </summary>
		/// <param name="source">Input data</param>
		/// <retdesc>TaSdkField of dimension (1, input data length).</retdesc>
		/// <returns>TaSdkField of dimension (1, input data length).</returns>
		/// <usage>newList = TechnicalAnalysis.AbsoluteMinimum(someList);</usage>
		public static TaSdkField AbsoluteMinimum(TaSdkField source) {
			// This is a running minimum that uses the same skip and seed rules as AbsoluteMaximum.
			// Example: 0, 3, 5, 1 gives unwritten, 3, 3, 1.
			var len = source.DataLength;
			var dest = new TaSdkField(len);

			double firstProcessedValue = NULL_VALUE;
			double previousValue = NULL_VALUE;
			var waitingForFirst = true;

			for (var i = 0; i < len; ++i) {
				previousValue = source[i];

				// skip non-finite and unset values
				if (Double.IsNaN(previousValue) || Double.IsInfinity(previousValue) || Math.Abs(previousValue - NULL_VALUE) < Double.Epsilon)
					continue;

				if (waitingForFirst) {
					// leading zero values are ignored
					if (Math.Abs(previousValue) < Double.Epsilon)
						continue;

					waitingForFirst = false;
				}

				// The NULL_VALUE check seeds the running minimum, since NULL_VALUE would otherwise
				// already be below most data.
				if (Math.Abs(firstProcessedValue - NULL_VALUE) < Double.Epsilon || previousValue < firstProcessedValue)
					firstProcessedValue = previousValue;

				// Bars skipped above are never written here.
				dest.Data[i] = firstProcessedValue;
			}

			return dest;
		}
	}
}
