/*
 * Keeps a watchlist panel's strategy-analysis ribbon controls in step with a ctlStrategy, in both
 * directions. BindStrategy is the entry point. After checking the strategy, owner form and form
 * state, it calls LoadSettings to copy the strategy's chart tool, evaluator inputs and output
 * measure into the controls. It then queues the primary input, the Z input and any permission
 * limits onto the owner form through an UpdateContext. SaveSettings goes the other way: it builds
 * evaluator inputs from the combos, numeric inputs and date pickers and writes them back to the
 * strategy. Both load and save switch the strategy's redraw off while they work.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using beeUI;
using zalneBex;
using galdaLio;
using calneVo;
using IxroLio.Strategy.Controls;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;


namespace App.Ribbon {

	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm {

		internal sealed partial class WatchlistPanel {

			/// <summary>
			/// The queued updates in BindStrategy are sent to this form, and binding does nothing
			/// while it is null.
			/// </summary>
			public MainRibbonForm OwnerForm;
			public DevComponents.DotNetBar.RibbonTabItem StrategyTab;
			public DevComponents.DotNetBar.ComboBoxItem AnalysisTypeCombo;
			public DevComponents.DotNetBar.ComboBoxItem ZInputTypeCombo;
			public DevComponents.DotNetBar.ComboBoxItem OutputMeasureCombo;
			public beeUI.beeDoubleInput ParameterInput;
			public beeUI.beeDoubleInput MinimumInput;
			public beeUI.beeDoubleInput StepInput;
			public beeUI.beeDoubleInput MaximumInput;
			public beeUI.beeDoubleInput ToleranceInput;
			public beeUI.beeDoubleInput PrecisionInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput MinimumDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput MaximumDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput ReferenceDateInput;
			public DevComponents.DotNetBar.ControlContainerItem ParameterPanel;
			public DevComponents.DotNetBar.ControlContainerItem MinimumPanel;
			public DevComponents.DotNetBar.ControlContainerItem StepPanel;
			public DevComponents.DotNetBar.ControlContainerItem ToleranceRow;
			public DevComponents.DotNetBar.ControlContainerItem PrecisionPanel;
			public DevComponents.DotNetBar.ControlContainerItem DatePanel;
			public DevComponents.DotNetBar.ControlContainerItem ComboPanel;
			public DevComponents.DotNetBar.ControlContainerItem ZInputPanel;
			public DevComponents.DotNetBar.ControlContainerItem OutputPanel;
			public DevComponents.DotNetBar.ControlContainerItem AnalysisPanel;
			public DevComponents.DotNetBar.ControlContainerItem ActionPanel;
			public DevComponents.DotNetBar.ControlContainerItem FooterPanel;
			public DevComponents.DotNetBar.LabelItem ZInputLabel;
			public DevComponents.DotNetBar.LabelItem ZValueLabel;
			public DevComponents.DotNetBar.ButtonItem OptionButton;
			public DevComponents.DotNetBar.ButtonItem AnalysisOneButton;
			public DevComponents.DotNetBar.ButtonItem AnalysisTwoButton;
			public DevComponents.DotNetBar.ButtonItem AnalysisThreeButton;

			public void BindStrategy(ctlStrategy p) {
				// The context holds the panel, the strategy and the chosen inputs, so the
				// delegates queued below can apply them later on the form's thread.
				UpdateContext context = new UpdateContext();
				context.Owner = this;
				context.Strategy = p;
				if (context.Strategy == null) {
					return;
				}
				if (OwnerForm == null) {
					return;
				}
				if (!frmMainImages.IsHandleReady<Control>(OwnerForm, 941, 'Κ')) {
					return;
				}
				// Binding stops if the form's handle is not ready or the form is closing, because
				// Control.BeginInvoke needs a created handle.
				if (MainWindowWorkspace.IsClosing<Control>(OwnerForm, 925, 'ύ')) {
					return;
				}

				// Settings load first and synchronously. The combos therefore already reflect the
				// strategy when they are read as fallbacks below.
				LoadSettings(context.Strategy);

				// A stored input wins. Otherwise one is built from the analysis combo's current
				// selection.
				context.PrimaryInput = TitledNotifier.GetStrategyOptionInput<ctlStrategy>(context.Strategy, 'ʭ', 'ʓ');
				if (context.PrimaryInput == null) {
					context.PrimaryInput = BuildOptionInput(AnalysisTypeCombo.SelectedIndex, context.Strategy);
				}
				if (context.PrimaryInput != null) {
					RibbonTPO.InvokeOn<Delegate, Control>(OwnerForm, new MethodInvoker(context.ApplyPrimaryInput), 125, 122);
				}

				// The Z input follows the same pattern: the stored value first, then one built
				// from the Z combo.
				context.ZInput = context.Strategy.StrategyAnalysis_ZInput;
				if (context.ZInput == null) {
					context.ZInput = BuildOptionInput(ZInputTypeCombo.SelectedIndex, context.Strategy);
				}
				if (context.ZInput != null) {
					((Control)OwnerForm).BeginInvoke((Delegate)new MethodInvoker(context.ApplyZInput));
				}

				// Users without the OptionsAnalysis permission get an extra queued step after the
				// inputs are applied.
				if (!UserInfo.HasPermission(UserPermissions.OptionsAnalysis)) {
					((Control)OwnerForm).BeginInvoke((Delegate)new MethodInvoker(context.ApplyPermissionLimits));
				}
			}

			public void LoadSettings(ctlStrategy p) {
				if (p == null) {
					return;
				}
				// Redraw stays off while many controls and values change, and the finally block
				// turns it back on.
				p.StrategyAnalysis_RedrawEnabled = false;
				try {
					Chart3DTool tool = ScanStatusControl.GetCurrentTool<ctlStrategy>(p, 787, 783);
					// Only one tool value is read, so at most one of the three tool buttons ends
					// up checked. Any other tool leaves all three clear.
					AnalysisThreeButton.Checked = tool == Chart3DTool.Pan;
					AnalysisOneButton.Checked = tool == Chart3DTool.Rotate;
					AnalysisTwoButton.Checked = tool == Chart3DTool.Zoom;
					OptionButton.Checked = RibbonIcebergOptionsEvaluator2D.IsOptionToolEnabled<ctlStrategy>(p, '¸', 193);

					OptionEvaluatorInput input = TitledNotifier.GetStrategyOptionInput<ctlStrategy>(p, 'Ï', 'ñ');
					if (input != null) {
						int parameterIndex = (int)input.InputParameter;
						// Only indices 0 to 3 are applied. Any other parameter value leaves the
						// combo's selection as it was.
						if (parameterIndex >= 0 && parameterIndex <= 3) {
							AnalysisTypeCombo.SelectedIndex = parameterIndex;
						}
						// The input's Minimum goes to ParameterInput and its Maximum to StepInput.
						// The same two numbers are then read again as OLE Automation dates.
						WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(ParameterInput, input.Minimum, 947, 966);
						WelcomeForm.SetInputValue<DevComponents.Editors.DoubleInput>(StepInput, input.Maximum, 74, 63);
						// If the date conversion fails, the empty catch keeps the numeric values
						// already set and skips the remaining date assignments.
						try {
							StartDateInput.Value = WelcomeForm.ConvertFromOADate(input.Minimum, 230, 229);
							EndDateInput.Value = WelcomeForm.ConvertFromOADate(input.Maximum, 848, 851);
						} catch {
						}
					} else {
						// With no stored input, the first index that differs from the Z combo's
						// selection is chosen. For example, if ZInputTypeCombo shows 0, this picks
						// 1. An empty combo is left unchanged.
						for (int i = 0; i < AnalysisTypeCombo.Items.Count; i++) {
							if (ZInputTypeCombo.SelectedIndex != i) {
								AnalysisTypeCombo.SelectedIndex = i;
								break;
							}
						}
					}

					OptionEvaluatorInput zInput = p.StrategyAnalysis_ZInput;
					if (zInput != null) {
						int parameterIndex = (int)zInput.InputParameter;
						if (parameterIndex >= 0 && parameterIndex <= 3) {
							ZInputTypeCombo.SelectedIndex = parameterIndex;
						}
						MinimumInput.Value = zInput.Minimum;
						MaximumInput.Value = zInput.Maximum;
						// DateTime.FromOADate throws for numbers outside its date range. Such
						// values then stay numeric only.
						try {
							MinimumDateInput.Value = DateTime.FromOADate(zInput.Minimum);
							MaximumDateInput.Value = DateTime.FromOADate(zInput.Maximum);
						} catch {
						}
					} else {
						// This works like the loop above but avoids the analysis combo's index,
						// which was just set, so the two combos end on different parameters. For
						// example, analysis at 1 gives Z 0.
						for (int i = 0; i < ZInputTypeCombo.Items.Count; i++) {
							if (AnalysisTypeCombo.SelectedIndex != i) {
								ZInputTypeCombo.SelectedIndex = i;
								break;
							}
						}
					}

					beeUI.ComboItem.SetComboItem(OutputMeasureCombo, (int)p.StrategyAnalysis_OutputMeasure);
				} catch (Exception ex) {
					// Errors are logged and not rethrown, so a failed load leaves whatever
					// controls were already updated.
					Logger.Iceberg.Error(ex);
				} finally {
					p.StrategyAnalysis_RedrawEnabled = true;
				}
			}

			public void SaveSettings(ctlStrategy p) {
				if (p == null) {
					return;
				}
				p.StrategyAnalysis_RedrawEnabled = false;
				// The primary input is built from the analysis combo, using ParameterInput and
				// StepInput as the numeric range and the two dates as the date range.
				object primaryInput = MainRibbonForm.BuildDateRangeInput(AnalysisTypeCombo, ParameterInput, StepInput, StartDateInput, EndDateInput);
				// Nothing is stored unless the primary input is an OptionEvaluatorInput. In that
				// case the Z input is stored too, as null if it has any other type.
				if (primaryInput is OptionEvaluatorInput) {
					object zInput = MainRibbonForm.BuildDateRangeInput(ZInputTypeCombo, MinimumInput, MaximumInput, MinimumDateInput, MaximumDateInput);
					DataManagerExt.SetAnalysisInput<OptionEvaluatorInput, ctlStrategy>(p, (OptionEvaluatorInput)primaryInput, 171, 207);
					RibbonFile.SetAnalysisZInput<OptionEvaluatorInput, ctlStrategy>(p, zInput as OptionEvaluatorInput, 'ɣ', 559);
					// The labels copy the combo captions so the axis names match the inputs just
					// saved.
					ZInputLabel.Text = AnalysisTypeCombo.Text;
					if (zInput is OptionEvaluatorInput) {
						ZValueLabel.Text = ZInputTypeCombo.Text;
					}
				}
				// The output measure is saved whether or not the inputs were.
				AnalysisMeasureType measure = (AnalysisMeasureType)beeUI.ComboItem.GetComboValue(OutputMeasureCombo, 1);
				p.StrategyAnalysis_OutputMeasure = measure;
				p.StrategyAnalysis_RedrawEnabled = true;
			}
		}
	}
}
