// Obfuscation proxy classes of dalmeRel.Resources that no file holds, written from their calls: each member does what
// its name and arguments say; the trailing char/int/short arguments are obfuscation and are ignored.
// The string decoders among them read a table that is not in the source and return no text.
using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel.Resources
{
	internal static partial class DataManagerUI2
	{
		// The mini chart's chart and its colour, held apart from ControlHelpers (as it uses them).
		internal sealed class ChartStyleHolder
		{
			internal System.Windows.Forms.DataVisualization.Charting.Chart Chart;
			internal System.Drawing.Color BackColor;
		}

		internal static void ConfigureGridPanel<T0>(T0 panel, bool value, char keyA, short keyB) where T0 : GridPanel
		{
			panel.AllowEdit = value;
		}

		internal static void SetControlText<T0, T1>(T1 control, T0 text, int keyA, char keyB) where T0 : class where T1 : Control
		{
			control.Text = (string)(object)text;
		}

		internal static void SetGridCellValue<T0, T1>(T1 cell, T0 value, int keyA, char keyB) where T1 : GridCell
		{
			cell.Value = value;
		}

		internal static void CloseForm<T0>(T0 form, char keyA, int keyB) where T0 : Form
		{
			form.Close();
		}
	}

	internal static partial class ctlChart
	{
		internal static string FormatString<T0, T1>(T0 format, T1 arg, int keyA, char keyB) where T0 : class
		{
			return string.Format((string)(object)format, arg);
		}

		internal static beeScripts.ScriptBase FindIndicator<T0>(T0 name, ref string path, int keyA, int keyB) where T0 : class
		{
			return jallaLix.EditorFileList.GetIndicator((string)(object)name, out path);
		}
	}

	internal static partial class frmWatchlistLoadFromPortfolio
	{
		// The portfolio load dialog's controls, held apart from the form (as PortfolioLoadForm uses them).
		internal sealed class LoadFromPortfolioControls
		{
			internal System.ComponentModel.IContainer Components;
			internal beeUI.beeTableLayoutPanel MainLayoutPanel;
			internal beeUI.beeSuperGrid SuperGrid;
			internal DevComponents.DotNetBar.ButtonX OkButton;
			internal DevComponents.DotNetBar.ButtonX CancelButton;
		}

		internal static int ComputeLuminanceIndex(System.Drawing.Color color, int keyA, int keyB)
		{
			return calneVo.Extensions.Luminance(color);
		}

		// The callers show a caption only for a given name and leave OK without one: a null-or-empty test.
		internal static bool CheckPathValid<T0>(T0 text, char keyA, int keyB) where T0 : class
		{
			return string.IsNullOrEmpty((string)(object)text);
		}

		internal static object GetCollectionEnumerator<T0>(T0 collection, int keyA, int keyB) where T0 : IEnumerable
		{
			return collection.GetEnumerator();
		}

		internal static bool GetShowInWatchlist<T0>(T0 output, int keyA, int keyB) where T0 : beeScripts.TIndicatorOutput
		{
			return output.ShowInWatchlist;
		}

		internal static void SetDefaultIndicatorColor<T0>(T0 output, System.Drawing.Color color, char keyA, char keyB) where T0 : beeScripts.TIndicatorOutput
		{
			output.DefaultColor = color;
		}
	}

	internal static partial class frmWatchlistMoneyManagement
	{
		// The chart selection dialog's frame controls, held apart from the form (ChartSelectionForm.dialogParts).
		internal sealed class ControlHolder
		{
			internal DevComponents.DotNetBar.PanelEx panelEx;
			internal DevComponents.DotNetBar.ButtonX buttonX;
			internal DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
		}

		internal static void ApplyAmbientSettings<T0, T1>(T0 manager, T1 control, DevComponents.DotNetBar.eAmbientSettings settings, int keyA, int keyB) where T0 : DevComponents.DotNetBar.StyleManagerAmbient where T1 : System.Windows.Forms.Control
		{
			manager.SetEnableAmbientSettings(control, settings);
		}

		internal static GridCellCollection GetGridCells<T0>(T0 row, int keyA, char keyB) where T0 : GridRow
		{
			return row.Cells;
		}

		internal static string DecodeResourceString(Type type, int a, int b)
		{
			return string.Empty;
		}

		internal static string GetScriptOutputName<T0>(T0 indicator, int index, bool forChart, bool avoidLongNames, char keyA, int keyB) where T0 : brameDor.ScriptedIndicator
		{
			return indicator.GetOutputName(index, forChart, avoidLongNames);
		}
	}

	internal static partial class frmDataManagerIndicatorParameters2
	{
		internal static string GetResourceString()
		{
			return string.Empty;
		}
	}
}
