/*
 * Reads localized strings for a spread view control from an embedded resource set, and offers
 * small static helpers that each make one property assignment or call on a menu item, control,
 * chart, wait handle, HTTP client or logger. Each helper acts only when its two selector
 * arguments, combined with XOR, equal a fixed constant, and otherwise does nothing or returns null
 * or false. All text loaders share one lazily created ResourceManager and one optional culture.
 * The nested types only group fields: grid menu parts, series styling state, price bars and pair
 * panel controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;

namespace lorriTix.Resources.Controls
{

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ctlSpreadViewStatistical {

        /// <summary>
        /// Stays null until Resources first reads it, then every text loader uses the same
        /// instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// While null, each GetString call uses the calling thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Does nothing, since every member used here is static or a nested type.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlSpreadViewStatistical()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources
        {
            get
            {
                // Built on the first read and returned by later reads.
                if (object.Equals(null, resourceMan))
                {
                    // The base name must match the embedded .resources name in this assembly, or
                    // GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Controls.ctlSpreadViewStatistical", typeof(ctlSpreadViewStatistical).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Only later Load...Text calls see the new culture; strings already read keep their
            // language.
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The resource key comes from another class, and GetString returns null when no entry has
        /// that key.
        /// </summary>
        internal static string LoadTitleText()
        {
            return Resources.GetString(Classes.AssetInternalPosition.DecodeString(5, null, 567993782), resourceCulture);
        }

        internal static string LoadLabelText()
        {
            return Resources.GetString(Classes.Filters.DecodeCachedString(2, 5, null, 1323793213), resourceCulture);
        }

        internal static string LoadTooltipText()
        {
            return Resources.GetString(Classes.Filters.DecodeString(0, '\u00BA', 1780460885, 12), resourceCulture);
        }

        internal static string LoadHintText()
        {
            return Resources.GetString(Classes.Filters.DecodeCachedString(3, 30, null, 1323793303), resourceCulture);
        }

        internal static string LoadCaptionText()
        {
            return Resources.GetString(PairChartControl.DecodeString(7, 34843451, 7, typeof(frmManualPair)), resourceCulture);
        }

        internal static string LoadFooterText()
        {
            return Resources.GetString(frmSpreadSymbols.DecodeSymbolKey(typeof(CointegrationPair.CallbackCache), 54064456, null, 6), resourceCulture);
        }

        /// <summary>
        /// The selectors pick the property: with selectorA 0 and selectorB 11, the XOR is 11, the
        /// result is 0 and Text is set. A result of 1 sets Tooltip instead, and any other result
        /// changes nothing. The text is cast to string, so a non-string reference throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetItemText<T0, T1>(T0 item, T1 text, short selectorA, short selectorB)
            where T0 : DevComponents.DotNetBar.BaseItem
            where T1 : class
        {
            int selector = (selectorA ^ selectorB) - 11;
            if (selector == 0)
            {
                item.Text = (string)(object)text;
            }
            else if (selector == 1)
            {
                item.Tooltip = (string)(object)text;
            }
        }

        /// <summary>
        /// Returns null unless the selectors XOR to 76. Because of the "as string" cast, it also
        /// returns null when Identifier is not a string.
        /// </summary>
        internal static string GetSymbolIdentifier<T0>(T0 symbol, char selectorA, char selectorB)
            where T0 : DataFeed.SymbolSelection
        {
            if ((selectorA ^ selectorB) - 76 != 0)
            {
                return null;
            }
            object identifier = symbol.Identifier;
            return identifier as string;
        }

        /// <summary>
        /// The dock style is applied only when the selectors XOR to 25; otherwise the control is
        /// left as it was.
        /// </summary>
        internal static void SetControlDock<T0>(T0 control, DockStyle dock, char selectorA, int selectorB)
            where T0 : Control
        {
            if ((selectorB ^ selectorA) - 25 == 0)
            {
                control.Dock = dock;
            }
        }

        /// <summary>
        /// With selectorA 5 and selectorB 9, the XOR is 12, the result is 0 and the test is first
        /// &gt;= second. A result of 1 tests &gt;, 2 tests equality, and any other value returns
        /// false without comparing.
        /// </summary>
        internal static bool CompareDates(DateTime first, DateTime second, short selectorA, int selectorB)
        {
            switch ((selectorB ^ selectorA) - 12)
            {
                case 0:
                    return first >= second;
                case 1:
                    return first > second;
                case 2:
                    return first == second;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Applies a format with one argument only when the selectors XOR to 5, and returns null
        /// otherwise. The format is cast to string, so a non-string throws, and a malformed format
        /// makes string.Format throw FormatException.
        /// </summary>
        internal static string FormatText<T0, T1>(T1 format, T0 argument, char selectorA, short selectorB)
            where T1 : class
        {
            if ((selectorB ^ selectorA) - 5 != 0)
            {
                return null;
            }
            return string.Format((string)(object)format, argument);
        }

        /// <summary>
        /// Calls Set, which signals the handle and releases waiting threads rather than waiting
        /// itself. It returns false without signalling unless the selectors XOR to 118.
        /// </summary>
        internal static bool WaitForSignal<T0>(T0 handle, int selectorA, int selectorB)
            where T0 : EventWaitHandle
        {
            if ((selectorA ^ selectorB) - 118 != 0)
            {
                return false;
            }
            return handle.Set();
        }

        /// <summary>
        /// When the selectors do not XOR to 89, it returns false and leaves response and error
        /// unchanged. Otherwise all arguments pass straight to HTTPClient.Get, which fills response
        /// and error and supplies the result.
        /// </summary>
        internal static bool RequestData<T0, T1, T2>(T1 url, ref string response, ref Exception error, double timeout, double retries, T2 user, T0 password, int selectorA, char selectorB)
            where T0 : class
            where T1 : class
            where T2 : class
        {
            if ((selectorA ^ selectorB) - 89 != 0)
            {
                return false;
            }
            return beeNetwork.HTTPClient.Get((string)(object)url, out response, out error, timeout, retries, (string)(object)user, (string)(object)password);
        }

        /// <summary>
        /// Moves the chart cursor to a pixel position when the selectors XOR to 89. roundToBoundary
        /// is passed through unchanged.
        /// </summary>
        internal static void SetCursorPosition<T0>(T0 cursor, PointF position, bool roundToBoundary, int selectorA, char selectorB)
            where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor
        {
            if ((selectorA ^ selectorB) - 89 == 0)
            {
                cursor.SetCursorPixelPosition(position, roundToBoundary);
            }
        }

        /// <summary>
        /// Logs the message and exception only when the selectors XOR to 42; otherwise nothing is
        /// written.
        /// </summary>
        internal static void LogError<T0, T1, T2>(T2 logger, T1 message, T0 exception, int selectorA, char selectorB)
            where T0 : Exception
            where T2 : zalneBex.Logger
        {
            if ((selectorB ^ selectorA) - 42 == 0)
            {
                logger.Error(message, exception);
            }
        }

        /// <summary>
        /// Changes the chart border colour only when the selectors XOR to 80.
        /// </summary>
        internal static void SetChartBorderColor<T0>(T0 chart, Color color, int selectorA, int selectorB)
            where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            if ((selectorA ^ selectorB) - 80 == 0)
            {
                chart.BorderlineColor = color;
            }
        }

        /// <summary>
        /// Turns row filtering on or off only when the selectors XOR to 86.
        /// </summary>
        internal static void SetRowFiltering<T0>(T0 panel, bool enabled, short selectorA, short selectorB)
            where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            if ((selectorA ^ selectorB) - 86 == 0)
            {
                panel.EnableRowFiltering = enabled;
            }
        }

        /// <summary>
        /// Holds a panel, its grid and four menu items so they can be passed as one object; every
        /// field starts null.
        /// </summary>
        internal sealed class GridMenuContext
        {
            internal DevComponents.DotNetBar.PanelEx panel;
            internal beeUI.beeSuperGrid grid;
            internal ToolStripMenuItem exportMenuItem;
            internal ToolStripMenuItem clearMenuItem;
            internal ToolStripMenuItem pairMenuItem;
            internal ToolStripMenuItem removeMenuItem;

            internal GridMenuContext()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields, so this struct cannot be marshalled to
        /// unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct SeriesStyleState
        {
            internal bool isVisible;
            internal int index;
            internal Color lineColor;
            internal System.Windows.Forms.DataVisualization.Charting.Series primarySeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series secondarySeries;
            internal beeUI.LastValueMarker currentMarker;
            internal beeUI.LastValueMarker previousMarker;
            internal bool isHighlighted;
        }

        /// <summary>
        /// One bar of open, high, low and close prices with a timestamp and volume. Nothing here
        /// enforces that low is at most high.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct PriceBar
        {
            internal double open;
            internal double high;
            internal double low;
            internal double close;
            internal DateTime timestamp;
            internal double volume;
        }

        /// <summary>
        /// Groups the header colour, the pair, and the labels, layout and menu item built for one
        /// pair's panel.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct PairPanelControls
        {
            internal Color headerColor;
            internal CointegrationPair pair;
            internal IContainer components;
            internal beeUI.beeTableLayoutPanel tableLayout;
            internal Label titleLabel;
            internal Label subtitleLabel;
            internal Label statusLabel;
            internal ToolStripMenuItem menuItem;
        }
    }
    
}
