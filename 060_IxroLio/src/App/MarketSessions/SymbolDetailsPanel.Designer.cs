using DevComponents.DotNetBar.Controls;

namespace App.MarketSessions
{
    internal sealed class SymbolDetailsPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDataFeed;
        private System.Windows.Forms.Label lblSecurityType;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.Label lblExpiry;
        private System.Windows.Forms.Label lblLocalSymbol;
        private System.Windows.Forms.Label lblTradingClass;
        private System.Windows.Forms.Label lblPrimaryExchange;
        private System.Windows.Forms.Label lblCurrency;
        private TextBoxX txtName;
        private TextBoxX txtDataFeed;
        private TextBoxX txtSecurityType;
        private TextBoxX txtInfo;
        private TextBoxX txtId;
        private TextBoxX txtTradingClass;
        private TextBoxX txtPrimaryExchange;
        private TextBoxX txtCurrency;
        internal static byte[] lookupBytes;

        // Methods
        private FuturesTermStructureControl.ControlHolder sharedControls = new FuturesTermStructureControl.ControlHolder();
        public SymbolDetailsPanel()
        {
            this.InitializeComponent();
        }

        public void BindSymbolSelection(DataFeed.SymbolSelection d)
        {
            if (d == null)
            {
                return;
            }
            this.txtName.Text = calneVo.Extensions.TrimExt(IxroLio.UI.SerializationSupport.ႥႼ<DataFeed.SymbolSelection>(d, 729, 744));
            this.txtDataFeed.Text = calneVo.Extensions.TrimExt(d.DataFeed);
            this.sharedControls.PriceTextBox.Text = calneVo.Extensions.TrimExt(d.Symbol);
            this.txtSecurityType.Text = calneVo.Extensions.TrimExt(d.SecurityType);
            this.txtInfo.Text = calneVo.Extensions.TrimExt(IxroLio.UI.Forms.Securities.frmSelectOptions.ႰႥ<DataFeed.SymbolSelection>(d, '\u033A', 844));
            this.txtId.Text = calneVo.Extensions.TrimExt(IxroLio.UI.Resources.frmCustomFilterStrikes.ႳႼ<DataFeed.SymbolSelection>(d, 336, 334));
            if (d.Expiry != System.DateTime.MinValue && d.Expiry != System.DateTime.MaxValue && d.Expiry.Year != 1970)
            {
                this.sharedControls.QuantityTextBox.Text = d.Expiry.ToString(MemberResolver.ႥႠ(8, typeof(IxroLio.UI.Forms.Chain.frmCustomFilterStrikes.ႳႤႰ), 1284321188));
            }
            else
            {
                this.sharedControls.QuantityTextBox.Text = calneVo.Extensions.TrimExt(d.strExpiry);
            }
            this.sharedControls.TickTextBox.Text = calneVo.Extensions.TrimExt(d.LocalSymbol);
            this.txtTradingClass.Text = calneVo.Extensions.TrimExt(d.TradingClass);
            this.sharedControls.RatioTextBox.Text = calneVo.Extensions.TrimExt(d.Exchange);
            this.txtPrimaryExchange.Text = calneVo.Extensions.TrimExt(d.PrimaryExchange);
            if (string.IsNullOrEmpty(d.CurrencySymbol))
            {
                this.txtCurrency.Text = calneVo.Extensions.TrimExt(d.CurrencyCode);
            }
            else
            {
                this.txtCurrency.Text = string.Format(IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574576017, 6, 4L), calneVo.Extensions.TrimExt(d.CurrencyCode), calneVo.Extensions.TrimExt(d.CurrencySymbol));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolDetailsPanel));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDataFeed = new System.Windows.Forms.Label();
            this.sharedControls.NameLabel = new System.Windows.Forms.Label();
            this.lblSecurityType = new System.Windows.Forms.Label();
            this.sharedControls.TitleLabel = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.lblExpiry = new System.Windows.Forms.Label();
            this.lblLocalSymbol = new System.Windows.Forms.Label();
            this.lblTradingClass = new System.Windows.Forms.Label();
            this.sharedControls.CaptionLabel = new System.Windows.Forms.Label();
            this.lblPrimaryExchange = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.txtName = new TextBoxX();
            this.txtDataFeed = new TextBoxX();
            this.sharedControls.PriceTextBox = new TextBoxX();
            this.txtSecurityType = new TextBoxX();
            this.txtInfo = new TextBoxX();
            this.txtId = new TextBoxX();
            this.sharedControls.QuantityTextBox = new TextBoxX();
            this.sharedControls.TickTextBox = new TextBoxX();
            this.txtTradingClass = new TextBoxX();
            this.sharedControls.RatioTextBox = new TextBoxX();
            this.txtPrimaryExchange = new TextBoxX();
            this.txtCurrency = new TextBoxX();
            this.sharedControls.ChartPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            this.sharedControls.ChartPanel.SuspendLayout();
            this.SuspendLayout();
            IxroLio.UI.Resources.FrmAnalysisOutputSetup.ႭႭ<System.Windows.Forms.Control>(this.tableLayoutPanel, BrokerAccountsPanel.GetStatusColor(1020, 980), 826, 768);
            resources.ApplyResources(this.tableLayoutPanel, MemberResolver.ႥႠ(1, typeof(IxroLio.UI.Resources.frmSelectOptions), 1284320918));
            this.tableLayoutPanel.Controls.Add(this.lblName, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblDataFeed, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.NameLabel, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblSecurityType, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.TitleLabel, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.lblId, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.lblExpiry, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.lblLocalSymbol, 1, 8);
            this.tableLayoutPanel.Controls.Add(this.lblTradingClass, 1, 9);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.CaptionLabel, 1, 10);
            this.tableLayoutPanel.Controls.Add(this.lblPrimaryExchange, 1, 11);
            this.tableLayoutPanel.Controls.Add(this.lblCurrency, 1, 12);
            this.tableLayoutPanel.Controls.Add(this.txtName, 3, 1);
            this.tableLayoutPanel.Controls.Add(this.txtDataFeed, 3, 2);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.PriceTextBox, 3, 3);
            this.tableLayoutPanel.Controls.Add(this.txtSecurityType, 3, 4);
            this.tableLayoutPanel.Controls.Add(this.txtInfo, 3, 5);
            this.tableLayoutPanel.Controls.Add(this.txtId, 3, 6);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.QuantityTextBox, 3, 7);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.TickTextBox, 3, 8);
            this.tableLayoutPanel.Controls.Add(this.txtTradingClass, 3, 9);
            this.tableLayoutPanel.Controls.Add(this.sharedControls.RatioTextBox, 3, 10);
            this.tableLayoutPanel.Controls.Add(this.txtPrimaryExchange, 3, 11);
            this.tableLayoutPanel.Controls.Add(this.txtCurrency, 3, 12);
            this.tableLayoutPanel.Name = MemberResolver.ႥႠ(6, typeof(IxroLio.UI.Forms.Portfolio.FrmAnalysisOutputSetup.ႳႨႳ), 1284320913);
            resources.ApplyResources(this.lblName, MarketSessionsGrid.DecodeString(1363789330, 3, 9));
            this.lblName.Name = MarketSessionsGrid.DecodeString(1363789329, 0, 15);
            resources.ApplyResources(this.lblDataFeed, MarketSessionsGrid.DecodeString(1363789314, 1, 12));
            this.lblDataFeed.Name = MarketSessionsGrid.DecodeString(1363789318, 5, 18);
            resources.ApplyResources(this.sharedControls.NameLabel, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133743, 4, 10));
            this.sharedControls.NameLabel.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133742, 5, 14);
            resources.ApplyResources(this.lblSecurityType, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768532, 3));
            this.lblSecurityType.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768535, 0);
            resources.ApplyResources(this.sharedControls.TitleLabel, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133822, 1, 11));
            this.sharedControls.TitleLabel.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133819, 4, 9);
            resources.ApplyResources(this.lblId, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(3, 1447971038, 2));
            this.lblId.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(2, 1447971039, 5);
            resources.ApplyResources(this.lblExpiry, MarketSessionsGrid.DecodeString(1363789325, 2, 21));
            this.lblExpiry.Name = MarketSessionsGrid.DecodeString(1363789325, 2, 3);
            resources.ApplyResources(this.lblLocalSymbol, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133813, 6, 15));
            this.lblLocalSymbol.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133812, 7, 12);
            resources.ApplyResources(this.lblTradingClass, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768467, 3));
            this.lblTradingClass.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768466, 2);
            resources.ApplyResources(this.sharedControls.CaptionLabel, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(7, 1447971640, 5));
            this.sharedControls.CaptionLabel.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(7, 1447971640, 5);
            resources.ApplyResources(this.lblPrimaryExchange, MarketSessionsGrid.DecodeString(1363789174, 6, 8));
            this.lblPrimaryExchange.Name = MarketSessionsGrid.DecodeString(1363789175, 7, 26);
            resources.ApplyResources(this.lblCurrency, MarketSessionsGrid.DecodeString(1363789181, 0, 26));
            this.lblCurrency.Name = MarketSessionsGrid.DecodeString(1363789180, 1, 8);
            this.txtName.Border.Class = MarketSessionsGrid.DecodeString(1363788435, 6, 27);
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574575850, 2, 14L));
            this.txtName.Name = IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574575852, 4, 15L);
            this.txtName.PreventEnterBeep = true;
            this.txtName.ReadOnly = true;
            this.txtDataFeed.Border.Class = MarketSessionsGrid.DecodeString(1363788435, 6, 19);
            this.txtDataFeed.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtDataFeed, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768179, 7));
            this.txtDataFeed.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768177, 5);
            this.txtDataFeed.PreventEnterBeep = true;
            this.txtDataFeed.ReadOnly = true;
            this.sharedControls.PriceTextBox.Border.Class = MarketSessionsGrid.DecodeString(1363788439, 2, 2);
            this.sharedControls.PriceTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sharedControls.PriceTextBox, IxroLio.UI.SerializationSupport.Ⴄ(null, 707134411, 8, 7));
            this.sharedControls.PriceTextBox.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707134402, 1, 0);
            this.sharedControls.PriceTextBox.PreventEnterBeep = true;
            this.sharedControls.PriceTextBox.ReadOnly = true;
            this.txtSecurityType.Border.Class = MarketSessionsGrid.DecodeString(1363788432, 5, 20);
            this.txtSecurityType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtSecurityType, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(6, 1447971636, 11));
            this.txtSecurityType.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(2, 1447971632, 4);
            this.txtSecurityType.PreventEnterBeep = true;
            this.txtSecurityType.ReadOnly = true;
            this.txtInfo.Border.Class = MarketSessionsGrid.DecodeString(1363788437, 0, 1);
            this.txtInfo.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtInfo, IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574575852, 1, 12L));
            this.txtInfo.Name = IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574575845, 8, 4L);
            this.txtInfo.PreventEnterBeep = true;
            this.txtInfo.ReadOnly = true;
            this.txtId.Border.Class = MarketSessionsGrid.DecodeString(1363788435, 6, 18);
            this.txtId.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtId, MarketSessionsGrid.DecodeString(1363789175, 0, 14));
            this.txtId.Name = MarketSessionsGrid.DecodeString(1363789174, 1, 1);
            this.txtId.PreventEnterBeep = true;
            this.txtId.ReadOnly = true;
            this.sharedControls.QuantityTextBox.Border.Class = MarketSessionsGrid.DecodeString(1363788445, 8, 15);
            this.sharedControls.QuantityTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sharedControls.QuantityTextBox, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768591, 7));
            this.sharedControls.QuantityTextBox.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768591, 7);
            this.sharedControls.QuantityTextBox.PreventEnterBeep = true;
            this.sharedControls.QuantityTextBox.ReadOnly = true;
            this.sharedControls.TickTextBox.Border.Class = MarketSessionsGrid.DecodeString(1363788433, 4, 28);
            this.sharedControls.TickTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sharedControls.TickTextBox, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133788, 0, 12));
            this.sharedControls.TickTextBox.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133784, 4, 3);
            this.sharedControls.TickTextBox.PreventEnterBeep = true;
            this.sharedControls.TickTextBox.ReadOnly = true;
            this.txtTradingClass.Border.Class = MarketSessionsGrid.DecodeString(1363788437, 0, 25);
            this.txtTradingClass.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtTradingClass, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(3, 1447970961, 4));
            this.txtTradingClass.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(1, 1447970963, 12);
            this.txtTradingClass.PreventEnterBeep = true;
            this.txtTradingClass.ReadOnly = true;
            this.sharedControls.RatioTextBox.Border.Class = MarketSessionsGrid.DecodeString(1363788436, 1, 12);
            this.sharedControls.RatioTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.sharedControls.RatioTextBox, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(0, 1447970953, 6));
            this.sharedControls.RatioTextBox.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(0, 1447970953, 6);
            this.sharedControls.RatioTextBox.PreventEnterBeep = true;
            this.sharedControls.RatioTextBox.ReadOnly = true;
            this.txtPrimaryExchange.Border.Class = MarketSessionsGrid.DecodeString(1363788434, 7, 8);
            this.txtPrimaryExchange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtPrimaryExchange, MemberResolver.ႥႠ(6, typeof(IxroLio.UI.Controls.ctlChainPreview.ႳႤႤ), 1284320840));
            this.txtPrimaryExchange.Name = MemberResolver.ႥႠ(8, typeof(IxroLio.UI.Forms.Securities.frmSelectOptions), 1284320838);
            this.txtPrimaryExchange.PreventEnterBeep = true;
            this.txtPrimaryExchange.ReadOnly = true;
            this.txtCurrency.Border.Class = MarketSessionsGrid.DecodeString(1363788434, 7, 7);
            this.txtCurrency.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtCurrency, MarketSessionsGrid.DecodeString(1363789437, 4, 27));
            this.txtCurrency.Name = MarketSessionsGrid.DecodeString(1363789438, 7, 29);
            this.txtCurrency.PreventEnterBeep = true;
            this.txtCurrency.ReadOnly = true;
            this.sharedControls.ChartPanel.CanvasColor = System.Drawing.Color.Empty;
            this.sharedControls.ChartPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.sharedControls.ChartPanel.Controls.Add(this.tableLayoutPanel);
            this.sharedControls.ChartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.sharedControls.ChartPanel, IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574576199, 4, 10L));
            this.sharedControls.ChartPanel.Name = IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574576193, 2, 12L);
            this.sharedControls.ChartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sharedControls.ChartPanel.Style.BackColor1.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)51;
            this.sharedControls.ChartPanel.Style.BackColor2.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)52;
            this.sharedControls.ChartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sharedControls.ChartPanel.Style.BorderColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)53;
            this.sharedControls.ChartPanel.Style.ForeColor.ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            this.sharedControls.ChartPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(1, 1447971044, 13));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.sharedControls.ChartPanel);
            this.DoubleBuffered = true;
            base.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707134750, 5, 6);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.sharedControls.ChartPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
