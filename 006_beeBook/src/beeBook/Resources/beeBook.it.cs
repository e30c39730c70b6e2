/*
 * Wraps single calls into grid, editor, order, logging and framework members behind a key check.
 * Each method XORs its two key arguments and subtracts a fixed constant. It runs the wrapped call
 * only when the result is zero; otherwise it returns a fixed fallback or does nothing. The
 * switch-based methods use the difference itself to choose among several calls, so one wrapper
 * serves more than one member. The methods share no state and need no call order, and the caller's
 * key pair alone decides which branch runs.
 */
using System;

namespace beeBook.Resources{
    internal sealed partial class beeBook_it{
        [System.Security.SecuritySafeCritical]
        internal static void SetDoubleInputValue<T0>(T0 input, double value, int keyA, short keyB) where T0 : DevComponents.Editors.DoubleInput
        {
            // The selector is (keyA XOR keyB) minus 3. Keys 5 and 6 XOR to 3, giving case 0, which
            // sets MinValue. Keys 5 and 1 XOR to 4, giving case 1, which sets Increment. Any other
            // pair falls through to setting Value.
            switch((keyA ^ keyB) - 3){
                case 0:
                    input.MinValue = value;break;
                case 1:
                    input.Increment = value;break;
                default:
                    input.Value = value;break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Array GetEnumValues<T0>(T0 enumType, short keyA, short keyB) where T0 : System.Type
        {
            // Only a key pair whose XOR is 113, such as 112 and 1, reaches Enum.GetValues; any
            // other pair returns null, so callers must pass matching keys or handle null.
            if((keyB ^ keyA) - 113 == 0){
                return System.Enum.GetValues(enumType);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Collections.IEnumerator GetItemEnumerator<T0>(T0 source, char keyA, short keyB)
        {
            if((keyB ^ keyA) - 11 == 0){
                // T0 is unconstrained, so the cast is checked only at run time and throws
                // InvalidCastException if source does not implement IEnumerable.
                return ((System.Collections.IEnumerable)source).GetEnumerator();
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void UpdateGridPanel<T0>(T0 panel, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // There is no default branch here, so a selector other than 0 or 1 leaves the panel
            // unchanged.
            switch((keyB ^ keyA) - 109){
                case 0:
                    panel.ClearSelectedCells();break;
                case 1:
                    panel.EndDataUpdate();break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsBookConnected<T0>(T0 book, short keyA, short keyB) where T0 : DataFeed.CtlBaseBook
        {
            if((keyA ^ keyB) - 61 == 0){
                return book.Connected;
            }
            // A mismatched key pair reports the book as connected without reading it.
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ClearContainerRows<T0>(T0 container, char keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            if((keyA ^ keyB) - 17 == 0){
                beeUI.beeSuperGrid.ClearRowsForContainer(container);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetDigits(double value, short keyA, int keyB)
        {
            if((keyA ^ keyB) - 49 == 0){
                return calneVo.Extensions.GetDecimalDigits(value);
            }
            // A mismatched pair yields 10 instead of the value's own digit count.
            return 10;
        }

        [System.Security.SecuritySafeCritical]
        internal static int MaxOf(int first, int second, short keyA, int keyB)
        {
            if((keyB ^ keyA) - 127 == 0){
                return Math.Max(first, second);
            }
            // On a mismatch the second key itself is returned, not either input.
            return keyB;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.RealMarketOrder GetOrderById(Guid id, short keyA, short keyB)
        {
            if((keyA ^ keyB) - 109 == 0){
                return DataFeed.RealMarketOrder.GetByID(id);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.Side GetRequestSide<T0>(T0 order, char keyA, short keyB) where T0 : DataFeed.RealMarketOrder
        {
            if((keyB ^ keyA) - 111 == 0){
                return order.RequestSide;
            }
            return default(DataFeed.Side);
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.OrderStatus GetOrderStatus<T0>(T0 order, char keyA, char keyB) where T0 : DataFeed.RealMarketOrder
        {
            if((keyA ^ keyB) - 106 == 0){
                return order.Status;
            }
            return default(DataFeed.OrderStatus);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetFilledQuantity<T0>(T0 order, short keyA, short keyB) where T0 : DataFeed.RealMarketOrder
        {
            if((keyA ^ keyB) - 105 == 0){
                return order.FilledQuantity;
            }
            // Mismatched keys return a fixed nonzero quantity rather than zero, so a zero result
            // means the key check passed.
            return 0.6554348228886459;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMoveTicks<T0>(T0 move, int ticks, char keyA, int keyB) where T0 : DataFeed.OrderSmartMove
        {
            if((keyA ^ keyB) - 13 == 0){
                move.MoveTicks = ticks;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime GetNow(char keyA, int keyB)
        {
            if((keyA ^ keyB) - 127 == 0){
                return DateTime.Now;
            }
            return default(DateTime);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetLastMultiLegPrice<T0>(T0 symbol, int keyA, int keyB) where T0 : DataFeed.MultiLegSymbol
        {
            if((keyA ^ keyB) - 87 == 0){
                return DataFeed.MultiLegTickCache.TryGetLast(symbol);
            }
            return 0.9732732560862032;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetLeft<T0>(T0 control, char keyA, int keyB) where T0 : System.Windows.Forms.Control
        {
            if((keyA ^ keyB) - 5 == 0){
                return control.Left;
            }
            return 4;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1>(T0 first, T1 second, char keyA, int keyB)
                        where T0 : class
                        where T1 : class
        {
            if((keyA ^ keyB) - 1 == 0){
                // Each argument is cast through object to string, so a non-string reference throws
                // InvalidCastException, while string.Concat treats a null argument as empty.
                return string.Concat((string)(object)first, (string)(object)second);
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogMessage<T0, T1>(T0 logger, T1 message, short keyA, short keyB) where T0 : zalneBex.Logger
        {
            // Selector 0 logs at Info and 1 logs at Debug; any other value logs nothing.
            switch((keyA ^ keyB) - 123){
                case 0:
                    logger.Info(message);break;
                case 1:
                    logger.Debug(message);break;
            }
        }
    }
}
