/*
 * Applies the current cash-flow display settings to the chart: it reads a settings object for the
 * loaded portfolio, derives colours from it, and paints the background, titles, legend, axes, grid
 * and the series. Series are styled in pairs, where the second of each pair copies the border and
 * fill just given to the first, so the first must be set before its partner. Net-series point
 * labels are then coloured by sign. Axis custom labels and titles are recoloured last.
 */
namespace PortfolioCharts;

using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Views;

partial class CashFlowChartControl
{
	/// <summary>
	/// Применяет текущие настройки отображения денежных потоков к графику и его сериям
	/// </summary>
	public void ApplyCashFlowStyles()
	{
		// Any of the three early returns leaves the chart with its previous styling: no portfolio
		// data, no view settings, or no cash-flow settings.
		if (portfolioData is null) return;
		if (PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolioData, 878, 791) is null) return;

		// The view settings are requested again with different arguments, and only this second
		// result is passed on and used below.
		var settings = PayoffChartControl.GetCashFlowSettings<PortfolioViewSettings>(
			PortfolioSettingsForm.GetChartsViewSettings<PortfolioData>(portfolioData, 263, 382), 460, 'Ǌ');
		if (settings is null) return;

		chartData.UpColor = ctlViewHistoryMesh.GetPositiveValueColor<PortfolioViewCashFlowSettings>(settings, 965, 1006);
		chartData.DownColor = PortfolioPanel3.GetNegativeValueColor<PortfolioViewCashFlowSettings>(settings, 179, '¿');

		positiveColor = SuspendedContextPair.GetCashFlowColor<PortfolioViewCashFlowSettings>(settings, 319, 'ĥ');
		negativeColor = ctlViewHistoryMesh.GetPositiveValueColor<PortfolioViewCashFlowSettings>(settings, 189, 145);

		// Фон графиков
		IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.SetControlBackColor<System.Windows.Forms.Control>(chart, positiveColor, 908, 976);
		ChartSettingsHelper.SetChartBackColor<Chart>(chart, negativeColor, 'Ø', 179);

		chart.Titles[0].ForeColor = positiveColor;

		// Легенда графика
		chart.Legends[0].ForeColor = positiveColor;

		// Both areas are indexed directly, so the chart must hold at least two chart areas, just
		// as the final line needs at least two titles.
		var firstArea = chart.ChartAreas[0];
		var secondArea = chart.ChartAreas[1];

		// Оси
		firstArea.AxisX.LineColor = positiveColor;
		firstArea.AxisX.LabelStyle.ForeColor = positiveColor;
		firstArea.AxisX.MajorTickMark.LineColor = positiveColor;

		secondArea.AxisX.LineColor = positiveColor;
		secondArea.AxisX.LabelStyle.ForeColor = positiveColor;
		secondArea.AxisX.MajorTickMark.LineColor = positiveColor;
		secondArea.AxisX.TitleForeColor = positiveColor;

		firstArea.AxisY.LineColor = positiveColor;
		firstArea.AxisY.LabelStyle.ForeColor = positiveColor;
		firstArea.AxisY.MajorTickMark.LineColor = positiveColor;
		firstArea.AxisY.TitleForeColor = positiveColor;

		secondArea.AxisY2.LineColor = positiveColor;
		secondArea.AxisY2.LabelStyle.ForeColor = positiveColor;
		secondArea.AxisY2.MajorTickMark.LineColor = positiveColor;

		// Сетка
		var gridColor = PortfolioSettingsControl.GetGridColor<PortfolioViewCashFlowSettings>(settings, 641, 660);
		firstArea.AxisX.MajorGrid.LineColor = gridColor;
		firstArea.AxisY.MajorGrid.LineColor = gridColor;
		secondArea.AxisX.MajorGrid.LineColor = gridColor;
		secondArea.AxisY2.MajorGrid.LineColor = gridColor;

		///<remarks>
		/// Настройки столбцов
		///</remarks>
		chartData.ForecastSeries.BorderColor = positiveColor;
		// The settings value is the alpha channel, which Color.FromArgb accepts only from 0 to 255
		// and rejects with an ArgumentException otherwise; the same holds for every transparency
		// below.
		chartData.ForecastSeries.Color = Color.FromArgb(
			UnderlyingSecurityFactory.GetCashFlowValue<PortfolioViewCashFlowSettings>(settings, 'Ή', 'Ϧ'), positiveColor);

		// The partner copies the colours already assigned instead of reading the settings again,
		// so both series always match.
		strikeSeries.BorderColor = chartData.ForecastSeries.BorderColor;
		strikeSeries.Color = chartData.ForecastSeries.Color;

		callSeries.BorderColor = settings.IncomeCallColor;
		callSeries.Color = Color.FromArgb(settings.IncomeCallTransparency, settings.IncomeCallColor);

		expirySeries.BorderColor = callSeries.BorderColor;
		expirySeries.Color = callSeries.Color;

		chartData.ProfitSeries.BorderColor = settings.IncomePutColor;
		chartData.ProfitSeries.Color = Color.FromArgb(settings.IncomePutTransparency, settings.IncomePutColor);

		chartData.LossSeries.BorderColor = chartData.ProfitSeries.BorderColor;
		chartData.LossSeries.Color = chartData.ProfitSeries.Color;

		chartSeries.BorderColor = settings.OutcomeColor;
		chartSeries.Color = Color.FromArgb(settings.OutcomeTransparency, settings.OutcomeColor);

		priceLineSeries.BorderColor = chartSeries.BorderColor;
		priceLineSeries.Color = chartSeries.Color;

		netSeries.BorderColor = settings.DifferenceColor;
		netSeries.Color = Color.FromArgb(settings.DifferenceTransparency, settings.DifferenceColor);

		chartData.BreakEvenSeries.BorderColor = netSeries.BorderColor;
		chartData.BreakEvenSeries.Color = netSeries.Color;

		cashFlowSeries.BorderColor = settings.DividendsColor;
		cashFlowSeries.Color = Color.FromArgb(settings.DividendsTransparency, settings.DividendsColor);

		chartData.StrikeSeries.BorderColor = cashFlowSeries.BorderColor;
		chartData.StrikeSeries.Color = cashFlowSeries.Color;

		// Подписи столбцов
		chartData.ForecastSeries.LabelForeColor = positiveColor;
		chartSeries.LabelForeColor = positiveColor;
		netSeries.LabelForeColor = positiveColor;
		cashFlowSeries.LabelForeColor = positiveColor;
		strikeSeries.LabelForeColor = positiveColor;
		priceLineSeries.LabelForeColor = positiveColor;
		chartData.BreakEvenSeries.LabelForeColor = positiveColor;
		chartData.StrikeSeries.LabelForeColor = positiveColor;

		// Only points whose Tag holds a boxed double get a new label colour. A null point, a null
		// tag, a NaN value or a tag of another type keep their colour. For another type such as a
		// boxed int, the unboxing cast throws and the value becomes NaN.
		foreach (DataPoint point in netSeries.Points)
		{
			if (point?.Tag is null) continue;

			double value;
			try
			{
				value = (double)point.Tag;
			}
			catch
			{
				value = double.NaN;
			}

			if (double.IsNaN(value)) continue;

			// A tag of -3.5 gives DownColor, while 0.0 or any positive value gives UpColor.
			point.LabelForeColor = value < 0d ? chartData.DownColor : chartData.UpColor;
		}

		foreach (CustomLabel label in firstArea.AxisX.CustomLabels)
		{
			if (label != null) label.ForeColor = positiveColor;
		}

		foreach (CustomLabel label in secondArea.AxisX.CustomLabels)
		{
			if (label != null) label.ForeColor = positiveColor;
		}

		// This loop repeats the colour for the first title and extends it to all the others.
		foreach (Title title in chart.Titles)
		{
			title.ForeColor = positiveColor;
		}

		// The second title gets alpha 32, about one eighth opacity, so it draws faintly.
		chart.Titles[1].ForeColor = Color.FromArgb(32, positiveColor);
	}
}
