/*
 * Redraws the risk-reward chart's candle series from the bar series as bars arrive, then moves the
 * horizontal reference lines. A barToSkip of one rewrites only the last candle in place from the
 * newest bar. A larger value first rewrites the last candle from the bar that was newest before,
 * then appends one candle per newer bar. Both paths leave the latest close in lastValue, and the
 * shared tail places the cursor, price, standard-deviation and Monte Carlo lines from it.
 */
#region Using directives
using System;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using PayoffChartTemplate=galdaLio.Strategies.PayoffChartTemplate;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using IxroLio.Payoff.Forms;
using Nevron.GraphicsCore;
using zalneBex;
#endregion

namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		/// <summary>
		/// barToSkip is how many bars the series has moved on since the last call; e is not read
		/// here. Every exception in the body is logged, so the chart stays in whatever partly
		/// updated state it had reached.
		/// </summary>
		private void UpdateRiskRewardSeries(Tick e,int barToSkip)
		{
			if (IsDisposed) return;
			if (strategy==null) return;
			if (strategy.UserDefinedMainUnderlying==null) return;
			// Zero or negative means no bar to process, so the method returns before touching the
			// chart.
			if (barToSkip<1) return;
			if (chartContext.BarSeries==null) return;
			if (chartContext.BarSeries.Count<3) return;
			// Both paths write into the last existing point, so an empty candle series cannot be
			// updated.
			if (seriesState.callSeries.Points.Count<1) return;
			try
			{
				DataPoint point=null;
				// Only the value 1 reaches this branch, since smaller values returned above.
				if (barToSkip <=1) 
				{
					//sto lavorando sul real time sulla barra corrente
					//in questo caso uso semplicemente l'ultima barra disponibile
					BarInterface bar=chartContext.BarSeries.GetItem(chartContext.BarSeries.Count-1);
					if (bar!=null)
					{
						point=seriesState.callSeries.Points[seriesState.callSeries.Points.Count-1];
						if (point!=null && point.YValues!=null && point.YValues.Length>=4)
						{
							//ora recupero i dati storici
							DateTime time; double open; double high; double low; double close;double volume;
							bar.GetValues(out time, out open, out high, out low, out close, out volume);
							point.AxisLabel=time.ToString(seriesState.chartArea.AxisX.LabelStyle.Format);
							// Y values are stored as high, low, open, close, the order the
							// appended points use too.
							point.YValues[0]=high;
							point.YValues[1]=low;
							point.YValues[2]=open;
							point.YValues[3]=close;
							// A close equal to the open is drawn in the down colour.
							if (close>open)
								point.Color=gridColor;
							else
								point.Color=chartContext.DownColor;
							point.BorderColor=point.Color;
							lastValue=close;
							seriesState.chartArea.AxisX.Maximum=chartContext.BarSeries.Count;
							//calcolo estremi chart
							bool done=false;
							// The live path only widens the stored range and never narrows it, so
							// a single new extreme moves the limit lines without a full rescan.
							if (low<chartContext.PriceRange.Begin)
							{
								done=true;
								chartContext.PriceRange=new NRange1DD(low,chartContext.PriceRange.End);
							}
							if (high>chartContext.PriceRange.End)
							{
								done=true;
								chartContext.PriceRange=new NRange1DD(chartContext.PriceRange.Begin,high);
							}
							// The limit lines move only when the range changed.
							if (done && strategy.PayoffTemplate.ShowUnderlyingExcursion)
							{
								chartState.UpperLimit.IntervalOffset=chartContext.PriceRange.End;
								chartState.LowerLimit.IntervalOffset=chartContext.PriceRange.Begin;
							}
						}
					}
				}
				else
				{
					//recupero la barra precedente
					BarInterface bar=chartContext.BarSeries.GetItem(chartContext.BarSeries.Count-barToSkip);
					if (bar!=null)
					{
						// The last candle still shows the bar that was newest on the previous
						// call, at index Count-barToSkip; it gets that bar's final values here.
						point=seriesState.callSeries.Points[seriesState.callSeries.Points.Count-1];
						if (point!=null && point.YValues!=null && point.YValues.Length>=4)
						{
							//ora recupero i dati storici
							DateTime time; double open; double high; double low; double close;double volume;
							bar.GetValues(out time, out open, out high, out low, out close, out volume);
							point.AxisLabel=time.ToString(seriesState.chartArea.AxisX.LabelStyle.Format);
							point.YValues[0]=high;
							point.YValues[1]=low;
							point.YValues[2]=open;
							point.YValues[3]=close;
							if (close>open)
								point.Color=gridColor;
							else
								point.Color=chartContext.DownColor;
							point.BorderColor=point.Color;
						}
					}
					// Bars are appended oldest first with their bar index as X. With Count 100 and
					// barToSkip 3: bar 97 updated the last candle above, then ii=1 adds bar 98 and
					// ii=0 adds bar 99.
					for (int ii=barToSkip-2;ii>=0;ii--)
					{
						BarInterface previous=chartContext.BarSeries.GetItem(chartContext.BarSeries.Count-1-ii);
						if (previous==null) continue;
						//ora recupero i dati storici
						DateTime time;
						double open,high,low,close,volume;
						previous.GetValues(out time, out open, out high, out low, out close,out volume);
						object[] os=new object[]{high,
												low,
												open,
												close};
						// Each appended point takes its own bar index as X value.
						int index=seriesState.callSeries.Points.AddXY(chartContext.BarSeries.Count-1-ii,os);
						if (index>=0)
						{
							DataPoint p=seriesState.callSeries.Points[index];
							if (p!=null)
							{
								p.AxisLabel=time.ToString(seriesState.chartArea.AxisX.LabelStyle.Format);
								if (close>open)
									p.Color=gridColor;
								else
									p.Color=chartContext.DownColor;
								p.BorderColor=p.Color;
							}
						}
						lastValue=close;
					}
					// With barToSkip 3, two new points were added, so the count rises by two.
					chartContext.ProcessedCount+=barToSkip-1;
					seriesState.chartArea.AxisX.Maximum=chartContext.BarSeries.Count;
					//calcolo estremi chart
					int lastIndex=chartContext.BarSeries.Count-1;
					// The range covers only the last UnderlyingExcursionDays bars. With lastIndex
					// 99 and 20 days it starts at bar 79, and a window longer than the series is
					// clamped to bar 0.
					int firstIndex=lastIndex-strategy.PayoffTemplate.UnderlyingExcursionDays;
					if (firstIndex<0)
						firstIndex=0;
					// Both bounds start as NaN and are filled in by GetHighLowRange.
					double minPrice=double.NaN;
					double maxPrice=double.NaN;
					global::IxroLio.Payoff.Resources.ctlXHistoryRiskReward.GetHighLowRange(chartContext.BarSeries,firstIndex,lastIndex,ref maxPrice,ref minPrice);
					chartContext.PriceRange=new NRange1DD(minPrice,maxPrice);
					//Underlying Excursion
					if (strategy.PayoffTemplate.ShowUnderlyingExcursion)
					{
						chartState.UpperLimit.IntervalOffset=chartContext.PriceRange.End;
						chartState.LowerLimit.IntervalOffset=chartContext.PriceRange.Begin;
					}
					// The flag ends up true as before, but it is assigned false then true again,
					// and only when it was already on.
					if (GexHistoryEnabled)
					{
						GexHistoryEnabled=false;
						GexHistoryEnabled=true;
					}
				}
				// The cursor and price lines follow the latest close from either path.
				chartState.CursorLine.IntervalOffset=lastValue;
				seriesState.priceLine.IntervalOffset=lastValue;
				//Standard Deviations
				if (strategy.PayoffTemplate.ShowStandardDeviations)
				{
					// Band half-width is the underlying's standard deviation times the configured
					// multiple. With close 100, deviation 2 and multiple 1.5, the upper lines sit
					// at 103 and the lower ones at 97.
					double value=strategy.UserDefinedMainUnderlying.StandardDeviation*strategy.PayoffTemplate.StandardDeviations;
					chartState.SpotLine.IntervalOffset=lastValue+value;
					chartState.ExpiryLine.IntervalOffset=lastValue-value;
					seriesState.maxLossLine.IntervalOffset=lastValue+value;
					seriesState.maxProfitLine.IntervalOffset=lastValue-value;
				}
				else
				{
					// NegativeInfinity parks the lines off the value axis instead of removing
					// them.
					chartState.SpotLine.IntervalOffset=double.NegativeInfinity;
					chartState.ExpiryLine.IntervalOffset=double.NegativeInfinity;
					seriesState.maxLossLine.IntervalOffset=double.NegativeInfinity;
					seriesState.maxProfitLine.IntervalOffset=double.NegativeInfinity;
				}
				if (strategy.PayoffTemplate.ShowMontecarloLines)
				{
					double min,max;
					// Without a simulation the Monte Carlo lines keep their previous offsets.
					if (strategy.MontecarloSimulation!=null)
					{
						strategy.MontecarloSimulation.GetFinalPricesExtremes(out min,out max);
						chartState.TargetLine.IntervalOffset=max;
						chartState.StopLine.IntervalOffset=min;
						seriesState.currentLine.IntervalOffset=max;
						seriesState.expiryLine.IntervalOffset=min;
					}
				}
				else
				{
					chartState.TargetLine.IntervalOffset=double.NegativeInfinity;
					chartState.StopLine.IntervalOffset=double.NegativeInfinity;
					seriesState.currentLine.IntervalOffset=double.NegativeInfinity;
					seriesState.expiryLine.IntervalOffset=double.NegativeInfinity;
				}
			}
			catch(Exception er)
			{
				// Logged here so a failed refresh does not propagate to the caller.
				Logger.Iceberg.Error(er);
			}
		}
    }
}
