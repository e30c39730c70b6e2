/*
 * Computes two indicator results. ComputePercentChange places one derived series within its two
 * bounds as a 0 to 100 position for each bar. ComputeQQPlotQuality fills a result's qqplot with
 * sorted z-scores, matching values from ComputeNormalQuantile, and a fit score.
 * ComputeNormalQuantile uses RationalApproximation to get those values. Each method logs its own
 * exceptions.
 */
using System;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;

namespace App.Charting
{
	internal static partial class BacktestRunner
	{
		/// <summary>
		/// Returns null when c is null or shorter than e. From index e-1, each value is (array2 -
		/// array3) / (array4 - array3) * 100, so 30 with bounds 20 and 40 gives 50.
		/// </summary>
		public static double[] ComputePercentChange(double[] c, int e)
		{
			double[] result;
			try
			{
				if (c == null || c.Length < e)
				{
					return null;
				}
				int length = c.Length;
				double[] array = Cointegration.AngleMath.CreateFilled(length, double.NaN);
				double[] array2 = ComputeRelativeStrength(c, e);
				double[] array3;
				double[] array4;
				ComputeExtremes(array2, e, out array3, out array4);
				double[] array5 = Cointegration.AngleMath.CreateFilled(length, double.NaN);
				for (int i = e - 1; i < length; i++)
				{
					// Bars where either bound fails IsNotNumber keep the NaN fill.
					if (frmOverspreadNotification.IsNotNumber(array3[i], 440, 'ǌ'))
					{
						continue;
					}
					if (frmOverspreadNotification.IsNotNumber(array4[i], 748, 'ʘ'))
					{
						continue;
					}
					array5[i] = array4[i] - array3[i];
					if (lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(array5[i], 'Ť', 'ċ') > double.Epsilon)
					{
						array[i] = (array2[i] - array3[i]) / array5[i] * 100.0;
					}
					else
					{
						// When the range is no larger than double.Epsilon, the previous output is
						// carried forward instead of dividing. At the first computed index, that
						// previous output is still the NaN fill.
						array[i] = array[i - 1];
					}
				}
				result = array;
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Does nothing unless c and c.zscore exist and zscore has at least three entries.
		/// </summary>
		public static void ComputeQQPlotQuality(ref JohansenCointegrationResults c)
		{
			try
			{
				if (c != null)
				{
					if (c.zscore != null)
					{
						if (c.zscore.Length >= 3)
						{
							int num = c.zscore.Length;
							int num2 = 0;
							int num3 = 0;
							while (num3 < num)
							{
								if (!frmOverspreadNotification.IsNotNumber(c.zscore[num3], 607, 'ȫ'))
								{
									num2 = num3;
									break;
								}
								num3++;
							}
							// num2 stays 0 both when the first z-score is valid and when none is,
							// so in either case the whole series is copied. Otherwise the entries
							// before the first valid one are dropped.
							if (num2 == 0)
							{
								c.qqplot.samples = Cointegration.AngleMath.CreateFilled(num, double.NaN);
								CointegrationGridPanel.CopyArray<System.Array, System.Array>(c.zscore, c.qqplot.samples, num, 463, 497);
							}
							else
							{
								int num4 = num - num2;
								double[] array = Cointegration.AngleMath.CreateFilled(num4, double.NaN);
								for (int i = 0; i < num4; i++)
								{
									array[i] = c.zscore[i + num2];
								}
								num = num4;
								c.qqplot.samples = Cointegration.AngleMath.CreateFilled(num, double.NaN);
								CointegrationGridPanel.CopyArray<System.Array, System.Array>(array, c.qqplot.samples, num, 997, 987);
							}
							Array.Sort<double>(c.qqplot.samples);
							c.qqplot.theoretical = Cointegration.AngleMath.CreateFilled(num, double.NaN);
							for (int j = 0; j < num; j++)
							{
								// The positions are (j + 0.5) / num, e.g. 0.125, 0.375, 0.625 and
								// 0.875 for num = 4. They never reach 0 or 1, so they avoid the
								// infinite branches.
								c.qqplot.theoretical[j] = ComputeNormalQuantile((j + 0.5) / num);
							}
							double num5 = 0.0;
							int num6 = 0;
							for (int k = 0; k < num; k++)
							{
								if (!CointegrationGridPanel.IsInfiniteValue(c.qqplot.samples[k], 638, 531) && !frmOverspreadNotification.IsNotNumber(c.qqplot.samples[k], 534, 'ɢ') && !CointegrationGridPanel.IsInfiniteValue(c.qqplot.theoretical[k], 628, 537) && !frmOverspreadNotification.IsNotNumber(c.qqplot.theoretical[k], 383, 'ċ'))
								{
									num5 += lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(c.qqplot.samples[k] - c.qqplot.theoretical[k], '˜', 'ʳ');
									num6++;
								}
							}
							if (num6 > 0)
							{
								double num8 = num5 / num6;
								c.qqplot.avgDistance = num8;
								// avgDistance keeps the raw mean, while quality clamps it to [0.2,
								// 1.5]. A mean of 0.2 or less scores 100, 1.5 or more scores 0,
								// and 0.85 gives 100 - 0.65 / 1.3 * 100 = 50.
								num8 = ctlSpreadViewStategy.MinimumOfTwo(ctlSpreadViewComplete_it.GetMaximum(num8, 0.2, 235, 180), 1.5, 'ͷ', 864);
								num8 -= 0.2;
								double num7 = 100.0 * num8 / 1.3;
								c.qqplot.quality = 100.0 - num7;
							}
							else
							{
								c.qqplot.avgDistance = 0.0;
								c.qqplot.quality = 0.0;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Returns infinities for c at or beyond 0 and 1. Otherwise it passes the smaller tail (c
		/// or 1 - c) through TransformValue and ComputeRoot, and negates the lower half so results
		/// mirror about 0.5.
		/// </summary>
		private static double ComputeNormalQuantile(double c)
		{
			double result;
			try
			{
				if (c <= 0.0)
				{
					result = double.NegativeInfinity;
				}
				else if (c >= 1.0)
				{
					result = double.PositiveInfinity;
				}
				else if (c < 0.5)
				{
					result = -RationalApproximation(ctlSpreadViewStategy.ComputeRoot(-2.0 * lorriTix.Resources.Controls.ctlSpreadViewTechnical.TransformValue(c, 776, '͗'), 903, 921));
				}
				else
				{
					result = RationalApproximation(ctlSpreadViewStategy.ComputeRoot(-2.0 * lorriTix.Resources.Controls.ctlSpreadViewTechnical.TransformValue(1.0 - c, 799, '\u0340'), 749, 755)); // key U+0340 (text tools fold it into U+0300): TransformValue acts only on its pair
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
				result = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Returns t minus a quadratic in t divided by a cubic in t, using these fixed
		/// coefficients.
		/// </summary>
		private static double RationalApproximation(double c)
		{
			double result;
			try
			{
				double[] array = new double[]
				{
					2.515517,
					0.802853,
					0.010328
				};
				double[] array2 = new double[]
				{
					1.432788,
					0.189269,
					0.001308
				};
				result = c - (array[0] + array[1] * c + array[2] * c * c) / (1.0 + array2[0] * c + array2[1] * c * c + array2[2] * c * c * c);
			}
			catch (Exception ex)
			{
				FrmRealMarketSettings_it.LogError<Logger, Exception>(CointegrationMonitorForm.GetOverspreadLogger(583, 604), ex, 332, 307);
				result = 0.0;
			}
			return result;
		}
	}
}
