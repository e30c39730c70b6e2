/*
 * Static generic helpers each do one job in a single call: they read fields from contracts,
 * orders, bars and ticks, encode and compare strings, parse dates, read the clock and pass
 * delegates to the UI thread. Every helper takes two key arguments, but only GetContractField
 * reads them, and it uses them to choose which contract field to return. Helpers whose text
 * arguments are constrained only to class cast through object to string, so a non-string instance
 * throws InvalidCastException at the cast.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using IBApi;
using System.Globalization;
using beeUI;
using Bar = DataFeed.Bar;

namespace App.Trading
{
    sealed partial class CharTableControl : System.Windows.Forms.UserControl
	{
        [System.Security.SecuritySafeCritical]
        internal static TableLayoutControlCollection GetLayoutControls<T0>(T0 panel, int keyA, int keyB) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetContractField<T0>(T0 contract, short keyA, short keyB) where T0 : Contract
        {
            // The two keys are XORed and 58 is subtracted to pick the field. With keyA 10 and keyB
            // 48, 10 ^ 48 is 58, which gives case 0 and LocalSymbol. With keyB 49 the XOR is 59,
            // which gives case 1 and SecType.
            switch ((keyB ^ keyA) - 58)
            {
                case 0:
                    return contract.LocalSymbol;
                case 1:
                    return contract.SecType;
                case 2:
                    return contract.Symbol;
                // Any other key pair, including one whose result is negative, returns null instead
                // of throwing, so callers must handle a null field.
                default:
                    return null;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetDelta<T0>(T0 contract, char keyA, short keyB) where T0 : DeltaNeutralContract
        {
            return contract.Delta;
        }

        [System.Security.SecuritySafeCritical]
        internal static byte[] EncodeToBytes<T0, T1>(T0 encoding, T1 text, short keyA, char keyB) where T0 : Encoding where T1 : class
        {
            // Encoding.GetBytes throws ArgumentNullException when the text is null.
            return encoding.GetBytes((string)(object)text);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsStringDifferent<T0, T1>(T1 left, T0 right, short keyA, int keyB) where T0 : class where T1 : class
        {
            // Both sides are typed as string before the comparison, so the string operator
            // compares contents ordinally, not references. Two nulls count as equal, while null
            // and an empty string count as different.
            return (string)(object)left != (string)(object)right;
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime GetCurrentTime(int keyA, char keyB)
        {
            // This is local wall-clock time, not UTC, so it must be converted before it is
            // compared with UTC timestamps.
            return DateTime.Now;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetSymbolName<T0>(T0 selection, short keyA, short keyB) where T0 : SymbolSelection
        {
            return selection.Name;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryParseDate<T0, T1, T2>(T2 text, T1 format, T0 provider, DateTimeStyles styles, ref DateTime result, char keyA, int keyB) where T0 : IFormatProvider where T1 : class where T2 : class
        {
            // The text must match the format exactly under the given provider and styles. On
            // failure TryParseExact returns false and writes DateTime.MinValue into result, which
            // overwrites the value the caller passed in.
            return DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
        }

        [System.Security.SecuritySafeCritical]
        internal static IAsyncResult BeginInvokeControl<T0, T1>(T0 control, T1 method, int keyA, int keyB) where T0 : Control where T1 : Delegate
        {
            // The delegate is queued on the thread that owns the control's handle, and the call
            // returns without waiting. The handle must already exist, or BeginInvoke throws.
            return control.BeginInvoke(method);
        }

        [System.Security.SecuritySafeCritical]
        internal static void InitializeWindow<T0, T1>(T1 window, T0 selection, int keyA, char keyB) where T0 : SymbolSelection where T1 : SymbolSelectionWindow
        {
            window.Initialize(selection);
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetAccountString<T0>(T0 parameters, int keyA, short keyB) where T0 : BrokerOrderParameters
        {
            return parameters.AccountString;
        }

        [System.Security.SecuritySafeCritical]
        internal static OrderRequest GetOrderRequest<T0>(T0 order, short keyA, char keyB) where T0 : SingleRealMarketOrder
        {
            return order.Request;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBracketOrderType<T0>(T0 order, BracketOrderType type, short keyA, int keyB) where T0 : RealMarketOrder
        {
            order.BracketOrderType = type;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetBarClose<T0>(T0 bar, int keyA, int keyB) where T0 : Bar
        {
            return bar.Close;
        }

        [System.Security.SecuritySafeCritical]
        internal static Contract GetContract<T0>(T0 description, char keyA, short keyB) where T0 : ContractDescription
        {
            return description.Contract;
        }

        [System.Security.SecuritySafeCritical]
        internal static long GetTickTime<T0>(T0 tick, short keyA, int keyB) where T0 : HistoricalTick
        {
            return tick.Time;
        }

        [System.Security.SecuritySafeCritical]
        internal static long GetLastTickTime<T0>(T0 tick, short keyA, short keyB) where T0 : HistoricalTickLast
        {
            return tick.Time;
        }
    }
}
