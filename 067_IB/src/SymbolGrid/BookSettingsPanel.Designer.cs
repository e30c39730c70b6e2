using System.Windows.Forms;
using beeUI;

namespace SymbolGrid
{
	internal sealed partial class BookSettingsPanel : System.Windows.Forms.UserControl
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookSettingsPanel));
			this.controls.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.controls.layoutTable = new beeUI.beeTableLayoutPanel();
			this.controls.symbolLabel = new System.Windows.Forms.Label();
			this.applyButton = new DevComponents.DotNetBar.ButtonX();
			this.controls.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.strikeLabel = new System.Windows.Forms.Label();
			this.controls.securityTypeLabel = new System.Windows.Forms.Label();
			this.statusLabel = new System.Windows.Forms.Label();
			this.ExpiryLabel = new System.Windows.Forms.Label();
			this.ExchangeLabel = new System.Windows.Forms.Label();
			this.multiplierLabel = new System.Windows.Forms.Label();
			this.tickLabel = new System.Windows.Forms.Label();
			this.contractLabel = new System.Windows.Forms.Label();
			this.StrikeLabel = new System.Windows.Forms.Label();
			this.RightLabel = new System.Windows.Forms.Label();
			this.MultiplierLabel = new System.Windows.Forms.Label();
			this.primaryExchangeLabel = new System.Windows.Forms.Label();
			this.controls.lotSizeLabel = new System.Windows.Forms.Label();
			this.symbolTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.exchangeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.tradingClassTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();

			this.controls.securityTypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.categoryItem = new DevComponents.Editors.ComboItem();
			this.optionItem = new DevComponents.Editors.ComboItem();
			this.controls.securityItem1 = new DevComponents.Editors.ComboItem();
			this.controls.securityItem2 = new DevComponents.Editors.ComboItem();
			this.controls.securityItem3 = new DevComponents.Editors.ComboItem();
			this.futureItem = new DevComponents.Editors.ComboItem();
			this.forexItem = new DevComponents.Editors.ComboItem();
			this.indexItem = new DevComponents.Editors.ComboItem();
			this.warrantItem = new DevComponents.Editors.ComboItem();
			this.controls.rightCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.bondItem = new DevComponents.Editors.ComboItem();
			this.callItem = new DevComponents.Editors.ComboItem();
			this.putItem = new DevComponents.Editors.ComboItem();
			this.multiplierInput = new beeUI.beeDoubleInput();
			this.lotSizeInput2 = new beeUI.beeDoubleInput();
			this.lotSizeInput = new beeUI.beeDoubleInput();
			this.currencyTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.localSymbolTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.expiryTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.strikeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.statusCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.controls.primaryExchangeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();

			this.idLabel = new System.Windows.Forms.Label();
			this.contractIdTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.controls.mainPanel.SuspendLayout();
			this.controls.layoutTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.multiplierInput).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lotSizeInput2).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.lotSizeInput).BeginInit();
			this.SuspendLayout();

			this.controls.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.controls.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.controls.mainPanel.Controls.Add(this.controls.layoutTable);
			this.controls.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.controls.mainPanel, "PanelEx1");
			this.controls.mainPanel.Name = "PanelEx1";
			this.controls.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.controls.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.controls.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.controls.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.controls.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.controls.mainPanel.Style.GradientAngle = 90;

			this.controls.layoutTable.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.controls.layoutTable, "TableLayoutPanel1");
			this.controls.layoutTable.Controls.Add(this.controls.symbolLabel, 0, 1);
			this.controls.layoutTable.Controls.Add(this.applyButton, 6, 10);
			this.controls.layoutTable.Controls.Add(this.controls.cancelButton, 7, 10);
			this.controls.layoutTable.Controls.Add(this.strikeLabel, 0, 7);
			this.controls.layoutTable.Controls.Add(this.controls.securityTypeLabel, 4, 1);
			this.controls.layoutTable.Controls.Add(this.statusLabel, 4, 5);
			this.controls.layoutTable.Controls.Add(this.ExpiryLabel, 4, 6);
			this.controls.layoutTable.Controls.Add(this.ExchangeLabel, 0, 2);
			this.controls.layoutTable.Controls.Add(this.multiplierLabel, 0, 6);
			this.controls.layoutTable.Controls.Add(this.tickLabel, 4, 4);
			this.controls.layoutTable.Controls.Add(this.contractLabel, 0, 5);
			this.controls.layoutTable.Controls.Add(this.StrikeLabel, 4, 2);
			this.controls.layoutTable.Controls.Add(this.RightLabel, 0, 3);
			this.controls.layoutTable.Controls.Add(this.MultiplierLabel, 4, 3);
			this.controls.layoutTable.Controls.Add(this.primaryExchangeLabel, 4, 7);
			this.controls.layoutTable.Controls.Add(this.controls.lotSizeLabel, 0, 4);
			this.controls.layoutTable.Controls.Add(this.symbolTextBox, 1, 1);
			this.controls.layoutTable.Controls.Add(this.controls.exchangeTextBox, 1, 2);
			this.controls.layoutTable.Controls.Add(this.controls.tradingClassTextBox, 1, 3);
			this.controls.layoutTable.Controls.Add(this.controls.securityTypeCombo, 5, 1);
			this.controls.layoutTable.Controls.Add(this.controls.rightCombo, 5, 2);
			this.controls.layoutTable.Controls.Add(this.multiplierInput, 5, 3);
			this.controls.layoutTable.Controls.Add(this.lotSizeInput2, 1, 4);
			this.controls.layoutTable.Controls.Add(this.lotSizeInput, 5, 4);
			this.controls.layoutTable.Controls.Add(this.currencyTextBox, 1, 5);
			this.controls.layoutTable.Controls.Add(this.controls.localSymbolTextBox, 1, 6);
			this.controls.layoutTable.Controls.Add(this.controls.expiryTextBox, 5, 6);
			this.controls.layoutTable.Controls.Add(this.controls.strikeTextBox, 1, 7);
			this.controls.layoutTable.Controls.Add(this.controls.statusCombo, 5, 5);
			this.controls.layoutTable.Controls.Add(this.controls.primaryExchangeCombo, 5, 7);
			this.controls.layoutTable.Controls.Add(this.idLabel, 0, 8);
			this.controls.layoutTable.Controls.Add(this.contractIdTextBox, 1, 8);
			this.controls.layoutTable.Name = "TableLayoutPanel1";

			resources.ApplyResources(this.controls.symbolLabel, "Label78");
			this.controls.symbolLabel.Name = "Label78";

			this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.applyButton, "OK_Button");
			this.applyButton.Name = "OK_Button";
			this.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.controls.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.controls.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.controls.cancelButton, "Cancel_Button");
			this.controls.cancelButton.Name = "Cancel_Button";
			this.controls.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			resources.ApplyResources(this.strikeLabel, "Label11");
			this.strikeLabel.Name = "Label11";

			resources.ApplyResources(this.controls.securityTypeLabel, "Label10");
			this.controls.securityTypeLabel.Name = "Label10";

			resources.ApplyResources(this.statusLabel, "Label2");
			this.statusLabel.Name = "Label2";

			resources.ApplyResources(this.ExpiryLabel, "Label3");
			this.ExpiryLabel.Name = "Label3";

			resources.ApplyResources(this.ExchangeLabel, "Label1");
			this.ExchangeLabel.Name = "Label1";

			resources.ApplyResources(this.multiplierLabel, "Label12");
			this.multiplierLabel.Name = "Label12";

			resources.ApplyResources(this.tickLabel, "Label4");
			this.tickLabel.Name = "Label4";

			resources.ApplyResources(this.contractLabel, "Label6");
			this.contractLabel.Name = "Label6";

			resources.ApplyResources(this.StrikeLabel, "Label5");
			this.StrikeLabel.Name = "Label5";

			resources.ApplyResources(this.RightLabel, "Label7");
			this.RightLabel.Name = "Label7";

			resources.ApplyResources(this.MultiplierLabel, "Label10");
			this.MultiplierLabel.Name = "Label10";

			resources.ApplyResources(this.primaryExchangeLabel, "Label13");
			this.primaryExchangeLabel.Name = "Label13";

			resources.ApplyResources(this.controls.lotSizeLabel, "Label17");
			this.controls.lotSizeLabel.Name = "Label17";

			this.symbolTextBox.Border.Class = "TextBoxBorder";
			this.symbolTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.symbolTextBox, 3);
			resources.ApplyResources(this.symbolTextBox, "LBKeysName");
			this.symbolTextBox.Name = "LBKeysName";
			this.symbolTextBox.PreventEnterBeep = true;

			this.controls.exchangeTextBox.Border.Class = "TextBoxBorder";
			this.controls.exchangeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.controls.exchangeTextBox, 3);
			resources.ApplyResources(this.controls.exchangeTextBox, "DateTimeFrom");
			this.controls.exchangeTextBox.Name = "DateTimeFrom";
			this.controls.exchangeTextBox.PreventEnterBeep = true;

			this.controls.tradingClassTextBox.Border.Class = "TextBoxBorder";
			this.controls.tradingClassTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.controls.tradingClassTextBox, 3);
			resources.ApplyResources(this.controls.tradingClassTextBox, "DateTimeTo");
			this.controls.tradingClassTextBox.Name = "DateTimeTo";
			this.controls.tradingClassTextBox.PreventEnterBeep = true;

			this.controls.layoutTable.SetColumnSpan(this.controls.securityTypeCombo, 3);
			this.controls.securityTypeCombo.DisplayMember = "Text";
			resources.ApplyResources(this.controls.securityTypeCombo, "cmxBarType");
			this.controls.securityTypeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controls.securityTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controls.securityTypeCombo.FormattingEnabled = true;
			this.controls.securityTypeCombo.Items.AddRange(new object[] {
				this.categoryItem,
				this.optionItem,
				this.controls.securityItem1,
				this.controls.securityItem2,
				this.controls.securityItem3,
				this.futureItem,
				this.forexItem,
				this.indexItem,
				this.warrantItem});
			this.controls.securityTypeCombo.Name = "cmxBarType";
			this.controls.securityTypeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			resources.ApplyResources(this.categoryItem, "categoryItem");
			resources.ApplyResources(this.optionItem, "optionItem");
			resources.ApplyResources(this.controls.securityItem1, "securityItem1");
			resources.ApplyResources(this.controls.securityItem2, "securityItem2");
			resources.ApplyResources(this.controls.securityItem3, "securityItem3");
			resources.ApplyResources(this.futureItem, "futureItem");
			resources.ApplyResources(this.forexItem, "forexItem");
			resources.ApplyResources(this.indexItem, "indexItem");
			resources.ApplyResources(this.warrantItem, "warrantItem");

			this.controls.layoutTable.SetColumnSpan(this.controls.rightCombo, 3);
			this.controls.rightCombo.DisplayMember = "Text";
			resources.ApplyResources(this.controls.rightCombo, "cmxBarSize");
			this.controls.rightCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controls.rightCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controls.rightCombo.FormattingEnabled = true;
			this.controls.rightCombo.Items.AddRange(new object[] {
				this.bondItem,
				this.callItem,
				this.putItem});
			this.controls.rightCombo.Name = "cmxBarSize";
			this.controls.rightCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			resources.ApplyResources(this.bondItem, "bondItem");
			resources.ApplyResources(this.callItem, "callItem");
			resources.ApplyResources(this.putItem, "putItem");

			this.multiplierInput.AutoSetDisplayFormat = true;
			this.multiplierInput.AutoSetIncrement = false;
			this.multiplierInput.BackgroundStyle.Class = "DoubleInputBorder";
			this.multiplierInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.multiplierInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.layoutTable.SetColumnSpan(this.multiplierInput, 3);
			this.multiplierInput.DisplayFormat = "0.####";
			resources.ApplyResources(this.multiplierInput, "DDSDaily");
			this.multiplierInput.Increment = 1.0d;
			this.multiplierInput.Name = "DDSDaily";
			this.multiplierInput.ShowUpDown = true;
			this.multiplierInput.Value = 1.0d;
			this.multiplierInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

			this.lotSizeInput2.AutoSetDisplayFormat = true;
			this.lotSizeInput2.AutoSetIncrement = false;
			this.lotSizeInput2.BackgroundStyle.Class = "DoubleInputBorder";
			this.lotSizeInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lotSizeInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.layoutTable.SetColumnSpan(this.lotSizeInput2, 3);
			this.lotSizeInput2.DisplayFormat = "0.####";
			resources.ApplyResources(this.lotSizeInput2, "TMSSMoveBockNum");
			this.lotSizeInput2.Increment = 1.0d;
			this.lotSizeInput2.Name = "TMSSMoveBockNum";
			this.lotSizeInput2.ShowUpDown = true;
			this.lotSizeInput2.Value = 1.0d;
			this.lotSizeInput2.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

			this.lotSizeInput.AutoSetDisplayFormat = true;
			this.lotSizeInput.AutoSetIncrement = false;
			this.lotSizeInput.BackgroundStyle.Class = "DoubleInputBorder";
			this.lotSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lotSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.layoutTable.SetColumnSpan(this.lotSizeInput, 3);
			this.lotSizeInput.DisplayFormat = "0.####";
			resources.ApplyResources(this.lotSizeInput, "TMSSMoveHoursNum");
			this.lotSizeInput.Increment = 1.0d;
			this.lotSizeInput.Name = "TMSSMoveHoursNum";
			this.lotSizeInput.ShowUpDown = true;
			this.lotSizeInput.Value = 1.0d;
			this.lotSizeInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;

			this.currencyTextBox.Border.Class = "DisabledButtons";
			this.currencyTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.currencyTextBox, 3);
			resources.ApplyResources(this.currencyTextBox, "OpenDialog");
			this.currencyTextBox.Name = "OpenDialog";
			this.currencyTextBox.PreventEnterBeep = true;

			this.controls.localSymbolTextBox.Border.Class = "TextBoxBorder";
			this.controls.localSymbolTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.controls.localSymbolTextBox, 3);
			resources.ApplyResources(this.controls.localSymbolTextBox, "txtfPath");
			this.controls.localSymbolTextBox.Name = "txtfPath";
			this.controls.localSymbolTextBox.PreventEnterBeep = true;

			this.controls.expiryTextBox.Border.Class = "TextBoxBorder";
			this.controls.expiryTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.controls.expiryTextBox, 3);
			resources.ApplyResources(this.controls.expiryTextBox, "txtSheetName");
			this.controls.expiryTextBox.Name = "txtSheetName";
			this.controls.expiryTextBox.PreventEnterBeep = true;

			this.controls.strikeTextBox.Border.Class = "TextBoxBorder";
			this.controls.strikeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.controls.strikeTextBox, 3);
			resources.ApplyResources(this.controls.strikeTextBox, "txtTableName");
			this.controls.strikeTextBox.Name = "txtTableName";
			this.controls.strikeTextBox.PreventEnterBeep = true;

			this.controls.layoutTable.SetColumnSpan(this.controls.statusCombo, 3);
			this.controls.statusCombo.DisplayMember = "Text";
			resources.ApplyResources(this.controls.statusCombo, "cmxErrors");
			this.controls.statusCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controls.statusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controls.statusCombo.FormattingEnabled = true;
			this.controls.statusCombo.Name = "cmxErrors";
			this.controls.statusCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			this.controls.layoutTable.SetColumnSpan(this.controls.primaryExchangeCombo, 3);
			this.controls.primaryExchangeCombo.DisplayMember = "Text";
			resources.ApplyResources(this.controls.primaryExchangeCombo, "cmxMethod");
			this.controls.primaryExchangeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.controls.primaryExchangeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.controls.primaryExchangeCombo.FormattingEnabled = true;
			this.controls.primaryExchangeCombo.Name = "cmxMethod";
			this.controls.primaryExchangeCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

			resources.ApplyResources(this.idLabel, "Label16");
			this.idLabel.Name = "Label16";

			this.contractIdTextBox.Border.Class = "TextBoxBorder";
			this.contractIdTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.layoutTable.SetColumnSpan(this.contractIdTextBox, 3);
			resources.ApplyResources(this.contractIdTextBox, "LoadFromPerNumberTd");
			this.contractIdTextBox.Name = "LoadFromPerNumberTd";
			this.contractIdTextBox.PreventEnterBeep = true;
			this.contractIdTextBox.ReadOnly = true;

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.controls.mainPanel);
			this.Name = "frmEditHistoricalData";
			this.controls.mainPanel.ResumeLayout(false);
			this.controls.layoutTable.ResumeLayout(false);
			this.controls.layoutTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.multiplierInput).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lotSizeInput2).EndInit();
			((System.ComponentModel.ISupportInitialize)this.lotSizeInput).EndInit();
			this.ResumeLayout(false);
		}
	}
}
