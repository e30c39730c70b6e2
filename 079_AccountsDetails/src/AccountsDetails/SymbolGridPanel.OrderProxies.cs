/*
 * Static pass-through helpers for SymbolGridPanel, each forwarding one call or property assignment
 * to a session, control, order, grid, resource or dialog object and returning the result. Every
 * helper also takes extra integer or character arguments. OffsetDateTime and ApplyPanelSettings
 * XOR two of them and subtract a constant to choose which operation runs. The helpers keep no
 * state of their own, touch shared state only through the static Session members, and need no
 * particular call order.
 */
using XRemoting.Flow;
using XRemoting.Data;
using XRemoting;
using System;
using System.Net;
using System.Resources;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using SymbolManagerConnector;

namespace AccountsDetails
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        [SecuritySafeCritical]
        internal static int CompareSymbolSelections<T0, T1>(T0 first, T1 second, int key, char salt) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            // The result is whatever CompareForRealtime reports for first against second; the
            // generic bounds only require both arguments to be SymbolSelection.
            return first.CompareForRealtime(second);
        }

        [SecuritySafeCritical]
        internal static bool IsControlDisposed<T0>(T0 control, char key, char salt) where T0 : Control
        {
            return control.IsDisposed;
        }

        [SecuritySafeCritical]
        internal static void SetSessionProxy<T0>(T0 proxy, int key, short salt) where T0 : IWebProxy
        {
            // This assigns the static Session.Proxy, so the value is shared by everything that
            // reads Session rather than held per panel.
            Session.Proxy = proxy;
        }

        [SecuritySafeCritical]
        internal static MessageQueue CreateMessageQueue<T0>(AutoDispatchQueue.MessageDequeuedDelegate handler, short key, short salt)
        {
            // The handler passed in is handed straight to Session.CreateAutoDispatchQueue, which
            // builds the returned queue.
            return Session.CreateAutoDispatchQueue(handler);
        }

        [SecuritySafeCritical]
        internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, char key, int salt) where T0 : class
        {
            // The "as string" cast turns any non-string argument into null, so the Split call then
            // throws NullReferenceException instead of splitting.
            return (text as string).Split(separators, options);
        }

        [SecuritySafeCritical]
        internal static DateTime OffsetDateTime(ref DateTime value, double amount, int key, short salt)
        {
            // The selector is (salt ^ key) - 119; for example key 0 and salt 119 give 0 and add
            // days, while key 1 and salt 121 give 120 - 119 = 1 and add minutes.
            switch ((salt ^ key) - 119)
            {
                case 0:
                    return value.AddDays(amount);
                case 1:
                    return value.AddMinutes(amount);
                default:
                    // Any other combination returns the default DateTime rather than an offset of
                    // the input.
                    return default(DateTime);
            }
        }

        [SecuritySafeCritical]
        internal static SymbolSelection GetSymbolSelection<T0>(T0 request, short key, char salt) where T0 : OrderRequest
        {
            return request.SymbolSelection;
        }

        [SecuritySafeCritical]
        internal static BondAccount GetBondAccountByName<T0, T1>(T0 manager, T1 name, short key, short salt) where T0 : UserStateManager where T1 : class
        {
            return manager.GetBondAccount(name as string);
        }

        [SecuritySafeCritical]
        internal static void SetOrderQuantity<T0>(T0 order, double quantity, int key, short salt) where T0 : Order
        {
            order.Quantity = quantity;
        }

        [SecuritySafeCritical]
        internal static int ShowMessageDialog<T0, T1, T2, T3, T4, T5>(T3 title, T2 text, string[] buttons, T5 owner, T4 detail, T0 footer, bool flag, T1 extra, short key, short salt) where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class where T5 : IWin32Window
        {
            // Each "as string" cast passes null to ShowTaskDialog when its argument is not a
            // string; the returned int is the dialog's own result.
            return beeDialogs.ShowTaskDialog(title as string, text as string, buttons, owner, detail as string, footer as string, flag, extra as string);
        }

        [SecuritySafeCritical]
        internal static bool WaitForTask<T0>(T0 task, int timeout, short key, short salt) where T0 : Task
        {
            // Task.Wait returns false if the timeout in milliseconds elapses first, waits without
            // limit for -1, and rethrows a faulted task's exception wrapped in AggregateException.
            return task.Wait(timeout);
        }

        [SecuritySafeCritical]
        internal static void SetDepthItemSize<T0>(T0 item, double size, int key, int salt) where T0 : MarketDepthItem
        {
            item.Size = size;
        }

        [SecuritySafeCritical]
        internal static int GetSecurityId<T0>(T0 row, int key, char salt) where T0 : GridRowExt
        {
            return row.SecurityID;
        }

        [SecuritySafeCritical]
        internal static object GetResourceObject<T0, T1>(T0 resources, T1 name, int key, short salt) where T0 : ResourceManager where T1 : class
        {
            return resources.GetObject(name as string);
        }

        [SecuritySafeCritical]
        internal static void ApplyPanelSettings<T0>(T0 panel, bool value, short key, int salt) where T0 : ExpandablePanel
        {
            // The selector is (salt ^ key) - 31, so 0, 1 and 2 set Expanded, ExpandOnTitleClick
            // and HideControlsWhenCollapsed; with no default case, any other value leaves the
            // panel unchanged.
            switch ((salt ^ key) - 31)
            {
                case 0:
                    panel.Expanded = value;
                    break;
                case 1:
                    panel.ExpandOnTitleClick = value;
                    break;
                case 2:
                    panel.HideControlsWhenCollapsed = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ResetVisualInput<T0>(T0 control, int key, short salt) where T0 : VisualControlBase
        {
            control.ResetInputPosition();
        }

        [SecuritySafeCritical]
        internal static void ApplyGridPadding<T0, T1>(T1 style, T0 padding, short key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Padding where T1 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            // This replaces the style's Padding with the given object rather than editing the
            // existing padding's fields.
            style.Padding = padding;
        }
    }
}
