/*
 * Reads the current portfolio's chart view settings and restyles a two-area chart from the greeks
 * settings they contain. UpdateChartSettings first makes sure a portfolio and its chart view
 * settings exist, then picks one of three settings getters by CurrentMode and continues only if
 * the result is a PortfolioViewGreeksSettings. It stores four colors on Context and in panel
 * fields, recolors the background, legend, titles and each axis through helper calls, then sets
 * grid, tick and strip-line colors directly. Finally it hands each of eight series a color,
 * transparency and foreground color through ApplyLabelColors.
 */
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class ChartPanel : AbstractPartControl
	{
		/// <summary>
		/// Expects the chart to have at least two chart areas, one legend, and one strip line on
		/// area 0's Y axis and on area 1's secondary Y axis, because those are reached by fixed
		/// index and a missing one makes the indexer throw.
		/// </summary>
		public void UpdateChartSettings()
		{
			// With no portfolio there is nothing to read settings from, so the chart keeps its
			// current styling.
			if (Context.Portfolio == null)
			{
				return;
			}
			// The result is only tested for null here and then thrown away; each mode branch below
			// calls the same getter again with its own arguments.
			if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(Context.Portfolio, '\u0002', 70) == null)
			{
				return;
			}

			object settings = null;
			// A mode other than Unset, Primary or Secondary matches no case and leaves settings
			// null, so the cast below fails and the method returns without changing the chart.
			switch (CurrentMode)
			{
				case ChartMode.Unset:
					settings = ChartAccess.GetGreeksSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(Context.Portfolio, 'Ǝ', 458), 'ɒ', 592);
					break;
				case ChartMode.Primary:
					settings = CharConverter.GetPrimaryGreeksSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(Context.Portfolio, 'ŀ', 260), 771, '\u035D');
					break;
				case ChartMode.Secondary:
					settings = BaseItemHelper.GetSecondaryGreeksSettings<PortfolioViewSettings>(PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(Context.Portfolio, '\u008A', 206), 377, 382);
					break;
			}

			// The as-cast gives null both for a null result and for an object of another type, so
			// either case stops the method before any color is changed.
			PortfolioViewGreeksSettings greeks = settings as PortfolioViewGreeksSettings;
			if (greeks == null)
			{
				return;
			}

			// These four values are stored on Context and in panel fields rather than drawn here,
			// so other members that read them see the new colors.
			Context.StartColor = IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 188, 235);
			seriesColor = ColorReader.GetSeriesColor<PortfolioViewGreeksSettings>(greeks, 'ǫ', 440);
			labelColor = ctlStrategiesQuickAlerts.GetLabelColor<PortfolioViewGreeksSettings>(greeks, 382, 270);
			Context.EndColor = ColorReader.GetSeriesColor<PortfolioViewGreeksSettings>(greeks, 'ŗ', 259);

			SuspendedStrategy.ApplyBackColor<Control>(chart, HedgeHistoryChartPart.GetBackgroundTopColor<PortfolioViewGreeksSettings>(greeks, 612, 574), 22, 79);
			HistogramSettingsControl.SetChartBackSecondaryColor<Chart>(chart, BloombergCurrencyForm.GetBackgroundBottomColor<PortfolioViewGreeksSettings>(greeks, 'ƚ', 497), 491, 507);
			// Only the first legend is recolored.
			ChartSettingsHelper.SetLegendForeColor<Legend>(((Collection<Legend>)frmHedgeSettings.GetLegends<Chart>(chart, 'ȫ', 552))[0], IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 752, 679), 72, 22);

			// Every title gets the same color, whatever number of titles the chart has.
			foreach (Title title in (Collection<Title>)IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetTitles<Chart>(chart, 403, 447))
			{
				ColorSettingsControl.SetForeColor<Title>(title, IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 105, 62), 118, 101);
			}

			// Each axis is styled in a group of calls: axis line, then label style, then major
			// grid. This group handles area 0's X axis.
			SuspendedStrategy.ApplyAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'θ', 914))[0], 'Ϩ', 966), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 241, 166), 'ȗ', 609);
			IxroLio.Portfolio.Properties.Resources.SetLabelForeColor<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'ȇ', 557))[0], 'ΰ', 926), 'ˡ', 693), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 252, 171), 258, 299);
			GallalorImportPhysical.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'Å', 239))[0], 'ʪ', 644), 922, 954), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 814, 889), 'Ȟ', 560);

			// Same three steps for area 1's X axis.
			SuspendedStrategy.ApplyAxisLineColor<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'Ƶ', 415))[1], '·', 937), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 74, 29), 'š', 279);
			IxroLio.Portfolio.Properties.Resources.SetLabelForeColor<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, '.', 4))[1], '¬', 130), '\u0334', 864), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 886, 801), 778, 803);
			GallalorImportPhysical.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'Ə', 421))[1], '\u032F', 769), 124, 92), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 957, 1002), 'ρ', 1007);

			// Same three steps for area 0's primary Y axis.
			SuspendedStrategy.ApplyAxisLineColor<Axis>(PortfolioLine.GetAxisY<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'ƿ', 405))[0], 1019, 999), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 404, 451), 'Ϝ', 938);
			IxroLio.Portfolio.Properties.Resources.SetLabelForeColor<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(PortfolioLine.GetAxisY<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'Ŋ', 352))[0], 123, 103), 'Ɲ', 457), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 1010, 933), 347, 370);
			GallalorImportPhysical.SetGridLineColor<Grid>(ctlGreeksHistogram.GetMajorGrid<Axis>(PortfolioLine.GetAxisY<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, '϶', 988))[0], 500, 488), 977, 1009), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 707, 660), 'Ɍ', 610);

			// Area 1's secondary Y axis gets only line and label calls here; its grid color is set
			// directly below.
			SuspendedStrategy.ApplyAxisLineColor<Axis>(RenameDialog.GetAxisY2<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, '\u033A', 784))[1], 688, 645), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 1022, 937), '˅', 691);
			IxroLio.Portfolio.Properties.Resources.SetLabelForeColor<LabelStyle>(HedgeHistoryChartPart.GetLabelStyle<Axis>(RenameDialog.GetAxisY2<ChartArea>(((Collection<ChartArea>)QuickAlertsPanel.GetChartAreas<Chart>(chart, 'Ŀ', 277))[1], 873, 860), 'K', 31), IxroLio.Portfolio.Properties.Resources.GetForeColor<PortfolioViewGreeksSettings>(greeks, 672, 759), 652, 677);

			// These direct writes come after the helper calls, so for any property both touch, the
			// value assigned here is the one that stays.
			chart.ChartAreas[1].AxisY2.MajorTickMark.LineColor = greeks.ForegroundColor;
			chart.ChartAreas[0].AxisX.MajorGrid.LineColor = greeks.GridColor;
			chart.ChartAreas[1].AxisX.MajorGrid.LineColor = greeks.GridColor;
			chart.ChartAreas[0].AxisY.MajorGrid.LineColor = greeks.GridColor;
			chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = greeks.GridColor;
			chart.ChartAreas[0].AxisY.StripLines[0].BackColor = greeks.ForegroundColor;
			chart.ChartAreas[0].AxisY.StripLines[0].BorderColor = greeks.ForegroundColor;
			chart.ChartAreas[1].AxisY2.StripLines[0].BackColor = greeks.ForegroundColor;
			chart.ChartAreas[1].AxisY2.StripLines[0].BorderColor = greeks.ForegroundColor;

			foreach (CustomLabel label in chart.ChartAreas[0].AxisX.CustomLabels)
			{
				// Null entries are skipped. Only area 0's X axis custom labels are recolored.
				if (label != null)
				{
					label.ForeColor = greeks.ForegroundColor;
				}
			}

			// The eight series form two sets of four that reuse the Delta, Theta, Vega and Rho
			// color and transparency in the same order. For example, Context.PrimarySeries and
			// Context.SecondarySeries both receive DeltaColor and DeltaTransparency, while every
			// call passes the same ForegroundColor.
			ApplyLabelColors(Context.PrimarySeries, greeks.DeltaColor, greeks.DeltaTransparency, greeks.ForegroundColor);
			ApplyLabelColors(ThetaSeries, greeks.ThetaColor, greeks.ThetaTransparency, greeks.ForegroundColor);
			ApplyLabelColors(VegaSeries, greeks.VegaColor, greeks.VegaTransparency, greeks.ForegroundColor);
			ApplyLabelColors(netSeries, greeks.RhoColor, greeks.RhoTransparency, greeks.ForegroundColor);
			// Second set: these series use the same color and transparency as their counterparts
			// in the first set.
			ApplyLabelColors(Context.SecondarySeries, greeks.DeltaColor, greeks.DeltaTransparency, greeks.ForegroundColor);
			ApplyLabelColors(Context.TertiarySeries, greeks.ThetaColor, greeks.ThetaTransparency, greeks.ForegroundColor);
			ApplyLabelColors(ReferenceVegaSeries, greeks.VegaColor, greeks.VegaTransparency, greeks.ForegroundColor);
			ApplyLabelColors(rhoSeries, greeks.RhoColor, greeks.RhoTransparency, greeks.ForegroundColor);
		}
	}
}
