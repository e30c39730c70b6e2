/*
 * Restyles the combined payoff chart and the labels around it from the payoff view settings of the
 * current portfolio. ApplyTemplate looks up those settings for portfolioData and stores the
 * positive and negative colours in fields. It then colours the chart background, legends, titles,
 * axes, strip lines and series, and finally calls SetLabelForeColor, which reads those fields.
 * Because of that, the fields must be set before the label calls. OnSaveImageClick passes a click
 * on to SaveAsImage.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.Drawing.Imaging;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Concurrent;
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.GammaExposure;
using IxroLio.OpenInterest;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using Support;

namespace IxroLio.Payoff.Controls
{
	/// <summary>
	/// Represents a user control that displays a combined payoff chart for a portfolio.
	/// </summary>
	public partial class ctlCombinedPayoff : AbstractPartControl
	{
		/// <summary>
		/// Applies the template to the payoff control.
		/// </summary>
		public void ApplyTemplate()
		{
			// Nothing is restyled when there is no portfolio or no view settings for it, so the
			// control keeps its current look.
			if (portfolioData == null
				|| ctlXHistoryRiskReward.GetChartsViewSettings(portfolioData, 'ŉ', 376) == null)
				return;

			// The pattern match both checks the type and binds item. A null result or any other
			// settings type also ends the method without changes.
			if (!(ctlChartsCompound.GetPortfolioPayoffSettings(ctlXHistoryRiskReward.GetChartsViewSettings(portfolioData, '<', 13), 'τ', 1006)
					is PortfolioViewPayoffSettings item))
				return;
			
			// positiveColor and negativeColor are stored in fields rather than locals because
			// SetLabelForeColor reads them at the end of this method. Setting them first is what
			// lets those label calls pick up the new colours.
			positiveColor = PayoffColorSettingsPanel.GetSettingColor(item, 'Τ', 988);
			negativeColor = PayoffTemplateControl.GetSettingsColor(item, 228, 137);
			this.ChartHelpers = PayoffColorSettingsPanel.GetSettingColor(item, 'ɖ', 559);
			chartView.RiskChart.BackColor = PayoffTemplateControl.GetSettingsColor(item, 849, 831);
			ColorSettingsPanel.SetChartBackColor(chartView.RiskChart, PayoffTemplateControl.GetSettingsColor(item, 598, 569), 'Ȫ', 585);
			foreach (var legend in frmPayoffTemplateSettings.GetLegends(chartView.RiskChart, 858, 835))
			{
				ctlPortfolioHistoryDataColors.ApplyLegendColors(legend,
					PayoffColorSettingsPanel.GetSettingColor(item, 'S', 41), 897, 'Κ');
			}

			// The second legend gets a further colour taken from a metro colour. The count check
			// guards index 1, which would throw on a chart with a single legend.
			if (frmPayoffTemplateSettings.GetLegends(chartView.RiskChart, 230, 255).Count > 1)
			{
				Legend legend = frmPayoffTemplateSettings.GetLegends(chartView.RiskChart, 681, 688)[1];
				MetroColorGeneratorParameters colorParameters =
					ctlChartsCompound.GetMetroColorParameters('ɠ', 538);
				ctlPortfolioHistoryDataColors.ApplyLegendColors(legend, ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref colorParameters, 'ɱ', 540), 166, '½');
			}

			foreach (var t in ctlXHistoryRiskReward.GetChartTitles(chartView.RiskChart, 'Ĳ', 'Ļ'))
				ColorSettingsPanel.SetTitleForeColor(t, PayoffColorSettingsPanel.GetSettingColor(item, '\u0094', 238), 956, 1020);

			// Titles are reached by index here, so the chart is expected to hold at least three
			// titles. Title 2 also receives the portfolio name as its text.
			ColorSettingsPanel.SetTitleForeColor(ctlXHistoryRiskReward.GetChartTitles(chartView.RiskChart, 'ʆ', 'ʏ')[1],
				Resources.ctlSimplePayoff.MakeColorFromArgb(32, PayoffColorSettingsPanel.GetSettingColor(item, 'ƶ', 460), 615, 'Ƀ'), 419, 483);
			ColorSettingsPanel.SetTitleForeColor(ctlXHistoryRiskReward.GetChartTitles(chartView.RiskChart, '\u0379', 'Ͱ')[2],
				Resources.ctlSimplePayoff.MakeColorFromArgb(32, PayoffColorSettingsPanel.GetSettingColor(item, '\u0341', 827), 197, 'á'), 171, 235); // key U+0341 (text tools fold it into U+0301): GetSettingColor acts only on its pair
			Resources.ctlSimplePayoff.SetTitleText(ctlXHistoryRiskReward.GetChartTitles(chartView.RiskChart, 'b', 'k')[2],
				ctlPayoffTemplateOpenInterest.GetPortfolioName(portfolioData, 888, 819), '̚', 862);

			// Every axis of the first chart area gets the same axis, tick-mark, label and
			// major-grid colours from item.
			Axis[] axes = OpenInterestPayoffPanel.GetChartAxes(PayoffTemplateSettings.GetChartAreas(chartView.RiskChart, 'ʰ', 'ʡ')[0], 853, 888);
			foreach (var axis in axes)
			{
				ctlPayoffTemplateGammaExposure.SetAxisColors(axis, PayoffColorSettingsPanel.GetSettingColor(item, 'Ͳ', 776), 625, 605);
				ctlPayoffTemplateGammaExposure.SetGridColor<Grid>(Resources.ctlSimplePayoff.GetMajorTickMark(axis, 564, 592), PayoffColorSettingsPanel.GetSettingColor(item, 'ʎ', 756), 620, 533);
				ColorSettingsControl.SetLabelForeColor(OpenInterestPayoffPanel.GetLabelStyle(axis, 197, 251), PayoffColorSettingsPanel.GetSettingColor(item, '4', 78), 'Ä', '¯');
				ctlPayoffTemplateGammaExposure.SetGridColor<Grid>(PayoffSettingsControl.GetMajorGrid(axis, 900, 'Ϗ'), PayoffTemplateControl.GetSettingsColor(item, 771, 883), 127, 6);
				ctlPayoffTemplateGammaExposure.SetAxisColors(axis, PayoffColorSettingsPanel.GetSettingColor(item, '\u008D', 247), 444, 401);
			}

			frmComparisonPayoffSettings.GetStripLines(PayoffTemplateSettings.GetChartAreas(chartView.RiskChart, '\u00A0', '±')[0].AxisY2, 258, 348)[0].BorderColor = PayoffColorSettingsPanel.GetSettingColor(item, 'ʩ', 723);
			frmComparisonPayoffSettings.GetStripLines(PayoffTemplateSettings.GetChartAreas(chartView.RiskChart, 'ų', 'Ţ')[0].AxisX, 649, 727)[0].BorderColor = PayoffTemplateControl.GetSettingsColor(item, 132, 245);
			ctlXHistoryRiskReward.SetStripLineColor(frmComparisonPayoffSettings.GetStripLines(PayoffTemplateSettings.GetChartAreas(chartView.RiskChart, '5', '$')[0].AxisX, 241, 175)[0],
				PayoffTemplateControl.GetSettingsColor(item, 446, 463), 826, 844);

			PayoffTemplateSettings.GetChartAreas(chartView.RiskChart, '\u000B', '\u001A')[0].AxisX.StripLines[0].ForeColor = item.CenterLineColor;
			chartView.RiskChart.ChartAreas[0].AxisX.StripLines[0].BorderWidth = item.CenterLineWidth;
			chartView.RiskChart.ChartAreas[0].AxisX.StripLines[0].BorderDashStyle = PortfolioViewPayoffSettings.GetDashStyle(item.CenterLineDashStyle);

			// Each of the two special series is styled only if it exists. PayoffSeries takes the
			// at-now settings and HistorySeries takes the at-expiry settings.
			if (chartView.PayoffSeries != null)
			{
				chartView.PayoffSeries.BorderColor = item.AtNowColor;
				chartView.PayoffSeries.Color = item.AtNowColor;
				chartView.PayoffSeries.BorderWidth = item.AtNowWidth;
				chartView.PayoffSeries.BorderDashStyle = PortfolioViewPayoffSettings.GetDashStyle(item.AtNowDashStyle);
			}
			if (chartView.HistorySeries != null)
			{
				chartView.HistorySeries.BorderColor = item.AtExpiryColor;
				chartView.HistorySeries.Color = item.AtExpiryColor;
				chartView.HistorySeries.BorderWidth = item.AtExpiryWidth;
				chartView.HistorySeries.BorderDashStyle = PortfolioViewPayoffSettings.GetDashStyle(item.AtExpiryDashStyle);
			}

			// All other series get only the single-strategy width and dash style, and their
			// colours are left as they are. The reference checks keep this loop from overwriting
			// the two series styled above.
			foreach (Series series in chartView.RiskChart.Series)
			{
				if (series != null && !ReferenceEquals(series, chartView.PayoffSeries) && !ReferenceEquals(series, chartView.HistorySeries))
				{
					series.BorderWidth = item.SingleStrategyWidth;
					series.BorderDashStyle = PortfolioViewPayoffSettings.GetDashStyle(item.SingleStrategyDashStyle);
				}
			}

			bottomPanel.BackColor = item.BackgroundBottomColor;
			headerLabel.ForeColor = item.ForegroundColor;

			chartView.TitleLabel.ForeColor = item.ForegroundColor;
			chartView.ValueLabel.ForeColor = item.ForegroundColor;
			// These labels are coloured by the sign of the number stored in their Tag, using the
			// positiveColor and negativeColor set at the top.
			SetLabelForeColor(leftLabel);
			SetLabelForeColor(chartView.MaxLabel);
			SetLabelForeColor(chartView.MinLabel);
		}

		/// <summary>
		/// Colours a label by the sign of the double stored in its Tag. A label with no Tag keeps
		/// its colour. So does one whose Tag is not a boxed double, since a string or a boxed int
		/// makes the unboxing cast throw. NaN and infinities also leave it unchanged.
		/// double.Epsilon is the smallest positive double, so only values above zero count as
		/// positive: Tag 12.5 gives positiveColor, while 0.0 and -3.0 give negativeColor.
		/// </summary>
		void SetLabelForeColor(Label _label)
		{
			if (_label == null || _label.Tag == null)
				return;

			double _amount = double.NaN;
			try
			{
				_amount = (double)_label.Tag;
			}
			catch
			{
				_amount = double.NaN;
			}

			if (!_amount.IsFinite())
				return;

			_label.ForeColor = _amount > double.Epsilon ? positiveColor : negativeColor;
		}

		/// <summary>
		/// Click handler that hands the work to SaveAsImage. The sender and event arguments are not
		/// used.
		/// </summary>
		void OnSaveImageClick(object sender, EventArgs e)
		{
			SaveAsImage();
		}
	}
}
