/*
 * Builds the strategy ribbon tab in one pass. It creates the tab and its panel, calls
 * CreateRibbonBar three times, and adds the strategy, basket, charting, hedging and plug-in bars
 * to the panel. It then wires each button's Click to a handler and finally registers the panel and
 * tab with ribbonControl. Every button image is loaded from a file under the application base
 * directory. Several of the created items are also stored in fields of LogView; those fields,
 * together with the Click subscriptions, are the only references to them kept after the method
 * returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
		private void BuildRibbonTabs()
		{
			// Image paths are rooted at the application base directory rather than the current
			// working directory, so they resolve the same way however the process was started.
			var basePath = AppDomain.CurrentDomain.BaseDirectory;

			var strategyTab = new RibbonTabItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText90(),
				Style = eDotNetBarStyle.OfficeMobile2014
			};
			// LogView gets the tab object itself, so the panel and bars attached below are
			// reachable through LogView.SettingsTab as well.
			LogView.SettingsTab = strategyTab;
			// Every later strategyTab.Panel.Controls.Add call targets this panel, so it has to be
			// assigned before any bar is added.
			strategyTab.Panel = new RibbonPanel { Dock = DockStyle.Fill };

			// This first CreateRibbonBar call runs before the strategy bar is added, and its
			// return value is discarded.
			CreateRibbonBar(this, strategyTab, basePath, true, true, true);

			//1. Strategy
			var strategyBar = new RibbonBar
			{
				LicenseKey = RibbonNew.DecodeString(3, null, 5, 1391152092),
				Text = RibbonIcebergStrategyGeneral.ResourceText03(),
				ItemSpacing = 4
			};
			// The three large buttons share one container, so they sit together inside the
			// strategy bar.
			var strategyContainer = new ItemContainer { ItemSpacing = 4 };
			var optionsButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText59(),
				ImagePosition = eImagePosition.Top
			};
			// With AutoExpandOnClick set, clicking this button opens its sub-items instead of
			// needing a separate drop-down arrow; the charts button below works the same way.
			var comparisonMenuButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText42(),
				ImagePosition = eImagePosition.Top,
				AutoExpandOnClick = true
			};
			var chartsMenuButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText34(),
				ImagePosition = eImagePosition.Top,
				AutoExpandOnClick = true
			};
			// The admin check runs once, while the tab is built, and nothing in this method
			// updates the visibility afterwards. Non-admin users never see the charts menu,
			// although its entries are still created and wired.
			chartsMenuButton.Visible = RibbonIcebergStrategyVegaInOut.IsAdminUser();
			strategyContainer.SubItems.Add(optionsButton);
			strategyContainer.SubItems.Add(comparisonMenuButton);
			strategyContainer.SubItems.Add(chartsMenuButton);
			// Each image path is basePath combined with a folder segment and a file-name segment,
			// both returned by helper calls. The trailing LoadImageFromFile arguments (true, 'g',
			// 0) are the same for every image in this method.
			optionsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ThemeSelectorControl.ResolveText('b', 3, 387664887, 3)), true, 'g', 0);
			// The hover image is loaded the same way from its own path pair and replaces Image
			// while the pointer is over the button.
			optionsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(2, 26, 1925662369, 3)), true, 'g', 0);
			comparisonMenuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonOverSpreadWatchlist.DecodeString(96013984, 0, null)), true, 'g', 0);
			comparisonMenuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), DataFeedGridForm.DecryptString(15, 470645440, 4, 'Å')), true, 'g', 0);
			chartsMenuButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), frmCalcoliRapidi.DecodeString(2, 1569611622, 0)), true, 'g', 0);
			chartsMenuButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('E', 12, 387664849, 6)), true, 'g', 0);
			strategyBar.Items.Add(strategyContainer);

			var firstComparisonButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText40() };
			// BeginGroup starts a new group in the drop-down, separating this entry from the first
			// comparison entry.
			var secondComparisonButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText41(), BeginGroup = true };
			comparisonMenuButton.SubItems.Add(firstComparisonButton);
			comparisonMenuButton.SubItems.Add(secondComparisonButton);

			var thirdComparisonButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText13() };
			var marketChartsButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText14() };
			var fourthComparisonButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText48() };
			var priceChartButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText26() };
			var dashboardButton = new ButtonItem { Text = RibbonIcebergStrategyGeneral.ResourceText25() };
			// The order of these Add calls is the order in which the entries appear in the charts
			// drop-down.
			chartsMenuButton.SubItems.Add(thirdComparisonButton);
			chartsMenuButton.SubItems.Add(marketChartsButton);
			chartsMenuButton.SubItems.Add(fourthComparisonButton);
			chartsMenuButton.SubItems.Add(priceChartButton);
			chartsMenuButton.SubItems.Add(dashboardButton);

			// Each menu entry gets its own handler on the form. The two drop-down parents,
			// comparisonMenuButton and chartsMenuButton, get no Click handler here and only
			// expand.
			optionsButton.Click += ShowStrategyOptions;
			firstComparisonButton.Click += ShowStrategyComparisonFirst;
			secondComparisonButton.Click += ShowStrategyComparisonSecond;
			thirdComparisonButton.Click += ShowStrategyComparisonThird;
			marketChartsButton.Click += ShowStrategyMarketCharts;
			fourthComparisonButton.Click += ShowStrategyComparisonFourth;
			priceChartButton.Click += ShowStrategyPriceChart;
			dashboardButton.Click += ShowStrategyDashboard;

			// The expert button has its own container, which keeps it apart from the three
			// strategy buttons in the same bar.
			var expertContainer = new ItemContainer { ItemSpacing = 4 };
			var expertButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText46(),
				ImagePosition = eImagePosition.Top
			};
			expertContainer.SubItems.Add(expertButton);
			strategyBar.Items.Add(expertContainer);
			expertButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmCalcoliRapidi.DecodeString(4, 1569611640, 2)), true, 'g', 0);
			expertButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('<', 3, 387664801, 1)), true, 'g', 0);
			// ToggleStrategyExpert is the only handler in this bar not named Show…
			expertButton.Click += ToggleStrategyExpert;
			strategyTab.Panel.Controls.Add(strategyBar);

			//2. Charts
			LogView.ChartBar = CreateRibbonBar(this, strategyTab, basePath, true, true, LogView);

			//3. Basket
			var basketBar = new RibbonBar
			{
				LicenseKey = RibbonNew.DecodeString(4, null, 4, 1391152093),
				Text = RibbonIcebergStrategyGeneral.ResourceText91(),
				ItemSpacing = 4,
				Visible = false
			};
			var basketContainer = new ItemContainer { ItemSpacing = 4 };
			var riskReportButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText51(),
				ImagePosition = eImagePosition.Top
			};
			var backtestButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText53(),
				ImagePosition = eImagePosition.Top
			};
			var toolsButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText54(),
				ImagePosition = eImagePosition.Top
			};
			var costsButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText18(),
				ImagePosition = eImagePosition.Top
			};
			basketContainer.SubItems.Add(riskReportButton);
			basketContainer.SubItems.Add(backtestButton);
			basketContainer.SubItems.Add(toolsButton);
			basketContainer.SubItems.Add(costsButton);
			basketBar.Items.Add(basketContainer);
			// These four buttons use the same image-loading pattern as above, with an Image and a
			// HoverImage each.
			riskReportButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041551, 'Ú', typeof(ChartSelectionHandler), 2)), true, 'g', 0);
			riskReportButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), frmUIPreview.DecodeString(5, 2, 1, 1081818913)), true, 'g', 0);
			backtestButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(12L, 'x', 5, 727893898)), true, 'g', 0);
			backtestButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ctlWelcome.DecodeString(604961269, null, '\u0001', 8)), true, 'g', 0);
			toolsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonNew.DecodeString(1, null, 0, 1391152720)), true, 'g', 0);
			toolsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041497, '-', typeof(MenuClickHandlers), 8)), true, 'g', 0);
			costsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), ctlWelcome.DecodeString(604961247, null, 'Ï', 3)), true, 'g', 0);
			costsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonNew.DecodeString(4, null, 7, 1391152750)), true, 'g', 0);
			riskReportButton.Click += ShowStrategyRiskReport;
			backtestButton.Click += ShowStrategyBacktest;
			toolsButton.Click += ShowStrategyTools;
			costsButton.Click += ShowStrategyCosts;
			// The tools button is both wired to ShowStrategyTools and stored as
			// LogView.OptionsButton, so the same ButtonItem instance is shared.
			LogView.OptionsButton = toolsButton;
			LogView.BasketBar = basketBar;
			strategyTab.Panel.Controls.Add(basketBar);

			//4. Charting
			var chartingBar = new RibbonBar
			{
				LicenseKey = RibbonNew.DecodeString(1, null, 0, 1391152089),
				Text = RibbonIcebergStrategyGeneral.ResourceText39(),
				ItemSpacing = 4
			};
			var chartingContainer = new ItemContainer { ItemSpacing = 4 };
			// The button reuses the bar's own caption (ResourceText39) as its text.
			var chartingButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText39(),
				ImagePosition = eImagePosition.Top
			};
			chartingContainer.SubItems.Add(chartingButton);
			chartingBar.Items.Add(chartingContainer);
			chartingButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), SplashForm.DecodeString(5L, 'k', 8, 727893929)), true, 'g', 0);
			chartingButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ctlWelcome.DecodeString(604962366, null, '£', 0)), true, 'g', 0);
			chartingButton.Click += ShowStrategyCharting;
			// The charting button is kept as LogView.LoadButton after its Click handler is
			// attached, so both refer to one instance.
			LogView.LoadButton = chartingButton;
			strategyTab.Panel.Controls.Add(chartingBar);

			//5. Hedging
			var hedgingBar = new RibbonBar
			{
				LicenseKey = RibbonNew.DecodeString(0, null, 0, 1391152089),
				Text = RibbonIcebergStrategyGeneral.ResourceText11(),
				ItemSpacing = 4
			};
			// The hedging buttons live on a ChartMenuHandlers instance that holds a back-reference
			// to this form. Its OnStrategyChecked and OnManagerToggled methods become the Click
			// handlers, and those subscriptions keep the instance alive after the method returns.
			var chartMenuHandlers = new ChartMenuHandlers { Form = this };
			var hedgingContainer = new ItemContainer { ItemSpacing = 4 };
			// Both buttons are assigned to the handler object's properties before their images and
			// Click events are set. The handler methods can therefore refer to them through
			// HedgeButton and GlobalHedgeButton.
			chartMenuHandlers.HedgeButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText28(),
				ImagePosition = eImagePosition.Top
			};
			chartMenuHandlers.GlobalHedgeButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText29(),
				ImagePosition = eImagePosition.Top
			};
			hedgingContainer.SubItems.Add(chartMenuHandlers.HedgeButton);
			hedgingContainer.SubItems.Add(chartMenuHandlers.GlobalHedgeButton);
			hedgingBar.Items.Add(hedgingContainer);
			chartMenuHandlers.HedgeButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), frmCalcoliRapidi.DecodeString(1, 1569611504, 27)), true, 'g', 0);
			chartMenuHandlers.HedgeButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('|', 29, 387664752, 0)), true, 'g', 0);
			chartMenuHandlers.GlobalHedgeButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmCalcoliRapidi.DecodeString(5, 1569611680, 2)), true, 'g', 0);
			chartMenuHandlers.GlobalHedgeButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), frmUIPreview.DecodeString(5, 11, 0, 1081818971)), true, 'g', 0);
			// The same two ButtonItem instances are also published on LogView as ExpiryButton and
			// RefreshButton, so changes made through either reference affect the one visible
			// button.
			LogView.ExpiryButton = chartMenuHandlers.HedgeButton;
			LogView.RefreshButton = chartMenuHandlers.GlobalHedgeButton;
			// Both hedging buttons route to the shared chartMenuHandlers object, unlike the other
			// bars, whose buttons call the form's own methods.
			chartMenuHandlers.HedgeButton.Click += chartMenuHandlers.OnStrategyChecked;
			chartMenuHandlers.GlobalHedgeButton.Click += chartMenuHandlers.OnManagerToggled;
			strategyTab.Panel.Controls.Add(hedgingBar);

			//6. Plug-ins
			var pluginsBar = new RibbonBar
			{
				LicenseKey = RibbonNew.DecodeString(1, null, 5, 1391152092),
				Text = RibbonIcebergStrategyGeneral.ResourceText52(),
				ItemSpacing = 4
			};
			// The plug-ins bar holds a single button in its own container, built the same way as
			// the charting bar.
			var pluginsContainer = new ItemContainer { ItemSpacing = 4 };
			var pluginsButton = new ButtonItem
			{
				Text = RibbonIcebergStrategyGeneral.ResourceText12(),
				ImagePosition = eImagePosition.Top
			};
			pluginsContainer.SubItems.Add(pluginsButton);
			pluginsBar.Items.Add(pluginsContainer);
			pluginsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041118, '\u0083', typeof(AlertSettingsPage), 0)), true, 'g', 0);
			pluginsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), frmUIPreview.DecodeString(27, 0, 2, 1081818740)), true, 'g', 0);
			pluginsButton.Click += ShowStrategyPlugins;
			strategyTab.Panel.Controls.Add(pluginsBar);

			// This last CreateRibbonBar overload fills LogView.ChartsButton and
			// LogView.ChartViewButton through out parameters, so those fields are set only once
			// this call returns.
			CreateRibbonBar(this, strategyTab, basePath, true, true, true, out LogView.ChartsButton, true, out LogView.ChartViewButton);

			// The panel and the tab item are registered separately: the panel goes into
			// ribbonControl's child controls and the tab goes into its item list. This happens
			// last, after every bar has been added to the panel.
			ribbonControl.Controls.Add(strategyTab.Panel);
			ribbonControl.Items.Add(strategyTab);
		}
    }
}
