/*
 * Builds one ribbon tab for comparing strategies. It adds a bar of four mode buttons and an
 * actions bar of strategy commands, and hands the same tab to BuildRibbonBar and CreateRibbonBar
 * for further bars. Each button's normal and hover images are loaded from files under the
 * application's base directory, and each Click is wired to a handler on this form. The tab, the
 * four mode buttons, the delete button and the charts button are stored on Backtests so code
 * outside this method can reach them. The tab is attached to the ribbon control only at the very
 * end, after every bar has been built.
 */
namespace App.Ribbon
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using global::brameDor.Resources.Forms;
    using global::brameDor.Resources.Forms.Ribbon;
    using global::brameDor.Resources.UserControls.Sidebar;

    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void BuildRibbonMenus()
        {
            // Every image path below is rooted here. Images therefore resolve against the
            // application's own folder, not the process's current working directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = RibbonIcebergStrategyComparison.TabText();
            tab.Style = (eDotNetBarStyle)9;
            // Backtests keeps a reference to this tab so other code can reach it after this method
            // returns.
            Backtests.ModeTab = tab;
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            // The panel must be attached before BuildRibbonBar receives the tab, because the bars
            // built below are added through tab.Panel.
            tab.Panel = panel;
            // This overload is called with all three flags false, before the mode bar exists. The
            // later call uses a longer overload with out parameters.
            BuildRibbonBar(this, tab, basePath, false, false, false);

            RibbonBar modeBar = new RibbonBar();
            // The actions bar gets the same call right after it is created, with different
            // arguments.
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(modeBar, frmStrategySettings.DecodeString(14, 0, 182111302, null), 144, '¸');
            modeBar.Text = RibbonIcebergStrategyComparison.ModeBarText();
            // The spacing of 4 matches the ItemSpacing given to each container inside this bar.
            Common.SetItemSpacing<RibbonBar>(modeBar, 4, 452, 452);

            // Groups the four mode buttons in one container. Each button shows its image above its
            // text.
            ItemContainer modeContainer = new ItemContainer();
            modeContainer.ItemSpacing = 4;
            ButtonItem modeOneButton = new ButtonItem();
            modeOneButton.Text = RibbonIcebergStrategyComparison.ModeOneText();
            modeOneButton.ImagePosition = eImagePosition.Top;
            ButtonItem modeTwoButton = new ButtonItem();
            modeTwoButton.Text = RibbonIcebergStrategyComparison.ModeTwoText();
            modeTwoButton.ImagePosition = eImagePosition.Top;
            ButtonItem modeThreeButton = new ButtonItem();
            modeThreeButton.Text = RibbonIcebergStrategyComparison.ModeThreeText();
            modeThreeButton.ImagePosition = eImagePosition.Top;
            ButtonItem modeFourButton = new ButtonItem();
            modeFourButton.Text = RibbonIcebergStrategyComparison.ModeFourText();
            modeFourButton.ImagePosition = eImagePosition.Top;
            modeContainer.SubItems.Add(modeOneButton);
            modeContainer.SubItems.Add(modeTwoButton);
            modeContainer.SubItems.Add(modeThreeButton);
            modeContainer.SubItems.Add(modeFourButton);
            modeBar.Items.Add(modeContainer);

            // Publishes the mode buttons on Backtests so code outside this method can reach them.
            Backtests.ModeOneButton = modeOneButton;
            Backtests.ModeTwoButton = modeTwoButton;
            Backtests.ModeThreeButton = modeThreeButton;
            Backtests.ModeFourButton = modeFourButton;

            // Each path is base directory, then a folder segment, then a file name. Image.FromFile
            // throws if the file is missing or is not a valid image. None of these calls is
            // caught, so one bad file ends the method before the tab is added to the ribbon. The
            // second argument turns on the file's embedded color management. GDI+ keeps the file
            // open for as long as the image lives.
            modeOneButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 10L), frmStrategySettings.DecodeString(11, 0, 182110709, null)), true);
            modeOneButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 1L), RibbonIcebergPortfolio.DecodeString(45598717, null, 5)), true);
            modeTwoButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 8L), RibbonChart.DecodeString(7, 1596270124, 11)), true);
            modeTwoButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 14L), OrderConfirmationPanel.DecodeString(1955390359, 7, 2L, 6)), true);
            modeThreeButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(3, null, 826341456, 6L), FeedConnection.DecodeString(307718534, null, 3)), true);
            modeThreeButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(8, null, 826341467, 11L), frmStrategySettings.DecodeString(14, 0, 182110614, null)), true);
            modeFourButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(5, null, 826341462, 8L), RibbonIcebergPortfolio.DecodeString(45598658, null, 4)), true);
            modeFourButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 10L), RibbonChart.DecodeString(0, 1596270134, 15)), true);

            // Each mode button gets its own handler, in order: activated, focused, selected,
            // loaded.
            modeOneButton.Click += new EventHandler(OnStrategyActivated);
            modeTwoButton.Click += new EventHandler(OnStrategyFocused);
            modeThreeButton.Click += new EventHandler(OnStrategySelected);
            modeFourButton.Click += new EventHandler(OnStrategyLoaded);
            // The mode bar goes onto the tab only after its container and buttons are complete.
            tab.Panel.Controls.Add(modeBar);

            // The actions bar holds two containers. The first has feature triggers, volatility and
            // delete; the second has clone and chart.
            RibbonBar actionsBar = new RibbonBar();
            IcebergSettingsPanel2.SetLicenseKey<string, RibbonBar>(actionsBar, frmStrategySettings.DecodeString(15, 8, 182111310, null), 666, 'ʲ');
            actionsBar.Text = RibbonIcebergStrategyComparison.ActionsBarText();
            Common.SetItemSpacing<RibbonBar>(actionsBar, 4, 786, 786);

            ItemContainer actionsContainer = new ItemContainer();
            actionsContainer.ItemSpacing = 4;
            ButtonItem featureTriggersButton = new ButtonItem();
            featureTriggersButton.Text = RibbonIcebergStrategyComparison.FeatureTriggersText();
            featureTriggersButton.ImagePosition = eImagePosition.Top;
            ButtonItem volatilityButton = new ButtonItem();
            volatilityButton.Text = RibbonIcebergStrategyComparison.VolatilityText();
            volatilityButton.ImagePosition = eImagePosition.Top;
            ButtonItem deleteButton = new ButtonItem();
            deleteButton.Text = RibbonIcebergStrategyComparison.DeleteText();
            deleteButton.ImagePosition = eImagePosition.Top;
            actionsContainer.SubItems.Add(featureTriggersButton);
            actionsContainer.SubItems.Add(volatilityButton);
            actionsContainer.SubItems.Add(deleteButton);
            actionsBar.Items.Add(actionsContainer);

            featureTriggersButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 14L), OrderConfirmationPanel.DecodeString(1955390335, 5, 12L, 30)), true);
            featureTriggersButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(7, null, 826341460, 13L), FeedConnection.DecodeString(307718502, null, 0)), true);
            volatilityButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 7L), frmStrategySettings.DecodeString(1, 4, 182110632, null)), true);
            volatilityButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(0, null, 826341459, 9L), RibbonIcebergPortfolio.DecodeString(45598633, null, 8)), true);
            deleteButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(6, null, 826341461, 15L), RibbonChart.DecodeString(8, 1596270168, 10)), true);
            deleteButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 3L), OrderConfirmationPanel.DecodeString(1955390295, 1, 12L, 31)), true);

            // Wired after the images load, so a missing image file means these handlers are never
            // attached.
            featureTriggersButton.Click += new EventHandler(OnStrategyFeatureTriggersClick);
            volatilityButton.Click += new EventHandler(OnStrategyVolatilityClick);
            deleteButton.Click += new EventHandler(OnStrategyDeleteClick);
            // Delete is the only button from the first actions container exposed on Backtests.
            Backtests.ExtraButton = deleteButton;

            // Clone and chart go in a second container in the same bar, so they form a separate
            // group beside the first three buttons.
            ItemContainer cloneContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem cloneButton = new ButtonItem();
            cloneButton.Text = RibbonIcebergStrategyComparison.CloneText();
            cloneButton.ImagePosition = eImagePosition.Top;
            ButtonItem chartButton = new ButtonItem();
            chartButton.Text = RibbonIcebergStrategyComparison.ChartText();
            chartButton.ImagePosition = eImagePosition.Top;
            cloneContainer.SubItems.Add(cloneButton);
            cloneContainer.SubItems.Add(chartButton);
            actionsBar.Items.Add(cloneContainer);

            cloneButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(1, null, 826341458, 8L), ResourceLookup.DecodeString('*', 144713041, null, 7)), true);
            cloneButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(8, null, 826341467, 15L), RibbonIcebergIVCompare.DecodeString(5, 9, 2046529360, 13)), true);
            chartButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 2L), OrderConfirmationPanel.DecodeString(1955390144, 8, 3L, 12)), true);
            chartButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 8L), FeedConnection.DecodeString(307718306, null, 5)), true);

            cloneButton.Click += new EventHandler(OnStrategyCloneClick);
            chartButton.Click += new EventHandler(OnStrategyChartClick);

            // The actions bar is added after both of its containers are filled.
            tab.Panel.Controls.Add(actionsBar);
            // CreateRibbonBar returns an ItemControl, but only a RibbonBar has Items. If the
            // result is any other type or null, the type check fails and the tools button is never
            // created.
            ItemControl toolsControl = CreateRibbonBar(this, tab, basePath, true, false, null);
            if (toolsControl is RibbonBar)
            {
                ItemContainer toolsContainer = new ItemContainer() { ItemSpacing = 4 };
                // The tools button is the only item this method adds to the bar returned by
                // CreateRibbonBar.
                ButtonItem toolsButton = new ButtonItem();
                toolsButton.Text = RibbonIcebergStrategyComparison.ToolsText();
                toolsButton.ImagePosition = eImagePosition.Top;
                toolsContainer.SubItems.Add(toolsButton);
                ((RibbonBar)toolsControl).Items.Add(toolsContainer);

                toolsButton.Image = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(2, null, 826341457, 12L), OrderConfirmationPanel.DecodeString(1955390256, 2, 9L, 13)), true);
                toolsButton.HoverImage = Image.FromFile(Path.Combine(basePath, frmOptimizeParameter.DecodeString(4, null, 826341463, 15L), FeedConnection.DecodeString(307718467, null, 4)), true);
                toolsButton.Click += new EventHandler(OnStrategyToolsClick);
            }

            ButtonItem secondaryButton;
            // The out argument writes straight into Backtests.ChartsButton. Whatever button this
            // call produces is stored there before the check below.
            BuildRibbonBar(this, tab, basePath, false, false, true, out Backtests.ChartsButton, false, out secondaryButton);
            // The null check means an absent charts button leaves the comparison handler unwired
            // instead of throwing.
            if (Backtests.ChartsButton != null)
            {
                Backtests.ChartsButton.Click += new EventHandler(OnStrategyComparisonClick);
            }

            // Attaching happens last, so the tab and its panel are added only after all bars and
            // handlers are in place.
            ribbonControl.ActivePanel.Controls.Add(tab.Panel);
            ribbonControl.ActivePanel.Items.Add(tab);
        }
    }
}
