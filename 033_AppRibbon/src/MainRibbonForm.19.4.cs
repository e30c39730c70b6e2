/*
 * Builds the monitor ribbon tab and attaches it to the form's ribbon control. A single folder
 * path, taken once at the start, is the base for every button image. The tab's panel is created
 * first; then a bar from CreateRibbonBar, an action bar with four buttons, a one-button feature
 * bar and a bar from ႠႷႨ are added to that panel in that order. References to the tab, the action
 * bar and several buttons are stored in MonitorTabField. Each button's Click event goes to a
 * handler on this form.
 */
using DevComponents.DotNetBar;
using System;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
    {
    internal sealed partial class MainRibbonForm : RibbonForm
        {
        /// <summary>
        /// Runs once for each tab it creates. Calling it again would add a second tab and overwrite
        /// the references held in MonitorTabField.
        /// </summary>
        private void BuildMonitorTab()
            {
            // The result is cast with `as`, so anything other than a string becomes null. A null
            // folder would make every Path.Combine call below throw ArgumentNullException.
            string imageFolder = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(110, 42), 54, '0') as string;
            var tab = new RibbonTabItem
                {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႭႤ(),
                Style = eDotNetBarStyle.OfficeMobile2014
                };
            // The tab is stored before its content exists, so MonitorTabField holds the same
            // object that is filled in below.
            this.MonitorTabField.ActionTab = tab;
            var panel = new RibbonPanel
                {
                Dock = DockStyle.Fill
                };
            // The panel has to be attached before CreateRibbonBar and the later steps run, because
            // they reach it through tab.Panel.
            tab.Panel = panel;
            // This bar is added to the panel before the action bar, so it comes first in the
            // panel's control order.
            CreateRibbonBar(this, tab, imageFolder, true, false, false);

            var actionBar = new RibbonBar
                {
                LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288594, 2, null),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႭႷ(),
                ItemSpacing = 4
                };
            // Called on the action bar after it is created and before any items are added to it.
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴍ<Control>(actionBar, false, 'ù', 'ï');
            var actionContainer = new ItemContainer
                {
                ItemSpacing = 4
                };
            var portfolioButton = new ButtonItem
                {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႠႷ(),
                ImagePosition = eImagePosition.Top
                };
            var featureAButton = new ButtonItem
                {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႠႰ(),
                ImagePosition = eImagePosition.Top
                };
            var orderManagerButton = new ButtonItem
                {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႠႼ(),
                ImagePosition = eImagePosition.Top
                };
            var featureBButton = new ButtonItem
                {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႨႠ(),
                ImagePosition = eImagePosition.Top
                };
            // Buttons appear in the container in the order they are added: portfolio, feature A,
            // order manager, feature B.
            actionContainer.SubItems.Add(portfolioButton);
            actionContainer.SubItems.Add(featureAButton);
            actionContainer.SubItems.Add(orderManagerButton);
            actionContainer.SubItems.Add(featureBButton);
            actionBar.Items.Add(actionContainer);

            // Each image path joins the folder and two name parts with Path.Combine.
            // Image.FromFile throws if the file is missing or unreadable, which stops the tab from
            // being built. The file stays locked until the image is disposed.
            portfolioButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(WatchlistHandler), 1626914460), SoundSettingsPanel.DecodeString(6, 683075310, 9L, 'S')), true);
            portfolioButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(MenuBuilder), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(6, 2076730604, null)), true);
            featureAButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(CointegrationMenuBinder), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(0, null, 352863160, null)), true);
            featureAButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(SearchPanelState), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(3, 'å', 306866484)), true);
            orderManagerButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(CommandKind), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(5, 1269780256, null)), true);
            orderManagerButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(DockItemRemover), 1626914449), SoundSettingsPanel.DecodeString(1, 683075213, 8L, 'm')), true);
            featureBButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(BacktestGridView.ColumnId), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(0, '°', 306866388)), true);
            featureBButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ControlFactory), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(1, 1269779663, null)), true);

            // Each button is wired to its own handler. Adding a handler twice would make it run
            // twice per click.
            portfolioButton.Click += this.OnStrategyPortfolioA;
            featureAButton.Click += this.OnStrategyFeatureA;
            orderManagerButton.Click += this.OnStrategyOrderManager;
            featureBButton.Click += this.OnStrategyFeatureB;
            // The order-manager button is stored both as OptionsItem and, through the container,
            // as part of the action bar. The action bar itself is stored so other code can reach
            // it.
            this.MonitorTabField.OptionsItem = orderManagerButton;
            this.MonitorTabField.ActionBar = actionBar;
            tab.Panel.Controls.Add(actionBar);

            var featureBar = new RibbonBar
                {
                LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288599, 7, null),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႥႳ(),
                ItemSpacing = 4
                };
            var featureContainer = new ItemContainer
                {
                ItemSpacing = 4
                };
            var featureCButton = new ButtonItem
                {
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႣႥႳ(),
                ImagePosition = eImagePosition.Top
                };
            featureContainer.SubItems.Add(featureCButton);
            featureBar.Items.Add(featureContainer);
            // The feature C images follow the same pattern as above: each path combines the folder
            // with two parts, and a missing file throws.
            featureCButton.Image = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(AlertsPanel.RibbonSubItemSet), 1626914449), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(0, null, 352863126, null)), true);
            featureCButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ChartDialogState), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(7, '¾', 306866429)), true);
            featureCButton.Click += this.OnStrategyFeatureC;
            this.MonitorTabField.FourthActionButton = featureCButton;
            tab.Panel.Controls.Add(featureBar);
            // The helper also receives the tab and the image folder, with a different set of flags
            // than CreateRibbonBar. It writes a button into MonitorTabField.SecondActionButton
            // through an out parameter and discards its second out value.
            ႠႷႨ(this, tab, imageFolder, false, true, true, out this.MonitorTabField.SecondActionButton, false, out _);

            // The panel is added to the ribbon control's Controls and the tab to its Items. Both
            // steps are needed for the tab to be listed and its content to be shown. They come
            // last, so the tab is complete when it appears.
            this.ribbonControl.Controls.Add(tab.Panel);
            this.ribbonControl.Items.Add(tab);
            }
        }
    }
