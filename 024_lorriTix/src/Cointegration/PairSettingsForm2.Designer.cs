namespace Cointegration
{
    partial class PairSettingsForm2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PairSettingsForm2));
            this.tableLayoutMain = new beeUI.beeTableLayoutPanel();
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.labelFirstSymbol = new System.Windows.Forms.Label();
            this.labelSecondSymbol = new System.Windows.Forms.Label();
            this.panelFirstColor = new System.Windows.Forms.Panel();
            this.panelSecondColor = new System.Windows.Forms.Panel();
            this.groupPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelPosition = new DevComponents.DotNetBar.PanelEx();
            this.tablePosition = new beeUI.beeTableLayoutPanel();
            this.labelPosition = new System.Windows.Forms.Label();
            this.comboPosition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItemFlat = new DevComponents.Editors.ComboItem();
            this.comboItemLong = new DevComponents.Editors.ComboItem();
            this.comboItemShort = new DevComponents.Editors.ComboItem();
            this.groupLevels = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelLevels = new DevComponents.DotNetBar.PanelEx();
            this.tableLevels = new beeUI.beeTableLayoutPanel();
            this.labelBuyLevel = new System.Windows.Forms.Label();
            this.labelSellLevel = new System.Windows.Forms.Label();
            this.labelFlatLevel = new System.Windows.Forms.Label();
            this.labelFirstMarket = new System.Windows.Forms.Label();
            this.labelSecondPrice = new System.Windows.Forms.Label();
            this.labelFirstPrice = new System.Windows.Forms.Label();
            this.labelSecondMarket = new System.Windows.Forms.Label();
            this.inputBuyLevel = new DevComponents.Editors.DoubleInput();
            this.inputSellLevel = new DevComponents.Editors.DoubleInput();
            this.inputFlatLevel = new DevComponents.Editors.DoubleInput();
            this.groupRebalance = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelRebalance = new DevComponents.DotNetBar.PanelEx();
            this.tableRebalance = new beeUI.beeTableLayoutPanel();
            this.labelRebalance = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.labelRebalanceNote = new System.Windows.Forms.Label();
            this.inputRebalancePercent = new DevComponents.Editors.DoubleInput();
            this.groupEmail = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panelEmail = new DevComponents.DotNetBar.PanelEx();
            this.tableEmail = new beeUI.beeTableLayoutPanel();
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelEmailAddress = new System.Windows.Forms.Label();
            this.checkBoxEmail = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.tableLayoutMain.SuspendLayout();
            this.groupPosition.SuspendLayout();
            this.panelPosition.SuspendLayout();
            this.tablePosition.SuspendLayout();
            this.groupLevels.SuspendLayout();
            this.panelLevels.SuspendLayout();
            this.tableLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputBuyLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputSellLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputFlatLevel)).BeginInit();
            this.groupRebalance.SuspendLayout();
            this.panelRebalance.SuspendLayout();
            this.tableRebalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputRebalancePercent)).BeginInit();
            this.groupEmail.SuspendLayout();
            this.panelEmail.SuspendLayout();
            this.tableEmail.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // tableLayoutMain
            this.tableLayoutMain.BackColor = MarketOrderGridView.GetDefaultColor(467, 'Ǽ');
            resources.ApplyResources(this.tableLayoutMain, "dd.Ⴈ");
            this.tableLayoutMain.Controls.Add(this.buttonOk, 3, 7);
            this.tableLayoutMain.Controls.Add(this.buttonCancel, 4, 7);
            this.tableLayoutMain.Controls.Add(this.labelFirstSymbol, 2, 1);
            this.tableLayoutMain.Controls.Add(this.labelSecondSymbol, 2, 2);
            this.tableLayoutMain.Controls.Add(this.panelFirstColor, 1, 1);
            this.tableLayoutMain.Controls.Add(this.panelSecondColor, 1, 2);
            this.tableLayoutMain.Controls.Add(this.groupPosition, 1, 3);
            this.tableLayoutMain.Controls.Add(this.groupLevels, 1, 4);
            this.tableLayoutMain.Controls.Add(this.groupRebalance, 1, 5);
            this.tableLayoutMain.Controls.Add(this.groupEmail, 1, 6);
            this.tableLayoutMain.Name = "dd.Ⴈ";
            // buttonOk
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOk, "dd.Ⴐ");
            this.buttonOk.Name = "dd.Ⴐ";
            this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.buttonOk.Click += new System.EventHandler(this.OnOkClick);
            // buttonCancel
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "Ⴈ");
            this.buttonCancel.Name = "Ⴈ";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // labelFirstSymbol
            resources.ApplyResources(this.labelFirstSymbol, "Ⴀ");
            this.tableLayoutMain.SetColumnSpan(this.labelFirstSymbol, 3);
            this.labelFirstSymbol.Name = "Ⴀ";
            // labelSecondSymbol
            resources.ApplyResources(this.labelSecondSymbol, "Ⴄ");
            this.tableLayoutMain.SetColumnSpan(this.labelSecondSymbol, 3);
            this.labelSecondSymbol.Name = "Ⴄ";
            // panelFirstColor
            this.styleManagerAmbient.SetEnableAmbientSettings(this.panelFirstColor, (DevComponents.DotNetBar.eAmbientSettings)5);
            resources.ApplyResources(this.panelFirstColor, "dd.Ⴗ");
            this.panelFirstColor.Name = "dd.Ⴗ";
            // panelSecondColor
            this.styleManagerAmbient.SetEnableAmbientSettings(this.panelSecondColor, (DevComponents.DotNetBar.eAmbientSettings)5);
            resources.ApplyResources(this.panelSecondColor, "ႳႤ");
            this.panelSecondColor.Name = "ႳႤ";
            // groupPosition
            this.groupPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.tableLayoutMain.SetColumnSpan(this.groupPosition, 4);
            this.groupPosition.Controls.Add(this.panelPosition);
            resources.ApplyResources(this.groupPosition, "ႰႤ");
            this.groupPosition.Name = "ႰႤ";
            this.groupPosition.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPosition.Style.BackColorGradientAngle = 90;
            this.groupPosition.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPosition.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPosition.Style.BorderBottomWidth = 1;
            this.groupPosition.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPosition.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPosition.Style.BorderLeftWidth = 1;
            this.groupPosition.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPosition.Style.BorderRightWidth = 1;
            this.groupPosition.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPosition.Style.BorderTopWidth = 1;
            this.groupPosition.Style.CornerDiameter = 4;
            this.groupPosition.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPosition.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPosition.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPosition.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPosition.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPosition.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // panelPosition
            this.panelPosition.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelPosition.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.panelPosition.Controls.Add(this.tablePosition);
            this.panelPosition.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelPosition, "dd.ႰႨ");
            this.panelPosition.Name = "dd.ႰႨ";
            this.panelPosition.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPosition.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPosition.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPosition.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPosition.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPosition.Style.GradientAngle = 90;
            // tablePosition
            resources.ApplyResources(this.tablePosition, "dd.Ⴃ");
            this.tablePosition.Controls.Add(this.labelPosition, 1, 1);
            this.tablePosition.Controls.Add(this.comboPosition, 2, 1);
            this.tablePosition.Name = "dd.Ⴃ";
            // labelPosition
            resources.ApplyResources(this.labelPosition, "ႰႰ");
            this.labelPosition.Name = "ႰႰ";
            // comboPosition
            this.comboPosition.DisplayMember = "Text";
            resources.ApplyResources(this.comboPosition, "dd.ႰႤ");
            this.comboPosition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPosition.FormattingEnabled = true;
            this.comboPosition.Items.AddRange(new object[] {
            this.comboItemFlat,
            this.comboItemLong,
            this.comboItemShort});
            this.comboPosition.Name = "dd.ႰႤ";
            this.comboPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // comboItemFlat
            resources.ApplyResources(this.comboItemFlat, "ႣႷ");
            // comboItemLong
            resources.ApplyResources(this.comboItemLong, "ႣႳ");
            // comboItemShort
            resources.ApplyResources(this.comboItemShort, "dd.ႰႠ");
            // groupLevels
            this.groupLevels.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.tableLayoutMain.SetColumnSpan(this.groupLevels, 4);
            this.groupLevels.Controls.Add(this.panelLevels);
            resources.ApplyResources(this.groupLevels, "dd.ႰႭ");
            this.groupLevels.Name = "dd.ႰႭ";
            this.groupLevels.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupLevels.Style.BackColorGradientAngle = 90;
            this.groupLevels.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupLevels.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupLevels.Style.BorderBottomWidth = 1;
            this.groupLevels.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupLevels.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupLevels.Style.BorderLeftWidth = 1;
            this.groupLevels.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupLevels.Style.BorderRightWidth = 1;
            this.groupLevels.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupLevels.Style.BorderTopWidth = 1;
            this.groupLevels.Style.CornerDiameter = 4;
            this.groupLevels.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupLevels.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupLevels.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupLevels.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupLevels.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupLevels.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // panelLevels
            this.panelLevels.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelLevels.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.panelLevels.Controls.Add(this.tableLevels);
            this.panelLevels.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelLevels, "ႣႨ");
            this.panelLevels.Name = "ႣႨ";
            this.panelLevels.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLevels.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelLevels.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelLevels.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelLevels.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLevels.Style.GradientAngle = 90;
            // tableLevels
            resources.ApplyResources(this.tableLevels, "Ⴍ");
            this.tableLevels.Controls.Add(this.labelBuyLevel, 1, 1);
            this.tableLevels.Controls.Add(this.labelSellLevel, 1, 4);
            this.tableLevels.Controls.Add(this.labelFlatLevel, 1, 7);
            this.tableLevels.Controls.Add(this.labelFirstMarket, 1, 2);
            this.tableLevels.Controls.Add(this.labelSecondPrice, 1, 3);
            this.tableLevels.Controls.Add(this.labelFirstPrice, 1, 5);
            this.tableLevels.Controls.Add(this.labelSecondMarket, 1, 6);
            this.tableLevels.Controls.Add(this.inputBuyLevel, 2, 1);
            this.tableLevels.Controls.Add(this.inputSellLevel, 2, 4);
            this.tableLevels.Controls.Add(this.inputFlatLevel, 2, 7);
            this.tableLevels.Name = "Ⴍ";
            // labelBuyLevel
            resources.ApplyResources(this.labelBuyLevel, "Ⴅ");
            this.labelBuyLevel.Name = "Ⴅ";
            // labelSellLevel
            resources.ApplyResources(this.labelSellLevel, "Ⴜ");
            this.labelSellLevel.Name = "Ⴜ";
            // labelFlatLevel
            resources.ApplyResources(this.labelFlatLevel, "dd.Ⴄ");
            this.labelFlatLevel.Name = "dd.Ⴄ";
            // labelFirstMarket
            resources.ApplyResources(this.labelFirstMarket, "ႳႳ");
            this.tableLevels.SetColumnSpan(this.labelFirstMarket, 2);
            this.labelFirstMarket.Name = "ႳႳ";
            // labelSecondPrice
            resources.ApplyResources(this.labelSecondPrice, "dd.Ⴀ");
            this.tableLevels.SetColumnSpan(this.labelSecondPrice, 2);
            this.labelSecondPrice.Name = "dd.Ⴀ";
            // labelFirstPrice
            resources.ApplyResources(this.labelFirstPrice, "dd.Ⴍ");
            this.tableLevels.SetColumnSpan(this.labelFirstPrice, 2);
            this.labelFirstPrice.Name = "dd.Ⴍ";
            // labelSecondMarket
            resources.ApplyResources(this.labelSecondMarket, "ႳႨ");
            this.tableLevels.SetColumnSpan(this.labelSecondMarket, 2);
            this.labelSecondMarket.Name = "ႳႨ";
            // inputBuyLevel
            this.inputBuyLevel.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputBuyLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputBuyLevel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputBuyLevel.DisplayFormat = lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(2, '¾', 1877232311);
            resources.ApplyResources(this.inputBuyLevel, "ႣႠ");
            this.inputBuyLevel.Increment = 0.1D;
            this.inputBuyLevel.MaxValue = 10D;
            this.inputBuyLevel.MinValue = -10D;
            this.inputBuyLevel.Name = "ႣႠ";
            this.inputBuyLevel.ShowUpDown = true;
            this.inputBuyLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnDecimalKeyPress);
            // inputSellLevel
            this.inputSellLevel.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputSellLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputSellLevel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputSellLevel.DisplayFormat = lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(2, 'l', 1877232311);
            resources.ApplyResources(this.inputSellLevel, "dd.ႰႷ");
            this.inputSellLevel.Increment = 0.1D;
            this.inputSellLevel.MaxValue = 10D;
            this.inputSellLevel.MinValue = -10D;
            this.inputSellLevel.Name = "dd.ႰႷ";
            this.inputSellLevel.ShowUpDown = true;
            this.inputSellLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnDecimalKeyPress);
            // inputFlatLevel
            this.inputFlatLevel.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputFlatLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputFlatLevel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputFlatLevel.DisplayFormat = lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(4, 'Ä', 1877232305);
            resources.ApplyResources(this.inputFlatLevel, "ႣႭ");
            this.inputFlatLevel.Increment = 0.1D;
            this.inputFlatLevel.MaxValue = 10D;
            this.inputFlatLevel.MinValue = -10D;
            this.inputFlatLevel.Name = "ႣႭ";
            this.inputFlatLevel.ShowUpDown = true;
            this.inputFlatLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnDecimalKeyPress);
            // groupRebalance
            this.groupRebalance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.tableLayoutMain.SetColumnSpan(this.groupRebalance, 4);
            this.groupRebalance.Controls.Add(this.panelRebalance);
            resources.ApplyResources(this.groupRebalance, "ႨႷ");
            this.groupRebalance.Name = "ႨႷ";
            this.groupRebalance.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupRebalance.Style.BackColorGradientAngle = 90;
            this.groupRebalance.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupRebalance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderBottomWidth = 1;
            this.groupRebalance.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupRebalance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderLeftWidth = 1;
            this.groupRebalance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderRightWidth = 1;
            this.groupRebalance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderTopWidth = 1;
            this.groupRebalance.Style.CornerDiameter = 4;
            this.groupRebalance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupRebalance.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupRebalance.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupRebalance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupRebalance.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupRebalance.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // panelRebalance
            this.panelRebalance.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelRebalance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.panelRebalance.Controls.Add(this.tableRebalance);
            this.panelRebalance.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelRebalance, "dd.ႰႣ");
            this.panelRebalance.Name = "dd.ႰႣ";
            this.panelRebalance.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelRebalance.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelRebalance.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelRebalance.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelRebalance.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelRebalance.Style.GradientAngle = 90;
            // tableRebalance
            resources.ApplyResources(this.tableRebalance, "dd.Ⴅ");
            this.tableRebalance.Controls.Add(this.labelRebalance, 1, 1);
            this.tableRebalance.Controls.Add(this.labelPercent, 3, 1);
            this.tableRebalance.Controls.Add(this.labelRebalanceNote, 1, 2);
            this.tableRebalance.Controls.Add(this.inputRebalancePercent, 2, 1);
            this.tableRebalance.Name = "dd.Ⴅ";
            // labelRebalance
            resources.ApplyResources(this.labelRebalance, "ႳႥ");
            this.labelRebalance.Name = "ႳႥ";
            // labelPercent
            resources.ApplyResources(this.labelPercent, "ႳႼ");
            this.labelPercent.Name = "ႳႼ";
            // labelRebalanceNote
            resources.ApplyResources(this.labelRebalanceNote, "dd.Ⴓ");
            this.tableRebalance.SetColumnSpan(this.labelRebalanceNote, 2);
            this.labelRebalanceNote.Name = "dd.Ⴓ";
            // inputRebalancePercent
            this.inputRebalancePercent.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputRebalancePercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputRebalancePercent.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputRebalancePercent.DisplayFormat = lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ(8, '{', 1877232684);
            resources.ApplyResources(this.inputRebalancePercent, "dd.ႰႥ");
            this.inputRebalancePercent.Increment = 1D;
            this.inputRebalancePercent.MaxValue = 100D;
            this.inputRebalancePercent.MinValue = 0D;
            this.inputRebalancePercent.Name = "dd.ႰႥ";
            this.inputRebalancePercent.ShowUpDown = true;
            this.inputRebalancePercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnDecimalKeyPress);
            // groupEmail
            this.groupEmail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.tableLayoutMain.SetColumnSpan(this.groupEmail, 4);
            this.groupEmail.Controls.Add(this.panelEmail);
            resources.ApplyResources(this.groupEmail, "ႨႰ");
            this.groupEmail.Name = "ႨႰ";
            this.groupEmail.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupEmail.Style.BackColorGradientAngle = 90;
            this.groupEmail.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupEmail.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderBottomWidth = 1;
            this.groupEmail.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupEmail.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderLeftWidth = 1;
            this.groupEmail.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderRightWidth = 1;
            this.groupEmail.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderTopWidth = 1;
            this.groupEmail.Style.CornerDiameter = 4;
            this.groupEmail.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupEmail.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupEmail.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupEmail.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupEmail.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupEmail.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // panelEmail
            this.panelEmail.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEmail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.panelEmail.Controls.Add(this.tableEmail);
            this.panelEmail.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEmail, "ႨႣ");
            this.panelEmail.Name = "ႨႣ";
            this.panelEmail.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEmail.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEmail.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEmail.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEmail.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEmail.Style.GradientAngle = 90;
            // tableEmail
            this.tableEmail.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableEmail, "dd.Ⴜ");
            this.tableEmail.Controls.Add(this.labelEmail, 1, 1);
            this.tableEmail.Controls.Add(this.labelEmailAddress, 0, 2);
            this.tableEmail.Controls.Add(this.checkBoxEmail, 2, 1);
            this.tableEmail.Name = "dd.Ⴜ";
            // labelEmail
            resources.ApplyResources(this.labelEmail, "ႰႨ");
            this.labelEmail.Name = "ႰႨ";
            // labelEmailAddress
            resources.ApplyResources(this.labelEmailAddress, "ႰႠ");
            this.tableEmail.SetColumnSpan(this.labelEmailAddress, 4);
            this.labelEmailAddress.Name = "ႰႠ";
            // checkBoxEmail
            this.checkBoxEmail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxEmail, "dd.ႰႳ");
            this.checkBoxEmail.Name = "dd.ႰႳ";
            this.checkBoxEmail.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            // panelMain
            this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
            this.panelMain.Controls.Add(this.tableLayoutMain);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelMain, "dd.ႰႰ");
            this.panelMain.Name = "dd.ႰႰ";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // PairSettingsForm2
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpreadViewStrategyControlPanel";
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            this.groupPosition.ResumeLayout(false);
            this.panelPosition.ResumeLayout(false);
            this.tablePosition.ResumeLayout(false);
            this.tablePosition.PerformLayout();
            this.groupLevels.ResumeLayout(false);
            this.panelLevels.ResumeLayout(false);
            this.tableLevels.ResumeLayout(false);
            this.tableLevels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputBuyLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputSellLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputFlatLevel)).EndInit();
            this.groupRebalance.ResumeLayout(false);
            this.panelRebalance.ResumeLayout(false);
            this.tableRebalance.ResumeLayout(false);
            this.tableRebalance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputRebalancePercent)).EndInit();
            this.groupEmail.ResumeLayout(false);
            this.panelEmail.ResumeLayout(false);
            this.tableEmail.ResumeLayout(false);
            this.tableEmail.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeTableLayoutPanel tableLayoutMain;
        private DevComponents.DotNetBar.ButtonX buttonOk;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private System.Windows.Forms.Label labelFirstSymbol;
        private System.Windows.Forms.Label labelSecondSymbol;
        private System.Windows.Forms.Panel panelFirstColor;
        private System.Windows.Forms.Panel panelSecondColor;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPosition;
        private DevComponents.DotNetBar.PanelEx panelPosition;
        private beeUI.beeTableLayoutPanel tablePosition;
        private System.Windows.Forms.Label labelPosition;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboPosition;
        private DevComponents.Editors.ComboItem comboItemFlat;
        private DevComponents.Editors.ComboItem comboItemLong;
        private DevComponents.Editors.ComboItem comboItemShort;
        private DevComponents.DotNetBar.Controls.GroupPanel groupLevels;
        private DevComponents.DotNetBar.PanelEx panelLevels;
        private beeUI.beeTableLayoutPanel tableLevels;
        private System.Windows.Forms.Label labelBuyLevel;
        private System.Windows.Forms.Label labelSellLevel;
        private System.Windows.Forms.Label labelFlatLevel;
        private System.Windows.Forms.Label labelFirstMarket;
        private System.Windows.Forms.Label labelSecondPrice;
        private System.Windows.Forms.Label labelFirstPrice;
        private System.Windows.Forms.Label labelSecondMarket;
        private DevComponents.Editors.DoubleInput inputBuyLevel;
        private DevComponents.Editors.DoubleInput inputSellLevel;
        private DevComponents.Editors.DoubleInput inputFlatLevel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupRebalance;
        private DevComponents.DotNetBar.PanelEx panelRebalance;
        private beeUI.beeTableLayoutPanel tableRebalance;
        private System.Windows.Forms.Label labelRebalance;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Label labelRebalanceNote;
        private DevComponents.Editors.DoubleInput inputRebalancePercent;
        private DevComponents.DotNetBar.Controls.GroupPanel groupEmail;
        private DevComponents.DotNetBar.PanelEx panelEmail;
        private beeUI.beeTableLayoutPanel tableEmail;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.Label labelEmailAddress;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEmail;
        private DevComponents.DotNetBar.PanelEx panelMain;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
    }
}
