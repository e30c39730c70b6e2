/*
 * Carries one option's Base and Offset; AddDelta ignores the key and returns the passed value plus
 * Base.
 */
using IxroLio.UI;

namespace PortfolioCharts;

internal sealed partial class ChartExportControl : AbstractPartControl
{
	internal sealed partial class Accumulator
	{
		public double Base;

		public double Offset;

		public Accumulator()
		{
		}

		internal double AddDelta(string key, double value)
		{
			return value + Base;
		}
	}
}
