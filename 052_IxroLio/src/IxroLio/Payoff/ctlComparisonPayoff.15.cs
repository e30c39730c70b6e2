/*
 * Applies the strategy's payoff chart template to the comparison payoff chart's strip lines,
 * cursors, titles, series and panels, shows info-bar values and runs the crosshair line.
 * ShowInfoBarData starts a one-shot 50 ms timer in j.ႰႳ, whose callback posts message 1028 to the
 * control's window handle. UpdateCrosshairLine disposes and clears that timer so a later
 * ShowInfoBarData can start a new one. ResetXZoom clears the stored X bounds, resets each
 * comparison context and the strategy, then signals j.ႷႠ.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff
{
	public partial class ctlComparisonPayoff : AbstractPartControl
	{
		public void ApplyTemplate()
		{
			// With no strategy or no template the method returns at once, so every color on the
			// chart stays as it was.
			if (strategy == null || strategy.PayoffTemplate == null)
			{
				return;
			}
			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			// baseColorLevel is only compared with 127 further down, to choose the first argument
			// passed when coloring titles 2 and 3.
			int baseColorLevel = global::ႳႨ.ႼႣ.ႭႥ(global::ႳႨ.ႼႰ.ႳႠ(ref colorParameters, 'Ǟ', 477), 29, 'w');
			Color color = IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႰ<PayoffChartTemplate>(strategy.PayoffTemplate, 754, 724);
			frmComparisonPayoffSettings.ႣႳ<Chart, PayoffChartTemplate>(strategy.PayoffTemplate, j.ႷႼ, 459, 'ƃ');
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(global::ႳႨ.ႭႤ.ႠႥ<ChartArea>(j.ႷႼ.ChartAreas[0], 458, 'ǵ').StripLines[0], ctlPortfolioHistoryDataColors.ႣႨ<PayoffChartTemplate>(strategy.PayoffTemplate, 'ǭ', 393), 'R', 78);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(global::ႳႨ.ႭႤ.ႠႥ<ChartArea>(j.ႷႼ.ChartAreas[0], 790, '̩').StripLines[0], ctlPortfolioHistoryDataColors.ႣႨ<PayoffChartTemplate>(strategy.PayoffTemplate, 'Ζ', 1010), '̀', 861);
			ႭႭႨ<Cursor>(ctlXHistoryRiskReward.InfoBarData.ႠႼ<ChartArea>(j.ႷႼ.ChartAreas[0], 'ø', 128), IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႰ<PayoffChartTemplate>(strategy.PayoffTemplate, 892, 852), 'ƚ', 'Ƭ');
			ႭႭႨ<Cursor>(ctlXHistoryRiskReward.InfoBarData.ႠႼ<ChartArea>(j.ႷႼ.ChartAreas[0], '\u000B', 114), IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႰ<PayoffChartTemplate>(strategy.PayoffTemplate, 50, 26), 'Û', 'í');
			ApplySeriesColor(j.Ⴄ, ctlPortfolioHistoryDataColors.ႣႨ<PayoffChartTemplate>(strategy.PayoffTemplate, 'ǒ', 397));
			ApplySeriesColor(ႳႰ, ctlPortfolioHistoryDataColors.ႣႨ<PayoffChartTemplate>(strategy.PayoffTemplate, 'ϴ', 916));
			// A level above 127 passes 64 with the template color, any other level passes 32; for
			// example, a level of 200 gives 64 and a level of 100 gives 32.
			ctlXHistoryRiskReward.InfoBarData.ႠႨ<Title>(j.ႷႼ.Titles[2], (baseColorLevel > 127) ? ctlChartsCompound.ႷႥ(64, color, '̼', 893) : ctlChartsCompound.ႷႥ(32, color, 'Ȍ', 589), 273, 'Ď');
			ctlXHistoryRiskReward.InfoBarData.ႠႨ<Title>(j.ႷႼ.Titles[3], (baseColorLevel > 127) ? ctlChartsCompound.ႷႥ(64, color, 'ͱ', 816) : ctlChartsCompound.ႷႥ(32, color, 'Ī', 363), 128, '\u009F');
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(ႳႥ, this.StdDevColor, 'K', 87);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(ႳႥ, this.StdDevColor, '˴', 745);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(j.Ⴓ, this.StdDevColor, 'ʴ', 680);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(j.Ⴓ, this.StdDevColor, 'ɩ', 628);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(ႳႤ, this.MontecarloColor, 'Ö', 202);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(ႳႤ, this.MontecarloColor, '\f', 17);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(ႳႭ, this.MontecarloColor, '˦', 762);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(ႳႭ, this.MontecarloColor, 'ć', 282);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(this.ႳႨ, this.ExcursionColor, '|', 96);
			global::ႳႨ.ႭႰ.ႨႤ<StripLine>(this.ႳႨ, this.ExcursionColor, 'Α', 908);
			// Border and back color of j.Ⴃ are both set to ExcursionColor, so the element shows as
			// one solid color.
			j.Ⴃ.BorderColor = this.ExcursionColor;
			j.Ⴃ.BackColor = this.ExcursionColor;
			ႥႠ.BorderColor = color;
			ႥႠ.BackColor = color;
			j.Ⴜ.BackgroundColor = strategy.PayoffTemplate.CrosshairBackground;
			j.ႷႳ.BackColor = strategy.PayoffTemplate.BackgroundColorBottom;
			ႠႥ.BackColor = strategy.PayoffTemplate.BackgroundColorBottom;
			HasInfoBar = strategy.PayoffTemplate.ShowInfoBar;
			// Series 6 takes the style's base color instead of a template color, so the chart
			// needs at least seven series.
			j.ႷႼ.Series[6].Color = StyleManager.MetroColorGeneratorParameters.BaseColor;
			j.ႷႼ.Series[6].BorderColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
			// The result is cast to Color[][] and the first color of rows 0 to 3 is used, so it
			// must hold at least four non-empty rows.
			object comparisonColors = IxroLio.UI.Global.GetComparisonColors();
			ApplySeriesColor(Ⴈ, (comparisonColors as Color[][])[0][0]);
			ApplySeriesColor(Ⴀ, ((Color[][])comparisonColors)[1][0]);
			ApplySeriesColor(j.Ⴗ, (comparisonColors as Color[][])[2][0]);
			ApplySeriesColor(j.Ⴈ, (comparisonColors as Color[][])[3][0]);
			// Each panel gets the same color as the series with the matching row, and ႼႭ matches
			// series 6.
			ႼႭ.BackColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
			ႼႨ.BackColor = ((Color[][])comparisonColors)[0][0];
			j.ႤႷ.BackColor = (comparisonColors as Color[][])[1][0];
			ႼႼ.BackColor = (comparisonColors as Color[][])[2][0];
			j.ႤႨ.BackColor = (comparisonColors as Color[][])[3][0];
		}

		private static void ApplySeriesColor(Series series, Color color)
		{
			// A null series is skipped, so a missing series needs no check at the call site.
			if (series != null)
			{
				global::ႳႨ.ႼႣ.ႥႤ<DataPointCustomProperties>(series, color, 149, 'î');
				IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႳ<DataPointCustomProperties>(series, color, 'û', 228);
				series.Color = color;
			}
		}

		private void ShowInfoBarData(ႨႤႭ data)
		{
			// NaN marks a missing value; the label then keeps its previous text.
			if (!double.IsNaN(data.Ⴍ))
			{
				ႭႷ.Text = data.Ⴍ.ToString((IFormatProvider)global::ႳႨ.ႭႼ.ႳႤ(917, 'Χ'));
			}
			if (!double.IsNaN(data.Ⴃ))
			{
				// Values below 1 are raised to 1 before formatting; for example, 0 or -3 become 1.
				if (data.Ⴀ < 1)
				{
					data.Ⴀ = 1;
				}
				ႨႤ.Text = string.Format(global::ႳႨ.ႭႼ.Ⴐ(2, 895129147, 29, '\u0096'), data.Ⴃ.ToString(ctlChartsCompound.ႣႭ(633276303, 'Å', 4), (IFormatProvider)global::ႳႨ.ႭႼ.ႳႤ(320, 'Ų')));
			}
			// -1 and 1 pick one of two texts and 0 clears the label; any other value leaves the
			// text unchanged.
			switch (data.Ⴈ)
			{
			case -1:
				ႳႣႳ.Text = global::ႳႨ.ႭႼ.Ⴐ(4, 895129138, 21, '\u0011');
				break;
			case 0:
				ႳႣႳ.Text = string.Empty;
				break;
			case 1:
				ႳႣႳ.Text = global::ႳႨ.ႭႼ.Ⴐ(2, 895129139, 14, 'è');
				break;
			}
			if (!double.IsNaN(data.Ⴐ))
			{
				ႭႤ.Text = data.Ⴐ.ToString(IxroLio.Payoff.Resources.ctlXHistoryRiskReward.Ⴈ(1268125843, null, 2, 1L), (IFormatProvider)global::ႳႨ.ႭႼ.ႳႤ(132, '¶')) + ctlChartsCompound.ႣႭ(633276291, '·', 5);
				ႭႤ.ForeColor = data.Ⴄ;
			}
			// This field is formatted with the invariant culture whatever the current culture is.
			j.ႤႤ.Text = data.au.ToString(ctlChartsCompound.ႣႭ(633275664, '5', 0), CultureInfo.InvariantCulture);
			// A timer is only created when none is pending; due time 50 with period
			// Timeout.Infinite makes it fire once, so repeated calls before it fires add no
			// timers.
			if (HasCrosshair && j.ႰႳ == null)
			{
				j.ႰႳ = new System.Threading.Timer(OnCrosshairTimer, null, 50, Timeout.Infinite);
			}
		}

		private void HideCrosshairLine()
		{
			// Both ThreadSafeLong fields are set to -1, and the strip line's offset moves to
			// negative infinity.
			ctlXHistoryRiskReward.InfoBarData.ႨႥ<ThreadSafeLong>(j.ႰႷ, -1L, 112, '/');
			ctlXHistoryRiskReward.InfoBarData.ႨႥ<ThreadSafeLong>(j.ႰႨ, -1L, 344, 'ć');
			ႥႠ.IntervalOffset = double.NegativeInfinity;
		}

		private void OnCrosshairTimer(object state)
		{
			// The callback runs on a thread-pool thread, so it checks disposal and hands work to
			// the window by posting a message rather than touching controls.
			if (IsDisposed || Disposing)
			{
				return;
			}
			UIExtensions.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero);
		}

		private void UpdateCrosshairLine()
		{
			try
			{
				// Disposing and clearing the timer lets the next ShowInfoBarData call create a new
				// one.
				if (j.ႰႳ != null)
				{
					j.ႰႳ.Dispose();
					j.ႰႳ = null;
				}
				double position = ႷႠ.ႭႠ();
				IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(ႥႠ, position, 374, 'ĸ');
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
		}

		public void ResetXZoom()
		{
			// NaN clears both stored bounds.
			ႰႣ = double.NaN;
			ႰႳ = double.NaN;
			if (j.Ⴀ != null)
			{
				// Null entries in j.Ⴀ are skipped, and each other context is reset along with the
				// strategy below.
				foreach (StrategyContext item in j.Ⴀ)
				{
					if (item != null)
					{
						global::ႳႨ.ႭႤ.ႨႨ<StrategyContext>(item, true, 151, 184);
					}
				}
			}
			if (strategy != null)
			{
				global::ႳႨ.ႭႤ.ႨႨ<StrategyContext>(strategy, true, 602, 629);
			}
			// j.ႷႠ is signaled only after all contexts have been reset.
			j.ႷႠ.Set();
		}
	}
}
