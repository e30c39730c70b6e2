// The closure classes (in no file) that the start's code creates to queue a ribbon
// panel's input updates on the form's thread: ChartPanel7.BindPortfolio (MainRibbonForm.ParameterInputs.cs), GridState.BuildPortfolioView
// (MainRibbonForm.RibbonLayout.Designer.cs), AboutButtonItem.BindStrategyControls (RibbonWindow.StrategyPosition.cs) and
// CreateRibbonBar's load button (MainRibbonForm.LoadRibbonBar.cs). Each holds the fields its caller sets; each update step writes the
// input's range into the inputs that the host's own load method (LoadInputs/PopulateInputs) fills from the same axis, as their
// twins do (ChartImageMarker/StrikeDateHandler in MainRibbonForm.ChartBinding.cs, ColumnSet/DateBindingClosure/PortfolioRefreshClosure in
// Ribbon.Options.cs), then lays the panel out for the axis' selection.
using System;
using galdaLio.Analysis;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed partial class ChartPanel7
        {
            private sealed class PortfolioClosure
            {
                public ChartPanel7 Owner;
                public IxroLio.Portfolio.ctlIxroLioPortfolio Portfolio;

                // As PortfolioRefreshClosure.RefreshOwner: the panel's options are stored back into the portfolio.
                internal void RefreshPortfolio()
                {
                    Owner.StoreChartOptions(Portfolio);
                }
            }

            private sealed class ControlClosure
            {
                public OptionEvaluatorInput Input;
                public PortfolioClosure Context;

                // The first axis (ParameterTypeCombo), as ChartImageMarker.ApplyEvaluatorSettings.
                internal void FillExpiryDates()
                {
                    ChartPanel7 panel = Context.Owner;
                    panel.LowerBoundInput.Value = Input.Minimum;
                    panel.StepInput.Value = Input.Maximum;
                    try
                    {
                        panel.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                        panel.EndDateInput2.Value = DateTime.FromOADate(Input.Maximum);
                    }
                    catch
                    {
                    }
                    panel.ApplyRibbonLayout();
                }
            }

            private sealed class ExpiryDateUpdater
            {
                public OptionEvaluatorInput Input;
                public PortfolioClosure Context;

                // The second axis (InputKindCombo), as StrikeDateHandler.ApplyStrikeSettings.
                internal void FillMaturityDates()
                {
                    ChartPanel7 panel = Context.Owner;
                    panel.MinimumInput.Value = Input.Minimum;
                    panel.MaximumInput.Value = Input.Maximum;
                    try
                    {
                        panel.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
                        panel.MaximumDateInput.Value = DateTime.FromOADate(Input.Maximum);
                    }
                    catch
                    {
                    }
                    panel.ApplyAlternateRibbonLayout();
                }
            }
        }

        internal sealed partial class GridState
        {
            // The rows axis (ExpiryComboItem), into the inputs LoadInputs fills from the rows input.
            internal sealed class ExpiryPortfolioState
            {
                public GridState Owner;
                public OptionEvaluatorInput Input;

                internal void BindStep()
                {
                    Owner.StartInput.Value = Input.Minimum;
                    Owner.ValueInput.Value = Input.Maximum;
                    try
                    {
                        Owner.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                        Owner.ValueDateInput.Value = DateTime.FromOADate(Input.Maximum);
                    }
                    catch
                    {
                    }
                    Owner.RateInput.Value = Input.Step;
                    Owner.UpdateFirstGroupVisibility();
                }
            }

            // The columns axis (ChoiceCombo), into the inputs LoadInputs fills from the columns input.
            internal sealed class FormRefreshState
            {
                public GridState Owner;
                public OptionEvaluatorInput Input;

                internal void BindRange()
                {
                    Owner.DividendInput.Value = Input.Minimum;
                    Owner.MaximumInput.Value = Input.Maximum;
                    try
                    {
                        Owner.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
                        Owner.ExpiryDateInput.Value = DateTime.FromOADate(Input.Maximum);
                    }
                    catch
                    {
                    }
                    Owner.MaxInput.Value = Input.Step;
                    Owner.UpdateSecondGroupVisibility();
                }
            }
        }

        internal sealed partial class AboutButtonItem
        {
            // The rows axis (ModeComboBox), into the inputs PopulateInputs fills from the rows input.
            private sealed class StepValueUpdater
            {
                public AboutButtonItem Owner;
                public OptionEvaluatorInput Input;

                internal void UpdateStepInputs()
                {
                    Owner.LowerBoundInput.Value = Input.Minimum;
                    Owner.QuantityInput.Value = Input.Maximum;
                    try
                    {
                        Owner.StartDateInput.Value = DateTime.FromOADate(Input.Minimum);
                        Owner.EndDateInput2.Value = DateTime.FromOADate(Input.Maximum);
                    }
                    catch
                    {
                    }
                    Owner.StopInput.Value = Input.Step;
                    Owner.UpdateModeVisibility();
                }
            }

            // The columns axis (ModeCombo), into the inputs PopulateInputs fills from the columns input.
            private sealed class MinMaxUpdater
            {
                public AboutButtonItem Owner;
                public OptionEvaluatorInput Input;

                internal void UpdateMinMaxInputs()
                {
                    Owner.LimitInput.Value = Input.Minimum;
                    Owner.MaximumInput.Value = Input.Maximum;
                    try
                    {
                        Owner.EndDateInput.Value = DateTime.FromOADate(Input.Minimum);
                        Owner.MaxDateInput.Value = DateTime.FromOADate(Input.Maximum);
                    }
                    catch
                    {
                    }
                    Owner.StepInput.Value = Input.Step;
                    Owner.UpdateTargetVisibility();
                }
            }
        }

        // The load button of CreateRibbonBar (MainRibbonForm.LoadRibbonBar.cs). Not pinned by any caller (its click's body is in no file and
        // no twin of its name is in another version's pieces): it does nothing.
        private sealed class ButtonLoadHandlers
        {
            public AlertSettingsPage Owner;
            public DevComponents.DotNetBar.ButtonItem Button;

            internal void LoadStrategy(object sender, EventArgs e)
            {
            }
        }
        internal sealed partial class AlertPanel4
        {
            // The closure of BindStrategyControls (frmMain.IcebergStrategy.cs): the X and Z inputs go into the inputs that
            // ApplyAnalysisSettings fills from the same axis; the step queued for users without the analysis permission stores the
            // panel back into the strategy (CollectAnalysisOutput), as its twins UpdateContext.SaveOwnerSettings
            // (MainRibbonForm.WatchlistPanel.cs) and PortfolioRefreshClosure.RefreshOwner (Ribbon.Options.cs) do.
            private sealed class BindingState
            {
                public AlertPanel4 Owner;
                public IxroLio.Strategy.Controls.ctlStrategy Strategy;
                public OptionEvaluatorInput XInput;
                public OptionEvaluatorInput ZInput;

                internal void ApplyXInput()
                {
                    Owner.FirstValueInput.Value = XInput.Minimum;
                    Owner.SecondValueInput.Value = XInput.Maximum;
                    try
                    {
                        Owner.FirstDateInput.Value = DateTime.FromOADate(XInput.Minimum);
                        Owner.SecondDateInput.Value = DateTime.FromOADate(XInput.Maximum);
                    }
                    catch
                    {
                    }
                }

                internal void ApplyZInput()
                {
                    Owner.MinimumValueInput.Value = ZInput.Minimum;
                    Owner.MaximumValueInput.Value = ZInput.Maximum;
                    try
                    {
                        Owner.MinimumDateInput.Value = DateTime.FromOADate(ZInput.Minimum);
                        Owner.MaximumDateInput.Value = DateTime.FromOADate(ZInput.Maximum);
                    }
                    catch
                    {
                    }
                }

                internal void ApplyRestrictions()
                {
                    Owner.CollectAnalysisOutput(Strategy);
                }
            }
        }

        // The hedging bar's two buttons (MainRibbonForm.StrategyTab.cs). The hedge button is the one whose check state
        // MainRibbonForm.OptimizeTabState.cs reads from the strategy's GlobalHedgeEnable: its click flips it into DeltaHedge and GlobalHedgeEnable
        // as its twin DeltaHedgeHandler.OnDeltaHedgeToggled (MainRibbonForm.105.cs; the twin's first check calls a wrapper no file
        // holds, whose rule is unknown, and is not carried). The global hedge button is the one MainRibbonForm.OptimizeTabState.cs checks from the
        // strategy's workflow manager: its click flips it into the manager's Enabled, as its twins ButtonMenuState.OnManagerToggled
        // and ManagerEnableHandler.OnManagerToggled.
        private sealed class ChartMenuHandlers
        {
            public MainRibbonForm Form;
            public DevComponents.DotNetBar.ButtonItem HedgeButton;
            public DevComponents.DotNetBar.ButtonItem GlobalHedgeButton;

            internal void OnStrategyChecked(object sender, EventArgs e)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = Form?.GetStrategy();
                if (strategy == null || strategy.Strategy == null || strategy.Strategy.Settings == null)
                {
                    return;
                }
                HedgeButton.Checked = !HedgeButton.Checked;
                strategy.Strategy.Settings.DeltaHedge = HedgeButton.Checked;
                strategy.Strategy.Settings.GlobalHedgeEnable = HedgeButton.Checked;
                strategy.FullRedrawRequired = true;
            }

            internal void OnManagerToggled(object sender, EventArgs e)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = Form?.GetStrategy();
                if (strategy == null || strategy.Strategy == null)
                {
                    return;
                }
                IxroLio.Workflow.WorkflowExtension extension = strategy.Strategy.FindExtension(typeof(IxroLio.Workflow.WorkflowExtension)) as IxroLio.Workflow.WorkflowExtension;
                if (extension == null || extension.Manager == null)
                {
                    return;
                }
                GlobalHedgeButton.Checked = !GlobalHedgeButton.Checked;
                extension.Manager.Enabled = GlobalHedgeButton.Checked;
            }
        }
    }
}
