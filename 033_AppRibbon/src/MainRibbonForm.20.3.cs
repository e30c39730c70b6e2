/*
 * Builds one ribbon group on a given tab: an enable button beside three columns, each with a label
 * over an input (start date, end date, step). Every control is stored on a new ControlEnabler,
 * which the method hands back through its out parameter. A ButtonToggleRelay links the button's
 * checked state to that enabler, and the finished bar is added to the tab's panel last. The
 * partial class also declares the form's fields used elsewhere.
 */
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;

using calneVo;

namespace App.Ribbon {
    internal sealed partial class MainRibbonForm : RibbonForm {

        internal ChartPanel3 ChartHost;
        internal ChartPanel4 ChartPanel;
        internal Chart2MenuBinder AssetsZScoreViewButton;
        internal AlertPanelItem AlertItems;
        internal AccountsGroup OrderBar;
        internal StatusPanel AlertPanel;
        internal ActionPanelGroup StrategyItems;

        internal SettingsGroup ScannerPanel;
        internal AboutGroup AboutPanel;

        internal HedgingChartControls HedgingTabPanel;
        internal AlertGroup ActiveButton;
        internal ConnectionState AccountPanel;
        internal ExportPanel2 ExportHost;
        internal AccountItemModel AccountItem;

        internal AboutPanelState AboutTabPanel;
        internal AccountTabModel ChartPanel2;
        internal AuditPanelView ActiveContainer;

        internal ReportGroup ActiveTool;
        internal AlertBarState LayoutPanel;
        internal AccountPanelItem ActiveTabs;
        internal ChartRibbonUpdater DataPanel;

        /// <summary>
        /// Static and readonly, so one instance is shared by every MainRibbonForm and is set only
        /// by the type's static initialization.
        /// </summary>
        internal static readonly ThreadSafeObject<string> SharedStatus;
        internal bool IsLoaded;
        private int retryCount;
        private SuperGridView previewControl;

        /// <summary>
        /// If form or tab is null the method returns with enabler still null and builds nothing, so
        /// callers must check the out value before using it. On success the caller gets the same
        /// enabler the relay uses, with every control already attached.
        /// </summary>
        private static void BuildRibbonItems(MainRibbonForm form, RibbonTabItem tab, string name, string title, out ControlEnabler enabler) {
            enabler = null;

            if (form == null) return;
            if (tab == null) return;

            // The enabler is created before any control so that each control can be stored on it
            // as soon as it is built; the later wiring reads the controls back through it.
            enabler = new ControlEnabler();

            // The bar is filled completely before it joins the tab, so it never appears half
            // built.
            RibbonBar ribbonBar = new RibbonBar();
            brameDor.DataManagerExt.ႭႷ<RibbonBar, string>(ribbonBar, ResourceLookup.Ⴐ(6, typeof(DeltaTimeFrameClosure), 8, 1178898564), 255, 157);
            brameDor.MainWindowWorkspace.Ⴅ<Control, string>(ribbonBar, title, '\u020D', '\u0251');
            ThemeSettingsControl.SetRibbonItemSpacing<RibbonBar>(ribbonBar, 4, '\u001D', 71);

            // The relay stays unwired until the enabler holds every control, because its toggle
            // handler is hooked up only at the end.
            ButtonToggleRelay relay = new ButtonToggleRelay();

            // The outer container holds exactly two children, the enable button and then the input
            // grid. The bar receives only this container.
            ItemContainer mainContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(mainContainer, 4, 384, 428);

            // This button's checked state is what the relay turns into enabled or disabled inputs.
            ButtonItem enableButton = new ButtonItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(enableButton, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႷႨ(), 747, 644);
            brameDor.MethodExtensions.ႥႥ<ButtonItem>(enableButton, eImagePosition.Top, 355, 339);
            CharResourceSource.ႤႠ<ButtonItem>(enableButton, true, 3, 104);
            brameDor.Resources.Forms.Ribbon.RibbonOrderManager.Ⴜ<ButtonItem>(enableButton, false, 78, 34);
            enabler.EnableButton = enableButton;

            ItemContainer inputsContainer = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(inputsContainer, 4, 570, 534);
            brameDor.Resources.Forms.frmDataLogin.ႤႣ<ItemContainer>(inputsContainer, eOrientation.Vertical, '\u02A6', 681);

            // The name parameter is used only in this call and the next, where it is combined with
            // lookup strings to produce the two images given to the enable button. The two calls
            // differ only in the strings and numbers mixed in.
            brameDor.Resources.UserControls.Sidebar.chartBacktest.ႷႨ<ButtonItem, Image>(enabler.EnableButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(name, brameDor.Resources.Forms.frmMain.Ⴍ('V', 869900182, 6), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493965260, 3, '\u0005'), 162, '\u00BD'), true, '\u02EA', 641), 840, '\u0343');
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.ႰႭ<ButtonItem, Image>(enabler.EnableButton, brameDor.frmAbout.ႠႨ<string>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴓ<string, string, string>(name, brameDor.Resources.Forms.frmMain.Ⴍ('\u00FD', 869900184, 8), brameDor.Resources.Forms.frmMainImages.Ⴍ(7, 12, 323202769, 23), 942, '\u03B1'), true, '\u019F', 500), 395, 508);

            // Items are laid out in the order they are added, so the button comes before the
            // inputs.
            mainContainer.SubItems.Add(enabler.EnableButton);
            mainContainer.SubItems.Add(inputsContainer);

            ribbonBar.Items.Add(mainContainer);

            // Each of the three columns later gets a label followed by its input, so a label
            // always sits with the control it names.
            ItemContainer startColumn = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(startColumn, 4, 821, 793);
            ItemContainer endColumn = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(endColumn, 4, 999, 971);
            ItemContainer stepColumn = new ItemContainer();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.ႥႤ<ItemContainer>(stepColumn, 4, 21, 57);

            // Start, end, step is the left-to-right order of the columns.
            inputsContainer.SubItems.Add(startColumn);
            inputsContainer.SubItems.Add(endColumn);
            inputsContainer.SubItems.Add(stepColumn);

            // The three labels go through the same sequence of calls with the same widths and
            // alignments. Only the text source and the trailing numeric arguments differ, so a
            // change to one label should be made to all three to keep the columns matching.
            LabelItem firstLabel = new LabelItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(firstLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႷႣႥ(), 815, 832);
            AlertSettingsPanel.SetLabelItemWidth<LabelItem>(firstLabel, 80, 110, 36);
            brameDor.Resources.Forms.frmAbout.ႷႠ<LabelItem>(firstLabel, 28, '\u025B', 612);
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႨ<LabelItem>(firstLabel, StringAlignment.Far, 692, 689);
            brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.ႥႷ<LabelItem>(firstLabel, StringAlignment.Center, '\u03C1', '\u03D8');
            enabler.FirstLabel = firstLabel;

            LabelItem maximumLabel = new LabelItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(maximumLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႷႣႷ(), 986, 949);
            AlertSettingsPanel.SetLabelItemWidth<LabelItem>(maximumLabel, 80, 138, 192);
            brameDor.Resources.Forms.frmAbout.ႷႠ<LabelItem>(maximumLabel, 28, '\u014D', 370);
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႨ<LabelItem>(maximumLabel, StringAlignment.Far, 480, 485);
            brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.ႥႷ<LabelItem>(maximumLabel, StringAlignment.Center, '\u01EF', '\u01F6');
            enabler.MaximumLabel = maximumLabel;

            LabelItem stepLabel = new LabelItem();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴜ<string, BaseItem>(stepLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.ႷႣႤ(), 8, 103);
            AlertSettingsPanel.SetLabelItemWidth<LabelItem>(stepLabel, 80, 251, 177);
            brameDor.Resources.Forms.frmAbout.ႷႠ<LabelItem>(stepLabel, 28, '\u024E', 625);
            brameDor.Resources.Forms.Ribbon.RibbonTPOImages.ႳႨ<LabelItem>(stepLabel, StringAlignment.Far, 674, 679);
            brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.ႥႷ<LabelItem>(stepLabel, StringAlignment.Center, '\u0265', '\u027C');
            enabler.StepLabel = stepLabel;

            // A ControlContainerItem wraps a WinForms control so that it can sit inside an
            // ItemContainer next to DotNetBar items. One wrapper is needed per input.
            ControlContainerItem startDateItem = new ControlContainerItem();
            ControlContainerItem endDateItem = new ControlContainerItem();
            ControlContainerItem stepItem = new ControlContainerItem();

            // The start input gets its width from a helper call, while the end input sets Width =
            // 100 directly. The remaining settings match so the two date fields look alike.
            DateTimeInput startDateInput = new DateTimeInput();
            brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႭ<Control>(startDateInput, 100, '\u02E5', 711);
            startDateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            startDateInput.CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(5, 1137877989, null);
            startDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            // TimeSelector shows the time part of the picker's popup, so both the date and the
            // time of each bound can be chosen.
            startDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.TimeSelector;
            enabler.StartDateInput = startDateInput;

            DateTimeInput endDateInput = new DateTimeInput() {
                Width = 100,
                Format = DevComponents.Editors.eDateTimePickerFormat.Long,
                CustomFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(8, 1137877992, null)
            };
            endDateInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            endDateInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.TimeSelector;
            enabler.EndDateInput = endDateInput;

            // MinValue 0 rejects negative steps, and Increment 1 moves the value by whole units
            // when stepping. Immediate raises value changes on every edit rather than only when
            // focus leaves the field.
            beeUI.beeDoubleInput stepInput = new beeUI.beeDoubleInput() { Width = 100 };
            stepInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            stepInput.MinValue = 0;
            // Turning off AutoSetDisplayFormat keeps the display format assigned on the next line
            // from being replaced.
            stepInput.AutoSetDisplayFormat = false;
            stepInput.DisplayFormat = brameDor.Resources.Forms.frmMainImages.ႰႰ(4, 1137877891, null);
            stepInput.Increment = 1;
            enabler.StepInput = stepInput;

            // The inputs are attached through the enabler's properties rather than the locals, so
            // the wrappers hold exactly the controls the enabler manages.
            startDateItem.Control = enabler.StartDateInput;
            endDateItem.Control = enabler.EndDateInput;
            stepItem.Control = enabler.StepInput;

            startColumn.SubItems.Add(enabler.FirstLabel);
            startColumn.SubItems.Add(startDateItem);
            endColumn.SubItems.Add(enabler.MaximumLabel);
            endColumn.SubItems.Add(endDateItem);
            stepColumn.SubItems.Add(enabler.StepLabel);
            stepColumn.SubItems.Add(stepItem);

            // Menu must be set before the handler is attached and before SetEnabledState is
            // called, since both steps reach the controls through relay.Menu.
            relay.Menu = enabler;
            relay.Menu.EnableButton.CheckedChanged += relay.OnToggleMenuClick;
            // CheckedChanged fires only on later changes, so the current checked state is applied
            // once here. Otherwise the inputs would start in a state that does not match the
            // button.
            relay.Menu.SetEnabledState(relay.Menu.EnableButton.Checked);

            // Adding the bar to the tab's panel is the step that makes the group visible. It comes
            // last, after all wiring is in place.
            tab.Panel.Controls.Add(ribbonBar);
        }
    }
}
