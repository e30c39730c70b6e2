/*
 * GridItem holds the display name, value and summary for one grid row, plus an optional nested
 * GridPanel. PopulateGrid turns a list of these items into the rows of a SuperGrid panel, sorted
 * by name and tagged with their items. Items that carry a panel become collapsed parent rows that
 * hold that panel as a child. The remaining static methods each forward to a single property or
 * call on a UI, data, network or REST library object. The nested DialogControls class groups
 * references to the controls of a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
	internal sealed class GridItem
	{
		/// <summary>
		/// Leaves the grid untouched when items is null or empty or grid is null; otherwise every
		/// existing row is cleared and rebuilt from the list.
		/// </summary>
		public static void PopulateGrid(List<GridItem> items, GridPanel grid)
		{
			if (items != null)
			{
				if (items.Count >= 1)
				{
					if (grid != null)
					{
						// The clear and all the row adds sit between BeginDataUpdate and
						// EndDataUpdate, so they are applied as one data update.
						grid.BeginDataUpdate();
						grid.Rows.Clear();
						// OrderBy is a stable sort, so items with the same Name keep their order
						// from the list.
						foreach (GridItem item in items.OrderBy((GridItem r) => r.Name))
						{
							if (item == null)
							{
								continue;
							}
							// A nested panel turns the item into an expandable parent row whose
							// second cell is left empty instead of showing Value.
							if (item.Panel != null)
							{
								GridRow row = new GridRow(new object[]
								{
									item.Name,
									null
								});
								// The Tag keeps a link from the row back to its GridItem.
								row.Tag = item;
								grid.Rows.Add(row);
								// The child panel is attached after the parent row is in the grid,
								// and the row starts collapsed.
								row.Rows.Add(item.Panel);
								row.Expanded = false;
							}
							else
							{
								GridRow row2 = new GridRow(new object[]
								{
									item.Name,
									item.Value
								});
								row2.Tag = item;
								grid.Rows.Add(row2);
							}
						}
						grid.EndDataUpdate();
					}
				}
			}
		}

		internal static string[] GetResourceNames<T0>(T0 assembly, short keyA, short keyB) where T0 : Assembly
		{
			return assembly.GetManifestResourceNames();
		}

		internal static Control.ControlCollection GetControlCollection<T0>(T0 control, char keyA, short keyB) where T0 : Control
		{
			return control.Controls;
		}

		internal static void SetSuperGridLicenseKey<T0, T1>(T1 grid, T0 key, int keyA, char keyB) where T0 : class where T1 : SuperGridControl
		{
			// The key is cast with as, so an argument that is not a string sets the license key to
			// null.
			grid.LicenseKey = key as string;
		}

		internal static int CountDecimalDigits(double value, short keyA, short keyB)
		{
			return calneVo.Extensions.GetDecimalDigits(value);
		}

		internal static double RoundValue(double value, char keyA, short keyB)
		{
			// Math.Round without a mode rounds halves to the even neighbour, so 2.5 gives 2 and
			// 3.5 gives 4.
			return Math.Round(value);
		}

		internal static void SetPopupStyle<T0>(T0 control, eDotNetBarStyle style, short keyA, short keyB) where T0 : PopupItemControl
		{
			control.Style = style;
		}

		internal static void SetChecked<T0>(T0 button, bool isChecked, int keyA, char keyB) where T0 : ButtonX
		{
			button.Checked = isChecked;
		}

		internal static DevComponents.AdvTree.NodeCollection GetNodes<T0>(T0 node, int keyA, int keyB) where T0 : DevComponents.AdvTree.Node
		{
			return node.Nodes;
		}

		/// <summary>
		/// arg0 fills {0} and arg1 fills {1}, even though their type parameters are declared in the
		/// opposite order.
		/// </summary>
		internal static string FormatText<T0, T1, T2>(T0 format, T2 arg0, T1 arg1, char keyA, short keyB) where T0 : class
		{
			return string.Format(format as string, arg0, arg1);
		}

		internal static bool IsRowSelected<T0>(T0 container, char keyA, char keyB) where T0 : GridContainer
		{
			return container.IsSelected;
		}

		internal static void SetAdvTreeLicenseKey<T0, T1>(T1 tree, T0 key, int keyA, short keyB) where T0 : class where T1 : DevComponents.AdvTree.AdvTree
		{
			tree.LicenseKey = key as string;
		}

		internal static void SetAutoSize<T0>(T0 width, bool autoSize, char keyA, short keyB) where T0 : DevComponents.AdvTree.ColumnWidth
		{
			width.AutoSize = autoSize;
		}

		internal static void SetHandled<T0>(T0 args, bool handled, short keyA, char keyB) where T0 : KeyEventArgs
		{
			args.Handled = handled;
		}

		internal static void SetAuthenticator<T0, T1>(T0 client, T1 authenticator, int keyA, char keyB) where T0 : RestSharp.RestClient where T1 : RestSharp.Authenticators.IAuthenticator
		{
			client.Authenticator = authenticator;
		}

		internal static void SetJsonSerializer<T0, T1>(T0 request, T1 serializer, short keyA, short keyB) where T0 : RestSharp.RestRequest where T1 : RestSharp.Serializers.ISerializer
		{
			request.JsonSerializer = serializer;
		}

		internal static decimal ConvertToDecimal(double value, short keyA, int keyB)
		{
			// The explicit cast throws OverflowException for NaN, infinity, or a magnitude beyond
			// the decimal range.
			return (decimal)value;
		}

		internal static byte[] EncodeToBytes<T0, T1>(T1 encoding, T0 text, char keyA, short keyB) where T0 : class where T1 : Encoding
		{
			// A text argument that is not a string becomes null through the cast, and GetBytes
			// then throws ArgumentNullException.
			return encoding.GetBytes(text as string);
		}

		internal static System.Net.EndPoint GetLocalEndpoint<T0>(T0 listener, int keyA, short keyB) where T0 : System.Net.Sockets.TcpListener
		{
			return listener.LocalEndpoint;
		}

		internal static double GetMaxValue(double first, double second, char keyA, short keyB)
		{
			// If either argument is NaN, Math.Max returns NaN.
			return Math.Max(first, second);
		}

		internal static void OpenConnection<T0>(T0 connection, int keyA, char keyB) where T0 : DbConnection
		{
			connection.Open();
		}

		/// <summary>
		/// The ref value is left unchanged and a new DateTime is returned; AddMonths clamps the
		/// day, so January 31 plus one month gives the last day of February.
		/// </summary>
		internal static DateTime AddMonthsValue(ref DateTime value, int months, short keyA, short keyB)
		{
			return value.AddMonths(months);
		}

		internal static long ReadInt64<T0>(T0 reader, int ordinal, int keyA, char keyB) where T0 : DbDataReader
		{
			return reader.GetInt64(ordinal);
		}

		internal static void SetRequest<T0, T1>(T0 order, T1 request, char keyA, short keyB) where T0 : DataFeed.SingleRealMarketOrder where T1 : DataFeed.OrderRequest
		{
			order.Request = request;
		}

		/// <summary>
		/// When this is set, PopulateGrid shows the item as a collapsible row that contains this
		/// panel.
		/// </summary>
		public GridPanel Panel;

		public string Name = string.Empty;

		public string Value = string.Empty;

		public string Summary = string.Empty;

		internal sealed class DialogControls
		{
			internal IContainer components;

			internal PanelEx panel;

			internal beeTableLayoutPanel tableLayoutPanel;

			internal TextBoxX textBox;

			internal ButtonX button;
		}
	}
}
