/*
 * Static helpers that each forward one property read, property write or method call to the object
 * passed in. They cover prices and profit/loss from DataFeed types, rounding, WinForms control
 * text, tool strip items and cross-thread invocation, and DotNetBar tab, panel, grid column and
 * item style members. They keep no state, so they can be called in any order. Methods that convert
 * with `as` return null instead of throwing when the object has another runtime type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DataFeed;
namespace beeBook
{
	public partial class ButtonStyle
	{
        internal sealed partial class AssemblyResolver
        {
            internal static double BarSerieLastPrice<T0>(T0 serie, short dummy1, int dummy2) where T0 : BarSerieInterface
            {
                return serie.GetLastPrice();
            }

            internal static double PositionProfitLoss<T0>(T0 position, double multiplier, double price, short dummy1, char dummy2) where T0 : OpenPosition
            {
                // The multiplier and price are passed through unchanged, so the position's own
                // method decides how they combine into the result.
                return position.GetProfitLoss(multiplier, price);
            }

            internal static double RoundValue(double value, int dummy1, short dummy2)
            {
                // Math.Round with no mode rounds midpoints to the nearest even number, so 2.5
                // gives 2 and 3.5 gives 4, and the result stays a double.
                return System.Math.Round(value);
            }

            /// <summary>
            /// The Size is taken by reference and only its Width is read, so the caller's value is
            /// left as it was.
            /// </summary>
            internal static int GetSizeWidth(ref Size size, short dummy1, int dummy2)
            {
                return size.Width;
            }

            internal static IAsyncResult BeginInvokeOnControl<T0, T1>(T0 control, T1 method, char dummy1, char dummy2) where T0 : Control where T1 : Delegate
            {
                // BeginInvoke queues the delegate on the thread that owns the control's handle and
                // returns at once. It throws if the handle has not been created yet, and the
                // returned IAsyncResult can be passed to EndInvoke.
                return control.BeginInvoke(method);
            }

            internal static ComboRealMarketOrder CreateComboOrder<T0, T1>(T0 source, double price, double quantity, T1 smartMove, char dummy1, char dummy2) where T0 : IChartSource where T1 : OrderSmartMove
            {
                object order = source.CreateNewComboOrder(price, quantity, smartMove);
                // Yields null when the source returns null or an order of another type, so callers
                // must check before use.
                return order as ComboRealMarketOrder;
            }

            internal static string GetControlText<T0>(T0 control, char dummy1, int dummy2) where T0 : Control
            {
                return control.Text;
            }

            internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, int dummy1, int dummy2) where T0 : ToolStrip
            {
                return toolStrip.Items;
            }

            internal static ToolStripItemCollection GetDropDownItems<T0>(T0 item, char dummy1, char dummy2) where T0 : ToolStripDropDownItem
            {
                return item.DropDownItems;
            }

            internal static void SetCloseButtonOnTabsAlwaysDisplayed<T0>(T0 tabControl, bool value, short dummy1, short dummy2) where T0 : SuperTabControl
            {
                tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
            }

            internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, short dummy1, short dummy2) where T0 : SuperTabControlBox
            {
                PopupItem menuBox = controlBox.MenuBox;
                // MenuBox is typed as PopupItem, and this gives null unless the object really is a
                // SuperTabMenuBox.
                return (object)menuBox as SuperTabMenuBox;
            }

            internal static SubItemsCollection GetSubItems<T0>(T0 item, short dummy1, char dummy2) where T0 : BaseItem
            {
                return item.SubItems;
            }

            internal static SubItemsCollection GetTabs<T0>(T0 tabControl, int dummy1, char dummy2) where T0 : SuperTabControl
            {
                return tabControl.Tabs;
            }

            internal static void SetDisabledBackColor<T0>(T0 panel, Color color, char dummy1, char dummy2) where T0 : PanelEx
            {
                panel.DisabledBackColor = color;
            }

            internal static CellVisualStyles GetCellStyles<T0>(T0 column, char dummy1, int dummy2) where T0 : GridColumn
            {
                return column.CellStyles;
            }

            internal static void SetBorder<T0>(T0 style, eBorderType border, short dummy1, short dummy2) where T0 : ItemStyle
            {
                style.Border = border;
            }

            internal static ColorEx GetBorderColor<T0>(T0 style, char dummy1, short dummy2) where T0 : ItemStyle
            {
                object color = style.BorderColor;
                // BorderColor goes through object and `as`, so the result is null if it is not a
                // ColorEx.
                return color as ColorEx;
            }
        }
	}
}
