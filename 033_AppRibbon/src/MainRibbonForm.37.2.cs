/*
 * Builds a ribbon tab holding nine chart-periodicity buttons and attaches it to the form's ribbon
 * control. BuildRibbon creates the tab and its panel and passes the tab to BuildRibbonBar. It then
 * builds a separate RibbonBar that holds one titled container with three vertical columns of three
 * buttons each, ordered from one minute up to one month. Each button gets a caption from a
 * periodicity formatter, an image and hover image, and its own click handler, and is stored on an
 * ActivePanel property so other code can reach it. The first part configures items through static
 * helper calls; from the daily button onward, Text, ImagePosition, ButtonStyle, images and Click
 * are set directly. The bar, panel and tab are attached to the ribbon only at the end, after
 * everything inside them is built.
 */
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so all its effects land on ActivePanel,
        /// ribbonControl and the objects it creates. Each call builds new objects and appends a new
        /// tab to the ribbon. A second call would therefore add a second periodicity tab and
        /// overwrite every ActivePanel button property with the new buttons.
        /// </summary>
        private void BuildRibbon()
        {
            // The name for BuildRibbonBar comes back typed as object and is passed on through 'as
            // string'. If the result is not a string, BuildRibbonBar receives null instead of an
            // InvalidCastException being thrown.
            object ribbonName = WatchlistSettingsPanel.GetDomainText<System.AppDomain>(
                TextBuilder.GetCurrentDomain('Ž', 369), 'Ͱ', 794);

            // The tab is created first because every later step configures it, pairs a panel with
            // it, or attaches it to the ribbon at the very end.
            DevComponents.DotNetBar.RibbonTabItem periodicityTab =
                new DevComponents.DotNetBar.RibbonTabItem();
            // The tab and the ribbon bar below both receive the result of GetDefaultText, so
            // changing that resource changes the text passed for both.
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<
                DevComponents.DotNetBar.BaseItem, string>(periodicityTab,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetDefaultText(),
                208, '\u0094');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.SetStyle<
                DevComponents.DotNetBar.BaseItem>(periodicityTab,
                (DevComponents.DotNetBar.eDotNetBarStyle)9, 'Ŵ', 316);

            // Published on ActivePanel before any buttons exist. Code reading PeriodicityTab
            // during the rest of this method would see a tab that is still empty and not yet on
            // the ribbon.
            ActivePanel.PeriodicityTab = periodicityTab;
            // The panel is passed DockStyle.Fill and then paired with the tab through SetTabPanel.
            // The end of the method adds periodicityTab.Panel, not this local, to the ribbon; if
            // Panel is still null there, reading its Controls throws NullReferenceException.
            DevComponents.DotNetBar.RibbonPanel tabPanel =
                new DevComponents.DotNetBar.RibbonPanel();
            brameDor.Forms.Subviews.CtlSettingsSpeech.SetDock<System.Windows.Forms.Control>(
                tabPanel, System.Windows.Forms.DockStyle.Fill, 904, 948);
            DashboardControl.SetTabPanel<DevComponents.DotNetBar.RibbonTabItem,
                DevComponents.DotNetBar.RibbonPanel>(periodicityTab, tabPanel, 217, 208);

            // Called with the form, the tab, the name and the flags true, false, false. It runs
            // before the local ribbonBar is created and does not receive that bar, so it cannot
            // depend on it.
            BuildRibbonBar(this, periodicityTab, ribbonName as string, true, false, false);

            // This bar hosts the whole periodicity grid. Before any items are added, it receives a
            // looked-up string through SetLicenseKey, the same default text as the tab, and tab
            // index 4.
            DevComponents.DotNetBar.RibbonBar ribbonBar = new DevComponents.DotNetBar.RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, DevComponents.DotNetBar.RibbonBar>(
                ribbonBar,
                brameDor.Resources.UserControls.Sidebar.frmStrategySettings.GetText(28, 2, 182111300, null),
                691, 'ʛ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<
                System.Windows.Forms.Control, string>(ribbonBar,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetDefaultText(),
                'ø', 202);
            brameDor.Resources.Forms.Common.SetTabIndex<DevComponents.DotNetBar.RibbonBar>(
                ribbonBar, 4, 902, 902);

            // periodContainer is the titled outer container. Its three children, added further
            // down, are the minute column, the short-days column and the long-periods column, and
            // the order in which they are added is their order inside it.
            DevComponents.DotNetBar.ItemContainer periodContainer =
                new DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<DevComponents.DotNetBar.ItemContainer>(
                periodContainer, 1, 'ǩ', 460);
            brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.SetTitlePosition<
                DevComponents.DotNetBar.ItemContainer>(periodContainer,
                (DevComponents.DotNetBar.eTitlePosition)0, 959, 'Λ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.SetTitleVisible<
                DevComponents.DotNetBar.ItemContainer>(periodContainer, true, 'ͣ', 770);
            // The title text is the prefix resource string joined with a second resource string,
            // passed to Concat in that order.
            brameDor.Resources.Forms.Ribbon.RibbonNew.SetTitleText<
                DevComponents.DotNetBar.ItemContainer, string>(periodContainer,
                SoundSettingsControl.Concat<string, string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetPrefixText(),
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.GetText(2, 0, 2046528374, 0),
                    718, 695),
                123, 4);

            // Each of the next nine statements fetches periodContainer's title style again through
            // GetTitleStyle and hands it to a helper with one setting. In order these are a style
            // class, a Solid top border, a border color, two ApplyBorderStyle calls with Solid, a
            // Solid bottom border, Square corners, centered text, and a title color from
            // GetTitleColor.
            brameDor.Resources.Forms.Aphorisms.SetStyleClass<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 373, 'Ĳ'),
                ResourceLookup.GetStyleClass('ǁ', 'Ƹ'), 598, 530);
            brameDor.Resources.Forms.Ribbon.RibbonChart.SetBorderTop<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 62, 'y'),
                DevComponents.DotNetBar.eStyleBorderType.Solid, 764, '˩');
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetBorderColor<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 476, 'ƛ'),
                Program.ResolveColor(366, 362), 'ķ', 286);
            ProgressHostControl.ApplyBorderStyle<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 274, 'ŕ'),
                DevComponents.DotNetBar.eStyleBorderType.Solid, '̕', 867);
            ProgressHostControl.ApplyBorderStyle<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 93, '\u001A'),
                DevComponents.DotNetBar.eStyleBorderType.Solid, '̼', 843);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.SetBorderBottom<
                DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 922, 'ϝ'),
                DevComponents.DotNetBar.eStyleBorderType.Solid, 413, 'ƺ');
            brameDor.Resources.UserControls.Sidebar.chartStrategy.SetCornerType<
                DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 510, 'ƹ'),
                DevComponents.DotNetBar.eCornerType.Square, 258, 321);
            ResourceLookup.SetTextAlignment<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 691, '˴'),
                DevComponents.DotNetBar.eStyleTextAlignment.Center, 299, 375);
            brameDor.Resources.UserControls.DataManager.SetTextColor<DevComponents.DotNetBar.ElementStyle>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.GetTitleStyle<
                    DevComponents.DotNetBar.ItemContainer>(periodContainer, 283, 'Ŝ'),
                brameDor.Resources.Forms.frmMain.GetTitleColor(603, 574), 817, '̤');

            // First column: spacing 1 and vertical layout, so its three buttons are stacked in the
            // order they are added.
            DevComponents.DotNetBar.ItemContainer minutesContainer =
                new DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<DevComponents.DotNetBar.ItemContainer>(
                minutesContainer, 1, 'ƛ', 446);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetLayoutOrientation<
                DevComponents.DotNetBar.ItemContainer>(minutesContainer,
                DevComponents.DotNetBar.eOrientation.Vertical, 931, 'ϕ');

            // Each minute button's caption comes from FormatPeriodicity with Periodicity.Minute
            // and a count, here 1. The 5- and 15-minute buttons repeat the same text,
            // image-position and ImageAndText-style calls with only the count changed.
            DevComponents.DotNetBar.ButtonItem oneMinuteButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<
                DevComponents.DotNetBar.BaseItem, string>(oneMinuteButton,
                Program.FormatPeriodicity(DataFeed.Periodicity.Minute, 1, 778, 892), 157, 'Ù');
            PowerSavingsPanel.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(oneMinuteButton,
                DevComponents.DotNetBar.eImagePosition.Left, 493, 'ǎ');
            brameDor.Resources.Forms.frmMain_it.SetButtonStyle<DevComponents.DotNetBar.ButtonItem>(
                oneMinuteButton, DevComponents.DotNetBar.eButtonStyle.ImageAndText, '\u0090', 166);

            DevComponents.DotNetBar.ButtonItem fiveMinuteButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<
                DevComponents.DotNetBar.BaseItem, string>(fiveMinuteButton,
                Program.FormatPeriodicity(DataFeed.Periodicity.Minute, 5, 203, 189), 98, '&');
            PowerSavingsPanel.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(fiveMinuteButton,
                DevComponents.DotNetBar.eImagePosition.Left, 381, 'Ş');
            brameDor.Resources.Forms.frmMain_it.SetButtonStyle<DevComponents.DotNetBar.ButtonItem>(
                fiveMinuteButton, DevComponents.DotNetBar.eButtonStyle.ImageAndText, 'Ϭ', 986);

            DevComponents.DotNetBar.ButtonItem fifteenMinuteButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<
                DevComponents.DotNetBar.BaseItem, string>(fifteenMinuteButton,
                Program.FormatPeriodicity(DataFeed.Periodicity.Minute, 15, 120, 14), 506, 'ƾ');
            PowerSavingsPanel.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(fifteenMinuteButton,
                DevComponents.DotNetBar.eImagePosition.Left, 855, 'ʹ');
            brameDor.Resources.Forms.frmMain_it.SetButtonStyle<DevComponents.DotNetBar.ButtonItem>(
                fifteenMinuteButton, DevComponents.DotNetBar.eButtonStyle.ImageAndText, 'ϣ', 981);

            // Images are assigned in a separate pass after all three buttons exist. Each button
            // receives its own GetButtonImage and GetButtonHoverImage calls, the same pair every
            // periodicity button in this method receives.
            OrderConfirmationPanel.SetButtonImage<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(
                oneMinuteButton, brameDor.Resources.Forms.frmMainImages.GetButtonImage(), 705, 'ʟ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<
                DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(oneMinuteButton,
                brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage(), 921, 'Ο');
            OrderConfirmationPanel.SetButtonImage<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(
                fiveMinuteButton, brameDor.Resources.Forms.frmMainImages.GetButtonImage(), 474, 'Ƅ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<
                DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(fiveMinuteButton,
                brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage(), 298, 'Ĭ');
            OrderConfirmationPanel.SetButtonImage<System.Drawing.Image, DevComponents.DotNetBar.ButtonItem>(
                fifteenMinuteButton, brameDor.Resources.Forms.frmMainImages.GetButtonImage(), 585, 'ȗ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetHoverImage<
                DevComponents.DotNetBar.ButtonItem, System.Drawing.Image>(fifteenMinuteButton,
                brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage(), 982, 'ϐ');

            // The buttons go into minutesContainer's sub-items in the order 1, 5, 15. Only after
            // that is the filled column added to periodContainer, which makes it the first of the
            // three columns.
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<
                DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<
                    DevComponents.DotNetBar.BaseItem>(minutesContainer, 'Η', 929),
                oneMinuteButton, 310, 365);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<
                DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<
                    DevComponents.DotNetBar.BaseItem>(minutesContainer, 'a', 87),
                fiveMinuteButton, 617, 562);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<
                DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<
                    DevComponents.DotNetBar.BaseItem>(minutesContainer, '\u0092', 164),
                fifteenMinuteButton, 880, 811);
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<
                DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.GetSubItems<
                    DevComponents.DotNetBar.BaseItem>(periodContainer, 'ƨ', 414),
                minutesContainer, 674, 761);

            // These are stored under the ActivePanel names as they stand: the 1-minute button as
            // EditButton, the 5-minute as CopyButton, and the 15-minute as DeleteButton. Code that
            // uses those properties acts on these periodicity buttons.
            ActivePanel.EditButton = oneMinuteButton;
            ActivePanel.CopyButton = fiveMinuteButton;
            ActivePanel.DeleteButton = fifteenMinuteButton;
            // Each of the nine buttons gets a distinct handler. These three are registered through
            // AddClickHandler, while the six later buttons subscribe to Click directly.
            brameDor.frmConnectDataFeed.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(
                oneMinuteButton, new System.EventHandler(OnOneMinutePeriodClick), '̱', '̢');
            brameDor.frmConnectDataFeed.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(
                fiveMinuteButton, new System.EventHandler(OnFiveMinutePeriodClick), '˩', '˺');
            brameDor.frmConnectDataFeed.AddClickHandler<DevComponents.DotNetBar.BaseItem, System.EventHandler>(
                fifteenMinuteButton, new System.EventHandler(OnFifteenMinutePeriodClick), 'º', '©');

            // Second column, with the same spacing and vertical layout as the first. It holds 30
            // minutes, 1 day and 2 days, so it spans the step from intraday to daily periods.
            DevComponents.DotNetBar.ItemContainer shortDaysContainer =
                new DevComponents.DotNetBar.ItemContainer();
            brameDor.Resources.Forms.Aphorisms.SetItemSpacing<DevComponents.DotNetBar.ItemContainer>(
                shortDaysContainer, 1, '̗', 818);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.SetLayoutOrientation<
                DevComponents.DotNetBar.ItemContainer>(shortDaysContainer,
                DevComponents.DotNetBar.eOrientation.Vertical, 595, 'ȥ');

            // The 30-minute caption still uses FormatPeriodicity with count 30, like the first
            // column. The two daily buttons after it take their captions from
            // ChartSelection.GetPeriodicityTitle instead.
            DevComponents.DotNetBar.ButtonItem thirtyMinuteButton = new DevComponents.DotNetBar.ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetItemText<
                DevComponents.DotNetBar.BaseItem, string>(thirtyMinuteButton,
                Program.FormatPeriodicity(DataFeed.Periodicity.Minute, 30, 48, 70), 366, 'Ī');
            PowerSavingsPanel.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(thirtyMinuteButton,
                DevComponents.DotNetBar.eImagePosition.Left, 219, 'ø');
            brameDor.Resources.Forms.frmMain_it.SetButtonStyle<DevComponents.DotNetBar.ButtonItem>(
                thirtyMinuteButton, DevComponents.DotNetBar.eButtonStyle.ImageAndText, '¥', 147);

            DevComponents.DotNetBar.ButtonItem dailyButton = new DevComponents.DotNetBar.ButtonItem();
            // GetPeriodicityTitle(Daily, 1) gives the one-day caption, and (Daily, 2) gives the
            // two-day caption below. From this button on, Text, ImagePosition and ButtonStyle are
            // set directly with the Left and ImageAndText values.
            dailyButton.Text = DataFeed.ChartSelection.GetPeriodicityTitle(DataFeed.Periodicity.Daily, 1);
            dailyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            dailyButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            DevComponents.DotNetBar.ButtonItem twoDayButton = new DevComponents.DotNetBar.ButtonItem();
            twoDayButton.Text = DataFeed.ChartSelection.GetPeriodicityTitle(DataFeed.Periodicity.Daily, 2);
            twoDayButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            twoDayButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            // Same image pass as for the minute column, done after all three buttons of this
            // column exist.
            thirtyMinuteButton.Image = brameDor.Resources.Forms.frmMainImages.GetButtonImage();
            thirtyMinuteButton.HoverImage = brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage();
            dailyButton.Image = brameDor.Resources.Forms.frmMainImages.GetButtonImage();
            dailyButton.HoverImage = brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage();
            twoDayButton.Image = brameDor.Resources.Forms.frmMainImages.GetButtonImage();
            twoDayButton.HoverImage = brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage();

            // Inside the column the order is 30 minutes, daily, two days. Adding the column to
            // periodContainer after minutesContainer makes it the second column.
            shortDaysContainer.SubItems.Add(thirtyMinuteButton);
            shortDaysContainer.SubItems.Add(dailyButton);
            shortDaysContainer.SubItems.Add(twoDayButton);
            periodContainer.SubItems.Add(shortDaysContainer);

            // Stored under the ActivePanel names as they stand: the 30-minute button as
            // Minute30Button, the daily button as ExportButton, and the two-day button as
            // DayButton.
            ActivePanel.Minute30Button = thirtyMinuteButton;
            ActivePanel.ExportButton = dailyButton;
            ActivePanel.DayButton = twoDayButton;
            thirtyMinuteButton.Click += new System.EventHandler(OnThirtyMinutePeriodClick);
            dailyButton.Click += new System.EventHandler(OnDailyPeriodClick);
            twoDayButton.Click += new System.EventHandler(OnTwoDayPeriodClick);

            // Third column, with spacing 1 and vertical layout like the other two. It holds the
            // longest periods in the grid: 4 days, weekly and monthly.
            DevComponents.DotNetBar.ItemContainer longPeriodsContainer =
                new DevComponents.DotNetBar.ItemContainer();
            longPeriodsContainer.ItemSpacing = 1;
            longPeriodsContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;

            DevComponents.DotNetBar.ButtonItem fourDayButton = new DevComponents.DotNetBar.ButtonItem();
            // Four days is expressed as Periodicity.Daily with count 4. Weekly and monthly use
            // their own Periodicity values with count 1.
            fourDayButton.Text = DataFeed.ChartSelection.GetPeriodicityTitle(DataFeed.Periodicity.Daily, 4);
            fourDayButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            fourDayButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            DevComponents.DotNetBar.ButtonItem weeklyButton = new DevComponents.DotNetBar.ButtonItem();
            weeklyButton.Text = DataFeed.ChartSelection.GetPeriodicityTitle(DataFeed.Periodicity.Weekly, 1);
            weeklyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            weeklyButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            DevComponents.DotNetBar.ButtonItem monthlyButton = new DevComponents.DotNetBar.ButtonItem();
            monthlyButton.Text = DataFeed.ChartSelection.GetPeriodicityTitle(DataFeed.Periodicity.Monthly, 1);
            monthlyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            monthlyButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

            // Same image pass as the other columns, after all three buttons of this column exist.
            fourDayButton.Image = brameDor.Resources.Forms.frmMainImages.GetButtonImage();
            fourDayButton.HoverImage = brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage();
            weeklyButton.Image = brameDor.Resources.Forms.frmMainImages.GetButtonImage();
            weeklyButton.HoverImage = brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage();
            monthlyButton.Image = brameDor.Resources.Forms.frmMainImages.GetButtonImage();
            monthlyButton.HoverImage = brameDor.Resources.Forms.frmMainImages.GetButtonHoverImage();

            longPeriodsContainer.SubItems.Add(fourDayButton);
            longPeriodsContainer.SubItems.Add(weeklyButton);
            longPeriodsContainer.SubItems.Add(monthlyButton);
            // Added last, so this column comes third, after the minute and short-days columns.
            periodContainer.SubItems.Add(longPeriodsContainer);

            // Stored under the ActivePanel names as they stand: the 4-day button as RefreshButton,
            // the weekly button as MonthButton, and the monthly button as HelpButton.
            ActivePanel.RefreshButton = fourDayButton;
            ActivePanel.MonthButton = weeklyButton;
            ActivePanel.HelpButton = monthlyButton;
            fourDayButton.Click += new System.EventHandler(OnFourDayPeriodClick);
            weeklyButton.Click += new System.EventHandler(OnWeeklyPeriodClick);
            monthlyButton.Click += new System.EventHandler(OnMonthlyPeriodClick);

            // Only the fully built periodContainer is placed into ribbonBar's sub-items, which are
            // obtained through Program.GetSubItems. The bar therefore holds one top-level
            // container with the nine buttons nested in three columns, not nine loose buttons.
            brameDor.Resources.Forms.Ribbon.RibbonFile.AddSubItem<
                DevComponents.DotNetBar.SubItemsCollection, DevComponents.DotNetBar.BaseItem>(
                Program.GetSubItems<DevComponents.DotNetBar.RibbonBar>(ribbonBar, 'ƻ', 502),
                periodContainer, 831, 868);

            // Attachment runs from the innermost object outward: the bar goes onto the tab's
            // panel, then the panel onto the ribbon's controls, then the tab into the ribbon's
            // items.
            periodicityTab.Panel.Controls.Add(ribbonBar);
            ribbonControl.Ribbon.Controls.Add(periodicityTab.Panel);
            // The tab is added to Items last, after its panel is already among the ribbon's
            // controls. Items.Add appends it after any tabs already in the ribbon.
            ribbonControl.Ribbon.Items.Add(periodicityTab);
        }
    }
}
