/*
 * Holds static helpers for the UI, streams and threading. ConfigureGridPanel gives a SuperGrid
 * panel two read-only columns and a fixed tree layout. The other methods each wrap one framework
 * property or call, and the key arguments matter only where a method compares them. Two nested
 * classes carry column data.
 */
using DevComponents.DotNetBar.SuperGrid;
using SaxoBank.Resources.Controls.AccountDetails;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Streaming
{
	internal sealed class GridPanelConfigurator
	{
		/// <summary>
		/// The runtime runs this before the first use of any static member, so
		/// RegisterResourceResolver is always called before ConfigureGridPanel reads header texts.
		/// </summary>
		static GridPanelConfigurator()
		{
			TradeRecord.RegisterResourceResolver();
		}

		public static void ConfigureGridPanel(GridPanel g)
		{
			// A null panel is skipped without error.
			if (g == null)
			{
				return;
			}
			GridColumn gColName = new GridColumn();
			gColName.AllowEdit = false;
			// The first column takes whatever width is left, while the second sizes itself to its
			// content.
			gColName.AutoSizeMode = ColumnAutoSizeMode.Fill;
			gColName.HeaderText = CtlAccountBalance.LookupText();
			gColName.Name = NotBookedDetailPanel.DecodeString(null, 7, 7, 226540379);
			gColName.Visible = true;
			GridColumn gColValue = new GridColumn();
			gColValue.AllowEdit = false;
			gColValue.AutoSizeMode = ColumnAutoSizeMode.AllCells;
			gColValue.HeaderText = CtlAccountBalance.LookupFallbackText();
			gColValue.Name = AccountSelector.DecodeString(11, 4, 985543395, 3);
			gColValue.Visible = true;
			// The columns are added in this order, so the name column sits at index 0 and the
			// value column at index 1.
			g.Columns.Add(gColName);
			g.Columns.Add(gColValue);
			g.ShowRowHeaders = false;
			((GridContainer)g).ShowTreeButton = true;
			g.ShowTreeButtons = true;
			g.ShowTreeLines = true;
			g.AllowEdit = false;
			((GridContainer)g).ReadOnly = true;
			g.MultiSelect = false;
		}

		internal static void SetDisabledBackColor<T0>(T0 panel, Color color, char key1, int key2) where T0 : DevComponents.DotNetBar.PanelEx
		{
			panel.DisabledBackColor = color;
		}

		internal static void SetEditOptions<T0>(T0 panel, bool value, short key1, short key2) where T0 : GridPanel
		{
			// This branches on the XOR of the keys. For example, 80 ^ 3 is 83, and 83 minus 82 is
			// 1, so row-header resizing is set; any other pair sets AllowEdit instead.
			if ((key1 ^ key2) - 82 == 1)
			{
				panel.AllowRowHeaderResize = value;
			}
			else
			{
				panel.AllowEdit = value;
			}
		}

		internal static double RoundOrAbsolute(double value, int key1, int key2)
		{
			// When the XOR of the keys is 40 (for example 41 ^ 1), this returns the absolute
			// value. Otherwise Math.Round uses banker's rounding, so 2.5 gives 2.
			if ((key1 ^ key2) - 39 == 1)
			{
				return Math.Abs(value);
			}
			return Math.Round(value);
		}

		internal static void SetHotTrackingStyle<T0>(T0 button, DevComponents.DotNetBar.eHotTrackingStyle style, int key1, short key2) where T0 : DevComponents.DotNetBar.ButtonX
		{
			button.HotTrackingStyle = style;
		}

		internal static int GetControlTop<T0>(T0 control, short key1, char key2) where T0 : System.Windows.Forms.Control
		{
			return control.Top;
		}

		internal static Color GetDefaultColor(short key1, short key2)
		{
			// An XOR of 113 gives Transparent and 114 gives SystemColors.Control; any other value
			// gives the empty default Color.
			switch ((key1 ^ key2) - 113)
			{
				case 0:
					return Color.Transparent;
				case 1:
					return SystemColors.Control;
				default:
					return default(Color);
			}
		}

		internal static void SetAutoEllipsis<T0>(T0 label, bool value, char key1, int key2) where T0 : System.Windows.Forms.Label
		{
			label.AutoEllipsis = value;
		}

		internal static void ProcessPendingEvents(char key1, short key2)
		{
			// This handles queued window messages inside the current call, so event handlers may
			// run again before it returns.
			System.Windows.Forms.Application.DoEvents();
		}

		internal static bool GetThreadSafeValue<T0>(T0 flag, int key1, char key2) where T0 : calneVo.ThreadSafeBool
		{
			return flag.Value;
		}

		internal static void BeginTreeUpdate<T0>(T0 tree, int key1, char key2) where T0 : DevComponents.AdvTree.AdvTree
		{
			tree.BeginUpdate();
		}

		internal static DevComponents.DotNetBar.ElementStyle GetBorderStyle<T0>(T0 textBox, short key1, char key2) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
		{
			return textBox.Border;
		}

		internal static bool AreDifferentAssemblies<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : System.Reflection.Assembly where T1 : System.Reflection.Assembly
		{
			// This uses Assembly's inequality operator, so two null arguments give false.
			return first != second;
		}

		internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, short key2) where T0 : System.IO.Stream
		{
			stream.Write(buffer, offset, count);
		}

		internal static int DecimalToInt(decimal value, char key1, char key2)
		{
			// The cast truncates toward zero, so 2.9m gives 2 and -2.9m gives -2; values outside
			// the int range throw OverflowException.
			return (int)value;
		}

		internal static void ReleaseLock<T0>(T0 lockObject, char key1, short key2)
		{
			// This throws SynchronizationLockException if the calling thread does not hold the
			// lock on this object.
			System.Threading.Monitor.Exit(lockObject);
		}

		internal static string ToBase64Text(byte[] data, char key1, char key2)
		{
			return Convert.ToBase64String(data);
		}

		internal static void WriteInt<T0>(T0 writer, int value, short key1, short key2) where T0 : System.IO.BinaryWriter
		{
			// BinaryWriter writes the int as four bytes, least significant first.
			writer.Write(value);
		}

		internal static int GetRectangleLeft(ref Rectangle rect, int key1, char key2)
		{
			return rect.Left;
		}

		internal static string GetChartTitle<T0>(T0 chart, short key1, int key2) where T0 : DataFeed.ChartSelection
		{
			return chart.GetTitle();
		}

		internal static bool IsInfiniteValue(double value, int key1, int key2)
		{
			// NaN gives false, because only positive or negative infinity counts.
			return double.IsInfinity(value);
		}

		internal static void ShowProgress<T0>(T0 form, short key1, short key2) where T0 : beeUI.frmProgress
		{
			form.Show();
		}

		internal static char[] GetInvalidPathCharacters(short key1, short key2)
		{
			return System.IO.Path.GetInvalidPathChars();
		}

		internal static string ConcatThree<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, char key2) where T0 : class where T1 : class where T2 : class
		{
			// Each argument must be a string or null; null adds nothing, and any other type throws
			// InvalidCastException.
			return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
		}

		internal sealed class ColumnSettings
		{
			internal int Count;
			/// <summary>
			/// Because Index is nullable, a null value stays distinct from index 0.
			/// </summary>
			internal int? Index;
			internal string Title;
			internal bool IsEnabled;
		}

		internal sealed class ColumnGroup
		{
			internal List<OrderDraft> Items;
			internal int? Position;
			internal string Label;
		}
	}
}
