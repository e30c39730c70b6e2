// Proxy members its pieces call and no file holds, in the classes the
// calls name. Each is pinned by a twin: the handler it attaches is detached by a plain line of the same view
// (ctlStrategy.MonteCarloView: the comparison's OnFinalizeRealMarketRequest and OnStrategySubmitEvent, the what-if view's
// OnWhatIfInitializationComplete), or it detaches what a plain line attaches (ctlStrategy.MonteCarloView: the gamma scalping view's
// OnRequestOpenStrategySettings and OnCreateOptionsEvaluator), or it does what its twin of the same name does
// (StrategySettingsControl.CloseForm; frmVolatilitySurface.SaveToFile for the surfaces' save). The trailing keys are
// obfuscation and are ignored.
using System;
using System.Windows.Forms;
using beeTheoreticalsUI.Forms;
using elbeRen;
using IxroLio.Chain.Controls;
using IxroLio.GammaScalping.Views;

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmLoadFromPortfolio
    {
        internal static void AddFinalizeRequestHandler<T0, T1>(T1 comparison, T0 handler, int key1, char key2) where T0 : class where T1 : ctlComparison
        {
            comparison.OnFinalizeRealMarketRequest += handler as EventHandler;
        }
    }

    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static void AddChangedHandler<T0, T1>(T0 whatIf, T1 handler, int key1, char key2) where T0 : ctlWhatIf where T1 : class
        {
            whatIf.OnWhatIfInitializationComplete += handler as EventHandler;
        }

        internal static void OnCreateEventEvaluator<T0, T1>(T1 view, T0 handler, int key1, int key2) where T0 : class where T1 : CtlGammaScalpingView
        {
            view.OnCreateOptionsEvaluator -= handler as OptionCalc.OnCreateOptionsEvaluatorDelegate;
        }
    }
}

namespace IxroLio.Strategy.Controls.Equity
{
    internal static partial class ctlEquityChart
    {
        internal static void SaveSurfaceToFile(frmVolatilitySurface form, int key1, int key2)
        {
            form.SaveToFile();
        }
    }
}

namespace StrategyPanels
{
    internal sealed partial class SecurityBasketControl
    {
        internal static void AddTabSelectedHandler<T0, T1>(T0 comparison, T1 handler, int key1, int key2) where T0 : ctlComparison where T1 : class
        {
            comparison.OnStrategySubmitEvent += handler as EventHandler;
        }

        internal static void CloseForm<T0>(T0 form, int key1, int key2) where T0 : Form
        {
            form.Close();
        }
    }

    internal sealed partial class StrategySettingsPanel2
    {
        internal static void RemoveEventDriven<T0, T1>(T0 view, T1 handler, int key1, int key2) where T0 : CtlGammaScalpingView where T1 : class
        {
            view.OnRequestOpenStrategySettings -= handler as EventHandler;
        }
    }
}
