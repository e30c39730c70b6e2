/*
 * Copies a chart comparison control's selections, periodicity, bar count and crosshair flag into
 * the side panel's ribbon controls. It also queues updates on the owning form that fill the
 * settings panel from a portfolio; all of these share one capture object and run after the binding
 * call returns.
 */
using System.Windows.Forms;

namespace App.Ribbon
{
	#region [RibbonChart]
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class SidePanel
		{
			public void BindCompareSettings(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare p)
			{
				int i;

				if (p == null)
					return;

				// AutoDownload stays false for the whole update and is set back to true in the
				// finally block, even if a control throws.
				p.AutoDownload = false;

				try
				{
					if (SettingsButton != null)
						SettingsButton.Text = p.FirstSelection != null ? p.FirstSelection.ToString() : string.Empty;

					if (ResetButton != null)
						ResetButton.Text = p.SecondSelection != null ? p.SecondSelection.ToString() : string.Empty;

					// Periodicities
					if (PeriodCombo != null && p.Periodicity != null)
					{
						// Picks the first item whose periodicity equals the control's. With items
						// of periodicity 1, 5 and 60 and a period of 5, the index is 1. With no
						// match, the index stays -1, which clears the selection.
						int period = p.Periodicity.Periodicity;
						int periodSelectedIndex = -1;
						System.IComparable itmData0 = null;
						for (i = 0; i < PeriodCombo.Items.Count; i++)
						{
							itmData0 = PeriodCombo.Items[i] as DataFeed.PeriodicityPair;
							if (itmData0 is DataFeed.PeriodicityPair)
							{
								if ((itmData0 as DataFeed.PeriodicityPair).Periodicity == period)
								{
									periodSelectedIndex = i;
									break;
								}
							}
						}

						PeriodCombo.SelectedIndex = periodSelectedIndex;
					}

					// Bar types
					if (BarCountCombo != null)
					{
						int barSelectedIndex = -1;
						int barIdx = 0;
						foreach (object bars in BarCountCombo.Items)
						{
							int numBars = 0;
							try
							{
								// Any item that is not a boxed int turns into -1. Such an item
								// matches only when NumBars is -1.
								numBars = (int)BarCountCombo.Items[barIdx];
							}
							catch
							{
								numBars = -1;
							}

							if (numBars == p.NumBars)
							{
								barSelectedIndex = barIdx;
								break;
							}

							barIdx++;
						}

						// A value of -1 here means no item held the control's bar count, so the
						// selection is cleared.
						BarCountCombo.SelectedIndex = barSelectedIndex;
					}

					if (CrosshairButton != null)
						CrosshairButton.Checked = p.HasCrosshair;
				}
				finally
				{
					p.AutoDownload = true;
				}
			}
		}
	}
	#endregion

	#region [RibbonStrategy]
	partial class MainRibbonForm
	{
		internal sealed partial class SettingsPanel2
		{
			public MainRibbonForm Owner;
			public DevComponents.DotNetBar.RibbonTabItem AnalysisTab;
			public DevComponents.DotNetBar.ComboBoxItem ExpiryCombo;
			public DevComponents.DotNetBar.ComboBoxItem ChartTypeCombo;
			public DevComponents.DotNetBar.ComboBoxItem OutputMeasureCombo;
			public beeUI.beeDoubleInput LowerBoundInput;
			public beeUI.beeDoubleInput MinimumInput;
			public beeUI.beeDoubleInput EndInput;
			public beeUI.beeDoubleInput MaximumInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput MaximumDateInput;
			public DevComponents.DotNetBar.ControlContainerItem FirstDatePanel;
			public DevComponents.DotNetBar.ControlContainerItem ExpiryHost;
			public DevComponents.DotNetBar.ControlContainerItem FirstStrikePanel;
			public DevComponents.DotNetBar.ControlContainerItem DateHost;
			public DevComponents.DotNetBar.ControlContainerItem FirstVolumePanel;
			public DevComponents.DotNetBar.ControlContainerItem SecondVolumePanel;
			public DevComponents.DotNetBar.ControlContainerItem FirstFilterPanel;
			public DevComponents.DotNetBar.ControlContainerItem ButtonHost;
			public DevComponents.DotNetBar.ButtonItem FirstModeButton;
			public DevComponents.DotNetBar.ButtonItem CancelButton;
			public DevComponents.DotNetBar.ButtonItem ApplyButton;
			public void BindPortfolio(IxroLio.Portfolio.ctlIxroLioPortfolio p)
			{
				// The binder, the holder and the final queued call all read this single capture,
				// which pairs this panel with the portfolio.
				PortfolioCapture capture = new PortfolioCapture();
				capture.Owner = this;
				capture.Portfolio = p;

				if (capture.Portfolio == null)
					return;

				// BeginInvoke below needs a live form, so binding stops once the owner is gone or
				// is being disposed.
				if (Owner == null || Owner.IsDisposed || Owner.Disposing)
					return;

				BindPortfolioInputs(capture.Portfolio);

				InputBinder binder = new InputBinder();
				binder.Capture = capture;
				// Input is built from the expiry combo's selected index. A null result means
				// nothing is queued for it.
				binder.Input = BuildEvaluatorInputFromPortfolio(ExpiryCombo.SelectedIndex, binder.Capture.Portfolio);
				if (binder.Input != null)
					Owner.BeginInvoke(new MethodInvoker(binder.ApplyInputValues));

				HandlerHolder holder = new HandlerHolder();
				holder.Capture = capture;
				// Input is built again, this time from the chart type combo's index, for a
				// separate deferred call.
				holder.Input = BuildEvaluatorInputFromPortfolio(ChartTypeCombo.SelectedIndex, holder.Capture.Portfolio);
				if (holder.Input != null)
					Owner.BeginInvoke(new MethodInvoker(holder.ApplyRangeValues));

				// Users who hold this permission return here, so ApplyPortfolio is queued only for
				// users without it.
				if (calneVo.UserInfo.HasPermission((calneVo.UserPermissions)82))
					return;

				Owner.BeginInvoke(new MethodInvoker(capture.ApplyPortfolio));
			}
		}
	}
	#endregion
}
