/*
 * Thin static wrappers that style WinForms and DotNetBar controls, each doing a single step. Most
 * either set one property on the control or style object passed in, or return one of its
 * properties or collections. The others return a fixed value or library value without touching
 * their arguments: the current AppDomain, the library's predefined Metro themes, or a transparent
 * color. The methods share no state, so callers may use them in any order.
 */
using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;

namespace Forms.Styling;

internal sealed partial class MainForm : MetroForm
{
	internal sealed partial class ControlStyleHelpers
	{
		internal sealed partial class ControlStyleSetters
		{
			internal sealed partial class ControlStyler
			{
				[SecuritySafeCritical]
				internal static AppDomain ResolveAppDomain(char key1, char key2)
				{
					return AppDomain.CurrentDomain;
				}

				[SecuritySafeCritical]
				internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : Control
				{
					// CreateControl builds the window handle and child controls if they do not
					// exist yet, so later styling works on a live control.
					control.CreateControl();
				}

				[SecuritySafeCritical]
				internal static MetroColorGeneratorParameters[] GetPredefinedThemes(int key1, char key2)
				{
					// Returns the library's full set of built-in Metro theme parameters, which
					// callers can pass to GetCanvasColor one at a time.
					return MetroColorGeneratorParameters.GetAllPredefinedThemes();
				}

				[SecuritySafeCritical]
				internal static void SetLabelAlignment<T0>(T0 label, ContentAlignment alignment, char key1, short key2) where T0 : Label
				{
					label.TextAlign = alignment;
				}

				[SecuritySafeCritical]
				internal static TableLayoutControlCollection GetPanelControls<T0>(T0 panel, short key1, int key2) where T0 : TableLayoutPanel
				{
					return panel.Controls;
				}

				[SecuritySafeCritical]
				internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, short key1, short key2)
				{
					// Reads only the canvas color from the supplied theme parameters and leaves
					// the other colors unused.
					return parameters.CanvasColor;
				}

				[SecuritySafeCritical]
				internal static Color GetDefaultColor(int key1, char key2)
				{
					// Always returns Color.Transparent, whatever the arguments.
					return Color.Transparent;
				}

				[SecuritySafeCritical]
				internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, short key1, short key2) where T0 : Control
				{
					control.AccessibleRole = role;
				}

				[SecuritySafeCritical]
				internal static void SetPopupStyle<T0>(T0 control, eDotNetBarStyle style, short key1, int key2) where T0 : PopupItemControl
				{
					control.Style = style;
				}

				[SecuritySafeCritical]
				internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, char key1, char key2) where T0 : class where T1 : NumericInputBase
				{
					// The double cast is needed because T0 is only known to be a class: a string
					// passes through, null stays null, and any other type throws
					// InvalidCastException here.
					input.DisplayFormat = (string)(object)format;
				}

				[SecuritySafeCritical]
				internal static void SetElementClass<T0, T1>(T1 style, T0 className, char key1, int key2) where T0 : class where T1 : ElementStyle
				{
					// Same cast rule as SetDisplayFormat: only a string or null can be assigned as
					// the style class.
					style.Class = (string)(object)className;
				}

				[SecuritySafeCritical]
				internal static void SetButtonShortcut<T0>(T0 settings, eShortcut shortcut, int key1, char key2) where T0 : InputButtonSettings
				{
					settings.Shortcut = shortcut;
				}

				[SecuritySafeCritical]
				internal static ElementStyle GetListViewBorder<T0>(T0 listView, short key1, char key2) where T0 : ListViewEx
				{
					return listView.Border;
				}

				[SecuritySafeCritical]
				internal static void ConfigureListView<T0>(T0 listView, bool value, char key1, int key2) where T0 : ListView
				{
					// Sets only CheckBoxes, so true gives every item a check box.
					listView.CheckBoxes = value;
				}

				[SecuritySafeCritical]
				internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, char key1, short key2) where T0 : ItemStyle
				{
					style.Alignment = alignment;
				}

				[SecuritySafeCritical]
				internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, char key1, short key2) where T0 : ColorEx
				{
					color.ColorSchemePart = part;
				}

				[SecuritySafeCritical]
				internal static void AddSubItems<T0>(T0 collection, BaseItem[] items, short key1, int key2) where T0 : SubItemsCollection
				{
					// Appends the items in array order after any sub-items already in the
					// collection.
					collection.AddRange(items);
				}
			}
		}
	}
}
