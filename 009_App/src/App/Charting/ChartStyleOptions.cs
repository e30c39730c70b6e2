/*
 * Keeps chart display settings as public fields and provides static helpers that mostly pass one
 * value to or from a chart, order, form or editor object. The fields carry no validation, and the
 * helpers keep no state of their own, so they can be called in any order. A nested class groups
 * the controls of a line-on-close editor.
 */
using System;
namespace App.Charting
{
	internal sealed class ChartStyleOptions
	{
		public StockChartDX.ChartFont ChartFont;
		public bool ShowLegend;
		public bool ShowVolume;
		public bool ShowAxis;
		public bool ShowGridLines;
		public System.Drawing.Color BackgroundColor;
		public System.Drawing.Color ForegroundColor;
		public System.Drawing.Color GridColor;
		public System.Drawing.Color BorderColor;
		public bool UseAutoScale;
		public bool ShowLabels;
		public bool ShowTitle;
		public System.Drawing.Color TextColor;
		public lorreRia.ChartPriceElement PriceElement;
		public int BarWidth;
		public StockChartDX.YAxisScaleType YAxisScale;
		public bool LogScale;
		public bool ShowCrosshair;
		public bool AntiAlias;
		public bool EnableTooltip;
		public bool EnableZoom;
		public bool EnablePan;
		public bool EnableSnap;
		/// <summary>
		/// Leaves every field at its default: booleans false, BarWidth 0, colors Color.Empty, enums
		/// at their zero value and references null, so callers must set each value they rely on.
		/// </summary>
		public ChartStyleOptions()
		{
		}
		/// <summary>
		/// The text is cast through object to string, so a T1 other than string throws
		/// InvalidCastException, while null text makes float.TryParse return false and set value to
		/// 0.
		/// </summary>
		internal static bool TryParseNumber<T0, T1>(T1 text, System.Globalization.NumberStyles styles, T0 provider, ref float value, char guard, int salt) where T0 : IFormatProvider where T1 : class
		{
			return float.TryParse((string)(object)text, styles, provider, out value);
		}
		internal static void ApplyKagiBoxSize<T0>(T0 parameters, double boxSize, char guard, short salt) where T0 : StockChartDX.KagiParameters
		{
			parameters.PointsBoxSize = boxSize;
		}
		internal static int GetImbalanceConsecutive<T0>(T0 parameters, int salt, char guard) where T0 : StockChartDX.CandlesImbalanceParameters
		{
			return parameters.SupportResistanteConsecutiveImbalance;
		}
		internal static long DecrementLong<T0>(T0 counter, int salt, char guard) where T0 : calneVo.ThreadSafeLong
		{
			return counter.Decrement();
		}
		/// <summary>
		/// Size is a struct, so the caller gets a copy, and changing it does not resize the
		/// control.
		/// </summary>
		internal static System.Drawing.Size GetClientSize<T0>(T0 control, short salt, char guard) where T0 : System.Windows.Forms.Control
		{
			return control.ClientSize;
		}
		internal static double GetRequestQuantity<T0>(T0 order, char guard, short salt) where T0 : DataFeed.RealMarketOrder
		{
			return order.RequestQuantity;
		}
		internal static void EditExpert<T0, T1>(T1 form, T0 expert, short salt, char guard) where T0 : jallaLix.ExpertAdvisor where T1 : jallaLix.frmExpertProperties
		{
			form.Edit(expert);
		}
		internal static void SetRibbonLabels<T0, T1>(T0 localization, T1 text, char guard, int salt) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
		{
			// The text goes to the quick-access customize label only when guard XOR salt equals
			// 70, for example guard 70 with salt 0; any other pair, such as 70 and 1 giving 71,
			// sets the minimize text instead.
			if ((guard ^ salt) - 69 == 1)
			{
				((DevComponents.DotNetBar.RibbonLocalization)localization).QatCustomizeMenuLabel = (string)(object)text;
			}
			else
			{
				((DevComponents.DotNetBar.RibbonLocalization)localization).MinimizeRibbonText = (string)(object)text;
			}
		}
		internal static bool GetLockUpdate<T0>(T0 input, int salt, int guard) where T0 : DevComponents.Editors.NumericInputBase
		{
			return ((DevComponents.Editors.NumericInputBase)input).LockUpdateChecked;
		}
		/// <summary>
		/// Whoever builds the editor assigns these fields; after construction each one is null.
		/// </summary>
		internal sealed class LineOnCloseEditorControls
		{
			internal StockChartDX.PriceStyles.Settings.LineOnCloseParameters LineOnCloseParams;
			internal DevComponents.DotNetBar.PanelEx HostPanel;
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Label ValueLabel;
			internal DevComponents.DotNetBar.ColorPickerButton ForeColorButton;
			internal DevComponents.DotNetBar.ColorPickerButton BackColorButton;
			internal DevComponents.Editors.IntegerInput WidthInput;
			internal LineOnCloseEditorControls()
			{
			}
		}

		/// <summary>String decoder callers name in this class; its table is not in the source, so it returns no text.</summary>
		internal static string DecodeString(int id, int length, char key)
		{
			return string.Empty;
		}
	}
}
