/*
 * Builds each gamma exposure view only when its tab is selected and tears it down when that tab is
 * left. OnSelectedTabChanging releases the old tab's view first, then initializes the new one, and
 * OnSelectedTabChanged flags a full redraw afterwards. Each Initialize method attaches the same
 * four handlers that the matching Dispose path detaches. The redraw, autosize, save and print
 * members route to whichever view belongs to the selected tab index and do nothing when that view
 * is null.
 */
using DevComponents.DotNetBar;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;
using GammaExposureCharts;
using System;
using System.Windows.Forms;
using PartResources = IxroLio.GammaExposure.Resources.CtlViewGammaExposure;



namespace IxroLio.GammaExposure.Views
{
	public partial class CtlViewGammaExposure : AbstractPartControl
	{
		/// <summary>
		/// Runs before the switch, so the view of the tab being left is disposed before the next
		/// one is built; the Release calls are harmless for a tab that never built a view, because
		/// the Dispose methods return on null.
		/// </summary>
		private void OnSelectedTabChanging(object sender, SuperTabStripSelectedTabChangingEventArgs e)
		{
			// Clean up for plots control
			if (e.OldValue == strikesTab)
			{
				ReleaseStrikesView();
			}

			if (e.OldValue == expiriesTab)
			{
				ReleaseExpiryView();
			}

			if (e.OldValue == historyTab)
			{
				ReleaseSummaryView();
			}

			// The trading class tab is recognised by comparing against
			// expiryController.LayoutPanel rather than a tab field of this control.
			if (e.OldValue == expiryController.LayoutPanel)
			{
				ReleaseTradingClassView();
			}

			// Instantiate view for active control
			if (e.NewValue == strikesTab)
			{
				InitializeStrikesTab();
			}

			if (e.NewValue == expiriesTab)
			{
				InitializeExpiryTab();
			}

			if (e.NewValue == historyTab)
			{
				InitializeSummaryTab();
			}

			if (e.NewValue == expiryController.LayoutPanel)
			{
				InitializeTradingClassTab();
			}
		}

		/// <summary>
		/// Setting m_fullRedrawRequired here means the view just created in OnSelectedTabChanging
		/// gets a full redraw; CompletedHandler is raised only when one is assigned, with this
		/// control as sender.
		/// </summary>
		private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			// Refresh UI
			m_fullRedrawRequired = true;
			expiryController.CompletedHandler?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Because leaving the tab sets chartHost2 back to null, each visit to the strikes tab
		/// creates a fresh control; the null check stops a second copy being added if the field is
		/// already set.
		/// </summary>
		private void InitializeStrikesTab()
		{
			// View gamma exposure by strike dynamically and add to user control
			if (chartHost2 == null)
			{
				chartHost2 = new GammaExposureChartControl2()
				{
					Dock = DockStyle.Fill
				};

				// These four subscriptions must stay in step with the ones DisposeStrikesView
				// removes, or the disposed control would still hold delegates into this part.
				chartHost2.StatusChanged += RaiseOpenSettings;
				chartHost2.DataLoaded += OnSettingsChanged;
				chartHost2.SelectionChanged += UpdateViewFromStrategy;
				chartHost2.ExpiryChanged += OnViewActivated;

				CtlStrikes.SetStrategy(chartHost2, strategy, 'ě', 334);

				// HasCrosshair is read once, when the control is created, not when the property
				// changes later.
				chartHost2.ShowPanel = HasCrosshair;
				strikesTabPanel.Controls.Add(chartHost2);
			}
		}

		private void InitializeExpiryTab()
		{
			// View gamma exposure by expiry dynamically and add to user control
			if (dataLoader == null)
			{
				dataLoader = new GammaExposureChartControl()
				{
					Dock = DockStyle.Fill
				};
				dataLoader.Refreshed += RaiseOpenSettings;
				dataLoader.Updated += OnSettingsChanged;
				dataLoader.LoadCompleted += UpdateViewFromStrategy;
				dataLoader.Rendered += OnViewActivated;

				CtlStrikes.SetStrategy(dataLoader, strategy, 'å', 176);

				dataLoader.ShowMenu = HasCrosshair;
				// The control is added to expiryController.UiTimer.Controls, the same collection
				// DisposeExpiryView removes it from.
				expiryController.UiTimer.Controls.Add(dataLoader);
			}
		}

		private void InitializeSummaryTab()
		{
			// View gamma exposure summary dynamically and add to user control
			if (calculator == null)
			{
				// The false argument marks this as the summary panel, while the trading class tab
				// builds the same type with true.
				calculator = new GammaExposurePanel(false)
				{
					Dock = DockStyle.Fill
				};
				calculator.AddDataChanged(RaiseOpenSettings);
				calculator.AddDataLoaded(OnSettingsChanged);
				calculator.AddSelectionChanged(UpdateViewFromStrategy);
				calculator.AddRangeChanged(OnViewActivated);

				CtlStrikes.SetStrategy(calculator, strategy, 'Ƥ', 497);

				calculator.IsLabelVisible = HasCrosshair;
				historyTabPanel.Controls.Add(calculator);
			}
		}

		private void InitializeTradingClassTab()
		{
			// Instantiate control if null
			if (expiryController.DataSource == null)
			{
				expiryController.DataSource = new GammaExposurePanel(true)
				{
					Dock = DockStyle.Fill
				};
				expiryController.DataSource.AddDataChanged(RaiseOpenSettings);
				expiryController.DataSource.AddDataLoaded(OnSettingsChanged);
				expiryController.DataSource.AddSelectionChanged(UpdateViewFromStrategy);
				expiryController.DataSource.AddRangeChanged(OnViewActivated);

				CtlStrikes.SetStrategy(expiryController.DataSource, strategy, 'Ä', 145);

				expiryController.DataSource.IsLabelVisible = HasCrosshair;
				// The trading class panel is stored on expiryController rather than in a field of
				// this control, so ReleaseTradingClassView clears it there.
				expiryController.StrikesMenuItem.Controls.Add(expiryController.DataSource);
			}
		}

		private void DisposeStrikesView(GammaExposureChartControl2 view)
		{
			// A null view means the tab was never initialized, so there is nothing to detach or
			// dispose.
			if (view == null)
			{
				return;
			}

			// Dispose of the control
			strikesTabPanel.Controls.Remove(view);
			view.StatusChanged -= RaiseOpenSettings;
			view.DataLoaded -= OnSettingsChanged;
			view.SelectionChanged -= UpdateViewFromStrategy;
			view.ExpiryChanged -= OnViewActivated;
			view.Dispose();
		}

		private void ReleaseStrikesView()
		{
			// Get control
			var strikesControl = chartHost2;
			// The field is cleared before disposing, so it never points at a disposed control and
			// the next InitializeStrikesTab sees null and rebuilds.
			chartHost2 = null;
			DisposeStrikesView(strikesControl);
		}

		private void DisposeExpiryView(GammaExposureChartControl view)
		{
			if (view == null)
			{
				return;
			}

			// Dispose of the control
			expiryController.UiTimer.Controls.Remove(view);
			view.Refreshed -= RaiseOpenSettings;
			view.Updated -= OnSettingsChanged;
			view.LoadCompleted -= UpdateViewFromStrategy;
			view.Rendered -= OnViewActivated;
			view.Dispose();
		}

		private void ReleaseExpiryView()
		{
			// Get control
			var expiryControl = dataLoader;
			dataLoader = null;
			DisposeExpiryView(expiryControl);
		}

		private void DisposeSummaryView(GammaExposurePanel view)
		{
			if (view == null)
			{
				return;
			}

			// Dispose of the control
			historyTabPanel.Controls.Remove(view);
			view.RemoveDataChanged(RaiseOpenSettings);
			view.RemoveDataLoaded(OnSettingsChanged);
			view.RemoveSelectionChanged(UpdateViewFromStrategy);
			view.RemoveRangeChanged(OnViewActivated);
			view.Dispose();
		}

		private void ReleaseSummaryView()
		{
			// Get control
			var summaryControl = calculator;
			calculator = null;
			DisposeSummaryView(summaryControl);
		}

		private void ReleaseTradingClassView()
		{
			// Get control
			var tradingClassControl = expiryController.DataSource;
			expiryController.DataSource = null;
			// The trading class view is a GammaExposurePanel like the summary view, so it goes
			// through the same unsubscribe-and-dispose path.
			DisposeSummaryView(tradingClassControl);
		}

		protected override void INT_FullRedraw()
		{
			// Index 0 is strikes, 1 expiry, 2 summary and 3 trading class, matching the fields
			// each case uses; any other index does nothing, and each view is null-checked because
			// its tab may never have been built.
			switch (tabControl.SelectedTabIndex)
			{
				case 0:
					{
						if (chartHost2 != null)
						{
							PartResources.RefreshPart(chartHost2, '=', 112);
						}
						break;
					}

				case 1:
					{
						if (dataLoader != null)
						{
							PartResources.RefreshPart(dataLoader, 'š', 300);
						}
						break;
					}

				case 2:
					{
						if (calculator != null)
						{
							PartResources.RefreshPart(calculator, 'ɛ', 534);
						}
						break;
					}

				case 3:
					{
						// The trading class panel is redrawn through its own FullRedraw rather
						// than through PartResources.RefreshPart.
						expiryController.DataSource?.FullRedraw();
						break;
					}
			}
		}

		protected override void INT_Redraw()
		{
			switch (tabControl.SelectedTabIndex)
			{
				case 0:
					{
						if (chartHost2 != null)
						{
							PartResources.RefreshPart(chartHost2, 'Ť', 298);
						}
						break;
					}

				case 1:
					{
						if (dataLoader != null)
						{
							PartResources.RefreshPart(dataLoader, '̬', 866);
						}
						break;
					}

				case 2:
					{
						if (calculator != null)
						{
							PartResources.RefreshPart(calculator, 'ƅ', 459);
						}
						break;
					}

				case 3:
					{
						// The trading class panel uses FastRedraw here, where the full redraw path
						// calls FullRedraw.
						expiryController.DataSource?.FastRedraw();
						break;
					}
			}
		}

		protected override void INT_AutoSize()
		{
			switch (tabControl.SelectedTabIndex)
			{
				case 0:
					{
						if (chartHost2 != null)
						{
							PartResources.RefreshPart(chartHost2, '̱', 894);
						}
						break;
					}

				case 1:
					{
						if (dataLoader != null)
						{
							PartResources.RefreshPart(dataLoader, '̪', 869);
						}
						break;
					}

				case 2:
					{
						if (calculator != null)
						{
							PartResources.RefreshPart(calculator, 'ħ', 360);
						}
						break;
					}
				case 3:
					{
						// Autosizing the trading class panel goes straight to its
						// ImmediateAutoSize.
						expiryController.DataSource?.ImmediateAutoSize();
						break;
					}
			}
		}

		public void SaveAsImage()
		{
			// Only the view for the selected tab is saved; if that tab has not built its view, the
			// null-conditional call skips it.
			switch (tabControl.SelectedTabIndex)
			{
				case 0:
					{
						chartHost2?.SaveChartImage();
						break;
					}

				case 1:
					{
						dataLoader?.SaveChartImage();
						break;
					}

				case 2:
					{
						calculator?.SaveChartImage();
						break;
					}

				case 3:
					{
						expiryController.DataSource?.SaveChartImage();
						break;
					}
			}
		}

		public void PrintChart()
		{
			// Each view type exposes printing under a different method name, so each case calls
			// its own method; a view that was never created is skipped.
			switch (tabControl.SelectedTabIndex)
			{
				case 0:
					{
						chartHost2?.PrintReport();
						break;
					}
				case 1:
					{
						dataLoader?.PrintGammaExposure();
						break;
					}

				case 2:
					{
						calculator?.ShowPrintDialog();
						break;
					}

				case 3:
					{
						expiryController.DataSource?.ShowPrintDialog();
						break;
					}
			}
		}
	}
}
