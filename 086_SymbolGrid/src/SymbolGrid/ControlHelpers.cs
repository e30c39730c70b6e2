/*
 * The class holds one piece of instance state, a text buffer guarded by a lock. ReadLines combines
 * that buffer with text taken from received bytes and cuts it into CR LF terminated lines, keeping
 * any unterminated tail for the next call. The other members are static wrappers over grid,
 * editor, socket, database, REST and order members. Each wrapper computes the XOR of two key
 * arguments minus a constant and acts only when that difference is zero or selects a case;
 * otherwise it does nothing or returns a fixed fallback. ControlCache groups references to one
 * grid row, its editor controls and the grid.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using RestSharp;
using Obbeno.Properties;

namespace SymbolGrid
{
	internal sealed class ControlHelpers
	{
		/// <summary>
		/// Keeps text that has no CR LF yet between calls. Only ReadLines reads or replaces it, and
		/// always inside bufferLock.
		/// </summary>
		private string buffer = string.Empty;

		/// <summary>
		/// The lock is private, so only calls to ReadLines on the same instance are serialized on
		/// it.
		/// </summary>
		private readonly object bufferLock = new object();

		/// <summary>
		/// Returns the complete lines found in the combined buffer, in order and without their
		/// terminators, and leaves the remainder buffered. For example, a combined buffer of
		/// "x\r\ny\r\nz" finds CR LF at index 1 twice, cutting the buffer twice, and keeps "z" for
		/// the next call. If the buffer holds no CR LF, the list comes back empty.
		/// </summary>
		public List<string> ReadLines(byte[] data, int count)
		{
			// A new list is built on each call, so callers never share results.
			List<string> lines = new List<string>();
			string text = LiquiditySummary.ReadText<Encoding>(Encoding2.GetASCII('͇', '̑'), data, 0, count, 123, 37);
			lock (bufferLock)
			{
				buffer = CollectionChecks.Concat<string, string>(buffer, text, 366, 383);
				while (true)
				{
					// An ordinal search matches the exact characters, with no culture rules
					// applied.
					int index = buffer.IndexOf("\r\n", StringComparison.Ordinal);
					// The loop stops if there is no CR LF pair. A bare CR or LF earlier in the
					// text stays part of the line it is in.
					if (index == -1)
					{
						break;
					}
					lines.Add(Resources.Substring<string>(buffer, 0, index, 632, 520));
					// This removes the line and its CR LF terminator.
					buffer = buffer.Substring(index + "\r\n".Length);
				}
			}
			return lines;
		}

		/// <summary>
		/// Indexes into the text only when (fallback ^ key) - 88 is 0 or 1; otherwise it returns
		/// fallback unchanged. The cast throws InvalidCastException if text is not a string, and a
		/// bad index throws IndexOutOfRangeException.
		/// </summary>
		internal static char ReadCharAt<T0>(T0 text, int index, char fallback, int key) where T0 : class
		{
			int selector = (fallback ^ key) - 88;
			if (selector == 0 || selector == 1)
			{
				return ((string)(object)text)[index];
			}
			return fallback;
		}

		/// <summary>
		/// Returns the command's parameters only when key1 ^ key2 equals 118; for example, 100 ^ 18
		/// = 118 passes. Otherwise it returns null, and the cast throws if command is not a
		/// MySqlCommand.
		/// </summary>
		internal static MySqlParameterCollection GetParameters<T0>(T0 command, int key1, int key2)
		{
			if ((key1 ^ key2) - 118 == 0)
			{
				// The type is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
				return ((MySqlCommand)(object)command).Parameters;
			}
			return null;
		}

		/// <summary>
		/// Adds the parameter and returns what Add returns when the keys match. Otherwise the
		/// collection is left unchanged and null is returned.
		/// </summary>
		internal static MySqlParameter AddParameter<T0, T1>(T0 collection, T1 parameter, int key1, short key2)
		{
			if ((key2 ^ key1) - 37 == 0)
			{
				// Both types are sealed, which C# refuses as constraints (CS0701): the casts stand in for them.
				return ((MySqlParameterCollection)(object)collection).Add((MySqlParameter)(object)parameter);
			}
			return null;
		}

		/// <summary>
		/// When the keys do not match, it reports true, so the caller treats the column as null
		/// without reading it.
		/// </summary>
		internal static bool IsColumnNull<T0>(T0 reader, int ordinal, short key1, char key2) where T0 : DbDataReader
		{
			if ((key1 ^ key2) - 1 == 0)
			{
				return reader.IsDBNull(ordinal);
			}
			return true;
		}

		/// <summary>
		/// A difference of 0 returns Deposit and 1 returns AccountString; any other value returns
		/// null.
		/// </summary>
		internal static string ResolveAccountKey<T0>(T0 parameters, char key1, int key2) where T0 : BrokerOrderParameters
		{
			switch ((key1 ^ key2) - 40)
			{
				case 0:
					return parameters.Deposit;
				case 1:
					return parameters.AccountString;
				default:
					return null;
			}
		}

		internal static void SetDisabledBackColor<T0>(T0 panel, Color color, short key1, short key2) where T0 : PanelEx
		{
			if ((key2 ^ key1) - 41 == 0)
			{
				panel.DisabledBackColor = color;
			}
		}

		/// <summary>
		/// With key2 zero, key1 values of 119, 120, 121 and 122 set MultiSelect, ShowTreeLines,
		/// EnableFiltering and EnableRowFiltering in turn. Only one flag is set per call, and any
		/// other difference leaves the panel unchanged.
		/// </summary>
		internal static void ApplyGridPanelOptions<T0>(T0 panel, bool value, char key1, char key2) where T0 : GridPanel
		{
			switch ((key2 ^ key1) - 119)
			{
				case 0:
					panel.MultiSelect = value;
					break;
				case 1:
					panel.ShowTreeLines = value;
					break;
				case 2:
					panel.EnableFiltering = value;
					break;
				case 3:
					panel.EnableRowFiltering = value;
					break;
			}
		}

		internal static void SetElementVisible<T0>(T0 element, bool visible, short key1, short key2) where T0 : GridElement
		{
			if ((key1 ^ key2) - 34 == 0)
			{
				element.Visible = visible;
			}
		}

		/// <summary>
		/// Returns Keys.None when the keys do not match.
		/// </summary>
		internal static Keys GetPressedKey<T0>(T0 e, char key1, char key2) where T0 : KeyEventArgs
		{
			if ((key2 ^ key1) - 22 == 0)
			{
				return e.KeyCode;
			}
			return Keys.None;
		}

		/// <summary>
		/// The message comes first in this signature but second in the call's source order, and it
		/// is passed to ShowTaskError ahead of the caption. Returns the dialog's form, or null on a
		/// key mismatch.
		/// </summary>
		internal static System.Windows.Forms.Form ShowTaskErrorDialog<T0, T1, T2>(T2 message, T0 caption, bool option, T1 owner, int key1, int key2) where T0 : class where T1 : IWin32Window where T2 : class
		{
			if ((key2 ^ key1) - 84 == 0)
			{
				return beeDialogs.ShowTaskError((string)(object)message, (string)(object)caption, option, owner);
			}
			return null;
		}

		/// <summary>
		/// Compares the strings by value, character by character. A key mismatch reports false,
		/// meaning the strings are treated as equal.
		/// </summary>
		internal static bool AreStringsDifferent<T0, T1>(T0 first, T1 second, short key1, char key2) where T0 : class where T1 : class
		{
			if ((key1 ^ key2) - 37 == 0)
			{
				return (string)(object)first != (string)(object)second;
			}
			return false;
		}

		internal static void SetShowUpDown<T0>(T0 input, bool show, char key1, short key2) where T0 : DevComponents.Editors.NumericInputBase
		{
			if ((key2 ^ key1) - 89 == 0)
			{
				input.ShowUpDown = show;
			}
		}

		/// <summary>
		/// On a key mismatch, it returns the default value of OrderStatus.
		/// </summary>
		internal static OrderStatus GetOrderStatus<T0>(T0 order, char key1, short key2) where T0 : RealMarketOrder
		{
			if ((key1 ^ key2) - 94 == 0)
			{
				return order.Status;
			}
			return default(OrderStatus);
		}

		internal static SymbolSelection GetSymbolSelection<T0>(T0 request, short key1, short key2) where T0 : OrderRequest
		{
			if ((key2 ^ key1) - 104 == 0)
			{
				return request.SymbolSelection;
			}
			return null;
		}

		/// <summary>
		/// Returns the request from AddQueryParameter. On a key mismatch the request is not changed
		/// and null is returned.
		/// </summary>
		internal static IRestRequest AddQueryParam<T0, T1, T2>(T0 request, T2 name, T1 value, short key1, short key2) where T0 : RestRequest where T1 : class where T2 : class
		{
			if ((key1 ^ key2) - 56 == 0)
			{
				return request.AddQueryParameter((string)(object)name, (string)(object)value);
			}
			return null;
		}

		/// <summary>
		/// A key mismatch reports the control as disposed, so callers skip using it.
		/// </summary>
		internal static bool IsControlDisposed<T0>(T0 control, short key1, short key2) where T0 : System.Windows.Forms.Control
		{
			if ((key1 ^ key2) - 62 == 0)
			{
				return control.IsDisposed;
			}
			return true;
		}

		/// <summary>
		/// String.Split keeps empty entries between adjacent separators.
		/// </summary>
		internal static string[] SplitByChars<T0>(T0 text, char[] separators, char key1, char key2) where T0 : class
		{
			if ((key2 ^ key1) - 83 == 0)
			{
				return ((string)(object)text).Split(separators);
			}
			return null;
		}

		/// <summary>
		/// A difference of 0 sets SupportMultiple and 1 sets ShowOnlyOptions; other values change
		/// nothing.
		/// </summary>
		internal static void ConfigureSymbolWindow<T0>(T0 window, bool value, char key1, char key2) where T0 : SymbolSelectionWindow
		{
			switch ((key1 ^ key2) - 5)
			{
				case 0:
					window.SupportMultiple = value;
					break;
				case 1:
					window.ShowOnlyOptions = value;
					break;
			}
		}

		internal static void SetShowOnlyCustom<T0>(T0 window, bool value, int key1, short key2) where T0 : SymbolSelectionWindow
		{
			if ((key2 ^ key1) - 74 == 0)
			{
				window.ShowOnlyCustom = value;
			}
		}

		internal static void FillEmptyDepth<T0>(T0 depth, int levels, char key1, short key2) where T0 : MarketDepth
		{
			if ((key2 ^ key1) - 117 == 0)
			{
				depth.FillWithEmptyValues(levels);
			}
		}

		/// <summary>
		/// A difference of 0 sets High and 1 sets Close; each call sets at most one price.
		/// </summary>
		internal static void SetBarPrices<T0>(T0 bar, double price, short key1, char key2) where T0 : BarInterface
		{
			switch ((key1 ^ key2) - 109)
			{
				case 0:
					bar.High = price;
					break;
				case 1:
					bar.Close = price;
					break;
			}
		}

		internal static string GetOrderId<T0>(T0 order, short key1, int key2) where T0 : SingleRealMarketOrder
		{
			if ((key2 ^ key1) - 54 == 0)
			{
				return order.OrderID;
			}
			return null;
		}

		/// <summary>
		/// A key mismatch reports the price as valid.
		/// </summary>
		internal static bool CheckPriceValid(double price, char key1, int key2)
		{
			if ((key1 ^ key2) - 98 == 0)
			{
				return price.IsValidPrice();
			}
			return true;
		}

		/// <summary>
		/// A key mismatch reports the two Guids as not equal.
		/// </summary>
		internal static bool AreGuidsEqual(Guid first, Guid second, int key1, char key2)
		{
			if ((key2 ^ key1) - 62 == 0)
			{
				return first == second;
			}
			return false;
		}

		internal static LingerOption GetLingerOption<T0>(T0 socket, int key1, char key2) where T0 : Socket
		{
			if ((key2 ^ key1) - 115 == 0)
			{
				return socket.LingerState;
			}
			return null;
		}

		/// <summary>
		/// EndConnect throws a SocketException here if the asynchronous connect failed.
		/// </summary>
		internal static void CompleteConnect<T0, T1>(T0 socket, T1 result, short key1, char key2) where T0 : Socket where T1 : IAsyncResult
		{
			if ((key1 ^ key2) - 51 == 0)
			{
				socket.EndConnect(result);
			}
		}

		internal static SymbolSelectionCache LoadSymbolCache<T0>(T0 path, int key1, int key2) where T0 : class
		{
			if ((key1 ^ key2) - 68 == 0)
			{
				return SymbolSelectionCache.LoadFromFile((string)(object)path);
			}
			return null;
		}

		internal static SQLiteParameterCollection GetSqliteParameters<T0>(T0 command, int key1, char key2)
		{
			if ((key2 ^ key1) - 105 == 0)
			{
				// The type is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
				return ((SQLiteCommand)(object)command).Parameters;
			}
			return null;
		}

		internal static void CloseSocket<T0>(T0 socket, int key1, int key2) where T0 : Socket
		{
			if ((key1 ^ key2) - 105 == 0)
			{
				socket.Close();
			}
		}

		/// <summary>
		/// Receive blocks until data arrives. It returns the number of bytes read, or 0 once the
		/// remote side has shut down.
		/// </summary>
		internal static int ReceiveBytes<T0>(T0 socket, byte[] data, char key1, char key2) where T0 : Socket
		{
			if ((key2 ^ key1) - 28 == 0)
			{
				return socket.Receive(data);
			}
			return 4;
		}

		internal static void SetHotTrackingStyle<T0>(T0 button, eHotTrackingStyle style, short key1, short key2) where T0 : ButtonX
		{
			if ((key2 ^ key1) - 20 == 0)
			{
				button.HotTrackingStyle = style;
			}
		}

		internal static double GetBracketStopLoss<T0>(T0 parameters, char key1, int key2) where T0 : ChartOrderParameters
		{
			if ((key2 ^ key1) - 116 == 0)
			{
				return parameters.BracketStopLossPriceAmount;
			}
			return 0.42022036341399494;
		}

		/// <summary>
		/// string.Concat treats a null argument as an empty string.
		/// </summary>
		internal static string ConcatStrings<T0, T1>(T0 first, T1 second, int key1, char key2) where T0 : class where T1 : class
		{
			if ((key1 ^ key2) - 36 == 0)
			{
				return string.Concat((string)(object)first, (string)(object)second);
			}
			return null;
		}

		internal static void SetControlHeight<T0>(T0 control, int height, char key1, short key2) where T0 : System.Windows.Forms.Control
		{
			if ((key1 ^ key2) - 81 == 0)
			{
				control.Height = height;
			}
		}

		internal static GridPanelVisualStyle GetGridPanelStyle<T0>(T0 styles, int key1, char key2) where T0 : DefaultVisualStyles
		{
			if ((key1 ^ key2) - 81 == 0)
			{
				return styles.GridPanelStyle;
			}
			return null;
		}

		internal static void SetBorderPattern<T0, T1>(T0 style, T1 pattern, int key1, char key2) where T0 : VisualStyle where T1 : BorderPattern
		{
			if ((key2 ^ key1) - 30 == 0)
			{
				style.BorderPattern = pattern;
			}
		}

		/// <summary>
		/// Groups the row and its editor controls, plus the owning grid, under one object. Every
		/// field starts null until it is assigned.
		/// </summary>
		internal sealed class ControlCache
		{
			internal ControlCache()
			{
			}

			internal GridRow Row;

			internal ComboBoxEx CategoryBox;

			internal TextBoxX ValueBox;

			internal ComboBoxEx UnitBox;

			internal beeDoubleInput PriceInput;

			internal beeDoubleInput QuantityInput;

			internal ComboBoxEx SideBox;

			internal TextBoxX NoteBox;

			internal beeSuperGrid Grid;
		}
	}
}
