/*
 * Static generic wrappers, each of which forwards one call or property access to a WinForms,
 * DevComponents DotNetBar or HttpUtility object passed as its first argument. Every wrapper also
 * takes a pair of integer or char arguments. In TryFocusControl and PrepareTextValue, that pair
 * picks the operation: the two values are XORed and a fixed offset is subtracted. The other
 * wrappers always perform one fixed action. The wrappers share no state and can be called in any
 * order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OrderEntry
{
    internal sealed partial class AssemblyResolverAttribute : Attribute
    {
        private static bool initialized;
        private static readonly Array lookupArray;

        [SecuritySafeCritical]
        internal static void WaitForTask<T0>(T0 task, int key1, char key2) where T0 : Task
        {
            // Blocks the calling thread until the task finishes; a faulted or canceled task makes
            // Wait throw an AggregateException.
            task.Wait();
        }

        [SecuritySafeCritical]
        internal static bool TryFocusControl<T0>(T0 control, int key1, short key2) where T0 : global::System.Windows.Forms.Control
        {
            // The selector is key1 XOR key2 minus 73. For example, 75 ^ 2 = 73 gives case 0, and
            // 72 ^ 2 = 74 gives case 1.
            switch ((key1 ^ key2) - 73)
            {
                case 0:
                    // Reports whether the window handle exists, without changing focus.
                    return control.IsHandleCreated;
                case 1:
                    // Returns false when the control cannot take focus.
                    return control.Focus();
                default:
                    // Any other selector returns true and does nothing to the control.
                    return true;
            }
        }

        [SecuritySafeCritical]
        internal static void SetLineColor<T0>(T0 connector, Color color, short key1, int key2) where T0 : global::DevComponents.AdvTree.NodeConnector
        {
            connector.LineColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetShowTreeButton<T0>(T0 container, bool show, int key1, char key2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowTreeButton = show;
        }

        [SecuritySafeCritical]
        internal static object GetNodeTag<T0>(T0 node, char key1, char key2) where T0 : global::DevComponents.AdvTree.Node
        {
            return node.Tag;
        }

        [SecuritySafeCritical]
        internal static void BeginTreeUpdate<T0>(T0 tree, int key1, char key2) where T0 : global::DevComponents.AdvTree.AdvTree
        {
            tree.BeginUpdate();
        }

        [SecuritySafeCritical]
        internal static string PrepareTextValue<T0>(T0 text, short key1, int key2) where T0 : class
        {
            // The selector is key1 XOR key2 minus 44. For example, 40 ^ 4 = 44 selects Trim, and
            // 40 ^ 5 = 45 selects URL encoding.
            switch ((key1 ^ key2) - 44)
            {
                case 0:
                    // The cast only succeeds for a string; any other type throws
                    // InvalidCastException, and a null text makes Trim throw
                    // NullReferenceException.
                    return ((string)(object)text).Trim();
                case 1:
                    return HttpUtility.UrlEncode((string)(object)text);
                default:
                    // Selectors other than 0 and 1 return null, so callers must handle a null
                    // result.
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static int GetStringLength<T0>(T0 text, short key1, int key2) where T0 : class
        {
            // A null text throws NullReferenceException instead of returning 0.
            return ((string)(object)text).Length;
        }

        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ColorEx GetForeColor<T0>(T0 style, char key1, char key2) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            return style.ForeColor;
        }

        [SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, char key1, int key2) where T0 : global::System.Windows.Forms.TableLayoutControlCollection where T1 : global::System.Windows.Forms.Control
        {
            // Note the argument order: column comes before row, matching
            // TableLayoutControlCollection.Add.
            controls.Add(control, column, row);
        }

        [SecuritySafeCritical]
        internal static void SetComboBoxStyle<T0>(T0 comboBox, eDotNetBarStyle style, char key1, int key2) where T0 : global::DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            comboBox.Style = style;
        }

        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperTabCloseBox GetCloseBox<T0>(T0 controlBox, int key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperTabControlBox
        {
            return controlBox.CloseBox;
        }

        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, int key1, int key2) where T0 : global::DevComponents.DotNetBar.SuperTabControlBox
        {
            return controlBox.MenuBox;
        }

        [SecuritySafeCritical]
        internal static bool IsControlDisposed<T0>(T0 control, short key1, int key2) where T0 : global::System.Windows.Forms.Control
        {
            return control.IsDisposed;
        }

        [SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, int key1, int key2) where T0 : global::DevComponents.DotNetBar.BaseItemControl
        {
            return control.BackgroundStyle;
        }

        [SecuritySafeCritical]
        internal static void SetCancel<T0>(T0 args, bool cancel, int key1, int key2) where T0 : global::System.ComponentModel.CancelEventArgs
        {
            // Setting Cancel to true signals the code that raised the event to abandon the pending
            // action.
            args.Cancel = cancel;
        }

        [SecuritySafeCritical]
        internal static void SetIncrement<T0>(T0 input, double increment, short key1, char key2) where T0 : global::DevComponents.Editors.DoubleInput
        {
            input.Increment = increment;
        }

        [SecuritySafeCritical]
        internal static void SetValue<T0>(T0 input, double value, int key1, char key2) where T0 : global::DevComponents.Editors.DoubleInput
        {
            // The value goes to the editor unchanged; this wrapper applies no range check of its
            // own.
            input.Value = value;
        }
    }
}
