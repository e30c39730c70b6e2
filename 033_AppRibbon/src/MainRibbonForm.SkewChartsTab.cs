/*
 * Builds one ribbon tab with two groups and attaches it to the form's ribbon control. The first
 * group stacks three rows, each pairing a right-aligned caption with a pick-only combo box. A
 * ComboBoxHolder owns those combos and their selection handlers, and RibbonState2 gets references
 * to the tab and the combos. The second group holds four image buttons that open drop-down menus,
 * each with the same three text-only captions but wired to twelve different form handlers. Icons
 * are loaded from files under the application's base directory, and the panel and tab are
 * registered with the ribbon only at the very end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Builds the whole tab in one pass and has no return value. Each call creates new items
        /// and subscribes new handlers, so calling it twice would add a second tab with its own
        /// combos and would replace the references stored in RibbonState2.
        /// </summary>
        private void BuildRibbon15()
        {
            // Image paths are built from the executable's folder rather than the current working
            // directory, so icons still resolve when the process starts from elsewhere.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // Caption comes from the localized resource class, so the tab label follows the UI
            // language; the OfficeMobile2014 style sets how the tab header is drawn.
            DevComponents.DotNetBar.RibbonTabItem skewTab = new DevComponents.DotNetBar.RibbonTabItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText12(), Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014 };

            // Stores the tab in RibbonState2 so code outside this method can reach it after the
            // build.
            RibbonState2.Tab = skewTab;
            // A fill-docked panel gives the tab its content area; every bar added below goes into
            // this panel's Controls collection.
            DevComponents.DotNetBar.RibbonPanel tabPanel = new DevComponents.DotNetBar.RibbonPanel() { Dock = System.Windows.Forms.DockStyle.Fill }; skewTab.Panel = tabPanel;

            // Called only after the panel is assigned, so the tab it receives already has a panel;
            // it gets the same base path the icons below use.
            CreateRibbonBar(this, skewTab, basePath, true, false, false);

            // First group: the selection bar. Its Name comes from a DecodeString call, and its
            // visible caption comes from the localized resources.
            DevComponents.DotNetBar.RibbonBar selectionBar = new DevComponents.DotNetBar.RibbonBar() { Name = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(12, null, 3, 1391152090), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText07(), ItemSpacing = 4 };

            // The holder keeps the three combos plus a back-reference to this form; its own
            // handlers, not this method, respond to selection changes.
            var comboHolder = new MainRibbonForm.ComboBoxHolder() { Owner = this };
            // A vertical container stacks the three rows below it top to bottom inside the single
            // bar.
            DevComponents.DotNetBar.ItemContainer rowsContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4, LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical };

            selectionBar.Items.Add(rowsContainer);

            // Each row is a plain container that lays its caption and its combo out side by side.
            var firstRow = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            var secondRow = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };
            var thirdRow = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            rowsContainer.SubItems.Add(firstRow);
            rowsContainer.SubItems.Add(secondRow);
            rowsContainer.SubItems.Add(thirdRow);

            // All three captions are 120 wide and 28 high, right-aligned and vertically centred,
            // so the combos start at the same x position in every row.
            var firstLabel = new DevComponents.DotNetBar.LabelItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText02(), Width = 120, Height = 28, TextAlignment = System.Drawing.StringAlignment.Far, TextLineAlignment = System.Drawing.StringAlignment.Center };

            var secondLabel = new DevComponents.DotNetBar.LabelItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText04(), Width = 120, Height = 28, TextAlignment = System.Drawing.StringAlignment.Far, TextLineAlignment = System.Drawing.StringAlignment.Center };

            var thirdLabel = new DevComponents.DotNetBar.LabelItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText06(), Width = 120, Height = 28, TextAlignment = System.Drawing.StringAlignment.Far, TextLineAlignment = System.Drawing.StringAlignment.Center };

            firstRow.SubItems.Add(firstLabel);
            secondRow.SubItems.Add(secondLabel);
            thirdRow.SubItems.Add(thirdLabel);

            // DropDownList lets users only choose listed entries, not type free text; no items are
            // added here, so the lists start empty until other code fills them.
            comboHolder.FirstSkewItem = new DevComponents.DotNetBar.ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            comboHolder.SecondSkewItem = new DevComponents.DotNetBar.ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            comboHolder.ExpiryItem = new DevComponents.DotNetBar.ComboBoxItem() { ComboWidth = 200, DropDownWidth = 200, DropDownStyle = ComboBoxStyle.DropDownList };

            // Keeps form-level references to the same combo instances the holder owns, so other
            // code can read or fill them without going through the holder.
            RibbonState2.FirstComboBox = comboHolder.FirstSkewItem;
            RibbonState2.SecondComboBox = comboHolder.SecondSkewItem;
            RibbonState2.ThirdComboBox = comboHolder.ExpiryItem;

            // Each combo is added after its caption, so it appears to the right of that caption in
            // its row.
            firstRow.SubItems.Add(comboHolder.FirstSkewItem);
            secondRow.SubItems.Add(comboHolder.SecondSkewItem);
            thirdRow.SubItems.Add(comboHolder.ExpiryItem);

            // Each combo has its own handler on the holder, so a change in one is handled
            // separately from a change in the others.
            comboHolder.FirstSkewItem.SelectedIndexChanged += comboHolder.OnSkewSelection1Click;

            comboHolder.SecondSkewItem.SelectedIndexChanged += comboHolder.OnSkewSelection2Click;

            // The third combo uses a differently named handler from the first two.
            comboHolder.ExpiryItem.SelectedIndexChanged += comboHolder.OnSkewSelectionChanged;

            // The selection bar goes into the tab panel before the charts bar.
            skewTab.Panel.Controls.Add(selectionBar);

            // Second group: the charts bar. Its Name also comes from a DecodeString call, and its
            // caption is localized.
            DevComponents.DotNetBar.RibbonBar chartsBar = new DevComponents.DotNetBar.RibbonBar() { Name = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(14, null, 2, 1391152091), Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText11(), ItemSpacing = 4 };

            var chartsContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            chartsBar.Items.Add(chartsContainer);

            // AutoExpandOnClick makes a click open the button's sub-item menu, so these buttons
            // act only as menu openers and have no Click handler of their own.
            DevComponents.DotNetBar.ButtonItem firstChartButton = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText13(), ImagePosition = DevComponents.DotNetBar.eImagePosition.Top, AutoExpandOnClick = true };

            DevComponents.DotNetBar.ButtonItem secondChartButton = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText08(), ImagePosition = DevComponents.DotNetBar.eImagePosition.Top, AutoExpandOnClick = true };

            DevComponents.DotNetBar.ButtonItem thirdChartButton = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText10(), ImagePosition = DevComponents.DotNetBar.eImagePosition.Top, AutoExpandOnClick = true };

            chartsContainer.SubItems.Add(firstChartButton);
            chartsContainer.SubItems.Add(secondChartButton);
            chartsContainer.SubItems.Add(thirdChartButton);

            // Each icon path has three parts: the base directory, a folder segment and a file
            // name. Every image and hover image is loaded the same way, and the hover image
            // replaces the normal one while the pointer is over the button.
            firstChartButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(24, 15, 7, 1081818799)), true, 'g', 0);
            firstChartButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), App.Ribbon.SplashForm.DecodeString(7L, '\u009B', 0, 727892311)), true, 'g', 0);

            secondChartButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214041843, 'ü', typeof(MainRibbonForm.ToolbarMarker), 0)), true, 'g', 0);
            secondChartButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.Forms.frmUIPreview.DecodeString(1, 6, 1, 1081818127)), true, 'g', 0);

            thirdChartButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), App.Ribbon.SplashForm.DecodeString(9L, 'E', 7, 727893868)), true, 'g', 0);
            thirdChartButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604962535, null, 'C', 8)), true, 'g', 0);

            // Nine text-only menu entries, three per chart button. Each button's menu repeats the
            // same three localized captions (LocalizedText01, 03, 05), so identical captions lead
            // to different actions depending on which button's menu they sit in.
            DevComponents.DotNetBar.ButtonItem firstViewOne = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText01(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem firstViewTwo = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText03(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem firstViewThree = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText05(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem secondViewOne = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText01(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem secondViewTwo = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText03(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem secondViewThree = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText05(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem thirdViewOne = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText01(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem thirdViewTwo = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText03(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem thirdViewThree = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText05(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };

            // The order of Add sets the order entries appear in each menu; the handler is tied to
            // the item itself, not to its position.
            firstChartButton.SubItems.Add(firstViewOne);
            firstChartButton.SubItems.Add(firstViewTwo);
            firstChartButton.SubItems.Add(firstViewThree);
            secondChartButton.SubItems.Add(secondViewOne);
            secondChartButton.SubItems.Add(secondViewTwo);
            secondChartButton.SubItems.Add(secondViewThree);
            thirdChartButton.SubItems.Add(thirdViewOne);
            thirdChartButton.SubItems.Add(thirdViewTwo);
            thirdChartButton.SubItems.Add(thirdViewThree);
            // Each of the nine entries gets a different form handler, so changing the captions or
            // order above does not change which action an item runs.
            firstViewOne.Click += OnVolatilityConeAlt;
            firstViewTwo.Click += OnAboutStrategyFeatures;
            firstViewThree.Click += OnChartStrategyAlt;
            secondViewOne.Click += OnChartStrategyTwo;
            secondViewTwo.Click += OnDialogLaunchOne;
            secondViewThree.Click += OnChartsRibbon;
            thirdViewOne.Click += OnDialogLaunchTwo;
            thirdViewTwo.Click += OnBuildStrategyAlt;
            thirdViewThree.Click += OnVolatilityConeThree;

            // A separate container in the same bar keeps the fourth button apart from the first
            // three.
            var quickContainer = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            chartsBar.Items.Add(quickContainer);

            // Built like the other chart buttons: icon on top, and a click opens its menu.
            DevComponents.DotNetBar.ButtonItem quickChartButton = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText09(), ImagePosition = DevComponents.DotNetBar.eImagePosition.Top, AutoExpandOnClick = true };

            quickContainer.SubItems.Add(quickChartButton);
            // Uses the same folder-segment arguments as the second chart button's image and hover
            // image; only the file-name arguments differ.
            quickChartButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013307, 0, null), brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961242, null, 'è', 6)), true, 'g', 0);

            quickChartButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(0, null, 5, 1391152748)), true, 'g', 0);

            // The same three captions again, each wired to its own handler below.
            DevComponents.DotNetBar.ButtonItem quickViewOne = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText01(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem quickViewTwo = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText03(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };
            DevComponents.DotNetBar.ButtonItem quickViewThree = new DevComponents.DotNetBar.ButtonItem() { Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.LocalizedText05(), ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways };

            quickChartButton.SubItems.Add(quickViewOne);
            quickChartButton.SubItems.Add(quickViewTwo);
            quickChartButton.SubItems.Add(quickViewThree);

            // These three handlers differ from the nine wired to the other chart buttons.
            quickViewOne.Click += OnSplashCompleteStrategy;
            quickViewTwo.Click += OnPortfolioRefresh;
            quickViewThree.Click += OnComparisonAlt;

            // Added after the selection bar, so the charts bar follows it in the panel's control
            // list.
            skewTab.Panel.Controls.Add(chartsBar);

            // Both steps are needed: the panel must be in the ribbon control's Controls to show
            // the tab's content, and the tab item must be in Items for its header to appear.
            ribbonControl.Controls.Add(skewTab.Panel);
            ribbonControl.Items.Add(skewTab);
        }
    }
}
