/*
 * SettingsPanel copies the portfolio's row and column evaluator inputs to two matching groups of
 * ribbon editors and back again. Each group has a combo, three numeric editors and two date
 * editors. Populate reads the inputs into the editors. ApplyInputs builds new inputs from the
 * editors and writes them to the portfolio, and ApplyAndCalculate also runs the grid calculation
 * afterwards. The two Update methods switch each group's visible panels on its combo's selected
 * index. ChartPanel3 only holds references to ribbon items.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using System;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;
using System.Windows.Forms;
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class SettingsPanel
		{
			/// <summary>
			/// Fills the row editors first and the column editors second, so the column fallback
			/// can depend on the row combo. A null portfolio changes nothing. Any exception,
			/// including a failed cast of either input, is logged, and the rest of the population
			/// is skipped.
			/// </summary>
			public void Populate(IxroLio.Portfolio.ctlIxroLioPortfolio p)
			{
				if (p == null)
				{
					return;
				}
				try
				{
					galdaLio.OptionEvaluatorInput input = (galdaLio.OptionEvaluatorInput)p.Analysis_SimpleGrid_RowsInput;
					if (input != null)
					{
						int parameterIndex = (int)input.Type;
						// A type outside 0 to 3 leaves the combo's current selection as it is.
						if (parameterIndex >= 0 && parameterIndex <= 3)
						{
							DateCombo.SelectedIndex = parameterIndex;
						}
						PrimaryStartInput.Value = input.Minimum;
						MinStrikeInput.Value = input.Maximum;
						try
						{
							// Minimum and Maximum go into both the numeric editors and the date
							// editors. FromOADate throws for values outside the OLE Automation
							// date range. The empty catch lets the step assignment below still
							// run.
							ExpiryInput.Value = DateTime.FromOADate(input.Minimum);
							EndDateInput.Value = DateTime.FromOADate(input.Maximum);
						}
						catch
						{
						}
						MaxStrikeInput.Value = input.Step;
					}
					else
					{
						// With no row input, the row combo takes the first index that differs from
						// the column combo's current selection. For example, if the column combo
						// is at 0, the row combo gets 1.
						for (int index = 0; index < DateCombo.Items.Count; index++)
						{
							if (PrimaryModeCombo.SelectedIndex != index)
							{
								DateCombo.SelectedIndex = index;
								break;
							}
						}
					}
					input = (galdaLio.OptionEvaluatorInput)p.Analysis_SimpleGrid_ColumnsInput;
					if (input != null)
					{
						int parameterIndex = (int)input.Type;
						if (parameterIndex >= 0 && parameterIndex <= 3)
						{
							PrimaryModeCombo.SelectedIndex = parameterIndex;
						}
						PrimaryMinimumInput.Value = input.Minimum;
						PriceInput.Value = input.Maximum;
						try
						{
							PrimaryMinimumDateInput.Value = DateTime.FromOADate(input.Minimum);
							PrimaryMaximumDateInput.Value = DateTime.FromOADate(input.Maximum);
						}
						catch
						{
						}
						PrimaryIncrementInput.Value = input.Step;
					}
					else
					{
						// At this point the row combo already reflects the loaded type or the
						// fallback above. So with the row combo at 1, the column combo gets 0.
						for (int index = 0; index < PrimaryModeCombo.Items.Count; index++)
						{
							if (DateCombo.SelectedIndex != index)
							{
								PrimaryModeCombo.SelectedIndex = index;
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					zalneBex.Logger.Iceberg.Error(ex);
				}
			}

			public void ApplyInputs(IxroLio.Portfolio.ctlIxroLioPortfolio p)
			{
				if (p == null)
				{
					return;
				}
				object obj = CreateEvaluatorInputWithDates(
				DateCombo, PrimaryStartInput, MinStrikeInput, MaxStrikeInput, ExpiryInput, EndDateInput);
				object obj2 = CreateEvaluatorInputWithDates(
				PrimaryModeCombo, PrimaryMinimumInput, PriceInput, PrimaryIncrementInput, PrimaryMinimumDateInput, PrimaryMaximumDateInput);
				// The "as" casts store null on the portfolio when the built object is not an
				// OptionEvaluatorInput.
				p.Analysis_SimpleGrid_RowsInput = obj as galdaLio.OptionEvaluatorInput;
				p.Analysis_SimpleGrid_ColumnsInput = obj2 as galdaLio.OptionEvaluatorInput;
			}

			public void ApplyAndCalculate(IxroLio.Portfolio.ctlIxroLioPortfolio p, bool immediate)
			{
				if (p == null)
				{
					return;
				}
				// Nothing is applied or calculated unless the portfolio already has an evaluator
				// input. The inputs are written first so the calculation sees the current editor
				// values.
				if (p.Analysis_SimpleGrid_EvaluatorInput == null)
				{
					return;
				}
				ApplyInputs(p);
				p.Analysis_SimpleGrid_Calculate();
			}

			internal void UpdateAlternatePanels()
			{
				// Returns without change while any referenced item is still null.
				if (DateCombo == null || ExpiryPanel == null || PrimaryPanelTwo == null || PricePanel == null || PrimaryPanelSix == null || PrimaryTab == null)
				{
					return;
				}
				// Index 1 shows PrimaryPanelSix and PricePanel in place of PrimaryPanelTwo and
				// ExpiryPanel. Every other index, including -1, shows the reverse. The tab is
				// refreshed so the ribbon lays out the changed panels.
				if (DateCombo.SelectedIndex == 1)
				{
					PrimaryPanelSix.Visible = true;
					PricePanel.Visible = true;
					PrimaryPanelTwo.Visible = false;
					ExpiryPanel.Visible = false;
				}
				else
				{
					PrimaryPanelSix.Visible = false;
					PricePanel.Visible = false;
					PrimaryPanelTwo.Visible = true;
					ExpiryPanel.Visible = true;
				}
				((BaseItem)PrimaryTab).Refresh();
			}

			internal void UpdateSecondaryPanels()
			{
				if (PrimaryModeCombo == null || PrimaryPanelThree == null || PrimaryPanelFour == null || PrimaryPanelSeven == null || PrimaryPanelEight == null || PrimaryTab == null)
				{
					return;
				}
				// Same switch for the column group: index 1 shows panels Eight and Seven, and any
				// other index shows Four and Three.
				if (PrimaryModeCombo.SelectedIndex == 1)
				{
					PrimaryPanelEight.Visible = true;
					PrimaryPanelSeven.Visible = true;
					PrimaryPanelFour.Visible = false;
					PrimaryPanelThree.Visible = false;
				}
				else
				{
					PrimaryPanelEight.Visible = false;
					PrimaryPanelSeven.Visible = false;
					PrimaryPanelFour.Visible = true;
					PrimaryPanelThree.Visible = true;
				}
				((BaseItem)PrimaryTab).Refresh();
			}

			/// <summary>
			/// Pairs an input with a panel. BindInputValues copies the input's minimum, maximum and
			/// step into the row group's numeric editors. Both fields must be set before the call,
			/// or it throws NullReferenceException.
			/// </summary>
			private sealed class ComparisonKey
			{
				public galdaLio.OptionEvaluatorInput OptionInput;

				public SettingsPanel Panel;

				internal void BindInputValues()
				{
					((DevComponents.Editors.DoubleInput)Panel.PrimaryStartInput).Value = OptionInput.Minimum;
					((DevComponents.Editors.DoubleInput)Panel.MinStrikeInput).Value = OptionInput.Maximum;
					((DevComponents.Editors.DoubleInput)Panel.MaxStrikeInput).Value = OptionInput.Step;
				}
			}

			/// <summary>
			/// Same as ComparisonKey, but it writes into the column group's numeric editors:
			/// PrimaryMinimumInput, PriceInput and PrimaryIncrementInput.
			/// </summary>
			private sealed class ProgressHandler
			{
				public galdaLio.OptionEvaluatorInput OptionInput;

				public SettingsPanel Panel;

				internal void BindRangeValues()
				{
					((DevComponents.Editors.DoubleInput)Panel.PrimaryMinimumInput).Value = OptionInput.Minimum;
					((DevComponents.Editors.DoubleInput)Panel.PriceInput).Value = OptionInput.Maximum;
					((DevComponents.Editors.DoubleInput)Panel.PrimaryIncrementInput).Value = OptionInput.Step;
				}
			}
		}

		internal sealed partial class ChartPanel3
		{
			/// <summary>
			/// Holds the owning form, and its remaining fields reference the evaluator tab's
			/// combos, numeric and date editors, panels, labels and buttons. The shown code assigns
			/// none of them.
			/// </summary>
			public MainRibbonForm Owner;

			public RibbonTabItem EvaluatorTab;

			public ComboBoxItem ParameterCombo;

			public ComboBoxItem SecondParameterCombo;

			public ComboBoxItem ModeCombo;

			public beeDoubleInput SecondaryStartInput;

			public beeDoubleInput SecondaryValueInput;

			public beeDoubleInput SecondaryMaximumInput;

			public beeDoubleInput SecondaryMinimumInput;

			public beeDoubleInput SecondaryStepInput;

			public beeDoubleInput SecondaryRangeInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput SecondaryLowerDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput SecondaryUpperDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput SecondaryStartDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput SecondaryEndDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;

			public DevComponents.Editors.DateTimeAdv.DateTimeInput SecondaryMaximumDateInput;

			public ControlContainerItem ParameterPanel;

			public ControlContainerItem SecondaryPanelTwo;

			public ControlContainerItem MinimumPanel;

			public ControlContainerItem MaximumPanel;

			public ControlContainerItem DatePanel;

			public ControlContainerItem ExpiryPanel;

			public ControlContainerItem SecondaryPanelSeven;

			public ControlContainerItem EndDatePanel;

			public ControlContainerItem ModePanel;

			public ControlContainerItem SecondaryPanelTen;

			public ControlContainerItem ChartPanel;

			public ControlContainerItem ReportPanel;

			public LabelItem FirstLabel;

			public LabelItem SecondLabel;

			public ButtonItem FirstActionButton;

			public ButtonItem SecondActionButton;

			public ButtonItem ThirdActionButton;

			public ButtonItem FourthActionButton;
		}
	}
}
