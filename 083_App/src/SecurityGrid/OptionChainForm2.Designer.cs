using System;
using System.Windows.Forms;
using System.Drawing;

namespace SecurityGrid
{
    internal sealed partial class OptionChainForm2 :
        DevComponents.DotNetBar.Metro.MetroForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(OptionChainForm2));
            this.securityDetails.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.securityDetails.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.accountLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.codeLabel = new System.Windows.Forms.Label();
            this.securityDetails.strikeLabel = new System.Windows.Forms.Label();
            this.securityDetails.expiryLabel = new System.Windows.Forms.Label();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.securityDetails.descriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.codeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.securityDetails.strikeInput = new beeUI.beeDoubleInput();
            this.securityDetails.expiryTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.securityDetails.tickerComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.securityDetails.saveButton = new DevComponents.DotNetBar.ButtonX();
            this.securityDetails.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.securityDetails.okButton = new DevComponents.DotNetBar.ButtonX();
            this.securityDetails.marketTimingLabel = new System.Windows.Forms.Label();
            this.securityDetails.intervalLabel = new System.Windows.Forms.Label();
            this.priceInput = new beeUI.beeDoubleInput();
            this.limitLabel = new System.Windows.Forms.Label();
            this.marketComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.securityDetails.optionsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.securityDetails.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.securityDetails.mainPanel.SuspendLayout();
            this.securityDetails.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.securityDetails.strikeInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceInput)).BeginInit();
            this.SuspendLayout();
            //
            // mainPanel
            //
            this.securityDetails.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.securityDetails.mainPanel.ColorSchemeStyle =
                DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.securityDetails.mainPanel.Controls.Add(this.securityDetails.layoutPanel);
            this.securityDetails.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.securityDetails.mainPanel,
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(7, null, typeof(SymbolManager2.Resources.Forms.FormTicks), 1750130412));
            this.securityDetails.mainPanel.Name =
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(4, null, typeof(LegendLoader.SectorRecord), 1750130415);
            this.securityDetails.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.securityDetails.mainPanel.Style.BackColor1.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.securityDetails.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.securityDetails.mainPanel.Style.BorderColor.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.securityDetails.mainPanel.Style.ForeColor.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.securityDetails.mainPanel.Style.GradientAngle = 90;
            //
            // tblLayoutMain
            //
            resources.ApplyResources(this.securityDetails.layoutPanel, LegendForm.DecodeString(174625562, 4, null));
            this.securityDetails.layoutPanel.Controls.Add(this.accountLabel, 1, 1);
            this.securityDetails.layoutPanel.Controls.Add(this.descriptionLabel, 1, 2);
            this.securityDetails.layoutPanel.Controls.Add(this.nameLabel, 1, 3);
            this.securityDetails.layoutPanel.Controls.Add(this.codeLabel, 1, 4);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.strikeLabel, 1, 5);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.expiryLabel, 1, 6);
            this.securityDetails.layoutPanel.Controls.Add(this.quantityLabel, 1, 9);
            this.securityDetails.layoutPanel.Controls.Add(this.nameTextBox, 3, 2);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.descriptionTextBox, 3, 3);
            this.securityDetails.layoutPanel.Controls.Add(this.codeTextBox, 3, 4);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.strikeInput, 3, 5);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.expiryTextBox, 3, 6);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.tickerComboBox, 3, 9);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.saveButton, 3, 12);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.cancelButton, 4, 12);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.okButton, 1, 12);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.marketTimingLabel, 1, 11);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.intervalLabel, 1, 7);
            this.securityDetails.layoutPanel.Controls.Add(this.priceInput, 3, 7);
            this.securityDetails.layoutPanel.Controls.Add(this.limitLabel, 1, 8);
            this.securityDetails.layoutPanel.Controls.Add(this.marketComboBox, 3, 8);
            this.securityDetails.layoutPanel.Controls.Add(this.securityDetails.optionsCheckBox, 3, 10);
            this.securityDetails.layoutPanel.Name = "tblLayoutMain";
            //
            // lblTicker_2
            //
            resources.ApplyResources(this.accountLabel, LegendForm.DecodeString(174625567, 5, null));
            this.securityDetails.layoutPanel.SetColumnSpan(this.accountLabel, 4);
            this.accountLabel.Name = "lblTicker_2";
            //
            // lblDuration_1
            //
            resources.ApplyResources(this.descriptionLabel, CommissionForm.ႷႨ(7, '\u009A', 659077088, 2));
            this.securityDetails.layoutPanel.SetColumnSpan(this.descriptionLabel, 2);
            this.descriptionLabel.Name = "lblDuration_1";
            //
            // lblSecurity_2
            //
            resources.ApplyResources(this.nameLabel, BrokersForm.DecodeLookupString(3, 509996339, null));
            this.securityDetails.layoutPanel.SetColumnSpan(this.nameLabel, 2);
            this.nameLabel.Name = "lblSecurity_2";
            //
            // lblCurrency_2
            //
            resources.ApplyResources(this.codeLabel, LegendForm.DecodeStringAlt(13L, 21, 5, 1476780339));
            this.securityDetails.layoutPanel.SetColumnSpan(this.codeLabel, 2);
            this.codeLabel.Name = "lblCurrency_2";
            //
            // lblStrike_2
            //
            resources.ApplyResources(this.securityDetails.strikeLabel, CommissionForm.ႷႨ(31, 'ñ', 659076543, 5));
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.strikeLabel, 2);
            this.securityDetails.strikeLabel.Name = "lblStrike_2";
            //
            // lblExpiry_2
            //
            resources.ApplyResources(this.securityDetails.expiryLabel,
                PurchaseOrderPanel.ReadTableString(0, 8, typeof(ComboBoxHelper), 1009689981));
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.expiryLabel, 2);
            this.securityDetails.expiryLabel.Name = "lblExpiry_2";
            //
            // lblOptions_1
            //
            resources.ApplyResources(this.quantityLabel,
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(4, null, typeof(SymbolManager2.Resources.Forms.FrmDataLogin), 1750129075));
            this.securityDetails.layoutPanel.SetColumnSpan(this.quantityLabel, 2);
            this.quantityLabel.Name = "lblOptions_1";
            //
            // txtSecurityID_2
            //
            this.nameTextBox.BackgroundStyle.Class = "TextBoxBorder";
            this.nameTextBox.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.nameTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.securityDetails.layoutPanel.SetColumnSpan(this.nameTextBox, 2);
            resources.ApplyResources(this.nameTextBox,
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(6, null, typeof(LegendLoader.ChartLayoutData), 1750129066));
            this.nameTextBox.Name = "txtSecurityID_2";
            this.nameTextBox.PreventEnterBeep = true;
            //
            // txtSecurityDesc_2
            //
            this.securityDetails.descriptionTextBox.BackgroundStyle.Class = "TextBoxBorder";
            this.securityDetails.descriptionTextBox.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.securityDetails.descriptionTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.descriptionTextBox, 2);
            resources.ApplyResources(this.securityDetails.descriptionTextBox, LegendForm.DecodeStringAlt(6L, 2, 3, 1476780334));
            this.securityDetails.descriptionTextBox.Name = "txtSecurityDesc_2";
            this.securityDetails.descriptionTextBox.PreventEnterBeep = true;
            //
            // txtCurrency_2
            //
            this.codeTextBox.BackgroundStyle.Class = "TextBoxBorder";
            this.codeTextBox.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.codeTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.securityDetails.layoutPanel.SetColumnSpan(this.codeTextBox, 2);
            resources.ApplyResources(this.codeTextBox,
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(5, null, typeof(LegendLoader.CachedRows), 1750129060));
            this.codeTextBox.Name = "txtCurrency_2";
            this.codeTextBox.PreventEnterBeep = true;
            //
            // txtStrike_2
            //
            this.securityDetails.strikeInput.AutoSetDisplayFormat = true;
            this.securityDetails.strikeInput.AutoSetIncrement = false;
            this.securityDetails.strikeInput.BackgroundStyle.Class = "TextBoxBorder";
            this.securityDetails.strikeInput.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.securityDetails.strikeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.strikeInput, 2);
            this.securityDetails.strikeInput.DisplayFormat = "0.0000";
            resources.ApplyResources(this.securityDetails.strikeInput,
                PurchaseOrderPanel.ReadTableString(15, 1, typeof(SecuritiesPanel.ResourceKey), 1009689977));
            this.securityDetails.strikeInput.Increment = 1D;
            this.securityDetails.strikeInput.Name = "txtStrike_2";
            this.securityDetails.strikeInput.ShowUpDown = true;
            this.securityDetails.strikeInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            //
            // txtExpiry_2
            //
            this.securityDetails.expiryTextBox.BackgroundStyle.Class = "TextBoxBorder";
            this.securityDetails.expiryTextBox.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.securityDetails.expiryTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.expiryTextBox, 2);
            resources.ApplyResources(this.securityDetails.expiryTextBox, BrokersForm.DecodeLookupString(5, 509996328, null));
            this.securityDetails.expiryTextBox.Name = "txtExpiry_2";
            this.securityDetails.expiryTextBox.PreventEnterBeep = true;
            //
            // CBTicker
            //
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.tickerComboBox, 2);
            this.securityDetails.tickerComboBox.DisplayMember = "Name";
            resources.ApplyResources(this.securityDetails.tickerComboBox,
                PurchaseOrderPanel.ReadTableString(14, 4, typeof(SymbolManagerForm), 1009689279));
            this.securityDetails.tickerComboBox.DrawMode =
                System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.securityDetails.tickerComboBox.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.securityDetails.tickerComboBox.FormattingEnabled = true;
            this.securityDetails.tickerComboBox.Name = "CBTicker";
            this.securityDetails.tickerComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // saveButton
            //
            this.securityDetails.saveButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.securityDetails.saveButton, LegendForm.DecodeStringAlt(4L, 30, 6, 1476781040));
            this.securityDetails.saveButton.Name = LegendForm.DecodeStringAlt(7L, 20, 1, 1476781047);
            this.securityDetails.saveButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.securityDetails.saveButton.Click += new System.EventHandler(this.SaveOrder);
            //
            // btnCancel
            //
            this.securityDetails.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.securityDetails.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.securityDetails.cancelButton, BrokersForm.DecodeLookupString(3, 509995512, null));
            this.securityDetails.cancelButton.Name = "btnCancel";
            this.securityDetails.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // btnOK
            //
            this.securityDetails.okButton.AccessibleRole =
                System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.securityDetails.okButton, LegendForm.DecodeStringAlt(15L, 14, 8, 1476780729));
            this.securityDetails.okButton.Name = "btnOK";
            this.securityDetails.okButton.Style =
                DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.securityDetails.okButton.Click += new System.EventHandler(this.BuildOptionsSymbol);
            //
            // lblMarketTiming_1
            //
            resources.ApplyResources(this.securityDetails.marketTimingLabel, CommissionForm.ႷႨ(11, '³', 659076907, 4));
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.marketTimingLabel, 4);
            this.securityDetails.marketTimingLabel.Name = "lblMarketTiming_1";
            //
            // lblMIntvl_2
            //
            resources.ApplyResources(this.securityDetails.intervalLabel, CommissionForm.ႷႨ(8, 'T', 659077094, 0));
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.intervalLabel, 2);
            this.securityDetails.intervalLabel.Name = "lblMIntvl_2";
            //
            // TBMIntvl
            //
            this.priceInput.AllowEmptyState = false;
            this.priceInput.AutoSetDisplayFormat = true;
            this.priceInput.AutoSetIncrement = false;
            this.priceInput.BackgroundStyle.Class =
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(6, null, typeof(OptionChainForm.CaptionType), 1750129687);
            this.priceInput.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.priceInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.securityDetails.layoutPanel.SetColumnSpan(this.priceInput, 2);
            this.priceInput.DisplayFormat = "0.0000";
            resources.ApplyResources(this.priceInput, LegendForm.DecodeStringAlt(15L, 11, 7, 1476780767));
            this.priceInput.Increment = 1D;
            this.priceInput.Name = "TBMIntvl";
            this.priceInput.ShowUpDown = true;
            this.priceInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            //
            // limitLabel
            //
            resources.ApplyResources(this.limitLabel,
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(7, null, typeof(OrderParameters), 1750130112));
            this.securityDetails.layoutPanel.SetColumnSpan(this.limitLabel, 2);
            this.limitLabel.Name =
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(4, null, typeof(SymbolManager2.Resources.Forms.FormLegend), 1750130115);
            //
            // CBClass
            //
            this.securityDetails.layoutPanel.SetColumnSpan(this.marketComboBox, 2);
            this.marketComboBox.DisplayMember = "Name";
            resources.ApplyResources(this.marketComboBox, LegendForm.DecodeString(174625622, 3, null));
            this.marketComboBox.DrawMode =
                System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.marketComboBox.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.marketComboBox.FormattingEnabled = true;
            this.marketComboBox.Name = "CBClass";
            this.marketComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // optionsCheckBox
            //
            this.securityDetails.optionsCheckBox.BackgroundStyle.CornerType =
                DevComponents.DotNetBar.eCornerType.Square;
            this.securityDetails.layoutPanel.SetColumnSpan(this.securityDetails.optionsCheckBox, 2);
            resources.ApplyResources(this.securityDetails.optionsCheckBox, LegendForm.DecodeStringAlt(15L, 12, 3, 1476780323));
            this.securityDetails.optionsCheckBox.Name = LegendForm.DecodeStringAlt(1L, 5, 3, 1476780323);
            this.securityDetails.optionsCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // form
            //
            resources.ApplyResources(this, LegendForm.DecodeString(174625575, 1, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.securityDetails.mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name =
                SymbolManager2.Resources.Forms.FormSectors.Ⴗ(7, null, typeof(DataEntryForm), 1750129057);
            this.securityDetails.mainPanel.ResumeLayout(false);
            this.securityDetails.layoutPanel.ResumeLayout(false);
            this.securityDetails.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.securityDetails.strikeInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
