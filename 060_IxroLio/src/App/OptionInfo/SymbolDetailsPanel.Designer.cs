namespace App.OptionInfo
{
    internal sealed partial class SymbolDetailsPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblSecurityType;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblTradingClass;
        private System.Windows.Forms.Label lblExchange;
        private System.Windows.Forms.Label lblPrimaryExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDataFeed;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX txtInfo;
        private DevComponents.DotNetBar.Controls.TextBoxX txtLocalSymbol;
        private DevComponents.DotNetBar.Controls.TextBoxX txtExchange;
        private DevComponents.DotNetBar.Controls.TextBoxX txtPrimaryExchange;
        private DevComponents.DotNetBar.PanelEx panel;
        private MarketSessionHelper.ControlHolder holder = new MarketSessionHelper.ControlHolder();

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolDetailsPanel));
            this.holder.Ⴅ = new beeUI.beeTableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.holder.Ⴐ = new System.Windows.Forms.Label();
            this.holder.Ⴀ = new System.Windows.Forms.Label();
            this.lblSecurityType = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.holder.Ⴄ = new System.Windows.Forms.Label();
            this.holder.Ⴃ = new System.Windows.Forms.Label();
            this.holder.Ⴍ = new System.Windows.Forms.Label();
            this.lblTradingClass = new System.Windows.Forms.Label();
            this.lblExchange = new System.Windows.Forms.Label();
            this.lblPrimaryExchange = new System.Windows.Forms.Label();
            this.holder.Ⴓ = new System.Windows.Forms.Label();
            this.holder.Ⴈ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtDataFeed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.holder.Ⴗ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtInfo = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.holder.Ⴜ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.holder.ႰႥ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtLocalSymbol = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.holder.ႰႰ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtPrimaryExchange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.holder.ႰႠ = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.holder.Ⴅ.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // holder.Ⴅ
            // 
            this.holder.Ⴅ.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.holder.Ⴅ, "Ⴅ");
            this.holder.Ⴅ.Controls.Add(this.lblName, 1, 1);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴐ, 1, 2);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴀ, 1, 3);
            this.holder.Ⴅ.Controls.Add(this.lblSecurityType, 1, 4);
            this.holder.Ⴅ.Controls.Add(this.lblInfo, 1, 5);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴄ, 1, 6);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴃ, 1, 7);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴍ, 1, 8);
            this.holder.Ⴅ.Controls.Add(this.lblTradingClass, 1, 9);
            this.holder.Ⴅ.Controls.Add(this.lblExchange, 1, 10);
            this.holder.Ⴅ.Controls.Add(this.lblPrimaryExchange, 1, 11);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴓ, 1, 12);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴈ, 3, 1);
            this.holder.Ⴅ.Controls.Add(this.txtDataFeed, 3, 2);
            this.holder.Ⴅ.Controls.Add(this.txtSymbol, 3, 3);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴗ, 3, 4);
            this.holder.Ⴅ.Controls.Add(this.txtInfo, 3, 5);
            this.holder.Ⴅ.Controls.Add(this.holder.Ⴜ, 3, 6);
            this.holder.Ⴅ.Controls.Add(this.holder.ႰႥ, 3, 7);
            this.holder.Ⴅ.Controls.Add(this.txtLocalSymbol, 3, 8);
            this.holder.Ⴅ.Controls.Add(this.holder.ႰႰ, 3, 9);
            this.holder.Ⴅ.Controls.Add(this.txtExchange, 3, 10);
            this.holder.Ⴅ.Controls.Add(this.txtPrimaryExchange, 3, 11);
            this.holder.Ⴅ.Controls.Add(this.holder.ႰႠ, 3, 12);
            this.holder.Ⴅ.Name = "Ⴅ";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "Ⴈ");
            this.lblName.Name = "Ⴈ";
            // 
            // holder.Ⴐ
            // 
            resources.ApplyResources(this.holder.Ⴐ, "ႰႭ.Ⴐ");
            this.holder.Ⴐ.Name = "ႰႭ.Ⴐ";
            // 
            // holder.Ⴀ
            // 
            resources.ApplyResources(this.holder.Ⴀ, "ႰႭ.Ⴀ");
            this.holder.Ⴀ.Name = "ႰႭ.Ⴀ";
            // 
            // lblSecurityType
            // 
            resources.ApplyResources(this.lblSecurityType, "Ⴗ");
            this.lblSecurityType.Name = "Ⴗ";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "Ⴍ");
            this.lblInfo.Name = "Ⴍ";
            // 
            // holder.Ⴄ
            // 
            resources.ApplyResources(this.holder.Ⴄ, "ႰႭ.Ⴄ");
            this.holder.Ⴄ.Name = "ႰႭ.Ⴄ";
            // 
            // holder.Ⴃ
            // 
            resources.ApplyResources(this.holder.Ⴃ, "ႰႭ.Ⴃ");
            this.holder.Ⴃ.Name = "ႰႭ.Ⴃ";
            // 
            // holder.Ⴍ
            // 
            resources.ApplyResources(this.holder.Ⴍ, "ႰႭ.Ⴍ");
            this.holder.Ⴍ.Name = "ႰႭ.Ⴍ";
            // 
            // lblTradingClass
            // 
            resources.ApplyResources(this.lblTradingClass, "ႤႰ");
            this.lblTradingClass.Name = "ႤႰ";
            // 
            // lblExchange
            // 
            resources.ApplyResources(this.lblExchange, "ႤႤ");
            this.lblExchange.Name = "ႤႤ";
            // 
            // lblPrimaryExchange
            // 
            resources.ApplyResources(this.lblPrimaryExchange, "ႤႨ");
            this.lblPrimaryExchange.Name = "ႤႨ";
            // 
            // holder.Ⴓ
            // 
            resources.ApplyResources(this.holder.Ⴓ, "ႰႭ.Ⴓ");
            this.holder.Ⴓ.Name = "ႰႭ.Ⴓ";
            // 
            // holder.Ⴈ
            // 
            // 
            // 
            // 
            this.holder.Ⴈ.Border.Class = "TextBoxBorder";
            this.holder.Ⴈ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.holder.Ⴈ, "ႰႭ.Ⴈ");
            this.holder.Ⴈ.Name = "ႰႭ.Ⴈ";
            this.holder.Ⴈ.PreventEnterBeep = true;
            this.holder.Ⴈ.ReadOnly = true;
            // 
            // txtDataFeed
            // 
            // 
            // 
            // 
            this.txtDataFeed.Border.Class = "TextBoxBorder";
            this.txtDataFeed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtDataFeed, "ႤႷ");
            this.txtDataFeed.Name = "ႤႷ";
            this.txtDataFeed.PreventEnterBeep = true;
            this.txtDataFeed.ReadOnly = true;
            // 
            // txtSymbol
            // 
            // 
            // 
            // 
            this.txtSymbol.Border.Class = "TextBoxBorder";
            this.txtSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtSymbol, "ႤႭ");
            this.txtSymbol.Name = "ႤႭ";
            this.txtSymbol.PreventEnterBeep = true;
            this.txtSymbol.ReadOnly = true;
            // 
            // holder.Ⴗ
            // 
            // 
            // 
            // 
            this.holder.Ⴗ.Border.Class = "TextBoxBorder";
            this.holder.Ⴗ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.holder.Ⴗ, "ႰႭ.Ⴗ");
            this.holder.Ⴗ.Name = "ႰႭ.Ⴗ";
            this.holder.Ⴗ.PreventEnterBeep = true;
            this.holder.Ⴗ.ReadOnly = true;
            // 
            // txtInfo
            // 
            // 
            // 
            // 
            this.txtInfo.Border.Class = "TextBoxBorder";
            this.txtInfo.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtInfo, "ႤႥ");
            this.txtInfo.Name = "ႤႥ";
            this.txtInfo.PreventEnterBeep = true;
            this.txtInfo.ReadOnly = true;
            // 
            // holder.Ⴜ
            // 
            // 
            // 
            // 
            this.holder.Ⴜ.Border.Class = "TextBoxBorder";
            this.holder.Ⴜ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.holder.Ⴜ, "ႰႭ.Ⴜ");
            this.holder.Ⴜ.Name = "ႰႭ.Ⴜ";
            this.holder.Ⴜ.PreventEnterBeep = true;
            this.holder.Ⴜ.ReadOnly = true;
            // 
            // holder.ႰႥ
            // 
            // 
            // 
            // 
            this.holder.ႰႥ.Border.Class = "TextBoxBorder";
            this.holder.ႰႥ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.holder.ႰႥ, "ႰႭ.ႰႥ");
            this.holder.ႰႥ.Name = "ႰႭ.ႰႥ";
            this.holder.ႰႥ.PreventEnterBeep = true;
            this.holder.ႰႥ.ReadOnly = true;
            // 
            // txtLocalSymbol
            // 
            // 
            // 
            // 
            this.txtLocalSymbol.Border.Class = "TextBoxBorder";
            this.txtLocalSymbol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtLocalSymbol, "ႨႤ");
            this.txtLocalSymbol.Name = "ႨႤ";
            this.txtLocalSymbol.PreventEnterBeep = true;
            this.txtLocalSymbol.ReadOnly = true;
            // 
            // holder.ႰႰ
            // 
            // 
            // 
            // 
            this.holder.ႰႰ.Border.Class = "TextBoxBorder";
            this.holder.ႰႰ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.holder.ႰႰ, "ႰႭ.ႰႰ");
            this.holder.ႰႰ.Name = "ႰႭ.ႰႰ";
            this.holder.ႰႰ.PreventEnterBeep = true;
            this.holder.ႰႰ.ReadOnly = true;
            // 
            // txtExchange
            // 
            // 
            // 
            // 
            this.txtExchange.Border.Class = "TextBoxBorder";
            this.txtExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtExchange, "ႨႠ");
            this.txtExchange.Name = "ႨႠ";
            this.txtExchange.PreventEnterBeep = true;
            this.txtExchange.ReadOnly = true;
            // 
            // txtPrimaryExchange
            // 
            // 
            // 
            // 
            this.txtPrimaryExchange.Border.Class = "TextBoxBorder";
            this.txtPrimaryExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtPrimaryExchange, "ႨႣ");
            this.txtPrimaryExchange.Name = "ႨႣ";
            this.txtPrimaryExchange.PreventEnterBeep = true;
            this.txtPrimaryExchange.ReadOnly = true;
            // 
            // holder.ႰႠ
            // 
            // 
            // 
            // 
            this.holder.ႰႠ.Border.Class = "TextBoxBorder";
            this.holder.ႰႠ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.holder.ႰႠ, "ႰႭ.ႰႠ");
            this.holder.ႰႠ.Name = "ႰႭ.ႰႠ";
            this.holder.ႰႠ.PreventEnterBeep = true;
            this.holder.ႰႠ.ReadOnly = true;
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.Color.Empty;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.holder.Ⴅ);
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panel, "ႨႭ");
            this.panel.Name = "ႨႭ";
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.BackColor2.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart =
                DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // SymbolDetailsPanel
            // 
            resources.ApplyResources(this, "ႤႰႠ");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.Name = "ႤႰႠ";
            this.holder.Ⴅ.ResumeLayout(false);
            this.holder.Ⴅ.PerformLayout();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
