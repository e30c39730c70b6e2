/*
 * Static pass-through helpers that each perform a single read, write or call on a control, grid
 * element, tab, book or order, gated by two extra key arguments. Most members act only when the
 * XOR of the two keys minus a fixed constant is zero. On any other pair, setters do nothing and
 * getters return a fallback value: null, true or false depending on the member. SelectTab,
 * SetCellValue and GetElementSize ignore their keys and always act.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Trading
{
    internal sealed partial class ControlHelper : LoginControl
    {
        internal static ElementStyle GetTextBoxBorder<T0>(T0 textBox, int key1, short key2) where T0 : TextBoxX
        {
            // With key1 = 1 and key2 = 79, 1 ^ 79 = 78, so the gate passes and the border is
            // returned. Any other XOR result yields null.
            if ((key2 ^ key1) - 78 == 0)
            {
                return textBox.Border;
            }
            return null;
        }

        internal static bool CheckControlState<T0>(T0 control, short key1, char key2) where T0 : System.Windows.Forms.Control
        {
            // The XOR picks one of three outcomes. A result of 113 focuses the control and returns
            // Focus's result. A result of 114 reports whether the control is disposing. Any other
            // value returns true without touching the control.
            switch ((key1 ^ key2) - 113)
            {
                case 0:
                    return control.Focus();
                case 1:
                    return control.Disposing;
                default:
                    return true;
            }
        }

        internal static void ClearPendingOrders<T0>(T0 sender, bool value, short key1, short key2)
        {
            // Only a matching pair forwards sender and value to the book's default clear-pending
            // handler; otherwise the call is skipped with no signal to the caller.
            if ((key2 ^ key1) - 7 == 0)
            {
                CtlBaseBook.Default_OnClearPendingOrders(sender, value);
            }
        }

        internal static bool ColorsEqual(System.Drawing.Color first, System.Drawing.Color second, int key1, char key2)
        {
            // A mismatched pair returns true whatever the two colors are.
            if ((key1 ^ key2) - 44 == 0)
            {
                return first == second;
            }
            return true;
        }

        internal static void SetControlPadding<T0>(T0 control, System.Windows.Forms.Padding padding, char key1, short key2) where T0 : System.Windows.Forms.Control
        {
            if ((key1 ^ key2) - 106 == 0)
            {
                control.Padding = padding;
            }
        }

        internal static void SetTabColor<T0>(T0 tab, eTabItemColor color, int key1, char key2) where T0 : SuperTabItem
        {
            if ((key2 ^ key1) - 73 == 0)
            {
                tab.PredefinedColor = color;
            }
        }

        /// <summary>
        /// key1 and key2 are unused here, so the tab is always selected.
        /// </summary>
        internal static void SelectTab<T0, T1>(T1 tabControl, T0 tab, char key1, int key2) where T0 : SuperTabItem where T1 : SuperTabControl
        {
            tabControl.SelectedTab = tab;
        }

        internal static System.Drawing.Font GetControlFont<T0>(T0 control, char key1, char key2) where T0 : System.Windows.Forms.Control
        {
            if ((key1 ^ key2) - 116 == 0)
            {
                return control.Font;
            }
            return null;
        }

        internal static void SetElementTag<T0, T1>(T0 element, T1 value, int key1, short key2) where T0 : GridElement
        {
            if ((key2 ^ key1) - 99 == 0)
            {
                element.Tag = value;
            }
        }

        /// <summary>
        /// A mismatched pair yields null instead of the book's data feed.
        /// </summary>
        internal static IDataFeed GetDataFeed<T0>(T0 book, char key1, short key2) where T0 : CtlBaseBook
        {
            if ((key1 ^ key2) - 81 == 0)
            {
                return book.Datafeed;
            }
            return null;
        }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 depth, char key1, char key2) where T0 : MarketDepth
        {
            if ((key2 ^ key1) - 51 == 0)
            {
                return depth.SymbolSelection;
            }
            return null;
        }

        /// <summary>
        /// The keys are ignored, and the value is always written to the event args.
        /// </summary>
        internal static void SetCellValue<T0, T1>(T1 args, T0 value, char key1, char key2) where T1 : GridGetCellValueEventArgs
        {
            args.Value = value;
        }

        internal static object GetElementTag<T0>(T0 element, char key1, char key2) where T0 : GridElement
        {
            if ((key2 ^ key1) - 47 == 0)
            {
                return element.Tag;
            }
            return null;
        }

        /// <summary>
        /// A mismatched pair returns true, as if the box were checked.
        /// </summary>
        internal static bool IsChecked<T0>(T0 checkBox, char key1, char key2) where T0 : CheckBoxX
        {
            if ((key2 ^ key1) - 44 == 0)
            {
                return checkBox.Checked;
            }
            return true;
        }

        internal static void SetExpandButtonType<T0>(T0 panel, ExpandButtonType buttonType, int key1, int key2) where T0 : GridPanel
        {
            if ((key1 ^ key2) - 117 == 0)
            {
                panel.ExpandButtonType = buttonType;
            }
        }

        internal static void SetButtonColorTable<T0>(T0 button, eButtonColor color, int key1, short key2) where T0 : ButtonX
        {
            if ((key2 ^ key1) - 32 == 0)
            {
                button.ColorTable = color;
            }
        }

        internal static bool ConfirmOrder<T0>(T0 order, double value, ref bool dontAskAgain, short key1, short key2) where T0 : OrderRequest
        {
            // The confirmation helper runs, receiving dontAskAgain by reference, only for a
            // matching pair. Otherwise false is returned and dontAskAgain keeps its incoming
            // value.
            if ((key2 ^ key1) - 45 == 0)
            {
                return FrmOrderConfirmation.AskOrderConfirm(order, value, ref dontAskAgain);
            }
            return false;
        }

        internal static System.Drawing.Size GetElementSize<T0>(T0 element, char key1, short key2) where T0 : GridElement
        {
            // The keys are ignored, and the element's Size is always returned.
            return element.Size;
        }
    }
}
