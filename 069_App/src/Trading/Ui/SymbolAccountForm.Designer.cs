namespace Trading.Ui
{
    internal sealed partial class SymbolAccountForm
    {

        protected override void Dispose(bool b)
        {
            if (b)
            {
                if (_ControlContainer.Components != null)
                {
                    _ControlContainer.Components.Dispose();
                }
            }
            base.Dispose(b);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolAccountForm));
            this.layoutMain = new beeUI.beeTableLayoutPanel();
            this._ControlContainer.OptionsPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this._ControlContainer.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this._ControlContainer.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this._ControlContainer.TitleLabel = new System.Windows.Forms.Label();
            this._ControlContainer.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._ControlContainer.TabControl = new DevComponents.DotNetBar.SuperTabControl();
            this._ControlContainer.TabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this._ControlContainer.GridHost = new SymbolGridControl();
            this.tabSymbols = new DevComponents.DotNetBar.SuperTabItem();
            this.tabSupport = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.supportLists = new OrderEntryPanel();
            this._ControlContainer.TabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx22 = new DevComponents.DotNetBar.PanelEx();
            this.layoutMain.SuspendLayout();
            this._ControlContainer.OptionsPanel.SuspendLayout();
            this._ControlContainer.ContentPanel.SuspendLayout();
            this._ControlContainer.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._ControlContainer.TabControl).BeginInit();
            this._ControlContainer.TabControl.SuspendLayout();
            this._ControlContainer.TabPanel.SuspendLayout();
            this.tabSupport.SuspendLayout();
            this.panelEx22.SuspendLayout();
            this.SuspendLayout();
            //
            //layoutMain
            //
            resources.ApplyResources(this.layoutMain, SymbolDetailsPanel.DecodeString(1063057805, 0, 10));
            this.layoutMain.Controls.Add(this._ControlContainer.OptionsPanel, 0, 0);
            this.layoutMain.Controls.Add(this._ControlContainer.TabControl, 0, 1);
            this.layoutMain.Name = SymbolDetailsPanel.DecodeString(1063057806, 3, 22);
            //
            //OptionsPanel
            //
            this._ControlContainer.OptionsPanel.CanvasColor = SymbolSelectionForm.GetColor('\u02F1', 683);
            this._ControlContainer.OptionsPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this._ControlContainer.OptionsPanel.Controls.Add(this._ControlContainer.ContentPanel);
            this._ControlContainer.OptionsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._ControlContainer.OptionsPanel, LannoVia.Properties.Resources.DecryptString(864817606, 10L, null, 6));
            this._ControlContainer.OptionsPanel.Name = LannoVia.Properties.Resources.DecryptString(864817608, 2L, null, 8);
            this._ControlContainer.OptionsPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._ControlContainer.OptionsPanel.Style.BackColorGradientAngle = 90;
            this._ControlContainer.OptionsPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._ControlContainer.OptionsPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._ControlContainer.OptionsPanel.Style.BorderBottomWidth = 1;
            this._ControlContainer.OptionsPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._ControlContainer.OptionsPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._ControlContainer.OptionsPanel.Style.BorderLeftWidth = 1;
            this._ControlContainer.OptionsPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._ControlContainer.OptionsPanel.Style.BorderRightWidth = 1;
            this._ControlContainer.OptionsPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._ControlContainer.OptionsPanel.Style.BorderTopWidth = 1;
            this._ControlContainer.OptionsPanel.Style.CornerDiameter = 4;
            this._ControlContainer.OptionsPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this._ControlContainer.OptionsPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this._ControlContainer.OptionsPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._ControlContainer.OptionsPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this._ControlContainer.OptionsPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._ControlContainer.OptionsPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            //ContentPanel
            //
            this._ControlContainer.ContentPanel.Controls.Add(this._ControlContainer.LayoutPanel);
            this._ControlContainer.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._ControlContainer.ContentPanel, SymbolDetailsPanel.DecodeString(1063057800, 1, 26));
            this._ControlContainer.ContentPanel.Name = SymbolDetailsPanel.DecodeString(1063057807, 6, 14);
            //
            //LayoutPanel
            //
            resources.ApplyResources(this._ControlContainer.LayoutPanel, OrderEntryPanel.DecodeString('\u009A', 4, 1955416457));
            this._ControlContainer.LayoutPanel.Controls.Add(this._ControlContainer.TitleLabel, 0, 1);
            this._ControlContainer.LayoutPanel.Controls.Add(this._ControlContainer.ComboBox, 1, 1);
            this._ControlContainer.LayoutPanel.Name = OrderEntryPanel.DecodeString('}', 2, 1955416463);
            //
            //TitleLabel
            //
            resources.ApplyResources(this._ControlContainer.TitleLabel, QuoteRecord.DecodeString(5, 1849356931, '\u00B6'));
            this._ControlContainer.TitleLabel.Name = QuoteRecord.DecodeString(2, 1849356932, '6');
            //
            //ComboBox
            //
            this._ControlContainer.ComboBox.DisplayMember = QuoteRecord.DecodeString(3, 1849356929, 'w');
            resources.ApplyResources(this._ControlContainer.ComboBox, LannoVia.Resources.ErrCodes.DecodeString(268000069, 4, 7, 15));
            this._ControlContainer.ComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._ControlContainer.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ControlContainer.ComboBox.FormattingEnabled = true;
            this._ControlContainer.ComboBox.Name = LannoVia.Resources.ErrCodes.DecodeString(268000068, 7, 6, 15);
            this._ControlContainer.ComboBox.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            //
            //TabControl
            //
            this._ControlContainer.TabControl.ControlBox.CloseBox.Name = QuoteRecord.DecodeString(5, 1849357034, '\u00AB');
            this._ControlContainer.TabControl.ControlBox.MenuBox.Name = QuoteRecord.DecodeString(4, 1849357035, '-');
            this._ControlContainer.TabControl.ControlBox.Name = QuoteRecord.DecodeString(3, 1849357036, '\u00F3');
            this._ControlContainer.TabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this._ControlContainer.TabControl.ControlBox.MenuBox, this._ControlContainer.TabControl.ControlBox.CloseBox });
            this._ControlContainer.TabControl.Controls.Add(this._ControlContainer.TabPanel);
            this._ControlContainer.TabControl.Controls.Add(this.tabSupport);
            resources.ApplyResources(this._ControlContainer.TabControl, OrderEntryPanel.DecodeString('\u00C5', 2, 1955416459));
            this._ControlContainer.TabControl.Name = OrderEntryPanel.DecodeString('L', 7, 1955416462);
            this._ControlContainer.TabControl.ReorderTabsEnabled = true;
            this._ControlContainer.TabControl.SelectedTabIndex = 0;
            this._ControlContainer.TabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.tabSymbols, this._ControlContainer.TabItem });
            this._ControlContainer.TabControl.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
            //
            //TabPanel
            //
            this._ControlContainer.TabPanel.Controls.Add(this._ControlContainer.GridHost);
            resources.ApplyResources(this._ControlContainer.TabPanel, LannoVia.Properties.Resources.DecryptString(864817593, 12L, null, 5));
            this._ControlContainer.TabPanel.Name = LannoVia.Properties.Resources.DecryptString(864817594, 1L, null, 6);
            this._ControlContainer.TabPanel.TabItem = this.tabSymbols;
            //
            //GridHost
            //
            resources.ApplyResources(this._ControlContainer.GridHost, OrderEntryPanel.DecodeString('\u0007', 3, 1955416502));
            this._ControlContainer.GridHost.Name = OrderEntryPanel.DecodeString('\u00D2', 7, 1955416498);
            //
            //tabSymbols
            //
            this.tabSymbols.AttachedControl = this._ControlContainer.TabPanel;
            this.tabSymbols.GlobalItem = false;
            this.tabSymbols.Name = LannoVia.Properties.Resources.DecryptString(864817590, 8L, null, 1);
            this.tabSymbols.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabSymbols, QuoteRecord.DecodeString(5, 1849356942, 'N'));
            //
            //tabSupport
            //
            this.tabSupport.Controls.Add(this.supportLists);
            resources.ApplyResources(this.tabSupport, OrderEntryPanel.DecodeString('\u00C6', 7, 1955416503));
            this.tabSupport.Name = OrderEntryPanel.DecodeString('\u0085', 0, 1955416496);
            this.tabSupport.TabItem = this._ControlContainer.TabItem;
            //
            //supportLists
            //
            resources.ApplyResources(this.supportLists, SymbolDetailsPanel.DecodeString(1063057799, 2, 20));
            this.supportLists.Name = SymbolDetailsPanel.DecodeString(1063057793, 4, 7);
            //
            //TabItem
            //
            this._ControlContainer.TabItem.AttachedControl = this.tabSupport;
            this._ControlContainer.TabItem.GlobalItem = false;
            this._ControlContainer.TabItem.Name = QuoteRecord.DecodeString(6, 1849356944, '\u00EF');
            this._ControlContainer.TabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this._ControlContainer.TabItem, LannoVia.Resources.ErrCodes.DecodeString(268000090, 28, 4, 9));
            //
            //panelEx22
            //
            this.panelEx22.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx22.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.panelEx22.Controls.Add(this.layoutMain);
            this.panelEx22.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx22, SymbolDetailsPanel.DecodeString(1063057795, 3, 10));
            this.panelEx22.Name = SymbolDetailsPanel.DecodeString(1063057796, 4, 2);
            this.panelEx22.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx22.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx22.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx22.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx22.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx22.Style.GradientAngle = 90;
            //
            //SymbolAccountForm
            //
            resources.ApplyResources(this, LannoVia.Properties.Resources.DecryptString(864817577, 5L, null, 5));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx22);
            this.MinimizeBox = false;
            this.Name = LannoVia.Properties.Resources.DecryptString(864817568, 9L, null, 4);
            this.layoutMain.ResumeLayout(false);
            this._ControlContainer.OptionsPanel.ResumeLayout(false);
            this._ControlContainer.ContentPanel.ResumeLayout(false);
            this._ControlContainer.LayoutPanel.ResumeLayout(false);
            this._ControlContainer.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this._ControlContainer.TabControl).EndInit();
            this._ControlContainer.TabControl.ResumeLayout(false);
            this._ControlContainer.TabPanel.ResumeLayout(false);
            this.tabSupport.ResumeLayout(false);
            this.panelEx22.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private beeUI.beeTableLayoutPanel layoutMain;
        private DevComponents.DotNetBar.SuperTabControlPanel tabSupport;
        private DevComponents.DotNetBar.SuperTabItem tabSymbols;
        private DevComponents.DotNetBar.PanelEx panelEx22;
        private OrderEntryPanel supportLists;
        private PropertyGridControl.TabPageControls _ControlContainer = new PropertyGridControl.TabPageControls();
    }

}
