/*
 * Builds one ribbon tab with four ribbon bars, each holding a two-button item container, and
 * attaches the tab to the host ribbon control. Every button gets its caption from a resource text
 * method, a click or check handler on this form, and normal and hover images read from files under
 * one images root folder. The tab and the session toggle button are also stored on RibbonLinks, so
 * other code can reach them after this method returns. The tab's panel and the tab item are added
 * to the host only at the very end, so the tab only appears once every bar and image has been
 * built.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;

using lorreRia;
using galdaLio;
using IxroLio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        #region Initialization
        /// <summary>
        /// Has to run before the comparison tab is used, because it sets RibbonLinks.ComparisonTab
        /// and RibbonLinks.IgnoreSessionsButton. It must run only once per form: a second call
        /// would add a second tab and panel to RibbonControl2 and overwrite both RibbonLinks
        /// references.
        /// </summary>
        private void BuildRibbonTabs()
        {
            // Each image path below starts from this value. If the domain value is not a string,
            // the "as" cast gives null, and the first Path.Combine call throws
            // ArgumentNullException.
            string imagesRoot = OrderConfirmationOptions.GetDomainValue<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonWindow.GetString(739, 'ˮ'), 449, 475) as string;

            // 
            // tiMain
            // 
            DevComponents.DotNetBar.RibbonTabItem tiMain = new DevComponents.DotNetBar.RibbonTabItem();
            tiMain.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.TabText();
            // With StyleManagerControlled, the tab takes its colours from the application's
            // StyleManager, not from a style fixed here.
            tiMain.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelMain
            // 
            DevComponents.DotNetBar.RibbonPanel panelMain = new DevComponents.DotNetBar.RibbonPanel();
            panelMain.Dock = DockStyle.Fill;
            // The panel hosts all four ribbon bars. Linking it to the tab item is what shows the
            // panel when the tab is selected.
            tiMain.Panel = panelMain;
            // This is published before any bar or image is built. If a later step throws,
            // RibbonLinks still points at a tab that was never added to the host.
            RibbonLinks.ComparisonTab = tiMain;

            // 
            // Ribbon Container #1
            // 
            DevComponents.DotNetBar.RibbonBar ribbonContainer1 = new DevComponents.DotNetBar.RibbonBar();
            ribbonContainer1.LicenseKey = ResourceLookup.GetString(3, typeof(MainRibbonForm.PeriodicityOptions), 8, 1178898564);
            ribbonContainer1.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.TabText();
            // Each bar and each item container uses the same spacing of 4, so the four groups line
            // up the same way.
            ribbonContainer1.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            itemContainer1.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem btnDockItem = new DevComponents.DotNetBar.ButtonItem();
            btnDockItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.RefreshDockItemText();
            btnDockItem.ImagePosition = eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem btnCurrentView = new DevComponents.DotNetBar.ButtonItem();
            btnCurrentView.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.RefreshViewText();
            btnCurrentView.ImagePosition = eImagePosition.Top;

            // Buttons go into an ItemContainer rather than straight into the bar, so the two
            // buttons act as one group inside the bar.
            itemContainer1.SubItems.Add(btnDockItem);
            itemContainer1.SubItems.Add(btnCurrentView);

            // Both handlers are methods of this form. Clicking these buttons runs the form's
            // refresh logic for the dock item or for the current view.
            btnDockItem.Click += new EventHandler(this.RefreshComparisonDockItem);
            btnCurrentView.Click += new EventHandler(this.RefreshCurrentView);

            // Each image path joins the images root with two looked-up segments. Image.FromFile
            // throws if the file is missing or not a valid image, and that stops the whole method
            // before the tab is attached. The true argument turns on embedded colour management,
            // and the file stays locked while the image is alive.
            btnDockItem.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('ù', 869900184, 8), brameDor.Resources.Forms.Ribbon.RibbonWindow.GetString(typeof(brameDor.DataManagerExt), 2043844803, 2)), true);
            btnDockItem.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('i', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetString(493964380, 5, '©')), true);
            btnCurrentView.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('À', 869900179, 3), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.GetString(14, 7, 1871524644)), true);
            btnCurrentView.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('³', 869900179, 3), PowerSavingsPanel.DecodeString(25444207, 1, 2, 8)), true);

            #region Items
            // The bar holds only this one container. Its two buttons make up the whole group.
            ribbonContainer1.Items.Add(itemContainer1);
            #endregion

            // Bars are added to the panel in build order, and that order sets their order on the
            // tab.
            tiMain.Panel.Controls.Add(ribbonContainer1);

            // 
            // Ribbon Container #2
            // 
            DevComponents.DotNetBar.RibbonBar ribbonContainer2 = new DevComponents.DotNetBar.RibbonBar();
            ribbonContainer2.LicenseKey = ResourceLookup.GetString(6, typeof(brameDor.Resources.Forms.Ribbon.RibbonTools), 3, 1178898575);
            ribbonContainer2.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.SelectionBarText();
            ribbonContainer2.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            itemContainer2.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem btnProcessSelection = new DevComponents.DotNetBar.ButtonItem();
            btnProcessSelection.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ProcessSelectionText();
            btnProcessSelection.ImagePosition = eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem btnSyncSelection = new DevComponents.DotNetBar.ButtonItem();
            btnSyncSelection.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.SyncSelectionText();
            btnSyncSelection.ImagePosition = eImagePosition.Top;

            // These buttons act on the comparison selection. One processes it and the other
            // synchronises it, both through handlers on this form.
            btnProcessSelection.Click += new EventHandler(this.ProcessComparisonSelection);
            btnSyncSelection.Click += new EventHandler(this.SyncComparisonSelection);

            itemContainer2.SubItems.Add(btnProcessSelection);
            itemContainer2.SubItems.Add(btnSyncSelection);

            // Here the container is added to the bar before the images load. The order does not
            // matter as long as the images load before the tab is shown.
            ribbonContainer2.Items.Add(itemContainer2);

            btnProcessSelection.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('b', 869900179, 3), brameDor.Resources.UserControls.ctlWelcome.GetString(844015006, null, 7, 7)), true);
            btnProcessSelection.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('Ä', 869900182, 6), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetString(265560117, null, 8)), true);
            btnSyncSelection.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('\u008E', 869900177, 1), brameDor.Resources.Forms.frmMain.GetString('»', 869898431, 6)), true);
            btnSyncSelection.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('\u0003', 869900179, 3), brameDor.Resources.Forms.frmMainImages.GetString(5, 1137878235, null)), true);

            // Second group on the tab.
            tiMain.Panel.Controls.Add(ribbonContainer2);

            // 
            // Ribbon Container #3
            // 
            DevComponents.DotNetBar.RibbonBar ribbonContainer3 = new DevComponents.DotNetBar.RibbonBar();
            ribbonContainer3.LicenseKey = ResourceLookup.GetString(1, typeof(brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter), 5, 1178898569);
            ribbonContainer3.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ViewBarText();
            ribbonContainer3.ItemSpacing = 4;

            DevComponents.DotNetBar.ItemContainer itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            itemContainer3.ItemSpacing = 4;

            DevComponents.DotNetBar.ButtonItem btnSplash = new DevComponents.DotNetBar.ButtonItem();
            btnSplash.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.SplashText();
            btnSplash.ImagePosition = eImagePosition.Top;

            DevComponents.DotNetBar.ButtonItem btnChange = new DevComponents.DotNetBar.ButtonItem();
            btnChange.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ChangeText();
            btnChange.ImagePosition = eImagePosition.Top;

            // Third group. Splash and change both route to form methods through ordinary Click
            // handlers.
            btnSplash.Click += new EventHandler(this.ShowComparisonSplash);
            btnChange.Click += new EventHandler(this.ApplyComparisonChange);

            btnSplash.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('0', 869900184, 8), brameDor.Resources.Forms.Ribbon.RibbonWindow.GetString(typeof(MainRibbonForm.StatusPanel.ChartImage), 2043844836, 3)), true);
            btnSplash.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('Â', 869900176, 0), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.GetString(493964415, 3, '\n')), true);
            btnChange.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('3', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.GetString(18, 0, 1871524609)), true);
            btnChange.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('<', 869900184, 8), PowerSavingsPanel.DecodeString(25444230, 8, 4, 4)), true);

            itemContainer3.SubItems.Add(btnSplash);
            itemContainer3.SubItems.Add(btnChange);

            ribbonContainer3.Items.Add(itemContainer3);
            // This bar is added to the panel straight after its container is filled, with no
            // separate step.
            tiMain.Panel.Controls.Add(ribbonContainer3);

            // 
            // Ribbon Container #4
            // 
            DevComponents.DotNetBar.RibbonBar ribbonContainer4 = new DevComponents.DotNetBar.RibbonBar()
            {
                LicenseKey = ResourceLookup.GetString(9, typeof(MainRibbonForm.WatchlistPanel.ExpiryFilter), 8, 1178898564),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.SessionsBarText(),
                ItemSpacing = 4
            };

            // Session ignoring is handled by a separate handler object, not a form method. It
            // keeps a reference back to this form and to the toggle button, so its handler can
            // read the button state and act on the form.
            MainRibbonForm.IgnoreSessionsHandler ignoreSessions = new MainRibbonForm.IgnoreSessionsHandler();
            ignoreSessions.Form = this;
            DevComponents.DotNetBar.ItemContainer itemContainer4 = new DevComponents.DotNetBar.ItemContainer() { ItemSpacing = 4 };

            // 
            // btnIgnoreSessions
            // 
            DevComponents.DotNetBar.ButtonItem btnIgnoreSessions = new DevComponents.DotNetBar.ButtonItem();
            btnIgnoreSessions.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.IgnoreSessionsText();
            btnIgnoreSessions.ImagePosition = eImagePosition.Top;
            // AutoCheckOnClick flips Checked on every click. Each flip raises CheckedChanged,
            // which is wired below, so one click makes one toggle and one handler call.
            btnIgnoreSessions.AutoCheckOnClick = true;
            // This must be set before the button is used through IgnoreSessionsItem below. If it
            // were unset, those accesses would fail with a null reference.
            ignoreSessions.IgnoreSessionsItem = btnIgnoreSessions;

            // 
            // btnHistoricalImplied
            // 
            DevComponents.DotNetBar.ButtonItem btnHistoricalImplied = new DevComponents.DotNetBar.ButtonItem();
            btnHistoricalImplied.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.HistoricalImpliedText();
            btnHistoricalImplied.ImagePosition = eImagePosition.Top;
            // Adds the same button instance as btnIgnoreSessions, reached through the handler
            // object.
            itemContainer4.SubItems.Add(ignoreSessions.IgnoreSessionsItem);
            itemContainer4.SubItems.Add(btnHistoricalImplied);

            ribbonContainer4.Items.Add(itemContainer4);

            ignoreSessions.IgnoreSessionsItem.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('ú', 869900183, 7), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetString(265560107, null, 6)), true);
            ignoreSessions.IgnoreSessionsItem.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('\u0080', 869900180, 4), PowerSavingsPanel.DecodeString(25444247, 11, 0, 0)), true);
            btnHistoricalImplied.Image = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('l', 869900180, 4), PowerSavingsPanel.DecodeString(25442736, 1, 14, 7)), true);
            btnHistoricalImplied.HoverImage = System.Drawing.Image.FromFile(System.IO.Path.Combine(imagesRoot, brameDor.Resources.Forms.frmMain.GetString('-', 869900179, 3), brameDor.Resources.Forms.frmMainImages.GetString(1, 0, 323202539, 25)), true);

            // The handler listens to CheckedChanged, not Click. It therefore also runs when
            // Checked is set in code, for example through RibbonLinks.IgnoreSessionsButton.
            ignoreSessions.IgnoreSessionsItem.CheckedChanged += new EventHandler(ignoreSessions.ApplyIgnoreMarketSessions);
            btnHistoricalImplied.Click += new EventHandler(this.OpenHistoricalImpliedComparison);

            // Exposes the toggle so other code can read or set its checked state. Setting it from
            // code raises the same CheckedChanged handler as a click.
            RibbonLinks.IgnoreSessionsButton = ignoreSessions.IgnoreSessionsItem;
            tiMain.Panel.Controls.Add(ribbonContainer4);

            // 
            // RibbonWindow -- ribbonControl
            // 
            RibbonHost.RibbonControl2.Controls.Add(tiMain.Panel);
            // The panel has to be added to the control's Controls, and the tab to its Items. If
            // either is missing, the tab either has no content or cannot be selected. This runs
            // last, so a failure earlier in the method leaves the host ribbon unchanged.
            RibbonHost.RibbonControl2.Items.Add(tiMain);
        }
        #endregion
    }
}
