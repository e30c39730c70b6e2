// Static proxy members of ctlPayoff that ctlStrategy and its pieces call and
// no file holds. The task dialog's arguments are beeDialogs.ShowTaskDialog's, in its order (title, message, buttons,
// owner, footer, icon, don't-show-again, footer symbol); the string comparison is string's != operator; the rest are
// the plain members of the same name (the hedging view's ThresholdsTimeFrame, the strategy's ImmediateRecalc ...).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.Hedging.Views;

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlPayoff
    {
        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, string[] buttons, T5 owner, T2 footerText, T3 iconPath, bool dontShowAgain, T4 footerSymbol, char key1, int key2) where T0 : class where T1 : class where T2 : class where T3 : class where T4 : class where T5 : class, IWin32Window
        {
            return beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, footerText as string, iconPath as string, dontShowAgain, footerSymbol as string);
        }

        internal static bool IsNotEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return (first as string) != (second as string);
        }

        internal static DateTime GetCurrentTime(int key1, int key2)
        {
            return DateTime.Now;
        }

        internal static void DisposeComponent<T0>(T0 component, int key1, int key2) where T0 : Component
        {
            component.Dispose();
        }

        internal static void SetDrawMode<T0>(T0 combo, DrawMode mode, int key1, int key2) where T0 : ComboBox
        {
            combo.DrawMode = mode;
        }

        internal static void SetImmediateRecalc(StrategyContext strategy, bool value, char key1, int key2)
        {
            strategy.ImmediateRecalc = value;
        }

        internal static void SetThresholdsTimeFrame<T0, T1>(T0 view, T1 timeFrame, int key1, char key2) where T0 : ctlViewHedging where T1 : PeriodicityPair
        {
            view.ThresholdsTimeFrame = timeFrame;
        }
    }
}
