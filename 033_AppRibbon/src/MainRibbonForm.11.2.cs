/*
 * Builds one ribbon tab in code, with its panel, four ribbon bars and eight buttons, and registers
 * it with the ribbon host. InitializeRibbon5 first resolves a base directory that every button
 * image is loaded from. It then creates the tab, stores it in ConversionSearchTabHelper.Ⴀ and
 * fills its panel bar by bar. Each button gets a caption, a normal image, a hover image and a
 * click handler on this form. The panel joins RibbonHost.ႷႥ's controls before the tab joins its
 * items, and both happen only after every image has loaded.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BitFactory.Logging;
using DevComponents.DotNetBar;
using System.IO;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor;
using mrousavy;
using brameDor.Properties;
using brameDor.DataManager;
using brameDor.Securities;
using brameDor.TradingRoom;
using System.IO.Compression;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Runs straight through with no branches. Any exception from resolving the directory or
        /// loading an image ends it early, leaving the tab out of the host's items even if it is
        /// already stored in ConversionSearchTabHelper.Ⴀ.
        /// </summary>
        private void InitializeRibbon5()
        {
            // The cast throws InvalidCastException if the call returns a non-string. A null result
            // passes the cast, and every Path.Combine below then throws ArgumentNullException.
            string temp_path = (string)WatchlistSettingsPanel.ႰႼ<AppDomain>(TextBuilder.ႠႤ('\u031E', 786), '\u0289', 739);

            RibbonTabItem ribbonTabItem21 = new RibbonTabItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႣႼ(),
                Style = eDotNetBarStyle.OfficeMobile2014
            };
            // Publishes the tab through a static member before its contents exist, so anything
            // reading it gets the same instance that is filled in below.
            ConversionSearchTabHelper.Ⴀ = ribbonTabItem21;

            // Fill docking makes the panel take the remaining client area of the control it is
            // later added to.
            RibbonPanel ribbonPanel8 = new RibbonPanel();
            ribbonPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            // Linking the panel here lets every later step reach it through ribbonTabItem21.Panel.
            ribbonTabItem21.Panel = ribbonPanel8;

            // Each of the four bars takes its LicenseKey from a call with different arguments and
            // uses the same item spacing as its containers.
            RibbonBar ribbonBar36 = new RibbonBar()
            {
                LicenseKey = frmStrategySettings.Ⴃ(11, 0, 182111302, null),
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႳ(),
                ItemSpacing = 4
            };
            // Containers group buttons inside a bar; this one holds the add and rename buttons.
            ItemContainer itemContainer107 = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem buttonItemAddTab = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႤ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem buttonItemRenameTab = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႭ(),
                ImagePosition = eImagePosition.Top
            };

            itemContainer107.SubItems.Add(buttonItemAddTab);
            itemContainer107.SubItems.Add(buttonItemRenameTab);

            // Each path joins the base directory with two computed segments; Path.Combine discards
            // earlier parts if a later segment is rooted. The true argument asks GDI+ to use
            // embedded color management. FromFile throws FileNotFoundException for a missing file
            // and OutOfMemoryException for an unreadable format, and keeps the file locked while
            // the Image exists.
            buttonItemAddTab.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(1, null, 826341458, 7L), ResourceLookup.ႷႥ('\u00D9', 144713210, null, 2)), true);
            buttonItemAddTab.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(2, null, 826341457, 15L), RibbonIcebergIVCompare.Ⴀ(0, 5, 2046529319, 15)), true);
            buttonItemRenameTab.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(5, null, 826341462, 14L), frmMain_it.DecodeString(1083113387, 4, 6)), true);
            buttonItemRenameTab.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(4, null, 826341463, 9L), frmUIPreview.Ⴍ(3, null, 1354106057)), true);
            // Handlers are attached only after both images load, so a failed load leaves neither
            // button wired.
            buttonItemAddTab.Click += this.AddConversionTab;
            buttonItemRenameTab.Click += this.RenameConversionTab;

            // The bar is filled before it is placed on the panel.
            ribbonBar36.Items.Add(itemContainer107);

            // Bars are added to the panel in creation order: 36, 37, 38, then 39.
            ribbonTabItem21.Panel.Controls.Add(ribbonBar36);

            // Unlike the other bars, this one holds two containers, giving four buttons under one
            // caption.
            RibbonBar ribbonBar37 = new RibbonBar()
            {
                LicenseKey = frmStrategySettings.Ⴃ(16, 1, 182111303, null),
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႰႭ(),
                ItemSpacing = 4
            };
            ItemContainer itemContainer108 = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem buttonItemWatchlist = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႣႭ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem buttonItemOverSpread = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႥ(),
                ImagePosition = eImagePosition.Top
            };

            // Same loading pattern as the first bar: base directory plus two computed segments,
            // with images set before handlers and container membership.
            buttonItemWatchlist.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(2, null, 826341457, 7L), frmMain_it.DecodeString(1083113031, 6, 2)), true);
            buttonItemWatchlist.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(3, null, 826341456, 0L), frmUIPreview.Ⴍ(1, null, 1354106086)), true);
            buttonItemOverSpread.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(4, null, 826341463, 7L), frmOptimizeParameter.Ⴃ(7, null, 826342371, 15L)), true);
            buttonItemOverSpread.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(7, null, 826341460, 13L), ResourceLookup.ႷႥ('K', 144713171, null, 3)), true);
            buttonItemWatchlist.Click += this.ApplyConversionWatchlist;
            buttonItemOverSpread.Click += this.ShowConversionOverSpread;
            itemContainer108.SubItems.Add(buttonItemWatchlist);
            itemContainer108.SubItems.Add(buttonItemOverSpread);

            ribbonBar37.Items.Add(itemContainer108);

            // A second container in the same bar keeps the two finder buttons grouped apart from
            // the watchlist and spread buttons.
            ItemContainer itemContainer109 = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem buttonItemStartFinder = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႰႷ(),
                ImagePosition = eImagePosition.Top
            };

            ButtonItem buttonItemRunFinder = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႷ(),
                ImagePosition = eImagePosition.Top
            };

            // Both finder buttons load their images before their handlers are attached, so either
            // load failing leaves both unwired.
            buttonItemStartFinder.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(0, null, 826341459, 7L), RibbonChart.Ⴃ(3, 1596270558, 7)), true);
            buttonItemStartFinder.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(4, null, 826341463, 12L), OrderConfirmationPanel.DecodeString(1955390092, 1, 1L, 0)), true);
            buttonItemRunFinder.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(2, null, 826341457, 8L), FeedConnection.DecodeString(307718243, null, 3)), true);
            buttonItemRunFinder.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(1, null, 826341458, 2L), frmStrategySettings.Ⴃ(23, 3, 182110580, null)), true);
            buttonItemStartFinder.Click += this.StartVolatilityFinder;
            buttonItemRunFinder.Click += this.RunVolatilityFinder;
            itemContainer109.SubItems.Add(buttonItemStartFinder);
            itemContainer109.SubItems.Add(buttonItemRunFinder);

            ribbonBar37.Items.Add(itemContainer109);

            ribbonTabItem21.Panel.Controls.Add(ribbonBar37);

            // Holds a single button in its own container.
            RibbonBar ribbonBar38 = new RibbonBar()
            {
                LicenseKey = frmStrategySettings.Ⴃ(21, 0, 182111302, null),
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႰ(),
                ItemSpacing = 4
            };

            ItemContainer itemContainer110 = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem buttonItemSendToMain = new ButtonItem()
            {
                Text = RibbonIcebergSearchSpecificStrategyConversion.ႭႼ(),
                ImagePosition = eImagePosition.Top
            };

            buttonItemSendToMain.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(2, null, 826341457, 4L), FeedConnection.DecodeString(307718273, null, 5)), true);
            buttonItemSendToMain.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(0, null, 826341459, 12L), frmUIPreview.Ⴍ(1, null, 1354105895)), true);
            // The button is wired before it joins the container, an order the other bars do not
            // share.
            buttonItemSendToMain.Click += this.SendConversionToMain;
            itemContainer110.SubItems.Add(buttonItemSendToMain);

            ribbonBar38.Items.Add(itemContainer110);

            ribbonTabItem21.Panel.Controls.Add(ribbonBar38);

            // Its caption comes from RibbonIcebergStrategyFinderResults, while the other three
            // bars take theirs from RibbonIcebergSearchSpecificStrategyConversion.
            RibbonBar ribbonBar39 = new RibbonBar()
            {
                LicenseKey = frmStrategySettings.Ⴃ(20, 1, 182111303, null),
                Text = RibbonIcebergStrategyFinderResults.ႭႷ(),
                ItemSpacing = 4
            };

            ItemContainer itemContainer111 = new ItemContainer()
            {
                ItemSpacing = 4
            };

            ButtonItem buttonItemApplyFilters = new ButtonItem()
            {
                Text = RibbonIcebergStrategyFinderResults.ႠႼ(),
                ImagePosition = eImagePosition.Top
            };

            // The button joins the container before its images are set. The properties below are
            // set on the same instance the container already holds.
            itemContainer111.SubItems.Add(buttonItemApplyFilters);
            buttonItemApplyFilters.Image = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(6, null, 826341461, 7L), FeedConnection.DecodeString(307718210, null, 2)), true);
            buttonItemApplyFilters.HoverImage = Image.FromFile(Path.Combine(temp_path, frmOptimizeParameter.Ⴃ(3, null, 826341456, 3L), frmStrategySettings.Ⴃ(19, 6, 182110478, null)), true);

            ribbonBar39.Items.Add(itemContainer111);
            // The handler is attached last. An image load failure above leaves this button with no
            // handler.
            buttonItemApplyFilters.Click += this.ApplyConversionFilters;

            ribbonTabItem21.Panel.Controls.Add(ribbonBar39);
            // The panel is added to the host's controls before the tab is added to its items.
            RibbonHost.ႷႥ.Controls.Add(ribbonTabItem21.Panel);

            // Adding the tab to the items is the final step, so it appears in the host only after
            // all eight buttons are built and wired.
            RibbonHost.ႷႥ.Items.Add(ribbonTabItem21);
        }
    }
}
