/*
 * Extension method that reports whether a comparison run status counts as active.
 */
using IxroLio.Volatility.Controls.Comparison;

namespace VolatilityCharts
{
	internal static class RunStatusExtensions
	{
		public static bool IsActive(this RunStatus d) {
			// Only these three statuses are active; any other value returns false.
			return d == RunStatus.UnhandleGreeksFound
				|| d == RunStatus.LoadingData
				|| d == RunStatus.TestRunning;
		}
	}
}
