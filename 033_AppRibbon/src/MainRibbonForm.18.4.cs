/*
 * Builds one ribbon tab with three bars holding six image buttons in all, and adds it to the
 * form's ribbon control. Each button gets a caption, an image loaded from disk and a hover image,
 * then a click handler on this form. Every image path joins one shared base folder with two
 * further segments, so the folder layout on disk must match. The tab is stored on the data group
 * first and attached to the ribbon only at the end.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildRibbon4()
        {
            // The result, cast to string, is the root folder that all twelve image paths below are
            // combined under; if it is not a string the cast throws before anything is built.
            string basePath = (string)brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(942, 1002), 431, 'Ʃ');

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႼႨ();
            tab.Style = (eDotNetBarStyle)9;
            // The tab reference is stored here, before any image loads, so it is already set even
            // if a later file load throws and the tab never reaches the ribbon.
            this.DataGroup.ReportTab = tab;
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            // The panel must be assigned before the bars are built, since each bar is added
            // through tab.Panel.Controls.
            tab.Panel = panel;

            RibbonBar firstBar = new RibbonBar();
            // Each of the three bars receives its own license key from a separate call with
            // different arguments.
            firstBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288600, 8, null);
            firstBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႤႷ();
            firstBar.ItemSpacing = 4;

            // The container and its bar both use the same spacing of 4 between items.
            ItemContainer firstContainer = new ItemContainer();
            firstContainer.ItemSpacing = 4;
            ButtonItem firstButton = new ButtonItem();
            firstButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႳ();
            // With the image at the top, the caption sits below the picture.
            firstButton.ImagePosition = eImagePosition.Top;
            ButtonItem secondButton = new ButtonItem();
            secondButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႼ();
            secondButton.ImagePosition = eImagePosition.Top;
            ButtonItem thirdButton = new ButtonItem();
            thirdButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႤႨ();
            thirdButton.ImagePosition = eImagePosition.Top;

            // Image.FromFile with true applies the file's embedded color management; a missing
            // file throws FileNotFoundException and an unreadable one throws OutOfMemoryException,
            // and GDI+ keeps the file locked while the image is alive.
            firstButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.UserControls.Sidebar.chartBacktest), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825793, 14L, 3)), true);
            // The hover image replaces the normal one while the mouse is over the button, so each
            // button needs two files on disk.
            firstButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(brameDor.SplashScreen), 1626914459), WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonChartType), 1626913291)), true);
            secondButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(GroupingPeriodMenu), 1626914457), WatchlistSettingsPanel.GetCachedString(7, null, typeof(brameDor.Resources.Forms.frmOldFileFormatNotification), 1626913732)), true);
            secondButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(8, 3L, 1538806688, 13)), true);
            thirdButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(AssemblyNames.SpeechImageGroupAE), 1626914459), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287260, 1, null)), true);
            thirdButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(3, null, typeof(ChartTitleHandler), 1626914458), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(6, 655007634, null, null)), true);

            // Items appear in the order they are added, so this order fixes the left-to-right
            // button order within the bar.
            firstContainer.SubItems.Add(firstButton);
            firstContainer.SubItems.Add(secondButton);
            firstContainer.SubItems.Add(thirdButton);
            firstBar.Items.Add(firstContainer);

            // The handlers are methods of this form, so the buttons keep the form reachable for as
            // long as the ribbon holds them.
            firstButton.Click += new EventHandler(this.OnSearchResultsOpen);
            secondButton.Click += new EventHandler(this.OnSearchResultsChartStrategy);
            thirdButton.Click += new EventHandler(this.OnSearchResultsAphorism);
            // Bars are added to the panel in build order, which is the order they show on the tab.
            tab.Panel.Controls.Add(firstBar);

            // The second bar repeats the first bar's pattern with two buttons; here the images are
            // assigned after the buttons join the container, which works the same because the
            // container holds the button objects themselves.
            RibbonBar secondBar = new RibbonBar();
            secondBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288593, 1, null);
            secondBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႠ();
            secondBar.ItemSpacing = 4;

            ItemContainer secondContainer = new ItemContainer();
            secondContainer.ItemSpacing = 4;
            ButtonItem fourthButton = new ButtonItem();
            fourthButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႰ();
            fourthButton.ImagePosition = eImagePosition.Top;
            ButtonItem fifthButton = new ButtonItem();
            fifthButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ();
            fifthButton.ImagePosition = eImagePosition.Top;

            secondContainer.SubItems.Add(fourthButton);
            secondContainer.SubItems.Add(fifthButton);
            secondBar.Items.Add(secondContainer);

            fourthButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(FormLayoutState), 1626914456), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825474, 7L, 4)), true);
            fourthButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(HoverPanel), 1626914462), WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner), 1626914102)), true);
            fifthButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(CrosshairToggleHandler2), 1626914460), WatchlistSettingsPanel.GetCachedString(2, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonWatchlist), 1626913756)), true);
            fifthButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartDockPanel), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(7, 10L, 1538806717, 25)), true);

            fourthButton.Click += new EventHandler(this.OnSearchResultsChartSecondary);
            fifthButton.Click += new EventHandler(this.OnSearchResultsPortfolio);
            tab.Panel.Controls.Add(secondBar);

            RibbonBar thirdBar = new RibbonBar();
            thirdBar.LicenseKey = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288595, 3, null);
            thirdBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႤႠ();
            thirdBar.ItemSpacing = 4;

            ItemContainer thirdContainer = new ItemContainer();
            thirdContainer.ItemSpacing = 4;
            ButtonItem sixthButton = new ButtonItem();
            sixthButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႥ();
            sixthButton.ImagePosition = eImagePosition.Top;

            thirdContainer.SubItems.Add(sixthButton);
            // Unlike the other buttons, the file name segment here comes from a different helper,
            // but the path is still joined under the same base folder.
            sixthButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(AssemblyNames.ImageGroupHolder), 1626914459), SoundSettingsPanel.DecodeString(0, 683075147, 3L, '\u000E')), true);
            sixthButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ChartHoverPanel), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(6, 2076730533, null)), true);

            thirdBar.Items.Add(thirdContainer);
            sixthButton.Click += new EventHandler(this.OnSearchResultsAphorismSecondary);

            tab.Panel.Controls.Add(thirdBar);
            // Both steps are needed: the panel goes into the control's child controls and the tab
            // into its item list, and because they come last the tab only appears once all twelve
            // images have loaded.
            this.ribbonControl.Controls.Add(tab.Panel);
            this.ribbonControl.Items.Add(tab);
        }
    }
}
