using galdaLio;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;


namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        static ChartPartControl()
        {
            AttachResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static void AttachResourceResolver()
        {
            if (isLoaded)
                return;
            lock (typeof(ChartPartControl))
            {
                if (isLoaded)
                    return;
                isLoaded = true;
                AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(TextDecoder.ResolveAssembly);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectionAllowed<T0>(T0 element, bool allow, char key1, int key2) where T0 : GridElement
        {
            if ((key1 ^ key2) == 95)
                element.AllowSelection = allow;
        }

        [System.Security.SecuritySafeCritical]
        internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, short key1, int key2) where T0 : GridPanel
        {
            if ((key2 ^ key1) == 114)
                return panel.ColumnHeader;
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddControlToLayout<T0, T1>(T0 controls, T1 control, int column, int row, char key1, int key2) where T0 : TableLayoutControlCollection where T1 : Control
        {
            if ((key2 ^ key1) == 94)
                controls.Add(control, column, row);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetStrategyValue<T0>(T0 context, short key1, int key2) where T0 : StrategyContext
        {
            switch ((key2 ^ key1) - 82)
            {
                case 0:
                    return context.MarginBaseline_AssetCurrency;
                case 1:
                    return context.MontecarloMaxRisk_AssetCurrency;
                case 2:
                    return context.AtNow;
                default:
                    return 0.4070722906449847;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DataPointCollection GetSeriesPoints<T0>(T0 series, short key1, short key2) where T0 : Series
        {
            if ((key2 ^ key1) == 74)
                return series.Points;
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyLegendColors<T0>(T0 legend, Color color, short key1, int key2) where T0 : Legend
        {
            switch ((key1 ^ key2) - 87)
            {
                case 0:
                    legend.BackColor = color;
                    break;
                case 1:
                    legend.BackSecondaryColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Color GetContextColor<T0>(T0 context, short key1, char key2) where T0 : StrategyContext
        {
            if ((key2 ^ key1) == 22)
                return context.Color;
            return default(Color);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetElementTag<T0, T1>(T0 element, T1 tag, char key1, char key2) where T0 : ChartElement
        {
            if ((key1 ^ key2) == 75)
                element.Tag = tag;
        }

        [System.Security.SecuritySafeCritical]
        internal static DialogResult ShowCommonDialog<T0>(T0 dialog, short key1, char key2) where T0 : CommonDialog
        {
            if ((key1 ^ key2) == 114)
                return dialog.ShowDialog();
            return DialogResult.None;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetSecurityValue<T0>(T0 security, int key1, short key2) where T0 : Security
        {
            switch ((key1 ^ key2) - 96)
            {
                case 0:
                    return security.AverageLoadPrice;
                case 1:
                    return security.PointValue;
                default:
                    return 1.2975036592436044;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetPortfolioValue<T0>(T0 portfolio, int key1, short key2) where T0 : PortfolioData
        {
            switch ((key1 ^ key2) - 80)
            {
                case 0:
                    return portfolio.UnderlyingsMarkToMarket;
                case 1:
                    return portfolio.MarginBaseline;
                default:
                    return 5.537587514170005;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeAverage(double price, double previousAverage, int length, int key1, char key2)
        {
            if ((key2 ^ key1) == 49)
                return calneVo.Extensions.XAverage(price, previousAverage, length);
            return previousAverage;
        }

        [System.Security.SecuritySafeCritical]
        internal static Rectangle GetClientBounds<T0>(T0 control, char key1, short key2) where T0 : Control
        {
            if ((key1 ^ key2) == 125)
                return control.ClientRectangle;
            return default(Rectangle);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAutoScaleMode<T0>(T0 container, AutoScaleMode mode, short key1, short key2) where T0 : ContainerControl
        {
            if ((key1 ^ key2) == 22)
                container.AutoScaleMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDpdEnabled<T0>(T0 chart, bool enabled, short key1, char key2) where T0 : ctlXHistoryRiskReward
        {
            if ((key2 ^ key1) == 86)
                chart.DpdEnabled = enabled;
        }
    }
}
