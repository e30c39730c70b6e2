/*
 * Fills and styles a payoff chart for a strategy snapshot and tracks a crosshair over it.
 * RefreshChartData checks the snapshot's payoff arrays and then rebuilds three series: the current
 * curve, the expiry curve and a single marker at the underlying's last price. Template colours
 * reach the chart and labels through ApplyTemplateColors, fed from either a snapshot or the
 * strategy context. Mouse events set crosshairIndex and isCrosshairActive, which OnChartPaint
 * later reads to turn a pixel into an axis value and pass it on to subscribers.
 */
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using IxroLio.StrategyEvolution.Resources;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.StrategyEvolution
{
	public partial class ctlStrategyEvolutionSegment : AbstractPartControl
	{
		/// <summary>
		/// Returns without touching the chart if any series, the snapshot or the payoff data is
		/// missing or inconsistent. All these checks run before the try block, so an early exit
		/// never leaves point updates suspended.
		/// </summary>
		private void RefreshChartData()
		{
			if (FirstSeries == null || SecondSeries == null || ThirdSeries == null || state.ContextSnapshot == null)
			{
				return;
			}
			PayoffChartData payoffData = ChartHelper.GetPayoffData<StrategyContextSnapshot>(state.ContextSnapshot, 'Ý', 'ó');
			if (payoffData == null)
			{
				return;
			}
			if (payoffData.NumPoints < 1 || payoffData.AtExpiry == null || payoffData.AtNow == null)
			{
				return;
			}
			// The loop below indexes AtNow and AtExpiry up to NumPoints, so both arrays must match
			// that length exactly.
			if (payoffData.AtExpiry.Length != payoffData.NumPoints || payoffData.AtNow.Length != payoffData.NumPoints)
			{
				return;
			}
			if (!ChartHelper.IsValidValue(ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 536, 'ȗ'), 233, 248))
			{
				return;
			}
			if (!ChartHelper.IsValidValue(ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 468, 'Ǆ'), 509, 492))
			{
				return;
			}
			// Read before the try block but only checked later; an invalid step is replaced there
			// by a value computed from the data.
			double step = ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 97, 'p');
			try
			{
				GetSeriesPoints<Series>(FirstSeries, 763, 660).SuspendUpdates();
				GetSeriesPoints<Series>(SecondSeries, 558, 577).SuspendUpdates();
				GetSeriesPoints<Series>(ThirdSeries, 507, 404).SuspendUpdates();
				GetSeriesPoints<Series>(FirstSeries, 995, 908).Clear();
				GetSeriesPoints<Series>(SecondSeries, 26, 117).Clear();
				GetSeriesPoints<Series>(ThirdSeries, 131, 236).Clear();
				// If the first read value is larger than the second, previousValue holds one value
				// while two values are written back, which has the shape of a swap that puts the
				// pair in order.
				if (ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 792, '̗') > ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 194, 'Ò'))
				{
					double previousValue = ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 246, 'æ');
					ChartHelper.SetPayoffValue<PayoffChartData>(payoffData, ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 665, 'ʖ'), 531, 619);
					ChartHelper.SetPayoffValue<PayoffChartData>(payoffData, previousValue, 510, 391);
				}
				if (!ChartHelper.IsValidValue(step, 898, 915))
				{
					// Fallback step spreads the range evenly over the points. For example, (110 -
					// 90) / 200 gives 0.1.
					step = (ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 532, 'Ȅ') - ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 353, 'Ů')) / payoffData.NumPoints;
				}
				// x starts at the read value and grows by step for each point, so point i sits at
				// start + i·step on both curves.
				double x = ChartPropertyHelper.ReadPayoffValue<PayoffChartData>(payoffData, 756, '˻');
				for (int i = 0; i < payoffData.NumPoints; i++)
				{
					ChartPropertyHelper.AddDataPoint<DataPointCollection>(GetSeriesPoints<Series>(FirstSeries, 262, 361), x, payoffData.AtNow[i], 865, 829);
					ChartPropertyHelper.AddDataPoint<DataPointCollection>(GetSeriesPoints<Series>(SecondSeries, 295, 328), x, payoffData.AtExpiry[i], 656, 716);
					x += step;
				}
				double underlyingPrice = state.ContextSnapshot.MainUnderlyingLastPrice;
				if (underlyingPrice.IsValidPrice())
				{
					double underlyingPayoff = 0.0;
					// Rounds to the nearest sample on the expiry curve. With price 102.3, XMin 90
					// and step 0.1, the index is 123. If the index falls outside the array, the
					// marker is drawn at payoff 0.
					int index = (int)Math.Round((underlyingPrice - state.ContextSnapshot.PayoffData.XMin) / step);
					if (index >= 0 && index < state.ContextSnapshot.PayoffData.NumPoints)
					{
						underlyingPayoff = state.ContextSnapshot.PayoffData.AtExpiry[index];
					}
					ThirdSeries.Points.AddXY(underlyingPrice, underlyingPayoff);
				}
				int decimalDigits = state.ContextSnapshot.MainUnderlyingMinTick.GetDecimalDigits();
				// The decoded format prefix is followed by one zero per decimal digit of the
				// minimum tick, so a tick with 3 digits adds "000".
				if (decimalDigits > 0)
				{
					state.PriceChart.ChartAreas[0].AxisX.LabelStyle.Format = ResourceHelpers.DecodeString(6, 5, 883301594) + new string('0', decimalDigits);
				}
				else
				{
					state.PriceChart.ChartAreas[0].AxisX.LabelStyle.Format = ResourceHelpers.DecodeString(4, 13, 883301587);
				}
				Title title = state.PriceChart.Titles[0];
				DateTime snapshotTime = state.ContextSnapshot.SnapshotDateTime;
				title.Text = snapshotTime.ToString(ResourceHelpers.DecodeString(2, 3, 883301585));
				state.PriceChart.Titles[0].Visible = ShowDetailsOnPayoff;
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so a bad snapshot leaves the chart partly
				// filled instead of failing the caller.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// Runs on success and on an exception alike, so all three series resume updating
				// after the earlier SuspendUpdates calls.
				FirstSeries.Points.ResumeUpdates();
				SecondSeries.Points.ResumeUpdates();
				ThirdSeries.Points.ResumeUpdates();
			}
		}

		/// <summary>
		/// Stores the snapshot and recolours the chart from the template that the snapshot
		/// supplies.
		/// </summary>
		public void SetDrawingData(StrategyContextSnapshot snapshot)
		{
			Snapshot = snapshot;
			ApplyTemplateColors(GetPayoffTemplate<StrategyContextSnapshot>(snapshot, 910, 1022));
		}

		/// <summary>
		/// With no strategy, the template is null and ApplyTemplateColors does nothing, so the
		/// current colours stay.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void ApplyTemplate()
		{
			StrategyContext context = strategy;
			PayoffChartTemplate payoffChartTemplate;
			if (context == null)
			{
				payoffChartTemplate = null;
			}
			else
			{
				payoffChartTemplate = ResourceHelpers.GetPayoffTemplate<StrategyContext>(context, 762, 722);
			}
			ApplyTemplateColors(payoffChartTemplate);
		}

		/// <summary>
		/// Needs at least two chart titles and one strip line on the chart area's axes, because
		/// those are indexed directly. A null template leaves everything unchanged.
		/// </summary>
		private void ApplyTemplateColors(PayoffChartTemplate template)
		{
			if (template == null)
			{
				return;
			}
			ResourceHelpers.ApplyPayoffTemplate<Chart, PayoffChartTemplate>(template, state.PriceChart, 32, 98);
			ChartHelper.SetTitleColor<Title>(GetChartTitles<Chart>(state.PriceChart, 'ʘ', '˖')[0], ResourceHelpers.MakeColor(64, ChartHelper.GetTemplateColor<PayoffChartTemplate>(template, 'I', 'p'), 56, 75), 557, 525);
			ChartHelper.SetTitleColor<Title>(GetChartTitles<Chart>(state.PriceChart, 'ʵ', '˻')[1], ChartHelper.GetTemplateColor<PayoffChartTemplate>(template, '\u0089', '°'), 647, 679);
			ApplyStripLineColors<StripLine>(
				ChartPropertyHelper.GetStripLines<Axis>(ResourceHelpers.GetChartAxis<ChartArea>(ChartHelper.GetChartAreas<Chart>(state.PriceChart, 'Ϥ', 992)[0], 418, 'Ɨ'), 433, 'Ǜ')[0],
				ChartHelper.GetTemplateColor<PayoffChartTemplate>(template, 'Ŋ', 'Ű'), 289, 266);
			ApplyStripLineColors<StripLine>(
				ChartPropertyHelper.GetStripLines<Axis>(ResourceHelpers.GetChartAxis<ChartArea>(ChartHelper.GetChartAreas<Chart>(state.PriceChart, 'Έ', 908)[0], 721, 'ˤ'), 565, 'ɟ')[0],
				ChartHelper.GetTemplateColor<PayoffChartTemplate>(template, '͍', 'ͷ'), 198, 234);
			ChartPropertyHelper.GetStripLines<Axis>(ResourceHelpers.GetChartAxis<ChartArea>(ChartHelper.GetChartAreas<Chart>(state.PriceChart, 'Ȱ', 564)[0], 345, 'ŭ'), 12, 'f')[0].BorderColor = ChartHelper.GetTemplateColor<PayoffChartTemplate>(template, '˹', '˃');
			state.PriceChart.ChartAreas[0].AxisX.StripLines[0].BackColor = template.ZeroColor;
			// SetSeriesColor skips null series, so this works before the series are created.
			SetSeriesColor(FirstSeries, template.AtNowSeriesColor);
			SetSeriesColor(SecondSeries, template.AtExpirySeriesColor);
			SetSeriesColor(ThirdSeries, template.UnderlyingColor);
			bottomPanel.BackColor = template.BackgroundColorBottom;
			state.ValueLabel.ForeColor = template.ForegroundColor;
			state.TitleLabel.ForeColor = template.ForegroundColor;
			firstLabel.ForeColor = template.ForegroundColor;
			secondLabel.ForeColor = template.ForegroundColor;
			captionLabel.ForeColor = template.ForegroundColor;
		}

		/// <summary>
		/// Applies the colour through two helper calls with different arguments and then sets the
		/// series colour itself.
		/// </summary>
		private static void SetSeriesColor(Series series, Color color)
		{
			if (series == null)
			{
				return;
			}
			ResourceHelpers.ApplyPointColors<DataPointCustomProperties>(series, color, 254, 183);
			ResourceHelpers.ApplyPointColors<DataPointCustomProperties>(series, color, 679, 749);
			series.Color = color;
		}

		/// <summary>
		/// Clears the crosshair state and empties the value, status and caption labels, so
		/// OnChartPaint stops drawing until the next mouse-down.
		/// </summary>
		private void ResetCrosshair()
		{
			crosshairIndex = -1;
			isCrosshairActive = false;
			SetIntervalOffset<StripLine>(state.MarkerStripLine, double.NegativeInfinity, 95, 46);
			ResourceHelpers.ApplyControlText<Control, string>(state.ValueLabel, string.Empty, 'Ͷ', '̲');
			ResourceHelpers.ApplyControlText<Control, string>(state.StatusLabel, string.Empty, 'ă', 'Ň');
			state.CaptionLabel.Text = string.Empty;
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			// Stores the mouse position from the event; OnChartPaint later converts this pixel
			// position to an axis value.
			crosshairIndex = ChartPropertyHelper.GetMouseX<MouseEventArgs>(e, 553, 549);
			isCrosshairActive = true;
		}

		private void OnChartMouseLeave(object sender, EventArgs e)
		{
			ResetCrosshair();
		}

		/// <summary>
		/// Draws only after a mouse-down. A negative index, as set by ResetCrosshair, shows the
		/// last stored value again instead of converting a pixel.
		/// </summary>
		private void OnChartPaint(object sender, ChartPaintEventArgs e)
		{
			if (!isCrosshairActive)
			{
				return;
			}
			if (crosshairIndex < 0)
			{
				SetCrosshairValue(state.LastValue);
				return;
			}
			double value = ChartPropertyHelper.ConvertPixelToValue<Axis>(ResourceHelpers.GetChartAxis<ChartArea>(ChartHelper.GetChartAreas<Chart>(state.PriceChart, '̹', 829)[0], 942, 'Κ'), crosshairIndex, 1018, 1015);
			state.LastValue = value;
			SetCrosshairValue(state.LastValue);
			// Copies the handler to a local first, so a subscriber removed between the null check
			// and the call cannot cause a null invocation.
			EventHandler<double> handler = crosshairHandler;
			if (handler != null)
			{
				handler(this, state.LastValue);
			}
		}
	}
}
