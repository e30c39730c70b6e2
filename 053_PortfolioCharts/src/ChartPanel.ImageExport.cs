/*
 * Restyles a chart series and exports the chart as a PNG image. ApplyLabelColors sets the series'
 * border, fill and label colors, then recolors each point's label by the sign of its numeric tag.
 * ExportChartImage builds a default file name from either a dated "Equity_" prefix or the
 * portfolio's name, asks for a path, and saves the chart there.
 */
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
	internal sealed partial class ChartPanel : AbstractPartControl
	{
		/// <summary>
		/// The series-wide colors are applied first, so that points skipped below keep otherColor
		/// as their label color.
		/// </summary>
		private void ApplyLabelColors(Series series, Color color, int point, Color otherColor)
		{
			if (series == null)
			{
				return;
			}
			ExecutionHelper.SetBorderColor<DataPointCustomProperties>(series, color, 767, 750);
			PortfolioViewSettingsPanel.SetDataPointColor<DataPointCustomProperties>(series, ExposureSettingsControl.ColorFromArgb(point, color, 402, 442), 957, 'Μ');
			StringHelpers.SetLabelForeColor<DataPointCustomProperties>(series, otherColor, 304, 277);
			foreach (DataPointCustomProperties item in (Collection<DataPoint>)ResourceLookup.GetPoints<Series>(series, 66, '\u001c'))
			{
				if (!(item is DataPoint))
				{
					continue;
				}
				if (ctlCommitmentPieChart.GetTag<ChartElement>(item as DataPoint, 197, 149) == null)
				{
					continue;
				}
				// If the tag cannot be cast to double, the cast throws and the value falls back to
				// NaN, so that point is skipped.
				double num = double.NaN;
				try
				{
					num = (double)ctlCommitmentPieChart.GetTag<ChartElement>(item as DataPoint, 843, 795);
				}
				catch
				{
					num = double.NaN;
				}
				if (ctlStrategiesQuickAlerts.IsNaN(num, 792, 818))
				{
					continue;
				}
				// Only strictly negative values get Context.EndColor; zero, as in -0.0 or 0.0,
				// takes labelColor.
				if (num < 0.0)
				{
					(item as DataPoint).LabelForeColor = Context.EndColor;
				}
				else
				{
					(item as DataPoint).LabelForeColor = labelColor;
				}
			}
		}

		public void ExportChartImage()
		{
			DateTime now = CharConverter.GetNow('Ʊ', 449);
			object obj = AlignmentHelper.ႰႷ<string, string>("Equity_", JsonSerializerAdapter.FormatDate<string>(ref now, BloombergRateRow.DecodeString(1526011328, null, 8, typeof(PortfolioHistogramControl.KeySelectors)), 1011, 1009), 646, '˲');
			// A non-blank portfolio name replaces the dated default name.
			if (Context.Portfolio != null && !JsonSerializerAdapter.IsBlankOrShutdown<string>(BloombergImportApplier.ResolveName<PortfolioData>(Context.Portfolio, 'ͳ', 871), 323, 'ų'))
			{
				obj = BloombergImportApplier.ResolveName<PortfolioData>(Context.Portfolio, '\u034F', 859);
			}
			obj = AlignmentHelper.ႰႷ<string, string>((string)obj, ResourceLookup.ႥႠ('Á', 1, typeof(ChartDashboardControl.ChartState), 1188598902), 651, '˿');
			IEnumerable<char> val = Globals.SaveDialog("*.Png;", Global.imagesFolder, obj as string);
			// A null or empty path returns without saving.
			if (string.IsNullOrEmpty((string)(object)val))
			{
				return;
			}
			chart.SaveImage((string)(object)val, ChartImageFormat.Png);
		}
	}
}
