/*
 * Builds one extra tab for the main ribbon form and attaches it to the form's ribbon control. The
 * single method creates the tab and its fill-docked panel, then three ribbon bars, each holding
 * one item container of buttons: three buttons in the first, two in the second, one in the third.
 * Each button's caption comes from a resource call, its normal and hover images are read from
 * files under the application base directory, and its Click is wired to a handler of the form. The
 * tab is handed to the export panel first and joined to the ribbon only at the end.
 */
namespace App.Ribbon
{
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Crea la scheda del ribbon.
        /// </summary>
        private void InitializeRealTimeTab()
        {
            // Every image path is anchored at the application domain's base directory, so images
            // resolve relative to the installed program rather than the current working directory.
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႠႷႠ();
            tab.Style = eDotNetBarStyle.StyleManagerControlled;
            // The export panel receives a reference to this same tab object before it is filled,
            // so bars added later are visible through that reference too.
            this.ExportPanel.RealTimeTab = tab;

            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            // All bars are added later through tab.Panel, so the panel must be assigned here
            // before any bar is attached.
            tab.Panel = panel;

            RibbonBar firstBar = new RibbonBar();
            // Each bar takes its license key from a resource call before its caption and items are
            // set.
            firstBar.LicenseKey = ResourceLookup.Ⴐ(0, typeof(HedgingChartControls), 0, 1178898572);
            firstBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႼႣ();
            firstBar.ItemSpacing = 4;

            ItemContainer firstContainer = new ItemContainer();
            firstContainer.ItemSpacing = 4;

            ButtonItem resultsAboutButton = new ButtonItem();
            resultsAboutButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႨႣ();
            // Top image position places the picture above the caption, the same for every button
            // in this tab.
            resultsAboutButton.ImagePosition = eImagePosition.Top;

            ButtonItem orderResultsButton = new ButtonItem();
            orderResultsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႼႤ();
            orderResultsButton.ImagePosition = eImagePosition.Top;

            ButtonItem whatIfButton = new ButtonItem();
            whatIfButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႼႼ();
            whatIfButton.ImagePosition = eImagePosition.Top;

            // Each path joins the base directory, a folder part and a file name, both from
            // resource calls. Image.FromFile throws if the file is missing or is not a valid
            // image, which ends the method before the tab reaches the ribbon. The true argument
            // keeps the file's embedded color management.
            resultsAboutButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('Â', 869900184, 8), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560776, null, 6)), true);
            resultsAboutButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0082', 869900178, 2), brameDor.Resources.Forms.frmMain.Ⴍ('Ò', 869898566, 0)), true);
            orderResultsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('ü', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ(';', 869898656, 0)), true);
            orderResultsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('*', 869900178, 2), brameDor.Resources.Forms.frmMainImages.ႰႰ(6, 1137878573, null)), true);
            whatIfButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u0017', 869900178, 2), ResourceLookup.Ⴐ(5, typeof(ChartBarResource), 4, 1178899994)), true);
            whatIfButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('/', 869900184, 8), brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844015435, null, 6, 13)), true);

            // The order of these additions is the order the buttons appear within the bar.
            firstContainer.SubItems.Add(resultsAboutButton);
            firstContainer.SubItems.Add(orderResultsButton);
            firstContainer.SubItems.Add(whatIfButton);
            firstBar.Items.Add(firstContainer);

            // Each button gets exactly one Click handler here; a second subscription would make
            // the handler run twice per click.
            resultsAboutButton.Click += new EventHandler(OpenResultsAbout);
            orderResultsButton.Click += new EventHandler(OpenOrderResults);
            whatIfButton.Click += new EventHandler(ShowIcebergWhatIf);
            // Bars go onto the panel in order: first, second, third.
            tab.Panel.Controls.Add(firstBar);

            RibbonBar secondBar = new RibbonBar();
            secondBar.LicenseKey = ResourceLookup.Ⴐ(8, typeof(OrderBarType), 5, 1178898569);
            secondBar.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႼႰ();
            secondBar.ItemSpacing = 4;

            ItemContainer secondContainer = new ItemContainer();
            secondContainer.ItemSpacing = 4;

            ButtonItem simpleResultsButton = new ButtonItem();
            simpleResultsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႨႰ();
            simpleResultsButton.ImagePosition = eImagePosition.Top;

            ButtonItem whatIfResultsButton = new ButtonItem();
            whatIfResultsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႼႷ();
            whatIfResultsButton.ImagePosition = eImagePosition.Top;

            // Here the buttons join the container before their images are set. Because the
            // container holds the same button objects, the image assignments below still show.
            secondContainer.SubItems.Add(simpleResultsButton);
            secondContainer.SubItems.Add(whatIfResultsButton);
            secondBar.Items.Add(secondContainer);

            simpleResultsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('ì', 869900177, 1), brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560595, null, 1)), true);
            simpleResultsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('[', 869900184, 8), brameDor.Resources.Forms.frmMain.Ⴍ('õ', 869898896, 5)), true);
            whatIfResultsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('~', 869900178, 2), brameDor.Resources.Forms.frmMain.Ⴍ('j', 869898636, 1)), true);
            whatIfResultsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('ø', 869900178, 2), brameDor.Resources.Forms.frmMainImages.ႰႰ(7, 1137878586, null)), true);

            simpleResultsButton.Click += new EventHandler(OpenSimpleResults);
            whatIfResultsButton.Click += new EventHandler(ShowIcebergWhatIfResults);
            tab.Panel.Controls.Add(secondBar);

            // The object initializer gives this bar the same settings as the other two: license
            // key, caption and spacing of 4.
            RibbonBar thirdBar = new RibbonBar()
            {
                LicenseKey = ResourceLookup.Ⴐ(0, typeof(ButtonIconKey), 6, 1178898570),
                Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႠႷႷ(),
                ItemSpacing = 4
            };

            // Container spacing matches the bar spacing, as in the first two bars.
            ItemContainer thirdContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem aboutResultsButton = new ButtonItem();
            aboutResultsButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႨႼ();
            aboutResultsButton.ImagePosition = eImagePosition.Top;

            thirdContainer.SubItems.Add(aboutResultsButton);
            // The folder parts come from the same resource call with different arguments as the
            // other buttons; only the file names come from other resource sources.
            aboutResultsButton.Image = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('\u009D', 869900180, 4), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965243, 0, '5')), true);
            aboutResultsButton.HoverImage = Image.FromFile(Path.Combine(basePath, brameDor.Resources.Forms.frmMain.Ⴍ('þ', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(23, 7, 1871524834)), true);

            thirdBar.Items.Add(thirdContainer);
            // This single-button bar routes its click to ShowAboutResults.
            aboutResultsButton.Click += new EventHandler(ShowAboutResults);

            tab.Panel.Controls.Add(thirdBar);
            // The panel is added to the ribbon control's child controls and the tab to its items.
            // Both steps come last, so an exception earlier in the method leaves the ribbon
            // without a half-built tab.
            this.ribbonControl.ribbonControl.Controls.Add(tab.Panel);
            this.ribbonControl.ribbonControl.Items.Add(tab);
        }
    }
}
