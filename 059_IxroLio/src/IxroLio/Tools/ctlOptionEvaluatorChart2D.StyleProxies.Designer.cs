namespace IxroLio.Tools
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Security;
    using System.Threading;
    using System.Windows.Forms;
    using galdaLio.Analysis;
    using galdaLio.Strategies;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.Editors;

    public partial class ctlOptionEvaluatorChart2D : UserControl
    {
        [SecuritySafeCritical]
        static ctlOptionEvaluatorChart2D()
        {
            global::PremiumIntelligenceUi.PremiumEntryList.EnsureInitialized();
        }

        [SecuritySafeCritical]
        internal static void SetColors<TTable>(
            TTable colorTable,
            Color[] colors,
            char key,
            char salt)
                where TTable : SuperTabLinearGradientColorTable
        {
            colorTable.Colors = colors;
        }

        [SecuritySafeCritical]
        internal static void SetColorTable<TButton>(
            TButton button,
            eButtonColor color,
            short key,
            short salt)
                where TButton : ButtonX
        {
            button.ColorTable = color;
        }

        [SecuritySafeCritical]
        internal static SuperTabMenuBox GetMenuBox<TBox>(
            TBox controlBox,
            short key,
            char salt)
                where TBox : SuperTabControlBox
        {
            return controlBox.MenuBox;
        }

        [SecuritySafeCritical]
        internal static void SetThicknessSides<TThickness>(
            TThickness thickness,
            int value,
            int side,
            char key)
                where TThickness : DevComponents.DotNetBar.SuperGrid.Style.Thickness
        {
            switch ((key ^ side) - 98)
            {
                case 0:
                    thickness.Left = value;
                    break;
                case 1:
                    thickness.Right = value;
                    break;
                case 2:
                    thickness.Top = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetBorderThickness<TStyle, TThickness>(
            TStyle style,
            TThickness thickness,
            int key,
            char salt)
                where TStyle : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
                where TThickness : DevComponents.DotNetBar.SuperGrid.Style.Thickness
        {
            style.BorderThickness = thickness;
        }

        [SecuritySafeCritical]
        internal static void Bootstrap<TLock>(
            TLock lockObject,
            char key,
            short salt)
        {
            Monitor.Exit(lockObject);
        }

        [SecuritySafeCritical]
        internal static void ToggleColumnSort<TPanel>(
            TPanel panel,
            short key,
            int salt)
                where TPanel : GridPanel
        {
            panel.ToggleMultiColumnSort();
        }

        [SecuritySafeCritical]
        internal static double RoundValue(
            double value,
            int digits,
            short key,
            short salt)
        {
            return Math.Round(value, digits);
        }

        [SecuritySafeCritical]
        internal static CultureInfo GetInvariantCulture(
            short key,
            short salt)
        {
            return CultureInfo.InvariantCulture;
        }

        [SecuritySafeCritical]
        internal static StrategySettings GetSettings<TContext>(
            TContext context,
            char key,
            int salt)
                where TContext : StrategyContext
        {
            return context.Settings as StrategySettings;
        }

        [SecuritySafeCritical]
        internal static bool AreDatesEqual(
            DateTime first,
            DateTime second,
            char key,
            short salt)
        {
            return first == second;
        }

        [SecuritySafeCritical]
        internal static void SetMargin<TControl>(
            TControl control,
            System.Windows.Forms.Padding margin,
            char key,
            int salt)
                where TControl : Control
        {
            control.Margin = margin;
        }

        [SecuritySafeCritical]
        internal static int GetCount<TSeries>(
            TSeries series,
            char key,
            int salt)
                where TSeries : BarSerieInterface
        {
            return series.Count;
        }

        [SecuritySafeCritical]
        internal static object GetResourceObject<TManager, TName>(
            TManager manager,
            TName name,
            short key,
            int salt)
                where TManager : ResourceManager
                where TName : class
        {
            return manager.GetObject(name as string);
        }

        [SecuritySafeCritical]
        internal static InputButtonSettings GetButtonCustom<TControl>(
            TControl control,
            char key,
            short salt)
                where TControl : VisualControlBase
        {
            return control.ButtonCustom;
        }

        [SecuritySafeCritical]
        internal static void SetShortcut<TSettings>(
            TSettings settings,
            eShortcut shortcut,
            char key,
            int salt)
                where TSettings : InputButtonSettings
        {
            settings.Shortcut = shortcut;
        }

        [SecuritySafeCritical]
        internal static double GetPointValue<TPoint>(
            TPoint point,
            int key,
            int field)
                where TPoint : AnalysisPointData
        {
            switch ((field ^ key) - 78)
            {
                case 0:
                    return point.UnderlyingPrice;
                case 1:
                    return point.AnalysisDate;
                case 2:
                    return point.Theta;
                case 3:
                    return point.Vega;
                case 4:
                    return point.Color;
                default:
                    return 0;
            }
        }
    }
}
