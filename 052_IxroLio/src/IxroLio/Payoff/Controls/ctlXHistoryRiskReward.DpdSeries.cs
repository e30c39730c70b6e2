/*
 * Turns call and put results from a DpdCalculator into horizontal bar lines on the chart. OnRedraw
 * is also subscribed to the calculator's own OnRedraw event: its first run only creates and
 * subscribes the calculator, and later runs store the first call and put dictionaries plus
 * StrikeStep in DpdCache and post a window message rather than drawing directly. BuildSeries
 * replaces the previous bars with one two-point line per strike. OnStrikeStepChanged sends a
 * strike step edited in AmountInput back to the calculator.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using IxroLio.Tools;
using beeUI;
using zalneBex;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void OnRedraw ( object sender )
		{
			if( this.IsDisposed )
				return;

			if( this.controlsEnabled == false )
				return;

			if( strategy == null )
				return;

			if ( strategy.MainUnderlying == null )
			{
				return;
			}


			// Each guard below returns without caching or posting, so nothing is redrawn until
			// calculator results exist and lastValue is a number.
			object data;

			if( this.chartContext.Calculator == null )
			{
				// The first call only wires up the calculator; data arrives through later OnRedraw
				// events raised by it.
				this.chartContext.Calculator = new DpdCalculator( strategy.MainUnderlying.DataFeed, strategy.MainUnderlying.Symbol, false );
				this.chartContext.Calculator.OnRedraw += OnRedraw;
				return;
			}

			if ( this.chartContext.Calculator.CallResults == null || this.chartContext.Calculator.CallResults.Count < 1 )
			{
				return;
			}

			if ( this.chartContext.Calculator.PutResults == null || this.chartContext.Calculator.PutResults.Count < 1 )
			{
				return;
			}

			if ( double.IsNaN( lastValue ) )
			{
				return;
			}

			data = new Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double>( this.chartContext.Calculator.CallResults[0], this.chartContext.Calculator.PutResults[0], this.chartContext.Calculator.StrikeStep );
		
            this.chartContext.DpdCache.Set ( data as Tuple < ConcurrentDictionary < double, double> , ConcurrentDictionary < double, double> , double > );

			UIExtensions.PostMessage( HWND, 1026u, IntPtr.Zero, IntPtr.Zero );
		}

		/// <summary>
		/// The series must be removed from the chart before the lists are cleared, because the
		/// lists are what locate the bars drawn by the last build.
		/// </summary>
		private void ClearSeries()
		{
			foreach( var sSeries in seriesState.PendingSeries )
			{
				chart.Series.Remove( sSeries );
			}

			foreach( var sSeries in seriesState.HiddenSeries )
			{
				chart.Series.Remove( sSeries );
			}

			seriesState.PendingSeries.Clear();
			seriesState.HiddenSeries.Clear();
		}

		private void BuildSeries( ConcurrentDictionary<double, double> callData, ConcurrentDictionary<double, double> putData, double strikeStep )
		{
            try
			{
				if( this.IsDisposed )
					return;

				if( strategy == null )
					return;

				if ( strategy.PayoffTemplate == null )
				{
					return;
				}

				// Lowering this flag makes OnStrikeStepChanged ignore the value written into
				// AmountInput here, so the calculator's own step is not pushed back to it.
				expiryComboBox = false;

				this.chartContext.AmountInput.Value = strikeStep;
				this.chartContext.AmountInput.SetDisplayFormat();

				expiryComboBox = true;

				ClearSeries();

				Double x_per_Second = 0.00566;
				// Every bar is moved away from its strike by this fixed part of lastValue plus
				// 0.033 of its distance from lastValue. With lastValue 100 the fixed part is
				// 0.566, so put strike 95 gives 95 - 0.566 - 0.165 = 94.269 and call strike 105
				// gives 105.731, before RoundTick.
				Double x_per_Frame = lastValue * x_per_Second;

				Double maxValue = double.NegativeInfinity;

				if( putData != null )
				{
					// Only put strikes at or below lastValue are drawn, and only call strikes at
					// or above it, so a strike equal to lastValue gets both bars.
					foreach( var itemData in putData.OrderBy( x => x.Key ) )
					{
						if( !( itemData.Key <= lastValue ) )
						{
							continue;
						}

						Double xPoints = itemData.Key - x_per_Frame;

						Double xShift = lastValue - itemData.Key;
						xShift *= 0.033;
						xPoints -= xShift;

						xPoints = strategy.MainUnderlying.Symbol.RoundTick( xPoints );


						var serOpenInterest = new Series();

						serOpenInterest.ChartArea = seriesState.chartArea.Name;
						serOpenInterest.XAxisType = AxisType.Secondary;
						serOpenInterest.YAxisType = AxisType.Primary;
						serOpenInterest.ChartType = SeriesChartType.FastLine;
						serOpenInterest.BorderColor = strategy.PayoffTemplate.Crossed_DPD_OI_PutColor;
						serOpenInterest.BorderDashStyle = ChartDashStyle.Solid;
						serOpenInterest.BorderWidth = 6;

						serOpenInterest.Color = serOpenInterest.BorderColor;
						// The two points share the shifted price as Y and run from 0 to the
						// strike's value on the secondary X axis, giving a horizontal bar.
						serOpenInterest.Points.AddXY( 0, xPoints );


						serOpenInterest.Points.AddXY( itemData.Value, xPoints );
						serOpenInterest.Enabled = this.controlsEnabled;

						chart.Series.Add( serOpenInterest );
						seriesState.HiddenSeries.Add( serOpenInterest );

						maxValue = Math.Max( maxValue, itemData.Value );
					}
				}

				if ( callData != null )
				{
					foreach( var itemData in callData.OrderBy( x => x.Key ) )
					{
						if( !( itemData.Key >= lastValue ) )
						{
							continue;
						}

						Double xPoints = itemData.Key + x_per_Frame;

						Double xShift = itemData.Key - lastValue;
						xShift *= 0.033;
						xPoints += xShift;

						xPoints = strategy.MainUnderlying.Symbol.RoundTick( xPoints );


						Series serOpenInterest = new Series();

						serOpenInterest.ChartArea = seriesState.chartArea.Name;
						serOpenInterest.XAxisType = AxisType.Secondary;
						serOpenInterest.YAxisType = AxisType.Primary;
						serOpenInterest.ChartType = SeriesChartType.FastLine;
                        ((DataPointCustomProperties)serOpenInterest).BorderColor = strategy.PayoffTemplate.Crossed_DPD_OI_CallColor;
                        ((DataPointCustomProperties)serOpenInterest).BorderDashStyle = ChartDashStyle.Solid;
                        ((DataPointCustomProperties)serOpenInterest).BorderWidth = 6;
						var serOpeniNterest_1 = serOpenInterest;
						serOpeniNterest_1.Color = serOpeniNterest_1.BorderColor;
						serOpeniNterest_1.Points.AddXY( 0, xPoints );


						serOpeniNterest_1.Points.AddXY( itemData.Value, xPoints );
						serOpeniNterest_1.Enabled = this.controlsEnabled;

						chart.Series.Add( serOpeniNterest_1 );
						seriesState.PendingSeries.Add( serOpeniNterest_1 );

						maxValue = Math.Max( maxValue, itemData.Value );
					}
				}


				// With no points maxValue stays negative infinity, and NaN bounds let the axis
				// scale itself; otherwise the axis runs from 0 to 1.5 times the largest value, so
				// 200 gives 300.
				if( Double.IsInfinity( maxValue ) || Double.IsNaN( maxValue ) || !( maxValue > Double.Epsilon ) )
				{
					seriesState.chartArea.AxisX2.Minimum = double.NaN;
					seriesState.chartArea.AxisX2.Maximum = double.NaN;
				}
				else
				{
					var dMax = maxValue * 1.5;

					seriesState.chartArea.AxisX2.Minimum = 0;
					seriesState.chartArea.AxisX2.Maximum = dMax;
				}
			}
			catch( Exception ex )
			{
				// The exception is logged and swallowed, so bars added before the failure stay on
				// the chart.
				Logger.Iceberg.Error( ex );
			}
		}

		private void OnStrikeStepChanged ( object sender , EventArgs e )
		{
			if( expiryComboBox == false )
				return;


			if( this.chartContext.Calculator == null )
				return;

			var xValue = this.chartContext.AmountInput.Value;


			// A value equal to the current step within Epsilon is not written back to the
			// calculator.
			if( Math.Abs( xValue - this.chartContext.Calculator.StrikeStep ) < Double.Epsilon )
			{
				return;
			}

			this.chartContext.Calculator.StrikeStep = xValue;
		}
	}
}
