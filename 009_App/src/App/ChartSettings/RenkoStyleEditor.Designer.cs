namespace App.ChartSettings
{
    sealed partial class RenkoStyleEditor
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (panelControls.Components != null)
                {
                    panelControls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenkoStyleEditor));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelControls.LayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.priceSourceLabel = new System.Windows.Forms.Label();
            this.panelControls.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.panelControls.CaptionLabel = new System.Windows.Forms.Label();
            this.boxSizeModeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.boxSizeLabel = new System.Windows.Forms.Label();
            this.percentBoxSizeLabel = new System.Windows.Forms.Label();
            this.panelControls.ValueLabel = new System.Windows.Forms.Label();
            this.lastPriceLineLabel = new System.Windows.Forms.Label();
            this.panelControls.DoubleInput = new beeUI.beeDoubleInput();
            this.percentBoxSizeInput = new beeUI.beeDoubleInput();
            this.atrPeriodsInput = new DevComponents.Editors.IntegerInput();
            this.panelControls.EnableCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelControls.UnitLabel = new System.Windows.Forms.Label();
            this.HollowLabel = new System.Windows.Forms.Label();
            this.HollowWidthLabel = new System.Windows.Forms.Label();
            this.HollowColorLabel = new System.Windows.Forms.Label();
            this.lastPriceLineWidthLabel = new System.Windows.Forms.Label();
            this.lastPriceLineStyleLabel = new System.Windows.Forms.Label();
            this.upColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.downColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.panelControls.ColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.lastPriceLineColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.panelControls.IntegerInput = new DevComponents.Editors.IntegerInput();
            this.lastPriceLineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.mainPanel.SuspendLayout();
            this.panelControls.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControls.DoubleInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBoxSizeInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.atrPeriodsInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControls.IntegerInput)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.panelControls.LayoutPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "ʴϮ");
            this.mainPanel.Name = "ʴϮ";
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // panelControls.LayoutPanel
            // 
            resources.ApplyResources(this.panelControls.LayoutPanel, "ႳႼၷ.ႷႤ");
            this.panelControls.LayoutPanel.Controls.Add(this.priceSourceLabel, 0, 0);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.ComboBox, 2, 0);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.CaptionLabel, 0, 1);
            this.panelControls.LayoutPanel.Controls.Add(this.boxSizeModeComboBox, 2, 1);
            this.panelControls.LayoutPanel.Controls.Add(this.boxSizeLabel, 0, 2);
            this.panelControls.LayoutPanel.Controls.Add(this.percentBoxSizeLabel, 0, 3);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.ValueLabel, 0, 4);
            this.panelControls.LayoutPanel.Controls.Add(this.lastPriceLineLabel, 0, 9);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.DoubleInput, 2, 2);
            this.panelControls.LayoutPanel.Controls.Add(this.percentBoxSizeInput, 2, 3);
            this.panelControls.LayoutPanel.Controls.Add(this.atrPeriodsInput, 2, 4);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.EnableCheck, 2, 9);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.UnitLabel, 0, 5);
            this.panelControls.LayoutPanel.Controls.Add(this.HollowLabel, 0, 6);
            this.panelControls.LayoutPanel.Controls.Add(this.HollowWidthLabel, 0, 7);
            this.panelControls.LayoutPanel.Controls.Add(this.HollowColorLabel, 0, 10);
            this.panelControls.LayoutPanel.Controls.Add(this.lastPriceLineWidthLabel, 0, 11);
            this.panelControls.LayoutPanel.Controls.Add(this.lastPriceLineStyleLabel, 0, 12);
            this.panelControls.LayoutPanel.Controls.Add(this.upColorPicker, 2, 5);
            this.panelControls.LayoutPanel.Controls.Add(this.downColorPicker, 2, 6);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.ColorButton, 2, 7);
            this.panelControls.LayoutPanel.Controls.Add(this.lastPriceLineColorPicker, 2, 10);
            this.panelControls.LayoutPanel.Controls.Add(this.panelControls.IntegerInput, 2, 11);
            this.panelControls.LayoutPanel.Controls.Add(this.lastPriceLineStyleComboBox, 2, 12);
            this.panelControls.LayoutPanel.Name = "ႳႼၷ.ႷႤ";
            // 
            // priceSourceLabel
            // 
            resources.ApplyResources(this.priceSourceLabel, "Ꭴಪ");
            this.panelControls.LayoutPanel.SetColumnSpan(this.priceSourceLabel, 2);
            this.priceSourceLabel.Name = "Ꭴಪ";
            // 
            // panelControls.ComboBox
            // 
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.ComboBox, 2);
            this.panelControls.ComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.panelControls.ComboBox, "ったे.ュイヴテイソİ");
            this.panelControls.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.panelControls.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.panelControls.ComboBox.FormattingEnabled = true;
            this.panelControls.ComboBox.Name = "ったे.ュイヴテイソİ";
            this.panelControls.ComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelControls.CaptionLabel
            // 
            resources.ApplyResources(this.panelControls.CaptionLabel, "ႷႤႰ.ヒきぼ_");
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.CaptionLabel, 2);
            this.panelControls.CaptionLabel.Name = "ႷႤႰ.ヒきぼ_";
            // 
            // boxSizeModeComboBox
            // 
            this.panelControls.LayoutPanel.SetColumnSpan(this.boxSizeModeComboBox, 2);
            this.boxSizeModeComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.boxSizeModeComboBox, "・う㌆のۦز.Սᓃ.ႻᎶ");
            this.boxSizeModeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.boxSizeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boxSizeModeComboBox.FormattingEnabled = true;
            this.boxSizeModeComboBox.Name = "・う㌆のۦز.Սᓃ.ႻᎶ";
            this.boxSizeModeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // boxSizeLabel
            // 
            resources.ApplyResources(this.boxSizeLabel, "ᶷ羴十歡萋");
            this.panelControls.LayoutPanel.SetColumnSpan(this.boxSizeLabel, 2);
            this.boxSizeLabel.Name = "ᶷ羴十歡萋";
            // 
            // percentBoxSizeLabel
            // 
            resources.ApplyResources(this.percentBoxSizeLabel, "ႭႩႳ.ႼႭﻗ.ﻷˡ");
            this.panelControls.LayoutPanel.SetColumnSpan(this.percentBoxSizeLabel, 2);
            this.percentBoxSizeLabel.Name = "ႭႩႳ.ႼႭﻗ.ﻷˡ";
            // 
            // panelControls.ValueLabel
            // 
            resources.ApplyResources(this.panelControls.ValueLabel, "_∄.ӆ҈㾞");
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.ValueLabel, 2);
            this.panelControls.ValueLabel.Name = "_∄.ӆ҈㾞";
            // 
            // lastPriceLineLabel
            // 
            resources.ApplyResources(this.lastPriceLineLabel, "ႼႲ.ﻸ.ﻼ龵ų");
            this.panelControls.LayoutPanel.SetColumnSpan(this.lastPriceLineLabel, 2);
            this.lastPriceLineLabel.Name = "ႼႲ.ﻸ.ﻼ龵ų";
            // 
            // panelControls.DoubleInput
            // 
            this.panelControls.DoubleInput.AllowEmptyState = false;
            this.panelControls.DoubleInput.BackgroundStyle.Class = "";
            this.panelControls.DoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelControls.DoubleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.DoubleInput, 2);
            this.panelControls.DoubleInput.DisplayFormat = "";
            resources.ApplyResources(this.panelControls.DoubleInput, "ᶎ狣ᶹ.ᶤ歰∖౫");
            this.panelControls.DoubleInput.Increment = 1D;
            this.panelControls.DoubleInput.Name = "ᶎ狣ᶹ.ᶤ歰∖౫";
            this.panelControls.DoubleInput.ShowUpDown = true;
            ChartSettings2.ApplyValueChangedTrigger(this.panelControls.DoubleInput, DevComponents.Editors.eTriggerType.OnValueChanged, 889, '̓');
            // 
            // percentBoxSizeInput
            // 
            this.percentBoxSizeInput.AllowEmptyState = false;
            this.percentBoxSizeInput.BackgroundStyle.Class = "";
            this.percentBoxSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.percentBoxSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.panelControls.LayoutPanel.SetColumnSpan(this.percentBoxSizeInput, 2);
            this.percentBoxSizeInput.DisplayFormat = "";
            resources.ApplyResources(this.percentBoxSizeInput, "ון添歡乖៧");
            this.percentBoxSizeInput.Increment = 1D;
            this.percentBoxSizeInput.Name = "ון添歡乖៧";
            this.percentBoxSizeInput.ShowUpDown = true;
            ChartSettings2.ApplyValueChangedTrigger(this.percentBoxSizeInput, DevComponents.Editors.eTriggerType.OnValueChanged, 348, 'Ŧ');
            // 
            // atrPeriodsInput
            // 
            this.atrPeriodsInput.AllowEmptyState = false;
            this.atrPeriodsInput.BackgroundStyle.Class = "";
            this.atrPeriodsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.atrPeriodsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.panelControls.LayoutPanel.SetColumnSpan(this.atrPeriodsInput, 2);
            resources.ApplyResources(this.atrPeriodsInput, "ㅄㅈㅘ　ㅚ·ㅛㆋ㆐ԞΑȒ仿");
            this.atrPeriodsInput.MinValue = 2;
            this.atrPeriodsInput.Name = "ㅄㅈㅘ　ㅚ·ㅛㆋ㆐ԞΑȒ仿";
            this.atrPeriodsInput.ShowUpDown = true;
            this.atrPeriodsInput.Value = 2;
            // 
            // panelControls.EnableCheck
            // 
            this.panelControls.EnableCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.EnableCheck, 2);
            resources.ApplyResources(this.panelControls.EnableCheck, "‧‰‹⁊⁏₠₮₴℧Ⅾ┃┈὚ƪʼᴈＨＬ牂氖氡体佃丞ᅡ");
            this.panelControls.EnableCheck.Name = "‧‰‹⁊⁏₠₮₴℧Ⅾ┃┈὚ƪʼᴈＨＬ牂氖氡体佃丞ᅡ";
            this.panelControls.EnableCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelControls.UnitLabel
            // 
            resources.ApplyResources(this.panelControls.UnitLabel, "_[＼］＾＿｀ƮᎠᎶ.୶.ഷ仳種");
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.UnitLabel, 2);
            this.panelControls.UnitLabel.Name = "_[＼］＾＿｀ƮᎠᎶ.୶.ഷ仳種";
            // 
            // HollowLabel
            // 
            resources.ApplyResources(this.HollowLabel, "_ႹႠ.ԥչἐ℅");
            this.panelControls.LayoutPanel.SetColumnSpan(this.HollowLabel, 2);
            this.HollowLabel.Name = "_ႹႠ.ԥչἐ℅";
            // 
            // HollowWidthLabel
            // 
            resources.ApplyResources(this.HollowWidthLabel, "ಿႼ.ႰႭ㆝ㆄㆉㆌㆆㆎㆋԬԢ։俈");
            this.panelControls.LayoutPanel.SetColumnSpan(this.HollowWidthLabel, 2);
            this.HollowWidthLabel.Name = "ಿႼ.ႰႭ㆝ㆄㆉㆌㆆㆎㆋԬԢ։俈";
            // 
            // HollowColorLabel
            // 
            resources.ApplyResources(this.HollowColorLabel, "혈化ीଜ࠶എർ.ॱ٪ڋܜт");
            this.panelControls.LayoutPanel.SetColumnSpan(this.HollowColorLabel, 2);
            this.HollowColorLabel.Name = "혈化ीଜ࠶എർ.ॱ٪ڋܜт";
            // 
            // lastPriceLineWidthLabel
            // 
            resources.ApplyResources(this.lastPriceLineWidthLabel, "封┰円┼キシトヌ");
            this.panelControls.LayoutPanel.SetColumnSpan(this.lastPriceLineWidthLabel, 2);
            this.lastPriceLineWidthLabel.Name = "封┰円┼キシトヌ";
            // 
            // lastPriceLineStyleLabel
            // 
            resources.ApplyResources(this.lastPriceLineStyleLabel, "Ѿ图.广万与专");
            this.panelControls.LayoutPanel.SetColumnSpan(this.lastPriceLineStyleLabel, 2);
            this.lastPriceLineStyleLabel.Name = "Ѿ图.广万与专";
            // 
            // upColorPicker
            // 
            this.upColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.upColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.upColorPicker, "ㆺㆰㆯㆼㆻㆩㆨㆸㆷㆳㆴㆦㆹㆾㆿㆠㆡㆢㆣš嫀嫄ᖤ.Ⴛ./忙$彃");
            this.upColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႤႤ.Image")));
            this.upColorPicker.Name = "ㆺㆰㆯㆼㆻㆩㆨㆸㆷㆳㆴㆦㆹㆾㆿㆠㆡㆢㆣš嫀嫄ᖤ.Ⴛ./忙$彃";
            this.upColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.upColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // downColorPicker
            // 
            this.downColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.downColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.downColorPicker, "ﺿ.侊☐");
            this.downColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႤႰ.Image")));
            this.downColorPicker.Name = "ﺿ.侊☐";
            this.downColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.downColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelControls.ColorButton
            // 
            this.panelControls.ColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.panelControls.ColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.panelControls.ColorButton, "ԴԽԷԶԸԺԻԵԦԵԯ԰ťƧɘΧהݙ仙伸侶");
            this.panelControls.ColorButton.Image = ((System.Drawing.Image)(resources.GetObject("ႳႣ.Ⴈ.Image")));
            this.panelControls.ColorButton.Name = "ԴԽԷԶԸԺԻԵԦԵԯ԰ťƧɘΧהݙ仙伸侶";
            this.panelControls.ColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.panelControls.ColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lastPriceLineColorPicker
            // 
            this.lastPriceLineColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.lastPriceLineColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.lastPriceLineColorPicker, "₵℃┼㏔۽");
            this.lastPriceLineColorPicker.Image = ((System.Drawing.Image)(resources.GetObject("ႤႨ.Image")));
            this.lastPriceLineColorPicker.Name = "₵℃┼㏔۽";
            this.lastPriceLineColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.lastPriceLineColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelControls.IntegerInput
            // 
            this.panelControls.IntegerInput.AllowEmptyState = false;
            this.panelControls.IntegerInput.BackgroundStyle.Class = "";
            this.panelControls.IntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelControls.IntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.panelControls.LayoutPanel.SetColumnSpan(this.panelControls.IntegerInput, 2);
            resources.ApplyResources(this.panelControls.IntegerInput, "䚇䚂䛢࡟を抯لリ ");
            this.panelControls.IntegerInput.MinValue = 1;
            this.panelControls.IntegerInput.Name = "䚇䚂䛢࡟を抯لリ ";
            this.panelControls.IntegerInput.ShowUpDown = true;
            this.panelControls.IntegerInput.Value = 1;
            // 
            // lastPriceLineStyleComboBox
            // 
            this.panelControls.LayoutPanel.SetColumnSpan(this.lastPriceLineStyleComboBox, 2);
            this.lastPriceLineStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.lastPriceLineStyleComboBox, "ᓆストえべナ.ƕᱝ.Ⴐصفھ赀贡");
            this.lastPriceLineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lastPriceLineStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lastPriceLineStyleComboBox.FormattingEnabled = true;
            this.lastPriceLineStyleComboBox.Name = "ᓆストえべナ.ƕᱝ.Ⴐصفھ赀贡";
            this.lastPriceLineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RenkoStyleEditor
            // 
            resources.ApplyResources(this, "Ⴑ.ႰႭႵ.ႰႭႨ");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.Name = "Ⴑ.ႰႭႵ.ႰႭႨ";
            this.mainPanel.ResumeLayout(false);
            this.panelControls.LayoutPanel.ResumeLayout(false);
            this.panelControls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControls.DoubleInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentBoxSizeInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.atrPeriodsInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControls.IntegerInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.PanelEx mainPanel;
        private System.Windows.Forms.Label priceSourceLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx boxSizeModeComboBox;
        private System.Windows.Forms.Label boxSizeLabel;
        private System.Windows.Forms.Label percentBoxSizeLabel;
        private System.Windows.Forms.Label lastPriceLineLabel;
        private beeUI.beeDoubleInput percentBoxSizeInput;
        private DevComponents.Editors.IntegerInput atrPeriodsInput;
        private System.Windows.Forms.Label lastPriceLineWidthLabel;
        private System.Windows.Forms.Label lastPriceLineStyleLabel;
        private DevComponents.DotNetBar.ColorPickerButton upColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton downColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton lastPriceLineColorPicker;
        private DevComponents.DotNetBar.Controls.ComboBoxEx lastPriceLineStyleComboBox;
        private ChartHelpers.SettingsPanelControls panelControls;
    }
}
