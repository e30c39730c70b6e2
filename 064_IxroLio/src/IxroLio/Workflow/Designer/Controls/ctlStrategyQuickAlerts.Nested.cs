/*
 * Holds small static helpers that each perform one action, either a sleep or a read or write of
 * one property on a designer, mouse event, control or tree list, but only when two key arguments
 * combine by XOR to a fixed value; otherwise they do nothing or return a default. Nested holder
 * classes each keep a single WorkflowItem and hand it back from a GetItem method that ignores its
 * id and parent arguments. QuickAlertsControls gathers the strategy context, edited item, editor,
 * state flags, timer and UI controls of the quick alerts part in one object with no behavior of
 * its own.
 */
using System.Threading;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Workflow.Edit.Frames;
using IxroLio.Workflow.Diagram;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

// ReSharper disable once CheckNamespace
namespace IxroLio.Workflow.Designer.Controls
{
    public partial class ctlStrategyQuickAlerts : AbstractPartControl
    {
        
        /// <summary>
        /// Blocks the calling thread for the given milliseconds only when key1 XOR key2 equals 65.
        /// Both chars are promoted to int before the XOR, so key1 = (char)1 and key2 = (char)64
        /// give 65 and the sleep runs, while any other pair returns at once.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void Pause(int milliseconds, char key1, char key2)
        {
            if ((key2 ^ key1) - 65 == 0)
            {
                Thread.Sleep(milliseconds);
            }
        }

        /// <summary>
        /// Returns the designer's MouseWheelZoomEnabled flag when key1 XOR key2 equals 65, for
        /// example key1 = 1 and key2 = 64, with the short widened to int first. Any other pair
        /// yields false, so a failed check looks the same as zoom being disabled.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsMouseWheelZoomEnabled<T0>(T0 designer, int key1, short key2) where T0 : IxroLio.Workflow.Diagram.Designer
        {
            if ((key2 ^ key1) - 65 == 0)
            {
                return designer.MouseWheelZoomEnabled;
            }

            return false;
        }
        
        /// <summary>
        /// Reads the pressed button from the event arguments when the two shorts XOR to 113, as 16
        /// and 97 do. On a mismatch it returns MouseButtons.None, the same value as no button
        /// pressed.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static MouseButtons GetMouseButton<T0>(T0 args, short key1, short key2) where T0 : MouseEventArgs
        {
            if ((key1 ^ key2) - 113 == 0)
            {
                return args.Button;
            }

            return MouseButtons.None;
        }

        /// <summary>
        /// Assigns the margin only when key1 XOR key2 equals 97, for instance 1 and 96. Otherwise
        /// the control is left unchanged and nothing signals that the assignment was skipped.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetControlMargin<T0>(T0 control, Padding margin, int key1, short key2) where T0 : System.Windows.Forms.Control
        {
            if ((key1 ^ key2) - 97 == 0)
            {
                control.Margin = margin;
            }
        }

        /// <summary>
        /// Sets the control's size when key1 XOR key2 equals 77, such as 13 and 64. With any other
        /// pair the call does nothing and reports nothing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetControlSize<T0>(T0 control, System.Drawing.Size size, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            if ((key2 ^ key1) - 77 == 0)
            {
                control.Size = size;
            }
        }

        /// <summary>
        /// Fetches the tree list's column collection when key1 XOR key2 equals 117, for example 5
        /// and 112, and returns null otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Nevron.UI.WinForm.Controls.NTreeListColumnCollection GetTreeListColumns<T0>(T0 treeList, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NTreeList
        {
            // Typed as the base collection so that one null-initialized variable serves both
            // branches. The final as cast turns it back into the specific collection type.
            Nevron.UI.WinForm.Controls.NCollectionBase columns = null;

            if ((key1 ^ key2) - 117 == 0)
            {
                columns = ((Nevron.UI.WinForm.Controls.NTreeList)treeList).Columns;
            }

            // The as cast yields null both when the key check failed and when Columns is not an
            // NTreeListColumnCollection, so callers must handle null.
            return columns as Nevron.UI.WinForm.Controls.NTreeListColumnCollection;
        }

        /// <summary>
        /// Keeps one WorkflowItem for later return. GetItem ignores both the id and the parent and
        /// gives back whatever item holds at call time, which is null if it was never set.
        /// </summary>
        private sealed class EditState
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        /// <summary>
        /// Same shape as EditState: the result depends only on the stored field, so reassigning
        /// item changes what later GetItem calls return.
        /// </summary>
        private sealed class WorkflowItemGetterB
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class WorkflowItemGetterC
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class StrategyAlertItem
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class OptionAlertItem
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        /// <summary>
        /// GetItem does no lookup by the Guid, so two calls with different ids still return the
        /// same stored item.
        /// </summary>
        private sealed class PriceAlertState
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class EmailAlertState
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class TextAlertState
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class SoundAlertState
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        /// <summary>
        /// Like the other holders, it does no copying. The caller shares the same WorkflowItem
        /// reference that was stored.
        /// </summary>
        private sealed class QuickAlertDraftOne
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class QuickAlertDraftTwo
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class QuickAlertDraftThree
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class OptionPriceAlertHolder
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class OptionAlertHolder
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        private sealed class UnderlyingAlertHolder
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }
        
        /// <summary>
        /// Returns the stored item unchanged for any id or parent passed in, including Guid.Empty
        /// or a null parent.
        /// </summary>
        private sealed class StrategyAlertHolder
        {
            public WorkflowItem item;
            internal WorkflowItem GetItem(Guid id, WorkflowItem parent)
            {
                return item;
            }
        }

        /// <summary>
        /// Plain container with fields only and no constructor, so every field starts as null or
        /// false until a caller assigns it. Nothing here keeps IsEnabled, IsActive and Timer
        /// consistent with each other.
        /// </summary>
        internal sealed class QuickAlertsControls
        {
            internal StrategyContext StrategyContext;
            internal WorkflowItem Item;
            internal ctlWorkflowItemBaseEditor Editor;
            internal bool IsEnabled;
            internal bool IsActive;
            /// <summary>
            /// A Windows Forms timer, whose Tick events are raised on the UI thread that created
            /// it, so handlers may touch the controls below directly.
            /// </summary>
            internal System.Windows.Forms.Timer Timer;
            internal ExpandableSplitter Splitter;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal ButtonX PrimaryButton;
            internal ButtonX SecondaryButton;
            internal beeUI.beeSuperGrid Grid;
            internal GridColumn GridColumn;
        }
    }
}
