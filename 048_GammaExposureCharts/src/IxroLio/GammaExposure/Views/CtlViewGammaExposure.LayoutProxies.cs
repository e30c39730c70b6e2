/*
 * Thin static forwarders that set or read one property on a chart, chart area, legend, series,
 * DotNetBar panel or tool-strip item, pass a value or point to a Spline, read the modifier keys,
 * compare two symbol selections, or pick a technical-analysis extreme. Each method acts only on
 * its first argument. The trailing number and character arguments are not read, except in
 * ResolveTaSdkField, where two of them choose the branch.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using PrinoTec.EasyScript;

namespace IxroLio.GammaExposure.Views;

public partial class CtlViewGammaExposure : AbstractPartControl
{
	[SecuritySafeCritical]
	internal static void SetChartBorderlineColor<T0>(T0 m, Color am, char an, int ao) where T0 : Chart
	{
		m.BorderlineColor = am;
	}

	[SecuritySafeCritical]
	internal static void SetAreaAlignment<T0>(T0 m, AreaAlignmentStyles am, char an, char ao) where T0 : ChartArea
	{
		m.AlignmentStyle = am;
	}

	[SecuritySafeCritical]
	internal static void SetLegendAlignment<T0>(T0 m, StringAlignment am, char an, char ao) where T0 : Legend
	{
		m.Alignment = am;
	}

	[SecuritySafeCritical]
	internal static void SetSeriesChartType<T0>(T0 m, SeriesChartType am, short an, char ao) where T0 : Series
	{
		m.ChartType = am;
	}

	[SecuritySafeCritical]
	internal static double GetSplineValue<T0>(T0 m, double am, int an, short ao) where T0 : Spline
	{
		return m.Get(am);
	}

	[SecuritySafeCritical]
	internal static void AddSplinePoint<T0>(T0 m, double am, double an, int ao, char ap) where T0 : Spline
	{
		m.Add(am, an);
	}

	[SecuritySafeCritical]
	internal static void SetPanelColorScheme<T0>(T0 m, eDotNetBarStyle am, char an, char ao) where T0 : PanelEx
	{
		((PanelEx)m).ColorSchemeStyle = am;
	}

	[SecuritySafeCritical]
	internal static Control.ControlCollection GetControlChildren<T0>(T0 m, int am, char an) where T0 : Control
	{
		// Returns the control's live child collection, so adding or removing through it changes
		// the control's children directly.
		return m.Controls;
	}

	[SecuritySafeCritical]
	internal static ItemStyle GetPanelItemStyle<T0>(T0 m, char am, char an) where T0 : PanelEx
	{
		return ((PanelEx)m).Style;
	}

	[SecuritySafeCritical]
	internal static void SetItemGradientAngle<T0>(T0 m, int am, char an, char ao) where T0 : ItemStyle
	{
		((ItemStyle)m).GradientAngle = am;
	}

	/// <summary>
	/// Passing true makes the line annotation run past its endpoints across the whole chart area
	/// instead of stopping at them.
	/// </summary>
	[SecuritySafeCritical]
	internal static void SetLineInfinitive<T0>(T0 m, bool am, short an, char ao) where T0 : LineAnnotation
	{
		((LineAnnotation)m).IsInfinitive = am;
	}

	[SecuritySafeCritical]
	internal static LegendCellCollection GetLegendItemCells<T0>(T0 m, char am, int an) where T0 : LegendItem
	{
		return ((LegendItem)m).Cells;
	}

	[SecuritySafeCritical]
	internal static void SetToolItemTag<T0, T1>(T0 m, T1 am, char an, char ao) where T0 : ToolStripItem
	{
		m.Tag = am;
	}

	[SecuritySafeCritical]
	internal static Keys GetModifierKeys(int m, short am)
	{
		// Reads the keyboard state at the moment of the call, so the result reflects keys held
		// now, not those held during an earlier event.
		return Control.ModifierKeys;
	}

	[SecuritySafeCritical]
	internal static bool AreSymbolsEqual<T0, T1>(T0 m, T1 am, int an, int ao) where T0 : SymbolSelection where T1 : SymbolSelection
	{
		return m == am;
	}

	[SecuritySafeCritical]
	internal static void SetMenuItemChecked<T0>(T0 m, bool am, int an, char ao) where T0 : ToolStripMenuItem
	{
		m.Checked = am;
	}

	[SecuritySafeCritical]
	internal static TaSdkField ResolveTaSdkField<T0>(T0 m, int am, char an, int ao) where T0 : TaSdkField
	{
		// The branch comes from the two character arguments: when an XOR ao equals 107 the switch
		// value is 0 and Highest runs, 108 gives 1 and Lowest runs.
		switch ((an ^ ao) - 107)
		{
		case 0:
			return TechnicalAnalysis.Highest(m, am); // TASDK is in no file: 041's TechnicalAnalysis holds its HHV and LLV over a fixed period as Highest and Lowest
		case 1:
			return TechnicalAnalysis.Lowest(m, am);
		// Any other pair of characters yields null, so callers must handle a missing field.
		default:
			return null;
		}
	}
}
