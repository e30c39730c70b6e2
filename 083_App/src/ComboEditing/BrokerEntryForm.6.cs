/*
 * Builds the dialog's controls, places them in a table inside a panel, and wires two button
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
    internal sealed partial class BrokerEntryForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Layout stays suspended until every control is configured and added, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.brokerRecord.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrokerEntryForm));
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.brokerRecord.itemNameLabel = new System.Windows.Forms.Label();
            this.symbolLabel = new System.Windows.Forms.Label();
            this.priceLabel = new System.Windows.Forms.Label();
            this.strikeLabel = new System.Windows.Forms.Label();
            this.brokerRecord.contractLabel = new System.Windows.Forms.Label();
            this.expiryLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.codeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.brokerRecord.referenceTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.valueInput = new beeUI.beeDoubleInput();
            this.descriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.downloadModeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.brokerRecord.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.captionLabel = new System.Windows.Forms.Label();
            this.brokerRecord.quantityLabel = new System.Windows.Forms.Label();
            this.amountInput = new beeUI.beeDoubleInput();
            this.unitLabel = new System.Windows.Forms.Label();
            this.brokerRecord.quantityComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.brokerRecord.optionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.toolTip = new System.Windows.Forms.ToolTip(this.brokerRecord.components);
            this.panel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountInput)).BeginInit();
            this.SuspendLayout();

            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.layoutPanel);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel, BrokerCostForm.DecodeString(8, 7L, 1351608956));
            this.panel.Name = "panel";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.Sunken;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;

            resources.ApplyResources(this.layoutPanel, "tableLayoutPanel2");
            this.layoutPanel.Controls.Add(this.statusLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.brokerRecord.itemNameLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.symbolLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.priceLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.strikeLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.brokerRecord.contractLabel, 1, 6);
            this.layoutPanel.Controls.Add(this.expiryLabel, 1, 9);
            this.layoutPanel.Controls.Add(this.nameTextBox, 3, 2);
            this.layoutPanel.Controls.Add(this.codeTextBox, 3, 3);
            this.layoutPanel.Controls.Add(this.brokerRecord.referenceTextBox, 3, 4);
            this.layoutPanel.Controls.Add(this.valueInput, 3, 5);
            this.layoutPanel.Controls.Add(this.descriptionTextBox, 3, 6);
            this.layoutPanel.Controls.Add(this.downloadModeCombo, 3, 9);
            this.layoutPanel.Controls.Add(this.brokerRecord.actionButton, 3, 12);
            this.layoutPanel.Controls.Add(this.okButton, 4, 12);
            this.layoutPanel.Controls.Add(this.cancelButton, 1, 12);
            this.layoutPanel.Controls.Add(this.captionLabel, 1, 11);
            this.layoutPanel.Controls.Add(this.brokerRecord.quantityLabel, 1, 7);
            this.layoutPanel.Controls.Add(this.amountInput, 3, 7);
            this.layoutPanel.Controls.Add(this.unitLabel, 1, 8);
            this.layoutPanel.Controls.Add(this.brokerRecord.quantityComboBox, 3, 8);
            this.layoutPanel.Controls.Add(this.brokerRecord.optionCheckBox, 3, 10);
            this.layoutPanel.Name = "layoutPanel";

            resources.ApplyResources(this.statusLabel, "labelX1");
            this.layoutPanel.SetColumnSpan(this.statusLabel, 4);
            this.statusLabel.Name = "statusLabel";

            resources.ApplyResources(this.brokerRecord.itemNameLabel, "バtemのnameLabelX");
            this.layoutPanel.SetColumnSpan(this.brokerRecord.itemNameLabel, 2);
            this.brokerRecord.itemNameLabel.Name = "bachRefNumおよびLabelX";

            resources.ApplyResources(this.symbolLabel, "labelX21");
            this.layoutPanel.SetColumnSpan(this.symbolLabel, 2);
            this.symbolLabel.Name = "labelX21";

            resources.ApplyResources(this.priceLabel, "labelX31");
            this.layoutPanel.SetColumnSpan(this.priceLabel, 2);
            this.priceLabel.Name = "labelX31";

            resources.ApplyResources(this.strikeLabel, "labelX41");
            this.layoutPanel.SetColumnSpan(this.strikeLabel, 2);
            this.strikeLabel.Name = "labelX41";

            resources.ApplyResources(this.brokerRecord.contractLabel, "contractLabelX");
            this.layoutPanel.SetColumnSpan(this.brokerRecord.contractLabel, 2);
            this.brokerRecord.contractLabel.Name = "contractLabelX";

            resources.ApplyResources(this.expiryLabel, "lblConID");
            this.layoutPanel.SetColumnSpan(this.expiryLabel, 2);
            this.expiryLabel.Name = "割り当てラベÑ0";

            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.nameTextBox, "textBoxX1");
            this.layoutPanel.SetColumnSpan(this.nameTextBox, 2);
            this.nameTextBox.Name = "テキストBoxX1_1_1";
            this.nameTextBox.ReadOnly = true;

            this.codeTextBox.Border.Class = "TextBoxBorder";
            this.codeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.codeTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.codeTextBox, "textBoxX2");
            this.layoutPanel.SetColumnSpan(this.codeTextBox, 2);
            this.codeTextBox.Name = "テキストBoxX2_1_1";
            this.codeTextBox.ReadOnly = true;

            this.brokerRecord.referenceTextBox.Border.Class = "TextBoxBorder";
            this.brokerRecord.referenceTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.brokerRecord.referenceTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.brokerRecord.referenceTextBox, "textBoxX3");
            this.layoutPanel.SetColumnSpan(this.brokerRecord.referenceTextBox, 2);
            this.brokerRecord.referenceTextBox.Name = "テキストBoxX3_1_1";
            this.brokerRecord.referenceTextBox.ReadOnly = true;

            this.valueInput.AutoSetDisplayFormat = true;
            this.valueInput.AutoSetIncrement = false;
            this.valueInput.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.valueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.valueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.valueInput, "doubleInput1");
            this.layoutPanel.SetColumnSpan(this.valueInput, 2);
            this.valueInput.DisplayFormat = "###";
            this.valueInput.Increment = 1D;
            this.valueInput.Name = "doubleInput1_1_1";
            this.valueInput.ShowUpDown = true;
            this.valueInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            this.descriptionTextBox.Border.Class = "TextBoxBorder";
            this.descriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.descriptionTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.descriptionTextBox, "textBoxX5");
            this.layoutPanel.SetColumnSpan(this.descriptionTextBox, 2);
            this.descriptionTextBox.Name = "テキストBoxX5_1_1";
            this.descriptionTextBox.ReadOnly = true;

            this.downloadModeCombo.DisplayMember = "Text";
            this.downloadModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.downloadModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.downloadModeCombo.FormattingEnabled = true;
            resources.ApplyResources(this.downloadModeCombo, "idComboBox");
            this.layoutPanel.SetColumnSpan(this.downloadModeCombo, 2);
            this.downloadModeCombo.Name = "识别コンボBox1_1_1";
            this.downloadModeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.brokerRecord.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.brokerRecord.actionButton, "buttonCancel");
            this.brokerRecord.actionButton.Name = "取消Button";
            this.brokerRecord.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.brokerRecord.actionButton.Click += new System.EventHandler(this.SaveButtonClick);

            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.okButton, "buttonOK");
            this.okButton.Name = "buttonOK";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, "buttonRefresh");
            this.cancelButton.Name = "refreshButton";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.LoadFeedData);

            resources.ApplyResources(this.captionLabel, "labelX11");
            this.layoutPanel.SetColumnSpan(this.captionLabel, 4);
            this.captionLabel.Name = "labelX11";

            resources.ApplyResources(this.brokerRecord.quantityLabel, "バtemのqtyLabelX");
            this.layoutPanel.SetColumnSpan(this.brokerRecord.quantityLabel, 2);
            this.brokerRecord.quantityLabel.Name = "BeachRefQtyおよびLabelX";

            this.amountInput.AllowEmptyState = false;
            this.amountInput.AutoSetDisplayFormat = true;
            this.amountInput.AutoSetIncrement = false;
            this.amountInput.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.amountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.amountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.amountInput, "doubleInput2");
            this.layoutPanel.SetColumnSpan(this.amountInput, 2);
            this.amountInput.DisplayFormat = "###";
            this.amountInput.Increment = 1D;
            this.amountInput.Name = "doubleInput2_1_1";
            this.amountInput.ShowUpDown = true;
            this.amountInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

            resources.ApplyResources(this.unitLabel, "labelX2");
            this.layoutPanel.SetColumnSpan(this.unitLabel, 2);
            this.unitLabel.Name = "labelX2";

            this.brokerRecord.quantityComboBox.DisplayMember = "بtem";
            this.brokerRecord.quantityComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.brokerRecord.quantityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brokerRecord.quantityComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.brokerRecord.quantityComboBox, "バtemQuantityComboBox");
            this.layoutPanel.SetColumnSpan(this.brokerRecord.quantityComboBox, 2);
            this.brokerRecord.quantityComboBox.Name = "bacheRefQuantityComboBox";
            this.brokerRecord.quantityComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.brokerRecord.optionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.brokerRecord.optionCheckBox, "チェックBoxX1");
            this.layoutPanel.SetColumnSpan(this.brokerRecord.optionCheckBox, 2);
            this.brokerRecord.optionCheckBox.Name = "チェックBoxX1_1_1";
            this.brokerRecord.optionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTextInput";
            this.panel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountInput)).EndInit();

            this.ResumeLayout(false);

        }
    }
}
