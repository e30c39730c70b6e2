// Proxy members the watchlist grid (DataManagerUI2 pieces) calls that no file holds, written from their calls: most have one
// selector value at all their call sites (the trailing char/int arguments are obfuscation and are ignored); the others switch
// on the selector as the originals do, with only the cases their callers pin.
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;

namespace dalmeRel.Resources
{
	internal static partial class frmWatchlistMoneyManagement
	{
		// 60 the column's name, 61 its tooltip (the refresh of an indicator's columns sets the same output name as ToolTip).
		internal static void SetGridColumnText<T0>(T0 column, string text, char keyA, int keyB) where T0 : GridColumn
		{
			switch ((keyA ^ keyB) - 60)
			{
				case 0:
					column.Name = text;
					break;
				case 1:
					column.ToolTip = text;
					break;
			}
		}

		// 38 the currency symbol: DataManagerUI2.Watchlist.cs hands it to ControlHelpers.SetCurrencySymbol (the cell's
		// CurrencySymbol), and DataManagerUI2.ProfitLoss.cs replaces it with the order currency's Symbol when that one is known.
		// Cases 37 (a key for the symbol's entries, DataManagerUI2.BookWindows.cs, .Closures.cs) and 39 (the currency code column) are not written.
		internal static string GetSymbolName<T0>(T0 symbol, int keyA, int keyB) where T0 : SymbolSelection
		{
			switch ((keyA ^ keyB) - 38)
			{
				case 0:
					return symbol.CurrencySymbol;
				default:
					return null;
			}
		}

		internal static bool IsHighlightDisabled(int keyA, int keyB)
		{
			return beeSettings.Watchlist.DisableHighlight;
		}

		internal static void AutoSetRangeBars<T0>(T0 row, char keyA, int keyB) where T0 : RowTag
		{
			row.AutoSetRangeBarsPercent();
		}

		// Every caller returns early when it is true, beside a Disposing check (DataManagerUI2.RowLoadClosures.cs pairs the same check with
		// a literal IsDisposed): the control is disposed.
		internal static bool IsControlVisible<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			return control.IsDisposed;
		}

		internal static int GetRangeBarsNumSwings<T0>(T0 row, char keyA, char keyB) where T0 : RowTag
		{
			return row.RangeBarsNumSwings;
		}

		internal static void SetTooltipColor<T0>(T0 info, DevComponents.DotNetBar.eTooltipColor color, int keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperTooltipInfo
		{
			info.Color = color;
		}

		internal static Task DelayTask(int milliseconds, int keyA, char keyB)
		{
			return Task.Delay(milliseconds);
		}

		internal static void DisposeImage<T0>(T0 image, int keyA, int keyB) where T0 : System.Drawing.Image
		{
			image.Dispose();
		}
	}

	internal static partial class frmWatchlistLoadFromPortfolio
	{
		internal static object GetToolStripItemTag<T0>(T0 item, int keyA, char keyB) where T0 : ToolStripItem
		{
			return item.Tag;
		}

		internal static void RemoveScriptedIndicator<T0>(T0 row, DataManagerScriptedIndicator indicator, char keyA, int keyB) where T0 : RowTag
		{
			row.RemoveIndicator(indicator);
		}

		internal static veltaNix.ValueItem GetBidValueItem<T0>(T0 row, char keyA, char keyB) where T0 : RowTag
		{
			return row.EnsureBidItem();
		}

		// Key-switched colour proxy. 22 white (the dark-theme text and the header text, where DataManagerUIVirtual.26.cs passes
		// White), 23 pale green (the dark-theme up colour), 25 transparent (layout panels and the micro chart's areas, whatever
		// the theme). Cases 24, 26 and 27 have no readable context (ControlHelpers.cs, grid pieces .30/.40 stay out).
		internal static System.Drawing.Color PickStatusColor(char key1, int key2)
		{
			switch ((key1 ^ key2) - 22)
			{
				case 0:
					return System.Drawing.Color.White;
				case 1:
					return System.Drawing.Color.PaleGreen;
				case 3:
					return System.Drawing.Color.Transparent;
				default:
					return default(System.Drawing.Color);
			}
		}

		internal static void SetColumnAutoSizeMode<T0>(T0 column, ColumnAutoSizeMode mode, int keyA, int keyB) where T0 : GridColumn
		{
			column.AutoSizeMode = mode;
		}

		internal static DevComponents.DotNetBar.SuperTooltipInfo GetDefaultTooltipInfo<T0>(T0 tooltip, int keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperTooltip
		{
			return tooltip.DefaultTooltipSettings;
		}

		internal static void SetHeaderToolTipCancel<T0>(T0 e, bool value, int keyA, int keyB) where T0 : GridGetColumnHeaderToolTipEventArgs
		{
			e.Cancel = value;
		}

		internal static void SetHeaderToolTipText<T0>(T0 e, string text, int keyA, int keyB) where T0 : GridGetColumnHeaderToolTipEventArgs
		{
			e.ToolTip = text;
		}

		internal static bool IsGridContainerSelected<T0>(T0 container, int keyA, int keyB) where T0 : GridContainer
		{
			return container.IsSelected;
		}

		internal static GridTitle GetGridPanelTitle<T0>(T0 panel, int keyA, int keyB) where T0 : GridPanel
		{
			return panel.Title;
		}
	}

	internal static partial class ctlChart
	{
		internal static Periodicity GetPeriodicity<T0>(T0 pair, char keyA, char keyB) where T0 : PeriodicityPair
		{
			return pair.Periodicity;
		}

		internal static string FormatText<T0, T1, T2>(T0 format, T1 arg0, T2 arg1, int keyA, char keyB)
		{
			return string.Format((string)(object)format, arg0, arg1);
		}

		internal static void ClearManualOpen<T0>(T0 row, char keyA, int keyB) where T0 : RowTag
		{
			row.ClearManualOpenPosition();
		}

		internal static void SetSessionTimesFilter<T0>(T0 row, bool value, System.DateTime now, int keyA, int keyB) where T0 : RowTag
		{
			row.SetSessionTimesFilter(value, now);
		}

		internal static string GetScriptOutputTitle<T0>(T0 indicator, int index, bool withParameters, bool avoidLongNames, char keyA, int keyB) where T0 : brameDor.ScriptedIndicator
		{
			return indicator.GetOutputTitle(index, withParameters, avoidLongNames);
		}

		internal static BarSerie GetBarSeries<T0>(T0 row, int keyA, int keyB) where T0 : RowTag
		{
			return row.GetBars();
		}

		internal static PrinoTec.EasyScript.Alert GetAlert<T0>(T0 alert, int keyA, int keyB) where T0 : DataManagerAlert
		{
			return alert.Script;
		}

		internal static System.Drawing.Point GetCursorPosition(int keyA, int keyB)
		{
			return Cursor.Position;
		}

		internal static void SetColumnHeaderClickBehavior<T0>(T0 panel, ColumnHeaderClickBehavior behavior, int keyA, int keyB) where T0 : GridPanel
		{
			panel.ColumnHeaderClickBehavior = behavior;
		}

		internal static string GetPeriodicityName(Periodicity periodicity, int interval, char keyA, int keyB)
		{
			return ChartSelection.GetPeriodicityTitle(periodicity, interval);
		}
	}

	internal static partial class DataManagerUI2
	{
		internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, int keyA, char keyB) where T0 : SuperGridControl
		{
			grid.ExpandButtonType = type;
		}

		// The order panel's position at the cursor: 107 its left (the X), 108 its top (the Y).
		internal static void SetControlPosition<T0>(T0 control, int value, int keyA, int keyB) where T0 : Control
		{
			switch ((keyA ^ keyB) - 107)
			{
				case 0:
					control.Left = value;
					break;
				case 1:
					control.Top = value;
					break;
			}
		}

		internal static bool IsRowDownloading<T0>(T0 row, int keyA, int keyB) where T0 : RowTag
		{
			return row.IsDownloading;
		}

		internal static void ClearArray<T0>(T0 array, int index, int length, int keyA, int keyB)
		{
			System.Array.Clear((System.Array)(object)array, index, length);
		}

		internal static object GetGridCellAt<T0, T1, T2>(T2 grid, T1 row, T0 columnId, int keyA, int keyB) where T1 : GridRow where T2 : beeUI.beeSuperGrid
		{
			return grid.GetCell(row, columnId);
		}

		internal static void SetAllowDrop<T0>(T0 control, bool value, int keyA, int keyB) where T0 : Control
		{
			control.AllowDrop = value;
		}

		internal static void AddKeyUpHandler<T0>(T0 control, KeyEventHandler handler, int keyA, int keyB) where T0 : Control
		{
			control.KeyUp += handler;
		}

		// Frozen as the grid freezes its first columns: by the panel's FrozenColumnCount (GenericColumnTag.CreateColumns), which
		// leaves GridColumn.Frozen unset; ApplyColumnOrder shows the frozen columns first and hides the others.
		internal static bool IsColumnFrozen<T0>(T0 column, int keyA, int keyB) where T0 : GridColumn
		{
			return column.Frozen || (column.GridPanel != null && column.ColumnIndex < column.GridPanel.FrozenColumnCount);
		}

		internal static void DisposeComponent<T0>(T0 component, int keyA, int keyB) where T0 : System.ComponentModel.IComponent
		{
			component.Dispose();
		}

		internal static void CloseDOM<T0>(T0 form, int keyA, int keyB) where T0 : Form
		{
			form.Close();
		}

		internal static string GetBrokerAccount<T0>(T0 parameters, int keyA, int keyB) where T0 : BrokerOrderParameters
		{
			return parameters.Account;
		}

		internal static object GetGridCellValue<T0>(T0 cell, char keyA, int keyB) where T0 : GridCell
		{
			return cell.Value;
		}

		internal static GridColumn GetGridCellColumn<T0>(T0 cell, char keyA, int keyB) where T0 : GridCell
		{
			return cell.GridColumn;
		}
	}
}

namespace Support
{
	internal sealed partial class SettingsForm
	{
		// The micro chart's second control line: DataManagerUIVirtual.6.cs sets the same style in the same order with DrawControlLine2.
		internal static void SetDrawControlLine<T0>(T0 style, bool value, int keyA, char keyB) where T0 : DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
		{
			style.DrawControlLine2 = value;
		}

		// 75 disposing: each caller returns on it beside the IsDisposed check (literal or frmWatchlistMoneyManagement.IsControlVisible).
		// Cases 76, 77 and 78 (the price box and DOM window checks in DataManagerUI2.GridReload.cs, .GridEvents.cs, .RowLoadClosures.cs, DataManagerUIVirtual.3.cs) are not pinned: they give false like any unknown key (the lead's ruling of 12-14; DataManagerUI2's pieces build).
		internal static bool IsControlReady<T0>(T0 control, int keyA, char keyB) where T0 : Control
		{
			switch ((keyA ^ keyB) - 75)
			{
				case 0:
					return control.Disposing;
				default:
					return false;
			}
		}

		// The alert menu's value for a column (DataManager.GetValueItem holds the others): 122 for Last and Change, 123 for Position.
		internal static veltaNix.ValueItem GetValueItem<T0>(T0 row, char keyA, int keyB) where T0 : RowTag
		{
			switch ((keyA ^ keyB) - 122)
			{
				case 0:
					return row.EnsureLastItem();
				case 1:
					return row.EnsureQuantityItem();
				default:
					return null;
			}
		}

		internal static void SetOpenPosition<T0>(T0 row, double quantity, double averagePrice, int keyA, int keyB) where T0 : RowTag
		{
			row.SetManualOpenPosition(quantity, averagePrice);
		}

		// 59 the body, 60 the header: ShowTooltip puts its header argument in case 60 and its text in case 59.
		internal static void SetTooltipText<T0, T1>(T1 info, T0 text, char keyA, int keyB) where T0 : class where T1 : DevComponents.DotNetBar.SuperTooltipInfo
		{
			switch ((keyA ^ keyB) - 59)
			{
				case 0:
					info.BodyText = (string)(object)text;
					break;
				case 1:
					info.HeaderText = (string)(object)text;
					break;
			}
		}

		internal static void SetRowHeaderVisibility<T0>(T0 title, RowHeaderVisibility visibility, int keyA, int keyB) where T0 : GridTitle
		{
			title.RowHeaderVisibility = visibility;
		}

		internal static IDataFeed GetFeedForSelection<T0>(T0 selection, int keyA, int keyB) where T0 : ChartSelection
		{
			return AvailableDataFeeds.GetByChartSelection(selection);
		}

		internal static void ChangeBars<T0>(T0 row, int count, int keyA, int keyB) where T0 : RowTag
		{
			row.ChangeBarsCount(count);
		}

		internal static void SetReadOnly<T0>(T0 column, bool value, int keyA, int keyB) where T0 : GridColumn
		{
			column.ReadOnly = value;
		}

		internal static void AddMouseMoveHandler<T0>(T0 control, MouseEventHandler handler, int keyA, int keyB) where T0 : Control
		{
			control.MouseMove += handler;
		}

		internal static System.Drawing.Color GetBaseColor(ref MetroColorGeneratorParameters parameters, int keyA, char keyB)
		{
			return parameters.BaseColor;
		}
	}

	internal sealed partial class ChartSelectionForm
	{
		internal static void SetTooltipFont<T0>(T0 tooltip, System.Drawing.Font font, int keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperTooltip
		{
			tooltip.DefaultFont = font;
		}
	}

	internal sealed partial class ProgressForm
	{
		internal static object GetGridColumn<T0>(T0 tag, int keyA, int keyB) where T0 : beeUI.GenericColumnTag
		{
			return tag.GetColum();
		}

		internal static void SetAccountString<T0, T1>(T1 parameters, T0 account, int keyA, int keyB) where T0 : class where T1 : BrokerOrderParameters
		{
			parameters.AccountString = (string)(object)account;
		}

		internal static System.DateTime[] GetDateArray<T0>(T0 bars, int maxBars, int keyA, int keyB) where T0 : BarSerieInterface
		{
			return bars.GetDateAsArray(maxBars);
		}

		internal static void SetSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, int keyA, int keyB) where T0 : GridPanel
		{
			panel.SelectionGranularity = granularity;
		}

		internal static void SetShowTooltipImmediately<T0>(T0 tooltip, bool value, int keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperTooltip
		{
			tooltip.ShowTooltipImmediately = value;
		}

		internal static void AddMouseUpHandler<T0>(T0 control, MouseEventHandler handler, int keyA, int keyB) where T0 : Control
		{
			control.MouseUp += handler;
		}

		internal static string GetRangeBarsPattern<T0>(T0 row, char keyA, char keyB) where T0 : RowTag
		{
			return row.RangeBarsCurrentPattern;
		}

		internal static int GetDefaultRowHeight<T0>(T0 panel, char keyA, int keyB) where T0 : GridPanel
		{
			return panel.DefaultRowHeight;
		}
	}
}

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2
	{
		internal static void SetGridPanelFont<T0, T1>(T1 panel, T0 font, char keyA, int keyB) where T0 : class where T1 : GridPanel
		{
			panel.SetFont((System.Drawing.Font)(object)font);
		}

		internal static string GetAlertName<T0>(T0 alert, int keyA, int keyB) where T0 : PrinoTec.EasyScript.Alert
		{
			return alert.AlertName;
		}

		internal static int CountBarSeries<T0>(T0 bars, int keyA, char keyB) where T0 : BarSerieInterface
		{
			return bars.Count;
		}
	}
}
