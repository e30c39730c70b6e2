/*
 * Provides thin static helpers that either forward a progress notification or read or set one
 * property on the object passed in. A nested ChartDelegates class creates its single Instance in a
 * static constructor, after attaching a resource resolver, and offers instance methods that take a
 * hedge history entry's date and test a chart point's first Y value. ViewControls groups strategy
 * contexts with two buttons and a panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio;
using IxroLio.UI;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    /// <summary>
    /// Represents the PortfolioChartControl2 class.
    /// </summary>
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void ReportProgress<Category, Progress>(Progress progress, int pr, int pr_2, Category category_2, char ck, char ck_2) where Category : class where Progress : beeUI.frmProgress
        {
            // The category goes through object to string, so a null category arrives as null and a
            // non-string one throws InvalidCastException.
            progress.NotifyProgress(pr, pr_2, (string)(object)category_2);
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsElementVisible<T0>(T0 element, short key, char keyChar) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyExchangeMode<T0>(T0 exchangeInfo, StrategyMonetaryExchangeMode mode, short key, char keyChar) where T0 : galdaLio.Strategies.StrategyMonetaryExchangeInfo
        {
            exchangeInfo.ExchangeMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyDisplayPosition<T0>(T0 settings, int position, char keyChar, int key) where T0 : DevComponents.Editors.InputButtonSettings
        {
            settings.DisplayPosition = position;
        }

        [Serializable]
        internal sealed class ChartDelegates
        {
            public static readonly PortfolioChartControl2.ChartDelegates Instance;
            public static Func<KeyValuePair<DateTime, PortfolioHedgeHistoryData>, DateTime> HistoryDateSelector;
            public static Func<DataPoint, bool> PointFilter;

            [System.Security.SecuritySafeCritical]
            static ChartDelegates()
            {
                // The resolver is attached before Instance exists, and the static constructor runs
                // before the first use of any ChartDelegates member.
                ChartPartControl.AttachResourceResolver();
                Instance = new PortfolioChartControl2.ChartDelegates();
            }

            public ChartDelegates()
            {
            }

            internal DateTime GetHistoryDate(KeyValuePair<DateTime, PortfolioHedgeHistoryData> entry)
            {
                // Only the key is returned; the history data value is not read.
                return entry.Key;
            }

            internal bool IsPositivePoint(DataPoint point)
            {
                // Only the first Y value counts, and the strictly greater comparison rejects a
                // rounded value of zero or anything negative.
                return PortfolioAnalysisControl2.ApplyRounding(PortfolioDashboard.GetYValues<DataPoint>(point, 775, 787)[0], 107, 'd') > double.Epsilon;
            }
        }

        internal sealed class ViewControls
        {
            internal List<StrategyContext> Contexts;
            internal ButtonX PrimaryButton;
            internal ButtonX SecondaryButton;
            internal PanelEx ContentPanel;
            /// <summary>
            /// The constructor sets nothing, so every field stays null until assigned.
            /// </summary>
            internal ViewControls()
            {
            }
        }
    }
}
