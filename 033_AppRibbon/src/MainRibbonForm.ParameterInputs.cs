/*
 * Two nested panel classes of the ribbon form sync ribbon controls with a chart or portfolio
 * control. AlertsPanel2.Configure copies a chart's symbol, periodicity, bar count and crosshair
 * state into the ribbon, with the chart's AutoDownload switched off meanwhile. ChartPanel7 holds
 * references to its ribbon items. Its BindPortfolio method loads chart options, then queues
 * expiry, maturity and portfolio refreshes on the form's message loop through closure objects that
 * carry the portfolio.
 */
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal sealed partial class AlertsPanel2
		{
			public void Configure(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare p)
			{
				// A null chart leaves every ribbon control unchanged.
				if (p == null)
				{
					return;
				}
				// The finally block sets AutoDownload back to true even if a step throws, whatever
				// its value was before the call.
				p.AutoDownload = false;
				try
				{
					if (OpenButton != null)
					{
						// If the IsSymbolChanged check returns true, the button shows the name of
						// the chart's symbol selection; otherwise it shows the GetStringThird
						// fallback text.
						OpenButton.Text = IcebergStrategyPanel.IsSymbolChanged<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(RibbonIcebergStrategyVolatilitySkew.GetSymbolSelection(p, 306, 261), null, 'ǘ', 481)
							? RibbonIcebergStrategy3DAnalysis.GetSymbolName(RibbonIcebergStrategyVolatilitySkew.GetSymbolSelection(p, 671, 680), 'ǹ', 438)
							: RibbonIcebergIVCompare.GetStringThird();
					}
					if (ProfileButton != null)
					{
						ProfileButton.Text = IcebergStrategyPanel.IsSymbolChanged<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(ThemeSelectorControl.GetSymbolSelection(p, 769, 783), null, '͘', 865)
							? RibbonIcebergStrategy3DAnalysis.GetSymbolName(ThemeSelectorControl.GetSymbolSelection(p, 68, 74), 'ΐ', 991)
							: RibbonIcebergIVCompare.GetStringThird();
					}
					// Combo items are matched by their seconds count, and the first match wins.
					// For example, a chart at 300 seconds with items of 60, 300 and 900 selects
					// index 1.
					if (PeriodicityCombo != null && RibbonIcebergOptionsEvaluator3D.GetTimeFramePeriodicity(p, 370, 'Ŀ') != null)
					{
						int seconds = RibbonStockScanner.ReadSeconds<DataFeed.PeriodicityPair>(RibbonIcebergOptionsEvaluator3D.GetTimeFramePeriodicity(p, 801, 'ͬ'), 'ȝ', 'Ț');
						int num = -1;
						for (int i = 0; i < PeriodicityCombo.Items.Count; i++)
						{
							DataFeed.PeriodicityPair pair = PeriodicityCombo.Items[i] as DataFeed.PeriodicityPair;
							if (pair != null && RibbonStockScanner.ReadSeconds<DataFeed.PeriodicityPair>(pair, '͛', '͜') == seconds)
							{
								num = i;
								break;
							}
						}
						// If nothing matches, num stays -1 and the combo's selection is cleared.
						PeriodicityCombo.SelectedIndex = num;
					}
					if (BarCountCombo != null)
					{
						int num2 = -1;
						int num3 = 0;
						// There is no break here, so the last matching item wins if there are
						// duplicates.
						while (num3 < BarCountCombo.Items.Count)
						{
							int num4 = -1;
							try
							{
								// An item that is not a boxed int throws on the cast and is
								// counted as -1.
								num4 = (int)BarCountCombo.Items[num3];
							}
							catch
							{
								num4 = -1;
							}
							if (num4 == p.NumBars)
							{
								num2 = num3;
							}
							num3++;
						}
						BarCountCombo.SelectedIndex = num2;
					}
					if (CrosshairItem != null)
					{
						CrosshairItem.Checked = p.HasCrosshair;
					}
				}
				finally
				{
					p.AutoDownload = true;
				}
			}
		}

		internal sealed partial class ChartPanel7
		{
			/// <summary>
			/// The readiness check uses Form, and every deferred update is posted through its
			/// BeginInvoke.
			/// </summary>
			public MainRibbonForm Form;

			public RibbonTabItem ChartTab;

			public ComboBoxItem ParameterTypeCombo;

			public ComboBoxItem InputKindCombo;

			public ComboBoxItem ExpiryCombo;

			public beeDoubleInput LowerBoundInput;

			public beeDoubleInput MinimumInput;

			public beeDoubleInput StepInput;

			public beeDoubleInput MaximumInput;

			public DateTimeInput StartDateInput;

			public DateTimeInput EndDateInput;

			public DateTimeInput EndDateInput2;

			public DateTimeInput MaximumDateInput;

			public ControlContainerItem ChartPanel;

			public ControlContainerItem SummaryPanel;

			public ControlContainerItem ChartContainer;

			public ControlContainerItem SignalPanel;

			public ControlContainerItem DetailsPanel;

			public ControlContainerItem ActionPanel;

			public ControlContainerItem ExpiryPanel;

			public ControlContainerItem StrikePanel;

			public ButtonItem ApplyButton;

			public ButtonItem Chart3DButton;

			public ButtonItem ChartSurfaceButton;

			public void BindPortfolio(IxroLio.Portfolio.ctlIxroLioPortfolio p)
			{
				PortfolioClosure portfolioState = new PortfolioClosure();
				portfolioState.Owner = this;
				portfolioState.Portfolio = p;
				if (portfolioState.Portfolio == null)
				{
					return;
				}
				// Binding stops if there is no form or if the IsControlReady check on it returns
				// true.
				if (Form == null || TradingSettingsPanel.IsControlReady<Control>(Form, 301, 305))
				{
					return;
				}
				LoadChartOptions(portfolioState.Portfolio);
				ControlClosure expiryState = new ControlClosure();
				expiryState.Context = portfolioState;
				// The input is built from the selected type index, and the fill is queued only
				// when an input could be created.
				expiryState.Input = CreateOptionInputFromPortfolio(ParameterTypeCombo.SelectedIndex, expiryState.Context.Portfolio);
				if (expiryState.Input != null)
				{
					// BeginInvoke runs the fill later on the form's thread, after BindPortfolio
					// has returned.
					Form.BeginInvoke(new MethodInvoker(expiryState.FillExpiryDates));
				}
				ExpiryDateUpdater maturityState = new ExpiryDateUpdater();
				maturityState.Context = portfolioState;
				maturityState.Input = CreateOptionInputFromPortfolio(InputKindCombo.SelectedIndex, maturityState.Context.Portfolio);
				if (maturityState.Input != null)
				{
					Form.BeginInvoke(new MethodInvoker(maturityState.FillMaturityDates));
				}
				// The portfolio refresh is queued only for users who lack this permission.
				if (!calneVo.UserInfo.HasPermission((calneVo.UserPermissions)82))
				{
					Form.BeginInvoke(new MethodInvoker(portfolioState.RefreshPortfolio));
				}
			}
		}
	}
}
