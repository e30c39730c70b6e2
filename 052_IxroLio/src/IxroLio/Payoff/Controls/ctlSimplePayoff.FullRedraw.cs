/*
 * Computes what share of a bar series' bars reach an upside or drawdown threshold over a date
 * range, and runs the control's timer-based redraw cycle. FullRedraw wakes the chart view and
 * raises this control's count in Support. ProcessTimerEvents runs on the refresh timer: it pauses
 * the timer and takes this control's entries from activeInstances and calcTokens. Those entries
 * decide whether a full or an at-now redraw runs, and the timer is then rearmed at one second.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using IxroLio.Payoff.Forms;
using IxroLio.Tools;
using IxroLio.UI;
using PrinoTec.EasyScript;
using Support;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlSimplePayoff : AbstractPartControl
	{
		internal static double ComputeSeriesMetric(BarSerie series, double threshold, DateTime startDate, DateTime endDate, out int calendarDays)
		{
			TimeSpan GetPeriod()
			{
				return endDate - startDate;
			}
			
			// The first result is reported as calendarDays; the second call works on that count
			// times 0.714 (5/7).
			int tradingDays = (int)ctlChartsCompound.ComputeRoundedLog(GetPeriod().TotalDays, 911, 'ϸ');
			calendarDays = tradingDays;
			tradingDays = (int)ctlChartsCompound.ComputeRoundedLog(tradingDays * 0.7142857142857143, 915, 'Ϥ');
			// Clamp so the lookback window is at least one bar.
			if (tradingDays < 1)
			{
				tradingDays = 1;
			}
			if ((series != null) && (frmPayoffTemplateSettings.GetBarSerieCount<BarSerieInterface>(series, 248, 229) <= tradingDays))
			{
				return Double.NaN;
			}
			if (Double.IsNaN(threshold))
			{
				return Double.NaN;
			}
			if (IxroLio.Payoff.Resources.ctlSimplePayoff.IsInfiniteValue(threshold, 846, '͢'))
			{
				return Double.NaN;
			}
			
			double[] openValues = null;
			double[] closeValues = null;
			double[] highValues = null;
			double[] lowValues = null;
			double[] auxValues = null;
			double[] volumeValues = null;
			frmComparisonPayoffSettings.FillBarArrays<BarSerieInterface>(series, -1, ref openValues, ref closeValues, ref highValues, ref lowValues, ref auxValues, ref volumeValues, 905, 948);
			// The three arrays must exist, be of equal length and be longer than the window,
			// because counting starts at index tradingDays.
			if (((closeValues == null) || (highValues == null)) || (lowValues == null))
			{
				return Double.NaN;
			}
			if ((closeValues.Length != highValues.Length))
			{
				return Double.NaN;
			}
			if ((closeValues.Length != lowValues.Length))
			{
				return Double.NaN;
			}
			if (closeValues.Length <= tradingDays)
			{
				return Double.NaN;
			}
			
			TaSdkField closeField = new TaSdkField(closeValues);
			TaSdkField highField = new TaSdkField(highValues);
			TaSdkField lowField = new TaSdkField(lowValues);
			TaSdkField baseField;
			TaSdkField highestField;
			TaSdkField lowestField;
			if (tradingDays >= closeValues.Length)
			{
				tradingDays = closeValues.Length - 1;
			}
			// Windows of two or more bars use a reference built from the closes with offset
			// tradingDays - 1, plus highest and lowest fields over the window; shorter windows use
			// the raw close, high and low fields.
			if (tradingDays >= 2)
			{
				Variable reference = new Variable { Field = new double[closeValues.Length] };
				PayoffSettingsControl.SetAllVariableValues(reference, 0d, 'Î', 142);
				ColorSettingsControl.BindVariableReference(new Variable { Field = closeValues }, tradingDays - 1, reference, 567, 'ȴ');
				baseField = new TaSdkField(reference);
				highestField = ctlXHistoryRiskReward.ResolveSdkField(highField, tradingDays, 999, 1023);
				lowestField = frmPayoffTemplateSettings.GetLowestValue(lowField, tradingDays, 122, 57);
			}
			else
			{
				baseField = closeField;
				highestField = highField;
				lowestField = lowField;
			}
			
			// Both fields combine an extreme field, the base field and the constant 100; the
			// drawdown field is then subtracted from zero, so its sign flips.
			TaSdkField upsideField = ColorSettingsPanel.GetSdkFieldDifference(
				IxroLio.Payoff.Resources.ctlSimplePayoff.DivideFields(
					ctlXHistoryRiskReward.InfoBarData.MultiplyField(highestField, 100d, 0, 785, 817),
					baseField, 0, 31, 112),
				100d, 0, 32, 77);
			TaSdkField drawdownField = ColorSettingsPanel.GetSdkFieldDifference(
				IxroLio.Payoff.Resources.ctlSimplePayoff.DivideFields(
					ctlXHistoryRiskReward.InfoBarData.MultiplyField(lowestField, 100d, 0, 248, 216),
					baseField, 0, 169, 198),
				100d, 0, 1022, 915);
			drawdownField = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.SubtractFromValue(0d, drawdownField, 0, 416, 417);
			
			TaSdkField selectedField;
			// A negative threshold tests drawdown and a positive one tests upside; zero returns
			// 100 without counting.
			switch (Math.Sign(threshold))
			{
				case -1:
					selectedField = drawdownField;
					break;
				case 1:
					selectedField = upsideField;
					break;
				default:
					return 100d;
			}
			if ((selectedField == null) || (selectedField.DataLength < tradingDays))
			{
				return Double.NaN;
			}
			
			// Example: with 10 values and tradingDays 3, indices 3 to 9 give total 7; if 4 of them
			// reach |threshold|, the result is 100 * 4 / 7, about 57.14.
			threshold = Math.Abs(threshold);
			int hits = 0;
			int total = 0;
			for (int i = tradingDays; i < selectedField.DataLength; i++)
			{
				if (selectedField.Data[i] >= threshold)
				{
					hits++;
				}
				total++;
			}
			if (total <= 0)
			{
				return 0d;
			}
			return 100d * hits / total;
		}
		
		private void ProcessTimerEvents(object e)
		{
			try
			{
				if (IsDisposed)
				{
					return;
				}
				if (ctlChartsCompound.ReadThreadSafeBool(chartView.IsUpdating, 461, 389))
				{
					return;
				}
				// Stopping the timer keeps it from firing again while this pass redraws.
				if (chartView.RefreshTimer != null)
				{
					chartView.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
				}
				
				// TryRemove takes and clears this control's pending count; a missing entry counts
				// as -1, so no redraw runs.
				int m;
				if (!activeInstances.TryRemove(this, out m))
				{
					m = -1;
				}
				if (m > 0)
				{
					INT_FullRedraw();
				}
				
				int x;
				if (!calcTokens.TryRemove(this, out x))
				{
					x = -1;
				}
				if (x > 0)
				{
					INT_AtNowRedraw();
				}
				
				// The redraw may have disposed the control or started an update; in either case
				// the timer stays stopped.
				if (IsDisposed)
				{
					return;
				}
				if (ctlChartsCompound.ReadThreadSafeBool(chartView.IsUpdating, 915, 987))
				{
					return;
				}
				if (chartView.RefreshTimer != null)
				{
					chartView.RefreshTimer.Change(1000, 1000);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}
		
		public override void FullRedraw()
		{
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				if (chartView.RedrawSignal != null)
				{
					chartView.RedrawSignal.Set();
				}
				if (Support != null)
				{
					// Adds an entry of 1 for this control, or increments the existing count.
					Support.AddOrUpdate(this, 1, (control, count) => count + 1);
				}
			}
		}
	}
}
