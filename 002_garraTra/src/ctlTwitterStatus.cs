/*
 * Static helpers on the control, each forwarding one call to a framework or DevComponents member
 * and returning its result. The trailing char, short or int arguments are ignored by every helper
 * except ResetControlLayout, where they pick which layout call runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using TweetSharp;
using System.IO;

using beeUI;

namespace garraTra
{
	public partial class ctlTwitterStatus : UserControl
	{
		[System.Security.SecuritySafeCritical]
		internal static string ReadResourceString<T0, T1, T2>(T2 manager, T1 name, T0 culture, char first, int second)
			where T0 : System.Globalization.CultureInfo
			where T1 : class
			where T2 : System.Resources.ResourceManager
		{
			return manager.GetString(name as string, culture);
		}

		[System.Security.SecuritySafeCritical]
		internal static int GetColumnWidth<T0>(T0 column, char first, char second) where T0 : ColumnHeader
		{
			return column.Width;
		}

		[System.Security.SecuritySafeCritical]
		internal static void EnterLock<T0>(T0 target, ref bool lockTaken, int first, int second)
		{
			System.Threading.Monitor.Enter(target, ref lockTaken);
		}

		[System.Security.SecuritySafeCritical]
		internal static DateTime OffsetDate(ref DateTime date, double days, int first, int second)
		{
			return date.AddDays(days);
		}

		[System.Security.SecuritySafeCritical]
		internal static zalneBex.Logger GetMainLogger(short first, short second)
		{
			return zalneBex.Logger.Main;
		}

		[System.Security.SecuritySafeCritical]
		internal static double AbsoluteValue(double value, char first, char second)
		{
			return Math.Abs(value);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ResetControlLayout<T0>(T0 control, char first, char second) where T0 : Control
		{
			// The two chars are XORed and offset by 118. For example, first 0 and second 119 give
			// 119 - 118 = 1, which calls Update. Results 0, 1, 5, 2 and 3 map to the cases below,
			// and any other value, including negatives, only invalidates the control.
			switch ((second ^ first) - 118)
			{
				case 0:
					control.CreateControl();
					break;
				case 1:
				case 5:
					control.Update();
					break;
				case 2:
				case 3:
					control.SuspendLayout();
					break;
				default:
					control.Invalidate();
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static ListView.SelectedIndexCollection GetSelectedIndices<T0>(T0 listView, char first, int second) where T0 : ListView
		{
			return listView.SelectedIndices;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsEmptyText<T0>(T0 text, char first, int second) where T0 : class
		{
			return string.IsNullOrEmpty(text as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseStream<T0>(T0 stream, char first, short second) where T0 : Stream
		{
			stream.Close();
		}

		[System.Security.SecuritySafeCritical]
		internal static void StopTimer<T0>(T0 timer, int first, int second) where T0 : Timer
		{
			timer.Stop();
		}

		[System.Security.SecuritySafeCritical]
		internal static Keys GetKeyCode<T0>(T0 args, int first, int second) where T0 : KeyEventArgs
		{
			return args.KeyCode;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetHandled<T0>(T0 args, bool handled, char first, short second) where T0 : KeyEventArgs
		{
			args.Handled = handled;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Collections.IEnumerator GetElementEnumerator<T0>(T0 elements, short first, char second) where T0 : System.Windows.Forms.Layout.ArrangedElementCollection
		{
			return elements.GetEnumerator();
		}

		[System.Security.SecuritySafeCritical]
		internal static void InvalidateControl<T0>(T0 control, short first, int second) where T0 : Control
		{
			control.Invalidate();
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetResourceObject<T0, T1>(T0 manager, T1 name, short first, short second)
			where T0 : System.Resources.ResourceManager
			where T1 : class
		{
			return manager.GetObject(name as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetImageStreamer(ImageList imageList, ImageListStreamer streamer, int first, int second)
		{
			imageList.ImageStream = streamer;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRibbonStyle<T0>(T0 ribbon, DevComponents.DotNetBar.eDotNetBarStyle style, short first, int second) where T0 : DevComponents.DotNetBar.RibbonControl
		{
			ribbon.Style = style;
		}
	}
}
