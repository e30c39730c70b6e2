/*
 * Gives generic static helpers that each pass one call to their first argument, and an
 * assembly-resolve handler. The helpers read a symbol's order quantity currency ID, redraw a grid
 * element, set a combo box's draw mode or write a debug log; their trailing number and character
 * parameters are never read. The handler passes its resolve arguments on to
 * ResolveEmbeddedAssembly.
 */
using Nevron.Presentation;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using beeUI;

namespace beeBook
{
    public partial class ButtonStyle
    {
        [SecuritySafeCritical]
        internal static int GetOrderCurrencyId<T0>(T0 symbol, int token, short check) where T0 : SymbolSelection
        {
            return symbol.OrdersQuantityCurrencyID;
        }

        [SecuritySafeCritical]
        internal static void InvalidateGridElement<T0>(T0 element, int token, char check) where T0 : GridElement
        {
            element.InvalidateRender();
        }

        [SecuritySafeCritical]
        internal static void SetComboDrawMode<T0>(T0 comboBox, DrawMode mode, char token, char check) where T0 : ComboBox
        {
            comboBox.DrawMode = mode;
        }

        [SecuritySafeCritical]
        internal static void LogDebugMessage<T0, T1, T2>(T2 logger, T1 format, T0 args, int token, short check) where T1 : class where T2 : Logger
        {
            // The format is cast through object to string, so a non-string format throws
            // InvalidCastException.
            logger.DebugFormat((string)(object)format, args);
        }

        internal sealed partial class AssemblyResolver
        {
            private static bool resolverRegistered;

            /// <summary>
            /// Has the AssemblyResolve handler signature; the result is cast to Assembly, so
            /// ResolveEmbeddedAssembly must return an Assembly or null.
            /// </summary>
            internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
            {
                return (Assembly) ResolveEmbeddedAssembly("0f79e0f1-078d-4c19-9408-bc37ab1adf3e", null, '\u0013', 41270, null, args, 11, null);
            }
        }
    }
}
