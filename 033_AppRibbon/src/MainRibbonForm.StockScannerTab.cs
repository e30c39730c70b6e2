/*
 * Builds one ribbon tab for the stock scanner and attaches it to the form's ribbon control. The
 * tab's panel holds six ribbon bars, and each bar holds one or two item containers of top-image
 * buttons. Most buttons call this form's scanner handlers. The periodicity and bar-count buttons
 * instead open dropdowns, whose entries each call a small closure object created for that entry.
 * The new tab is also stored in the static ChartStatePanel.RibbonTab, so code elsewhere can reach
 * it, and the tab only becomes visible at the very end, when its panel and the tab are added to
 * ribbonControl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Initializes the ribbon.
        /// </summary>
        private void BuildRibbonTabs14()
        {
            // Every icon path below is built from the application's base directory rather than the
            // current working directory, so the icons resolve the same way however the process was
            // started.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            // The tab is created first and given its panel right away, because every bar below is
            // added through tab.Panel.Controls rather than through the local panel variable.
            RibbonTabItem tab = new RibbonTabItem() { Text = RibbonStockScanner.GetConfirmText(), Style = eDotNetBarStyle.OfficeMobile2014 };
            RibbonPanel panel = new RibbonPanel() { Dock = DockStyle.Fill };
            tab.Panel = panel;
            // This publishes the tab through a static member before any bars exist, so other code
            // reading ChartStatePanel.RibbonTab sees the same tab object that later receives all
            // the bars.
            ChartStatePanel.RibbonTab = tab;

            // Each bar is built the same way: create the bar and a container, create the buttons,
            // wire their Click handlers, add the buttons to the container, add the container to
            // the bar, load the icons, then add the bar to the tab panel. The license key and
            // caption both come from helper calls.
            RibbonBar toolsBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(3, null, 8, 1391152081), Text = RibbonStockScanner.GetFormatText(), ItemSpacing = 4 };
            ItemContainer toolsContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem toolsButton = new ButtonItem() { Text = RibbonStockScanner.GetTitleText(), ImagePosition = eImagePosition.Top };
            ButtonItem watchlistButton = new ButtonItem() { Text = RibbonStockScanner.GetButtonText(), ImagePosition = eImagePosition.Top };
            // These handlers are instance methods of this form, so a click runs in the context of
            // this MainRibbonForm.
            toolsButton.Click += OnScannerToolsClick;
            watchlistButton.Click += OnScannerWatchlistClick;
            toolsContainer.SubItems.Add(toolsButton);
            toolsContainer.SubItems.Add(watchlistButton);
            toolsBar.Items.Add(toolsContainer);
            // Each button gets a normal image and a hover image. Each image is loaded from a file
            // path made of the base directory, a folder segment and a file name, all returned by
            // helper calls. The images are read once here, while the tab is being built, not on
            // each click.
            toolsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('Q', 16, 387664521, 8)), true, 'g', 0);
            toolsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(19, 19, 1925661975, 3)), true, 'g', 0);
            watchlistButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96014150, 3, null)), true, 'g', 0);
            watchlistButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(20, 470645253, 1, 'Ò')), true, 'g', 0);
            // The tools bar is the first bar added to the panel.
            tab.Panel.Controls.Add(toolsBar);

            // The second bar holds the speech and backtest buttons and follows the same build
            // pattern as the tools bar.
            RibbonBar speechBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(0, null, 5, 1391152092), Text = RibbonStockScanner.GetEmptyText(), ItemSpacing = 4 };
            ItemContainer speechContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem speechButton = new ButtonItem() { Text = RibbonStockScanner.GetStatusText(), ImagePosition = eImagePosition.Top };
            ButtonItem backtestButton = new ButtonItem() { Text = RibbonStockScanner.GetDialogText(), ImagePosition = eImagePosition.Top };
            speechButton.Click += OnScannerSpeechClick;
            backtestButton.Click += OnScannerBacktestClick;
            speechContainer.SubItems.Add(speechButton);
            speechContainer.SubItems.Add(backtestButton);
            speechBar.Items.Add(speechContainer);
            speechButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), DataFeedGridForm.DecryptString(8, 470645736, 4, 'Ô')), true, 'g', 0);
            speechButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeText(5, 1569611455, 1)), true, 'g', 0);
            backtestButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), ThemeSelectorControl.ResolveText('+', 10, 387664561, 8)), true, 'g', 0);
            backtestButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(22, 9, 1925662054, 5)), true, 'g', 0);
            tab.Panel.Controls.Add(speechBar);

            // The third bar has no plain action buttons. Its two buttons only open dropdown lists,
            // filled by the two loops below.
            RibbonBar periodBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(13, null, 1, 1391152088), Text = RibbonStockScanner.GetPromptText(), ItemSpacing = 4 };
            ItemContainer periodContainer = new ItemContainer() { ItemSpacing = 4 };
            // With AutoExpandOnClick set, clicking the button opens its sub-item list. These two
            // buttons have no Click handler of their own, so all of their behaviour comes from the
            // sub-items.
            ButtonItem periodicityButton = new ButtonItem() { Text = RibbonStockScanner.GetCancelText(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
            ButtonItem barCountButton = new ButtonItem() { Text = RibbonStockScanner.GetFooterText(), ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
            periodContainer.SubItems.Add(periodicityButton);
            periodContainer.SubItems.Add(barCountButton);

            // These ten timeframes become the periodicity dropdown entries in exactly this order,
            // from 1-minute up to weekly. Adding or removing a pair here changes the menu with no
            // other edits.
            List<PeriodicityPair> periodicities = new List<PeriodicityPair>()
            {
                new PeriodicityPair(Periodicity.Minutely, 1),
                new PeriodicityPair(Periodicity.Minutely, 5),
                new PeriodicityPair(Periodicity.Minutely, 10),
                new PeriodicityPair(Periodicity.Minutely, 15),
                new PeriodicityPair(Periodicity.Minutely, 30),
                new PeriodicityPair(Periodicity.Hourly, 1),
                new PeriodicityPair(Periodicity.Hourly, 2),
                new PeriodicityPair(Periodicity.Hourly, 4),
                new PeriodicityPair(Periodicity.Daily, 1),
                new PeriodicityPair(Periodicity.Weekly, 1)
            };
            // The loop creates one dropdown entry per timeframe pair.
            foreach (PeriodicityPair pair in periodicities)
            {
                // A new closure object is created on each pass, so each menu entry's handler keeps
                // its own pair. If one shared object were reused, every entry would act on the
                // last pair assigned, the weekly one.
                PeriodicityClosure closure = new PeriodicityClosure();
                closure.Owner = this;
                closure.Periodicity = pair;
                // The caption comes from the pair's ToString. The same pair is stored in Tag, so
                // code that receives the item can read the chosen timeframe without parsing the
                // text.
                ButtonItem item = new ButtonItem() { Text = closure.Periodicity.ToString(), Tag = closure.Periodicity };
                item.Click += closure.OnTimeframeSet;
                periodicityButton.SubItems.Add(item);
            }

            // These eleven counts, from 50 to 5000, become the bar-count dropdown entries in this
            // order.
            List<int> barCounts = new List<int>() { 50, 100, 150, 200, 250, 500, 1000, 1500, 2000, 2500, 5000 };
            foreach (int count in barCounts)
            {
                // As with the periodicity entries, a separate closure is created for each count,
                // so clicking the 500 entry passes 500 to its handler and not the last count,
                // 5000.
                QuantityClosure closure = new QuantityClosure();
                closure.Owner = this;
                closure.Index = count;
                // The caption is made by formatting the message text with the count as its
                // argument. For example, a template of "{0} bars" gives "500 bars" for the 500
                // entry. If the template call returns null, the format string becomes empty and
                // the entry has no caption. The raw int is kept in Tag.
                ButtonItem item = new ButtonItem() { Text = string.Format(RibbonStockScanner.GetMessageText() ?? string.Empty, closure.Index), Tag = closure.Index };
                item.Click += closure.OnScannerAction;
                barCountButton.SubItems.Add(item);
            }

            // The container is added to the bar only after both dropdowns have been filled. All
            // ten periodicity entries and eleven count entries are already in place before the bar
            // joins the panel.
            periodBar.Items.Add(periodContainer);
            periodicityButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), frmUIPreview.DecodeString(3, 3, 6, 1081818820)), true, 'g', 0);
            periodicityButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), SplashForm.DecodeString(0L, 'û', 3, 727892345)), true, 'g', 0);
            barCountButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.frmCalcoliRapidi.DecodeText(6, 1569611111, 10)), true, 'g', 0);
            barCountButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ThemeSelectorControl.ResolveText('\u0092', 25, 387664190, 7)), true, 'g', 0);
            tab.Panel.Controls.Add(periodBar);

            // The fourth bar holds three buttons in a single container: run, alert and report.
            // Each calls its own scanner handler on this form.
            RibbonBar runBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(14, null, 8, 1391152081), Text = RibbonStockScanner.GetSubtitleText(), ItemSpacing = 4 };
            ItemContainer runContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem runButton = new ButtonItem() { Text = RibbonStockScanner.GetNoticeText(), ImagePosition = eImagePosition.Top };
            ButtonItem alertButton = new ButtonItem() { Text = RibbonStockScanner.GetHeaderText(), ImagePosition = eImagePosition.Top };
            ButtonItem reportButton = new ButtonItem() { Text = RibbonStockScanner.GetTooltipText(), ImagePosition = eImagePosition.Top };
            runButton.Click += OnScannerRunClick;
            alertButton.Click += OnScannerAlertClick;
            reportButton.Click += OnScannerReportClick;
            runContainer.SubItems.Add(runButton);
            runContainer.SubItems.Add(alertButton);
            runContainer.SubItems.Add(reportButton);
            runBar.Items.Add(runContainer);
            runButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96013596, 4, null)), true, 'g', 0);
            runButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), DataFeedGridForm.DecryptString(3, 470644809, 0, 'w')), true, 'g', 0);
            alertButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ThemeSelectorControl.ResolveText('\u0099', 19, 387664143, 6)), true, 'g', 0);
            alertButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(0, 6, 1925662472, 3)), true, 'g', 0);
            reportButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonOverSpreadWatchlist.DecodeString(96013322, 2, null)), true, 'g', 0);
            reportButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), DataFeedGridForm.DecryptString(3, 470644991, 7, '\u0085')), true, 'g', 0);
            tab.Panel.Controls.Add(runBar);

            // The fifth bar holds the sidebar and settings buttons and follows the same build
            // pattern as the bars above.
            RibbonBar sidebarBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(3, null, 7, 1391152094), Text = RibbonStockScanner.GetErrorText(), ItemSpacing = 4 };
            ItemContainer sidebarContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem sidebarButton = new ButtonItem() { Text = RibbonStockScanner.GetInfoText(), ImagePosition = eImagePosition.Top };
            ButtonItem settingsButton = new ButtonItem() { Text = RibbonStockScanner.GetMenuText(), ImagePosition = eImagePosition.Top };
            sidebarButton.Click += OnScannerSidebarClick;
            settingsButton.Click += OnScannerSettingsClick;
            sidebarContainer.SubItems.Add(sidebarButton);
            sidebarContainer.SubItems.Add(settingsButton);
            sidebarBar.Items.Add(sidebarContainer);
            sidebarButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), DataFeedGridForm.DecryptString(27, 470644499, 2, 'ý')), true, 'g', 0);
            sidebarButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), brameDor.frmCalcoliRapidi.DecodeText(6, 1569611130, 27)), true, 'g', 0);
            settingsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), ThemeSelectorControl.ResolveText('\u0081', 9, 387664151, 5)), true, 'g', 0);
            settingsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(24, 0, 1925662526, 7)), true, 'g', 0);
            tab.Panel.Controls.Add(sidebarBar);

            // The sixth bar holds two containers. The first has three buttons: options, help and
            // chart backtest.
            RibbonBar optionsBar = new RibbonBar() { LicenseKey = RibbonNew.DecodeString(10, null, 6, 1391152095), Text = RibbonStockScanner.GetGroupText(), ItemSpacing = 4 };
            ItemContainer optionsContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem optionsButton = new ButtonItem() { Text = RibbonStockScanner.GetCaptionText(), ImagePosition = eImagePosition.Top };
            ButtonItem helpButton = new ButtonItem() { Text = RibbonStockScanner.GetWarningText(), ImagePosition = eImagePosition.Top };
            ButtonItem chartBacktestButton = new ButtonItem() { Text = RibbonStockScanner.GetLabelText(), ImagePosition = eImagePosition.Top };
            optionsButton.Click += OnScannerOptionsClick;
            helpButton.Click += OnScannerHelpClick;
            chartBacktestButton.Click += OnScannerChartBacktestClick;
            optionsContainer.SubItems.Add(optionsButton);
            optionsContainer.SubItems.Add(helpButton);
            optionsContainer.SubItems.Add(chartBacktestButton);
            optionsBar.Items.Add(optionsContainer);
            optionsButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.frmCalcoliRapidi.DecodeText(2, 1569611164, 14)), true, 'g', 0);
            optionsButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('õ', 18, 387664373, 6)), true, 'g', 0);
            helpButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(6, 15, 1925662943, 4)), true, 'g', 0);
            helpButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), RibbonOverSpreadWatchlist.DecodeString(96013348, 6, null)), true, 'g', 0);
            chartBacktestButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), DataFeedGridForm.DecryptString(2, 470644531, 3, '¤')), true, 'g', 0);
            chartBacktestButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), brameDor.frmCalcoliRapidi.DecodeText(7, 1569611193, 8)), true, 'g', 0);

            // A second container in the same bar holds the close-all button. It sits beside the
            // first container inside the options bar rather than in a bar of its own.
            ItemContainer closeContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem closeAllButton = new ButtonItem() { Text = RibbonStockScanner.GetHintText(), ImagePosition = eImagePosition.Top };
            // Unlike the other buttons, this one calls a handler on EventHandlers.Shared instead
            // of a method of this form, so its behaviour is defined outside this class.
            closeAllButton.Click += EventHandlers.Shared.OnCloseAllClick;
            closeContainer.SubItems.Add(closeAllButton);
            optionsBar.Items.Add(closeContainer);
            closeAllButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), brameDor.frmCalcoliRapidi.DecodeText(4, 1569611226, 4)), true, 'g', 0);
            closeAllButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ThemeSelectorControl.ResolveText('\0', 17, 387664336, 4)), true, 'g', 0);
            // The options bar is the last bar added, after its second container has been filled
            // and its icons loaded.
            tab.Panel.Controls.Add(optionsBar);

            // The panel is added to the ribbon control's child controls before the tab joins the
            // control's item list. This way the tab item, which refers to the panel through
            // tab.Panel, is registered only once its panel is already hosted by the ribbon
            // control.
            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }
    }
}
