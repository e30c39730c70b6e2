/*
 * Loads saved charts through ctlChart2.RibbonLoadChart and opens each one as a chart dock item
 * after wiring its events; any exception is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;

namespace App.Ribbon
{
	sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		void LoadCharts()
		{
			try
			{
				object loaded = beeChart.ctlChart2.RibbonLoadChart();
				// A null result casts to null and returns; a non-list result throws
				// InvalidCastException, which the outer catch logs.
				if ((List<beeChart.ctlChart2>)loaded == null)
					return;

				List<beeChart.ctlChart2> charts = (List<beeChart.ctlChart2>)loaded;
				if (charts.Count < 1)
					return;

				#region Load Chart
				List<beeChart.ctlChart2>.Enumerator enumerator = charts.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						#region check ctlchart
						beeChart.ctlChart2 chart = enumerator.Current;
						// Skips null entries, since the is test fails on null.
						if (!(chart is beeChart.ctlChart2))
							continue;
						#endregion

						#region apply chart
						WireChartEvents(chart);
						CreateDockItem(chart, brameDor.Resources.Forms.Ribbon.RibbonTools.GetChartTitle<beeChart.ctlChart2>(chart, 217, 140), ViewMode.Chart, ChartTimers.GetChartGuid<beeChart.ctlChart2>(chart, 'μ', 1023));
						#endregion
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				#endregion
			}
			catch (Exception ex)
			{
				// A failure on one chart stops the remaining charts from opening.
				zalneBex.Logger.Main.Error(ex);
			}
		}
	}
}
