/*
 * Static helpers that each forward one member access or call to their first argument and return
 * any result, so callers use a uniform method instead of the member itself. Generic constraints
 * fix which type each helper accepts, and casts through object turn class-typed arguments into
 * strings. Many parameters are never read; only ComputeSignAndDigits and FormatPrice branch on
 * them, using the XOR of two of them. No helper holds state, so they can be called in any order.
 */
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using unvell.D2DLib.WinForm;
using static unvell.D2DLib.WinForm.D2DControl;

namespace beeBookDX
{
    /// <summary>
    /// bee book Control
    /// </summary>
    public partial class BookMarketPressure : D2DControl
    {
        [SecuritySafeCritical]
        internal static System.Collections.IEnumerator ToEnumerator<T0>(T0 e, int g, char m)
        {
            // The argument is cast through object to IEnumerable, so a value that does not
            // implement it throws InvalidCastException at run time instead of failing to compile.
            return ((System.Collections.IEnumerable)(object)e).GetEnumerator() ;
        }
        [SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T1 e, T0 g, int m, int v, char x, char y) where T0 : Control where T1 : TableLayoutControlCollection
        {
            // m and v become the column and row of the table layout cell; x and y are ignored.
            e.Add(g,m,v) ; 
        }
        [SecuritySafeCritical]
        internal static void SetContextMenu<T0, T1>(T1 e, T0 g, short m, short v) where T0 : System.Windows.Forms.ContextMenu where T1 : Control
        {
            e.ContextMenu = g ; 
        }
        [SecuritySafeCritical]
        internal static int GetMessageId(ref Message e, char g, int m)
        {
            // g and m are ignored; only the window message number is returned.
            return e.Msg ; 
        }
        [SecuritySafeCritical]
        internal static bool CompareStrings<T0, T1>(T1 e, T0 g, int m, char v) where T0 : class where T1 : class
        {
            // Both arguments are cast to string, so == compares text rather than references; two
            // nulls compare equal, and a non-string argument throws InvalidCastException.
            return (string)(object)e == (string)(object)g ; 
        }
        [SecuritySafeCritical]
        internal static DataFeed.ProfitLossPrice GetProfitLossPriceType<T0>(T0 e, int g, int m) where T0 : DataFeed.CtlBaseBook
        {
            return e.ProfitLossPriceType ; 
        }
        [SecuritySafeCritical]
        internal static object InvokeDelegate<T0, T1>(T1 e, T0 g, int m, short v) where T0 : Delegate where T1 : Control
        {
            // Control.Invoke runs the delegate on the thread that owns the control's handle and
            // blocks until it returns.
            return e.Invoke(g) ; 
        }
        [SecuritySafeCritical]
        internal static void SetSelectedItem<T0, T1>(T1 e, T0 g, short m, char v) where T1 : System.Windows.Forms.ComboBox
        {
            e.SelectedItem = g ; 
        }
        [SecuritySafeCritical]
        internal static void SetIncrement<T0>(T0 e, double g, char m, short v) where T0 : DevComponents.Editors.DoubleInput
        {
            e.Increment = g ; 
        }
        [SecuritySafeCritical]
        internal static int ComputeSignAndDigits(double e, short g, int m)
        {
            // Math.Sign is returned only when g XOR m equals 101, for example g = 100 and m = 1
            // gives 101 − 100 = 1; any other pair returns the decimal digit count instead.
            if ((g ^ m) - 100 == 1)
                return Math.Sign(e) ;
            return calneVo.Extensions.GetDecimalDigits(e) ; 
        }
        [SecuritySafeCritical]
        internal static void LogInfo<T0, T1>(T1 e, T0 g, short m, int v) where T1 : zalneBex.Logger
        {
            e.Info(g) ; 
        }
        [SecuritySafeCritical]
        internal static void InitializeSymbol<T0, T1>(T0 e, T1 g, double m, int v, char x) where T0 : DataFeedUI.TextBoxPriceControl where T1 : DataFeed.SymbolSelection
        {
            // m is forwarded to SetupSymbol along with the symbol; v and x are ignored.
            e.SetupSymbol(g,m) ; 
        }
        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 e, char g, short m) where T0 : DataFeed.Tick
        {
            return e.SymbolSelection ; 
        }
        /// <summary>
        /// Trim all surrounding spaces both before and after
        /// </summary>
        [SecuritySafeCritical]
        internal static string TrimText<T0>(T0 e, char g, char m) where T0 : class
        {
            // A null argument throws NullReferenceException.
            return (string)(object)((string)(object)e).Trim() ; 
        }
        [SecuritySafeCritical]
        internal static string FormatValue<T0>(ref double e, T0 g, int m, char v) where T0 : class
        {
            // g is the numeric format string handed to double.ToString.
            return e.ToString((string)(object)g) ; 
        }
        /// <summary>
        /// ToColor
        /// </summary>
        [SecuritySafeCritical]
        internal static System.Drawing.Color GetColor<T0>(T0 e, int g, char m) where T0 : ColorEx
        {
            return e.Color ; 
        }
        [SecuritySafeCritical]
        internal static string FormatPrice<T0>(T0 e, double g, char m, char v) where T0 : DataFeed.SymbolSelection
        {
            // The HTML price string is chosen only when v XOR m is 23, for example m = 'A' (65)
            // and v = 'V' (86); every other pair gives the plain price string.
            if ((v ^ m) - 23 == 0)
                return (string)(object)e.GetHTMLPriceString(g) ;
            return (string)(object)e.GetPriceString(g) ; 
        }
        [SecuritySafeCritical]
        internal static int GetLuminance(System.Drawing.Color e, short g, short m)
        {
            // g and m are ignored.
            return calneVo.Extensions.Luminance(e) ; 
        }
    }
}
