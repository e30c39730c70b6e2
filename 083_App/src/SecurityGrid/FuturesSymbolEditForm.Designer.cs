using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;

namespace SecurityGrid
{
    internal sealed partial class FuturesSymbolEditForm : MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private PanelEx panelContainer;
        private beeTableLayoutPanel tableLayoutPanelFields;
        private Label lblTitle;
        private Label lblIBSymbol;
        private Label lblIBExchange;
        private Label lblIBPrimaryExchange;
        private Label lblIBMultiplier;
        private Label lblIBTradingClass;
        private Label lblBrokerCosts;
        private TextBoxX txtIBSymbol;
        private TextBoxX txtIBExchange;
        private TextBoxX txtIBPrimaryExchange;
        private beeDoubleInput nudIBMultiplier;
        private TextBoxX txtIBTradingClass;
        private ComboBoxEx cbxMarkets;
        private ButtonX btnSave;
        private ButtonX btnCancel;
        private ButtonX btnFuturesChain;
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FuturesSymbolEditForm));
            this.panelContainer = new PanelEx();
            this.tableLayoutPanelFields = new beeTableLayoutPanel();
            this.lblTitle = new Label();
            this.lblIBSymbol = new Label();
            this.lblIBExchange = new Label();
            this.lblIBPrimaryExchange = new Label();
            this.lblIBMultiplier = new Label();
            this.lblIBTradingClass = new Label();
            this.lblBrokerCosts = new Label();
            this.txtIBSymbol = new TextBoxX();
            this.txtIBExchange = new TextBoxX();
            this.txtIBPrimaryExchange = new TextBoxX();
            this.nudIBMultiplier = new beeDoubleInput();
            this.txtIBTradingClass = new TextBoxX();
            this.cbxMarkets = new ComboBoxEx();
            this.btnSave = new ButtonX();
            this.btnCancel = new ButtonX();
            this.btnFuturesChain = new ButtonX();
            this.panelContainer.SuspendLayout();
            this.tableLayoutPanelFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIBMultiplier)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.CanvasColor = System.Drawing.Color.Empty;
            this.panelContainer.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelContainer.Controls.Add(this.tableLayoutPanelFields);
            this.panelContainer.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelContainer, "panelContainer");
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Style.Alignment = StringAlignment.Center;
            this.panelContainer.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelContainer.Style.Border = eBorderType.SingleLine;
            this.panelContainer.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelContainer.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelContainer.Style.GradientAngle = 90;
            // 
            // tableLayoutPanelFields
            // 
            resources.ApplyResources(this.tableLayoutPanelFields, "tableLayoutPanelFields");
            this.tableLayoutPanelFields.Controls.Add(this.lblTitle, 1, 1);
            this.tableLayoutPanelFields.Controls.Add(this.lblIBSymbol, 1, 2);
            this.tableLayoutPanelFields.Controls.Add(this.lblIBExchange, 1, 3);
            this.tableLayoutPanelFields.Controls.Add(this.lblIBPrimaryExchange, 1, 4);
            this.tableLayoutPanelFields.Controls.Add(this.lblIBMultiplier, 1, 5);
            this.tableLayoutPanelFields.Controls.Add(this.lblIBTradingClass, 1, 6);
            this.tableLayoutPanelFields.Controls.Add(this.lblBrokerCosts, 1, 7);
            this.tableLayoutPanelFields.Controls.Add(this.txtIBSymbol, 3, 2);
            this.tableLayoutPanelFields.Controls.Add(this.txtIBExchange, 3, 3);
            this.tableLayoutPanelFields.Controls.Add(this.txtIBPrimaryExchange, 3, 4);
            this.tableLayoutPanelFields.Controls.Add(this.nudIBMultiplier, 3, 5);
            this.tableLayoutPanelFields.Controls.Add(this.txtIBTradingClass, 3, 6);
            this.tableLayoutPanelFields.Controls.Add(this.cbxMarkets, 3, 7);
            this.tableLayoutPanelFields.Controls.Add(this.btnSave, 3, 9);
            this.tableLayoutPanelFields.Controls.Add(this.btnCancel, 4, 9);
            this.tableLayoutPanelFields.Controls.Add(this.btnFuturesChain, 1, 9);
            this.tableLayoutPanelFields.Name = "tableLayoutPanelFields";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblTitle, 4);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblIBSymbol
            // 
            resources.ApplyResources(this.lblIBSymbol, "lblIBSymbol");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblIBSymbol, 2);
            this.lblIBSymbol.Name = "lblIBSymbol";
            // 
            // lblIBExchange
            // 
            resources.ApplyResources(this.lblIBExchange, "lblIBExchange");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblIBExchange, 2);
            this.lblIBExchange.Name = "lblIBExchange";
            // 
            // lblIBPrimaryExchange
            // 
            resources.ApplyResources(this.lblIBPrimaryExchange, "lblIBPrimaryExchange");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblIBPrimaryExchange, 2);
            this.lblIBPrimaryExchange.Name = "lblIBPrimaryExchange";
            // 
            // lblIBMultiplier
            // 
            resources.ApplyResources(this.lblIBMultiplier, "lblIBMultiplier");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblIBMultiplier, 2);
            this.lblIBMultiplier.Name = "lblIBMultiplier";
            // 
            // lblIBTradingClass
            // 
            resources.ApplyResources(this.lblIBTradingClass, "lblIBTradingClass");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblIBTradingClass, 2);
            this.lblIBTradingClass.Name = "lblIBTradingClass";
            // 
            // lblBrokerCosts
            // 
            resources.ApplyResources(this.lblBrokerCosts, "lblBrokerCosts");
            this.tableLayoutPanelFields.SetColumnSpan(this.lblBrokerCosts, 2);
            this.lblBrokerCosts.Name = "lblBrokerCosts";
            // 
            // txtIBSymbol
            // 
            this.txtIBSymbol.Border.Class = "TextBoxBorder";
            this.txtIBSymbol.Border.CornerType = eCornerType.Square;
            this.txtIBSymbol.CharacterCasing = CharacterCasing.Upper;
            this.tableLayoutPanelFields.SetColumnSpan(this.txtIBSymbol, 2);
            resources.ApplyResources(this.txtIBSymbol, "txtIBSymbol");
            this.txtIBSymbol.Name = "txtIBSymbol";
            this.txtIBSymbol.PreventEnterBeep = true;
            // 
            // txtIBExchange
            // 
            this.txtIBExchange.Border.Class = "TextBoxBorder";
            this.txtIBExchange.Border.CornerType = eCornerType.Square;
            this.txtIBExchange.CharacterCasing = CharacterCasing.Upper;
            this.tableLayoutPanelFields.SetColumnSpan(this.txtIBExchange, 2);
            resources.ApplyResources(this.txtIBExchange, "txtIBExchange");
            this.txtIBExchange.Name = "txtIBExchange";
            this.txtIBExchange.PreventEnterBeep = true;
            // 
            // txtIBPrimaryExchange
            // 
            this.txtIBPrimaryExchange.Border.Class = "TextBoxBorder";
            this.txtIBPrimaryExchange.Border.CornerType = eCornerType.Square;
            this.txtIBPrimaryExchange.CharacterCasing = CharacterCasing.Upper;
            this.tableLayoutPanelFields.SetColumnSpan(this.txtIBPrimaryExchange, 2);
            resources.ApplyResources(this.txtIBPrimaryExchange, "txtIBPrimaryExchange");
            this.txtIBPrimaryExchange.Name = "txtIBPrimaryExchange";
            this.txtIBPrimaryExchange.PreventEnterBeep = true;
            // 
            // nudIBMultiplier
            // 
            this.nudIBMultiplier.AllowDecimals = true;
            this.nudIBMultiplier.AllowNegative = false;
            this.nudIBMultiplier.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nudIBMultiplier.BackgroundStyle.CornerType = eCornerType.Square;
            this.nudIBMultiplier.ButtonFreeText.Shortcut = eShortcut.F2;
            this.tableLayoutPanelFields.SetColumnSpan(this.nudIBMultiplier, 2);
            this.nudIBMultiplier.DisplayFormat = "#0.##############";
            resources.ApplyResources(this.nudIBMultiplier, "nudIBMultiplier");
            this.nudIBMultiplier.Increment = 1D;
            this.nudIBMultiplier.Name = "nudIBMultiplier";
            this.nudIBMultiplier.ShowUpDown = true;
            this.nudIBMultiplier.ValueChangedTrigger = eTriggerType.Immediate;
            // 
            // txtIBTradingClass
            // 
            this.txtIBTradingClass.Border.Class = "TextBoxBorder";
            this.txtIBTradingClass.Border.CornerType = eCornerType.Square;
            this.txtIBTradingClass.CharacterCasing = CharacterCasing.Upper;
            this.tableLayoutPanelFields.SetColumnSpan(this.txtIBTradingClass, 2);
            resources.ApplyResources(this.txtIBTradingClass, "txtIBTradingClass");
            this.txtIBTradingClass.Name = "txtIBTradingClass";
            this.txtIBTradingClass.PreventEnterBeep = true;
            // 
            // cbxMarkets
            // 
            this.tableLayoutPanelFields.SetColumnSpan(this.cbxMarkets, 2);
            this.cbxMarkets.DisplayMember = "Text";
            resources.ApplyResources(this.cbxMarkets, "cbxMarkets");
            this.cbxMarkets.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbxMarkets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxMarkets.FormattingEnabled = true;
            this.cbxMarkets.Name = "cbxMarkets";
            this.cbxMarkets.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnSave
            // 
            this.btnSave.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnFuturesChain
            // 
            this.btnFuturesChain.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnFuturesChain, "btnFuturesChain");
            this.btnFuturesChain.Name = "btnFuturesChain";
            this.btnFuturesChain.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnFuturesChain.Click += new System.EventHandler(this.btnFuturesChain_Click);
            // 
            // FuturesSymbolEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizardCommissioni";
            this.panelContainer.ResumeLayout(false);
            this.tableLayoutPanelFields.ResumeLayout(false);
            this.tableLayoutPanelFields.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudIBMultiplier)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
