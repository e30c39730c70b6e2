namespace ComboEditing
{
    using System;
    using System.ComponentModel;
    using SymbolManager2.Resources.Forms;
    using DevComponents.DotNetBar;

    partial class FuturesSymbolEditor
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuturesSymbolEditor));
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.layMain = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ctlTxtIBSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ctlTxtExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ctlTxtPrimaryExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ctlValMultiplier = new beeUI.beeDoubleInput();
            this.ctlTxtTradingClass = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.cmbBrokerCosts = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.pnlMain.SuspendLayout();
            this.layMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlValMultiplier)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.Color.Empty;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlMain.Controls.Add(this.layMain);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlMain, BrokerCostForm.DecodeString(5, 11L, 1351609319));
            this.pnlMain.Name = BrokerCostForm.DecodeString(8, 15L, 1351609322);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // layMain
            // 
            resources.ApplyResources(this.layMain, FrmDataLogin.GetText(1857193361, 2, typeof(FormHelper), 5));
            this.layMain.Controls.Add(this.label1, 1, 1);
            this.layMain.Controls.Add(this.label16, 1, 2);
            this.layMain.Controls.Add(this.label15, 1, 3);
            this.layMain.Controls.Add(this.label10, 1, 4);
            this.layMain.Controls.Add(this.label8, 1, 5);
            this.layMain.Controls.Add(this.label7, 1, 6);
            this.layMain.Controls.Add(this.label5, 1, 7);
            this.layMain.Controls.Add(this.ctlTxtIBSymbol, 3, 2);
            this.layMain.Controls.Add(this.ctlTxtExchange, 3, 3);
            this.layMain.Controls.Add(this.ctlTxtPrimaryExchange, 3, 4);
            this.layMain.Controls.Add(this.ctlValMultiplier, 3, 5);
            this.layMain.Controls.Add(this.ctlTxtTradingClass, 3, 6);
            this.layMain.Controls.Add(this.cmbBrokerCosts, 3, 7);
            this.layMain.Controls.Add(this.btnOk, 3, 9);
            this.layMain.Controls.Add(this.btnCancel, 4, 9);
            this.layMain.Controls.Add(this.btnSearch, 1, 9);
            this.layMain.Name = FrmDataLogin.GetText(1857193367, 12, typeof(SymbolManager2.Resources.Forms.FormLegend), 3);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, FormText.GetText(1, 1083013670, 2));
            this.layMain.SetColumnSpan(this.label1, 4);
            this.label1.Name = FormText.GetText(1, 1083013670, 23);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, BrokerCostForm.DecodeString(1, 13L, 1351608949));
            this.layMain.SetColumnSpan(this.label16, 2);
            this.label16.Name = BrokerCostForm.DecodeString(3, 0L, 1351608951);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, EditEventGetter.GetText(7, 376851688, null));
            this.layMain.SetColumnSpan(this.label15, 2);
            this.label15.Name = EditEventGetter.GetText(5, 376851690, null);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, SymbolManager2.Properties.Resources.GetText(2042843318, null, 6));
            this.layMain.SetColumnSpan(this.label10, 2);
            this.label10.Name = SymbolManager2.Properties.Resources.GetText(2042843312, null, 0);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, FormLegend.GetText(0, 1L, null, 539264455));
            this.layMain.SetColumnSpan(this.label8, 2);
            this.label8.Name = FormLegend.GetText(7, 4L, null, 539264448);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, FrmDataLogin.GetText(1857193352, 5, typeof(SymbolSettingsForm), 0));
            this.layMain.SetColumnSpan(this.label7, 2);
            this.label7.Name = FrmDataLogin.GetText(1857193355, 10, typeof(RecordLoader.SecuritiesColumns), 3);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, FormText.GetText(1, 1083013192, 12));
            this.layMain.SetColumnSpan(this.label5, 2);
            this.label5.Name = FormText.GetText(2, 1083013195, 3);
            // 
            // ctlTxtIBSymbol
            // 
            this.ctlTxtIBSymbol.Border.Class = EditEventGetter.GetText(1, 376851698, null);
            this.ctlTxtIBSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctlTxtIBSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.layMain.SetColumnSpan(this.ctlTxtIBSymbol, 2);
            resources.ApplyResources(this.ctlTxtIBSymbol, FrmDataLogin.GetText(1857193345, 0, typeof(RecordLoader.CodeRecord), 2));
            this.ctlTxtIBSymbol.Name = FrmDataLogin.GetText(1857193348, 2, typeof(ComboCellEditor), 7);
            this.ctlTxtIBSymbol.PreventEnterBeep = true;
            // 
            // ctlTxtExchange
            // 
            this.ctlTxtExchange.Border.Class = EditEventGetter.GetText(8, 376851707, null);
            this.ctlTxtExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctlTxtExchange.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.layMain.SetColumnSpan(this.ctlTxtExchange, 2);
            resources.ApplyResources(this.ctlTxtExchange, BrokerCostForm.DecodeString(1, 12L, 1351609318));
            this.ctlTxtExchange.Name = BrokerCostForm.DecodeString(1, 12L, 1351609318);
            this.ctlTxtExchange.PreventEnterBeep = true;
            // 
            // ctlTxtPrimaryExchange
            // 
            this.ctlTxtPrimaryExchange.Border.Class = EditEventGetter.GetText(2, 376851697, null);
            this.ctlTxtPrimaryExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctlTxtPrimaryExchange.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.layMain.SetColumnSpan(this.ctlTxtPrimaryExchange, 2);
            resources.ApplyResources(this.ctlTxtPrimaryExchange, SymbolManager2.Properties.Resources.GetText(2042844627, null, 3));
            this.ctlTxtPrimaryExchange.Name = SymbolManager2.Properties.Resources.GetText(2042844631, null, 7);
            this.ctlTxtPrimaryExchange.PreventEnterBeep = true;
            // 
            // ctlValMultiplier
            // 
            ColumnMappingWizard.ApplyAutoDisplayFormat(this.ctlValMultiplier, true, 'ɛ', 565);
            FormHelper.SetInputOption(this.ctlValMultiplier, false, 382, 279);
            this.ctlValMultiplier.BackgroundStyle.Class = FormText.GetText(6, 1083013217, 16);
            this.ctlValMultiplier.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctlValMultiplier.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layMain.SetColumnSpan(this.ctlValMultiplier, 2);
            this.ctlValMultiplier.DisplayFormat = EditEventGetter.GetText(8, 376851718, null);
            resources.ApplyResources(this.ctlValMultiplier, BrokerCostForm.DecodeString(6, 9L, 1351609322));
            this.ctlValMultiplier.Increment = 1D;
            this.ctlValMultiplier.Name = BrokerCostForm.DecodeString(5, 12L, 1351609321);
            this.ctlValMultiplier.ShowUpDown = true;
            this.ctlValMultiplier.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Text;
            // 
            // ctlTxtTradingClass
            // 
            this.ctlTxtTradingClass.Border.Class = EditEventGetter.GetText(1, 376851698, null);
            this.ctlTxtTradingClass.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ctlTxtTradingClass.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.layMain.SetColumnSpan(this.ctlTxtTradingClass, 2);
            resources.ApplyResources(this.ctlTxtTradingClass, FormLegend.GetText(2, 0L, null, 539264458));
            this.ctlTxtTradingClass.Name = FormLegend.GetText(6, 7L, null, 539264462);
            this.ctlTxtTradingClass.PreventEnterBeep = true;
            // 
            // cmbBrokerCosts
            // 
            this.layMain.SetColumnSpan(this.cmbBrokerCosts, 2);
            this.cmbBrokerCosts.DisplayMember = ColumnMappingWizard.DecodeString(2, null, 1188771438);
            resources.ApplyResources(this.cmbBrokerCosts, BrokerCostForm.DecodeString(4, 9L, 1351606919));
            this.cmbBrokerCosts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBrokerCosts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBrokerCosts.FormattingEnabled = true;
            this.cmbBrokerCosts.Name = BrokerCostForm.DecodeString(8, 11L, 1351606923);
            this.cmbBrokerCosts.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, FormLegend.GetText(4, 0L, null, 539264454));
            this.btnOk.Name = FormLegend.GetText(5, 2L, null, 539264455);
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, ColumnMappingWizard.DecodeString(0, null, 1188771385));
            this.btnCancel.Name = ColumnMappingWizard.DecodeString(2, null, 1188771387);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSearch, FormLegend.GetText(7, 9L, null, 539264478));
            this.btnSearch.Name = FormLegend.GetText(5, 2L, null, 539264476);
            this.btnSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // FuturesSymbolEditor
            // 
            resources.ApplyResources(this, FormLegend.GetText(8, 0L, null, 539264711));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EditEventGetter.GetText(0, 376849408, null);
            this.pnlMain.ResumeLayout(false);
            this.layMain.ResumeLayout(false);
            this.layMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlValMultiplier)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private DevComponents.DotNetBar.Controls.TextBoxX ctlTxtIBSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX ctlTxtExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX ctlTxtPrimaryExchange;
        private beeUI.beeDoubleInput ctlValMultiplier;
        private DevComponents.DotNetBar.Controls.TextBoxX ctlTxtTradingClass;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBrokerCosts;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private PanelEx pnlMain;
        private beeUI.beeTableLayoutPanel layMain;
        private ButtonX btnCancel;
        private ButtonX btnSearch;
    }
}
