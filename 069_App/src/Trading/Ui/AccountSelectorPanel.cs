/*
 * Lets the user pick a broker account for a strategy order from a sorted drop-down list filled
 * from the bank's accounts. The panel turns the chosen account into order parameters and can
 * select an account again from saved parameters. The constructor fills the list once, so
 * GetParameters and ShowParameters only read from or select within that fixed list. Many small
 * static helpers follow, and each passes its first arguments to a single property, method or cast
 * on a control, stream, socket, data or feed object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using LannoVia;
using MySql.Data.MySqlClient;

namespace Trading.Ui
{
	internal sealed partial class AccountSelectorPanel : StrategyOrderParameters
	{
		/// <summary>
		/// Field initializers run before this body, so accountsHolder already exists when
		/// InitializeComponent assigns its Combo.
		/// </summary>
		public AccountSelectorPanel(LannoVia.LannoVia bank)
		{
			this.InitializeComponent();
			// BeginUpdate and EndUpdate batch the refills so the list repaints once rather than
			// once per account.
			this.accountsHolder.Combo.BeginUpdate();
			// Sorted is set before the items are added, so each item is inserted in alphabetical
			// order and index 0 below is the alphabetically first account.
			this.accountsHolder.Combo.Sorted = true;
			this.accountsHolder.Combo.Items.Clear();
			foreach (object obj in bank.GetAccounts(string.Empty))
			{
				this.accountsHolder.Combo.Items.Add(obj as string);
			}
			this.accountsHolder.Combo.EndUpdate();
			// With no accounts the selection stays empty, so GetParameters then returns an empty
			// Account.
			if (this.accountsHolder.Combo.Items.Count > 0)
			{
				this.accountsHolder.Combo.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// With a DropDownList style, Text is the selected item's text or an empty string, never
		/// typed input.
		/// </summary>
		public override BrokerOrderParameters GetParameters()
		{
			return new BrokerOrderParameters
			{
				Account = this.accountsHolder.Combo.Text
			};
		}

		/// <summary>
		/// IndexOf matches with string equality, which is case-sensitive. When parameters are null
		/// or the account is not in the list, the current selection is kept; for example, with
		/// items "A1" and "B2", an Account of "C3" leaves the selection as it was.
		/// </summary>
		public override void ShowParameters(BrokerOrderParameters parameters)
		{
			if (parameters != null)
			{
				int selectedIndex = this.accountsHolder.Combo.Items.IndexOf(parameters.Account);
				if (selectedIndex >= 0)
				{
					this.accountsHolder.Combo.SelectedIndex = selectedIndex;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a one-row table with the label in column 0 and the account box in column 1.
		/// SuspendLayout and ResumeLayout defer layout until every property is set.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountSelectorPanel));
			this.AccountLabel = new System.Windows.Forms.Label();
			this.tblStrategyParameters = new beeTableLayoutPanel();
			this.accountsHolder.Combo = new ComboBoxEx();
			this.tblStrategyParameters.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.AccountLabel, "tblConnectionSettings.Size");
			this.AccountLabel.Text = "tblConnectionSettings.Text";
			resources.ApplyResources(this.tblStrategyParameters, "tblStrategyParameters.Margin");
			this.tblStrategyParameters.Controls.Add(this.AccountLabel, 0, 0);
			this.tblStrategyParameters.Controls.Add(this.accountsHolder.Combo, 1, 0);
			this.tblStrategyParameters.Text = "tblStrategyParameters.Text";
			this.accountsHolder.Combo.DisplayMember = "LannoViaAPI";
			resources.ApplyResources(this.accountsHolder.Combo, "cbBBCAccounts.Location");
			this.accountsHolder.Combo.DrawMode = DrawMode.OwnerDrawFixed;
			this.accountsHolder.Combo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.accountsHolder.Combo.FormattingEnabled = true;
			this.accountsHolder.Combo.Name = "cbBBCAccounts";
			this.accountsHolder.Combo.Style = eDotNetBarStyle.Office2010;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tblStrategyParameters);
			this.Name = "AccountSelectorPanel";
			this.tblStrategyParameters.ResumeLayout(false);
			this.tblStrategyParameters.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used.
		/// </summary>
		[SecuritySafeCritical]
		static AccountSelectorPanel()
		{
			FeedHelpers.RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static MySqlParameterCollection GetCommandParameters<T0>(T0 command, int unusedA, int unusedB) where T0 : class
		{
			// The cast throws InvalidCastException unless the argument is a MySqlCommand.
			return ((MySqlCommand)(object)command).Parameters;
		}

		[SecuritySafeCritical]
		internal static void CloseReader<T0>(T0 reader, int unusedA, short unusedB) where T0 : DbDataReader
		{
			reader.Close();
		}

		[SecuritySafeCritical]
		internal static void SetTotalReturn<T0>(T0 selection, bool value, int unusedA, int unusedB) where T0 : SymbolSelection
		{
			selection.TotalReturn = value;
		}

		[SecuritySafeCritical]
		internal static ComboBox.ObjectCollection GetItems<T0>(T0 comboBox, int unusedA, int unusedB) where T0 : ComboBoxEx
		{
			return comboBox.Items;
		}

		[SecuritySafeCritical]
		internal static SuperTabColorTable GetTabStripColor<T0>(T0 tabControl, int unusedA, char unusedB) where T0 : SuperTabControl
		{
			return tabControl.TabStripColor;
		}

		[SecuritySafeCritical]
		internal static bool IsDifferentOrder<T0, T1>(T0 first, T1 second, short unusedA, char unusedB) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			// Uses the != operator as resolved for BrokerOrderParameters, so it returns true when
			// the two are not equal under that operator.
			return first != second;
		}

		[SecuritySafeCritical]
		internal static void SetReorderTabsEnabled<T0>(T0 tabControl, bool value, int unusedA, short unusedB) where T0 : SuperTabControl
		{
			tabControl.ReorderTabsEnabled = value;
		}

		[SecuritySafeCritical]
		internal static string GetDirectoryPath<T0>(T0 path, char unusedA, short unusedB) where T0 : class
		{
			// A non-string argument becomes null, and Path.GetDirectoryName then returns null.
			return System.IO.Path.GetDirectoryName(path as string);
		}

		[SecuritySafeCritical]
		internal static object GetFilterValue<T0>(T0 column, int unusedA, short unusedB) where T0 : GridColumn
		{
			return column.FilterValue;
		}

		[SecuritySafeCritical]
		internal static Color GetDefaultColor(int unusedA, int unusedB)
		{
			return Color.Black;
		}

		[SecuritySafeCritical]
		internal static Font GetControlFont<T0>(T0 control, int unusedA, int unusedB) where T0 : Control
		{
			return control.Font;
		}

		[SecuritySafeCritical]
		internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char unusedA, short unusedB) where T0 : GridPanel
		{
			return panel.GroupByRow;
		}

		[SecuritySafeCritical]
		internal static Type GetObjectType<T0>(T0 value, int unusedA, char unusedB)
		{
			return value.GetType();
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetItemEnumerator<T0>(T0 collection, short unusedA, char unusedB) where T0 : CollectionBase
		{
			return collection.GetEnumerator();
		}

		[SecuritySafeCritical]
		internal static void SelectAllRows<T0>(T0 panel, char unusedA, int unusedB) where T0 : GridPanel
		{
			panel.SelectAll();
		}

		[SecuritySafeCritical]
		internal static bool IsDisposing<T0>(T0 control, char unusedA, char unusedB) where T0 : Control
		{
			return control.Disposing;
		}

		[SecuritySafeCritical]
		internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, char unusedA, char unusedB) where T0 : ItemStyle
		{
			style.Alignment = alignment;
		}

		[SecuritySafeCritical]
		internal static ColorEx GetBorderColor<T0>(T0 style, int unusedA, int unusedB) where T0 : ItemStyle
		{
			return style.BorderColor;
		}

		[SecuritySafeCritical]
		internal static void SetBorderStyle<T0>(T0 panel, System.Windows.Forms.BorderStyle borderStyle, short unusedA, short unusedB) where T0 : Panel
		{
			panel.BorderStyle = borderStyle;
		}

		[SecuritySafeCritical]
		internal static void SetCursor<T0, T1>(T1 control, T0 cursor, char unusedA, int unusedB) where T0 : class where T1 : Control
		{
			control.Cursor = (Cursor)(object)cursor;
		}

		[SecuritySafeCritical]
		internal static void SetAutoSetIncrement<T0>(T0 input, bool value, short unusedA, short unusedB) where T0 : beeDoubleInput
		{
			input.AutoSetIncrement = value;
		}

		[SecuritySafeCritical]
		internal static void WriteBuffer<T0>(T0 stream, byte[] buffer, int offset, int count, char unusedA, short unusedB) where T0 : Stream
		{
			stream.Write(buffer, offset, count);
		}

		[SecuritySafeCritical]
		internal static bool CompareStrings<T0, T1>(T0 first, T1 second, char unusedA, short unusedB) where T0 : class where T1 : class
		{
			// Returns true when the strings differ, using value comparison. A non-string argument
			// becomes null, so "A" against 5 gives true, and two non-strings give false.
			return (first as string) != (second as string);
		}

		[SecuritySafeCritical]
		internal static void SetDock<T0>(T0 control, DockStyle dock, char unusedA, char unusedB) where T0 : Control
		{
			control.Dock = dock;
		}

		[SecuritySafeCritical]
		internal static bool EnumHasFlag<T0, T1>(T1 value, T0 flag, short unusedA, int unusedB) where T0 : Enum where T1 : Enum
		{
			return value.HasFlag(flag);
		}

		[SecuritySafeCritical]
		internal static void SetShowOnlyOptions<T0>(T0 window, bool value, int unusedA, char unusedB) where T0 : SymbolSelectionWindow
		{
			window.ShowOnlyOptions = value;
		}

		[SecuritySafeCritical]
		internal static string FormatString<T0>(T0 format, object[] args, char unusedA, int unusedB) where T0 : class
		{
			// A non-string format becomes null, and string.Format then throws
			// ArgumentNullException.
			return string.Format(format as string, args);
		}

		[SecuritySafeCritical]
		internal static int AddParameter<T0, T1>(T1 parameters, T0 parameter, char unusedA, short unusedB) where T0 : class where T1 : class
		{
			// Both casts throw InvalidCastException unless the arguments are an SQLite parameter
			// collection and an SQLite parameter.
			return ((SQLiteParameterCollection)(object)parameters).Add((SQLiteParameter)(object)parameter);
		}

		[SecuritySafeCritical]
		internal static DateTime AddTimeSpan(ref DateTime date, TimeSpan span, char unusedA, int unusedB)
		{
			// The date is passed by reference, but DateTime.Add returns a new value and leaves the
			// date unchanged. It throws ArgumentOutOfRangeException if the result leaves the
			// DateTime range.
			return date.Add(span);
		}

		[SecuritySafeCritical]
		internal static bool TryParseInt<T0>(T0 text, ref int result, char unusedA, short unusedB) where T0 : class
		{
			// For a non-string or unparsable text, TryParse returns false and sets result to 0.
			return int.TryParse(text as string, out result);
		}

		[SecuritySafeCritical]
		internal static bool TryEditOrder<T0, T1, T2>(T0 feed, T2 order, T1 newOrder, int unusedA, short unusedB) where T0 : IDataFeed where T1 : SingleRealMarketOrder where T2 : SingleRealMarketOrder
		{
			return SingleRealMarketOrder.EditOrder(feed, order, newOrder);
		}

		[SecuritySafeCritical]
		internal static int ReceiveData<T0>(T0 socket, byte[] buffer, char unusedA, int unusedB) where T0 : Socket
		{
			// Blocks until data arrives. It returns the number of bytes copied into the buffer,
			// which is 0 once the remote side has shut down sending.
			return socket.Receive(buffer);
		}

		[SecuritySafeCritical]
		internal static bool TestAndSetFlag<T0>(T0 flag, bool testValue, bool newValue, short unusedA, char unusedB) where T0 : ThreadSafeBool
		{
			return flag.TestAndSet(testValue, newValue);
		}

		[SecuritySafeCritical]
		internal static void SelectAccountParameters<T0, T1>(T0 control, T1 parameters, char unusedA, short unusedB) where T0 : AccountsDetailsControl where T1 : BrokerOrderParameters
		{
			control.SelectAccount(parameters);
		}

		[SecuritySafeCritical]
		internal static void SetLeftTop<T0>(T0 thickness, int value, int unusedA, int unusedB) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness
		{
			// Left and Top both receive the same value, and Right and Bottom stay as they were.
			thickness.Left = value;
			thickness.Top = value;
		}

		[SecuritySafeCritical]
		internal static TextRowVisualStyles GetHeaderStyles<T0>(T0 styles, int unusedA, short unusedB) where T0 : DefaultVisualStyles
		{
			// Returns null when the header styles are not TextRowVisualStyles.
			return styles.HeaderStyles as TextRowVisualStyles;
		}

		[SecuritySafeCritical]
		internal static int AddColumn<T0, T1>(T0 columns, T1 column, short unusedA, short unusedB) where T0 : GridColumnCollection where T1 : GridColumn
		{
			return columns.Add(column);
		}

		private IContainer components;

		internal System.Windows.Forms.Label AccountLabel;

		private beeTableLayoutPanel tblStrategyParameters;

		/// <summary>
		/// Holds the account combo box that the constructor fills and that GetParameters reads.
		/// </summary>
		private SocketExtensions.ComboBoxHolder accountsHolder = new SocketExtensions.ComboBoxHolder();

		internal sealed class ButtonHolder
		{
			internal ButtonX Button;

			internal ButtonHolder()
			{
			}
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime choose the field order, so the struct has no fixed
		/// memory layout for interop.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ControlBundle
		{
			internal LannoVia.LannoVia Bank;

			internal SymbolSelection Selection;

			internal ButtonX SearchButton;

			internal ButtonX ClearButton;

			internal ComboBoxEx AccountBox;

			internal IntegerInput QuantityInput;
		}
	}
}
