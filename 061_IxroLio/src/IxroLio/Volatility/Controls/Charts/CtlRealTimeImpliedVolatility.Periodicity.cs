/*
 * Lets the real-time implied volatility chart switch its time frame and fit its vertical axes to
 * the data in view. A context-menu click reads a PeriodicityPair from the clicked item's Tag,
 * leaves that item as the only checked one and passes the pair to ApplyPeriodicity, which stores
 * it in viewState.timeFrame, sets a caption and forces a full redraw. GetImpliedVolatilityHistory
 * reads an option's history through that stored time frame, so it follows the latest choice.
 * UpdateAxisScales picks an X window and hands it to SetAxisRange for both Y and Y2.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using zalneBex;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
	public partial class CtlRealTimeImpliedVolatility : IxroLio.UI.AbstractPartControl
	{
		/// <summary>
		/// Returns null when the option or its history is null, or when extraction throws (after
		/// logging), so callers must handle null.
		/// </summary>
		private System.Collections.Concurrent.ConcurrentDictionary<DateTime, double> GetImpliedVolatilityHistory(galdaLio.Options.Option option)
		{
			ConcurrentDictionary<DateTime, double> result;
			try
			{
				if (option == null || option.ImpliedVolatilityHistory == null)
				{
					result = null;
				}
				else
				{
					result = option.ImpliedVolatilityHistory.GetDataFromPeriodicity(this.viewState.timeFrame);
				}
			}
			catch (Exception exception)
			{
				IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.LogError(ImpliedVolatilityChart.ResolveLogger(214, 172), exception, 854, '\u0326');
				result = null;
			}
			return result;
		}

		private void ApplyPeriodicity(DataFeed.PeriodicityPair periodicity)
		{
			try
			{
				// A null pair leaves the time frame, caption and chart untouched.
				if (periodicity != null)
				{
					this.viewState.timeFrame = periodicity;
					// Set before FullRedraw so the redraw rebuilds everything for the new time
					// frame.
					this.m_fullRedrawRequired = true;
					DataFeed.Periodicity kind = ChartPartControl.GetPeriodicity(periodicity, 257, 332);
					// Daily, weekly and monthly share one caption; every other periodicity kind
					// gets the second one.
					if (kind == DataFeed.Periodicity.Daily || kind == DataFeed.Periodicity.Weekly || kind == DataFeed.Periodicity.Monthly)
					{
						this.LocalizedText = IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263608, typeof(IxroLio.Volatility.Resources.ctlImpliedRealTime));
					}
					else
					{
						this.LocalizedText = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263706, typeof(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.EntryHolder));
					}
					this.FullRedraw();
				}
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}

		private void OnPeriodicityMenuItemClick(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
				if (menuItem == null)
				{
					return;
				}
				DataFeed.PeriodicityPair periodicity = menuItem.Tag as DataFeed.PeriodicityPair;
				if (periodicity == null)
				{
					return;
				}
				// Only top-level ToolStripMenuItems are unchecked, including any that carry no
				// periodicity.
				foreach (ToolStripItem entry in this.chartContextMenu.Items)
				{
					if (entry is ToolStripMenuItem item)
					{
						item.Checked = false;
					}
				}
				menuItem.Checked = true;
				this.ApplyPeriodicity(periodicity);
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}

		private void UpdateAxisScales(bool useRangeSlider = false)
		{
			double begin;
			double end;
			try
			{
				begin = double.NegativeInfinity;
				end = double.PositiveInfinity;
				// The window comes either from the range slider or from the X axis's current
				// limits; a limit that fails the check stays infinite.
				if (useRangeSlider)
				{
					begin = GetSliderRange(this.viewState.rangeSlider, 525, 526).Begin;
					end = GetSliderRange(this.viewState.rangeSlider, 338, 337).End;
				}
				else
				{
					Axis axisX = this.volatilityChart.ChartAreas[0].AxisX;
					if (ColorPickerForm.CheckPriceValid(axisX.Minimum, '\u03D0', 992))
					{
						begin = axisX.Minimum;
					}
					if (ColorPickerForm.CheckPriceValid(axisX.Maximum, '\u00E4', 212))
					{
						end = axisX.Maximum;
					}
				}
				// An empty or inverted window falls back to the whole X range, so every point
				// counts.
				if (begin >= end)
				{
					begin = double.NegativeInfinity;
					end = double.PositiveInfinity;
				}
				this.SetAxisRange(AxisName.Y, begin, end);
				this.SetAxisRange(AxisName.Y2, begin, end);
				this.volatilityChart.ChartAreas[0].RecalculateAxesScale();
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}

		/// <summary>
		/// Fits one Y axis to the Y values of enabled series on that axis whose points lie within
		/// [begin, end] on X; an axis other than Y or Y2 is ignored.
		/// </summary>
		private void SetAxisRange(AxisName axisName, double begin, double end)
		{
			try
			{
				Axis axis = null;
				if (axisName == AxisName.Y)
				{
					axis = this.volatilityChart.ChartAreas[0].AxisY;
				}
				else if (axisName == AxisName.Y2)
				{
					axis = this.volatilityChart.ChartAreas[0].AxisY2;
				}
				if (axis == null)
				{
					return;
				}
				double minimum = double.PositiveInfinity;
				double maximum = double.NegativeInfinity;
				foreach (Series series in this.volatilityChart.Series)
				{
					if (series == null || !series.Enabled)
					{
						continue;
					}
					// A series is skipped only when it is bound to the other Y axis; any other
					// axis type counts for both.
					if (series.YAxisType == AxisType.Primary)
					{
						if (axisName == AxisName.Y2)
						{
							continue;
						}
					}
					else if (series.YAxisType == AxisType.Secondary)
					{
						if (axisName == AxisName.Y)
						{
							continue;
						}
					}
					foreach (DataPoint dataPoint in series.Points)
					{
						if (dataPoint == null || dataPoint.IsEmpty)
						{
							continue;
						}
						if (dataPoint.XValue < begin || dataPoint.XValue > end)
						{
							continue;
						}
						if (dataPoint.YValues == null || dataPoint.YValues.Length < 1)
						{
							continue;
						}
						double value = dataPoint.YValues[0];
						if (value > maximum)
						{
							maximum = value;
						}
						if (value < minimum)
						{
							minimum = value;
						}
					}
				}
				// Example: values from 20 to 30 give a margin of 0.5 and an axis of 19.5 to 30.5.
				// No points, or a single value such as 25 (minimum equals maximum), fall through
				// to the fixed 1 to 10 range.
				if (!double.IsInfinity(minimum) && !double.IsInfinity(maximum) && minimum < maximum)
				{
					double margin = (maximum - minimum) * 0.05;
					// The floor at double.Epsilon keeps the minimum above zero even when the
					// margin would push it below.
					axis.Minimum = Math.Max(minimum - margin, double.Epsilon);
					axis.Maximum = maximum + margin;
				}
				else
				{
					axis.Minimum = 1.0;
					axis.Maximum = 10.0;
				}
			}
			catch (Exception exception)
			{
				Logger.Iceberg.Error(exception);
			}
		}
	}
}
