/*
 * Builds the Strategy ribbon tab and its groups, then attaches the tab to the form's ribbon
 * control. InitializeRibbonMenus creates the tab and its fill-docked panel first, and every group
 * is then hung on that panel. Each group follows the same steps: create a RibbonBar, put
 * ButtonItems in an ItemContainer, load a normal and a hover image for each button from files
 * under the application base directory, and wire Click to a handler on this form. Several items
 * are also stored in RibbonItemRegistry, and the info bar and the crosshair button are added only
 * when CreateRibbonBar hands back non-null objects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
    /// <summary>
    /// Main ribbon form
    /// </summary>
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Ribbon Menus

        /// <summary>
        /// Each call builds a fresh set of tab, bars and buttons and overwrites the
        /// RibbonItemRegistry entries, so a second call would add a second Strategy tab to
        /// ribbonControl rather than refresh the first.
        /// </summary>
        private void InitializeRibbonMenus()
        {
            // Image paths are built from AppDomain.BaseDirectory, the folder the application was
            // loaded from, rather than the current working directory, so the images are found
            // however the process was started.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            //- Strategy tab -//
            RibbonTabItem strategyTab = new RibbonTabItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString13(), Style = eDotNetBarStyle.OfficeMobile2014 };
            // The registry keeps a reference to the tab object itself; replacing it later would
            // leave the registry pointing at a tab the ribbon no longer shows.
            RibbonItemRegistry.StrategyTab = strategyTab;
            // DockStyle.Fill makes the panel take the whole content area under the tab header.
            RibbonPanel strategyPanel = new RibbonPanel() { Dock = DockStyle.Fill };
            // The panel is assigned before any group is built because every later step adds to
            // strategyTab.Panel.Controls.
            strategyTab.Panel = strategyPanel;

            // The RibbonBar this call returns is discarded; the call is made only for whatever it
            // does with the form and tab it is given.
            CreateRibbonBar(this, strategyTab, baseDirectory, false, false, false);

            #region Settings group

            // ItemSpacing = 4 here and on every container keeps the gap between items the same in
            // all groups of the tab.
            RibbonBar settingsBar = new RibbonBar() { Name = RibbonNew.DecodeString(5, null, 4, 1391152093), Text = RibbonIcebergStrategyComparison.LookupResourceString08(), ItemSpacing = 4 };

            ItemContainer settingsContainer = new ItemContainer() { ItemSpacing = 4 };
            // ImagePosition.Top places each button's image above its caption, which is the layout
            // used for every button on this tab.
            ButtonItem speechButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString09(), ImagePosition = eImagePosition.Top };
            ButtonItem messageButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString10(), ImagePosition = eImagePosition.Top };
            ButtonItem alertButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString11(), ImagePosition = eImagePosition.Top };
            ButtonItem windowButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString12(), ImagePosition = eImagePosition.Top };

            // Buttons appear in the order they are added: speech, message, alert, window.
            settingsContainer.SubItems.Add(speechButton);
            settingsContainer.SubItems.Add(messageButton);
            settingsContainer.SubItems.Add(alertButton);
            settingsContainer.SubItems.Add(windowButton);
            settingsBar.Items.Add(settingsContainer);

            // All four settings buttons are registered, unlike the views group, where only the
            // monitor button is stored.
            RibbonItemRegistry.SpeechSettingsButton = speechButton;
            RibbonItemRegistry.MessageSettingsButton = messageButton;
            RibbonItemRegistry.AlertSettingsButton = alertButton;
            RibbonItemRegistry.WindowSettingsButton = windowButton;

            // Path.Combine joins the base directory, a folder name and a file name, each produced
            // by a DecodeString call; if the folder part came back rooted, Path.Combine would drop
            // the base directory and use that path as given.
            speechButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(8L, '½', 6, 727892094)), true, 'g', 0);
            speechButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ctlWelcome.DecodeString(604961165, null, '\u0014', 7)), true, 'g', 0);
            messageButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(8, null, 1, 1391152778)), true, 'g', 0);
            messageButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041552, '-', typeof(ChartImageMarker), 7)), true, 'g', 0);
            alertButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), frmUIPreview.DecodeString(10, 8, 7, 1081818888)), true, 'g', 0);
            alertButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), SplashForm.DecodeString(15L, 'ê', 2, 727892071)), true, 'g', 0);
            windowButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ctlWelcome.DecodeString(604961249, null, '¼', 1)), true, 'g', 0);
            windowButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonNew.DecodeString(14, null, 5, 1391152819)), true, 'g', 0);

            // Each handler is attached once per InitializeRibbonMenus call; the handlers live
            // elsewhere in this partial form.
            speechButton.Click += new EventHandler(OpenStrategySpeechSettings);
            messageButton.Click += new EventHandler(OpenStrategyMessageSettings);
            alertButton.Click += new EventHandler(OpenStrategyAlertSettings);
            windowButton.Click += new EventHandler(OpenStrategyWindowSettings);

            // Settings is added to the panel before Views, so Controls holds the two bars in that
            // order.
            strategyTab.Panel.Controls.Add(settingsBar);

            #endregion

            #region Views group

            // The views bar takes two containers, the three view buttons and then the two analysis
            // buttons, so they sit as two blocks within one group.
            RibbonBar viewsBar = new RibbonBar() { Name = RibbonNew.DecodeString(9, null, 8, 1391152081), Text = RibbonIcebergStrategyComparison.LookupResourceString01(), ItemSpacing = 4 };

            ItemContainer viewsContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem chartSettingsButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString04(), ImagePosition = eImagePosition.Top };
            ButtonItem volatilityConeButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString06(), ImagePosition = eImagePosition.Top };
            ButtonItem monitorButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString05(), ImagePosition = eImagePosition.Top };

            viewsContainer.SubItems.Add(chartSettingsButton);
            viewsContainer.SubItems.Add(volatilityConeButton);
            viewsContainer.SubItems.Add(monitorButton);
            viewsBar.Items.Add(viewsContainer);

            // The image loading follows the same call pattern as the settings group, with a
            // different folder and file for each image.
            chartSettingsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041550, 'b', typeof(DataFeedGridForm.ColumnRole), 3)), true, 'g', 0);
            chartSettingsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), frmUIPreview.DecodeString(7, 11, 5, 1081818917)), true, 'g', 0);
            volatilityConeButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), SplashForm.DecodeString(13L, 'z', 0, 727893903)), true, 'g', 0);
            volatilityConeButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ctlWelcome.DecodeString(604961276, null, 'S', 1)), true, 'g', 0);
            monitorButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonNew.DecodeString(13, null, 7, 1391152727)), true, 'g', 0);
            monitorButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041490, 'W', typeof(RibbonIcebergStrategyCharts), 3)), true, 'g', 0);

            chartSettingsButton.Click += new EventHandler(ShowStrategyChartSettings);
            volatilityConeButton.Click += new EventHandler(ShowStrategyVolatilityCone);
            monitorButton.Click += new EventHandler(ShowStrategyMonitor);
            // Only the monitor button among the views buttons goes into RibbonItemRegistry, so it
            // is the only one reachable through the registry.
            RibbonItemRegistry.MonitorButton = monitorButton;

            // Analysis items
            ItemContainer analysisContainer = new ItemContainer() { ItemSpacing = 4 };
            // The greeks button is added to the container before the comparison button, so it
            // shows first even though its resource string is looked up second.
            ButtonItem greeksButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString03(), ImagePosition = eImagePosition.Top };
            ButtonItem comparisonButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString02(), ImagePosition = eImagePosition.Top };
            analysisContainer.SubItems.Add(greeksButton);
            analysisContainer.SubItems.Add(comparisonButton);
            // This second container goes into the same viewsBar, not a new RibbonBar, so greeks
            // and comparison share the Views group caption.
            viewsBar.Items.Add(analysisContainer);

            greeksButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), DataFeedGridForm.DecryptString(12, 470645380, 2, '±')), true, 'g', 0);
            greeksButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), brameDor.frmCalcoliRapidi.DecodeString(3, 1569611567, 0)), true, 'g', 0);
            comparisonButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 23, 1925662047, 1)), true, 'g', 0);
            comparisonButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96014085, 3, null)), true, 'g', 0);

            greeksButton.Click += new EventHandler(ShowStrategyGreeks);
            comparisonButton.Click += new EventHandler(ShowStrategyComparison);

            strategyTab.Panel.Controls.Add(viewsBar);

            #endregion

            #region Info group

            // The info bar comes from CreateRibbonBar instead of being built here; this overload
            // takes a null last argument, unlike the false passed at the first call.
            RibbonBar infoBar = CreateRibbonBar(this, strategyTab, baseDirectory, true, false, null);
            // A null return skips the whole info group, so no info button, images or
            // ShowStrategyInfo handler exist in that case.
            if (infoBar != null)
            {
                ItemContainer infoContainer = new ItemContainer() { ItemSpacing = 4 };
                ButtonItem infoButton = new ButtonItem() { Text = RibbonIcebergStrategyComparison.LookupResourceString07(), ImagePosition = eImagePosition.Top };
                infoContainer.SubItems.Add(infoButton);
                infoBar.Items.Add(infoContainer);

                // The images load only inside this branch, so no file access for the info button
                // happens when the bar is absent.
                infoButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041526, '\u001A', typeof(BrokerPanelState), 3)), true, 'g', 0);
                infoButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), frmUIPreview.DecodeString(19, 0, 5, 1081818948)), true, 'g', 0);
                infoButton.Click += new EventHandler(ShowStrategyInfo);
            }

            #endregion

            #region Crosshair

            // The second out argument is required by the CreateRibbonBar signature, but the button
            // it returns is not used after the call.
            ButtonItem unusedButton;
            // Passing RibbonItemRegistry.CrosshairButton as an out argument means the call itself
            // writes the registry entry, replacing any earlier button stored there.
            CreateRibbonBar(this, strategyTab, baseDirectory, false, false, true, out RibbonItemRegistry.CrosshairButton, false, out unusedButton);
            // CreateRibbonBar can leave the crosshair entry null, so the handler is attached only
            // when a button came back.
            if (RibbonItemRegistry.CrosshairButton != null)
            {
                RibbonItemRegistry.CrosshairButton.Click += new EventHandler(ToggleStrategyCrosshair);
            }

            #endregion

            // The tab's panel goes into ribbonControl.Controls and the tab into
            // ribbonControl.Items; both steps come last, after every group has been added to the
            // panel.
            ribbonControl.Controls.Add(strategyTab.Panel);
            ribbonControl.Items.Add(strategyTab);
        }

        #endregion
    }
}
