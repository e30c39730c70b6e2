/*
 * Estimates the lag-correlation structure of a series c measured against a reference series e.
 * Both methods start at the first index whose e value passes IsInvalidValue. For each lag l they
 * sum the products (c[m]-e[m])*(c[m+l]-e[m]) and scale each lag by the lag-0 value. FitPredictor
 * then runs a Durbin-Levinson recursion over p lags and summarizes the partial coefficients, while
 * ComputeRangeStatistics returns the scaled values for lags 0 to 20 directly. Either method
 * returns null when the inputs are missing, differ in length or hold fewer than three points, and
 * also after logging any exception.
 */
using System;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Classes;

namespace SpreadGridViews
{
	internal static partial class BacktestEngine
	{
		/// <summary>
		/// Returns partial coefficients for indices 0 to p-1, with t and v their minimum and
		/// maximum and x and y the mean and root mean square deviation of indices 1 to p-1. Slot 0
		/// stays zero because the diagonal of row 0 of the recursion table is never written.
		/// </summary>
		public static double[] FitPredictor(double[] c, double[] e, int p, out double t, out double v, out double x, out double y)
		{
			// Starting at the opposite extremes lets the first finite coefficient replace both;
			// they keep these values when null is returned early.
			t = double.PositiveInfinity;
			v = double.NegativeInfinity;
			x = 0.0;
			y = 0.0;
			double[] result;
			try
			{
				bool flag = c == null || e == null || c.Length != e.Length || c.Length < 3;
				if (flag)
				{
					result = null;
				}
				else
				{
					int num = c.Length;
					int i = 0;
					for (int j = 0; j < num; j++)
					{
						bool flag2 = CointegrationPair_it.IsInvalidValue(e[j], 956, 980);
						if (!flag2)
						{
							i = j;
							break;
						}
					}
					bool flag4 = i >= num;
					if (flag4)
					{
						result = null;
					}
					else
					{
						double[] array = BacktestEngine.CreateFilledArray(p, double.NaN);
						double[] array2 = BacktestEngine.CreateFilledArray(p + 1, double.NaN);
						double[] array3 = BacktestEngine.CreateFilledArray(p + 1, double.NaN);
						// Each lag sum is divided by the full count num - i, not by the number of
						// terms used: with num 10, i 2 and lag 3, five terms (m from 2 to 6) are
						// summed and divided by 8. Skipped points still count in that divisor.
						for (int l = 0; l <= p; l++)
						{
							double num4 = 0.0;
							for (int m = i; m < num - l; m++)
							{
								double num5 = c[m];
								double num6 = e[m];
								double num7 = c[m + l];
								bool flag5 = CointegrationPair_it.IsInvalidValue(num5, 223, 183)
									|| CointegrationPair_it.IsInvalidValue(num6, 1005, 901)
									|| CointegrationPair_it.IsInvalidValue(num7, 377, 273)
									|| ctlSpreadViewComplete.ႭႣ(num5, 605, 575)
									|| ctlSpreadViewComplete.ႭႣ(num6, 294, 324)
									|| ctlSpreadViewComplete.ႭႣ(num7, 128, 226);
								if (flag5)
								{
									continue;
								}
								num4 += (num5 - num6) * (num7 - num6);
							}
							array2[l] = num4 / (double)(num - i);
							// Scaling by lag 0 makes array3[0] equal 1 whenever the lag-0 sum is
							// nonzero.
							array3[l] = array2[l] / array2[0];
						}
						double[,] array4 = new double[p + 1, p + 1];
						double num10 = 0.0;
						double num11 = 0.0;
						// Durbin-Levinson recursion: row k holds the order-k coefficients and
						// array4[k,k] the partial coefficient. With r1 0.5 and r2 0.1, row 1 gives
						// 0.5 and row 2 gives (0.1 - 0.25) / (1 - 0.25) = -0.2.
						for (int num9 = 1; num9 <= p; num9++)
						{
							bool flag17 = num9 == 1;
							if (flag17)
							{
								array4[num9, num9] = array3[1];
								continue;
							}
							num10 = 0.0;
							num11 = 0.0;
							for (int num12 = 1; num12 <= num9 - 1; num12++)
							{
								num10 += array4[num9 - 1, num12] * array3[num9 - num12];
								num11 += array4[num9 - 1, num12] * array3[num12];
							}
							array4[num9, num9] = (array3[num9] - num10) / (1.0 - num11);
							for (int num14 = 1; num14 <= num9 - 1; num14++)
							{
								// This step reads array4[num9, num9], so it must run after that
								// diagonal entry is set.
								array4[num9, num14] = array4[num9 - 1, num14] - array4[num9, num9] * array4[num9 - 1, num9 - num14];
							}
						}
						double num15 = 0.0;
						// Copies diagonal entries 0 to p-1; t and v include slot 0, while the sum
						// for x skips it.
						for (int num16 = 0; num16 < p; num16++)
						{
							array[num16] = array4[num16, num16];
							bool flag28 = array[num16] > v;
							if (flag28)
							{
								v = array[num16];
							}
							bool flag29 = array[num16] < t;
							if (flag29)
							{
								t = array[num16];
							}
							if (num16 > 0)
							{
								num15 += array[num16];
							}
						}
						x = ((p > 1) ? (num15 / (double)(p - 1)) : 0.0);
						num15 = 0.0;
						for (int num17 = 1; num17 < p; num17++)
						{
							double num18 = array[num17] - x;
							num15 += num18 * num18;
						}
						// Divides by p - 1, the number of entries averaged, giving the population
						// spread around x.
						y = Math.Sqrt(num15 / (double)(p - 1));
						result = array;
					}
				}
			}
			catch (Exception value)
			{
				// Any failure logs the exception and yields null; the out values keep whatever
				// they held when it was thrown.
				Logger.Overspread.Error(value);
				result = null;
			}
			return result;
		}

		public static double[] ComputeRangeStatistics(double[] c, double[] e, double p, out double t, out double v)
		{
			t = double.PositiveInfinity;
			v = double.NegativeInfinity;
			double[] result;
			try
			{
				bool flag = c == null || e == null || c.Length != e.Length || c.Length < 3;
				if (flag)
				{
					result = null;
				}
				else
				{
					int num = c.Length;
					int i = 0;
					for (int j = 0; j < num; j++)
					{
						bool flag2 = CointegrationPair_it.IsInvalidValue(e[j], 96, 8);
						if (!flag2)
						{
							i = j;
							break;
						}
					}
					bool flag4 = i >= num;
					if (flag4)
					{
						result = null;
					}
					else
					{
						double[] array = BacktestEngine.CreateFilledArray(21, double.NaN);
						double[] array2 = BacktestEngine.CreateFilledArray(21, double.NaN);
						// Uses a fixed 21 lags. The bound num - l keeps c[m + l] in range; when l
						// reaches num - i no terms are summed, so that lag's value is zero.
						for (int l = 0; l <= 20; l++)
						{
							double num4 = 0.0;
							for (int m = i; m < num - l; m++)
							{
								double num5 = c[m];
								double num6 = e[m];
								double num7 = c[m + l];
								bool flag5 = CointegrationPair_it.IsInvalidValue(num5, 503, 415)
									|| CointegrationPair_it.IsInvalidValue(num6, 536, 624)
									|| CointegrationPair_it.IsInvalidValue(num7, 833, 809)
									|| ctlSpreadViewComplete.ႭႣ(num5, 812, 846)
									|| ctlSpreadViewComplete.ႭႣ(num6, 347, 313)
									|| ctlSpreadViewComplete.ႭႣ(num7, 325, 295);
								if (flag5)
								{
									continue;
								}
								num4 += (num5 - num6) * (num7 - num6);
							}
							array[l] = num4 / (double)(num - i);
							array2[l] = array[l] / array[0];
							// NaN values, such as those that follow from a zero lag-0 sum, fail
							// both comparisons and leave t and v unchanged.
							bool flag19 = array2[l] > v;
							if (flag19)
							{
								v = array2[l];
							}
							bool flag20 = array2[l] < t;
							if (flag20)
							{
								t = array2[l];
							}
						}
						result = array2;
					}
				}
			}
			catch (Exception value)
			{
				Logger.Overspread.Error(value);
				result = null;
			}
			return result;
		}
	}
}
