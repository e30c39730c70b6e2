/*
 * Rebuilds the payoff comparison chart in full from the current comparison data, falling back to
 * the lighter INT_Redraw while the strategy is still calculating. After refreshing comparisonData
 * and checking the X range, it suspends updates on and clears every series, then reorders the four
 * comparison series so the selected one comes last among them. It fills the historical, reference,
 * current and comparison payoffs and their marker points, and keeps exactly one secondary-axis
 * line per considered security by reusing, removing or creating series tagged with a Security.
 * Finally it applies axis label formats and strip-line offsets, resumes series updates, and logs
 * any exception without rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using galdaLio;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
	public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
	{
		protected override void INT_FullRedraw()
		{
			var stopwatch = new System.Diagnostics.Stopwatch();
			stopwatch.Start();
			if (IsDisposed)
				return;
			//
			if (strategy == null || strategy.Template == null)
				return;
			//
			if (strategy.IsCalculating)
			{
				// While a calculation runs, only INT_Redraw is done and m_fullRedrawRequired is
				// left unchanged, so a full redraw can still happen once the calculation is over.
				INT_Redraw();
				return;
			}
			try
			{
				var xAxisFormat = comparisonData.GetXFormatString();
				var yAxisFormat = comparisonData.GetYFormatString();
				// Update runs before the current and reference points and the point lists are read
				// below, so those reads reflect the refreshed data.
				comparisonData.Update();
				//
				var currentPoint = comparisonData.GetCurrentPoint();
				// Both points are (X, Y) tuples. They are drawn further down only when their X
				// lies inside [minX, maxX], and a null reference point fails the type check there.
				var referencePoint = comparisonData.GetReferencePoint();
				//
				double minX = HistoricalMinX;
				double maxX = HistoricalMaxX;
				// AdjustXRange can change both bounds through ref, and a false result aborts the
				// redraw. The later guards also reject NaN, any bound below double.Epsilon (so
				// zero or negative), and an empty range. For example, minX = 0 returns here before
				// anything on the chart is touched.
				if (!AdjustXRange(ref minX, ref maxX))
					return;
				////
				if (double.IsNaN(minX) || double.IsNaN(maxX))
					return;
				////
				if (minX < double.Epsilon || maxX < double.Epsilon)
					return;
				////
				if (maxX - minX < double.Epsilon)
					return;
				////
				m_fullRedrawRequired = false;
				// NaN limits make the chart control scale the X axis automatically from the points
				// added below.
				card.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
				card.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
				////
				#region Series to redraw
				foreach (var series in card.Chart.Series)
				{
					//
					if (series == null)
						continue;
					//
					series.Points.SuspendUpdates();
					//
					series.Points.Clear();
				}
				#endregion
				
				#region Comparisons - order
				////
				card.Chart.Series.Remove(seriesComparison1);
				card.Chart.Series.Remove(seriesComparison2);
				card.Chart.Series.Remove(card.SeriesComparison3);
				card.Chart.Series.Remove(card.SeriesComparison4);
				//
				Series selectedSeries = null;
				// SelectedComparison values 0 to 3 map to the four comparison series. Any other
				// value leaves selectedSeries null, so all four are inserted again in their fixed
				// order.
				switch (card.SelectedComparison)
				{
					case 0:
						selectedSeries = seriesComparison1;
						break;
					case 1:
						selectedSeries = seriesComparison2;
						break;
					case 2:
						selectedSeries = card.SeriesComparison3;
						break;
					case 3:
						selectedSeries = card.SeriesComparison4;
						break;
					default:
						break;
				}
				//
				var orderIndex = 1;
				// Insertion starts at index 1, so whatever sits at index 0 stays in front of them.
				// The selected series is inserted last and is drawn after, and on top of, the
				// other comparisons. For example, SelectedComparison = 1 gives the order 1, 3, 4,
				// 2 at indexes 1 to 4.
				if (seriesComparison1 != selectedSeries)
					card.Chart.Series.Insert(orderIndex++, seriesComparison1);
				//
				if (seriesComparison2 != selectedSeries)
					card.Chart.Series.Insert(orderIndex++, seriesComparison2);
				//
				if (card.SeriesComparison3 != selectedSeries)
					card.Chart.Series.Insert(orderIndex++, card.SeriesComparison3);
				//
				if (card.SeriesComparison4 != selectedSeries)
					card.Chart.Series.Insert(orderIndex++, card.SeriesComparison4);
				//
				if (selectedSeries is Series)
					card.Chart.Series.Insert(orderIndex++, selectedSeries);
				////
				#endregion
				
				#region Historical data
				////
				card.HistoricalSeries.Enabled = strategy.Template.HistoricalDataVisible;
				// Colours and points are set only when the historical series is visible. A hidden
				// series keeps its old colours and has no points, because it was cleared above.
				if (card.HistoricalSeries.Enabled)
				{
					card.HistoricalSeries.BorderColor = strategy.Template.HistoricalDataColor;
					// The fill uses alpha 32 of 255, so the area is mostly transparent while the
					// border keeps the full template colour.
					card.HistoricalSeries.Color = Color.FromArgb(32, strategy.Template.HistoricalDataColor);
					FillSeries(card.HistoricalSeries, comparisonData.HistoricalPoints, minX, maxX);
				}
				////
				#endregion
				
				#region Info
				////
				var propertyText = strategy.Template.XAxisVariable.ToString();
				var strategyName = strategy.Name;
				// Without a strategy name, the axis title is the X variable alone. Otherwise
				// XAxisTitleFormat combines the X variable with the strategy name.
				card.Chart.ChartAreas[0].AxisX.Title = string.IsNullOrEmpty(strategyName)
					? propertyText
					: string.Format(XAxisTitleFormat, propertyText, strategyName);
				////
				#endregion
				
				#region Reference payoff
				////
				if (card.MenuReference.Checked)
				{
					FillSeries(seriesReference, comparisonData.ReferencePoints, minX, maxX);
					//
					var referenceColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127
						? Color.Black
						: Color.White;
					// The default reference colour contrasts with the canvas: black when its red
					// channel is above 127, white otherwise. A valid selected comparison overrides
					// it with that series' colour, so the reference line matches the comparison it
					// is shown against.
					switch (card.SelectedComparison)
					{
						case 0:
							referenceColor = seriesComparison1.Color;
							break;
						case 1:
							referenceColor = seriesComparison2.Color;
							break;
						case 2:
							referenceColor = card.SeriesComparison3.Color;
							break;
						case 3:
							referenceColor = card.SeriesComparison4.Color;
							break;
						default:
							break;
					}
					//
					seriesReference.Color = referenceColor;
					seriesReference.BorderColor = referenceColor;
				}
				////
				#endregion
				
				#region Payoffs
				////
				if (menuCurrent.Checked)
					FillSeries(seriesCurrent, comparisonData.CurrentPoints, minX, maxX);
				//
				if (menuComparison1.Checked)
					FillSeries(seriesComparison1, comparisonData.ComparisonPoints1, minX, maxX);
				//
				if (card.MenuComparison2.Checked)
					FillSeries(seriesComparison2, comparisonData.ComparisonPoints2, minX, maxX);
				//
				if (card.MenuComparison3.Checked)
					FillSeries(card.SeriesComparison3, comparisonData.ComparisonPoints3, minX, maxX);
				//
				if (card.MenuComparison4.Checked)
					FillSeries(card.SeriesComparison4, comparisonData.ComparisonPoints4, minX, maxX);
				////
				#endregion
				
				#region Points
				////
				if (currentPoint != null && currentPoint.Item1 >= minX && currentPoint.Item1 <= maxX)
					card.SeriesCurrentPoint.Points.AddXY(currentPoint.Item1, currentPoint.Item2);
				//
				if (referencePoint is Tuple<double, double> && referencePoint.Item1 >= minX && referencePoint.Item1 <= maxX)
					seriesReferencePoint.Points.AddXY(referencePoint.Item1, referencePoint.Item2);
				////
				#endregion
				
				#region Securities
				////
				var seriesToRemove = new List<Series>();
				// consideredSecurities can list the same security more than once when several
				// enabled sets share it. The Contains and ContainsKey checks below allow for those
				// repeats.
				var consideredSecurities = new List<Security>();
				var seriesForSecurity = new Dictionary<Security, Series>();
				//
				if (menuCurrent.Checked && menuCurrentSecurities.Checked)
					consideredSecurities.AddRange(comparisonData.CurrentSecurities.Keys);
				//
				if (menuComparison1.Checked && menuComparison1Securities.Checked)
					consideredSecurities.AddRange(comparisonData.Comparison1Securities.Keys);
				//
				if (card.MenuComparison2.Checked && menuComparison2Securities.Checked)
					consideredSecurities.AddRange(comparisonData.Comparison2Securities.Keys);
				//
				if (card.MenuComparison3.Checked && menuComparison3Securities.Checked)
					consideredSecurities.AddRange(comparisonData.Comparison3Securities.Keys);
				//
				if (card.MenuComparison4.Checked && card.MenuComparison4Securities.Checked)
					consideredSecurities.AddRange(comparisonData.Comparison4Securities.Keys);
				////
				foreach (Series serie in card.Chart.Series)
				{
					// This first pass looks only at series tagged with a Security. A series whose
					// security is no longer considered is queued for removal, and the first series
					// found for each remaining security is recorded.
					if (serie == null)
						continue;
					var security_from_Serie = serie.Tag as Security;
					if (!(security_from_Serie is Security))
						continue;
					if (!consideredSecurities.Contains(security_from_Serie))
					{
						// Removal is deferred to the loop below because changing card.Chart.Series
						// while enumerating it would throw.
						seriesToRemove.Add(serie);
						continue;
					}
					if (seriesForSecurity.ContainsKey(security_from_Serie))
						continue;
					seriesForSecurity.Add(security_from_Serie, serie);
				}
				//
				foreach (var serie in seriesToRemove)
					card.Chart.Series.Remove(serie);
				//
				foreach (var security in consideredSecurities)
				{
					// This second pass reuses an existing tagged series when there is one and
					// otherwise creates one. A security listed twice finds the series inserted on
					// its first pass, so only one series is created for it.
					var found = false;
					foreach (Series serie in card.Chart.Series)
					{
						if (serie == null)
							continue;
						var security_from_Serie = serie.Tag as Security;
						if (!(security_from_Serie is Security))
							continue;
						if (security_from_Serie != security)
							continue;
						if (!seriesForSecurity.ContainsKey(security))
							seriesForSecurity.Add(security, serie);
						found = true;
						break;
					}
					if (found)
						continue;
					//
					var newSerie = new Series();
					newSerie.Tag = security;
					newSerie.Name = security.Symbol;
					// Security lines are plotted against the secondary Y axis, keeping their scale
					// separate from the payoff curves on the primary axis.
					newSerie.YAxisType = AxisType.Secondary;
					newSerie.BorderWidth = 2;
					newSerie.ChartType = SeriesChartType.Line;
					newSerie.XValueType = ChartValueType.Double;
					newSerie.YValueType = ChartValueType.Double;
					newSerie.BorderColor = security.Color;
					newSerie.Color = security.Color;
					// Inserting at index 0 places each new security line ahead of all existing
					// series in the collection.
					card.Chart.Series.Insert(0, newSerie);
					seriesForSecurity.Add(security, newSerie);
				}
				//
				FillSecuritySeries(minX, maxX, comparisonData.CurrentSecurities, seriesForSecurity);
				FillSecuritySeries(minX, maxX, comparisonData.Comparison1Securities, seriesForSecurity);
				FillSecuritySeries(minX, maxX, comparisonData.Comparison2Securities, seriesForSecurity);
				FillSecuritySeries(minX, maxX, comparisonData.Comparison3Securities, seriesForSecurity);
				FillSecuritySeries(minX, maxX, comparisonData.Comparison4Securities, seriesForSecurity);
				////
				#endregion
				
				#region X axis format
				////
				if (card.Chart.ChartAreas[0].AxisX.LabelStyle.Format != xAxisFormat)
					card.Chart.ChartAreas[0].AxisX.LabelStyle.Format = xAxisFormat;
				//
				if (card.SecondaryXLabelStyle != null && card.SecondaryXLabelStyle.Format != xAxisFormat)
					card.SecondaryXLabelStyle.Format = xAxisFormat;
				//
				if (card.TertiaryXLabelStyle != null && card.TertiaryXLabelStyle.Format != xAxisFormat)
					card.TertiaryXLabelStyle.Format = xAxisFormat;
				////
				#endregion
				
				#region Set boundaries to the scales used from distributions row
				////
				var stdDevLow = comparisonData.GetStdDevLow();
				var stdDevHigh = comparisonData.GetStdDevHigh();
				// All six strip offsets follow the same rule. The bound is used only when its
				// visibility flag is set and the value is finite. A hidden flag, NaN or either
				// infinity gives negative infinity instead.
				stripStdDevLow.IntervalOffset = (StdDevVisible && !double.IsNaN(stdDevLow) && !double.IsInfinity(stdDevLow))
					? stdDevLow
					: double.NegativeInfinity;
				card.StripStdDevHigh.IntervalOffset = (StdDevVisible && !double.IsNaN(stdDevHigh) && !double.IsInfinity(stdDevHigh))
					? stdDevHigh
					: double.NegativeInfinity;
				////
				var montecarloLow = comparisonData.GetMontecarloLow();
				var montecarloHigh = comparisonData.GetMontecarloHigh();
				stripMontecarloLow.IntervalOffset = (MontecarloVisible && !double.IsNaN(montecarloLow) && !double.IsInfinity(montecarloLow))
					? montecarloLow
					: double.NegativeInfinity;
				stripMontecarloHigh.IntervalOffset = (MontecarloVisible && !double.IsNaN(montecarloHigh) && !double.IsInfinity(montecarloHigh))
					? montecarloHigh
					: double.NegativeInfinity;
				////
				var excursionLow = comparisonData.GetExcursionLow();
				var excursionHigh = comparisonData.GetExcursionHigh();
				stripExcursionLow.IntervalOffset = (ExcursionVisible && !double.IsNaN(excursionLow) && !double.IsInfinity(excursionLow))
					? excursionLow
					: double.NegativeInfinity;
				card.StripExcursionHigh.IntervalOffset = (ExcursionVisible && !double.IsNaN(excursionHigh) && !double.IsInfinity(excursionHigh))
					? excursionHigh
					: double.NegativeInfinity;
				////
				#endregion
				
				#region Done!
				////
				foreach(var seriesGoal in card.Chart.Series)
					if(seriesGoal is Series)
						(seriesGoal as Series).Points.ResumeUpdates();
				////
				beeUI.UIExtensions.SetYScalesFormatString(card.Chart, yAxisFormat);
				//
				m_hasManyPoints |= comparisonData.CurrentPoints != null && !(comparisonData.CurrentPoints.Count < 250);
				#endregion
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so the caller sees a normal return
				// even when the redraw stopped partway.
				zalneBex.Logger.Iceberg.Error(ex);
			}
			stopwatch.Stop();
		}
	}
}
