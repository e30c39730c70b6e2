using System.Drawing;
using System.Windows.Forms;

namespace AccountsDetails
{
    sealed partial class BrokerOrderForm: DataFeed.SymbolSelectionWindow {
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources_app = new System.ComponentModel.ComponentResourceManager(typeof(BrokerOrderForm));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.detailsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.resourceHolder.StatusLabel = new DevComponents.DotNetBar.PanelEx();
            this.resourceHolder.TitleLabel = new beeUI.beeTableLayoutPanel();
            this.accountLabel = new System.Windows.Forms.Label();
            this.dossierLabel = new System.Windows.Forms.Label();
            this.resourceHolder.CategoryItem = new System.Windows.Forms.Label();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.bondAccountCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dossierCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cashAccountCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.resourceHolder.TopLayout = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.mifidCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.resourceHolder.BottomLayout = new DevComponents.DotNetBar.SuperTabControl();
            this.firstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.customTab = new DevComponents.DotNetBar.SuperTabItem();
            this.secondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.resourceHolder.ExpiryPicker = new DevComponents.DotNetBar.SuperTabItem();
            this.resourceHolder.SearchBox = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            this.detailsGroup.SuspendLayout();
            this.resourceHolder.StatusLabel.SuspendLayout();
            this.resourceHolder.TitleLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resourceHolder.BottomLayout)).BeginInit();
            this.resourceHolder.BottomLayout.SuspendLayout();
            this.resourceHolder.SearchBox.SuspendLayout();
            this.SuspendLayout();
            //
            // layoutPanel
            //
            resources_app.ApplyResources(this.layoutPanel, NamedEntry.DecodeString(1292040321, null, 3, 6));
            this.layoutPanel.Controls.Add(this.detailsGroup, 0, 0);
            this.layoutPanel.Controls.Add(this.resourceHolder.BottomLayout, 0, 1);
            this.layoutPanel.Name = NamedEntry.DecodeString(1292040321, null, 3, 7);
            //
            // detailsGroup
            //
            this.detailsGroup.CanvasColor = BalanceGridControl.PickStateColor(211, '\u008D');
            this.detailsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.detailsGroup.Controls.Add(this.resourceHolder.StatusLabel);
            this.detailsGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources_app.ApplyResources(this.detailsGroup, DecodeString(5, typeof(OblaRel.OblaRel.EditOrderClosure), 1185398904, 23));
            this.detailsGroup.Name = DecodeString(4, typeof(BalanceGridControl), 1185398905, 20);
            // 
            // 
            // 
            this.detailsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.detailsGroup.Style.BackColorGradientAngle = 90;
            this.detailsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.detailsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.detailsGroup.Style.BorderBottomWidth = 1;
            this.detailsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.detailsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.detailsGroup.Style.BorderLeftWidth = 1;
            this.detailsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.detailsGroup.Style.BorderRightWidth = 1;
            this.detailsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.detailsGroup.Style.BorderTopWidth = 1;
            this.detailsGroup.Style.CornerDiameter = 4;
            this.detailsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.detailsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.detailsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.detailsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.detailsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.detailsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            //
            // resourceHolder.StatusLabel
            //
            this.resourceHolder.StatusLabel.CanvasColor = BalanceGridControl.PickStateColor(693, '˫');
            this.resourceHolder.StatusLabel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resourceHolder.StatusLabel.Controls.Add(this.resourceHolder.TitleLabel);
            this.resourceHolder.StatusLabel.DisabledBackColor = System.Drawing.Color.Empty;
            resources_app.ApplyResources(this.resourceHolder.StatusLabel, AccountTabsControl.LookupString(null, 2, 1658871041, null));
            this.resourceHolder.StatusLabel.Name = AccountTabsControl.LookupString(null, 0, 1658871043, null);
            //
            // resourceHolder.TitleLabel
            //
            this.resourceHolder.TitleLabel.BackColor = BalanceGridControl.PickStateColor(872, '̵');
            resources_app.ApplyResources(this.resourceHolder.TitleLabel, ComponentHelpers.ResolveCachedString(1714042947, 6, null));
            this.resourceHolder.TitleLabel.Controls.Add(this.accountLabel, 0, 1);
            this.resourceHolder.TitleLabel.Controls.Add(this.dossierLabel, 2, 1);
            this.resourceHolder.TitleLabel.Controls.Add(this.resourceHolder.CategoryItem, 4, 1);
            this.resourceHolder.TitleLabel.Controls.Add(this.categoryLabel, 0, 2);
            this.resourceHolder.TitleLabel.Controls.Add(this.statusLabel, 2, 2);
            this.resourceHolder.TitleLabel.Controls.Add(this.bondAccountCombo, 1, 1);
            this.resourceHolder.TitleLabel.Controls.Add(this.dossierCombo, 3, 1);
            this.resourceHolder.TitleLabel.Controls.Add(this.cashAccountCombo, 5, 1);
            this.resourceHolder.TitleLabel.Controls.Add(this.resourceHolder.TopLayout, 1, 2);
            this.resourceHolder.TitleLabel.Controls.Add(this.mifidCombo, 3, 2);
            this.resourceHolder.TitleLabel.Name = ComponentHelpers.ResolveCachedString(1714042948, 1, null);
            //
            // accountLabel
            //
            resources_app.ApplyResources(this.accountLabel, ComponentHelpers.ResolveCachedString(1714042974, 7, null));
            this.accountLabel.Name = ComponentHelpers.ResolveCachedString(1714042974, 7, null);
            //
            // dossierLabel
            //
            resources_app.ApplyResources(this.dossierLabel, DecodeString(1, typeof(OblaRel.OblaRel.EditOrderClosure), 1185398904, 29));
            this.dossierLabel.Name = DecodeString(1, typeof(BrokerOrderForm), 1185398904, 2);
            //
            // resourceHolder.CategoryItem
            //
            resources_app.ApplyResources(this.resourceHolder.CategoryItem, DecodeString(1, typeof(ComponentHelpers), 1185398900, 9));
            this.resourceHolder.CategoryItem.Name = DecodeString(3, typeof(StrategyParametersForm), 1185398902, 21);
            //
            // categoryLabel
            //
            resources_app.ApplyResources(this.categoryLabel, DecodeString(3, typeof(OblaRel.OblaRel.OrderEntry), 1185398861, 3));
            this.categoryLabel.Name = DecodeString(8, typeof(OcoOrderPair), 1185398854, 18);
            //
            // statusLabel
            //
            resources_app.ApplyResources(this.statusLabel, ComponentHelpers.ResolveCachedString(1714042970, 7, null));
            this.statusLabel.Name = ComponentHelpers.ResolveCachedString(1714042974, 3, null);
            //
            // bondAccountCombo
            //
            this.bondAccountCombo.DisplayMember = DecodeString(4, typeof(FileImporter.DelegateCache), 1185398863, 12);
            resources_app.ApplyResources(this.bondAccountCombo, AccountTabsControl.LookupString(null, 3, 1658871052, null));
            this.bondAccountCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.bondAccountCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bondAccountCombo.FormattingEnabled = true;
            this.bondAccountCombo.Name = AccountTabsControl.LookupString(null, 2, 1658871053, null);
            this.bondAccountCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // dossierCombo
            //
            this.dossierCombo.DisplayMember = DecodeString(3, typeof(SymbolCache.FuturesListAppender), 1185398856, 20);
            resources_app.ApplyResources(this.dossierCombo, DecodeString(4, typeof(OblaRel.OblaRel.ModifyOrderContinuation), 1185398854, 10));
            this.dossierCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dossierCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dossierCombo.FormattingEnabled = true;
            this.dossierCombo.Name = DecodeString(0, typeof(BalanceGridControl), 1185398850, 13);
            this.dossierCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // cashAccountCombo
            //
            this.cashAccountCombo.DisplayMember = DecodeString(8, typeof(OblaRel.OblaRel.SubscriptionRequest), 1185398851, 12);
            resources_app.ApplyResources(this.cashAccountCombo, NamedEntry.DecodeString(1292040321, null, 7, 4));
            this.cashAccountCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cashAccountCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cashAccountCombo.FormattingEnabled = true;
            this.cashAccountCombo.Name = NamedEntry.DecodeString(1292040324, null, 2, 4);
            this.cashAccountCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // resourceHolder.TopLayout
            //
            this.resourceHolder.TopLayout.DisplayMember = DecodeString(1, typeof(BalanceGridControl.PropertyNameCache), 1185398858, 6);
            resources_app.ApplyResources(this.resourceHolder.TopLayout, ComponentHelpers.ResolveCachedString(1714042961, 1, null));
            this.resourceHolder.TopLayout.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.resourceHolder.TopLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resourceHolder.TopLayout.FormattingEnabled = true;
            this.resourceHolder.TopLayout.Name = ComponentHelpers.ResolveCachedString(1714042960, 0, null);
            this.resourceHolder.TopLayout.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // mifidCombo
            //
            this.mifidCombo.DisplayMember = DecodeString(0, typeof(SymbolSelectionControl.SelectionApplier), 1185398859, 16);
            resources_app.ApplyResources(this.mifidCombo, NamedEntry.DecodeString(1292040335, null, 2, 4));
            this.mifidCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.mifidCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mifidCombo.FormattingEnabled = true;
            this.mifidCombo.Name = NamedEntry.DecodeString(1292040332, null, 1, 5);
            this.mifidCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // resourceHolder.BottomLayout
            //
            // 
            // 
            // 
            this.resourceHolder.BottomLayout.ControlBox.CloseBox.Name = NamedEntry.DecodeString(1292040322, null, 3, 4);
            // 
            // 
            // 
            this.resourceHolder.BottomLayout.ControlBox.MenuBox.Name = NamedEntry.DecodeString(1292040321, null, 0, 1);
            this.resourceHolder.BottomLayout.ControlBox.Name = NamedEntry.DecodeString(1292040324, null, 5, 14);
            this.resourceHolder.BottomLayout.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.resourceHolder.BottomLayout.ControlBox.MenuBox,
            this.resourceHolder.BottomLayout.ControlBox.CloseBox});
            this.resourceHolder.BottomLayout.Controls.Add(this.firstTabPanel);
            this.resourceHolder.BottomLayout.Controls.Add(this.secondTabPanel);
            resources_app.ApplyResources(this.resourceHolder.BottomLayout, NamedEntry.DecodeString(1292040339, null, 3, 2));
            this.resourceHolder.BottomLayout.Name = NamedEntry.DecodeString(1292040340, null, 4, 12);
            this.resourceHolder.BottomLayout.ReorderTabsEnabled = true;
            this.resourceHolder.BottomLayout.SelectedTabIndex = 0;
            this.resourceHolder.BottomLayout.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.customTab,
            this.resourceHolder.ExpiryPicker});
            this.resourceHolder.BottomLayout.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            //
            // firstTabPanel
            //
            resources_app.ApplyResources(this.firstTabPanel, NamedEntry.DecodeString(1292040338, null, 5, 0));
            this.firstTabPanel.Name = NamedEntry.DecodeString(1292040342, null, 1, 7);
            this.firstTabPanel.TabItem = this.customTab;
            // 
            // customTab
            //
            this.customTab.AttachedControl = this.firstTabPanel;
            this.customTab.GlobalItem = false;
            this.customTab.Name = DecodeString(8, typeof(OblaRel.OblaRel.SymbolSelectionClosure), 1185398871, 16);
            this.customTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources_app.ApplyResources(this.customTab, ComponentHelpers.ResolveCachedString(1714042962, 5, null));
            //
            // secondTabPanel
            //
            resources_app.ApplyResources(this.secondTabPanel, NamedEntry.DecodeString(1292040338, null, 8, 4));
            this.secondTabPanel.Name = NamedEntry.DecodeString(1292040350, null, 4, 1);
            this.secondTabPanel.TabItem = this.resourceHolder.ExpiryPicker;
            // 
            // resourceHolder.ExpiryPicker
            // 
            this.resourceHolder.ExpiryPicker.AttachedControl = this.secondTabPanel;
            this.resourceHolder.ExpiryPicker.GlobalItem = false;
            this.resourceHolder.ExpiryPicker.Name = DecodeString(3, typeof(SymbolCache.SymbolNameEntry), 1185398865, 6);
            this.resourceHolder.ExpiryPicker.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources_app.ApplyResources(this.resourceHolder.ExpiryPicker, ComponentHelpers.ResolveCachedString(1714043819, 1, null));
            //
            // resourceHolder.SearchBox
            //
            this.resourceHolder.SearchBox.CanvasColor = System.Drawing.Color.Empty;
            this.resourceHolder.SearchBox.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resourceHolder.SearchBox.Controls.Add(this.layoutPanel);
            this.resourceHolder.SearchBox.DisabledBackColor = System.Drawing.Color.Empty;
            resources_app.ApplyResources(this.resourceHolder.SearchBox, DecodeString(1, typeof(ProgressForm), 1185398824, 5));
            this.resourceHolder.SearchBox.Name = DecodeString(1, typeof(AccountTabsControl.Entry), 1185398824, 12);
            this.resourceHolder.SearchBox.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.resourceHolder.SearchBox.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.resourceHolder.SearchBox.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.resourceHolder.SearchBox.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resourceHolder.SearchBox.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.resourceHolder.SearchBox.Style.GradientAngle = 90;
            // 
            // BrokerOrderForm
            // 
            resources_app.ApplyResources(this, ComponentHelpers.ResolveCachedString(1714043808, 1, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resourceHolder.SearchBox);
            this.MinimizeBox = false;
            this.Name = NamedEntry.DecodeString(1292040423, null, 6, 12);
            this.layoutPanel.ResumeLayout(false);
            this.detailsGroup.ResumeLayout(false);
            this.resourceHolder.StatusLabel.ResumeLayout(false);
            this.resourceHolder.TitleLabel.ResumeLayout(false);
            this.resourceHolder.TitleLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resourceHolder.BottomLayout)).EndInit();
            this.resourceHolder.BottomLayout.ResumeLayout(false);
            this.resourceHolder.SearchBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
