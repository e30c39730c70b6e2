/*
 * Static helpers that each forward to one property read, property write or call on chart, tab,
 * form-control, process, path or portfolio objects, so callers can reach those members through a
 * single static method. The static constructor sets up the resource resolver before any of them
 * runs.
 */
using galdaLio;
using galdaLio.Portfolio;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using Nevron.Chart;
using Nevron.GraphicsCore;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Options;

namespace PortfolioCharts;

internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
{
	/// <summary>
	/// A static constructor runs once, before the first use of any static member, so
	/// BloombergCurrencyForm.EnsureResourceResolver is always called before any helper below.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	static HedgeHistoryChartPart()
	{
		BloombergCurrencyForm.EnsureResourceResolver();
	}

	[System.Security.SecuritySafeCritical]
	internal static string CombinePath<T0, T1>(T0 first, T1 second, short key, char salt) where T0 : class where T1 : class
	{
		// Both arguments are cast with as, so a non-string argument becomes null, and Path.Combine
		// throws ArgumentNullException on a null path.
		return Path.Combine(first as string, second as string);
	}

	[System.Security.SecuritySafeCritical]
	internal static bool ProcessExited<T0>(T0 process, int milliseconds, char key, short salt) where T0 : Process
	{
		// Blocks the caller for up to the given milliseconds and returns true only if the process
		// exited in that time; -1 waits without limit.
		return process.WaitForExit(milliseconds);
	}

	[System.Security.SecuritySafeCritical]
	internal static NChart GetChartAt<T0>(T0 charts, int index, int key, short salt) where T0 : NChartCollection
	{
		// The as cast yields null when the element at index is not an NChart; an out-of-range
		// index is left to the collection's indexer.
		return charts[index] as NChart;
	}

	[System.Security.SecuritySafeCritical]
	internal static NCapStyle GetEndCapStyle<T0>(T0 rulerStyle, char key, short salt) where T0 : NRulerStyle
	{
		return rulerStyle.EndCapStyle;
	}

	[System.Security.SecuritySafeCritical]
	internal static void RefreshControl<T0>(T0 control, int key, int salt) where T0 : Control
	{
		// Invalidate only marks the control for repainting; the paint happens later on the UI
		// message loop, not during this call.
		control.Invalidate();
	}

	[System.Security.SecuritySafeCritical]
	internal static NScaleTitleStyle GetScaleTitleStyle<T0>(T0 scale, char key, short salt) where T0 : NScaleConfigurator
	{
		return scale.Title;
	}

	[System.Security.SecuritySafeCritical]
	internal static int GetNodeCount<T0>(T0 nodes, char key, short salt) where T0 : Nevron.Chart.Windows.NNodeCollection
	{
		return nodes.Count;
	}

	[System.Security.SecuritySafeCritical]
	internal static void SelectTab<T0>(T0 tabControl, int index, short key, char salt) where T0 : SuperTabControl
	{
		tabControl.SelectedTabIndex = index;
	}

	[System.Security.SecuritySafeCritical]
	internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetLabelStyle<T0>(T0 axis, char key, int salt) where T0 : Axis
	{
		return axis.LabelStyle;
	}

	[System.Security.SecuritySafeCritical]
	internal static double GetAverageLoadPrice<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
	{
		return security.AverageLoadPrice;
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetCustomLabelText<T0, T1>(T0 label, T1 text, int key, int salt) where T0 : CustomLabel where T1 : class
	{
		// A text argument that is not a string is cast to null, so the label's text is set to
		// null.
		label.Text = text as string;
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetAutoLayout<T0>(T0 position, bool auto, char key, short salt) where T0 : ElementPosition
	{
		position.Auto = auto;
	}

	[System.Security.SecuritySafeCritical]
	internal static int GetDecimalPlaces(double value, int key, short salt)
	{
		return calneVo.Extensions.GetDecimalDigits(value);
	}

	[System.Security.SecuritySafeCritical]
	internal static OptionSeries GetOptionSeries<T0>(T0 option, short key, char salt) where T0 : Option
	{
		return option.Series;
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetControlMargin<T0>(T0 control, System.Windows.Forms.Padding margin, short key, int salt) where T0 : Control
	{
		control.Margin = margin;
	}

	[System.Security.SecuritySafeCritical]
	internal static Color GetHedgeBackgroundColor<T0>(T0 settings, int key, char salt) where T0 : PortfolioViewHedgeHistoryDataSettings
	{
		// Returns the top colour of the background only.
		return settings.BackgroundTopColor;
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetAutoSizeRequired<T0>(T0 part, bool required, char key, char salt) where T0 : AbstractPartControl
	{
		part.AutoSizeRequired = required;
	}
}
