/*
 * Holds groups of ribbon control references and updates their checked or enabled state from a
 * ctlStrategy passed in on each call. ButtonSave copies the active strategy's global hedge setting
 * and the crosshair flag onto two toggle buttons. ButtonRefresh enables the clear button from the
 * workflow manager's what-if flag and gates execute, cancel and stop on the forward stack.
 * AnalysisSetupDialog fills its inputs, then hands work built from the two combo selections to the
 * owner form's UI thread.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using IxroLio.Strategy.Controls;
using IxroLio.Workflow;

using galdaLio;
using beeUI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed class ButtonSave
		{
			public RibbonTabItem HedgeTab;
			public ButtonItem HedgeButton;
			public ButtonItem CrosshairButton;

			/// <summary>
			/// Returns without change on a null strategy control; a button is also left as is when
			/// its field is null or, for the hedge button, when there is no active strategy or it
			/// has no settings.
			/// </summary>
			public void UpdateHedgeState(ctlStrategy p)
			{
				if (p == null) return;

				if (this.HedgeButton != null)
				{
					StrategyContext ctx = p.GetActiveStrategy();
					if (ctx != null && ctx.Settings != null)
						this.HedgeButton.Checked = ctx.Settings.GlobalHedgeEnable;
				}

				if (this.CrosshairButton != null)
					this.CrosshairButton.Checked = p.HasHedgingCrosshair;
			}
		}

		internal sealed class AlertNotifier
		{
			public RibbonTabItem ProfileTab;
		}

		internal sealed class ButtonRefresh
		{
			public RibbonTabItem MainTab;
			public RibbonBar TradeBar;
			public RibbonBar SettingsBar;
			public RibbonBar HedgeBar;
			public ButtonItem ClearButton;
			public ButtonItem ExecuteButton;
			public ButtonItem CancelButton;
			public ButtonItem StopButton;
			public ButtonItem StartButton;
			public ButtonItem PauseButton;
			public ButtonItem ResetButton;
			public ButtonItem SaveButton;
			public ButtonItem LoadButton;
			public ButtonItem ExportButton;
			public ButtonItem ViewButton;
			public ButtonItem PrintButton;
			public ButtonItem RefreshButton;
			public ButtonItem ApplyButton;
			public ButtonItem HelpButton;

			public void UpdateRibbonState(ctlStrategy p)
			{
				if (p == null) return;

				if (this.ClearButton != null)
				{
					StrategyContext active = p.GetActiveStrategy();
					// The extension is looked up by type; a missing entry or a different type
					// gives null through as, so the clear button keeps its current state.
					WorkflowExtension workflow = active == null ? null : active.Extensions[typeof(WorkflowExtension)] as WorkflowExtension;
					if (workflow != null && workflow.WorkflowManager != null)
						this.ClearButton.Enabled = workflow.WorkflowManager.RollOverWhatIfLaunchEnabled;
				}

				// Execute, cancel and stop share one flag: all three are enabled only while there
				// is no forward stack, so HasForwardStack true disables all three.
				bool enabled = !p.HasForwardStack;

				if (this.ExecuteButton != null)
					this.ExecuteButton.Enabled = enabled;

				if (this.CancelButton != null)
					this.CancelButton.Enabled = enabled;

				if (this.StopButton != null)
					this.StopButton.Enabled = enabled;
			}
		}

		internal sealed partial class AnalysisSetupDialog
		{
			public MainRibbonForm OwnerForm;
			public RibbonTabItem InputTab;
			public LabelItem StatusLabel;
			public ComboBoxItem InputTypeCombo;
			public ComboBoxItem AccountCombo;
			public beeDoubleInput LowerBoundInput;
			public beeDoubleInput QuantityInput;
			public beeDoubleInput LimitInput;
			public beeDoubleInput StopInput;
			public beeDoubleInput MaximumInput;
			public beeDoubleInput MaximumInput2;
			public DateTimeInput StartDateInput;
			public DateTimeInput EndDateInput2;
			public DateTimeInput EndDateInput;
			public DateTimeInput SettleDateInput;
			public ControlContainerItem PercentPanelItem;
			public ControlContainerItem QuantityContainer;
			public ControlContainerItem LimitContainer;
			public ControlContainerItem StepPanelItem;
			public ControlContainerItem PercentRowItem;
			public ControlContainerItem TargetContainer;
			public ControlContainerItem RangeRowItem;
			public ControlContainerItem EndContainer;

			public void RefreshInputs(ctlStrategy p)
			{
				if (p == null) return;

				// Invoke and BeginInvoke need a live window handle, so the refresh stops before
				// doing anything when the form is missing, disposed or has no handle yet.
				if (this.OwnerForm == null || this.OwnerForm.IsDisposed || !this.OwnerForm.IsHandleCreated)
					return;

				this.PopulateControls(p);

				InputHandlerState inputState = new InputHandlerState();
				inputState.OwnerRef = this;
				inputState.EvaluatorInput = this.CreateEvaluatorInput(this.InputTypeCombo.SelectedIndex, p);

				if (inputState.EvaluatorInput != null)
					this.OwnerForm.Invoke(new MethodInvoker(inputState.ApplyInput));

				DropdownHandlerState dropdownState = new DropdownHandlerState();
				dropdownState.ItemsOwnerRef = this;
				dropdownState.SelectedItemRef = this.CreateEvaluatorInput(this.AccountCombo.SelectedIndex, p);

				if (dropdownState.SelectedItemRef != null)
					this.OwnerForm.BeginInvoke(new MethodInvoker(dropdownState.ApplySelectedItem));
			}
		}
	}
}
