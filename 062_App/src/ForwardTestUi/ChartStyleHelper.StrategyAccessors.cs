/*
 * Static pass-through helpers that each read or write one member of a WinForms, DotNetBar,
 * payoff-chart, strategy, option, underlying or threading object. Each method takes its target as
 * a generic argument constrained to a base type, so any subclass can be passed while the member
 * access resolves against that base type. The helpers keep no state and need no call order; apart
 * from the two alignment setters, each performs a single member access and returns at once.
 */
using System;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using IxroLio.Payoff.Controls;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper : UserControl
    {
        [SecuritySafeCritical]
        internal static void SetTimerEnabled<T>(T timer, bool enabled, char check1, char check2) where T : System.Windows.Forms.Timer
        {
            // For a Windows Forms timer, setting true starts the Tick events and false stops them.
            timer.Enabled = enabled;
        }

        [SecuritySafeCritical]
        internal static SuperTabLinearGradientColorTable GetLinearGradientTable<T>(T colorTable, char check1, char check2) where T : SuperTabColorTable
        {
            // The as cast gives null rather than throwing when the background is some other color
            // table kind, so callers must check for null before using the result.
            return colorTable.Background as SuperTabLinearGradientColorTable;
        }

        [SecuritySafeCritical]
        internal static void SetPayoffFixedAnalysisDate<T>(T payoff, DateTime date, char check1, char check2) where T : ctlSimplePayoff
        {
            payoff.FixedAnalysisDate = date;
        }

        [SecuritySafeCritical]
        internal static void SetStrategyAnalysisDate<T>(T context, DateTime date, int check1, char check2) where T : StrategyContext
        {
            context.AnalysisDate = date;
        }

        [SecuritySafeCritical]
        internal static double GetUnderlyingNetPrice<T>(T underlying, DateTime fromDate, DateTime toDate, double value, int check1, int check2) where T : Underlying
        {
            // The two dates and the value are forwarded unchanged in the same order, so any range
            // or sign rules are those of GetNetPrice itself.
            return underlying.GetNetPrice(fromDate, toDate, value);
        }

        [SecuritySafeCritical]
        internal static double GetOptionStrike<T>(T option, int check1, short check2) where T : Option
        {
            return option.Strike;
        }

        [SecuritySafeCritical]
        internal static void SetOptionVolatility<T>(T option, double volatility, char check1, short check2) where T : Option
        {
            option.Volatility = volatility;
        }

        [SecuritySafeCritical]
        internal static void SetSecurityExpiryDate<T>(T security, DateTime expiryDate, short check1, char check2) where T : galdaLio.Security
        {
            security.ExpiryDate = expiryDate;
        }

        [SecuritySafeCritical]
        internal static int GetSelectedTabIndex<T>(T tabControl, int check1, char check2) where T : SuperTabControl
        {
            return tabControl.SelectedTabIndex;
        }

        [SecuritySafeCritical]
        internal static double GetHistoricalVolatility<T>(T underlying, short check1, short check2) where T : Underlying
        {
            return underlying.HistoricalVolatility;
        }

        [SecuritySafeCritical]
        internal static void ResetPayoffXZoom<T>(T payoff, char check1, char check2) where T : ctlSimplePayoff
        {
            payoff.ResetXZoom();
        }

        [SecuritySafeCritical]
        internal static bool ResetEventWaitHandle<T>(T waitHandle, short check1, short check2) where T : EventWaitHandle
        {
            // Reset puts the handle in the nonsignaled state so later waits block until it is set
            // again; the returned flag is true when the reset succeeded.
            return waitHandle.Reset();
        }

        [SecuritySafeCritical]
        internal static SuperTabCloseBox GetSuperTabCloseBox<T>(T controlBox, char check1, int check2) where T : SuperTabControlBox
        {
            return controlBox.CloseBox;
        }

        [SecuritySafeCritical]
        internal static void SetGroupPanelDisabledBackColor<T>(T panel, Color color, short check1, char check2) where T : GroupPanel
        {
            panel.DisabledBackColor = color;
        }

        [SecuritySafeCritical]
        internal static void SetElementStyleCornerType<T>(T style, eCornerType cornerType, char check1, char check2) where T : ElementStyle
        {
            style.CornerType = cornerType;
        }

        /// <summary>
        /// One eStyleTextAlignment value drives both axes, so passing Center centers text
        /// horizontally and vertically at once.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetElementStyleTextAlignments<T>(T style, eStyleTextAlignment alignment, int check1, int check2) where T : ElementStyle
        {
            style.TextAlignment = alignment;
            // Vertical line alignment takes the same value as horizontal alignment above; there is
            // no separate argument for it.
            style.TextLineAlignment = alignment;
        }

        [SecuritySafeCritical]
        internal static AppDomain GetCurrentAppDomain(char check1, char check2)
        {
            // AppDomain.CurrentDomain returns the application domain of the calling thread.
            return AppDomain.CurrentDomain;
        }

        [SecuritySafeCritical]
        internal static void SetRibbonStyle<T>(T ribbon, eDotNetBarStyle style, int check1, short check2) where T : RibbonControl
        {
            ribbon.Style = style;
        }
    }
}
