using System;
namespace PortfolioCharts
{
	/// <summary>
	/// Tuple keeps both parts immutable after construction; only Label stays assignable, so the
	/// pair itself never changes.
	/// </summary>
	internal sealed class SuspendedStrategyPair : Tuple<galdaLio.StrategyContext, galdaLio.SuspendedStrategyData>
	{
		public galdaLio.StrategyContext GetContext()
		{
			var result = Item1;
			return result;
		}

		public galdaLio.SuspendedStrategyData GetSuspendedData()
		{
			var result = Item2;
			return result;
		}

		public string Label = string.Empty;

		public SuspendedStrategyPair(string m, galdaLio.StrategyContext n, galdaLio.SuspendedStrategyData @as) : base(n, @as)
		{
			Label = m;
		}
	}
}
