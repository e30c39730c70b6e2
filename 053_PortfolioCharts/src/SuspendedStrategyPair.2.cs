/*
 * Pairs a strategy context with its suspended data in a read-only tuple, with an accessor for each
 * item and a settable text label.
 */
using System;
namespace PortfolioCharts
{
	internal sealed partial class SuspendedStrategyPair : Tuple<galdaLio.Strategies.StrategyContext, galdaLio.Strategies.SuspendedStrategyData>
	{
		public galdaLio.Strategies.StrategyContext GetContext()
		{
			return Item1;
		}

		public galdaLio.Strategies.SuspendedStrategyData GetSuspendedData()
		{
			return Item2;
		}

		public string Label = string.Empty;

		public SuspendedStrategyPair(string m, galdaLio.Strategies.StrategyContext n, galdaLio.Strategies.SuspendedStrategyData @as) : base(n, @as)
		{
			Label = m;
		}
	}
}
