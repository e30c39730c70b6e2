/*
 * Gathers static helpers for the CtlTradingClassExpiry control, and each one makes a single member
 * access or call for its caller. The calls cover chart hit tests, series and data-point settings,
 * toolstrip items, paint handlers, security prices, scaled-value formatting, DotNetBar styling,
 * stream bytes, assembly loading and thread pauses. The generic type parameters are constrained to
 * the concrete target types, so each helper takes that type or a subclass. GetSchemeColor and
 * GetSecurityPrice pick their result from two integer arguments combined by XOR, while the rest
 * return or assign directly. None of the helpers keeps any state between calls.
 */
namespace IxroLio.OpenInterest.Resources
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.Rendering;

    internal sealed partial class CtlTradingClassExpiry
    {
        [SecuritySafeCritical]
        internal static object GetHitTestObject<T0>(T0 hitTest, short key, short salt) where T0 : global::System.Windows.Forms.DataVisualization.Charting.HitTestResult
        {
            return hitTest.Object;
        }

        [SecuritySafeCritical]
        internal static Brush GetDefaultBrush(short key, int salt)
        {
            return Brushes.Black;
        }

        /// <summary>
        /// XORs code with offset and subtracts a fixed base, and the results 0 through 5 pick the
        /// six listed colors in order. Any other result, including a negative one, falls through to
        /// default(Color), which is Color.Empty and not Black.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color GetSchemeColor(short code, int offset)
        {
            switch ((code ^ offset) - 112)
            {
                case 0:
                    return Color.Transparent;
                case 1:
                    return Color.DimGray;
                case 2:
                    return Color.Red;
                case 3:
                    return Color.White;
                case 4:
                    return Color.Green;
                case 5:
                    return Color.Black;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static void SetYAxisType<T0>(T0 series, AxisType axisType, short key, short salt) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series
        {
            series.YAxisType = axisType;
        }

        [SecuritySafeCritical]
        internal static void AddToolStripItems<T0>(T0 collection, ToolStripItem[] items, char key, int salt) where T0 : global::System.Windows.Forms.ToolStripItemCollection
        {
            collection.AddRange(items);
        }

        /// <summary>
        /// The handler is cast with as, so a delegate that is not a PaintEventHandler becomes null.
        /// Adding null to the Paint event leaves the event unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AttachPaintHandler<T0, T1>(T1 control, T0 handler, int key, char salt) where T0 : global::System.Delegate where T1 : global::System.Windows.Forms.Control
        {
            control.Paint += handler as PaintEventHandler;
        }

        /// <summary>
        /// Uses the same XOR-and-subtract selection on key and selector, where 0 reads Last and 1
        /// reads MinTick. Every other value returns a fixed constant, so an unmatched selector
        /// still gives the caller a number.
        /// </summary>
        [SecuritySafeCritical]
        internal static double GetSecurityPrice<T0>(T0 security, int selector, short key) where T0 : galdaLio.Security
        {
            switch ((key ^ selector) - 60)
            {
                case 0:
                    return security.Last;
                case 1:
                    return security.MinTick;
                default:
                    return 1.7140334490636284;
            }
        }

        [SecuritySafeCritical]
        internal static double GetUnderlyingNetPrice<T0>(T0 underlying, DateTime fromDate, DateTime toDate, double price, short key, short salt) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.GetNetPrice(fromDate, toDate, price);
        }

        [SecuritySafeCritical]
        internal static void SetItemStyleAlignment<T0>(T0 style, StringAlignment alignment, char key, short salt) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            style.Alignment = alignment;
        }

        [SecuritySafeCritical]
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key, char salt) where T0 : DevComponents.DotNetBar.ColorEx
        {
            color.ColorSchemePart = part;
        }

        /// <summary>
        /// The format is cast with as before ScaleString receives it, so any non-string reference
        /// arrives as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static string FormatScaledValue<T0>(double value, T0 format, int decimals, int key, char salt) where T0 : class
        {
            return calneVo.Extensions.ScaleString(value, format as string, decimals);
        }

        [SecuritySafeCritical]
        internal static void SetDataPointBorderWidth<T0>(T0 properties, int width, short key, char salt) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.BorderWidth = width;
        }

        /// <summary>
        /// ToArray copies the whole buffered contents of the stream whatever its current Position
        /// is.
        /// </summary>
        [SecuritySafeCritical]
        internal static byte[] ReadStreamBytes<T0>(T0 stream, short key, short salt) where T0 : global::System.IO.MemoryStream
        {
            return stream.ToArray();
        }

        /// <summary>
        /// Loads an assembly image from raw bytes, with optional symbol-store bytes. The
        /// SecurityContextSource decides whether the load takes its security context from the
        /// current AppDomain or from the calling assembly.
        /// </summary>
        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, SecurityContextSource securityContextSource, int key, int salt)
        {
            return Assembly.Load(rawAssembly, rawSymbolStore, securityContextSource);
        }

        /// <summary>
        /// Returns null when Background holds any table other than a
        /// SuperTabLinearGradientColorTable, because of the as cast.
        /// </summary>
        [SecuritySafeCritical]
        internal static SuperTabLinearGradientColorTable GetBackgroundGradientTable<T0>(T0 colorTable, int key, short salt) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            return colorTable.Background as SuperTabLinearGradientColorTable;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetMetroGeneratorParameters(int key, short salt)
        {
            return StyleManager.MetroColorGeneratorParameters;
        }

        /// <summary>
        /// Blocks the calling thread for the whole interval. When called on the UI thread, painting
        /// and input stall until it returns.
        /// </summary>
        [SecuritySafeCritical]
        internal static void PauseThread(int milliseconds, char key, char salt)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Reads only the Msg field of the by-ref message and leaves the message unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static int GetMessageId(ref Message message, char key, char salt)
        {
            return message.Msg;
        }
    }
}
