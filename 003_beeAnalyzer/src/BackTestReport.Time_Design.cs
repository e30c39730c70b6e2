/*
 * Gathers the designer-created controls of the time-based back-test report into one struct and
 * supplies small static helpers that each make a single framework call: arithmetic on numbers,
 * taking a monitor lock, adding chart points and series, setting chart, grid and UI properties,
 * and reading values from the analysis objects. Apart from the extra integer and char arguments,
 * each helper passes its inputs straight to the wrapped call. Only GetDailyStatistic uses those
 * extra arguments, to choose which value it returns.
 */
using System;
using System.Threading;

using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

using fenviLin.TradingObjects;
using beeUI;

namespace beeAnalyzer
{

    public partial class BackTestReport_Time : BackTestReportBase_Signal
    {

        /// <summary>
        /// Auto layout lets the runtime order these fields in memory as it likes, so the struct
        /// must not be passed to native code that expects a fixed layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DesignerControls
        {
            /// <summary>
            /// Holds the designer component container, which the form uses to dispose of the
            /// components it created.
            /// </summary>
            internal System.ComponentModel.IContainer Components;

            internal beeUI.beeTableLayoutPanel TablePanel1;

            internal MyNRichTextLabel Label1;

            internal MyNRichTextLabel Label2;

            internal MyNRichTextLabel Label3;

            internal MyNRichTextLabel Label4;

            internal MyNRichTextLabel Label5;

            internal MyNRichTextLabel Label6;

            internal MyNRichTextLabel Label7;

            internal MyNRichTextLabel Label8;

            internal MyNRichTextLabel Label9;

            internal MyNRichTextLabel Label10;

            internal MyNRichTextLabel Label11;

            internal MyNRichTextLabel Label12;

            internal beeUI.beeTableLayoutPanel TablePanel2;

            internal MyNRichTextLabel Label13;

            internal MyNRichTextLabel Label14;

            internal MyNRichTextLabel Label15;

            internal MyNRichTextLabel Label16;

            internal MyNRichTextLabel Label17;

            internal MyNRichTextLabel Label18;

            internal MyNRichTextLabel Label19;

            internal MyNRichTextLabel Label20;

            internal MyNRichTextLabel Label21;

            internal MyNRichTextLabel Label22;

            internal MyNRichTextLabel Label23;

            internal MyNRichTextLabel Label24;

            internal MyNRichTextLabel Label25;

            internal MyNRichTextLabel Label26;

            internal MyNRichTextLabel Label27;

            internal MyNRichTextLabel Label28;

            internal MyNRichTextLabel Label29;

            internal MyNRichTextLabel Label30;

            internal MyNRichTextLabel Label31;

            internal MyNRichTextLabel Label32;

            internal MyNRichTextLabel Label33;

            internal MyNRichTextLabel Label34;

            internal MyNRichTextLabel Label35;

            internal MyNRichTextLabel Label36;

            internal MyNRichTextLabel Label37;

            internal MyNRichTextLabel Label38;

            internal MyNRichTextLabel Label39;

            internal MyNRichTextLabel Label40;

            internal MyNRichTextLabel Label41;

            internal MyNRichTextLabel Label42;

            internal MyNRichTextLabel Label43;

            internal MyNRichTextLabel Label44;

            internal MyNRichTextLabel Label45;

            internal MyNRichTextLabel Label46;

            internal MyNRichTextLabel Label47;

            internal MyNRichTextLabel Label48;

            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanel;

            internal DevComponents.DotNetBar.PanelEx Panel;

            internal MyNRichTextLabel Label49;

            internal MyNRichTextLabel Label50;

            internal MyNRichTextLabel Label51;

            internal MyNRichTextLabel Label52;
        }

        /// <summary>
        /// The same security attribute marks every helper below, so they can be called from
        /// transparent code.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]

        internal static long AbsoluteValue(long value, int key, int salt)
        {
            // The result depends only on value; Math.Abs throws OverflowException for
            // long.MinValue, because its positive counterpart does not fit in a long.
            return Math.Abs(value);
        }

        [global::System.Security.SecuritySafeCritical]

        internal static double RoundValue(double value, int digits, int key, char salt)
        {
            // Math.Round with no MidpointRounding argument rounds halves to even, so 2.5 with 0
            // digits gives 2 and 3.5 gives 4; digits outside 0 to 15 throws
            // ArgumentOutOfRangeException.
            return Math.Round(value, digits);
        }

        [global::System.Security.SecuritySafeCritical]

        internal static void EnterLock<T0>(T0 target, ref bool lockTaken, int key, char salt)
        {
            // lockTaken must be false when passed in, or Monitor.Enter throws; the caller should
            // call Monitor.Exit only when it comes back true.
            Monitor.Enter(target, ref lockTaken);
        }

        [global::System.Security.SecuritySafeCritical]

        internal static int AddPoint<T0>(T0 points, double x, double y, char key, short salt)

             where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection
        {
            // AddXY returns the index of the new point within the collection.
            return points.AddXY(x, y);
        }

        [global::System.Security.SecuritySafeCritical]

        internal static System.Windows.Forms.DataVisualization.Charting.Series AddSeries<T0, T1>(T0 series, T1 name, char key, short salt)

            where T0 : System.Windows.Forms.DataVisualization.Charting.SeriesCollection

            where T1 : class
        {
            // The double cast compiles for any reference type but throws InvalidCastException at
            // run time unless name is a string; a null name passes through as a null string.
            return series.Add((string)(object)name);
        }

        [global::System.Security.SecuritySafeCritical]

        internal static void SetGridIntervalOffset<T0>(T0 grid, double offset, char key, char salt)

             where T0 : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.IntervalOffset = offset;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static DevComponents.DotNetBar.SubItemsCollection GetTabs<T0>(T0 tabControl, short key, char salt)

             where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            // Tabs is read into an object first so the as-cast below can turn any other runtime
            // type into null instead of throwing.
            object tabs = tabControl.Tabs;

            return tabs as DevComponents.DotNetBar.SubItemsCollection;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static double GetDailyStatistic<T0>(T0 analysis, char selector, int key)

             where T0 : DailyAnalysisMarketToMarket
        {
            // Because 84 is even, this test only checks whether key XOR selector is even. For
            // example, key 1 and selector code 85 give 84, then 0, so NumTrades is returned; key 0
            // and selector code 85 give 1, so PercGain is returned. The same holds for negative
            // keys under two's-complement arithmetic.
            if ((((key ^ selector) - 84) & 1) == 0)
                return analysis.NumTrades;

            return analysis.PercGain;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static void SetAlignment<T0>(T0 style, DevComponents.DotNetBar.SuperGrid.Style.Alignment alignment, char key, char salt)

             where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            style.Alignment = alignment;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static double GetNetProfit<T0>(T0 analysis, short key, char salt)

             where T0 : Monthly_AverageAnalysis_MarketToMarket
        {
            return analysis.NetProfit;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static void SetTitleText<T0, T1>(T0 title, T1 text, int key, char salt)

             where T0 : System.Windows.Forms.DataVisualization.Charting.Title
             where T1 : class
        {
            // As in AddSeries, text must be a string or null, or the cast throws.
            title.Text = (string)(object)text;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static double GetSelectionEnd<T0>(T0 args, char key, char salt)

             where T0 : System.Windows.Forms.DataVisualization.Charting.CursorEventArgs
        {
            // Returns the end of the new selection that the cursor event reports, in the chart
            // axis units.
            return args.NewSelectionEnd;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static void SetProcessDialogKey<T0>(T0 control, bool value, int key, char salt)

             where T0 : ItemControl
        {
            // Sets whether the item control handles dialog keys as a container control.
            control.ContainerControlProcessDialogKey = value;
        }

        [global::System.Security.SecuritySafeCritical]

        internal static void SetSelected<T0>(T0 item, bool selected, short key, int salt)

             where T0 : NLightUIItem
        {
            // Marks the Nevron UI item as selected or not.
            item.Selected = selected;
        }
    }
}
