using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using PrinoTec.EasyScript;

namespace IxroLio.Payoff
{
	public partial class ctlSimplePayoff : AbstractPartControl
	{
		internal static double CalculateMoveProbability(BarSerie bars, double move, DateTime fromDate, DateTime toDate, out int calendarDays)
		{
			TimeSpan span = ctlComparisonPayoff.ႭႭႥ(toDate, fromDate, 264, 259);
			int days = (int)global::ႳႨ.ႼႤ.ႠႰ(ctlXHistoryRiskReward.InfoBarData.ႠႷ(ref span, 248, 'ç'), 710, 696);
			calendarDays = days;
			// Scales calendar days by 5/7, so 14 calendar days become 10. calendarDays keeps the
			// unscaled count.
			days = (int)global::ႳႨ.ႼႤ.ႠႰ(days * 0.7142857142857143, 179, 205);
			// At least one bar is always spanned, even for a same-day range.
			if (days < 1)
			{
				days = 1;
			}
			if (bars == null)
			{
				return double.NaN;
			}
			if (frmComparisonPayoffSettings.ႣႨ<BarSerieInterface>(bars, 'ƕ', 446) <= days)
			{
				return double.NaN;
			}
			if (global::ႳႨ.ႼႥ.Ⴀ(move, 757, 'ˏ'))
			{
				return double.NaN;
			}
			if (global::ႳႨ.ႼႥ.Ⴀ(move, 268, 'ĵ'))
			{
				return double.NaN;
			}

			double[] data0 = null;
			double[] data1 = null;
			double[] data2 = null;
			double[] data3 = null;
			double[] data4 = null;
			double[] data5 = null;
			IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႤႭ<BarSerieInterface>(bars, -1, ref data0, ref data1, ref data2, ref data3, ref data4, ref data5, 857, 786);

			// The three series are compared index by index, so all must be present and the same
			// length.
			if (data1 == null || data2 == null || data3 == null)
			{
				return double.NaN;
			}
			if (data1.Length != data2.Length || data1.Length != data3.Length)
			{
				return double.NaN;
			}
			if (data1.Length <= days)
			{
				return double.NaN;
			}

			TaSdkField field1 = new TaSdkField(data1);
			TaSdkField field2 = new TaSdkField(data2);
			TaSdkField field3 = new TaSdkField(data3);
			TaSdkField baseField;
			TaSdkField shifted2;
			TaSdkField shifted3;

			if (days >= data1.Length)
			{
				days = data1.Length - 1;
			}
			// A span under 2 uses the unshifted fields as they are.
			if (days < 2)
			{
				baseField = field1;
				shifted2 = field2;
				shifted3 = field3;
			}
			else
			{
				Variable reference = new Variable { Field = new double[data1.Length] };
				global::ႳႨ.ႼႣ.ႥႳ<Variable>(reference, 0d, 649, 'ˑ');
				global::ႳႨ.ႭႤ.ႤႠ<Variable, Variable>(new Variable { Field = data1 }, days - 1, reference, '̛', 'ͪ');
				baseField = new TaSdkField(reference);
				shifted2 = ctlXHistoryRiskReward.ႠႰႥ<TaSdkField>(field2, days, 951, 997);
				shifted3 = ctlXHistoryRiskReward.ႠႰႥ<TaSdkField>(field3, days, 420, 503);
			}

			TaSdkField upMoves = ctlPortfolioHistoryDataColors.ႭႥ<TaSdkField>(global::ႳႨ.ႭႤ.ႤႷ<TaSdkField, TaSdkField>(ctlChartsCompound.ႣႠႷ<TaSdkField>(shifted2, 100d, 0, 29, '$'), baseField, 0, 391, 446), 100d, 0, 874, 'ͭ');
			TaSdkField downMoves = ctlPortfolioHistoryDataColors.ႭႥ<TaSdkField>(global::ႳႨ.ႭႤ.ႤႷ<TaSdkField, TaSdkField>(ctlChartsCompound.ႣႠႷ<TaSdkField>(shifted3, 100d, 0, 478, 'ǧ'), baseField, 0, 747, 722), 100d, 0, 543, 'Ș');
			downMoves = global::ႳႨ.ႼႤ.ႥႥ<TaSdkField>(0d, downMoves, 0, 414, 405);

			int direction = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႤႰ(move, 'ʨ', 757);
			TaSdkField selected;
			switch (direction)
			{
			case -1:
				selected = downMoves;
				break;
			// A direction of 0 counts every period as a hit.
			case 0:
				return 100d;
			case 1:
				selected = upMoves;
				break;
			default:
				selected = null;
				break;
			}

			if (selected == null)
			{
				return double.NaN;
			}
			if (selected.DataLength < days)
			{
				return double.NaN;
			}

			// The threshold is compared as a magnitude, so the sign of move only picks the series.
			move = Math.Abs(move);
			int hits = 0;
			int total = 0;
			// The first days entries are skipped because they have no full period behind them.
			for (int i = days; i < selected.DataLength; i++)
			{
				if (selected.Data[i] >= move)
				{
					hits++;
				}
				total++;
			}

			if (total <= 0)
			{
				return 0d;
			}
			// For example, 30 hits out of 120 periods gives 25.
			return 100d * hits / total;
		}

		private void OnRedrawTimer(object state)
		{
			try
			{
				if (frmPayoffTemplateSettings.ႥႰ<Control>(this, 472, 460))
				{
					return;
				}
				if (global::ႳႨ.ႼႰ.ႳႳ<Control>(this, 'ϫ', 924))
				{
					return;
				}
				if (ctlPortfolioHistoryDataColors.ႭႠ<ThreadSafeBool>(ႥႨ, 699, 'ʨ'))
				{
					return;
				}
				if (bc.ႣႠ != null)
				{
					ctlPayoffTemplateOpenInterest.ႳႷ<System.Threading.Timer>(bc.ႣႠ, -1, -1, 417, 511);
				}

				// A missing entry becomes -1, which means nothing is queued.
				int fullRedrawRequests;
				if (!ႥႷ.TryRemove(this, out fullRedrawRequests))
				{
					fullRedrawRequests = -1;
				}
				// A full redraw takes precedence, and any at-now requests stay queued for a later
				// tick.
				if (fullRedrawRequests > 0)
				{
					INT_FullRedraw();
				}
				else
				{
					int atNowRequests;
					if (!ႥႤ.TryRemove(this, out atNowRequests))
					{
						atNowRequests = -1;
					}
					if (atNowRequests > 0)
					{
						INT_AtNowRedraw();
					}
				}

				// The same checks run again after the redraw, so the timer is not rearmed once any
				// of them holds.
				if (frmPayoffTemplateSettings.ႥႰ<Control>(this, 65, 85))
				{
					return;
				}
				if (global::ႳႨ.ႼႰ.ႳႳ<Control>(this, 'Ȭ', 603))
				{
					return;
				}
				if (ctlPortfolioHistoryDataColors.ႭႠ<ThreadSafeBool>(ႥႨ, 466, 'ǁ'))
				{
					return;
				}
				if (bc.ႣႠ != null)
				{
					// Rearms the timer with a one-second delay and period.
					bc.ႣႠ.Change(1000, 1000);
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		public override void FullRedraw()
		{
			if (global::ႳႨ.ႭႼ.ႣႷ(359, 294) == LicenseUsageMode.Designtime)
			{
				return;
			}
			if (ႠႥ != null)
			{
				global::ႳႨ.ႼႣ.ႳႼ<EventWaitHandle>(ႠႥ, 624, 'Ȋ');
			}
			if (ႥႥ != null)
			{
				// Each call adds one to the count, and the timer takes the whole count in a single
				// redraw.
				ႥႥ.AddOrUpdate(this, 1, (control, count) => count + 1);
			}
		}
	}
}
