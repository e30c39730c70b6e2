/*
 * Builds two ribbon tabs for the main form. The hedging tab holds suspend/resume and delta-hedge
 * button bars plus bars added by BuildRibbonBar, while the simulation tab is filled only by
 * BuildRibbonBar. Both methods read an images folder, create a tab with a docked RibbonPanel, fill
 * it, and then register the panel and tab with ribbonControl.Ribbon. In the hedging tab, clicks go
 * through one shared ClickContext, which the delta-hedge handler also references and whose Button
 * field is set by the second BuildRibbonBar call. The created tabs and buttons are also stored in
 * static ContainerHost and Tabs properties.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private void BuildRibbon20()
        {
            // One ClickContext receives the suspend, resume and crosshair clicks, and Owner links
            // it to this form.
            var clickContext = new ClickContext();
            clickContext.Owner = this;
            // The looked-up object is cast to string and becomes the root of every image path in
            // this method, so a non-string result throws InvalidCastException here.
            string imagesFolder = (string)WatchlistSettingsPanel.GetDomainData<AppDomain>(TextBuilder.DecodeString('ć', 267), '\u000C', 102);

            var hedgeTab = new RibbonTabItem();
            hedgeTab.Text = RibbonIcebergStrategyHedgingSettings.TabText();
            hedgeTab.Style = eDotNetBarStyle.OfficeMobile2014;
            ContainerHost.HedgeTab = hedgeTab;

            var hedgePanel = new RibbonPanel();
            hedgePanel.Dock = DockStyle.Fill;
            hedgeTab.Panel = hedgePanel;

            // This runs before the hand-built bars, so any bar it adds comes ahead of the
            // execution and delta-hedge bars in the panel's Controls.
            BuildRibbonBar(this, hedgeTab, imagesFolder, true, false, false);

            var executionBar = new RibbonBar();
            executionBar.LicenseKey = frmStrategySettings.DecodeString(29, 7, 182111297, null);
            executionBar.Text = RibbonIcebergStrategyHedgingSettings.FirstBarText();
            Common.ApplyLayout(executionBar, 4, 800, 800);

            var executionContainer = new ItemContainer();
            Aphorisms.ApplyLayout(executionContainer, 4, '˩', 716);

            var suspendButton = new ButtonItem();
            suspendButton.Text = RibbonIcebergStrategyHedgingSettings.SuspendButtonText();
            suspendButton.ImagePosition = eImagePosition.Top;

            var resumeButton = new ButtonItem();
            resumeButton.Text = RibbonIcebergStrategyHedgingSettings.ResumeButtonText();
            resumeButton.ImagePosition = eImagePosition.Top;

            executionContainer.SubItems.Add(suspendButton);
            executionContainer.SubItems.Add(resumeButton);
            executionBar.Items.Add(executionContainer);

            // Each path joins folder, subfolder and file name. Image.FromFile throws if any file
            // is missing, which stops the build before the tab is added to the ribbon.
            suspendButton.Image = Image.FromFile(Path.Combine(imagesFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 13L), frmStrategySettings.DecodeString(13, 4, 182110776, null)), true);
            suspendButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, frmOptimizeParameter.DecodeString(2, null, 826341457, 9L), RibbonIcebergPortfolio.DecodeString(45598477, null, 6)), true);
            resumeButton.Image = Image.FromFile(Path.Combine(imagesFolder, frmOptimizeParameter.DecodeString(6, null, 826341461, 13L), RibbonIcebergPortfolio.DecodeString(45598593, null, 3)), true);
            resumeButton.HoverImage = Image.FromFile(Path.Combine(imagesFolder, frmOptimizeParameter.DecodeString(7, null, 826341460, 5L), RibbonChart.DecodeString(0, 1596270217, 2)), true);

            // The handlers are wired only after the images load, so a failed image load leaves
            // these buttons without click handlers.
            suspendButton.Click += clickContext.OnSuspendClick;
            resumeButton.Click += clickContext.OnResumeClick;

            hedgeTab.Panel.Controls.Add(executionBar);

            var deltaHedgeBar = new RibbonBar();
            deltaHedgeBar.LicenseKey = frmStrategySettings.DecodeString(27, 1, 182111303, null);
            deltaHedgeBar.Text = RibbonIcebergStrategyHedgingSettings.SecondBarText();
            Common.ApplyLayout(deltaHedgeBar, 4, 657, 657);

            var deltaHedgeHandler = new DeltaHedgeHandler();
            // This gives the handler the same ClickContext the crosshair button uses, so both
            // share one context.
            deltaHedgeHandler.crosshairHandler = clickContext;

            var deltaHedgeContainer = new ItemContainer();
            Aphorisms.ApplyLayout(deltaHedgeContainer, 4, 'Ÿ', 349);

            var deltaHedgeButton = new ButtonItem();
            deltaHedgeButton.Text = RibbonIcebergStrategyHedgingSettings.DeltaHedgeButtonText();
            deltaHedgeButton.ImagePosition = eImagePosition.Top;
            // The handler keeps the button so that later code can read or publish it through the
            // handler.
            deltaHedgeHandler.deltaHedgeItem = deltaHedgeButton;

            deltaHedgeContainer.SubItems.Add(deltaHedgeHandler.deltaHedgeItem);
            deltaHedgeBar.Items.Add(deltaHedgeContainer);

            // Other code can reach the delta-hedge button through ContainerHost.HedgeButton, and
            // this is set before its images and click handler.
            ContainerHost.HedgeButton = deltaHedgeHandler.deltaHedgeItem;
            deltaHedgeHandler.deltaHedgeItem.Image = Image.FromFile(Path.Combine(imagesFolder, frmOptimizeParameter.DecodeString(8, null, 826341467, 15L), RibbonIcebergIVCompare.DecodeString(3, 4, 2046529379, 2)), true);
            deltaHedgeHandler.deltaHedgeItem.HoverImage = Image.FromFile(Path.Combine(imagesFolder, frmOptimizeParameter.DecodeString(4, null, 826341463, 7L), frmMain_it.DecodeString(1083113082, 9, 3)), true);
            deltaHedgeHandler.deltaHedgeItem.Click += deltaHedgeHandler.OnDeltaHedgeToggled;

            hedgeTab.Panel.Controls.Add(deltaHedgeBar);

            // This overload writes its out button straight into clickContext.Button and discards
            // the second out value.
            BuildRibbonBar(this, hedgeTab, imagesFolder, true, false, true, out clickContext.Button, false, out _);
            // The overload may leave the button null. In that case no crosshair button is
            // published and no handler is attached.
            if (clickContext.Button != null)
            {
                ContainerHost.CrosshairButton = clickContext.Button;
                clickContext.Button.Click += clickContext.OnHedgingCrosshairChanged;
            }

            // Both registrations are needed here: the panel joins the ribbon's control tree and
            // the tab joins its item list.
            ribbonControl.Ribbon.Controls.Add(hedgeTab.Panel);
            ribbonControl.Ribbon.Items.Add(hedgeTab);
        }

        private void BuildSecondaryRibbon()
        {
            // This is the same lookup as in BuildRibbon20, but with different arguments.
            string imagesFolder = (string)WatchlistSettingsPanel.GetDomainData<AppDomain>(TextBuilder.DecodeString('¸', 180), 'õ', 159);

            var simulationTab = new RibbonTabItem();
            simulationTab.Text = RibbonIcebergStrategyMontecarlo.TabText();
            simulationTab.Style = eDotNetBarStyle.OfficeMobile2014;
            // Unlike the hedging tab, this tab is published through Tabs.ProfileTab rather than
            // ContainerHost.
            Tabs.ProfileTab = simulationTab;

            var simulationPanel = new RibbonPanel();
            simulationPanel.Dock = DockStyle.Fill;
            simulationTab.Panel = simulationPanel;

            // This single call with every flag false is the tab's only content, and no
            // ClickContext or hand-built bars are involved.
            BuildRibbonBar(this, simulationTab, imagesFolder, false, false, false);

            ribbonControl.Ribbon.Controls.Add(simulationTab.Panel);
            ribbonControl.Ribbon.Items.Add(simulationTab);
        }
    }
}
