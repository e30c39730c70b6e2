// Proxy members the watchlist grid (DataManagerUI2 pieces) calls that no file holds, written from their calls: each has
// one selector value at all its call sites (the trailing char/int arguments are obfuscation and are ignored).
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
		internal static bool IsControlVisible<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			return control.Visible;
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
	}

	internal static partial class frmWatchlistLoadFromPortfolio
	{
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
		internal static void SetAllowDrop<T0>(T0 control, bool value, int keyA, int keyB) where T0 : Control
		{
			control.AllowDrop = value;
		}

		internal static void AddKeyUpHandler<T0>(T0 control, KeyEventHandler handler, int keyA, int keyB) where T0 : Control
		{
			control.KeyUp += handler;
		}

		internal static bool IsColumnFrozen<T0>(T0 column, int keyA, int keyB) where T0 : GridColumn
		{
			return column.Frozen;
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
	}
}

namespace Support
{
	internal sealed partial class SettingsForm
	{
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
	}
}

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2
	{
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
