/*
 * Thin static wrappers that each do one UI, threading or trading-book operation, gated by two
 * extra arguments. Each method XORs those arguments and subtracts a fixed constant. A zero result,
 * or for the switch-based methods a small case index, selects the work. Any other value makes the
 * call do nothing, or return null, an empty color or true. The methods share no state and need no
 * call order, so each caller must pass the pair that yields the intended index.
 */
namespace beeBook.Resources {
    internal sealed partial class beeBook {
        
        [System.Security.SecuritySafeCritical]
        internal static System.Threading.Thread GetCurrentThread(int key, char selector) {
            // The gate passes only when the XOR is 71. For example, key 6 with selector 'A' (65)
            // gives 6^65 = 71, so the current thread is returned; any other pair yields null.
            if ((key ^ selector) - 71 != 0) {
                return null;
            }
            return System.Threading.Thread.CurrentThread;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void ApplyQuantities<T0>(T0 book, double quantity, char key, short selector) where T0 : DataFeed.CtlBaseBook {
            // Index 0 routes to the target quantity and index 1 to the order quantity. An XOR of
            // 28 gives 28-27 = 1, so SetOrderQuantity runs. A result outside 0..1 leaves the book
            // untouched.
            switch ((selector ^ key) - 27) {
                case 0:
                    book.SetTargetQuantity(quantity);
                    break;
                case 1:
                    book.SetOrderQuantity(quantity);
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void ApplyRibbonOptions<T0>(T0 ribbon, bool value, short key, int selector) where T0 : DevComponents.DotNetBar.RibbonControl {
            // Same two-way dispatch over ribbon flags: an XOR of 113 sets EnableQatPlacement, 114
            // sets UseCustomizeDialog, and anything else is ignored.
            switch ((selector ^ key) - 113) {
                case 0:
                    ribbon.EnableQatPlacement = value;
                    break;
                case 1:
                    ribbon.UseCustomizeDialog = value;
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetControlSize<T0>(T0 control, System.Drawing.Size size, int key, char selector) where T0 : System.Windows.Forms.Control {
            if ((key ^ selector) - 91 == 0) {
                control.Size = size;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetTabGroupHeight<T0>(T0 ribbon, int height, short key, char selector) where T0 : DevComponents.DotNetBar.RibbonControl {
            if ((selector ^ key) - 29 == 0) {
                ribbon.TabGroupHeight = height;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ImageList.ImageCollection GetImages<T0>(T0 imageList, int key, short selector) where T0 : System.ComponentModel.Component {
            // A mismatch returns null, so callers must check the result before using the
            // collection.
            if ((selector ^ key) - 79 != 0) {
                return null;
            }
            // T0 is only constrained to Component, so anything other than an ImageList makes this
            // cast throw InvalidCastException.
            return ((System.Windows.Forms.ImageList)(object)imageList).Images;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color ChooseColor(char key, char selector) {
            // The XOR picks one of seven colors, numbered from 76 to 82. For example, 79 gives
            // 79-76 = 3, which is Coral.
            switch ((selector ^ key) - 76) {
                case 0:
                    return System.Drawing.Color.OrangeRed;
                case 1:
                    return System.Drawing.Color.Black;
                case 2:
                    return System.Drawing.Color.PaleGreen;
                case 3:
                    return System.Drawing.Color.Coral;
                case 4:
                    return System.Drawing.Color.White;
                case 5:
                    return System.Drawing.Color.Green;
                case 6:
                    return System.Drawing.SystemColors.Control;
                // Out-of-range pairs land here, including XORs below 76 that give negative
                // indexes. They get the zero-valued Color, whose IsEmpty is true.
                default:
                    return default(System.Drawing.Color);
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetTooltip<T0, T1>(T0 item, T1 tooltip, char key, int selector) where T0 : DevComponents.DotNetBar.BaseItem where T1 : class {
            if ((selector ^ key) - 81 == 0) {
                // The double cast through object admits any reference type. Null gives a null
                // tooltip, while a non-string object throws InvalidCastException.
                item.Tooltip = (string)(object)tooltip;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static DataFeed.IDataFeed GetDataFeed<T0>(T0 symbol, int key, short selector) where T0 : DataFeed.MultiLegSymbol {
            if ((key ^ selector) - 101 != 0) {
                return null;
            }
            return symbol.DataFeed;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void ApplyVisibility<T0>(T0 control, bool value, short key, char selector) where T0 : System.Windows.Forms.Control {
            // The same flag goes to Visible on index 0 and to Enabled on index 1, so the argument
            // pair decides which property it reaches.
            switch ((key ^ selector) - 68) {
                case 0:
                    control.Visible = value;
                    break;
                case 1:
                    control.Enabled = value;
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static bool AreColorsEqual(System.Drawing.Color first, System.Drawing.Color second, short key, short selector) {
            // A mismatched pair returns true without comparing, so the result reflects the colors
            // only when the XOR is exactly 26.
            if ((selector ^ key) - 26 != 0) {
                return true;
            }
            return first == second;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetColors<T0>(T0 control, System.Drawing.Color color, char key, int selector) where T0 : System.Windows.Forms.Control {
            // Index 0 sets the background and index 1 the foreground; for example, an XOR of 8
            // paints ForeColor.
            switch ((selector ^ key) - 7) {
                case 0:
                    control.BackColor = color;
                    break;
                case 1:
                    control.ForeColor = color;
                    break;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void ClearPendingOrders<T0>(T0 sender, bool value, char key, int selector) {
            if ((selector ^ key) - 118 == 0) {
                // T0 has no constraint, so any sender value is forwarded with the flag to the
                // shared static handler.
                DataFeed.CtlBaseBook.Default_OnClearPendingOrders(sender, value);
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetMinValue<T0>(T0 input, double value, short key, int selector) where T0 : DevComponents.Editors.DoubleInput {
            if ((key ^ selector) - 70 == 0) {
                input.MinValue = value;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetAutoSetIncrement<T0>(T0 input, bool value, int key, short selector) where T0 : beeUI.beeDoubleInput {
            if ((key ^ selector) - 42 == 0) {
                input.AutoSetIncrement = value;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void SetColorTable<T0>(T0 button, DevComponents.DotNetBar.eButtonColor colorTable, short key, int selector) where T0 : DevComponents.DotNetBar.ButtonX {
            if ((selector ^ key) - 124 == 0) {
                button.ColorTable = colorTable;
            }
        }
        
        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.Cursor GetHandCursor(int key, short selector) {
            if ((selector ^ key) - 27 != 0) {
                return null;
            }
            return System.Windows.Forms.Cursors.Hand;
        }
        
        [System.Security.SecuritySafeCritical]
        internal static void DisposeComponent<T0>(T0 component, short key, char selector) where T0 : System.ComponentModel.Component {
            if ((key ^ selector) == 0) {
                component.Dispose();
            }
        }
    }
}
