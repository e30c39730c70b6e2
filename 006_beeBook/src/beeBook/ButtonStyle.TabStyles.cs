/*
 * Static pass-through helpers read or set one property, or call one method, on DotNetBar grid,
 * tab, panel, chart and input objects and on DataFeed ticks, orders and chart sources. Each helper
 * is generic, with the target type constrained to the class it touches, and forwards its main
 * argument straight to that member. The trailing integer, char and short parameters are never
 * read, so the helpers hold no state and can be called in any order.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.MicroCharts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Drawing;
using System.Security;

namespace beeBook
{
	public partial class ButtonStyle
	{
		internal sealed partial class ControlHelpers
		{
			[SecuritySafeCritical]
			internal static Size GetElementSize<T>(T element, int check1, int check2) where T : GridElement
			{
				return element.Size;
			}

			[SecuritySafeCritical]
			internal static void SetColumnWidth<T>(T column, int width, int check1, char check2) where T : GridColumn
			{
				// Width and MinimumWidth both take the same value, so the column opens at that
				// width and cannot be narrowed below it; a later width smaller than this minimum
				// would not shrink it.
				column.Width = width;
				column.MinimumWidth = width;
			}

			[SecuritySafeCritical]
			internal static bool TryParseIntValue<T>(T text, ref int value, int check1, int check2) where T : class
			{
				// The double cast through object compiles for any reference type but throws
				// InvalidCastException at run time unless text is a string or null. A null or
				// non-numeric string such as "12a" returns false with value set to 0, while "42"
				// returns true with value 42.
				return int.TryParse((string)(object)text, out value);
			}

			[SecuritySafeCritical]
			internal static void SetCellSelected<T>(T cell, bool selected, int check1, short check2) where T : GridCell
			{
				cell.IsSelected = selected;
			}

			[SecuritySafeCritical]
			internal static void SetTabAlignment<T>(T tabControl, eTabStripAlignment alignment, char check1, int check2) where T : SuperTabControl
			{
				tabControl.TabAlignment = alignment;
			}

			[SecuritySafeCritical]
			internal static void SetTabStyle<T>(T tabControl, eSuperTabStyle style, short check1, short check2) where T : SuperTabControl
			{
				tabControl.TabStyle = style;
			}

			[SecuritySafeCritical]
			internal static void SetColorSchemeStyle<T>(T panel, eDotNetBarStyle style, int check1, short check2) where T : PanelEx
			{
				panel.ColorSchemeStyle = style;
			}

			[SecuritySafeCritical]
			internal static void SetPredefinedColor<T>(T tabItem, eTabItemColor color, char check1, short check2) where T : SuperTabItem
			{
				tabItem.PredefinedColor = color;
			}

			[SecuritySafeCritical]
			internal static void SetLineChartColors<T>(T chartStyle, Color color, char check1, short check2) where T : LineMicroChartStyle
			{
				// The average line and the low point share one color, so they cannot be told apart
				// by color.
				chartStyle.AverageLineColor = color;
				chartStyle.LowPointColor = color;
			}

			[SecuritySafeCritical]
			internal static void SetItemAlignment<T>(T itemStyle, StringAlignment alignment, char check1, char check2) where T : ItemStyle
			{
				itemStyle.Alignment = alignment;
			}

			[SecuritySafeCritical]
			internal static void NotifyOrderStatus<T0, T1>(T0 chartSource, T1 order, char check1, char check2) where T0 : IChartSource where T1 : RealMarketOrder
			{
				chartSource.NotifyExternalOrderStatus(order);
			}

			[SecuritySafeCritical]
			internal static void MergeTicks<T0, T1>(T0 tick, T1 other, char check1, int check2) where T0 : Tick where T1 : Tick
			{
				tick.MergeWith(other);
			}

			[SecuritySafeCritical]
			internal static void SetDisplayFormat2<T0, T1>(T1 input, T0 format, short check1, short check2) where T0 : class where T1 : NumericInputBase
			{
				// As in TryParseIntValue, format must be a string or null, or the cast throws.
				input.DisplayFormat = (string)(object)format;
			}

			[SecuritySafeCritical]
			internal static SymbolSelection GetSymbolSelection<T>(T tick, char check1, short check2) where T : Tick
			{
				return tick.SymbolSelection;
			}

			[SecuritySafeCritical]
			internal static bool AreOrderParametersEqual<T0, T1>(T1 first, T0 second, int check1, char check2) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
			{
				// The == operator is bound at compile time against the BrokerOrderParameters
				// constraint, so an overload declared only on a derived type is ignored; if the
				// base class has no overload, this compares references.
				return first == second;
			}

			[SecuritySafeCritical]
			internal static SymbolSelection GetOrderSymbolSelection<T>(T request, char check1, int check2) where T : OrderRequest
			{
				return request.SymbolSelection;
			}

			[SecuritySafeCritical]
			internal static GridRow GetVirtualRow<T>(T args, int check1, int check2) where T : GridVirtualRowEventArgs
			{
				// The explicit cast throws InvalidCastException if the event's row is not a
				// GridRow.
				return (GridRow)args.GridRow;
			}
		}
	}
}
