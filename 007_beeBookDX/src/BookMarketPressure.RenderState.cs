/*
 * Provides static helpers on BookMarketPressure that each forward to one library call: color
 * luminance, time-and-sales lookup for a symbol, Monitor.Enter, Assembly.Load from raw bytes and
 * reading market depth values. It also defines RenderState, a plain holder for drawing-related
 * fields. The helpers keep no state.
 */
namespace beeBookDX
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Threading;
    using unvell.D2DLib;
    using DataFeed;

    public partial class BookMarketPressure : unvell.D2DLib.WinForm.D2DControl
    {
        [SecuritySafeCritical]
        internal static int ReadColorLuminance(ref D2DColor color, int key1, short key2)
        {
            return color.Luminance();
        }

        [SecuritySafeCritical]
        internal static TimeAndSales FindTimeAndSales<TSelection>(TSelection selection, char key1, char key2)
            where TSelection : SymbolSelection
        {
            return TimeAndSalesCollection.GetTimeAndSales(selection);
        }

        [SecuritySafeCritical]
        internal static void LockObject<TTarget>(TTarget target, ref bool lockTaken, char key1, char key2)
        {
            // Monitor.Enter sets lockTaken to true only once the lock is held, so a caller's
            // finally block can tell whether to call Monitor.Exit; lockTaken must be false on
            // entry.
            Monitor.Enter(target, ref lockTaken);
        }

        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, char key1, short key2)
        {
            // The SecurityContextSource argument decides whether the loaded assembly takes its
            // security context from the current AppDomain or the current assembly.
            return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }

        [SecuritySafeCritical]
        internal static void ReadDepthValues<TItem>(TItem item, ref int count, ref double price, ref double volume, int key1, char key2)
            where TItem : MarketDepthItem
        {
            // The results come back through count, price and volume rather than a return value.
            item.GetValues(ref count, ref price, ref volume);
        }

        /// <summary>
        /// Has no behaviour, and the empty constructor leaves every field at its default (null,
        /// zero or an empty struct) until it is assigned elsewhere.
        /// </summary>
        internal sealed class RenderState
        {
            internal IContainer Components;
            internal int Revision;
            internal HandleRef TargetHandle;
            internal D2DSize ViewSize;
            internal float ScaleX;
            internal float ScaleY;
            internal Dictionary<string, D2DBitmap> BitmapCache;
            internal D2DSize ContentSize;
            internal SymbolSelection Symbol2;

            internal RenderState()
            {
            }
        }
    }
}
