/*
 * Draws overlay markers on a chart's plot area and refreshes a header, time and footer label from
 * stored value maps. PaintOverlay turns the chart area's percentage layout into pixel coordinates,
 * then paints an underlying-price marker and a spot marker into that rectangle. UpdateLabels
 * derives a difference from two looked-up values, keeps it in spotPrice and compares it with
 * viewState.ReferenceSkew for the footer. The lookup helpers read a cached chart entry for
 * user-defined options and the option's own fields otherwise, returning NaN or zero when data is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using IxroLio.UI;

namespace App.Charting
{
	internal sealed partial class ComparisonPart : AbstractPartControl
	{
		private void PaintOverlay(object sender, PaintEventArgs e)
		{
			#region Blocking design mode

			if (this.DesignMode)
				return;
			#endregion

			try
			{
				ChartArea chartArea = chart.ChartAreas[0];
				Size chartSize = chart.Size;

				// Chart positions are percentages, so the area is scaled by the chart's pixel
				// size, and the inner plot by the area's pixel size. Example: area width 80% of
				// 500 px gives 400; inner X of 10% gives a plotLeft of 40.
				float areaWidth = chartArea.Position.Width * chartSize.Width / 100f;
				float areaTop = chartArea.Position.Y * chartSize.Height / 100f;
				float areaHeight = chartArea.Position.Height * chartSize.Height / 100f;

				float plotLeft = chartArea.InnerPlotPosition.X * areaWidth / 100f;
				float plotWidth = chartArea.InnerPlotPosition.Width * areaWidth / 100f;
				float plotTop = chartArea.InnerPlotPosition.Y * areaHeight / 100f;
				float plotHeight = chartArea.InnerPlotPosition.Height * areaHeight / 100f;

				Rectangle underlyingRectangle = new Rectangle((int)Math.Round(plotLeft), (int)Math.Round(plotTop),
					(int)Math.Round(plotWidth), (int)Math.Round(plotHeight));

				#region == Strategy Underlying Asked Price ==

				if (skewMarker != null && strategy != null && strategy.UserDefinedMainUnderlying != null)
				{
					double underlyingAsk = strategy.UserDefinedMainUnderlying.GetNetPrice(DateTime.Now, expirySelection.TradingClass, expirySelection.Expiry,
						strategy.UserDefinedMainUnderlying.Last);

					// Prices that are zero or negative are skipped, so no marker is drawn without
					// a usable price.
					if (underlyingAsk > double.Epsilon)
					{
						// The color shows the move against the previously painted price;
						// lastStrike is overwritten below so the next paint compares against this
						// one.
						if (underlyingAsk > lastStrike)
							skewMarker.BackgroundColor = positiveColor;

						else
							skewMarker.BackgroundColor = highlightColor;

						lastStrike = underlyingAsk;

						skewMarker.Paint(e.Graphics, this.Font, underlyingRectangle, underlyingAsk, areaTop);
					}
				}
				#endregion

				#region == Spot Marker ==

				if (viewState.SpotMarker != null && !viewState.SpotMarker.IsEmpty && isActive)
				{
					int underlyingYPoint = viewState.SpotMarkerY;

					// A negative stored Y means no position is set, so the marker falls back to
					// the bottom of the plot, shifted down by the area's top offset.
					if (underlyingYPoint < 0)
						underlyingYPoint = (int)Math.Round(areaTop + underlyingRectangle.Bottom);

					viewState.SpotMarker.Paint(e.Graphics, e.ClipRectangle, this.Font, neutralColor, currentIndex, underlyingYPoint,
						underlyingRectangle);
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so a failing overlay does not escape the
				// paint handler.
				Logger.Iceberg.Error(ex);
			}
		}

		private void UpdateLabels()
		{
			Dictionary<double, double> callValues = viewState.CallValuesByDelta;
			Dictionary<double, double> putValues = ivByStrike;

			if (callValues == null || putValues == null) return;

			List<double> callKeys = callValues.Keys.ToList(),
						 putKeys = putValues.Keys.ToList();

			// If a nearest key is not found in its map, the value becomes 0, which fails the range
			// check below and shows "EMPTY".
			double minimumKeyStrike = callKeys.FindNearest(0.25),
				   maximumKeyStrike = putKeys.FindNearest(-0.25),
				   callDelta,
				   putDelta;

			if (!callValues.TryGetValue(minimumKeyStrike, out callDelta))
				callDelta = 0;

			if (!putValues.TryGetValue(maximumKeyStrike, out putDelta))
				putDelta = 0;

			double dif = callDelta - putDelta;

			// Both values must lie strictly between 0.2 and 1000; otherwise spotPrice becomes NaN,
			// which also blanks the footer comparison below.
			if (callDelta > 0.2 && callDelta < 1000 && putDelta > 0.2 && putDelta < 1000)
			{
				spotPrice = dif;
				headerLabel.Text = dif.ToString("N4", CultureInfo.InvariantCulture);
				headerLabel.ForeColor = dif > 0 ? positiveColor : highlightColor;
			}
			else
			{
				spotPrice = double.NaN;
				headerLabel.Text = "EMPTY";
				headerLabel.ForeColor = neutralColor;
			}

			viewState.TimeLabel.Text = DateTime.Now.ToString(FormatStrings.Decode(1390264812, 25, 0, 4));

			#region Time difference

			// Without both values no difference can be formed, so the footer shows fixed text and
			// the method stops here.
			if (double.IsNaN(spotPrice) || double.IsNaN(viewState.ReferenceSkew))
			{
				footerLabel.Text = FormatStrings.Decode(1390265300, 30, 4, 6);
				footerLabel.ForeColor = neutralColor;
				return;
			}

			double strikeDif = Math.Round(spotPrice - viewState.ReferenceSkew, 1);

			// Percentage move relative to the size of the reference, with the sign of the move.
			// Example: reference 2.0 or -2.0, diff 0.5 gives 25.
			double hourDif = strikeDif * 100 / Math.Abs(viewState.ReferenceSkew);

			footerLabel.Text = $"{strikeDif.ToString("N2", CultureInfo.InvariantCulture)}  {hourDif.ToString("N2", CultureInfo.InvariantCulture)}";

			// Because strikeDif is rounded to one decimal, only a zero difference falls in this
			// neutral band; 0.1 already counts as a move.
			if (Math.Abs(strikeDif) <= 0.05)
				footerLabel.ForeColor = neutralColor;

			else if (strikeDif > double.Epsilon)
				footerLabel.ForeColor = positiveColor;

			else
				footerLabel.ForeColor = highlightColor;

			#endregion
		}

		private double LookupImpliedVolatility(Option d)
		{
			ChartEntry entry;

			if (d == null)
				return double.NaN;

			if (entriesById == null)
				return double.NaN;

			// An unknown ID leaves entry null, which yields NaN below.
			if (!entriesById.TryGetValue(d.ID, out entry))

				entry = null;

			if (entry == null)
				return double.NaN;

			// The result is the entry's Low value; LookupQuoteValue reads High from the same
			// entry.
			return entry.Low;
		}

		private double LookupQuoteValue(Option d)
		{
			ChartEntry entry;

			if (d == null)
				return double.NaN;

			if (entriesById == null)
				return double.NaN;

			if (!entriesById.TryGetValue(d.ID, out entry))
				entry = null;

			if (entry == null)
				return double.NaN;

			return entry.High;
		}

		/// <summary>
		/// A null option gives 0 here, unlike the lookups, which give NaN for missing data.
		/// </summary>
		private double GetVolatilityOrQuote(Option d)
		{
			if (d == null)
				return 0d;

			else if (d.IsUserDefined)
				return LookupImpliedVolatility(d);

			else
				return d.Volatility;
		}

		/// <summary>
		/// Non-user-defined options are read through their Security Delta rather than a cached
		/// entry.
		/// </summary>
		private double GetDeltaOrQuote(Option d)
		{
			if (d == null)
				return 0d;

			else if (d.IsUserDefined)
				return LookupQuoteValue(d);

			else
				return ((Security)d).Delta;
		}
	}
}
