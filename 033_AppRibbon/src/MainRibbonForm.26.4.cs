/*
 * Builds one ribbon tab with several range bars and a configure bar, then attaches it to the
 * form's ribbon. BuildRibbonTabs7 creates the tab and a panel that fills it, and stores the tab on
 * StrategyRibbon. It calls CreateRibbonBar once, then calls BuildTabPanel five times, each
 * returning a new ChartKey through an out parameter into its own StrategyRibbon field. Each
 * BuildTabPanel bar holds a chart button next to three labelled numeric inputs, and a
 * ButtonSignalForwarder ties the button's CheckedChanged to the inputs. The panel and the tab
 * reach ribbonControl only at the end, after every bar is in place.
 */
using brameDor;
using DevComponents.DotNetBar;
using System;
using System.Drawing;
using System.IO;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildRibbonTabs7()
        {
            // The base directory comes back typed as IComparable. Because the next line converts
            // it with `as`, any non-string value makes directory null, and the Path.Combine calls
            // further down then throw ArgumentNullException.
            IComparable baseDirectory = brameDor.MainWindowWorkspace.GetBaseDirectory<AppDomain>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.GetCurrentDomain(583, 515), 597, 'ɓ');
            string directory = baseDirectory as string;
            RibbonTabItem tabItem = new RibbonTabItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(tabItem, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetTabText(), 'Ħ', 'Ī');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.SetItemStyle<BaseItem>(tabItem, (eDotNetBarStyle)9, 545, 535);
            // StrategyRibbon keeps this tab. The ChartKey objects and panels filled in below are
            // stored on the same object.
            this.StrategyRibbon.RibbonTab = tabItem;
            RibbonPanel panel = new RibbonPanel();
            brameDor.frmCalcoliRapidiCommissioni.SetDock<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 'ŉ', 379);
            // The bars built below are added through tabItem.Panel and tab.Panel, so the tab has
            // to be linked to its panel before any of them are created.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.SetTabPanel<RibbonTabItem, RibbonPanel>(tabItem, panel, 667, 672);
            CreateRibbonBar(this, tabItem, directory, false, false, false);
            // Each call builds one bar captioned with the given text and writes its ChartKey
            // straight into a StrategyRibbon field. Here form and tab are never null, so each
            // field receives a new key. The call order sets the order in which the bars are added
            // to the panel.
            BuildTabPanel(this, tabItem, directory, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetCallGroupText(), out this.StrategyRibbon.CallGroup);
            BuildTabPanel(this, tabItem, directory, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetExpiryPanelText(), out this.StrategyRibbon.ExpiryPanel);
            BuildTabPanel(this, tabItem, directory, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetStrikeGroupText(), out this.StrategyRibbon.StrikeGroup);
            BuildTabPanel(this, tabItem, directory, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetRatePanelText(), out this.StrategyRibbon.RatePanel);
            BuildTabPanel(this, tabItem, directory, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetForeignRatePanelText(), out this.StrategyRibbon.ForeignRatePanel);
            // The closing bar holds a single configure button. It is built after the five range
            // bars, so it is added to the tab panel last.
            RibbonBar ribbonBar = new RibbonBar();
            brameDor.frmCalcoliRapidi.SetBarName<string, RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetBarName(1162288598, 6, null), 506, 'ƕ');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<System.Windows.Forms.Control, string>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetConfigureText(), 245, 234);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ConfigureBar<RibbonBar>(ribbonBar, 4, 526, 615);
            ItemContainer container = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.ConfigureContainer<ItemContainer>(container, 4, 209, 146);
            ButtonItem configureButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(configureButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetConfigureText(), 'Ή', '΅');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetImagePosition<ButtonItem>(configureButton, eImagePosition.Top, '·', 998);
            // The button goes into the container, and the next line puts the container into the
            // bar's items. The nesting matches the one BuildTabPanel uses for its bars.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(container, 336, 'ķ'), configureButton, '3', '6');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(ribbonBar, 988, 934), container, 'ź', 'ſ');
            // Both images are read from files under directory. Image.FromFile throws
            // FileNotFoundException if a file is absent, and passing true asks it to use any
            // colour management embedded in the image.
            configureButton.Image = Image.FromFile(Path.Combine(directory, WatchlistSettingsPanel.GetCachedString(5, null, typeof(ImageLocator), 1626914460), brameDor.Forms.FrmNotifyFeatureTriggerLevels.GetImageName(8, null, 352863456, null)), true);
            configureButton.HoverImage = Image.FromFile(Path.Combine(directory, WatchlistSettingsPanel.GetCachedString(7, null, typeof(ChartButtonHandler), 1626914462), brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetImageName(3, 'W', 306866671)), true);
            configureButton.Click += new EventHandler(OnStrategyConfigure);
            // Three steps attach everything: the bar goes into the tab panel, the panel into
            // ribbonControl's controls, and the tab into its items.
            tabItem.Panel.Controls.Add(ribbonBar);
            this.ribbonControl.Controls.Add(tabItem.Panel);
            this.ribbonControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Builds one bar captioned with text and hands back the ChartKey that holds its chart
        /// button, three labels and three inputs. If form or tab is null, nothing is built and key
        /// is left null.
        /// </summary>
        private static void BuildTabPanel(MainRibbonForm form, RibbonTabItem tab, string baseDirectory, string text, out ChartKey key)
        {
            // The out parameter must be assigned on every path, so it is set to null first. The
            // two early returns then leave the caller holding null.
            key = null;
            if (form == null)
            {
                return;
            }
            if (tab == null)
            {
                return;
            }
            // The key gathers every control later code needs, such as SetInputsEnabled and the
            // forwarder's handler, so they can be reached without searching the bar.
            key = new ChartKey();
            RibbonBar ribbonBar = new RibbonBar();
            brameDor.frmCalcoliRapidi.SetBarName<string, RibbonBar>(ribbonBar, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetBarName(1162288593, 1, null), 94, '1');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText<System.Windows.Forms.Control, string>(ribbonBar, text, 985, 966);
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ConfigureBar<RibbonBar>(ribbonBar, 4, 964, 941);
            // The forwarder is created here but linked at the end, once the key is fully
            // populated. Its handler and SetInputsEnabled read the key's controls.
            ButtonSignalForwarder forwarder = new ButtonSignalForwarder();
            // Layout: mainContainer places the chart button beside rowsContainer, and
            // rowsContainer, oriented vertically, stacks three rows. Each row pairs a label with
            // an input.
            ItemContainer mainContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.ConfigureContainer<ItemContainer>(mainContainer, 4, 447, 508);
            ButtonItem chartButton = new ButtonItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(chartButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetChartButtonText(), 'θ', 'δ');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetImagePosition<ButtonItem>(chartButton, eImagePosition.Top, 'è', 137);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetButtonFlag<ButtonItem>(chartButton, true, '\u0010', 27);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetButtonFlag<ButtonItem>(chartButton, false, 'V', 92);
            key.ChartButton = chartButton;
            ItemContainer rowsContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.ConfigureContainer<ItemContainer>(rowsContainer, 4, 493, 430);
            brameDor.Resources.UserControls.DataManager.SetLayoutOrientation<ItemContainer>(rowsContainer, eOrientation.Vertical, 676, 754);
            // The normal and hover images for the chart button are loaded from paths built on
            // baseDirectory, so a null directory from the caller reaches these calls.
            BacktestGridView.SetButtonImage<Image, ButtonItem>(key.ChartButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, null, typeof(brameDor.Resources.Forms.Ribbon.RibbonTools), 1626914463), SoundSettingsPanel.DecodeString(8, 683075183, 12L, '¼'), 'ȟ', 596), true, 883, 889), 800, 769);
            brameDor.frmConnectDataFeed.SetHoverImage<ButtonItem, Image>(key.ChartButton, WelcomeControl.LoadImageFromFile<string>(GenericCaller.FormatText<string, string, string>(baseDirectory, WatchlistSettingsPanel.GetCachedString(6, text, typeof(RibbonIconCatalog), 1626914463), brameDor.Resources.Forms.Ribbon.RibbonChartImages.GetImageName(8, '¥', 306866363), 'U', 30), true, 706, 712), 76, '-');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(mainContainer, 375, 'Đ'), key.ChartButton, '¯', 'ª');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(mainContainer, 672, 'ˇ'), rowsContainer, '@', 'E');
            // Putting mainContainer into the bar's items makes the button and the rows part of the
            // bar.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(GenericCaller.FindRibbonItem<RibbonBar>(ribbonBar, 392, 498), mainContainer, 'ź', 'ſ');
            ItemContainer firstRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.ConfigureContainer<ItemContainer>(firstRow, 4, 874, 809);
            ItemContainer secondRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.ConfigureContainer<ItemContainer>(secondRow, 4, 126, 61);
            ItemContainer thirdRow = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonTools.ConfigureContainer<ItemContainer>(thirdRow, 4, 448, 387);
            // The rows are added first, second, third, which with the vertical orientation gives
            // their top-to-bottom order.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(rowsContainer, 10, 'm'), firstRow, 'ϲ', 'Ϸ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(rowsContainer, 810, '͍'), secondRow, 'ʘ', 'ʝ');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.AddSubItem<BaseItem, SubItemsCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetSubItems<BaseItem>(rowsContainer, 634, 'ȝ'), thirdRow, 'Ç', 'Â');
            LabelItem firstLabel = new LabelItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(firstLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetFirstLabelText(), 'ć', 'ċ');
            // Each label is 80 wide and 28 high, with Far text alignment and Center line
            // alignment. The labels therefore line up in a column against the 100-wide inputs
            // beside them.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemWidth<LabelItem>(firstLabel, 80, 744, 685);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetItemHeight<LabelItem>(firstLabel, 28, 503, 'Ǎ');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(firstLabel, StringAlignment.Far, 961, 'ϭ');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetLineAlignment<LabelItem>(firstLabel, StringAlignment.Center, 873, 849);
            key.FirstLabel = firstLabel;
            LabelItem maximumLabel = new LabelItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(maximumLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetMaximumLabelText(), 'ũ', 'ť');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetItemWidth<LabelItem>(maximumLabel, 80, 9, 76);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.SetItemHeight<LabelItem>(maximumLabel, 28, 356, 'Ş');
            SoundSettingsPanel.SetLabelAlignment<LabelItem>(maximumLabel, StringAlignment.Far, 212, 'ø');
            brameDor.Resources.Forms.Ribbon.RibbonNewsReader.SetLineAlignment<LabelItem>(maximumLabel, StringAlignment.Center, 289, 281);
            key.MaximumLabel = maximumLabel;
            LabelItem stepLabel = new LabelItem();
            brameDor.frmCalcoliRapidiCommissioni.SetItemText<string, BaseItem>(stepLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.GetStepLabelText(), 'ǆ', 'Ǌ');
            // Gives the step label the same 80 by 28 size and Far/Center alignment as the two
            // labels above, set directly on the properties.
            stepLabel.Width = 80;
            stepLabel.Height = 28;
            stepLabel.TextAlignment = StringAlignment.Far;
            stepLabel.TextLineAlignment = StringAlignment.Center;
            key.StepLabel = stepLabel;
            ControlContainerItem minimumItem = new ControlContainerItem();
            ControlContainerItem maximumItem = new ControlContainerItem();
            ControlContainerItem stepItem = new ControlContainerItem();
            // All three inputs are 100 wide and share the same ValueChangedTrigger setting.
            beeUI.beeDoubleInput minimumInput = new beeUI.beeDoubleInput() { Width = 100 };
            minimumInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            key.MinimumInput = minimumInput;
            beeUI.beeDoubleInput maximumInput = new beeUI.beeDoubleInput() { Width = 100 };
            maximumInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            key.MaximumInput = maximumInput;
            beeUI.beeDoubleInput stepInput = new beeUI.beeDoubleInput() { Width = 100 };
            stepInput.ValueChangedTrigger = (DevComponents.Editors.eTriggerType)2;
            // Only the step input gets a lower bound, so a step below zero is not accepted.
            // Minimum and maximum get no bounds here, and no ordering between them is set.
            stepInput.MinValue = 0d;
            key.StepInput = stepInput;
            // Each ControlContainerItem hosts a WinForms input inside the item-based ribbon
            // layout, so the inputs can sit in rows beside LabelItems.
            minimumItem.Control = key.MinimumInput;
            maximumItem.Control = key.MaximumInput;
            stepItem.Control = key.StepInput;
            // In each row the label is added before its input, so the label comes first.
            firstRow.SubItems.Add(key.FirstLabel);
            firstRow.SubItems.Add(minimumItem);
            secondRow.SubItems.Add(key.MaximumLabel);
            secondRow.SubItems.Add(maximumItem);
            thirdRow.SubItems.Add(key.StepLabel);
            thirdRow.SubItems.Add(stepItem);
            // Source must be set before subscribing, because the handler and the next call reach
            // the button and inputs through forwarder.Source.
            forwarder.Source = key;
            forwarder.Source.ChartButton.CheckedChanged += new EventHandler(forwarder.HandleSignalClick);
            // CheckedChanged fires only when the state changes, so this call passes the button's
            // current Checked value once. That way the inputs start in step with the button before
            // any user action.
            forwarder.Source.SetInputsEnabled(forwarder.Source.ChartButton.Checked);
            // The bar is added only after all wiring is done. Successive calls append their bars
            // to the same tab panel in call order.
            tab.Panel.Controls.Add(ribbonBar);
        }
    }
}
