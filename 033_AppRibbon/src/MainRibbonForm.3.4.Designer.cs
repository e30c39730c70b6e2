using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void BuildRibbon2()
		{
			string imageFolder = brameDor.MainWindowWorkspace.ResolveAppPath<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetText(957, 1017), 488, 'Ǯ');

			RibbonTabItem portfolioTab = new RibbonTabItem();
			portfolioTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.TabCaption();
			portfolioTab.Style = (eDotNetBarStyle)9;
			ButtonRegistry.PortfolioTab = portfolioTab;
			RibbonPanel portfolioPanel = new RibbonPanel();
			portfolioPanel.Dock = DockStyle.Fill;
			portfolioTab.Panel = portfolioPanel;

			RibbonBar portfolioBar = new RibbonBar();
			portfolioBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288598, 6, null);
			portfolioBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PortfolioCaption();
			portfolioBar.ItemSpacing = 4;

			ItemContainer firstContainer = new ItemContainer();
			firstContainer.ItemSpacing = 4;
			ItemContainer secondContainer = new ItemContainer();
			secondContainer.ItemSpacing = 4;

			ButtonItem portfolioMenuButton = new ButtonItem();
			portfolioMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PortfolioCaption();
			portfolioMenuButton.ImagePosition = eImagePosition.Top;
			portfolioMenuButton.AutoExpandOnClick = true;

			ButtonItem reloadButton = new ButtonItem();
			reloadButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ReloadCaption();

			ButtonItem watchlistButton = new ButtonItem();
			watchlistButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.WatchlistCaption();

			ButtonItem overviewButton = new ButtonItem();
			overviewButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.OverviewCaption();

			ButtonItem resetLayoutButton = new ButtonItem();
			resetLayoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ResetLayoutCaption();
			resetLayoutButton.ImagePosition = eImagePosition.Top;

			ButtonItem imagesButton = new ButtonItem();
			imagesButton.Text = brameDor.Resources.Forms.Ribbon.RibbonNew.ImagesCaption();
			imagesButton.ImagePosition = eImagePosition.Top;

			ButtonItem hedgeSettingsButton = new ButtonItem();
			hedgeSettingsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.HedgeSettingsCaption();
			hedgeSettingsButton.ImagePosition = eImagePosition.Top;

			ButtonItem analysisButton = new ButtonItem();
			analysisButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.AnalysisCaption();
			analysisButton.ImagePosition = eImagePosition.Top;

			ButtonItem gridAnalysisButton = new ButtonItem();
			gridAnalysisButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GridAnalysisCaption();
			gridAnalysisButton.ImagePosition = eImagePosition.Top;

			ControlHelpers.SetTooltip<BaseItem>(analysisButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetText(213, 'ù'), 'ț', 'Ȇ');
			ControlHelpers.SetTooltip<BaseItem>(hedgeSettingsButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.GetText(359, 'ŋ'), 'ý', 'à');
			ControlHelpers.SetTooltip<BaseItem>(gridAnalysisButton, brameDor.frmAccountsDetails.GetPermissionText((calneVo.UserPermissions)82, 'į', 318), 'Ɋ', 'ɗ');

			reloadButton.Click += new System.EventHandler(this.ReloadPortfolioView);
			watchlistButton.Click += new System.EventHandler(this.OpenWatchlistPanel);
			overviewButton.Click += new System.EventHandler(this.OpenPortfolioOverview);
			resetLayoutButton.Click += new System.EventHandler(this.ResetLayout);
			imagesButton.Click += new System.EventHandler(this.ApplyPortfolioImages);
			hedgeSettingsButton.Click += new System.EventHandler(this.ShowHedgeSettings);
			analysisButton.Click += new System.EventHandler(this.OpenAnalysisPanel);
			gridAnalysisButton.Click += new System.EventHandler(this.RunGridAnalysis);

			portfolioMenuButton.SubItems.Add(reloadButton);
			portfolioMenuButton.SubItems.Add(watchlistButton);
			portfolioMenuButton.SubItems.Add(overviewButton);
			firstContainer.SubItems.Add(portfolioMenuButton);
			firstContainer.SubItems.Add(resetLayoutButton);
			firstContainer.SubItems.Add(imagesButton);
			secondContainer.SubItems.Add(hedgeSettingsButton);
			secondContainer.SubItems.Add(analysisButton);
			secondContainer.SubItems.Add(gridAnalysisButton);
			portfolioBar.Items.Add(firstContainer);
			portfolioBar.Items.Add(secondContainer);

			portfolioMenuButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetText(4, 'ç', 306866631)), true);
			portfolioMenuButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(ChartEventHandlers), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonOpen.GetText(1, 1269780065, null)), true);
			resetLayoutButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.UserControls.Sidebar.chartBacktest), 1626914449), WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonChartImages), 1626913364)), true);
			resetLayoutButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(global::ByteTable.ItemImageSet), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.GetText(6, 9L, 1538806652, 4)), true);
			imagesButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(StrategyChartPanel.ExeLauncher), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162287410, 0, null)), true);
			imagesButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(NewsSearchContext), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetText(1, 655007511, null, null)), true);
			hedgeSettingsButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(BacktestImageHolder), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.GetText(775825844, 4L, 1)), true);
			hedgeSettingsButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(DockItemState), 1626914461), WatchlistSettingsPanel.GetCachedString(0, null, typeof(brameDor.Resources.UserControls.ctlWeb), 1626913397)), true);
			analysisButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartPanel5), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonOpen.GetText(1, 1269780029, null)), true);
			analysisButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(CostImageHolder), 1626914456), SoundSettingsPanel.DecodeString(3, 683075443, 8L, '\u009A')), true);
			gridAnalysisButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ConeImageHolder), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetText(3, 655007520, null, null)), true);
			gridAnalysisButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(Program), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.GetText(775825834, 8L, 6)), true);

			ItemContainer strategiesContainer = new ItemContainer();
			strategiesContainer.ItemSpacing = 4;
			ButtonItem strategiesMenuButton = new ButtonItem();
			strategiesMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.StrategiesCaption();
			strategiesMenuButton.ImagePosition = eImagePosition.Top;
			strategiesMenuButton.AutoExpandOnClick = true;

			strategiesMenuButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(global::ByteTable.ExportImagesState), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.GetText(775825798, 9L, 4)), true);
			strategiesMenuButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(CallbackState), 1626914458), WatchlistSettingsPanel.GetCachedString(2, null, typeof(CommandRegistry), 1626913293)), true);

			ButtonItem volatilityScanButton = new ButtonItem();
			volatilityScanButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.VolatilityScanCaption();
			ButtonItem icebergStrategyButton = new ButtonItem();
			icebergStrategyButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.IcebergStrategyCaption();

			ButtonItem imageFormatButton = new ButtonItem();
			imageFormatButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ImageFormatCaption();
			SoundSettingsPanel.SetItemOptions<BaseItem>(imageFormatButton, true, 'Ċ', 339);

			ButtonItem comparePeriodsButton = new ButtonItem();
			comparePeriodsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ComparePeriodsCaption();

			strategiesMenuButton.SubItems.Add(volatilityScanButton);
			strategiesMenuButton.SubItems.Add(icebergStrategyButton);
			strategiesMenuButton.SubItems.Add(imageFormatButton);
			strategiesMenuButton.SubItems.Add(comparePeriodsButton);

			volatilityScanButton.Click += new System.EventHandler(this.RunVolatilityScan);
			icebergStrategyButton.Click += new System.EventHandler(this.RunGeneralIcebergStrategy);
			imageFormatButton.Click += new System.EventHandler(this.ApplyPortfolioImageFormat);
			comparePeriodsButton.Click += new System.EventHandler(this.ComparePortfolioPeriods);

			strategiesContainer.SubItems.Add(strategiesMenuButton);
			portfolioBar.Items.Add(strategiesContainer);
			portfolioTab.Panel.Controls.Add(portfolioBar);

			RibbonBar detailsBar = new RibbonBar();
			detailsBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288596, 4, null);
			detailsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DetailsBarCaption();
			detailsBar.ItemSpacing = 4;

			ItemContainer detailsContainer = new ItemContainer();
			detailsContainer.ItemSpacing = 4;
			ButtonItem detailsButton = new ButtonItem();
			detailsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.DetailsCaption();
			detailsButton.ImagePosition = eImagePosition.Top;

			ButtonItem splashButton = new ButtonItem();
			splashButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SplashCaption();
			splashButton.ImagePosition = eImagePosition.Top;

			detailsButton.Click += new System.EventHandler(this.OpenPortfolioDetails);
			splashButton.Click += new System.EventHandler(this.ShowSplashPortfolio);

			detailsContainer.SubItems.Add(detailsButton);
			detailsContainer.SubItems.Add(splashButton);
			detailsBar.Items.Add(detailsContainer);

			detailsButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(StrategyCallbackState), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonOpen.GetText(4, 1269780439, null)), true);
			detailsButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(Program.DelegateCache), 1626914459), SoundSettingsPanel.DecodeString(2, 683075428, 12L, '\u0001')), true);
			splashButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.FormGlobalLayout), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonChart.GetText(2, 2076730722, null)), true);
			splashButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(CrosshairToggleHandler2), 1626914463), brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetText(5, null, 352863275, null)), true);

			portfolioTab.Panel.Controls.Add(detailsBar);

			RibbonBar pluginsBar = new RibbonBar();
			pluginsBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288596, 4, null);
			pluginsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PluginsBarCaption();
			pluginsBar.ItemSpacing = 4;

			ItemContainer pluginsContainer = new ItemContainer();
			pluginsContainer.ItemSpacing = 4;
			ButtonItem pluginsButton = new ButtonItem();
			pluginsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PluginsCaption();
			pluginsButton.ImagePosition = eImagePosition.Top;

			pluginsButton.Click += new System.EventHandler(this.OpenPortfolioPlugins);
			pluginsContainer.SubItems.Add(pluginsButton);
			pluginsBar.Items.Add(pluginsContainer);

			pluginsButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(CalendarImageHolder), 1626914459), brameDor.Resources.Forms.Ribbon.RibbonOpen.GetText(6, 1269780424, null)), true);
			pluginsButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(4, null, typeof(ChartUpdateContext), 1626914461), SoundSettingsPanel.DecodeString(2, 683075338, 14L, 'z')), true);

			portfolioTab.Panel.Controls.Add(pluginsBar);

			RibbonBar viewBar = new RibbonBar();
			viewBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetText(1162288597, 5, null);
			viewBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ViewBarCaption();
			viewBar.ItemSpacing = 4;

			ItemContainer viewContainer = new ItemContainer();
			viewContainer.ItemSpacing = 4;
			ButtonItem periodButton = new ButtonItem();
			periodButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PeriodCaption();
			periodButton.ImagePosition = eImagePosition.Top;
			periodButton.AutoExpandOnClick = true;

			ButtonItem groupingButton = new ButtonItem();
			groupingButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupingCaption();
			groupingButton.ImagePosition = eImagePosition.Top;
			groupingButton.AutoExpandOnClick = true;

			ButtonItem icebergAltButton = new ButtonItem();
			icebergAltButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.IcebergAltCaption();
			icebergAltButton.ImagePosition = eImagePosition.Top;

			ButtonItem groupingPeriodOneItem = new ButtonItem();
			groupingPeriodOneItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupingOneCaption();

			ButtonItem groupingPeriodZeroItem = new ButtonItem();
			groupingPeriodZeroItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GroupingZeroCaption();

			icebergAltButton.Click += new System.EventHandler(this.RunGeneralIcebergStrategyAlt);
			groupingPeriodOneItem.Click += new System.EventHandler(this.SetGroupingToPeriodOne);
			groupingPeriodZeroItem.Click += new System.EventHandler(this.SetGroupingToPeriodZero);

			groupingButton.SubItems.Add(groupingPeriodOneItem);
			groupingButton.SubItems.Add(groupingPeriodZeroItem);
			viewContainer.SubItems.Add(periodButton);
			viewContainer.SubItems.Add(groupingButton);
			viewContainer.SubItems.Add(icebergAltButton);
			viewBar.Items.Add(viewContainer);

			ButtonRegistry.PeriodButton = periodButton;
			ButtonRegistry.GroupingButton = groupingButton;
			ButtonRegistry.GroupingPeriodOneItem = groupingPeriodOneItem;
			ButtonRegistry.GroupingPeriodZeroItem = groupingPeriodZeroItem;

			periodButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Forms.Subviews.CtlSettingsSpeech), 1626914463), SoundSettingsPanel.DecodeString(5, 683075399, 0L, '\u0093')), true);
			periodButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(CrosshairMenuHandler), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.GetText(775825505, 14L, 0)), true);
			icebergAltButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonOpen.GetText(8, 1269780462, null)), true);
			icebergAltButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(OptionImageHolder), 1626914462), SoundSettingsPanel.DecodeString(8, 683075383, 3L, '·')), true);
			groupingButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartImageHolderTwo), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonChart.GetText(6, 2076730718, null)), true);
			groupingButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio), 1626914458), brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetText(8, null, 352863281, null)), true);

			List<int>.Enumerator enumerator = new List<int>
			{
				1,
				2,
				5,
				10,
				15,
				20,
				30,
				50,
				100
			}.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					ItemClickContext periodContext = new ItemClickContext();
					periodContext.Host = this;
					periodContext.Period = enumerator.Current;
					ButtonItem periodItem = new ButtonItem();
					periodItem.Text = string.Format(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetText(1, 655007687, null, null), periodContext.Period.ToString());
					periodItem.Tag = periodContext.Period;
					periodItem.Click += new System.EventHandler(periodContext.HandlePortfolioChanged);
					periodButton.SubItems.Add(periodItem);
				}
			}
			finally
			{
				enumerator.Dispose();
			}

			ItemContainer aboutContainer = new ItemContainer();
			aboutContainer.ItemSpacing = 4;
			ButtonItem aboutButton = new ButtonItem();
			aboutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.AboutCaption();
			aboutButton.ImagePosition = eImagePosition.Top;

			aboutContainer.SubItems.Add(aboutButton);
			viewBar.Items.Add(aboutContainer);

			aboutButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(BacktestImageHolder), 1626914457), SoundSettingsPanel.DecodeString(6, 683075538, 8L, 'º')), true);
			aboutButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(AboutPanel.DelegateCache), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonChart.GetText(4, 2076729858, null)), true);

			aboutButton.Click += new System.EventHandler(this.ShowAboutPortfolio);
			portfolioTab.Panel.Controls.Add(viewBar);

			this.ribbonControl.Controls.Add(portfolioTab.Panel);
			this.ribbonControl.Items.Add(portfolioTab);
		}
	}
}
