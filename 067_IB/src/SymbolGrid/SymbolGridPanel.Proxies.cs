/*
 * Gives guarded access to members of IBApi order and tick objects, a Stopwatch, DateTime and
 * DevComponents grid, tab and editor controls. Each static method takes the object plus two
 * integer or character arguments and runs its single member access only when the XOR of those two
 * arguments equals the constant fixed for that method. Otherwise getters return null, default or a
 * fixed number, and setters or actions do nothing. The methods share no state, so they may be
 * called in any order.
 */
using SymbolGrid;
using System;
using System.Windows.Forms;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        internal static string ReadMarginText<T0>(T0 target, int key, char check) where T0 : global::IBApi.OrderState
        {
            // Subtracting 115 maps two results to cases: with key 3 and check 112, 3 ^ 112 = 115
            // gives 0 and InitMarginBefore, while 116 gives 1 and MaintMarginBefore. Any other
            // result returns null.
            switch ((check ^ key) - 115)
            {
                case 0:
                    return target.InitMarginBefore;
                case 1:
                    return target.MaintMarginBefore;
                default:
                    return null;
            }
        }

        internal static void RestartTimer<T0>(T0 target, int key, short check) where T0 : global::System.Diagnostics.Stopwatch
        {
            // When the XOR differs from 121, the stopwatch keeps running with its elapsed time
            // unchanged.
            if ((check ^ key) == 121)
            {
                target.Restart();
            }
        }

        internal static global::System.DateTime ConvertToLocal(ref global::System.DateTime value, int key, short check)
        {
            // The value is only read and never written back, so ToLocalTime leaves the caller's
            // variable as it was. A mismatch yields DateTime.MinValue, which default gives.
            if ((key ^ check) == 19)
            {
                return value.ToLocalTime();
            }
            return default(global::System.DateTime);
        }

        internal static double GetTickPrice<T0>(T0 target, int key, short check) where T0 : global::IBApi.HistoricalTickLast
        {
            if ((check ^ key) == 123)
            {
                return target.Price;
            }
            // On a mismatch this returns a fixed nonzero constant, not 0, so callers cannot tell
            // it apart from a real price by testing for zero.
            return 0.656187494372187;
        }

        internal static global::DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 target, char key, int check) where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
            // The guard passes only when key and check are numerically equal, since x ^ y is 0
            // only for x == y.
            if ((key ^ check) == 0)
            {
                return target.ControlBox;
            }
            return null;
        }

        internal static global::DevComponents.DotNetBar.SuperTabCloseBox GetCloseBox<T0>(T0 target, char key, short check) where T0 : global::DevComponents.DotNetBar.SuperTabControlBox
        {
            if ((key ^ check) == 1)
            {
                return target.CloseBox;
            }
            return null;
        }

        internal static global::DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 target, int key, short check) where T0 : global::DevComponents.DotNetBar.SuperTabControlBox
        {
            if ((check ^ key) == 100)
            {
                return target.MenuBox;
            }
            return null;
        }

        internal static void FillComboBox<T0, T1>(T1 combo, T0 text, int value, char key, char check) where T0 : class where T1 : global::DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            if ((key ^ check) == 112)
            {
                // Casting through object to string throws InvalidCastException if T0 is not
                // string, while a null text passes through as null.
                beeUI.ComboItem.AddComboItem(combo, (string)(object)text, value);
            }
        }

        internal static void SetLeft<T0>(T0 target, int left, int key, int check) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.Thickness
        {
            if ((check ^ key) == 68)
            {
                // Only Left is changed here, and the other sides of the Thickness keep their
                // values.
                target.Left = left;
            }
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.Style.GroupHeaderVisualStyles GetGroupHeaderStyles<T0>(T0 target, char key, char check) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            if ((check ^ key) == 80)
            {
                return target.GroupHeaderStyles;
            }
            return null;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>(T0 target, int key, char check) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
        {
            if ((check ^ key) == 15)
            {
                return target.EditControl;
            }
            return null;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 target, char key, char check) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridEventArgs
        {
            // For example, key 0 with check 44 passes, because 0 ^ 44 = 44.
            if ((check ^ key) == 44)
            {
                return target.GridPanel;
            }
            return null;
        }

        internal static object GetTag<T0>(T0 target, short key, short check) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if ((check ^ key) == 73)
            {
                return target.Tag;
            }
            return null;
        }

        internal static void SetTag<T0, T1>(T0 target, T1 tag, int key, char check) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            // A value-type T1 is boxed when it is stored into the object-typed Tag.
            if ((check ^ key) == 32)
            {
                target.Tag = tag;
            }
        }

        internal static global::System.DateTime GetDateValue<T0>(T0 target, int key, char check) where T0 : global::DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            if ((key ^ check) == 122)
            {
                return target.Value;
            }
            // A mismatch returns DateTime.MinValue rather than the control's current value.
            return default(global::System.DateTime);
        }

        internal static global::DevComponents.Editors.DateTimeAdv.MonthCalendarItem GetMonthCalendar<T0>(T0 target, short key, char check) where T0 : global::DevComponents.Editors.DateTimeAdv.DateTimeInput
        {
            if ((check ^ key) == 13)
            {
                return target.MonthCalendar;
            }
            return null;
        }

        internal static void ResetInputPosition2<T0>(T0 target, int key, int check) where T0 : global::DevComponents.Editors.VisualControlBase
        {
            // This method uses 13 as its constant, the same as GetMonthCalendar, so one key and
            // check pair passes both guards.
            if ((key ^ check) == 13)
            {
                target.ResetInputPosition();
            }
        }
    }
}
