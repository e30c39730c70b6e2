/*
 * Nested helper classes of the main ribbon form keep ribbon items in step with a strategy control.
 * AlertPanel6 mirrors hedge settings into toggle buttons, ItemCollection sets the scan, finder,
 * save and export buttons, and AboutButtonItem fills strategy inputs and schedules step and
 * min/max updates through the form. The three update methods do nothing when given a null
 * strategy, and each item is null-checked, so items that were never assigned are skipped.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls;
using IxroLio.UI;
using IxroLio.Workflow;
using System;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using brameDor;
using brameDor.Properties;
using brameDor.Resources.Forms.Ribbon;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        internal sealed partial class AlertSection
        {
            internal sealed partial class SecurityFilter
            {
                /// <summary>
                /// Eligibility is exactly the result of the hedge-security test on the given
                /// security; no other filtering happens here.
                /// </summary>
                internal bool IsEligible(Security p)
                {
                    return RibbonIcebergStrategyVolatilityCone.IsHedgeSecurity<Security>(p, 595, 581);
                }
            }
        }

        internal sealed class AlertPanel6
        {
            public RibbonTabItem HedgeTab;
            public ButtonItem GlobalHedgeItem;
            public ButtonItem CrosshairItem;
            public void UpdateHedgeItems(ctlStrategy p)
            {
                if (p == null)
                    return;
                // The check state is written only when the item exists and both the strategy
                // context and its settings are non-null, so reading Settings.GlobalHedgeEnable
                // cannot hit a null context.
                if (GlobalHedgeItem != null
                    && RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 376, 371) != null
                    && RibbonIcebergStrategyComparison.GetStrategySettings<StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 314, 305), 472, 417) != null)
                    GlobalHedgeItem.Checked = RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 412, 407).Settings.GlobalHedgeEnable;
                // The crosshair toggle is updated whether or not the global hedge branch above
                // ran.
                if (CrosshairItem == null)
                    return;
                CrosshairItem.Checked = p.HasHedgingCrosshair;
            }
        }

        internal sealed class ButtonGroup3
        {
            public RibbonTabItem RibbonTab;
        }

        internal sealed class ItemCollection
        {
            public RibbonTabItem StrategyTab;
            public RibbonBar ChartBar;
            public RibbonBar OrderBar;
            public RibbonBar ScannerBar;
            public ButtonItem ScanButton;
            public ButtonItem FinderButton;
            public ButtonItem SaveButton;
            public ButtonItem ExportButton;
            public ButtonItem RunButton;
            public ButtonItem StopButton;
            public ButtonItem PauseButton;
            public ButtonItem ResetButton;
            public ButtonItem OptimizeButton;
            public ButtonItem BacktestButton;
            public ButtonItem ExpandButton;
            public ButtonItem CollapseButton;
            public ButtonItem ApplyButton;
            public ButtonItem CancelButton;
            public ButtonItem CloseButton;
            public void UpdateButtonStates(ctlStrategy p)
            {
                if (p == null)
                    return;
                if (ScanButton != null)
                {
                    // The workflow extension is looked up on the strategy context by type; the
                    // as-cast yields null if the result is not a WorkflowExtension.
                    WorkflowExtension workflowExtension = RibbonIcebergStrategyGeneral.FindStrategyExtension<Type, StrategyContext>(RibbonIcebergStrategyVegaInOut.GetStrategyContext<AbstractPartControl>(p, 341, 350), typeof(WorkflowExtension), 'Ż', 355) as WorkflowExtension;
                    // The scan button's check state follows whether the extension's workflow
                    // manager is enabled; with no extension or no manager, the button keeps its
                    // current state.
                    if (workflowExtension != null && FormGlobalLayout.GetManager<WorkflowExtension>(workflowExtension, 966, 989) != null)
                        RibbonStockScanner.ApplyButtonCheckState<ButtonItem>(ScanButton, Resources.IsWorkflowEnabled<WorkflowManager>(FormGlobalLayout.GetManager<WorkflowExtension>(workflowExtension, 312, 291), 411, 'ǒ'), 216, '\u0094');
                }
                // One negated strategy flag drives the finder, save and export buttons together.
                // If the flag is true, all three are disabled.
                bool flag = !RibbonIcebergStrategyFinderResults.GetStrategyFlag<ctlStrategy>(p, 230, 129);
                if (FinderButton != null)
                    FinderButton.Enabled = flag;
                if (SaveButton != null)
                    SaveButton.Enabled = flag;
                // Returning when ExportButton is null is the same as guarding the last assignment.
                if (ExportButton == null)
                    return;
                ExportButton.Enabled = flag;
            }
        }

        internal sealed partial class AboutButtonItem
        {
            /// <summary>
            /// Binding does nothing until Form is set.
            /// </summary>
            public MainRibbonForm Form;
            public ControlContainerItem MinPanel;
            public ControlContainerItem MaxPanel;
            public ControlContainerItem StepPanel;
            public ControlContainerItem LimitContainer;
            public ControlContainerItem ExpiryPanel;
            public ControlContainerItem ResultPanel;
            public ControlContainerItem CountPanel;
            public void BindStrategyControls(ctlStrategy p)
            {
                if (p == null)
                    return;
                // Binding stops if either readiness check on Form reports true.
                if (Form == null || TradingSettingsPanel.IsControlReady<Control>(Form, 314, 295))
                    return;
                if (TradingSettingsPanel.IsControlReady<Control>(Form, 7, 27))
                    return;
                // Inputs are populated first, so both updaters below are built after it.
                PopulateInputs(p);
                StepValueUpdater stepUpdater = new StepValueUpdater();
                stepUpdater.Owner = this;
                // The step updater's input comes from the strategy and the selected index of
                // ModeComboBox, while the min/max updater uses ModeCombo.
                stepUpdater.Input = BuildEvaluatorInput(FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(ModeComboBox, 1003, 961), p);
                // Nothing is scheduled when no evaluator input could be built.
                if (stepUpdater.Input != null)
                    SuperGridView.BeginInvokeOnControl<Delegate, Control>(Form, new MethodInvoker(stepUpdater.UpdateStepInputs), 32, 39);
                MinMaxUpdater minMaxUpdater = new MinMaxUpdater();
                minMaxUpdater.Owner = this;
                minMaxUpdater.Input = BuildEvaluatorInput(FormGlobalLayout.GetSelectedIndex<ComboBoxItem>(ModeCombo, 531, 569), p);
                if (minMaxUpdater.Input == null)
                    return;
                // BeginInvoke queues the min/max update on the form's UI thread. It therefore runs
                // after this method returns rather than inline.
                Form.BeginInvoke(new MethodInvoker(minMaxUpdater.UpdateMinMaxInputs));
            }
        }
    }
}
