/*
 * Keeps the chart's strip lines and caption labels in step with display state, and records each
 * chart area's plot rectangle in pixels. RefreshStripLines flips seriesState.ShowLabels and moves
 * tagged strip lines between their stored offset and negative infinity. ResetStripLineOffsets puts
 * four fixed lines at negative infinity. UpdateChartBounds stores the focused control in
 * m_lastFocusedControl and the pixel plot rectangles in seriesState.plotBounds and
 * chartState.PlotBounds. ClearLabelTexts resets the offsets, hands m_lastFocusedControl to
 * IsControlUsable and blanks the captions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using Support;
namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void RefreshStripLines()
		{
			// The flag is flipped before the loop, so every line in this pass uses the new state.
			// Each call alternates between the two states.
			seriesState.ShowLabels = !seriesState.ShowLabels;
			foreach (object current in seriesState.StripLines)
			{
				StripLine stripLine = current as StripLine;
				if (stripLine == null)
				{
					continue;
				}
				Tuple<int, int> tag = PayoffTemplateSettings.GetTag<ChartElement>(stripLine, 'Ā', 'Ÿ') as Tuple<int, int>;
				// Only lines whose tag is a Tuple<int, int> with Item2 not equal to -1 are moved.
				// Any other line keeps its current offset.
				if (tag == null || tag.Item2 == -1)
				{
					continue;
				}
				// When labels are shown, Item1 is the offset; otherwise the line goes to negative
				// infinity, the value ResetStripLineOffsets also uses. For example, a tag of (25,
				// 3) gives 25 when shown and negative infinity when hidden.
				double num = seriesState.ShowLabels ? tag.Item1 : double.NegativeInfinity;
				ctlChartsCompound.SetStripLineOffset<StripLine>(stripLine, num, 'Ʉ', 'ə');
				// The colour is set inside the loop. If no strip line passes the tag check,
				// ExtraLabelTwo keeps its old colour even though the flag has changed.
				chartContext.ExtraLabelTwo.ForeColor = seriesState.ShowLabels ? chartContext.CallColor : chartContext.PutColor;
			}
		}

		private void ResetStripLineOffsets()
		{
			ctlChartsCompound.SetStripLineOffset<StripLine>(seriesState.profitLine, double.NegativeInfinity, 'Ɂ', 'ɜ');
			ctlChartsCompound.SetStripLineOffset<StripLine>(seriesState.lossLine, double.NegativeInfinity, '̈', '̕');
			ctlChartsCompound.SetStripLineOffset<StripLine>(chartState.UpperBand, double.NegativeInfinity, 'ε', 'Ψ');
			// The lower band gets the same negative-infinity offset, but it is assigned directly
			// rather than through SetStripLineOffset.
			chartState.LowerBand.IntervalOffset = double.NegativeInfinity;
		}

		private void UpdateChartBounds(object sender, EventArgs e)
		{
			// The method stops here when this check on AmountInput returns true. In that case
			// m_lastFocusedControl is left unchanged.
			if (frmPayoffTemplateSettings.GetControlState<Control>(chartContext.AmountInput, 'Ή', 959))
			{
				return;
			}
			// The field is cleared before the form comparison below. An early return at that check
			// therefore leaves it null for ClearLabelTexts.
			m_lastFocusedControl = null;
			Form activeForm = ctlPayoffTemplateGammaExposure.GetActiveForm(186, 240);
			if (activeForm != ctlComparisonPayoff.FindParentForm<Control>(this, 'ɗ', 'ȵ'))
			{
				return;
			}
			IntPtr num = GetFocus();
			// A control is looked up only for a handle that differs from IntPtr.Zero; otherwise
			// m_lastFocusedControl stays null.
			if (ctlPayoffTemplateGammaExposure.AreHandlesDifferent(num, IntPtr.Zero, 207, 'Ï'))
			{
				m_lastFocusedControl = frmComparisonPayoffSettings.FindControlByHandle(num, 150, 198);
			}
			ctlPortfolioHistoryDataColors.IsControlUsable<Control>(chart, 'Ŏ', 312);

			// ChartArea.Position is a percentage of the chart's client size, so it is scaled to
			// pixels. For example, X 10% of a width of 800 gives 80, and a width of 80% gives 640.
			float areaLeftPercent = ColorSettingsPanel.GetAreaPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'ʀ', 'ʑ')[0], 366, 'ż').X;
			Size clientSize = ctlComparisonPayoff.GetClientSize<Control>(chart, '©', 'Ü');
			float areaLeft = areaLeftPercent * clientSize.Width / 100f;

			float areaWidthPercent = ctlPayoffTemplateOpenInterest.GetElementWidth<ElementPosition>(ColorSettingsPanel.GetAreaPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'Ż', 'Ū')[0], 476, 'ǎ'), 'ɤ', 574);
			clientSize = ctlComparisonPayoff.GetClientSize<Control>(chart, 'ʫ', '˞');
			float areaWidth = areaWidthPercent * clientSize.Width / 100f;

			float areaTopPercent = ColorSettingsPanel.GetAreaPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, '̙', '̈')[0], 848, '͂').Y;
			clientSize = ctlComparisonPayoff.GetClientSize<Control>(chart, 'ά', 'ϙ');
			float areaTop = areaTopPercent * clientSize.Height / 100f;
			float areaHeightPercent = ColorSettingsPanel.GetAreaPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'ô', 'å')[0], 275, 'ā').Height;
			clientSize = ctlComparisonPayoff.GetClientSize<Control>(chart, 'Ð', '¥');
			float areaHeight = areaHeightPercent * clientSize.Height / 100f;
			// InnerPlotPosition is a percentage of its chart area, not of the chart. Continuing
			// the example, an inner X of 5% gives 80 + 5 × 640 / 100 = 112, and an inner width of
			// 90% gives 576.
			float plotLeft = areaLeft + ctlComparisonPayoff.GetInnerPlotPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'ë', 'ú')[0], 69, 8).X * areaWidth / 100f;
			float plotWidth = ctlPayoffTemplateOpenInterest.GetElementWidth<ElementPosition>(ctlComparisonPayoff.GetInnerPlotPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'Ŷ', 'ŧ')[0], 734, 659), 'Ξ', 964) * areaWidth / 100f;
			float plotTop = areaTop + ctlComparisonPayoff.GetInnerPlotPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'τ', 'ϕ')[0], 680, 741).Y * areaHeight / 100f;
			float plotHeight = ctlComparisonPayoff.GetInnerPlotPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, '\u0093', '\u0082')[0], 252, 177).Height * areaHeight / 100f;
			seriesState.plotBounds = new Rectangle((int)ctlChartsCompound.ComputeRoundedLog(plotLeft, 190, 'É'), (int)ctlChartsCompound.ComputeRoundedLog(plotTop, 300, 'ś'), (int)ctlChartsCompound.ComputeRoundedLog(plotWidth, 4, 's'), (int)ctlChartsCompound.ComputeRoundedLog(plotHeight, 596, 'ȣ'));

			float secondLeftPercent = ColorSettingsPanel.GetAreaPosition<ChartArea>(PayoffTemplateSettings.GetChartAreas<Chart>(chart, 'ϧ', '϶')[1], 325, 'ŗ').X;
			clientSize = chart.ClientSize;
			areaLeft = secondLeftPercent * clientSize.Width / 100f;
			float secondWidthPercent = chart.ChartAreas[1].Position.Width;
			clientSize = chart.ClientSize;
			areaWidth = secondWidthPercent * clientSize.Width / 100f;
			float secondTopPercent = chart.ChartAreas[1].Position.Y;
			clientSize = chart.ClientSize;
			areaTop = secondTopPercent * clientSize.Height / 100f;
			float secondHeightPercent = chart.ChartAreas[1].Position.Height;
			clientSize = chart.ClientSize;
			areaHeight = secondHeightPercent * clientSize.Height / 100f;
			plotLeft = areaLeft + chart.ChartAreas[1].InnerPlotPosition.X * areaWidth / 100f;
			plotWidth = chart.ChartAreas[1].InnerPlotPosition.Width * areaWidth / 100f;
			plotTop = areaTop + chart.ChartAreas[1].InnerPlotPosition.Y * areaHeight / 100f;
			plotHeight = chart.ChartAreas[1].InnerPlotPosition.Height * areaHeight / 100f;
			// Each value is rounded to the nearest whole pixel before the cast, so 111.6 becomes
			// 112 rather than being truncated to 111.
			chartState.PlotBounds = new Rectangle((int)Math.Round((double)plotLeft), (int)Math.Round((double)plotTop), (int)Math.Round((double)plotWidth), (int)Math.Round((double)plotHeight));
		}

		private void ClearLabelTexts(object sender, EventArgs e)
		{
			// Strip lines are reset before the captions are blanked.
			ResetStripLineOffsets();
			Control lastFocusedControl = m_lastFocusedControl;
			if (lastFocusedControl != null)
			{
				// Uses the control that UpdateChartBounds stored, copied into a local first; the
				// call is skipped when it is null.
				ctlPortfolioHistoryDataColors.IsControlUsable<Control>(lastFocusedControl, 'ƻ', 460);
			}
			SetControlText<Control, string>(captionLabelThree, string.Empty, 527, 603);
			SetControlText<Control, string>(captionLabelFour, string.Empty, 76, 24);
			SetControlText<Control, string>(chartContext.FourthCaption, string.Empty, 877, 825);
			SetControlText<Control, string>(priceLabel, string.Empty, 889, 813);
			SetControlText<Control, string>(chartContext.SecondCaption, string.Empty, 624, 548);
			chartContext.ThirdCaption.Text = string.Empty;
			captionLabelOne.Text = string.Empty;
			chartContext.ExtraLabelThree.Text = string.Empty;
		}
	}
}
