/*
 * Provides gated wrappers around single actions on WinForms and DotNetBar controls, SuperGrid
 * panels and events, sockets, thread-safe values, market data items, bars, tasks and subscription
 * callbacks. Each helper XORs its two trailing key arguments and subtracts a fixed constant. The
 * wrapped action runs only when the result is zero, or, in the switch-based helpers, the offset
 * picks the branch. When the gate fails, getters return a fixed fallback and setters do nothing.
 * Instances carry title, subtitle and price-range fields, and the nested FeedState and PanelState
 * types group per-feed and per-panel values.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

namespace AccountTabs
{
    internal sealed class ThemeHelper
    {
        /// <summary>
        /// Title and Subtitle start as empty strings rather than null, so callers can format or
        /// concatenate them without a null check.
        /// </summary>
        public string Title = string.Empty;
        public string Subtitle = string.Empty;
        /// <summary>
        /// NaN marks a price bound or tick size as unset; every comparison with NaN is false, so
        /// callers must test with double.IsNaN rather than with == or &lt;.
        /// </summary>
        public double MinPrice = double.NaN;
        public double MaxPrice = double.NaN;
        public double TickSize = double.NaN;

        public ThemeHelper()
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// resource resolver is registered before any helper here executes.
        /// </summary>
        static ThemeHelper()
        {
            ResourceLoader.RegisterResourceResolver();
        }

        /// <summary>
        /// Worked gate: key 100 and check 8 give 100 ^ 8 = 108, and 108 - 108 = 0, so the shared
        /// StyleManager parameters come back; any other pair yields a default struct.
        /// </summary>
        internal static MetroColorGeneratorParameters GetMetroColorParameters(int key, int check)
        {
            if (((key ^ check) - 108) != 0)
                return default(MetroColorGeneratorParameters);
            return StyleManager.MetroColorGeneratorParameters;
        }

        /// <summary>
        /// A failing gate returns 3, not the control's real selection.
        /// </summary>
        internal static int GetSelectedIndex<T0>(T0 control, int key, short check) where T0 : ListControl
        {
            if (((key ^ check) - 122) != 0)
                return 3;
            return control.SelectedIndex;
        }

        /// <summary>
        /// The offset picks the colour: key 84 and check 3 give 87, offset 0, PaleGreen. Offsets 1
        /// to 4 give the next four colours, and anything else gives the empty default colour.
        /// </summary>
        internal static System.Drawing.Color GetDefaultColor(short key, char check)
        {
            switch ((check ^ key) - 87)
            {
                case 0: return System.Drawing.Color.PaleGreen;
                case 1: return System.Drawing.Color.Coral;
                case 2: return System.Drawing.Color.Maroon;
                case 3: return SystemColors.Control;
                case 4: return System.Drawing.Color.RoyalBlue;
                default: return default(System.Drawing.Color);
            }
        }

        /// <summary>
        /// Offset 0 sets MinValue and offset 1 sets Increment; any other offset leaves the input
        /// unchanged, and MaxValue is never set here.
        /// </summary>
        internal static void ApplyInputRange<T0>(T0 input, double value, char key, int check) where T0 : DevComponents.Editors.DoubleInput
        {
            switch ((key ^ check) - 21)
            {
                case 0:
                    input.MinValue = value;
                    break;
                case 1:
                    input.Increment = value;
                    break;
            }
        }

        internal static void SetClientSize<T0>(T0 control, System.Drawing.Size size, short key, char check) where T0 : Control
        {
            if (((key ^ check) - 118) == 0)
                control.ClientSize = size;
        }

        internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, int key, short check) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            if (((key ^ check) - 46) == 0)
                style.Alignment = alignment;
        }

        internal static void SetColumnAutoSizeMode<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, int key, short check) where T0 : GridPanel
        {
            if (((check ^ key) - 68) == 0)
                panel.ColumnAutoSizeMode = mode;
        }

        /// <summary>
        /// Returns null when the gate fails, so callers must check for null before using the
        /// assembly.
        /// </summary>
        internal static Assembly GetAssembly<T0>(T0 type, char key, char check) where T0 : Type
        {
            if (((key ^ check) - 112) != 0)
                return null;
            return type.Assembly;
        }

        internal static void SetCancel<T0>(T0 args, bool cancel, char key, short check) where T0 : GridFilterHelpOpeningEventArgs
        {
            if (((key ^ check) - 122) == 0)
                args.Cancel = cancel;
        }

        /// <summary>
        /// The text is cast through object to string, so passing a non-string throws
        /// InvalidCastException, while null stays null.
        /// </summary>
        internal static void SetNoRowsText<T0, T1>(T1 panel, T0 text, char key, char check) where T0 : class where T1 : GridPanel
        {
            if (((key ^ check) - 21) == 0)
                panel.NoRowsText = (string)(object)text;
        }

        internal static ScrollEventArgs GetScrollEventArgs<T0>(T0 args, char key, short check) where T0 : GridScrollEventArgs
        {
            if (((check ^ key) - 103) != 0)
                return null;
            return args.ScrollEventArgs;
        }

        /// <summary>
        /// Returns null on a failing gate; otherwise string.Format throws on a null format or on
        /// placeholders beyond the args array.
        /// </summary>
        internal static string FormatText<T0>(T0 format, object[] args, char key, int check) where T0 : class
        {
            if (((check ^ key) - 104) != 0)
                return null;
            return string.Format((string)(object)format, args);
        }

        /// <summary>
        /// A failing gate reports true without querying the socket.
        /// </summary>
        internal static bool IsConnected<T0>(T0 socket, int key, char check) where T0 : Socket
        {
            if (((check ^ key) - 13) != 0)
                return true;
            return socket.Connected;
        }

        /// <summary>
        /// Returns the result of counter.Increment() rather than a plain read; a failing gate
        /// returns 1 without calling it.
        /// </summary>
        internal static long GetLongValue<T0>(T0 counter, char key, short check) where T0 : ThreadSafeLong
        {
            if (((check ^ key) - 86) != 0)
                return 1L;
            return counter.Increment();
        }

        internal static bool GetBoolValue<T0>(T0 flag, char key, char check) where T0 : ThreadSafeBool
        {
            if (((key ^ check) - 24) != 0)
                return false;
            return flag.Value;
        }

        /// <summary>
        /// A failing gate returns a fixed constant instead of the item's price.
        /// </summary>
        internal static double GetPrice<T0>(T0 item, short key, char check) where T0 : MarketDepthItem
        {
            if (((key ^ check) - 41) != 0)
                return 0.004579206047762243;
            return item.Price;
        }

        /// <summary>
        /// Wait blocks the calling thread until the task finishes and rethrows task faults wrapped
        /// in AggregateException; on the UI thread this freezes the form meanwhile.
        /// </summary>
        internal static void WaitForTask<T0>(T0 task, short key, short check) where T0 : Task
        {
            if (((check ^ key) - 32) == 0)
                task.Wait();
        }

        /// <summary>
        /// time is passed by ref but never modified, because the Add methods return a new value.
        /// Offsets 0, 1 and 2 add minutes, days or seconds, and other offsets return
        /// DateTime.MinValue.
        /// </summary>
        internal static DateTime AddTime(ref DateTime time, double amount, short key, int check)
        {
            switch ((check ^ key) - 126)
            {
                case 0: return time.AddMinutes(amount);
                case 1: return time.AddDays(amount);
                case 2: return time.AddSeconds(amount);
                default: return default(DateTime);
            }
        }

        /// <summary>
        /// Offset 0 reads High, offset 1 reads Open, and other offsets return a fixed constant.
        /// </summary>
        internal static double GetBarPrice<T0>(T0 bar, short key, int check) where T0 : BarInterface
        {
            switch ((check ^ key) - 7)
            {
                case 0: return bar.High;
                case 1: return bar.Open;
                default: return 0.42654456894749143;
            }
        }

        internal static void SetSymbolName<T0, T1>(T0 selection, T1 name, int key, int check) where T0 : SymbolSelection where T1 : class
        {
            if (((check ^ key) - 62) == 0)
                selection.Name = (string)(object)name;
        }

        /// <summary>
        /// handler is cast to OnSubscriptionCompletedDelegate; a null handler throws
        /// NullReferenceException on Invoke, and a handler of another type throws
        /// InvalidCastException.
        /// </summary>
        internal static void InvokeSubscriptionCompleted<T0, T1>(T0 handler, T1 selection, SubscriptionConnectionResult result, int key, char check)
            where T0 : class where T1 : SymbolSelection
        {
            if (((check ^ key) - 46) == 0)
                ((OnSubscriptionCompletedDelegate)(object)handler).Invoke(selection, result);
        }

        /// <summary>
        /// The constructor assigns nothing, so every reference field stays null and IsActive stays
        /// false until a caller fills them in.
        /// </summary>
        internal sealed class FeedState
        {
            internal Evdalor.Evdalor Feed;
            internal ThreadSafeObject<DateTime> LastUpdate;
            internal ConcurrentDictionary<string, ThemeHelper> Entries;
            internal ThreadSafeBool Updating;
            /// <summary>
            /// Two separate counters, so send-request ids and request ids advance independently.
            /// </summary>
            internal ThreadSafeLong SendRequestId;
            internal ThreadSafeLong RequestId;
            internal Thread Worker;
            internal ThreadSafeBool Running;
            internal UpdateMarketDepthHandler MarketDepthHandler;
            internal bool IsActive;

            internal FeedState()
            {
            }
        }

        /// <summary>
        /// Being a struct, PanelState is copied on assignment; changing a copy's fields leaves the
        /// stored value untouched.
        /// </summary>
        internal struct PanelState
        {
            internal System.Drawing.Color Color;
            internal Evdalor.Evdalor Feed;
            internal DataFeed.Side Side;
            internal IContainer Components;
            internal ButtonX Button;
        }
    }
}
