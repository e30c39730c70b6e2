/*
 * Keeps a strategy's two analysis axis inputs, 3D frame type, risk-neutral flag and output measure
 * in step with ChartPanel3's combos, buttons and numeric and date inputs. InitializeFromStrategy
 * first fills the controls through ApplyZInputSettings, then resolves each axis input and queues
 * binder loads on the owner's UI thread. CollectZInputValues reads the same controls back into the
 * strategy.
 */
using System;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Strategy.Controls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class ChartPanel3
		{
			public void InitializeFromStrategy(ctlStrategy p)
			{
				OptionInputBinder binder = new OptionInputBinder();
				binder.Owner = this;
				binder.Strategy = p;
				// Returns early when there is no strategy or owner, because the queued calls below
				// need a live owner to BeginInvoke on.
				if (binder.Strategy == null || Owner == null)
				{
					return;
				}
				if (Owner.IsDisposed || Owner.Disposing)
				{
					return;
				}
				// The controls are filled first, so a fallback from CreateEvaluatorInput uses the
				// combo index taken from the strategy or from the default pick.
				ApplyZInputSettings(binder.Strategy);
				binder.MinimumEvaluatorInput = binder.Strategy.StrategyAnalysis_XInput;
				if (binder.MinimumEvaluatorInput == null)
				{
					binder.MinimumEvaluatorInput = CreateEvaluatorInput(ParameterCombo.SelectedIndex, binder.Strategy);
				}
				if (binder.MinimumEvaluatorInput != null)
				{
					// BeginInvoke queues the load on the owner's UI thread, and it runs after this
					// method returns.
					Owner.BeginInvoke(new MethodInvoker(binder.LoadDateRange));
				}
				binder.MaximumEvaluatorInput = binder.Strategy.StrategyAnalysis_ZInput;
				if (binder.MaximumEvaluatorInput == null)
				{
					binder.MaximumEvaluatorInput = CreateEvaluatorInput(SecondParameterCombo.SelectedIndex, binder.Strategy);
				}
				if (binder.MaximumEvaluatorInput != null)
				{
					Owner.BeginInvoke(new MethodInvoker(binder.LoadExpiryRange));
				}
				if (!UserInfo.HasPermission(UserPermissions.MyPreferenceFormula))
				{
					Owner.BeginInvoke(new MethodInvoker(binder.RefreshStrategy));
				}
			}

			public void ApplyZInputSettings(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				p.StrategyAnalysis_RedrawEnabled = false;
				try
				{
					Chart3DTool frameType = p.StrategyAnalysis_MultiFrameType;
					FourthActionButton.Checked = frameType == Chart3DTool.Gamma;
					SecondActionButton.Checked = frameType == Chart3DTool.Dependence;
					ThirdActionButton.Checked = frameType == Chart3DTool.Convexity;
					FirstActionButton.Checked = p.StrategyAnalysis_RiskNeutral;

					OptionEvaluatorInput xInput = p.StrategyAnalysis_XInput;
					if (xInput != null)
					{
						int parameter = (int)xInput.InputParameter;
						// Only indices 0 through 3 are copied, and any other value leaves the
						// combo selection as it was.
						if (parameter >= 0 && parameter <= 3)
						{
							ParameterCombo.SelectedIndex = parameter;
						}
						SecondaryStartInput.Value = xInput.Minimum;
						SecondaryMaximumInput.Value = xInput.Maximum;
						// FromOADate throws for values outside the OLE Automation date range, and
						// the empty catch then leaves the remaining date inputs unchanged.
						try
						{
							SecondaryLowerDateInput.Value = DateTime.FromOADate(xInput.Minimum);
							SecondaryStartDateInput.Value = DateTime.FromOADate(xInput.Maximum);
						}
						catch
						{
						}
					}
					else
					{
						// ParameterCombo takes the first index that differs from
						// SecondParameterCombo's selection. If that selection is 0, index 1 is
						// chosen, otherwise index 0, so the two axes start on different
						// parameters.
						for (int i = 0; i < ParameterCombo.Items.Count; i++)
						{
							if (SecondParameterCombo.SelectedIndex != i)
							{
								ParameterCombo.SelectedIndex = i;
								break;
							}
						}
					}

					OptionEvaluatorInput zInput = p.StrategyAnalysis_ZInput;
					if (zInput != null)
					{
						int parameter = (int)zInput.InputParameter;
						if (parameter >= 0 && parameter <= 3)
						{
							SecondParameterCombo.SelectedIndex = parameter;
						}
						SecondaryValueInput.Value = zInput.Minimum;
						SecondaryMinimumInput.Value = zInput.Maximum;
						try
						{
							SecondaryUpperDateInput.Value = DateTime.FromOADate(zInput.Minimum);
							SecondaryEndDateInput.Value = DateTime.FromOADate(zInput.Maximum);
						}
						catch
						{
						}
					}
					else
					{
						// The same rule is applied to the Z axis, checked against the X selection
						// just set.
						for (int i = 0; i < SecondParameterCombo.Items.Count; i++)
						{
							if (ParameterCombo.SelectedIndex != i)
							{
								SecondParameterCombo.SelectedIndex = i;
								break;
							}
						}
					}

					ComboItem.SetComboItem(ModeCombo, (int)p.StrategyAnalysis_OutputMeasure);
				}
				catch (Exception ex)
				{
					Logger.Iceberg.Error(ex);
				}
				finally
				{
					// Redraw is turned back on even when an assignment throws and the error is
					// logged.
					p.StrategyAnalysis_RedrawEnabled = true;
				}
			}

			public void CollectZInputValues(ctlStrategy p)
			{
				if (p == null)
				{
					return;
				}
				p.StrategyAnalysis_RedrawEnabled = false;
				// These are the same control groups that ApplyZInputSettings fills, so values go
				// back and forth between the strategy and the panel unchanged.
				OptionEvaluatorInput xInput = MainRibbonForm.CreateEvaluatorInputFromControls(ParameterCombo, SecondaryStartInput, SecondaryMaximumInput, SecondaryLowerDateInput, SecondaryStartDateInput);
				OptionEvaluatorInput zInput = MainRibbonForm.CreateEvaluatorInputFromControls(SecondParameterCombo, SecondaryValueInput, SecondaryMinimumInput, SecondaryUpperDateInput, SecondaryEndDateInput);
				p.StrategyAnalysis_XInput = xInput;
				p.StrategyAnalysis_ZInput = zInput;
				// A null input leaves the previous label text.
				if (xInput != null)
				{
					FirstLabel.Text = ParameterCombo.Text;
				}
				if (zInput != null)
				{
					SecondLabel.Text = SecondParameterCombo.Text;
				}
				p.StrategyAnalysis_OutputMeasure = (AnalysisMeasureType)ComboItem.GetComboValue(ModeCombo, 1);
				p.StrategyAnalysis_RedrawEnabled = true;
			}
		}
	}
}
