/*
 * Parses a comma-separated series descriptor and either processes it live or prepares it. When the
 * descriptor has at least three fields, its third field feeds a filter gate and a date gate under
 * a lock, and a false date gate ends the call. Active runners then process the signal, update
 * values and redraw, while inactive ones prepare the series instead.
 */
using System;
using beeChart;

namespace Charting
{
	internal sealed partial class BacktestRunner:ChartPanelBase
	{
		public void ProcessSeries(ctlChart2 chart, string CD, int ChartNumber)
		{
			var state=new LoadState();
			state.Owner=this;

			if (chart==null)
				return;

			if (string.IsNullOrEmpty(CD))
				return;

			string[] DA=CD.Split(new char[]{','});

			// With fewer than three fields, for example "a,b", both gates are skipped and
			// processing continues.
			if (DA!=null && DA.Length>2)
				lock (this)
				{
					state.filterText=DA[2];

					state.isFilterEnabled=gates.FilterGate.TestAndSet(
						new Func<string, bool>(state.MatchesFilter),
						new Func<string, string>(state.GetFilterText));

					if (!gates.DateGate.TestAndSet(
						new Func<DateTime, bool>(state.IsStale),
						new Func<DateTime, DateTime>(DateAdjuster.Instance.Adjust)))
						return;
				}

			if (IsActive)
			{
				ProcessSignal(chart, CD, ChartNumber);
				UpdateValues();
				Redraw();
			}
			else
				PrepareSeries(chart, CD, ChartNumber);
		}

		private void PrepareSeries(ctlChart2 chart, string CD, int ChartNumber)
		{
			string[] DA=CD.Split(new char[]{','});
			// Padding to two fields lets DA[1] be assigned, so "x" becomes two fields, the second
			// replaced below.
			if (DA.Length<2)
				Array.Resize(ref DA, 2);

			DA[1]=ColorSettingsPanel.ResolveString(null, typeof(ResourceKeys), 1102899055, 4);

			CD=string.Join(ControlNameLookup.GetText(376839218, 'S', 8), DA);

			PrepareSeries(chart, CD, ChartNumber,
				ReflectionHelper.ResolveValue('W', 4, typeof(ctlChart2.ChartMode), 1390856711));
		}
	}
}
