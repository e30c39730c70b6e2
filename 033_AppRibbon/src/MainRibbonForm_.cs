/*
 * Builds a ribbon tab for the main form and attaches it to ribbonControl. BuildRibbon2 creates the
 * tab, its panel and one ribbon bar. The bar holds two item containers: one with settings,
 * accounts and save buttons, and one with a connect button. Each button gets a click handler and a
 * normal and hover image loaded from files under the application's base directory. The tab is
 * attached to ribbonControl only at the end, after the bar and its panel are complete.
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

namespace App.Ribbon {

    internal sealed partial class MainRibbonForm : RibbonForm {

        /// <summary>
        /// Every ribbon object is a local, so nothing but ChartPanel2.ScannerTab and ribbonControl
        /// keeps a reference to them after this returns.
        /// </summary>
        private void BuildRibbon2 () {
            string basePath;
            RibbonTabItem tab;
            RibbonPanel panel;
            RibbonBar bar;
            ItemContainer container;
            ButtonItem settingsButton, accountsButton, saveButton;
            ItemContainer connectContainer;
            ButtonItem connectButton;

            // Every image path below is combined from this directory, so the icons are looked up
            // relative to the install folder rather than the working directory.
            basePath = frmDataLogin.GetCurrentAppDomain(519, 574).BaseDirectory;
            tab = new RibbonTabItem();
            tab.Text = RibbonBroker.LookupString();
            ctlWeb.SetItemStyle<BaseItem>(tab, eDotNetBarStyle.StyleManagerControlled, 20, 61);

            // The tab is handed to ChartPanel2.ScannerTab before it is filled, so code reading it
            // there gets the same instance that is populated below.
            ChartPanel2.ScannerTab = tab;
            panel = new RibbonPanel();
            ThemeSelectorControl.SetDock<Control>(panel, DockStyle.Fill, 964, 'ο');
            // Linking the panel here lets the final steps reach it through tab.Panel instead of
            // the local.
            tab.Panel = panel;

            bar = new RibbonBar();
            RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(bar, RibbonNew.DecodeString(2, null, 1, 1391152088), 'ȸ', 'ȑ');
            brameDor.frmAbout.SetControlText<Control, string>(bar, RibbonBroker.LookupString(), 384, 'Ǉ');
            RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(bar, 4, 'Ę', 353);

            // Stacks the settings, accounts and save buttons as one group inside the bar, separate
            // from the connect group built later.
            container = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(container, 4, 'ʼ', '˻');

            settingsButton = new ButtonItem();
            settingsButton.Text = RibbonFile.ResourceStringA04();
            RibbonNew.SetImagePosition<ButtonItem>(settingsButton, eImagePosition.Top, 471, 'Ǭ');

            accountsButton = new ButtonItem();
            accountsButton.Text = RibbonTools.LocalizedText01;
            RibbonNew.SetImagePosition<ButtonItem>(accountsButton, eImagePosition.Top, 427, 'Ɛ');

            saveButton = new ButtonItem();
            saveButton.Text = RibbonFile.ResourceStringA05();
            RibbonNew.SetImagePosition<ButtonItem>(saveButton, eImagePosition.Top, 139, '°');

            // The settings and save clicks go to this form's own methods, while the accounts click
            // goes to a handler on EventHandlers.Shared.
            settingsButton.Click += new EventHandler(OnOpenSettingsClick);
            accountsButton.Click += new EventHandler(EventHandlers.Shared.ShowAccountsDetails);
            saveButton.Click += new EventHandler(OnSaveClick);

            // The three buttons are added in settings, accounts, save order, and only then is the
            // filled container added to the bar's items.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(container, 328, 'ň'), settingsButton, 'Ǒ', 498);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(container, 936, 'Ψ'), accountsButton, 'ǈ', 491);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(container, 18, '\u0012'), saveButton, 'Ǻ', 473);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(bar, 203, 129), container, 'ϋ', 1000);

            // Each button gets a normal and a hover image. Both paths have three parts: basePath,
            // a folder segment and a file name, each from its own lookup call.
            RibbonTools.SetButtonImage<ButtonItem, Image>(settingsButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), DataFeedGridForm.DecryptString(20, 470645691, 8, 'þ'), 975, 'ϔ'), true, '\u001B', 124), 814, 'ͱ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(settingsButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), frmCalcoliRapidi.DecodeString(0, 1569610213, 0), 976, 'ϋ'), true, 'Ȉ', 623), 240, 157);
            RibbonTools.SetButtonImage<ButtonItem, Image>(accountsButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ThemeSelectorControl.ResolveText('Á', 9, 387664507, 1), 782, '̕'), true, 'Å', 162), 629, 'Ȫ');
            accountsButton.HoverImage = BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(4, 2, 1925662146, 0), 260, 'ğ'), true, 'ņ', 289);
            // The save and connect images are built with Path.Combine directly, with the same
            // three parts as the lines above.
            saveButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96014247, 6, null)), true, 'g', 0);
            saveButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), DataFeedGridForm.DecryptString(3, 470645719, 1, '#')), true, 'g', 0);

            // The connect group uses the DotNetBar properties directly. It gets a spacing of 4 and
            // top image placement, and its click runs ConnectDataFeedAsync.
            connectContainer = new ItemContainer() {ItemSpacing = 4};
            connectButton = new ButtonItem();
            connectButton.Text = frmMain.LocalizedText42();
            connectButton.ImagePosition = eImagePosition.Top;
            connectButton.Click += new EventHandler(ConnectDataFeedAsync);
            connectContainer.SubItems.Add(connectButton);
            // Added after the first container, so the connect group sits after the settings,
            // accounts and save group in the bar.
            bar.Items.Add(connectContainer);
            connectButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), frmUIPreview.DecodeString(10, 8, 0, 1081817454)), true, 'g', 0);
            connectButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), SplashForm.DecodeString(2L, 'Ó', 7, 727892284)), true, 'g', 0);

            // The bar goes into the tab's panel and the panel into ribbonControl's controls before
            // the tab joins ribbonControl's items.
            tab.Panel.Controls.Add(bar);
            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }
    }
}
