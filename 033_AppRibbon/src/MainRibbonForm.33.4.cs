/*
 * Builds one extra ribbon tab with four bars of two buttons each and adds it to the ribbon
 * control. Each button gets a caption, a click handler, and a normal and hover image loaded from
 * files under the application's base directory. The tab and the toggle button in the last bar are
 * also stored on CointegrationMonitorHost so code outside this method can reach them. The toggle's
 * state changes go to a HistoricalComparisonContext created here, not to a handler on the form.
 */
#region --- Imports ---

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;

#endregion

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon4()
        {
            // The base directory is absolute, so every image path built from it below does not
            // depend on the process's current working directory.
            var basePath = AppDomain.CurrentDomain.BaseDirectory;

            #region Comparison

            // The tab item and its panel are built first, but the tab is only added to the ribbon
            // at the very end, after every bar and image is in place.
            var comparisonTab = new RibbonTabItem
            {
                Text = RibbonIcebergVolatilityFinder.ႭႥႨ(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };

            // comparisonTab
            var comparisonPanel = new RibbonPanel
            {
                Dock = DockStyle.Fill
            };
            comparisonTab.Panel = comparisonPanel;

            // The tab reference is published right after its panel is attached, before any bars
            // exist, so the stored tab is still being filled at this point.
            CointegrationMonitorHost.ComparisonTab = comparisonTab;

            // First Bar
            var firstBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288598, 6, null),
                Text = RibbonIcebergVolatilityFinder.ႭႥႨ(),
                ItemSpacing = 4
            };

            // The container groups the two buttons of this bar, so the bar itself holds a single
            // item; the other three bars repeat the same pattern.
            var firstContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            var activateButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႼႼ(),
                ImagePosition = eImagePosition.Top
            };

            var refreshButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႭႥႰ(),
                ImagePosition = eImagePosition.Top
            };

            firstContainer.SubItems.Add(activateButton);
            firstContainer.SubItems.Add(refreshButton);

            // Handlers are attached before the images load. If any Image.FromFile call below
            // throws, for example on a missing file or an unreadable image, the method exits early
            // and the tab is never added to the ribbon.
            activateButton.Click += OnComparisonActivated;
            refreshButton.Click += OnRefreshComparisonClick;

            // Each path is the base directory, a folder segment and a file name; all three are
            // joined by Path.Combine. The second argument true makes Image.FromFile use
            // colour-management data embedded in the file. The same three-part pattern is used for
            // every image in this method.
            activateButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.UserControls.ctlWelcome), 1626914458),
                RibbonOpen.Ⴐ(2, 1269779569, null)), true);

            activateButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(MicroChartHandlers), 1626914459),
                SoundSettingsPanel.DecodeString(6, 683075055, 4L, 'Û')), true);

            refreshButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.Properties.Settings), 1626914462),
                RibbonChart.Ⴃ(8, 2076731369, null)), true);

            refreshButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(GenericCaller), 1626914463),
                brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(8, null, 352862881, null)), true);

            // Items are added to the bar before it goes onto the panel; the second and third bars
            // do the same.
            firstBar.Items.Add(firstContainer);

            // - Tab -
            comparisonTab.Panel.Controls.Add(firstBar);

            // Second Bar
            var secondBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288594, 2, null),
                Text = RibbonIcebergVolatilityFinder.ႭႥႠ(),
                ItemSpacing = 4
            };

            var secondContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            var recalculateButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႼႰ(),
                ImagePosition = eImagePosition.Top
            };

            var selectButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႭႥႭ(),
                ImagePosition = eImagePosition.Top
            };

            // In this bar the handlers are attached before the buttons go into the container,
            // unlike the first bar; either order gives the same result because all wiring finishes
            // before the tab is shown.
            recalculateButton.Click += OnComparisonRecalculate;
            selectButton.Click += OnComparisonSelect;

            secondContainer.SubItems.Add(recalculateButton);
            secondContainer.SubItems.Add(selectButton);

            secondBar.Items.Add(secondContainer);

            recalculateButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(brameDor.Properties.Settings), 1626914457),
                RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655007201, null, null)), true);

            recalculateButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonIcebergOptionsEvaluator2D), 1626914463),
                brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826022, 13L, 7)), true);

            selectButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonHelp), 1626914456),
                WatchlistSettingsPanel.GetCachedString(1, null, typeof(StringResources), 1626913579)), true);

            selectButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(InputRefreshHandler), 1626914456),
                RibbonIcebergStrategyWhatIf.Ⴅ(3, 3L, 1538806494, 31)), true);

            // - Tab -
            comparisonTab.Panel.Controls.Add(secondBar);

            // Third Bar
            var thirdBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288592, 0, null),
                Text = RibbonIcebergVolatilityFinder.ႭႥႷ(),
                ItemSpacing = 4
            };

            // Same layout as the first two bars: one container, two top-image buttons, each with
            // its own click handler.
            var thirdContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            var updateButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႭႥႥ(),
                ImagePosition = eImagePosition.Top
            };

            var applyButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႭႥႳ(),
                ImagePosition = eImagePosition.Top
            };

            updateButton.Click += OnComparisonUpdate;
            applyButton.Click += OnComparisonApply;

            updateButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(AlertsPanel.EvaluatorUpdater), 1626914456),
                RibbonOpen.Ⴐ(7, 1269779474, null)), true);

            updateButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ChartRenderer), 1626914460),
                SoundSettingsPanel.DecodeString(3, 683074961, 11L, '©')), true);

            applyButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ButtonIconResources), 1626914449),
                RibbonChart.Ⴃ(3, 2076731332, null)), true);

            applyButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(IcebergSettingsPanel), 1626914458),
                brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(7, null, 352862857, null)), true);

            // These buttons go into the container only after their images are set, unlike the
            // first bar, which adds them before loading images.
            thirdContainer.SubItems.Add(updateButton);
            thirdContainer.SubItems.Add(applyButton);

            thirdBar.Items.Add(thirdContainer);

            // - Tab -
            comparisonTab.Panel.Controls.Add(thirdBar);

            // Implied Bar
            var impliedBar = new RibbonBar
            {
                LicenseKey = RibbonWatchlist.Ⴗ(1162288593, 1, null),
                Text = RibbonIcebergVolatilityFinder.ႼႨ(),
                ItemSpacing = 4
            };

            // The context keeps a reference back to this form and, through ImpliedToggle, to its
            // own button. Because CheckedChanged is later bound to a method on the context, the
            // button's event keeps the context alive for as long as the button exists.
            var comparisonContext = new HistoricalComparisonContext
            {
                OwnerForm = this
            };

            var impliedContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            // Unlike the other buttons, this one flips its Checked state on every click because
            // AutoCheckOnClick is set, which raises CheckedChanged.
            comparisonContext.ImpliedToggle = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႼႣ(),
                ImagePosition = eImagePosition.Top,
                AutoCheckOnClick = true
            };

            // The sync button is a plain click button; its handler is a method on the form, not on
            // the comparison context.
            var syncButton = new ButtonItem
            {
                Text = RibbonIcebergVolatilityFinder.ႼႠ(),
                ImagePosition = eImagePosition.Top
            };

            impliedContainer.SubItems.Add(comparisonContext.ImpliedToggle);
            impliedContainer.SubItems.Add(syncButton);

            impliedBar.Items.Add(impliedContainer);

            comparisonContext.ImpliedToggle.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(BacktestImageHolder), 1626914459),
                brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826000, 2L, 1)), true);

            comparisonContext.ImpliedToggle.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(4, null, typeof(brameDor.Resources.UserControls.Sidebar.chartSignal), 1626914461),
                brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(0, null, 352862873, null)), true);

            syncButton.Image = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ButtonHost), 1626914449),
                brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352863468, null)), true);

            syncButton.HoverImage = Image.FromFile(Path.Combine(
                basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartPanel3.ExpiryFilter), 1626914458),
                RibbonChartImages.Ⴈ(5, '\u0086', 306866665)), true);

            // The subscription is made after the button is fully configured, so nothing set
            // earlier in this method triggers ApplyIgnoreSessions.
            comparisonContext.ImpliedToggle.CheckedChanged += comparisonContext.ApplyIgnoreSessions;
            syncButton.Click += OnComparisonSync;

            // The same button instance is exposed through the host, so other code that reads or
            // changes its Checked state works with the one the context handles.
            CointegrationMonitorHost.ImpliedCheckButton = comparisonContext.ImpliedToggle;

            // - Tab -
            comparisonTab.Panel.Controls.Add(impliedBar);

            #endregion

            // The tab's panel is registered as a control of the ribbon and the tab as one of its
            // items. Both happen only here, after all four bars are on the panel.
            ribbonControl.Controls.Add(comparisonTab.Panel);
            ribbonControl.Items.Add(comparisonTab);
        }
    }
}
