using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        // The four handlers of the strategy bar's menu (MainRibbonForm.EvaluatorRibbonBar.cs wires them; the first three items and the
        // fourth, which begins a group) stand in no file. Their twins are the same bar's other versions: GeneralRef
        // (MainRibbonForm.StrategyBar.cs wires OnEnableChanged, OnResetRequested, OnOpenSettings, OnRefreshRequested to its four
        // menu items, and OnShowSplash.. OnDefaultLayout where this class has ShowOptionsEvaluator3D.. SetDefaultLayout) and
        // RibbonEventHandlers (MainRibbonForm.26.2.cs/115.cs); each takes the step its twin takes, under the start's names.
        private sealed partial class ChartActionHandlers
        {
            internal void OnShowSearch(object sender, EventArgs e)
            {
                this.Form?.CreateStrategyView(true);
            }

            internal void OnHideSearch(object sender, EventArgs e)
            {
                this.Form?.ScanStrategyFolder();
            }

            internal void OnSaveLayout(object sender, EventArgs e)
            {
                MainRibbonForm.SaveStrategyFile(this.Form?.GetStrategy());
            }

            internal void OnResetLayout(object sender, EventArgs e)
            {
                this.Form?.SaveActiveStrategy();
            }
        }

        // The global hedge button's handler (MainRibbonForm.HedgingTab.cs wires MenuButton.Click to it; in no file). Its holder
        // keeps the button and the bar's CrosshairHandlers (for their Owner); its twins on the same button are
        // HedgeButtonHandlers.OnEnabledChanged (MainRibbonForm.115.cs, wired in 25.2.cs, whose ButtonRow.AltResetItem takes
        // the button where MainRibbonForm.HedgingTab.cs's AlertList.GlobalHedgeItem does) and HedgeOptionsHandlers.OnWorkflowChanged (90.3.cs):
        // flip the button, then the strategy's workflow manager follows it.
        private sealed partial class MenuItemHolder
        {
            internal void OnStrategyClick(object sender, EventArgs e)
            {
                IxroLio.Strategy.Controls.ctlStrategy strategy = this.Handlers.Owner.GetStrategy();
                if (strategy == null)
                {
                    return;
                }
                galdaLio.Strategies.StrategyContext context = strategy.Strategy;
                if (context == null)
                {
                    return;
                }
                this.MenuButton.Checked = !this.MenuButton.Checked;
                IxroLio.Workflow.WorkflowExtension workflow = context.FindExtension(typeof(IxroLio.Workflow.WorkflowExtension)) as IxroLio.Workflow.WorkflowExtension;
                if (workflow == null || workflow.Manager == null)
                {
                    return;
                }
                workflow.Manager.Enabled = this.MenuButton.Checked;
            }
        }
    }
}
