/*
 * Implements a settings dialog for a comparison payoff control. It first styles its tab strip and
 * icon. Then, if given a payoff, it copies the payoff's state into the option controls held by
 * infoBarData, in this order: RefreshControls, LoadExpiries, then BindCheckBoxes. LoadExpiries
 * merges the expiries of the main strategy and four working strategies, filters and sorts them,
 * and fills the expiry combo box. Those three methods read m_payoff and return early when it is
 * null.
 */
namespace IxroLio.Payoff.Forms
{
	public partial class frmComparisonPayoffSettings : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Assigned only by the constructor, and only when the passed payoff is non-null; otherwise
		/// it stays null and no values are loaded.
		/// </summary>
		protected IxroLio.Payoff.Controls.ctlComparisonPayoff m_payoff;

		private DevComponents.DotNetBar.ButtonX ConfirmButton;

		private beeUI.beeTableLayoutPanel MainLayout;

		private DevComponents.DotNetBar.SuperTabControl SettingsTabs;

		private DevComponents.DotNetBar.SuperTabControlPanel GeneralTabPanel;

		private DevComponents.DotNetBar.SuperTabControlPanel ChecksTabPanel;

		private DevComponents.DotNetBar.SuperTabItem ContentTab;

		private DevComponents.DotNetBar.PanelEx HeaderPanel;

		private DevComponents.DotNetBar.PanelEx FooterPanel;

		private IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.ControlSet infoBarData;

		private static readonly System.Array ChecksArray;

		private static readonly System.Array EncodedChars;

		private static readonly System.Array ColorArray;

		public frmComparisonPayoffSettings(IxroLio.Payoff.Controls.ctlComparisonPayoff payoff, System.DateTime preferredExpiry)
		{
			// Holds every option control the loaders write to, so it is created before anything
			// else runs.
			infoBarData = new IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.ControlSet();
			InitializeComponent();
			// The path joins the application base directory with two decoded parts; the icon is
			// loaded only if that file exists, otherwise the default icon stays.
			string iconPath = BuildSavePath<string, string, string>(GetCurrentAppDomain(431, 'ǻ').BaseDirectory, IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 2, 1L, 925477285), IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(6, 2, 1851093914), 166, '\u009C') as string;
			if (System.IO.File.Exists(iconPath))
			{
				Icon = new System.Drawing.Icon(iconPath);
			}
			DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable background = SettingsTabs.TabStripColor.Background;
			// The tab strip background takes a one-entry color array, so it is a single flat color
			// resolved from the metro parameters.
			System.Drawing.Color[] backgroundColors = new System.Drawing.Color[1];
			DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = IxroLio.Payoff.Controls.ctlChartsCompound.GetMetroColorParameters('˝', 679);
			backgroundColors[0] = ctlPayoffTemplateOpenInterest.ResolveMetroColor(ref parameters, 'Ƭ', 448);
			background.Colors = backgroundColors;
			DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable controlBox = SettingsTabs.TabStripColor.ControlBoxDefault;
			parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			// Picks a contrasting control-box color: a canvas luminance above 127 (for example
			// 200) gives black, and 127 or below (for example 50) gives white.
			controlBox.Image = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
			SettingsTabs.SelectedTabIndex = 0;
			// With a null payoff the dialog still opens, with the controls at their designer
			// defaults.
			if (payoff != null)
			{
				m_payoff = payoff;
				RefreshControls();
				LoadExpiries(preferredExpiry);
				BindCheckBoxes();
			}
		}

		private void BindCheckBoxes()
		{
			if (m_payoff == null)
			{
				return;
			}
			// Visibility and legs flags alternate across the numbered checks: the main strategy
			// uses One and Two, strategy 1 uses Three and Four, strategy 2 uses Five and Six, and
			// so on up to strategy 4 with Nine and Ten.
			infoBarData.Resources.OptionCheckOne.Checked = m_payoff.MainStrategyVisible;
			infoBarData.Resources.OptionCheckTwo.Checked = m_payoff.MainStrategyLegsVisible;
			infoBarData.Resources.OptionCheckThree.Checked = m_payoff.Strategy1Visible;
			infoBarData.Resources.OptionCheckFive.Checked = m_payoff.Strategy2Visible;
			infoBarData.Resources.OptionCheckSeven.Checked = m_payoff.Strategy3Visible;
			infoBarData.Resources.OptionCheckNine.Checked = m_payoff.Strategy4Visible;
			infoBarData.Resources.OptionCheckFour.Checked = m_payoff.Strategy1LegsVisible;
			infoBarData.Resources.OptionCheckSix.Checked = m_payoff.Strategy2LegsVisible;
			infoBarData.Resources.OptionCheckEight.Checked = m_payoff.Strategy3LegsVisible;
			infoBarData.Resources.OptionCheckTen.Checked = m_payoff.Strategy4LegsVisible;
			infoBarData.Resources.RangeCheck.Checked = m_payoff.AtNowVisible;
			infoBarData.Resources.EnableCheck.Checked = m_payoff.HasInfoBar;
			infoBarData.Resources.LimitCheck.Checked = m_payoff.StdDevVisible;
			infoBarData.Resources.LevelInput.Value = m_payoff.StdDevDeviations;
			infoBarData.Resources.MinInput.Value = m_payoff.StdDevDays;
			infoBarData.Resources.ExtraLimitCheck.Checked = m_payoff.MontecarloVisible;
			infoBarData.Resources.ManualCheck.Checked = m_payoff.ExcursionVisible;
			infoBarData.Resources.MaxInput.Value = m_payoff.ExcursionDays;
			infoBarData.Layout.VegaPicker.SelectedColor = m_payoff.StdDevColor;
			infoBarData.Layout.DeltaPicker.SelectedColor = m_payoff.MontecarloColor;
			infoBarData.Layout.GammaPicker.SelectedColor = m_payoff.ExcursionColor;
			// The handlers run only after every value above is set, so each sees the fully loaded
			// state; they are called with null sender and arguments and must tolerate that.
			infoBarData.Resources.OnRangeOptionChanged(null, null);
			infoBarData.Resources.OnAlternateOptionToggled(null, null);
			infoBarData.Resources.OnOptionEightToggled(null, null);
			infoBarData.Resources.OnOptionSevenToggled(null, null);
			infoBarData.Resources.OnOptionNineToggled(null, null);
		}

		private void LoadExpiries(System.DateTime preferredExpiry)
		{
			frmComparisonPayoffSettings.ExpiryDateFilter filter = new frmComparisonPayoffSettings.ExpiryDateFilter();
			if (m_payoff == null || m_payoff.Strategy == null)
			{
				return;
			}
			infoBarData.Resources.PropertyCombo.Items.Clear();
			// A new list is built, so merging the working strategies' expiries does not add
			// entries to Strategy.Expiries itself.
			System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection> expiries = new System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>(m_payoff.Strategy.Expiries);
			// This expects WorkingStrategies to have at least four slots; null slots are skipped
			// by CollectExpiries.
			for (int i = 0; i < 4; i++)
			{
				CollectExpiries(ref expiries, m_payoff.WorkingStrategies[i]);
			}
			filter.CutoffDate = ctlPayoffTemplateGammaExposure.GetTimestamp('ŭ', 'ĭ');
			// Only entries that pass IsAfterCutoff against CutoffDate are kept.
			expiries = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(expiries, new System.Func<DataFeed.OptionChainTradingClassExpirySelection, bool>(filter.IsAfterCutoff)));
			expiries.Sort();
			System.DateTime selected = preferredExpiry;
			// MinValue means no preferred expiry, so the earliest remaining expiry date is used,
			// or the cutoff date when none remain.
			if (selected == System.DateTime.MinValue)
			{
				if (expiries.Count > 0)
				{
					selected = System.Linq.Enumerable.Min(System.Linq.Enumerable.Select(expiries, new System.Func<DataFeed.OptionChainTradingClassExpirySelection, System.DateTime>(frmComparisonPayoffSettings.ExpirySelectionCache.Instance.ToExpiryDate)));
					if (selected == filter.CutoffDate)
					{
						selected = filter.CutoffDate;
					}
				}
				else
				{
					selected = filter.CutoffDate;
				}
			}
			if (expiries != null && expiries.Count >= 1)
			{
				// Distinct alternate dates become the combo items, and the selection goes through
				// FindNearest against them so that SelectExpiry can match one of the items.
				System.Collections.Generic.List<System.DateTime> dates = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Distinct(System.Linq.Enumerable.Select(expiries, new System.Func<DataFeed.OptionChainTradingClassExpirySelection, System.DateTime>(frmComparisonPayoffSettings.ExpirySelectionCache.Instance.ToAltExpiryDate))));
				selected = calneVo.Extensions.FindNearest(dates, selected);
				foreach (System.DateTime date in dates)
				{
					infoBarData.Resources.PropertyCombo.Items.Add(new beeUI.ComboItem(date.ToString(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 6, 13L, 925478704)), date));
				}
			}
			else
			{
				// If no expiries survive, a single item for the selected date is added, so the
				// combo never ends up empty here.
				infoBarData.Resources.PropertyCombo.Items.Add(new beeUI.ComboItem(selected.ToString(IxroLio.Payoff.Controls.ctlChartsCompound.DecodeStringTable(null, 3, 0L, 925478709)), selected));
			}
			SelectExpiry(infoBarData.Resources.PropertyCombo, selected);
		}

		/// <summary>
		/// Appends each expiry from the strategy that List.Contains does not already find, so an
		/// expiry shared by several strategies is listed once. A null list, strategy or expiry set
		/// adds nothing.
		/// </summary>
		private static void CollectExpiries(ref System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection> expiries, galdaLio.Strategies.StrategyContext strategy)
		{
			if (expiries == null || strategy == null || strategy.Expiries == null)
			{
				return;
			}
			foreach (DataFeed.OptionChainTradingClassExpirySelection expiry in strategy.Expiries)
			{
				if (!expiries.Contains(expiry))
				{
					expiries.Add(expiry);
				}
			}
		}

		/// <summary>
		/// Selects the first item whose Value equals the date; with no match the current selection
		/// stays. The cast assumes every ComboItem holds a DateTime, as all items added above do.
		/// </summary>
		private static void SelectExpiry(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, System.DateTime expiry)
		{
			if (comboBox == null)
			{
				return;
			}
			int count = comboBox.Items.Count;
			for (int i = 0; i < count; i++)
			{
				beeUI.ComboItem item = comboBox.Items[i] as beeUI.ComboItem;
				if (item != null && (System.DateTime)item.Value == expiry)
				{
					comboBox.SelectedIndex = i;
					return;
				}
			}
		}

		/// <summary>
		/// Each check is set from the payoff and then its handler is called directly, so dependent
		/// controls follow the loaded value. It returns early without a payoff template.
		/// </summary>
		private void RefreshControls()
		{
			if (m_payoff == null || m_payoff.Strategy == null || m_payoff.Strategy.PayoffTemplate == null)
			{
				return;
			}
			ApplyChartColors(m_payoff.Strategy.PayoffTemplate);
			infoBarData.Resources.SettingsCheck.Checked = m_payoff.OptionsPanelVisible;
			infoBarData.Resources.OnSettingsCheckChanged(this, System.EventArgs.Empty);
			infoBarData.Resources.FilterCheck.Checked = global::Support.PayoffColorSettingsPanel.GetDisplayFlag<galdaLio.Strategies.PayoffChartTemplate>(m_payoff.Strategy.PayoffTemplate, 'ȯ', 'ɹ');
			infoBarData.Resources.OnFilterCheckChanged(this, System.EventArgs.Empty);
			int index = infoBarData.Resources.SourceCombo.Items.IndexOf(m_payoff.Strategy.PayoffTemplate.SelectedGreek);
			// IndexOf gives -1 when the template's greek is not in the list, and the current
			// selection is then left unchanged.
			if (index >= 0)
			{
				infoBarData.Resources.SourceCombo.SelectedIndex = index;
			}
		}
	}
}
