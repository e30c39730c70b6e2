/*
 * Static helpers on the control that each forward a single property read, property assignment or
 * method call to the object passed in, returning its result where there is one. The trailing key
 * parameters are read only by SetBorderPosition, where selector and key together pick which side
 * of a border receives the line pattern. Every other helper ignores them. The generic constraints
 * fix the type of object each helper accepts.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls
{
	public sealed partial class CtlDailyRealizedGeneric : UserControl
	{
		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 element, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			return element.GridPanel;
		}

		[System.Security.SecuritySafeCritical]
		internal static void NotifyTradesColumnsChanged<T0, T1>(T0 context, T1 args, char key1, int key2) where T0 : StrategyContext
		{
			context.FireOnTradesColumnsChanged(args);
		}

		/// <summary>
		/// The result is first minus second, so it is negative when second is the later time.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static TimeSpan GetTimeSpanBetween(DateTime first, DateTime second, int key1, int key2)
		{
			return first - second;
		}

		[System.Security.SecuritySafeCritical]
		internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, char key1, char key2) where T0 : ToolStrip
		{
			return toolStrip.Items;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDisabledBackColor<T0>(T0 panel, Color color, short key1, int key2) where T0 : PanelEx
		{
			panel.DisabledBackColor = color;
		}

		[System.Security.SecuritySafeCritical]
		internal static string ToHtmlColor(Color color, short key1, short key2)
		{
			return ColorTranslator.ToHtml(color);
		}

		/// <summary>
		/// The level argument is handed to ExtendedMessage unchanged.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static string GetExceptionMessage<T0>(T0 exception, int level, short key1, int key2) where T0 : Exception
		{
			return calneVo.Extensions.ExtendedMessage(exception, level);
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetContextName<T0>(T0 context, short key1, char key2) where T0 : StrategyContext
		{
			return context.Name;
		}

		/// <summary>
		/// Assigning replaces whatever menu the control held before.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void AssignContextMenu<T0, T1>(T1 control, T0 menu, char key1, int key2) where T0 : ContextMenuStrip where T1 : Control
		{
			control.ContextMenuStrip = menu;
		}

		[System.Security.SecuritySafeCritical]
		internal static Color GetPositiveColor<T0>(T0 settings, int key1, short key2) where T0 : PortfolioViewHistoryDataSettings
		{
			return settings.PositiveColor;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetSeriesPoints<T0>(T0 series, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
		{
			return series.Points;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetIsStartedFromZero<T0>(T0 axis, bool value, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
		{
			axis.IsStartedFromZero = value;
		}

		/// <summary>
		/// CopyTo reads from the source's current position to its end and writes at the
		/// destination's current position. Neither stream is rewound or closed here.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void CopyStream<T0, T1>(T0 source, T1 destination, char key1, int key2) where T0 : Stream where T1 : Stream
		{
			source.CopyTo(destination);
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime GetEffectiveExpiry<T0>(T0 selection, short key1, short key2) where T0 : SymbolSelection
		{
			return selection.EffectiveExpiry;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorderPosition<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int selector, int key) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			// The side is chosen by (selector ^ key) - 125. For example, an XOR of 125 gives 0 and
			// sets Left, and 126 gives 1 and sets Top. Any other result falls through the switch
			// and leaves the border unchanged.
			switch ((selector ^ key) - 125)
			{
				case 0:
					border.Left = pattern;
					break;
				case 1:
					border.Top = pattern;
					break;
			}
		}
	}
}
