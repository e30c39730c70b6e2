/*
 * Static generic helpers, each forwarding one call to a member of a text box, panel, combo box,
 * grid, tree, workflow object or diagram designer: they set or read a property or attach or detach
 * an event handler. Where a result is read as object and cast with "as" (CreateFrame, Nodes,
 * Manager), a value of another type comes back as null. A few helpers choose between two actions
 * by comparing the XOR of two integer arguments with a fixed value. The helpers keep no state of
 * their own.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Edit.Frames;
using Nevron.UI.WinForm.Controls;

namespace StrategyAlertEditors
{
	internal sealed partial class StrategyAlertEditor : UserControl
	{
		[SecuritySafeCritical]
		internal static void SetPreventEnterBeep<T0>(T0 m, bool x, char y, short z) where T0 : TextBoxX
		{
			m.PreventEnterBeep = x;
		}

		[SecuritySafeCritical]
		internal static void SetPanelColors<T0>(T0 m, Color x, short y, short z) where T0 : PanelEx
		{
			// When z XOR y equals 31 the color goes to DisabledBackColor; any other pair sets
			// CanvasColor. For example, y = 1 and z = 30 give 31 and so set DisabledBackColor.
			if ((z ^ y) - 30 == 1)
			{
				m.DisabledBackColor = x;
			}
			else
			{
				m.CanvasColor = x;
			}
		}

		[SecuritySafeCritical]
		internal static Guid GetSourceSecurityId<T0>(T0 m, int x, int y) where T0 : WorkflowOperand
		{
			return m.SourceSecurityID;
		}

		[SecuritySafeCritical]
		internal static void SetAutoCompleteSource<T0>(T0 m, AutoCompleteSource x, int y, char z) where T0 : ComboBox
		{
			m.AutoCompleteSource = x;
		}

		[SecuritySafeCritical]
		internal static ctlWorkflowItemBaseEditor CreateEditorFrame<T0>(T0 m, short x, char y) where T0 : WorkflowExecutor
		{
			// The "as" cast returns null rather than throwing when the frame is not a
			// ctlWorkflowItemBaseEditor.
			object frame = m.CreateFrame();
			return frame as ctlWorkflowItemBaseEditor;
		}

		[SecuritySafeCritical]
		internal static int GetSelectedRowCount<T0>(T0 m, char x, char y) where T0 : GridPanel
		{
			return m.SelectedRowCount;
		}

		[SecuritySafeCritical]
		internal static string CombinePath<T0, T1>(T1 m, T0 x, char y, int z) where T0 : class where T1 : class
		{
			// When y XOR z equals 76 the two strings are joined with no separator. Otherwise
			// Path.Combine adds a separator where needed and returns x alone if x is rooted. Both
			// casts throw InvalidCastException for non-string arguments.
			if ((y ^ z) - 75 == 1)
			{
				return string.Concat((string)(object)m, (string)(object)x);
			}
			return Path.Combine((string)(object)m, (string)(object)x);
		}

		[SecuritySafeCritical]
		internal static void UpdateElementConnected<T0, T1>(T0 m, T1 x, short y, int z) where T0 : Designer where T1 : class
		{
			// The cast throws InvalidCastException unless x is an ElementConnectEventHandler or
			// null, so a bad delegate fails before the event is touched.
			Designer.ElementConnectEventHandler handler = (Designer.ElementConnectEventHandler)(object)x;
			// A y XOR z value of 119 removes the handler; every other value adds it.
			if ((y ^ z) - 118 == 1)
			{
				m.ElementConnected -= handler;
			}
			else
			{
				m.ElementConnected += handler;
			}
		}

		[SecuritySafeCritical]
		internal static void AttachElementSelection<T0, T1>(T1 m, T0 x, int y, char z) where T0 : class where T1 : Designer
		{
			// As in the other event helpers, x must be a delegate of the event's exact type, or
			// the cast throws.
			m.ElementSelection += (Designer.ElementSelectionEventHandler)(object)x;
		}

		[SecuritySafeCritical]
		internal static void AttachZoomChanged<T0, T1>(T0 m, T1 x, short y, short z) where T0 : Designer where T1 : class
		{
			m.ZoomChanged += (ZoomChangedEvent)(object)x;
		}

		[SecuritySafeCritical]
		internal static void DetachStatusMessage<T0, T1>(T1 m, T0 x, int y, int z) where T0 : class where T1 : Designer
		{
			m.StatusMessage -= (StatusMessageDelegate)(object)x;
		}

		[SecuritySafeCritical]
		internal static ElementCollection GetSelectedElements<T0>(T0 m, short x, char y) where T0 : Document
		{
			return m.SelectedElements;
		}

		[SecuritySafeCritical]
		internal static NTreeNodeCollection GetNodes<T0>(T0 m, int x, char y) where T0 : NTreeViewEx
		{
			object nodes = m.Nodes;
			return nodes as NTreeNodeCollection;
		}

		[SecuritySafeCritical]
		internal static string[] SplitString<T0>(T0 m, char[] x, StringSplitOptions y, short z, int aa) where T0 : class
		{
			// m must be a string. With StringSplitOptions.RemoveEmptyEntries, empty pieces between
			// adjacent separators are dropped.
			return ((string)(object)m).Split(x, y);
		}

		[SecuritySafeCritical]
		internal static void SetAction<T0>(T0 m, DesignerAction x, char y, int z) where T0 : Document
		{
			m.Action = x;
		}

		[SecuritySafeCritical]
		internal static WorkflowManager GetManager<T0>(T0 m, short x, char y) where T0 : WorkflowExecutor
		{
			object manager = m.Manager;
			return manager as WorkflowManager;
		}

		[SecuritySafeCritical]
		internal static void SetLocation<T0>(T0 m, Point x, char y, int z) where T0 : Control
		{
			m.Location = x;
		}
	}
}
