/*
 * Builds the portfolio ribbon tab at runtime. It creates the tab and one fill-docked panel, then
 * four ribbon bars whose buttons are grouped into item containers. Each button gets its text from
 * a resource accessor, and may get a click handler and an image and hover image loaded from files
 * under the application base directory. Drop-down buttons collect their entries as sub-items, and
 * one of them gets a generated list of interval entries, each with its own click context.
 * References to the tab and four view buttons are stored on AlertConfig, and the tab and panel
 * join the ribbon control only at the very end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
  internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
  {
    /// <summary>
    /// Each call creates new item objects and adds another tab and panel to the ribbon control, so
    /// a second call would put a second portfolio tab on the ribbon. A missing or unreadable image
    /// file makes Image.FromFile throw partway through, before the tab is added, so the ribbon gets
    /// no partial tab in that case.
    /// </summary>
    private void BuildRibbonLayout2()
    {
      // 
      // portfolioTab
      // 
      var portfolioTab = new DevComponents.DotNetBar.RibbonTabItem();
      // The tab caption comes from a resource accessor rather than a literal, like every other
      // caption in this method.
      portfolioTab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႼ();
      portfolioTab.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
      // The reference is published on AlertConfig before the tab holds any content or belongs to
      // the ribbon control, so anything reading it during this method sees an empty, detached tab.
      AlertConfig.PortfolioRibbonTab = portfolioTab;

      // 
      // RibbonPanelFile
      // 
      var RibbonPanelFile = new DevComponents.DotNetBar.RibbonPanel
      {
        Dock = System.Windows.Forms.DockStyle.Fill
      };

      // This panel is the one object that receives all four ribbon bars below, and it is the one
      // later added to the ribbon control through portfolioTab.Panel.
      portfolioTab.Panel = RibbonPanelFile;



      //
      // RibbonStrategy
      //

      // 
      // barStrategy
      // 
      var barStrategy = new DevComponents.DotNetBar.RibbonBar
      {
        LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(11, 4, 182111298, null),
        Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႰ(),
        ItemSpacing = 4
      };

      // 
      // containerStrategyImport
      // 
      var containerStrategyImport = new DevComponents.DotNetBar.ItemContainer();
      // Every container and bar in this method uses a spacing of 4, so buttons keep a uniform gap.
      containerStrategyImport.ItemSpacing = 4;

      // 
      // itcontStrategyWorkflowMgr
      // 
      var itcontStrategyWorkflowMgr = new DevComponents.DotNetBar.ItemContainer();
      itcontStrategyWorkflowMgr.ItemSpacing = 4;

      // 
      // itcontStrategyImageMgr
      // 
      var itcontStrategyImageMgr = new DevComponents.DotNetBar.ItemContainer();
      itcontStrategyImageMgr.ItemSpacing = 4;

      // 
      // optionsMenuButton
      // 
      var optionsMenuButton = new DevComponents.DotNetBar.ButtonItem();
      // The options menu button calls the same accessor as the strategy bar's own caption, so both
      // show the same text.
      optionsMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႰ();
      optionsMenuButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      // With AutoExpandOnClick set and no Click handler attached, clicking this button only opens
      // its three sub-items.
      optionsMenuButton.AutoExpandOnClick = true;

      // 
      // optionCalculatorButton
      // 
      var optionCalculatorButton = new DevComponents.DotNetBar.ButtonItem();
      // The three drop-down entries below get text and a handler but no image or ImagePosition,
      // since they are shown as menu rows.
      optionCalculatorButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨႠ();

      // 
      // optionNoticeButton
      // 
      var optionNoticeButton = new DevComponents.DotNetBar.ButtonItem();
      optionNoticeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨႳ();

      // 
      // hideOptionPanelButton
      // 
      var hideOptionPanelButton = new DevComponents.DotNetBar.ButtonItem();
      hideOptionPanelButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨႰ();

      // 
      // cloneButton
      // 
      var cloneButton = new DevComponents.DotNetBar.ButtonItem();
      // Top image position puts the icon above the caption, as for every large button in these
      // bars.
      cloneButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႼ();
      cloneButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // resetLayoutButton
      // 
      var resetLayoutButton = new DevComponents.DotNetBar.ButtonItem();
      resetLayoutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႣ();
      resetLayoutButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // editPortfolioButton
      // 
      var editPortfolioButton = new DevComponents.DotNetBar.ButtonItem();
      // This caption is read from a different resource class than the other strategy buttons.
      editPortfolioButton.Text = brameDor.Resources.Forms.Ribbon.RibbonNew.ႰႥႳ();
      editPortfolioButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // connectFeedButton
      // 
      var connectFeedButton = new DevComponents.DotNetBar.ButtonItem();
      connectFeedButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႰႼ();
      connectFeedButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // resetHedgeButton
      // 
      var resetHedgeButton = new DevComponents.DotNetBar.ButtonItem();
      resetHedgeButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႭႰ();
      resetHedgeButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // brokerSettingsButton
      // 
      var brokerSettingsButton = new DevComponents.DotNetBar.ButtonItem();
      brokerSettingsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႤ();
      brokerSettingsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // quickAlertsButton
      // 
      var quickAlertsButton = new DevComponents.DotNetBar.ButtonItem();
      quickAlertsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႨႼ();
      quickAlertsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // Three buttons are passed, typed as BaseItem, to a generic helper along with fixed
      // arguments, before their handlers are attached and before they join a container.
      brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(resetHedgeButton, brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴀ(989, 973), 828, '\u0307');
      brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(connectFeedButton, brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴀ(677, 693), 212, '\u00EF');
      brameDor.Resources.UserControls.DataManager.ႠႳ<DevComponents.DotNetBar.BaseItem>(brokerSettingsButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.Ⴓ((calneVo.UserPermissions)82, '\u02DB', '\u02B2'), 681, '\u0292');

      // Wire-up events and add to sub-items

      optionCalculatorButton.Click += OpenOptionCalculator;
      // Each handler is attached exactly once here. The options menu button itself gets none, so
      // its only action is opening the drop-down.
      optionNoticeButton.Click += ShowOptionNotice;
      hideOptionPanelButton.Click += HideOptionPanel;
      cloneButton.Click += SynchronizePortfolioClone;
      resetLayoutButton.Click += ResetSidebarLayout;
      editPortfolioButton.Click += OpenPortfolioEditor;
      connectFeedButton.Click += ConnectPortfolioFeed;
      resetHedgeButton.Click += ResetHedgeView;
      brokerSettingsButton.Click += ApplyBrokerSettings;
      quickAlertsButton.Click += OnPortfolioQuickAlertsClick;

      // Sub-items appear in the drop-down in the order they are added: calculator, notice, hide
      // panel.
      optionsMenuButton.SubItems.Add(optionCalculatorButton);
      optionsMenuButton.SubItems.Add(optionNoticeButton);
      optionsMenuButton.SubItems.Add(hideOptionPanelButton);

      // Add to container
      containerStrategyImport.SubItems.Add(optionsMenuButton);
      // The clone button sits next to the options menu in the same container. Reset layout, edit
      // portfolio and quick alerts share the second container, and feed, hedge and broker buttons
      // share the third.
      containerStrategyImport.SubItems.Add(cloneButton);
      itcontStrategyImageMgr.SubItems.Add(resetLayoutButton);
      itcontStrategyImageMgr.SubItems.Add(editPortfolioButton);
      itcontStrategyImageMgr.SubItems.Add(quickAlertsButton);
      itcontStrategyWorkflowMgr.SubItems.Add(connectFeedButton);
      itcontStrategyWorkflowMgr.SubItems.Add(resetHedgeButton);
      itcontStrategyWorkflowMgr.SubItems.Add(brokerSettingsButton);

      // Add to BAR
      barStrategy.Items.Add(containerStrategyImport);
      // Containers join the bar in this order, which differs from the order they were created in.
      // The container holding reset layout and edit portfolio comes before the one holding the
      // feed buttons.
      barStrategy.Items.Add(itcontStrategyImageMgr);
      barStrategy.Items.Add(itcontStrategyWorkflowMgr);


      // Set images
      optionsMenuButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 0L), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(6, 1596270487, 9)), true);
      // Each path is Path.Combine of the base directory and two parts. If a later part is rooted,
      // the earlier parts are dropped. Passing true to Image.FromFile applies any color management
      // embedded in the file. A missing file or an invalid image format throws, and the file stays
      // open while the Image object is alive.
      optionsMenuButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 15L), OrderConfirmationPanel.DecodeString(1955390169, 1, 5L, 20)), true);
      // Every button with icons loads two separate files, one for the normal image and one for the
      // hover image, so each button opens its files twice per build.
      cloneButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 13L), ResourceLookup.ႷႥ('±', 144712969, null, 7)), true);
      cloneButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 15L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(3, 15, 2046529294, 10)), true);
      resetLayoutButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 14L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113062, 4, 3)), true);
      resetLayoutButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 2L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(7, null, 1354106000)), true);
      editPortfolioButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 4L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826342410, 1L)), true);
      editPortfolioButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 6L), ResourceLookup.ႷႥ('\r', 144713063, null, 1)), true);
      connectFeedButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 10L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 9, 2046529382, 11)), true);
      connectFeedButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 8L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083113081, 11, 0)), true);
      resetHedgeButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 10L), OrderConfirmationPanel.DecodeString(1955390113, 5, 15L, 4)), true);
      resetHedgeButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 11L), FeedConnection.DecodeString(307718292, null, 2)), true);
      brokerSettingsButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 0L), ResourceLookup.ႷႥ('\u0098', 144713080, null, 3)), true);
      brokerSettingsButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 0L), brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(0, 8, 2046529403, 11)), true);
      quickAlertsButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 11L), brameDor.Resources.Forms.frmMain_it.DecodeString(1083112977, 4, 6)), true);
      quickAlertsButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 4L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(5, null, 1354105997)), true);

      // 
      // containerPreview
      // 
      var containerPreview = new DevComponents.DotNetBar.ItemContainer();
      // A fourth container is built for the preview drop-down and appended to the same strategy
      // bar after the three above.
      containerPreview.ItemSpacing = 4;

      // 
      // previewMenuButton
      // 
      var previewMenuButton = new DevComponents.DotNetBar.ButtonItem();
      previewMenuButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႷ();
      previewMenuButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      // Like the options menu, this button has no Click handler, so a click only opens its four
      // entries.
      previewMenuButton.AutoExpandOnClick = true;

      // Images here are set before the sub-items are added. The strategy buttons above received
      // theirs after being placed in the bar.
      previewMenuButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 3L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(1, null, 1354106018)), true);
      previewMenuButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 12L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826342458, 14L)), true);

      // 
      // previewMenuButton.SubItems
      // 
      var previewButton = new DevComponents.DotNetBar.ButtonItem();
      // The four drop-down entries carry text and a handler each, but no images.
      previewButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႤ();

      var backupButton = new DevComponents.DotNetBar.ButtonItem();
      backupButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႥ();

      var aboutButton = new DevComponents.DotNetBar.ButtonItem();
      aboutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႭ();
      // The about entry goes through a generic helper with true and two fixed numbers before it is
      // added to the drop-down.
      brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<DevComponents.DotNetBar.BaseItem>(aboutButton, true, 946, 937);

      var analysis3DButton = new DevComponents.DotNetBar.ButtonItem();
      analysis3DButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႨ();

      // Drop-down order follows these Add calls: preview, backup, about, 3D analysis.
      previewMenuButton.SubItems.Add(previewButton);
      previewMenuButton.SubItems.Add(backupButton);
      previewMenuButton.SubItems.Add(aboutButton);
      previewMenuButton.SubItems.Add(analysis3DButton);

      // Handlers are attached after the entries are already in the drop-down. This is still before
      // any user can click, because the tab is not yet on the ribbon.
      previewButton.Click += OnPortfolioPreviewClick;
      backupButton.Click += OnPortfolioBackupClick;
      aboutButton.Click += OnPortfolioAboutClick;
      analysis3DButton.Click += OnPortfolioAnalysis3DClick;

      containerPreview.SubItems.Add(previewMenuButton);
      // Adding the container to the bar makes the preview drop-down the last group in the strategy
      // bar.
      barStrategy.Items.Add(containerPreview);

      // Add item to panel.
      RibbonPanelFile.Controls.Add(barStrategy);



      //
      // RibbonSimulation
      //

      // 
      // barSimulation
      // 
      var barSimulation = new DevComponents.DotNetBar.RibbonBar
      {
        LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(29, 2, 182111300, null),
        Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႠ(),
        ItemSpacing = 4
      };

      // 
      // containerSimulRefresh
      // 
      var containerSimulRefresh = new DevComponents.DotNetBar.ItemContainer();
      // The simulation bar holds a single container with two large buttons, refresh and chart.
      containerSimulRefresh.ItemSpacing = 4;

      // 
      // refreshButton
      // 
      var refreshButton = new DevComponents.DotNetBar.ButtonItem();
      refreshButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႳ();
      refreshButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // chartButton
      // 
      var chartButton = new DevComponents.DotNetBar.ButtonItem();
      chartButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႰ();
      chartButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // Both simulation buttons act directly on click and have no sub-items.
      refreshButton.Click += OnPortfolioRefreshClick;
      chartButton.Click += OnPortfolioChartClick;

      // Add to container
      containerSimulRefresh.SubItems.Add(refreshButton);
      // Refresh comes first, then chart, in the container's left-to-right order.
      containerSimulRefresh.SubItems.Add(chartButton);

      // Add to BAR
      barSimulation.Items.Add(containerSimulRefresh);

      // Set images
      refreshButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 6L), OrderConfirmationPanel.DecodeString(1955390432, 2, 8L, 28)), true);
      // Hover images come from a different accessor than the normal images, so each state can
      // point to its own file.
      refreshButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 9L), FeedConnection.DecodeString(307718232, null, 6)), true);
      chartButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 5L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(25, 3, 182110488, null)), true);
      chartButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 7L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45596757, null, 5)), true);

      // Add item to panel.
      RibbonPanelFile.Controls.Add(barSimulation);



      //
      // RibbonPlugins
      //

      // 
      // barPlugins
      // 
      var barPlugins = new DevComponents.DotNetBar.RibbonBar
      {
        LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(1, 5, 182111299, null),
        Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႠ(),
        ItemSpacing = 4
      };

      // 
      // containerPlugins
      // 
      var containerPlugins = new DevComponents.DotNetBar.ItemContainer();
      // The plugins bar holds one container with a single button.
      containerPlugins.ItemSpacing = 4;

      // 
      // pluginsButton
      // 
      var pluginsButton = new DevComponents.DotNetBar.ButtonItem();
      // The caption and top image position match the other large buttons.
      pluginsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႭႤ();
      pluginsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // The handler is attached before the button joins its container. Either order works, since
      // nothing can be clicked until the tab is added to the ribbon.
      pluginsButton.Click += OnPortfolioPluginsClick;
      containerPlugins.SubItems.Add(pluginsButton);
      // The bar's only content is this one container.
      barPlugins.Items.Add(containerPlugins);

      // Set images
      pluginsButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 10L), OrderConfirmationPanel.DecodeString(1955390408, 7, 5L, 14)), true);
      // As elsewhere, a missing hover file throws here and stops the rest of the layout, including
      // the apps bar and tab registration.
      pluginsButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 6L), FeedConnection.DecodeString(307718188, null, 0)), true);

      // Add item to panel.
      RibbonPanelFile.Controls.Add(barPlugins);



      //
      // RibbonApps
      //

      // 
      // barApps
      // 
      var barApps = new DevComponents.DotNetBar.RibbonBar
      {
        LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(28, 1, 182111303, null),
        Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႭႳ(),
        ItemSpacing = 4
      };

      // 
      // containerAppsOptimizer
      // 
      var containerAppsOptimizer = new DevComponents.DotNetBar.ItemContainer();
      // The apps bar gets two containers: this one with three view buttons and a later one holding
      // the simulation button.
      containerAppsOptimizer.ItemSpacing = 4;

      // 
      // summaryViewButton
      // 
      var summaryViewButton = new DevComponents.DotNetBar.ButtonItem();
      // The summary view button's drop-down is filled later in this method with one entry per
      // interval value.
      summaryViewButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႥႨ();
      summaryViewButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      // No Click handler is attached, so a click only opens the interval list.
      summaryViewButton.AutoExpandOnClick = true;

      // 
      // detailViewButton
      // 
      var detailViewButton = new DevComponents.DotNetBar.ButtonItem();
      detailViewButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႰႷ();
      detailViewButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      // The detail view button also only expands, showing the two grouping entries.
      detailViewButton.AutoExpandOnClick = true;

      // 
      // oldFormatButton
      // 
      var oldFormatButton = new DevComponents.DotNetBar.ButtonItem();
      // The old format button has no sub-items and acts through its own click handler.
      oldFormatButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႣ();
      oldFormatButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // 
      // groupByPeriodButton
      // 
      var groupByPeriodButton = new DevComponents.DotNetBar.ButtonItem();
      // This entry and the next are sub-items of the detail view button, not buttons in the
      // container, and they get no images.
      groupByPeriodButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႰႭ();

      // 
      // groupByDefaultButton
      // 
      var groupByDefaultButton = new DevComponents.DotNetBar.ButtonItem();
      groupByDefaultButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႠႼ();

      // The handler names differ from the button names. The period entry is wired to the monthly
      // handler and the default entry to the daily handler.
      oldFormatButton.Click += OnPortfolioOldFormatClick;
      groupByPeriodButton.Click += OnPortfolioGroupMonthlyClick;
      groupByDefaultButton.Click += OnPortfolioGroupDailyClick;

      // The period entry is listed above the default entry in the detail drop-down.
      detailViewButton.SubItems.Add(groupByPeriodButton);
      detailViewButton.SubItems.Add(groupByDefaultButton);

      // Add to container
      containerAppsOptimizer.SubItems.Add(summaryViewButton);
      // The container order is summary, detail, old format.
      containerAppsOptimizer.SubItems.Add(detailViewButton);
      containerAppsOptimizer.SubItems.Add(oldFormatButton);

      // Add to BAR
      barApps.Items.Add(containerAppsOptimizer);

      // The four view buttons are published on AlertConfig so code outside this method can reach
      // them, such as to change their state. The two grouping entries are published even though
      // they only live inside the detail drop-down.
      AlertConfig.SummaryViewButton = summaryViewButton;
      AlertConfig.DetailViewButton = detailViewButton;
      AlertConfig.GroupByPeriodButton = groupByPeriodButton;
      AlertConfig.GroupByDefaultButton = groupByDefaultButton;

      // Set images
      summaryViewButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 7L), FeedConnection.DecodeString(307718272, null, 4)), true);
      // Only the summary, old format and detail buttons get icons; the grouping entries and
      // interval entries stay text-only.
      summaryViewButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 1L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354105894)), true);
      oldFormatButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 5L), OrderConfirmationPanel.DecodeString(1955390386, 5, 12L, 0)), true);
      oldFormatButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 4L), FeedConnection.DecodeString(307718200, null, 1)), true);
      // The detail button gets its image after its sub-items were added, which does not affect the
      // drop-down entries.
      detailViewButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 6L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(28, 6, 182110517, null)), true);
      detailViewButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 5L), brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45596732, null, 7)), true);


      // One drop-down entry per interval value
      var intervals = new List<int> { 1, 2, 5, 10, 15, 20, 30, 50, 100 };

      // Nine entries are made in ascending order, 1, 2, 5, 10, 15, 20, 30, 50, 100, and they
      // appear in that order in the summary drop-down.
      foreach (var entry in intervals)
      {
        // A new context is created on every pass, so each entry's handler is bound to its own
        // object. For entry 15, the context holds Mode 15 and Form pointing at this form, and only
        // that item's click calls its OnClick.
        var context = new ItemClickContext();
        context.Form = this;
        context.Mode = entry;
        var intervalItem = new DevComponents.DotNetBar.ButtonItem();
        // The interval is passed to string.Format as text. If the resource format has no {0}
        // placeholder the number is omitted, and a placeholder of {1} or higher throws
        // FormatException.
        intervalItem.Text = string.Format(brameDor.Resources.Forms.frmMain_it.DecodeString(1083113009, 10, 4), context.Mode.ToString());
        // Tag holds the same interval as a boxed int, so code holding only the item can read it.
        // For entry 50, Tag is 50.
        intervalItem.Tag = context.Mode;
        // The delegate targets this iteration's context instance, not the loop variable, so every
        // entry keeps its own mode after the loop ends.
        intervalItem.Click += new System.EventHandler(context.OnClick);
        // Entries are added after the summary button is already in its container. The drop-down
        // simply grows with each pass.
        summaryViewButton.SubItems.Add(intervalItem);
      }


      // Simulation
      var containerSimulation = new DevComponents.DotNetBar.ItemContainer();
      // Simulation gets its own container in the apps bar, so it is placed after the three view
      // buttons.
      containerSimulation.ItemSpacing = 4;
      var simulationButton = new DevComponents.DotNetBar.ButtonItem();
      simulationButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႷႷႷ();
      simulationButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;

      // The simulation button is the container's only item.
      containerSimulation.SubItems.Add(simulationButton);
      barApps.Items.Add(containerSimulation);

      // Images are loaded before the handler is attached. If a file load fails, the button never
      // gets its handler.
      simulationButton.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 4L), FeedConnection.DecodeString(307719984, null, 2)), true);
      simulationButton.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 9L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(18, 1, 182110449, null)), true);
      // Wrapping the method in an explicit EventHandler does the same thing as the method-group
      // form used for the other buttons.
      simulationButton.Click += new System.EventHandler(OnPortfolioSimulationClick);

      // Add item to panel.
      RibbonPanelFile.Controls.Add(barApps);

      // Only here do the panel and tab join the ribbon. The panel goes into the Controls of the
      // same ribbon control member whose Items receive the tab next, and it is reached through
      // portfolioTab.Panel, the object filled with all four bars.
      ribbonControl.ႷႥ.Controls.Add(portfolioTab.Panel);
      // The tab is appended to Items, so it follows any tabs already present on that ribbon
      // control.
      ribbonControl.ႷႥ.Items.Add(portfolioTab);
    }
  }
}
