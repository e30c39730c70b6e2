/*
 * Two static helpers of BacktestRunner derive indicator arrays from a numeric series.
 * ComputeIndicatorSeries skips leading entries rejected by IsNotNumber and then fills a chain of
 * per-index arrays: period difference, smoothed in-phase and quadrature terms, phase, phase change
 * and cycle length. Each stage starts later than the one it reads, and the chain ends in a sine
 * and a 45-degree-lead sine of a computed phase. ComputeRatioSeries relates each value to its
 * predecessor. Both log exceptions through zalneBex.Logger.Overspread instead of throwing.
 */
using System;

namespace App.Charting
{
	internal static partial class BacktestRunner
	{
		/// <summary>
		/// Both outputs stay null for null input, a series no longer than period, or too few values
		/// after the first accepted one. Otherwise they have the trimmed length, so index 0 matches
		/// the first accepted input, not values[0]. An exception inside the loop leaves them partly
		/// filled.
		/// </summary>
		private static void ComputeIndicatorSeries(double[] values, int period, out double[] sine, out double[] leadSine)
		{
			sine = null;
			leadSine = null;
			try
			{
				if (values == null)
				{
					return;
				}

				if (values.Length <= period)
				{
					return;
				}

				int count = values.Length;
				int start = 0;
				for (int i = 0; i < count; i++)
				{
					if (!lorriTix.frmOverspreadNotification.IsNotNumber(values[i], 391, 'ǳ'))
					{
						start = i;
						break;
					}
				}

				// start stays 0 both when the first value is a number and when no value is; only
				// a series with no number returns with null outputs.
				if (start == 0 && lorriTix.frmOverspreadNotification.IsNotNumber(values[0], 391, 'ǳ'))
				{
					return;
				}

				int length = count - start;
				if (length < period)
				{
					return;
				}

				double[] trimmed = Cointegration.AngleMath.CreateFilled(length, double.NaN);
				for (int j = 0; j < length; j++)
				{
					trimmed[j] = values[j + start];
				}

				count = length;
				values = trimmed;
				double[] delta = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] inPhase = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] quadrature = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] smoothedPeriod = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] smoothedInPhase = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] smoothedQuadrature = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] phase = Cointegration.AngleMath.CreateFilled(count, 0.0);
				double[] deltaPhase = Cointegration.AngleMath.CreateFilled(count, 0.0);
				int[] instPeriod = new int[count];
				// Indexes below period + 46 are never written and stay NaN; with period 10, the
				// first sine value is at index 56.
				sine = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				leadSine = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				for (int k = 0; k < count; k++)
				{
					if (k < period)
					{
						continue;
					}

					delta[k] = values[k] - values[k - period];
					if (k < period + 3)
					{
						continue;
					}

					inPhase[k] = delta[k - 3];
					smoothedInPhase[k] = 0.33 * inPhase[k] + 0.67 * smoothedInPhase[k - 1];
					if (k < period + 6)
					{
						continue;
					}

					quadrature[k] = 0.75 * (delta[k] - delta[k - 6]) + 0.25 * (delta[k - 2] - delta[k - 4]);
					smoothedQuadrature[k] = 0.2 * quadrature[k] + 0.8 * smoothedQuadrature[k - 1];
					// When this check fails, phase[k] keeps its 0 default going into the quadrant
					// adjustments.
					if (lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(smoothedInPhase[k] + smoothedInPhase[k - 1], 'Η', 'ϸ') > double.Epsilon)
					{
						phase[k] = Cointegration.AngleMath.RadiansToDegrees(SpreadChartControl4.ApplyMathFunction(lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(smoothedQuadrature[k] + smoothedQuadrature[k - 1], 'ƫ', 'Ǆ') / lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(smoothedInPhase[k] + smoothedInPhase[k - 1], 'Η', 'ϸ'), 'ɼ', 'ɾ'));
					}

					if (smoothedInPhase[k] < 0.0 && smoothedQuadrature[k] > 0.0)
					{
						phase[k] = 180.0 - phase[k];
					}

					if (smoothedInPhase[k] < 0.0 && smoothedQuadrature[k] < 0.0)
					{
						phase[k] = 180.0 + phase[k];
					}

					if (smoothedInPhase[k] > 0.0 && smoothedQuadrature[k] < 0.0)
					{
						phase[k] = 360.0 - phase[k];
					}

					deltaPhase[k] = phase[k - 1] - phase[k];
					// Wrap across 0 degrees: a previous phase of 10 and a current phase of 350
					// give 360 + 10 - 350 = 20 instead of -340.
					if (phase[k - 1] < 90.0 && phase[k] > 270.0)
					{
						deltaPhase[k] = 360.0 + phase[k - 1] - phase[k];
					}

					if (deltaPhase[k] < 1.0)
					{
						deltaPhase[k] = 1.0;
					}
					else if (deltaPhase[k] > 60.0)
					{
						deltaPhase[k] = 60.0;
					}

					instPeriod[k] = 0;
					if (k < period + 46)
					{
						continue;
					}

					// Each deltaPhase lies between 1 and 60, so the sum can pass 360 no earlier
					// than n = 6, which lets 0 mean not found. The window reaches back to k - 39,
					// and starting at period + 46 keeps it on filled entries.
					double phaseSum = 0.0;
					for (int n = 0; n < 40; n++)
					{
						phaseSum += deltaPhase[k - n];
						if (phaseSum > 360.0 && instPeriod[k] == 0)
						{
							instPeriod[k] = n;
						}
					}

					// The fallback can copy 0 when no earlier step found a period; smoothedPeriod
					// also starts from 0.
					if (instPeriod[k] == 0)
					{
						instPeriod[k] = instPeriod[k - 1];
					}

					smoothedPeriod[k] = 0.25 * instPeriod[k] + 0.75 * smoothedPeriod[k - 1];
					int cyclePeriod = (int)lorriTix.Resources.Controls.CtlPairsPortfolio_it.RoundValue(smoothedPeriod[k], 983, 1013);
					double realPart = 0.0;
					double imagPart = 0.0;
					// A double divisor avoids integer division: cyclePeriod 20 and n 5 give 90
					// degrees. A cyclePeriod of 0 or less skips the loop, so both sums stay 0 and
					// the else branch runs.
					double divisor = cyclePeriod;
					for (int n = 0; n < cyclePeriod; n++)
					{
						realPart += lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.ComputeSmoothedValue(Cointegration.AngleMath.DegreesToRadians(360 * n / divisor), '\u0087', '§') * values[k - n];
						imagPart += System.Math.Cos(Cointegration.AngleMath.DegreesToRadians(360 * n / divisor)) * values[k - n];
					}

					double dcPhase;
					if (lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(imagPart, 'Ĳ', 'ŝ') > 0.001)
					{
						dcPhase = Cointegration.AngleMath.RadiansToDegrees(SpreadChartControl4.ApplyMathFunction(realPart / imagPart, '\u0097', '\u0095'));
					}
					else
					{
						dcPhase = 90 * CointegrationForm.GetSign(realPart, 'Ž', 'Đ');
					}

					// A raw 30 with negative imagPart becomes 300; a raw 60 becomes 330 and then
					// wraps to -30.
					dcPhase += 90.0;
					if (imagPart < 0.0)
					{
						dcPhase += 180.0;
					}

					if (dcPhase > 315.0)
					{
						dcPhase -= 360.0;
					}

					sine[k] = Math.Sin(Cointegration.AngleMath.DegreesToRadians(dcPhase));
					leadSine[k] = Math.Sin(Cointegration.AngleMath.DegreesToRadians(dcPhase + 45.0));
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
			}
		}

		/// <summary>
		/// Index 0 stays NaN. Each later index gets TransformValue of current squared over previous
		/// squared, or 0 when the previous value fails the magnitude check or the result is
		/// rejected.
		/// </summary>
		private static double[] ComputeRatioSeries(double[] values)
		{
			double[] result;
			try
			{
				if (values == null || values.Length < 3)
				{
					return null;
				}

				int count = values.Length;
				double[] ratios = Cointegration.AngleMath.CreateFilled(count, double.NaN);
				int i = 1;
				// The unchecked first pass of the do-while is valid because the guard above
				// ensures count is at least 3.
				do
				{
					double current = values[i];
					double previous = values[i - 1];
					if (lorriTix.Resources.Forms.MainForm.Scanner_it.ComputeAbsoluteValue(previous, '\u02e9', '\u0286') > double.Epsilon)
					{
						ratios[i] = lorriTix.Resources.Controls.ctlSpreadViewTechnical.TransformValue(current * current / (previous * previous), 405, '\u01ca');
						if (lorriTix.frmOverspreadNotification.IsNotNumber(ratios[i], 799, '\u036b'))
						{
							ratios[i] = 0.0;
						}
						else if (CointegrationGridPanel.IsInfiniteValue(ratios[i], 529, 636))
						{
							ratios[i] = 0.0;
						}
					}
					else
					{
						ratios[i] = 0.0;
					}

					i++;
				}
				while (i < count);
				result = ratios;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Overspread.Error(ex);
				result = null;
			}

			return result;
		}
	}
}
