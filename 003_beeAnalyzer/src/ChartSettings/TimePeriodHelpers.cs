/*
 * Merges a list of time intervals into combined periods using the Itenso TimePeriod library, and
 * provides small generic wrappers that set a chart legend column's type, wait on a handle with a
 * timeout, or set a file dialog's RestoreDirectory flag.
 */
namespace ChartSettings;

[global::Microsoft.VisualBasic.CompilerServices.StandardModule]
internal sealed class TimePeriodHelpers
{
	public static global::Itenso.TimePeriod.TimePeriodCollection CombineIntervals(global::System.Collections.Generic.List<global::fenviLin.TimeInterval_Jalvizo> intervals)
	{
		global::Itenso.TimePeriod.TimePeriodCollection periods = new global::Itenso.TimePeriod.TimePeriodCollection();
		foreach (global::fenviLin.TimeInterval_Jalvizo current in intervals)
		{
			// Each interval becomes one TimeRange running from its start to its end.
			global::Itenso.TimePeriod.TimeRange range = new global::Itenso.TimePeriod.TimeRange(current.Interval_start, current.Interval_end, false);
			periods.Add(range);
		}
		// Overlapping or touching ranges merge, so 9:00–11:00 and 10:00–12:00 come back as one
		// 9:00–12:00 period.
		return (global::Itenso.TimePeriod.TimePeriodCollection)new global::Itenso.TimePeriod.TimePeriodCombiner<global::Itenso.TimePeriod.TimeRange>().CombinePeriods(periods);
	}

	[global::System.Security.SecuritySafeCritical]
	internal static void ApplyColumnType<T>(T column, global::System.Windows.Forms.DataVisualization.Charting.LegendCellColumnType columnType, int keyA, char keyB) where T : global::System.Windows.Forms.DataVisualization.Charting.LegendCellColumn
	{
		column.ColumnType = columnType;
	}

	[global::System.Security.SecuritySafeCritical]
	internal static bool WaitForSignal<T>(T handle, int millisecondsTimeout, short keyA, int keyB) where T : global::System.Threading.WaitHandle
	{
		// True if the handle is signaled within the timeout, false if time runs out; -1 waits
		// without limit.
		return handle.WaitOne(millisecondsTimeout);
	}

	[global::System.Security.SecuritySafeCritical]
	internal static void ApplyRestoreDirectory<T>(T dialog, bool restoreDirectory, char keyA, char keyB) where T : global::System.Windows.Forms.FileDialog
	{
		dialog.RestoreDirectory = restoreDirectory;
	}
}
