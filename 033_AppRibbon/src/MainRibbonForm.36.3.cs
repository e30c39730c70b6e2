/*
 * Builds one ribbon tab holding five button bars and attaches it to the shared ribbon control.
 * BuildRibbonItems creates the tab and its panel, fills each RibbonBar with ItemContainers of
 * ButtonItems, wires each button's Click either to a method of this form or to a small handler
 * object that holds OwnerForm and the button, and loads a normal and a hover image for most
 * buttons from files under one folder. Many of the created items are also written to static slots
 * on RibbonRegistry and SessionState. The tab reaches RibbonHost.RibbonControl2 only at the very
 * end, after all five bars are in its panel. If any image fails to load, Image.FromFile throws and
 * the build stops partway, before the tab is attached.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeUI;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Everything is built through local variables. Only a few things outlive the call: the values
    /// written to RibbonRegistry, SessionState and RibbonHost.RibbonControl2, and the event
    /// subscriptions. Because each handler object's method is subscribed to a button's event, that
    /// object stays reachable for as long as the button is.
    /// </summary>
    private void BuildRibbonItems()
    {
      // This is the base folder for every image below. Each Path.Combine joins it with two more
      // segments returned by resource helpers. The cast throws InvalidCastException if the helper
      // returns a non-string object. A null result passes the cast, but Path.Combine then throws
      // ArgumentNullException at the first image.
      string imageFolder = (string)OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(46, '#'), 144, 138);

      RibbonTabItem spreadViewTab = new RibbonTabItem();
      spreadViewTab.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႳႭ();
      // The style is set from a raw enum number rather than a named member. Keep it as a number
      // when editing.
      spreadViewTab.Style = (eDotNetBarStyle)9;
      RibbonPanel spreadViewPanel = new RibbonPanel();
      // The panel fills the area it is given inside the ribbon control.
      spreadViewPanel.Dock = DockStyle.Fill;
      // Linking the tab to its panel is one half of the wiring. The same panel is also added as a
      // child control of RibbonControl2 at the end; both links are needed for the tab to show its
      // content.
      spreadViewTab.Panel = spreadViewPanel;
      // Publishes the tab in a shared static slot; readers of that slot get this exact object.
      RibbonRegistry.Ⴍ = spreadViewTab;

      RibbonBar viewBar = new RibbonBar();
      // Every bar gets its LicenseKey from ResourceLookup.Ⴐ the same way, differing only in the
      // arguments passed.
      viewBar.LicenseKey = ResourceLookup.Ⴐ(6, typeof(MainRibbonForm.BacktestRibbonState), 8, 1178898564);
      viewBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႳ();
      // The bar and the containers below all use the same spacing of 4 between items.
      viewBar.ItemSpacing = 4;

      // This first container of the view bar holds the drop-down menu button and the spread view
      // button side by side.
      ItemContainer viewContainer = new ItemContainer();
      viewContainer.ItemSpacing = 4;
      ButtonItem viewMenuButton = new ButtonItem();
      // The menu button reuses the same text call as the bar title set two lines above.
      viewMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႳ();
      viewMenuButton.ImagePosition = eImagePosition.Top;
      // With AutoExpandOnClick, a click opens the drop-down list. This button gets no Click
      // handler of its own, so all it does is reveal the five sub-items added below.
      viewMenuButton.AutoExpandOnClick = true;

      // The five sub-items get text only; no images are loaded for them in this method.
      ButtonItem matrixButton = new ButtonItem();
      matrixButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႥ();
      ButtonItem pairsButton = new ButtonItem();
      pairsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႠ();
      ButtonItem summaryButton = new ButtonItem();
      summaryButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႳႼ();
      ButtonItem historyButton = new ButtonItem();
      historyButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႣ();
      ButtonItem chartsButton = new ButtonItem();
      chartsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႤ();
      ButtonItem spreadViewButton = new ButtonItem();
      spreadViewButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႰ();
      spreadViewButton.ImagePosition = eImagePosition.Top;

      // The order of these Add calls sets the order of the entries in the drop-down.
      viewMenuButton.SubItems.Add(matrixButton);
      viewMenuButton.SubItems.Add(pairsButton);
      viewMenuButton.SubItems.Add(summaryButton);
      viewMenuButton.SubItems.Add(historyButton);
      viewMenuButton.SubItems.Add(chartsButton);
      // The menu button comes first and the spread view button second within the container.
      viewContainer.SubItems.Add(viewMenuButton);
      viewContainer.SubItems.Add(spreadViewButton);
      viewBar.Items.Add(viewContainer);

      // The five sub-items, but not their parent menu button, are published to separate registry
      // slots.
      RibbonRegistry.Ⴈ = matrixButton;
      RibbonRegistry.Ⴗ = pairsButton;
      RibbonRegistry.Ⴓ = summaryButton;
      RibbonRegistry.Ⴄ = historyButton;
      RibbonRegistry.Ⴀ = chartsButton;
      // These five handlers, and the ones below that are not tied to a handler object, are methods
      // of this form.
      matrixButton.Click += ShowCointegrationMatrix;
      pairsButton.Click += ShowCointegrationPairs;
      summaryButton.Click += ShowCointegrationSummary;
      historyButton.Click += ShowCointegrationHistory;
      chartsButton.Click += ShowCointegrationCharts;
      // The spread view button is the only item in this container that acts directly on click.
      spreadViewButton.Click += ShowSpreadViewOrMessage;
      // Each image path is made of three parts: imageFolder, then two segments. Passing true asks
      // GDI+ to use any colour management data embedded in the file. Image.FromFile keeps the file
      // open for as long as the Image lives.
      viewMenuButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('ù', 869900177, 1),
        brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014858, null, 7, 3)), true);
      viewMenuButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0004', 869900180, 4),
        brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265564017, null, 2)), true);
      spreadViewButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Õ', 869900176, 0),
        brameDor.Resources.Forms.frmMain.Ⴍ('µ', 869898479, 7)), true);
      spreadViewButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('R', 869900184, 8),
        brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137878185, null)), true);

      // This second container in the same view bar groups three file-related buttons.
      ItemContainer fileContainer = new ItemContainer();
      fileContainer.ItemSpacing = 4;
      ButtonItem oldFormatButton = new ButtonItem();
      oldFormatButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႳႤ();
      oldFormatButton.ImagePosition = eImagePosition.Top;
      ButtonItem exportFileButton = new ButtonItem();
      exportFileButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႼ();
      exportFileButton.ImagePosition = eImagePosition.Top;
      ButtonItem cointegrationPairsButton = new ButtonItem();
      cointegrationPairsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႷ();
      cointegrationPairsButton.ImagePosition = eImagePosition.Top;
      fileContainer.SubItems.Add(oldFormatButton);
      fileContainer.SubItems.Add(exportFileButton);
      fileContainer.SubItems.Add(cointegrationPairsButton);
      // The view bar now holds two containers: the view container and this file container.
      viewBar.Items.Add(fileContainer);

      // All three file buttons act directly on click; none of them has sub-items.
      oldFormatButton.Click += NotifyOldFileFormat;
      exportFileButton.Click += ExportSpreadFile;
      cointegrationPairsButton.Click += ProcessCointegrationPairs;
      oldFormatButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('ß', 869900182, 6),
        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(11, 0, 1871524486)), true);
      oldFormatButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('0', 869900177, 1),
        PowerSavingsPanel.DecodeString(25443470, 9, 6, 8)), true);
      exportFileButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('À', 869900184, 8),
        brameDor.Resources.Forms.frmMainImages.Ⴍ(6, 12, 323202990, 6)), true);
      exportFileButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('8', 869900181, 5),
        brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts), 2043845472, 7)), true);
      cointegrationPairsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0095', 869900178, 2),
        ResourceLookup.Ⴐ(7, typeof(brameDor.frmAccountsDetails.b), 2, 1178900144)), true);
      cointegrationPairsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0092', 869900177, 1),
        brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015527, null, 8, 10)), true);
      // The bar is added to the panel only after both of its containers are filled and their
      // images are loaded.
      spreadViewTab.Panel.Controls.Add(viewBar);

      // This second bar holds the pair-selection menu and the spread charts button.
      RibbonBar pairsBar = new RibbonBar();
      pairsBar.LicenseKey = ResourceLookup.Ⴐ(7, typeof(MainRibbonForm.AccountPanelItem), 6, 1178898570);
      pairsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႷႨ();
      pairsBar.ItemSpacing = 4;

      ItemContainer pairsContainer = new ItemContainer();
      pairsContainer.ItemSpacing = 4;
      ButtonItem pairSelectionMenuButton = new ButtonItem();
      pairSelectionMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႤ();
      pairSelectionMenuButton.ImagePosition = eImagePosition.Top;
      // As with the view menu, this button only opens its three sub-items and has no Click handler
      // of its own.
      pairSelectionMenuButton.AutoExpandOnClick = true;
      ButtonItem pairSelectionButton = new ButtonItem();
      pairSelectionButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႣ();
      ButtonItem pairSelectionAltButton = new ButtonItem();
      pairSelectionAltButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႰ();
      ButtonItem pairAlertsButton = new ButtonItem();
      pairAlertsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႷ();
      ButtonItem spreadChartsButton = new ButtonItem();
      spreadChartsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႨႥ();
      spreadChartsButton.ImagePosition = eImagePosition.Top;

      pairSelectionMenuButton.SubItems.Add(pairSelectionButton);
      pairSelectionMenuButton.SubItems.Add(pairSelectionAltButton);
      pairSelectionMenuButton.SubItems.Add(pairAlertsButton);
      pairsContainer.SubItems.Add(pairSelectionMenuButton);
      pairsContainer.SubItems.Add(spreadChartsButton);
      pairsBar.Items.Add(pairsContainer);

      // Each of the three menu entries and the spread charts button calls its own form method.
      pairSelectionButton.Click += ProcessPairSelection;
      pairSelectionAltButton.Click += ProcessPairSelectionAlt;
      pairAlertsButton.Click += ProcessPairAlerts;
      spreadChartsButton.Click += RunSpreadCharts;
      // Only the menu button and the spread charts button get images; the three sub-items stay
      // text-only.
      pairSelectionMenuButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0010', 869900180, 4),
        brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560962, null, 3)), true);
      pairSelectionMenuButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('È', 869900180, 4),
        brameDor.Resources.Forms.frmMain.Ⴍ('\u0090', 869898852, 4)), true);
      spreadChartsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('¾', 869900184, 8),
        ResourceLookup.Ⴐ(8, typeof(MainRibbonForm.BacktestKey), 1, 1178899837)), true);
      spreadChartsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Ú', 869900181, 5),
        brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844013591, null, 4, 12)), true);
      spreadViewTab.Panel.Controls.Add(pairsBar);

      RibbonBar alertsBar = new RibbonBar();
      alertsBar.LicenseKey = ResourceLookup.Ⴐ(0, typeof(MainRibbonForm.AnalyzerReportHandler), 1, 1178898573);
      alertsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႳႳ();
      alertsBar.ItemSpacing = 4;

      // The handler object gets its owner form and its button before any event is wired. From here
      // on, the button is reached through the handler's property, so the handler must already hold
      // the button when the following lines run.
      MainRibbonForm.HelpMenuHandler alertsHandler = new MainRibbonForm.HelpMenuHandler();
      alertsHandler.OwnerForm = this;
      ItemContainer alertsContainer = new ItemContainer();
      alertsContainer.ItemSpacing = 4;
      ButtonItem alertsButton = new ButtonItem();
      alertsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႷႰ();
      alertsButton.ImagePosition = eImagePosition.Top;
      // After this assignment, AlertsButton and alertsButton refer to the same object.
      alertsHandler.AlertsButton = alertsButton;
      ButtonItem secondaryAlertsButton = new ButtonItem();
      secondaryAlertsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႳ();
      secondaryAlertsButton.ImagePosition = eImagePosition.Top;
      // The second button is passed to this helper with false, 109 and '%' before it is added to
      // the container. This method attaches no Click handler to it.
      brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႤ<BaseItem>(secondaryAlertsButton, false, 109, '%');

      // Reading the button back through the handler keeps the container, the registry slot and the
      // Click subscription all pointing at the object the handler holds.
      alertsContainer.SubItems.Add(alertsHandler.AlertsButton);
      alertsContainer.SubItems.Add(secondaryAlertsButton);
      alertsBar.Items.Add(alertsContainer);

      RibbonRegistry.hu = alertsHandler.AlertsButton;
      // ApplyAlertsState runs on the handler instance, which reaches the form through OwnerForm.
      alertsHandler.AlertsButton.Click += alertsHandler.ApplyAlertsState;
      alertsHandler.AlertsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('û', 869900181, 5),
        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964576, 7, '«')), true);
      alertsHandler.AlertsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ(']', 869900182, 6),
        brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563995, null, 2)), true);
      secondaryAlertsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('ô', 869900183, 7),
        brameDor.Resources.Forms.frmMain.Ⴍ('6', 869898440, 7)), true);
      secondaryAlertsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('8', 869900180, 4),
        brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137878089, null)), true);

      // This is the only bar in the method that is itself stored in a registry slot, not just its
      // buttons.
      RibbonRegistry.Ⴃ = alertsBar;
      spreadViewTab.Panel.Controls.Add(alertsBar);

      // The report bar ends up with three containers: report, tools and zoom.
      RibbonBar reportBar = new RibbonBar();
      reportBar.LicenseKey = ResourceLookup.Ⴐ(7, typeof(CharResourceSource.WatchlistKey), 1, 1178898573);
      reportBar.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႨ();
      reportBar.ItemSpacing = 4;

      ItemContainer reportContainer = new ItemContainer();
      reportContainer.ItemSpacing = 4;
      ButtonItem statisticsButton = new ButtonItem();
      statisticsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႤ();
      statisticsButton.ImagePosition = eImagePosition.Top;
      ButtonItem reportButton = new ButtonItem();
      reportButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႨႰ();
      reportButton.ImagePosition = eImagePosition.Top;
      ButtonItem applyStrategyButton = new ButtonItem();
      applyStrategyButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႣ();
      applyStrategyButton.ImagePosition = eImagePosition.Top;
      // Statistics, report and apply-strategy buttons appear left to right in this order.
      reportContainer.SubItems.Add(statisticsButton);
      reportContainer.SubItems.Add(reportButton);
      reportContainer.SubItems.Add(applyStrategyButton);
      reportBar.Items.Add(reportContainer);

      // All three report buttons call methods on this form directly.
      statisticsButton.Click += ShowSpreadStatistics;
      reportButton.Click += ExportSpreadFileReport;
      applyStrategyButton.Click += ApplyStrategyToSpread;
      statisticsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('V', 869900178, 2),
        ResourceLookup.Ⴐ(1, typeof(MainRibbonForm.ButtonGroupState2), 3, 1178899746)), true);
      statisticsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0018', 869900183, 7),
        brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844013613, null, 0, 1)), true);
      reportButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Ü', 869900181, 5),
        ResourceLookup.Ⴐ(10, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults), 1, 1178900705)), true);
      reportButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('¢', 869900182, 6),
        brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014867, null, 1, 13)), true);
      applyStrategyButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u009D', 869900178, 2),
        brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563972, null, 3)), true);
      applyStrategyButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u001B', 869900182, 6),
        brameDor.Resources.Forms.frmMain.Ⴍ('©', 869898025, 4)), true);

      // The crosshair button follows the same pattern as the alerts handler: the handler object
      // holds OwnerForm and the button, and its own method is subscribed to the button's click.
      MainRibbonForm.BacktestMenuHandler crosshairHandler = new MainRibbonForm.BacktestMenuHandler();
      crosshairHandler.OwnerForm = this;
      ItemContainer toolsContainer = new ItemContainer();
      toolsContainer.ItemSpacing = 4;
      ButtonItem crosshairButton = new ButtonItem();
      crosshairButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႣ();
      crosshairButton.ImagePosition = eImagePosition.Top;
      crosshairHandler.CrosshairButton = crosshairButton;
      ButtonItem generalSpreadButton = new ButtonItem();
      generalSpreadButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႥ();
      generalSpreadButton.ImagePosition = eImagePosition.Top;
      ButtonItem restoreLayoutButton = new ButtonItem();
      restoreLayoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႤႠ();
      restoreLayoutButton.ImagePosition = eImagePosition.Top;
      // The crosshair button is added through the handler's property, like the alerts button.
      toolsContainer.SubItems.Add(crosshairHandler.CrosshairButton);
      toolsContainer.SubItems.Add(generalSpreadButton);
      toolsContainer.SubItems.Add(restoreLayoutButton);
      reportBar.Items.Add(toolsContainer);

      // Only the crosshair button among these three is published to the registry.
      RibbonRegistry.Ⴅ = crosshairHandler.CrosshairButton;
      crosshairHandler.CrosshairButton.Click += crosshairHandler.ApplyCrosshair;
      // The other two tool buttons call form methods directly.
      generalSpreadButton.Click += RunGeneralSpread;
      restoreLayoutButton.Click += RestoreFormLayout;
      crosshairHandler.CrosshairButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('2', 869900181, 5),
        PowerSavingsPanel.DecodeString(25442691, 10, 4, 4)), true);
      crosshairHandler.CrosshairButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('i', 869900179, 3),
        brameDor.Resources.Forms.frmMainImages.ႰႰ(3, 1137878617, null)), true);
      generalSpreadButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('~', 869900183, 7),
        PowerSavingsPanel.DecodeString(25443493, 9, 5, 7)), true);
      generalSpreadButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('%', 869900184, 8),
        brameDor.Resources.Forms.frmMainImages.Ⴍ(7, 9, 323202962, 21)), true);
      restoreLayoutButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('u', 869900182, 6),
        brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015557, null, 5, 4)), true);
      restoreLayoutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('s', 869900184, 8),
        brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560618, null, 8)), true);

      // A third handler object with the same shape holds the single linked-zoom button.
      MainRibbonForm.BarLicenseHost zoomHost = new MainRibbonForm.BarLicenseHost();
      zoomHost.OwnerForm = this;
      // Setting ItemSpacing in an object initializer has the same effect as the separate
      // assignments used above.
      ItemContainer zoomContainer = new ItemContainer() { ItemSpacing = 4 };
      ButtonItem linkedZoomButton = new ButtonItem();
      linkedZoomButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႨႣ();
      linkedZoomButton.ImagePosition = eImagePosition.Top;
      zoomHost.LinkedZoomButton = linkedZoomButton;
      zoomContainer.SubItems.Add(zoomHost.LinkedZoomButton);
      reportBar.Items.Add(zoomContainer);

      // The registry slot, the container and the Click subscription all refer to the button held
      // by zoomHost.
      RibbonRegistry.hv = zoomHost.LinkedZoomButton;
      zoomHost.LinkedZoomButton.Click += zoomHost.ApplyLinkedZoom;
      zoomHost.LinkedZoomButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('R', 869900176, 0),
        PowerSavingsPanel.DecodeString(25443505, 13, 4, 8)), true);
      zoomHost.LinkedZoomButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ(':', 869900181, 5),
        brameDor.Resources.Forms.frmMainImages.ႰႰ(8, 1137878107, null)), true);

      // The report bar is added to the panel only after its third container is filled.
      spreadViewTab.Panel.Controls.Add(reportBar);
      // The last bar holds the three level-mode buttons and the two numeric level inputs.
      RibbonBar levelsBar = new RibbonBar()
      {
        LicenseKey = ResourceLookup.Ⴐ(0, typeof(MainRibbonForm.SettingsKey), 4, 1178898568),
        Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႳႠႷ(),
        ItemSpacing = 4
      };

      // One handler object owns all three level buttons, and each button gets its own method on
      // that handler.
      MainRibbonForm.ChartSettingsMenuHandler levelsHandler = new MainRibbonForm.ChartSettingsMenuHandler();
      levelsHandler.OwnerForm = this;
      ItemContainer levelsContainer = new ItemContainer() { ItemSpacing = 4 };
      ButtonItem autoLevelsButton = new ButtonItem();
      autoLevelsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႷႭ();
      autoLevelsButton.ImagePosition = eImagePosition.Top;
      levelsHandler.AutoLevelsButton = autoLevelsButton;
      ButtonItem optimizedLevelsButton = new ButtonItem();
      optimizedLevelsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႼႼ();
      optimizedLevelsButton.ImagePosition = eImagePosition.Top;
      levelsHandler.OptimizedLevelsButton = optimizedLevelsButton;
      ButtonItem manualLevelsButton = new ButtonItem();
      manualLevelsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႨႼ();
      manualLevelsButton.ImagePosition = eImagePosition.Top;
      levelsHandler.ManualLevelsButton = manualLevelsButton;
      // The auto, optimized and manual buttons are shown in that order.
      levelsContainer.SubItems.Add(levelsHandler.AutoLevelsButton);
      levelsContainer.SubItems.Add(levelsHandler.OptimizedLevelsButton);
      levelsContainer.SubItems.Add(levelsHandler.ManualLevelsButton);
      levelsBar.Items.Add(levelsContainer);

      // The auto-levels button is stored in two shared slots, SessionState.hy and
      // RibbonRegistry.Ⴐ, both pointing at the same object.
      SessionState.hy = levelsHandler.AutoLevelsButton;
      RibbonRegistry.Ⴐ = levelsHandler.AutoLevelsButton;
      RibbonRegistry.Ⴜ = levelsHandler.OptimizedLevelsButton;
      RibbonRegistry.ႷႨ = levelsHandler.ManualLevelsButton;
      // Each click routes to a different method on the same levelsHandler, so all three share its
      // OwnerForm.
      levelsHandler.AutoLevelsButton.Click += levelsHandler.ApplyZScoreAutoLevels;
      levelsHandler.OptimizedLevelsButton.Click += levelsHandler.ApplyZScoreOptimizedLevels;
      levelsHandler.ManualLevelsButton.Click += levelsHandler.ApplyZScoreManualLevels;
      levelsHandler.AutoLevelsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('l', 869900181, 5),
        ResourceLookup.Ⴐ(3, typeof(MainRibbonForm.ButtonsSyncHandler), 6, 1178900493)), true);
      levelsHandler.AutoLevelsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Ú', 869900183, 7),
        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964634, 2, 'ä')), true);
      levelsHandler.OptimizedLevelsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Ô', 869900176, 0),
        brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563949, null, 7)), true);
      levelsHandler.OptimizedLevelsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('Õ', 869900176, 0),
        PowerSavingsPanel.DecodeString(25443528, 0, 6, 7)), true);
      levelsHandler.ManualLevelsButton.Image = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0002', 869900184, 8),
        brameDor.Resources.Forms.frmMainImages.ႰႰ(2, 1137878112, null)), true);
      levelsHandler.ManualLevelsButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, brameDor.Resources.Forms.frmMain.Ⴍ('\u0013', 869900177, 1),
        brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.ChartBarResource), 2043845496, 7)), true);

      // A fourth handler object holds the two numeric inputs and provides their ValueChanged
      // methods.
      MainRibbonForm.ParameterInputHandler levelInputs = new MainRibbonForm.ParameterInputHandler();
      levelInputs.OwnerForm = this;
      // The vertical container stacks its items top to bottom: the spacer, then the lower input,
      // then the upper input.
      ItemContainer inputsContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
      // The fixed 100 by 10 spacer matches the inputs' width of 100 and pushes them down within
      // the bar.
      ItemContainer inputsSpacer = new ItemContainer() { ItemSpacing = 4, FixedSize = new Size(100, 10) };
      ControlContainerItem lowerInputHost = new ControlContainerItem();
      ControlContainerItem upperInputHost = new ControlContainerItem();

      // The lower input starts at -2 within a range of -10 to 10. Turning off AutoSetIncrement
      // keeps each step at exactly 0.1, so going from -2 down to -10 takes 80 steps.
      beeDoubleInput lowerInput = new beeDoubleInput();
      lowerInput.MinValue = -10d;
      lowerInput.MaxValue = 10d;
      lowerInput.Value = -2d;
      lowerInput.AutoSetIncrement = false;
      lowerInput.Increment = 0.1;
      lowerInput.Width = 100;
      // The trigger is set from a raw enum number. Both inputs use the same value.
      lowerInput.ValueChangedTrigger = (eTriggerType)2;
      levelInputs.LowerLevelInput = lowerInput;

      // The upper input mirrors the lower one, except that it starts at 2. From -2 to 2 the two
      // defaults are 40 steps of 0.1 apart.
      beeDoubleInput upperInput = new beeDoubleInput();
      upperInput.MinValue = -10d;
      upperInput.MaxValue = 10d;
      upperInput.Value = 2d;
      upperInput.AutoSetIncrement = false;
      upperInput.Increment = 0.1;
      upperInput.Width = 100;
      upperInput.ValueChangedTrigger = (eTriggerType)2;
      levelInputs.UpperLevelInput = upperInput;

      // ControlContainerItem places each WinForms input control inside the ribbon's item layout.
      lowerInputHost.Control = levelInputs.LowerLevelInput;
      upperInputHost.Control = levelInputs.UpperLevelInput;
      inputsContainer.SubItems.Add(inputsSpacer);
      inputsContainer.SubItems.Add(lowerInputHost);
      inputsContainer.SubItems.Add(upperInputHost);
      levelsBar.Items.Add(inputsContainer);

      // Both inputs are published to separate registry slots.
      RibbonRegistry.hw = levelInputs.LowerLevelInput;
      RibbonRegistry.hx = levelInputs.UpperLevelInput;
      // The two inputs call different methods: the lower one calls ApplyManualLevelsOnSpread and
      // the upper one calls ApplyManualLevelsOnAlert. Nothing in this method ties the two values
      // together; each accepts any value from -10 to 10.
      levelInputs.LowerLevelInput.ValueChanged += levelInputs.ApplyManualLevelsOnSpread;
      levelInputs.UpperLevelInput.ValueChanged += levelInputs.ApplyManualLevelsOnAlert;

      // The fifth and last bar joins the panel here.
      spreadViewTab.Panel.Controls.Add(levelsBar);
      // The panel is added as a child control first, and the tab item after it. Both steps link
      // the tab built in this method into RibbonControl2.
      RibbonHost.RibbonControl2.Controls.Add(spreadViewTab.Panel);
      RibbonHost.RibbonControl2.Items.Add(spreadViewTab);
    }
  }
}
