/*
 * Keeps ribbon items on the main form in step with a strategy control by reading its state through
 * static helpers and writing Checked or Enabled on the stored ribbon items. DataSourceModel
 * refreshes the hedging buttons, CostImageHolder refreshes the workflow manager button and three
 * editing buttons, and AlertsPanel binds its controls and then queues two evaluator-driven updates
 * onto Owner's UI thread. Each update method returns at once when given a null strategy, and every
 * ribbon item is null-checked on its own, so a holder with some fields left unassigned still
 * updates the rest.
 */
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class FilterPanel
		{
			internal sealed partial class SecurityFilterCache
			{
				/// <summary>
				/// No cache state is read here; the answer comes straight from the IsSupported call
				/// for p.
				/// </summary>
				internal bool MatchesSecurity(galdaLio.Security p)
				{
					return brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.IsSupported<galdaLio.Security>(p, 442, 410);
				}
			}
		}

		/// <summary>
		/// Holds references to hedging tab items; any of them may be unset, and UpdateHedgeState
		/// then skips that item.
		/// </summary>
		internal sealed class DataSourceModel
		{
			public DevComponents.DotNetBar.RibbonTabItem HedgingTab;

			public DevComponents.DotNetBar.ButtonItem GlobalHedgeButton;

			public DevComponents.DotNetBar.ButtonItem HedgingCrosshairButton;

			public void UpdateHedgeState(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				// GlobalHedgeButton changes only when GetStrategy yields a part and GetSettings
				// returns non-null for it; otherwise the button keeps its previous Checked state
				// and is not cleared.
				if (GlobalHedgeButton != null
					&& StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(p, 685, 'ʨ') != null
					&& brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.GetSettings<galdaLio.StrategyContext>(StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(p, 395, 'Ǝ'), 208, 245) != null)
				{
					// Calls GetStrategy again rather than reusing the earlier result, and copies
					// Settings.GlobalHedgeEnable into the button.
					GlobalHedgeButton.Checked = StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(p, 833, '\u0344').Settings.GlobalHedgeEnable;
				}
				// Runs whether or not the global hedge branch ran, so the crosshair button tracks
				// p even when no settings were found.
				if (HedgingCrosshairButton != null)
				{
					HedgingCrosshairButton.Checked = p.HasHedgingCrosshair;
				}
			}
		}

		internal sealed class MenuBuilder
		{
			public DevComponents.DotNetBar.RibbonTabItem RibbonTab;
		}

		/// <summary>
		/// Only WorkflowManagerButton and the three editable buttons are used by
		/// UpdateWorkflowState; the bars and action buttons are only stored here.
		/// </summary>
		internal sealed class CostImageHolder
		{
			public DevComponents.DotNetBar.RibbonTabItem WorkflowTab;

			public DevComponents.DotNetBar.RibbonBar FirstBar;

			public DevComponents.DotNetBar.RibbonBar SecondBar;

			public DevComponents.DotNetBar.RibbonBar ThirdBar;

			public DevComponents.DotNetBar.ButtonItem WorkflowManagerButton;

			public DevComponents.DotNetBar.ButtonItem FirstEditableButton;

			public DevComponents.DotNetBar.ButtonItem SecondEditableButton;

			public DevComponents.DotNetBar.ButtonItem ThirdEditableButton;

			public DevComponents.DotNetBar.ButtonItem ActionButton1;

			public DevComponents.DotNetBar.ButtonItem ActionButton2;

			public DevComponents.DotNetBar.ButtonItem ActionButton3;

			public DevComponents.DotNetBar.ButtonItem ActionButton4;

			public DevComponents.DotNetBar.ButtonItem ActionButton5;

			public DevComponents.DotNetBar.ButtonItem ActionButton6;

			public DevComponents.DotNetBar.ButtonItem ActionButton7;

			public DevComponents.DotNetBar.ButtonItem ActionButton8;

			public DevComponents.DotNetBar.ButtonItem ActionButton9;

			public DevComponents.DotNetBar.ButtonItem ActionButton10;

			public DevComponents.DotNetBar.ButtonItem ActionButton11;

			public void UpdateWorkflowState(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				if (WorkflowManagerButton != null)
				{
					// The as-cast leaves strategyExtension null when the returned extension is not
					// a WorkflowExtension, which makes the check below fail.
					galdaLio.StrategyExtension strategyExtension = brameDor.Resources.Forms.frmDataLogin.GetExtension<galdaLio.StrategyContext, Type>(StrategyChartPanel.GetStrategy<IxroLio.UI.AbstractPartControl>(p, 16, '\u0015'), typeof(IxroLio.Workflow.WorkflowExtension), 877, 842) as IxroLio.Workflow.WorkflowExtension;
					// Both the extension and its manager must be non-null before the manager
					// button is touched; otherwise its Checked state stays as it was.
					if (strategyExtension is IxroLio.Workflow.WorkflowExtension
						&& brameDor.Resources.Forms.frmDatafeedConnectionLost.GetManager<IxroLio.Workflow.WorkflowExtension>(strategyExtension as IxroLio.Workflow.WorkflowExtension, '̳', 836) != null)
					{
						// The button's checked state is set from IsOpen on the manager, fetched a
						// second time by GetManager.
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(WorkflowManagerButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.IsOpen<IxroLio.Workflow.WorkflowManager>(brameDor.Resources.Forms.frmDatafeedConnectionLost.GetManager<IxroLio.Workflow.WorkflowExtension>((IxroLio.Workflow.WorkflowExtension)strategyExtension, 'Ƨ', 464), 957, 'ϵ'), 'ά', 934);
					}
				}
				// value is the inverse of IsRunning for p, so the three editing buttons are
				// enabled only when that call returns false.
				bool value = !brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.IsRunning<IxroLio.Strategy.Controls.ctlStrategy>(p, 281, 378);
				if (FirstEditableButton != null)
				{
					FirstEditableButton.Enabled = value;
				}
				if (SecondEditableButton != null)
				{
					SecondEditableButton.Enabled = value;
				}
				if (ThirdEditableButton != null)
				{
					ThirdEditableButton.Enabled = value;
				}
			}
		}

		internal sealed partial class AlertsPanel
		{
			/// <summary>
			/// Required by UpdateFromStrategy, which does nothing while it is null; it is also the
			/// control whose message loop runs the queued updates.
			/// </summary>
			public MainRibbonForm Owner;

			public DevComponents.DotNetBar.RibbonTabItem RibbonTab;

			public DevComponents.DotNetBar.LabelItem UnderlyingPriceLabel;

			public DevComponents.DotNetBar.ComboBoxItem FirstComboBox;

			public DevComponents.DotNetBar.ComboBoxItem SecondComboBox;

			public beeUI.beeDoubleInput FirstNumericInput;

			public beeUI.beeDoubleInput MaximumInput;

			public beeUI.beeDoubleInput ThirdNumericInput;

			public beeUI.beeDoubleInput FourthNumericInput;

			public beeUI.beeDoubleInput ColumnsCountInput;

			public beeUI.beeDoubleInput ColumnsStepInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput ColumnsMinDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput ColumnsMaxDateInput;

			public DevComponents.DotNetBar.ControlContainerItem OptionsContainer;

			public DevComponents.DotNetBar.ControlContainerItem StepContainer;

			public DevComponents.DotNetBar.ControlContainerItem RangeContainer;

			public DevComponents.DotNetBar.ControlContainerItem PercentContainer;

			public DevComponents.DotNetBar.ControlContainerItem DateContainer;

			public DevComponents.DotNetBar.ControlContainerItem ExpiryContainer;

			public DevComponents.DotNetBar.ControlContainerItem ModeContainer;

			public DevComponents.DotNetBar.ControlContainerItem TypeContainer;

			public void UpdateFromStrategy(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				if (p == null || Owner == null)
				{
					return;
				}
				// Stops early when Owner is disposed or disposing, since Control.BeginInvoke fails
				// on a control whose handle is gone.
				if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.IsDisposed<Control>(Owner, 824, '̅')
					|| brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.IsDisposing<Control>(Owner, 'Ǚ', 'ơ'))
				{
					return;
				}
				// Binding runs synchronously on the caller's thread, before either evaluator is
				// built.
				BindStrategyControls(p);
				// The first updater takes its evaluator from FirstComboBox's selected index; when
				// CreateEvaluatorInput returns null, nothing is queued for it.
				object value = new EvaluatorUpdater
				{
					Controls = this
				};
				((EvaluatorUpdater)value).Evaluator = CreateEvaluatorInput(brameDor.frmAbout.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(FirstComboBox, 151, 173), p);
				if (((EvaluatorUpdater)value).Evaluator != null)
				{
					// UpdateControls is handed to Owner through the helper rather than called
					// here, so the controls change after this method has returned.
					ProgressStatusPanel.BeginInvokeOnControl<Delegate, Control>(Owner, new MethodInvoker(((EvaluatorUpdater)value).UpdateControls), 248, 140);
				}
				// Repeats the same steps for SecondComboBox, sharing this panel as Controls but
				// queueing through Owner.BeginInvoke directly.
				object value2 = new RibbonSubItemSet();
				((RibbonSubItemSet)value2).Controls = this;
				(value2 as RibbonSubItemSet).Evaluator = CreateEvaluatorInput(brameDor.frmAbout.GetSelectedIndex<DevComponents.DotNetBar.ComboBoxItem>(SecondComboBox, 616, 594), p);
				if (((RibbonSubItemSet)value2).Evaluator != null)
				{
					Owner.BeginInvoke(new MethodInvoker(((RibbonSubItemSet)value2).UpdateControls));
				}
			}
		}
	}
}
