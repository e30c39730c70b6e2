/*
 * Serializes a ChartTextStyle to a binary stream behind a leading null marker and reads it back,
 * and also provides thin generic helpers that each perform one property access or call on a combo
 * box, list view, grid element, chart or backtest object. The writer and reader must stay in step:
 * WriteObject passes true to TradeState.WriteFlag for a null style, and ReadObject returns null
 * when OptimizationTimeControl.ReadFlag yields true.
 */
namespace App.ChartSettings
{
	internal static class ChartControlHelpers
	{
		public static void WriteObject(this System.IO.BinaryWriter writer, ChartTextStyle style)
		{
			// With a null writer the call does nothing, so not even the null marker reaches the
			// stream.
			if (writer == null)
			{
				return;
			}
			if (style == null)
			{
				// A true flag stands for a missing style, and no style data follows it.
				TradeState.WriteFlag<System.IO.BinaryWriter>(writer, true, 'ƣ', 'Ǫ');
				return;
			}
			// A false flag comes first, then the style's own data. SaveTo must write exactly what
			// ChartTextStyle.LoadFrom reads back, or every later field in the stream is misread.
			TradeState.WriteFlag<System.IO.BinaryWriter>(writer, false, '-', 'd');
			style.SaveTo(writer);
		}

		public static ChartTextStyle ReadObject(this System.IO.BinaryReader reader)
		{
			if (reader == null)
			{
				// A null reader gives the same result as a stored null style, and nothing is read.
				return null;
			}
			if (OptimizationTimeControl.ReadFlag<System.IO.BinaryReader>(reader, 'ʤ', 'ʧ'))
			{
				return null;
			}
			return ChartTextStyle.LoadFrom(reader);
		}

		[System.Security.SecuritySafeCritical]
		internal static void BeginComboUpdate<TComboBox>(TComboBox comboBox, char key1, int key2) where TComboBox : System.Windows.Forms.ComboBox
		{
			// Redrawing stays suspended until the caller makes the matching EndUpdate call on this
			// combo box.
			comboBox.BeginUpdate();
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetSelectedItem<TComboBox>(TComboBox comboBox, int key1, int key2) where TComboBox : System.Windows.Forms.ComboBox
		{
			return comboBox.SelectedItem;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetElementVisible<TElement>(TElement element, bool visible, char key1, short key2) where TElement : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			element.Visible = visible;
		}

		[System.Security.SecuritySafeCritical]
		internal static StockChartDX.RenkoParameters.BoxSizeMode GetBoxSizeMode<TParameters>(TParameters parameters, int key1, short key2) where TParameters : StockChartDX.RenkoParameters
		{
			return parameters.SizeMode;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDrawOutlines<TParameters>(TParameters parameters, bool drawOutlines, short key1, short key2) where TParameters : StockChartDX.HeikinAshiParameters
		{
			parameters.DrawOutlines = drawOutlines;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDownColor<TChart>(TChart chart, unvell.D2DLib.D2DColor color, short key1, char key2) where TChart : StockChartDX.StockChartControl
		{
			chart.DownColor = color;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.Font GetDrawingFont<TFont>(TFont font, int key1, int key2) where TFont : StockChartDX.ChartFont
		{
			return font.ToFont();
		}

		[System.Security.SecuritySafeCritical]
		internal static bool EndsWithText<TSuffix, TText>(TText text, TSuffix suffix, short key1, char key2) where TSuffix : class where TText : class
		{
			// Both arguments are cast to string, so any other class type throws
			// InvalidCastException. A null text throws NullReferenceException, and a null suffix
			// makes EndsWith throw ArgumentNullException.
			return ((string)(object)text).EndsWith((string)(object)suffix);
		}

		[System.Security.SecuritySafeCritical]
		internal static void EndListUpdate<TListView>(TListView listView, int key1, int key2) where TListView : System.Windows.Forms.ListView
		{
			// This resumes drawing only after an earlier BeginUpdate on the same list view.
			listView.EndUpdate();
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetPercent<TArgs>(TArgs args, short key1, short key2) where TArgs : PrinoTec.EasyScript.BacktestProgressEventArgs
		{
			return args.Percent;
		}

		[System.Security.SecuritySafeCritical]
		internal static nint GetHandle<TControl>(TControl control, char key1, int key2) where TControl : System.Windows.Forms.Control
		{
			// Reading Handle creates the control's native window if it does not exist yet.
			return control.Handle;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDialogResult<TButton>(TButton button, System.Windows.Forms.DialogResult result, int key1, char key2) where TButton : DevComponents.DotNetBar.ButtonX
		{
			button.DialogResult = result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetFrameColor<TColor, TFrame>(TFrame frame, TColor color, int key1, short key2) where TColor : DevComponents.Instrumentation.GradientFillColor where TFrame : DevComponents.Instrumentation.GaugeFrame
		{
			frame.FrameColor = color;
		}
	}
}
