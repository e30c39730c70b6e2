/*
 * Routes chart, hedging and evaluator commands from this strategy control to static helpers on
 * other types. Each public method first checks the child it works on (volatilityControl,
 * evaluatorControl or portfolioForm.HedgingView) and returns quietly, or returns null for the
 * getters, if that child is missing. Otherwise it passes the child and a fixed pair of constants
 * to a helper. Several methods share a helper and differ only in that constant pair, so the
 * constants decide which command runs. The methods keep no state of their own; they only read the
 * three child references, so commands do nothing until those children are assigned.
 */
using galdaLio.Analysis;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Forms.Securities;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.Resources.Controls;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.UI;
using Nevron.GraphicsCore;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    /// <summary>
    /// Strategy part control.
    /// </summary>
    public partial class ctlStrategy : AbstractPartControl
    {
        /// <summary>
        /// AggressiveInlining only asks the JIT to inline this small wrapper; the guard and
        /// forwarding behave the same either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilitySaveSkewness1()
        {
            // With no volatility view there is nothing to act on, so the command is silently
            // ignored rather than raising an error.
            if (volatilityControl == null)
                return;
            // ctlGeneral.RunSkewByStrikeActions is also used by VolatilitySaveSkewness2 and
            // VolatilityImpliedStandardResetZoomPan; only the number/char pair tells these calls
            // apart, so keep each pair exactly as it is.
            ctlGeneral.RunSkewByStrikeActions(volatilityControl, 23, '\u001B');
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilitySaveSkewness2()
        {
            if (volatilityControl == null) return;

            // Same helper as VolatilitySaveSkewness1 with a different constant pair; the order of
            // arguments is number first, then character.
            ctlGeneral.RunSkewByStrikeActions(volatilityControl, 806, '̫');
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilitySaveSkewness3()
        {
            if (volatilityControl == null) return;

            // StrategySettingsPanel2.RunVolatilityCommand takes the character before the number,
            // the reverse of ctlGeneral.RunSkewByStrikeActions, so swapping helpers also means
            // swapping argument order.
            StrategySettingsPanel2.RunVolatilityCommand(volatilityControl, 'Ƈ', 385);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityLoadSkewness1()
        {
            if (volatilityControl == null) return;

            // frmPendingOrdersWarning.ResetVolatilityView takes two integers and is shared with
            // VolatilityLoadSkewness2, VolatilityResetSkewness2 and
            // VolatilityImpliedStandardSaveAsImage.
            frmPendingOrdersWarning.ResetVolatilityView(volatilityControl, 655, 751);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityLoadSkewness2()
        {
            if (volatilityControl == null) return;

            // Differs from VolatilityLoadSkewness1 only in its two integer constants.
            frmPendingOrdersWarning.ResetVolatilityView(volatilityControl, 416, 449);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityLoadSkewness3()
        {
            if (volatilityControl == null) return;

            // Shares RunVolatilityCommand with VolatilitySaveSkewness3,
            // VolatilitySkewByStrikeMarkRealtime1 and VolatilityImpliedStandardPrintChart, again
            // with the character argument first.
            StrategySettingsPanel2.RunVolatilityCommand(volatilityControl, 'ˇ', 704);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityResetSkewness1()
        {
            if (volatilityControl == null) return;

            // Within this file, frmLoadFromPortfolio.ResetVolatilityView is called only here. It
            // takes two integers like the frmPendingOrdersWarning helper of the same name, but it
            // belongs to a different type.
            frmLoadFromPortfolio.ResetVolatilityView(volatilityControl, 265, 306);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityResetSkewness2()
        {
            if (volatilityControl == null) return;

            // Same helper and argument shape as the load-skewness methods; only the integer pair
            // differs.
            frmPendingOrdersWarning.ResetVolatilityView(volatilityControl, 932, 966);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityResetSkewness3()
        {
            if (volatilityControl == null) return;

            // FrmAddOTCVanilla.RunSkewOperations takes the number before the character and is
            // shared with VolatilitySkewByStrikeMarkRealtime2 and
            // VolatilitySkewByStrikeMarkRealtime3.
            FrmAddOTCVanilla.RunSkewOperations(volatilityControl, 244, 'ä');
        }

        /// <summary>
        /// Volatility view skew by strike mark in realtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilitySkewByStrikeMarkRealtime1()
        {
            // Copying the field into a local means the null check and the call use the same
            // reference, even if the field is reassigned between the two steps.
            var volatilityControl = this.volatilityControl;
            if (volatilityControl == null) return;

            StrategySettingsPanel2.RunVolatilityCommand(volatilityControl, '̨', 800);
        }

        /// <summary>
        /// Volatility view skew by strike mark in realtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilitySkewByStrikeMarkRealtime2()
        {
            // Same snapshot pattern as VolatilitySkewByStrikeMarkRealtime1, but it forwards to
            // RunSkewOperations instead of RunVolatilityCommand.
            var volatilityControl = this.volatilityControl;
            if (volatilityControl == null) return;

            FrmAddOTCVanilla.RunSkewOperations(volatilityControl, 978, 'σ');
        }

        /// <summary>
        /// Volatility view skew by strike mark in realtime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilitySkewByStrikeMarkRealtime3()
        {
            var volatilityControl = this.volatilityControl;
            if (volatilityControl == null) return;

            // Differs from VolatilitySkewByStrikeMarkRealtime2 only in the constant pair passed.
            FrmAddOTCVanilla.RunSkewOperations(volatilityControl, 735, 'ˍ');
        }

        /// <summary>
        /// Volatility Implied Standard reset zoom / pan.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityImpliedStandardResetZoomPan()
        {
            if (volatilityControl == null) return;

            // Uses the same helper as the save-skewness commands, although the summary describes a
            // reset of zoom and pan.
            ctlGeneral.RunSkewByStrikeActions(volatilityControl, 947, 'ν');
        }

        /// <summary>
        /// Volatility Implied Standard save as image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityImpliedStandardSaveAsImage()
        {
            if (volatilityControl == null)
            {
                return;
            }

            // Shares frmPendingOrdersWarning.ResetVolatilityView with the load-skewness methods.
            frmPendingOrdersWarning.ResetVolatilityView(volatilityControl, 169, 202);
        }

        /// <summary>
        /// Volatility Implied Standard print chart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public void VolatilityImpliedStandardPrintChart()
        {
            if (volatilityControl == null)
            {
                return;
            }
            // Shares RunVolatilityCommand with the other character-first volatility calls.
            StrategySettingsPanel2.RunVolatilityCommand(volatilityControl, '˃', 714);
        }

        /// <summary>
        /// Hedging table save changes.
        /// </summary>
        public void HedgingSaveChanges()
        {
            // Only HedgingView is checked here; portfolioForm is dereferenced directly, so it must
            // be assigned before this method is called.
            if (portfolioForm.HedgingView == null)
            {
                return;
            }
            // The hedging view is passed with a number and a character. No other method in this
            // file uses this helper.
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SaveHedgingChanges(portfolioForm.HedgingView, 1001, 'Θ');
        }

        /// <summary>
        /// Hedging table cancel changes.
        /// </summary>
        public void HedgingCancelChanges()
        {
            if (portfolioForm.HedgingView == null)
            {
                return;
            }
            // Cancelling goes through a different helper from saving, and it takes two integers
            // instead of a number and a character.
            StrategyEditorControl.CancelHedgeChanges(portfolioForm.HedgingView, 1006, 995);
        }

        /// <summary>
        /// Strategy analysis clear tool.
        /// </summary>
        public void StrategyAnalysis_ClearTool()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // StrategySettingsForm.ResetChartTools is shared with StrategyAnalysis_ZoomTool; the
            // constant pair selects which tool is applied.
            StrategySettingsForm.ResetChartTools(evaluatorControl, 'ˠ', 665);
        }

        /// <summary>
        /// Strategy analysis rotate tool.
        /// </summary>
        public void StrategyAnalysis_RotateTool()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // The helper called here takes two characters and is the only call of its kind in this
            // file; its name does not match the rotate summary, so check the helper before relying
            // on either.
            ExposureGridControl.ExportEvaluatorGrid(evaluatorControl, ';', 's');
        }

        /// <summary>
        /// Strategy analysis zoom tool.
        /// </summary>
        public void StrategyAnalysis_ZoomTool()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // Same helper as StrategyAnalysis_ClearTool, with a different constant pair.
            StrategySettingsForm.ResetChartTools(evaluatorControl, 'ɋ', 561);
        }

        /// <summary>
        /// Strategy analysis pan tool.
        /// </summary>
        public void StrategyAnalysis_PanTool()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // ctlStrategySettingsPriceFilters.ResetEvaluatorView is shared with
            // StrategyAnalysis_ResetView, and each calls it with its own constants.
            ctlStrategySettingsPriceFilters.ResetEvaluatorView(evaluatorControl, 'ͯ', 841);
        }

        /// <summary>
        /// Strategy analysis reset view tool.
        /// </summary>
        public void StrategyAnalysis_ResetView()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // Differs from StrategyAnalysis_PanTool only in the character and number passed.
            ctlStrategySettingsPriceFilters.ResetEvaluatorView(evaluatorControl, 'ǂ', 485);
        }

        /// <summary>
        /// Set strategy analysis perspective.
        /// </summary>
        /// <param name="proj">Perspective.</param>
        public void StrategyAnalysis_SetPerspective(PredefinedProjection proj)
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // proj is passed through unchanged, with no check on its value here; the constants
            // follow it in the argument list.
            StrategySettingsControl.SetPerspective2(evaluatorControl, proj, 'ɏ', 618);
        }

        /// <summary>
        /// Find values in the strategy analysis.
        /// </summary>
        public void StrategyAnalysis_FindValues(double x, double z)
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // x and z go to the helper in that order, before the two constant integers.
            ctlStrategySettingsAdditionalPayoff.FindEvaluatorValues(evaluatorControl, x, z, 756, 690);
            // The info panel is locked only after the lookup call returns, and only when an
            // evaluator exists; nothing in this file sets the flag back to false.
            evaluatorControl.LockedInfoPanel = true;
        }

        /// <summary>
        /// Save as image.
        /// </summary>
        public void StrategyAnalysis_SaveAsImage()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // Both constants for this helper are characters.
            IxroLio.Strategy.Resources.ctlStrategy.RunStrategyEvaluatorActions(evaluatorControl, 'ʪ', 'ʜ');
        }

        /// <summary>
        /// Chart settings.
        /// </summary>
        public void StrategyAnalysis_ChartSettings()
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // The number comes before the character for StrategySettingsForm.SetupChartFont.
            StrategySettingsForm.SetupChartFont(evaluatorControl, 416, 'Ǒ');
        }

        /// <summary>
        /// Gets the current underlying input.
        /// </summary>
        /// <returns>Current underlying input.</returns>
        public OptionEvaluatorInput StrategyAnalysisGrid_GetUnderlyingInput()
        {
            if (evaluatorControl == null)
            {
                // Callers must be ready for null, because every getter in this file returns null
                // when no evaluator exists.
                return null;
            }
            // StrategyParametersForm.GetEvaluatorInput also serves the volatility and risk-free
            // rate getters; only the integer pair selects which input is returned.
            return StrategyParametersForm.GetEvaluatorInput(evaluatorControl, 757, 695);
        }

        /// <summary>
        /// Gets the current time to expiry input.
        /// </summary>
        /// <returns>Current time to expiry input.</returns>
        public OptionEvaluatorInput StrategyAnalysisGrid_GetTimeToExpiryInput()
        {
            if (evaluatorControl == null)
            {
                return null;
            }
            // Time to expiry is read through ImportPosition.GetGridTimeInput, the only getter here
            // that passes a character constant.
            return ImportPosition.GetGridTimeInput(evaluatorControl, 498, 'ǒ');
        }

        /// <summary>
        /// Gets the current volatility input.
        /// </summary>
        /// <returns>Current volatility input.</returns>
        public OptionEvaluatorInput StrategyAnalysisGrid_GetVolatilityInput()
        {
            if (evaluatorControl == null)
            {
                return null;
            }
            // Same helper as the underlying and risk-free rate getters, with its own integer pair.
            return StrategyParametersForm.GetEvaluatorInput(evaluatorControl, 359, 292);
        }

        /// <summary>
        /// Gets the current risk free rate input.
        /// </summary>
        /// <returns>Current risk free rate input.</returns>
        public OptionEvaluatorInput StrategyAnalysisGrid_GetRiskFreeRateInput()
        {
            if (evaluatorControl == null)
            {
                return null;
            }
            // Differs from StrategyAnalysisGrid_GetUnderlyingInput and
            // StrategyAnalysisGrid_GetVolatilityInput only in its constants.
            return StrategyParametersForm.GetEvaluatorInput(evaluatorControl, 1023, 955);
        }

        /// <summary>
        /// Gets the current foreign risk free rate input.
        /// </summary>
        /// <returns>Current foreign risk free rate input.</returns>
        public OptionEvaluatorInput StrategyAnalysisGrid_GetForeignRiskFreeRateInput()
        {
            if (evaluatorControl == null)
            {
                return null;
            }
            // The foreign rate uses a separate helper on frmLoadFromPortfolio, with a number
            // followed by a character.
            return frmLoadFromPortfolio.GetEvaluatorInput(evaluatorControl, 935, 'ύ');
        }

        /// <summary>
        /// Sets the current underlying input.
        /// </summary>
        /// <param name="input">Current underlying input.</param>
        public void StrategyAnalysisGrid_SetUnderlyingInput(OptionEvaluatorInput input)
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // input is forwarded as given, so a null input reaches the helper;
            // frmStrategySettings.BindEvaluatorInputs is shared with the risk-free rate setter.
            IxroLio.Strategy.Forms.Settings.frmStrategySettings.BindEvaluatorInputs(evaluatorControl, input, 982, 951);
        }

        /// <summary>
        /// Sets the current time to expiry input.
        /// </summary>
        /// <param name="input">Current time to expiry input.</param>
        public void StrategyAnalysisGrid_SetTimeToExpiryInput(OptionEvaluatorInput input)
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // Time to expiry is set through frmPendingOrdersWarning.AssignEvaluatorInputs, a
            // different helper from the underlying setter.
            frmPendingOrdersWarning.AssignEvaluatorInputs(evaluatorControl, input, 1013, 900);
        }

        /// <summary>
        /// Sets the current volatility input.
        /// </summary>
        /// <param name="input">Current volatility input.</param>
        public void StrategyAnalysisGrid_SetVolatilityInput(OptionEvaluatorInput input)
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // This setter puts the character before the number, unlike the other setters in this
            // file.
            StrategySettingsControl.SetEvaluatorInputs(evaluatorControl, input, 'ǔ', 405);
        }

        /// <summary>
        /// Sets the current risk free rate input.
        /// </summary>
        /// <param name="input">Current risk free rate input.</param>
        public void StrategyAnalysisGrid_SetRiskFreeRateInput(OptionEvaluatorInput input)
        {
            if (evaluatorControl == null)
            {
                return;
            }
            // Same helper as StrategyAnalysisGrid_SetUnderlyingInput; only the integer pair
            // differs.
            IxroLio.Strategy.Forms.Settings.frmStrategySettings.BindEvaluatorInputs(evaluatorControl, input, 257, 355);
        }
    }
}
