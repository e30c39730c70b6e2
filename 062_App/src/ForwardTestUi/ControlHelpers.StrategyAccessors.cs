/*
 * Static forwarding helpers on ControlHelpers, each wrapping a single member read, write or call
 * on a strategy context, security, payoff control, DotNetBar tab or panel, WinForms control, or
 * plain value. Each method acts on its first argument and, where one is needed, takes the value or
 * operand from its second. The methods share no state and need no particular call order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.Payoff.Controls;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers : IxroLio.UI.AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 p, short s, int t)
        where T0 : class
        {
            // p must be a string or null, because the double cast throws InvalidCastException for
            // any other type; File.Delete throws ArgumentNullException on null, while a file that
            // does not exist is not an error.
            System.IO.File.Delete((string)(object)p);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSuspended<T0>(T0 p, bool s, char t, char d)
        where T0 : galdaLio.Strategies.StrategyContext
        {
            // Writes s straight into the context's Suspended flag; nothing else on the context
            // changes here.
            p.Suspended = s;
        }

        [System.Security.SecuritySafeCritical]
        internal static void CopyContextData<T0, T1>(T1 p, T0 s, bool t, char d, int i)
        where T0 : galdaLio.Strategies.StrategyContext
        where T1 : galdaLio.Strategies.StrategyContext
        {
            // p, typed T1, is the context whose CopyUnderlyingData runs, with s (typed T0) and t
            // passed through, so the generic parameter order is the reverse of the argument order.
            p.CopyUnderlyingData(s, t);
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategySettings GetSettings<T0>(T0 p, int s, short t)
        where T0 : galdaLio.Strategies.StrategyContext
        {
            object d = p.Settings;
            // as yields null instead of throwing when Settings is null or is not a
            // StrategySettings, so callers must check the result.
            return d as galdaLio.Strategies.StrategySettings;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetCrosshairFlag<T0>(T0 p, int s, int t)
        where T0 : IxroLio.Payoff.Controls.ctlSimplePayoff
        {
            return p.HasCrosshair;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGradientColors<T0>(T0 p, System.Drawing.Color[] s, short t, char d)
        where T0 : DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable
        {
            // Hands s to the gradient table's Colors property.
            p.Colors = s;
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategyContext GetStrategy<T0>(T0 p, int s, int t)
        where T0 : IxroLio.UI.AbstractPartControl
        {
            object d = p.Strategy;
            // Same null-on-mismatch behaviour as GetSettings, here for the part control's
            // Strategy.
            return d as galdaLio.Strategies.StrategyContext;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetStrategy<T0, T1>(T0 p, T1 s, int t, int d)
        where T0 : IxroLio.UI.AbstractPartControl
        where T1 : galdaLio.Strategies.StrategyContext
        {
            p.Strategy = s;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetMinTick<T0>(T0 p, int s, short t)
        where T0 : galdaLio.Security
        {
            return p.MinTick;
        }

        [System.Security.SecuritySafeCritical]
        internal static double RoundToTick(double p, double s, int t, short d)
        {
            // The rounding of p against s is done entirely by calneVo.Extensions.RoundTick; no
            // rule is applied here.
            return calneVo.Extensions.RoundTick(p, s);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLastPrice<T0>(T0 p, double s, int t, int d)
        where T0 : galdaLio.Security
        {
            // Sets the security's Last price to s exactly as given, with no rounding in this
            // method.
            p.Last = s;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.DateTime AddDaysToDate(ref System.DateTime p, double s, char t, char d)
        {
            // p is passed by ref but only read, because AddDays returns a new DateTime and leaves
            // the caller's value unchanged; fractional days count, e.g. s = 1.5 adds 36 hours, and
            // a result outside DateTime's range throws ArgumentOutOfRangeException.
            return p.AddDays(s);
        }

        [System.Security.SecuritySafeCritical]
        internal static void RequestFullRedraw<T0>(T0 p, char s, char t)
        where T0 : IxroLio.UI.AbstractPartControl
        {
            p.FullRedraw();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlHeight<T0>(T0 p, int s, short t, int d)
        where T0 : System.Windows.Forms.Control
        {
            // WinForms may clamp the assigned height to the control's MinimumSize and MaximumSize.
            p.Height = s;
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Strategies.StrategyRedrawMode GetRedrawMode<T0>(T0 p, short s, char t)
        where T0 : galdaLio.Strategies.StrategyContext
        {
            return p.RedrawMode;
        }

        [System.Security.SecuritySafeCritical]
        internal static string CombinePath<T0, T1, T2>(T2 p, T1 s, T0 t, int d, short i)
        where T0 : class
        where T1 : class
        where T2 : class
        {
            // Each argument is cast to string as in DeleteFile, and Path.Combine throws on null;
            // if s or t is rooted, the parts before it are dropped, e.g. Combine("a", @"C:\b",
            // "c") gives C:\b\c.
            return System.IO.Path.Combine((string)(object)p, (string)(object)s, (string)(object)t);
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>(T0 p, char s, short t)
        where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            object d = p.ControlBox;
            // Same null-on-mismatch behaviour as GetSettings, here for the tab control's
            // ControlBox.
            return d as DevComponents.DotNetBar.SuperTabControlBox;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCanvasColor<T0>(T0 p, System.Drawing.Color s, int t, short d)
        where T0 : DevComponents.DotNetBar.PanelControl
        {
            p.CanvasColor = s;
        }
    }
}
