using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Charting
{
	sealed partial class CointegrationMonitorForm
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CointegrationMonitorForm));
			this.panels.HostPanel = new DevComponents.DotNetBar.PanelEx();
			this.TableMain = new beeUI.beeTableLayoutPanel();
            this.MonitorTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.MonitorTabsControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.setPanel1 = new AssetGridPanel();
            this.panels.TabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.MonitorTabsControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panels.Layout = new RealMarketSettingsView();
            this.RealMarketTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ButtonRealMarketSettings = new DevComponents.DotNetBar.ButtonX();
            this.ButtonCancel = new DevComponents.DotNetBar.ButtonX();
            this.panels.HostPanel.SuspendLayout();
            this.TableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MonitorTabs)).BeginInit();
            this.MonitorTabs.SuspendLayout();
            this.MonitorTabsControlPanel1.SuspendLayout();
            this.MonitorTabsControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelEx1
            // 
            resources.ApplyResources( this.panels.HostPanel, "PanelEx1" );
            this.panels.HostPanel.CanvasColor = System.Drawing.Color.Empty;
            this.panels.HostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panels.HostPanel.Controls.Add( this.TableMain );
            this.panels.HostPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.panels.HostPanel.Name = "PanelEx1";
            this.panels.HostPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panels.HostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panels.HostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panels.HostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panels.HostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panels.HostPanel.Style.GradientAngle = 90;
            // 
            // TableMain
            // 
            resources.ApplyResources( this.TableMain, "TableMain" );
            this.TableMain.Controls.Add( this.MonitorTabs, 1, 1 );
            this.TableMain.Controls.Add( this.ButtonRealMarketSettings, 2, 2 );
            this.TableMain.Controls.Add( this.ButtonCancel, 3, 2 );
            this.TableMain.Name = "TableMain";
            // 
            // MonitorTabs
            // 
            resources.ApplyResources( this.MonitorTabs, "MonitorTabs" );
            this.MonitorTabs.BackColor = System.Drawing.Color.White;
            this.TableMain.SetColumnSpan( this.MonitorTabs, 3 );
            this.MonitorTabs.ControlBox.Category = resources.GetString( "MonitorTabs.ControlBox.Category" );
            this.MonitorTabs.ControlBox.CloseBox.Category = resources.GetString( "MonitorTabs.ControlBox.CloseBox.Category" );
            this.MonitorTabs.ControlBox.CloseBox.CommandParameter = resources.GetObject( "MonitorTabs.ControlBox.CloseBox.CommandParameter" );
            this.MonitorTabs.ControlBox.CloseBox.Description = resources.GetString( "MonitorTabs.ControlBox.CloseBox.Description" );
            this.MonitorTabs.ControlBox.CloseBox.Name = "";
            this.MonitorTabs.ControlBox.CloseBox.Tag = resources.GetObject( "MonitorTabs.ControlBox.CloseBox.Tag" );
            this.MonitorTabs.ControlBox.CloseBox.Text = resources.GetString( "MonitorTabs.ControlBox.CloseBox.Text" );
            this.MonitorTabs.ControlBox.CloseBox.Tooltip = resources.GetString( "MonitorTabs.ControlBox.CloseBox.Tooltip" );
            this.MonitorTabs.ControlBox.CommandParameter = resources.GetObject( "MonitorTabs.ControlBox.CommandParameter" );
            this.MonitorTabs.ControlBox.Description = resources.GetString( "MonitorTabs.ControlBox.Description" );
            this.MonitorTabs.ControlBox.MenuBox.Category = resources.GetString( "MonitorTabs.ControlBox.MenuBox.Category" );
            this.MonitorTabs.ControlBox.MenuBox.CommandParameter = resources.GetObject( "MonitorTabs.ControlBox.MenuBox.CommandParameter" );
            this.MonitorTabs.ControlBox.MenuBox.Description = resources.GetString( "MonitorTabs.ControlBox.MenuBox.Description" );
            this.MonitorTabs.ControlBox.MenuBox.Name = "";
            this.MonitorTabs.ControlBox.MenuBox.Tag = resources.GetObject( "MonitorTabs.ControlBox.MenuBox.Tag" );
            this.MonitorTabs.ControlBox.MenuBox.Text = resources.GetString( "MonitorTabs.ControlBox.MenuBox.Text" );
            this.MonitorTabs.ControlBox.MenuBox.Tooltip = resources.GetString( "MonitorTabs.ControlBox.MenuBox.Tooltip" );
            this.MonitorTabs.ControlBox.Name = "";
            this.MonitorTabs.ControlBox.SubItems.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.MonitorTabs.ControlBox.MenuBox,
            this.MonitorTabs.ControlBox.CloseBox} );
            this.MonitorTabs.ControlBox.Tag = resources.GetObject( "MonitorTabs.ControlBox.Tag" );
            this.MonitorTabs.ControlBox.Text = resources.GetString( "MonitorTabs.ControlBox.Text" );
            this.MonitorTabs.ControlBox.Tooltip = resources.GetString( "MonitorTabs.ControlBox.Tooltip" );
            this.MonitorTabs.Controls.Add( this.MonitorTabsControlPanel1 );
            this.MonitorTabs.Controls.Add( this.MonitorTabsControlPanel2 );
            this.MonitorTabs.ForeColor = System.Drawing.Color.Black;
            this.MonitorTabs.Name = "MonitorTabs";
            this.MonitorTabs.ReorderTabsEnabled = true;
            this.MonitorTabs.SelectedTabIndex = 1;
            this.MonitorTabs.Tabs.AddRange( new DevComponents.DotNetBar.BaseItem[] {
            this.panels.TabItem,
            this.RealMarketTab} );
            this.MonitorTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.MonitorTabs.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>( this.MonitorTabs_SelectedTabChanged );
            // 
            // MonitorTabsControlPanel1
            // 
            resources.ApplyResources( this.MonitorTabsControlPanel1, "MonitorTabsControlPanel1" );
            this.MonitorTabsControlPanel1.Controls.Add( this.setPanel1 );
            this.MonitorTabsControlPanel1.Name = "MonitorTabsControlPanel1";
            this.MonitorTabsControlPanel1.TabItem = this.panels.TabItem;
            // 
            // setPanel1
            // 
            resources.ApplyResources( this.setPanel1, "setPanel1" );
            this.setPanel1.Name = "setPanel1";
            // 
            // MonitorTab
            // 
            this.panels.TabItem.AttachedControl = this.MonitorTabsControlPanel1;
            resources.ApplyResources( this.panels.TabItem, "MonitorTab" );
            this.panels.TabItem.GlobalItem = false;
            this.panels.TabItem.Name = "MonitorTab";
            this.panels.TabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Office2010BackstageBlue;
            // 
            // MonitorTabsControlPanel2
            // 
            resources.ApplyResources( this.MonitorTabsControlPanel2, "MonitorTabsControlPanel2" );
            this.MonitorTabsControlPanel2.Controls.Add( this.panels.Layout );
            this.MonitorTabsControlPanel2.Name = "MonitorTabsControlPanel2";
            this.MonitorTabsControlPanel2.TabItem = this.RealMarketTab;
            // 
            // RealMarketSettingsView
            // 
            resources.ApplyResources( this.panels.Layout, "RealMarketSettingsView" );
            this.panels.Layout.Name = "RealMarketSettingsView";
            // 
            // RealMarketTab
            // 
            this.RealMarketTab.AttachedControl = this.MonitorTabsControlPanel2;
            resources.ApplyResources( this.RealMarketTab, "RealMarketTab" );
            this.RealMarketTab.GlobalItem = false;
            this.RealMarketTab.Name = "RealMarketTab";
            this.RealMarketTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Silver;
            // 
            // ButtonRealMarketSettings
            // 
            resources.ApplyResources( this.ButtonRealMarketSettings, "ButtonRealMarketSettings" );
            this.ButtonRealMarketSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonRealMarketSettings.Name = "ButtonRealMarketSettings";
            this.ButtonRealMarketSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonRealMarketSettings.Click += new System.EventHandler( this.BtnRealMarketSettingsClick );
            // 
            // ButtonCancel
            // 
            resources.ApplyResources( this.ButtonCancel, "ButtonCancel" );
            this.ButtonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ButtonCancel.Click += new System.EventHandler( this.BtnCancelClick );
            // 
            // frmSpreadSymbols
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.panels.HostPanel );
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpreadSymbols";
            this.panels.HostPanel.ResumeLayout( false );
            this.TableMain.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.MonitorTabs ) ).EndInit();
            this.MonitorTabs.ResumeLayout( false );
            this.MonitorTabsControlPanel1.ResumeLayout( false );
            this.MonitorTabsControlPanel2.ResumeLayout( false );
            this.ResumeLayout( false );

		}
		private beeUI.beeTableLayoutPanel TableMain;
		private SuperTabControl MonitorTabs;
		
		private DevComponents.DotNetBar.SuperTabControlPanel MonitorTabsControlPanel1;
		private DevComponents.DotNetBar.SuperTabControlPanel MonitorTabsControlPanel2;
		private DevComponents.DotNetBar.SuperTabItem RealMarketTab;
		private DevComponents.DotNetBar.ButtonX ButtonRealMarketSettings;
		private AssetGridPanel setPanel1;
		
		private DevComponents.DotNetBar.ButtonX ButtonCancel;
	}
}
