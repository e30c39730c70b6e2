/*
 * Thin static accessors read or assign one property each on portfolio, security, chart, grid and
 * workflow objects, and RequestRefresh posts a window message to the chart handle. Most generic
 * accessors constrain T to the type whose member they touch, so a call compiles only for that type
 * or a subclass. In most accessors the two trailing number or char arguments do not change the
 * result, but GetHistoryColor and SetPortfolioValues XOR them to choose which property is used.
 * The static constructor calls SimulationOptions.RegisterResourceResolver before this class is
 * first used.
 */
using System;

namespace PortfolioCharts
{
    internal sealed partial class SimulationAnalysisView : System.Windows.Forms.UserControl
    {
        private void RequestRefresh()
        {
            // The method stops without posting anything whenever IsControlDisposed returns true
            // for this control.
            if (CashFlowSettingsPanel.IsControlDisposed<System.Windows.Forms.Control>(this, 808, 892))
            {
                return;
            }
            // Otherwise message 1025 is posted to chartHandle with zero wParam and lParam, so no
            // data travels with the request.
            beeUI.UIExtensions.PostMessage(this.chartHandle, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
        }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member and before the
        /// first instance is created.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static SimulationAnalysisView()
        {
            SimulationOptions.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetAnalysisDate<T>(T point, char first, short second) where T : global::galdaLio.Analysis.AnalysisPointData
        {
            return point.AnalysisDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.IO.DirectoryInfo EnsureDirectory<T>(T path, short first, int second) where T : class
        {
            return System.IO.Directory.CreateDirectory((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static Nevron.Chart.NScaleConfigurator GetScaleConfigurator<T>(T axis, int first, int second) where T : Nevron.Chart.NAxisBase
        {
            return axis.ScaleConfigurator;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<T>(T panel, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, int first, short second) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ExpandButtonType = buttonType;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetRowHeaderIndexOffset<T>(T panel, int offset, int first, short second) where T : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.RowHeaderIndexOffset = offset;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChartAreaBackColor<T>(T chartArea, System.Drawing.Color color, short first, int second) where T : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            chartArea.BackColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetHistoryColor<T>(T settings, short first, short second) where T : global::galdaLio.Portfolio.PortfolioViewHistoryDataSettings
        {
            // The selector is (first ^ second) - 83. For example, first 80 and second 3 give 80 ^
            // 3 = 83, which is case 0, so PositiveColor is returned. A XOR of 84 returns Realized,
            // and any other value returns an empty default Color.
            switch ((first ^ second) - 83)
            {
                case 0:
                    return settings.PositiveColor;
                case 1:
                    return settings.Realized;
                default:
                    return default(System.Drawing.Color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPortfolioValues<T>(T portfolio, double value, short first, short second) where T : global::galdaLio.Portfolio.PortfolioData
        {
            // The selector is (first ^ second) - 108. For example, 100 ^ 8 = 108 assigns
            // CashAmount, and 100 ^ 9 = 109 assigns MontecarloAnalysisStdDevs. Any other result
            // assigns nothing and returns quietly.
            switch ((first ^ second) - 108)
            {
                case 0:
                    portfolio.CashAmount = value;
                    break;
                case 1:
                    portfolio.MontecarloAnalysisStdDevs = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPayoffPortfolio<T0, T1>(T1 payoff, T0 portfolio, char first, short second) where T0 : global::galdaLio.Portfolio.PortfolioData where T1 : global::IxroLio.Payoff.Controls.ctlCombinedPayoff
        {
            payoff.Portfolio = portfolio;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeAverage(double value, double previousAverage, int length, char first, char second)
        {
            return calneVo.Extensions.XAverage(value, previousAverage, length);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Guid GetSecurityId<T>(T security, char first, short second) where T : global::galdaLio.Security
        {
            return security.ID;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSendEmail<T>(T executor, bool sendEmail, char first, char second) where T : global::IxroLio.Workflow.Executors.ExecWorkflowTextAndSound
        {
            executor.SendEmail = sendEmail;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Point GetCursorPosition(int first, int second)
        {
            return System.Windows.Forms.Cursor.Position;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAsk<T>(T security, double ask, int first, short second) where T : global::galdaLio.Security
        {
            security.Ask = ask;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetOptionPremiumConvention<T>(T security, DataFeed.FXPremiumConvention convention, short first, char second) where T : global::galdaLio.Security
        {
            security.OptionPremiumConvention = convention;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetForegroundColor<T>(T settings, System.Drawing.Color color, int first, int second) where T : global::galdaLio.Portfolio.PortfolioViewHedgeHistoryDataSettings
        {
            settings.ForegroundColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackgroundBottomColor<T>(T settings, System.Drawing.Color color, short first, short second) where T : global::galdaLio.Portfolio.PortfolioViewGreeksSettings
        {
            settings.BackgroundBottomColor = color;
        }

        internal sealed partial class ChartSnapshot
        {
            /// <summary>
            /// Points holds the analysis points for one chart state, and InputType, SecondInputType
            /// and MeasureType record which inputs and measure produced them.
            /// </summary>
            public global::System.Collections.Generic.List<global::galdaLio.Analysis.AnalysisPointData> Points;

            public global::galdaLio.InputParameterType InputType;

            public global::galdaLio.InputParameterType SecondInputType;

            public global::galdaLio.AnalysisMeasureType MeasureType;

            /// <summary>
            /// Chart and Series keep the Nevron chart and the triangulated surface series that show
            /// these points.
            /// </summary>
            public global::Nevron.Chart.NChart Chart;

            public global::Nevron.Chart.NTriangulatedSurfaceSeries Series;
        }
    }
}
