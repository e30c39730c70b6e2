/*
 * Exposes this strategy control's workflow-designer commands and volatility skew view settings as
 * public methods, each of which forwards to a static helper on another class. Workflow methods act
 * on the workflow list reached through portfolioForm, and volatility methods act on the
 * volatilityControl field. Every method first tests its target for null and, when it is absent,
 * does nothing or returns a fallback value. No state is kept in this part of the class, and no
 * order is enforced between matching set and get calls or start and stop calls.
 */
using DataFeed;
using IxroLio.Volatility.Controls;
using IxroLio.Workflow.Designer;
using StrategyPanels;
using System.Runtime.CompilerServices;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Only WorkflowList is null-checked, so portfolioForm itself must already be assigned
        /// before any workflow method here is called, or the property read throws
        /// NullReferenceException.
        /// </summary>
        public void WorkflowSaveChanges()
        {
            // A null workflow list makes the command a silent no-op; callers get no signal that
            // nothing ran.
            if (this.portfolioForm.WorkflowList != null)
            {
                ExposureGridControl.SaveWorkflowList(this.portfolioForm.WorkflowList, 303, 289);
            }
        }

        /// <summary>
        /// The character literal is passed through as it stands; the two trailing arguments of
        /// every helper call in this file are fixed per method and are not derived from any input.
        /// </summary>
        public void WorkflowCancelChanges()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.EditWorkflow(this.portfolioForm.WorkflowList, 974, '\u0398');
            }
        }

        /// <summary>
        /// The palette item is handed on unchanged and is not checked for null here, so null
        /// handling is left to the helper.
        /// </summary>
        public void WorkflowSelectPalette(PaletteItem item)
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                IxroLio.Strategy.Forms.Basket.frmLoadFromPortfolio.SelectWorkflowPalette(this.portfolioForm.WorkflowList, item, 183, 137);
            }
        }

        /// <summary>
        /// This method and WorkflowResetZoom call the same helper, and only their two trailing
        /// constants differ, so those constants alone decide which command runs and must not be
        /// copied between the two.
        /// </summary>
        public void WorkflowDeleteObject()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                PriceFilterDialog.RunWorkflowCommand(this.portfolioForm.WorkflowList, '\u010F', '\u0175');
            }
        }

        /// <summary>
        /// Shares BringWorkflowForward with WorkflowMoveToFront; the trailing arguments are the
        /// only difference between the two methods.
        /// </summary>
        public void WorkflowBringToFront()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                StrategySettingsControl.BringWorkflowForward(this.portfolioForm.WorkflowList, 488, '\u01D9');
            }
        }

        /// <summary>
        /// Shares ApplyWorkflowOrdering with WorkflowForwardTest, again told apart only by the two
        /// trailing arguments.
        /// </summary>
        public void WorkflowSendToBack()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                StrategyPanel.ApplyWorkflowOrdering(this.portfolioForm.WorkflowList, '\u01AF', '\u01D4');
            }
        }

        public void WorkflowMoveToFront()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                StrategySettingsControl.BringWorkflowForward(this.portfolioForm.WorkflowList, 824, '\u030A');
            }
        }

        /// <summary>
        /// Unlike the other ordering commands, this one goes to a helper on a resources form class,
        /// not to the helper used by its front-side counterparts.
        /// </summary>
        public void WorkflowMoveToBack()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SendWorkflowBackward(this.portfolioForm.WorkflowList, 508, 401);
            }
        }

        public void WorkflowForwardTest()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                StrategyPanel.ApplyWorkflowOrdering(this.portfolioForm.WorkflowList, 'a', '\u001D');
            }
        }

        public void WorkflowResetZoom()
        {
            if (this.portfolioForm.WorkflowList != null)
            {
                PriceFilterDialog.RunWorkflowCommand(this.portfolioForm.WorkflowList, '\u00AA', '\u00D1');
            }
        }

        /// <summary>
        /// AggressiveInlining is only a hint to the JIT and does not change behaviour, so every
        /// method carrying it can be edited like an ordinary method.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewSelection1(OptionChainTradingClassExpirySelection sel)
        {
            // The field is read once for the test and again for the call, so if another thread
            // cleared it in between, the helper would receive null.
            if (this.volatilityControl != null)
            {
                // Set methods 1 and 3 both use StrategySettingsForm.SetSkewSelections, so the
                // numeric suffix of a method name does not map to a particular helper.
                StrategySettingsForm.SetSkewSelections(this.volatilityControl, sel, 358, '\u013A');
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewSelection2(OptionChainTradingClassExpirySelection sel)
        {
            if (this.volatilityControl != null)
            {
                // Selection 2 is routed through a different class than selections 1 and 3.
                IxroLio.Strategy.Controls.Views.ctlPayoff.SetSkewSelection2(this.volatilityControl, sel, '\u01EA', 403);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewSelection3(OptionChainTradingClassExpirySelection sel)
        {
            if (this.volatilityControl != null)
            {
                StrategySettingsForm.SetSkewSelections(this.volatilityControl, sel, 425, '\u01F4');
            }
        }

        /// <summary>
        /// Getter 1 has no matching setter helper; each getter and setter pair goes through
        /// unrelated classes, so a set followed by a get is not guaranteed here to round-trip.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OptionChainTradingClassExpirySelection VolatilityViewGetSkewSelection1()
        {
            if (this.volatilityControl != null)
            {
                return FuturesOptionsWarningForm.GetSkewSelection(this.volatilityControl, '\u0230', '\u022B');
            }
            // Null is the fallback when no volatility control exists, so callers must treat null
            // as "no selection available", not as a cleared selection.
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OptionChainTradingClassExpirySelection VolatilityViewGetSkewSelection2()
        {
            if (this.volatilityControl != null)
            {
                return IxroLio.Strategy.Controls.Equity.ctlEquityChart.GetSkewSelection(this.volatilityControl, '\u01A0', 458);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OptionChainTradingClassExpirySelection VolatilityViewGetSkewSelection3()
        {
            if (this.volatilityControl != null)
            {
                return IxroLio.Strategy.Forms.Settings.frmStrategySettings.GetSkewSelection(this.volatilityControl, 941, '\u0391');
            }
            return null;
        }

        /// <summary>
        /// By-strike setters 1 and 2 share ctlGeneral.SetSkewSelections, while setter 3 reuses the
        /// StrategySettingsForm helper of the plain skew setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewByStrikeSelection1(OptionChainTradingClassExpirySelection sel)
        {
            if (this.volatilityControl != null)
            {
                IxroLio.Strategy.Resources.ctlGeneral.SetSkewSelections(this.volatilityControl, sel, '\u0283', 676);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewByStrikeSelection2(OptionChainTradingClassExpirySelection sel)
        {
            if (this.volatilityControl != null)
            {
                IxroLio.Strategy.Resources.ctlGeneral.SetSkewSelections(this.volatilityControl, sel, '\u0165', 333);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewByStrikeSelection3(OptionChainTradingClassExpirySelection sel)
        {
            if (this.volatilityControl != null)
            {
                StrategySettingsForm.SetSkewSelections(this.volatilityControl, sel, 321, '\u011F');
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OptionChainTradingClassExpirySelection VolatilityViewGetSkewByStrikeSelection1()
        {
            // Copying the field into a local means the null test and the helper call see the same
            // reference even if the field is reassigned meanwhile.
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return null;

            // Getters 1 and 2 use the same ctlPayoff helper and differ only in their two trailing
            // constants.
            return IxroLio.Strategy.Controls.Views.ctlPayoff.GetSkewSelection(ctlVolatility, '\u03C1', '\u03DC');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OptionChainTradingClassExpirySelection VolatilityViewGetSkewByStrikeSelection2()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return null;

            return IxroLio.Strategy.Controls.Views.ctlPayoff.GetSkewSelection(ctlVolatility, '\u01B1', '\u01AF');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public OptionChainTradingClassExpirySelection VolatilityViewGetSkewByStrikeSelection3()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return null;

            return IxroLio.Strategy.Controls.Equity.ctlEquityChart.GetSkewSelection(ctlVolatility, '\u036B', 768);
        }

        /// <summary>
        /// numStrikes is passed through without any range check, so zero, negative or very large
        /// counts reach the helper unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSetSkewByStrikeNumStrikes(int numStrikes)
        {
            if (this.volatilityControl != null)
            {
                IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetSkewByStrikeNumStrikes(this.volatilityControl, numStrikes, 775, '\u0361');
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int VolatilityViewGetSkewByStrikeNumStrikes()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            // Without a volatility control the count is 0x11 rather than 0, so zero cannot be used
            // to detect the absent control; a caller that stored a different count sees 0x11 again
            // after the control goes away.
            if (ctlVolatility == null) return 0x11;

            return IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.GetSkewStrikeCount(ctlVolatility, 428, '\u01B5');
        }

        /// <summary>
        /// The start and stop methods reuse helpers across each other: start 1 and mark 2 share
        /// RunVolatilityCommand, start 2, stop 2 and mark 3 share RunSkewOperations, and start 3
        /// and stop 1 share RunSkewByStrikeActions.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeStartRealTime1()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return;

            // Only the two trailing arguments separate this call from the one in
            // VolatilityMarkRealtime2.
            StrategySettingsPanel2.RunVolatilityCommand(ctlVolatility, 'F', 66);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeStartRealTime2()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return;

            IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.RunSkewOperations(ctlVolatility, 520, '\u0205');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeStartRealTime3()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return;

            IxroLio.Strategy.Resources.ctlGeneral.RunSkewByStrikeActions(ctlVolatility, 906, '\u0380');
        }

        /// <summary>
        /// Stopping does not check that a matching start ran first; calling it with no prior start
        /// still reaches the helper whenever the control exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeStopRealTime1()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return;

            IxroLio.Strategy.Resources.ctlGeneral.RunSkewByStrikeActions(ctlVolatility, 172, '\u00A7');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeStopRealTime2()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return;

            IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.RunSkewOperations(ctlVolatility, 885, '\u037B');
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeStopRealTime3()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return;

            // This stop call shares ResetVolatilityView with VolatilityMarkRealtime1 and differs
            // from it only in the two integer arguments.
            IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ResetVolatilityView(ctlVolatility, 99, 90);
        }

        /// <summary>
        /// Reports false when no volatility control exists, which callers cannot tell apart from a
        /// crosshair that is switched off.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool VolatilityViewSkewByStrikeGetCrosshair()
        {
            ctlVolatility ctlVolatility = this.volatilityControl;

            if (ctlVolatility == null) return false;

            return IxroLio.Strategy.Resources.ctlStrategyLegs.GetSkewCrosshairEnabled(ctlVolatility, 820, '\u030F');
        }

        /// <summary>
        /// With no volatility control the requested crosshair state is dropped, not stored, so it
        /// is not applied if a control is assigned later.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityViewSkewByStrikeSetCrosshair(bool crosshair)
        {
            if (this.volatilityControl != null)
            {
                IxroLio.Strategy.Resources.ctlGeneral.SetSkewCrosshair(this.volatilityControl, crosshair, '\u008B', 244);
            }
        }

        /// <summary>
        /// The mark methods use the guard-then-call form, so they read the field twice, unlike the
        /// stop methods, which copy it to a local first.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityMarkRealtime1()
        {
            if (this.volatilityControl != null)
            {
                IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.ResetVolatilityView(this.volatilityControl, 984, 994);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityMarkRealtime2()
        {
            if (this.volatilityControl != null)
            {
                StrategySettingsPanel2.RunVolatilityCommand(this.volatilityControl, '\u0345', 832);
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void VolatilityMarkRealtime3()
        {
            if (this.volatilityControl != null)
            {
                // Third use of RunSkewOperations in this class; its constants differ from those in
                // the start 2 and stop 2 methods.
                IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.RunSkewOperations(this.volatilityControl, 55, '8');
            }
        }
    }
}
