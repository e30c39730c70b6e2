/*
 * Static generic helpers that each forward to one property, method or library call on a grid,
 * style, dialog button, IB contract or client, web request, binary reader, monitor or progress
 * form. Each takes two trailing key arguments. Most helpers ignore the keys, while
 * ApplyGridOptions and ResolveColorEx XOR them to pick which member to touch. The helpers share no
 * state and need no call order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using IBApi;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        internal static void SetChecked<T0>(T0 checkBox, bool value, short key1, char key2) where T0 : CheckBoxX
        {
            checkBox.Checked = value;
        }

        internal static void ApplyGridOptions<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            // The member is chosen by key1 XOR key2 minus 69. For example, key1 70 and key2 0 give
            // 1, so filtering is set. Any result outside 0 to 2 leaves the panel unchanged.
            switch ((key1 ^ key2) - 69)
            {
                case 0:
                    panel.AllowEdit = value;
                    break;
                case 1:
                    panel.EnableFiltering = value;
                    break;
                case 2:
                    panel.AllowRowResize = value;
                    break;
            }
        }

        internal static Type GetRuntimeType<T0>(T0 instance, short key1, int key2)
        {
            return instance.GetType();
        }

        internal static Keys GetKeyCode<T0>(T0 args, char key1, int key2) where T0 : KeyEventArgs
        {
            return args.KeyCode;
        }

        internal static void SelectAllRows<T0>(T0 panel, short key1, short key2) where T0 : GridPanel
        {
            panel.SelectAll();
        }

        internal static void SetCanvasColor<T0>(T0 panel, Color color, char key1, short key2) where T0 : PanelEx
        {
            panel.CanvasColor = color;
        }

        internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, char key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            style.Alignment = alignment;
        }

        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx
        {
            color.ColorSchemePart = part;
        }

        internal static ColorEx ResolveColorEx<T0>(T0 style, short key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            // Here the offset is 44. For example, key1 40 and key2 5 XOR to 45, giving index 1 and
            // so BackColor2. Any other index returns null, so callers must handle a null color.
            switch ((key1 ^ key2) - 44)
            {
                case 0:
                    return style.BorderColor;
                case 1:
                    return style.BackColor2;
                default:
                    return null;
            }
        }

        internal static void SetDialogResult<T0>(T0 button, DialogResult result, char key1, int key2) where T0 : ButtonX
        {
            button.DialogResult = result;
        }

        internal static string GetContractMonth<T0>(T0 contract, short key1, int key2) where T0 : Contract
        {
            return contract.LastTradeDateOrContractMonth;
        }

        /// <summary>
        /// Consumes one byte from the stream; at end of stream the reader throws
        /// EndOfStreamException.
        /// </summary>
        internal static bool ReadFlag<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader
        {
            return reader.ReadBoolean();
        }

        /// <summary>
        /// requestId must match the id used when the account summary was requested, or a different
        /// subscription is targeted.
        /// </summary>
        internal static void CancelSummary<T0>(T0 client, int requestId, int key1, short key2) where T0 : EClient
        {
            client.cancelAccountSummary(requestId);
        }

        internal static void SetContentType<T0, T1>(T1 request, T0 contentType, short key1, int key2) where T0 : class where T1 : WebRequest
        {
            // Because of the as cast, a contentType that is not a string sets ContentType to null
            // instead of throwing.
            request.ContentType = contentType as string;
        }

        internal static void ReleaseLock<T0>(T0 lockObject, short key1, char key2)
        {
            // The calling thread must already hold this object's lock through Monitor.Enter,
            // otherwise Monitor.Exit throws SynchronizationLockException.
            Monitor.Exit(lockObject);
        }

        internal static int GetTickCount(char key1, char key2)
        {
            // Milliseconds since system start as an int, which wraps to negative after about 24.9
            // days, so compare differences rather than raw values.
            return Environment.TickCount;
        }

        internal static void SetStrike<T0>(T0 contract, double strike, char key1, int key2) where T0 : Contract
        {
            contract.Strike = strike;
        }

        internal static void ShowProgress<T0>(T0 progress, char key1, short key2) where T0 : frmProgress
        {
            progress.Show();
        }

        internal static void ApplySetup<T0>(T0 progress, int setup, char key1, short key2) where T0 : frmProgress
        {
            progress.NotifySetup(setup);
        }
    }
}
