/*
 * Copies a spread view's state onto its ribbon tab: the bar's visibility, five view buttons, the
 * statistics and z-score toggles, two threshold inputs and three level-mode buttons.
 * ApplySpreadViewState reads each value from the given ctlSpreadViewControl and writes it to the
 * matching field if that field is non-null. The z-score level type is handled last; it decides
 * which of EnableMarkerButton, ExpandButton and CollapseButton is checked and whether the
 * threshold inputs are enabled.
 */
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed class ExportFolderControl
		{
			public DevComponents.DotNetBar.RibbonTabItem SpreadTab;

			public DevComponents.DotNetBar.RibbonBar SpreadBar;

			public DevComponents.DotNetBar.ButtonItem ShowPairsButton;

			public DevComponents.DotNetBar.ButtonItem ShowSpreadButton;

			public DevComponents.DotNetBar.ButtonItem ShowChartButton;

			public DevComponents.DotNetBar.ButtonItem ShowTableButton;

			public DevComponents.DotNetBar.ButtonItem ShowHeatmapButton;

			public DevComponents.DotNetBar.ButtonItem ShowStatsButton;

			public DevComponents.DotNetBar.ButtonItem ZScoreLowButton;

			public DevComponents.DotNetBar.ButtonItem ZScoreHighButton;

			public DevComponents.DotNetBar.ButtonItem EnableMarkerButton;

			public DevComponents.DotNetBar.ButtonItem ExpandButton;

			public DevComponents.DotNetBar.ButtonItem CollapseButton;

			/// <summary>
			/// Typed as beeDoubleInput, but passed to SetDoubleInputValue as a DevComponents
			/// DoubleInput and cast to Control, so the type must stay convertible to both.
			/// </summary>
			public beeUI.beeDoubleInput LowerThresholdInput;

			public beeUI.beeDoubleInput UpperThresholdInput;

			/// <summary>
			/// Returns at once for a null view. Otherwise each block below has its own null check,
			/// and each switch case sets all five mode controls.
			/// </summary>
			public void ApplySpreadViewState(lorriTix.ctlSpreadViewControl p)
			{
				if (p == null)
				{
					return;
				}
				if (this.SpreadBar != null)
				{
					// The bar is shown only when the view has a current pair that comes from the
					// watchlist. The && skips the second GetCurrentPair call when the first one
					// returns null. For example, a pair whose IsFromWatchlist is false hides the
					// bar.
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetVisible<System.Windows.Forms.Control>(this.SpreadBar, (object)brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetCurrentPair<lorriTix.ctlSpreadViewControl>(p, 277, 304) != null && brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetCurrentPair<lorriTix.ctlSpreadViewControl>(p, 898, 935).IsFromWatchlist, 7, '\u000F');
				}
				if (this.ShowPairsButton != null)
				{
					// Each view button is set by its own GetViewMode call compared with a
					// different TCointergationView value, so this one is checked for Pairs and
					// cleared for any other result.
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ShowPairsButton, brameDor.SplashScreen.GetViewMode<lorriTix.ctlSpreadViewControl>(p, 420, 459) == lorriTix.TCointergationView.Pairs, '«', 161);
				}
				if (this.ShowSpreadButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ShowSpreadButton, brameDor.SplashScreen.GetViewMode<lorriTix.ctlSpreadViewControl>(p, 1010, 925) == lorriTix.TCointergationView.Spread, 'ǃ', 457);
				}
				if (this.ShowChartButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ShowChartButton, brameDor.SplashScreen.GetViewMode<lorriTix.ctlSpreadViewControl>(p, 923, 1012) == lorriTix.TCointergationView.Chart, '®', 164);
				}
				if (this.ShowTableButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ShowTableButton, brameDor.SplashScreen.GetViewMode<lorriTix.ctlSpreadViewControl>(p, 76, 35) == lorriTix.TCointergationView.Table, 'ģ', 297);
				}
				if (this.ShowHeatmapButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ShowHeatmapButton, brameDor.SplashScreen.GetViewMode<lorriTix.ctlSpreadViewControl>(p, 585, 550) == lorriTix.TCointergationView.Heatmap, 'ľ', 308);
				}
				// ShowStatsButton is written only when both the current pair and its
				// assets-actions object exist; otherwise it keeps its previous state and is not
				// cleared. The && order null-checks the pair before GetAssetsActions receives it.
				if (this.ShowStatsButton != null && brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetCurrentPair<lorriTix.ctlSpreadViewControl>(p, 964, 993) != null && brameDor.Resources.Forms.frmMainImages.GetAssetsActions<lorriTix.CointegrationPair>(brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetCurrentPair<lorriTix.ctlSpreadViewControl>(p, 196, 225), 756, 740) != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ShowStatsButton, brameDor.Resources.Forms.Ribbon.RibbonTPOImages.GetActionsEnabled<lorriTix.AssetsActionsClass>(brameDor.Resources.Forms.frmMainImages.GetAssetsActions<lorriTix.CointegrationPair>(brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetCurrentPair<lorriTix.ctlSpreadViewControl>(p, 230, 195), 960, 976), 900, 960), 'ʈ', 642);
				}
				// The upper and lower z-score toggles are read from separate getters and set
				// independently.
				if (this.ZScoreHighButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ZScoreHighButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.GetShowUpperZScore<lorriTix.ctlSpreadViewControl>(p, 223, 236), 'ê', 224);
				}
				if (this.ZScoreLowButton != null)
				{
					brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ZScoreLowButton, brameDor.Resources.Forms.Common.GetShowLowerZScore<lorriTix.ctlSpreadViewControl>(p, 'Ú', '©'), '·', 189);
				}
				if (this.UpperThresholdInput != null)
				{
					// Both inputs receive their levels even when the switch below disables them,
					// so a disabled input still shows the value it was given.
					global::App.Ribbon.BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(this.UpperThresholdInput, brameDor.Resources.Forms.frmUIPreview.GetUpperZScoreLevel<lorriTix.ctlSpreadViewControl>(p, 'a', 82), 137, 191);
				}
				if (this.LowerThresholdInput != null)
				{
					global::App.Ribbon.BinaryStreamExtensions.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(this.LowerThresholdInput, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetLowerZScoreLevel<lorriTix.ctlSpreadViewControl>(p, 348, 380), 950, 896);
				}
				// Read once for a three-way choice. A value other than Auto, Optimized or Manual
				// matches no case and leaves the mode buttons and the inputs' Enabled state
				// unchanged.
				lorriTix.ctlSpreadViewControl.ZScoreLevelType x = brameDor.frmAccountsDetails.GetZScoreLevelType<lorriTix.ctlSpreadViewControl>(p, 450, 447);
				switch (x)
				{
				// Auto checks EnableMarkerButton, clears the other two and disables both threshold
				// inputs.
				case lorriTix.ctlSpreadViewControl.ZScoreLevelType.Auto:
					if (this.EnableMarkerButton != null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.EnableMarkerButton, true, 'Ǖ', 479);
					}
					if (this.ExpandButton != null)
					{
						brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetChecked<DevComponents.DotNetBar.ButtonItem>(this.ExpandButton, false, 'ʖ', 668);
					}
					if (this.CollapseButton != null)
					{
						this.CollapseButton.Checked = false;
					}
					// The cast reaches the WinForms Control.Enabled property of the input.
					if (this.UpperThresholdInput != null)
					{
						((System.Windows.Forms.Control)this.UpperThresholdInput).Enabled = false;
					}
					if (this.LowerThresholdInput != null)
					{
						((System.Windows.Forms.Control)this.LowerThresholdInput).Enabled = false;
					}
					break;
				// Optimized checks only ExpandButton and leaves both inputs disabled, as Auto
				// does.
				case lorriTix.ctlSpreadViewControl.ZScoreLevelType.Optimized:
					if (this.EnableMarkerButton != null)
					{
						this.EnableMarkerButton.Checked = false;
					}
					if (this.ExpandButton != null)
					{
						this.ExpandButton.Checked = true;
					}
					if (this.CollapseButton != null)
					{
						this.CollapseButton.Checked = false;
					}
					if (this.UpperThresholdInput != null)
					{
						((System.Windows.Forms.Control)this.UpperThresholdInput).Enabled = false;
					}
					if (this.LowerThresholdInput != null)
					{
						((System.Windows.Forms.Control)this.LowerThresholdInput).Enabled = false;
					}
					break;
				// Manual is the only case that checks CollapseButton and enables both threshold
				// inputs.
				case lorriTix.ctlSpreadViewControl.ZScoreLevelType.Manual:
					if (this.EnableMarkerButton != null)
					{
						this.EnableMarkerButton.Checked = false;
					}
					if (this.ExpandButton != null)
					{
						this.ExpandButton.Checked = false;
					}
					if (this.CollapseButton != null)
					{
						this.CollapseButton.Checked = true;
					}
					if (this.UpperThresholdInput != null)
					{
						((System.Windows.Forms.Control)this.UpperThresholdInput).Enabled = true;
					}
					if (this.LowerThresholdInput != null)
					{
						((System.Windows.Forms.Control)this.LowerThresholdInput).Enabled = true;
					}
					break;
				}
			}
		}
	}
}
