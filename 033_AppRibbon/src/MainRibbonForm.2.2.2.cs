/*
 * Nested ribbon groups keep references to ribbon controls and either copy state from an option
 * evaluator or portfolio control into them, or choose which panels are shown. BindEvaluatorOptions
 * writes the evaluator's running flag, chart argument type and chart range into the mode combo,
 * number inputs and date pickers. ApplyEvaluatorVisibility then reads the combo's selected index
 * to show one of two panel pairs. BindPortfolioView sets button visibility and check marks from
 * the portfolio's view type and grouping period. Fields may be null, and each method checks them
 * before use.
 */
using System;
using IxroLio.Tools;
using IxroLio.Portfolio;
using beeUI;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		//Tab OptionEvaluator
		internal sealed class SettingsGroup
		{
			public DevComponents.DotNetBar.RibbonTabItem EvaluatorTab;
			public DevComponents.DotNetBar.ComboBoxItem ModeCombo;
			public beeDoubleInput MaximumInput;
			public beeDoubleInput MinimumInput;
			public DateTimeInput StartDateInput;
			public DateTimeInput EndDateInput;
			public DevComponents.DotNetBar.ButtonItem RunButton;
			public DevComponents.DotNetBar.ControlContainerItem ParametersPanel;
			public DevComponents.DotNetBar.ControlContainerItem SettingsPanel;
			public DevComponents.DotNetBar.ControlContainerItem ResultsPanel;
			public DevComponents.DotNetBar.ControlContainerItem ExportPanel;

			//Public Methods 
			public void BindEvaluatorOptions(ctlOptionEvaluator p)
			{
				if (p == null)
				{
					return;
				}

				if (RunButton != null)
				{
					RunButton.Checked = p.IsEvaluating;
				}

				// Chart redraw stays off while the ribbon controls are set and is switched back on
				// at the end of the method.
				p.Chart2D_RedrawEnabled = false;

				if (ModeCombo != null)
				{
					// The combo order is StrikePrice 0, Underlying 1, Volatility 2, Time 3; any
					// other argument type leaves the current selection unchanged.
					switch (p.Chart2D_Input.ArgumentType)
					{
						case InputParameterType.StrikePrice:
							ModeCombo.SelectedIndex = 0;
							break;
						case InputParameterType.Underlying:
							ModeCombo.SelectedIndex = 1;
							break;
						case InputParameterType.Volatility:
							ModeCombo.SelectedIndex = 2;
							break;
						case InputParameterType.Time:
							ModeCombo.SelectedIndex = 3;
							break;
					}
				}
				if (MaximumInput != null)
				{
					// Rounding to five decimals shows, for example, 12.3456789 as 12.34568.
					MaximumInput.Value = Math.Round(p.Chart2D_Input.Maximum, 5);
				}
				if (MinimumInput != null)
				{
					MinimumInput.Value = Math.Round(p.Chart2D_Input.Minimum, 5);
				}
				if (StartDateInput != null)
				{
					// The same Minimum and Maximum are also read as OLE Automation dates, so the
					// date pickers and the number inputs show one range.
					StartDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Minimum);
				}
				if (EndDateInput != null)
				{
					EndDateInput.Value = DateTime.FromOADate(p.Chart2D_Input.Maximum);
				}
				p.Chart2D_RedrawEnabled = true;
			}

			//Public Methods 
			public void ApplyEvaluatorVisibility()
			{
				if (ModeCombo == null)
				{
					return;
				}
				if (ParametersPanel == null)
				{
					return;
				}
				if (SettingsPanel == null)
				{
					return;
				}
				if (ResultsPanel == null)
				{
					return;
				}
				if (ExportPanel == null)
				{
					return;
				}
				if (EvaluatorTab == null)
				{
					return;
				}

				// Index 1 shows the results and export panels; any other index, including -1 for
				// no selection, shows the parameters and settings panels.
				if (ModeCombo.SelectedIndex == 1)
				{
					ParametersPanel.Visible = SettingsPanel.Visible = false;
					ResultsPanel.Visible = ExportPanel.Visible = true;
				}
				else
				{
					ParametersPanel.Visible = SettingsPanel.Visible = true;
					ResultsPanel.Visible = ExportPanel.Visible = false;
				}

				// The tab is refreshed only after all four panels have their new visibility.
				EvaluatorTab.Refresh();
			}
		}

		internal sealed class AboutGroup
		{
			public DevComponents.DotNetBar.RibbonTabItem PortfolioTab;
			public DevComponents.DotNetBar.ButtonItem ListViewButton;
			public DevComponents.DotNetBar.ButtonItem GridViewButton;
			public DevComponents.DotNetBar.ButtonItem GroupByPeriodButton;
			public DevComponents.DotNetBar.ButtonItem GroupByNoneButton;

			//Public Methods 
			public void BindPortfolioView(ctlIxroLioPortfolio p)
			{
				ctlIxroLioPortfolio.PortfolioViewType utilizedView;
				
				if (p == null)
				{
					return;
				}
				
				utilizedView = p.ViewType;
				
				if (ListViewButton != null)
				{
					// Table view shows only the list button and Chart view only the grid button;
					// any other view type hides both.
					ListViewButton.Visible = utilizedView == ctlIxroLioPortfolio.PortfolioViewType.Table; 
				}
				
				if (GridViewButton != null)
				{
					GridViewButton.Visible = utilizedView == ctlIxroLioPortfolio.PortfolioViewType.Chart; 
				}
				
				if (GroupByPeriodButton != null)
				{
					// Expiration checks the period button and Manual checks the none button; any
					// other grouping period leaves both unchecked.
					GroupByPeriodButton.Checked = (p.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Expiration);
				}
			
				if (GroupByNoneButton != null)
				{
					GroupByNoneButton.Checked = (p.Portfolio.GroupingPeriod == PortfolioGroupByPeriod.Manual);	
				}
			}
		}

		internal sealed partial class AlertsGroup
		{
			public DevComponents.DotNetBar.RibbonTabItem ReportTab;
			public DevComponents.DotNetBar.ButtonItem ExportButton;
			public DevComponents.DotNetBar.ButtonItem PrintButton;
		}
	}
}
