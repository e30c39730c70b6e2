/*
 * Builds one ribbon tab and registers it with the ribbon control: a tab item, a panel for it, and
 * four ribbon bars, three of which are added to tab.Panel.Controls directly. The first bar is
 * assembled almost entirely through helper calls, with buttons grouped into item containers and
 * each button given a text, an image position, a click handler and two images read from files
 * under a shared base path. The other three bars use the DotNetBar API directly, and their
 * visibility follows the current user's permissions or admin flag. References to the tab, the
 * connection bar and its container, and two broker buttons are stored on LayoutPanel as they are
 * built. The tab's panel and the tab itself join RibbonControl2 only at the very end, after every
 * bar is in place.
 */
using System;
using System.IO;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Each call creates a fresh tab, fresh bars and fresh buttons and adds them
        /// unconditionally, so calling it a second time adds a second tab. There is no try/catch:
        /// any exception thrown before the last two lines, such as a missing image file, leaves the
        /// tab out of RibbonControl2 while the references already stored on LayoutPanel remain set.
        /// </summary>
        private void BuildRibbon4()
        {
            // The helper's result is cast through object to string, so a non-string result throws
            // InvalidCastException here while a null passes the cast. basePath is the first
            // segment of every image path built below, on the first bar through helpers and on the
            // broker and workspace bars through Path.Combine.
            var basePath = (string)(object)OrderConfirmationOptions.Ⴗ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႷ(695, 'ʺ'), 844, 854);

            // The tab is created first because the panel, LayoutPanel and every later bar are
            // attached to it.
            var tab = new RibbonTabItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(tab, brameDor.Resources.Forms.Ribbon.RibbonTools.ႥႰႭ(), 359, 264);
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႨႷ<BaseItem>(tab, (eDotNetBarStyle)9, 171, 'ò');

            // DockStyle.Fill is passed along with the panel; it is the WinForms value that makes a
            // control fill its parent's client area.
            var panel = new RibbonPanel();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 'ϫ', 945);
            // The panel and the tab are passed together to a helper before any bar exists; the
            // later tab.Panel.Controls.Add calls read the panel back through the tab's Panel
            // property.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႳႠ<RibbonPanel, RibbonTabItem>(tab, panel, 7, '\u000B');
            // Only a reference is stored, so every bar added to the tab later in this method is
            // also reachable through LayoutPanel.ConnectionTab.
            LayoutPanel.ConnectionTab = tab;

            // mainBar collects the five button groups built below and is added to the tab only
            // once all of them are filled.
            var mainBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(mainBar, ResourceLookup.Ⴐ(7, typeof(MainRibbonForm.ChartTabPanel), 4, 1178898568), 408, 506);
            brameDor.MainWindowWorkspace.Ⴅ<System.Windows.Forms.Control, string>(mainBar, brameDor.Resources.Forms.Ribbon.RibbonTools.ႥႰႭ(), 'ω', 'Ε');
            // The spacing value 4 here matches the ItemSpacing that the connection, broker and
            // workspace bars and their containers set directly further down.
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(mainBar, 4, '̗', 845);

            // Quick calculator
            var calculatorContainer = new ItemContainer();
            // Every container on mainBar receives the same value 4 as its first argument, the same
            // figure used as spacing everywhere else in this method.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(calculatorContainer, 4, 328, 356);
            var quickCalculatorButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(quickCalculatorButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႷႣ(), 938, 965);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(quickCalculatorButton, eImagePosition.Top, 474, 490);
            // The null-coalescing assignment creates the OnQuickCalculatorClick delegate only on
            // the first run and keeps it in the static OnSmileClick field; later runs reuse that
            // same delegate instance instead of allocating a new one. The cached fields in this
            // method are named differently from the handlers they hold, so go by the handler named
            // inside new EventHandler.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(quickCalculatorButton, ClickHandlers.OnSmileClick ?? (ClickHandlers.OnSmileClick = new EventHandler(ClickHandlers.Instance.OnQuickCalculatorClick)), 635, 'Ȫ');
            // The inner helper receives the container and the outer one receives its result plus
            // the button, a pattern that repeats for every button and container on mainBar.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(calculatorContainer, 793, 805), quickCalculatorButton, ']', 36);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(mainBar, 83, '\u0006'), calculatorContainer, 'Ȟ', 615);
            // Each mainBar button gets two images through two different helpers, each read from a
            // path made of basePath and two further segments, with true passed alongside. The
            // broker and workspace buttons further down do the same by assigning Image and
            // HoverImage directly.
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(quickCalculatorButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u001B', 869900178, 2), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563702, null, 4), 382, 'š'), true, '{', 16), 342, 'ŝ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(quickCalculatorButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('k', 869900179, 3), brameDor.Resources.Forms.frmMain.Ⴍ('\'', 869898223, 5), 800, '̿'), true, '\t', 98), 1002, 925);

            // Layout reload and help
            var layoutContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(layoutContainer, 4, 504, 468);
            var reloadLayoutButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(reloadLayoutButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႷ(), 658, 765);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(reloadLayoutButton, eImagePosition.Top, 892, 844);
            var helpButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(helpButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႤ(), 427, 452);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(helpButton, eImagePosition.Top, 55, 7);
            // Unlike the cached handlers, ReloadLayoutCommand is wrapped in a new delegate on
            // every call and is bound to this form instance rather than to ClickHandlers.Instance.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(reloadLayoutButton, new EventHandler(ReloadLayoutCommand), 770, '͓');
            // The help button's handler is cached in OnSpreadClick in the same way as the quick
            // calculator's.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(helpButton, ClickHandlers.OnSpreadClick ?? (ClickHandlers.OnSpreadClick = new EventHandler(ClickHandlers.Instance.OnOpenHelpLinkClick)), 904, 'ϙ');
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(layoutContainer, 698, 646), reloadLayoutButton, 'Ɵ', 486);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(layoutContainer, 155, 167), helpButton, 'Έ', 1009);
            // The layout container is paired with mainBar only after both of its buttons have been
            // paired with it.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(mainBar, 712, 'ʝ'), layoutContainer, 'ʫ', 722);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(reloadLayoutButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('·', 869900183, 7), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014667, null, 7, 9), 219, 'Ä'), true, 'ɢ', 521), 234, 'á');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(reloadLayoutButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u00AD', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563674, null, 4), 945, 'ή'), true, 'Y', 50), 457, 446);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(helpButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('q', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('L', 869898206, 5), 129, '\u009E'), true, '9', 82), 57, '2');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(helpButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('é', 869900182, 6), brameDor.Resources.Forms.frmMainImages.ႰႰ(0, 1137878492, null), 886, 'ͩ'), true, '̹', 850), 408, 495);

            // Reload and reset
            var resetContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(resetContainer, 4, 878, 834);
            var reloadButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(reloadButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႷႤ(), 772, 875);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(reloadButton, eImagePosition.Top, 606, 622);
            var resetButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(resetButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႥႰႣ(), 665, 758);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(resetButton, eImagePosition.Top, 600, 616);
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(reloadButton, ClickHandlers.OnCointegrationClick ?? (ClickHandlers.OnCointegrationClick = new EventHandler(ClickHandlers.Instance.OnReloadClick2)), 512, 'ɑ');
            // ResetRibbonState, like ReloadLayoutCommand, is a fresh delegate to a method of this
            // form and is not cached.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(resetButton, new EventHandler(ResetRibbonState), 647, '˖');
            // Both reset-group buttons pass the constant false to the same helper that the tools
            // buttons later call with permission-derived flags.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(reloadButton, false, 'ɺ', 599);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(resetButton, false, 'Δ', 953);
            // reloadButton is paired with resetContainer before resetButton, so the pairing order
            // here is the order in which the two reach the container.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(resetContainer, 943, 915), reloadButton, 'ɠ', 537);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(resetContainer, 83, 111), resetButton, 'ɟ', 550);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(mainBar, 353, 'Ĵ'), resetContainer, 'u', 12);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(reloadButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Ñ', 869900177, 1), brameDor.Resources.Forms.frmMain.Ⴍ('â', 869898180, 1), 884, 'ͫ'), true, 'ʵ', 734), 522, 'ȁ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(reloadButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0095', 869900178, 2), brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137878510, null), 306, 'ĭ'), true, 'ˊ', 673), 43, 92);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(resetButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('(', 869900177, 1), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.ClearBarsRunner), 2043845384, 4), 433, 'Ʈ'), true, '̜', 887), 21, '\u001E');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(resetButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0018', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493964423, 0, '\u0094'), 147, '\u008C'), true, '4', 95), 340, 291);

            // Volatility calculator
            var volatilityContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(volatilityContainer, 4, 334, 354);
            var volatilityButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(volatilityButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႥႰႥ(), 993, 910);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(volatilityButton, eImagePosition.Top, 842, 890);
            // The permission value 67 checked here for the volatility button is the same value
            // that connectionBar's visibility tests below.
            brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႤ<BaseItem>(volatilityButton, brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ((calneVo.UserPermissions)67, 388, 'ƛ'), 851, '̛');
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(volatilityContainer, 21, 41), volatilityButton, 'μ', 965);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(mainBar, 244, '¡'), volatilityContainer, 'O', 54);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(volatilityButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('#', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560087, null, 4), 378, 'ť'), true, 'Ά', 1005), 839, '͌');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(volatilityButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('u', 869900181, 5), brameDor.Resources.Forms.frmMain.Ⴍ('b', 869898406, 1), 597, 'Ɋ'), true, 'Ú', 177), 6, 113);
            // The volatility button's handler is attached last in its group, after its images are
            // set, whereas the other groups attach handlers before their images; the order of
            // these helper calls is the only difference.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(volatilityButton, ClickHandlers.OnPairsClick ?? (ClickHandlers.OnPairsClick = new EventHandler(ClickHandlers.Instance.OnVolatilityCalculatorClick2)), 672, '˱');

            // Tools
            var toolsContainer = new ItemContainer();
            // toolsContainer holds four buttons, the most of any container on mainBar.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(toolsContainer, 4, 356, 328);
            var expertButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(expertButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႷႨ(), 937, 966);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(expertButton, eImagePosition.Top, 123, 75);
            var overSpreadButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(overSpreadButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႣ(), 337, 318);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(overSpreadButton, eImagePosition.Top, 721, 737);
            var staticCommandButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(staticCommandButton, brameDor.Resources.Forms.Ribbon.RibbonTools.ႷႭ(), 329, 294);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(staticCommandButton, eImagePosition.Top, 269, 317);
            // The expert button receives the result of a separate helper call rather than a
            // permission check, passed to the same flag helper that the reset buttons call with
            // false.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(expertButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႥ('ı', 372), 'Ȃ', 559);
            // Permission value 82 is checked here for the over-spread button and again for the
            // static command button two lines below; each check is a separate call.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(overSpreadButton, brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ((calneVo.UserPermissions)82, 604, 'Ƀ'), '\u009D', 176);
            // The || short-circuits: when UpdateChecker.IsRevisionOdd() returns true, the
            // permission check for value 82 is not evaluated and true is passed.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(staticCommandButton, UpdateChecker.IsRevisionOdd() || brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ((calneVo.UserPermissions)82, 397, 'ƒ'), 'Ƽ', 401);
            // Three more handlers are cached in static fields on first use: OnExpertGeneratorClick
            // in OnAlertsClick, OnOverSpreadWatchlistClick in OnNewsClick and OnStaticCommandClick
            // in OnCalendarClick.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(expertButton, ClickHandlers.OnAlertsClick ?? (ClickHandlers.OnAlertsClick = new EventHandler(ClickHandlers.Instance.OnExpertGeneratorClick)), 988, '\u038D');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(overSpreadButton, ClickHandlers.OnNewsClick ?? (ClickHandlers.OnNewsClick = new EventHandler(ClickHandlers.Instance.OnOverSpreadWatchlistClick)), 536, 'ɉ');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(staticCommandButton, ClickHandlers.OnCalendarClick ?? (ClickHandlers.OnCalendarClick = new EventHandler(ClickHandlers.Instance.OnStaticCommandClick)), 596, 'ȅ');
            // Unlike the other groups, toolsContainer is paired with mainBar before any button is
            // paired with it.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(mainBar, 504, 'ƭ'), toolsContainer, 'Į', 343);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(expertButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('¤', 869900182, 6), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265563667, null, 2), 372, 'ū'), true, 'ȝ', 630), 110, 'e');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(expertButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Õ', 869900179, 3), brameDor.Resources.Forms.frmMain.Ⴍ('\u008F', 869897779, 2), 503, 'Ǩ'), true, '̯', 836), 49, 70);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(overSpreadButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u001E', 869900178, 2), brameDor.Resources.Forms.frmMain.Ⴍ('\u008F', 869898865, 7), 675, 'ʼ'), true, '\u0007', 108), 37, '.');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(overSpreadButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0006', 869900177, 1), brameDor.Resources.Forms.frmMainImages.ႰႰ(2, 1137878601, null), 505, 'Ǧ'), true, 'ʛ', 752), 693, 706);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(staticCommandButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0083', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(2, 1, 1871524544), 733, '˂'), true, 'ƛ', 496), 1003, 'Ϡ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(staticCommandButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('»', 869900180, 4), PowerSavingsPanel.DecodeString(25443329, 4, 1, 5), 703, 'ʠ'), true, 'Ʌ', 558), 27, 108);
            // toolsContainer receives its buttons in this call order: expert, over-spread,
            // over-spread alt, then static command, even though static command was created before
            // the alt button.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(toolsContainer, 36, 24), expertButton, '̎', 887);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(toolsContainer, 622, 594), overSpreadButton, '\u0019', 96);

            // The alternate over-spread button is built after the container has already been
            // paired with mainBar and is configured in one block before it is paired.
            var overSpreadAltButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(overSpreadAltButton, brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.CrosshairToggleHandler2), 2043845542, 3), 724, 699);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(overSpreadAltButton, eImagePosition.Top, 470, 486);
            // Permission value 87 decides the flag for this button, again through the same flag
            // helper used on the other tools buttons.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႳ<BaseItem>(overSpreadAltButton, brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ((calneVo.UserPermissions)87, 883, 'ͬ'), 'ú', 215);
            // OnOverSpreadWatchlistAltClick is cached in OnPortfolioClick.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(overSpreadAltButton, ClickHandlers.OnPortfolioClick ?? (ClickHandlers.OnPortfolioClick = new EventHandler(ClickHandlers.Instance.OnOverSpreadWatchlistAltClick)), 809, '\u0378');
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, System.Drawing.Image>(overSpreadAltButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\t', 869900180, 4), brameDor.Resources.Forms.frmMain.Ⴍ('m', 869898868, 2), 553, 'ȶ'), true, '̈', 867), 194, 'É');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, System.Drawing.Image>(overSpreadAltButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0004', 869900182, 6), brameDor.Resources.Forms.frmMainImages.ႰႰ(4, 1137878607, null), 816, '̯'), true, 'ƌ', 487), 313, 334);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(toolsContainer, 283, 295), overSpreadAltButton, '̽', 836);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(toolsContainer, 455, 507), staticCommandButton, 'ʃ', 762);
            // mainBar is added to the collection returned for the tab only here, after all five of
            // its containers have been built and paired with it. It is therefore the first of the
            // four bars to reach the tab.
            ResourceLookup.ႥႳ<System.Windows.Forms.Control>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.ႤႥ<RibbonTabItem>(tab, 848, 777), 100, 77).Add(mainBar);

            // Connection
            var connectionBar = new RibbonBar();
            // From here on most properties are set directly on the DotNetBar objects rather than
            // through helpers, although texts and keys still come from lookup calls.
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(connectionBar, ResourceLookup.Ⴐ(13, typeof(MainRibbonForm.StatusPanel), 7, 1178898571), 53, 87);
            brameDor.MainWindowWorkspace.Ⴅ<System.Windows.Forms.Control, string>(connectionBar, brameDor.Resources.Forms.Ribbon.RibbonTools.ႼႰ(), 'ʭ', '˱');
            connectionBar.ItemSpacing = 4;
            // The connection bar is stored on LayoutPanel before its visibility is decided, so its
            // Visible value can be changed through that reference later.
            LayoutPanel.ConnectionBar = connectionBar;
            // The bar is shown only if the user holds both permission 67 and permission 75; the &&
            // stops early, so 75 is not checked when 67 is missing.
            connectionBar.Visible = calneVo.UserInfo.HasPermission((calneVo.UserPermissions)67) && calneVo.UserInfo.HasPermission((calneVo.UserPermissions)75);
            // The connection container is left empty here; it is only added to the bar and stored
            // as LayoutPanel.ConnectionContainer.
            var connectionContainer = new ItemContainer { ItemSpacing = 4 };
            connectionBar.Items.Add(connectionContainer);
            LayoutPanel.ConnectionContainer = connectionContainer;
            // Bars added through tab.Panel.Controls go onto the same panel that was paired with
            // the tab at the start.
            tab.Panel.Controls.Add(connectionBar);

            // Brokers
            var brokerBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(9, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts), 4, 1178898568),
                Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႷႰ(),
                ItemSpacing = 4
            };
            // The broker bar is visible only to admin users, and the workspace bar below uses the
            // same rule.
            brokerBar.Visible = calneVo.UserInfo.Admin;
            var brokerContainer = new ItemContainer { ItemSpacing = 4 };
            brokerBar.Items.Add(brokerContainer);

            var interactiveBrokersButton = new ButtonItem();
            interactiveBrokersButton.Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႷႷ();
            interactiveBrokersButton.ImagePosition = eImagePosition.Top;
            // The button starts disabled; nothing in this method enables it, and its reference is
            // kept in LayoutPanel.ConnectButton.
            interactiveBrokersButton.Enabled = false;
            brokerContainer.SubItems.Add(interactiveBrokersButton);
            LayoutPanel.ConnectButton = interactiveBrokersButton;
            // Here Click is subscribed directly with +=, and the handler is cached in
            // OnAccountClick on first use.
            interactiveBrokersButton.Click += ClickHandlers.OnAccountClick ?? (ClickHandlers.OnAccountClick = new EventHandler(ClickHandlers.Instance.OnInteractiveBrokersAction));
            // Image.FromFile reads the file at once and throws FileNotFoundException if it is
            // missing or OutOfMemoryException if the format is not valid; the true argument asks
            // it to apply the file's embedded color management. Path.Combine discards basePath if
            // a later segment is rooted.
            interactiveBrokersButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Z', 869900182, 6), ResourceLookup.Ⴐ(13, typeof(MainRibbonForm.ChainViewDialogMarker), 5, 1178899797)), true);
            // The hover image is read from a second path in the same way; GDI+ keeps each file
            // locked for as long as its Image object is alive.
            interactiveBrokersButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('6', 869900182, 6), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844013578, null, 8, 0)), true);

            var saxoBankButton = new ButtonItem();
            saxoBankButton.Text = brameDor.Resources.Forms.frmMainImages.ႰႰ(2, 1137878526, null);
            saxoBankButton.ImagePosition = eImagePosition.Top;
            // Like the first broker button, this one starts disabled, and its reference is kept in
            // LayoutPanel.DisconnectButton.
            saxoBankButton.Enabled = false;
            brokerContainer.SubItems.Add(saxoBankButton);
            LayoutPanel.DisconnectButton = saxoBankButton;
            // OnSaxoBankAction is cached in OnTradesClick and subscribed directly.
            saxoBankButton.Click += ClickHandlers.OnTradesClick ?? (ClickHandlers.OnTradesClick = new EventHandler(ClickHandlers.Instance.OnSaxoBankAction));
            saxoBankButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u00A0', 869900182, 6), PowerSavingsPanel.DecodeString(25443993, 9, 15, 3)), true);
            saxoBankButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Ô', 869900179, 3), brameDor.Resources.Forms.frmMainImages.Ⴍ(4, 8, 323202325, 28)), true);
            // The broker bar is added to the panel even when it is hidden, so changing its Visible
            // value later is enough to show it.
            tab.Panel.Controls.Add(brokerBar);

            // Workspace
            var workspaceBar = new RibbonBar
            {
                LicenseKey = ResourceLookup.Ⴐ(5, typeof(MainRibbonForm.AccountTabNameKey), 7, 1178898571),
                Text = brameDor.Resources.Forms.frmMain.Ⴍ('Ý', 869897757, 2),
                ItemSpacing = 4
            };
            // The workspace bar follows the same admin-only visibility as the broker bar.
            workspaceBar.Visible = calneVo.UserInfo.Admin;
            var workspaceContainer = new ItemContainer { ItemSpacing = 4 };
            workspaceBar.Items.Add(workspaceContainer);

            var chartsMenuButton = new ButtonItem();
            chartsMenuButton.Text = brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014685, null, 3, 12);
            chartsMenuButton.ImagePosition = eImagePosition.Top;
            // AutoExpandOnClick makes a click on the button open the popup with its sub items
            // instead of raising a command of its own, and this button is given no click handler.
            chartsMenuButton.AutoExpandOnClick = true;
            workspaceContainer.SubItems.Add(chartsMenuButton);

            var singleAssetChartItem = new ButtonItem();
            singleAssetChartItem.Text = PowerSavingsPanel.DecodeString(25443583, 4, 3, 0);
            // The two chart entries place their image on the left, the usual layout for items in a
            // drop-down menu.
            singleAssetChartItem.ImagePosition = eImagePosition.Left;
            var multiAssetChartItem = new ButtonItem();
            multiAssetChartItem.Text = ResourceLookup.Ⴐ(13, typeof(LanguageSelectorControl), 1, 1178900581);
            multiAssetChartItem.ImagePosition = eImagePosition.Left;
            var refreshItem = new ButtonItem();
            refreshItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(10, 3, 1871524454);
            refreshItem.ImagePosition = eImagePosition.Left;
            // BeginGroup draws a separator above refreshItem, setting it apart from the two chart
            // entries.
            refreshItem.BeginGroup = true;
            // The three entries are added in the order they appear in the popup: single asset,
            // multi asset, then refresh.
            chartsMenuButton.SubItems.Add(singleAssetChartItem);
            chartsMenuButton.SubItems.Add(multiAssetChartItem);
            chartsMenuButton.SubItems.Add(refreshItem);
            // All three menu entries use fresh delegates to methods of this form instead of cached
            // handlers.
            singleAssetChartItem.Click += new EventHandler(ShowSingleAssetChartDialog);
            multiAssetChartItem.Click += new EventHandler(ShowMultiAssetChartDialog);
            refreshItem.Click += new EventHandler(RefreshRibbonItems);

            // saveButton is the only workspace button given images; the menu button and the second
            // save button have none.
            var saveButton = new ButtonItem();
            saveButton.Text = brameDor.Resources.Forms.frmMainImages.ႰႰ(1, 1137878402, null);
            saveButton.ImagePosition = eImagePosition.Top;
            workspaceContainer.SubItems.Add(saveButton);
            saveButton.Image = System.Drawing.Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('°', 869900177, 1), brameDor.Resources.Forms.frmMainImages.Ⴍ(7, 6, 323202938, 6)), true);
            saveButton.HoverImage = System.Drawing.Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('r', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.DataFeedHandler), 2043845523, 6)), true);
            // SaveWorkspace is a method of this form, whereas saveWorkspaceButton below uses a
            // cached handler on ClickHandlers.Instance.
            saveButton.Click += new EventHandler(SaveWorkspace);

            // A second container on the same bar holds only saveWorkspaceButton, so it sits in its
            // own group, apart from the first container's buttons.
            var workspaceActionsContainer = new ItemContainer { ItemSpacing = 4 };
            workspaceBar.Items.Add(workspaceActionsContainer);
            var saveWorkspaceButton = new ButtonItem();
            saveWorkspaceButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(14, 7, 1871524469);
            saveWorkspaceButton.ImagePosition = eImagePosition.Top;
            workspaceActionsContainer.SubItems.Add(saveWorkspaceButton);
            // OnSaveWorkspaceClick2 is cached in OnOrdersClick on first use.
            saveWorkspaceButton.Click += ClickHandlers.OnOrdersClick ?? (ClickHandlers.OnOrdersClick = new EventHandler(ClickHandlers.Instance.OnSaveWorkspaceClick2));
            tab.Panel.Controls.Add(workspaceBar);

            // The panel is added as a child control and the tab as an item; both are registered
            // here, after all four bars are in place. If anything above throws, neither call runs.
            ribbonControl.RibbonControl2.Controls.Add(tab.Panel);
            ribbonControl.RibbonControl2.Items.Add(tab);
        }
    }
}
