/*
 * Adds a Help tab to the form's ribbon control, built from three ribbon bars (folder and help
 * links, documents, about) that each hold one item container of top-image buttons. Button texts
 * come from RibbonHelp resource calls, clicks go to the shared ClickHandlers.Instance object, and
 * normal and hover images are loaded from disk under the application base directory. The finished
 * tab panel is parented to ribbonControl and the tab is added to its item list last.
 */
namespace App.Ribbon
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds new tab, bar, container and button objects on each call, so every handler
        /// subscription below belongs to these fresh buttons only.
        /// </summary>
        private void BuildRibbonTabs2()
        {
            // Every image path below starts from this directory, not the process working
            // directory, so the image files must sit beside the application install.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // The tab gets a panel docked to fill, and every bar built below is added to that
            // panel's Controls.
            RibbonTabItem helpTab = new RibbonTabItem();
            helpTab.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.HelpTabText();
            helpTab.Style = eDotNetBarStyle.OfficeMobile2014;
            // AlertButton receives the same tab object before it is populated, so bars added to
            // the panel later are visible through that reference too.
            this.AlertButton.HelpTab = helpTab;
            RibbonPanel helpPanel = new RibbonPanel();
            helpPanel.Dock = DockStyle.Fill;
            helpTab.Panel = helpPanel;

            RibbonBar folderBar = new RibbonBar();
            // LicenseKey is set from a decode call and each bar gets its own call with different
            // arguments; the returned value is passed on unchanged.
            folderBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeText(1162288598, 6, null);
            folderBar.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.FolderBarText();
            // Bars and their containers all use a spacing of 4 between items.
            folderBar.ItemSpacing = 4;

            ItemContainer folderContainer = new ItemContainer();
            folderContainer.ItemSpacing = 4;
            ButtonItem folderButton = new ButtonItem();
            folderButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.FolderButtonText();
            folderButton.ImagePosition = eImagePosition.Top;
            folderButton.Click += ClickHandlers.Instance.OpenDefaultFolder;
            // Each path is the base directory joined with a folder segment and a file name, both
            // returned by lookup calls. Image.FromFile throws if the file is missing or is not a
            // valid image, and it keeps the file open until the image is disposed. Passing true
            // applies the image's embedded color management.
            folderButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(global::ByteTable.ExportImagesState), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeText(3, 2076730841, null)), true);
            folderButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartPanel3.ExpiryDateCache), 1626914463), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeText(8, null, 352863368, null)), true);
            folderContainer.SubItems.Add(folderButton);
            folderBar.Items.Add(folderContainer);

            ItemContainer helpContainer = new ItemContainer();
            helpContainer.ItemSpacing = 4;
            ButtonItem helpButton = new ButtonItem();
            helpButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.HelpButtonText();
            helpButton.ImagePosition = eImagePosition.Top;
            ButtonItem manualButton = new ButtonItem();
            manualButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.ManualButtonText();
            manualButton.ImagePosition = eImagePosition.Top;
            // The help and manual buttons share one container, so they sit side by side in the
            // folder bar as a second group after the folder button.
            helpButton.Click += ClickHandlers.Instance.OpenHelpDocument;
            manualButton.Click += ClickHandlers.Instance.OpenManualDocument;
            helpContainer.SubItems.Add(helpButton);
            helpContainer.SubItems.Add(manualButton);
            folderBar.Items.Add(helpContainer);
            // The images here are assigned after the buttons are already in the container; the
            // button properties are set in place, so the order does not change what is shown.
            helpButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(1, null, typeof(SearchPanelState), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeText(1162287474, 4, null)), true);
            helpButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(0, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.DecodeText(0, 655007579, null, null)), true);
            manualButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts), 1626914458), brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeText(775825439, 14L, 0)), true);
            manualButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(EvaluatorRangeBinder), 1626914461), WatchlistSettingsPanel.GetCachedString(8, null, typeof(DockContext), 1626914094)), true);
            // folderBar goes into the panel first, then documentsBar, then aboutBar; this order is
            // the order in which the bars are added to the tab.
            helpTab.Panel.Controls.Add(folderBar);

            // The documents bar holds three buttons in one container, built in the same pattern as
            // the folder bar.
            RibbonBar documentsBar = new RibbonBar();
            documentsBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeText(1162288597, 5, null);
            documentsBar.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.DocumentsBarText();
            documentsBar.ItemSpacing = 4;

            ItemContainer documentsContainer = new ItemContainer();
            documentsContainer.ItemSpacing = 4;
            ButtonItem openButton = new ButtonItem();
            openButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.OpenButtonText();
            openButton.ImagePosition = eImagePosition.Top;
            ButtonItem speechButton = new ButtonItem();
            speechButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.SpeechButtonText();
            speechButton.ImagePosition = eImagePosition.Top;
            ButtonItem documentationButton = new ButtonItem();
            documentationButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.DocumentationButtonText();
            documentationButton.ImagePosition = eImagePosition.Top;
            // Open and speech buttons subscribe to notice handlers, while the documentation button
            // subscribes to a handler that opens local documentation.
            openButton.Click += ClickHandlers.Instance.ShowOpenNotice;
            speechButton.Click += ClickHandlers.Instance.ShowSpeechSettingsNotice;
            documentationButton.Click += ClickHandlers.Instance.OpenLocalDocumentation;
            documentsContainer.SubItems.Add(openButton);
            documentsContainer.SubItems.Add(speechButton);
            documentsContainer.SubItems.Add(documentationButton);
            documentsBar.Items.Add(documentsContainer);
            // Each of the three document buttons loads a normal and a hover image, and any single
            // missing file stops the whole method with an exception before the tab is added.
            openButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(AccessControlModel), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonOpen.DecodeText(3, 1269780058, null)), true);
            openButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(7, null, typeof(AlertsPanel.EvaluatorUpdater), 1626914462), SoundSettingsPanel.DecodeString(0, 683075505, 6L, 'M')), true);
            speechButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(HoverIconResources), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonChart.DecodeText(1, 2076730826, null)), true);
            speechButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(3, null, typeof(CrosshairMenuHandler), 1626914458), brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeText(3, null, 352863383, null)), true);
            documentationButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(DomOpenHandler), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonChartImages.DecodeText(4, 'Á', 306866654)), true);
            documentationButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(1, null, typeof(DataManagerUIBinder), 1626914456), brameDor.Resources.Forms.Ribbon.RibbonOpen.DecodeText(1, 1269780085, null)), true);
            helpTab.Panel.Controls.Add(documentsBar);

            // The about bar and its container are set up with object initializers, with the same
            // spacing as the other bars.
            RibbonBar aboutBar = new RibbonBar()
            {
                LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeText(1162288600, 8, null),
                Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.AboutText(),
                ItemSpacing = 4
            };
            ItemContainer aboutContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem aboutButton = new ButtonItem();
            // The button and its bar both take their text from the same AboutText call.
            aboutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonHelp.AboutText();
            aboutButton.ImagePosition = eImagePosition.Top;
            aboutButton.Click += ClickHandlers.Instance.ShowAboutDialog;
            aboutContainer.SubItems.Add(aboutButton);
            aboutBar.Items.Add(aboutContainer);
            aboutButton.Image = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(4, null, typeof(SettingsPanel.ProgressHandler), 1626914461), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.DecodeText(1162287471, 0, null)), true);
            aboutButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(baseDirectory, WatchlistSettingsPanel.GetCachedString(8, null, typeof(ChartUpdateContext), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.DecodeText(5, 655007604, null, null)), true);
            helpTab.Panel.Controls.Add(aboutBar);
            // The tab's panel is added to ribbonControl's Controls, and the tab itself is then
            // added to its Items.
            this.ribbonControl.Controls.Add(helpTab.Panel);

            // Adding the tab as the last step means it only reaches the ribbon's item list once
            // all three bars and their images have loaded.
            this.ribbonControl.Items.Add(helpTab);
        }
    }
}
