/*
 * Fills a DotNetBar combo box with id and name pairs read over the MySQL connection in
 * ConnectionHolder.Connection2, and widens its drop-down to fit the widest name. It also reads or
 * sets the selection by integer value. FillFromDatabase has to run first, because GetSelectedValue
 * and SelectItemByValue only find ComboItem entries whose Value is a boxed int, and both fall back
 * to -1 otherwise. Each of the remaining generic helpers forwards to one property or method of the
 * object it is given and ignores its key arguments.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace SecurityGrid
{
	internal static class ComboBoxHelper
	{
		/// <summary>
		/// Returns without touching the box when the box is null, the connection is null, or the
		/// connection is not Open. The FlagHelper check picks between a query with no parameters
		/// and one with an Int32 parameter bound to the manager id. Each row is read as column 0
		/// for the id and column 1 for the display name.
		/// </summary>
		public static void FillFromDatabase(ComboBoxEx m)
		{
			if (m == null)
			{
				return;
			}
			if (ConnectionHolder.Connection2 == null)
			{
				return;
			}
			if (LegendForm.GetConnectionState<DbConnection>(ConnectionHolder.Connection2, 194, 221) != ConnectionState.Open)
			{
				return;
			}
			// This call is paired with m.EndUpdate in the finally block, so the box leaves update
			// mode even if the query throws.
			ControlBinder.BeginComboUpdate<ComboBox>(m, 'ɏ', 'ɼ');
			try
			{
				FormLegend.Ⴍ<ComboBoxEx>(m, 390, 474).Clear();
				// Holds the widest name measured so far, in pixels. It starts at 0, so an empty
				// result leaves the drop-down at the box's own width.
				int maxWidth = 0;
				string query = string.Empty;
				MySqlParameter parameter = null;
				if (FlagHelper.ႷႳ(853, 877))
				{
					query = PurchaseOrderPanel.ReadTableString(6, 4, typeof(LookupEntry), 1009689157);
				}
				else
				{
					query = LegendForm.DecodeString(174625409, 7, null);
					parameter = new MySqlParameter(LegendForm.DecodeString(174625488, 4, null), MySqlDbType.Int32);
					PurchaseOrderForm.SetParameterValue<object, DbParameter>(parameter, (object)CommissionEditor.GetManagerId(613, 527), 381, 'Ŝ');
				}
				using (MySqlCommand command = new MySqlCommand(query, ConnectionHolder.Connection2))
				{
					// Only the parameterised branch creates a parameter, so this is null on the
					// other branch.
					if (parameter != null)
					{
						BrokerGridForm.AddParameter<MySqlParameterCollection, MySqlParameter>(FuturesSymbolForm.GetParameters<MySqlCommand>(command, 'ē', 311), parameter, '¸', 149);
					}
					using (MySqlDataReader reader = SymbolManager2.CtlSecurityDetailsVirtual.ႭႷ<MySqlCommand>(command, 2, 'c') as MySqlDataReader)
					{
						while (SymbolManager2.Resources.Forms.Common.Ⴅ<DbDataReader>(reader, 2, '<'))
						{
							int id = FormLegend.Ⴄ<DbDataReader>(reader, 0, 338, 283);
							string name = PurchaseOrderPanel.GetStringColumn<DbDataReader>(reader, 1, 1, 117);
							ComboItem item = new ComboItem(name, (object)id);
							FormLegend.Ⴍ<ComboBoxEx>(m, 611, 575).Add(item);
							Size size = FormBrokerCosts.Ⴗ<string, Font>(name, FormCategories.Ⴓ<Control>(m, 148, 176), 440, 'Ǜ');
							maxWidth = PurchaseOrderPanel.PickBound(GetWidth(ref size, 'τ', 'ϲ'), maxWidth, 721, 740);
						}
						reader.Close();
					}
				}
				// For example, in a 120-pixel box a widest name of 200 gives 200 plus the scroll
				// bar width plus 8, while a widest name of 100 keeps the drop-down at 120.
				if (maxWidth <= m.Width)
				{
					m.DropDownWidth = m.Width;
				}
				else
				{
					m.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
				}
			}
			catch (Exception e)
			{
				// Errors are logged and swallowed, and any items added before the failure stay in
				// the list.
				zalneBex.Logger.SymbolManager.Error(e);
			}
			finally
			{
				m.EndUpdate();
				// The first item is selected after EndUpdate. An empty list leaves the selection
				// unchanged.
				if (m.Items.Count > 0)
				{
					m.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Returns -1 for a null box, for a selection that is not a ComboItem, or for a Value that
		/// cannot be unboxed to int. A stored id of -1 therefore cannot be told apart from these
		/// cases.
		/// </summary>
		public static int GetSelectedValue(ComboBoxEx m)
		{
			int num = -1;
			if (m == null)
			{
				return num;
			}
			ComboItem comboItem = SymbolManager2.Resources.NewSecurities.Common.Ⴐ<ComboBox>(m, 'ʢ', 673) as ComboItem;
			if (comboItem == null)
			{
				return num;
			}
			try
			{
				num = (int)comboItem.Value;
			}
			catch
			{
				num = -1;
			}
			return num;
		}

		/// <summary>
		/// Scans the items in order and selects the first whose int Value matches, so with
		/// duplicates the earliest one wins. If nothing matches, the current selection stays as it
		/// was. Items whose Value is not an int count as -1 and can match a request for -1.
		/// </summary>
		public static void SelectItemByValue(ComboBoxEx m, int value)
		{
			if (m == null)
			{
				return;
			}
			if (FormLegend.Ⴍ<ComboBoxEx>(m, 14, 82).Count < 1)
			{
				return;
			}
			ComboItem found = null;
			foreach (ComboItem comboItem in FormLegend.Ⴍ<ComboBoxEx>(m, 828, 864))
			{
				if (comboItem == null)
				{
					continue;
				}
				int itemValue = -1;
				try
				{
					itemValue = (int)comboItem.Value;
				}
				catch
				{
					itemValue = -1;
				}
				if (value == itemValue)
				{
					found = comboItem;
					break;
				}
			}
			if (found != null)
			{
				m.SelectedItem = found;
			}
		}

		/// <summary>
		/// Runs once, before the first use of any member of the class.
		/// </summary>
		[SecuritySafeCritical]
		static ComboBoxHelper()
		{
			FormLegend.Ⴓ();
		}

		[SecuritySafeCritical]
		internal static int GetWidth(ref Size m, char key1, char key2)
		{
			return m.Width;
		}

		[SecuritySafeCritical]
		internal static void SetIncrement<T>(T input, double increment, int key1, int key2) where T : DoubleInput
		{
			input.Increment = increment;
		}

		[SecuritySafeCritical]
		internal static void BeginGridUpdate<T>(T panel, short key1, short key2) where T : GridPanel
		{
			panel.BeginDataUpdate();
		}

		[SecuritySafeCritical]
		internal static int GetRowIndex<T>(T e, int key1, int key2) where T : GridVirtualRowEventArgs
		{
			return e.Index;
		}

		[SecuritySafeCritical]
		internal static void AddToolStripItems<T>(T collection, ToolStripItem[] items, char key1, int key2) where T : ToolStripItemCollection
		{
			collection.AddRange(items);
		}

		[SecuritySafeCritical]
		internal static int GetPointY(ref Point m, char key1, char key2)
		{
			return m.Y;
		}

		[SecuritySafeCritical]
		internal static void SuspendRibbonLayout<T>(T ribbon, int key1, int key2) where T : RibbonControl
		{
			ribbon.SuspendLayout();
		}

		/// <summary>
		/// The cast through object succeeds only when licenseKey is a string or null. Any other
		/// type throws InvalidCastException.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetLicenseKey<T0, T1>(T1 ribbonBar, T0 licenseKey, int key1, int key2) where T0 : class where T1 : RibbonBar
		{
			ribbonBar.LicenseKey = (string)(object)licenseKey;
		}

		[SecuritySafeCritical]
		internal static bool AreDatesDifferent(DateTime first, DateTime second, char key1, short key2)
		{
			return first != second;
		}

		/// <summary>
		/// Returns null when FooterStyle is not an ElementStyle.
		/// </summary>
		[SecuritySafeCritical]
		internal static ElementStyle GetFooterStyle<T>(T wizard, short key1, int key2) where T : Wizard
		{
			object style = wizard.FooterStyle;
			return style as ElementStyle;
		}

		[SecuritySafeCritical]
		internal static ElementStyle GetHeaderStyle<T>(T wizard, short key1, short key2) where T : Wizard
		{
			IComponent component = wizard.HeaderStyle;
			return component as ElementStyle;
		}

		/// <summary>
		/// Groups the controls of one settings panel together with its index, size and visibility.
		/// It holds no logic of its own.
		/// </summary>
		internal sealed class SettingsPanelControls
		{
			internal int Index;

			internal int Height;

			internal bool Visible;

			internal int Width;

			internal IContainer Components;

			internal PanelEx Panel;

			internal beeTableLayoutPanel LayoutPanel;

			internal Label Label1;

			internal Label Label2;

			internal TextBoxX TextBox1;

			internal ButtonX Button1;

			internal ButtonX Button2;

			internal TextBoxX TextBox2;

			internal ButtonX Button3;

			internal SettingsPanelControls()
			{
			}
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime choose the field order. The struct only carries
		/// references to one editing row's controls.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ControlSet
		{
			internal int Index;

			internal bool IsEnabled;

			internal PanelEx Panel;

			internal TextBoxX TextBox;

			internal ComboBoxEx ComboBox;

			internal ButtonX OkButton;

			internal ButtonX CancelButton;
		}

		/// <summary>
		/// Collects references to two ribbon bars, their item containers and buttons, and a status
		/// bar with its label.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct RibbonItems
		{
			internal IContainer Container;

			internal RibbonBar MainRibbon;

			internal ItemContainer FileContainer;

			internal ButtonItem FileButton;

			internal ItemContainer HomeContainer;

			internal ButtonItem HomeButton;

			internal ButtonItem SaveButton;

			internal ButtonItem PrintButton;

			internal ButtonItem ExitButton;

			internal RibbonBar SecondRibbon;

			internal ItemContainer ToolsContainer;

			internal ButtonItem ToolsButton1;

			internal ButtonItem ToolsButton2;

			internal ButtonItem ToolsButton3;

			internal ButtonItem ToolsButton4;

			internal Bar StatusBar;

			internal LabelItem StatusLabel;

			internal ItemContainer OptionsContainer;

			internal ButtonItem OptionsButton;

			internal ItemContainer HelpContainer;

			internal ButtonItem HelpButton1;

			internal ButtonItem HelpButton2;
		}
	}
}
