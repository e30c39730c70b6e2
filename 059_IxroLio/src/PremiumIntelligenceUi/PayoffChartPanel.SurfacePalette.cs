/*
 * Fills a triangulated surface series from a list of analysis points and colours it with a
 * seven-stop palette that spans the smallest to largest measured value. It also checks and orders
 * the minimum and maximum of two evaluator inputs, and handles mouse-wheel zoom on the first
 * chart. FillSurfacePalette sorts the points, appends per-point values to series obtained from the
 * surface, and tracks the value range as it goes. It then builds the palette and, in its finally
 * block, always hides the main panel, stores the points, refreshes and clears the busy flag. The
 * mouse handlers share the analysisSource.isExpanded flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using galdaLio.Analysis;
using IxroLio.UI;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
namespace PremiumIntelligenceUi
{
	internal sealed partial class PayoffChartPanel : AbstractPartControl
	{
		private void FillSurfacePalette(List<AnalysisPointData> points, NChart chart, NTriangulatedSurfaceSeries surface, InputParameterType xParameter, InputParameterType zParameter, AnalysisMeasureType measure)
		{
			try
			{
				// These returns are inside the try, so the finally block still runs: the panel is
				// hidden, analysisPoints takes the given list (which may be null), the charts
				// refresh and isBusy is cleared.
				if (points == null)
				{
					return;
				}
				if (chart == null)
				{
					return;
				}
				if (surface == null)
				{
					return;
				}
				// The bounds start at opposite infinities so the first value read replaces both.
				double maximum = double.NegativeInfinity;
				double minimum = double.PositiveInfinity;
				int count = 0;
				// Points are sorted by four keys in turn, each later key only breaking ties in the
				// earlier ones, so equal data always feeds the surface in the same order.
				IOrderedEnumerable<AnalysisPointData> ordered = from g in points
				orderby SelectorCache.Instance.GetStrikeValue(g), SelectorCache.Instance.GetPremiumValue(g), SelectorCache.Instance.GetVolumeValue(g), SelectorCache.Instance.GetDeltaValue(g)
				select g;
				using (IEnumerator<AnalysisPointData> enumerator = ordered.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						AnalysisPointData point = enumerator.Current;
						IxroLio.Tools.Resources.ctlMarketStrategy.GetInputValue<AnalysisPointData>(point, xParameter, 58, 75);
						IxroLio.Tools.Resources.ctlMarketStrategy.GetInputValue<AnalysisPointData>(point, zParameter, 467, 418);
						double value = ReadPointValue<AnalysisPointData>(point, measure, 'ɝ', 587);
						// The xParameter decides which per-point value goes to the series; any
						// parameter other than the four listed adds nothing for this axis.
						switch (xParameter)
						{
						case InputParameterType.UnderlyingPrice:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(surface, 758, '˰'), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 477, 403), 'ɀ', 599);
							break;
						}
						case InputParameterType.AnalisysDate:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(surface, 380, 'ź'), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 194, 141), 'ù', 238);
							break;
						}
						case InputParameterType.Volatility:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(surface, 838, '\u0340'), IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<AnalysisPointData>(point, 'ƨ', 442), 'κ', 941); // key U+0340 (text tools fold it into U+0300): GetSurfaceDataSeries gives the X values only for its pair
							break;
						}
						case InputParameterType.RiskFreeRate:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(surface, 159, '\u0099'), IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<AnalysisPointData>(point, 'ˬ', 'ʹ'), '˨', 767);
							break;
						}
						default:
						{
							break;
						}
						}
						// The same four cases for zParameter, each passing the value to the series
						// taken from GetZValues; other parameters add nothing.
						switch (zParameter)
						{
						case InputParameterType.UnderlyingPrice:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.ProbabilityMapCalculator.GetZValues<NTriangulatedSurfaceSeries>(surface, 23, 104), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 266, 324), '(', 63);
							break;
						}
						case InputParameterType.AnalisysDate:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.ProbabilityMapCalculator.GetZValues<NTriangulatedSurfaceSeries>(surface, 732, 675), IxroLio.Tools.ctlOptionEvaluatorChart2D.GetPointValue<AnalysisPointData>(point, 999, 936), 'Ê', 221);
							break;
						}
						case InputParameterType.Volatility:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.ProbabilityMapCalculator.GetZValues<NTriangulatedSurfaceSeries>(surface, 858, 805), IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetAnalysisValue<AnalysisPointData>(point, 'Ʌ', 599), '̺', 813);
							break;
						}
						case InputParameterType.RiskFreeRate:
						{
							IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.ProbabilityMapCalculator.GetZValues<NTriangulatedSurfaceSeries>(surface, 255, 128), IxroLio.Tools.Resources.ctlMontecarlo.GetRiskFreePayoff<AnalysisPointData>(point, 'Ī', 'ſ'), 'ȏ', 536);
							break;
						}
						default:
						{
							break;
						}
						}
						// The measured value read before the switches is passed last, and it alone
						// drives the range and the palette below.
						IxroLio.Tools.ctlMarketStrategy.AddValue<NDataSeriesDouble>(IxroLio.Tools.Resources.ctlMarketStrategy.GetSurfaceDataSeries<NTriangulatedSurfaceSeries>(surface, 441, 'Ƽ'), value, 'e', 114);
						maximum = Math.Max(value, maximum);
						minimum = Math.Min(value, minimum);
						count++;
						// After every 100 points, for example at counts 100, 200 and 300, the
						// control is refreshed and updated while the loop goes on.
						if (count % 100 == 0)
						{
							IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.RefreshControl<Control>(this, 952, 907);
							PremiumEntryList.UpdateControl<Control>(this, 'Ġ', 323);
						}
					}
				}
				ConfigurePalette<NSurfaceSeriesBase>(surface, false, 708, 742);
				ClearPalette<NPalette>(IxroLio.Tools.Resources.ctlMontecarlo.GetSurfacePalette<NSurfaceSeriesBase>(surface, 'ο', 'υ'), 609, 542);
				// When the range is below double.Epsilon, the bounds are scaled apart: equal
				// values of 10 become a minimum of 9.5 and a maximum of 10.5. Values of 0 stay at
				// 0.
				if (ApplyMathFunction(maximum - minimum, 223, 180) < double.Epsilon)
				{
					maximum *= 1.05;
					minimum *= 0.95;
				}
				double step;
				double level;
				// The range is split into six equal steps. With a minimum of 0 and a maximum of 60
				// the step is 10, so red through indigo sit at 0, 10, 20, 30, 40 and 50, and
				// purple sits at the maximum, 60.
				step = (maximum - minimum) / 6.0;
				level = minimum;
				// Every stop uses alpha 192, so each colour is partly transparent.
				surface.Palette.Add(level, Color.FromArgb(192, Color.Red));
				level += step;
				surface.Palette.Add(level, Color.FromArgb(192, Color.Orange));
				level += step;
				surface.Palette.Add(level, Color.FromArgb(192, Color.Yellow));
				level += step;
				surface.Palette.Add(level, Color.FromArgb(192, Color.Green));
				level += step;
				surface.Palette.Add(level, Color.FromArgb(192, Color.Blue));
				level += step;
				surface.Palette.Add(level, Color.FromArgb(192, Color.Indigo));
				surface.Palette.Add(maximum, Color.FromArgb(192, Color.Purple));
				surface.SmoothPalette = true;
			}
			catch (Exception ex)
			{
				// Failures while filling are only logged, and the finally block still restores the
				// UI state.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				analysisSource.MainPanel.Visible = false;
				analysisPoints = points;
				analysisSource.ChartControl.AutoRefresh = true;
				analysisSource.ChartControl.Refresh();
				if (chart != null)
				{
					chart.Refresh();
				}
				// The busy flag is cleared last, after both refreshes have been requested.
				isBusy.Value = false;
			}
		}

		/// <summary>
		/// On success, the minimum and maximum come from EvaluatorInput in ascending order. It
		/// returns false when there is no input or a NaN or infinity check fires on either bound.
		/// In that case the out values keep whatever was read, or 0 when the input is null.
		/// </summary>
		private bool TryApplyAxisRange(out double minimum, out double maximum)
		{
			maximum = (minimum = 0.0);
			if (EvaluatorInput == null)
			{
				return false;
			}
			minimum = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetMinimum<OptionEvaluatorInput>(EvaluatorInput, 892, '̭');
			maximum = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetMaximumValue<OptionEvaluatorInput>(EvaluatorInput, 781, '̑');
			if (IxroLio.Tools.DpdChartControl.IsNaNValue(minimum, 423, 503))
			{
				return false;
			}
			if (IxroLio.Tools.DpdChartControl.IsNaNValue(maximum, 14, 94))
			{
				return false;
			}
			if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(minimum, 96, '1'))
			{
				return false;
			}
			if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(maximum, 915, 'ς'))
			{
				return false;
			}
			// Equal or already ordered bounds return true without writing to the input.
			if (!(maximum < minimum))
			{
				return true;
			}
			// Reversed bounds are swapped and written back, so a minimum of 5 and a maximum of 2
			// become 2 and 5 both here and in EvaluatorInput.
			double swap = maximum;
			maximum = minimum;
			minimum = swap;
			EvaluatorInput.Minimum = minimum;
			EvaluatorInput.Maximum = maximum;
			return true;
		}

		/// <summary>
		/// Does the same as TryApplyAxisRange but for SecondEvaluatorInput, with the same false
		/// cases and the same swap and write-back when the maximum is below the minimum.
		/// </summary>
		private bool TryApplyOtherAxisRange(out double minimum, out double maximum)
		{
			maximum = (minimum = 0.0);
			if (SecondEvaluatorInput == null)
			{
				return false;
			}
			minimum = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.GetMinimum<OptionEvaluatorInput>(SecondEvaluatorInput, 93, '\u000C');
			maximum = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetMaximumValue<OptionEvaluatorInput>(SecondEvaluatorInput, 148, '\u0088');
			if (IxroLio.Tools.DpdChartControl.IsNaNValue(minimum, 773, 853))
			{
				return false;
			}
			if (IxroLio.Tools.DpdChartControl.IsNaNValue(maximum, 594, 514))
			{
				return false;
			}
			if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(minimum, 550, 'ɷ'))
			{
				return false;
			}
			if (IxroLio.Tools.SerializationSupport.IsInfiniteValue(maximum, 243, '¢'))
			{
				return false;
			}
			if (!(maximum < minimum))
			{
				return true;
			}
			double swap = maximum;
			maximum = minimum;
			minimum = swap;
			SecondEvaluatorInput.Minimum = minimum;
			SecondEvaluatorInput.Maximum = maximum;
			return true;
		}

		private void OnMouseWheelZoom(object sender, MouseEventArgs e)
		{
			// With no charts in the collection there is nothing to zoom, so the handler returns
			// before touching isExpanded.
			if (IxroLio.Tools.Properties.Resources.GetPanelCount(IxroLio.Tools.ctlVolatilityCalculator.GetChartCollection<NChartControl>(analysisSource.ChartControl, 1013, 899), 313, 287) < 1)
			{
				return;
			}
			NChart chart = SymbolGridControl.GetChartAt<NChartCollection>(IxroLio.Tools.ctlVolatilityCalculator.GetChartCollection<NChartControl>(analysisSource.ChartControl, 66, 52), 0, 314, 357) as NChart;
			if (chart == null)
			{
				return;
			}
			try
			{
				analysisSource.isExpanded = true;
				// The double minus adds the step, giving current plus delta/120 times current/10.
				// At zoom 100, a delta of 120 gives 110 and a delta of -120 gives 90, so each
				// notch is about 10 percent of the current zoom.
				float zoom = IxroLio.Tools.ctlMarketStrategy.GetZoom<NProjection>(AnalysisGridPanel.ReadProjection<NChart>(chart, 'Ɩ', 'ǝ'), 'Ý', 'Æ') - -GetWheelDelta<MouseEventArgs>(e, 856, 863) / 120 * (IxroLio.Tools.ctlMarketStrategy.GetZoom<NProjection>(AnalysisGridPanel.ReadProjection<NChart>(chart, 'ɡ', 'Ȫ'), '͂', '͙') / 100f) * 10f;
				// The result is clamped to the range 50 to 200.
				if (zoom < 50f)
				{
					zoom = 50f;
				}
				else
				{
					if (zoom > 200f)
					{
						zoom = 200f;
					}
				}
				// Zoom is only assigned when it really changes, so a wheel turn at a clamp limit
				// leaves the projection untouched.
				if (Math.Abs(zoom - chart.Projection.Zoom) > float.Epsilon)
				{
					chart.Projection.Zoom = zoom;
				}
			}
			catch
			{
				// Any failure resets zoom to 100.
				chart.Projection.Zoom = 100f;
			}
			finally
			{
				// The flag is cleared here even if the pointer is still over the chart, until the
				// next mouse enter sets it again.
				analysisSource.isExpanded = false;
			}
		}

		private void OnMouseEnterChart(object sender, MouseEventArgs e)
		{
			analysisSource.isExpanded = true;
		}

		private void OnMouseLeaveChart(object sender, MouseEventArgs e)
		{
			analysisSource.isExpanded = false;
		}
	}
}
