/*
 * Adds one ribbon tab to the form's ribbon control. It builds a tab and panel, fills one ribbon
 * bar with two item containers of top-image buttons, wires each button's Click to a handler, and
 * loads a normal and a hover image for each button from files under a base folder. Texts, the
 * folder and the file names all come from resource lookup calls. The tab is also stored in
 * TabHolder.RibbonTab, so other code can reach it after BuildRibbon3 has run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void BuildRibbon3()
        {
            // This is the base folder for every image file below. The as cast yields null for
            // anything that is not a string, and Path.Combine then throws, so the lookup must
            // return a string.
            var basePath = brameDor.MainWindowWorkspace.Ⴍ<System.AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴍ(872, 812), 48, '6') as string;

            var ribbonTab = new RibbonTabItem();
            ribbonTab.Text = brameDor.Resources.Forms.Ribbon.RibbonBroker.ႥႣ();
            ribbonTab.Style = eDotNetBarStyle.StyleManagerControlled;

            // The shared reference is assigned before the panel and bar are built; they are
            // attached only at the end of this method.
            TabHolder.RibbonTab = ribbonTab;
            var ribbonPanel = new RibbonPanel
            {
                Dock = DockStyle.Fill
            };
            // The panel fills the tab's area; the ribbon bar is added to it at the end.
            ribbonTab.Panel = ribbonPanel;

            var ribbonBar = new RibbonBar();
            ribbonBar.Name = brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288596, 4, null);
            ribbonBar.Text = brameDor.Resources.Forms.Ribbon.RibbonBroker.ႥႣ();
            ribbonBar.ItemSpacing = 4;

            // The first group holds three buttons, spaced like the bar itself.
            var buttonContainer = new ItemContainer
            {
                ItemSpacing = 4
            };

            var watchlistButton = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonFile.ႥႠ(),
                ImagePosition = eImagePosition.Top
            };

            var accountsButton = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonTools.ႥႣ(),
                ImagePosition = eImagePosition.Top
            };

            var selectionButton = new ButtonItem
            {
                Text = brameDor.Resources.Forms.Ribbon.RibbonFile.ႥႣ(),
                ImagePosition = eImagePosition.Top
            };

            // The accounts button uses a shared handler on ClickHandlers.Instance, while the other
            // two use methods of this form.
            watchlistButton.Click += ForwardWatchlistClick;
            accountsButton.Click += ClickHandlers.Instance.ShowAccountsDetails;
            selectionButton.Click += ForwardWatchlistSelection;

            buttonContainer.SubItems.Add(watchlistButton);
            buttonContainer.SubItems.Add(accountsButton);
            buttonContainer.SubItems.Add(selectionButton);
            ribbonBar.Items.Add(buttonContainer);

            // Each button gets a normal and a hover image from basePath combined with a subfolder
            // and file name. Image.FromFile throws if a file is missing or is not a valid image,
            // which stops the build before the second group and the tab are added. The true
            // argument turns on the file's embedded color management.
            watchlistButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(0, null, typeof(ChartPanel3.ExpiryDateCache), 1626914457), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(4, 13L, 1538806546, 9)), true);
            watchlistButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(7, null, typeof(NewsMenuGroup), 1626914462), brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162287584, 7, null)), true);
            accountsButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(brameDor.frmAccountsDetails), 1626914460), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴍ(3, 655005946, null, null)), true);
            accountsButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ChartPanel3), 1626914463), brameDor.Forms.Subviews.CtlSettingsSpeech.Ⴄ(775825625, 4L, 4)), true);
            selectionButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ImageLocator), 1626914460), WatchlistSettingsPanel.GetCachedString(3, null, typeof(ImageFileHolder), 1626914140)), true);
            selectionButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(2, null, typeof(OrderStatusHandlers), 1626914459), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(4, 4L, 1538806577, 14)), true);

            // The second group holds a single button wired to the background task handler.
            var taskContainer = new ItemContainer
            {
                ItemSpacing = 4
            };
            var taskButton = new ButtonItem();
            taskButton.Text = brameDor.Resources.Forms.frmMain.ႠႤႷ();
            taskButton.ImagePosition = eImagePosition.Top;

            taskButton.Click += OnRunBackgroundTask;
            taskContainer.SubItems.Add(taskButton);

            ribbonBar.Items.Add(taskContainer);
            taskButton.Image = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(1, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonChartImages), 1626914456), SoundSettingsPanel.DecodeString(2, 683073564, 0L, '\u0091')), true);
            taskButton.HoverImage = Image.FromFile(Path.Combine(basePath, WatchlistSettingsPanel.GetCachedString(8, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonStockScanner), 1626914449), brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 2076729911, null)), true);

            // The bar goes onto the panel, the panel into the ribbon control's controls, and the
            // tab into its items last, after its panel is already hosted.
            ribbonTab.Panel.Controls.Add(ribbonBar);
            ribbonControl.Controls.Add(ribbonTab.Panel);
            ribbonControl.Items.Add(ribbonTab);
        }
    }
}
