/*
 * Thin extension and helper methods that set or read one property on chart, grid, slider, timer,
 * form and option-calculation objects, so the volatility controls can route each access through
 * one static method. Several helpers pick which property to touch from the XOR of two numeric
 * arguments minus a fixed base, and change nothing or return a default when the result matches no
 * case. Using any member first runs the static constructor, which hooks a resource resolver on the
 * current application domain, guarded by a flag so it is attached at most once and callers need no
 * separate setup call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using Nevron.UI.WinForm.Controls;
using beeUI;
using IxroLio.Tools;
using DataFeed;
using elbeRen;
using galdaLio.Strategies;
using Controls = IxroLio.Volatility.Controls;

namespace VolatilityCharts
{
    /// <summary>
    /// Helper methods used by the volatility controls.
    /// </summary>
    internal static partial class UiPropertyHelpers
    {
        #region ComparisonVolatilityPeriods

        /// <summary>
        /// Converts a volatility period selection into the number of days used
        /// by the comparison controls.
        /// </summary>
        public static int GetPeriodDays(this Controls.Comparison.ComparisonVolatilityPeriods d)
        {
            // Maps each named period to its day count, so Days_90 gives 90; any other value,
            // including an integer cast to the enum that names no member, gives 0, so 0 means no
            // period was matched.
            switch (d)
            {
                case Controls.Comparison.ComparisonVolatilityPeriods.Days_15:
                    return 15;
                case Controls.Comparison.ComparisonVolatilityPeriods.Days_30:
                    return 30;
                case Controls.Comparison.ComparisonVolatilityPeriods.Days_90:
                    return 90;
                case Controls.Comparison.ComparisonVolatilityPeriods.Days_180:
                    return 180;
                case Controls.Comparison.ComparisonVolatilityPeriods.Days_360:
                    return 360;
                default:
                    return 0;
            }
        }

        #endregion

        #region Static initialization

        /// <summary>
        /// The runtime runs this before the first access to any member of the class, so every
        /// helper call finds the resolver already hooked.
        /// </summary>
        static UiPropertyHelpers()
        {
            RegisterResourceResolver();
        }

        /// <summary>
        /// Registers the resource resolver for the current application domain once.
        /// </summary>
        internal static void RegisterResourceResolver()
        {
            // Fast path: once the flag is set, later calls return without taking the lock.
            if (resolverRegistered)
            {
                return;
            }
            lock (typeof(UiPropertyHelpers))
            {
                // Checked again under the lock because another thread may have registered between
                // the first check and acquiring the lock; without it the handler could be added
                // twice and run twice per lookup.
                if (resolverRegistered)
                {
                    return;
                }
                // The flag is set inside the lock before subscribing, so only one caller ever
                // reaches the subscription.
                resolverRegistered = true;
                // ResourceResolve is raised when the runtime cannot find a manifest resource in
                // the loaded assemblies, giving the handler a chance to supply the assembly that
                // holds it.
                AppDomain.CurrentDomain.ResourceResolve += IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.ResolveAssembly;
            }
        }

        /// <summary>
        /// Guard (set to <c>true</c> once the resource resolver is registered)
        /// </summary>
        private static bool resolverRegistered;

        #endregion

        #region Chart axis helpers

        /// <summary>
        /// Gets the current time.
        /// </summary>
        internal static DateTime GetTimestamp(short d, short m)
        {
            // Local wall-clock time, so values follow the machine's time zone and daylight-saving
            // changes.
            return DateTime.Now;
        }

        /// <summary>
        /// Gets the X axis of a chart area.
        /// </summary>
        internal static Axis GetChartAxisX<T0>(T0 d, short m, int @as) where T0 : ChartArea
        {
            return d.AxisX;
        }

        /// <summary>
        /// Sets the image style of a legend item.
        /// </summary>
        internal static void SetLegendImageStyle<T0>(T0 d, LegendImageStyle m, short @as, int br) where T0 : LegendItem
        {
            d.ImageStyle = m;
        }

        /// <summary>
        /// Adds a point to a data-point collection and returns the index of the new point.
        /// </summary>
        internal static int AddDataPoint<T0>(
            T0 d, double m, double @as, char br, int bw)
            where T0 : DataPointCollection
        {
            // AddXY appends a point with m as X and @as as Y and returns its index, e.g. 0 on an
            // empty collection, then 1, 2 and so on.
            return ((DataPointCollection)d).AddXY(m, @as);
        }

        #endregion

        #region Timer / control layout

        internal static void SetTimerEnabled<T0>(T0 d, bool m, short @as, short br)
            where T0 : System.Windows.Forms.Timer
        {
            // True starts raising Tick events and false stops them.
            d.Enabled = m;
        }

        internal static void SetControlDock<T0>(T0 d, DockStyle m, short @as, int br)
            where T0 : Control
        {
            d.Dock = m;
        }

        internal static void SetGridDashStyle<T0>(T0 d, ChartDashStyle m, short @as, char br)
            where T0 : Grid
        {
            d.LineDashStyle = m;
        }

        internal static void SetGridReadOnly<T0>(T0 d, bool m, char @as, char br)
            where T0 : GridContainer
        {
            d.ReadOnly = m;
        }

        internal static void SetTitleVisible<T0>(T0 d, bool m, char @as, char br)
            where T0 : Title
        {
            d.Visible = m;
        }

        internal static void SetDisplayPending<T0>(T0 d, bool m, short @as, short br)
            where T0 : QuantityGridCell
        {
            d.DisplayPending = m;
        }

        internal static Rectangle GetClipRectangle<T0>(T0 d, char m, char @as)
            where T0 : PaintEventArgs
        {
            // ClipRectangle is the region that needs repainting, which can be smaller than the
            // control's client area.
            return d.ClipRectangle;
        }

        internal static int GetRectangleWidth(ref Rectangle d, short m, int @as)
        {
            return d.Width;
        }

        internal static double GetLesserValue(double d, double m, short @as, char br)
        {
            // Math.Min returns NaN when either argument is NaN, so a NaN input carries through.
            return Math.Min(d, m);
        }

        internal static void SetStripLineColor<T0>(T0 d, System.Drawing.Color m, int @as, int br)
            where T0 : StripLine
        {
            d.BackColor = m;
        }

        internal static void ConfigureRangeSlider<T0>(T0 d, double m, int @as, short br)
            where T0 : NRangeSlider
        {
            // The target property comes from br XOR @as minus 46: br 40 and @as 6 give 40 ^ 6 =
            // 46, case 0, which sets LargeChange; 47 sets Maximum, 48 sets Minimum, and any other
            // result leaves the slider unchanged.
            switch ((br ^ @as) - 46)
            {
                case 0:
                    ((NRangeSlider)d).LargeChange = m;
                    break;
                case 1:
                    ((NRangeSlider)d).Maximum = m;
                    break;
                case 2:
                    ((NRangeSlider)d).Minimum = m;
                    break;
            }
        }

        /// <summary>
        /// m must be a RangeSliderEventHandler at run time, otherwise the cast through object
        /// throws InvalidCastException before anything is subscribed.
        /// </summary>
        internal static void AddRangeChangedHandler<T0, T1>(T0 d, T1 m, short @as, short br)
            where T0 : NRangeSlider
            where T1 : class
        {
            ((NRangeSlider)d).RangeChanged += (RangeSliderEventHandler)(object)m;
        }

        internal static OptionChainTradingClassExpirySelection GetTradingClassSelection<T0>(T0 d, char m, short @as)
            where T0 : SkewCalculator
        {
            return d.Selection;
        }

        internal static void SetStripLineTextAlignment<T0>(T0 d, System.Drawing.StringAlignment m, short @as, int br)
            where T0 : StripLine
        {
            d.TextAlignment = m;
        }

        internal static bool SignalEvent<T0>(T0 d, short m, short @as)
            where T0 : EventWaitHandle
        {
            // The operation comes from @as XOR m minus 23: @as 20 and m 3 give 23, so Set runs and
            // releases waiting threads; 24 runs Reset so waiters block again; other values return
            // false without touching the handle, the same result a failed Set or Reset reports.
            switch ((@as ^ m) - 23)
            {
                case 0:
                    return d.Set();
                case 1:
                    return d.Reset();
                default:
                    return false;
            }
        }

        internal static bool SendWindowMessage(System.Runtime.InteropServices.HandleRef d, uint m, nint @as, nint br, int bw, char by)
        {
            // Forwards the window handle, message id and the two pointer-sized values unchanged
            // and returns the result of that call.
            return beeUI.UIExtensions.SendMessage(d, m, @as, br);
        }

        internal static void SetUnderlyingPrice<T0>(T0 d, double m, char @as, char br)
            where T0 : OptionCalc
        {
            d.UnderlyingPrice = m;
        }

        internal static int GetColorArgb(ref System.Drawing.Color d, int m, char @as)
        {
            // Packs alpha, red, green and blue into one int with alpha in the top byte, so opaque
            // colours come out negative: opaque red is 0xFFFF0000, which is -65536.
            return d.ToArgb();
        }

        internal static System.Drawing.Color GetForeColor<T0>(T0 d, char m, int @as)
            where T0 : Control
        {
            return d.ForeColor;
        }

        internal static object GetElementTag<T0>(T0 d, short m, char @as)
            where T0 : ChartElement
        {
            return ((ChartElement)d).Tag;
        }

        internal static object GetToolItemTag<T0>(T0 d, char m, int @as)
            where T0 : ToolStripItem
        {
            return d.Tag;
        }

        internal static void SetLegendCellForeColor<T0>(T0 d, System.Drawing.Color m, short @as, int br)
            where T0 : LegendCell
        {
            ((LegendCell)d).ForeColor = m;
        }

        internal static void SetProgressValue<T0>(T0 d, int m, short @as, short br)
            where T0 : ProgressBarX
        {
            ((ProgressBarX)d).Value = m;
        }

        internal static void DisposeComponent<T0>(T0 d, char m, int @as)
            where T0 : Component
        {
            // After this call the component has released its resources, and later use of it may
            // throw ObjectDisposedException.
            d.Dispose();
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridColumnHeader GetColumnHeader<T0>(T0 d, char m, char @as)
            where T0 : GridPanel
        {
            return ((GridPanel)d).ColumnHeader;
        }

        internal static void SetExpandButtonType<T0>(T0 d, ExpandButtonType m, int @as, char br)
            where T0 : GridPanel
        {
            ((GridPanel)d).ExpandButtonType = m;
        }

        internal static void SetShowTreeButton<T0>(T0 d, bool m, char @as, char br)
            where T0 : GridContainer
        {
            ((GridContainer)d).ShowTreeButton = m;
        }

        internal static bool IsAfterOrEqual(System.DateTime d, System.DateTime m, char @as, short br)
        {
            // DateTime comparison uses ticks only and ignores Kind, so a local and a UTC value are
            // compared as raw clock readings; equal values return true.
            return d >= m;
        }

        internal static bool AddSecurityToStrategy<T0, T1>(T0 d, T1 m, short @as, char br)
            where T0 : StrategyContext
            where T1 : galdaLio.Security
        {
            return d.AddSecurity(m);
        }

        internal static string GetFileBaseName<T0>(T0 d, short m, int @as)
            where T0 : class
        {
            // d is treated as a path string: "charts/vol.xml" gives "vol"; a d that is not a
            // string becomes null, and the framework returns null for a null path.
            return System.IO.Path.GetFileNameWithoutExtension(d as string);
        }

        internal static void SetMaximizeBox<T0>(T0 d, bool m, short @as, char br)
            where T0 : System.Windows.Forms.Form
        {
            d.MaximizeBox = m;
        }

        internal static double GetTriggerDelta<T0>(T0 d, int m, char @as)
            where T0 : TriggerLevelsCalculator
        {
            // The delta comes from @as XOR m minus 56: 56 reads Call1Delta, 57 Call2Delta, 58
            // Put2Delta, and any other result returns 0.
            switch ((@as ^ m) - 56)
            {
                case 0:
                    return d.Call1Delta;
                case 1:
                    return d.Call2Delta;
                case 2:
                    return d.Put2Delta;
                default:
                    return 0;
            }
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.GroupByVisualStyles GetGroupByStyle<T0>(T0 d, int m, char @as)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            // Read as object and then converted with as, so a value of another type yields null
            // rather than an exception.
            object obj = ((DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles)d).GroupByStyles;
            return obj as DevComponents.DotNetBar.SuperGrid.Style.GroupByVisualStyles;
        }

        internal static void SetHotTreeButtonColor<T0>(T0 d, System.Drawing.Color m, int @as, int br)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle
        {
            // The colour slot comes from br XOR @as minus 126: 126 sets HotBorderColor, 127 sets
            // HotLineColor, and other results leave the style unchanged.
            switch ((br ^ @as) - 126)
            {
                case 0:
                    ((DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle)d).HotBorderColor = m;
                    break;
                case 1:
                    ((DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle)d).HotLineColor = m;
                    break;
            }
        }

        #endregion
    }
}
