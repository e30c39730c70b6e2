using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using DevComponents.DotNetBar;

namespace Charting;

internal sealed class TradeParams
{
	public double StopLoss;

	public double TakeProfit;

	public List<string> Notes = new List<string>();

	public jallaLix.ExpertAdvisor.BuyOrSell Side = jallaLix.ExpertAdvisor.BuyOrSell.None;

	internal static double ComputeCommission<T>(T settings, double entryValue, double exitValue, double quantity, double whatif_InvestedCapital, short key1, char key2) where T : calneVo.StrategySettings
	{
		return settings.CalculateBrokerCosts(entryValue, exitValue, quantity, whatif_InvestedCapital);
	}

	internal static string FormatValue<T>(ref Guid guid, T format, int key1, int key2) where T : class
	{
		return guid.ToString((string)(object)format);
	}

	internal static void SetRowCount<T>(T panel, int rowCount, short key1, int key2) where T : TableLayoutPanel
	{
		panel.RowCount = rowCount;
	}

	internal static bool ReadAutoOptimize<T>(T param, short key1, char key2) where T : beeScripts.Param
	{
		return param.ISAutoOttimizzante;
	}

	internal static void AddItems<T>(T items, BaseItem[] range, int key1, char key2) where T : SubItemsCollection
	{
		items.AddRange(range);
	}

	internal static void SetDontShowAgain<T>(T form, bool value, int key1, char key2) where T : jallaLix.frmSignalNotification
	{
		form.SetCheckDontShowAgain(value);
	}

	internal static string ReadChartText<T, TChart>(TChart chart, T objectName, int key1, char key2) where T : class where TChart : AxStockChartX
	{
		return chart.get_ObjectText((string)(object)objectName);
	}

	internal static string Slice<T>(T text, int start, int length, short key1, short key2) where T : class
	{
		return ((string)(object)text).Substring(start, length);
	}

	internal static string JoinText<T, TFirst>(TFirst first, T second, char key1, char key2) where T : class where TFirst : class
	{
		return string.Concat((string)(object)first, (string)(object)second);
	}

	internal static bool GuidsEqual(Guid first, Guid second, int key1, short key2)
	{
		return first == second;
	}

	internal static string FormatText<T>(T format, object[] args, int key1, short key2) where T : class
	{
		return string.Format((string)(object)format, args);
	}

	internal static void SetFormattingEnabled<T>(T control, bool enabled, int key1, short key2) where T : ListControl
	{
		control.FormattingEnabled = enabled;
	}

	internal static void AddToolItems<T>(T items, ToolStripItem[] range, char key1, char key2) where T : ToolStripItemCollection
	{
		items.AddRange(range);
	}

	internal static void SetMultiSelect<T>(T listView, bool multiSelect, char key1, int key2) where T : ListView
	{
		listView.MultiSelect = multiSelect;
	}

	internal static Font GetFont<T>(T control, char key1, int key2) where T : Control
	{
		return control.Font;
	}

	internal static void SetItemName<T, TItem>(TItem item, T name, char key1, char key2) where T : class where TItem : BaseItem
	{
		item.Name = (string)(object)name;
	}

	internal static Graphics GetGraphics(nint handle, char key1, short key2)
	{
		return Graphics.FromHwnd(handle);
	}

	internal static string ShowSaveDialog<TSecond, TFirst, TThird>(TFirst title, TSecond filter, TThird fileName, int key1, char key2) where TSecond : class where TFirst : class where TThird : class
	{
		return (object)beeUI.Globals.SaveDialog((string)(object)title, (string)(object)filter, (string)(object)fileName) as string;
	}

	internal static void SetBorderWidth<T>(T fill, int width, int key1, int key2) where T : DevComponents.Instrumentation.GradientFillColor
	{
		fill.BorderWidth = width;
	}

	internal static void SetColor1<T>(T fill, Color color, char key1, char key2) where T : DevComponents.Instrumentation.GradientFillColor
	{
		fill.Color1 = color;
	}

	internal static void SetNeedleStyle<T>(T pointer, DevComponents.Instrumentation.NeedlePointerStyle style, char key1, short key2) where T : DevComponents.Instrumentation.GaugePointer
	{
		pointer.NeedleStyle = style;
	}
}
