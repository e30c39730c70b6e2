/*
 * Builds one ribbon tab and attaches it to ribbonControl: a tab item with a fill-docked panel that
 * holds four ribbon bars. Each bar holds item containers whose buttons and dropdown entries get
 * text, top-placed images, hover images and click handlers. Every image path is rooted at one base
 * directory, read at the start of the method. The first two bars are set up through static helper
 * calls that take the target, a value and two trailing arguments; the last two set DotNetBar
 * properties directly. The tab and several buttons are also stored in RibbonButtonRegistry, and
 * the panel and tab reach ribbonControl only in the final two steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Builds the tab from the inside out. Items are created and configured, nested into
        /// containers, containers go into bars, bars go into the tab's panel, and the panel and tab
        /// go into ribbonControl. It returns nothing. Its effects are the objects it attaches to
        /// ribbonControl and the references it leaves in RibbonButtonRegistry. A second call would
        /// create a second tab and replace those registry entries with the new items.
        /// </summary>
        private void BuildRibbon8()
        {
            // basePath is computed once and then used as the first segment of every image path
            // below. A wrong base directory therefore sends every image load in this method to the
            // wrong place. The folder and file segments come from string-resolving helpers and are
            // combined under it.
            string basePath = brameDor.frmAbout.GetBaseDirectory<AppDomain>(frmDataLogin.GetCurrentAppDomain(660, 685), 102, '\r');

            // The tab item gets its caption and the OfficeMobile2014 style here. Its content area
            // is the RibbonPanel created next.
            RibbonTabItem tabItem = new RibbonTabItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(tabItem, RibbonIcebergPortfolio.GetRibbonText01(), 457, 386);
            ctlWeb.SetItemStyle<BaseItem>(tabItem, eDotNetBarStyle.OfficeMobile2014, 785, 824);
            // Keeps the tab in a static property so code outside this method can reach it. Because
            // the property is static, it holds whichever tab was built last.
            RibbonButtonRegistry.TabItem = tabItem;
            // All four bars are later added to this panel. It is passed to a docking helper with
            // DockStyle.Fill so it takes up the tab's content area.
            RibbonPanel ribbonPanel = new RibbonPanel();
            ThemeSelectorControl.SetDock<Control>(ribbonPanel, DockStyle.Fill, 502, 'ƍ');
            // The tab and the panel are passed together here. The later tabItem.Panel.Controls.Add
            // calls read tabItem.Panel, so it must be non-null by then or those calls throw
            // NullReferenceException.
            brameDor.frmCalcoliRapidi.SetPanel<RibbonPanel, RibbonTabItem>(tabItem, ribbonPanel, 'φ', 909);

            // First bar. It ends up holding four containers, built by the helper calls below, and
            // is added to the tab's panel only once its last container is in place.
            RibbonBar ribbonBar = new RibbonBar();
            RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(ribbonBar, RibbonNew.DecodeString(12, null, 6, 1391152095), 'Ƥ', 'ƍ');
            brameDor.frmAbout.SetControlText<Control, string>(ribbonBar, RibbonIcebergPortfolio.GetRibbonText02(), 81, '\u0016');
            RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(ribbonBar, 4, '®', 215);

            // Three containers, each with spacing 4, group the first bar's buttons. The first gets
            // the dropdown button and buttonItem1. The third gets buttonItem2, buttonItem3 and
            // buttonItem7. The second gets buttonItem4 to buttonItem6.
            ItemContainer itemContainer1 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(itemContainer1, 4, 'ɥ', 'Ȣ');
            ItemContainer itemContainer2 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(itemContainer2, 4, '£', 'ä');
            ItemContainer itemContainer3 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(itemContainer3, 4, '\u008B', 'Ì');

            // menuButton is a dropdown. AutoExpandOnClick is passed as true, and menuItem1 to
            // menuItem3 are later added to its sub items, so a click opens that list. Its caption
            // comes from GetRibbonText02, the same source as the bar's text.
            ButtonItem menuButton = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(menuButton, RibbonIcebergPortfolio.GetRibbonText02(), 739, 680);
            RibbonNew.SetImagePosition<ButtonItem>(menuButton, eImagePosition.Top, 915, 'Ψ');
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<ButtonItem>(menuButton, true, 'Ř', 'Ũ');

            // The three dropdown entries get text only, with no image position and no images. Each
            // receives its own click handler further down.
            ButtonItem menuItem1 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(menuItem1, RibbonIcebergPortfolio.GetRibbonText03(), 716, 647);
            ButtonItem menuItem2 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(menuItem2, RibbonIcebergPortfolio.GetRibbonText04(), 37, 110);
            ButtonItem menuItem3 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(menuItem3, RibbonIcebergPortfolio.GetRibbonText05(), 885, 830);

            // Seven top-image buttons for the first bar. buttonItem3 differs in how its caption is
            // built: it shows the result of GetCurrencySymbol instead of a ribbon text.
            ButtonItem buttonItem1 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem1, RibbonIcebergPortfolio.GetRibbonText06(), 799, 852);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem1, eImagePosition.Top, 943, 'Δ');
            ButtonItem buttonItem2 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem2, RibbonIcebergPortfolio.GetRibbonText07(), 482, 425);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem2, eImagePosition.Top, 161, '\u009A');
            ButtonItem buttonItem3 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem3, RibbonNew.GetCurrencySymbol(), 963, 904);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem3, eImagePosition.Top, 831, '\u0304');
            ButtonItem buttonItem4 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem4, RibbonIcebergPortfolio.GetRibbonText08(), 605, 534);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem4, eImagePosition.Top, 486, 'ǝ');
            ButtonItem buttonItem5 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem5, RibbonIcebergPortfolio.GetRibbonText09(), 538, 593);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem5, eImagePosition.Top, 470, 'ǭ');
            ButtonItem buttonItem6 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem6, RibbonIcebergPortfolio.GetRibbonText10(), 990, 917);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem6, eImagePosition.Top, 215, 'ì');
            ButtonItem buttonItem7 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem7, RibbonIcebergPortfolio.GetRibbonText11(), 677, 750);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem7, eImagePosition.Top, 45, '\u0016');

            // Display flags for three buttons depend on the current user. buttonItem5 and
            // buttonItem4 receive the result of IsAdminUser, and buttonItem6 receives whether the
            // user holds UserPermissions.News. Each check is evaluated once, here, when the ribbon
            // is built.
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(buttonItem5, RibbonIcebergStrategyVegaInOut.IsAdminUser(934, 904), 396, 500);
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(buttonItem4, RibbonIcebergStrategyVegaInOut.IsAdminUser(450, 492), 847, 823);
            brameDor.Resources.Forms.frmAbout.ApplyItemDisplayFlags<BaseItem>(buttonItem6, RibbonIcebergStrategyVolatilityCone.HasUserPermission(UserPermissions.News, 997, 'ω'), 581, 573);

            // Click wiring for the first bar, with one handler per item. menuButton gets no
            // handler; with AutoExpandOnClick set, its click opens its dropdown.
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(menuItem1, new EventHandler(ResetOptionView), 561, 575);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(menuItem2, new EventHandler(ShowCalculatorCount), 479, 465);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(menuItem3, new EventHandler(UpdatePortfolioStateB), 284, 274);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem1, new EventHandler(OpenPortfolioSettings), 507, 501);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem2, new EventHandler(ApplyDefaultLayout), 18, 28);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem3, new EventHandler(ProcessPortfolioF), 718, 704);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem4, new EventHandler(OpenHedgeSettingsWindow), 151, 153);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem5, new EventHandler(RefreshPortfolio), 709, 715);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem6, new EventHandler(ShowPortfolioNews), 751, 737);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem7, new EventHandler(ShowPortfolioQuickAlerts), 29, 19);

            // Nesting for the first bar. The dropdown entries go into menuButton first, then the
            // buttons go into their containers, and only then do the containers go into the bar.
            // The containers are passed to the bar in the order first, third, second, and
            // buttonItem7 goes into the third container after buttonItem3. The variable numbering
            // therefore does not match the arrangement.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(menuButton, 660, 'ʔ'), menuItem1, 'Ƽ', 415);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(menuButton, 559, 'ȯ'), menuItem2, 'ǥ', 454);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(menuButton, 605, 'ɝ'), menuItem3, 'Ȝ', 575);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer1, 124, '|'), menuButton, 'Ǻ', 473);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer1, 162, '¢'), buttonItem1, '˄', 743);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer3, 219, 'Û'), buttonItem2, 'ί', 908);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer3, 427, 'ƫ'), buttonItem3, 'Ο', 956);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer3, 56, '8'), buttonItem7, 'ς', 993);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer2, 959, 'ο'), buttonItem4, '\u008C', 175);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer2, 258, 'Ă'), buttonItem5, 'Ŗ', 373);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer2, 444, 'Ƽ'), buttonItem6, 'ș', 570);
            // The bar's item collection is fetched again for each add. Each container is added
            // only after its own buttons are in it.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar, 684, 742), itemContainer1, 'ǟ', 508);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar, 383, 309), itemContainer3, 'Ŏ', 365);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar, 715, 641), itemContainer2, 'Ϭ', 975);

            // Every button except the dropdown entries gets a normal image and a hover image. Each
            // is loaded from basePath plus a folder segment and a file segment, with true passed
            // to the loader for every image in this method. The normal and hover image of one
            // button are resolved with separate helper calls.
            RibbonTools.SetButtonImage<ButtonItem, Image>(menuButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonNew.DecodeString(3, null, 2, 1391152909), 102, '}'), true, 'Ť', 259), 619, 'ȴ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(menuButton, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041299, '\u0091', typeof(RibbonIcebergStrategyPlanning), 0), 906, 'Α'), true, 'ʛ', 764), 518, 619);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem1, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(16, 470645336, 6, '·'), 834, '\u0359'), true, 'Ɇ', 545), 700, 'ˣ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem1, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.frmCalcoliRapidi.DecodeString(5, 1569611489, 17), 219, 'À'), true, 'ǟ', 440), 364, 257);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem2, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('\u009A', 25, 387664747, 7), 276, 'ď'), true, 'Ζ', 1009), 684, '˳');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem2, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(16, 5, 1925662001, 5), 315, 'Ġ'), true, 'č', 362), 656, 765);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem3, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96014165, 6, null), 62, '%'), true, 'ĕ', 370), 445, 'Ǣ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem3, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), DataFeedGridForm.DecryptString(14, 470645374, 8, '5'), 65, 'Z'), true, '\u0366', 769), 12, 97);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem4, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.frmCalcoliRapidi.DecodeString(8, 1569611513, 14), 467, 'ǈ'), true, 'ǭ', 394), 599, 'Ȉ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem4, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ThemeSelectorControl.ResolveText('A', 19, 387664755, 3), 97, 'z'), true, 'ʲ', 725), 79, 34);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem5, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeString(1, 1569611428, 21), 180, '¯'), true, 'Ũ', 271), 922, 'υ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem5, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('¥', 13, 387664553, 6), 139, '\u0090'), true, 'ě', 380), 927, 1010);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem6, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), DataFeedGridForm.DecryptString(18, 470645346, 1, '¦'), 66, 'Y'), true, 'Į', 329), 178, 'í');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem6, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.frmCalcoliRapidi.DecodeString(6, 1569611536, 10), 959, 'Τ'), true, '!', 70), 534, 635);
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem7, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), ThemeSelectorControl.ResolveText('Ë', 8, 387664733, 7), 285, 'Ć'), true, 'ʙ', 766), 724, 'ʋ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem7, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(3, 22, 1925662431, 2), 909, 'Ζ'), true, '!', 70), 458, 423);

            // A fourth container for the first bar holds a second dropdown, buttonItem8, whose
            // four entries are built next.
            ItemContainer itemContainer4 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(itemContainer4, 4, '\u036C', '\u032B');
            ButtonItem buttonItem8 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem8, RibbonIcebergPortfolio.GetRibbonText12(), 454, 397);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem8, eImagePosition.Top, 78, 'u');
            // Like menuButton, buttonItem8 is passed true for AutoExpandOnClick, so a click opens
            // buttonItem9 to buttonItem12 instead of firing a handler of its own.
            brameDor.frmCalcoliRapidi.SetAutoExpandOnClick<ButtonItem>(buttonItem8, true, 'ʕ', 'ʥ');
            RibbonTools.SetButtonImage<ButtonItem, Image>(buttonItem8, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(2, 3, 1925662456, 0), 307, 'Ĩ'), true, 'ũ', 270), 558, 'ɱ');
            StrategyForm.SetHoverImage<ButtonItem, Image>(buttonItem8, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96014191, 6, null), 56, '#'), true, 'ɥ', 514), 606, 563);

            ButtonItem buttonItem9 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem9, RibbonIcebergPortfolio.GetRibbonText13(), 456, 387);
            ButtonItem buttonItem10 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem10, RibbonIcebergPortfolio.GetRibbonText14(), 369, 314);
            ButtonItem buttonItem11 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem11, RibbonIcebergPortfolio.GetRibbonText15(), 942, 997);
            // buttonItem11 is passed true for BeginGroup. In DotNetBar this makes the item display
            // a separator before itself, which splits buttonItem9 and buttonItem10 from
            // buttonItem11 and buttonItem12 in the dropdown.
            RibbonIcebergStrategyWhatIf.SetBeginGroup<BaseItem>(buttonItem11, true, 'ˡ', 734);
            ButtonItem buttonItem12 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem12, RibbonIcebergPortfolio.GetRibbonText16(), 844, 775);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(buttonItem8, 620, 'ɬ'), buttonItem9, '\u0010', 51);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(buttonItem8, 169, '©'), buttonItem10, 'Ǒ', 498);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(buttonItem8, 127, '\u007F'), buttonItem11, 'ɵ', 598);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(buttonItem8, 781, '\u030D'), buttonItem12, 'Æ', 229);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem9, new EventHandler(OpenPortfolioWorkspace), 46, 32);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem10, new EventHandler(ApplyPortfolioLayout), 467, 477);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem11, new EventHandler(ResetPortfolioView), 143, 129);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem12, new EventHandler(ShowPortfolioIcebergTrades), 290, 300);
            // buttonItem8 enters its container after its entries are in place. That container is
            // the last of the four added to the first bar.
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer4, 934, 'Φ'), buttonItem8, '\u0354', 887);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar, 72, 2), itemContainer4, 'ĸ', 283);
            // The first bar is added to the tab's panel only now, after all four containers are in
            // it. Here the panel is reached through helpers on the tab, while the later bars use
            // tabItem.Panel directly.
            ctlSidebarBacktest.GetControls<Control>(RibbonIcebergStrategySimpleGridAnalysis.GetPanel<RibbonTabItem>(tabItem, 'Ȳ', 635), 375, 323).Add(ribbonBar);

            // Second bar: one container with two top-image buttons, each with its own click
            // handler.
            RibbonBar ribbonBar2 = new RibbonBar();
            RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey<string, RibbonBar>(ribbonBar2, RibbonNew.DecodeString(0, null, 6, 1391152095), '¤', '\u008D');
            brameDor.frmAbout.SetControlText<Control, string>(ribbonBar2, RibbonIcebergPortfolio.GetRibbonText17(), 329, 'Ď');
            RibbonIcebergStrategyVolatilityCone.SetItemSpacing<RibbonBar>(ribbonBar2, 4, 'ď', 374);
            ItemContainer itemContainer5 = new ItemContainer();
            MainForm2.SetItemSpacing<ItemContainer>(itemContainer5, 4, 'Ϛ', 'Ν');
            ButtonItem buttonItem13 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem13, RibbonIcebergPortfolio.GetRibbonText18(), 522, 577);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem13, eImagePosition.Top, 989, 'Ϧ');
            ButtonItem buttonItem14 = new ButtonItem();
            RibbonIcebergPortfolio.SetItemText<string, BaseItem>(buttonItem14, RibbonIcebergPortfolio.GetRibbonText19(), 651, 704);
            RibbonNew.SetImagePosition<ButtonItem>(buttonItem14, eImagePosition.Top, 602, 'ɡ');
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem13, new EventHandler(ExportPortfolio), 343, 345);
            RibbonNewsReader.AddClickHandler<BaseItem, EventHandler>(buttonItem14, new EventHandler(ShowPortfolioSummary), 402, 412);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer5, 507, 'ǻ'), buttonItem13, '\u0380', 931);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(Aphorisms.GetSubItems<BaseItem>(itemContainer5, 833, '\u0341'), buttonItem14, 'ϵ', 982);
            RibbonOverSpreadScanner.AddRibbonItem<BaseItem, SubItemsCollection>(RibbonOverSpreadScanner.GetRibbonBarItems<RibbonBar>(ribbonBar2, 301, 359), itemContainer5, 'ˊ', 745);
            // From here on, images are assigned directly to Image and HoverImage. Apart from this
            // first one, the paths are built with Path.Combine. It throws ArgumentNullException if
            // a segment is null, and it drops the earlier segments if a later one is an absolute
            // path.
            buttonItem13.Image = BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041187, 'S', typeof(LanguageSettingsPanel), 6), 642, 'ʙ'), true, 'ʉ', 750);
            buttonItem13.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), frmUIPreview.DecodeString(29, 3, 6, 1081818718)), true, 'g', 0);
            buttonItem14.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), SplashForm.DecodeString(1L, 'E', 8, 727891994)), true, 'g', 0);
            buttonItem14.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), ctlWelcome.DecodeString(604961139, null, 's', 1)), true, 'g', 0);
            // This add and the ones for the remaining bars all read tabItem.Panel, which must be
            // non-null at this point.
            tabItem.Panel.Controls.Add(ribbonBar2);

            // Third bar, built with object initializers that set LicenseKey, Text and ItemSpacing
            // to 4 directly. It holds a single button wired to ShowAvailablePortfolioPlugins.
            RibbonBar ribbonBar3 = new RibbonBar()
            {
                LicenseKey = RibbonNew.DecodeString(12, null, 4, 1391152093),
                Text = RibbonIcebergPortfolio.GetRibbonText20(),
                ItemSpacing = 4
            };
            ItemContainer itemContainer6 = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem buttonItem15 = new ButtonItem();
            buttonItem15.Text = RibbonIcebergPortfolio.GetRibbonText21();
            buttonItem15.ImagePosition = eImagePosition.Top;
            buttonItem15.Click += new EventHandler(ShowAvailablePortfolioPlugins);
            itemContainer6.SubItems.Add(buttonItem15);
            ribbonBar3.Items.Add(itemContainer6);
            buttonItem15.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041116, '#', typeof(ChartMenuHandlers), 2)), true, 'g', 0);
            buttonItem15.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmUIPreview.DecodeString(30, 8, 2, 1081818740)), true, 'g', 0);
            tabItem.Panel.Controls.Add(ribbonBar3);

            // Fourth bar, with two containers. The first holds buttonItem16 (a dropdown filled by
            // the loop below), buttonItem17 (a dropdown with the week and day grouping entries)
            // and buttonItem18. The second holds the statistics button.
            RibbonBar ribbonBar4 = new RibbonBar()
            {
                LicenseKey = RibbonNew.DecodeString(10, null, 3, 1391152090),
                Text = RibbonIcebergPortfolio.GetRibbonText22(),
                ItemSpacing = 4
            };
            ItemContainer itemContainer7 = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem buttonItem16 = new ButtonItem();
            buttonItem16.Text = RibbonIcebergPortfolio.GetRibbonText23();
            buttonItem16.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick is set on buttonItem16 and buttonItem17 only, so a click on either
            // of them opens its sub items.
            buttonItem16.AutoExpandOnClick = true;
            ButtonItem buttonItem17 = new ButtonItem();
            buttonItem17.Text = RibbonIcebergPortfolio.GetRibbonText24();
            buttonItem17.ImagePosition = eImagePosition.Top;
            buttonItem17.AutoExpandOnClick = true;
            ButtonItem buttonItem18 = new ButtonItem();
            buttonItem18.Text = RibbonIcebergPortfolio.GetRibbonText25();
            buttonItem18.ImagePosition = eImagePosition.Top;
            ButtonItem buttonItem19 = new ButtonItem();
            buttonItem19.Text = RibbonIcebergPortfolio.GetRibbonText26();
            ButtonItem buttonItem20 = new ButtonItem();
            buttonItem20.Text = RibbonIcebergPortfolio.GetRibbonText27();
            // Only buttonItem18 and the two grouping entries get click handlers. buttonItem16 and
            // buttonItem17 get none in this method.
            buttonItem18.Click += new EventHandler(ShowPortfolioOrders);
            buttonItem19.Click += new EventHandler(GroupPortfolioByWeek);
            buttonItem20.Click += new EventHandler(GroupPortfolioByDay);
            // buttonItem19 is added before buttonItem20, so the GroupPortfolioByWeek entry comes
            // before the GroupPortfolioByDay entry in buttonItem17's list.
            buttonItem17.SubItems.Add(buttonItem19);
            buttonItem17.SubItems.Add(buttonItem20);
            itemContainer7.SubItems.Add(buttonItem16);
            itemContainer7.SubItems.Add(buttonItem17);
            itemContainer7.SubItems.Add(buttonItem18);
            ribbonBar4.Items.Add(itemContainer7);
            // Four buttons of this bar are exposed through static RibbonButtonRegistry properties:
            // the two dropdowns and the two grouping entries. buttonItem16 is stored before the
            // loop adds its sub items, and the registry refers to that same object, which then
            // receives them.
            RibbonButtonRegistry.PrimaryButton = buttonItem16;
            RibbonButtonRegistry.SecondaryButton = buttonItem17;
            RibbonButtonRegistry.LeftButton = buttonItem19;
            RibbonButtonRegistry.RightButton = buttonItem20;
            // Images for the fourth bar's top-level buttons. buttonItem19 and buttonItem20 get no
            // images.
            buttonItem16.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonOverSpreadWatchlist.DecodeString(96014117, 4, null)), true, 'g', 0);
            buttonItem16.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonNew.DecodeString(10, null, 0, 1391152944)), true, 'g', 0);
            buttonItem18.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyHedgingSettings.DecodeString(1214041142, '\u0085', typeof(RibbonIcebergVolatilityFinder), 0)), true, 'g', 0);
            buttonItem18.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), frmUIPreview.DecodeString(10, 8, 6, 1081819013)), true, 'g', 0);
            buttonItem17.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), SplashForm.DecodeString(4L, '(', 5, 727892031)), true, 'g', 0);
            buttonItem17.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ctlWelcome.DecodeString(604961088, null, 'I', 7)), true, 'g', 0);

            // Adds one entry to buttonItem16 for each value in the list, nine entries in the order
            // shown. For num = 15, the entry's context holds 15, its Tag is the boxed int 15, and
            // its text is the resolved format string formatted with "15" as its single argument.
            foreach (int num in new List<int>
            {
                1,
                2,
                5,
                10,
                15,
                20,
                30,
                50,
                100
            })
            {
                // A new context for each entry ties every click to that entry's own value.
                // OnPortfolioChanged is bound to this instance, so clicking the 15 entry runs a
                // handler whose context holds PortfolioColumn 15 and Owner set to this form.
                MenuItemContext context = new MenuItemContext();
                context.Owner = this;
                context.PortfolioColumn = num;
                ButtonItem columnItem = new ButtonItem();
                columnItem.Text = string.Format(ThemeSelectorControl.ResolveText('\u008E', 19, 387664702, 2), context.PortfolioColumn.ToString());
                // Tag holds the int boxed as object. Code reading it must unbox it to int exactly;
                // unboxing to another numeric type throws InvalidCastException.
                columnItem.Tag = context.PortfolioColumn;
                columnItem.Click += new EventHandler(context.OnPortfolioChanged);
                buttonItem16.SubItems.Add(columnItem);
            }

            // Second container of the fourth bar, holding only the statistics button. It is added
            // to ribbonBar4 after itemContainer7, so it follows that container in the bar's items.
            ItemContainer itemContainer8 = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem buttonItem21 = new ButtonItem();
            buttonItem21.Text = RibbonIcebergPortfolio.GetRibbonText28();
            buttonItem21.ImagePosition = eImagePosition.Top;
            itemContainer8.SubItems.Add(buttonItem21);
            ribbonBar4.Items.Add(itemContainer8);
            buttonItem21.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmUIPreview.DecodeString(13, 9, 6, 1081818798)), true, 'g', 0);
            buttonItem21.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), SplashForm.DecodeString(7L, '\\', 5, 727892306)), true, 'g', 0);
            buttonItem21.Click += new EventHandler(ShowPortfolioStatistics);
            // The fourth bar goes to the panel last, after the loop and the second container have
            // filled it.
            tabItem.Panel.Controls.Add(ribbonBar4);

            // These two steps attach the tab to ribbonControl: the panel joins the control's child
            // controls and the tab joins its items. They run last, so everything built above is
            // already in place when ribbonControl receives them.
            ribbonControl.Controls.Add(tabItem.Panel);
            ribbonControl.Items.Add(tabItem);
        }
    }
}
