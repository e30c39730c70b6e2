/*
 * Keeps a strategy control's analysis setup and a group of ribbon inputs in step, in both
 * directions. BindStrategyControls first loads the strategy's stored settings into the ribbon
 * through ApplyAnalysisSettings. It then resolves an x and a z evaluator input, either stored or
 * built from a combo's selected index, and queues their application onto the owner form's UI
 * thread through a BindingState object. It also queues a restriction step for users without the
 * analysis permission. CollectAnalysisOutput goes the other way: it builds both inputs and the
 * output measure from the ribbon controls, writes them to the strategy and updates the two labels.
 * Both directions turn strategy redraw off while they write.
 */
using System;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using beeUI;
using zalneBex;
using calneVo;
using galdaLio.Analysis;
using IxroLio.Strategy.Controls;

using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

using Control = System.Windows.Forms.Control;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        internal sealed partial class AlertPanel4
        {
            /// <summary>
            /// Checked at the end of BindStrategyControls; only users lacking it get the
            /// restriction step queued.
            /// </summary>
            private const UserPermissions AnalysisPermission = (UserPermissions)82;

            /// <summary>
            /// These four parameter types are matched in this order to combo indexes 0 to 3, for
            /// both the analysis mode combo and the input parameter combo; a type outside the four
            /// leaves the combo's index unchanged.
            /// </summary>
            private const InputParameterType ParameterUnderlying = 0;
            private const InputParameterType ParameterVolatility = InputParameterType.AnalisysDate;
            private const InputParameterType ParameterTime = InputParameterType.Volatility;
            private const InputParameterType ParameterRate = InputParameterType.RiskFreeRate;

            /// <summary>
            /// The strategy's current chart tool is compared with these three to decide which
            /// option button shows as checked.
            /// </summary>
            private const Chart3DTool Chart3DToolOne = Chart3DTool.Rotate;
            private const Chart3DTool Chart3DToolTwo = Chart3DTool.Zoom;
            private const Chart3DTool Chart3DToolThree = Chart3DTool.Pan;

            /// <summary>
            /// Its integer value is passed along with the output measure combo when
            /// CollectAnalysisOutput reads the measure back.
            /// </summary>
            private const AnalysisMeasureType DefaultOutputMeasure = AnalysisMeasureType.AtNow;

            /// <summary>
            /// Readiness checks run against this form, and every deferred update in
            /// BindStrategyControls is queued on its thread.
            /// </summary>
            public MainRibbonForm Owner;
            public RibbonTabItem RibbonTab;
            public ComboBoxItem AnalysisModeItem;
            public ComboBoxItem InputParameterItem;
            public ComboBoxItem OutputMeasureItem;
            public beeDoubleInput FirstValueInput;
            public beeDoubleInput MinimumValueInput;
            public beeDoubleInput SecondValueInput;
            public beeDoubleInput MaximumValueInput;
            public beeDoubleInput EndValueInput;
            public beeDoubleInput FourthValueInput;
            public DateTimeInput FirstDateInput;
            public DateTimeInput MinimumDateInput;
            public DateTimeInput SecondDateInput;
            public DateTimeInput MaximumDateInput;
            public DateTimeInput ThirdDateInput;
            public DateTimeInput LastDateInput;
            public ControlContainerItem FirstInputPanel;
            public ControlContainerItem MaximumPanel;
            public ControlContainerItem FirstDatePanel;
            public ControlContainerItem FourthInputPanel;
            public ControlContainerItem FifthInputPanel;
            public ControlContainerItem ModePanel;
            public ControlContainerItem ParameterPanel;
            public ControlContainerItem EighthInputPanel;
            public ControlContainerItem NinthInputPanel;
            public ControlContainerItem TenthInputPanel;
            public ControlContainerItem EleventhInputPanel;
            public ControlContainerItem ActionPanel;
            public LabelItem TitleLabel;
            public LabelItem SelectedModeLabel;
            public ButtonItem EnableButton;
            public ButtonItem OptionOneButton;
            public ButtonItem OptionTwoButton;
            public ButtonItem OptionThreeButton;

            public void BindStrategyControls(ctlStrategy p)
            {
                // Carries the strategy and the resolved inputs so the delegates queued below can
                // still read them after this method returns; each call gets its own instance.
                BindingState state = new BindingState();
                state.Owner = this;
                state.Strategy = p;

                #region if
                if (state.Strategy == null)
                    return;
                if (this.Owner == null)
                    return;
                // When either readiness check on the owner reports true, the method returns before
                // anything is loaded or queued.
                if (TradingSettingsPanel.IsControlReady<Control>(this.Owner, 234, 247))
                    return;
                if (TradingSettingsPanel.IsControlReady<Control>(this.Owner, 388, 408))
                    return;
                #endregion

                // Runs synchronously before anything is queued, so the combos already hold the
                // strategy's selections when the fallbacks below read their selected indexes.
                this.ApplyAnalysisSettings(state.Strategy);

                #region x input
                state.XInput = RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(state.Strategy, 'ħ', 349);
                // With no stored x input, one is built from the mode combo's current index; if
                // that also gives null, nothing is queued for x.
                if (state.XInput == null)
                    state.XInput = BuildOptionEvaluatorInput(FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(this.AnalysisModeItem, 459, 481), state.Strategy);

                // The update runs later on the owner's UI thread, not inside this call.
                if (state.XInput != null)
                    SuperGridView.BeginInvokeOnControl<Delegate, Control>(this.Owner, new MethodInvoker(state.ApplyXInput), 875, 876);
                #endregion

                #region z input
                // Mirrors the x section, but the fallback is built from the input parameter
                // combo's index.
                state.ZInput = RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(state.Strategy, 'ʇ', 764);
                if (state.ZInput == null)
                    state.ZInput = BuildOptionEvaluatorInput(FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(this.InputParameterItem, 104, 66), state.Strategy);

                if (state.ZInput != null)
                    this.Owner.BeginInvoke(new MethodInvoker(state.ApplyZInput));
                #endregion

                #region permission
                // Queued by the same Owner.BeginInvoke as the z update and after it, so it runs
                // after that update on the owner's message queue.
                if (!UserInfo.HasPermission(AnalysisPermission))
                    this.Owner.BeginInvoke(new MethodInvoker(state.ApplyRestrictions));
                #endregion
            }

            public void ApplyAnalysisSettings(ctlStrategy p)
            {
                #region if
                if (p == null)
                    return;
                #endregion

                // Redraw stays off for all the control writes below; the finally block turns it
                // back on whichever path is taken, including after an exception.
                RibbonApps.SetRedrawEnabled<ctlStrategy>(p, false, 98, '\u001B');

                try
                {
                    #region chart tool
                    // A tool other than the three constants leaves all three option buttons
                    // unchecked, and the checks are exclusive, so at most one is checked.
                    Chart3DTool tool = RibbonIcebergStrategyCharts.GetCurrentTool<ctlStrategy>(p, '͂', 868);

                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.OptionThreeButton, tool == Chart3DToolThree, 270, 'ł');
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.OptionOneButton, tool == Chart3DToolOne, 335, 'ă');
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.OptionTwoButton, tool == Chart3DToolTwo, 515, 'ɏ');
                    RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(this.EnableButton, RibbonIcebergStrategyFinderResults.GetStrategyFlag<ctlStrategy>(p, 435, 471), 697, '˵');
                    #endregion

                    if (RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, 'ˍ', 695) != null)
                    {
                        #region cmbStrategyAnalysis_InputParameter
                        // Maps the stored parameter type to the mode combo; for example a stored
                        // ParameterTime selects index 2.
                        InputParameterType parameter = DataFeedGridForm.GetInputParameterType<OptionEvaluatorInput>(RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, 'ς', 952), 'Ͼ', 899);

                        switch (parameter)
                        {
                            case ParameterUnderlying:
                                ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.AnalysisModeItem, 0, 'ϥ', 914);
                                break;
                            case ParameterVolatility:
                                ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.AnalysisModeItem, 1, 'V', 33);
                                break;
                            case ParameterTime:
                                ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.AnalysisModeItem, 2, 'Â', 181);
                                break;
                            case ParameterRate:
                                ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.AnalysisModeItem, 3, 'ʆ', 753);
                                break;
                        }
                        #endregion

                        #region inputShift
                        // The stored minimum goes to the first numeric field; the next region puts
                        // the stored maximum in the second.
                        frmMainImages.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(this.FirstValueInput, RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, 'ŀ', 314), 892, 840), 'ŏ', 'Ŀ');
                        #endregion

                        #region inputVolatilitySkew
                        frmMainImages.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(this.SecondValueInput, RibbonBroker.GetMaximum<OptionEvaluatorInput>(RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, 'Ǜ', 417), 234, '¢'), 'ɜ', 'Ȭ');
                        #endregion

                        #region datTimeMinimum, datTimeMaximum
                        // The same minimum and maximum are also shown as dates. A failure
                        // converting or setting either one is swallowed, so the numeric fields
                        // keep their new values; if only the second fails, the first date still
                        // changes.
                        try
                        {
                            RibbonIcebergPortfolio.SetDateValue<DateTimeInput>(this.FirstDateInput, RibbonIcebergOptionsEvaluator3D.ConvertFromOADate(RibbonIcebergStrategyGridAnalysis.GetMinimumValue<OptionEvaluatorInput>(RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, 'ĳ', 329), 404, 416), 97, 'U'), 835, 789);
                            RibbonIcebergPortfolio.SetDateValue<DateTimeInput>(this.SecondDateInput, RibbonIcebergOptionsEvaluator3D.ConvertFromOADate(RibbonBroker.GetMaximum<OptionEvaluatorInput>(RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, '«', 209), 106, '"'), 836, 'Ͱ'), 854, 768);
                        }
                        catch
                        {
                            ;
                        }
                        #endregion
                    }
                    else
                    {
                        // With no stored x input, the mode combo takes the first index that
                        // differs from the parameter combo's. For example, parameter at 0 gives
                        // mode 1, and parameter at 2 gives mode 0. With no items, the mode combo
                        // is left as it was.
                        for (int i = 0; i < RibbonHelp.GetItems<ComboBoxItem>(this.AnalysisModeItem, 220, 207).Count; i++)
                        {
                            if (FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(this.InputParameterItem, 397, 423) == i)
                                continue;
                            else
                            {
                                ComboBoxHelper.SetSelectedIndex<ComboBoxItem>(this.AnalysisModeItem, i, 'ͺ', 781);
                                break;
                            }
                        }
                    }

                    #region zInput
                    // Runs after the x section, so the fallback below compares against the mode
                    // index that section has just chosen.
                    if (RibbonTPOImages.GetOptionEvaluatorInput<ctlStrategy>(p, '®', 213) != null)
                    {
                        switch (p.StrategyAnalysis_ZInput.InputParameter)
                        {
                            case ParameterUnderlying:
                                this.InputParameterItem.SelectedIndex = 0;
                                break;
                            case ParameterVolatility:
                                this.InputParameterItem.SelectedIndex = 1;
                                break;
                            case ParameterTime:
                                this.InputParameterItem.SelectedIndex = 2;
                                break;
                            case ParameterRate:
                                this.InputParameterItem.SelectedIndex = 3;
                                break;
                        }

                        // Numeric fields take the stored values directly, with no range
                        // conversion.
                        this.MinimumValueInput.Value = p.StrategyAnalysis_ZInput.Minimum;
                        this.MaximumValueInput.Value = p.StrategyAnalysis_ZInput.Maximum;

                        // DateTime.FromOADate throws ArgumentException for values outside roughly
                        // -657435 to 2958465.99999999, for example a maximum of 1e7. The empty
                        // catch then leaves the date pickers as they were; if only the maximum
                        // fails, the minimum date has already changed.
                        try
                        {
                            this.MinimumDateInput.Value = DateTime.FromOADate(p.StrategyAnalysis_ZInput.Minimum);
                            this.MaximumDateInput.Value = DateTime.FromOADate(p.StrategyAnalysis_ZInput.Maximum);
                        }
                        catch
                        {
                            ;
                        }
                    }
                    else
                    {
                        // Picks the first index that differs from the mode combo; for example mode
                        // 0 gives parameter 1, so the two combos don't end on the same index while
                        // the combo has more than one item.
                        for (int i = 0; i < this.InputParameterItem.Items.Count; i++)
                        {
                            if (this.AnalysisModeItem.SelectedIndex == i)
                                continue;
                            else
                            {
                                this.InputParameterItem.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    #endregion

                    #region cmbStrategyAnalysis_OutputMeasure
                    // Selects the combo entry by the enum's integer value.
                    beeUI.ComboItem.SetComboItem(this.OutputMeasureItem, (int)p.StrategyAnalysis_OutputMeasure);
                    #endregion
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and not rethrown, so the ribbon may be left only
                    // partly updated.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    p.StrategyAnalysis_RedrawEnabled = true;
                }
            }

            /// <summary>
            /// Reads the ribbon controls back into the strategy, the reverse of
            /// ApplyAnalysisSettings.
            /// </summary>
            public void CollectAnalysisOutput(ctlStrategy p)
            {
                #region if
                if (p == null)
                    return;
                #endregion

                #region ctlIcebergStrategySettings
                object option_evaluator_input = null;
                object z_input = null;
                AnalysisMeasureType input_measure;
                #endregion

                // Redraw is switched back on at the end of the method, after every input and the
                // measure have been written.
                RibbonApps.SetRedrawEnabled<ctlStrategy>(p, false, 309, 'Ō');

                #region evaluator inputs
                // One builder serves both inputs: the x input takes the mode combo, the first and
                // second value fields and the first and second dates, while the z input takes the
                // parameter combo with the minimum and maximum fields and dates.
                option_evaluator_input = MainRibbonForm.BuildEvaluatorInputFromControls(
                    AnalysisModeItem, 
                    FirstValueInput, SecondValueInput, FirstDateInput, SecondDateInput);

                z_input = MainRibbonForm.BuildEvaluatorInputFromControls(
                    InputParameterItem, 
                    MinimumValueInput, MaximumValueInput, MinimumDateInput, MaximumDateInput);
                #endregion

                #region Ribbon
                // The x input goes through a direct cast, so a non-null object of another type
                // throws InvalidCastException here; the z input uses as, which passes null
                // instead.
                RibbonOverSpreadWatchlist.SetStrategyInput<ctlStrategy, OptionEvaluatorInput>(p, ((OptionEvaluatorInput)option_evaluator_input), 801, 805);
                RibbonIcebergStrategyVolatilitySkew.AssignStrategyInputs<OptionEvaluatorInput, ctlStrategy>(p, z_input as OptionEvaluatorInput, 57, 't');
                #endregion

                #region labels
                // The title label is rewritten only when an x input was built; otherwise it keeps
                // its previous text.
                if (option_evaluator_input as OptionEvaluatorInput != null)
                {
                    RibbonIcebergPortfolio.SetItemText<string, BaseItem>(
                        TitleLabel,
                        brameDor.Resources.Forms.frmAbout.GetItemText<BaseItem>(this.AnalysisModeItem, 531, 'Ȼ'),
                        620,
                        551);
                }

                if (z_input as OptionEvaluatorInput != null)
                {
                    // The mode label copies the parameter combo's text only when a z input was
                    // built.
                    this.SelectedModeLabel.Text = this.InputParameterItem.Text;
                }
                #endregion

                #region input measure
                // The measure is read from the combo with AtNow's integer value passed as the
                // second argument, then cast back to the enum.
                input_measure = (AnalysisMeasureType)
                    beeUI.ComboItem.GetComboValue(
                            this.OutputMeasureItem, 
                            (int)DefaultOutputMeasure);

                p.StrategyAnalysis_OutputMeasure = input_measure;
                #endregion

                p.StrategyAnalysis_RedrawEnabled = true;
            }
        }      
    }
}
