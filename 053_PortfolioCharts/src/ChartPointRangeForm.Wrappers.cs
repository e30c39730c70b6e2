/*
 * Static generic helpers that read or assign one member of a chart, portfolio, ribbon,
 * color-picker, alert-form, trade or grid object, each call forwarding straight to a single
 * property or external method. Two helpers choose which color property to use from the XOR of
 * their two numeric arguments minus a fixed offset, so callers pick the target through those
 * values. None of the helpers keeps state, so calls can come in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using galdaLio.Trades;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : IxroLio.UI.AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetEnable3D<T0>(T0 style, bool enable3D, int key1, char key2) where T0 : ChartArea3DStyle
        {
            style.Enable3D = enable3D;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetElementName<T0>(T0 element, int key1, char key2) where T0 : ChartNamedElement
        {
            return element.Name;
        }

        [System.Security.SecuritySafeCritical]
        internal static PortfolioLayout GetPortfolioLayout<T0>(T0 portfolio, int key1, char key2) where T0 : PortfolioData
        {
            return portfolio.PortfolioLayout;
        }

        /// <summary>
        /// The category is cast through object to string, so it must be a string or null; any other
        /// reference type throws InvalidCastException at run time.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetItemCategory<T0, T1>(T0 item, T1 category, char key1, char key2) where T0 : BaseItem where T1 : class
        {
            item.Category = (string)(object)category;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWindowState<T0>(T0 form, FormWindowState state, char key1, char key2) where T0 : RibbonForm
        {
            form.WindowState = state;
        }

        /// <summary>
        /// The color is taken by reference but only read, and the result is its green channel, a
        /// byte from 0 to 255.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static byte GetGreenComponent(ref Color color, char key1, int key2)
        {
            return color.G;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyExposureColors<T0>(T0 settings, Color color, short key1, int key2) where T0 : PortfolioViewExposureSettings
        {
            // Example: key1 = 3 and key2 = 90 give 90 ^ 3 = 89, and 89 - 88 = 1, so GridColor is
            // assigned; any result outside 0 to 2 leaves the settings untouched.
            switch ((key2 ^ key1) - 88)
            {
                case 0:
                    settings.ForegroundColor = color;
                    break;
                case 1:
                    settings.GridColor = color;
                    break;
                case 2:
                    settings.IncomeColor = color;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Color GetPayoffColor<T0>(T0 settings, short key1, int key2) where T0 : PortfolioViewPayoffSettings
        {
            // Example: key1 = 0 and key2 = 54 give 54 - 51 = 3, which returns GridColor; results
            // outside 0 to 3 return default(Color), the same value as Color.Empty.
            switch ((key2 ^ key1) - 51)
            {
                case 0:
                    return settings.BackgroundTopColor;
                case 1:
                    return settings.BackgroundBottomColor;
                case 2:
                    return settings.ForegroundColor;
                case 3:
                    return settings.GridColor;
                default:
                    return default(Color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedColorRectangle<T0>(T0 button, Rectangle rectangle, int key1, short key2) where T0 : ColorPickerButton
        {
            button.SelectedColorImageRectangle = rectangle;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExecutor<T0, T1>(T0 form, T1 executor, short key1, short key2) where T0 : frmEditStrategyAlert where T1 : WorkflowExecutor
        {
            form.Executor = executor;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFilledDateTime<T0>(T0 trade, DateTime filledDateTime, char key1, char key2) where T0 : Trade
        {
            trade.FilledDateTime = filledDateTime;
        }

        /// <summary>
        /// The row height is whatever galdaLio.Security.GetIdealGridRowHeight computes for the
        /// given panel.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetGridRowHeight<T0>(T0 panel, char key1, char key2) where T0 : GridPanel
        {
            return galdaLio.Security.GetIdealGridRowHeight(panel);
        }
    }
}
