/*
 * Builds one ribbon bar for a tab and attaches it to that tab's panel. A single ImageResourceOne
 * instance holds the owner form, and every Click handler wired here comes from that one instance,
 * so all the buttons share its Owner. The main container always gets a menu button with four
 * sub-items and a templates button. A second container is added only on request and holds an add
 * button with its own four sub-items, a full-screen button, or both. Button images are loaded from
 * files found from basePath.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Forms;
using brameDor.Forms.Subviews;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Returns null, and builds no controls, when the owner or the tab is missing. Otherwise it
        /// returns the bar after adding it to tab.Panel. For example, showAddButton false and
        /// showFullScreen true gives a second container holding only the full-screen button.
        /// </summary>
        private static RibbonBar CreateRibbonBar(MainRibbonForm owner, RibbonTabItem tab, string basePath, bool showTemplates, bool showAddButton, bool showFullScreen)
        {
            // The handlers object is created before the null checks, but it is only reachable
            // through the Click subscriptions made further down.
            ImageResourceOne handlers = new ImageResourceOne();
            handlers.Owner = owner;

            // The check reads the value back from handlers.Owner rather than from the parameter,
            // so it tests what the handlers will actually use.
            if (handlers.Owner == null)
                return null;

            if (tab == null)
                return null;

            // The bar is set up before any item is added. The container and buttons below are
            // created in the same way.
            RibbonBar bar = new RibbonBar();
            frmCalcoliRapidi.ႠႥ<string, RibbonBar>(bar, RibbonWatchlist.Ⴗ(1162288600, 8, null), 492, 'ƃ');
            bar.Text = RibbonIcebergStrategyGeneral.ႣႳႭ();
            RibbonOverSpreadView.ႭႠ<RibbonBar>(bar, 4, 981, 956);

            ItemContainer mainContainer = new ItemContainer();
            RibbonTools.ႠႤ<ItemContainer>(mainContainer, 4, 106, 41);

            ButtonItem menuButton = new ButtonItem();
            menuButton.Text = RibbonIcebergStrategyGeneral.ႣႳႭ();
            menuButton.ImagePosition = eImagePosition.Top;
            GlobalWorkspace.Ⴅ<ButtonItem>(menuButton, true, 'Ğ', 327);

            ButtonItem templatesButton = new ButtonItem();
            templatesButton.Text = RibbonIcebergStrategyGeneral.ႣႳႷ();
            templatesButton.ImagePosition = eImagePosition.Top;
            RibbonIcebergStrategyVolatilityIndex.ႣႰ<BaseItem>(templatesButton, showTemplates, 350, 332);

            // Each image path is built from basePath plus two further strings passed to
            // FormatText. The images for the menu and templates buttons are all loaded through
            // this same helper.
            menuButton.Image = WelcomeControl.LoadImageFromFile<string>(
                GenericCaller.FormatText<string, string, string>(basePath,
                    WatchlistSettingsPanel.GetCachedString(0, basePath, typeof(MainRibbonForm.BacktestImageHolder), 1626914457),
                    SoundSettingsPanel.DecodeString(6, 683075149, 5L, '>'), '̖', 861),
                true, 33, 43);

            menuButton.HoverImage = WelcomeControl.LoadImageFromFile<string>(
                GenericCaller.FormatText<string, string, string>(basePath,
                    WatchlistSettingsPanel.GetCachedString(4, null, typeof(RibbonHelp), 1626914461),
                    RibbonChart.Ⴃ(7, 2076730532, basePath), 'ϔ', 927),
                true, 435, 441);

            templatesButton.Image = WelcomeControl.LoadImageFromFile<string>(
                GenericCaller.FormatText<string, string, string>(basePath,
                    WatchlistSettingsPanel.GetCachedString(7, basePath, typeof(UpdateChecker), 1626914462),
                    WatchlistSettingsPanel.GetCachedString(1, null, typeof(MainRibbonForm.ChartResources), 1626913360), 'Ƶ', 510),
                true, 17, 27);

            templatesButton.HoverImage = WelcomeControl.LoadImageFromFile<string>(
                GenericCaller.FormatText<string, string, string>(basePath,
                    WatchlistSettingsPanel.GetCachedString(5, basePath, typeof(OrderConfirmationPanel), 1626914460),
                    RibbonIcebergStrategyWhatIf.Ⴅ(5, 12L, 1538806655, 11), 'ǹ', 434),
                true, 540, 534);

            ButtonItem enableButton = new ButtonItem();
            enableButton.Text = RibbonIcebergStrategyGeneral.ႣႷႨ();

            ButtonItem resetLayoutButton = new ButtonItem();
            resetLayoutButton.Text = RibbonIcebergStrategyGeneral.ႣႷႣ();

            ButtonItem saveButton = new ButtonItem();
            saveButton.Text = RibbonIcebergStrategyGeneral.ႣႭႨ();

            ButtonItem closeButton = new ButtonItem();
            closeButton.Text = RibbonIcebergStrategyGeneral.ႣႳႰ();
            SoundSettingsPanel.SetItemOptions<BaseItem>(closeButton, true, 'ú', 163);

            // The order of these Add calls is the order the entries appear in the menu: enable,
            // reset layout, save, close.
            menuButton.SubItems.Add(enableButton);
            menuButton.SubItems.Add(resetLayoutButton);
            menuButton.SubItems.Add(saveButton);
            menuButton.SubItems.Add(closeButton);

            // The menu button is added before the templates button, so it comes first in the
            // container. The container is added to the bar only after both buttons are in it.
            mainContainer.SubItems.Add(menuButton);
            mainContainer.SubItems.Add(templatesButton);
            bar.Items.Add(mainContainer);

            // Handlers are subscribed after the items are in place. Each is an instance method of
            // the same handlers object, so they all work on one shared Owner.
            enableButton.Click += handlers.OnEnableToggled;
            resetLayoutButton.Click += handlers.OnResetLayout;
            saveButton.Click += handlers.OnSaveStrategy;
            closeButton.Click += handlers.OnCloseRequested;
            templatesButton.Click += handlers.OnOpenSettings;

            // The second container is created only when at least one flag is set, so the bar never
            // gets an empty extra container.
            if (showAddButton || showFullScreen)
            {
                ItemContainer extraContainer = new ItemContainer();
                RibbonTools.ႠႤ<ItemContainer>(extraContainer, 4, 278, 341);

                if (showAddButton)
                {
                    ButtonItem addButton = new ButtonItem();
                    addButton.Text = RibbonIcebergStrategyGeneral.ႣႤႼ();
                    addButton.ImagePosition = eImagePosition.Top;
                    GlobalWorkspace.Ⴅ<ButtonItem>(addButton, true, 'Ɣ', 461);

                    extraContainer.SubItems.Add(addButton);

                    addButton.Image = WelcomeControl.LoadImageFromFile<string>(
                        GenericCaller.FormatText<string, string, string>(basePath,
                            WatchlistSettingsPanel.GetCachedString(4, basePath, typeof(ByteTables.ToolbarIconKeys), 1626914461),
                            CtlSettingsSpeech.Ⴄ(775825797, 6L, 7), 'Ƹ', 499),
                        true, 736, 746);

                    // Unlike the normal image, this hover image is loaded directly with
                    // Image.FromFile, with the second argument requesting embedded colour
                    // management. A missing file throws here, and nothing catches it, so the bar
                    // is never added to the tab.
                    addButton.HoverImage = Image.FromFile(Path.Combine(basePath,
                        WatchlistSettingsPanel.GetCachedString(2, basePath, typeof(RibbonIcebergStrategyGridAnalysis), 1626914459),
                        WatchlistSettingsPanel.GetCachedString(5, basePath, typeof(FormFactory.ItemFactoryAlias), 1626913290)), true);

                    ButtonItem deleteItem = new ButtonItem();
                    deleteItem.Text = RibbonIcebergStrategyGeneral.ႣႠႥ();

                    ButtonItem showOrdersItem = new ButtonItem();
                    showOrdersItem.Text = RibbonIcebergStrategyGeneral.ႣႳႥ();

                    ButtonItem exportItem = new ButtonItem();
                    exportItem.Text = RibbonIcebergStrategyGeneral.ႣႳႤ();
                    // BeginGroup starts a new group in the drop-down. This sets export and reset
                    // defaults apart from delete and show orders.
                    exportItem.BeginGroup = true;

                    ButtonItem resetDefaultsItem = new ButtonItem();
                    resetDefaultsItem.Text = RibbonIcebergStrategyGeneral.ႣႨႥ();

                    addButton.SubItems.Add(deleteItem);
                    addButton.SubItems.Add(showOrdersItem);
                    addButton.SubItems.Add(exportItem);
                    addButton.SubItems.Add(resetDefaultsItem);

                    deleteItem.Click += handlers.OnDeleteStrategy;
                    showOrdersItem.Click += handlers.OnShowOrders;
                    exportItem.Click += handlers.OnExportStrategy;
                    resetDefaultsItem.Click += handlers.OnResetDefaults;
                }

                if (showFullScreen)
                {
                    ButtonItem fullScreenButton = new ButtonItem();
                    fullScreenButton.Text = RibbonIcebergStrategyGeneral.ႣႤႰ();
                    fullScreenButton.ImagePosition = eImagePosition.Top;
                    // With AutoCheckOnClick off, a click does not toggle the button's Checked
                    // state. Any checked look has to be set elsewhere.
                    fullScreenButton.AutoCheckOnClick = false;

                    extraContainer.SubItems.Add(fullScreenButton);

                    fullScreenButton.Image = Image.FromFile(Path.Combine(basePath,
                        WatchlistSettingsPanel.GetCachedString(6, null, typeof(MainRibbonForm.ImageMenuState), 1626914463),
                        FrmNotifyFeatureTriggerLevels.Ⴜ(4, null, 352863207, null)), true);

                    fullScreenButton.HoverImage = Image.FromFile(Path.Combine(basePath,
                        WatchlistSettingsPanel.GetCachedString(5, null, typeof(MainRibbonForm.ChartImageResources), 1626914460),
                        RibbonChartImages.Ⴈ(7, '\u0003', 306866413)), true);

                    // Clicking the full-screen button runs OnCloseStrategy on the shared handlers
                    // object.
                    fullScreenButton.Click += handlers.OnCloseStrategy;

                    // The button is passed to ExportMenu.NewItem only when ExportMenu exists.
                    // Otherwise the assignment is skipped and no exception is raised.
                    if (handlers.Owner.ExportMenu != null)
                        handlers.Owner.ExportMenu.NewItem = fullScreenButton;
                }

                // The extra container is added after the main one, so it comes after it on the
                // bar.
                bar.Items.Add(extraContainer);
            }

            // Adding the bar to the panel's Controls makes it visible on the tab. The same
            // instance is returned so the caller can keep working with it.
            tab.Panel.Controls.Add(bar);

            return bar;
        }
    }
}
