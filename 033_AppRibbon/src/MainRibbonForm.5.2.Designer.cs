namespace App.Ribbon
{
    using System;
    using System.Security.Cryptography;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
		internal sealed partial class ButtonIconKey
		{
			public void LoadControls(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				#region Method Body

				if (p == null) return;

				try
				{
					if (p.StrategyAnalysis_SimpleGrid_RowsInput != null)
					{
						switch (p.StrategyAnalysis_SimpleGrid_RowsInput.InputType)
						{
							case galdaLio.InputParameterType.ImpliedVolatility:
								FirstComboBox.SelectedIndex = 0;
								break;
							case galdaLio.InputParameterType.VolatilitySpring:
								FirstComboBox.SelectedIndex = 1;
								break;
							case galdaLio.InputParameterType.Delta:
								FirstComboBox.SelectedIndex = 2;
								break;
							case galdaLio.InputParameterType.TheoreticalPriceWithDynamicAdjust:
								FirstComboBox.SelectedIndex = 3;
								break;
						}

						((DevComponents.Editors.DoubleInput)PriceInput).Value = p.StrategyAnalysis_SimpleGrid_RowsInput.Minimum;
						((DevComponents.Editors.DoubleInput)QuantityInput).Value = p.StrategyAnalysis_SimpleGrid_RowsInput.Maximum;

						try
						{
							StartDateInput.Value = System.DateTime.FromOADate(p.StrategyAnalysis_SimpleGrid_RowsInput.Minimum);
							EndDateInput2.Value = System.DateTime.FromOADate(p.StrategyAnalysis_SimpleGrid_RowsInput.Maximum);
						}
						catch
						{
						}

						((DevComponents.Editors.DoubleInput)OffsetInput).Value = p.StrategyAnalysis_SimpleGrid_RowsInput.Step;
					}
					else
					{
						for (int i = 0; i < FirstComboBox.Items.Count; i++)
						{
							if (EndCombo.SelectedIndex != i)
							{
								FirstComboBox.SelectedIndex = i;
								break;
							}
						}
					}

					if (p.StrategyAnalysis_SimpleGrid_ColumnsInput != null)
					{
						switch (p.StrategyAnalysis_SimpleGrid_ColumnsInput.InputType)
						{
							case galdaLio.InputParameterType.ImpliedVolatility:
								EndCombo.SelectedIndex = 0;
								break;
							case galdaLio.InputParameterType.VolatilitySpring:
								EndCombo.SelectedIndex = 1;
								break;
							case galdaLio.InputParameterType.Delta:
								EndCombo.SelectedIndex = 2;
								break;
							case galdaLio.InputParameterType.TheoreticalPriceWithDynamicAdjust:
								EndCombo.SelectedIndex = 3;
								break;
						}

						((DevComponents.Editors.DoubleInput)LimitInput).Value = p.StrategyAnalysis_SimpleGrid_ColumnsInput.Minimum;
						((DevComponents.Editors.DoubleInput)MaximumInput).Value = p.StrategyAnalysis_SimpleGrid_ColumnsInput.Maximum;

						try
						{
							EndDateInput.Value = System.DateTime.FromOADate(p.StrategyAnalysis_SimpleGrid_ColumnsInput.Minimum);
							MaximumDateInput.Value = System.DateTime.FromOADate(p.StrategyAnalysis_SimpleGrid_ColumnsInput.Maximum);
						}
						catch
						{
						}

						((DevComponents.Editors.DoubleInput)StepInput).Value = p.StrategyAnalysis_SimpleGrid_ColumnsInput.Step;
					}
					else
					{
						for (int i = 0; i < EndCombo.Items.Count; i++)
						{
							if (FirstComboBox.SelectedIndex != i)
							{
								EndCombo.SelectedIndex = i;
								break;
							}
						}
					}

					if (DateLabel != null)
					{
						if (((IxroLio.UI.AbstractPartControl)p).Strategy != null)
						{
							if (((IxroLio.UI.AbstractPartControl)p).Strategy.UserDefinedMainUnderlying != null)
							{
								galdaLio.Security underlying = (galdaLio.Security)((IxroLio.UI.AbstractPartControl)p).Strategy.UserDefinedMainUnderlying;
								string format = brameDor.Resources.Forms.frmMainImages.ႰႰ(0, 1137877895, null) as string;

								if (underlying.PriceDecimalDigits > 0)
								{
									format = format + brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265561287, null, 2) + new string('#', underlying.PriceDecimalDigits);
								}

								DateLabel.Text = underlying.Last.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
							}
							else
							{
								DateLabel.Text = string.Empty;
							}
						}
						else
						{
							DateLabel.Text = string.Empty;
						}
					}
				}
				catch (Exception ex)
				{
					zalneBex.Logger.Iceberg.Error(ex);
				}
				#endregion
			}

			public void SaveControls(IxroLio.Strategy.Controls.ctlStrategy p)
			{
				#region Method Body

				if ((p == null))
				{
					return;
				}
				object rowsInput = MainRibbonForm.BuildFullOptionInput(FirstComboBox, PriceInput, QuantityInput, OffsetInput, StartDateInput, EndDateInput2);
				object columnsInput = MainRibbonForm.BuildFullOptionInput(EndCombo, LimitInput, MaximumInput, StepInput, EndDateInput, MaximumDateInput);
				p.StrategyAnalysis_SimpleGrid_RowsInput = rowsInput as galdaLio.OptionEvaluatorInput;
				p.StrategyAnalysis_SimpleGrid_ColumnsInput = ((galdaLio.OptionEvaluatorInput)columnsInput);
				#endregion
            }

			public void ApplyAndCalculate(IxroLio.Strategy.Controls.ctlStrategy p, bool refresh)
			{
				#region Method Body

				if ((p == null))
				{
					return;
				}
				object context = WelcomePanel.GetStrategyContext<IxroLio.UI.AbstractPartControl>(p, 567, 602);
				if ((context == null))
				{
					return;
				}
				this.SaveControls(p);
				p.StrategyAnalysisSimpleGrid_Calculate();
				#endregion
            }
        }
    }
}
