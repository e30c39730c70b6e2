/*
 * Edits a strategy alert's WorkflowItem through a panel of inputs. Setting EditedItem hands the
 * item to the embedded condition editor and copies its name, interval, order place mode and price
 * filter flags into the controls. SaveToItem writes the same values back. The constructor fills
 * the place mode combo in a fixed order that LoadFromItem's index switch relies on, themes the
 * condition editor from the current metro canvas color, and wires the three integer inputs to
 * change handlers. Load and save both stop quietly when the item, its strategy context, its
 * settings or its price filters are null, and they log any exception instead of throwing it, so
 * callers never see an error.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using IxroLio.Workflow;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Strategies;
using beeUI;
using Designer = IxroLio.Workflow.Designer;

namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertPanel : UserControl
    {
        /// <summary>
        /// Backing value for AlertEnabled. Only the property setter changes it, and each change
        /// also enables or disables the editors through SetEditorsEnabled.
        /// </summary>
        private bool alertEnabled;

        /// <summary>
        /// Container that Dispose releases and then sets to null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private beeTableLayoutPanel tableMain;

        private Label statusLabel;

        private IntegerInput firstLimitInput;

        private PictureBox iconBox;

        private beeTableLayoutPanel tableFilters;

        private Label filtersLabel;

        private Label lastPriceLabel;

        private Label bidAskLabel;

        private Label captionLabel;

        private beeTableLayoutPanel tableOptions;

        private Label optionLabelOne;

        private Label noteLabel;

        private beeTableLayoutPanel tableTimeout;

        private Label conditionLabel;

        private Label priceLabel;

        private Label percentLabel;

        private Label secondsLabel;

        private IntegerInput quantityInput;

        private IntegerInput maxSpreadInput;

        private CheckBoxX bidAskCheck;

        private Label conditionLabel2;

        private ComboBoxEx placeModeCombo;

        private GroupPanel groupMain;

        internal GroupPanel groupOptions;

        private DevComponents.DotNetBar.ExpandablePanel expandPanel;

        private beeTableLayoutPanel tableRoot;

        private DevComponents.DotNetBar.PanelEx panelCanvas;

        /// <summary>
        /// Embedded condition editor that owns the edited WorkflowItem. EditedItem, loading and
        /// saving all go through its WorkflowItem, its name text box and its check boxes.
        /// </summary>
        private Designer.Resources.ctlConditionEditor.ControlGroup conditionEditor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkflowItem EditedItem
        {
            get
            {
                return conditionEditor.WorkflowItem;
            }
            set
            {
                // The item is stored on the condition editor before LoadFromItem runs, because
                // LoadFromItem reads it from there. Assigning null leaves the controls as they
                // are, since the load returns at once.
                conditionEditor.WorkflowItem = value;
                LoadFromItem();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StatusText
        {
            get
            {
                // Reads the text of the condition editor's name box, which is the same text
                // SaveToItem writes as the item's name.
                return StrategyAlertEditor.GetControlText<Control>(conditionEditor.NameTextBox, 882, 781);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AlertEnabled
        {
            get
            {
                return alertEnabled;
            }
            set
            {
                alertEnabled = value;
                // Setting the same value again still reapplies the enabled state to the editors.
                SetEditorsEnabled(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AutoOrdersPlaceMode PlaceMode
        {
            get
            {
                // Taken from the combo's current selection rather than from the item, so it
                // reflects edits that have not been saved yet.
                return GetSelectedPlaceMode();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsValid
        {
            get
            {
                // True only when IsAnyConditionChecked reports a checked condition. No other input
                // is validated here.
                return IsAnyConditionChecked();
            }
        }

        public StrategyAlertPanel()
        {
            Color foreColor = Designer.frmEditStrategyAlert.GetStatusColor(1018, 919);
            conditionEditor.ForeColor = foreColor;
            Color backColor = Designer.frmEditStrategyAlert.GetStatusColor(764, 658);
            conditionEditor.BackColor = backColor;
            InitializeComponent();
            // Existing entries are cleared first so that the five Add calls below land at indexes
            // 0 to 4.
            Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(placeModeCombo, 848, '̊').Clear();
            // Written against another version's mode names (BuyPutOption, SellPutOption, BuyCallOption,
            // SellCallOption, PlaceTransaction): mapped by position, as OnPlaceModeSelected selects the
            // index equal to the mode's value.
            // The order of these Add calls fixes the combo indexes 0 to 4 that LoadFromItem
            // selects for each mode. Reordering them here without updating that switch would load
            // the wrong mode.
            Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(placeModeCombo, 586, 'Ȑ').Add(new beeUI.ComboItem(Designer.Resources.ctlWorkflowProperties.GetPromptText(), AutoOrdersPlaceMode.AUTO_PLACE_SUGGEST));
            Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(placeModeCombo, 824, '͢').Add(new beeUI.ComboItem(Designer.Resources.ctlWorkflowProperties.GetMessage(), AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING));
            Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(placeModeCombo, 550, 'ɼ').Add(new beeUI.ComboItem(Designer.Resources.ctlWorkflowProperties.GetErrorText(), AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL));
            Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(placeModeCombo, 231, '½').Add(new beeUI.ComboItem(Designer.Resources.ctlWorkflowProperties.GetFooterText(), AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC));
            Designer.Controls.ctlStrategyQuickAlerts.GetComboItems<ComboBoxEx>(placeModeCombo, 892, '̦').Add(new beeUI.ComboItem(Designer.Resources.ctlWorkflowProperties.GetButtonLabel(), AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC_NO_CONFIRM));
            MetroColorGeneratorParameters parameters = Designer.Resources.ctlWorkflowProperties.GetMetroColorParameters(890, '̻');
            // Picks the editor's fore color by canvas brightness. A luminance above 127, say 200,
            // takes the first color, while 127 or below, say 40, takes the second, which keeps
            // text readable on both light and dark themes.
            Color themedForeColor = ((Designer.Resources.ctlStrategyQuickAlerts.GetColorLuminance(Designer.Resources.frmEditStrategyAlert.GetCanvasColor(ref parameters, 166, '\u0088'), 'l', 87) > 127) ? Designer.frmEditStrategyAlert.GetStatusColor(435, 476) : Designer.frmEditStrategyAlert.GetStatusColor(80, 61));
            conditionEditor.ForeColor = themedForeColor;
            parameters = Designer.Resources.ctlWorkflowProperties.GetMetroColorParameters(527, 'Ɏ');
            // Same brightness test with a fresh set of color parameters, this time choosing the
            // editor's back color.
            Color themedBackColor = ((Designer.Resources.ctlStrategyQuickAlerts.GetColorLuminance(Designer.Resources.frmEditStrategyAlert.GetCanvasColor(ref parameters, 343, 'Ź'), '"', 25) > 127) ? Designer.frmEditStrategyAlert.GetStatusColor(617, 537) : Designer.frmEditStrategyAlert.GetStatusColor(496, 414));
            conditionEditor.BackColor = themedBackColor;
            Designer.Resources.ctlWorkflowProperties.ApplyColors<Control>(conditionEditor.FooterGroupPanel, Designer.frmEditStrategyAlert.GetStatusColor(1020, 909), 641, 'ʴ');
            conditionEditor.OptionsGroupPanel.BackColor = Designer.frmEditStrategyAlert.GetStatusColor(864, 785);
            // The group panels get transparent back and canvas colors so that the themed colors
            // set above show through them.
            groupMain.BackColor = Color.Transparent;
            groupOptions.BackColor = Color.Transparent;
            conditionEditor.FooterGroupPanel.CanvasColor = Color.Transparent;
            conditionEditor.OptionsGroupPanel.CanvasColor = Color.Transparent;
            groupMain.CanvasColor = Color.Transparent;
            groupOptions.CanvasColor = Color.Transparent;
            // Each of the three integer inputs gets the same trigger setting and its own change
            // handler.
            firstLimitInput.ValueChangedTrigger = (eTriggerType)2;
            firstLimitInput.ValueChanged += OnFirstLimitValueChanged;
            quantityInput.ValueChangedTrigger = (eTriggerType)2;
            quantityInput.ValueChanged += OnSecondLimitValueChanged;
            maxSpreadInput.ValueChangedTrigger = (eTriggerType)2;
            maxSpreadInput.ValueChanged += OnThirdLimitValueChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only when disposing. The container is released first, then the item
            // reference is dropped from the condition editor so the panel no longer holds it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                conditionEditor.WorkflowItem = null;
            }
            base.Dispose(disposing);
        }

        private void LoadFromItem()
        {
            try
            {
                // Without an item there is nothing to load, and the controls keep whatever they
                // were showing.
                if (conditionEditor.WorkflowItem == null)
                {
                    return;
                }
                StrategyAlertEditor.ApplyControlText<Control, string>(conditionEditor.NameTextBox, Designer.Controls.ctlStrategyQuickAlerts.GetItemName<WorkflowItem>(conditionEditor.WorkflowItem, 773, 868), 309, 'Ƶ');
                Designer.Resources.ctlConditionEditor.SetIntegerValue<IntegerInput>(firstLimitInput, StrategyAlertEditor.GetIntervalSeconds<WorkflowItem>(conditionEditor.WorkflowItem, 950, 909), 302, 340);
                // Maps the item's place mode to the combo index of the matching entry added in the
                // constructor. A mode outside these five cases leaves the current selection
                // unchanged.
                switch (Designer.Resources.frmEditStrategyAlert.GetOrdersPlaceMode<WorkflowItem>(conditionEditor.WorkflowItem, '̑', '̭'))
                {
                    case AutoOrdersPlaceMode.AUTO_PLACE_SUGGEST:
                        Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(placeModeCombo, 0, 218, 162);
                        break;
                    case AutoOrdersPlaceMode.AUTO_PLACE_PAPERTRADING:
                        Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(placeModeCombo, 1, 902, 1022);
                        break;
                    case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL:
                        Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(placeModeCombo, 2, 145, 233);
                        break;
                    case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC:
                        Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(placeModeCombo, 3, 181, 205);
                        break;
                    case AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_AUTOMATIC_NO_CONFIRM:
                        Designer.Resources.ctlFlowChartDesigner.SetSelectedIndex<ListControl>(placeModeCombo, 4, 784, 872);
                        break;
                }
                // The filter controls below need the strategy context, its settings and the item's
                // price filters. If any of them is null the load ends here, after the name,
                // interval and mode are already shown, and the filter controls keep their previous
                // state.
                if (Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(conditionEditor.WorkflowItem, 230, 208) == null)
                {
                    return;
                }
                if (GetStrategySettings<StrategyContext>(Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(conditionEditor.WorkflowItem, 71, 113), 'ƅ', 441) == null)
                {
                    return;
                }
                if (Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 252, 130) == null)
                {
                    return;
                }
                // Three of the condition editor's check boxes are set from price filter checks.
                // SaveToItem writes them back, in the same order, as zero tick, tick timeout and
                // underlying bid/ask verification.
                StrategyAlertEditor.SetCheckedState<CheckBoxX>(conditionEditor.OnScreenCheckBox, Designer.Resources.ctlConditionEditor.CheckPriceFilters<PriceFilters>(Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 986, 932), 71, 'O'), 219, 230);
                StrategyAlertEditor.SetCheckedState<CheckBoxX>(conditionEditor.VisibleCheckBox, Designer.Resources.ctlConditionEditor.CheckPriceFilters<PriceFilters>(Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 163, 221), 394, 'ƃ'), 485, 472);
                StrategyAlertEditor.SetCheckedState<CheckBoxX>(conditionEditor.EnabledCheckBox, Designer.Resources.ctlConditionEditor.CheckPriceFilters<PriceFilters>(Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 294, 344), 871, 'ͭ'), 464, 493);
                conditionEditor.ReadOnlyCheckBox.Checked = conditionEditor.WorkflowItem.Filters.VerifyOptionLastPrice;
                bidAskCheck.Checked = conditionEditor.WorkflowItem.Filters.VerifyOptionBidAskSpread;
                // TickTimeout is cast to int, which drops any fraction.
                quantityInput.Value = (int)conditionEditor.WorkflowItem.Filters.TickTimeout;
                // Math.Round uses banker's rounding by default, so 2.5 shows as 2, 3.5 as 4 and
                // 2.7 as 3. Saving writes back the whole number, so fractions are lost on a round
                // trip.
                maxSpreadInput.Value = (int)Math.Round(conditionEditor.WorkflowItem.Filters.MaxOptionBidAskSpreadPercent);
                // The label color refreshers are called directly with a null sender and null args
                // to bring the label colors in line with the freshly loaded values.
                RefreshConditionLabelColor(null, null);
                RefreshPriceLabelColor(null, null);
                ApplyStateColor(null, null);
                RefreshVolumeLabelColor(null, null);
                RefreshTimeLabelColor(null, null);
            }
            catch (Exception x)
            {
                // A failure is only logged, so the panel may be left partly loaded.
                Logger.Iceberg.Error(x);
            }
        }

        /// <summary>
        /// Public counterpart of LoadFromItem that the owner calls to commit the controls' values
        /// into the edited item.
        /// </summary>
        public void SaveToItem()
        {
            try
            {
                if (conditionEditor.WorkflowItem == null)
                {
                    return;
                }
                // The name, interval and place mode are saved before the context checks, so they
                // reach the item even when the filter part below is skipped.
                SetItemName<WorkflowItem, string>(conditionEditor.WorkflowItem, StrategyAlertEditor.GetControlText<Control>(conditionEditor.NameTextBox, 194, 189), 440, 'ƈ');
                Designer.Properties.Resources.SetIntervalSeconds<WorkflowItem>(conditionEditor.WorkflowItem, Designer.Controls.ctlStrategyQuickAlerts.GetIntegerValue<IntegerInput>(firstLimitInput, 'ˢ', 'ˋ'), 762, 'ʭ');
                SetOrdersPlaceMode<WorkflowItem>(conditionEditor.WorkflowItem, GetSelectedPlaceMode(), 755, 'ˬ');
                // Same three null guards as LoadFromItem. When one of them fails, the item's
                // filter settings are left untouched.
                if (Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(conditionEditor.WorkflowItem, 790, 800) == null)
                {
                    return;
                }
                if (GetStrategySettings<StrategyContext>(Designer.Resources.ctlStrategyQuickAlerts.GetStrategyContext<WorkflowItem>(conditionEditor.WorkflowItem, 667, 685), 'Ͼ', 962) == null)
                {
                    return;
                }
                if (Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 848, 814) == null)
                {
                    return;
                }
                Designer.Controls.ctlStrategyQuickAlerts.SetVerifyZeroTick<PriceFilters>(Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 702, 704), Designer.frmEditStrategyAlert.GetCheckedState<CheckBoxX>(conditionEditor.OnScreenCheckBox, '˳', '˦'), 1003, 'ϊ');
                Designer.frmEditStrategyAlert.SetVerifyTickTimeout<PriceFilters>(Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 707, 701), Designer.frmEditStrategyAlert.GetCheckedState<CheckBoxX>(conditionEditor.VisibleCheckBox, 'Œ', 'Ň'), 'Ϋ', 998);
                Designer.frmEditStrategyAlert.GetPriceFilters<WorkflowItem>(conditionEditor.WorkflowItem, 466, 428).VerifyUnderlyingBidAsk = Designer.frmEditStrategyAlert.GetCheckedState<CheckBoxX>(conditionEditor.EnabledCheckBox, 'ʬ', 'ʹ');
                conditionEditor.WorkflowItem.Filters.VerifyOptionLastPrice = conditionEditor.ReadOnlyCheckBox.Checked;
                conditionEditor.WorkflowItem.Filters.VerifyOptionBidAskSpread = bidAskCheck.Checked;
                // The integer input values are stored directly. An item that held a fractional
                // spread percent now gets the rounded whole number shown in the input.
                conditionEditor.WorkflowItem.Filters.TickTimeout = quantityInput.Value;
                conditionEditor.WorkflowItem.Filters.MaxOptionBidAskSpreadPercent = maxSpreadInput.Value;
            }
            catch (Exception x)
            {
                // Logged and swallowed, so a failure partway through can leave the item partly
                // updated.
                Logger.Iceberg.Error(x);
            }
        }

        /// <summary>
        /// Chooses one of two encoded strings by whether the current language value is zero,
        /// decodes it and passes the result to StartProcess. The sender and event arguments are not
        /// used.
        /// </summary>
        private void ApplyLocalizedText(object sender, EventArgs e)
        {
            try
            {
                if (Designer.Resources.ctlConditionEditor.GetCurrentLanguage(284, 'ũ') != 0)
                {
                    Designer.Controls.ctlStrategyQuickAlerts.StartProcess<string>(Designer.Resources.frmEditStrategyAlert.DecodeString(null, 2, 1340963160), 19, 4);
                }
                else
                {
                    Designer.Controls.ctlStrategyQuickAlerts.StartProcess<string>(Designer.Resources.frmEditStrategyAlert.DecodeString(null, 7, 1340963074), 969, 990);
                }
            }
            catch (Exception x)
            {
                // Errors are logged rather than shown to the user.
                Logger.Iceberg.Error(x);
            }
        }
    }
}
