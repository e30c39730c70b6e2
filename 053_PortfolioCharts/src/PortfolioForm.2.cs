/*
 * Shows a fixed-size dialog that edits one PortfolioData through nine tab pages, each hosting a
 * settings control built around that same portfolio object. The constructor creates the controls
 * after the designer layout exists and docks each one into its tab panel. OK asks every control to
 * save or refresh in a fixed order, then raises SettingsChanged and closes. Defaults resets the
 * portfolio's view settings instead and closes with an OK result, while Cancel only closes.
 * Dispose releases the nine controls and drops the portfolio reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
	internal sealed class PortfolioForm : MetroForm
	{
		/// <summary>
		/// Created in the constructor and used by the OK handler and Dispose; each is set to null
		/// once disposed.
		/// </summary>
		private PayoffSettingsPanel ctlPayoffSettings;
		private PortfolioColorPanel ctlPortfolioColors;
		private PortfolioDashboard ctlPortfolioDashboard;
		private PortfolioTabView2 ctlPortfolioTabView2;
		private PortfolioTabView ctlPortfolioTabView;
		private PortfolioSettingsControl2 ctlPortfolioSettings2;
		private PayoffChartStyleEditor ctlPayoffChartStyle;
		private PortfolioSettingsControl3 ctlPortfolioSettings3;
		private HedgeColorSettingsControl ctlHedgeColors;

		/// <summary>
		/// The same reference is passed to every settings control.
		/// </summary>
		private PortfolioData Portfolio;

		public event EventHandler<EventArgs> SettingsChanged;

		public PortfolioForm(PortfolioData portfolio)
		{
			// Must run first, because the tab panels that the controls are added to are created
			// here.
			InitializeComponent();

			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");
			// When the icon file is absent, the form keeps its default icon.
			if (File.Exists(iconPath))
				this.Icon = new Icon(iconPath);

			tabPortfolioOptions.TabStripColorTable.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			// GetBrightness returns 0 to 1, scaled here to 0 to 255. A canvas at 0.6 gives 153,
			// which is above 127, so control-box glyphs turn black; at 0.4 it gives 102 and they
			// turn white.
			tabPortfolioOptions.TabStripColorTable.ControlBoxDefault.Image = (int)(StyleManager.MetroColorGeneratorParameters.CanvasColor.GetBrightness() * 255) > 127 ? Color.Black : Color.White;
			tabPortfolioOptions.SelectedTabIndex = 0;

			Portfolio = portfolio;
			// Only hides the tab; the hedge color control is still built below and still saved by
			// OK.
			hedgeColorsTab.Visible = BloombergStrategyImporter.IsAdminUser();

			// Panel numbers follow tab order, so superTabControlPanel1 is the first tab and
			// superTabControlPanel9 the last.
			ctlPayoffSettings = new PayoffSettingsPanel(Portfolio);
			ctlPayoffSettings.Dock = DockStyle.Fill;
			superTabControlPanel1.Controls.Add(ctlPayoffSettings);

			ctlPortfolioColors = new PortfolioColorPanel(Portfolio);
			ctlPortfolioColors.Dock = DockStyle.Fill;
			superTabControlPanel3.Controls.Add(ctlPortfolioColors);

			ctlPortfolioDashboard = new PortfolioDashboard(Portfolio);
			ctlPortfolioDashboard.Dock = DockStyle.Fill;
			superTabControlPanel5.Controls.Add(ctlPortfolioDashboard);

			ctlPortfolioTabView2 = new PortfolioTabView2(Portfolio);
			ctlPortfolioTabView2.Dock = DockStyle.Fill;
			superTabControlPanel6.Controls.Add(ctlPortfolioTabView2);

			ctlPortfolioTabView = new PortfolioTabView(Portfolio);
			ctlPortfolioTabView.Dock = DockStyle.Fill;
			superTabControlPanel7.Controls.Add(ctlPortfolioTabView);

			ctlPortfolioSettings2 = new PortfolioSettingsControl2(Portfolio) { Dock = DockStyle.Fill };
			superTabControlPanel8.Controls.Add(ctlPortfolioSettings2);

			ctlPayoffChartStyle = new PayoffChartStyleEditor(Portfolio) { Dock = DockStyle.Fill };
			superTabControlPanel2.Controls.Add(ctlPayoffChartStyle);

			ctlPortfolioSettings3 = new PortfolioSettingsControl3(Portfolio) { Dock = DockStyle.Fill };
			superTabControlPanel4.Controls.Add(ctlPortfolioSettings3);

			ctlHedgeColors = new HedgeColorSettingsControl(Portfolio) { Dock = DockStyle.Fill };
			superTabControlPanel9.Controls.Add(ctlHedgeColors);
		}

		protected override void Dispose(bool disposing)
		{
			// The null checks and nulling let a second call skip controls already released.
			if (disposing)
			{
				if (ctlPayoffSettings != null)
					ctlPayoffSettings.Dispose();
				ctlPayoffSettings = null;

				if (ctlPortfolioColors != null)
					ctlPortfolioColors.Dispose();
				ctlPortfolioColors = null;

				if (ctlPortfolioDashboard != null)
					ctlPortfolioDashboard.Dispose();
				ctlPortfolioDashboard = null;

				if (ctlPortfolioTabView2 != null)
					ctlPortfolioTabView2.Dispose();
				ctlPortfolioTabView2 = null;

				if (ctlPortfolioTabView != null)
					ctlPortfolioTabView.Dispose();
				ctlPortfolioTabView = null;

				if (ctlPortfolioSettings2 != null)
					ctlPortfolioSettings2.Dispose();
				ctlPortfolioSettings2 = null;

				if (ctlPayoffChartStyle != null)
					ctlPayoffChartStyle.Dispose();
				ctlPayoffChartStyle = null;

				if (ctlPortfolioSettings3 != null)
					ctlPortfolioSettings3.Dispose();
				ctlPortfolioSettings3 = null;

				if (ctlHedgeColors != null)
					ctlHedgeColors.Dispose();
				ctlHedgeColors = null;

				if (components != null)
				{
					components.Dispose();
					components = null;
				}

				Portfolio = null;
			}
			// Runs whether or not disposing is true.
			base.Dispose(disposing);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// No save method is called, so edits in the tabs are not written by this form.
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Every control is written before SettingsChanged fires, so handlers see the stored
			// values.
			ctlPayoffSettings.SaveSettings();
			ctlPortfolioColors.SaveColors();
			ctlPortfolioDashboard.RefreshViews();
			ctlPortfolioTabView2.RefreshPanels();
			ctlPortfolioTabView.DisposeViews();
			ctlPortfolioSettings2.SaveSettings();
			ctlPayoffChartStyle.ApplyColorsToTemplate();
			ctlPortfolioSettings3.SaveViewSettings();
			ctlHedgeColors.SaveColorSettings();

			if (SettingsChanged != null)
				SettingsChanged(this, EventArgs.Empty);

			this.Close();
		}

		private void btnDefaults_Click(object sender, EventArgs e)
		{
			// Only the view settings are reset; the tab controls are not asked to save.
			Portfolio.ViewSettings.ResetToDefault();

			if (SettingsChanged != null)
				SettingsChanged(this, EventArgs.Empty);

			// Lets a caller of ShowDialog see OK after a reset.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Released in Dispose after the settings controls.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Places the tab strip at cell (0,0) of tlpMain, spanning six columns and two rows, with
		/// Defaults at column 1 and OK and Cancel at columns 3 and 4 of row 3. Each panel is linked
		/// to its tab both ways, through TabItem and AttachedControl.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioForm));
			this.tlpMain = new beeUI.beeTableLayoutPanel();
			this.tabPortfolioOptions = new SuperTabControl();
			this.superTabControlPanel1 = new SuperTabControlPanel();
			this.payoffSettingsTab = new SuperTabItem();
			this.superTabControlPanel9 = new SuperTabControlPanel();
			this.hedgeColorsTab = new SuperTabItem();
			this.superTabControlPanel8 = new SuperTabControlPanel();
			this.portfolioSettings2Tab = new SuperTabItem();
			this.superTabControlPanel7 = new SuperTabControlPanel();
			this.portfolioTabViewTab = new SuperTabItem();
			this.superTabControlPanel6 = new SuperTabControlPanel();
			this.portfolioTabView2Tab = new SuperTabItem();
			this.superTabControlPanel5 = new SuperTabControlPanel();
			this.portfolioDashboardTab = new SuperTabItem();
			this.superTabControlPanel4 = new SuperTabControlPanel();
			this.portfolioSettings3Tab = new SuperTabItem();
			this.superTabControlPanel3 = new SuperTabControlPanel();
			this.portfolioColorsTab = new SuperTabItem();
			this.superTabControlPanel2 = new SuperTabControlPanel();
			this.payoffChartStyleTab = new SuperTabItem();
			this.btnOK = new ButtonX();
			this.btnCancel = new ButtonX();
			this.btnDefaults = new ButtonX();
			this.panelEx1 = new PanelEx();
			this.tlpMain.SuspendLayout();
			((ISupportInitialize)(this.tabPortfolioOptions)).BeginInit();
			this.tabPortfolioOptions.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpMain
			// 
			this.tlpMain.BackColor = Color.Transparent;
			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.tabPortfolioOptions, 0, 0);
			this.tlpMain.Controls.Add(this.btnOK, 3, 3);
			this.tlpMain.Controls.Add(this.btnCancel, 4, 3);
			this.tlpMain.Controls.Add(this.btnDefaults, 1, 3);
			this.tlpMain.Name = "tlpMain";
			// 
			// tabPortfolioOptions
			// 
			this.tabPortfolioOptions.AutoCloseTabs = false;
			this.tabPortfolioOptions.BackColor = Color.White;
			this.tabPortfolioOptions.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tlpMain.SetColumnSpan(this.tabPortfolioOptions, 6);
			this.tabPortfolioOptions.ControlBox.CloseBox.Name = "";
			this.tabPortfolioOptions.ControlBox.MenuBox.Name = "";
			this.tabPortfolioOptions.ControlBox.Name = "";
			this.tabPortfolioOptions.ControlBox.SubItems.AddRange(new BaseItem[] {
				this.tabPortfolioOptions.ControlBox.MenuBox,
				this.tabPortfolioOptions.ControlBox.CloseBox});
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel1);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel9);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel8);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel7);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel6);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel5);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel4);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel3);
			this.tabPortfolioOptions.Controls.Add(this.superTabControlPanel2);
			resources.ApplyResources(this.tabPortfolioOptions, "tabPortfolioOptions");
			this.tabPortfolioOptions.ForeColor = Color.Black;
			this.tabPortfolioOptions.HorizontalText = false;
			this.tabPortfolioOptions.Name = "tabPortfolioOptions";
			this.tabPortfolioOptions.ReorderTabsEnabled = false;
			this.tlpMain.SetRowSpan(this.tabPortfolioOptions, 2);
			this.tabPortfolioOptions.SelectedTabIndex = 0;
			this.tabPortfolioOptions.TabAlignment = (eTabStripAlignment)0;
			this.tabPortfolioOptions.TabLayoutType = (eSuperTabLayoutType)2;
			this.tabPortfolioOptions.Tabs.AddRange(new BaseItem[] {
				this.payoffSettingsTab,
				this.payoffChartStyleTab,
				this.portfolioColorsTab,
				this.portfolioSettings3Tab,
				this.portfolioDashboardTab,
				this.portfolioTabView2Tab,
				this.portfolioTabViewTab,
				this.portfolioSettings2Tab,
				this.hedgeColorsTab});
			this.tabPortfolioOptions.TabStyle = (eSuperTabStyle)3;
			// 
			// superTabControlPanel1
			// 
			resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
			this.superTabControlPanel1.Name = "superTabControlPanel1";
			this.superTabControlPanel1.TabItem = this.payoffSettingsTab;
			// 
			// payoffSettingsTab
			// 
			this.payoffSettingsTab.AttachedControl = this.superTabControlPanel1;
			this.payoffSettingsTab.GlobalItem = false;
			this.payoffSettingsTab.Name = "payoffSettingsTab";
			this.payoffSettingsTab.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(this.payoffSettingsTab, "payoffSettingsTab");
			// 
			// superTabControlPanel9
			// 
			resources.ApplyResources(this.superTabControlPanel9, "superTabControlPanel9");
			this.superTabControlPanel9.Name = "superTabControlPanel9";
			this.superTabControlPanel9.TabItem = this.hedgeColorsTab;
			// 
			// hedgeColorsTab
			// 
			this.hedgeColorsTab.AttachedControl = this.superTabControlPanel9;
			this.hedgeColorsTab.GlobalItem = false;
			this.hedgeColorsTab.Name = "hedgeColorsTab";
			this.hedgeColorsTab.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(this.hedgeColorsTab, "hedgeColorsTab");
			// 
			// superTabControlPanel8
			// 
			resources.ApplyResources(this.superTabControlPanel8, "superTabControlPanel8");
			this.superTabControlPanel8.Name = "superTabControlPanel8";
			this.superTabControlPanel8.TabItem = this.portfolioSettings2Tab;
			// 
			// portfolioSettings2Tab
			// 
			this.portfolioSettings2Tab.AttachedControl = this.superTabControlPanel8;
			this.portfolioSettings2Tab.GlobalItem = false;
			this.portfolioSettings2Tab.Name = "portfolioSettings2Tab";
			this.portfolioSettings2Tab.PredefinedColor = (eTabItemColor)23;
			resources.ApplyResources(this.portfolioSettings2Tab, "portfolioSettings2Tab");
			// 
			// superTabControlPanel7
			// 
			resources.ApplyResources(this.superTabControlPanel7, "superTabControlPanel7");
			this.superTabControlPanel7.Name = "superTabControlPanel7";
			this.superTabControlPanel7.TabItem = this.portfolioTabViewTab;
			// 
			// portfolioTabViewTab
			// 
			this.portfolioTabViewTab.AttachedControl = this.superTabControlPanel7;
			this.portfolioTabViewTab.GlobalItem = false;
			this.portfolioTabViewTab.Name = "portfolioTabViewTab";
			this.portfolioTabViewTab.PredefinedColor = (eTabItemColor)22;
			resources.ApplyResources(this.portfolioTabViewTab, "portfolioTabViewTab");
			// 
			// superTabControlPanel6
			// 
			resources.ApplyResources(this.superTabControlPanel6, "superTabControlPanel6");
			this.superTabControlPanel6.Name = "superTabControlPanel6";
			this.superTabControlPanel6.TabItem = this.portfolioTabView2Tab;
			// 
			// portfolioTabView2Tab
			// 
			this.portfolioTabView2Tab.AttachedControl = this.superTabControlPanel6;
			this.portfolioTabView2Tab.GlobalItem = false;
			this.portfolioTabView2Tab.Name = "portfolioTabView2Tab";
			this.portfolioTabView2Tab.PredefinedColor = (eTabItemColor)21;
			resources.ApplyResources(this.portfolioTabView2Tab, "portfolioTabView2Tab");
			// 
			// superTabControlPanel5
			// 
			resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
			this.superTabControlPanel5.Name = "superTabControlPanel5";
			this.superTabControlPanel5.TabItem = this.portfolioDashboardTab;
			// 
			// portfolioDashboardTab
			// 
			this.portfolioDashboardTab.AttachedControl = this.superTabControlPanel5;
			this.portfolioDashboardTab.GlobalItem = false;
			this.portfolioDashboardTab.Name = "portfolioDashboardTab";
			this.portfolioDashboardTab.PredefinedColor = (eTabItemColor)20;
			resources.ApplyResources(this.portfolioDashboardTab, "portfolioDashboardTab");
			// 
			// superTabControlPanel4
			// 
			resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
			this.superTabControlPanel4.Name = "superTabControlPanel4";
			this.superTabControlPanel4.TabItem = this.portfolioSettings3Tab;
			// 
			// portfolioSettings3Tab
			// 
			this.portfolioSettings3Tab.AttachedControl = this.superTabControlPanel4;
			this.portfolioSettings3Tab.GlobalItem = false;
			this.portfolioSettings3Tab.Name = "portfolioSettings3Tab";
			this.portfolioSettings3Tab.PredefinedColor = (eTabItemColor)19;
			resources.ApplyResources(this.portfolioSettings3Tab, "portfolioSettings3Tab");
			// 
			// superTabControlPanel3
			// 
			resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
			this.superTabControlPanel3.Name = "superTabControlPanel3";
			this.superTabControlPanel3.TabItem = this.portfolioColorsTab;
			// 
			// portfolioColorsTab
			// 
			this.portfolioColorsTab.AttachedControl = this.superTabControlPanel3;
			this.portfolioColorsTab.GlobalItem = false;
			this.portfolioColorsTab.Name = "portfolioColorsTab";
			this.portfolioColorsTab.PredefinedColor = (eTabItemColor)18;
			resources.ApplyResources(this.portfolioColorsTab, "portfolioColorsTab");
			// 
			// superTabControlPanel2
			// 
			resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
			this.superTabControlPanel2.Name = "superTabControlPanel2";
			this.superTabControlPanel2.TabItem = this.payoffChartStyleTab;
			// 
			// payoffChartStyleTab
			// 
			this.payoffChartStyleTab.AttachedControl = this.superTabControlPanel2;
			this.payoffChartStyleTab.GlobalItem = false;
			this.payoffChartStyleTab.Name = "payoffChartStyleTab";
			this.payoffChartStyleTab.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(this.payoffChartStyleTab, "payoffChartStyleTab");
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Style = eDotNetBarStyle.Office2013;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Style = eDotNetBarStyle.Office2013;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnDefaults
			// 
			this.btnDefaults.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnDefaults, "btnDefaults");
			this.btnDefaults.Name = "btnDefaults";
			this.btnDefaults.Style = eDotNetBarStyle.Office2013;
			this.btnDefaults.Click += new EventHandler(this.btnDefaults_Click);
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = Color.Empty;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2013;
			this.panelEx1.Controls.Add(this.tlpMain);
			this.panelEx1.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// PortfolioForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PortfolioForm";
			this.tlpMain.ResumeLayout(false);
			((ISupportInitialize)(this.tabPortfolioOptions)).EndInit();
			this.tabPortfolioOptions.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// These fields are created only by InitializeComponent.
		/// </summary>
		private beeUI.beeTableLayoutPanel tlpMain;
		private SuperTabControl tabPortfolioOptions;
		private SuperTabControlPanel superTabControlPanel1;
		private SuperTabItem payoffSettingsTab;
		private SuperTabControlPanel superTabControlPanel2;
		private SuperTabItem payoffChartStyleTab;
		private SuperTabControlPanel superTabControlPanel3;
		private SuperTabItem portfolioColorsTab;
		private SuperTabControlPanel superTabControlPanel4;
		private SuperTabItem portfolioSettings3Tab;
		private SuperTabControlPanel superTabControlPanel5;
		private SuperTabItem portfolioDashboardTab;
		private SuperTabControlPanel superTabControlPanel6;
		private SuperTabItem portfolioTabView2Tab;
		private SuperTabControlPanel superTabControlPanel7;
		private SuperTabItem portfolioTabViewTab;
		private SuperTabControlPanel superTabControlPanel8;
		private SuperTabItem portfolioSettings2Tab;
		private SuperTabControlPanel superTabControlPanel9;
		private SuperTabItem hedgeColorsTab;
		private ButtonX btnOK;
		private ButtonX btnCancel;
		private ButtonX btnDefaults;
		private PanelEx panelEx1;
	}
}
