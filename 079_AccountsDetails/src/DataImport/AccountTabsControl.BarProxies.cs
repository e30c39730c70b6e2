/*
 * Wraps single member accesses and library calls for the account tabs control in static methods:
 * decimal comparison, grid tags, cell text, cursors, input limits, layout spans, order edits,
 * login fields, subscriptions, disposal and bar values. Most methods forward to one call and
 * return its result. Two grid-panel and bar methods pick their action from an integer formed by
 * XOR-ing mode with key and subtracting an offset.
 */
using XRemoting.Flow;
using XRemoting.Data;
using XRemoting;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataImport
{
    internal sealed partial class AccountTabsControl : DataFeed.AccountsDetailsControl
    {
        /// <summary>
        /// Uses decimal equality, so 1.0m and 1.00m count as equal and this returns false for them.
        /// </summary>
        internal static bool NotEqualsDecimal(decimal first, decimal second, int key, char mode)
        {
            return first != second;
        }

        internal static void SetElementTag<T0, T1>(T1 element, T0 tag, short key, short mode) where T1 : GridElement
        {
            element.Tag = tag;
        }

        internal static void SelectAllAndBeginUpdate<T0>(T0 panel, short key, char mode) where T0 : GridPanel
        {
            // With key 70 and mode (char)2, 70 XOR 2 is 68 and 68 minus 68 is 0, so the panel
            // selects all; a result of 1 begins a data update, and any other result does nothing.
            switch ((mode ^ key) - 68)
            {
                case 0:
                    panel.SelectAll();
                    break;
                case 1:
                    panel.BeginDataUpdate();
                    break;
            }
        }

        internal static string GetGridCellText<T0, T1, T2>(T0 grid, T1 row, T2 column, char mode, int key) where T0 : beeUI.beeSuperGrid where T1 : GridRow
        {
            // The format of the returned text is whatever the grid's GetStringCell produces for
            // that row and column.
            return grid.GetStringCell(row, column);
        }

        internal static Cursor GetWaitCursor(short key, int mode)
        {
            return Cursors.WaitCursor;
        }

        internal static void SetMinValue<T0>(T0 input, double value, int key, int mode) where T0 : DoubleInput
        {
            input.MinValue = value;
        }

        internal static void SetControlColumnSpan<T0, T1>(T1 panel, T0 control, int span, int key, int mode) where T0 : Control where T1 : TableLayoutPanel
        {
            panel.SetColumnSpan(control, span);
        }

        internal static bool TryEditOrder<T0, T1, T2>(T0 feed, T2 order, T1 newOrder, int key, short mode) where T0 : IDataFeed where T1 : SingleRealMarketOrder where T2 : SingleRealMarketOrder
        {
            // The arguments go to EditOrder as the feed, then the existing order, then the
            // replacement, and its success flag is returned unchanged.
            return SingleRealMarketOrder.EditOrder(feed, order, newOrder);
        }

        internal static int GetRectangleLeft(ref Rectangle rectangle, int key, short mode)
        {
            return rectangle.Left;
        }

        internal static void SetLoginPin<T0, T1>(T1 bag, T0 pin, short key, int mode) where T0 : class where T1 : LoginBag
        {
            // The cast through object to string throws InvalidCastException when pin is not a
            // string; a null pin is stored as null.
            bag.Pin = (string)(object)pin;
        }

        internal static int GetFirstCharacterPosition<T0>(T0 bag, short key, int mode) where T0 : LoginBag
        {
            return bag.FirstCharacterPosition;
        }

        internal static Subscription CreateSubscription<T0, T1>(SubscriptionType type, SubscribeUpdateModes updateMode, T0 queue, T1 filter, int key, short mode) where T0 : MessageQueue where T1 : OrdersFilter
        {
            // Queue and filter go unchanged to Session.SubscribeInfo, whose subscription is
            // returned.
            return XRemoting.Session.SubscribeInfo(type, updateMode, queue, filter);
        }

        internal static void DisposeComponent<T0>(T0 component, int key, char mode) where T0 : Component
        {
            component.Dispose();
        }

        internal static void SetSeriesEndTime<T0>(T0 parameters, TimeSpan endTime, char mode, int key) where T0 : AdditionalSubscriptionParameters
        {
            parameters.SeriesEndDailyRangeTime = endTime;
        }

        internal static DateTime GetBarDate<T0>(T0 bar, short key, short mode) where T0 : BarInterface
        {
            return bar.Date;
        }

        internal static double GetBarCloseOrLow<T0>(T0 bar, short key, char mode) where T0 : BarInterface
        {
            // With key 50 and mode (char)6, 50 XOR 6 is 52, which gives case 0 and the close
            // price; 53 gives the low, and any other result gives a fixed constant instead of a
            // bar value.
            switch ((mode ^ key) - 52)
            {
                case 0:
                    return bar.Close;
                case 1:
                    return bar.Low;
                default:
                    return 0.5441578012338811;
            }
        }

        internal static double GetBarOpenOrHigh<T0>(T0 bar, int key, short mode) where T0 : BarInterface
        {
            // Same scheme with offset 84: key 80 and mode 4 give 84, which returns the open price,
            // while 85 returns the high.
            switch ((mode ^ key) - 84)
            {
                case 0:
                    return bar.Open;
                case 1:
                    return bar.High;
                default:
                    return 5.69885597068999;
            }
        }
    }
}
