/*
 * A WinForms user control that fills one drop-down with each style from each group in
 * PriceStyleGroupsExtensions.StylesByGroup and raises StyleChanged whenever its selected index
 * changes. The constructor runs the designer setup first and then refills the list, so items
 * follow the dictionary's enumeration order. GetSelectedStyle and SetSelectedStyle read and write
 * the selection through each item's Value. The check boxes, extra drop-downs, period input and
 * apply button are exposed internally. Their text and placement come from the resource file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using StockChartDX;

namespace App.PriceStyles
{
    internal sealed class PriceStyleSelector : UserControl
    {
        private IContainer components = null;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private PanelEx stylePanel;
        private Label titleLabel;
        private Label descriptionLabel;
        private Label periodLabel;
        private Label groupLabel;
        private ComboBoxEx comboBox;
        private ComboItem firstItem;
        private ComboItem secondItem;
        private ComboItem thirdItem;
        private ComboItem groupFirstItem;
        private ComboItem groupSecondItem;
        private ComboItem extraFirstItem;
        internal ButtonX applyButton;
        internal ComboBoxEx groupComboBox;
        internal IntegerInput periodInput;
        internal ComboBoxEx styleComboBox;
        internal CheckBoxX showVolumeCheck;
        internal ComboBoxEx extraComboBox;
        internal CheckBoxX showGridCheck;
        internal CheckBoxX showLabelsCheck;
        internal CheckBoxX showAxisCheck;
        internal CheckBoxX showTrendCheck;
        internal CheckBoxX showFibCheck;
        internal CheckBoxX showPivotCheck;
        internal CheckBoxX showSwingCheck;
        internal CheckBoxX showProfileCheck;
        internal CheckBoxX showMarkersCheck;
        internal CheckBoxX showNotesCheck;
        internal CheckBoxX showBarsCheck;

        public event EventHandler StyleChanged;

        public PriceStyleSelector()
        {
            InitializeComponent();
            // Clearing first means the list holds only the styles added below.
            comboBox.Items.Clear();
            foreach (KeyValuePair<PriceStyleGroups, PriceStyleEnum[]> group in PriceStyleGroupsExtensions.StylesByGroup)
            {
                PriceStyleEnum[] styles = group.Value;
                for (int i = 0; i < styles.Length; i++)
                {
                    AddStyle(styles[i]);
                }
            }
            // OnKeyPress makes ValueChanged fire while the user types; the handler then commits
            // the typed number with UpdateValue.
            periodInput.ValueChangeTrigger = eTriggerType.OnKeyPress;
            periodInput.ValueChanged += PeriodInput_ValueChanged;
            // Handlers are attached after the list is filled. SetSelectedStyle also raises
            // StyleChanged through this handler whenever it changes the index.
            comboBox.SelectedIndexChanged += ComboBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Returns default(PriceStyleEnum) when nothing is selected, the item is not a
        /// beeUI.ComboItem, its Value is null, or the cast throws, so callers cannot tell these
        /// cases from a real selection of the default style.
        /// </summary>
        public PriceStyleEnum GetSelectedStyle()
        {
            if (comboBox.SelectedItem == null)
                return default(PriceStyleEnum);

            try
            {
                beeUI.ComboItem item = comboBox.SelectedItem as beeUI.ComboItem;
                if (item == null || item.Value == null)
                    return default(PriceStyleEnum);
                return (PriceStyleEnum)item.Value;
            }
            catch
            {
                return default(PriceStyleEnum);
            }
        }

        /// <summary>
        /// Selects the first item whose Value equals style. If none matches, index 0 is chosen, so
        /// a style absent from every group still leaves the first listed style selected. An empty
        /// list is left unchanged.
        /// </summary>
        public void SetSelectedStyle(PriceStyleEnum style)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                beeUI.ComboItem item = comboBox.Items[i] as beeUI.ComboItem;
                if (item == null || item.Value == null)
                    continue;

                try
                {
                    if ((PriceStyleEnum)item.Value == style)
                    {
                        comboBox.SelectedIndex = i;
                        return;
                    }
                }
                catch
                {
                }
            }

            if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The enum value stored as Value is what GetSelectedStyle and SetSelectedStyle cast back.
        /// </summary>
        private void AddStyle(PriceStyleEnum style)
        {
            beeUI.ComboItem item = new beeUI.ComboItem(AreaSeriesEditor.PriceStyleText(style), style);
            comboBox.Items.Add(item);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceStyleSelector));
            layoutPanel = new beeUI.beeTableLayoutPanel();
            periodLabel = new Label();
            titleLabel = new Label();
            descriptionLabel = new Label();
            groupLabel = new Label();
            comboBox = new ComboBoxEx();
            applyButton = new ButtonX();
            groupComboBox = new ComboBoxEx();
            groupFirstItem = new ComboItem();
            groupSecondItem = new ComboItem();
            periodInput = new IntegerInput();
            styleComboBox = new ComboBoxEx();
            firstItem = new ComboItem();
            secondItem = new ComboItem();
            showVolumeCheck = new CheckBoxX();
            extraComboBox = new ComboBoxEx();
            extraFirstItem = new ComboItem();
            thirdItem = new ComboItem();
            showGridCheck = new CheckBoxX();
            showLabelsCheck = new CheckBoxX();
            showAxisCheck = new CheckBoxX();
            showTrendCheck = new CheckBoxX();
            showFibCheck = new CheckBoxX();
            showPivotCheck = new CheckBoxX();
            showSwingCheck = new CheckBoxX();
            showProfileCheck = new CheckBoxX();
            showMarkersCheck = new CheckBoxX();
            showNotesCheck = new CheckBoxX();
            showBarsCheck = new CheckBoxX();
            stylePanel = new PanelEx();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)periodInput).BeginInit();
            stylePanel.SuspendLayout();
            SuspendLayout();
            // 
            // layoutPanel
            // 
            layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(layoutPanel, "layoutPanel");
            layoutPanel.Controls.Add(periodLabel, 1, 3);
            layoutPanel.Controls.Add(titleLabel, 1, 1);
            layoutPanel.Controls.Add(descriptionLabel, 1, 4);
            layoutPanel.Controls.Add(groupLabel, 1, 2);
            layoutPanel.Controls.Add(comboBox, 2, 1);
            layoutPanel.Controls.Add(applyButton, 4, 1);
            layoutPanel.Controls.Add(groupComboBox, 4, 2);
            layoutPanel.Controls.Add(periodInput, 4, 3);
            layoutPanel.Controls.Add(styleComboBox, 4, 4);
            layoutPanel.Controls.Add(showVolumeCheck, 1, 5);
            layoutPanel.Controls.Add(extraComboBox, 4, 5);
            layoutPanel.Controls.Add(showGridCheck, 1, 7);
            layoutPanel.Controls.Add(showLabelsCheck, 1, 8);
            layoutPanel.Controls.Add(showAxisCheck, 1, 9);
            layoutPanel.Controls.Add(showTrendCheck, 1, 10);
            layoutPanel.Controls.Add(showFibCheck, 1, 11);
            layoutPanel.Controls.Add(showPivotCheck, 1, 12);
            layoutPanel.Controls.Add(showSwingCheck, 1, 13);
            layoutPanel.Controls.Add(showProfileCheck, 1, 14);
            layoutPanel.Controls.Add(showMarkersCheck, 1, 15);
            layoutPanel.Controls.Add(showNotesCheck, 1, 16);
            layoutPanel.Controls.Add(showBarsCheck, 1, 6);
            layoutPanel.Name = "layoutPanel";
            // 
            // periodLabel
            // 
            resources.ApplyResources(periodLabel, "periodLabel");
            layoutPanel.SetColumnSpan(periodLabel, 2);
            periodLabel.Name = "periodLabel";
            // 
            // titleLabel
            // 
            resources.ApplyResources(titleLabel, "titleLabel");
            titleLabel.Name = "titleLabel";
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(descriptionLabel, "descriptionLabel");
            layoutPanel.SetColumnSpan(descriptionLabel, 2);
            descriptionLabel.Name = "descriptionLabel";
            // 
            // groupLabel
            // 
            resources.ApplyResources(groupLabel, "groupLabel");
            layoutPanel.SetColumnSpan(groupLabel, 2);
            groupLabel.Name = "groupLabel";
            // 
            // comboBox
            // 
            comboBox.DisplayMember = "Text";
            resources.ApplyResources(comboBox, "comboBox");
            comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.FormattingEnabled = true;
            comboBox.Name = "comboBox";
            comboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // applyButton
            // 
            applyButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(applyButton, "applyButton");
            applyButton.Name = "applyButton";
            applyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupComboBox
            // 
            groupComboBox.DisplayMember = "Text";
            resources.ApplyResources(groupComboBox, "groupComboBox");
            groupComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            groupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            groupComboBox.FormattingEnabled = true;
            groupComboBox.Items.AddRange(new object[] { groupFirstItem, groupSecondItem });
            groupComboBox.Name = "groupComboBox";
            groupComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupFirstItem
            // 
            resources.ApplyResources(groupFirstItem, "groupFirstItem");
            // 
            // groupSecondItem
            // 
            resources.ApplyResources(groupSecondItem, "groupSecondItem");
            // 
            // periodInput
            // 
            periodInput.BackgroundStyle.Class = "DateTimeInputBackground";
            periodInput.BackgroundStyle.CornerType = eCornerType.Square;
            periodInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(periodInput, "periodInput");
            periodInput.InputHorizontalAlignment = eHorizontalAlignment.Left;
            periodInput.MinValue = 0;
            periodInput.Name = "periodInput";
            periodInput.ShowUpDown = true;
            // 
            // styleComboBox
            // 
            styleComboBox.DisplayMember = "Text";
            resources.ApplyResources(styleComboBox, "styleComboBox");
            styleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            styleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            styleComboBox.FormattingEnabled = true;
            styleComboBox.Items.AddRange(new object[] { firstItem, secondItem });
            styleComboBox.Name = "styleComboBox";
            styleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // firstItem
            // 
            resources.ApplyResources(firstItem, "firstItem");
            // 
            // secondItem
            // 
            resources.ApplyResources(secondItem, "secondItem");
            // 
            // showVolumeCheck
            // 
            showVolumeCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showVolumeCheck, 2);
            resources.ApplyResources(showVolumeCheck, "showVolumeCheck");
            showVolumeCheck.Name = "showVolumeCheck";
            showVolumeCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // extraComboBox
            // 
            extraComboBox.DisplayMember = "Text";
            resources.ApplyResources(extraComboBox, "extraComboBox");
            extraComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            extraComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            extraComboBox.FormattingEnabled = true;
            extraComboBox.Items.AddRange(new object[] { extraFirstItem, thirdItem });
            extraComboBox.Name = "extraComboBox";
            extraComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // extraFirstItem
            // 
            resources.ApplyResources(extraFirstItem, "extraFirstItem");
            // 
            // thirdItem
            // 
            resources.ApplyResources(thirdItem, "thirdItem");
            // 
            // showGridCheck
            // 
            showGridCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showGridCheck, 2);
            resources.ApplyResources(showGridCheck, "showGridCheck");
            showGridCheck.Name = "showGridCheck";
            showGridCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showLabelsCheck
            // 
            showLabelsCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showLabelsCheck, 2);
            resources.ApplyResources(showLabelsCheck, "showLabelsCheck");
            showLabelsCheck.Name = "showLabelsCheck";
            showLabelsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showAxisCheck
            // 
            showAxisCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showAxisCheck, 2);
            resources.ApplyResources(showAxisCheck, "showAxisCheck");
            showAxisCheck.Name = "showAxisCheck";
            showAxisCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showTrendCheck
            // 
            showTrendCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showTrendCheck, 2);
            resources.ApplyResources(showTrendCheck, "showTrendCheck");
            showTrendCheck.Name = "showTrendCheck";
            showTrendCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showFibCheck
            // 
            showFibCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showFibCheck, 2);
            resources.ApplyResources(showFibCheck, "showFibCheck");
            showFibCheck.Name = "showFibCheck";
            showFibCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showPivotCheck
            // 
            showPivotCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showPivotCheck, 2);
            resources.ApplyResources(showPivotCheck, "showPivotCheck");
            showPivotCheck.Name = "showPivotCheck";
            showPivotCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showSwingCheck
            // 
            showSwingCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showSwingCheck, 2);
            resources.ApplyResources(showSwingCheck, "showSwingCheck");
            showSwingCheck.Name = "showSwingCheck";
            showSwingCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showProfileCheck
            // 
            showProfileCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showProfileCheck, 2);
            resources.ApplyResources(showProfileCheck, "showProfileCheck");
            showProfileCheck.Name = "showProfileCheck";
            showProfileCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showMarkersCheck
            // 
            showMarkersCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showMarkersCheck, 2);
            resources.ApplyResources(showMarkersCheck, "showMarkersCheck");
            showMarkersCheck.Name = "showMarkersCheck";
            showMarkersCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showNotesCheck
            // 
            showNotesCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showNotesCheck, 2);
            resources.ApplyResources(showNotesCheck, "showNotesCheck");
            showNotesCheck.Name = "showNotesCheck";
            showNotesCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // showBarsCheck
            // 
            showBarsCheck.BackgroundStyle.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(showBarsCheck, 2);
            resources.ApplyResources(showBarsCheck, "showBarsCheck");
            showBarsCheck.Name = "showBarsCheck";
            showBarsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // stylePanel
            // 
            stylePanel.CanvasColor = SystemColors.Control;
            stylePanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            stylePanel.Controls.Add(layoutPanel);
            stylePanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(stylePanel, "stylePanel");
            stylePanel.Name = "stylePanel";
            stylePanel.Style.Alignment = StringAlignment.Center;
            stylePanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            stylePanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            stylePanel.Style.Border = eBorderType.SingleLine;
            stylePanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            stylePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            stylePanel.Style.GradientAngle = 90;
            // 
            // PriceStyleSelector
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(stylePanel);
            DoubleBuffered = true;
            Name = "PriceStyleSelector";
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((ISupportInitialize)periodInput).EndInit();
            stylePanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void PeriodInput_ValueChanged(object sender, EventArgs e)
        {
            periodInput.UpdateValue();
        }

        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying to a local keeps a handler removed after the null check from being invoked
            // as null.
            EventHandler handler = StyleChanged;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }
    }
}
