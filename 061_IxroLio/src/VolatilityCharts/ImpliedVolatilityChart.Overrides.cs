/*
 * Overrides the chart control's lifecycle hooks: disposal frees the load event and the model's
 * components, the window procedure handles three message codes that set up the chart, apply a
 * pending axis snapshot or refresh from pending points, and a full redraw gathers historical bars
 * for the strategy's main underlying. When enough bars exist and a busy flag is acquired, the
 * points are built on a background task.
 */
#nullable disable
using calneVo;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
	internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
	{
		#region Private Methods

		/// <summary>
		/// Resources are released only when d is true, and each is nulled so a second call skips
		/// it.
		/// </summary>
		protected override void Dispose(bool d)
		{
			if (d)
			{
				if (loadedEvent != null)
				{
					loadedEvent.Dispose();
					loadedEvent = null;
				}
				if (chartModel.components != null)
				{
					chartModel.components.Dispose();
					chartModel.components = null;
				}
			}
			base.Dispose(d);
		}

		protected override void WndProc(ref Message d)
		{
			switch ((uint)d.Msg)
			{
				case 1025:
					IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(chart, 866, 890);
					break;
				case 1026:
					// Axes change only when Set(null) yields a ChartSnapshot.
					if (pendingState.Set(null) is ChartSnapshot snapshot)
					{
						CtlSkewnessSimplifiedView.SetAxisRange(chart.ChartAreas[0].AxisX, snapshot.Floor, 't', 65);
						CtlSkewnessSimplifiedView.SetAxisRange(chart.ChartAreas[0].AxisX, snapshot.Ceiling, 'ê', 220);
						CtlSkewnessSimplifiedView.SetAxisRange(chart.ChartAreas[1].AxisX, snapshot.Floor, 'ǽ', 456);
						CtlSkewnessSimplifiedView.SetAxisRange(chart.ChartAreas[1].AxisX, snapshot.Ceiling, '΅', 947);
						CtlSkewnessSimplifiedView.SetAxisRange(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(chart.ChartAreas[0], 909, 901), snapshot.Low90, '˓', 742);
						IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(chart.ChartAreas[0], 931, 939).Maximum = snapshot.Low100;
						chart.ChartAreas[0].AxisY2.Minimum = snapshot.High75;
						chart.ChartAreas[0].AxisY2.Maximum = snapshot.Min;
						chart.ChartAreas[1].AxisY2.Minimum = snapshot.Max;
						chart.ChartAreas[1].AxisY2.Maximum = snapshot.Mid;
					}
					break;
				case 1027:
					// A null list means nothing is pending, so no refresh happens.
					List<VolatilityPoint> points = pendingPoints.Set(null);
					if (points != null)
						RefreshChart(points);
					break;
				default:
					// Codes not listed above go to the base window procedure.
					base.WndProc(ref d);
					break;
			}
		}

		protected override void INT_AutoSize()
		{
			m_autoSize = false;
		}

		protected override void INT_Redraw()
		{
			
		}

		protected override void INT_FullRedraw()
		{
			LoadState state = new LoadState();
			state.Owner = this;

			// Returns early without a strategy or main underlying, or while its data is
			// downloading.
			if (strategy == null) return;
			if (IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 890, 882) == null) return;
			if (ctlImpliedRealTime.IsDownloadingData(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 203, 195), 316, 'ĸ')) return;

			state.Bars = ctlImpliedCompare.GetHistoricalBarSerie(IVCompareDataSerializationSupport.GetMainUnderlying(strategy, 703, 695), 171, 163);
			// Missing bars count as zero.
			state.Index = state.Bars != null
				? state.Bars.Count
				: 0;

			chart.Titles[4].Text = string.Format(ctlStockVolatility2.GetComparisonTitle(), state.Index);
			// Below 35 bars the count title shows and nothing is built; for example, 20 bars shows
			// it and returns.
			chart.Titles[4].Visible = state.Index < 35;

			if (state.Index < 35)
			{
				return;
			}

			// If the flag cannot be acquired, this redraw is dropped.
			if (!StringTable.TryAcquireFlag(busyFlag, false, true, 720, 664))
			{
				return;
			}

			// With 2 price digits the format becomes "0.##".
			chart.ChartAreas[0].AxisY.LabelStyle.Format = "0." + new string('#', strategy.UserDefinedMainUnderlying.PriceDecimalDigits);
			state.Entries = new List<VolatilityPoint>();

			// PublishPoints runs after BuildPoints finishes off the UI thread.
			Task.Run(new Action(state.BuildPoints)).ContinueWith(new Action<Task>(state.PublishPoints));

		}

		#endregion
	}
}
