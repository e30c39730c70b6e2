/*
 * Static pass-through helpers that each reach one value or call in the trading UI, settings or
 * data layer and hand back its result unchanged. Every method takes two trailing key arguments,
 * and only GetAccountText reads them. The rest ignore them and forward straight to a dialog, a
 * control property, a settings value or a data-manager query. No state is kept between calls, so
 * the helpers can be called in any order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using WebSocketSharp;

namespace App.Trading
{
    internal sealed partial class EmbeddedAssemblyResolver : SymbolSelection
    {
        internal sealed partial class ResourceAssemblyLoader : SymbolSelectionSerializer
        {
            [SecuritySafeCritical]
            internal static Form ShowTaskForm<T0, T1, T2>(T2 title, T1 message, bool flag, T0 owner, int key1, int key2)
                where T0 : IWin32Window
                where T1 : class
                where T2 : class
            {
                // Title and message are cast with `as`, so a non-string argument reaches
                // ShowTaskMessage as null instead of throwing. The result is cast the same way, so
                // anything that is not a Form comes back as null.
                object result = beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, flag, owner);
                return result as Form;
            }

            [SecuritySafeCritical]
            internal static string GetCloseReason<T0>(T0 args, char key1, char key2) where T0 : CloseEventArgs
            {
                // The caller must pass a non-null args, because the property is read directly and
                // a null would throw NullReferenceException.
                return args.Reason;
            }

            [SecuritySafeCritical]
            internal static string GetAccountText(char key1, short key2)
            {
                // Only the XOR of key2 and key1 picks the value: 99 gives the user's e-mail, 100
                // gives the stored Fendetix access key. For example key1 = 'a' (97) and key2 = 2
                // give 97 ^ 2 = 99, so the e-mail is returned.
                switch ((key2 ^ key1) - 99)
                {
                    case 0:
                        return calneVo.UserInfo.EMail;
                    case 1:
                        return beeSettings.Fendetix.AccessKey;
                    // Any other combination falls here. For example, key1 = 'a' (97) and key2 = 4
                    // give 101 - 99 = 2, so the result is null and callers must handle that.
                    default:
                        return null;
                }
            }

            [SecuritySafeCritical]
            internal static int ComputeMinimum(int first, int second, int key1, short key2)
            {
                // The key arguments play no part. For example, first = 5 and second = -3 return
                // -3.
                return Math.Min(first, second);
            }

            [SecuritySafeCritical]
            internal static string GetControlText<T0>(T0 control, char key1, char key2) where T0 : Control
            {
                return control.Text;
            }

            [SecuritySafeCritical]
            internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, int key1, int key2) where T0 : ComboBoxEx
            {
                return comboBox.Items;
            }

            [SecuritySafeCritical]
            internal static TextBoxPriceControl.PopupSide GetPopupSide<T0>(T0 priceControl, int key1, char key2) where T0 : TextBoxPriceControl
            {
                return priceControl.OpenPopupSide;
            }

            [SecuritySafeCritical]
            internal static IEnumerator GetItemEnumerator<T0>(T0 items, int key1, char key2) where T0 : IEnumerable
            {
                // The enumerator starts before the first element, so the caller must call MoveNext
                // before reading Current.
                return items.GetEnumerator();
            }

            [SecuritySafeCritical]
            internal static void InitializeButtonStyles(char key1, char key2)
            {
                beeBook.ButtonsStyles.Initialize();
            }

            [SecuritySafeCritical]
            internal static int GetQuoteCurrency<T0>(T0 selection, int key1, char key2) where T0 : SymbolSelection
            {
                return selection.QuoteCurrencyID;
            }

            [SecuritySafeCritical]
            internal static double GetPendingQuantity<T0>(T0 selection, short key1, char key2) where T0 : SymbolSelection
            {
                // The quantity is worked out by DataManager from the whole selection rather than
                // read from a property on it.
                return DataManager.GetPendingQty(selection);
            }

            [SecuritySafeCritical]
            internal static Point GetCursorPosition(char key1, char key2)
            {
                // Cursor.Position is given in screen coordinates, not relative to any form.
                return Cursor.Position;
            }

            [SecuritySafeCritical]
            internal static void SetChecked<T0>(T0 checkBox, bool value, short key1, int key2) where T0 : CheckBoxX
            {
                checkBox.Checked = value;
            }

            [SecuritySafeCritical]
            internal static Color GetBaseColor(ref MetroColorGeneratorParameters parameters, short key1, char key2)
            {
                return parameters.BaseColor;
            }

            [SecuritySafeCritical]
            internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, int key2) where T0 : BaseItemControl
            {
                return control.BackgroundStyle;
            }

            [SecuritySafeCritical]
            internal static void SetRowCount<T0>(T0 panel, int rowCount, char key1, int key2) where T0 : TableLayoutPanel
            {
                // TableLayoutPanel rejects a negative count with ArgumentOutOfRangeException, so
                // rowCount must be zero or more.
                panel.RowCount = rowCount;
            }
        }
    }
}
