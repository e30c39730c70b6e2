/*
 * Wraps each entry of the loader's bar collection in a Bar, sorts them, and passes the list to the
 * owning chart as historical data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;

namespace beeChart
{
	public partial class ctlChart2 : UserControl
	{
		private sealed partial class BarLoader
		{
			internal void LoadBars()
			{
				// A null collection returns early, so the chart's data is left unchanged.
				if (this.Bars == null)
				{
					return;
				}
				List<Bar> bars = new List<Bar>();
				foreach (BarInterface item in this.Bars)
				{
					// This type test is false for null entries, so they are skipped.
					if (item is BarInterface)
					{
						bars.Add(new Bar(item));
					}
				}
				// Sorting uses Bar's default comparison.
				bars.Sort();
				this.Handler.Owner.SetHistoricalData(bars);
			}
		}
	}
}
