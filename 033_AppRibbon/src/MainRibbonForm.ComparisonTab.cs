/*
 * Builds the ribbon's comparison tab: one tab with a filling panel, four ribbon bars (action,
 * file, output, options), each holding two top-captioned buttons in an item container. Captions
 * come from RibbonIcebergVolatilityFinder resource getters, and each button's normal and hover
 * images are loaded from files under the application base directory. Click handlers on this form
 * are wired to each button except the implied toggle, whose CheckedChanged goes to a
 * HistoricalImpliedHandler. The tab and that toggle button are stored on RibbonState4, and the tab
 * is attached to ribbonControl only at the very end.
 */
using System;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : RibbonForm {
        /// <summary>
        /// Creates every control as a local and wires it up before attaching anything to
        /// ribbonControl, so the tab first appears already filled.
        /// </summary>
        private void BuildRibbon17() {
            // Image paths are joined onto the base directory rather than left relative, so they
            // resolve the same way whatever the current working directory is.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // 
            // comparisonTab
            // 
            RibbonTabItem comparisonTab = new RibbonTabItem();
            // The tab caption and the action bar caption both call GetResourceStringL.
            comparisonTab.Text = RibbonIcebergVolatilityFinder.GetResourceStringL();
            comparisonTab.Style = eDotNetBarStyle.OfficeMobile2014;

            RibbonPanel comparisonPanel = new RibbonPanel();
            comparisonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // The panel must be assigned to the tab before bars are added, because every later
            // step reaches the panel through comparisonTab.Panel.
            comparisonTab.Panel = comparisonPanel;

            // RibbonState4 keeps the only reference to the tab that outlives this method; the
            // local variable goes out of scope at return.
            RibbonState4.ComparisonTab = comparisonTab;

            // 
            // barAction
            // 
            RibbonBar barAction = new RibbonBar();
            barAction.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            barAction.Text = RibbonIcebergVolatilityFinder.GetResourceStringL();
            barAction.ItemSpacing = 4;

            // An ItemContainer holds the two buttons, and the bar holds the container; the same
            // three-level nesting repeats for every bar below.
            ItemContainer itcAction = new ItemContainer();
            itcAction.ItemSpacing = 4;

            ButtonItem btnAction = new ButtonItem();
            btnAction.Text = RibbonIcebergVolatilityFinder.GetResourceStringE();
            btnAction.ImagePosition = eImagePosition.Top;

            ButtonItem btnRefresh = new ButtonItem();
            btnRefresh.Text = RibbonIcebergVolatilityFinder.GetResourceStringH();
            btnRefresh.ImagePosition = eImagePosition.Top;

            itcAction.SubItems.Add(btnAction);
            itcAction.SubItems.Add(btnRefresh);

            // btnRefresh reuses this form's OnRefreshTick as its Click handler, so a refresh click
            // runs the same method under the EventHandler signature.
            btnAction.Click += new EventHandler(OnComparisonAction);
            btnRefresh.Click += new EventHandler(this.OnRefreshTick);

            // In each image call, the second Path.Combine segment is a subfolder name and the
            // third a file name, both produced at run time by decoding calls; the same
            // LoadImageFromFile arguments (true, 'g', 0) follow on every image in this method.
            btnAction.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmUIPreview.DecodeString(30, 4, 2, 1081818139)), true, 'g', 0);
            btnAction.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), SplashForm.DecodeString(15L, '^', 5, 727893648)), true, 'g', 0);
            btnRefresh.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), ctlWelcome.DecodeString(604962502, null, 'F', 0)), true, 'g', 0);
            btnRefresh.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonNew.DecodeString(8, null, 8, 1391152467)), true, 'g', 0);

            barAction.Items.Add(itcAction);
            // Adding the bar to the panel's Controls is what shows it; adding it only to a
            // container would leave it hidden.
            comparisonTab.Panel.Controls.Add(barAction);

            // 
            // barFile
            // 
            RibbonBar barFile = new RibbonBar();
            barFile.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            barFile.Text = RibbonIcebergVolatilityFinder.GetResourceStringJ();
            barFile.ItemSpacing = 4;

            ItemContainer itcFile = new ItemContainer();
            itcFile.ItemSpacing = 4;

            ButtonItem btnOpen = new ButtonItem();
            btnOpen.Text = RibbonIcebergVolatilityFinder.GetResourceStringA();
            btnOpen.ImagePosition = eImagePosition.Top;

            ButtonItem btnExport = new ButtonItem();
            btnExport.Text = RibbonIcebergVolatilityFinder.GetResourceStringG();
            btnExport.ImagePosition = eImagePosition.Top;

            // File handlers are attached before the images load, unlike the action bar; the order
            // makes no difference because no clicks can arrive while this method runs.
            btnOpen.Click += new EventHandler(this.OnComparisonOpen);
            btnExport.Click += new EventHandler(this.OnComparisonExport);

            itcFile.SubItems.Add(btnOpen);
            itcFile.SubItems.Add(btnExport);
            barFile.Items.Add(itcFile);

            btnOpen.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), ThemeSelectorControl.ResolveText('Z', 23, 387664517, 4)), true, 'g', 0);
            btnOpen.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 25, 1925661975, 3)), true, 'g', 0);
            btnExport.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonOverSpreadWatchlist.DecodeString(96014157, 8, null)), true, 'g', 0);
            btnExport.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), DataFeedGridForm.DecryptString(21, 470645253, 1, 'Ð')), true, 'g', 0);

            // barFile is the second bar added to the panel, after barAction.
            comparisonTab.Panel.Controls.Add(barFile);

            // 
            // barOutput
            // 
            RibbonBar barOutput = new RibbonBar();
            barOutput.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            barOutput.Text = RibbonIcebergVolatilityFinder.GetResourceStringK();
            barOutput.ItemSpacing = 4;

            ItemContainer itcOutput = new ItemContainer();
            itcOutput.ItemSpacing = 4;

            ButtonItem btnPrint = new ButtonItem();
            btnPrint.Text = RibbonIcebergVolatilityFinder.GetResourceStringF();
            btnPrint.ImagePosition = eImagePosition.Top;

            ButtonItem btnClose = new ButtonItem();
            btnClose.Text = RibbonIcebergVolatilityFinder.GetResourceStringI();
            btnClose.ImagePosition = eImagePosition.Top;

            // OnComparisonPrint and OnComparisonClose are methods on this form, so both buttons
            // act on the main ribbon form.
            btnPrint.Click += new EventHandler(this.OnComparisonPrint);
            btnClose.Click += new EventHandler(this.OnComparisonClose);

            btnPrint.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null), DataFeedGridForm.DecryptString(5, 470645742, 2, 'é')), true, 'g', 0);
            btnPrint.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013304, 3, null), frmCalcoliRapidi.DecodeString(4, 1569611454, 31)), true, 'g', 0);
            btnClose.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), ThemeSelectorControl.ResolveText('º', 20, 387664574, 7)), true, 'g', 0);
            btnClose.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), RibbonIcebergStrategyGeneral.DecodeResourceKey(25, 14, 1925662049, 2)), true, 'g', 0);

            itcOutput.SubItems.Add(btnPrint);
            itcOutput.SubItems.Add(btnClose);

            barOutput.Items.Add(itcOutput);
            // barOutput is the third bar added to the panel.
            comparisonTab.Panel.Controls.Add(barOutput);

            // 
            // barOptions
            // 
            RibbonBar barOptions = new RibbonBar();
            barOptions.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            barOptions.Text = RibbonIcebergVolatilityFinder.GetResourceStringC();
            barOptions.ItemSpacing = 4;

            HistoricalImpliedHandler impliedHandler = new HistoricalImpliedHandler();
            // Setting Owner to this form gives the handler a back-reference to the form.
            impliedHandler.Owner = this;

            ItemContainer itcOptions = new ItemContainer();
            itcOptions.ItemSpacing = 4;

            ButtonItem btnImplied = new ButtonItem();
            btnImplied.Text = RibbonIcebergVolatilityFinder.GetResourceStringD();
            btnImplied.ImagePosition = eImagePosition.Top;
            // AutoCheckOnClick makes each click flip Checked, so the button works as an on/off
            // toggle rather than a one-shot command.
            btnImplied.AutoCheckOnClick = true;
            // From here on, the button is reached through impliedHandler.ImpliedButton, so the
            // handler and the ribbon share the same ButtonItem instance.
            impliedHandler.ImpliedButton = btnImplied;

            ButtonItem btnHelp = new ButtonItem();
            btnHelp.Text = RibbonIcebergVolatilityFinder.GetResourceStringB();
            btnHelp.ImagePosition = eImagePosition.Top;

            // Adding impliedHandler.ImpliedButton adds the same object as btnImplied, so the
            // toggle the user clicks is the one the handler holds.
            itcOptions.SubItems.Add(impliedHandler.ImpliedButton);
            itcOptions.SubItems.Add(btnHelp);
            barOptions.Items.Add(itcOptions);

            impliedHandler.ImpliedButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null), RibbonOverSpreadWatchlist.DecodeString(96013736, 7, null)), true, 'g', 0);
            impliedHandler.ImpliedButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonNew.DecodeString(8, null, 0, 1391152452)), true, 'g', 0);
            btnHelp.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), frmCalcoliRapidi.DecodeString(8, 1569611380, 24)), true, 'g', 0);
            btnHelp.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null), ThemeSelectorControl.ResolveText('±', 0, 387664629, 3)), true, 'g', 0);

            // The handler listens to CheckedChanged, not Click, so it runs on every change of
            // checked state, including a change made in code, and not on clicks that leave the
            // state alone.
            impliedHandler.ImpliedButton.CheckedChanged += new EventHandler(impliedHandler.OnIgnoreSessionsClicked);
            btnHelp.Click += new EventHandler(this.OnComparisonHelp);

            // RibbonState4 also keeps a reference to the toggle, so its checked state can be read
            // or set after this method returns.
            RibbonState4.ImpliedButton = impliedHandler.ImpliedButton;
            comparisonTab.Panel.Controls.Add(barOptions);

            // The tab's panel and the tab item are registered separately: the panel goes into the
            // ribbon's Controls and the tab into its Items, and the tab needs both to show its
            // content.
            this.ribbonControl.Controls.Add(comparisonTab.Panel);
            this.ribbonControl.Items.Add(comparisonTab);
        }
    }
}
