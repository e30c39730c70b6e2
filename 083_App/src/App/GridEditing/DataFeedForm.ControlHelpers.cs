/*
 * Thin static wrappers that each make one call or one property assignment on a data reader, lock
 * object, form, grid panel or DotNetBar item, plus two classes that only hold control and state
 * fields for the form. Every wrapper ignores its trailing key arguments, so only the leading
 * parameters affect what it does.
 */
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

namespace App.GridEditing
{
	internal sealed partial class DataFeedForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		internal static void CloseReader<T0>(T0 reader, int key1, int key2) where T0 : DbDataReader
		{
			reader.Close();
		}

		internal static void SetSecondaryColor<T0>(T0 background, Color color, short key1, char key2) where T0 : Background
		{
			background.Color2 = color;
		}

		/// <summary>
		/// This sets only the visibility of group row headers, not the ordinary row headers of the
		/// panel.
		/// </summary>
		internal static void ApplyRowHeaderVisibility<T0>(T0 panel, RowHeaderVisibility visibility, short key1, short key2) where T0 : GridPanel
		{
			panel.GroupRowHeaderVisibility = visibility;
		}

		/// <summary>
		/// Monitor.Exit throws SynchronizationLockException unless the current thread holds the
		/// lock on this same object, so each call must follow a matching Monitor.Enter on that
		/// reference.
		/// </summary>
		internal static void ReleaseLock<T0>(T0 lockObject, short key1, short key2)
		{
			Monitor.Exit(lockObject);
		}

		internal static void ApplyDisplayPosition<T0>(T0 settings, int position, char key1, short key2) where T0 : InputButtonSettings
		{
			settings.DisplayPosition = position;
		}

		internal static void ApplyMaximizeBox<T0>(T0 form, bool value, short key1, short key2) where T0 : Form
		{
			form.MaximizeBox = value;
		}

		internal static SubItemsCollection GetItems<T0>(T0 toolbar, int key1, char key2) where T0 : MetroToolbar
		{
			return toolbar.Items;
		}

		internal static void ApplySubItemsExpandWidth<T0>(T0 button, int width, char key1, short key2) where T0 : ButtonItem
		{
			button.SubItemsExpandWidth = width;
		}

		internal static string GetDocumentsPath(char key1, int key2)
		{
			return UserFolders.Documents;
		}

		/// <summary>
		/// This is a field holder with no logic, and its empty constructor leaves every field at
		/// false, zero or null until the form assigns it.
		/// </summary>
		internal sealed class FormControls
		{
			internal bool IsDirty;
			internal int RetryCount;
			internal IContainer Components;
			internal Label TitleLabel;
			internal Label StatusLabel;
			internal Label HintLabel;
			internal ButtonX ConnectButton;
			internal ComboBoxEx FeedComboBox;
			internal StyleManagerAmbient StyleAmbient;
			internal CheckBoxX EnabledCheckBox;

			internal FormControls()
			{
			}
		}

		/// <summary>
		/// As with FormControls, the constructor creates nothing, so the container and panels stay
		/// null until they are assigned.
		/// </summary>
		internal sealed class LayoutControls
		{
			internal IContainer Components;
			internal PanelEx MainPanel;
			internal beeTableLayoutPanel LayoutPanel;

			internal LayoutControls()
			{
			}
		}
	}
}
