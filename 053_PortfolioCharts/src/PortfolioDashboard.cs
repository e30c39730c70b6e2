/*
 * Hosts five portfolio views in the tabs of a DevComponents SuperTabControl that sits inside a
 * themed background panel: cash flow, exposure by expiry, exposure by underlying, quick alerts and
 * breakdown. The constructor first builds the tab layout and colors the tab strip from the current
 * Metro canvas color. It then creates each view from the same PortfolioData and docks it to fill
 * its tab panel. RefreshViews asks each live view to save its settings, while Dispose releases the
 * views and nulls their fields so later RefreshViews calls skip them. The static helpers below
 * perform a single property read, write or call only when two key arguments XOR to a fixed value.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts {
	internal sealed class PortfolioDashboard : System.Windows.Forms.UserControl {
		private ExposureSettingsControl expiryExposure;
		private BreakDownSettingsPanel breakDown;
		/// <summary>
		/// Set once in the constructor, exposed through DataSource, and cleared by Dispose, so
		/// DataSource returns null after disposal.
		/// </summary>
		protected galdaLio.Portfolio.PortfolioData Portfolio;
		private DevComponents.DotNetBar.SuperTabControl tabControl;
		private DevComponents.DotNetBar.SuperTabControlPanel cashFlowTabPanel;
		private DevComponents.DotNetBar.SuperTabControlPanel quickAlertsTabPanel;
		private DevComponents.DotNetBar.SuperTabItem quickAlertsTab;
		private DevComponents.DotNetBar.SuperTabItem underlyingExposureTab;
		private DevComponents.DotNetBar.SuperTabControlPanel expiryExposureTabPanel;
		private DevComponents.DotNetBar.SuperTabControlPanel breakDownTabPanel;
		private CashFlowSettingsControl cashFlow;
		private ExposureSettingsControl underlyingExposure;
		private QuickAlertsPanel quickAlerts;
		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.SuperTabItem cashFlowTab;
		private DevComponents.DotNetBar.SuperTabItem breakDownTab;
		private DevComponents.DotNetBar.SuperTabControlPanel underlyingExposureTabPanel;
		private DevComponents.DotNetBar.SuperTabItem expiryExposureTab;
		private DevComponents.DotNetBar.PanelEx backgroundPanel;

		#region Public interface
		/// <summary>
		/// Gets portfolio
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public galdaLio.Portfolio.PortfolioData DataSource {
			get { return Portfolio; }
		}
		#endregion

		/// <summary>
		/// Runs ChartPartControl.AttachResourceResolver once per application domain, before the
		/// first instance is constructed.
		/// </summary>
		static PortfolioDashboard() {
			ChartPartControl.AttachResourceResolver();
		}

		public PortfolioDashboard(galdaLio.Portfolio.PortfolioData portfolio) {
			// Must come first, because tabControl and every tab panel used below are created
			// inside InitializeComponent.
			InitializeComponent();
			SuperTabLinearGradientColorTable background = tabControl.TabStripColorTable.Background;
			MetroColorGeneratorParameters metroColors = StyleManager.MetroColorGeneratorParameters;
			// Replaces the tab strip's background gradient with the single Metro canvas color, so
			// the strip blends with the canvas.
			background.Colors = new System.Drawing.Color[] { metroColors.CanvasColor };
			SuperTabControlBoxStateColorTable controlBoxColors = PortfolioAnalysisControl.GetControlBoxStateColors(tabControl.TabStripColorTable, 'Ƌ', 'Ƌ');
			metroColors = StyleManager.MetroColorGeneratorParameters;
			// The control-box image depends on the canvas luminance: a level above 127 takes
			// QuickAlertsPanel.GetColorOrDefault, and anything else takes
			// PortfolioColorPanel.PickColor.
			controlBoxColors.Image = PortfolioChartControl3.GetLuminanceLevel(metroColors.CanvasColor, 999, 985) > 127
				? QuickAlertsPanel.GetColorOrDefault('Ǩ', 'Ǧ')
				: PortfolioColorPanel.PickColor('Ȏ', 'ɪ');
			tabControl.SelectedTabIndex = 0;
			// Assigned before the views are built, because each one is constructed from this
			// portfolio.
			Portfolio = portfolio;
			cashFlow = new CashFlowSettingsControl(Portfolio) { Dock = DockStyle.Fill };
			cashFlowTabPanel.Controls.Add(cashFlow);
			// Expiry exposure settings come through StrategyHedgeForm.GetViewSettings, whereas the
			// underlying exposure below reads Portfolio.ChartsViewSettings directly.
			expiryExposure = new ExposureSettingsControl(StrategyHedgeForm.GetViewSettings(Portfolio, 427, 411).ExposureByExpiry) { Dock = DockStyle.Fill };
			expiryExposureTabPanel.Controls.Add(expiryExposure);
			underlyingExposure = new ExposureSettingsControl(Portfolio.ChartsViewSettings.ExposureByUnderlying)
			{
				Dock = DockStyle.Fill
			};
			underlyingExposureTabPanel.Controls.Add(underlyingExposure);
			quickAlerts = new QuickAlertsPanel(Portfolio)
			{
				Dock = DockStyle.Fill
			};
			quickAlertsTabPanel.Controls.Add(quickAlerts);
			breakDown = new BreakDownSettingsPanel(Portfolio) { Dock = DockStyle.Fill };
			breakDownTabPanel.Controls.Add(breakDown);
		}

		protected override void Dispose(bool disposing) {
			// Child views are released only on explicit disposal; when disposing is false, control
			// passes straight to base.Dispose.
			if (disposing) {
				if (cashFlow != null) {
					cashFlow.Dispose();
				}
				// Nulling each field after disposing it makes RefreshViews skip that view, and a
				// second Dispose call skips it as well.
				cashFlow = null;
				if (expiryExposure != null) {
					expiryExposure.Dispose();
				}
				expiryExposure = null;
				if (underlyingExposure != null) {
					underlyingExposure.Dispose();
				}
				underlyingExposure = null;
				if (quickAlerts != null) {
					quickAlerts.Dispose();
				}
				quickAlerts = null;
				if (breakDown != null) {
					breakDown.Dispose();
				}
				breakDown = null;
				if (components != null) {
					components.Dispose();
					components = null;
				}
				Portfolio = null;
			}
			base.Dispose(disposing);
		}

		public void RefreshViews() {
			// Saves settings in tab order, from cash flow to breakdown, and skips any view that
			// Dispose has already cleared.
			if (cashFlow != null) cashFlow.SaveSettings();
			if (expiryExposure != null) expiryExposure.SaveSettings();
			if (underlyingExposure != null) underlyingExposure.SaveSettings();
			if (quickAlerts != null) quickAlerts.SaveSettings();
			if (breakDown != null) breakDown.SaveSettings();
		}

		/// <summary>
		/// Initializes component's appearance
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioDashboard));
			this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
			this.cashFlowTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.cashFlowTab = new DevComponents.DotNetBar.SuperTabItem();
			this.breakDownTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.breakDownTab = new DevComponents.DotNetBar.SuperTabItem();
			this.quickAlertsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.quickAlertsTab = new DevComponents.DotNetBar.SuperTabItem();
			this.underlyingExposureTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.underlyingExposureTab = new DevComponents.DotNetBar.SuperTabItem();
			this.expiryExposureTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.expiryExposureTab = new DevComponents.DotNetBar.SuperTabItem();
			this.backgroundPanel = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.backgroundPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.AutoCloseTabs = false;
			IxroLio.Portfolio.Properties.Resources.SetCloseButtonOnTabsAlwaysDisplayed(this.tabControl, false, 238, 145);
			this.tabControl.ControlBox.CloseBox.Name = PortfolioChartControl2.DecodeText(0, 975719435, null);
			this.tabControl.ControlBox.MenuBox.Name = PortfolioChartControl2.DecodeText(5, 975719438, null);
			this.tabControl.ControlBox.Name = PortfolioChartControl2.DecodeText(0, 975719435, null);
			this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.tabControl.ControlBox.MenuBox,
				this.tabControl.ControlBox.CloseBox});
			this.tabControl.Controls.Add(this.cashFlowTabPanel);
			this.tabControl.Controls.Add(this.breakDownTabPanel);
			this.tabControl.Controls.Add(this.quickAlertsTabPanel);
			this.tabControl.Controls.Add(this.underlyingExposureTabPanel);
			this.tabControl.Controls.Add(this.expiryExposureTabPanel);
			resources.ApplyResources(this.tabControl, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(6, 205945647, 10));
			this.tabControl.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(0, 205945641, 6);
			LabelStyleSetter.SetReorderTabsEnabled(this.tabControl, true, 784, 'ͅ');
			this.tabControl.SelectedTabIndex = 0;
			this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.cashFlowTab,
				this.expiryExposureTab,
				this.underlyingExposureTab,
				this.quickAlertsTab,
				this.breakDownTab});
			this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
			// 
			// cashFlowTabPanel
			// 
			resources.ApplyResources(this.cashFlowTabPanel, LabelStyleSetter.Ⴐ(424911484, 3L, 1));
			this.cashFlowTabPanel.Name = LabelStyleSetter.Ⴐ(424911482, 10L, 7);
			this.cashFlowTabPanel.TabItem = this.cashFlowTab;
			// 
			// cashFlowTab
			// 
			this.cashFlowTab.AttachedControl = this.cashFlowTabPanel;
			this.cashFlowTab.GlobalItem = false;
			this.cashFlowTab.Name = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 8, 375084518, null);
			this.cashFlowTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
			resources.ApplyResources(this.cashFlowTab, PortfolioTabView2.LookupString(1879563523, typeof(HedgeSettingsControl), 0, 'ö'));
			// 
			// breakDownTabPanel
			// 
			resources.ApplyResources(this.breakDownTabPanel, PortfolioChartControl2.DecodeText(2, 975719546, null));
			this.breakDownTabPanel.Name = PortfolioChartControl2.DecodeText(1, 975719545, null);
			this.breakDownTabPanel.TabItem = this.breakDownTab;
			// 
			// breakDownTab
			// 
			this.breakDownTab.AttachedControl = this.breakDownTabPanel;
			this.breakDownTab.GlobalItem = false;
			this.breakDownTab.Name = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 1, 375083077, null);
			this.breakDownTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
			resources.ApplyResources(this.breakDownTab, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(5, 205945224, 10));
			// 
			// quickAlertsTabPanel
			// 
			resources.ApplyResources(this.quickAlertsTabPanel, PortfolioTabView2.LookupString(1879563332, typeof(PortfolioMarginsSettingsControl), 4, 'Y'));
			this.quickAlertsTabPanel.Name = PortfolioTabView2.LookupString(1879563335, typeof(QuickAlertsPanel), 7, 'B');
			this.quickAlertsTabPanel.TabItem = this.quickAlertsTab;
			// 
			// quickAlertsTab
			// 
			this.quickAlertsTab.AttachedControl = this.quickAlertsTabPanel;
			this.quickAlertsTab.GlobalItem = false;
			this.quickAlertsTab.Name = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 3, 375084342, null);
			this.quickAlertsTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
			resources.ApplyResources(this.quickAlertsTab, KeyHelpers.ႨႨ(3, 3L, 10, 1133357753));
			// 
			// underlyingExposureTabPanel
			// 
			resources.ApplyResources(this.underlyingExposureTabPanel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196759, 3, 8, 4));
			this.underlyingExposureTabPanel.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196758, 2, 12, 8);
			this.underlyingExposureTabPanel.TabItem = this.underlyingExposureTab;
			// 
			// underlyingExposureTab
			// 
			this.underlyingExposureTab.AttachedControl = this.underlyingExposureTabPanel;
			this.underlyingExposureTab.GlobalItem = false;
			this.underlyingExposureTab.Name = IxroLio.Portfolio.Resources.Import.Ⴓ(null, 5, 375084532, null);
			this.underlyingExposureTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
			resources.ApplyResources(this.underlyingExposureTab, IxroLio.Portfolio.Resources.Import.Ⴓ(null, 4, 375084283, null));
			// 
			// expiryExposureTabPanel
			// 
			resources.ApplyResources(this.expiryExposureTabPanel, KeyHelpers.ႨႨ(3, 10L, 10, 1133357943));
			this.expiryExposureTabPanel.Name = KeyHelpers.ႨႨ(6, 9L, 2, 1133357938);
			this.expiryExposureTabPanel.TabItem = this.expiryExposureTab;
			// 
			// expiryExposureTab
			// 
			this.expiryExposureTab.AttachedControl = this.expiryExposureTabPanel;
			this.expiryExposureTab.GlobalItem = false;
			this.expiryExposureTab.Name = ChartTextHelper.ႨႨ(28, 141280382, 8);
			this.expiryExposureTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
			resources.ApplyResources(this.expiryExposureTab, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295301, null, 8, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderDelta)));
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.CanvasColor = System.Drawing.Color.Empty;
			this.backgroundPanel.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			this.backgroundPanel.Controls.Add(this.tabControl);
			this.backgroundPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.backgroundPanel, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660935, 6, null));
			this.backgroundPanel.Name = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660937, 8, null);
			this.backgroundPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.backgroundPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.backgroundPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.backgroundPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.backgroundPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.backgroundPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.backgroundPanel.Style.GradientAngle = 90;
			// 
			// PortfolioDashboard
			// 
			resources.ApplyResources(this, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660869, 4, null));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.backgroundPanel);
			this.Name = ChartTextHelper.ႨႨ(16, 141279589, 7);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.backgroundPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Every helper from here down follows one gate. For example, key1 = 18 and key2 = 0 give
		/// 18 ^ 0 = 18, so the assignment happens; any other pair leaves color unchanged.
		/// </summary>
		internal static void SetColorSchemePart<T0>(T0 color, DevComponents.DotNetBar.eColorSchemePart part, short key1, short key2) where T0 : DevComponents.DotNetBar.ColorEx {
			if ((key1 ^ key2) == 18) color.ColorSchemePart = part;
		}

		internal static void RedrawPart<T0>(T0 part, int key1, int key2) where T0 : IxroLio.UI.AbstractPartControl {
			if ((key1 ^ key2) == 61) part.FullRedraw();
		}

		internal static double[] GetYValues<T0>(T0 point, int key1, int key2) where T0 : DataPoint {
			return (key1 ^ key2) == 20 ? point.YValues : null;
		}

		internal static void SetChartAreaAlignment<T0, T1>(T1 area, T0 alignWith, int key1, short key2) where T0 : class where T1 : ChartArea {
			if ((key1 ^ key2) == 92) area.AlignWithChartArea = (string)(object)alignWith;
		}

		internal static renlaVel.Dividends GetDividends<T0>(T0 underlying, char key1, short key2) where T0 : galdaLio.Underlyings.Underlying {
			return (key1 ^ key2) == 50 ? underlying.Dividends : null;
		}

		internal static int GetExpiriesCount<T0>(T0 chain, short key1, short key2) where T0 : DataFeed.OptionChain {
			// When the gate fails, the method returns 14 rather than the chain's count. For
			// example, key1 = 16 and key2 = 0 pass the gate and return ExpiriesCount.
			return (key1 ^ key2) == 16 ? chain.ExpiriesCount : 14;
		}

		internal static galdaLio.Portfolio.PortfolioViewExposureSettings GetExposureByExpiry<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewSettings {
			return (key2 ^ key1) == 55 ? settings.ExposureByExpiry : null;
		}

		internal static System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<T0>(T0 combo, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.ComboBoxEx {
			return (key2 ^ key1) == 117 ? combo.Items : null;
		}

		/// <summary>
		/// Returns null without touching the request when the gate fails. The name goes through a
		/// cast via object, so a non-null T1 that is not a string throws InvalidCastException.
		/// </summary>
		internal static RestSharp.IRestRequest AddRequestParameter<T0, T1, T2>(T2 request, T1 name, T0 value, short key1, char key2) where T1 : class where T2 : RestSharp.RestRequest {
			if ((key2 ^ key1) != 97) return null;
			return request.AddParameter((string)(object)name, value);
		}

		internal static void EndComboUpdate<T0>(T0 combo, char key1, char key2) where T0 : System.Windows.Forms.ComboBox {
			if ((key1 ^ key2) == 55) combo.EndUpdate();
		}

		internal static void SetAutoCloseTabs<T0>(T0 tabs, bool autoClose, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperTabControl {
			if ((key1 ^ key2) == 35) tabs.AutoCloseTabs = autoClose;
		}

		internal static char GetKeyChar<T0>(T0 args, short key1, short key2) where T0 : System.Windows.Forms.KeyPressEventArgs {
			return (key1 ^ key2) == 46 ? args.KeyChar : '\u0088';
		}

		internal static DataFeed.SymbolSelection GetHistoricalSymbol<T0>(T0 underlying, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying {
			return (key1 ^ key2) == 97 ? underlying.HistoricalDataSymbol : null;
		}

		/// <summary>
		/// Bundles a table layout with a caption label, a combo box selector and two buttons, so a
		/// row of related controls can be passed around as one object.
		/// </summary>
		internal sealed class ControlGroup {
			internal beeUI.beeTableLayoutPanel Layout;
			internal System.Windows.Forms.Label Caption;
			internal DevComponents.DotNetBar.Controls.ComboBoxEx Selector;
			internal DevComponents.DotNetBar.ButtonX FirstButton;
			internal DevComponents.DotNetBar.ButtonX SecondButton;
		}
	}
}
