/*
 * Converts chart periodicity settings into a TimeFrame, builds a time-ordered Serie from a bar
 * source, and offers thin helpers that set or read one property on grid, input, chart, calendar
 * and color objects. BuildSerie first derives the TimeFrame through the ChartSelection overload of
 * ToTimeFrame, then keys every bar by its time and hands the sorted bars to the Serie.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using StockChartDX;
using unvell.D2DLib;
using fenviLin;
using beeUI;
using DataFeed;

namespace App.PriceStyles;

internal static class ChartHelpers
{
	/// <summary>
	/// Groups a form's chart host, toolbar host, component container, panel and tab objects;
	/// nothing in this class sets them.
	/// </summary>
	internal sealed class FormControls
	{
		internal TpoParametersForm ChartHost;

		internal TpoStyleEditor ToolbarHost;

		internal System.ComponentModel.IContainer Components;

		internal PanelEx ContentPanel;

		internal SuperTabControlPanel TabPanel;

		internal SuperTabItem TabItem;
	}

	public static TimeFrame ToTimeFrame(this ChartSelection selection)
	{
		// Minute intervals cast directly, and hourly ones are multiplied by 60, so an hourly
		// interval of 4 gives TimeFrame value 240; daily, weekly and monthly map to fixed members,
		// and anything else to UNKNOWN.
		return selection.Periodicity switch
		{
			Periodicity.MINUTE => (TimeFrame)selection.Interval, 
			Periodicity.HOURLY => (TimeFrame)(selection.Interval * 60), 
			Periodicity.DAILY => TimeFrame.DAY, 
			Periodicity.WEEKLY => TimeFrame.WEEK, 
			Periodicity.MONTHLY => TimeFrame.MONTH, 
			_ => TimeFrame.UNKNOWN, 
		};
	}

	public static TimeFrame ToTimeFrame(this PeriodicityPair pair)
	{
		// Same mapping as the ChartSelection overload, reading the count from PeriodicityN.
		return pair.PeriodicityE switch
		{
			Periodicity.MINUTE => (TimeFrame)(int)pair.PeriodicityN, 
			Periodicity.HOURLY => (TimeFrame)(pair.PeriodicityN * 60), 
			Periodicity.DAILY => TimeFrame.DAY, 
			Periodicity.WEEKLY => TimeFrame.WEEK, 
			Periodicity.MONTHLY => TimeFrame.MONTH, 
			_ => TimeFrame.UNKNOWN, 
		};
	}

	public static Serie BuildSerie(this BarSerieInterface bars, ChartSelection selection)
	{
		TimeFrame timeFrame = selection.ToTimeFrame();
		// Keying by time hands the Serie its bars in time order whatever the source order.
		SortedList<DateTime, Bar> sortedList = new SortedList<DateTime, Bar>();
		int num = bars.BarCount();
		for (int i = 0; i < num; i++)
		{
			object obj = bars[i];
			DateTime key = ((BarInterface)obj).Time();
			bool flag = false;
			// Duplicate times are pushed forward 10 ms until unique, so three bars at 09:30:00 get
			// .000, .010 and .020; without this SortedList.Add throws on the repeated key.
			while (sortedList.ContainsKey(key))
			{
				key = key.AddMilliseconds(10.0);
				flag = true;
			}
			// The shifted time is written back so the source bar matches its key.
			if (flag)
			{
				((BarInterface)obj).SetTime(key);
			}
			sortedList.Add(key, new Bar((BarInterface)obj));
		}
		return new Serie(selection.SymbolSelection.Symbol, selection.SymbolSelection.Name, selection.SymbolSelection.Symbol, sortedList, timeFrame);
	}

	internal static void SetColumnDisplayIndex<T>(T column, int displayIndex, char key1, char key2) where T : GridColumn
	{
		column.DisplayIndex = displayIndex;
	}

	internal static void SetAutoSetIncrement<T>(T input, bool value, short key1, short key2) where T : beeDoubleInput
	{
		input.AutoSetIncrement = value;
	}

	internal static SuperTabLinearGradientColorTable GetLinearGradientTable<T>(T colorTable, short key1, short key2) where T : SuperTabColorTable
	{
		return colorTable.Background as SuperTabLinearGradientColorTable;
	}

	internal static D2DColor GetUpColor<T>(T parameters, int key1, char key2) where T : KagiParameters
	{
		return parameters.UpColor;
	}

	/// <summary>
	/// Both chart flags receive the same value.
	/// </summary>
	internal static void ConfigureChart<T>(T chart, bool value, short key1, int key2) where T : StockChartControl
	{
		chart.ShowIndicatorsLongNames = value;
		chart.AlwaysShowLastTick = value;
	}

	internal static Color GetPaleGreenColor(char key1, int key2)
	{
		return Color.PaleGreen;
	}

	internal static bool HasStandardStyle(PriceStyleEnum style, short key1, int key2)
	{
		return style.IsStandard();
	}

	internal static Graphics GraphicsFromHandle(IntPtr handle, short key1, short key2)
	{
		return Graphics.FromHwnd(handle);
	}

	internal static int GetMinuteValue(ref DateTime value, char key1, char key2)
	{
		return value.Minute;
	}

	internal static void SetDisplayMonth<T>(T calendar, DateTime month, char key1, int key2) where T : MonthCalendarItem
	{
		calendar.DisplayMonth = month;
	}
}
