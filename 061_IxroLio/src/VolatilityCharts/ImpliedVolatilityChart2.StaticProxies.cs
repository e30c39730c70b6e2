/*
 * Wraps single property reads, property writes and a few library calls on chart, grid, underlying
 * and process objects in static generic methods, beside one event handler that resets selection
 * state. Every wrapper takes trailing key and salt arguments. The getters and plain setters return
 * or assign directly, while the Configure methods and the string comparison XOR key with salt,
 * subtract a fixed offset and switch on the result to choose a property or comparison.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;

namespace VolatilityCharts;

internal sealed partial class ImpliedVolatilityChart2 : IxroLio.UI.AbstractPartControl
{
	/// <summary>
	/// Matches the EventHandler signature so it can be attached to an event; both indices are set
	/// to -1 before NaN is reported through OnPriceChanged.
	/// </summary>
	private void ResetIndices(object sender, EventArgs e)
	{
		RetryCount = -1;
		selectedIndex = -1;
		OnPriceChanged(double.NaN);
	}

	internal static bool IsControlDisposed<TControl>(TControl control, char key, short salt) where TControl : Control
	{
		return control.IsDisposed;
	}

	internal static OptionChain GetOptionsChain<TUnderlying>(TUnderlying underlying, char key, int salt) where TUnderlying : Underlying
	{
		return underlying.OptionsChain;
	}

	internal static double GetXValue<TPoint>(TPoint point, char key, short salt) where TPoint : DataPoint
	{
		return point.XValue;
	}

	internal static bool IsSeriesEnabled<TSeries>(TSeries series, int key, char salt) where TSeries : Series
	{
		return series.Enabled;
	}

	internal static void ConfigureAxisFlags<TAxis>(TAxis axis, bool value, int key, char salt) where TAxis : Axis
	{
		// Example: key ^ salt of 89 gives 1 and sets IsStartedFromZero; any result other than 0 or
		// 1 leaves the axis unchanged.
		switch ((key ^ salt) - 88)
		{
		case 0:
			axis.IsLabelAutoFit = value;
			break;
		case 1:
			axis.IsStartedFromZero = value;
			break;
		}
	}

	internal static void SetLegendDocking<TLegend>(TLegend legend, Docking docking, char key, char salt) where TLegend : Legend
	{
		legend.Docking = docking;
	}

	internal static void SetSeriesYAxisType<TSeries>(TSeries series, AxisType axisType, short key, int salt) where TSeries : Series
	{
		series.YAxisType = axisType;
	}

	internal static void ConfigureGridRows<TPanel>(TPanel panel, bool value, int key, char salt) where TPanel : GridPanel
	{
		// Results 0 to 3 select one of four panel flags; any other result sets nothing.
		switch ((key ^ salt) - 43)
		{
		case 0:
			panel.ShowRowHeaders = value;
			break;
		case 1:
			panel.AllowRowHeaderResize = value;
			break;
		case 2:
			panel.AllowRowResize = value;
			break;
		case 3:
			panel.ShowDropShadow = value;
			break;
		}
	}

	internal static void ConfigureGridBehavior<TPanel>(TPanel panel, bool value, short key, char salt) where TPanel : GridPanel
	{
		// Same scheme with offset 23: key ^ salt of 25 gives 2 and sets ShowRowGridIndex; results
		// outside 0 to 3 do nothing.
		switch ((key ^ salt) - 23)
		{
		case 0:
			panel.AllowEdit = value;
			break;
		case 1:
			panel.MultiSelect = value;
			break;
		case 2:
			panel.ShowRowGridIndex = value;
			break;
		case 3:
			panel.ShowRowDirtyMarker = value;
			break;
		}
	}

	internal static GridColumnCollection GetGridColumns<TPanel>(TPanel panel, short key, short salt) where TPanel : GridPanel
	{
		return panel.Columns;
	}

	internal static bool AreDatesDifferent(DateTime first, DateTime second, int key, int salt)
	{
		// DateTime inequality compares tick counts only, so values differing only in Kind count as
		// equal.
		return first != second;
	}

	/// <summary>
	/// DateTime is an immutable value type, so the ref argument stays unchanged and only the
	/// returned value carries the added days, fractions included.
	/// </summary>
	internal static DateTime AddDaysToDate(ref DateTime date, double days, short key, char salt)
	{
		return date.AddDays(days);
	}

	internal static Process StartProcess<TTarget>(TTarget target, char key, char salt) where TTarget : class
	{
		// The target goes through an as-string cast, so a non-string target reaches Process.Start
		// as null.
		return Process.Start(target as string);
	}

	internal static double GetHighestStrike<TCalculator>(TCalculator calculator, int key, int salt) where TCalculator : IxroLio.Tools.SkewCalculator
	{
		return calculator.HighestStrike;
	}

	/// <summary>
	/// Both arguments go through as-string casts, so two non-string arguments become null and
	/// compare as equal; result 0 tests inequality, 1 equality, anything else returns false.
	/// </summary>
	internal static bool CompareStringValues<TFirst, TSecond>(TFirst first, TSecond second, int key, char salt) where TFirst : class where TSecond : class
	{
		switch ((key ^ salt) - 67)
		{
		case 0:
			return (first as string) != (second as string);
		case 1:
			return (first as string) == (second as string);
		default:
			return false;
		}
	}
}
