/*
 * Loads open-interest data for the strategy's main underlying and captions the panel with its spot
 * price, then recolours the chart from the strategy's payoff template. The first title and the two
 * series are reached by index, so the chart must already hold at least one title and two series
 * when formatting runs.
 */
namespace OpenInterestCharts
{
	using galdaLio.Strategies;
	using IxroLio.OpenInterest.Resources;
	using IxroLio.UI;
	using OpenInterest;
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms.DataVisualization.Charting;
	using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

	internal sealed partial class OpenInterestPanel : AbstractPartControl
	{
		/// <summary>
		/// Does nothing when the context or its main underlying is null, so the previous database
		/// and caption stay in place.
		/// </summary>
		private void RefreshExpiryData(StrategyContext e)
		{
			Double spot;
			if (e != null)
			{
				var underlying = e.UserDefinedMainUnderlying;
				if (underlying != null)
				{
					// Each refresh replaces the panel's database with a new one for the current
					// symbol.
					PanelState.Database = new OpenInterestByExpiryDB(underlying.Symbol);

					// Fills the lastUpdate field, while spot is used only for the caption.
					PanelState.Database.GetGeneralInformation(out lastUpdate, out spot);
					// Without a symbol, spot is formatted with a resource-supplied format string
					// under the invariant culture.
					PanelState.Caption = (underlying.Symbol != null ? underlying.Symbol.GetPriceString(spot) : spot.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787436, null, 7), CultureInfo.InvariantCulture));
				}
			}
		}

		public void ApplyChartFormatting()
		{
			// Without a strategy or payoff template the chart keeps its current colours.
			if (strategy == null || strategy.PayoffTemplate == null)
			{
				return;
			}

			CtlTradingClassExpiry.ApplyPayoffToChart(strategy.PayoffTemplate, chart, 313, 324);
			// Every title first gets a translucent colour at alpha 64, and the first title is then
			// overridden with an opaque colour.
			foreach (var title in chart.Titles)
			{
				if (title is Title)
				{
					title.ForeColor = Color.FromArgb(64, CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, '\u0196', '\u01DD'));
				}
			}
			chart.Titles[0].ForeColor = CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, '\u0261', '\u022A');
			ViewHelpers.ApplyPointColors(chart.Series[0], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, '\u01AD', '\u01E1'), 95, '"');
			ViewHelpers.ApplyPointColors(chart.Series[0], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, '\u0312', '\u035F'), 765, '\u0283');
			ViewHelpers.ApplyPointColors(chart.Series[1], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, '\u0295', '\u02DB'), 443, '\u01C6');
			chart.Series[1].BackSecondaryColor = strategy.PayoffTemplate.OpenInterestPutSecondaryColor;
			chart.Series[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;
			chart.Series[1].BorderColor = strategy.PayoffTemplate.ForegroundColor;
			// These copy the series' secondary colours at full opacity, so they must run after the
			// series colours above are set.
			titleLabel.ForeColor = Color.FromArgb(255, chart.Series[0].BackSecondaryColor);
			PanelState.ctlLabelHeader.ForeColor = Color.FromArgb(255, chart.Series[1].BackSecondaryColor);
			if (PanelState.Ⴄ != null)
			{
				PanelState.Ⴄ.BorderColor = strategy.PayoffTemplate.ForegroundColor;
			}
		}
	}
}
