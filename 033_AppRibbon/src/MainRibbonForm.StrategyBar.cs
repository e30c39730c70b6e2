/*
 * Builds one DevComponents RibbonBar for a given ribbon tab of MainRibbonForm and returns it. It
 * creates two top-image buttons and four menu items, and optionally a second ItemContainer holding
 * a strategy drop-down and a finder button. All click handlers go to one GeneralRef created per
 * call, whose Form is the owning form, so every item built in one call shares that object's state.
 * Images come from files under imagesFolder, which must already exist when the method runs. The
 * finished bar is added to the tab's panel; a null form or tab yields null and no bar.
 */
using System;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// secondButtonState affects only secondButton, and the two include flags decide whether
        /// the extra container is built at all. The caller gets back the same bar instance that was
        /// placed on the tab's panel.
        /// </summary>
        private static RibbonBar BuildRibbonTab(MainRibbonForm form, RibbonTabItem tab,
            string imagesFolder, bool secondButtonState, bool includeStrategyMenu, bool includeFinderButton)
        {
            // The GeneralRef is created and its Form set before the null checks. The handlers
            // built below are bound to this instance, so they all reach the form through the same
            // Form value.
            GeneralRef handlers = new GeneralRef();
            handlers.Form = form;
            // Checking handlers.Form right after assigning it is the same as checking form.
            // Because both null checks run before any ribbon object is created, a null form or tab
            // returns null with nothing built or attached.
            if (handlers.Form == null)
                return null;
            if (tab == null)
                return null;

            // The bar receives its text and spacing through the helper calls below before any
            // items are created.
            RibbonBar bar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(bar,
                ResourceLookup.Ⴐ(5, typeof(brameDor.Resources.UserControls.DataManager), 7, 1178898571), 476, 446);
            brameDor.MainWindowWorkspace.Ⴅ<System.Windows.Forms.Control, string>(bar,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႠႤ(), '\u03A7', '\u03FB');
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(bar, 4, '\u033A', 864);

            // mainContainer holds the first group of items. Later in the method it is passed
            // together with the bar, after both buttons have been passed together with it.
            ItemContainer mainContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(mainContainer, 4, 681, 645);

            // firstButton gets eImagePosition.Top and a true flag through SetAutoExpand. Four menu
            // items are later passed with it, but no click handler is attached to it in this
            // method.
            ButtonItem firstButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(firstButton,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႠႤ(), 12, 99);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(firstButton, eImagePosition.Top, 326, 374);
            WelcomeForm.SetAutoExpand<ButtonItem>(firstButton, true, 199, '\u00DA');

            ButtonItem secondButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(secondButton,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႠႥ(), 335, 288);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(secondButton, eImagePosition.Top, 629, 581);
            // This is the only place secondButtonState is used, so the caller controls this one
            // setting of secondButton and nothing else in the bar.
            brameDor.Resources.Forms.frmOldFileFormatNotification.ႤႤ<BaseItem>(secondButton, secondButtonState, 215, '\u009F');

            // Each button gets two images: one through chartBacktest and one through
            // RibbonOverSpreadView. Each image is built from a path that combines imagesFolder
            // with two further string parts, so a missing file surfaces only when that path is
            // loaded.
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, Image>(firstButton,
                brameDor.frmAbout.ႠႨ<string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('\u00B3', 869900183, 7),
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965235, 8, '\u001C'), 241, '\u00EE'),
                    true, '\u014A', 289),
                346, '\u0151');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, Image>(firstButton,
                brameDor.frmAbout.ႠႨ<string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('b', 869900176, 0),
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴀ(12, 2, 1871524839), 72, 'W'),
                    true, '\u0194', 511),
                740, 659);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, Image>(secondButton,
                brameDor.frmAbout.ႠႨ<string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('\u00FC', 869900178, 2),
                        brameDor.Resources.Forms.frmMain.Ⴍ('R', 869898620, 8), 596, '\u024B'),
                    true, '\u0360', 779),
                327, '\u014C');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, Image>(secondButton,
                brameDor.frmAbout.ႠႨ<string>(
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('\u009F', 869900182, 6),
                        brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137878535, null), 416, '\u01BF'),
                    true, '\u001F', 116),
                809, 862);

            // The four menu items get only text here. They are wired into the ribbon and given
            // handlers further down.
            ButtonItem menuItemOne = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(menuItemOne,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႭႭ(), 65, 46);
            ButtonItem menuItemTwo = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(menuItemTwo,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႭႣ(), 64, 47);

            ButtonItem menuItemThree = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(menuItemThree,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႣႭ(), 25, 118);
            ButtonItem menuItemFour = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(menuItemFour,
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႠႰ(), 5, 106);
            // menuItemFour is the only menu item given this extra call with true.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.ႤႨ<BaseItem>(menuItemFour, true, 365, 322);

            // Each of the four menu items is passed, in order one to four, to the same generic
            // helper together with a value derived from firstButton. The call order therefore
            // matches the item order.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(firstButton, 330, 374), menuItemOne, '\u0386', 1023);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(firstButton, 133, 185), menuItemTwo, '\u00FF', 134);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(firstButton, 543, 547), menuItemThree, '\u0284', 765);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(firstButton, 395, 439), menuItemFour, '\u00B3', 202);

            // firstButton is passed before secondButton, so this order must stay if the buttons
            // should keep their sequence. The bar itself is handled only after both buttons have
            // gone in.
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(mainContainer, 388, 440), firstButton, '\u03DD', 932);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(mainContainer, 242, 206), secondButton, '\u00CA', 179);
            brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.ႳႭ<RibbonBar>(bar, 890, '\u032F'), mainContainer, '\u00F4', 141);

            // Five delegates bound to the shared handlers object are passed through one helper,
            // one each for menu items one to four and one for secondButton. Replacing handlers
            // with a new GeneralRef for any item would split their shared state.
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(menuItemOne,
                new EventHandler(handlers.OnEnableChanged), 270, '\u015F');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(menuItemTwo,
                new EventHandler(handlers.OnResetRequested), 678, '\u02F7');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(menuItemThree,
                new EventHandler(handlers.OnOpenSettings), 483, '\u01B2');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(menuItemFour,
                new EventHandler(handlers.OnRefreshRequested), 835, '\u0312');
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႳႭ<EventHandler, BaseItem>(secondButton,
                new EventHandler(handlers.OnConnectFeed), 19, 'B');

            // The extra container is created only when at least one flag is set, so with both
            // false the bar holds no second group at all.
            if (includeStrategyMenu || includeFinderButton)
            {
                ItemContainer extraContainer = new ItemContainer();
                brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(extraContainer, 4, 711, 747);

                // The strategy drop-down button mirrors firstButton's setup: text, top image and
                // the auto-expand flag. It is passed together with extraContainer before its
                // images are loaded.
                if (includeStrategyMenu)
                {
                    ButtonItem strategyButton = new ButtonItem();
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(strategyButton,
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႭႠ(), 456, 423);
                    brameDor.MethodExtensions.ႥႥ<ButtonItem>(strategyButton, eImagePosition.Top, 978, 994);
                    WelcomeForm.SetAutoExpand<ButtonItem>(strategyButton, true, 606, '\u0243');

                    brameDor.MainWindowWorkspace.Ⴜ<BaseItem, SubItemsCollection>(
                        brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴗ<BaseItem>(extraContainer, 347, 359), strategyButton, '\u0224', 605);

                    // Image.FromFile throws FileNotFoundException when the file does not exist and
                    // OutOfMemoryException when it is not a valid image. A bad image file
                    // therefore aborts the method after the bar has been partly built but before
                    // it is placed on the tab. The file stays locked while the Image is alive.
                    strategyButton.Image = Image.FromFile(
                        brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(imagesFolder,
                            brameDor.Resources.Forms.frmMain.Ⴍ(']', 869900180, 4),
                            brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴓ(265560781, null, 3), 693, '\u02AA'),
                        true);
                    // The hover image is built with Path.Combine from imagesFolder and two string
                    // parts. It is loaded through LoadImageFromFile, unlike the normal image just
                    // above.
                    strategyButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('\u008C', 869900183, 7),
                        brameDor.Resources.Forms.frmMain.Ⴍ('\u00BE', 869898566, 0)), true, 'g', 0);

                    // The four drop-down entries get only their text from resource calls. Their
                    // order and grouping are set when they are added below.
                    ButtonItem splashItem = new ButtonItem();
                    splashItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႤႨ();
                    ButtonItem lockItem = new ButtonItem();
                    lockItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႰႨ();
                    ButtonItem startItem = new ButtonItem();
                    startItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႠႳ();
                    // BeginGroup on startItem draws a separator before it, splitting the drop-down
                    // into two groups: splash and lock, then start and default layout.
                    startItem.BeginGroup = true;
                    ButtonItem defaultLayoutItem = new ButtonItem();
                    defaultLayoutItem.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႷႨ();

                    // SubItems.Add keeps insertion order, so the drop-down lists splash, lock,
                    // start and default layout in that order.
                    strategyButton.SubItems.Add(splashItem);
                    strategyButton.SubItems.Add(lockItem);
                    strategyButton.SubItems.Add(startItem);
                    strategyButton.SubItems.Add(defaultLayoutItem);

                    // These handlers are attached directly with +=, unlike the helper calls used
                    // for the first group, yet they still go to the same shared handlers object.
                    splashItem.Click += new EventHandler(handlers.OnShowSplash);
                    lockItem.Click += new EventHandler(handlers.OnLockStrategy);
                    startItem.Click += new EventHandler(handlers.OnStartStrategy);
                    defaultLayoutItem.Click += new EventHandler(handlers.OnDefaultLayout);
                }

                if (includeFinderButton)
                {
                    ButtonItem finderButton = new ButtonItem();
                    finderButton.Text = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.ႳႭႰ();
                    finderButton.ImagePosition = eImagePosition.Top;
                    // With AutoCheckOnClick false, clicking the finder button does not toggle its
                    // Checked state, so it behaves as a plain command button.
                    finderButton.AutoCheckOnClick = false;

                    // The finder button is added after the strategy button's container call. When
                    // both flags are set, it follows the strategy drop-down inside extraContainer.
                    extraContainer.SubItems.Add(finderButton);
                    finderButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('7', 869900180, 4),
                        PowerSavingsPanel.DecodeString(25444015, 10, 7, 6)), true, 'g', 0);
                    finderButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(imagesFolder,
                        brameDor.Resources.Forms.frmMain.Ⴍ('(', 869900177, 1),
                        brameDor.Resources.Forms.frmMainImages.Ⴍ(8, 7, 323202313, 17)), true, 'g', 0);

                    finderButton.Click += new EventHandler(handlers.OnStrategyFinderAction);
                    // PlaceButton is only set when the form already has an ActiveBar. Otherwise
                    // the finder button is still shown and wired but not recorded. If the method
                    // runs again with includeFinderButton set, PlaceButton is overwritten with the
                    // newest finder button.
                    if (handlers.Form.ActiveBar != null)
                        handlers.Form.ActiveBar.PlaceButton = finderButton;
                }

                // Items.Add appends, so extraContainer comes after whatever the bar already holds
                // from the earlier calls.
                bar.Items.Add(extraContainer);
            }

            // Adding the bar to tab.Panel.Controls makes it a child control of the tab's panel.
            // The returned reference is that same live control, so the caller's later changes show
            // on the ribbon.
            tab.Panel.Controls.Add(bar);
            return bar;
        }
    }
}
