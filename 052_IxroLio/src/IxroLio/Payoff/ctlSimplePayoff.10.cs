/*
 * Redraws the payoff chart from the current state of CAL_PayoffCalculator and the strategy's
 * PayoffTemplate. A call from a thread other than the GUI thread only posts a window message and
 * returns. On the GUI thread the method returns quietly if the control is disposed, redraw is
 * suspended, a required object is missing or the chart is hidden. Otherwise it takes the
 * break-even X range from the calculator and, within that range, refills the payoff and future
 * curves, the current and future marker points and the probability distribution; it also sets the
 * strip lines for break-evens, max profit and loss, barriers, hedging and trigger levels. When
 * gamma scalping lines are shown, they take the place of the break-even, risk, barrier, hedging,
 * trigger and highlight lines. The finally block resumes any suspended point collections, clears
 * the calculator's busy status and sets BOO_MustRecreateMenu back to true.
 */
#pragma warning disable

using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.UI;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace IxroLio.Payoff
{
	public partial class ctlSimplePayoff : AbstractPartControl
	{
		/// <summary>
		/// A return before the try block leaves the busy status, BOO_MustRecreateMenu and
		/// INT_RedrawTime untouched, because the finally block never runs on that path.
		/// </summary>
		protected virtual void INT_AtNowRedraw()
		{
			if (this.IsDisposed || this.Disposing)
				return;
			if (this.BOO_RedrawSuspended.Value)
				return;
			// WinForms controls must be used on the thread that created them, so another thread
			// posts message 1026 to HWND and draws nothing itself.
			if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
			{
				PostMessage(this.HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
				return;
			}
			if ((object)this.strategy == null)
				return;
			if ((object)this.strategy.PayoffTemplate == null)
				return;
			if (this.CAL_PayoffCalculator == null)
				return;
			if (!this.CHT_XHistory_PayoffData.BOO_IsVisible)
				return;

			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			bool updatesSuspended = false;
			bool distributionSuspended = false;
			try
			{
				double minX;
				double maxX;
				Tuple<double, double> currentPoint;
				Tuple<double, double> futurePoint;
				// This flag is set back to true only in finally, so it stays false for the whole
				// redraw. That includes the range checks below, which return from inside try and
				// still reach finally.
				this.BOO_MustRecreateMenu.Value = false;
				this.CAL_PayoffCalculator.SBI_GetBreakEvens(out minX, out maxX, out currentPoint, out futurePoint);
				// Example: minX = 0 fails the Epsilon test, and minX = maxX = 100 fails the width
				// test. Both return before anything is suspended, so updatesSuspended is still
				// false.
				if (double.IsInfinity(minX) || double.IsInfinity(maxX))
					return;
				if (minX < double.Epsilon || maxX < double.Epsilon)
					return;
				if (maxX - minX < double.Epsilon)
					return;

				// Updates stay suspended while points are cleared and re-added, so the chart
				// repaints once. Each SuspendUpdates here is paired with a ResumeUpdates near the
				// end of the try block, or in the finally block after an error.
				this.TAR_XConclusion.Points.SuspendUpdates();
				this.TAR_Future.Points.SuspendUpdates();
				this.CHT_XHistory_PayoffData.CDO_CurveData_PL.Points.SuspendUpdates();
				this.CHT_XHistory_PayoffData.CDO_CurveData_Future.Points.SuspendUpdates();
				updatesSuspended = true;
				this.CHT_XHistory_PayoffData.CDO_CurveData_PL.Points.Clear();
				this.CHT_XHistory_PayoffData.CDO_CurveData_Future.Points.Clear();

				// A hidden curve is emptied on each redraw. A visible expiration, theoretical or
				// comparison curve is left as it is by this method.
				if (!this.strategy.PayoffTemplate.ShowExpirationCurve)
					this.CHT_XHistory_PayoffData.CDO_CurveData_Expiration.Points.Clear();
				if (!this.strategy.PayoffTemplate.ShowReferenceLevels)
				{
					CUR_SafeWriteLine(this.CHT_XHistory_PayoffData.STL_ReferenceLevel, double.NegativeInfinity);
					CUR_SafeWriteLine(this.STL_ReferenceLevelLabel, double.NegativeInfinity);
				}
				if (!this.strategy.PayoffTemplate.ShowTheoreticalCurve)
					this.CHT_XHistory_PayoffData.CDO_CurveData_Theoretical.Points.Clear();
				if (!this.strategy.PayoffTemplate.ShowComparisonCurve)
					this.SER_Comparison.Points.Clear();

				// TAR_XConclusion and TAR_Future are emptied only when the calculator asks for it.
				// Otherwise FillCurve receives them with their existing points.
				if (this.CAL_PayoffCalculator.MustClearCurves())
				{
					this.TAR_XConclusion.Points.Clear();
					this.TAR_Future.Points.Clear();
				}
				// Both curves use the same price steps, curve options and minX..maxX range.
				this.FillCurve(this.TAR_XConclusion, this.CAL_PayoffCalculator.GetPayoffCurve(), this.CAL_PayoffCalculator.GetPriceSteps(), this.CAL_PayoffCalculator.GetCurveOptions(), minX, maxX);
				this.FillCurve(this.TAR_Future, this.CAL_PayoffCalculator.GetFutureCurve(), this.CAL_PayoffCalculator.GetPriceSteps(), this.CAL_PayoffCalculator.GetCurveOptions(), minX, maxX);

				// A marker outside the range is dropped. Example: a current point at X = 95 with a
				// range of 100..140 is not added, so the PL series stays empty.
				if (currentPoint != null && currentPoint.Item1 >= minX && currentPoint.Item1 <= maxX)
					this.CHT_XHistory_PayoffData.CDO_CurveData_PL.Points.AddXY(currentPoint.Item1, currentPoint.Item2);
				if (futurePoint != null && futurePoint.Item1 >= minX && futurePoint.Item1 <= maxX)
					this.CHT_XHistory_PayoffData.CDO_CurveData_Future.Points.AddXY(futurePoint.Item1, futurePoint.Item2);

				bool hasGammaScalping = false;
				GammaScalping gammaScalping = this.StrategyContext.GammaScalping;
				bool gammaScalpingEnabled = (object)gammaScalping != null && gammaScalping.IsEnabled;
				// Gamma lines are built only while LST_GammaScalpingLines is empty. Later redraws
				// keep them until this condition fails, and then the else branch disposes and
				// clears them. A change in hedging levels while the lines are shown does not
				// rebuild them.
				if (gammaScalpingEnabled && this.StrategyContext.PayoffTemplate.ShowGammaScalping && this.HasGammaScalping)
				{
					hasGammaScalping = true;
					if (this.LST_GammaScalpingLines.Count < 1)
					{
						GammaScalpingCall gammaScalpingCall = this.StrategyContext.GammaScalping.Call;
						double[] callLevels = (object)gammaScalpingCall == null ? null : gammaScalpingCall.HedgingLevels;
						// HedgingLevels only decides whether this block runs. The lines come from
						// GetHedgingLevels(): one per level, plus one more for ReferencePrice.
						if (callLevels != null)
						{
							double[] levels = this.StrategyContext.GammaScalping.Call.GetHedgingLevels();
							for (int i = 0; i < levels.Length; i++)
							{
								GammaScalpingLine line = new GammaScalpingLine(this.CHT_XHistory_PayoffData.CHT_XHistory_Chart, OptionSeries.CALL, levels[i], this.StrategyContext.PayoffTemplate);
								this.LST_GammaScalpingLines.Add(line);
							}

							GammaScalpingLine referenceLine = new GammaScalpingLine(this.CHT_XHistory_PayoffData.CHT_XHistory_Chart, OptionSeries.CALL, this.StrategyContext.GammaScalping.Call.ReferencePrice, this.StrategyContext.PayoffTemplate);
							// The reference line gets its back color from GetHighlightColor
							// applied to its border color, and takes its fore and secondary back
							// colors straight from the border color.
							if ((object)referenceLine.GetStripLine() != null)
							{
								StripLine stripLine = referenceLine.GetStripLine();
								stripLine.BackColor = GetHighlightColor(stripLine.BorderColor);
								stripLine.ForeColor = stripLine.BorderColor;
								stripLine.BackSecondaryColor = stripLine.BorderColor;
							}
							this.LST_GammaScalpingLines.Add(referenceLine);
						}

						GammaScalpingPut gammaScalpingPut = this.StrategyContext.GammaScalping.Put;
						double[] putLevels = (object)gammaScalpingPut == null ? null : gammaScalpingPut.HedgingLevels;
						if (putLevels != null)
						{
							double[] levels = this.StrategyContext.GammaScalping.Put.GetHedgingLevels();
							for (int i = 0; i < levels.Length; i++)
							{
								GammaScalpingLine line = new GammaScalpingLine(this.CHT_XHistory_PayoffData.CHT_XHistory_Chart, OptionSeries.PUT, levels[i], this.StrategyContext.PayoffTemplate);
								this.LST_GammaScalpingLines.Add(line);
							}

							GammaScalpingLine referenceLine = new GammaScalpingLine(this.CHT_XHistory_PayoffData.CHT_XHistory_Chart, OptionSeries.PUT, this.StrategyContext.GammaScalping.Put.ReferencePrice, this.StrategyContext.PayoffTemplate);
							if ((object)referenceLine.GetStripLine() != null)
							{
								StripLine stripLine = referenceLine.GetStripLine();
								stripLine.BackColor = GetHighlightColor(stripLine.BorderColor);
								stripLine.ForeColor = stripLine.BorderColor;
								stripLine.BackSecondaryColor = stripLine.BorderColor;
							}
							this.LST_GammaScalpingLines.Add(referenceLine);
						}
					}
				}
				else
				{
					foreach (GammaScalpingLine line in this.LST_GammaScalpingLines)
					{
						if (line != null)
							line.Dispose();
					}
					this.LST_GammaScalpingLines.Clear();
				}

				// While gamma lines are shown, the reference level, its label and both break-even
				// lines are all written with negative infinity.
				if (hasGammaScalping)
				{
					CUR_SafeWriteLine(this.CHT_XHistory_PayoffData.STL_ReferenceLevel, double.NegativeInfinity);
					CUR_SafeWriteLine(this.STL_ReferenceLevelLabel, double.NegativeInfinity);
					CUR_SafeWriteLine(this.STL_BreakEvenLow, double.NegativeInfinity);
					CUR_SafeWriteLine(this.STL_BreakEvenHigh, double.NegativeInfinity);
				}
				else
				{
					double breakEvenLow = this.CAL_PayoffCalculator.GetBreakEvenLow();
					double breakEvenHigh = this.CAL_PayoffCalculator.GetBreakEvenHigh();
					// A break-even is written only when it is finite and ShowBreakEvens is set.
					// NaN, either infinity or a switched-off template writes negative infinity
					// instead.
					if (double.IsNaN(breakEvenLow) || double.IsInfinity(breakEvenLow) || !this.strategy.PayoffTemplate.ShowBreakEvens)
						CUR_SafeWriteLine(this.STL_BreakEvenLow, double.NegativeInfinity);
					else
						CUR_SafeWriteLine(this.STL_BreakEvenLow, breakEvenLow);
					if (double.IsNaN(breakEvenHigh) || double.IsInfinity(breakEvenHigh) || !this.strategy.PayoffTemplate.ShowBreakEvens)
						CUR_SafeWriteLine(this.STL_BreakEvenHigh, double.NegativeInfinity);
					else
						CUR_SafeWriteLine(this.STL_BreakEvenHigh, breakEvenHigh);
				}

				// The max profit and loss lines need CDO_CurveData_Risk to exist and be enabled,
				// with no gamma lines shown. In any other case both lines get negative infinity.
				if ((object)this.CHT_XHistory_PayoffData.CDO_CurveData_Risk != null && this.CHT_XHistory_PayoffData.CDO_CurveData_Risk.Enabled && !hasGammaScalping)
				{
					double maxProfit = this.CAL_PayoffCalculator.GetMaxProfitLevel();
					double maxLoss = this.CAL_PayoffCalculator.GetMaxLossLevel();
					if (double.IsNaN(maxProfit) || double.IsInfinity(maxProfit) || !this.strategy.PayoffTemplate.ShowMaxProfitLoss)
						CUR_SafeWriteLine(this.STL_MaxProfit, double.NegativeInfinity);
					else
						CUR_SafeWriteLine(this.STL_MaxProfit, maxProfit);
					if (double.IsNaN(maxLoss) || double.IsInfinity(maxLoss) || !this.strategy.PayoffTemplate.ShowMaxProfitLoss)
						CUR_SafeWriteLine(this.STL_MaxLoss, double.NegativeInfinity);
					else
						CUR_SafeWriteLine(this.STL_MaxLoss, maxLoss);
				}
				else
				{
					CUR_SafeWriteLine(this.STL_MaxProfit, double.NegativeInfinity);
					CUR_SafeWriteLine(this.STL_MaxLoss, double.NegativeInfinity);
				}

				if (!this.strategy.PayoffTemplate.HideBarriers && !hasGammaScalping)
				{
					double lowerBarrier = this.CAL_PayoffCalculator.GetLowerBarrier();
					double upperBarrier = this.CAL_PayoffCalculator.GetUpperBarrier();
					// A non-finite barrier becomes negative infinity. A strip line that is null is
					// skipped rather than written.
					if (double.IsNaN(lowerBarrier) || double.IsInfinity(lowerBarrier))
						lowerBarrier = double.NegativeInfinity;
					if (double.IsInfinity(upperBarrier) || double.IsNaN(upperBarrier))
						upperBarrier = double.NegativeInfinity;
					if ((object)this.STL_LowerBarrier != null)
						CUR_SafeWriteLine(this.STL_LowerBarrier, lowerBarrier);
					if ((object)this.CHT_XHistory_PayoffData.STL_UpperBarrier != null)
						CUR_SafeWriteLine(this.CHT_XHistory_PayoffData.STL_UpperBarrier, upperBarrier);
				}
				else
				{
					if ((object)this.STL_LowerBarrier != null)
						CUR_SafeWriteLine(this.STL_LowerBarrier, double.NegativeInfinity);
					if ((object)this.CHT_XHistory_PayoffData.STL_UpperBarrier != null)
						CUR_SafeWriteLine(this.CHT_XHistory_PayoffData.STL_UpperBarrier, double.NegativeInfinity);
				}

				if (this.strategy.PayoffTemplate.ShowHedgingLevels && !hasGammaScalping)
				{
					// Hedging levels follow the same NaN and infinity rule, but they are set on
					// IntervalOffset directly.
					double lowerHedging = this.CAL_PayoffCalculator.GetLowerHedgingLevel();
					double upperHedging = this.CAL_PayoffCalculator.GetUpperHedgingLevel();
					if (double.IsNaN(lowerHedging) || double.IsInfinity(lowerHedging))
						lowerHedging = double.NegativeInfinity;
					if (double.IsNaN(upperHedging) || double.IsInfinity(upperHedging))
						upperHedging = double.NegativeInfinity;
					if ((object)this.CHT_XHistory_PayoffData.STL_LowerHedging != null)
						this.CHT_XHistory_PayoffData.STL_LowerHedging.IntervalOffset = lowerHedging;
					if ((object)this.STL_UpperHedging != null)
						this.STL_UpperHedging.IntervalOffset = upperHedging;
				}
				else
				{
					if ((object)this.CHT_XHistory_PayoffData.STL_LowerHedging != null)
						this.CHT_XHistory_PayoffData.STL_LowerHedging.IntervalOffset = double.NegativeInfinity;
					if ((object)this.STL_UpperHedging != null)
						this.STL_UpperHedging.IntervalOffset = double.NegativeInfinity;
				}

				if (this.strategy.PayoffTemplate.ShowTriggerLevels && !hasGammaScalping)
				{
					IList<double> triggerLevels = this.CAL_PayoffCalculator.GetTriggerLevels();
					IList<double> secondaryTriggerLevels = this.CAL_PayoffCalculator.GetSecondaryTriggerLevels();
					int count = Math.Min(this.CHT_XHistory_PayoffData.STL_TriggerLines.Length, triggerLevels != null ? triggerLevels.Count : 0);
					for (int i = 0; i < count; i++)
						this.CHT_XHistory_PayoffData.STL_TriggerLines[i].IntervalOffset = triggerLevels[i];
					count = Math.Min(this.STL_SecondaryTriggerLines.Length, secondaryTriggerLevels != null ? secondaryTriggerLevels.Count : 0);
					for (int i = 0; i < count; i++)
						this.STL_SecondaryTriggerLines[i].IntervalOffset = secondaryTriggerLevels[i];
				}
				else
				{
					// When trigger levels are hidden, every primary and secondary trigger line is
					// reset, not just the ones used before.
					StripLine[] triggerLines = this.CHT_XHistory_PayoffData.STL_TriggerLines;
					for (int i = 0; i < triggerLines.Length; i++)
						triggerLines[i].IntervalOffset = double.NegativeInfinity;
					triggerLines = this.STL_SecondaryTriggerLines;
					for (int i = 0; i < triggerLines.Length; i++)
						triggerLines[i].IntervalOffset = double.NegativeInfinity;
				}

				// A series whose Tag is a Security takes that security's LegColor for both fill
				// and border. Other series keep their colors.
				foreach (Series series in this.CHT_XHistory_PayoffData.CHT_XHistory_Chart.Series)
				{
					if ((object)series == null)
						continue;
					Security security = series.Tag as Security;
					if ((object)security == null)
						continue;
					series.Color = security.LegColor;
					series.BorderColor = security.LegColor;
				}

				// The distribution is used only when ProbabilityDistribution is a
				// ConcurrentDictionary. Any other type gives null here, and the block is skipped.
				ConcurrentDictionary<double, double> distribution = this.CAL_PayoffCalculator.ProbabilityDistribution as ConcurrentDictionary<double, double>;
				// The refill runs only when the series has fewer points than the dictionary has
				// entries. Only keys within minX..maxX are added, so 50 entries with 10 out of
				// range give 40 points. The test then holds again on the next redraw, and the
				// series is refilled each time. When all keys are in range, equal counts skip the
				// refill.
				if (distribution != null && distribution.Count > 0 && this.CHT_XHistory_PayoffData.CDO_CurveData_Distribution.Points.Count < distribution.Count)
				{
					IOrderedEnumerable<KeyValuePair<double, double>> orderedEnumerable = distribution
						.Where(item => item.Key >= minX && item.Key <= maxX)
						.OrderBy(item => item.Key);
					if (orderedEnumerable != null)
					{
						// This collection has its own flag, so finally can resume it if AddXY
						// throws partway through.
						this.CHT_XHistory_PayoffData.CDO_CurveData_Distribution.Points.SuspendUpdates();
						distributionSuspended = true;
						this.CHT_XHistory_PayoffData.CDO_CurveData_Distribution.Points.Clear();
						foreach (KeyValuePair<double, double> item in orderedEnumerable)
						{
							this.CHT_XHistory_PayoffData.CDO_CurveData_Distribution.Points.AddXY(item.Key, item.Value);
						}
						this.CHT_XHistory_PayoffData.CDO_CurveData_Distribution.Points.ResumeUpdates();
						distributionSuspended = false;
					}
				}

				if (!hasGammaScalping)
				{
					// Each non-null highlight creates or updates its strip line on the first chart
					// area. While gamma lines are shown, highlights are not touched at all.
					foreach (KeyValuePair<Guid, PayoffHighlightElement> item in this.strategy.PayoffHighlights)
					{
						PayoffHighlightElement value = item.Value;
						if ((object)value != null)
							value.CreateOrUpdateStripLine(this.CHT_XHistory_PayoffData.CHT_XHistory_Chart.ChartAreas[0]);
					}
				}

				// The normal path resumes here and clears the flag, so finally does not call
				// ResumeUpdates a second time.
				this.TAR_XConclusion.Points.ResumeUpdates();
				this.TAR_Future.Points.ResumeUpdates();
				this.CHT_XHistory_PayoffData.CDO_CurveData_PL.Points.ResumeUpdates();
				this.CHT_XHistory_PayoffData.CDO_CurveData_Future.Points.ResumeUpdates();
				updatesSuspended = false;
				UIExtensions.SetYScalesFormatString(this.CHT_XHistory_PayoffData.CHT_XHistory_Chart, this.CAL_PayoffCalculator.DWO_GetIntradayPriceFormat());
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed. The finally block still runs, and the
				// redraw time below is still recorded.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				if (distributionSuspended)
					this.CHT_XHistory_PayoffData.CDO_CurveData_Distribution.Points.ResumeUpdates();
				if (updatesSuspended)
				{
					this.TAR_XConclusion.Points.ResumeUpdates();
					this.TAR_Future.Points.ResumeUpdates();
					this.CHT_XHistory_PayoffData.CDO_CurveData_PL.Points.ResumeUpdates();
					this.CHT_XHistory_PayoffData.CDO_CurveData_Future.Points.ResumeUpdates();
				}
				// This runs on every path that enters try, including the returns from the
				// break-even range checks.
				this.CAL_PayoffCalculator.DWO_CurrentXHistory_SetBusyStatus(false);
				this.BOO_MustRecreateMenu.Value = true;
			}
			// This is reached after normal completion or a caught exception, but not after a
			// return inside try. On that path INT_RedrawTime keeps its previous value.
			stopwatch.Stop();
			this.CHT_XHistory_PayoffData.INT_RedrawTime = stopwatch.ElapsedMilliseconds;
		}
	}
}
