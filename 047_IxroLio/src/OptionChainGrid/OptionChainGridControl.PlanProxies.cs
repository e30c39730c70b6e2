/*
 * Static helpers on the grid control, each wrapping one member read, property write, call or event
 * subscription on a grid, plan, option, trade, context or surface object, gated by two key
 * arguments. Each computes the XOR of its keys and checks it against a fixed constant. Only on a
 * match does the wrapped action happen; otherwise getters return a fallback (null, false, true or
 * 11) and setters do nothing. RedrawControl and ApplyOptionPricing instead use the XOR result
 * minus their constant as a selector between two actions.
 */
using System;
using System.Drawing;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeTheoreticals;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;

namespace OptionChainGrid
{
	internal sealed partial class OptionChainGridControl : AbstractPartControl
	{
		[System.Security.SecuritySafeCritical]
		internal static byte GetColorRed(ref Color color, short keyA, short keyB)
		{
			// Reads the red channel only when keyA XOR keyB is 7, for example keyA 3 and keyB 4;
			// any other pair returns 11 instead.
			if ((keyB ^ keyA) - 7 != 0)
			{
				return 11;
			}
			return color.R;
		}

		[System.Security.SecuritySafeCritical]
		internal static CellVisualStyles GetCellStyles<T0>(T0 styles, short keyA, char keyB) where T0 : DefaultVisualStyles
		{
			if ((keyB ^ keyA) - 41 != 0)
			{
				return null;
			}
			return styles.CellStyles;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatText<T0, T1, T2, T3>(T3 format, T1 arg0, T2 arg1, T0 arg2, int keyA, short keyB) where T3 : class
		{
			if ((keyB ^ keyA) - 13 != 0)
			{
				return null;
			}
			// The format is cast to string, so passing a reference type other than string throws
			// InvalidCastException, and a null format makes string.Format throw
			// ArgumentNullException.
			return string.Format((string)(object)format, arg0, arg1, arg2);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRowText<T0, T1>(T1 row, T0 text, char keyA, char keyB) where T0 : class where T1 : GridTextRow
		{
			// A mismatched key pair gives no sign to the caller: the row text stays as it was, as
			// in every setter here.
			if ((keyA ^ keyB) - 105 == 0)
			{
				row.Text = (string)(object)text;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static WhatIfPlanItem GetChildItem<T0>(T0 item, short keyA, short keyB) where T0 : WhatIfPlanItem
		{
			if ((keyB ^ keyA) - 18 != 0)
			{
				return null;
			}
			return item.Child;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetColumnAutoSizeMode<T0>(T0 panel, ColumnAutoSizeMode mode, char keyA, char keyB) where T0 : GridPanel
		{
			if ((keyB ^ keyA) - 57 == 0)
			{
				panel.ColumnAutoSizeMode = mode;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, char keyA, char keyB) where T0 : GridPanel
		{
			if ((keyB ^ keyA) - 51 == 0)
			{
				panel.FilterLevel = level;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAnalysisDate<T0>(T0 conditions, DateTime date, int keyA, short keyB) where T0 : WhatIfPlanConditions
		{
			if ((keyA ^ keyB) - 1 == 0)
			{
				conditions.AnalysisDate = date;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSnapshot<T0, T1>(T1 snapshots, T0 snapshot, short keyA, short keyB) where T0 : StrategyContextSnapshot where T1 : WhatIfPlanItemSnapshots
		{
			if ((keyA ^ keyB) - 94 == 0)
			{
				snapshots.Snapshot = snapshot;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void RedrawControl<T0>(T0 control, char keyA, short keyB) where T0 : AbstractPartControl
		{
			// If the keys XOR to 64 (offset 0), a fast redraw is requested; if they XOR to 65
			// (offset 1), a full redraw; any other offset redraws nothing.
			switch ((keyB ^ keyA) - 64)
			{
				case 0:
					control.FastRedraw();
					break;
				case 1:
					control.FullRedraw();
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool SymbolSelectionsDiffer<T0, T1>(T1 first, T0 second, char keyA, short keyB) where T0 : SymbolSelection where T1 : SymbolSelection
		{
			// With mismatched keys the selections are reported as different, so a caller treats
			// the pair as changed.
			if ((keyB ^ keyA) - 22 != 0)
			{
				return true;
			}
			// Copying both arguments into SymbolSelection locals makes the != below resolve
			// against that type's operator.
			SymbolSelection left = first;
			SymbolSelection right = second;
			return left != right;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyOptionPricing<T0>(T0 option, double value, int keyA, char keyB) where T0 : Option
		{
			// If the keys XOR to 25, the value becomes the volatility adjustment; if they XOR to
			// 26, the same value becomes the underlying price.
			switch ((keyA ^ keyB) - 25)
			{
				case 0:
					option.TheoreticalVolatilityAdjustment = value;
					break;
				case 1:
					option.UnderlyingPrice = value;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.Cursor GetWaitCursor(char keyA, short keyB)
		{
			if ((keyA ^ keyB) - 34 != 0)
			{
				return null;
			}
			return System.Windows.Forms.Cursors.WaitCursor;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SubscribeRemoveTrade<T0>(T0 context, galdaLio.Security.OnAddRemoveTradeDelegate handler, int keyA, short keyB) where T0 : StrategyContext
		{
			// Every matching call adds the handler again, so calling twice subscribes it twice.
			if ((keyA ^ keyB) - 25 == 0)
			{
				context.OnRemoveTrade += handler;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void CopyParityFrom<T0, T1>(T0 target, T1 source, char keyA, short keyB) where T0 : Underlying where T1 : Underlying
		{
			if ((keyA ^ keyB) - 55 == 0)
			{
				target.CopyPutCallParity(source);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsPaperTradePlaced<T0>(T0 trade, short keyA, char keyB) where T0 : Trade
		{
			if ((keyB ^ keyA) - 114 != 0)
			{
				return false;
			}
			// With matching keys, the result of the trade's own placement call is returned; with
			// mismatched keys, false is returned without attempting placement.
			return trade.PlacePaperTrading();
		}

		[System.Security.SecuritySafeCritical]
		internal static TheoreticalSurface GetMergedPutSurface<T0>(T0 surfaces, char keyA, short keyB) where T0 : TheoreticalSurfacesCollection
		{
			if ((keyA ^ keyB) - 8 != 0)
			{
				return null;
			}
			return surfaces.MergedPut;
		}
	}
}
