/*
 * Static generic helpers that each forward one operation to a chart, editor or strategy object.
 * They read a strategy context's monetary exchange info or a surface triangle's DataPointIndex3,
 * set one property on a strip line, marker, legend, numeric input, panel or series, or dispose a
 * component. The generic constraint on each helper fixes which type it accepts, and no helper
 * keeps state or needs calls in a set order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using Nevron.Chart;

using galdaLio.Strategies;


using IxroLio.UI;


namespace IxroLio.Tools.LongShortPremiumIntelligence
{
	public partial class CtlPremiumIntelligence : UserControl
	{

		internal static StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo<T0>(T0 context, int e, char m) where T0 : StrategyContext
		{
			// The as cast yields null instead of throwing when the info is null or of another
			// type, so callers must check the result for null.
			return (object)context.MonetaryExchangeInfo as StrategyMonetaryExchangeInfo;
		}

		internal static void SetStripLineAlignment<T0>(T0 stripLine, StringAlignment alignment, short m, short x) where T0 : StripLine
		{
			stripLine.TextLineAlignment = alignment;
		}

		internal static void SetMarkerColor<T0>(T0 properties, Color color, char m, int x) where T0 : DataPointCustomProperties
		{
			properties.MarkerColor = color;
		}

		internal static void SetLegendBackColor<T0>(T0 legend, Color color, short m, short x) where T0 : Legend
		{
			legend.BackColor = color;
		}

		internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, char m, int x) where T0 : NumericInputBase
		{
			input.ValueChangedTrigger = trigger;
		}

		internal static void DisposeComponent<T0>(T0 component, short e, short m) where T0 : Component
		{
			// The caller hands over the component here and must not use it after this call.
			component.Dispose();
		}

		internal static int GetDataPointIndex<T0>(T0 triangle, int e, char m) where T0 : NSurfaceTriangle
		{
			return triangle.DataPointIndex3;
		}

		internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, short m, int x) where T0 : PanelControl
		{
			panel.ColorSchemeStyle = style;
		}

		internal static void SetXValueType<T0>(T0 series, ChartValueType valueType, char m, short x) where T0 : Series
		{
			series.XValueType = valueType;
		}
	}
}
