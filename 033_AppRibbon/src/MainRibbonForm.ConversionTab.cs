/*
 * Builds a ribbon tab for strategy conversion and wires its buttons to handlers on the form. The
 * tab is created and published through ChartMenuItem.RibbonTab, then given a panel. Four bars are
 * then built in turn. Each bar holds item containers of buttons that show their image above their
 * text, with captions from static text getters and normal and hover images loaded from files under
 * the application's base directory. The panel and tab are attached to ribbonControl only in the
 * last two statements, after every bar exists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// One key shared by all four RibbonBar instances built below; each bar gets its LicenseKey
        /// from it right after construction.
        /// </summary>
        private const string RibbonLicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";

        /// <summary>
        /// Builds the strategy-conversion tab with four button bars and adds it to the ribbon as
        /// the last step. Any image that fails to load throws out of this method, so the tab is
        /// never added to the ribbon. By then ChartMenuItem.RibbonTab already refers to it.
        /// </summary>
        private void BuildConversionTab()
        {
            // Read once and reused for all sixteen image paths, so images are found relative to
            // the application's folder. Each path joins this directory, a folder part and a file
            // name, both parts returned by helper calls on other classes.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem tab = new RibbonTabItem();
            // Captions of the tab, bars and buttons come from static getters rather than literals;
            // only the fourth bar uses a second text class.
            tab.Text = RibbonIcebergSearchSpecificStrategyConversion.GetDescription();
            tab.Style = eDotNetBarStyle.OfficeMobile2014;
            // The tab is shared before it is filled. Code reading RibbonTab gets this same
            // instance, which gets its panel and bars below.
            ChartMenuItem.RibbonTab = tab;

            // The panel is set on the tab before any bar exists, so every later
            // tab.Panel.Controls.Add goes into this one panel; Dock Fill makes it fill its
            // parent's area.
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            tab.Panel = panel;

            // First bar, with two buttons in one container. Every bar follows the same shape: set
            // the license key, caption and spacing of 4, then add containers of buttons with
            // eImagePosition.Top.
            RibbonBar firstBar = new RibbonBar();
            firstBar.LicenseKey = RibbonLicenseKey;
            firstBar.Text = RibbonIcebergSearchSpecificStrategyConversion.GetHeader();
            firstBar.ItemSpacing = 4;

            ItemContainer firstContainer = new ItemContainer();
            firstContainer.ItemSpacing = 4;

            ButtonItem footerButton = new ButtonItem();
            footerButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetFooter();
            footerButton.ImagePosition = eImagePosition.Top;

            ButtonItem messageButton = new ButtonItem();
            messageButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetMessage();
            messageButton.ImagePosition = eImagePosition.Top;

            firstContainer.SubItems.Add(footerButton);
            firstContainer.SubItems.Add(messageButton);

            // Each button takes an Image and a HoverImage from separate files, and the folder part
            // can differ within a pair. The footer's Image uses the folder call with 96013305
            // while its HoverImage uses 96013311, so an image and its hover version need not share
            // a folder.
            footerButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), DataFeedGridForm.DecryptString(26, 470645732, 8, '\u0004')), true, 'g', 0);
            footerButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), frmCalcoliRapidi.DecodeString(1, 1569611451, 19)), true, 'g', 0);
            messageButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), ThemeSelectorControl.ResolveText('\u001A', 6, 387664575, 6)), true, 'g', 0);
            messageButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 15, 1925662055, 4)), true, 'g', 0);

            // Each button gets one Click handler on the form, chosen apart from its caption
            // getter: footerButton runs UpdateConversionStrategyItem and messageButton runs
            // UpdateStrategyLevelItem. Moving a button means moving its text, images and this
            // wiring together.
            footerButton.Click += new EventHandler(UpdateConversionStrategyItem);
            messageButton.Click += new EventHandler(UpdateStrategyLevelItem);

            firstBar.Items.Add(firstContainer);
            // Bars are added to the panel in build order: first, second, third, fourth.
            tab.Panel.Controls.Add(firstBar);

            // The second bar holds two containers, secondContainer and thirdContainer, with two
            // buttons each, so it carries four of the eight buttons.
            RibbonBar secondBar = new RibbonBar();
            secondBar.LicenseKey = RibbonLicenseKey;
            secondBar.Text = RibbonIcebergSearchSpecificStrategyConversion.GetTitle();
            secondBar.ItemSpacing = 4;

            ItemContainer secondContainer = new ItemContainer();
            secondContainer.ItemSpacing = 4;

            ButtonItem captionButton = new ButtonItem();
            captionButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetCaption();
            captionButton.ImagePosition = eImagePosition.Top;

            ButtonItem hintButton = new ButtonItem();
            hintButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetHint();
            hintButton.ImagePosition = eImagePosition.Top;

            captionButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), ThemeSelectorControl.ResolveText('\u0005', 10, 387664514, 3)), true, 'g', 0);
            captionButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 23, 1925661971, 7)), true, 'g', 0);
            hintButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96014150, 3, null)), true, 'g', 0);
            hintButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), DataFeedGridForm.DecryptString(15, 470645249, 5, '\u0096')), true, 'g', 0);

            captionButton.Click += new EventHandler(ShowConversionResults);
            hintButton.Click += new EventHandler(NotifyOldFileFormat);

            secondContainer.SubItems.Add(captionButton);
            secondContainer.SubItems.Add(hintButton);
            secondBar.Items.Add(secondContainer);

            // Built while secondBar is still being filled. It is added to secondBar after
            // secondContainer, so the error and tooltip buttons form a second group in the same
            // bar.
            ItemContainer thirdContainer = new ItemContainer();
            thirdContainer.ItemSpacing = 4;

            ButtonItem errorButton = new ButtonItem();
            errorButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetError();
            errorButton.ImagePosition = eImagePosition.Top;

            ButtonItem tooltipButton = new ButtonItem();
            tooltipButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetTooltip();
            tooltipButton.ImagePosition = eImagePosition.Top;

            errorButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonNew.DecodeString(8, null, 0, 1391152861)), true, 'g', 0);
            errorButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041291, 'B', typeof(MainRibbonForm.EventHandlers), 8)), true, 'g', 0);
            tooltipButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), frmUIPreview.DecodeString(28, 13, 7, 1081818669)), true, 'g', 0);
            tooltipButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), SplashForm.DecodeString(2L, '\u0007', 5, 727892163)), true, 'g', 0);

            errorButton.Click += new EventHandler(ShowConversionOutcome);
            tooltipButton.Click += new EventHandler(ShowConversionChart);

            thirdContainer.SubItems.Add(errorButton);
            thirdContainer.SubItems.Add(tooltipButton);

            secondBar.Items.Add(thirdContainer);
            // The second bar reaches the panel only after both of its containers are complete.
            tab.Panel.Controls.Add(secondBar);

            // The third bar holds a single container with one button, warningButton, wired to
            // ApplyConversionSearch.
            RibbonBar thirdBar = new RibbonBar();
            thirdBar.LicenseKey = RibbonLicenseKey;
            thirdBar.Text = RibbonIcebergSearchSpecificStrategyConversion.GetPrompt();
            thirdBar.ItemSpacing = 4;

            ItemContainer fourthContainer = new ItemContainer();
            fourthContainer.ItemSpacing = 4;

            ButtonItem warningButton = new ButtonItem();
            warningButton.Text = RibbonIcebergSearchSpecificStrategyConversion.GetWarning();
            warningButton.ImagePosition = eImagePosition.Top;

            warningButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96014118, 7, null)), true, 'g', 0);
            warningButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(14, null, 0, 1391152944)), true, 'g', 0);

            warningButton.Click += new EventHandler(ApplyConversionSearch);
            fourthContainer.SubItems.Add(warningButton);

            thirdBar.Items.Add(fourthContainer);
            tab.Panel.Controls.Add(thirdBar);

            // The fourth bar takes its caption and its button text from
            // RibbonIcebergStrategyFinderResults instead of the conversion text class used above.
            RibbonBar fourthBar = new RibbonBar();
            fourthBar.LicenseKey = RibbonLicenseKey;
            fourthBar.Text = RibbonIcebergStrategyFinderResults.GetFooterText();
            fourthBar.ItemSpacing = 4;

            ItemContainer fifthContainer = new ItemContainer();
            fifthContainer.ItemSpacing = 4;

            ButtonItem labelButton = new ButtonItem();
            labelButton.Text = RibbonIcebergStrategyFinderResults.GetLabelText();
            labelButton.ImagePosition = eImagePosition.Top;

            // The button joins its container before its images load, unlike in the earlier bars.
            // The same instance is changed either way, so this order makes no difference to what
            // is shown.
            fifthContainer.SubItems.Add(labelButton);
            labelButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), frmUIPreview.DecodeString(20, 4, 0, 1081818698)), true, 'g', 0);
            labelButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), SplashForm.DecodeString(11L, 'Ä', 6, 727892197)), true, 'g', 0);

            fourthBar.Items.Add(fifthContainer);
            // Wired after the bar already holds the container; a failing image load above still
            // stops the method before this line.
            labelButton.Click += new EventHandler(ShowConversionAbout);

            tab.Panel.Controls.Add(fourthBar);
            // Both steps are needed: the panel becomes a child control of ribbonControl and the
            // tab becomes one of its items. Because they come last, the ribbon reaches the tab
            // only once all eight buttons have their images and handlers.
            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }
    }
}
