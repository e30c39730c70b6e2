/*
 * Hosts a TPO price-style editor, an OptimizeParameterForm2 and a TpoReferenceLinesForm, each
 * docked into its own tab panel of one SuperTabControl. SetStyleParameters accepts only
 * TPOParameters, keeps that object in the shared tabs holder and pushes it to all three editors.
 * GetStyleParameters has each editor write back, then returns the kept object. Until
 * SetStyleParameters has received a TPOParameters instance, GetStyleParameters returns null.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace App.Charting
{
	internal sealed partial class PriceStyleForm : PriceStyleEditor
	{
		private readonly OptimizeParameterForm2 parameterEditor;

		private readonly TpoReferenceLinesForm referenceLinesEditor;

		private IContainer components;

		private PanelEx mainPanel;

		private SuperTabControlPanel referenceLinesPanel;

		/// <summary>
		/// Shared by the constructor, InitializeComponent and the parameter methods, so
		/// InitializeComponent must fill it before the constructor reads its members.
		/// </summary>
		private ChartSettingsControl2.SettingsTabs tabs = new ChartSettingsControl2.SettingsTabs();

		public PriceStyleForm(DataFeed.SymbolSelection portfBase) : base(portfBase)
		{
			this.InitializeComponent();
			base.SetPriceStyle(StockChartDX.PriceStyleEnum.psTPO);
			TpoPriceStyleEditor tpoEditor = new TpoPriceStyleEditor(portfBase);
			miraFen.Resources.CtlPriceSyleTPOOther.SetDock(tpoEditor, DockStyle.Fill, 699, 'ʋ');
			this.tabs.Ⴓ = tpoEditor;
			OptimizeParameterForm2 optimizeEditor = new OptimizeParameterForm2(portfBase);
			miraFen.Resources.CtlPriceSyleTPOOther.SetDock(optimizeEditor, DockStyle.Fill, 481, 'Ǒ');
			this.parameterEditor = optimizeEditor;
			TpoReferenceLinesForm linesEditor = new TpoReferenceLinesForm(portfBase);
			miraFen.Resources.CtlPriceSyleTPOOther.SetDock(linesEditor, DockStyle.Fill, 302, 'Ğ');
			this.referenceLinesEditor = linesEditor;
			// Places the three editors into the tab panels that InitializeComponent created.
			miraFen.Resources.Images.GetChildControls(this.SettingsPanel, '̜', 789).Add(this.tabs.Ⴓ);
			miraFen.Resources.Images.GetChildControls(this.tabs.Ⴈ, 'ϸ', 1009).Add(this.parameterEditor);
			miraFen.Resources.Images.GetChildControls(this.referenceLinesPanel, 'Ώ', 902).Add(this.referenceLinesEditor);
			SuperTabLinearGradientColorTable background = miraFen.Resources.ctlSidebarExpert.BuildLinearGradientTable(ChartOptionsPanel.GetTabStripColorTable(this.tabs.Ⴃ, 'Ȧ', 634), 1018, 'ϔ');
			background.Colors = new Color[]
			{
				SelectChartGroupForm.GetMetroColorParameters(440, 439).CanvasColor
			};
			// Example: a canvas luminance of 40 is at most 127, so White is used for contrast,
			// while 200 gives Black.
			this.tabs.Ⴃ.TabStripColor.ControlBoxDefault.Image = ((calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127) ? Color.White : Color.Black);
			this.tabs.Ⴃ.SelectedTabIndex = 0;
		}

		public override StockChartDX.PriceStyleParameters GetStyleParameters()
		{
			return this.ReadTpoParameters();
		}

		public override void SetStyleParameters(StockChartDX.PriceStyleParameters a)
		{
			StockChartDX.TPOParameters tpoParameters = a as StockChartDX.TPOParameters;
			// Any other parameter type is ignored and leaves the stored object unchanged.
			if (tpoParameters != null)
			{
				this.tabs.Ⴐ = tpoParameters;
				this.ApplyParameters(tpoParameters);
			}
		}

		public override void ApplyParameters(StockChartDX.PriceStyleParameters a)
		{
			StockChartDX.TPOParameters tPOParameters = a as StockChartDX.TPOParameters;
			if (tPOParameters != null)
			{
				this.tabs.Ⴓ.SetStyleParameters(tPOParameters);
				this.parameterEditor.SetStyleParameters(tPOParameters);
				this.referenceLinesEditor.SetStyleParameters(tPOParameters);
			}
		}

		private StockChartDX.TPOParameters ReadTpoParameters()
		{
			StockChartDX.TPOParameters result = null;
			// Without stored parameters the editors are not read and null is returned.
			if (this.tabs.Ⴐ != null)
			{
				// Any return values of these calls are discarded; the result is always the object
				// stored by SetStyleParameters.
				this.tabs.Ⴓ.BuildTpoParameters();
				this.parameterEditor.BuildTpoParameters();
				this.referenceLinesEditor.ReadParameters();
				result = this.tabs.Ⴐ;
			}
			return result;
		}

		protected override void Dispose(bool a)
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if (a && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(a);
		}

		// Designer fields InitializeComponent creates; their declarations were not in the source.
		private SuperTabControlPanel SettingsPanel;
		private SuperTabItem SettingsTab;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PriceStyleForm));
			this.mainPanel = new PanelEx();
			this.tabs.Ⴃ = new SuperTabControl();
			this.SettingsPanel = new SuperTabControlPanel();
			this.SettingsTab = new SuperTabItem();
			this.referenceLinesPanel = new SuperTabControlPanel();
			this.tabs.Ⴍ = new SuperTabItem();
			this.tabs.Ⴈ = new SuperTabControlPanel();
			this.tabs.Ⴀ = new SuperTabItem();
			VolumeOverlaySettingsForm2.RefreshControl(this.mainPanel, 704, 736);
			((ISupportInitialize)this.tabs.Ⴃ).BeginInit();
			VolumeOverlaySettingsForm2.RefreshControl(this.tabs.Ⴃ, 239, 207);
			ImbalanceStyleEditor.SuspendAndBringToFront(this, 864, '̏');
			TpoReferenceLinesForm.ႳႳ(this.mainPanel, Color.Empty, 190, 234);
			PriceStyleEditor.ApplyColorScheme(this.mainPanel, (eDotNetBarStyle)9, 'ǡ', 'ǿ');
			miraFen.Resources.Images.GetChildControls(this.mainPanel, 'ƻ', 434).Add(this.tabs.Ⴃ);
			MainTabsControl.SetDisabledBackColor(this.mainPanel, Color.Empty, 454, 387);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources(resources, this.mainPanel, miraFen.Resources.frmOptimizeParameter.DecodeString(22, 403852722, 4), 922, 1015);
			ObjectSettings.SetControlName(this.mainPanel, miraFen.Resources.frmOptimizeParameter.DecodeString(17, 403852726, 0), 258, 291);
			miraFen.Resources.frmSelectChart.SetAlignment(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 1004, 'ϔ'), StringAlignment.Center, 826, 828);
			miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart(ChartSeriesStyle.GetItemColor(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 748, '˔'), 293, 261), eColorSchemePart.PanelBackground, 424, 'Ɩ');
			miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart(ChartSeriesStyle.GetItemColor(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 621, 'ɕ'), 111, 78), eColorSchemePart.PanelBackground2, 68, 'z');
			FootprintSettingsPanel.SetItemBorder(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 840, 'Ͱ'), (eBorderType)1, 'ʁ', 732);
			miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart(ObjectSettings.GetBorderColor(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 269, 'ĵ'), 190, 203), eColorSchemePart.PanelBorder, 69, '{');
			miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart(LastPriceLineSettingsForm.GetForeColor(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 704, '˸'), '¾', 150), eColorSchemePart.PanelText, 300, 'Ē');
			ChartOptionsPanel.SetGradientAngle(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle(this.mainPanel, 921, 'Ρ'), 90, 311, 'Ģ');
			VolumeOverlaySettingsForm.SetName(RenkoStyleEditor.GetCloseBox(miraFen.Resources.ctlOptimizationEstimate.GetTabControlBox(this.tabs.Ⴃ, 'ά', 959), 'Ĭ', 'Ŋ'), ValueEventArgs.DecodeString(2, 1311280774, null, 16), 'ϗ', 'ϟ');
			VolumeOverlaySettingsForm.SetName(BacktestController.GetMenuBox(miraFen.Resources.ctlOptimizationEstimate.GetTabControlBox(this.tabs.Ⴃ, 'Ȭ', 575), 'ŕ', 356), ValueEventArgs.DecodeString(5, 1311280769, null, 13), 'ʯ', 'ʧ');
			VolumeOverlaySettingsForm.SetName(miraFen.Resources.ctlOptimizationEstimate.GetTabControlBox(this.tabs.Ⴃ, '\u0085', 150), ValueEventArgs.DecodeString(5, 1311280769, null, 24), '»', '³');
			miraFen.Resources.chartBacktest.AddSubItems(miraFen.Resources.ctlChartRibbon.GetSubItems(miraFen.Resources.ctlOptimizationEstimate.GetTabControlBox(this.tabs.Ⴃ, '˺', 745), 'ƹ', 'ǋ'), new BaseItem[]
			{
				BacktestController.GetMenuBox(miraFen.Resources.ctlOptimizationEstimate.GetTabControlBox(this.tabs.Ⴃ, 'Ϛ', 969), '®', 159),
				RenkoStyleEditor.GetCloseBox(miraFen.Resources.ctlOptimizationEstimate.GetTabControlBox(this.tabs.Ⴃ, 'è', 251), 'Ž', 'ě')
			}, 922, 931);
			miraFen.Resources.Images.GetChildControls(this.tabs.Ⴃ, 'ϡ', 1000).Add(this.SettingsPanel);
			miraFen.Resources.Images.GetChildControls(this.tabs.Ⴃ, '͢', 875).Add(this.referenceLinesPanel);
			miraFen.Resources.Images.GetChildControls(this.tabs.Ⴃ, 'ʩ', 672).Add(this.tabs.Ⴈ);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources(resources, this.tabs.Ⴃ, VolumeOverlayPanel.DecodeString(1340935588, 'º', 1), 471, 442);
			ObjectSettings.SetControlName(this.tabs.Ⴃ, VolumeOverlayPanel.DecodeString(1340935588, '\u008A', 1), 500, 469);
			OptimizationDialog.SetReorderTabsEnabled(this.tabs.Ⴃ, true, 'Ģ', 343);
			VolumeOverlaySettingsForm2.SelectTabIndex(this.tabs.Ⴃ, 0, 350, 314);
			miraFen.Resources.chartBacktest.AddSubItems(KagiStyleForm.GetTabItems(this.tabs.Ⴃ, 352, 'ż'), new BaseItem[]
			{
				this.SettingsTab,
				this.tabs.Ⴀ,
				this.tabs.Ⴍ
			}, 693, 652);
			OrderSettings.SetSuperTabStyle(this.tabs.Ⴃ, (eSuperTabStyle)3, 'ß', 132);
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources(resources, this.SettingsPanel, ValueEventArgs.DecodeString(6, 1311280780, null, 16), 879, 770);
			ObjectSettings.SetControlName(this.SettingsPanel, ValueEventArgs.DecodeString(2, 1311280776, null, 0), 846, 879);
			StyleSnapshot.AssignTabItem(this.SettingsPanel, this.SettingsTab, 764, 750);
			HeikinAshiStyleEditor.SetSuperTabAttachedControl(this.SettingsTab, this.SettingsPanel, 'ĵ', 'ũ');
			LineOnCloseSettingsForm.SetGlobalItem(this.SettingsTab, false, '·', 250);
			VolumeOverlaySettingsForm.SetName(this.SettingsTab, miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091716, 'u'), 'Z', 'R');
			IndexRangeEventArgs.SetTabItemColor(this.SettingsTab, (eTabItemColor)16, 22, '\u0016');
			miraFen.Resources.frmSelectChart.ApplyLocalizedResources(resources, this.SettingsTab, ChartStyleOptions.DecodeString(1035087251, 1, '\u0081'), 953, 980);
			resources.ApplyResources(this.referenceLinesPanel, StrategySettingsDialog.DecodeString(null, 223099299, 7));
			this.referenceLinesPanel.Name = StrategySettingsDialog.DecodeString(null, 223099302, 2);
			this.referenceLinesPanel.TabItem = this.tabs.Ⴍ;
			this.tabs.Ⴍ.AttachedControl = this.referenceLinesPanel;
			this.tabs.Ⴍ.GlobalItem = false;
			this.tabs.Ⴍ.Name = miraFen.Resources.chartSignal.DecodeString('\u0088', 5L, 1604655857, 3);
			this.tabs.Ⴍ.PredefinedColor = (eTabItemColor)19;
			resources.ApplyResources(this.tabs.Ⴍ, ChartStyleOptions.DecodeString(1035087239, 8, '\u0018'));
			resources.ApplyResources(this.tabs.Ⴈ, ValueEventArgs.DecodeString(3, 1311280810, null, 18));
			this.tabs.Ⴈ.Name = ValueEventArgs.DecodeString(6, 1311280815, null, 8);
			this.tabs.Ⴈ.TabItem = this.tabs.Ⴀ;
			this.tabs.Ⴀ.AttachedControl = this.tabs.Ⴈ;
			this.tabs.Ⴀ.GlobalItem = false;
			this.tabs.Ⴀ.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091741, '±');
			this.tabs.Ⴀ.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(this.tabs.Ⴀ, ChartStyleOptions.DecodeString(1035087266, 1, '*'));
			resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175786, typeof(HeikinAshiStyleEditor)));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.mainPanel);
			base.Name = ValueEventArgs.DecodeString(2, 1311280795, null, 14);
			this.mainPanel.ResumeLayout(false);
			((ISupportInitialize)this.tabs.Ⴃ).EndInit();
			this.tabs.Ⴃ.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		[SecuritySafeCritical]
		static PriceStyleForm()
		{
			// Runs once before the type is first used, so this registration precedes every
			// constructor call.
			miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
		}
	}
}
