/*
 * Routes single property reads, property writes and method calls on chart, gauge, button, form,
 * toolbar and strategy objects through static generic helpers. Each helper XORs its key and salt
 * and subtracts a fixed constant. The result picks which member to touch: zero picks the first
 * member, and in the switch-based helpers one picks the next. When nothing matches, setters change
 * nothing and getters return a fixed fallback value. The nested classes only hold control
 * references, and the struct only reserves a fixed 48-byte block.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;

internal sealed class ChartPropertyApplier
{
    [SecuritySafeCritical]
    static ChartPropertyApplier()
    {
        // The runtime runs this static constructor once, before any helper here is first used, so
        // ChartGroupForm.ChartGroupEditor is called ahead of every dispatch.
        global::Charting.ChartGroupForm.ChartGroupEditor();
    }

    [SecuritySafeCritical]
    internal static string ReadStrategyScript<T0>(T0 script, int key, short salt) where T0 : beeScripts.StrategyScript
    {
        // For example, key 120 and salt 1 XOR to 121, giving selector 0, so Script1_Sell is
        // returned. Key 120 and salt 2 give 122, selector 1, so Script2_ExitLong is returned. Any
        // other pair returns null.
        switch ((key ^ salt) - 121)
        {
            case 0:
                // The as-cast yields null instead of throwing if the property value is not a
                // string.
                return (object)script.Script1_Sell as string;
            case 1:
                return (object)script.Script2_ExitLong as string;
            default:
                return null;
        }
    }

    [SecuritySafeCritical]
    internal static void ApplyChartOptions<T0>(T0 chart, bool value, int key, short salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX
    {
        // If key XOR salt is 32, the selector is 2 and only YGrid is written. Selectors outside
        // 0–2 leave the chart untouched.
        switch ((key ^ salt) - 30)
        {
            case 0:
                ((AxSTOCKCHARTXLib.AxStockChartX)chart).IgnoreSeriesLengthErrors = value;
                break;
            case 1:
                ((AxSTOCKCHARTXLib.AxStockChartX)chart).SetTradingButtonVisible(value);
                break;
            case 2:
                ((AxSTOCKCHARTXLib.AxStockChartX)chart).YGrid = value;
                break;
        }
    }

    [SecuritySafeCritical]
    internal static bool TestAndSetFlag<T0>(T0 flag, bool expected, bool newValue, char key, short salt) where T0 : calneVo.ThreadSafeBool
    {
        // TestAndSet is reached only when salt XOR key is exactly 75. Otherwise false comes back
        // without touching the flag, so false can mean a mismatched selector as well as whatever
        // TestAndSet reports.
        if ((salt ^ key) - 75 == 0)
        {
            return flag.TestAndSet(expected, newValue);
        }

        return false;
    }

    [SecuritySafeCritical]
    internal static void SetButtonImage<T0, T1>(T1 button, T0 image, char key, char salt) where T0 : System.Drawing.Image where T1 : DevComponents.DotNetBar.ButtonX
    {
        if ((salt ^ key) - 72 == 0)
        {
            ((DevComponents.DotNetBar.ButtonX)button).Image = (System.Drawing.Image)image;
        }
    }

    [SecuritySafeCritical]
    internal static int GetColorLuminance(Color color, char key, int salt)
    {
        // The luminance is computed only for a matching selector.
        if ((salt ^ key) - 6 == 0)
        {
            return calneVo.Extensions.Luminance(color);
        }

        // On a mismatch the salt argument itself is returned, not a luminance value.
        return salt;
    }

    [SecuritySafeCritical]
    internal static void CloseForm<T0>(T0 form, int key, char salt) where T0 : Form
    {
        if ((salt ^ key) - 29 == 0)
        {
            form.Close();
        }
    }

    [SecuritySafeCritical]
    internal static int GetPeriodSeconds<T0>(T0 periodicity, char key, int salt) where T0 : DataFeed.PeriodicityPair
    {
        if ((key ^ salt) - 64 == 0)
        {
            return periodicity.Seconds;
        }

        // As in GetColorLuminance, a mismatch returns the salt rather than a period length.
        return salt;
    }

    [SecuritySafeCritical]
    internal static double GetPriceStyle<T0>(T0 chart, int index, int key, int salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX
    {
        if ((salt ^ key) - 85 == 0)
        {
            return ((AxSTOCKCHARTXLib.AxStockChartX)chart).get_PriceStyleParam(index);
        }

        // This fixed value is returned on a mismatch. It is not read from the chart.
        return 0.914711300677519;
    }

    [SecuritySafeCritical]
    internal static int ResolveSeriesPanel<T0, T1>(T0 chart, T1 name, int key, char salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class
    {
        // Selector 0 returns the object's start record, selector 1 returns the panel that holds
        // the named series, and anything else returns 4. Because name goes through a string cast,
        // a non-string reference type throws InvalidCastException, while null passes through to
        // the chart call.
        switch ((key ^ salt) - 43)
        {
            case 0:
                return ((AxSTOCKCHARTXLib.AxStockChartX)chart).GetObjectStartRecord((string)(object)name);
            case 1:
                return ((AxSTOCKCHARTXLib.AxStockChartX)chart).GetPanelBySeriesName((string)(object)name);
            default:
                return 4;
        }
    }

    [SecuritySafeCritical]
    internal static bool GetBrokerCostFlag<T0>(T0 costs, short key, int salt) where T0 : calneVo.BrokerCosts
    {
        // Selector 0 reads PerUnit and selector 1 reads ValueBased. Unmatched selectors report
        // true instead of reading either flag.
        switch ((salt ^ key) - 16)
        {
            case 0:
                return costs.PerUnit;
            case 1:
                return costs.ValueBased;
            default:
                return true;
        }
    }

    [SecuritySafeCritical]
    internal static void SetElementBorderRight<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType border, int key, int salt) where T0 : DevComponents.DotNetBar.ElementStyle
    {
        if ((salt ^ key) - 85 == 0)
        {
            ((DevComponents.DotNetBar.ElementStyle)style).BorderRight = border;
        }
    }

    [SecuritySafeCritical]
    internal static string LookupPanelSeriesName<T0>(T0 chart, int panel, int series, short key, char salt) where T0 : AxSTOCKCHARTXLib.AxStockChartX
    {
        // The panel and series indexes are passed to the chart unchecked. A mismatched selector
        // returns null.
        if ((salt ^ key) - 112 == 0)
        {
            return ((AxSTOCKCHARTXLib.AxStockChartX)chart).GetPanelSeriesName(panel, series);
        }

        return null;
    }

    [SecuritySafeCritical]
    internal static object GetToolStripTag<T0>(T0 item, short key, short salt) where T0 : ToolStripItem
    {
        // Returns whatever object is stored in the item's Tag, or null on a mismatch.
        if ((key ^ salt) - 95 == 0)
        {
            return item.Tag;
        }

        return null;
    }

    [SecuritySafeCritical]
    internal static void SetGaugePointerSize<T0>(T0 pointer, float size, char key, short salt) where T0 : DevComponents.Instrumentation.GaugePointer
    {
        // The same size value goes to Length for selector 0 or to Width for selector 1, never to
        // both.
        switch ((salt ^ key) - 9)
        {
            case 0:
                ((DevComponents.Instrumentation.GaugePointer)pointer).Length = size;
                break;
            case 1:
                ((DevComponents.Instrumentation.GaugePointer)pointer).Width = size;
                break;
        }
    }

    [SecuritySafeCritical]
    internal static void SetGaugeFrameStyle<T0>(T0 frame, float value, short key, short salt) where T0 : DevComponents.Instrumentation.GaugeFrame
    {
        // Selectors 0, 1 and 2 write FrameSigmaScale, OuterBevel and RoundRectangleArc
        // respectively, all from the same float.
        switch ((salt ^ key) - 79)
        {
            case 0:
                ((DevComponents.Instrumentation.GaugeFrame)frame).FrameSigmaScale = value;
                break;
            case 1:
                ((DevComponents.Instrumentation.GaugeFrame)frame).OuterBevel = value;
                break;
            case 2:
                ((DevComponents.Instrumentation.GaugeFrame)frame).RoundRectangleArc = value;
                break;
        }
    }

    /// <summary>
    /// Explicit layout with Pack 1 and Size 48 makes this struct occupy exactly 48 bytes even
    /// though it declares no fields.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 48)]
    internal struct FixedSizeBlock
    {
        [SecuritySafeCritical]
        static FixedSizeBlock()
        {
            // Makes the same ChartGroupEditor call the outer class makes, here before the struct
            // is first used.
            global::Charting.ChartGroupForm.ChartGroupEditor();
        }
    }

    /// <summary>
    /// Holds references to an options dialog's numeric input, labels, layout panels and check
    /// boxes. It has no logic, and every field stays null until something assigns it.
    /// </summary>
    internal sealed class OptionsDialogControls
    {
        /// <summary>
        /// Starts false because the constructor sets nothing.
        /// </summary>
        internal bool ValidationEnabled;

        internal beeUI.beeDoubleInput DoubleInputBox;

        internal System.Windows.Forms.Label TitleLabel;

        internal System.Windows.Forms.Label DescriptionLabel;

        internal System.Windows.Forms.Label UnitLabel;

        internal System.Windows.Forms.Label HintLabel;

        internal System.Windows.Forms.Label MinimumLabel;

        internal System.Windows.Forms.Label MaximumLabel;

        internal DevComponents.DotNetBar.PanelEx ContentPanel;

        internal System.Windows.Forms.TableLayoutPanel LayoutGrid;

        internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;

        internal System.Windows.Forms.TableLayoutPanel FooterLayout;

        internal DevComponents.DotNetBar.Controls.CheckBoxX ApplyCheckBox;

        internal OptionsDialogControls()
        {
        }
    }

    /// <summary>
    /// Holds references to the captions, OK button, button panel and three check boxes of an action
    /// bar. Like OptionsDialogControls, it only stores them.
    /// </summary>
    internal sealed class ActionBarControls
    {
        internal System.Windows.Forms.Label CaptionLabel;

        internal System.Windows.Forms.Label DetailLabel;

        internal DevComponents.DotNetBar.ButtonX OkButton;

        internal DevComponents.DotNetBar.PanelEx ButtonPanel;

        internal DevComponents.DotNetBar.Controls.CheckBoxX ShowHeaderCheckBox;

        internal DevComponents.DotNetBar.Controls.CheckBoxX ShowFooterCheckBox;

        internal DevComponents.DotNetBar.Controls.CheckBoxX AutoCloseCheckBox;

        internal ActionBarControls()
        {
        }
    }
}
