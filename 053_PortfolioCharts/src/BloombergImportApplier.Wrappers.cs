/*
 * Thin static helpers each read or write one member of a chart, grid, tooltip, diagram, portfolio
 * or security object, so callers reach that member through one method call that also takes two key
 * arguments. The generic constraint on each helper ties it to a single object type, and most
 * helpers just return or assign the value. Only SetToolTipDelays looks at its key arguments, using
 * them to choose which delay it sets. The nested ControlSet struct holds the tab control, its
 * panels and items, a button, a content panel and the settings controls together in one value.
 */
namespace PortfolioCharts {
    internal sealed partial class BloombergImportApplier {
        [System.Security.SecuritySafeCritical]
        internal static void ApplyThreadSafeFlag<T0>(T0 target, bool value, char keyA, int keyB) where T0 : calneVo.ThreadSafeBool {
            target.Value = value;
        }
        [System.Security.SecuritySafeCritical]
        internal static bool NeedsFullRedraw<T0>(T0 data, short keyA, char keyB) where T0 : galdaLio.Portfolio.PortfolioData {
            return data.FullRedrawRequired;
        }
        [System.Security.SecuritySafeCritical]
        internal static string GetAxisLabel<T0>(T0 properties, char keyA, int keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties {
            return properties.AxisLabel;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetChartAreaVisible<T0>(T0 area, bool visible, int keyA, short keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea {
            area.Visible = visible;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetLabelImeMode<T0>(T0 label, System.Windows.Forms.ImeMode mode, int keyA, int keyB) where T0 : System.Windows.Forms.Label {
            label.ImeMode = mode;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetBackColorGradientAngle<T0>(T0 style, int angle, int keyA, int keyB) where T0 : DevComponents.DotNetBar.ElementStyle {
            style.BackColorGradientAngle = angle;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetSeriesSymbolSize<T0>(T0 cell, System.Drawing.Size size, char keyA, short keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendCell {
            cell.SeriesSymbolSize = size;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetToolTipDelays<T0>(T0 toolTip, int delay, char keyA, short keyB) where T0 : System.Windows.Forms.ToolTip {
            // The value of (keyA ^ keyB) - 37 picks the property: 0 sets AutoPopDelay, 1 sets
            // InitialDelay, and any other result leaves the tooltip unchanged. For example, keyA =
            // (char)0 and keyB = 38 give 0 ^ 38 = 38, then 38 - 37 = 1, so InitialDelay receives
            // the delay.
            switch ((keyA ^ keyB) - 37) {
            case 0:
                toolTip.AutoPopDelay = delay;
                break;
            case 1:
                toolTip.InitialDelay = delay;
                break;
            }
        }
        [System.Security.SecuritySafeCritical]
        internal static object GetElementTag<T0>(T0 element, int keyA, short keyB) where T0 : IxroLio.Workflow.Diagram.BaseElement {
            return element.Tag;
        }
        [System.Security.SecuritySafeCritical]
        internal static int GetDisplayIndex<T0>(T0 column, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn {
            return column.DisplayIndex;
        }
        [System.Security.SecuritySafeCritical]
        internal static System.Threading.Tasks.Task CreateDelayTask(int milliseconds, char keyA, int keyB) {
            // Task.Delay finishes after the given number of milliseconds: 0 returns a task that
            // has already completed, -1 waits without end, and any other negative value throws
            // ArgumentOutOfRangeException.
            return System.Threading.Tasks.Task.Delay(milliseconds);
        }
        [System.Security.SecuritySafeCritical]
        internal static bool MatchesPattern<T0, T1>(T0 pattern, T1 input, int keyA, short keyB) where T0 : System.Text.RegularExpressions.Regex where T1 : class {
            // Casting through object turns the class-typed input into a string at run time. An
            // input that is not a string throws InvalidCastException, and a null input passes the
            // cast but makes IsMatch throw ArgumentNullException.
            return pattern.IsMatch((string)(object)input);
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetBackgroundTopColor<T0>(T0 settings, System.Drawing.Color color, char keyA, int keyB) where T0 : galdaLio.Portfolio.PortfolioViewCommitmentSettings {
            settings.BackgroundTopColor = color;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetCoupon<T0>(T0 security, double coupon, char keyA, char keyB) where T0 : galdaLio.Security {
            security.Coupon = coupon;
        }
        /// <summary>
        /// Auto layout lets the runtime place the fields in any order, so the struct has no fixed
        /// memory layout and cannot be marshalled to unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlSet {
            internal PayoffSettingsPanel PayoffSettings;
            internal PortfolioTabView TabView;
            internal ColorSettingsControl ColorSettings;
            internal PayoffChartSettingsControl PayoffChartSettings;
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FirstTabItem;
            internal DevComponents.DotNetBar.ButtonX Button;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem SecondTabItem;
            internal DevComponents.DotNetBar.SuperTabItem ThirdTabItem;
            internal DevComponents.DotNetBar.SuperTabItem FourthTabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel ThirdTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FifthTabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel FourthTabPanel;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
        }
    }
}
