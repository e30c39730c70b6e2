/*
 * Part of a chart control that pushes state held in chartState onto a chart and its companion
 * controls. One method passes every legend cell with an empty string, another sets a value on the
 * range slider in chartState.ႰႤ, and ApplyChartSettings copies colours from the portfolio's
 * history view settings onto the chart. ApplyChartSettings first stores several colours in
 * chartState and the accentColor field, then paints titles, axes, grids, labels and strip lines,
 * and calls ApplyFormatting last.
 */
using calneVo;
using beeCorrelation;
using beeHistoricalData;
using zalneBex;
using beeNetwork;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using DataFeed;
using IxroLio.Portfolio.Forms;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.Workflow.Core;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl2 : AbstractPartControl
	{
		private void ResetLegendTexts()
		{
			// Each entry pairs a series with its legend cell; only the cell is used, and it is
			// passed with an empty string.
			foreach (KeyValuePair<Series, LegendCell> legendCell in chartState.Ⴃ)
			{
				GallalorImportPhysical.Ⴄ(legendCell.Value, string.Empty, 661, 651);
			}
		}
		private void ApplyRangeSlider(int j)
		{
			try
			{
				// Values below 1 are raised to 1, so 0 or a negative count reaches
				// SeriesAccessor.ႳႤ as 1.
				if (j < 1)
				{
					j = 1;
				}
				// This value is read before the slider is changed, so the check below compares the
				// old range end with the old upper value.
				double maximum = IxroLio.Portfolio.Resources.Controls.Simulation.ႤႤ(chartState.ႰႤ, 771, '̼');
				SeriesAccessor.ႳႤ(chartState.ႰႤ, j, 902, 'Ϧ');
				// If the range ended within 0.5 of the old upper value, it is reset to keep its
				// Begin and end at the upper value read again after the change. For example, with
				// an upper value of 100 and End at 99.7, the gap is 0.3, so the range is moved to
				// the new end; with End at 80 it is left alone.
				if (maximum - IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ႠႨ(chartState.ႰႤ, 'Ä', 'ö').End < 0.5)
				{
					((NRangeSlider)chartState.ႰႤ).Range = new NRange1DD(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ႠႨ(chartState.ႰႤ, '˩', '˛').Begin, IxroLio.Portfolio.Resources.Controls.Simulation.ႤႤ(chartState.ႰႤ, 566, 'ȉ'));
				}
			}
			catch (Exception ex)
			{
				// Failures are logged and not rethrown, so the caller goes on as if the call
				// succeeded.
				Logger.Iceberg.Error(ex);
			}
		}
		/// <summary>
		/// Returns early without changing anything when there is no portfolio, no charts view
		/// settings, or settings that are not PortfolioViewHistoryDataSettings.
		/// </summary>
		public void ApplyChartSettings()
		{
			if (portfolio == null)
			{
				return;
			}
			if (ColorSettingsControl.GetChartsViewSettings(portfolio, 'Ŝ', 280) == null)
			{
				return;
			}
			PortfolioViewHistoryDataSettings settings = SuspendedStrategy.ResolveHistorySettings(ColorSettingsControl.GetChartsViewSettings(portfolio, 'ǿ', 443), 417, 511) as PortfolioViewHistoryDataSettings;
			if (settings == null)
			{
				return;
			}
			// These chartState colours are stored before use, because the strip lines and
			// chartState.Ⴅ below are painted from chartState.Ⴓ.
			chartState.Ⴓ = PortfolioViewSettingsPanel.GetHistoryColor(settings, 503, 442);
			chartState.Ⴐ = JsonSerializerAdapter.GetHistoryColor(settings, 346, 263);
			accentColor = PickColor(settings, 235, 'Â');
			chartState.Ⴀ = OptionsDialog.GetNegativeColor(settings, 'ǽ', 497);
			SuspendedStrategy.ApplyBackColor(chartState.Ⴈ, PortfolioChartControl4.GetHistoryColor(settings, 'Ć', 303), 187, 226);
			SuspendedStrategy.ApplyBackColor(chart, PortfolioChartControl4.GetHistoryColor(settings, 'ͥ', 844), 558, 631);
			HistogramSettingsControl.SetChartBackSecondaryColor(chart, PortfolioChartControl4.GetHistoryColor(settings, 'ɪ', 576), 638, 622);
			PortfolioView.SetLegendForeColor(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.ႠႠ(chart, 'ƨ', 427)[0], PortfolioViewSettingsPanel.GetHistoryColor(settings, 608, 557), 451, 413);
			// Every title first gets the colour built from 32 and the history colour.
			foreach (Title title in PortfolioSettingsPanel3.GetChartTitles(chart, 336, 380))
			{
				ColorSettingsControl.SetForeColor(title, ExposureSettingsControl.ColorFromArgb(32, PortfolioViewSettingsPanel.GetHistoryColor(settings, 196, 137), 525, 549), 319, 300);
			}
			// The first title is then set again with the plain colour, so it alone differs from
			// the other titles; doing this before the loop would let the loop overwrite it.
			ColorSettingsControl.SetForeColor(PortfolioSettingsPanel3.GetChartTitles(chart, 779, 807)[0], PortfolioViewSettingsPanel.GetHistoryColor(settings, 462, 387), 949, 934);
			SuspendedStrategy.ApplyAxisLineColor(ResourceLookup.ႳႥ(BloombergRateRow.GetChartAreas(chart, 'Ī', 256)[0], 'ɿ', 593), PortfolioViewSettingsPanel.GetHistoryColor(settings, 403, 478), 'ɰ', 518);
			IxroLio.Portfolio.Properties.Resources.Ⴓ(HedgeHistoryChartPart.GetLabelStyle(ResourceLookup.ႳႥ(BloombergRateRow.GetChartAreas(chart, 'ͽ', 855)[0], 'Ɂ', 623), '˔', 640), PortfolioViewSettingsPanel.GetHistoryColor(settings, 17, 92), 204, 229);
			GallalorImportPhysical.Ⴅ(CsvImport.Ⴐ(ResourceLookup.ႳႥ(BloombergRateRow.GetChartAreas(chart, '͜', 886)[0], 'Ǒ', 511), 919, 951), PortfolioViewSettingsPanel.GetHistoryColor(settings, 549, 616), 'θ', 918);
			SuspendedStrategy.ApplyAxisLineColor(JsonSerializerAdapter.GetYAxis(BloombergRateRow.GetChartAreas(chart, 'ȱ', 539)[0], 1020, 992), PortfolioViewSettingsPanel.GetHistoryColor(settings, 111, 34), 'ʹ', 719);
			IxroLio.Portfolio.Properties.Resources.Ⴓ(HedgeHistoryChartPart.GetLabelStyle(JsonSerializerAdapter.GetYAxis(BloombergRateRow.GetChartAreas(chart, 'Ț', 560)[0], 384, 412), 'ǡ', 437), PortfolioViewSettingsPanel.GetHistoryColor(settings, 984, 917), 834, 875);
			GallalorImportPhysical.Ⴅ(CsvImport.Ⴐ(JsonSerializerAdapter.GetYAxis(BloombergRateRow.GetChartAreas(chart, '˶', 732)[0], 31, 3), 308, 276), PortfolioViewSettingsPanel.GetHistoryColor(settings, 244, 185), 'ȯ', 513);
			SuspendedStrategy.ApplyAxisLineColor(BindingHelper.Ⴓ(BloombergRateRow.GetChartAreas(chart, '̍', 807)[0], 712, 765), PortfolioViewSettingsPanel.GetHistoryColor(settings, 615, 554), 'ƙ', 495);
			IxroLio.Portfolio.Properties.Resources.Ⴓ(HedgeHistoryChartPart.GetLabelStyle(BindingHelper.Ⴓ(BloombergRateRow.GetChartAreas(chart, '\u0002', 40)[0], 516, 561), '\u03A2', 1014), PortfolioViewSettingsPanel.GetHistoryColor(settings, 830, 883), 94, 119);
			// The secondary Y axis tick marks and the axis titles are set straight from
			// ForegroundColor.
			BloombergRateRow.GetChartAreas(chart, 'ȏ', 549)[0].AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
			chart.ChartAreas[0].AxisX.MajorGrid.LineColor = settings.GridColor;
			chart.ChartAreas[0].AxisY.MajorGrid.LineColor = settings.GridColor;
			chart.ChartAreas[0].AxisY.TitleForeColor = settings.ForegroundColor;
			chart.ChartAreas[0].AxisY2.TitleForeColor = settings.ForegroundColor;
			foreach (CustomLabel customLabel in chart.ChartAreas[0].AxisX.CustomLabels)
			{
				// Null entries in the custom label collection are skipped.
				if (customLabel != null)
				{
					customLabel.ForeColor = settings.ForegroundColor;
				}
			}
			// Strip lines on both Y axes take chartState.Ⴓ for fill, border and text alike.
			foreach (StripLine stripLine in chart.ChartAreas[0].AxisY.StripLines)
			{
				stripLine.BackColor = chartState.Ⴓ;
				stripLine.BorderColor = chartState.Ⴓ;
				stripLine.ForeColor = chartState.Ⴓ;
			}
			foreach (StripLine stripLine in chart.ChartAreas[0].AxisY2.StripLines)
			{
				stripLine.BackColor = chartState.Ⴓ;
				stripLine.BorderColor = chartState.Ⴓ;
				stripLine.ForeColor = chartState.Ⴓ;
			}
			// chartState.Ⴅ may be unset, so it is painted only when present.
			if (chartState.Ⴅ != null)
			{
				chartState.Ⴅ.BackColor = chartState.Ⴓ;
				chartState.Ⴅ.BorderColor = chartState.Ⴓ;
				chartState.Ⴅ.ForeColor = chartState.Ⴓ;
			}
			// Formatting runs last, after every colour above has been applied.
			ApplyFormatting();
		}
	}
}
