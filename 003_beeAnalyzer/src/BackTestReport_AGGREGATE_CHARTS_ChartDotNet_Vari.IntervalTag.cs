/*
 * Static helpers that each set a property, read a value, join two strings or remove a collection
 * item on a chart legend column, ribbon bar, grid column, dock item, trade or collection. Each
 * acts only when the XOR of its two trailing arguments, minus a fixed constant, equals the
 * expected value. Otherwise it does nothing or returns null or a fixed default. The methods share
 * no state and need no call order.
 */
using System.Collections;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer;

public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
{
	public partial class TagPerInterval
	{
		[SecuritySafeCritical]
		internal static void SetLegendCellColumnValue<TColumn, TValue>(TColumn column, TValue value, int skip, int take) where TColumn : LegendCellColumn where TValue : class
		{
			// The XOR result minus 126 picks the member: zero sets Name, one sets Text, and any
			// other pair leaves the column unchanged; a value that is not a string throws
			// InvalidCastException.
			switch ((take ^ skip) - 126)
			{
				case 0:
					column.Name = (string)(object)value;
					break;
				case 1:
					column.Text = (string)(object)value;
					break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetRibbonBarLicenseKey<TValue, TRibbonBar>(TRibbonBar ribbonBar, TValue value, int skip, int take) where TValue : class where TRibbonBar : RibbonBar
		{
			if ((take ^ skip) - 25 == 0)
			{
				ribbonBar.LicenseKey = (string)(object)value;
			}
		}

		[SecuritySafeCritical]
		internal static double GetTradeValue<TTrade>(TTrade trade, int skip, int take) where TTrade : Trade
		{
			// Zero returns PercProfitTrade and one returns EntryEff; any other pair returns the
			// fixed default instead of throwing.
			switch ((skip ^ take) - 53)
			{
				case 0:
					return trade.PercProfitTrade;
				case 1:
					return trade.EntryEff;
				default:
					return 0.1611261743095654;
			}
		}

		[SecuritySafeCritical]
		internal static string ConcatStrings<TSecond, TFirst>(TFirst first, TSecond second, int skip, short take) where TSecond : class where TFirst : class
		{
			if ((skip ^ take) - 122 == 0)
			{
				return string.Concat((string)(object)first, (string)(object)second);
			}
			// A non-matching pair yields null, so callers must handle a null result.
			return null;
		}

		[SecuritySafeCritical]
		internal static string GetColumnName<TColumn>(TColumn column, int skip, int take) where TColumn : GridColumn
		{
			if ((take ^ skip) - 100 == 0)
			{
				return column.Name;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetDockContainerCanClose<TItem>(TItem item, eDockContainerClose canClose, char skip, char take) where TItem : DockContainerItem
		{
			if ((skip ^ take) - 44 == 0)
			{
				item.CanClose = canClose;
			}
		}

		[SecuritySafeCritical]
		internal static void RemoveCollectionItem<TCollection>(TCollection collection, int index, int skip, int take) where TCollection : CollectionBase
		{
			// When the pair matches, RemoveAt still throws for an index outside the collection's
			// range.
			if ((take ^ skip) - 123 == 0)
			{
				collection.RemoveAt(index);
			}
		}
	}
}
