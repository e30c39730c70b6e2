using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using beeUI;
using DevComponents.DotNetBar;
using galdaLio.Strategies;

namespace StrategyWorkspace {
	partial class StrategyWorkspaceControl {
		/// <summary>
		/// The order the buckets are shown in. The form's first mode button sets 0 and the second 1; which of the two
		/// is Ascending is not in the source (guess: declaration order Ascending, Descending).
		/// </summary>
		public enum WorkspaceMode {
			Ascending,
			Descending,
		}
	}

	// Not in the source: the proxies the workspace control calls and its control holder, written from their callers.
	// Where one name serves several members, key1 XOR key2 picks it (pinned by the designer's property order).
	internal static class ChartHelper {
		/// <summary>
		/// The controls InitializeComponent builds and the snapshot buckets (one per period end date).
		/// </summary>
		internal sealed class WorkspaceControlSet {
			internal Label Ⴀ;
			internal PanelEx Ⴍ;
			internal PanelEx Ⴃ;
			internal DotNetBarManager Ⴈ;
			internal DockSite Ⴐ;
			internal DockSite Ⴗ;
			internal DockSite Ⴓ;
			internal DockSite Ⴜ;
			internal DockSite Ⴅ;
			internal ConcurrentDictionary<DateTime, StrategyContextSnapshot> Ⴄ;
		}

		internal static void ႠႭ<T0>(T0 manager, bool value, char key1, int key2) where T0 : DotNetBarManager {
			// 124: SuspendLayout (ClearDockItems restores it afterwards), 125: EnableFullSizeDock (the designer's slot).
			if ((key1 ^ key2) == 125)
				manager.EnableFullSizeDock = value;
			else if ((key1 ^ key2) == 124)
				manager.SuspendLayout = value;
		}

		internal static Control.ControlCollection GetControls<T0>(T0 control, char key1, int key2) where T0 : Control {
			return control.Controls;
		}

		internal static int GetCount<T0>(T0 collection, char key1, char key2) where T0 : ArrangedElementCollection {
			return collection.Count;
		}

		internal static void ႨႳ<T0>(T0 control, Color color, int key1, int key2) where T0 : Control {
			// 81: BackColor (the table, before its column count), 82: ForeColor (the label, after its font).
			if ((key1 ^ key2) == 82)
				control.ForeColor = color;
			else if ((key1 ^ key2) == 81)
				control.BackColor = color;
		}

		internal static void SetLocation<T0>(T0 control, Point location, int key1, int key2) where T0 : Control {
			control.Location = location;
		}

		internal static void SetSize<T0>(T0 control, Size size, int key1, char key2) where T0 : Control {
			control.Size = size;
		}

		internal static int Add<T0, T1>(T1 styles, T0 style, char key1, int key2) where T0 : RowStyle where T1 : TableLayoutRowStyleCollection {
			return styles.Add(style);
		}

		internal static void ႷႣ<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx {
			// 29: CanvasColor (before ColorSchemeStyle), 30: DisabledBackColor (after it).
			if ((key1 ^ key2) == 30)
				panel.DisabledBackColor = color;
			else if ((key1 ^ key2) == 29)
				panel.CanvasColor = color;
		}

		internal static void Add<T0>(T0 shortcuts, eShortcut shortcut, char key1, int key2) where T0 : ShortcutsCollection {
			shortcuts.Add(shortcut);
		}

		internal static void SetName<T0, T1>(T0 bar, T1 name, int key1, int key2) where T0 : Bar where T1 : class {
			bar.Name = name as string;
		}

		/// <summary>
		/// Called with each message before the base WndProc; nothing in the tree says it changes the message, so it
		/// leaves it as it is.
		/// </summary>
		internal static void Ⴀ(ref Message m, int key1, int key2) {
		}

		internal static bool PostMessage(HandleRef hwnd, uint message, IntPtr wParam, IntPtr lParam, char key1, int key2) {
			return UIExtensions.PostMessage(hwnd, message, wParam, lParam);
		}
	}
}
