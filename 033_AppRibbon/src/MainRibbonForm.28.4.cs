/*
 * Builds one ribbon tab for the main form and attaches it to ribbonControl at the very end. A path
 * string read first is reused as the root of every image loaded later. A ComboSelectionContext
 * holds three drop-down combos and supplies their change handlers. The tab gets a selector bar,
 * with three captioned combos in nested containers, and an action bar with four buttons, each
 * opening a three-entry menu whose clicks run handler methods of this form. The tab and the three
 * combos are also stored on static fields of RibbonSettingsState, so other code holds the same
 * instances after this method returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using brameDor;
using brameDor.Forms.Subviews;
using RibbonResources = brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Each run creates a fresh tab, panel, bars and items, and adds them with Items.Add and
        /// Controls.Add without any lookup. Calling it twice therefore adds a second, separate tab
        /// rather than reusing the first. The panel and tab reach ribbonControl only in the last
        /// two statements.
        /// </summary>
        private void BuildRibbon13()
        {
            // Read once and cast with as, so a result that is not a string gives null instead of
            // throwing. The value is the first part of every image path built below. The
            // Path.Combine calls near the end throw ArgumentNullException if it is null.
            string ribbonKey = MainWindowWorkspace.Ⴍ<AppDomain>(RibbonResources.RibbonIcebergStrategyVegaInOut.Ⴍ(755, 695), 543, 'ș') as string;

            // Tab and its panel
            RibbonTabItem tab = new RibbonTabItem();
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(tab, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႠ(), 'Ʉ', 'Ɉ');
            RibbonResources.RibbonIcebergIVCompare.ႷႠ<BaseItem>(tab, eDotNetBarStyle.OfficeMobile2014, 24, 46);
            // The tab is published on a static field before any bar or item is added. Code reading
            // that field gets the same instance, which fills in as the rest of this method runs.
            RibbonSettingsState.Ⴈ = tab;

            // A separate panel object is created and passed DockStyle.Fill. The tab is then paired
            // with it in the next call.
            RibbonPanel panel = new RibbonPanel();
            frmCalcoliRapidiCommissioni.Ⴗ<Control>(panel, DockStyle.Fill, 'ɺ', 584);
            RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႥႳ<RibbonTabItem, RibbonPanel>(tab, panel, 647, 700);

            // Gets the form, the tab and the same path string. It runs after the tab and panel are
            // set up but before either bar below exists, so it cannot reach the selector or action
            // bar built here.
            CreateRibbonBar(this, tab, ribbonKey, true, false, false);

            // Selector bar
            RibbonBar selectorBar = new RibbonBar();
            // Configured through three calls with RibbonResources accessors. The action bar
            // further down goes through the same three calls with its own accessors and arguments.
            frmCalcoliRapidi.ႠႥ<string, RibbonBar>(selectorBar, RibbonResources.RibbonWatchlist.Ⴗ(1162288594, 2, null), 467, 'Ƽ');
            RibbonResources.RibbonOverSpreadScanner.Ⴃ<Control, string>(selectorBar, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႭ(), 817, 814);
            RibbonResources.RibbonOverSpreadView.ႭႠ<RibbonBar>(selectorBar, 4, 730, 691);

            // One context object owns all three combos and has OwnerForm set to this form. Its
            // three handler methods are bound to this same instance below, so all three delegates
            // share one target and any state it keeps.
            ComboSelectionContext selection = new ComboSelectionContext();
            selection.OwnerForm = this;

            ItemContainer mainContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(mainContainer, 4, 340, 279);
            // Only mainContainer is passed eOrientation.Vertical. The three inner containers below
            // receive no orientation argument in this method.
            brameDor.Resources.UserControls.DataManager.ႰႷ<ItemContainer>(mainContainer, eOrientation.Vertical, 375, 289);
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(selectorBar, 916, 1006), mainContainer, 'λ', 'ξ');

            // Each inner container is created and configured before any label or combo exists.
            // Each then appears in one call with mainContainer, and later in two calls: first with
            // its label, then with its combo.
            ItemContainer expiryContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(expiryContainer, 4, 71, 4);
            ItemContainer skewContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(skewContainer, 4, 956, 1023);
            ItemContainer classContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(classContainer, 4, 721, 658);

            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(mainContainer, 488, 'Ə'), expiryContainer, 'Ξ', 'Λ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(mainContainer, 536, 'ɿ'), skewContainer, 'ʥ', 'ʠ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(mainContainer, 934, 'ρ'), classContainer, 'ɧ', 'ɢ');

            // Captions
            LabelItem expiryLabel = new LabelItem();
            // All three labels go through the same five calls: a caption accessor, the values 120
            // and 28, then StringAlignment.Far and StringAlignment.Center through two different
            // helpers. Only the caption accessor and the trailing arguments differ between labels.
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(expiryLabel, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႨ(), 'æ', 'ê');
            RibbonResources.RibbonIcebergStrategyVolatilityCone.ႤႼ<LabelItem>(expiryLabel, 120, 548, 609);
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႤ<LabelItem>(expiryLabel, 28, 0, ':');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(expiryLabel, StringAlignment.Far, 511, 'Ǔ');
            RibbonResources.RibbonNewsReader.ႳႤ<LabelItem>(expiryLabel, StringAlignment.Center, 539, 547);

            LabelItem skewLabel = new LabelItem();
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(skewLabel, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႰ(), 'ø', 'ô');
            RibbonResources.RibbonIcebergStrategyVolatilityCone.ႤႼ<LabelItem>(skewLabel, 120, 675, 742);
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႤ<LabelItem>(skewLabel, 28, 332, 'Ŷ');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(skewLabel, StringAlignment.Far, 175, '\u0083');
            RibbonResources.RibbonNewsReader.ႳႤ<LabelItem>(skewLabel, StringAlignment.Center, 419, 411);

            LabelItem classLabel = new LabelItem();
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(classLabel, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႥ(), 'Ƨ', 'ƫ');
            RibbonResources.RibbonIcebergStrategyVolatilityCone.ႤႼ<LabelItem>(classLabel, 120, 1023, 954);
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႤ<LabelItem>(classLabel, 28, 140, '¶');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(classLabel, StringAlignment.Far, 625, 'ɝ');
            RibbonResources.RibbonNewsReader.ႳႤ<LabelItem>(classLabel, StringAlignment.Center, 298, 274);

            // Labels are paired with their containers before the combos are. In each container the
            // label call therefore comes before the combo call.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(expiryContainer, 638, 'ș'), expiryLabel, 'Ŋ', 'ŏ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(skewContainer, 974, 'Ω'), skewLabel, 'V', 'S');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(classContainer, 196, '£'), classLabel, 'Ʒ', 'Ʋ');

            // Selectors
            ComboBoxItem expiryCombo = new ComboBoxItem();
            // Every combo receives 200 through two calls, plus ComboBoxStyle.DropDownList.
            // DropDownList is the WinForms style in which only listed entries can be picked and no
            // free text can be typed.
            RibbonResources.RibbonIcebergStrategyPlanning.ႠႭ<ComboBoxItem>(expiryCombo, 200, 39, 'l');
            CtlSettingsMessages.ႠႷ<ComboBoxItem>(expiryCombo, 200, '\u033A', 834);
            SoundSettingsPanel.SetComboDropDownStyle<ComboBoxItem>(expiryCombo, ComboBoxStyle.DropDownList, 594, 636);
            // Assigned before the handler binding below, so the context already holds the combo
            // when its delegate is created.
            selection.ExpiryItem = expiryCombo;

            ComboBoxItem skewCombo = new ComboBoxItem();
            RibbonResources.RibbonIcebergStrategyPlanning.ႠႭ<ComboBoxItem>(skewCombo, 200, 378, 'ı');
            CtlSettingsMessages.ႠႷ<ComboBoxItem>(skewCombo, 200, 'ø', 128);
            SoundSettingsPanel.SetComboDropDownStyle<ComboBoxItem>(skewCombo, ComboBoxStyle.DropDownList, 927, 945);
            selection.SkewItem = skewCombo;

            ComboBoxItem classCombo = new ComboBoxItem();
            RibbonResources.RibbonIcebergStrategyPlanning.ႠႭ<ComboBoxItem>(classCombo, 200, 155, 'Ð');
            CtlSettingsMessages.ႠႷ<ComboBoxItem>(classCombo, 200, '\u001F', 103);
            SoundSettingsPanel.SetComboDropDownStyle<ComboBoxItem>(classCombo, ComboBoxStyle.DropDownList, 659, 701);
            selection.ClassItem = classCombo;

            // The same three combo objects also go onto static fields, not copies. A change made
            // through either reference affects one and the same item.
            RibbonSettingsState.Ⴍ = selection.ExpiryItem;
            RibbonSettingsState.Ⴓ = selection.SkewItem;
            RibbonSettingsState.Ⴀ = selection.ClassItem;

            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(expiryContainer, 891, '\u031C'), selection.ExpiryItem, 'ö', 'ó');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(skewContainer, 246, '\u0091'), selection.SkewItem, '\u008C', '\u0089');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(classContainer, 328, 'į'), selection.ClassItem, 'ϧ', 'Ϣ');

            // Each combo is passed its own EventHandler, all targeting the shared context: the
            // first combo with ApplySkewSelection1, the second with ApplySkewSelection2, the third
            // with ApplySkewSelection3.
            frmCalcoliRapidi.ႭႳ<EventHandler, ComboBoxItem>(selection.ExpiryItem, new EventHandler(selection.ApplySkewSelection1), 989, 'Σ');
            frmCalcoliRapidi.ႭႳ<EventHandler, ComboBoxItem>(selection.SkewItem, new EventHandler(selection.ApplySkewSelection2), 73, '7');
            frmCalcoliRapidi.ႭႳ<EventHandler, ComboBoxItem>(selection.ClassItem, new EventHandler(selection.ApplySkewSelection3), 100, '\u001A');

            // The selector bar is added to a collection reached from the tab through two chained
            // calls. The action bar, by contrast, is added directly to tab.Panel.Controls near the
            // end.
            brameDor.Resources.UserControls.Sidebar.chartSignal.Ⴅ<Control>(brameDor.Resources.UserControls.Sidebar.chartBacktest.ႳႣ<RibbonTabItem>(tab, 223, 175), 59, 75).Add(selectorBar);

            // Action bar
            RibbonBar actionBar = new RibbonBar();
            // Same three-call sequence as the selector bar, using different RibbonResources
            // accessors and arguments.
            frmCalcoliRapidi.ႠႥ<string, RibbonBar>(actionBar, RibbonResources.RibbonWatchlist.Ⴗ(1162288599, 7, null), 317, 'Œ');
            RibbonResources.RibbonOverSpreadScanner.Ⴃ<Control, string>(actionBar, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႳ(), 164, 187);
            RibbonResources.RibbonOverSpreadView.ႭႠ<RibbonBar>(actionBar, 4, 1004, 901);

            ItemContainer buttonContainer = new ItemContainer();
            RibbonResources.RibbonTools.ႠႤ<ItemContainer>(buttonContainer, 4, 578, 513);
            // buttonContainer is reached through FindRibbonItem on actionBar. extraContainer below
            // goes straight into actionBar.Items, so the two containers are attached by different
            // paths.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(actionBar, 122, 0), buttonContainer, 'Α', 'Δ');

            // Each action button gets a caption accessor, eImagePosition.Top (image above text in
            // DotNetBar) and true through the same three calls. Only the caption accessor and
            // trailing arguments differ.
            ButtonItem firstButton = new ButtonItem();
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(firstButton, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႰ(), 'Ň', 'ŋ');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(firstButton, eImagePosition.Top, 'ƾ', 479);
            GlobalWorkspace.Ⴅ<ButtonItem>(firstButton, true, '\u0375', 812);

            ButtonItem secondButton = new ButtonItem();
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(secondButton, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႣ(), 'ɟ', 'ɓ');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(secondButton, eImagePosition.Top, '\u02D5', 692);
            GlobalWorkspace.Ⴅ<ButtonItem>(secondButton, true, 'Ɏ', 535);

            ButtonItem thirdButton = new ButtonItem();
            frmCalcoliRapidiCommissioni.ႭႭ<string, BaseItem>(thirdButton, RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႷ(), '\u0312', '\u031E');
            RibbonResources.RibbonNewsReader.ႳႷ<ButtonItem>(thirdButton, eImagePosition.Top, '¯', 206);
            GlobalWorkspace.Ⴅ<ButtonItem>(thirdButton, true, 'Â', 155);

            // Buttons are paired with buttonContainer in first, second, third order. This matches
            // the order in which their menus and handlers are built below.
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(buttonContainer, 888, '\u031F'), firstButton, 'ǧ', 'Ǣ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(buttonContainer, 227, '\u0084'), secondButton, 'ƣ', 'Ʀ');
            RibbonResources.RibbonIcebergStrategyVolatilityIndex.ႣႥ<BaseItem, SubItemsCollection>(RibbonResources.RibbonIcebergStrategyVolatilityIndex.Ⴗ<BaseItem>(buttonContainer, 307, 'Ŕ'), thirdButton, 'Ɋ', 'ɏ');

            // Button images
            BacktestGridView.ႣႭ<Image, ButtonItem>(firstButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(ribbonKey, WatchlistSettingsPanel.GetCachedString(0, null, typeof(DataManagerExt), 1626914457), SoundSettingsPanel.DecodeString(6, 683075538, 3L, '\u008A'), 'Ď', 325), true, 539, 529), 639, 606);
            frmConnectDataFeed.ႠႼ<ButtonItem, Image>(firstButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(ribbonKey, WatchlistSettingsPanel.GetCachedString(2, null, typeof(MainFormContext), 1626914459), RibbonResources.RibbonChart.Ⴃ(2, 2076729860, null), 'µ', 254), true, 808, 802), 72, ')');
            BacktestGridView.ႣႭ<Image, ButtonItem>(secondButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(ribbonKey, WatchlistSettingsPanel.GetCachedString(7, null, typeof(CalendarImageHolder), 1626914462), RibbonResources.RibbonIcebergStrategyWhatIf.Ⴅ(7, 13L, 1538806468, 30), 'Ł', 266), true, 299, 289), 571, 538);
            frmConnectDataFeed.ႠႼ<ButtonItem, Image>(secondButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(ribbonKey, WatchlistSettingsPanel.GetCachedString(0, null, typeof(MultiComboPanelHandler), 1626914457), RibbonResources.RibbonWatchlist.Ⴗ(1162287958, 3, null), 'Ā', 331), true, 837, 847), 790, 'ͷ');
            BacktestGridView.ႣႭ<Image, ButtonItem>(thirdButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(ribbonKey, WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.UserControls.Sidebar.chartStrategy), 1626914463), RibbonResources.RibbonIcebergStrategyVolatilityCone.Ⴍ(3, 655007011, null, null), 'X', 19), true, 122, 112), 898, 931);
            // Unlike the calls above, this uses Image.FromFile directly, with true for embedded
            // color management. A missing file throws FileNotFoundException here, and the method
            // stops before the tab is added to ribbonControl.
            thirdButton.HoverImage = Image.FromFile(GenericCaller.FormatText<string, string, string>(ribbonKey, WatchlistSettingsPanel.GetCachedString(6, null, typeof(ToolbarState), 1626914463), CtlSettingsSpeech.Ⴄ(775825934, 10L, 6), 'μ', 1015), true);

            // Menu entries
            ButtonItem firstMenuItem1 = new ButtonItem();
            firstMenuItem1.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႣ();
            firstMenuItem1.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem firstMenuItem2 = new ButtonItem();
            firstMenuItem2.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႠ();
            firstMenuItem2.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem firstMenuItem3 = new ButtonItem();
            firstMenuItem3.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႼ();
            firstMenuItem3.ButtonStyle = eButtonStyle.TextOnlyAlways;

            ButtonItem secondMenuItem1 = new ButtonItem();
            secondMenuItem1.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႣ();
            secondMenuItem1.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem secondMenuItem2 = new ButtonItem();
            secondMenuItem2.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႠ();
            secondMenuItem2.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem secondMenuItem3 = new ButtonItem();
            secondMenuItem3.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႼ();
            secondMenuItem3.ButtonStyle = eButtonStyle.TextOnlyAlways;

            ButtonItem thirdMenuItem1 = new ButtonItem();
            thirdMenuItem1.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႣ();
            thirdMenuItem1.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem thirdMenuItem2 = new ButtonItem();
            thirdMenuItem2.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႠ();
            thirdMenuItem2.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem thirdMenuItem3 = new ButtonItem();
            thirdMenuItem3.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႼ();
            thirdMenuItem3.ButtonStyle = eButtonStyle.TextOnlyAlways;

            // Nine separate items are created, one set of three per button, rather than sharing
            // three. Each set is added in order 1, 2, 3, the order the entries sit in SubItems.
            firstButton.SubItems.Add(firstMenuItem1);
            firstButton.SubItems.Add(firstMenuItem2);
            firstButton.SubItems.Add(firstMenuItem3);
            secondButton.SubItems.Add(secondMenuItem1);
            secondButton.SubItems.Add(secondMenuItem2);
            secondButton.SubItems.Add(secondMenuItem3);
            thirdButton.SubItems.Add(thirdMenuItem1);
            thirdButton.SubItems.Add(thirdMenuItem2);
            thirdButton.SubItems.Add(thirdMenuItem3);

            // All handlers are methods of this form. Entries with the same caption accessor run
            // different handlers under different buttons. For example, the first entry calls
            // OnStrategyOptimizationEstimateC under the first button, OnStrategyPortfolioF under
            // the second and OnStrategyWorkspaceSixth under the third.
            firstMenuItem1.Click += new EventHandler(OnStrategyOptimizationEstimateC);
            firstMenuItem2.Click += new EventHandler(OnStrategyOrderManagerB);
            firstMenuItem3.Click += new EventHandler(OnStrategyOptimizationEstimateD);
            secondMenuItem1.Click += new EventHandler(OnStrategyPortfolioF);
            secondMenuItem2.Click += new EventHandler(OnStrategyFeatureK);
            secondMenuItem3.Click += new EventHandler(OnStrategyOptimizationEstimateE);
            thirdMenuItem1.Click += new EventHandler(OnStrategyWorkspaceSixth);
            thirdMenuItem2.Click += new EventHandler(OnStrategyFeatureL);
            thirdMenuItem3.Click += new EventHandler(ႷႣႰ);

            // Extra button
            ItemContainer extraContainer = new ItemContainer() { ItemSpacing = 4 };
            // The container goes into actionBar.Items before its button exists. The button is
            // added to its SubItems a few lines later, so the container starts out empty.
            actionBar.Items.Add(extraContainer);

            ButtonItem extraButton = new ButtonItem();
            extraButton.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႭႥႨ();
            extraButton.ImagePosition = eImagePosition.Top;
            // In DotNetBar, AutoExpandOnClick makes a click on the button itself open its popup of
            // subitems, here the three entries added below.
            extraButton.AutoExpandOnClick = true;
            extraContainer.SubItems.Add(extraButton);
            // Path.Combine joins ribbonKey, a cached string and an accessor string with the
            // platform separator. If a later part is rooted, the earlier parts are dropped, and a
            // null part throws ArgumentNullException. Image.FromFile then throws
            // FileNotFoundException if the file is absent.
            extraButton.Image = Image.FromFile(Path.Combine(ribbonKey, WatchlistSettingsPanel.GetCachedString(1, null, typeof(ImageRibbonPanel), 1626914456), RibbonResources.RibbonChartImages.Ⴈ(7, '\0', 306866387)), true);
            // Same three-part Path.Combine pattern with different second and third parts. Both
            // image files are expected under the same ribbonKey root unless a later part is
            // rooted.
            extraButton.HoverImage = Image.FromFile(Path.Combine(ribbonKey, WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.Forms.Common), 1626914463), RibbonResources.RibbonOpen.Ⴐ(7, 1269779657, null)), true);

            ButtonItem extraMenuItem1 = new ButtonItem();
            extraMenuItem1.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႣ();
            extraMenuItem1.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem extraMenuItem2 = new ButtonItem();
            extraMenuItem2.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႠ();
            extraMenuItem2.ButtonStyle = eButtonStyle.TextOnlyAlways;
            ButtonItem extraMenuItem3 = new ButtonItem();
            extraMenuItem3.Text = RibbonResources.RibbonIcebergStrategyVolatilitySkew.ႼႼ();
            extraMenuItem3.ButtonStyle = eButtonStyle.TextOnlyAlways;

            extraButton.SubItems.Add(extraMenuItem1);
            extraButton.SubItems.Add(extraMenuItem2);
            extraButton.SubItems.Add(extraMenuItem3);

            // The extra entries run ႷႣႷ, ႷႣႤ and ႷႣႣ, none of which is among the nine handlers
            // wired above.
            extraMenuItem1.Click += new EventHandler(ႷႣႷ);
            extraMenuItem2.Click += new EventHandler(ႷႣႤ);
            extraMenuItem3.Click += new EventHandler(ႷႣႣ);

            // Added only after all its buttons, images and menus are in place.
            tab.Panel.Controls.Add(actionBar);

            // The panel becomes a child control of ribbonControl and the tab one of its items.
            // Both happen last, after every bar and item above has been built and wired.
            ribbonControl.Controls.Add(tab.Panel);
            ribbonControl.Items.Add(tab);
        }
    }
}
