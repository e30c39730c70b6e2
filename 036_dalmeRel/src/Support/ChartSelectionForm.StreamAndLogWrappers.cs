/*
 * Static generic helpers that each make one call on a grid style, binary writer, stream, logger,
 * control, form, order manager, column, chart style, indicator output, data object or row tag.
 * Each call runs only when its two gate arguments match: their XOR minus a constant must be zero.
 * Otherwise the method does nothing or returns a fallback such as an empty Color,
 * DialogResult.None, false or null. The methods share no state and need no call order.
 */
using System;

namespace Support
{
	internal sealed partial class ChartSelectionForm : global::DevComponents.DotNetBar.Metro.MetroForm
	{
		[System.Security.SecuritySafeCritical]
		internal static global::System.Drawing.Color GetTextColor<T0>(T0 e, int m, int n)
where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
		{
			global::System.Drawing.Color result = default(global::System.Drawing.Color);
			// The text color is read only when m XOR n equals 3, for example m = 1 and n = 2; any
			// other pair returns the default Color.
			if ((m ^ n) - 3 == 0)
			{
				result = e.TextColor;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void WriteInt<T0>(T0 e, int m, char a, int b)
where T0 : global::System.IO.BinaryWriter
		{
			if ((a ^ b) - 22 == 0)
			{
				e.Write(m);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadByteValue<T0>(T0 e, int m, char a)
where T0 : global::System.IO.Stream
		{
			// The fallback is m itself; when the read runs, ReadByte gives 0 to 255, or -1 at end
			// of stream.
			int num = m;
			if ((m ^ a) - 54 == 0)
			{
				num = e.ReadByte();
			}
			return num;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreEqual<T0, T1>(T0 e, T1 m, int n, char a)
where T0 : class
where T1 : class
		{
			bool result = false;
			if ((a ^ n) - 113 == 0)
			{
				// Casting both arguments to string makes == compare text rather than references; a
				// non-string argument throws InvalidCastException, and two nulls compare equal.
				result = ((string)(object)e == (string)(object)m);
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void RefreshAndShow<T0>(T0 e, short m, int n)
where T0 : global::System.Windows.Forms.Control
		{
			// One key chooses between two actions: 0 calls Update, 1 calls Show, and any other
			// value does nothing, for example m = 32 and n = 1 give 33 - 33 = 0, so Update runs.
			int key = (m ^ n) - 33;
			if (key == 0)
			{
				e.Update();
			}
			else if (key == 1)
			{
				e.Show();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(T0 e, T1 m, char a, int b)
where T0 : global::zalneBex.Logger
		{
			if ((a ^ b) - 102 == 0)
			{
				e.Error(m);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogException<T0, T1>(T1 e, T0 m, short a, int b)
where T0 : global::System.Exception
where T1 : global::zalneBex.Logger
		{
			if ((a ^ b) - 29 == 0)
			{
				e.Error(m);
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddOpenDomHandler<T0, T1>(T1 e, T0 m, int n, char a)
where T0 : System.Delegate
where T1 : global::DataFeed.ctlBaseOrderManager
		{
			if ((a ^ n) - 37 == 0)
			{
				// The cast through object turns the generic delegate into the event's delegate
				// type, and a delegate of another type throws InvalidCastException; each matching
				// call adds the handler once more.
				e.OnOpenDOM += (global::DataFeed.ctlBaseOrderManager.OnOpenDOMDelegate)(object)m;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDisplayIndex<T0>(T0 e, int m, char a, short b)
where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn
		{
			if ((a ^ b) - 115 == 0)
			{
				((global::DevComponents.DotNetBar.SuperGrid.GridColumn)e).DisplayIndex = m;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDrawControlLine1<T0>(T0 e, bool m, char a, short b)
where T0 : global::DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
		{
			if ((a ^ b) - 59 == 0)
			{
				((global::DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle)e).DrawControlLine1 = m;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.DialogResult ShowModal<T0>(T0 e, char m, char a)
where T0 : global::System.Windows.Forms.Form
		{
			// None stays as the result when the gate fails and the dialog is never shown.
			global::System.Windows.Forms.DialogResult result = global::System.Windows.Forms.DialogResult.None;
			if ((a ^ m) - 39 == 0)
			{
				result = e.ShowDialog();
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.DateTime GetCurrentTime(int e, int m)
		{
			global::System.DateTime result = default(global::System.DateTime);
			if ((m ^ e) - 101 == 0)
			{
				result = global::System.DateTime.Now;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static string ToText<T0>(T0 e, int m, short a)
		{
			object obj = null;
			if ((m ^ a) - 32 == 0)
			{
				obj = e.ToString();
			}
			// When the gate fails the result is null; when it passes, `as string` hands back the
			// ToString text.
			return obj as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool SaveDataToFile<T0, T1>(T1 e, T0 m, char a, short b)
where T0 : class
where T1 : global::lorreRia.DataManagerUIData
		{
			// The fallback is true, so a skipped save reads as success to the caller.
			bool result = true;
			if ((b ^ a) - 53 == 0)
			{
				result = e.SaveToFile((string)(object)m);
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Drawing.Color GetIndicatorColor<T0>(T0 e, int m, int n)
where T0 : global::beeScripts.TIndicatorOutput
		{
			global::System.Drawing.Color result = default(global::System.Drawing.Color);
			// Key 0 returns DefaultColor and key 1 returns DefaultBackColor, for example n = 16
			// and m = 0 give 16 - 15 = 1, so the back color is returned.
			int key = (n ^ m) - 15;
			if (key == 0)
			{
				result = e.DefaultColor;
			}
			else if (key == 1)
			{
				result = e.DefaultBackColor;
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static global::System.Drawing.Color ToColor(int e, int m, char a)
		{
			global::System.Drawing.Color result = default(global::System.Drawing.Color);
			if ((m ^ a) - 23 == 0)
			{
				// FromArgb treats e as one packed 32-bit ARGB value, with alpha in the top byte.
				result = global::System.Drawing.Color.FromArgb(e);
			}
			return result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void RemoveAlertFromRow<T0, T1>(T1 e, T0 m, char a, int b)
where T0 : global::lorreRia.DataManagerAlert
where T1 : global::lorreRia.RowTag
		{
			if ((a ^ b) - 71 == 0)
			{
				e.RemoveAlert(m);
			}
		}
	}
}
