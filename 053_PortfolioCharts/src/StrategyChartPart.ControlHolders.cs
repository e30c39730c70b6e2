/*
 * Static one-line helpers that forward to file, grid, button, panel, string and security members,
 * so callers reach them through a single call each. Two nested holder classes group control
 * references as plain fields with no behaviour of their own; every field stays null until other
 * code assigns it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class StrategyChartPart : AbstractPartControl
	{
		/// <summary>
		/// Reads the whole file into memory in one call and throws if the path is missing or
		/// unreadable.
		/// </summary>
		internal static string ReadFileText(string path)
		{
			return File.ReadAllText(path);
		}

		internal static StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo(StrategyContext context)
		{
			return context.MonetaryExchangeInfo;
		}

		/// <summary>
		/// The `as` cast yields null when the cell is not a GridCell, so callers must check for
		/// null instead of expecting an exception.
		/// </summary>
		internal static GridCell GetGridCell(beeSuperGrid grid, GridRow row, object column)
		{
			return grid.GetCell(row, column) as GridCell;
		}

		internal static bool GetBoolGridCell(beeSuperGrid grid, GridRow row, object column, bool defaultValue)
		{
			return grid.HasCellValue(row, column, defaultValue);
		}

		internal static void SetButtonDialogResult(ButtonX button, DialogResult result)
		{
			button.DialogResult = result;
		}

		internal static void SetVirtualRowHeight(GridPanel panel, int height)
		{
			panel.VirtualRowHeight = height;
		}

		/// <summary>
		/// Returns -1 when the character is absent; a null text throws because IndexOf is an
		/// instance call.
		/// </summary>
		internal static int FindCharIndex(string text, char value)
		{
			return text.IndexOf(value);
		}

		internal static int GetPriceDecimalDigits(Security security)
		{
			return security.PriceDecimalDigits;
		}

		/// <summary>
		/// With SearchOption.AllDirectories every subfolder is searched; the full array is built
		/// before returning and its order is not guaranteed.
		/// </summary>
		internal static string[] GetFilePaths(string directory, string searchPattern, SearchOption searchOption)
		{
			return Directory.GetFiles(directory, searchPattern, searchOption);
		}

		internal sealed class ColorLayoutControls
		{
			internal beeTableLayoutPanel layoutPanel;
			internal Label label1;
			internal Label label2;
			internal Label label3;
			internal Label label4;
			internal Label label5;
			internal Label label6;
			internal PanelEx panel;
			internal ColorPickerButton colorPicker1;
			internal ColorPickerButton colorPicker2;
			internal ColorPickerButton colorPicker3;
			internal ColorPickerButton colorPicker4;
			internal ColorPickerButton colorPicker5;
			internal ColorPickerButton colorPicker6;
			internal ColorPickerButton colorPicker7;

			internal ColorLayoutControls()
			{
			}
		}

		/// <summary>
		/// The components container is one of these fields, and is also left null by the empty
		/// constructor.
		/// </summary>
		internal sealed class ControlComponents
		{
			internal IContainer components;
			internal Label label1;
			internal Label label2;
			internal Label label3;
			internal Label label4;
			internal Label label5;
			internal Label label6;
			internal Label label7;
			internal ColorPickerButton colorPicker1;
			internal ColorPickerButton colorPicker2;
			internal ColorPickerButton colorPicker3;

			internal ControlComponents()
			{
			}
		}
	}
}
