/*
 * Builds one more ribbon tab and attaches it to the form's ribbon host. BuildRibbonLayout6 creates
 * the tab and its panel, then fills the panel with three ribbon bars: one with three buttons, one
 * with two buttons and one with one button. Every button gets two images loaded from files under
 * one base folder and a click handler on this form. The tab is stored in AnalysisTab before any
 * bars exist, and the tab and its panel are handed to ribbonControl only at the end. The other
 * fields hold controls and state that are shared with other parts of the partial class.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        #region Members

        internal MainRibbonForm.ChartPanel4 HomeTab;
        internal MainRibbonForm.AddItemButton AddItem;
        internal MainRibbonForm.AlertsPanel3 AlertsPanel;
        internal MainRibbonForm.OptionsPanel3 OptionsTab;
        internal MainRibbonForm.WhatIfPanel StatusPanel;
        internal MainRibbonForm.OptionsPanel2 OptionsPanel;
        internal MainRibbonForm.AlertsPanel2 ChartPanel;
        private global::App.Ribbon.MainRibbonForm.SettingsPanel settingsPanel;
        internal MainRibbonForm.StatusPanel2 statusPanel2;
        internal MainRibbonForm.ChartTabItem ChartControls;
        internal MainRibbonForm.AlertRibbonBar TradingTab;
        internal MainRibbonForm.BackstageTab AnalysisTab;
        internal MainRibbonForm.ButtonBar ButtonRow;
        internal MainRibbonForm.AlertHost Alerts;
        internal MainRibbonForm.AlertNotifier Tabs;
        private static string DefaultTitle;
        internal MainRibbonForm.ActivePanelSlot ActivePanel;
        internal MainRibbonForm.AlertControls AlertPanel;
        internal MainRibbonForm.AccountRibbonBar AccountBar;
        internal MainRibbonForm.AboutTab ActiveChart;
        private bool isLoaded;
        internal MainRibbonForm.NewsPanel CurrentState;
        internal MainRibbonForm.ActiveSearchType ActiveSearch;
        internal MainRibbonForm.AccountTabSection WatchlistPanel;
        internal MainRibbonForm.AccountPanel statusBar;
        internal MainRibbonForm.AccountMenuGroup AccountMenu;

        /// <summary>
        /// Static, so every form instance shares this one wrapper; it starts holding the string
        /// "update".
        /// </summary>
        internal static readonly ThreadSafeObject<string> SharedLabel = new ThreadSafeObject<string>("update");

        /// <summary>
        /// Static and keyed by form instance, so any form stored here stays reachable for as long
        /// as its entry remains.
        /// </summary>
        internal static readonly ConcurrentDictionary<MainRibbonForm, int> InstanceCounts = new ConcurrentDictionary<MainRibbonForm, int>();
        private System.Windows.Forms.Control activeControl;
        private string SelectedSymbol;
        private readonly List<Guid> selectedIds;

        private Nevron.UI.WinForm.Controls.NCalculatorDropDown calculatorDropDown;
        private ComboItem selectedItem;
        private ComboItem secondComboItem;

        /// <summary>
        /// Receives the finished tab and panel at the end of BuildRibbonLayout6 through its ႷႥ
        /// member.
        /// </summary>
        private global::ChartTimers.BarManagerHost ribbonControl;

        #endregion


        /// <summary>
        /// Creates new controls on every call and does not remove earlier ones, so a second call
        /// adds a second, separate tab. AnalysisTab and ribbonControl must already be set, or the
        /// assignment to AnalysisTab.Tab and the final adds throw NullReferenceException.
        /// </summary>
        private void BuildRibbonLayout6()
        {
            // The call returns an object and `as string` turns any non-string result into null.
            // Every later Path.Combine call starts from this value, and it throws
            // ArgumentNullException when basePath is null, so no image in the tab can load.
            string basePath = WatchlistSettingsPanel.ႰႼ<AppDomain>(TextBuilder.ႠႤ('Ɏ', 578), 'τ', 942) as string;

            RibbonTabItem tab = new RibbonTabItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(tab, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႭႳ(), 654, 'ˊ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.Ⴜ<BaseItem>(tab, eDotNetBarStyle.StyleManagerControlled, 'ȍ', 581);
            // The tab is published on AnalysisTab before it is filled, so any code that reads
            // AnalysisTab.Tab during the build sees a tab that is still incomplete.
            AnalysisTab.Tab = tab;

            // DockStyle.Fill is passed for this panel on the next line, and the call after that is
            // the only one in the method that takes both the tab and the panel.
            RibbonPanel panel = new RibbonPanel();
            brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴍ<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 32, 28);
            DashboardControl.ႳႷ<RibbonTabItem, RibbonPanel>(tab, panel, 548, 557);

            RibbonBar bar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(bar, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(8, 0, 182111302, null), 181, '\u009D');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<System.Windows.Forms.Control, string>(bar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႭႰ(), '\u00A0', 146);
            brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(bar, 4, 217, 217);

            // The value 4 passed for this container matches the ItemSpacing = 4 that item3 sets
            // directly further down.
            ItemContainer item1 = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<ItemContainer>(item1, 4, 'ϑ', 1012);

            // All three buttons in the first bar take their place with eImagePosition.Top, which
            // is the same setting planningButton makes directly later on.
            ButtonItem openButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(openButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႠႳ(), 287, 'ś');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(openButton, eImagePosition.Top, 181, '\u0096');

            ButtonItem portfolioButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(portfolioButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႭႤ(), 83, '\u0017');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(portfolioButton, eImagePosition.Top, 671, 'ʼ');

            ButtonItem aboutButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(aboutButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႭႥ(), 910, 'ϊ');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(aboutButton, eImagePosition.Top, 206, 'í');

            // Each of the three buttons gets two images in turn. Each image comes from basePath
            // plus two more path parts, goes through a load helper called with true, and then into
            // a setter. This is the same pattern as the Image and HoverImage pairs that are set
            // directly on generalButton below.
            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(openButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(
                basePath,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 4L),
                brameDor.Resources.Forms.frmUIPreview.Ⴍ(8, null, 1354106027), 553, 615), true, 525, 552), 538, 'Ʉ');

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ႤႥ<ButtonItem, Image>(openButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(
                basePath,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(1, null, 826341458, 9L),
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826342461, 6L), 229, 171), true, 965, 992), 989, 'ϛ');

            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(portfolioButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(
                basePath,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 11L),
                brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354106696), 802, 876), true, 930, 903), 673, '˿');

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ႤႥ<ButtonItem, Image>(portfolioButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(
                basePath,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 12L),
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826342445, 3L), 3, 77), true, 181, 144), 508, 'Ǻ');

            OrderConfirmationPanel.SetButtonImage<Image, ButtonItem>(aboutButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(
                basePath,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 7L),
                ResourceLookup.ႷႥ('z', 144713397, null, 8), 186, 244), true, 298, 271), 644, '˚');

            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.ႤႥ<ButtonItem, Image>(aboutButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႰႭ<string>(brameDor.Properties.Resources.Ⴀ<string, string, string>(
                basePath,
                brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 10L),
                brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(1, 14, 2046529466, 14), 68, 10), true, 18, 55), 894, '\u0378');

            // The buttons go into the container in the order open, portfolio, about, and that
            // order fixes their sequence in its SubItemsCollection.
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<BaseItem>(item1, 'ʚ', 684), openButton, 392, 467);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<BaseItem>(item1, '!', 23), portfolioButton, 842, 785);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<BaseItem>(item1, '\'', 17), aboutButton, 495, 436);

            // The container is added to the bar only after it already holds all three buttons.
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(Program.GetSubItems<RibbonBar>(bar, '\u009E', 211), item1, 515, 600);

            // Each handler is attached to a button created in this call, so a repeated build never
            // stacks two handlers on the same button.
            brameDor.frmConnectDataFeed.ႠႨ<BaseItem, EventHandler>(openButton, new EventHandler(OnSearchResultsOpenClick), '\u0091', '\u0082');
            brameDor.frmConnectDataFeed.ႠႨ<BaseItem, EventHandler>(portfolioButton, new EventHandler(OnSearchResultsPortfolioClick), 'ŗ', 'ń');
            brameDor.frmConnectDataFeed.ႠႨ<BaseItem, EventHandler>(aboutButton, new EventHandler(OnSearchResultsAboutClick), 'ϙ', 'ϊ');
            // The first bar is added to a control collection reached from the tab. The second and
            // third bars go straight into tab.Panel.Controls.
            brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴈ<System.Windows.Forms.Control>(DashboardControl.ႳႨ<RibbonTabItem>(tab, 774, '̅'), 951, 932).Add(bar);

            // The second bar repeats the first bar's setup steps, but with its own license and
            // text values.
            RibbonBar RibbonBarText = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(RibbonBarText, brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(15, 3, 182111301, null), 350, 'Ŷ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<System.Windows.Forms.Control, string>(RibbonBarText, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႼ(), 'Ϣ', 976);
            brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(RibbonBarText, 4, 784, 784);

            ItemContainer item2 = new ItemContainer();
            brameDor.Resources.Forms.Aphorisms.ႠႳ<ItemContainer>(item2, 4, 'ƚ', 447);

            ButtonItem generalButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(generalButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႠႷ(), 739, 'ʧ');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(generalButton, eImagePosition.Top, 297, 'Ċ');

            ButtonItem messagesButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴐ<BaseItem, string>(messagesButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႣႭ(), 548, 'ɠ');
            PowerSavingsPanel.SetImagePosition<ButtonItem>(messagesButton, eImagePosition.Top, 456, 'ǫ');

            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<BaseItem>(item2, 'Ɇ', 624), generalButton, 162, 249);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴍ<BaseItem>(item2, '̱', 775), messagesButton, 875, 816);
            brameDor.Resources.Forms.Ribbon.RibbonFile.ႨႰ<SubItemsCollection, BaseItem>(Program.GetSubItems<RibbonBar>(RibbonBarText, '\u0019', 84), item2, 403, 456);

            // Image.FromFile throws FileNotFoundException when the combined path does not exist
            // and OutOfMemoryException when the file is not a valid image. If that happens, the
            // bars and handlers after this point are never built. The true argument turns on
            // embedded color management. GDI+ keeps each source file locked for as long as the
            // Image that was loaded from it is alive.
            generalButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 12L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(0, null, 1354106073)), true);
            generalButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 10L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826342390, 4L)), true);
            messagesButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 5L), brameDor.Resources.Forms.frmUIPreview.Ⴍ(2, null, 1354106727)), true);
            messagesButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 3L), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826342495, 9L)), true);
            // These buttons wire their handlers with += directly. The first bar's buttons used a
            // helper call for the same step.
            generalButton.Click += OnSearchResultsGeneralClick;
            messagesButton.Click += OnSearchResultsMessagesClick;
            // Added after the first bar, so this bar comes after it in the panel's control
            // collection.
            tab.Panel.Controls.Add(RibbonBarText);

            // The third bar sets LicenseKey, Text and ItemSpacing through an object initializer,
            // and uses the same spacing value of 4 that was passed to the earlier bars.
            RibbonBar planningBar = new RibbonBar() { LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(26, 7, 182111297, null), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႭႷ(), ItemSpacing = 4 };
            ItemContainer item3 = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem planningButton = new ButtonItem();
            planningButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႠႼ();
            planningButton.ImagePosition = eImagePosition.Top;

            // The button joins item3 before its images are loaded. If an image load throws, the
            // button stays in the container but the container never reaches planningBar.
            item3.SubItems.Add(planningButton);
            // Like the earlier images, each path here is basePath plus two parts. If either file
            // is missing, the method stops before the click handler is attached.
            planningButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 13L), FeedConnection.DecodeString(307718209, null, 1)), true);
            planningButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(4, null, 826341463, 7L), brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(6, 6, 182110478, null)), true);

            // The container holds only planningButton when it is added here.
            planningBar.Items.Add(item3);
            planningButton.Click += OnSearchResultsPlanningClick;

            // The third bar is added last, so it comes after the other two in tab.Panel.Controls.
            tab.Panel.Controls.Add(planningBar);
            ((System.Windows.Forms.Control)ribbonControl.ႷႥ).Controls.Add(tab.Panel);
            // The panel is added to ႷႥ's controls (through a cast that throws InvalidCastException
            // if ႷႥ is not a Control) before the tab joins Items. This means the tab is listed
            // only after its content is already parented.
            ribbonControl.ႷႥ.Items.Add(tab);
        }
    }
}
