/*
 * Builds one ribbon tab and attaches it to ribbonControl. The tab's panel holds three RibbonBars,
 * and each bar holds one ItemContainer of ButtonItems with the image above the text. Button
 * captions come from RibbonHelp, and clicks go to handlers on EventHandlers.Shared. Every button
 * gets a normal and a hover image, each read from a file under the application's base directory.
 * The controls are created and wired first, and only at the end are the panel and tab handed to
 * ribbonControl, so ribbonControl must already exist when this runs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
        /// <summary>
        /// Creates the tab from scratch on each call and never looks for an existing one, so a
        /// second call would add a second tab and panel.
        /// </summary>
        private void BuildRibbonTabs4()
        {
            // Read once and reused for every image path. All images therefore resolve against the
            // folder the application was loaded from, not the current working directory.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem item = new RibbonTabItem();
            item.Text = RibbonHelp.GetTitle();
            item.Style = eDotNetBarStyle.OfficeMobile2014;
            // Keeps a reference to this same tab object in ChartPanel.TweetTab.
            ChartPanel.TweetTab = item;
            RibbonPanel ribbonPanel = new RibbonPanel();
            // Fill docking makes the panel take the tab's whole content area; the three bars are
            // added to this panel's Controls further down.
            ribbonPanel.Dock = DockStyle.Fill;
            item.Panel = ribbonPanel;

            RibbonBar item2 = new RibbonBar();
            // Each of the three bars takes its LicenseKey from a RibbonNew.DecodeString call, with
            // different arguments per bar.
            item2.LicenseKey = RibbonNew.DecodeString(12, null, 4, 1391152093);
            item2.Text = RibbonHelp.GetFooter();
            item2.ItemSpacing = 4;

            // One container per bar groups that bar's buttons; its ItemSpacing of 4 matches the
            // bar's own spacing.
            ItemContainer item3 = new ItemContainer();
            item3.ItemSpacing = 4;

            ButtonItem val = new ButtonItem();
            val.Text = RibbonHelp.GetNote();
            val.ImagePosition = eImagePosition.Top;
            // Handlers live on EventHandlers.Shared rather than on this form, so what each button
            // does is defined there.
            val.Click += EventHandlers.Shared.ClearSearchFilters;
            // The path joins baseDirectory with a decoded folder name and a decoded file name. The
            // same pattern, with different decode arguments, is used for every Image and
            // HoverImage assignment in this method.
            val.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(12L, '¢', 4, 727892119)), true, 'g', 0);
            val.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ctlWelcome.DecodeString(604961087, null, 'U', 5)), true, 'g', 0);
            item3.SubItems.Add(val);
            item2.Items.Add(item3);

            ItemContainer item4 = new ItemContainer();
            item4.ItemSpacing = 4;

            ButtonItem val2 = new ButtonItem();
            val2.Text = RibbonHelp.GetDescription();
            val2.ImagePosition = eImagePosition.Top;

            ButtonItem val3 = new ButtonItem();
            val3.Text = RibbonHelp.GetPlaceholder();
            val3.ImagePosition = eImagePosition.Top;

            val2.Click += EventHandlers.Shared.OnHelpClick;
            val3.Click += EventHandlers.Shared.OnSupportClick;
            // Both buttons go into one container, so they sit together in the first bar after the
            // single button above.
            item4.SubItems.Add(val2);
            item4.SubItems.Add(val3);
            item2.Items.Add(item4);

            // The images are set after the buttons are already in the container. Nothing is on
            // screen yet, because the panel joins ribbonControl only at the end.
            val2.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeString(7, 1569611347, 5)), true, 'g', 0);
            val2.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('¿', 13, 387664412, 4)), true, 'g', 0);
            val3.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(13, 2, 1925662084, 8)), true, 'g', 0);
            val3.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96014317, 5, null)), true, 'g', 0);
            item.Panel.Controls.Add(item2);

            // The second bar holds three buttons in one container, wired in order to
            // OnSettingsClick, OnResetClick and OnOpenFolderClick.
            RibbonBar settingsBar = new RibbonBar();
            settingsBar.LicenseKey = RibbonNew.DecodeString(7, null, 3, 1391152090);
            settingsBar.Text = RibbonHelp.GetWelcomeText();
            settingsBar.ItemSpacing = 4;

            ItemContainer item5 = new ItemContainer();
            item5.ItemSpacing = 4;

            ButtonItem hintButton = new ButtonItem();
            hintButton.Text = RibbonHelp.GetHint();
            hintButton.ImagePosition = eImagePosition.Top;

            ButtonItem headerButton = new ButtonItem();
            headerButton.Text = RibbonHelp.GetHeader();
            headerButton.ImagePosition = eImagePosition.Top;

            ButtonItem messageButton = new ButtonItem();
            messageButton.Text = RibbonHelp.GetMessage();
            messageButton.ImagePosition = eImagePosition.Top;

            hintButton.Click += EventHandlers.Shared.OnSettingsClick;
            headerButton.Click += EventHandlers.Shared.OnResetClick;
            messageButton.Click += EventHandlers.Shared.OnOpenFolderClick;
            // Buttons are added to the container in the order hint, header, message, which is the
            // order they appear in the bar.
            item5.SubItems.Add(hintButton);
            item5.SubItems.Add(headerButton);
            item5.SubItems.Add(messageButton);
            settingsBar.Items.Add(item5);

            hintButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214040842, 'U', typeof(ActiveState), 0)), true, 'g', 0);
            hintButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmUIPreview.DecodeString(9, 12, 3, 1081818636)), true, 'g', 0);
            headerButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), SplashForm.DecodeString(15L, 'õ', 3, 727892097)), true, 'g', 0);
            headerButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), ctlWelcome.DecodeString(604961029, null, '\t', 3)), true, 'g', 0);
            messageButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(13, null, 4, 1391152994)), true, 'g', 0);
            messageButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214040887, '<', typeof(ThemeSelectorControl), 8)), true, 'g', 0);
            item.Panel.Controls.Add(settingsBar);

            // The third bar holds a single button; the bar's title and the button's text both come
            // from RibbonHelp.GetCaption.
            RibbonBar @object2 = new RibbonBar();
            @object2.LicenseKey = RibbonNew.DecodeString(6, null, 7, 1391152094);
            @object2.Text = RibbonHelp.GetCaption();
            @object2.ItemSpacing = 4;

            ItemContainer item6 = new ItemContainer();
            item6.ItemSpacing = 4;

            ButtonItem val4 = new ButtonItem();
            val4.Text = RibbonHelp.GetCaption();
            val4.ImagePosition = eImagePosition.Top;
            val4.Click += EventHandlers.Shared.OnAboutClick;
            item6.SubItems.Add(val4);
            @object2.Items.Add(item6);

            val4.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.frmCalcoliRapidi.DecodeString(3, 1569611374, 15)), true, 'g', 0);
            val4.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(baseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('\u0082', 14, 387664614, 4)), true, 'g', 0);

            // The bars enter the panel in creation order, so they appear in that order within the
            // tab.
            item.Panel.Controls.Add(@object2);
            // This is the last step: the panel goes into ribbonControl.Controls and the tab into
            // ribbonControl.Items, only after every bar, handler and image is in place.
            ribbonControl.Controls.Add(item.Panel);
            ribbonControl.Items.Add(item);
        }
	}
}
