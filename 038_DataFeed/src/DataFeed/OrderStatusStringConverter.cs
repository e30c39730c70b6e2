/*
 * Turns an OrderStatus into localized display text and provides small static helpers. Each helper
 * forwards to one property, method or comparison on its generically constrained argument and adds
 * no state or logic of its own.
 */
using App.Charting;
using System;
using System.Collections.Generic;

namespace DataFeed
{
    public static partial class OrderStatusStringConverter
    {
        /// <summary>
        /// Each listed status maps to its own resource lookup, so the text follows the current
        /// resource culture rather than a fixed string.
        /// </summary>
        public static String StatusToString(OrderStatus status)
        {
            switch (status)
            {
                case OrderStatus.InBasket:
                    return Resources.DataFeed.LocalizedText043();
                case OrderStatus.InBook:
                    return Resources.DataFeed.LocalizedText044();
                case OrderStatus.Partial:
                    return Resources.DataFeed.LocalizedText047();
                case OrderStatus.Filled:
                    return Resources.DataFeed.LocalizedText041();
                case OrderStatus.Cancelled:
                    return Resources.DataFeed.LocalizedText039();
                case OrderStatus.NoExec:
                    return Resources.DataFeed.LocalizedText045();
                case OrderStatus.Hidden:
                    return Resources.DataFeed.LocalizedText042();
                case OrderStatus.PartialAndConcluded:
                    return Resources.DataFeed.LocalizedText046();
                case OrderStatus.Editing:
                    return Resources.DataFeed.LocalizedText040();
                // Reached by any value not named above, including an integer cast such as
                // (OrderStatus)99, so callers always get some text back.
                default:
                    return Resources.DataFeed.LocalizedText048();
            }
        }

        internal static bool TryFindCurrencyDigits<T0>(T0 currency, ref int digits, char key1, int key2) where T0 : class
        {
            // The currency is cast with as, so an argument that is not a string is looked up as
            // null. Because digits goes through out, the caller's variable is overwritten even
            // when the lookup fails.
            return CurrencyItem.TryGetCurrencyDigits(currency as string, out digits);
        }

        internal static void SetBorderRightWidth<T0>(T0 style, int width, int key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderRightWidth = width;
        }

        internal static DevComponents.DotNetBar.ElementStyle GetCommandsBackgroundStyle<T0>(T0 calendar, int key1, int key2) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            return calendar.CommandsBackgroundStyle;
        }

        internal static void WriteStringValue<T0, T1>(T0 writer, T1 value, short key1, int key2) where T0 : System.IO.BinaryWriter where T1 : class
        {
            // A value that is not a string reaches BinaryWriter.Write(string) as null, which
            // throws ArgumentNullException instead of writing anything.
            writer.Write(value as string);
        }

        internal static bool IsNotAfter(TimeSpan first, TimeSpan second, char key1, char key2)
        {
            // Equal spans count as not after, so 00:05:00 against 00:05:00 returns true.
            return first <= second;
        }

        internal static float GetRowHeight<T0>(T0 rowStyle, int key1, char key2) where T0 : System.Windows.Forms.RowStyle
        {
            // Whether this is pixels or a percentage depends on the row style's SizeType.
            return rowStyle.Height;
        }

        internal static void CloseInputDropDown<T0>(T0 input, char key1, short key2) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.CloseDropDown();
        }

        internal static string GetHeaderText<T0>(T0 column, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            return column.HeaderText;
        }

        internal static void SetSortIndicator<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.SortIndicator indicator, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.SortIndicator = indicator;
        }

        internal static void AddItems<T0>(T0 collection, DevComponents.DotNetBar.BaseItem[] items, short key1, char key2) where T0 : DevComponents.DotNetBar.SubItemsCollection
        {
            collection.AddRange(items);
        }
    }
}
