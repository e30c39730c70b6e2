/*
 * Event arguments that carry a single series name string.
 */
using System;

namespace StockChartDX
{
	public class OnDeleteSeriesEventArgs : EventArgs
	{
		public string SeriesName;
	}
}
