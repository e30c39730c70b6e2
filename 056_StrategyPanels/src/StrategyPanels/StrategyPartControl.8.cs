/*
 * Static helpers for this partial control, plus two instance helpers that forward to an event slot
 * and to a layout refresh. Each static helper does one property read, one property write or one
 * call on a grid, chart, chain, hedging view, trade list or settings object. The extra key
 * parameters are ignored everywhere except in ComputeAveragePosition, where they choose which
 * value is returned.
 */
using System;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using galdaLio;
using galdaLio.Trades;
using IxroLio.Chain;
using IxroLio.Chain.Controls;
using IxroLio.Hedging.Views;
using IxroLio.UI;

namespace StrategyPanels
{
	internal sealed partial class StrategyPartControl : AbstractPartControl
	{
		private void AttachFilterHandlers()
		{
			// Passes this control as the sender with empty args, so the handler receives no filter
			// details from here.
			eventSlots.ExpandHandler(this, EventArgs.Empty);
		}

		private void RefreshPanel()
		{
			RefreshLayoutControls();
		}

		internal static TradeList GetTrades<T0>(T0 security, char keyA, int keyB) where T0 : Security
		{
			// The as-cast yields null when the security's Trades is not a TradeList, so callers
			// must handle a null result.
			return security.Trades as TradeList;
		}

		internal static GridPanel GetGridPanel<T0>(T0 element, char keyA, char keyB) where T0 : GridElement
		{
			return element.GridPanel;
		}

		internal static bool IsElementVisible<T0>(T0 element, int keyA, int keyB) where T0 : GridElement
		{
			return element.Visible;
		}

		internal static double ComputeGreatestCommonDivisor(double first, double second, int precision, int keyA, int keyB)
		{
			// Precision is passed through unchanged to the library routine; keyA and keyB play no
			// part in the result.
			return calneVo.Extensions.GreatestCommonDivisor(first, second, precision);
		}

		internal static void SetElementName<T0, T1>(T1 element, T0 name, char keyA, int keyB) where T0 : class where T1 : ChartNamedElement
		{
			// A name whose runtime type is not string becomes null through the as-cast, which
			// clears the element's name.
			element.Name = name as string;
		}

		internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 panel, int keyA, int keyB) where T0 : GridPanel
		{
			return panel.DefaultVisualStyles;
		}

		internal static double ComputeAveragePosition<T0>(T0 trades, int keyA, int keyB) where T0 : TradeList
		{
			// When keyA XOR keyB equals 85, Quantity is returned; otherwise
			// AverageLoadPricePosition is returned. For example, keyA 5 and keyB 80 give 85, so
			// Quantity is returned.
			if ((keyB ^ keyA) - 85 == 0)
				return trades.Quantity;
			return trades.AverageLoadPricePosition;
		}

		internal static void SetEditable<T0>(T0 chain, bool canEdit, short keyA, int keyB) where T0 : ctlChain
		{
			chain.CanEdit = canEdit;
		}

		internal static void ApplyDefaultFilters<T0>(T0 chain, int keyA, short keyB) where T0 : ctlChain
		{
			chain.SetDefaultFilters();
		}

		internal static Security GetHedgingSecurity<T0>(T0 view, short keyA, int keyB) where T0 : ctlViewHedging
		{
			// Because the cast goes through object, a ThresholdsOption that is not a Security
			// throws InvalidCastException at run time instead of failing to compile.
			return (Security)(object)view.ThresholdsOption;
		}

		internal static bool HasUserPermission(UserPermissions permission, int keyA, short keyB)
		{
			return UserInfo.HasPermission(permission);
		}

		internal static void SetSnapshotsEnabled<T0>(T0 settings, bool enabled, short keyA, char keyB) where T0 : StrategySettings
		{
			settings.SnapshotsEnabled = enabled;
		}

		internal static object GetTag<T0>(T0 element, short keyA, int keyB) where T0 : GridElement
		{
			return element.Tag;
		}

		internal static void SetMultiSelect<T0>(T0 panel, bool multiSelect, char keyA, short keyB) where T0 : GridPanel
		{
			panel.MultiSelect = multiSelect;
		}

		internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType type, char keyA, short keyB) where T0 : GridPanel
		{
			panel.ExpandButtonType = type;
		}

		internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, short keyA, short keyB) where T0 : GridPanel
		{
			panel.FilterLevel = level;
		}
	}
}
