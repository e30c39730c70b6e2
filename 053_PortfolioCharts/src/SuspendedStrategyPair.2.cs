/*
 * Pairs a strategy context with its suspended strategy data in a read-only tuple, plus a settable
 * label; the two getters return the tuple's items.
 */
using System;
namespace PortfolioCharts
{
	internal sealed partial class SuspendedStrategyPair : Tuple<galdaLio.Strategies.StrategyContext, galdaLio.Strategies.SuspendedStrategyData>
	{
		public galdaLio.Strategies.StrategyContext GetContext()
		{
			var result = Item1;
			return result;
		}

		public galdaLio.Strategies.SuspendedStrategyData GetSuspendedData()
		{
			var result = Item2;
			return result;
		}

		public string Label = string.Empty;

		public SuspendedStrategyPair(string m, galdaLio.Strategies.StrategyContext n, galdaLio.Strategies.SuspendedStrategyData @as) : base(n, @as)
		{
			Label = m;
		}
	}
}
