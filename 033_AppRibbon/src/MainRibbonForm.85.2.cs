/*
 * Wires ribbon event handlers on the main form and keeps ribbon buttons in step with the active
 * chart or compare view. The handlers open the evaluator and Monte Carlo panels only when the
 * IxroLio permission is held. Other handlers hide the search results popup and return focus to the
 * search box, one of them by marshalling onto the UI thread. Nested holder classes group ribbon
 * tabs and buttons, and their Bind methods copy view state into whichever of their buttons are
 * set, skipping null ones.
 */
using System;
using System.Windows.Forms;
using calneVo;
using beeChart;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;
using DataFeed.ChartSources;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Tools;
using IxroLio.Volatility.Controls.Charts;
using Nevron.UI.WinForm.Controls;
using StockChartDX;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void ResetRibbon(object sender, EventArgs e)
		{
			// Without the permission this handler does nothing; with it, the evaluator panel is
			// initialized with all three arguments null.
			if (RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio))
			{
				this.InitializeEvaluatorPanel(null, null, null);
			}
		}

		private void OpenMonteCarloPanel(object sender, EventArgs e)
		{
			// Returning early here means no Monte Carlo control or dock item is created for users
			// lacking the permission.
			if (!RibbonIcebergStrategyVolatilitySkew.HasPermission(UserPermissions.IxroLio))
			{
				return;
			}
			ctlMontecarlo montecarlo = new ctlMontecarlo();
			// Fill makes the control take the whole client area of the dock item it is placed in.
			montecarlo.Dock = DockStyle.Fill;
			this.CreateDockItem(montecarlo, RibbonNew.GetMonteCarloTitle(), ViewMode.MonteCarlo, Guid.Empty);
		}

		private void ClearSearchBox(object sender, EventArgs e)
		{
			// The popup is hidden first, and focus is moved only when the box is visible. The text
			// is cleared after focusing, so the box keeps focus with an empty query.
			this.ribbonControl.ResultsPopup.Visible = false;
			if (this.SearchBox.Visible)
			{
				this.SearchBox.Focus();
			}
			this.SearchBox.Text = string.Empty;
		}

		private void ScheduleUiRefresh(object sender, EventArgs e)
		{
			// Invoke runs UpdateSearchBox on the thread that owns the form's handle and blocks the
			// caller until it finishes, so this handler may be raised from a non-UI thread.
			this.Invoke(new MethodInvoker(this.UpdateSearchBox));
		}

		/// <summary>
		/// Same steps as FocusSearchBox, but parameterless so it fits the MethodInvoker delegate
		/// used by ScheduleUiRefresh.
		/// </summary>
		private void UpdateSearchBox()
		{
			this.ribbonControl.ResultsPopup.Visible = false;
			if (this.SearchBox.Visible)
			{
				this.SearchBox.Focus();
			}
		}

		private void FocusSearchBox(object sender, EventArgs e)
		{
			this.ribbonControl.ResultsPopup.Visible = false;
			if (this.SearchBox.Visible)
			{
				this.SearchBox.Focus();
			}
		}

		internal MainRibbonForm.ChartPanel3 ChartTab;

		internal MainRibbonForm.OptionsPanel2 OptionsPanel;

		internal MainRibbonForm.AlertsPanel2 ChartPanel;

		internal MainRibbonForm.AlertNotifier Tabs;

		private static string DefaultTitle;

		internal MainRibbonForm.AccountTabSection WatchlistPanel;

		internal MainRibbonForm.AccountPanel statusBar;

		private string SelectedSymbol;

		public NComboBoxCommand CurrencyCombo;

		private TextBoxItem SearchBox;

		private ChartTimers.BarManagerHost ribbonControl;

		internal sealed class ChartPanel3
		{
			public RibbonTabItem ChartsTab;

			public ButtonItem ChartsButton;
		}

		internal sealed class ChartPanel4
		{
			public RibbonTabItem DataTab;
		}

		internal sealed class AddItemButton
		{
			public void BindChartButtons(miraFen.ctlChart chart)
			{
				// Nothing is updated when there is no chart or no StockChartX1 on it.
				if (chart != null && chart.StockChartX1 != null)
				{
					if (this.ChartButton != null)
					{
						this.ChartButton.Checked = chart.IsLinked;
					}
					if (this.CrosshairButton != null)
					{
						// Crosshair state is read from the static StockChartControl.HasCrossHairs
						// rather than from the passed chart.
						this.CrosshairButton.Checked = StockChartControl.HasCrossHairs;
					}
				}
			}

			public RibbonTabItem ChartTab;

			public ButtonItem ZoomButton;

			public ButtonItem CrosshairButton;

			public ButtonItem ChartButton;
		}

		internal sealed class AlertsPanel3
		{
			public void BindChart2Buttons(ctlChart2 chart)
			{
				if (chart == null || chart.StockChartX1 == null)
				{
					return;
				}
				if (this.PreviewButton != null)
				{
					// Preview is usable only for a SingleAsset chart source.
					this.PreviewButton.Enabled = chart.ChartSource is SingleAsset;
				}
				if (this.ImagesButton != null)
				{
					this.ImagesButton.Checked = chart.ShowTrades;
				}
				if (this.ImageButton != null)
				{
					this.ImageButton.Checked = chart.StockChartX1.CrossHairs;
				}
				if (this.TweetsButton != null)
				{
					this.TweetsButton.Checked = chart.TweetTrades;
				}
				if (this.ExtraButton != null)
				{
					// ExtraButton mirrors ShowTrades just as ImagesButton does.
					this.ExtraButton.Checked = chart.ShowTrades;
				}
				string linkedName = chart.LinkedName;
				if (this.CheckButton != null)
				{
					// A null or empty linked name unchecks the button and blanks its tooltip.
					// Otherwise the name is inserted into the linked tooltip format.
					if (string.IsNullOrEmpty(linkedName))
					{
						this.CheckButton.Checked = false;
						this.CheckButton.Tooltip = string.Empty;
					}
					else
					{
						this.CheckButton.Checked = true;
						this.CheckButton.Tooltip = string.Format(frmMain.GetLinkedTooltipFormat(), linkedName);
					}
				}
				if (this.SelectionButton != null)
				{
					// Enabled only while the chart has a selected chart group.
					this.SelectionButton.Enabled = (chart.SelectedChartGroup != null);
				}
			}

			public RibbonTabItem Tab;

			public ButtonItem PreviewButton;

			public ButtonItem MiscButton;

			public ButtonItem ImageButton;

			public ButtonItem ImagesButton;

			public ButtonItem SelectionButton;

			public ButtonItem TweetsButton;

			public ButtonItem CheckButton;

			public ButtonItem ExtraButton;
		}

		internal sealed class OptionsPanel3
		{
			public RibbonTabItem Tab;
		}

		internal sealed class WhatIfPanel
		{
			public void BindImpliedCompare(ctlImpliedCompare view)
			{
				if (view != null)
				{
					// AutoDownload is off while the controls are written and is set back to true
					// in the finally block, even if an update throws. It is always set to true,
					// not to its earlier value.
					view.AutoDownload = false;
					try
					{
						if (this.VolatilityButton != null)
						{
							// Shows the symbol's Description, or the no-symbol text when the view
							// has no first symbol.
							this.VolatilityButton.Text = ((view.FirstSymbol != null) ? view.FirstSymbol.Description : RibbonIcebergIVCompare.GetNoSymbolText());
						}
						if (this.ConeButton != null)
						{
							this.ConeButton.Text = ((view.SecondSymbol != null) ? view.SecondSymbol.Description : RibbonIcebergIVCompare.GetNoSymbolText());
						}
						if (this.PeriodCombo != null && view.Periodicity != null)
						{
							// Finds the PeriodicityPair whose Value matches the view. For example,
							// with pairs valued 1, 5, 15 and periodicity 5, index 1 is selected.
							// If nothing matches, the index stays -1.
							int periodicity = view.Periodicity.Value;
							int selectedPeriod = -1;
							for (int i = 0; i < this.PeriodCombo.Items.Count; i++)
							{
								PeriodicityPair pair = this.PeriodCombo.Items[i] as PeriodicityPair;
								if (pair != null && pair.Value == periodicity)
								{
									selectedPeriod = i;
									break;
								}
							}
							this.PeriodCombo.SelectedIndex = selectedPeriod;
						}
						if (this.AssetCombo != null)
						{
							int selectedBars = -1;
							for (int i = 0; i < this.AssetCombo.Items.Count; i++)
							{
								// Each item is unboxed to int. An item that fails the cast counts
								// as -1, so it matches only when NumBars is -1. For example, with
								// items 100, 250 and a non-int item, and NumBars 250, index 1 is
								// selected.
								int bars;
								try
								{
									bars = (int)this.AssetCombo.Items[i];
								}
								catch
								{
									bars = -1;
								}
								if (bars == view.NumBars)
								{
									selectedBars = i;
									break;
								}
							}
							this.AssetCombo.SelectedIndex = selectedBars;
						}
						if (this.CrosshairCheck != null)
						{
							this.CrosshairCheck.Checked = view.HasCrosshair;
						}
					}
					finally
					{
						view.AutoDownload = true;
					}
				}
			}

			public RibbonTabItem Tab;

			public ButtonItem VolatilityButton;

			public ButtonItem ConeButton;

			public ComboBoxItem PeriodCombo;

			public ComboBoxItem AssetCombo;

			public ButtonItem CrosshairCheck;
		}

		internal sealed partial class OptionsPanel2
		{
			/// <summary>
			/// Reference back to the owning form, held alongside the options tab's inputs and
			/// containers.
			/// </summary>
			public MainRibbonForm Form;

			public RibbonTabItem OptionsTab;

			public ComboBoxItem ExpiryCombo;

			public ComboBoxItem ParameterTypeCombo;

			public ComboBoxItem OutputMeasureCombo;

			public beeDoubleInput PriceInput;

			public beeDoubleInput MinimumInput;

			public beeDoubleInput RangeInput;

			public beeDoubleInput DividendInput;

			public DateTimeInput StartDateInput;

			public DateTimeInput EndDateInput2;

			public DateTimeInput EndDateInput;

			public DateTimeInput MaximumDateInput;

			public ControlContainerItem ExpiryPanelItem;

			public ControlContainerItem StrikePanelItem;

			public ControlContainerItem MeasureContainer;

			public ControlContainerItem DividendContainer;

			public ControlContainerItem DatePanelItem;

			public ControlContainerItem ClosePanelItem;

			public ControlContainerItem ExpiryContainer;

			public ControlContainerItem RangeContainer;

			public ButtonItem ApplyButton;

			public ButtonItem BarPlotButton;

			public ButtonItem CloseButton;
		}
	}
}
