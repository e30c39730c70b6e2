using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Net;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using System.Threading;
using calneVo;
using DataFeed;

namespace App.Feed
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed partial class ChartDataCache : IDisposable
	{
		internal static void ApplyColorSchemePart<T0>(T0 color, eColorSchemePart part, short key, char salt) where T0 : ColorEx
		{
			color.ColorSchemePart = part;
		}

		internal static void ApplyElementClass<T0, T1>(T0 style, T1 value, short key, char salt) where T0 : ElementStyle where T1 : class
		{
			// The cast assumes a string argument; any other reference type throws
			// InvalidCastException here.
			style.Class = (string)(object)value;
		}

		internal static void ApplyAccessibleRole<T0>(T0 control, AccessibleRole role, short key, char salt) where T0 : Control
		{
			control.AccessibleRole = role;
		}

		internal sealed partial class BarBuffer
		{
			public string GetBuffer()
			{
				return buffer;
			}

			public void SetBuffer(string value)
			{
				// Assignment happens only when the check on the current buffer passes; otherwise
				// the new value is dropped and the old text stays.
				if (IQFeed.Resources.IQFeed.ႳႨ<string>(buffer, '˘', 673))
				{
					buffer = value;
				}
			}

			public List<DataFeed.Bar> bars = new List<DataFeed.Bar>();

			/// <summary>
			/// Starts cleared, so a new buffer is not busy.
			/// </summary>
			public readonly ThreadSafeBool isBusy = new ThreadSafeBool(false);

			private string buffer = string.Empty;

			public BarBuffer()
			{
			}

			internal static Assembly GetTypeAssembly<T0>(T0 type, short key, int salt) where T0 : Type
			{
				return type.Assembly;
			}

			internal static Form GetMainForm(int key, int salt)
			{
				// Throws InvalidCastException if the main instance is not a Form, and returns null
				// when it is null.
				return (Form)beeUI.Globals.MainFormInstance;
			}

			internal static IPAddress ParseIPAddress<T0>(T0 text, char key, char salt) where T0 : class
			{
				// Throws FormatException on malformed text and ArgumentNullException on null;
				// callers needing a soft failure must catch.
				return IPAddress.Parse((string)(object)text);
			}

			internal static void DisposeConnection<T0>(T0 connection, short key, char salt) where T0 : SQLiteConnection
			{
				connection.Dispose();
			}

			internal static string ExtractSubstring<T0>(T0 text, int startIndex, int length, char key, char salt) where T0 : class
			{
				// Throws ArgumentOutOfRangeException when startIndex or length falls outside the
				// string, and NullReferenceException on null text.
				return ((string)(object)text).Substring(startIndex, length);
			}

			internal static CultureInfo GetInvariantCulture(int key, char salt)
			{
				return CultureInfo.InvariantCulture;
			}

			internal static bool TryParseLong<T0>(T0 text, ref long value, int key, char salt) where T0 : class
			{
				// On failure value is set to 0, not left as it was, because TryParse always writes
				// its out parameter.
				return long.TryParse((string)(object)text, out value);
			}

			internal static void PauseThread(int milliseconds, short key, char salt)
			{
				Thread.Sleep(milliseconds);
			}

			internal static string GetAppDataFolder(short key, int salt)
			{
				return UserFolders.AppData;
			}

			internal static Assembly GetProgramAssembly(char key, int salt)
			{
				return Assembly.GetExecutingAssembly();
			}

			internal static string GetSymbolName<T0>(T0 selection, char key, int salt) where T0 : SymbolSelection
			{
				return selection.Name;
			}

			internal static string ToStringValue<T0>(T0 value, short key, short salt)
			{
				return ((object)value).ToString();
			}

			internal static bool WaitForHandle<T0>(T0 handle, int timeout, int key, char salt) where T0 : WaitHandle
			{
				// Returns false on timeout; a timeout of -1 waits without limit.
				return handle.WaitOne(timeout);
			}

			internal static double GetClosePrice<T0>(T0 bar, int key, short salt) where T0 : BarInterface
			{
				return bar.Close;
			}
		}
	}
}
