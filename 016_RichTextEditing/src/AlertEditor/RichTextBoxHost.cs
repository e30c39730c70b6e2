/*
 * Defines a RichTextBox subclass whose window-creation parameters may switch to another window
 * class, together with static generic helpers that each forward to one property, method or library
 * call on a WinForms, DotNetBar, FastColoredTextBox, Nevron or DataFeed object. SetSplitterColors
 * and GetPanelStyle pick which member to touch from the XOR of their last two arguments. The
 * static constructor runs ConditionTreeForm.HookResourceResolve before the first instance or
 * static helper of this type is used. A nested class holds the controls of a designer-built
 * layout.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using FastColoredTextBoxNS;
using Nevron.UI.WinForm.Controls;

namespace AlertEditor
{
	internal sealed class RichTextBoxHost : System.Windows.Forms.RichTextBox
	{
		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
		private static extern IntPtr LoadLibrary(string fileName);

		/// <summary>
		/// WinForms reads this when the window handle is created, so the class-name choice is made
		/// at each handle creation, not in the constructor.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				// LoadLibrary returns IntPtr.Zero on failure; its result is handed with
				// IntPtr.Zero to EditorControl.CompareHandles, and only when that call returns
				// true is the class name replaced, otherwise the base RichTextBox class name
				// stays.
				if (EditorControl.CompareHandles(LoadLibrary(ChartSelectionGrid.DecodeString(1960196227, null, 3, 2)), IntPtr.Zero, 63, 5))
				{
					createParams.ClassName = ConditionTabsControl.DecodeString(0, 1139954990, 4L);
				}
				return createParams;
			}
		}

		public RichTextBoxHost()
		{
		}

		[SecuritySafeCritical]
		static RichTextBoxHost()
		{
			// A static constructor runs once per AppDomain, so the hook is installed exactly once,
			// ahead of any use of this type.
			ConditionTreeForm.HookResourceResolve();
		}

		[SecuritySafeCritical]
		internal static GridRow GetGridRow<T0>(T0 cell, short key, char selector) where T0 : GridCell
		{
			return cell.GridRow as GridRow;
		}

		[SecuritySafeCritical]
		internal static void SetContextMenu<T0, T1>(T0 control, T1 menu, int key, char selector) where T0 : Control where T1 : ContextMenuStrip
		{
			control.ContextMenuStrip = menu;
		}

		[SecuritySafeCritical]
		internal static void SetWatermark<T0, T1>(T0 row, T1 text, int key, short selector) where T0 : GridGroupByRow where T1 : class
		{
			// The double cast compiles for any reference type but throws InvalidCastException at
			// run time unless text is a string or null; the same holds for the other
			// (string)(object) casts below.
			row.WatermarkText = (string)(object)text;
		}

		[SecuritySafeCritical]
		internal static float GetZoomFactor<T0>(T0 richTextBox, int key, char selector) where T0 : System.Windows.Forms.RichTextBox
		{
			return richTextBox.ZoomFactor;
		}

		[SecuritySafeCritical]
		internal static System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, short key, short selector) where T0 : ToolStripComboBox
		{
			return comboBox.Items;
		}

		[SecuritySafeCritical]
		internal static DialogResult ShowCommonDialog<T0>(T0 dialog, char key, char selector) where T0 : CommonDialog
		{
			return dialog.ShowDialog();
		}

		[SecuritySafeCritical]
		internal static string GetFileName<T0>(T0 dialog, int key, char selector) where T0 : FileDialog
		{
			return dialog.FileName;
		}

		[SecuritySafeCritical]
		internal static void SetChecked<T0>(T0 checkBox, bool value, short key, int selector) where T0 : CheckBoxX
		{
			checkBox.Checked = value;
		}

		[SecuritySafeCritical]
		internal static void SetItemTag<T0, T1>(T0 item, T1 tag, char key, int selector) where T0 : BaseItem
		{
			item.Tag = tag;
		}

		[SecuritySafeCritical]
		internal static void SetElementClass<T0, T1>(T0 style, T1 className, int key, char selector) where T0 : ElementStyle where T1 : class
		{
			style.Class = (string)(object)className;
		}

		[SecuritySafeCritical]
		internal static void SetSplitterColors<T0>(T0 splitter, System.Drawing.Color color, char key, short selector) where T0 : ExpandableSplitter
		{
			// The XOR of selector and key, minus 53, picks the colour property: for example key 1
			// and selector 52 give 53, case 0, BackColor; key 0 and selector 55 give case 2,
			// GripLightColor. Results outside 0 to 5 leave the splitter unchanged.
			switch ((selector ^ key) - 53)
			{
			case 0:
				splitter.BackColor = color;
				break;
			case 1:
				splitter.GripDarkColor = color;
				break;
			case 2:
				splitter.GripLightColor = color;
				break;
			case 3:
				splitter.HotBackColor = color;
				break;
			case 4:
				splitter.HotBackColor2 = color;
				break;
			case 5:
				splitter.HotExpandFillColor = color;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetSplitterStyle<T0>(T0 splitter, eSplitterStyle style, short key, char selector) where T0 : ExpandableSplitter
		{
			splitter.Style = style;
		}

		[SecuritySafeCritical]
		internal static SuperTabItem GetSelectedTab<T0>(T0 tabControl, int key, char selector) where T0 : SuperTabControl
		{
			// A direct cast, so a selected tab that is not a SuperTabItem throws
			// InvalidCastException.
			return (SuperTabItem)tabControl.SelectedTab;
		}

		[SecuritySafeCritical]
		internal static SuperTabItem GetTabAtPoint<T0>(T0 tabControl, System.Drawing.Point point, int key, int selector) where T0 : SuperTabControl
		{
			return (SuperTabItem)tabControl.GetTabFromPoint(point);
		}

		[SecuritySafeCritical]
		internal static void SetTabStyle<T0>(T0 tabControl, eSuperTabStyle style, char key, int selector) where T0 : SuperTabControl
		{
			tabControl.TabStyle = style;
		}

		[SecuritySafeCritical]
		internal static int GetLineCount<T0>(T0 textBox, int key, short selector) where T0 : FastColoredTextBox
		{
			return textBox.LinesCount;
		}

		[SecuritySafeCritical]
		internal static int GetLength<T0>(T0 text, char key, short selector) where T0 : class
		{
			// A null text throws NullReferenceException here.
			return ((string)(object)text).Length;
		}

		[SecuritySafeCritical]
		internal static DataFeed.IDataFeed GetDataFeed<T0>(T0 selection, int key, char selector) where T0 : DataFeed.SymbolSelection
		{
			// The lookup itself is left to DataFeed.AvailableDataFeeds; this helper adds nothing
			// to it.
			return DataFeed.AvailableDataFeeds.GetBySymbolSelection(selection);
		}

		[SecuritySafeCritical]
		internal static void SetPadding<T0>(T0 control, System.Windows.Forms.Padding padding, int key, char selector) where T0 : Control
		{
			control.Padding = padding;
		}

		[SecuritySafeCritical]
		internal static ElementStyle GetPanelStyle<T0>(T0 panel, short key, short selector) where T0 : PanelControl
		{
			// Works like SetSplitterColors with base 30: key 0 and selector 31 give case 1,
			// StyleMouseDown; any other result outside 0 to 2 returns null, so callers must handle
			// a null style.
			switch ((selector ^ key) - 30)
			{
			case 0:
				return panel.Style;
			case 1:
				return panel.StyleMouseDown;
			case 2:
				return panel.StyleMouseOver;
			default:
				return null;
			}
		}

		[SecuritySafeCritical]
		internal static NTreeNodeCollection GetNodes<T0>(T0 treeView, short key, int selector) where T0 : NTreeViewEx
		{
			return (NTreeNodeCollection)(object)treeView.Nodes;
		}

		[SecuritySafeCritical]
		internal static int AddNode<T0, T1>(T1 nodes, T0 node, short key, int selector) where T0 : NTreeNode where T1 : NTreeNodeCollection
		{
			return nodes.Add(node);
		}

		[SecuritySafeCritical]
		internal static int IndexOfItem<T0, T1>(T1 items, T0 item, short key, short selector) where T0 : NLightUIItem where T1 : NLightUIItemCollection
		{
			return items.IndexOf(item);
		}

		[SecuritySafeCritical]
		internal static bool IsBefore(DateTime first, DateTime second, short key, char selector)
		{
			return first < second;
		}

		[SecuritySafeCritical]
		internal static void DeleteFile<T0>(T0 path, char key, int selector) where T0 : class
		{
			// File.Delete does not throw when the file is missing, but does throw when its
			// directory is missing or the file is in use.
			File.Delete((string)(object)path);
		}

		[SecuritySafeCritical]
		internal static bool StartsWithText<T0, T1>(T0 text, T1 prefix, char key, char selector) where T0 : class where T1 : class
		{
			// string.StartsWith(string) compares with the current culture and throws
			// ArgumentNullException for a null prefix.
			return ((string)(object)text).StartsWith((string)(object)prefix);
		}

		[SecuritySafeCritical]
		internal static Assembly GetOwnAssembly(short key, short selector)
		{
			// Returns the assembly that contains this code, whichever assembly the caller is in.
			return Assembly.GetExecutingAssembly();
		}

		/// <summary>
		/// Holds the designer-created controls of one layout; Components owns the components that
		/// must be disposed with it.
		/// </summary>
		internal sealed class DesignerControls
		{
			internal IContainer Components;

			internal beeTableLayoutPanel LayoutPanel;

			internal System.Windows.Forms.Label StatusLabel;

			internal PanelEx ContentPanel;

			internal ButtonX ActionButton;

			internal DesignerControls()
			{
			}
		}
	}
}
