/*
 * Builds one more ribbon tab for the main form and puts it on ribbonControl only once it is fully
 * assembled. BuildRibbonTabs9 first resolves an image folder, then creates the tab and its panel,
 * and after that builds six ribbon bars in turn. Each bar holds one ItemContainer of ButtonItems,
 * and each button gets a caption, possibly a click handler and its images, loaded from files under
 * that folder. The first four bars are set up mainly through calls into other classes, while the
 * last two use DotNetBar properties and SubItems.Add directly. The tab, two monitor buttons and
 * the result signal button are also assigned to members of MonitorCommandHost, so code outside
 * this method can reach them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RibbonResources = brameDor.Resources.Forms.Ribbon;
using Sidebar = brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Needs ribbonControl to exist already, because the last two steps add to its Controls and
        /// Items. Each call creates a new tab with new buttons and handlers, so calling it twice
        /// puts a second, separate tab on the ribbon.
        /// </summary>
        private void BuildRibbonTabs9()
        {
            // Every image path in the method starts from this value. The call returns it typed as
            // IEnumerable, but the code below uses it only as a string.
            IEnumerable imageRoot = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(RibbonResources.RibbonIcebergStrategyVegaInOut.Ⴍ(898, 966), 964, 'ς');
            // The as cast yields null when the value is not a string. In that case the first
            // Path.Combine (the resultFinderButton image in the column layout section) throws
            // ArgumentNullException. By then the accounts, monitor and results bars have already
            // been attached to the tab, but the tab has not yet been added to ribbonControl.
            string imageFolder = imageRoot as string;

            // A new tab object on every call. It stays out of ribbonControl.Items until the last
            // line, so any exception thrown while the bars are built leaves the ribbon unchanged.
            RibbonTabItem tab = new RibbonTabItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(tab, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႤ(), 'Ŕ', 'Ř');
            RibbonResources.RibbonIcebergIVCompare.ႷႠ<BaseItem>(tab, eDotNetBarStyle.StyleManagerControlled, 862, 872);

            // The only RibbonPanel this method creates; it is passed together with the tab two
            // lines down. The later direct Controls.Add calls reach a panel through tab.Panel, and
            // the closing lines add tab.Panel to ribbonControl.Controls.
            RibbonPanel panel = new RibbonPanel();
            brameDor.frmCalcoliRapidiCommissioni.Ⴗ<Control>(panel, DockStyle.Fill, '1', 3);
            RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႥႳ<RibbonTabItem, RibbonPanel>(tab, panel, 855, 876);

            // Assigned before any bar exists, so MonitorCommandHost holds the tab even if building
            // a later bar throws partway through.
            MonitorCommandHost.Ⴃ = tab;

            // Accounts and orders
            RibbonBar accountsBar = new RibbonBar();
            // Every bar built through calls like these follows the same order: three setup calls
            // on the bar, a new container, its buttons, parent and child pairing, click handlers,
            // images, and finally attachment to the tab.
            brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(accountsBar, RibbonResources.RibbonWatchlist.Ⴗ(1162288592, 0, null), 241, '\u009E');
            RibbonResources.RibbonOverSpreadScanner.Ⴃ<Control, string>(accountsBar, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႤ(), 696, 679);
            // The literal 4 passed here and to the container call below is the same value that the
            // signals and chart bars set as ItemSpacing directly.
            RibbonResources.RibbonOverSpreadView.ႭႠ<RibbonBar>(accountsBar, 4, 369, 280);

            ItemContainer accountsContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(accountsContainer, 4, 1008, 947);
            // accountsButton is the one button in this bar that is passed to the container. The
            // two refresh buttons are paired with accountsButton instead.
            ButtonItem accountsButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(accountsButton, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႤ(), 'Ğ', 'Ē');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(accountsButton, eImagePosition.Top, 'ʎ', 751);
            // The same call with true is applied to cointegrationViewsButton in the results bar.
            // Those are the two buttons in this method that are paired with child buttons through
            // these calls.
            brameDor.GlobalWorkspace.Ⴅ<ButtonItem>(accountsButton, true, '̞', 839);

            // Both refresh buttons get a caption and a click handler here but no image. Their
            // caption calls differ only in the resource member used.
            ButtonItem refreshAccountsButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(refreshAccountsButton, RibbonResources.RibbonOverSpreadWatchlist.ႼႣ(), 'ͳ', 'Ϳ');
            ButtonItem refreshOrdersButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(refreshOrdersButton, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႭ(), 'ɻ', 'ɷ');

            // Each of these calls takes a parent expression first and a child second. The pairs
            // run refresh accounts and refresh orders under accountsButton, then accountsButton
            // under the container, then the container under the bar. This is the same
            // inner-to-outer shape the signals bar below writes with SubItems.Add.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(accountsButton, 497, 'Ɩ'), refreshAccountsButton, 'κ', 'ο');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(accountsButton, 283, 'ż'), refreshOrdersButton, 'ā', 'Ą');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(accountsContainer, 273, 'Ŷ'), accountsButton, '˳', '˶');
            // The container is paired with the value FindRibbonItem returns for accountsBar, not
            // with the bar object itself.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(accountsBar, 208, 170), accountsContainer, 'Υ', 'Π');

            // Handlers are attached only after pairing. accountsButton itself gets no handler in
            // this method; only its two children do.
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(refreshAccountsButton, new EventHandler(OnRefreshAccountsClick), 148, 135);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(refreshOrdersButton, new EventHandler(OnRefreshOrdersClick), 900, 919);

            // Each image is built from imageFolder and two resource strings through FormatText,
            // then loaded by LoadImageFromFile with true. The two loads per button go through
            // different calls. The column layout section writes the same file-and-flag pattern as
            // Image.FromFile(Path.Combine(...), true) and sets the results as Image and
            // HoverImage.
            BacktestGridView.ႣႭ<Image, ButtonItem>(accountsButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ႥႠႭ), 1626914459), RibbonResources.RibbonChartImages.Ⴈ(6, '4', 306866968), 'Ϫ', 929), true, 838, 844), 279, 310);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(accountsButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.SettingsPanel.ComparisonKey), 1626914463), RibbonResources.RibbonOpen.Ⴐ(6, 1269779873, null), 'ʘ', 723), true, 466, 472), 887, '̖');

            // The first three bars are attached through a collection reached from the tab by two
            // calls and then Add. The column layout, signals and chart bars go straight into
            // tab.Panel.Controls instead.
            Sidebar.chartSignal.Ⴅ<Control>(Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(tab, 433, 449), 513, 625).Add(accountsBar);

            // Pair monitor
            RibbonBar monitorBar = new RibbonBar();
            // The monitor bar passes all three buttons straight to its container; none of them is
            // paired under another button.
            brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(monitorBar, RibbonResources.RibbonWatchlist.Ⴗ(1162288594, 2, null), 663, '˸');
            RibbonResources.RibbonOverSpreadScanner.Ⴃ<Control, string>(monitorBar, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႨ(), 104, 119);
            RibbonResources.RibbonOverSpreadView.ႭႠ<RibbonBar>(monitorBar, 4, 390, 495);

            ItemContainer monitorContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(monitorContainer, 4, 795, 856);
            ButtonItem monitorOpenButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(monitorOpenButton, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႷ(), '̺', '̶');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(monitorOpenButton, eImagePosition.Top, 'ˁ', 672);

            ButtonItem monitorRefreshButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(monitorRefreshButton, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႣ(), 'Ÿ', 'Ŵ');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(monitorRefreshButton, eImagePosition.Top, '\u0381', 992);

            ButtonItem monitorThirdButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(monitorThirdButton, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႠ(), 'ˡ', '˭');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(monitorThirdButton, eImagePosition.Top, 'Ô', 181);
            // Among the monitor buttons, only monitorThirdButton receives this call, and it passes
            // false.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႰ<BaseItem>(monitorThirdButton, false, 147, 129);

            // The container receives the open, refresh and third buttons in that order, and the
            // container is then paired with the bar.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(monitorContainer, 560, 'ɗ'), monitorOpenButton, 'ɇ', 'ɂ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(monitorContainer, 142, 'é'), monitorRefreshButton, 'ʡ', 'ʤ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(monitorContainer, 713, 'ʮ'), monitorThirdButton, 'Š', 'ť');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(monitorBar, 432, 458), monitorContainer, '¶', '³');

            // Only the open and refresh buttons get handlers here, OnMonitorOpenClick and
            // OnMonitorRefreshClick.
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(monitorOpenButton, new EventHandler(OnMonitorOpenClick), 776, 795);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(monitorRefreshButton, new EventHandler(OnMonitorRefreshClick), 156, 143);

            // All three monitor buttons get two images each, for six file loads in this section.
            // Every path starts with imageFolder, so a null folder or a missing file stops the
            // build at this point.
            BacktestGridView.ႣႭ<Image, ButtonItem>(monitorOpenButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(brameDor.Properties.Resources), 1626914456), SoundSettingsPanel.DecodeString(5, 683075309, 15L, 'Í'), 'ģ', 360), true, 728, 722), 29, 60);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(monitorOpenButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ChartDialogState), 1626914456), RibbonResources.RibbonChart.Ⴃ(3, 2076730601, null), 'Ð', 155), true, 967, 973), 120, '\u0019');
            BacktestGridView.ႣႭ<Image, ButtonItem>(monitorRefreshButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.GroupByWeekHandler), 1626914456), brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(8, null, 352863152, null), '\u0011', 90), true, 985, 979), 31, 62);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(monitorRefreshButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(RibbonResources.RibbonIcebergStrategyHedgingCharts), 1626914449), RibbonResources.RibbonChartImages.Ⴈ(7, 'È', 306866480), '͆', 781), true, 218, 208), 769, '͠');
            BacktestGridView.ႣႭ<Image, ButtonItem>(monitorThirdButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(RibbonTypeMarker), 1626914456), SoundSettingsPanel.DecodeString(0, 683075147, 12L, 'à'), '\u001D', 86), true, 135, 141), 791, 822);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(monitorThirdButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.CostImageHolder), 1626914456), RibbonResources.RibbonChart.Ⴃ(5, 2076730534, null), '\u0087', 204), true, 635, 625), 229, '\u0084');

            // Both buttons are stored only after their handlers and images are in place, so
            // MonitorCommandHost never receives a half-configured monitor button from this method.
            MonitorCommandHost.Ⴅ = monitorOpenButton;
            MonitorCommandHost.Ⴍ = monitorRefreshButton;

            // Same attachment route as the accounts bar; each bar is attached only after all its
            // contents are built.
            Sidebar.chartSignal.Ⴅ<Control>(Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(tab, 698, 714), 1020, 908).Add(monitorBar);

            // Cointegration results
            RibbonBar resultsBar = new RibbonBar();
            // The bar's second setup call reads the same resource member, ႳႳႰ on
            // RibbonOverSpreadScanner, that later supplies cointegrationViewsButton's caption.
            brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(resultsBar, RibbonResources.RibbonWatchlist.Ⴗ(1162288593, 1, null), 501, 'ƚ');
            RibbonResources.RibbonOverSpreadScanner.Ⴃ<Control, string>(resultsBar, RibbonResources.RibbonOverSpreadScanner.ႳႳႰ(), 5, 26);
            RibbonResources.RibbonOverSpreadView.ႭႠ<RibbonBar>(resultsBar, 4, 956, 981);

            ItemContainer resultsContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(resultsContainer, 4, 803, 864);
            // Three buttons sit in this bar's container: resultChartButton,
            // cointegrationViewsButton and pairActionButton. The five view buttons are paired
            // under cointegrationViewsButton.
            ButtonItem resultChartButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(resultChartButton, RibbonResources.RibbonOverSpreadScanner.ႥႭ(), 'ȼ', 'Ȱ');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(resultChartButton, eImagePosition.Top, 'ŏ', 302);

            ButtonItem cointegrationViewsButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(cointegrationViewsButton, RibbonResources.RibbonOverSpreadScanner.ႳႳႰ(), '̍', '́');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(cointegrationViewsButton, eImagePosition.Top, '¤', 197);
            brameDor.GlobalWorkspace.Ⴅ<ButtonItem>(cointegrationViewsButton, true, 'ɨ', 561);

            // The five view buttons are created, paired and wired in the same order: zero, one,
            // four, three, two. Each is paired with its own OnCointegrationView…Click handler by
            // name, so reordering any of the three blocks must keep each button with its matching
            // handler.
            ButtonItem viewZeroButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(viewZeroButton, RibbonResources.RibbonOverSpreadScanner.ႳႳႠ(), 'Ļ', 'ķ');
            ButtonItem viewOneButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(viewOneButton, RibbonResources.RibbonOverSpreadScanner.ႳႳႤ(), '\u0004', '\u0008');
            ButtonItem viewFourButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(viewFourButton, RibbonResources.RibbonOverSpreadScanner.ႳႳႳ(), 'ɬ', 'ɠ');
            ButtonItem viewThreeButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(viewThreeButton, RibbonResources.RibbonOverSpreadScanner.ႳႳႥ(), 'ʚ', 'ʖ');
            ButtonItem viewTwoButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(viewTwoButton, RibbonResources.RibbonOverSpreadScanner.ႳႳႷ(), 'Ǯ', 'Ǣ');

            // pairActionButton is wired to OnMonitorPairActionClick. The similarly named
            // pairActionMenuButton in the chart bar is wired to a different handler,
            // OnPairActionClicked.
            ButtonItem pairActionButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(pairActionButton, RibbonResources.RibbonOverSpreadScanner.ႥႠ(), 'Ÿ', 'Ŵ');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(pairActionButton, eImagePosition.Top, 'Ɛ', 497);

            // All five view buttons use cointegrationViewsButton as parent, in the same order as
            // they were created above.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(cointegrationViewsButton, 437, 'ǒ'), viewZeroButton, 'Ɋ', 'ɏ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(cointegrationViewsButton, 776, 'ͯ'), viewOneButton, 'ʨ', 'ʭ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(cointegrationViewsButton, 260, 'ţ'), viewFourButton, 'Χ', '\u03A2');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(cointegrationViewsButton, 681, 'ˎ'), viewThreeButton, 'Ǝ', 'Ƌ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(cointegrationViewsButton, 960, 'Χ'), viewTwoButton, '˶', '˳');
            // The container's three buttons are passed in the order chart, views, pair action, and
            // only after the views button has its children.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(resultsContainer, 589, 'Ȫ'), resultChartButton, 'b', 'g');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(resultsContainer, 1006, 'Ή'), cointegrationViewsButton, 'ȧ', 'Ȣ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(resultsContainer, 642, '˥'), pairActionButton, 'ņ', 'Ń');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(resultsBar, 385, 507), resultsContainer, 'Ύ', '\u038B');

            // Seven handlers are attached: one for the chart button, five for the view buttons and
            // one for the pair action button. cointegrationViewsButton itself gets none.
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(resultChartButton, new EventHandler(OnResultChartClick), 650, 665);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(viewZeroButton, new EventHandler(OnCointegrationViewZeroClick), 270, 285);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(viewOneButton, new EventHandler(OnCointegrationViewOneClick), 785, 770);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(viewFourButton, new EventHandler(OnCointegrationViewFourClick), 234, 249);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(viewThreeButton, new EventHandler(OnCointegrationViewThreeClick), 652, 671);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(viewTwoButton, new EventHandler(OnCointegrationViewTwoClick), 612, 631);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(pairActionButton, new EventHandler(OnMonitorPairActionClick), 260, 279);

            // Images are loaded only for the three buttons placed in the container. The five view
            // buttons get none here.
            BacktestGridView.ႣႭ<Image, ButtonItem>(resultChartButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.RibbonHandlerContext), 1626914457), RibbonResources.RibbonIcebergStrategyVolatilityCone.Ⴍ(6, 655006952, null, null), 'ͬ', 807), true, 369, 379), 743, 710);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(resultChartButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(ChartHelpers), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824596, 5L, 8), '̾', 885), true, 634, 624), 171, 'Ê');
            BacktestGridView.ႣႭ<Image, ButtonItem>(cointegrationViewsButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ActiveControlCapture), 1626914456), RibbonResources.RibbonIcebergStrategyVolatilityCone.Ⴍ(6, 655006802, null, null), 'Ȼ', 624), true, 786, 792), 390, 423);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(cointegrationViewsButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.MonitorTab), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775826196, 7L, 7), 'ʵ', 766), true, 48, 58), 372, 'ĕ');
            BacktestGridView.ႣႭ<Image, ButtonItem>(pairActionButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.FilterPanel), 1626914459), RibbonResources.RibbonChartImages.Ⴈ(6, 'g', 306867019), '\u0012', 89), true, 552, 546), 590, 623);
            brameDor.frmConnectDataFeed.ႠႼ<ButtonItem, Image>(pairActionButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(imageFolder, WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.DataSourceModel), 1626914457), RibbonResources.RibbonOpen.Ⴐ(4, 1269779857, null), 'ķ', 380), true, 583, 589), 797, 'ͼ');

            // Last bar attached through the sidebar route. From here on, bars go into
            // tab.Panel.Controls directly.
            Sidebar.chartSignal.Ⴅ<Control>(Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(tab, 826, 842), 852, 804).Add(resultsBar);

            // Column layouts
            RibbonBar layoutBar = new RibbonBar();
            // The layout bar mixes both styles: captions, pairing and two of the three handlers go
            // through calls into other classes, while the third handler and all the images are set
            // directly.
            brameDor.frmCalcoliRapidi.ႠႥ<string, RibbonBar>(layoutBar, RibbonResources.RibbonWatchlist.Ⴗ(1162288600, 8, null), 670, '˱');
            RibbonResources.RibbonOverSpreadScanner.Ⴃ<Control, string>(layoutBar, RibbonResources.RibbonOverSpreadWatchlist.ႼႼ(), 282, 261);
            RibbonResources.RibbonOverSpreadView.ႭႠ<RibbonBar>(layoutBar, 4, 40, 65);

            ItemContainer layoutContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(layoutContainer, 4, 594, 529);
            // All three layout buttons go straight into the container, and each gets a handler and
            // two images.
            ButtonItem resultFinderButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(resultFinderButton, RibbonResources.RibbonOverSpreadWatchlist.ႥႤ(), 'ˍ', 'ˁ');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(resultFinderButton, eImagePosition.Top, 'd', 5);

            ButtonItem loadColumnLayoutButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(loadColumnLayoutButton, RibbonResources.RibbonOverSpreadWatchlist.ႤႨ(), '̄', '̈');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(loadColumnLayoutButton, eImagePosition.Top, '͈', 809);

            ButtonItem saveColumnLayoutButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(saveColumnLayoutButton, RibbonResources.RibbonOverSpreadWatchlist.ႰႳႰ(), 'Z', 'V');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(saveColumnLayoutButton, eImagePosition.Top, 'ʍ', 748);

            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(layoutContainer, 190, 'Ù'), resultFinderButton, 'Ϋ', 'ή');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(layoutContainer, 144, '÷'), loadColumnLayoutButton, 'Ɛ', 'ƕ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(layoutContainer, 400, 'Ƿ'), saveColumnLayoutButton, 'ȶ', 'ȳ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(layoutBar, 925, 999), layoutContainer, 'ɐ', 'ɕ');

            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(resultFinderButton, new EventHandler(OnResultFinderClick), 318, 301);
            brameDor.FormGlobalLayout.ႠႥ<EventHandler, BaseItem>(loadColumnLayoutButton, new EventHandler(OnLoadColumnLayoutClick), 575, 556);
            // Unlike the two lines above, this handler is attached with a plain += on Click.
            saveColumnLayoutButton.Click += new EventHandler(OnSaveColumnLayoutClick);

            // Image.FromFile with true uses the file's embedded color management. A missing file
            // throws FileNotFoundException, and a file GDI+ cannot read throws
            // OutOfMemoryException. Either exception ends the method before the tab reaches
            // ribbonControl. GDI+ keeps each source file locked for as long as its Image is alive,
            // so these image files cannot be replaced while the buttons hold them.
            resultFinderButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ConeImageHolder), 1626914456), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825795, 8L, 1)), true);
            resultFinderButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(brameDor.DataManagerExt), 1626914456), WatchlistSettingsPanel.GetCachedString(2, null, typeof(RibbonResources.RibbonStockScanner), 1626913293)), true);
            loadColumnLayoutButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(SupportFiles), 1626914456), WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.MicroChartHandlers), 1626913730)), true);
            loadColumnLayoutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(8, null, typeof(MainRibbonForm.AlertsPanel2), 1626914449), RibbonResources.RibbonIcebergStrategyWhatIf.Ⴅ(3, 3L, 1538806699, 11)), true);
            saveColumnLayoutButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(PortfolioGuard), 1626914459), RibbonResources.RibbonWatchlist.Ⴗ(1162287259, 6, null)), true);
            saveColumnLayoutButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(3, null, typeof(CommandKind), 1626914458), RibbonResources.RibbonIcebergStrategyVolatilityCone.Ⴍ(1, 655007637, null, null)), true);

            ((Control)tab.Panel).Controls.Add(layoutBar);

            // Signals, filters and comparison
            RibbonBar signalsBar = new RibbonBar
            {
                LicenseKey = RibbonResources.RibbonWatchlist.Ⴗ(1162288597, 5, null),
                Text = RibbonResources.RibbonOverSpreadWatchlist.ႥႣ(),
                ItemSpacing = 4
            };

            // From here on, spacing, text, image position and nesting are set with plain DotNetBar
            // properties, with no calls into other classes.
            ItemContainer signalsContainer = new ItemContainer { ItemSpacing = 4 };
            // The three buttons get only Text and ImagePosition.Top at creation. Their handlers
            // and images follow after they are nested.
            ButtonItem resultSignalButton = new ButtonItem();
            resultSignalButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႰႳႥ();
            resultSignalButton.ImagePosition = eImagePosition.Top;
            ButtonItem loadFiltersButton = new ButtonItem();
            loadFiltersButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႥႼ();
            loadFiltersButton.ImagePosition = eImagePosition.Top;
            ButtonItem compareButton = new ButtonItem();
            compareButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႰႳႳ();
            compareButton.ImagePosition = eImagePosition.Top;

            // SubItems.Add keeps insertion order, so the container lists the buttons as result
            // signal, load filters, compare.
            signalsContainer.SubItems.Add(resultSignalButton);
            signalsContainer.SubItems.Add(loadFiltersButton);
            signalsContainer.SubItems.Add(compareButton);
            // The container is added to the bar only after it holds all three buttons. The bar
            // itself is added to tab.Panel further down, after the images load.
            signalsBar.Items.Add(signalsContainer);

            // Assigned before the click handler and images, unlike the monitor buttons. A failed
            // image load below would leave MonitorCommandHost holding a button without images.
            MonitorCommandHost.Ⴐ = resultSignalButton;
            // Each of the three buttons gets exactly one handler, using the direct += form.
            resultSignalButton.Click += new EventHandler(OnResultSignalClick);
            loadFiltersButton.Click += new EventHandler(OnLoadFiltersClicked);
            compareButton.Click += new EventHandler(OnCompareClicked);

            // Six loads for three buttons, each following the same
            // Image.FromFile(Path.Combine(imageFolder, …), true) rule, with the same locking and
            // exceptions as the layout images.
            resultSignalButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainRibbonForm.ActiveControlCapture), 1626914459), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825473, 10L, 7)), true);
            resultSignalButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(Sidebar.ctlSidebarAlerts), 1626914456), WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ChartSelectionState), 1626914097)), true);
            loadFiltersButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.TradesPanel), 1626914463), RibbonResources.RibbonWatchlist.Ⴗ(1162287671, 4, null)), true);
            loadFiltersButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(2, null, typeof(PortfolioGuard), 1626914459), RibbonResources.RibbonIcebergStrategyVolatilityCone.Ⴍ(4, 655006861, null, null)), true);
            compareButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ByteTable.ExportImagesState), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775824438, 9L, 8)), true);
            compareButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(5, null, typeof(UpdateChecker), 1626914460), WatchlistSettingsPanel.GetCachedString(0, null, typeof(MainRibbonForm.MicroChartHandlers), 1626912818)), true);

            ((Control)tab.Panel).Controls.Add(signalsBar);

            // Charts
            RibbonBar chartBar = new RibbonBar
            {
                LicenseKey = RibbonResources.RibbonWatchlist.Ⴗ(1162288597, 5, null),
                Text = RibbonResources.RibbonOverSpreadWatchlist.ႥႥ(),
                ItemSpacing = 4
            };

            // The chart bar holds a single top-level button; the other three buttons exist only as
            // its sub-items.
            ItemContainer chartContainer = new ItemContainer { ItemSpacing = 4 };
            ButtonItem chartMenuButton = new ButtonItem();
            chartMenuButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႤႷ();
            chartMenuButton.ImagePosition = eImagePosition.Top;
            // With AutoExpandOnClick, a click on chartMenuButton opens its sub-items. The button
            // itself gets no Click handler; only its three children do.
            chartMenuButton.AutoExpandOnClick = true;

            // The three sub-items get text only, with no ImagePosition and no images.
            ButtonItem openChartButton = new ButtonItem();
            openChartButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႼႰ();
            ButtonItem openChartFromPairButton = new ButtonItem();
            openChartFromPairButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႼႠ();
            ButtonItem pairActionMenuButton = new ButtonItem();
            pairActionMenuButton.Text = RibbonResources.RibbonOverSpreadWatchlist.ႼႨ();

            // The sub-items are added in the order open chart, open chart from pair, pair action,
            // and the menu button is placed in the container only after all three are attached.
            chartMenuButton.SubItems.Add(openChartButton);
            chartMenuButton.SubItems.Add(openChartFromPairButton);
            chartMenuButton.SubItems.Add(pairActionMenuButton);
            chartContainer.SubItems.Add(chartMenuButton);
            chartBar.Items.Add(chartContainer);

            // Each sub-item gets its own handler. A click on the parent button reaches none of
            // these handlers.
            openChartButton.Click += new EventHandler(OnOpenChartClicked);
            openChartFromPairButton.Click += new EventHandler(OnOpenChartFromPairClicked);
            pairActionMenuButton.Click += new EventHandler(OnPairActionClicked);

            // Only the parent menu button loads images. Its two files follow the same path and
            // locking rules as the other direct loads.
            chartMenuButton.Image = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(1, null, typeof(brameDor.Resources.Forms.FrmSettings), 1626914456), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825460, 0L, 3)), true);
            chartMenuButton.HoverImage = Image.FromFile(Path.Combine(imageFolder, WatchlistSettingsPanel.GetCachedString(7, null, typeof(MainRibbonForm.GroupingPeriodMenu), 1626914462), WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.DockOwnerHolder), 1626914155)), true);

            ((Control)tab.Panel).Controls.Add(chartBar);
            ((Control)ribbonControl).Controls.Add(tab.Panel);
            // The tab is added to Items only after the chart bar has gone into tab.Panel and
            // tab.Panel into ribbonControl.Controls. When this line runs, every bar, handler and
            // image is already in place, and an exception at any earlier step leaves the tab off
            // the ribbon entirely.
            ribbonControl.Items.Add(tab);
        }
    }
}
