/*
 * Rebuilds the strategy's Greeks bar chart from its securities, sorted by name. Each security with
 * non-zero quantity is plotted at x positions 1, 2, 3 and so on in the Delta, Theta, Vega and Rho
 * series, with a coloured custom label in the first chart area. Their sums go at position 0 of the
 * total series, labelled TOTAL in the second area. The range slider mode is chosen from the old
 * point count before the rebuild, and it is applied afterwards in the finally block.
 */
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using Nevron.GraphicsCore;
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
	public partial class CtlStrategyGreeksChart : AbstractPartControl
	{
		private void PopulateGreeksSeries()
		{
			if (strategy == null || strategy.Securities == null)
				return;

			// The mode is chosen before any points are added, while serieDelta still holds the old
			// count. For example, with 5 old points and the slider end at 6, the window was
			// showing the last point, so Default is chosen to keep it pinned there.
			RangeMode rsType;
			if (m_fullSetScrollbar)
				rsType = RangeMode.Full;
			else
			{
				rsType = RangeMode.Unchanged;
				if ((int)Math.Round(sliderHost.m_nRangeSlider.Range.End) == serieDelta.Points.Count + 1)
					rsType = RangeMode.Default;
			}

			// The full-range request only lasts for one call, so it is cleared here.
			m_fullSetScrollbar = false;
			try
			{
				SuspendSeries();

				chart.ChartAreas[0].AxisX.CustomLabels.Clear();
				chart.ChartAreas[1].AxisX.CustomLabels.Clear();

				string currency = strategy.CurrencySymbol;
				if (strategy.MonetaryExchangeInfo != null)
					currency = strategy.MonetaryExchangeInfo.CurrencySymbol;

				// Returning here still runs the finally block, which resumes the series and resets
				// the slider.
				if (strategy.Securities.Count <= 0)
					return;

				double totalDelta = 0, totalTheta = 0, totalVega = 0, totalRho = 0;
				int n = 1;		//couter for X axis

				CustomLabel label = null;		//auxiliar label to add

				foreach (Security security in strategy.Securities.OrderBy(s => s.Name))
				{
					// A skipped leg gets no position, and n only advances for legs that are
					// plotted.
					if (security == null || Math.Abs(security.Quantity) < double.Epsilon)
						continue;

					double delta = security.Delta;
					double theta = security.Theta;
					double vega = security.Vega;
					double rho = security.Rho;
					totalDelta += delta;
					totalTheta += theta;
					totalVega += vega;
					totalRho += rho;

					// Options are labelled by expiry date and other securities by name, while the
					// tooltip always shows the name.
					string xValue = security.Name;
					if (security is Option option)
						xValue = option.ExpiryDate.ToShortDateString();

					//Add a custom label
					label = new CustomLabel
					{
						ForeColor = security.LegColor,
						FromPosition = (n - 0.5),
						ToPosition = (n + 0.5),
						Text = xValue,
						ToolTip = security.Name
					};

					AddPoint(serieDelta, delta, xValue, n, currency);
					AddPoint(serieTheta, theta, xValue, n, currency);
					AddPoint(serieVega, vega, xValue, n, currency);
					AddPoint(serieRho, rho, xValue, n, currency);

					chart.ChartAreas[0].AxisX.CustomLabels.Add(label);

					n++;
				}

				AddPoint(serieTotalDelta, totalDelta, string.Empty, 0, currency); // 0 is the position (XPosition)
				AddPoint(serieTotalTheta, totalTheta, string.Empty, 0, currency);
				AddPoint(serieTotalVega, totalVega, string.Empty, 0, currency);
				AddPoint(serieTotalRho, totalRho, string.Empty, 0, currency);

				label = new CustomLabel
				{
					ForeColor = labelColor,
					FromPosition = 0.5,
					ToPosition = 1.5,
					Text = "TOTAL"
				};

				chart.ChartAreas[1].AxisX.CustomLabels.Add(label);

				ResetAxisY();
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown.
				zalneBex.Logger.Iceberg.Error(ex);
			}
			finally
			{
				ResumeSeries();

				sliderHost.m_nRangeSlider.Minimum = 0;
				//set time scrollbar maximum
				sliderHost.m_nRangeSlider.Maximum = serieDelta.Points.Count + 1;

				int initialIndex, range;
				switch (rsType)
				{
					case RangeMode.Default:
						range = (int)Math.Round(sliderHost.m_nRangeSlider.Range.End - sliderHost.m_nRangeSlider.Range.Begin);
						// With 10 points and a window 4 wide, initialIndex is 11 - 4 = 7, so the
						// slider shows 7 to 11. A negative start is clamped to 0.
						initialIndex = (serieDelta.Points.Count + 1) - range;
						if (initialIndex < 0)
							initialIndex = 0;
						sliderHost.m_nRangeSlider.Range = new NRange1DD(initialIndex, serieDelta.Points.Count + 1);
						break;
					// This method never selects FourPoints itself.
					case RangeMode.FourPoints:
						range = 4;
						initialIndex = (serieDelta.Points.Count + 1) - range;
						if (initialIndex < 0)
							initialIndex = 0;
						sliderHost.m_nRangeSlider.Range = new NRange1DD(initialIndex, serieDelta.Points.Count + 1);
						break;
					case RangeMode.Full:
						sliderHost.m_nRangeSlider.Range = new NRange1DD(sliderHost.m_nRangeSlider.Minimum, sliderHost.m_nRangeSlider.Maximum);
						break;
					case RangeMode.Unchanged:
					default:
						break;
				}
			}
		}
	}
}
