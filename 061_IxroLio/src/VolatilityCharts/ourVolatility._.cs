/*
 * Static helpers on the chart part control that each perform one property read, property write or
 * comparison on the object they are given. Each takes two key arguments, XORs them, subtracts a
 * fixed constant and acts only when the result is zero. When the keys do not match, setters change
 * nothing and getters return a fixed fallback such as null, false, 15 or the enum default. The
 * methods share no state and can be called in any order.
 */
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Options;
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace VolatilityCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static string FormatMessage<T0, T1>(T1 format, T0 argument, char keyA, int keyB)
            where T1 : class
        {
            // A char or short key is widened to int before the XOR. For example, keyA 'A' (65) and
            // keyB 118 give 65 ^ 118 = 55, so the case-0 branch runs; any other pair that XORs to
            // 55 works the same way.
            switch ((keyA ^ keyB) - 55)
            {
                case 0:
                    // The format is cast with as, so a format that is not a string becomes null,
                    // and string.Format then throws ArgumentNullException.
                    return string.Format(format as string, argument);
            }
            // Mismatched keys yield null rather than a formatted string, so callers must handle
            // null.
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemTag<T0, T1>(T0 item, T1 tag, short keyA, char keyB)
            where T0 : ToolStripItem
        {
            // The Tag is assigned only when the XOR of the keys equals 104; otherwise the item
            // keeps its existing Tag.
            if ((keyB ^ keyA) - 104 == 0)
                item.Tag = tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelFormat<T0, T1>(T1 marker, T0 format, char keyA, short keyB)
            where T0 : class
            where T1 : beeUI.LastValueMarker
        {
            switch ((keyB ^ keyA) - 90)
            {
                case 0:
                    // A format object that is not a string is stored as a null LabelFormat, not
                    // rejected.
                    marker.LabelFormat = format as string;
                    return;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementTag<T0, T1>(T1 element, T0 tag, short keyA, short keyB)
            where T1 : System.Windows.Forms.DataVisualization.Charting.ChartElement
        {
            switch ((keyB ^ keyA) - 11)
            {
                case 0:
                    element.Tag = tag;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool AreAssembliesDifferent<T0, T1>(T0 first, T1 second, int keyA, char keyB)
            where T0 : System.Reflection.Assembly
            where T1 : System.Reflection.Assembly
        {
            switch ((keyB ^ keyA) - 121)
            {
                case 0:
                    // The result is true only when the keys match and the two assemblies differ. A
                    // key mismatch also returns false, so false alone does not prove the
                    // assemblies are the same.
                    return first != second;
            }
            return false;
        }

        /// <summary>
        /// The rectangle is passed by ref because Rectangle is a struct; without ref only a local
        /// copy would get the new X.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetRectangleX(ref Rectangle rectangle, int x, short keyA, int keyB)
        {
            switch ((keyA ^ keyB) - 22)
            {
                case 0:
                    rectangle.X = x;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Underlyings.Underlying GetMainUnderlying<T0>(T0 underlying, int keyA, int keyB)
            where T0 : galdaLio.Underlyings.Underlying
        {
            switch ((keyB ^ keyA) - 41)
            {
                case 0:
                    // The user-defined main underlying is returned as stored, so it may itself be
                    // null even when the keys match.
                    return underlying.UserDefinedMainUnderlying;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAutoScaleMode<T0>(T0 control, System.Windows.Forms.AutoScaleMode mode, int keyA, char keyB)
            where T0 : System.Windows.Forms.ContainerControl
        {
            switch ((keyA ^ keyB) - 102)
            {
                case 0:
                    control.AutoScaleMode = mode;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetSliderValue<T0>(T0 slider, char keyA, char keyB)
            where T0 : DevComponents.DotNetBar.Controls.Slider
        {
            switch ((keyB ^ keyA) - 53)
            {
                case 0:
                    return slider.Value;
            }
            // With mismatched keys the caller receives 15 instead of the slider's current Value.
            return 15;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAutoSizeAfterRedraw<T0>(T0 control, bool value, char keyA, int keyB)
            where T0 : IxroLio.UI.AbstractPartControl
        {
            switch ((keyA ^ keyB) - 81)
            {
                case 0:
                    control.AutoSizeAfterFullRedraw = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 tabControl, short keyA, short keyB)
            where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            switch ((keyB ^ keyA) - 27)
            {
                case 0:
                    // The as cast gives null when ControlBox is not a SuperTabControlBox, so null
                    // can come from either a key mismatch or a different box type.
                    return tabControl.ControlBox as DevComponents.DotNetBar.SuperTabControlBox;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetColorSchemeStyle<T0>(T0 panel, DevComponents.DotNetBar.eDotNetBarStyle style, int keyA, char keyB)
            where T0 : DevComponents.DotNetBar.PanelControl
        {
            switch ((keyA ^ keyB) - 17)
            {
                case 0:
                    panel.ColorSchemeStyle = style;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.StyleType GetCellStyleType<T0>(T0 args, char keyA, char keyB)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridGetCellStyleEventArgs
        {
            switch ((keyB ^ keyA) - 124)
            {
                case 0:
                    return args.StyleType;
            }
            // On a key mismatch the enum's zero value is returned, which callers cannot tell apart
            // from a real StyleType of zero.
            return default(DevComponents.DotNetBar.SuperGrid.Style.StyleType);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAlignWithChartArea<T0, T1>(T1 chartArea, T0 areaName, char keyA, int keyB)
            where T0 : class
            where T1 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            switch ((keyB ^ keyA) - 121)
            {
                case 0:
                    // A non-string area name becomes null, which assigns null to
                    // AlignWithChartArea.
                    chartArea.AlignWithChartArea = areaName as string;
                    break;
            }
        }
    }
}
