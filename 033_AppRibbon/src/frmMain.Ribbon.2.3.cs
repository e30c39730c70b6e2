/*
 * Builds two ribbon tabs for the main form and attaches them to ribbonControl. BuildRibbon8 fills
 * its tab with a bar from CreateRibbonBar, a finder bar with two image buttons, a hedge bar with
 * one button, and a bar from CreateRibbonBarWithButtons whose crosshair item is wired only when
 * one is returned. Click handlers live on one CallbackState that holds this form, and the hedge
 * handler object reaches it through ChartToolsHandler. The tab and some buttons are also stored on
 * AlertState, and BuildPageTabs stores its tab on MenuBuilderHost, so other code can reach them
 * later. Each tab gets its panel before any bar is added and joins ribbonControl last.
 */
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildRibbon8()
        {
            // This one CallbackState serves every handler wired in this method. It is given this
            // form so its click handlers can act on it, and it later receives the crosshair item
            // through the out argument.
            CallbackState callbacks = new CallbackState();
            callbacks.StrategyForm = this;
            // The result is cast with as, so anything other than a string becomes null. Every
            // image path below is built from this value, and Path.Combine throws on a null part.
            string imagesPath = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(RibbonIcebergStrategyVegaInOut.Ⴍ(623, 555), 374, 'Ű') as string;

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = RibbonIcebergStrategyHedgingSettings.ႥႼ();
            tab.Style = (eDotNetBarStyle)9;
            AlertState.Tab = tab;
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            // The panel must be attached before CreateRibbonBar and the Controls.Add calls below,
            // which reach it through tab.Panel.
            tab.Panel = panel;
            CreateRibbonBar(this, tab, imagesPath, true, false, false);

            RibbonBar finderBar = new RibbonBar();
            finderBar.Name = RibbonWatchlist.Ⴗ(1162288592, 0, null);
            finderBar.Text = RibbonIcebergStrategyHedgingSettings.ႥႤ();
            finderBar.ItemSpacing = 4;

            ItemContainer finderContainer = new ItemContainer();
            finderContainer.ItemSpacing = 4;

            ButtonItem volatilityFinderButton = new ButtonItem();
            volatilityFinderButton.Text = RibbonIcebergStrategyHedgingSettings.ႥႭ();
            volatilityFinderButton.ImagePosition = eImagePosition.Top;

            ButtonItem strategyFinderButton = new ButtonItem();
            strategyFinderButton.Text = RibbonIcebergStrategyHedgingSettings.ႥႨ();
            strategyFinderButton.ImagePosition = eImagePosition.Top;

            finderContainer.SubItems.Add(volatilityFinderButton);
            finderContainer.SubItems.Add(strategyFinderButton);
            finderBar.Items.Add(finderContainer);

            // Each image is loaded from disk with embedded color management on. A missing file
            // throws FileNotFoundException and stops the rest of the tab from being built, and the
            // file stays locked while the Image is alive.
            volatilityFinderButton.Image = Image.FromFile(Path.Combine(imagesPath,
                WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonOrderManager), 1626914461),
                brameDor.Forms.FrmNotifyFeatureTriggerLevels.Ⴜ(0, null, 352862984, null)), true);
            volatilityFinderButton.HoverImage = Image.FromFile(Path.Combine(imagesPath,
                WatchlistSettingsPanel.GetCachedString(1, null, typeof(DocumentTabContext), 1626914456),
                RibbonChartImages.Ⴈ(2, '¹', 306866271)), true);
            strategyFinderButton.Image = Image.FromFile(Path.Combine(imagesPath,
                WatchlistSettingsPanel.GetCachedString(4, null, typeof(ImageHolderB), 1626914461),
                RibbonChartImages.Ⴈ(3, '\u0089', 306866391)), true);
            strategyFinderButton.HoverImage = Image.FromFile(Path.Combine(imagesPath,
                WatchlistSettingsPanel.GetCachedString(3, null, typeof(ToolbarPanel), 1626914458),
                RibbonOpen.Ⴐ(7, 1269779657, null)), true);

            volatilityFinderButton.Click += callbacks.OnVolatilityFinderClick;
            strategyFinderButton.Click += callbacks.OnStrategyFinderClick;

            tab.Panel.Controls.Add(finderBar);

            RibbonBar hedgeBar = new RibbonBar();
            hedgeBar.Name = RibbonWatchlist.Ⴗ(1162288599, 7, null);
            hedgeBar.Text = RibbonIcebergStrategyHedgingSettings.ႥႰ();
            hedgeBar.ItemSpacing = 4;

            // This object handles the hedge click instead of callbacks, but it holds callbacks as
            // ChartToolsHandler so it reaches the same shared state.
            ChartImageResources hedgeHandlers = new ChartImageResources();
            hedgeHandlers.ChartToolsHandler = callbacks;
            ItemContainer hedgeContainer = new ItemContainer() { ItemSpacing = 4 };

            hedgeHandlers.HedgeButton = new ButtonItem()
            {
                Text = RibbonIcebergStrategyHedgingSettings.ႥႣ(),
                ImagePosition = eImagePosition.Top
            };

            hedgeContainer.SubItems.Add(hedgeHandlers.HedgeButton);
            hedgeBar.Items.Add(hedgeContainer);

            // The button is stored before its images are loaded, so AlertState still holds it if a
            // later image load throws.
            AlertState.HedgeButton = hedgeHandlers.HedgeButton;
            hedgeHandlers.HedgeButton.Image = Image.FromFile(Path.Combine(imagesPath,
                WatchlistSettingsPanel.GetCachedString(0, null, typeof(ChartPanel3.ExpiryFilter), 1626914457),
                CtlSettingsSpeech.Ⴄ(775825844, 9L, 1)), true);
            hedgeHandlers.HedgeButton.HoverImage = Image.FromFile(Path.Combine(imagesPath,
                WatchlistSettingsPanel.GetCachedString(0, null, typeof(ProgressStatusPanel), 1626914457),
                WatchlistSettingsPanel.GetCachedString(6, null, typeof(RibbonIcebergStrategyVegaInOut), 1626913395)), true);

            hedgeHandlers.HedgeButton.Click += hedgeHandlers.OnHedgeMenuClick;

            tab.Panel.Controls.Add(hedgeBar);

            ButtonItem extraButton;
            // The out argument writes the crosshair item straight into callbacks, where
            // OnCrosshairToggled can find it.
            CreateRibbonBarWithButtons(this, tab, imagesPath, true, false, true, out callbacks.CrosshairItem, false, out extraButton);
            // The helper may return no crosshair item. In that case the item is neither stored on
            // AlertState nor wired.
            if (callbacks.CrosshairItem != null)
            {
                AlertState.CrosshairButton = callbacks.CrosshairItem;
                callbacks.CrosshairItem.Click += callbacks.OnCrosshairToggled;
            }

            // The panel goes into the ribbon's Controls and the tab into its Items, only after all
            // bars are built.
            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }

        private void BuildPageTabs()
        {
            string imagesPath = brameDor.MainWindowWorkspace.Ⴍ<AppDomain>(RibbonIcebergStrategyVegaInOut.Ⴍ(436, 496), 245, 'ó') as string;

            RibbonTabItem tab = new RibbonTabItem();
            tab.Text = RibbonIcebergStrategyMontecarlo.ႥႨ();
            tab.Style = (eDotNetBarStyle)9;

            MenuBuilderHost.Tab = tab;
            RibbonPanel panel = new RibbonPanel();
            panel.Dock = DockStyle.Fill;
            tab.Panel = panel;
            // Unlike BuildRibbon8, this passes false as the first flag and adds no further bars,
            // so this tab holds only what CreateRibbonBar puts on it.
            CreateRibbonBar(this, tab, imagesPath, false, false, false);

            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }
    }
}
