/*
 * Builds one ribbon tab for the main form and attaches it to the form's ribbon control. A single
 * method creates the tab, its panel and one ribbon bar, then fills the bar with five item
 * containers of top-image buttons. Each button gets localized text, a normal and a hover image
 * loaded from paths under one base directory, and a click handler on this form or on a shared
 * handler object. Some buttons are enabled or shown only when the current user holds a given
 * permission. The tab is added to the ribbon control only at the very end, after all of its
 * content is in place.
 */
namespace App.Ribbon
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using calneVo;
    using DevComponents.DotNetBar;
    using Aphorisms = brameDor.Resources.Forms.Aphorisms;
    using ctlWeb = brameDor.Resources.UserControls.ctlWeb;
    using ctlWelcome = brameDor.Resources.UserControls.ctlWelcome;
    using frmAbout = brameDor.frmAbout;
    using frmCalcoliRapidi = brameDor.frmCalcoliRapidi;
    using frmDataLogin = brameDor.Resources.Forms.frmDataLogin;
    using FrmNotifyFeatureTriggerLevels = brameDor.Forms.FrmNotifyFeatureTriggerLevels;
    using frmUIPreview = brameDor.Resources.Forms.frmUIPreview;
    using RibbonChart = brameDor.Resources.Forms.Ribbon.RibbonChart;
    using RibbonIcebergPortfolio = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio;
    using RibbonIcebergStrategyCharts = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts;
    using RibbonIcebergStrategyGeneral = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral;
    using RibbonIcebergStrategyHedgingSettings = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings;
    using RibbonIcebergStrategySimpleGridAnalysis = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis;
    using RibbonIcebergStrategyVolatilityCone = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone;
    using RibbonNew = brameDor.Resources.Forms.Ribbon.RibbonNew;
    using RibbonNewsReader = brameDor.Resources.Forms.Ribbon.RibbonNewsReader;
    using RibbonOpen = brameDor.Resources.Forms.Ribbon.RibbonOpen;
    using RibbonOverSpreadScanner = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner;
    using RibbonOverSpreadWatchlist = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist;
    using RibbonTools = brameDor.Resources.Forms.Ribbon.RibbonTools;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Creates and registers a complete tab on every call, with no check for an existing one,
        /// so calling it twice would add a second copy of the tab. It reads from and writes to the
        /// form's ribbonControl, which must already exist.
        /// </summary>
        private void BuildRibbon10()
        {
            // Every image path below is built from this one base directory, so a wrong base breaks
            // all button images of the tab at once.
            string basePath = frmAbout.GetBaseDirectory<AppDomain>(frmDataLogin.GetCurrentAppDomain(46, 23), 505, 'ƒ');

            // The tab object is created first because the panel, the bar and finally the ribbon
            // control all hang off it.
            RibbonTabItem tab = new RibbonTabItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(tab, RibbonOpen.GetLocalizedText10(), 194, 137);
            ctlWeb.SetItemStyle<BaseItem>(tab, (eDotNetBarStyle)9, 665, 688);

            // The new tab is published to the shared holder before any of its content exists, so
            // code that reads the holder during the rest of this method sees a tab that is still
            // empty.
            ActiveTabHolder.CurrentTab = tab;
            // The panel is filled to its parent and attached to the tab here; the final steps
            // reach it again through tab.Panel, so they depend on this attachment.
            RibbonPanel panel = new RibbonPanel();
            ThemeSelectorControl.SetDock<Control>(panel, DockStyle.Fill, 249, '\u0082');
            frmCalcoliRapidi.SetTabPanel<RibbonPanel, RibbonTabItem>(tab, panel, 'l', 39);

            // All five button groups below are added to this single bar, and their order of
            // addition sets their order in the bar.
            RibbonBar bar = new RibbonBar();
            RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(bar, RibbonNew.DecodeString(0, null, 1, 1391152088), '͎', 'ͧ');
            frmAbout.SetControlText<Control, string>(bar, RibbonOpen.GetLocalizedText2(), 23, 'P');
            RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(bar, 4, 'ϡ', 920);

            // First group: a single button whose click handler lives on the shared handler object
            // rather than on this form.
            ItemContainer workspaceGroup = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(workspaceGroup, 4, 'ɸ', 'ȿ');
            ButtonItem workspaceButton = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(workspaceButton, RibbonOpen.GetLocalizedText13(), 71, 12);
            RibbonNew.SetImagePosition<ButtonItem>(workspaceButton, eImagePosition.Top, 732, '˧');

            // The delegate is created only when the shared slot is still null and is then cached
            // there, so later builds reuse the same delegate instance. If another part of the
            // program has already put a handler in that slot, that handler is attached instead.
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(workspaceButton, EventHandlers.OnSettingsHandler ?? (EventHandlers.OnSettingsHandler = new EventHandler(EventHandlers.Shared.OnLoadWorkspaceClick)), 406, 408);
            // Each image path is made from the base directory, a folder segment and a file name.
            // Path.Combine(base, dir, file) gives base\dir\file, unless a later part is rooted, in
            // which case the earlier parts are dropped.
            RibbonTools.SetButtonImage<ButtonItem, Image>(workspaceButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonNew.DecodeString(5, null, 7, 1391152378), 206, 'Õ'), true, 'Ό', 1003), 301, 'Ų');
            StrategyForm.SetHoverImage<ButtonItem, Image>(workspaceButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041620, 'Ä', typeof(FrmNotifyFeatureTriggerLevels), 8), 21, '\u000E'), true, '¤', 195), 551, 586);
            StrategyForm.SetHoverImage<ButtonItem, Image>(workspaceButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041627, '\u0004', typeof(ChartLoader2), 7), 930, 'ι'), true, 'Ρ', 966), 652, 737);
            // A button goes into its container's sub-items first, and the container then goes into
            // the bar, so the bar only ever receives fully built groups.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(workspaceGroup, 97, 'a'), workspaceButton, 'Č', 303);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(bar, 626, 568), workspaceGroup, ',', 15);

            // Second group: three buttons, each wired to its own handler on this form, and each
            // given a normal and a hover image.
            ItemContainer layoutGroup = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(layoutGroup, 4, '˧', 'ʠ');
            ButtonItem layoutButton = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(layoutButton, RibbonOpen.GetLocalizedText1(), 584, 515);
            RibbonNew.SetImagePosition<ButtonItem>(layoutButton, eImagePosition.Top, 212, 'ï');
            ButtonItem panelButton1 = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(panelButton1, RibbonOpen.GetLocalizedText7(), 369, 314);
            RibbonNew.SetImagePosition<ButtonItem>(panelButton1, eImagePosition.Top, 570, 'ȁ');
            ButtonItem panelButton2 = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(panelButton2, RibbonOpen.GetLocalizedText3(), 527, 580);
            RibbonNew.SetImagePosition<ButtonItem>(panelButton2, eImagePosition.Top, 112, 'K');

            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(layoutButton, new EventHandler(this.OnLayoutSelected), 719, 705);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(panelButton1, new EventHandler(this.OnPanelAction1), 88, 86);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(panelButton2, new EventHandler(this.OnPanelAction2), 852, 858);
            RibbonTools.SetButtonImage<ButtonItem, Image>(layoutButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96013812, 2, null), 164, '¿'), true, 'ɟ', 568), 330, 'ĕ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(layoutButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), DataFeedGridForm.DecryptString(24, 470644831, 6, '\u0003'), 382, 'ť'), true, 'B', 37), 734, 691);
            RibbonTools.SetButtonImage<ButtonItem, Image>(panelButton1, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmCalcoliRapidi.DecodeString(7, 1569610986, 20), 456, 'Ǔ'), true, 'ͦ', 769), 965, 'Κ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(panelButton1, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ThemeSelectorControl.ResolveText('\u0004', 27, 387664010, 6), 521, 'Ȓ'), true, '˲', 661), 970, 935);
            RibbonTools.SetButtonImage<ButtonItem, Image>(panelButton2, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(12, 5, 1925662695, 2), 665, 'ʂ'), true, 'á', 134), 918, 'ω');
            StrategyForm.SetHoverImage<ButtonItem, Image>(panelButton2, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96013571, 0, null), 268, 'ė'), true, 'Ǣ', 389), 738, 655);
            // The three buttons are added in the order layout, action 1, action 2, and that
            // sub-item order is the order in which they appear inside the group.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(layoutGroup, 367, 'ů'), layoutButton, 'Ƣ', 385);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(layoutGroup, 408, 'Ƙ'), panelButton1, 'ζ', 917);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(layoutGroup, 120, 'x'), panelButton2, 'U', 118);
            // This group is added to the bar after the workspace group, so it appears after it.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(bar, 462, 388), layoutGroup, 'ğ', 316);

            // Third group: two more buttons, built and wired in the same pattern as the group
            // before.
            ItemContainer panelGroup = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(panelGroup, 4, '͡', '̦');
            ButtonItem panelButton3 = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(panelButton3, RibbonOpen.GetLocalizedText12(), 624, 571);
            RibbonNew.SetImagePosition<ButtonItem>(panelButton3, eImagePosition.Top, 77, 'v');
            ButtonItem panelButton4 = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(panelButton4, RibbonOpen.GetLocalizedText9(), 568, 627);
            RibbonNew.SetImagePosition<ButtonItem>(panelButton4, eImagePosition.Top, 679, 'ʜ');

            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(panelButton3, new EventHandler(this.OnPanelAction3), 728, 726);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(panelButton4, new EventHandler(this.OnPanelAction4), 113, 127);
            RibbonTools.SetButtonImage<ButtonItem, Image>(panelButton3, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('\u008E', 6, 387664017, 3), 139, '\u0090'), true, '\n', 109), 470, 'Ɖ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(panelButton3, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(12, 10, 1925662599, 4), 867, '\u0378'), true, '¥', 194), 916, 1017);
            RibbonTools.SetButtonImage<ButtonItem, Image>(panelButton4, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), RibbonOverSpreadWatchlist.DecodeString(96013595, 3, null), 252, 'ç'), true, 'Þ', 185), 352, 'Ŀ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(panelButton4, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), DataFeedGridForm.DecryptString(26, 470644812, 5, '\u009E'), 348, 'Ň'), true, 'B', 37), 407, 506);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(panelGroup, 796, '̜'), panelButton3, 'φ', 997);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(panelGroup, 104, 'h'), panelButton4, 'Ǜ', 504);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(bar, 163, 233), panelGroup, '\u008A', 169);

            // Fourth group: one button whose state also depends on a user permission check made
            // through a helper.
            ItemContainer actionGroup = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(actionGroup, 4, 'Ũ', 'į');
            ButtonItem panelButton5 = new ButtonItem();
            RibbonIcebergPortfolio.SetText<string, BaseItem>(panelButton5, RibbonOpen.GetLocalizedText6(), 338, 281);
            RibbonNew.SetImagePosition<ButtonItem>(panelButton5, eImagePosition.Top, 655, 'ʴ');
            // The permission result is passed in while the tab is being built, so a change to the
            // user's rights afterwards does not update this button until the tab is built again.
            RibbonChart.ConfigureBaseItem<BaseItem>(panelButton5, RibbonIcebergStrategyVolatilityCone.HasUserPermission((UserPermissions)54, 449, 'ǭ'), 265, 'ĩ');
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(panelButton5, new EventHandler(this.OnPanelAction5), 433, 447);
            // From here on the DotNetBar properties are set directly instead of through helpers,
            // but the result is the same: a normal and a hover image from two folder segments
            // under the base directory.
            panelButton5.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), SplashForm.DecodeString(13L, '\\', 2, 727893546)), true, 'g', 0);
            panelButton5.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ctlWelcome.DecodeString(604962660, null, 'Ø', 5)), true, 'g', 0);
            // The container is added to the bar only after the button is complete, which keeps the
            // group order matching the workspace, layout, panel, action sequence.
            actionGroup.SubItems.Add(panelButton5);
            bar.Items.Add(actionGroup);

            // Fifth group: four buttons whose texts, images and permission gates are all set
            // directly.
            ItemContainer extraGroup = new ItemContainer { ItemSpacing = 4 };
            ButtonItem panelButton6 = new ButtonItem();
            panelButton6.Text = RibbonOpen.GetLocalizedText4();
            panelButton6.ImagePosition = eImagePosition.Top;
            ButtonItem panelButton7 = new ButtonItem();
            panelButton7.Text = RibbonOpen.GetLocalizedText5();
            panelButton7.ImagePosition = eImagePosition.Top;
            ButtonItem panelButton8 = new ButtonItem();
            panelButton8.Text = RibbonOpen.GetLocalizedText8();
            panelButton8.ImagePosition = eImagePosition.Top;
            ButtonItem licenseCheckButton = new ButtonItem();
            licenseCheckButton.Text = RibbonOpen.GetLocalizedText11();
            licenseCheckButton.ImagePosition = eImagePosition.Top;

            // Three of the buttons share the same permission value. Without it they still show but
            // cannot be clicked, because only Enabled is set.
            panelButton6.Enabled = UserInfo.HasPermission((UserPermissions)67);
            panelButton7.Enabled = UserInfo.HasPermission((UserPermissions)67);
            // This button is gated through Visible rather than Enabled and uses a different
            // permission, so a user without it does not see the button at all.
            panelButton8.Visible = UserInfo.HasPermission((UserPermissions)100);
            licenseCheckButton.Enabled = UserInfo.HasPermission((UserPermissions)67);

            // In this group panelButton7's images are loaded before panelButton6's. Load order has
            // no effect on layout, which follows the sub-item order below.
            panelButton7.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041649, '\u0080', typeof(AboutButtonItem.ExpiryDateConverter), 1)), true, 'g', 0);
            panelButton7.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), frmUIPreview.DecodeString(15, 7, 7, 1081818500)), true, 'g', 0);
            panelButton6.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(11L, '£', 3, 727893587)), false, 'g', 0);
            panelButton6.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonOverSpreadWatchlist.DecodeString(96013631, 8, null)), false, 'g', 0);
            panelButton8.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041723, '\u0017', typeof(ImageAssetHolder), 3)), false, 'g', 0);
            panelButton8.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), frmUIPreview.DecodeString(21, 0, 3, 1081818214)), false, 'g', 0);
            licenseCheckButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), frmUIPreview.DecodeString(7, 14, 0, 1081818137)), false, 'g', 0);
            licenseCheckButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), SplashForm.DecodeString(13L, 'j', 0, 727893653)), false, 'g', 0);

            // The order of addition sets the display order: panelButton7 comes first, then
            // panelButton6, panelButton8 and the license check. Reordering these lines moves the
            // buttons.
            extraGroup.SubItems.Add(panelButton7);
            extraGroup.SubItems.Add(panelButton6);
            extraGroup.SubItems.Add(panelButton8);
            extraGroup.SubItems.Add(licenseCheckButton);
            bar.Items.Add(extraGroup);

            // These handlers are attached after the buttons are placed in the bar. That is enough,
            // since no click can happen before the tab is shown. Each line adds one subscription,
            // so running it again would make a click fire the handler twice.
            panelButton6.Click += new EventHandler(this.OnPanelAction6);
            panelButton7.Click += new EventHandler(this.OnPanelAction7);
            panelButton8.Click += new EventHandler(this.OnPanelAction8);
            licenseCheckButton.Click += new EventHandler(this.OnLicenseCheckClick);

            // The bar goes into the panel that was attached to the tab earlier. If that attachment
            // had not happened, tab.Panel would have nothing to add the bar to.
            tab.Panel.Controls.Add(bar);
            // The panel must be added to the ribbon control's own controls so that it is hosted
            // and drawn there. Adding only the tab item would give a tab with no visible content.
            this.ribbonControl.Controls.Add(tab.Panel);
            // Adding the tab item is the last step, so the ribbon receives a tab that already has
            // its panel, bar, images and handlers.
            this.ribbonControl.Items.Add(tab);
        }
    }
}
