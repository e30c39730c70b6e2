/*
 * Tears down the strategy panel's optional views one at a time, then reacts to tab changes. Each
 * release method returns at once if its view is absent. Otherwise it may first copy state from the
 * view onto portfolioForm, detaches the view from its container when one is found, and clears the
 * owning field or property. Last, it queues the view in pendingControls and posts a window message
 * to HWND instead of disposing it inline. All release methods share pendingControls and that
 * posted message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using elbeRen;
using beeUI;

using IxroLio.Tools;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Volatility.Controls;
using IxroLio.Workflow.Designer;
using IxroLio.Hedging.Views;
using IxroLio.GammaScalping.Views;

using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
	public partial class ctlStrategy : IxroLio.UI.AbstractPartControl
	{
        #region memory mgr...

        /// <summary>
        /// Because the field is cleared before queuing, a second call finds it null and returns, so
        /// one control is never queued twice.
        /// </summary>
        void ReleaseEvaluator()
        {
            if (evaluatorControl == null)
                return;

            // The evaluator's settings are saved onto portfolioForm before the control is
            // detached, so they outlive the control.
            portfolioForm.EvaluatorSettings = IxroLio.Strategy.Resources.ctlGeneral.GetStrategySettings<ctlStrategyEvaluatorCompound>(evaluatorControl, 762, 749);

            // The parent lookup runs twice, once as a guard and once to reach the collection. When
            // the guard finds nothing, the control is simply not removed from any container.
            if (SecurityBasketControl.GetParentControl<Control>(evaluatorControl, 591, 516) != null)
                FrmAccountMismatch.GetControls<Control>(SecurityBasketControl.GetParentControl<Control>(evaluatorControl, 951, 1020), '\u0313', 777).Remove(evaluatorControl);

            // dispose
            var ctl = evaluatorControl;
            // The local keeps the only handle to the control once the field is null, and the queue
            // call below uses it.
            evaluatorControl = null;

            // The control is handed to pendingControls rather than disposed here, so it stays
            // alive until that queue is drained.
            pendingControls.Enqueue(ctl);

            // The post only queues the message to HWND and returns without waiting, so this method
            // ends before the queued control is handled.
            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }


        void ReleaseHedgingView()
        {
            if (portfolioForm.HedgingView == null)
                return;

            if (SecurityBasketControl.GetParentControl<Control>(portfolioForm.HedgingView, 703, 756) != null)
                FrmAccountMismatch.GetControls<Control>(SecurityBasketControl.GetParentControl<Control>(portfolioForm.HedgingView, 10, 65), '\u01AB', 433).Remove(portfolioForm.HedgingView);

            // dispose
            var ctl = portfolioForm.HedgingView;
            portfolioForm.HedgingView = null;

            pendingControls.Enqueue(ctl);

            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }


        void ReleaseWorkflowList()
        {
            if (portfolioForm.WorkflowList == null)
                return;

            if (SecurityBasketControl.GetParentControl<Control>(portfolioForm.WorkflowList, 909, 966) != null)
                FrmAccountMismatch.GetControls<Control>(SecurityBasketControl.GetParentControl<Control>(portfolioForm.WorkflowList, 515, 584), '\u025B', 577).Remove(portfolioForm.WorkflowList);

            // dispose
            var ctl = portfolioForm.WorkflowList;
            portfolioForm.WorkflowList = null;

            pendingControls.Enqueue(ctl);

            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }


        void ReleaseVolatilityView()
        {
            if (volatilityControl == null)
                return;

            // Volatility settings are captured while volatilityControl is still set, because the
            // field is nulled a few lines below.
            portfolioForm.VolatilitySettings = IxroLio.Strategy.Resources.ctlStrategyLegs.GetVolatilitySettings<ctlVolatility>(volatilityControl, '\u0119', 260);

            if (SecurityBasketControl.GetParentControl<Control>(volatilityControl, 637, 566) != null)
                FrmAccountMismatch.GetControls<Control>(SecurityBasketControl.GetParentControl<Control>(volatilityControl, 711, 652), '\u01FD', 487).Remove(volatilityControl);

            // The view's data is read after the control is detached but before the field is
            // cleared, and it is stored on portfolioForm.ByteBuffer.
            portfolioForm.ByteBuffer = volatilityControl.GetViewData();

            // dispose
            var ctl = volatilityControl;
            volatilityControl = null;

            pendingControls.Enqueue(ctl);

            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }


        void ReleaseMontecarlo()
        {
            if (portfolioForm.MonteCarloView == null)
                return;

            if (SecurityBasketControl.GetParentControl<Control>(portfolioForm.MonteCarloView, 584, 515) != null)
                FrmAccountMismatch.GetControls<Control>(SecurityBasketControl.GetParentControl<Control>(portfolioForm.MonteCarloView, 985, 914), '\u024E', 596).Remove(portfolioForm.MonteCarloView);

            // dispose
            var ctl = portfolioForm.MonteCarloView;
            portfolioForm.MonteCarloView = null;

            pendingControls.Enqueue(ctl);

            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }


        void ReleaseGammaView()
        {
            if (gammaScalpingView == null)
                return;

            if (SecurityBasketControl.GetParentControl<Control>(gammaScalpingView, 595, 536) != null)
                FrmAccountMismatch.GetControls<Control>(SecurityBasketControl.GetParentControl<Control>(gammaScalpingView, 950, 1021), 'N', 84).Remove(gammaScalpingView);

            // dispose
            var ctl = gammaScalpingView;
            gammaScalpingView = null;

            // The two handlers are removed through the local ctl, since gammaScalpingView is
            // already null, and before the control is queued.
            StrategySettingsPanel2.RemoveEventDriven<CtlGammaScalpingView, EventHandler>(ctl, OnPropertiesClicked, 68, 112);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.OnCreateEventEvaluator<OptionCalc.OnCreateOptionsEvaluatorDelegate, CtlGammaScalpingView>(ctl, OnCreateOptionsEvaluator2, 104, 52);

            pendingControls.Enqueue(ctl);

            UIExtensions.PostMessage(HWND, 1044u, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion

        /// <summary>
        /// Raising SettingsChanged through a local copy avoids a race if a subscriber detaches
        /// between the null check and the call.
        /// </summary>
        private void OnSelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            var e0 = SettingsChanged;
            e0?.Invoke(this, EventArgs.Empty);

            // A tab switch asks for a full redraw and drops any pending one. It also sets
            // portfolioForm.IsClosing to false.
            this.m_fullRedrawRequired = true;
            redrawPending = false;
            bool setValue_NO_FLAG = false;
            portfolioForm.IsClosing = setValue_NO_FLAG;
        }
	}
}
