/*
 * Builds a SuperGrid panel that lists an account's initial-margin figures, one row per field the
 * response actually carries. The constructor creates the columns first, then collects
 * GridItemSource entries and hands them to GridItemSource.PopulateGrid in one call. The row
 * captions, codes, number formats and format providers come from helper calls on other types
 * rather than literals. The class also has static generic wrappers, each forwarding to a single
 * property or method on a WinForms, DotNetBar, SQLite, RestSharp, WebSocketSharp or DataFeed
 * object, and a small auto-layout struct.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SymbolSearch
{
	/// <summary>
	/// A sealed grid panel whose whole content is fixed at construction time; nothing here updates
	/// it afterwards.
	/// </summary>
	internal sealed class MarginGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
	{
		/// <summary>
		/// c supplies the figures and e is passed into ProgressForm.DecryptString for two of the
		/// row texts.
		/// </summary>
		public MarginGridPanel(SaxoBank.InitialMarginResponse c, string e)
		{
			// Columns are built before any null check, so a null response still yields a panel
			// with headers and no rows.
			AccountGridBuilder.BuildColumns(this);
			if (c == null)
			{
				return;
			}
			List<GridItemSource> items = new List<GridItemSource>();
			// Each nullable figure is only added when it has a value, so absent fields are left
			// out rather than shown as blank or zero.
			if (c.CollateralAvailable.HasValue)
			{
				// The Code text here depends on e, so the same response can give different codes
				// for different e values.
				items.Add(new GridItemSource
				{
					Name = TickSource.DecodeStringWithType(5, typeof(SaxoBank.ClientPositionNettingMethod), 6, 1971506572),
					Value = c.CollateralAvailable.Value.ToString(TickSource.DecodeString(96994267, 5, null), (IFormatProvider)ControlAccess.GetFormatProvider(342, '\u0112')),
					Code = ProgressForm.DecryptString(5, e, 1614964830)
				});
			}
			// CollateralCreditValue is a reference, so this checks for null instead of HasValue.
			// Its row carries a ComponentHelper built from the credit value in Panel and sets no
			// Value or Code.
			if (c.CollateralCreditValue != null)
			{
				items.Add(new GridItemSource
				{
					Panel = new ComponentHelper(c.CollateralCreditValue, SymbolGridControl.DecodeStringWithType(6, typeof(CreditValueType), 1587017158, '\u00FC')),
					Name = SymbolGridControl.DecodeStringWithType(2, typeof(SaxoBank.ActivitiesSubscriptionResponse), 1587017154, '?')
				});
			}
			if (c.MarginAvailable.HasValue)
			{
				// Unlike the other rows, this Name depends on e rather than Code.
				items.Add(new GridItemSource
				{
					Name = ProgressForm.DecryptString(0, e, 1614964774),
					Value = c.MarginAvailable.Value.ToString(TickSource.DecodeString(96994270, 0, null), (IFormatProvider)ControlAccess.GetFormatProvider(645, '\u02C1')),
					Code = TickSource.DecodeString(96994143, 7, null)
				});
			}
			if (c.MarginCollateralNotAvailable.HasValue)
			{
				items.Add(new GridItemSource
				{
					Name = ControlCleanup.DecodeString(0, 189743590, null),
					Value = c.MarginCollateralNotAvailable.Value.ToString(TickSource.DecodeString(96994268, 2, null), (IFormatProvider)ControlAccess.GetFormatProvider(888, '\u033C')),
					Code = ControlCleanup.DecodeString(1, 189743591, null)
				});
			}
			if (c.MarginUsedByCurrentPositions.HasValue)
			{
				items.Add(new GridItemSource
				{
					Name = ControlAccess.DecodeString('\u008B', 3, 2, 865481290),
					Value = c.MarginUsedByCurrentPositions.Value.ToString(TickSource.DecodeString(96994264, 6, null), (IFormatProvider)ControlAccess.GetFormatProvider(436, '\u01F0')),
					Code = OrderTicketPanel.DecodeString(815835689, null, 0)
				});
			}
			if (c.MarginUtilizationPct.HasValue)
			{
				items.Add(new GridItemSource
				{
					Name = TickSource.DecodeStringWithType(3, typeof(SaxoBank.StrategyLeg), 12, 1971506611),
					Value = c.MarginUtilizationPct.Value.ToString(TickSource.DecodeString(96994067, 0, null), (IFormatProvider)ControlAccess.GetFormatProvider(243, '\u00B7')),
					Code = ProgressForm.DecryptString(1, null, 1614965204)
				});
			}
			if (c.NetEquityForMargin.HasValue)
			{
				items.Add(new GridItemSource
				{
					Name = SaxoBank.Resources.Forms.FrmSymbolSelection.DecodeString(2, typeof(SymbolSelectionHelper.SymbolSelectionKind), 781020476),
					Value = c.NetEquityForMargin.Value.ToString(TickSource.DecodeString(96994267, 5, null), CultureInfo.InvariantCulture),
					Code = ControlCleanup.DecodeString(4, 189743108, null)
				});
			}
			// Up to seven rows are passed, in the order the checks above add them.
			GridItemSource.PopulateGrid(items, this);
		}

		[System.Security.SecuritySafeCritical]
		static MarginGridPanel()
		{
			// The static constructor runs once, before the first instance is created or any static
			// member here is used, so this registration happens before any decoding helper call
			// above.
			OrderTicketPanel.RegisterResourceResolve();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetElementTag<T0, T1>(T0 element, T1 tag, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
		{
			element.Tag = tag;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRowText<T0, T1>(T1 row, T0 text, short key1, char key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridTextRow
		{
			// The double cast compiles for any class T0, but at runtime text must be a string or
			// null, otherwise an InvalidCastException is thrown.
			row.Text = (string)(object)text;
		}

		[System.Security.SecuritySafeCritical]
		internal static Assembly GetCurrentAssembly(short key1, int key2)
		{
			// GetExecutingAssembly returns the assembly that contains this method, whichever
			// assembly called it.
			return Assembly.GetExecutingAssembly();
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperTabItem CreateTabItem<T0, T1>(T0 tabControl, T1 text, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControl where T1 : class
		{
			return tabControl.CreateTab((string)(object)text);
		}

		[System.Security.SecuritySafeCritical]
		internal static void AttachControl<T0, T1>(T1 tabItem, T0 control, char key1, short key2) where T0 : System.Windows.Forms.Control where T1 : DevComponents.DotNetBar.SuperTabItem
		{
			tabItem.AttachedControl = control;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetAlignment<T0>(T0 style, System.Drawing.StringAlignment alignment, char key1, char key2) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			style.Alignment = alignment;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBorder<T0>(T0 style, DevComponents.DotNetBar.eBorderType border, char key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			style.Border = border;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool IsControlDisposed<T0>(T0 control, short key1, char key2) where T0 : System.Windows.Forms.Control
		{
			return control.IsDisposed;
		}

		[System.Security.SecuritySafeCritical]
		internal static void BeginComboUpdate<T0>(T0 comboBox, char key1, char key2) where T0 : System.Windows.Forms.ComboBox
		{
			// BeginUpdate stops the combo box redrawing until a matching EndUpdate call, which
			// this wrapper does not make.
			comboBox.BeginUpdate();
		}

		[System.Security.SecuritySafeCritical]
		internal static bool ValidateLogin<T0>(T0 loginControl, char key1, int key2) where T0 : DataFeed.LoginControl
		{
			return loginControl.ValidateLoginParameters();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetChecked<T0>(T0 checkBox, bool value, short key1, short key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
		{
			checkBox.Checked = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static int AddParameter<T0, T1>(T1 parameters, T0 parameter, int key1, char key2) where T0 : System.Data.SQLite.SQLiteParameter where T1 : System.Data.SQLite.SQLiteParameterCollection
		{
			// Returns the int result of the collection's Add, passed straight through.
			return parameters.Add(parameter);
		}

		[System.Security.SecuritySafeCritical]
		internal static string ReadString<T0>(T0 reader, int ordinal, short key1, char key2) where T0 : System.Data.Common.DbDataReader
		{
			// DbDataReader.GetString throws if the column at ordinal is DBNull or not a string, so
			// callers must check first.
			return reader.GetString(ordinal);
		}

		[System.Security.SecuritySafeCritical]
		internal static RestSharp.IRestRequest AddQuery<T0, T1, T2>(T0 request, T1 name, T2 value, short key1, short key2) where T0 : RestSharp.RestRequest where T1 : class where T2 : class
		{
			// Both name and value must be strings or null at runtime. The request returned is the
			// one AddQueryParameter gives back, so calls can be chained.
			return request.AddQueryParameter((string)(object)name, (string)(object)value);
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, char key1, short key2) where T0 : System.Windows.Forms.TableLayoutPanel
		{
			return panel.RowStyles;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetMinimumTick<T0>(T0 symbol, double price, short key1, char key2) where T0 : DataFeed.SymbolSelection
		{
			return symbol.GetMinTick(price);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSelectionGranularity<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.SelectionGranularity granularity, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.SelectionGranularity = granularity;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetRequestFormat<T0>(T0 request, RestSharp.DataFormat format, short key1, char key2) where T0 : RestSharp.RestRequest
		{
			request.RequestFormat = format;
		}

		[System.Security.SecuritySafeCritical]
		internal static void LogDebug<T0, T1, T2>(T0 logger, T1 format, T2 arg, short key1, int key2) where T0 : zalneBex.Logger where T1 : class
		{
			// arg is boxed to object and passed as the single format argument to DebugFormat.
			logger.DebugFormat((string)(object)format, (object)arg);
		}

		[System.Security.SecuritySafeCritical]
		internal static DevComponents.AdvTree.ElementStyleCollection GetStyles<T0>(T0 tree, char key1, char key2) where T0 : DevComponents.AdvTree.AdvTree
		{
			return tree.Styles;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetName<T0, T1>(T1 symbol, T0 name, int key1, int key2) where T0 : class where T1 : DataFeed.SymbolSelection
		{
			symbol.Name = (string)(object)name;
		}

		[System.Security.SecuritySafeCritical]
		internal static DataFeed.OptionChain LoadOptionChain<T0>(T0 path, short key1, int key2) where T0 : class
		{
			// path must be a string or null at runtime because of the cast.
			return DataFeed.OptionChain.LoadFromFile((string)(object)path);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSupportMultiple<T0>(T0 window, bool value, int key1, int key2) where T0 : DataFeed.SymbolSelectionWindow
		{
			window.SupportMultiple = value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetLogLevel<T0>(T0 logger, WebSocketSharp.LogLevel level, char key1, short key2) where T0 : WebSocketSharp.Logger
		{
			logger.Level = level;
		}

		[System.Security.SecuritySafeCritical]
		internal static byte[] GetRawData<T0>(T0 args, short key1, short key2) where T0 : WebSocketSharp.MessageEventArgs
		{
			// Returns the message's RawData array as the property exposes it.
			return args.RawData;
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime order these three fields as it chooses, so the struct
		/// cannot be marshalled to native code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ValueHolder
		{
			internal int IntValue;
			internal long LongValue;
			internal double DoubleValue;
		}
	}
}
