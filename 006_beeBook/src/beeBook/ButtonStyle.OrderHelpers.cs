/*
 * Wraps single DevComponents, feed and order operations so that each one runs only when its two
 * key arguments XOR to a constant fixed for that method. When the keys do not match, a method does
 * nothing or returns a fixed fallback. Setters are skipped, getters return a default value,
 * PostWindowMessage and AskOrderConfirmation return true, and IsDifferentString and
 * RectangleContainsPoint return false. The methods share no state and have no required call order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using DataFeed;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using zalneBex;

namespace beeBook
{
    public partial class ButtonStyle
    {
        internal sealed partial class ControlHelpers
        {
            [SecuritySafeCritical]
            internal static void ApplyGridContainerFlags<T>(T container, bool value, short keyA, char keyB)
                where T : GridContainer
            {
                // The switch value is (keyB XOR keyA) minus 121, so XOR results 121 to 124 set
                // ReadOnly, ShowTreeButton, ShowCheckBox and IsSelected in that order. For
                // example, keyA 0 and keyB 'z' (122) give 1 and set ShowTreeButton. Any other
                // result leaves the container unchanged.
                switch ((keyB ^ keyA) - 121)
                {
                    case 0:
                        container.ReadOnly = value;
                        break;
                    case 1:
                        container.ShowTreeButton = value;
                        break;
                    case 2:
                        container.ShowCheckBox = value;
                        break;
                    case 3:
                        container.IsSelected = value;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static void ApplySuperGridExpandButton<T>(T grid, ExpandButtonType value, char keyA, short keyB)
                where T : SuperGridControl
            {
                if ((keyA ^ keyB) - 60 == 0)
                {
                    grid.ExpandButtonType = value;
                }
            }

            [SecuritySafeCritical]
            internal static void ApplyDoubleInputValues<T>(T input, double value, int keyA, short keyB)
                where T : DoubleInput
            {
                // An XOR result of 2 sets Increment and 3 sets Value; any other result leaves the
                // input unchanged.
                switch ((keyB ^ keyA) - 2)
                {
                    case 0:
                        input.Increment = value;
                        break;
                    case 1:
                        input.Value = value;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static void ApplyButtonHotTrackingStyle<T>(T button, eHotTrackingStyle value, short keyA, char keyB)
                where T : ButtonX
            {
                if ((keyB ^ keyA) - 126 == 0)
                {
                    button.HotTrackingStyle = value;
                }
            }

            [SecuritySafeCritical]
            internal static bool PostWindowMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, int keyA, short keyB)
            {
                // Starts as true, so a key mismatch reports success even though nothing was
                // posted.
                bool posted = true;
                if ((keyA ^ keyB) - 110 == 0)
                {
                    posted = beeUI.UIExtensions.PostMessage(handle, message, wParam, lParam);
                }
                return posted;
            }

            [SecuritySafeCritical]
            internal static bool IsDifferentString<TSecond, TFirst>(TFirst first, TSecond second, char keyA, short keyB)
                where TSecond : class
                where TFirst : class
            {
                bool result = false;
                if ((keyA ^ keyB) - 98 == 0)
                {
                    // Both arguments are cast through object to string, so a non-string instance
                    // throws InvalidCastException. The string operator compares contents, and two
                    // nulls count as equal.
                    result = (string)(object)first != (string)(object)second;
                }
                return result;
            }

            [SecuritySafeCritical]
            internal static Tick FindCachedTick<T>(T key, int keyA, int keyB)
                where T : class
            {
                object tickData = null;
                if ((keyA ^ keyB) - 21 == 0)
                {
                    // The key must be a string or null at runtime, or the cast throws.
                    tickData = TickCache.GetCacheDataByKey((string)(object)key);
                }
                // The as cast yields null on a key mismatch, an empty cache result, or cached data
                // that is not a Tick.
                return tickData as Tick;
            }

            [SecuritySafeCritical]
            internal static void SetGridElementTag<TTag, TElement>(TElement element, TTag tag, int keyA, short keyB)
                where TElement : GridElement
            {
                if ((keyB ^ keyA) - 82 == 0)
                {
                    element.Tag = tag;
                }
            }

            [SecuritySafeCritical]
            internal static Logger GetMainLogger(int keyA, char keyB)
            {
                Logger logger = null;
                if ((keyB ^ keyA) - 7 == 0)
                {
                    logger = Logger.Main;
                }
                return logger;
            }

            [SecuritySafeCritical]
            internal static void SetupPriceControlSymbol<T, T1>(T priceControl, T1 symbol, double price, char keyA, int keyB)
                where T : TextBoxPriceControl
                where T1 : MultiLegSymbol
            {
                if ((keyB ^ keyA) - 123 == 0)
                {
                    priceControl.SetupSymbol(symbol, price);
                }
            }

            [SecuritySafeCritical]
            internal static OrderStatus GetOrderStatus<T>(T order, int keyA, short keyB)
                where T : RealMarketOrder
            {
                // On a key mismatch the caller receives default(OrderStatus), not the order's real
                // status.
                OrderStatus orderStatus = default(OrderStatus);
                if ((keyB ^ keyA) - 104 == 0)
                {
                    orderStatus = order.Status;
                }
                return orderStatus;
            }

            [SecuritySafeCritical]
            internal static Color MakeColorFromRgb(int red, int green, int blue, int keyA, int keyB)
            {
                // The default Color is returned on a mismatch. Color.FromArgb throws
                // ArgumentException for any component outside 0 to 255, and it sets alpha to 255.
                Color result = new Color();
                if ((keyA ^ keyB) - 111 == 0)
                {
                    result = Color.FromArgb(red, green, blue);
                }
                return result;
            }

            [SecuritySafeCritical]
            internal static bool AskOrderConfirmation<T>(T request, double price, ref bool dontAskAgain, short keyA, int keyB)
                where T : OrderRequest
            {
                // Starts as true, so a key mismatch counts as confirmed without showing the
                // dialog, and dontAskAgain keeps its incoming value.
                bool result = true;
                if ((keyA ^ keyB) - 102 == 0)
                {
                    result = FrmOrderConfirmation.AskOrderConfirm(request, price, ref dontAskAgain);
                }
                return result;
            }

            [SecuritySafeCritical]
            internal static void SetSmartMoveTicks<T>(T order, int ticks, char keyA, char keyB)
                where T : OrderSmartMove
            {
                if ((keyA ^ keyB) - 57 == 0)
                {
                    order.MoveTicks = ticks;
                }
            }

            [SecuritySafeCritical]
            internal static TimeSpan GetTimeSpanBetween(DateTime later, DateTime earlier, char keyA, short keyB)
            {
                TimeSpan result = new TimeSpan();
                if ((keyA ^ keyB) - 108 == 0)
                {
                    // The result is negative when the first argument is actually earlier than the
                    // second.
                    result = later - earlier;
                }
                return result;
            }

            [SecuritySafeCritical]
            internal static Color GetButtonTextColor<T>(T button, char keyA, char keyB)
                where T : ButtonX
            {
                Color textColor = new Color();
                if ((keyA ^ keyB) - 1 == 0)
                {
                    textColor = button.TextColor;
                }
                return textColor;
            }

            [SecuritySafeCritical]
            internal static bool RectangleContainsPoint(ref Rectangle rectangle, Point point, short keyA, char keyB)
            {
                bool contains = false;
                // Rectangle.Contains treats the left and top edges as inside and the right and
                // bottom edges as outside.
                if ((keyB ^ keyA) - 17 == 0)
                {
                    contains = rectangle.Contains(point);
                }
                return contains;
            }

            [SecuritySafeCritical]
            internal static void ApplyGridPanelColumnAutoSize<T>(T panel, ColumnAutoSizeMode mode, char keyA, char keyB)
                where T : GridPanel
            {
                if ((keyB ^ keyA) - 43 == 0)
                {
                    panel.ColumnAutoSizeMode = mode;
                }
            }
        }
    }
}
