using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Portfolio;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class ChartPanel7
		{
			public void ApplyRibbonLayout()
			{
				if (ParameterTypeCombo == null || ChartPanel == null || SummaryPanel == null || DetailsPanel == null || ActionPanel == null || ChartTab == null)
				{
					return;
				}
				if (ParameterTypeCombo.SelectedIndex == 1)
				{
					DetailsPanel.Visible = ActionPanel.Visible = true;
					ChartPanel.Visible = SummaryPanel.Visible = false;
				}
				else
				{
					DetailsPanel.Visible = ActionPanel.Visible = false;
					ChartPanel.Visible = SummaryPanel.Visible = true;
				}
				ChartTab.Refresh();
			}

			public void ApplyAlternateRibbonLayout()
			{
				if (InputKindCombo == null || ChartContainer == null || SignalPanel == null || ExpiryPanel == null || StrikePanel == null || ChartTab == null)
				{
					return;
				}
				if (InputKindCombo.SelectedIndex == 1)
				{
					ExpiryPanel.Visible = StrikePanel.Visible = true;
					ChartContainer.Visible = SignalPanel.Visible = false;
				}
				else
				{
					ExpiryPanel.Visible = StrikePanel.Visible = false;
					ChartContainer.Visible = SignalPanel.Visible = true;
				}
				ChartTab.Refresh();
			}
		}

		internal sealed partial class GridState
		{
			public MainRibbonForm Form;

			public RibbonTabItem AnalysisTab;

			public ComboBoxItem ExpiryComboItem;

			public ComboBoxItem ChoiceCombo;

			public beeUI.beeDoubleInput StartInput;

			public beeUI.beeDoubleInput ValueInput;

			public beeUI.beeDoubleInput RateInput;

			public beeUI.beeDoubleInput DividendInput;

			public beeUI.beeDoubleInput MaximumInput;

			public beeUI.beeDoubleInput MaxInput;

			public DateTimeInput StartDateInput;

			public DateTimeInput EndDateInput;

			public DateTimeInput ValueDateInput;

			public DateTimeInput ExpiryDateInput;

			public ControlContainerItem FirstContainerItem;

			public ControlContainerItem FooterPanel;

			public ControlContainerItem ChartPanel;

			public ControlContainerItem FourthContainerItem;

			public ControlContainerItem FifthContainerItem;

			public ControlContainerItem ActionPanel;

			public ControlContainerItem FilterPanel;

			public ControlContainerItem DetailPanel;

			public void BuildPortfolioView(ctlIxroLioPortfolio p)
			{
				if (p == null || Form == null)
				{
					return;
				}
				if (TradingSettingsPanel.IsControlReady<Control>(Form, 240, 237) || !TradingSettingsPanel.IsControlReady<Control>(Form, 257, 285))
				{
					return;
				}
				LoadInputs(p);
				ExpiryPortfolioState stepState = new ExpiryPortfolioState();
				stepState.Owner = this;
				stepState.Input = ChartPanel7.CreateOptionInputFromPortfolio(ExpiryComboItem.SelectedIndex, p);
				if (stepState.Input != null)
				{
					Form.BeginInvoke(new MethodInvoker(stepState.BindStep));
				}
				FormRefreshState rangeState = new FormRefreshState();
				rangeState.Owner = this;
				rangeState.Input = ChartPanel7.CreateOptionInputFromPortfolio(ChoiceCombo.SelectedIndex, p);
				if (rangeState.Input != null)
				{
					Form.BeginInvoke(new MethodInvoker(rangeState.BindRange));
				}
			}
		}
	}
}
