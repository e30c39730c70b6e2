/*
 * A settings control that shows five editing pages for a single portfolio in a tab strip. The
 * constructor builds the layout, tints the tab strip from the current style parameters and picks a
 * control-box image colour by brightness. It then creates each page from the portfolio, or from
 * parts of its chart settings, and docks it into its tab panel. RefreshLayout asks every page to
 * write its control values back into those settings. Dispose releases the pages and drops the
 * portfolio reference.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using galdaLio;
using beeUI;
using IxroLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioView : UserControl
	{
		/// <summary>
		/// These page fields are set in the constructor, read by RefreshLayout and disposed and
		/// nulled by Dispose, so the null checks in RefreshLayout keep it harmless after disposal.
		/// </summary>
		private PortfolioViewSettingsPanel m_ViewSettingsPage;
		private ExposureSettingsControl m_ExposurePage;
		private PortfolioSettingsPanel m_ColorsPage;
		private ExposureSettingsControl m_UnderlyingExposurePage;
		private PortfolioSettingsPanel2 m_DisplayPage;
		protected PortfolioData portfolio;

		private IContainer components;
		private PanelEx mainPanel;
		private SuperTabControl tabsControl;
		private SuperTabControlPanel tabPanelViewSettings;
		private SuperTabItem tabItemViewSettings;
		private SuperTabControlPanel tabPanelExposure;
		private SuperTabItem tabItemExposure;
		private SuperTabControlPanel tabPanelUnderlyingExposure;
		private SuperTabItem tabItemUnderlyingExposure;
		private SuperTabControlPanel tabPanelDisplay;
		private SuperTabItem tabItemDisplay;
		private SuperTabControlPanel tabPanelColors;
		private SuperTabItem tabItemColors;

		/// <summary>
		/// A static constructor runs once, before any instance is created, so this call always
		/// precedes the resource loading in InitializeComponent.
		/// </summary>
		static PortfolioView()
		{
			BloombergCurrencyForm.EnsureResourceResolver();
		}

		/// <summary>
		/// Kept out of the property grid and out of designer-generated code. The getter returns
		/// null once Dispose has run.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData CurrentPortfolio
		{
			get
			{
				return portfolio;
			}
		}

		/// <summary>
		/// InitializeComponent has to run first, because it creates tabsControl and the tab panels
		/// used below. Otherwise the first access would throw a NullReferenceException.
		/// </summary>
		public PortfolioView(PortfolioData portfolio)
		{
			this.InitializeComponent();
			SuperTabColorTable tabStripColor = this.tabsControl.TabStripColor;
			MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
			// The background is given as a one-element colour array, so the tab strip is filled
			// with a single solid colour.
			tabStripColor.Background.Colors = new Color[] { CashFlowSettingsPanel.GetCanvasColor(ref metroParameters, 154, '¼') };
			SuperTabControlBoxStateColorTable controlBoxColors = BloombergImportApplier.GetControlBoxStateColors(this.tabsControl.TabStripColor, 421, 'Ʊ');
			metroParameters = StyleManager.MetroColorGeneratorParameters;
			// The canvas colour's luminance is compared with 127. For example, a value of 200
			// takes the first branch and 100 takes the second.
			controlBoxColors.Image = OptionsDialog.GetColorLuminance(CashFlowSettingsPanel.GetCanvasColor(ref metroParameters, 167, '\u0081'), 504, 428) > 127
				? ChartStripLineStyles.GetContrastColor(1015, '\u0381')
				: SecurityBuilder.PickColor(565, 582);
			// Index 0 is the view-settings tab, since it comes first in the Tabs list that
			// InitializeComponent builds.
			this.tabsControl.SelectedTabIndex = 0;
			this.portfolio = portfolio;
			this.m_ViewSettingsPage = new PortfolioViewSettingsPanel(this.portfolio);
			this.m_ViewSettingsPage.Dock = DockStyle.Fill;
			this.tabPanelViewSettings.Controls.Add(this.m_ViewSettingsPage);
			// This page gets settings produced by a helper from ChartsViewSettings, while the next
			// one is handed ExposureByUnderlying directly.
			this.m_ExposurePage = new ExposureSettingsControl(ControlTextResources.GetExposureSettings(this.portfolio.ChartsViewSettings, 1005, 943));
			this.m_ExposurePage.Dock = DockStyle.Fill;
			this.tabPanelExposure.Controls.Add(this.m_ExposurePage);
			this.m_UnderlyingExposurePage = new ExposureSettingsControl(this.portfolio.ChartsViewSettings.ExposureByUnderlying);
			this.m_UnderlyingExposurePage.Dock = DockStyle.Fill;
			this.tabPanelUnderlyingExposure.Controls.Add(this.m_UnderlyingExposurePage);
			this.m_DisplayPage = new PortfolioSettingsPanel2(this.portfolio);
			this.m_DisplayPage.Dock = DockStyle.Fill;
			this.tabPanelDisplay.Controls.Add(this.m_DisplayPage);
			this.m_ColorsPage = new PortfolioSettingsPanel(this.portfolio);
			this.m_ColorsPage.Dock = DockStyle.Fill;
			this.tabPanelColors.Controls.Add(this.m_ColorsPage);
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.m_ViewSettingsPage != null )
				{
					this.m_ViewSettingsPage.Dispose();
				}
				this.m_ViewSettingsPage = null;
				if ( this.m_ExposurePage != null )
				{
					this.m_ExposurePage.Dispose();
				}
				this.m_ExposurePage = null;
				if ( this.m_UnderlyingExposurePage != null )
				{
					this.m_UnderlyingExposurePage.Dispose();
				}
				this.m_UnderlyingExposurePage = null;
				if ( this.m_DisplayPage != null )
				{
					this.m_DisplayPage.Dispose();
				}
				this.m_DisplayPage = null;
				if ( this.m_ColorsPage != null )
				{
					this.m_ColorsPage.Dispose();
				}
				this.m_ColorsPage = null;
				if ( components != null ) 
				{
					components.Dispose();
					components = null;
				}
				// Clearing this makes CurrentPortfolio return null after disposal.
				this.portfolio = null;
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Nothing is redrawn here. The method only calls each live page's save or apply method in
		/// tab-creation order, so settings changes made on the pages reach the portfolio.
		/// </summary>
		public void RefreshLayout()
		{
			if ( this.m_ViewSettingsPage != null )
			{
				this.m_ViewSettingsPage.SaveSettingsFromControls();
			}
			if ( this.m_ExposurePage != null )
			{
				this.m_ExposurePage.SaveSettings();
			}
			if ( this.m_UnderlyingExposurePage != null )
			{
				this.m_UnderlyingExposurePage.SaveSettings();
			}
			if ( this.m_DisplayPage != null )
			{
				this.m_DisplayPage.SaveSettingsFromControls();
			}
			if ( this.m_ColorsPage != null )
			{
				this.m_ColorsPage.ApplyControlsToSettings();
			}
		}

		/// <summary>
		/// Layout is suspended and the tab control is put in begin-init so that the property
		/// changes below apply as one batch. The strip's tab order comes from Tabs.AddRange: view
		/// settings, exposure, underlying exposure, display, colours. It does not follow the order
		/// in which the panels are added to Controls.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioView));
			this.tabsControl = new SuperTabControl();
			this.tabPanelViewSettings = new SuperTabControlPanel();
			this.tabItemViewSettings = new SuperTabItem();
			this.tabPanelColors = new SuperTabControlPanel();
			this.tabItemColors = new SuperTabItem();
			this.tabPanelDisplay = new SuperTabControlPanel();
			this.tabItemDisplay = new SuperTabItem();
			this.tabPanelUnderlyingExposure = new SuperTabControlPanel();
			this.tabItemUnderlyingExposure = new SuperTabItem();
			this.tabPanelExposure = new SuperTabControlPanel();
			this.tabItemExposure = new SuperTabItem();
			this.mainPanel = new PanelEx();
			((ISupportInitialize)this.tabsControl).BeginInit();
			this.tabsControl.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabsControl
			// 
			this.tabsControl.AutoCloseTabs = false;
			this.tabsControl.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tabsControl.ControlBox.CloseBox.Name = ctlPortfolio.DecodeString(1494300027, null, '\u008F', 7);
			this.tabsControl.ControlBox.MenuBox.Name = ctlPortfolio.DecodeString(1494300020, null, '\u0096', 8);
			this.tabsControl.ControlBox.Name = ctlPortfolio.DecodeString(1494300024, null, '\u0005', 4);
			this.tabsControl.ControlBox.SubItems.AddRange(new BaseItem[] {
				this.tabsControl.ControlBox.MenuBox,
				this.tabsControl.ControlBox.CloseBox});
			this.tabsControl.Controls.Add(this.tabPanelViewSettings);
			this.tabsControl.Controls.Add(this.tabPanelColors);
			this.tabsControl.Controls.Add(this.tabPanelDisplay);
			this.tabsControl.Controls.Add(this.tabPanelUnderlyingExposure);
			this.tabsControl.Controls.Add(this.tabPanelExposure);
			resources.ApplyResources(this.tabsControl, HistogramSettingsControl.DecryptString(5, 3, 388007606));
			this.tabsControl.Name = HistogramSettingsControl.DecryptString(0, 2, 388007607);
			this.tabsControl.ReorderTabsEnabled = true;
			this.tabsControl.SelectedTabIndex = 0;
			this.tabsControl.Tabs.AddRange(new BaseItem[] {
				this.tabItemViewSettings,
				this.tabItemExposure,
				this.tabItemUnderlyingExposure,
				this.tabItemDisplay,
				this.tabItemColors});
			this.tabsControl.TabStyle = (eSuperTabStyle)3;
			// 
			// tabPanelViewSettings
			// 
			resources.ApplyResources(this.tabPanelViewSettings, PortfolioChartControl2.DecodeString(1773931706, 4, 'h', null));
			this.tabPanelViewSettings.Name = PortfolioChartControl2.DecodeString(1773931702, 8, 'Ð', null);
			this.tabPanelViewSettings.TabItem = this.tabItemViewSettings;
			// 
			// tabItemViewSettings
			// 
			this.tabItemViewSettings.AttachedControl = this.tabPanelViewSettings;
			this.tabItemViewSettings.GlobalItem = false;
			this.tabItemViewSettings.Name = HistogramSettingsControl.DecryptString(14, 2, 388007292);
			this.tabItemViewSettings.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(this.tabItemViewSettings, SecurityBuilder.BuildLookupText(998338454, 5, 2));
			// 
			// tabPanelColors
			// 
			resources.ApplyResources(this.tabPanelColors, HistogramSettingsControl.DecryptString(6, 1, 388007044));
			this.tabPanelColors.Name = HistogramSettingsControl.DecryptString(2, 6, 388007043);
			this.tabPanelColors.TabItem = this.tabItemColors;
			// 
			// tabItemColors
			// 
			this.tabItemColors.AttachedControl = this.tabPanelColors;
			this.tabItemColors.GlobalItem = false;
			this.tabItemColors.Name = ctlPortfolio.DecodeString(1494298862, null, 'f', 1);
			this.tabItemColors.PredefinedColor = (eTabItemColor)20;
			resources.ApplyResources(this.tabItemColors, ImportHelper.DecodeText(typeof(AlertsPartControl.AlertGridPanel.ItemHolder5), 13, 6, 1164518788));
			// 
			// tabPanelDisplay
			// 
			resources.ApplyResources(this.tabPanelDisplay, ResourceLookup.DecodeName('Ù', 6, typeof(PortfolioSummaryControl), 1188599063));
			this.tabPanelDisplay.Name = ResourceLookup.DecodeName('£', 4, typeof(GridAccessor), 1188599061);
			this.tabPanelDisplay.TabItem = this.tabItemDisplay;
			// 
			// tabItemDisplay
			// 
			this.tabItemDisplay.AttachedControl = this.tabPanelDisplay;
			this.tabItemDisplay.GlobalItem = false;
			this.tabItemDisplay.Name = BloombergRateRow.DecodeString(1526010907, null, 2, typeof(FormRenameStrategy));
			this.tabItemDisplay.PredefinedColor = (eTabItemColor)19;
			resources.ApplyResources(this.tabItemDisplay, PortfolioView2.DecodeString(3, 11, 7, 499294195));
			// 
			// tabPanelUnderlyingExposure
			// 
			resources.ApplyResources(this.tabPanelUnderlyingExposure, ControlTextResources.DecodeValue(512694682, 13L, 0, 8));
			this.tabPanelUnderlyingExposure.Name = ControlTextResources.DecodeValue(512694674, 0L, 20, 0);
			this.tabPanelUnderlyingExposure.TabItem = this.tabItemUnderlyingExposure;
			// 
			// tabItemUnderlyingExposure
			// 
			this.tabItemUnderlyingExposure.AttachedControl = this.tabPanelUnderlyingExposure;
			this.tabItemUnderlyingExposure.GlobalItem = false;
			this.tabItemUnderlyingExposure.Name = PortfolioChartControl2.DecodeString(1773931744, 7, '³', null);
			this.tabItemUnderlyingExposure.PredefinedColor = (eTabItemColor)18;
			resources.ApplyResources(this.tabItemUnderlyingExposure, ResourceLookup.DecodeName('$', 2, typeof(PortfolioCorrelationPanel), 1188599693));
			// 
			// tabPanelExposure
			// 
			resources.ApplyResources(this.tabPanelExposure, SecurityBuilder.BuildLookupText(998337926, 8, 8));
			this.tabPanelExposure.Name = SecurityBuilder.BuildLookupText(998337930, 4, 3);
			this.tabPanelExposure.TabItem = this.tabItemExposure;
			// 
			// tabItemExposure
			// 
			this.tabItemExposure.AttachedControl = this.tabPanelExposure;
			this.tabItemExposure.GlobalItem = false;
			this.tabItemExposure.Name = BloombergRateRow.DecodeString(1526010925, null, 0, typeof(ctlIxroLioPortfolio.TabResources));
			this.tabItemExposure.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(this.tabItemExposure, BloombergRateRow.DecodeString(1526011898, null, 6, typeof(ExposureSettingsControl)));
			// 
			// mainPanel
			// 
			this.mainPanel.CanvasColor = Color.Empty;
			this.mainPanel.ColorSchemeStyle = (eDotNetBarStyle)9;
			this.mainPanel.Controls.Add(this.tabsControl);
			this.mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.mainPanel, ResourceLookup.DecodeName('å', 4, typeof(AnalysisChartControl), 1188598849));
			this.mainPanel.Name = ResourceLookup.DecodeName('¶', 1, typeof(PayoffSettingsPanel), 1188598852);
			this.mainPanel.Style.Alignment = StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
			this.mainPanel.Style.BackColor2.ColorSchemePart = (eColorSchemePart)52;
			this.mainPanel.Style.Border = (eBorderType)1;
			this.mainPanel.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
			this.mainPanel.Style.ForeColor.ColorSchemePart = (eColorSchemePart)54;
			this.mainPanel.Style.GradientAngle = 90;
			// 
			// PortfolioView
			// 
			resources.ApplyResources(this, ImportHelper.DecodeText(typeof(AlertsPartControl.AlertGridPanel.ItemHolder3), 14, 2, 1164518491));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.Name = PortfolioChartControl2.DecodeString(1773931475, 0, '\u009F', null);
			((ISupportInitialize)this.tabsControl).EndInit();
			this.tabsControl.ResumeLayout(false);
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A holder for related controls and colours. It has no behaviour, so every field starts as
		/// null or as the default Color.
		/// </summary>
		internal sealed class ControlSet
		{
			internal List<PayoffRiskRewardForm> itemList;
			internal Color gradientStart;
			internal Color gradientEnd;
			internal IContainer components;
			internal beeTableLayoutPanel mainLayout;
			internal System.Windows.Forms.Timer refreshTimer;
			internal Panel headerPanel;
			internal beeTableLayoutPanel contentLayout;
			internal Label titleLabel;
			internal Label valueLabel;
			internal Label captionLabel;
			internal Label amountLabel;
			internal Label percentLabel;
			internal Label totalLabel;
			internal Label gainLabel;
			internal Label lossLabel;
			internal Label noteLabel;

			internal ControlSet()
			{
			}
		}

		/// <summary>
		/// Groups labels, colour pickers and a precision input as plain fields. Its empty
		/// constructor leaves all of them null.
		/// </summary>
		internal sealed class ColorPickerSet
		{
			internal IContainer components;
			internal Label headerLabel;
			internal Label dataLabel;
			internal Label rowLabel;
			internal Label columnLabel;
			internal Label marginLabel;
			internal Label balanceLabel;
			internal Label hintLabel;
			internal Label unitLabel;
			internal Label rateLabel;
			internal ColorPickerButton upColorPicker;
			internal ColorPickerButton downColorPicker;
			internal ColorPickerButton zeroColorPicker;
			internal ColorPickerButton gridColorPicker;
			internal ColorPickerButton lineColorPicker;
			internal ColorPickerButton fillColorPicker;
			internal ColorPickerButton textColorPicker;
			internal ColorPickerButton borderColorPicker;
			internal IntegerInput precisionInput;

			internal ColorPickerSet()
			{
			}
		}

		/// <summary>
		/// Auto layout lets the runtime order the fields. Because this is a struct, copying it
		/// copies the control references, not the controls themselves.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct ChartState
		{
			internal PortfolioData portfolioData;
			internal Color backColor;
			internal Color foreColor;
			internal Color gridColor;
			internal Color lineColor;
			internal Color fillColor;
			internal Color borderColor;
			internal IContainer components;
			internal Chart chart;
			internal beeTableLayoutPanel layout;
			internal ToolTip toolTip;
			internal PanelEx panel;
		}
	}
}
