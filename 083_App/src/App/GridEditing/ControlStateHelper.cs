/*
 * Wraps single member accesses on WinForms, DotNetBar and SuperGrid controls, ADO.NET commands,
 * cultures and resource managers in static generic methods. Each method performs one property set,
 * property get or call on its first argument and returns that result directly, with no shared
 * state between calls. The static constructor registers a resource resolver through
 * FuturesSymbolDialog once, before any member of the type is first used. The class also carries
 * five public flags and a nested holder for dialog controls.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
	internal sealed class ControlStateHelper
	{
		/// <summary>
		/// All five flags are public fields that start as true, and any holder of an instance can
		/// toggle them.
		/// </summary>
		public bool EnableLayout = true;

		public bool EnableRender = true;

		public bool EnableHover = true;

		public bool EnableFocus = true;

		public bool EnableDrag = true;

		public ControlStateHelper()
		{
		}

		[SecuritySafeCritical]
		static ControlStateHelper()
		{
			// The type initializer runs once per application domain, so this registration happens
			// a single time however many helpers are called.
			FuturesSymbolDialog.RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static void SuspendAndHide<T0>(T0 control, char reserved1, short reserved2) where T0 : Control
		{
			// Layout is suspended before hiding and not resumed here, so the caller must call
			// ResumeLayout on the control to restore layout processing.
			control.SuspendLayout();
			control.Hide();
		}

		[SecuritySafeCritical]
		internal static void SetCanvasColor<T0>(T0 panel, Color color, short reserved1, int reserved2) where T0 : PanelEx
		{
			panel.CanvasColor = color;
		}

		[SecuritySafeCritical]
		internal static void SetVisible<T0>(T0 control, bool visible, int reserved1, int reserved2) where T0 : Control
		{
			control.Visible = visible;
		}

		[SecuritySafeCritical]
		internal static void SetDock<T0>(T0 control, DockStyle dock, char reserved1, short reserved2) where T0 : Control
		{
			control.Dock = dock;
		}

		[SecuritySafeCritical]
		internal static void SetAllowSelection<T0>(T0 element, bool allowSelection, short reserved1, char reserved2) where T0 : GridElement
		{
			element.AllowSelection = allowSelection;
		}

		[SecuritySafeCritical]
		internal static Color CreateColorFromArgb(int red, int green, int blue, char reserved1, int reserved2)
		{
			// The three-argument overload produces a fully opaque colour (alpha 255), so (255, 0,
			// 0) gives solid red. Any component outside 0 to 255 throws ArgumentException.
			return Color.FromArgb(red, green, blue);
		}

		[SecuritySafeCritical]
		internal static bool TryLogin<T0, T1>(T0 dataManager, T1 loginControl, int reserved1, short reserved2) where T0 : DataFeed.DataManager where T1 : DataFeed.LoginControl
		{
			return dataManager.Login(loginControl);
		}

		[SecuritySafeCritical]
		internal static TimeSpan GetTimeDifference(DateTime end, DateTime start, char reserved1, short reserved2)
		{
			// The result is negative when end is earlier than start. For example, 10:05 minus
			// 10:00 gives five minutes.
			return end - start;
		}

		[SecuritySafeCritical]
		internal static void InitializeRowCells<T0, T1>(T0 row, T1 panel, short reserved1, short reserved2) where T0 : GridRow where T1 : GridPanel
		{
			// Cell creation for the row is delegated entirely to
			// beeUI.GenericColumnTag.CreateRowCells, with the row passed first and the panel
			// second.
			beeUI.GenericColumnTag.CreateRowCells(row, panel);
		}

		[SecuritySafeCritical]
		internal static void SetHeaderLinePattern<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, int reserved1, char reserved2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle
		{
			style.HeaderHLinePattern = pattern;
		}

		[SecuritySafeCritical]
		internal static bool IsComboPopupOpen<T0>(T0 comboBox, short reserved1, int reserved2) where T0 : ComboBoxEx
		{
			return comboBox.IsPopupOpen;
		}

		[SecuritySafeCritical]
		internal static bool GetMultiSelect<T0>(T0 panel, short reserved1, short reserved2) where T0 : GridPanel
		{
			return panel.MultiSelect;
		}

		[SecuritySafeCritical]
		internal static ToolStripItemCollection GetItems<T0>(T0 toolStrip, char reserved1, int reserved2) where T0 : ToolStrip
		{
			// This returns the strip's own collection, so adding or removing items through it
			// changes the strip.
			return toolStrip.Items;
		}

		[SecuritySafeCritical]
		internal static void SetCheckState<T0>(T0 checkBox, CheckState state, short reserved1, int reserved2) where T0 : CheckBoxX
		{
			checkBox.CheckState = state;
		}

		[SecuritySafeCritical]
		internal static NumberFormatInfo GetNumberFormat<T0>(T0 culture, int reserved1, short reserved2) where T0 : CultureInfo
		{
			return culture.NumberFormat;
		}

		[SecuritySafeCritical]
		internal static void CloseForm<T0>(T0 form, char reserved1, int reserved2) where T0 : Form
		{
			// Closing raises FormClosing, where a handler can cancel, so the form may still be
			// open after this returns.
			form.Close();
		}

		[SecuritySafeCritical]
		internal static void SetRibbonTexts<T0, T1>(T1 localization, T0 text, short reserved1, short reserved2) where T0 : class where T1 : RibbonLocalization
		{
			// A text that is not a string becomes null through the as cast, and both ribbon texts
			// receive the same value.
			localization.MinimizeRibbonText = text as string;
			localization.QatRemoveItemText = text as string;
		}

		[SecuritySafeCritical]
		internal static Cursor GetHandCursor(int reserved1, short reserved2)
		{
			return Cursors.Hand;
		}

		[SecuritySafeCritical]
		internal static void SetTop<T0>(T0 thickness, int top, short reserved1, char reserved2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Thickness
		{
			thickness.Top = top;
		}

		[SecuritySafeCritical]
		internal static object ExecuteScalarValue<T0>(T0 command, int reserved1, short reserved2) where T0 : DbCommand
		{
			// ExecuteScalar yields the first column of the first row. It returns null for an empty
			// result set and DBNull for a database null.
			return command.ExecuteScalar();
		}

		[SecuritySafeCritical]
		internal static string GetLocalizedString<T0, T1, T2>(T1 resourceManager, T2 name, T0 culture, char reserved1, char reserved2) where T0 : CultureInfo where T1 : ResourceManager where T2 : class
		{
			// A name that is not a string becomes null and makes GetString throw. A null culture
			// falls back to the current UI culture.
			return resourceManager.GetString(name as string, culture);
		}

		/// <summary>
		/// Groups references to a title label, an action button, two text boxes and a content panel
		/// so they can be passed around as one object.
		/// </summary>
		internal sealed class DialogControls
		{
			internal Label TitleLabel;

			internal ButtonX ActionButton;

			internal TextBoxX NameTextBox;

			internal TextBoxX ValueTextBox;

			internal PanelEx ContentPanel;

			internal DialogControls()
			{
			}
		}
	}
}
