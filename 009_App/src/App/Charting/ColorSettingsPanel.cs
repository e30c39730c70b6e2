/*
 * Static generic helpers that read or set a single member of a chart, style or script object, but
 * only when the XOR of two integer arguments equals a fixed constant; on any other pair they
 * change nothing and return a default or fallback value. A static constructor makes one
 * registration call before any of these helpers or the panel's constructor can run. The nested
 * ControlGroup only holds fields and has no behavior of its own.
 */
using StockChartDX;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class ColorSettingsPanel : System.Windows.Forms.UserControl
    {
        [System.Security.SecuritySafeCritical]
        static ColorSettingsPanel()
        {
            // The runtime runs this once, before the first instance is created or any static
            // member is used, so the registration always comes before the helpers below.
            miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        #region StockChartStyle
        [System.Security.SecuritySafeCritical]
        internal static void ApplyTpoColor<T>(T stockChartStyle, Color c, int key, char selector) where T : TPOParameters
        {
            // The case is chosen by XOR minus 118. A XOR of 118 sets ValueAreaColor, 119 sets
            // InitialBalanceColor, and any other value leaves the style unchanged.
            switch ((selector ^ key) - 118)
            {
                case 0:
                    stockChartStyle.ValueAreaColor = c;
                    break;
                case 1:
                    stockChartStyle.InitialBalanceColor = c;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static TradesAndVolumesDisplayItem GetLeftDisplayItem<T>(T item, int key, short selector) where T : CandlesFootprintParameters
        {
            // Returns the item's LeftDisplayItem only when key XOR selector is 42; otherwise it
            // returns the type's default value.
            if ((key ^ selector) - 42 == 0) return item.LeftDisplayItem;
            return default(TradesAndVolumesDisplayItem);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRiskPercent<T>(T a, double c, int e, short pt) where T : global::DataFeed.ChartTrailingStop {
            // With any other pair the assignment is skipped and no error is raised.
            if ((e ^ pt) - 42 == 0) a.RiskPercent = c;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPriceStyle<T>(T a, PriceStyleEnum c, int e, int f) where T : StockChartControl {
            // The same gate with 116: PriceStyle changes only when f XOR e is 116.
            if ((f ^ e) - 116 == 0) a.PriceStyle = c;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetEquiVolumeUpColor<T>(T stockChartStyle, unvell.D2DLib.D2DColor c, char key, int selector) where T : EquiVolumeShadowParameters
        {
            // A XOR of 42 sets UpColor and 43 sets UpOutlineColor; other values do nothing.
            switch ((selector ^ key) - 42)
            {
                case 0:
                    stockChartStyle.UpColor = c;
                    break;
                case 1:
                    stockChartStyle.UpOutlineColor = c;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Guid GetId<T>(T item, char key, int selector) where T : ColoredAreaData
        {
            if ((key ^ selector) - 38 == 0) return item.ID;
            return Guid.Empty;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetPanelIndex<T0, T1>(T1 a, T0 s, char c, int e)
            where T0 : class
            where T1 : StockChartControl {
            // Example: with e = 104 and c = '\0' the XOR is 104, so s is cast to string and the
            // panel is looked up by series name. On a mismatch, e itself is returned instead of a
            // panel index.
            if ((e ^ c) - 104 == 0) return a.GetPanelBySeriesName((string)(object)s);
            return e;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetExitLongScript<T>(T a, int c, short e) where T : beeScripts.StrategyScript
        {
            // Null is returned when e XOR c is not 44.
            if ((e ^ c) - 44 == 0) return a.Script2_ExitLong;
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetExitShortScript<T>(T a, char c, char e) where T : beeScripts.StrategyScript
        {
            if ((e ^ c) - 20 == 0) return a.Script3_ExitShort;
            return null;
        }

        /// <summary>
        /// Holds counters, font settings and DotNetBar controls; nothing shown here reads or writes
        /// them.
        /// </summary>
        internal sealed class ControlGroup {
            internal int i, count, fontsize;
            internal FontStyle style;
            internal string fontname;
            internal System.ComponentModel.IContainer components;
            internal DevComponents.DotNetBar.PanelEx panelEx1;
            internal DevComponents.DotNetBar.ButtonX btnChartTech;
            internal DevComponents.DotNetBar.ButtonX btnChartGraphical;
            internal DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
            internal DevComponents.DotNetBar.ButtonX buttonX1;
        }
        #endregion
    }
}
