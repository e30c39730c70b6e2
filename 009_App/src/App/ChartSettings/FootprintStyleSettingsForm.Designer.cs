namespace App.ChartSettings {
    internal sealed partial class FootprintStyleSettingsForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FootprintStyleSettingsForm));
            this.SettingsPanel = new DevComponents.DotNetBar.PanelEx();
            this.SettingsTable = new System.Windows.Forms.TableLayoutPanel();
            this.LeftHeaderLabel = new System.Windows.Forms.Label();
            this.RightHeaderLabel = new System.Windows.Forms.Label();
            this.LeftDisplayItemLabel = new System.Windows.Forms.Label();
            this.LeftDrawingStyleLabel = new System.Windows.Forms.Label();
            this.LeftColorLabel = new System.Windows.Forms.Label();
            this.RightDisplayItemLabel = new System.Windows.Forms.Label();
            this.RightDrawingStyleLabel = new System.Windows.Forms.Label();
            this.RightColorLabel = new System.Windows.Forms.Label();
            this.DisplayItemsCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.DrawingStyleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.LeftColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.TickStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.RightDrawingStyleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.RightColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.TickLabelTwo = new System.Windows.Forms.Label();
            this.TickGroupingInput = new DevComponents.Editors.IntegerInput();
            this.MiddleSeparator = new DevComponents.DotNetBar.Controls.Line();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.LeftTotalLabel = new System.Windows.Forms.Label();
            this.TotalCandleItemsCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.TopSeparator = new DevComponents.DotNetBar.Controls.Line();
            this.HeaderSeparator = new DevComponents.DotNetBar.Controls.Line();
            this.BottomSeparator = new DevComponents.DotNetBar.Controls.Line();
            this.RangeLabel = new System.Windows.Forms.Label();
            this.RightTotalCandleItemsCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.LastPriceLineLabel = new System.Windows.Forms.Label();
            this.LastPriceLineWidthLabel = new System.Windows.Forms.Label();
            this.LastPriceLineStyleLabel = new System.Windows.Forms.Label();
            this.LastPriceLineColorPanel = new beeUI.beeTableLayoutPanel();
            this.LastPriceLineColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.LastPriceLineCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LastPriceLineWidthInput = new DevComponents.Editors.IntegerInput();
            this.LastPriceLineStyleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.LastPriceLineColorLabel = new System.Windows.Forms.Label();
            this.OptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.PresetsTable = new beeUI.beeTableLayoutPanel();
            this.Preset1Button = new DevComponents.DotNetBar.ButtonX();
            this.Preset2Button = new DevComponents.DotNetBar.ButtonX();
            this.Preset3Button = new DevComponents.DotNetBar.ButtonX();
            this.Preset4Button = new DevComponents.DotNetBar.ButtonX();
            this.ApplyButton = new DevComponents.DotNetBar.ButtonX();
            this.ClosePresetsButton = new DevComponents.DotNetBar.ButtonX();
            this.SettingsPanel.SuspendLayout();
            this.SettingsTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.TickGroupingInput).BeginInit();
            this.LastPriceLineColorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.LastPriceLineWidthInput).BeginInit();
            this.OptionsPanel.SuspendLayout();
            this.PresetsTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsPanel
            // 
            this.SettingsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.SettingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.SettingsPanel.Controls.Add(this.SettingsTable);
            this.SettingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.SettingsPanel, "SettingsPanel");
            this.SettingsPanel.Name = "SettingsPanel";
            this.SettingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.SettingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.SettingsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.SettingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.SettingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.SettingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.SettingsPanel.Style.GradientAngle = 90;
            // 
            // SettingsTable
            // 
            resources.ApplyResources(this.SettingsTable, "SettingsTable");
            this.SettingsTable.Controls.Add(this.LeftHeaderLabel, 0, 5);
            this.SettingsTable.Controls.Add(this.RightHeaderLabel, 3, 5);
            this.SettingsTable.Controls.Add(this.LeftDisplayItemLabel, 0, 6);
            this.SettingsTable.Controls.Add(this.LeftDrawingStyleLabel, 0, 7);
            this.SettingsTable.Controls.Add(this.LeftColorLabel, 0, 8);
            this.SettingsTable.Controls.Add(this.RightDisplayItemLabel, 3, 6);
            this.SettingsTable.Controls.Add(this.RightDrawingStyleLabel, 3, 7);
            this.SettingsTable.Controls.Add(this.RightColorLabel, 3, 8);
            this.SettingsTable.Controls.Add(this.DisplayItemsCombo, 1, 6);
            this.SettingsTable.Controls.Add(this.DrawingStyleCombo, 1, 7);
            this.SettingsTable.Controls.Add(this.LeftColorPicker, 1, 8);
            this.SettingsTable.Controls.Add(this.TickStyleComboBox, 4, 6);
            this.SettingsTable.Controls.Add(this.RightDrawingStyleCombo, 4, 7);
            this.SettingsTable.Controls.Add(this.RightColorPicker, 4, 8);
            this.SettingsTable.Controls.Add(this.TickLabelTwo, 0, 13);
            this.SettingsTable.Controls.Add(this.TickGroupingInput, 3, 13);
            this.SettingsTable.Controls.Add(this.MiddleSeparator, 0, 9);
            this.SettingsTable.Controls.Add(this.DescriptionLabel, 0, 1);
            this.SettingsTable.Controls.Add(this.LeftTotalLabel, 0, 3);
            this.SettingsTable.Controls.Add(this.TotalCandleItemsCombo, 3, 3);
            this.SettingsTable.Controls.Add(this.TopSeparator, 0, 2);
            this.SettingsTable.Controls.Add(this.HeaderSeparator, 0, 4);
            this.SettingsTable.Controls.Add(this.BottomSeparator, 0, 12);
            this.SettingsTable.Controls.Add(this.RangeLabel, 0, 10);
            this.SettingsTable.Controls.Add(this.RightTotalCandleItemsCombo, 3, 10);
            this.SettingsTable.Controls.Add(this.LastPriceLineLabel, 0, 14);
            this.SettingsTable.Controls.Add(this.LastPriceLineWidthLabel, 0, 16);
            this.SettingsTable.Controls.Add(this.LastPriceLineStyleLabel, 0, 17);
            this.SettingsTable.Controls.Add(this.LastPriceLineColorPanel, 3, 15);
            this.SettingsTable.Controls.Add(this.LastPriceLineCheck, 3, 14);
            this.SettingsTable.Controls.Add(this.LastPriceLineWidthInput, 3, 16);
            this.SettingsTable.Controls.Add(this.LastPriceLineStyleCombo, 3, 17);
            this.SettingsTable.Controls.Add(this.LastPriceLineColorLabel, 0, 15);
            this.SettingsTable.Name = "SettingsTable";
            // 
            // LeftHeaderLabel
            // 
            resources.ApplyResources(this.LeftHeaderLabel, "LeftHeaderLabel");
            this.SettingsTable.SetColumnSpan(this.LeftHeaderLabel, 3);
            this.LeftHeaderLabel.Name = "LeftHeaderLabel";
            // 
            // RightHeaderLabel
            // 
            resources.ApplyResources(this.RightHeaderLabel, "RightHeaderLabel");
            this.SettingsTable.SetColumnSpan(this.RightHeaderLabel, 3);
            this.RightHeaderLabel.Name = "RightHeaderLabel";
            // 
            // LeftDisplayItemLabel
            // 
            resources.ApplyResources(this.LeftDisplayItemLabel, "LeftDisplayItemLabel");
            this.LeftDisplayItemLabel.Name = "LeftDisplayItemLabel";
            // 
            // LeftDrawingStyleLabel
            // 
            resources.ApplyResources(this.LeftDrawingStyleLabel, "LeftDrawingStyleLabel");
            this.LeftDrawingStyleLabel.Name = "LeftDrawingStyleLabel";
            // 
            // LeftColorLabel
            // 
            resources.ApplyResources(this.LeftColorLabel, "LeftColorLabel");
            this.LeftColorLabel.Name = "LeftColorLabel";
            // 
            // RightDisplayItemLabel
            // 
            resources.ApplyResources(this.RightDisplayItemLabel, "RightDisplayItemLabel");
            this.RightDisplayItemLabel.Name = "RightDisplayItemLabel";
            // 
            // RightDrawingStyleLabel
            // 
            resources.ApplyResources(this.RightDrawingStyleLabel, "RightDrawingStyleLabel");
            this.RightDrawingStyleLabel.Name = "RightDrawingStyleLabel";
            // 
            // RightColorLabel
            // 
            resources.ApplyResources(this.RightColorLabel, "RightColorLabel");
            this.RightColorLabel.Name = "RightColorLabel";
            // 
            // DisplayItemsCombo
            // 
            this.SettingsTable.SetColumnSpan(this.DisplayItemsCombo, 2);
            this.DisplayItemsCombo.DisplayMember = "Text";
            resources.ApplyResources(this.DisplayItemsCombo, "DisplayItemsCombo");
            this.DisplayItemsCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DisplayItemsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DisplayItemsCombo.FormattingEnabled = true;
            this.DisplayItemsCombo.Name = "DisplayItemsCombo";
            this.DisplayItemsCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DrawingStyleCombo
            // 
            this.SettingsTable.SetColumnSpan(this.DrawingStyleCombo, 2);
            this.DrawingStyleCombo.DisplayMember = "Text";
            resources.ApplyResources(this.DrawingStyleCombo, "DrawingStyleCombo");
            this.DrawingStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DrawingStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DrawingStyleCombo.FormattingEnabled = true;
            this.DrawingStyleCombo.Name = "DrawingStyleCombo";
            this.DrawingStyleCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LeftColorPicker
            // 
            this.LeftColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.LeftColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.LeftColorPicker, "LeftColorPicker");
            this.LeftColorPicker.Image = (System.Drawing.Image)resources.GetObject("LeftColorPicker.Image");
            this.LeftColorPicker.Name = "LeftColorPicker";
            this.LeftColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.LeftColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TickStyleComboBox
            // 
            this.SettingsTable.SetColumnSpan(this.TickStyleComboBox, 2);
            this.TickStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.TickStyleComboBox, "TickStyleComboBox");
            this.TickStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TickStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TickStyleComboBox.FormattingEnabled = true;
            this.TickStyleComboBox.Name = "TickStyleComboBox";
            this.TickStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RightDrawingStyleCombo
            // 
            this.SettingsTable.SetColumnSpan(this.RightDrawingStyleCombo, 2);
            this.RightDrawingStyleCombo.DisplayMember = "Text";
            resources.ApplyResources(this.RightDrawingStyleCombo, "RightDrawingStyleCombo");
            this.RightDrawingStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.RightDrawingStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RightDrawingStyleCombo.FormattingEnabled = true;
            this.RightDrawingStyleCombo.Name = "RightDrawingStyleCombo";
            this.RightDrawingStyleCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // RightColorPicker
            // 
            this.RightColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.RightColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.RightColorPicker, "RightColorPicker");
            this.RightColorPicker.Image = (System.Drawing.Image)resources.GetObject("RightColorPicker.Image");
            this.RightColorPicker.Name = "RightColorPicker";
            this.RightColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.RightColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TickLabelTwo
            // 
            resources.ApplyResources(this.TickLabelTwo, "TickLabelTwo");
            this.SettingsTable.SetColumnSpan(this.TickLabelTwo, 3);
            this.TickLabelTwo.Name = "TickLabelTwo";
            // 
            // TickGroupingInput
            // 
            this.TickGroupingInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.TickGroupingInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.TickGroupingInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TickGroupingInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.SettingsTable.SetColumnSpan(this.TickGroupingInput, 2);
            resources.ApplyResources(this.TickGroupingInput, "TickGroupingInput");
            this.TickGroupingInput.MinValue = 1;
            this.TickGroupingInput.Name = "TickGroupingInput";
            this.TickGroupingInput.ShowUpDown = true;
            this.TickGroupingInput.Value = 1;
            // 
            // MiddleSeparator
            // 
            this.SettingsTable.SetColumnSpan(this.MiddleSeparator, 6);
            resources.ApplyResources(this.MiddleSeparator, "MiddleSeparator");
            this.MiddleSeparator.Name = "MiddleSeparator";
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.SettingsTable.SetColumnSpan(this.DescriptionLabel, 6);
            this.DescriptionLabel.Name = "DescriptionLabel";
            // 
            // LeftTotalLabel
            // 
            resources.ApplyResources(this.LeftTotalLabel, "LeftTotalLabel");
            this.SettingsTable.SetColumnSpan(this.LeftTotalLabel, 3);
            this.LeftTotalLabel.Name = "LeftTotalLabel";
            // 
            // TotalCandleItemsCombo
            // 
            this.SettingsTable.SetColumnSpan(this.TotalCandleItemsCombo, 2);
            this.TotalCandleItemsCombo.DisplayMember = "Text";
            resources.ApplyResources(this.TotalCandleItemsCombo, "TotalCandleItemsCombo");
            this.TotalCandleItemsCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TotalCandleItemsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TotalCandleItemsCombo.FormattingEnabled = true;
            this.TotalCandleItemsCombo.Name = "TotalCandleItemsCombo";
            this.TotalCandleItemsCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // TopSeparator
            // 
            this.SettingsTable.SetColumnSpan(this.TopSeparator, 6);
            resources.ApplyResources(this.TopSeparator, "TopSeparator");
            this.TopSeparator.Name = "TopSeparator";
            // 
            // HeaderSeparator
            // 
            this.SettingsTable.SetColumnSpan(this.HeaderSeparator, 6);
            resources.ApplyResources(this.HeaderSeparator, "HeaderSeparator");
            this.HeaderSeparator.Name = "HeaderSeparator";
            // 
            // BottomSeparator
            // 
            this.SettingsTable.SetColumnSpan(this.BottomSeparator, 6);
            resources.ApplyResources(this.BottomSeparator, "BottomSeparator");
            this.BottomSeparator.Name = "BottomSeparator";
            // 
            // RangeLabel
            // 
            resources.ApplyResources(this.RangeLabel, "RangeLabel");
            this.SettingsTable.SetColumnSpan(this.RangeLabel, 3);
            this.RangeLabel.Name = "RangeLabel";
            // 
            // RightTotalCandleItemsCombo
            // 
            this.SettingsTable.SetColumnSpan(this.RightTotalCandleItemsCombo, 2);
            this.RightTotalCandleItemsCombo.DisplayMember = "Text";
            resources.ApplyResources(this.RightTotalCandleItemsCombo, "RightTotalCandleItemsCombo");
            this.RightTotalCandleItemsCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.RightTotalCandleItemsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RightTotalCandleItemsCombo.FormattingEnabled = true;
            this.RightTotalCandleItemsCombo.Name = "RightTotalCandleItemsCombo";
            this.RightTotalCandleItemsCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LastPriceLineLabel
            // 
            resources.ApplyResources(this.LastPriceLineLabel, "LastPriceLineLabel");
            this.SettingsTable.SetColumnSpan(this.LastPriceLineLabel, 3);
            this.LastPriceLineLabel.Name = "LastPriceLineLabel";
            // 
            // LastPriceLineWidthLabel
            // 
            this.SettingsTable.SetColumnSpan(this.LastPriceLineWidthLabel, 3);
            resources.ApplyResources(this.LastPriceLineWidthLabel, "LastPriceLineWidthLabel");
            this.LastPriceLineWidthLabel.Name = "LastPriceLineWidthLabel";
            // 
            // LastPriceLineStyleLabel
            // 
            this.SettingsTable.SetColumnSpan(this.LastPriceLineStyleLabel, 3);
            resources.ApplyResources(this.LastPriceLineStyleLabel, "LastPriceLineStyleLabel");
            this.LastPriceLineStyleLabel.Name = "LastPriceLineStyleLabel";
            // 
            // LastPriceLineColorPanel
            // 
            resources.ApplyResources(this.LastPriceLineColorPanel, "LastPriceLineColorPanel");
            this.LastPriceLineColorPanel.Controls.Add(this.LastPriceLineColorPicker, 0, 0);
            this.LastPriceLineColorPanel.Name = "LastPriceLineColorPanel";
            // 
            // LastPriceLineColorPicker
            // 
            this.LastPriceLineColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.LastPriceLineColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.LastPriceLineColorPicker, "LastPriceLineColorPicker");
            this.LastPriceLineColorPicker.Image = (System.Drawing.Image)resources.GetObject("LastPriceLineColorPicker.Image");
            this.LastPriceLineColorPicker.Name = "LastPriceLineColorPicker";
            this.LastPriceLineColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.LastPriceLineColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LastPriceLineCheck
            // 
            // 
            // 
            // 
            this.LastPriceLineCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SettingsTable.SetColumnSpan(this.LastPriceLineCheck, 2);
            resources.ApplyResources(this.LastPriceLineCheck, "LastPriceLineCheck");
            this.LastPriceLineCheck.Name = "LastPriceLineCheck";
            this.LastPriceLineCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LastPriceLineWidthInput
            // 
            this.LastPriceLineWidthInput.AllowEmptyState = false;
            // 
            // 
            // 
            this.LastPriceLineWidthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.LastPriceLineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LastPriceLineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.SettingsTable.SetColumnSpan(this.LastPriceLineWidthInput, 2);
            resources.ApplyResources(this.LastPriceLineWidthInput, "LastPriceLineWidthInput");
            this.LastPriceLineWidthInput.MinValue = 1;
            this.LastPriceLineWidthInput.Name = "LastPriceLineWidthInput";
            this.LastPriceLineWidthInput.ShowUpDown = true;
            this.LastPriceLineWidthInput.Value = 1;
            // 
            // LastPriceLineStyleCombo
            // 
            this.SettingsTable.SetColumnSpan(this.LastPriceLineStyleCombo, 2);
            this.LastPriceLineStyleCombo.DisplayMember = "Text";
            resources.ApplyResources(this.LastPriceLineStyleCombo, "LastPriceLineStyleCombo");
            this.LastPriceLineStyleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.LastPriceLineStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LastPriceLineStyleCombo.FormattingEnabled = true;
            this.LastPriceLineStyleCombo.Name = "LastPriceLineStyleCombo";
            this.LastPriceLineStyleCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // LastPriceLineColorLabel
            // 
            this.SettingsTable.SetColumnSpan(this.LastPriceLineColorLabel, 3);
            resources.ApplyResources(this.LastPriceLineColorLabel, "LastPriceLineColorLabel");
            this.LastPriceLineColorLabel.Name = "LastPriceLineColorLabel";
            // 
            // OptionsPanel
            // 
            this.OptionsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.OptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.OptionsPanel.Controls.Add(this.PresetsTable);
            this.OptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.OptionsPanel, "OptionsPanel");
            this.OptionsPanel.Name = "OptionsPanel";
            this.OptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.OptionsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.OptionsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.OptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.OptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.OptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.OptionsPanel.Style.GradientAngle = 90;
            // 
            // PresetsTable
            // 
            resources.ApplyResources(this.PresetsTable, "PresetsTable");
            this.PresetsTable.Controls.Add(this.Preset1Button, 0, 0);
            this.PresetsTable.Controls.Add(this.Preset2Button, 1, 0);
            this.PresetsTable.Controls.Add(this.Preset3Button, 2, 0);
            this.PresetsTable.Controls.Add(this.Preset4Button, 0, 1);
            this.PresetsTable.Controls.Add(this.ApplyButton, 1, 1);
            this.PresetsTable.Controls.Add(this.ClosePresetsButton, 2, 1);
            this.PresetsTable.Name = "PresetsTable";
            // 
            // Preset1Button
            // 
            this.Preset1Button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Preset1Button, "Preset1Button");
            this.Preset1Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Preset1Button.Name = "Preset1Button";
            this.Preset1Button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Preset2Button
            // 
            this.Preset2Button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Preset2Button, "Preset2Button");
            this.Preset2Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Preset2Button.Name = "Preset2Button";
            this.Preset2Button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Preset3Button
            // 
            this.Preset3Button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Preset3Button, "Preset3Button");
            this.Preset3Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Preset3Button.Name = "Preset3Button";
            this.Preset3Button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Preset4Button
            // 
            this.Preset4Button.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Preset4Button, "Preset4Button");
            this.Preset4Button.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.Preset4Button.Name = "Preset4Button";
            this.Preset4Button.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ApplyButton
            // 
            this.ApplyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ClosePresetsButton
            // 
            this.ClosePresetsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ClosePresetsButton, "ClosePresetsButton");
            this.ClosePresetsButton.Image = (System.Drawing.Image)resources.GetObject("ClosePresetsButton.Image");
            this.ClosePresetsButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.ClosePresetsButton.Name = "ClosePresetsButton";
            this.ClosePresetsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FootprintStyleSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OptionsPanel);
            this.Controls.Add(this.SettingsPanel);
            this.Name = "FootprintStyleSettingsForm";
            this.SettingsPanel.ResumeLayout(false);
            this.SettingsTable.ResumeLayout(false);
            this.SettingsTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.TickGroupingInput).EndInit();
            this.LastPriceLineColorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.LastPriceLineWidthInput).EndInit();
            this.OptionsPanel.ResumeLayout(false);
            this.PresetsTable.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx SettingsPanel;
        private System.Windows.Forms.TableLayoutPanel SettingsTable;
        private System.Windows.Forms.Label LeftHeaderLabel;
        private System.Windows.Forms.Label RightHeaderLabel;
        private System.Windows.Forms.Label LeftDisplayItemLabel;
        private System.Windows.Forms.Label LeftDrawingStyleLabel;
        private System.Windows.Forms.Label LeftColorLabel;
        private System.Windows.Forms.Label RightDisplayItemLabel;
        private System.Windows.Forms.Label RightDrawingStyleLabel;
        private System.Windows.Forms.Label RightColorLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx DisplayItemsCombo;
        private DevComponents.DotNetBar.Controls.ComboBoxEx DrawingStyleCombo;
        private DevComponents.DotNetBar.ColorPickerButton LeftColorPicker;
        private DevComponents.DotNetBar.Controls.ComboBoxEx RightDrawingStyleCombo;
        private DevComponents.DotNetBar.ColorPickerButton RightColorPicker;
        private DevComponents.Editors.IntegerInput TickGroupingInput;
        private DevComponents.DotNetBar.Controls.Line MiddleSeparator;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Label LeftTotalLabel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx TotalCandleItemsCombo;
        private DevComponents.DotNetBar.Controls.Line TopSeparator;
        private DevComponents.DotNetBar.Controls.Line HeaderSeparator;
        private DevComponents.DotNetBar.Controls.Line BottomSeparator;
        private DevComponents.DotNetBar.Controls.ComboBoxEx RightTotalCandleItemsCombo;
        private System.Windows.Forms.Label LastPriceLineLabel;
        private System.Windows.Forms.Label LastPriceLineWidthLabel;
        private System.Windows.Forms.Label LastPriceLineStyleLabel;
        private beeUI.beeTableLayoutPanel LastPriceLineColorPanel;
        private DevComponents.DotNetBar.ColorPickerButton LastPriceLineColorPicker;
        private DevComponents.DotNetBar.Controls.CheckBoxX LastPriceLineCheck;
        private DevComponents.Editors.IntegerInput LastPriceLineWidthInput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx LastPriceLineStyleCombo;
        private System.Windows.Forms.Label LastPriceLineColorLabel;
        private beeUI.beeTableLayoutPanel PresetsTable;
        private DevComponents.DotNetBar.ButtonX Preset1Button;
        private DevComponents.DotNetBar.ButtonX Preset2Button;
        private DevComponents.DotNetBar.ButtonX Preset3Button;
        private DevComponents.DotNetBar.ButtonX Preset4Button;
        private DevComponents.DotNetBar.ButtonX ClosePresetsButton;
    }
}
