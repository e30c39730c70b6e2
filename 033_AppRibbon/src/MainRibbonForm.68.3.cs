/*
 * Synchronizes a portfolio's 3D chart analysis settings with a ribbon panel of combos, numeric
 * inputs, date pickers and mode buttons. ApplyPortfolio first checks that the owning form is alive
 * and has a window handle. It then fills the controls synchronously through LoadPortfolioSettings
 * and queues binding and refresh work onto the form's UI thread with BeginInvoke.
 * LoadPortfolioSettings reads the tool mode, two evaluator inputs and the output measure from the
 * portfolio, while SavePortfolioSettings builds two inputs back from the controls and writes them.
 * Both switch chart redraw off while they change the portfolio, and CreateEvaluatorInput supplies
 * default ranges for each parameter index.
 */
using calneVo;
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.Portfolio;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class StatusPanel
		{
			public DevComponents.DotNetBar.RibbonTabItem RibbonTab;
			
			public DevComponents.DotNetBar.ComboBoxItem FirstComboItem;
			
			public DevComponents.DotNetBar.ComboBoxItem ScaleCombo;
			
			public DevComponents.DotNetBar.ComboBoxItem MeasureCombo;
			
			public beeUI.beeDoubleInput ValueInput;
			
			public beeUI.beeDoubleInput MinimumInput;
			
			public beeUI.beeDoubleInput StepInput;
			
			public beeUI.beeDoubleInput MaximumInput;
			
			public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
			
			public DevComponents.Editors.DateTimeAdv.DateTimeInput MinimumDateInput;
			
			public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
			
			public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;
			
			public DevComponents.DotNetBar.ControlContainerItem ChartContainer;
			
			public DevComponents.DotNetBar.ControlContainerItem OptionsContainer;
			
			public DevComponents.DotNetBar.ControlContainerItem ThirdPanelItem;
			
			public DevComponents.DotNetBar.ControlContainerItem FourthPanelItem;
			
			public DevComponents.DotNetBar.ControlContainerItem FifthPanelItem;
			
			public DevComponents.DotNetBar.ControlContainerItem DateContainer;
			
			public DevComponents.DotNetBar.ControlContainerItem MeasureContainer;
			
			public DevComponents.DotNetBar.ControlContainerItem EighthPanelItem;
			
			public DevComponents.DotNetBar.ButtonItem ModeOneButton;
			
			public DevComponents.DotNetBar.ButtonItem ModeTwoButton;
			
			public DevComponents.DotNetBar.ButtonItem ModeThreeButton;

			/// <summary>
			/// The form that ApplyPortfolio checks and queues work onto; when it is null,
			/// ApplyPortfolio does nothing.
			/// </summary>
			public MainRibbonForm Owner;
			
			public void ApplyPortfolio(ctlIxroLioPortfolio p)
			{
				// The closure carries the panel and portfolio, so the delegates queued below can
				// still reach them after this method returns.
				PortfolioRefreshClosure closure = new PortfolioRefreshClosure();
				closure.Owner = this;
				closure.Portfolio = p;
				
				if (closure.Portfolio == null)
				{
					return;
				}
				
				// BeginInvoke needs a form that is not disposed and has a created handle, so each
				// guard returns before anything is loaded or queued.
				if (this.Owner == null)
				{
					return;
				}
				
				if (this.Owner.IsDisposed)
				{
					return;
				}
				
				if (!this.Owner.IsHandleCreated)
				{
					return;
				}
				
				// Loading runs first and synchronously, so the combo selections read on the next
				// lines already reflect this portfolio.
				this.LoadPortfolioSettings(closure.Portfolio);
				
				ColumnSet columns = new ColumnSet();
				columns.PortfolioClosure = closure;
				columns.Input = BuildExpiryInput(FirstComboItem.SelectedIndex, columns.PortfolioClosure.Portfolio);
				
				if (columns.Input != null)
				{
					// The bindings are queued rather than run here, and are skipped entirely when
					// the built input is null.
					this.Owner.BeginInvoke(new MethodInvoker(columns.ApplyDoubleBindings));
				}
				
				DateBindingClosure dates = new DateBindingClosure();
				dates.PortfolioClosure = closure;
				dates.Input = BuildExpiryInput(ScaleCombo.SelectedIndex, dates.PortfolioClosure.Portfolio);
				
				if (dates.Input != null)
				{
					this.Owner.BeginInvoke(new MethodInvoker(dates.ApplyDateBindings));
				}
				
				// The owner refresh is queued only for users who lack this permission.
				if (!UserInfo.HasPermission((UserPermissions)82))
				{
					this.Owner.BeginInvoke(new MethodInvoker(closure.RefreshOwner));
				}
			}
			
			public void LoadPortfolioSettings(ctlIxroLioPortfolio p)
			{
				if (p == null)
				{
					return;
				}
				// Redraw stays off while the controls are updated and is turned back on in
				// finally, even if loading throws.
				p.Analysis_Chart3D_RedrawEnabled = false;
				
				try
				{
					Chart3DTool preChart3DTool = p.Analysis_Chart3D_Chart3DTool;
					
					// For tool values 1 to 3 exactly one button ends up checked; any other value
					// clears all three.
					ModeThreeButton.Checked = preChart3DTool == (Chart3DTool)3;
					
					ModeOneButton.Checked = preChart3DTool == (Chart3DTool)1;
					ModeTwoButton.Checked = preChart3DTool == (Chart3DTool)2;
					
					OptionEvaluatorInput evaluator = WelcomePanel.GetOptionEvaluatorInput(p, 556, 'ɹ') as OptionEvaluatorInput;

					if (evaluator != null)
					{
						// A parameter value outside 0 to 3 leaves the current selection unchanged.
						switch (evaluator.InputParameter)
						{
							case (InputParameterType)0:
								FirstComboItem.SelectedIndex = 0;
								break;
							case (InputParameterType)1:
								FirstComboItem.SelectedIndex = 1;
								break;
							case (InputParameterType)2:
								FirstComboItem.SelectedIndex = 2;
								break;
							case (InputParameterType)3:
								FirstComboItem.SelectedIndex = 3;
								break;
						}
						
						// ValueInput takes the minimum and StepInput the maximum, the same two
						// controls passed in that order to BuildDateRangeInput when saving.
						ValueInput.Value = evaluator.Minimum;
						
						StepInput.Value = evaluator.Maximum;
						
						// If a bound lies outside the range FromOADate accepts, the exception is
						// swallowed and the date pickers keep their previous values.
						try
						{
							StartDateInput.Value = DateTime.FromOADate(evaluator.Minimum);
							
							EndDateInput.Value = DateTime.FromOADate(evaluator.Maximum);
						}
						catch
						{}
					}
					else
					{
						// With no stored input, this picks the first index that differs from
						// ScaleCombo's current selection; for example, ScaleCombo at 0 gives 1.
						// ScaleCombo has not been reloaded yet, so its old selection is used, and
						// an empty combo selects nothing.
						for (int i = 0; i < FirstComboItem.Items.Count; i++)
						{
							if (ScaleCombo.SelectedIndex != i)
							{
								FirstComboItem.SelectedIndex = i;
								break;
							}
						}
					}
					
					OptionEvaluatorInput zInput = UiStrings.GetChart3DZInput(p, 'Ü', 'ì') as OptionEvaluatorInput;
					
					if (zInput != null)
					{
						switch (zInput.InputParameter)
						{
							case (InputParameterType)0:
								ScaleCombo.SelectedIndex = 0;
								break;
							case (InputParameterType)1:
								ScaleCombo.SelectedIndex = 1;
								break;
							case (InputParameterType)2:
								ScaleCombo.SelectedIndex = 2;
								break;
							case (InputParameterType)3:
								ScaleCombo.SelectedIndex = 3;
								break;
						}
						
						MinimumInput.Value = zInput.Minimum;
						
						MaximumInput.Value = zInput.Maximum;
						
						try
						{
							MinimumDateInput.Value = DateTime.FromOADate(zInput.Minimum);
							
							ExpiryDateInput.Value = DateTime.FromOADate(zInput.Maximum);
						}
						catch
						{}
					}
					else
					{
						// This is the same fallback in the other direction, now compared against
						// the FirstComboItem selection that was just loaded.
						for (int i = 0; i < ScaleCombo.Items.Count; i++)
						{
							if (FirstComboItem.SelectedIndex != i)
							{
								ScaleCombo.SelectedIndex = i;
								break;
							}
						}
					}
					
					beeUI.ComboItem.SetComboItem(MeasureCombo, (int)p.Analysis_Chart3D_OutputMeasure);
				}
				catch (Exception e)
				{
					// Errors are logged, not rethrown, so the caller continues with whichever
					// controls were already set.
					Logger.Iceberg.Error(e);
				}
				finally
				{
					p.Analysis_Chart3D_RedrawEnabled = true;
				}
			}
			
			public void SavePortfolioSettings(ctlIxroLioPortfolio p)
			{
				if (p == null)
				{
					return;
				}
				
				// Both inputs are built before the portfolio is touched; if either is null,
				// nothing is written.
				OptionEvaluatorInput evaluator = MainRibbonForm.BuildDateRangeInput(FirstComboItem, ValueInput, StepInput, StartDateInput, EndDateInput);
				
				OptionEvaluatorInput evaluator2 = MainRibbonForm.BuildDateRangeInput(ScaleCombo, MinimumInput, MaximumInput, MinimumDateInput, ExpiryDateInput);
				
				if (evaluator == null || evaluator2 == null)
				{
					return;
				}
				
				p.Analysis_Chart3D_RedrawEnabled = false;
				UiStrings.SetAnalysisInputs(p, evaluator, 213, 162);
				
				brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴃ(p, evaluator2, 128, 203);

				AnalysisMeasureType measure = (AnalysisMeasureType)beeUI.ComboItem.GetComboValue(MeasureCombo, 1);
				
				p.Analysis_Chart3D_OutputMeasure = measure;
				p.Analysis_Chart3D_RedrawEnabled = true;
			}
			
			/// <summary>
			/// Returns a default range for a parameter index and null for any index outside 0 to 3.
			/// Only index 1 is not a percent.
			/// </summary>
			private static OptionEvaluatorInput CreateEvaluatorInput(int p, DateTime expiry)
			{
				InputParameterType parameter = 0;
				double minimum = 0;
				double maximum = 0;
				double step = 0;
				bool isPercent = true;
				
				switch (p)
				{
					case 0:
						parameter = (InputParameterType)0;
						minimum = -10;
						maximum = 10;
						step = 1;
						break;
					
					case 1:
						parameter = (InputParameterType)1;
						// For index 1 the range runs from today to the expiry date, both as whole
						// OLE Automation day numbers.
						minimum = DateTime.Now.Date.ToOADate();
						maximum = expiry.Date.ToOADate();
						// The step splits the range into at most 50 parts, rounded up to whole
						// days. A 120-day range gives 2.4, so the step is 3, and an expiry of
						// today gives a step of 0.
						step = Math.Ceiling((maximum - minimum) / 50d);
						isPercent = false;
						break;
					
					case 2:
						parameter = (InputParameterType)2;
						minimum = -10;
						maximum = 10;
						step = 1;
						break;
					
					case 3:
						parameter = (InputParameterType)3;
						minimum = -0.1;
						maximum = 0.1;
						step = 0.02;
						break;
					
					default:
						return null;
				}
				
				return new OptionEvaluatorInput
				{
					InputParameter = parameter,
					Minimum = minimum,
					Maximum = maximum,
					Step = step,
					IsPercent = isPercent
				};
			}
		}
	}
}
