/*
 * A user control that offers a price-style combo box and reports selection changes through
 * Changed. The constructor fills the combo from the grouped style table, then hooks the period
 * input's focus and the combo's selection change. GetSelectedPriceStyle and SelectPriceStyle
 * convert between combo items and PriceStyleEnum values, and both depend on the item values that
 * AddPriceStyleItem stores.
 */
using beeUI;
using miraFen.Forms;
using miraFen.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Charting
{
    internal sealed partial class ChartSettingsPanel2 : UserControl
    {
        public event EventHandler Changed;

        private beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label firstLabel;
        private System.Windows.Forms.Label secondLabel;
        internal ButtonX ClearButton;
        internal ComboBoxEx StyleComboBox;
        internal IntegerInput PeriodInput;
        internal ComboBoxEx SourceComboBox;
        private DevComponents.Editors.ComboItem firstSourceItem;
        private DevComponents.Editors.ComboItem secondSourceItem;
        internal CheckBoxX ShowGridCheck;
        internal ComboBoxEx OverlayComboBox;
        private DevComponents.Editors.ComboItem overlayItem;
        internal CheckBoxX ShowLegendCheck;
        internal CheckBoxX ShowTitleCheck;
        internal CheckBoxX ShowAxisCheck;
        internal CheckBoxX ShowVolumeCheck;
        internal CheckBoxX ShowPriceLabelsCheck;
        internal CheckBoxX ShowTimeLabelsCheck;
        internal CheckBoxX ShowPocCheck;
        internal CheckBoxX ShowValueAreaCheck;
        internal CheckBoxX ShowSplitsCheck;
        internal CheckBoxX EnableAlertsCheck;
        internal CheckBoxX EnableSoundCheck;
        private FormOpenPositionSettings.ComboSelectionControls selectionControls;

        public ChartSettingsPanel2()
        {
            // The combo holder is created before InitializeComponent and filled after it, and the
            // fill clears existing items first.
            selectionControls = new FormOpenPositionSettings.ComboSelectionControls();
            InitializeComponent();

            selectionControls.comboBox.Items.Clear();
            // Items follow the dictionary's enumeration order and then each group's array order,
            // so groups of 3 and 2 styles produce indices 0 to 4. A style listed in two groups
            // gets two items, and SelectPriceStyle picks the earlier one.
            foreach (KeyValuePair<PriceStyleGroups, PriceStyleEnum[]> kv in PriceStyleGroupsExtensions.StylesByGroup)
            {
                for (int i = 0; i < kv.Value.Length; i++)
                {
                    AddPriceStyleItem(kv.Value[i]);
                }
            }

            ValueEventArgs.SetValueChangedTrigger(this.PeriodInput, (eTriggerType)2, 'ɑ', 'Ș');
            this.PeriodInput.GotFocus += PeriodInput_GotFocus;
            // The handler is attached only after the fill, so index changes made while filling
            // never invoke it.
            selectionControls.comboBox.SelectedIndexChanged += OnPriceStyleChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // The selection controls' components are disposed before base disposal runs.
            if (disposing && selectionControls.components != null) selectionControls.components.Dispose();
            base.Dispose(disposing);
        }

        private void PeriodInput_GotFocus(object sender, EventArgs e)
        {
            ctlSidebarBacktest.ResetEditorInputPosition(PeriodInput, 486, 'Ǌ');
        }

        #region PriceStyle

        /// <summary>
        /// No details are passed with Changed, so subscribers read the new style through
        /// GetSelectedPriceStyle.
        /// </summary>
        private void OnPriceStyleChanged(object sender, EventArgs e)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns default(PriceStyleEnum) when nothing is selected, when the item is not a
        /// beeUI.ComboItem, when its Value is null, or when the cast throws.
        /// </summary>
        public PriceStyleEnum GetSelectedPriceStyle()
        {
            try
            {
                beeUI.ComboItem item = selectionControls.comboBox.SelectedItem as beeUI.ComboItem;

                return (item == null || item.Value == null)
                    ? default(PriceStyleEnum)
                    : (PriceStyleEnum)item.Value;
            }
            catch { }

            return default(PriceStyleEnum);
        }

        /// <summary>
        /// The scan is linear and the first item whose Value equals style wins. Items that are not
        /// ComboItems, have null Values or fail the cast are skipped.
        /// </summary>
        public void SelectPriceStyle(PriceStyleEnum style)
        {
            int i = 0;

            for (; i < selectionControls.comboBox.Items.Count; i++)
            {
                if ((selectionControls.comboBox.Items[i] as beeUI.ComboItem) == null)
                    continue;

                if ((selectionControls.comboBox.Items[i] as beeUI.ComboItem).Value == null)
                    continue;

                try
                {
                    if (((PriceStyleEnum)(selectionControls.comboBox.Items[i] as beeUI.ComboItem).Value) == style)
                    {
                        selectionControls.comboBox.SelectedIndex = i;
                        return;
                    }
                }
                catch { }
            }

            // With no match the first item is selected, so a caller cannot tell a fallback from a
            // real match. An empty list leaves the selection unchanged.
            if (selectionControls.comboBox.Items.Count > 0)
            {
                selectionControls.comboBox.SelectedIndex = 0;
            }
        }

        private void AddPriceStyleItem(PriceStyleEnum style)
        {
            // The enum itself is stored as the item value, and both lookup methods cast it back.
            beeUI.ComboItem item = new beeUI.ComboItem(style.AsText(), style); // PriceStyleEnum_Localization.GetDescription: the style's text is AsText

            selectionControls.comboBox.Items.Add(item);
        }

        #endregion

    }
}
