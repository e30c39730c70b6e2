/*
 * Holds a set of chart display settings as public fields, alongside static helpers that each
 * forward one call to a chart control, combo box, TPO parameter set, validator, editor, style or
 * save dialog. Every helper runs its call only when its two key arguments, XORed and reduced by a
 * fixed constant, give zero; otherwise it returns a fallback or does nothing. The helpers share no
 * state with each other or with the fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.PriceStyles
{
	internal sealed class ChartStyleSnapshot
	{
		public StockChartDX.ChartFont Font;

		public bool IsGridVisible;

		public bool IsVolumeVisible;

		public bool IsLegendVisible;

		public bool IsTitleVisible;

		public Color GridColor;

		public Color BackgroundColor;

		public Color ForegroundColor;

		public Color AxisColor;

		public bool IsAxisLabelsVisible;

		public bool IsCrosshairVisible;

		public bool IsLogScale;

		public Color HighlightColor;

		public lorreRia.ChartPriceElement PriceElement;

		public int LineWidth;

		public StockChartDX.YAxisScaleType YAxisScale;

		public bool IsPriceLabelVisible;

		public bool IsTimeLabelVisible;

		public bool IsNavigatorVisible;

		public bool IsAutoScaleEnabled;

		public bool IsZoomEnabled;

		public bool IsScrollEnabled;

		public bool IsCursorEnabled;

		/// <summary>
		/// Returns the selected item only when key1 XOR key2 is 24, for example 16 and 8; any other
		/// pair yields null.
		/// </summary>
		internal static object GetSelectedItemValue<T0>(T0 comboBox, int key1, short key2) where T0 : ComboBox
		{
			if ((key1 ^ key2) - 24 != 0)
			{
				return null;
			}
			return comboBox.SelectedItem;
		}

		internal static bool GetTpoBoolean<T0>(T0 parameters, char key1, char key2) where T0 : StockChartDX.TPOParameters
		{
			// The XOR of the keys minus 63 chooses the flag: an XOR of 63 reads
			// IsReferenceLinePriceLabelsVisible, 64 reads IsYZABCEnabled, and any other value
			// gives false.
			switch ((key2 ^ key1) - 63)
			{
				case 0:
					return parameters.IsReferenceLinePriceLabelsVisible;
				case 1:
					return parameters.IsYZABCEnabled;
				default:
					return false;
			}
		}

		internal static int GetTpoTimeFrame<T0>(T0 parameters, int key1, short key2) where T0 : StockChartDX.TPOParameters
		{
			if ((key1 ^ key2) - 60 != 0)
			{
				// A key mismatch yields 5 instead of the parameters' own time frame.
				return 5;
			}
			return parameters.TpoTimeFrame;
		}

		internal static string GetDisplayText(StockChartDX.TradesAndVolumesTotalCandleDisplayItem item, short key1, char key2)
		{
			if ((key1 ^ key2) - 70 != 0)
			{
				return null;
			}
			// Returns null on a key mismatch, so callers must handle a missing text.
			return StockChartDX.TradesAndVolumesTotalCandleDisplayItemExtensions.AsText(item);
		}

		internal static void RemoveChartObject<T0, T1>(T0 chart, StockChartDX.ObjectType objectType, T1 name, short key1, char key2)
			where T0 : StockChartDX.StockChartControl
			where T1 : class
		{
			if ((key2 ^ key1) - 35 != 0)
			{
				return;
			}
			// The name goes through object to string, so a non-null T1 that is not a string throws
			// InvalidCastException.
			chart.RemoveObject(objectType, (string)(object)name);
		}

		internal static int GetSpecificUserId<T0>(T0 validator, char key1, int key2) where T0 : PrinoTec.EasyScript.Validator
		{
			if ((key2 ^ key1) - 90 != 0)
			{
				// On a key mismatch the second key itself is returned in place of the validator's
				// user id.
				return key2;
			}
			return validator.SpecificUserID;
		}

		internal static void SetDataFeedName<T0, T1>(T1 chart, T0 name, short key1, short key2)
			where T0 : class
			where T1 : StockChartDX.StockChartControl
		{
			if ((key2 ^ key1) - 4 != 0)
			{
				return;
			}
			chart.DisplayDataFeedName = (string)(object)name;
		}

		internal static object GetControlTag<T0>(T0 control, int key1, short key2) where T0 : Control
		{
			if ((key2 ^ key1) - 64 != 0)
			{
				return null;
			}
			return control.Tag;
		}

		internal static void BringEditorToFront<T0>(T0 editor, int key1, char key2) where T0 : jallaLix.frmEditor
		{
			if ((key2 ^ key1) - 45 != 0)
			{
				return;
			}
			editor.BringToFront();
		}

		internal static void SetBorderTop<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType borderType, short key1, char key2)
			where T0 : DevComponents.DotNetBar.ElementStyle
		{
			if ((key2 ^ key1) - 35 != 0)
			{
				return;
			}
			style.BorderTop = borderType;
		}

		internal static void ApplyChartSelection<T0, T1>(T1 historyParameters, T0 selection, char key1, char key2)
			where T0 : DataFeed.ChartSelection
			where T1 : DataFeed.CtlHistoryParameters
		{
			if ((key2 ^ key1) - 1 != 0)
			{
				return;
			}
			// Runs only when the two keys differ in exactly the lowest bit, since their XOR must
			// be 1.
			historyParameters.ApplyParameters(selection);
		}

		internal static string SaveWithDialog<T0, T1, T2>(T2 first, T0 second, T1 third, char key1, char key2)
			where T0 : class
			where T1 : class
			where T2 : class
		{
			if ((key1 ^ key2) - 66 != 0)
			{
				return null;
			}
			// All three arguments are cast to string through object, and a key mismatch returns
			// null without opening the dialog.
			return (string)(object)beeUI.Globals.SaveDialog((string)(object)first, (string)(object)second, (string)(object)third);
		}
	}
}
