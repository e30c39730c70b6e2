/*
 * Builds a color-options panel: five labels and five color picker buttons for fill, border, text,
 * grid and highlight, placed in a table layout inside a styled panel. The color buttons are
 * internal, so owning code can read and set colors on them directly. The class also has static
 * one-line helpers that read or write properties on chart, TPO, order and strategy-settings
 * objects. Two nested holder classes group related panel and layout fields.
 */
#region using
#region system.dll
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
#endregion // system.dll
#region  beeChart
using calneVo;
#endregion
#endregion using
namespace App.PriceStyles {
/// <summary>
/// Sealed, so the only layout it has is the one built in InitializeComponent.
/// </summary>
internal sealed class StyleOptionsPanel : System.Windows.Forms.UserControl {

	#region IContainer components [private]
	/// <summary>
	/// Required for designer support.
	/// </summary>
	private System.ComponentModel.IContainer components;
	#endregion

	#region Label fillLabel [private]
	private System.Windows.Forms.Label fillLabel;
	#endregion

	#region ColorPickerButton fillColorButton [internal]
	/// <summary>
	/// Internal so that other code can get and set the chosen fill color; the same holds for the
	/// other four color buttons.
	/// </summary>
	internal DevComponents.DotNetBar.ColorPickerButton fillColorButton;
	#endregion

	#region ColorPickerButton borderColorButton [internal]
	internal DevComponents.DotNetBar.ColorPickerButton borderColorButton;
	#endregion

	#region ColorPickerButton textColorButton [internal]
	internal DevComponents.DotNetBar.ColorPickerButton textColorButton;
	#endregion

	#region ColorPickerButton gridColorButton [internal]
	internal DevComponents.DotNetBar.ColorPickerButton gridColorButton;
	#endregion

	#region ColorPickerButton highlightColorButton [internal]
	internal DevComponents.DotNetBar.ColorPickerButton highlightColorButton;
	#endregion

	#region Layout controls [private]
	private beeUI.beeTableLayoutPanel layoutPanel;
	private System.Windows.Forms.Label gridLabel;
	private System.Windows.Forms.Label borderLabel;
	private System.Windows.Forms.Label textLabel;
	private System.Windows.Forms.Label highlightLabel;
	private DevComponents.DotNetBar.PanelEx containerPanel;
	#endregion

	#region Constructors / Destructors

	/// <summary>
	/// Every control field stays null until InitializeComponent has run.
	/// </summary>
	public StyleOptionsPanel() {
		InitializeComponent();
	}

	#endregion
	#region CleanUp (protected)

	/// <override></override>
	protected override void Dispose( bool disposing ) {
	    // The shown code never assigns components, so the null check is needed to keep Dispose
	    // from throwing.
	    if (disposing) {
			if ( components != null ) components.Dispose();
		}
	    // Runs whether disposing is true or false, so the base control always releases its child
	    // controls and handle.
	    base.Dispose( disposing );
	}
	#endregion

	#region Resources
	#region InitializeComponent (private)

	/// <summary>
	/// Creates every control first, then configures each one, then nests layoutPanel in
	/// containerPanel and containerPanel in this control. It ends with ResumeLayout(false) on
	/// layoutPanel, containerPanel and this control, in that order, which leaves layout pending
	/// instead of running it at once. Each color button draws its selected-color swatch as a 12×12
	/// rectangle at offset (2,2), covering pixels 2 to 13. The highlight button and containerPanel
	/// set their properties directly.
	/// </summary>
	private void InitializeComponent() {
                System.ComponentModel.ComponentResourceManager resources;
                resources = new System.ComponentModel.ComponentResourceManager(typeof(StyleOptionsPanel));
                layoutPanel = new beeUI.beeTableLayoutPanel();
                fillLabel = new System.Windows.Forms.Label();
                gridLabel = new System.Windows.Forms.Label();
                borderLabel = new System.Windows.Forms.Label();
                textLabel = new System.Windows.Forms.Label();
                highlightLabel = new System.Windows.Forms.Label();
                fillColorButton = new DevComponents.DotNetBar.ColorPickerButton();
                borderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
                textColorButton = new DevComponents.DotNetBar.ColorPickerButton();
                gridColorButton = new DevComponents.DotNetBar.ColorPickerButton();
                highlightColorButton = new DevComponents.DotNetBar.ColorPickerButton();
                containerPanel = new DevComponents.DotNetBar.PanelEx();
                FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(layoutPanel, '¢', 129);
                FootprintSettingsForm.ShowControl<System.Windows.Forms.Control>(containerPanel, 'Ί', 937);
                FootprintSettingsForm.SuspendAndRefresh<System.Windows.Forms.Control>(this, 106, 45);

                // layoutPanel
                PriceStyleSettingsForm3.SetControlColor<System.Windows.Forms.Control>(layoutPanel, miraFen.Resources.frmStrategySettings.Ⴄ(912, 955), 65, 101);
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, layoutPanel, miraFen.Properties.Resources.Ⴄ(null, 0, 1934101972), 70, 59);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 1016, 'ϫ'), fillLabel, 1, 1, 'θ', 1023);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 13, '\u001E'), gridLabel, 1, 4, '˓', 660);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 924, 'Ώ'), borderLabel, 1, 2, '\u008B', 204);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 982, 'υ'), textLabel, 1, 3, 'Ƭ', 491);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 369, 'Ţ'), highlightLabel, 1, 5, '\u009F', 216);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 584, 'ɛ'), fillColorButton, 3, 1, 'ɠ', 551);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 551, 'ȴ'), borderColorButton, 3, 2, ':', 125);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 461, 'Ǟ'), textColorButton, 3, 3, '/', 104);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 469, 'ǆ'), gridColorButton, 3, 4, 'r', 53);
                miraFen.Resources.ctlSidebarExpert.Ⴗ<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ControlLayoutHelper.Ⴜ<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 156, '\u008F'), highlightColorButton, 3, 5, '\u009B', 220);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(layoutPanel, miraFen.Properties.Resources.Ⴄ(null, 3, 1934101975), 316, 328);

                // fillLabel
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, fillLabel, TypeHelpers.ႭႤ(8, 1553595105, typeof(ႷႣႤ), 3), 386, 511);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(fillLabel, TypeHelpers.ႭႤ(1, 1553595112, typeof(ႼႼ), 1), 376, 268);

                // gridLabel
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, gridLabel, miraFen.Resources.Images.Ⴗ(4L, 1376436805, 5), 539, 614);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(gridLabel, miraFen.Resources.Images.Ⴗ(0L, 1376436800, 0), 194, 182);

                // borderLabel
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, borderLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 2, 736734929, 15L), 838, 827);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(borderLabel, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 1, 736734930, 11L), 564, 576);

                // textLabel
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, textLabel, miraFen.Properties.Resources.Ⴄ(null, 3, 1934101971), 33, 92);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(textLabel, miraFen.Properties.Resources.Ⴄ(null, 8, 1934101976), 865, 789);

                // highlightLabel
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, highlightLabel, RenkoSettingsControl.ႣႨ(7, 7L, 1868265895), 690, 719);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(highlightLabel, RenkoSettingsControl.ႣႨ(8, 2L, 1868265896), 770, 886);

                // fillColorButton
                StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(fillColorButton, System.Windows.Forms.AccessibleRole.PushButton, 269, 'Ĉ');
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, fillColorButton, miraFen.Resources.ctlChartRibbon.Ⴐ(0, 1049562669, 2), 705, 700);
                RenkoSettingsControl.ႣႤ<System.Drawing.Image, DevComponents.DotNetBar.ButtonX>(fillColorButton, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject<string, System.Resources.ResourceManager>(resources, miraFen.Resources.Images.Ⴗ(0L, 1376437780, 7), 'Ĩ', 290), 798, 805);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(fillColorButton, miraFen.Resources.ctlChartRibbon.Ⴐ(16, 1049562670, 1), 23, 99);
                ChartSelectionPanel.SetColorImageRectangle<DevComponents.DotNetBar.ColorPickerButton>(fillColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 934, 980);
                miraFen.Resources.FrmColoredAreas.Ⴗ<DevComponents.DotNetBar.PopupItemControl>(fillColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '\u0014', 'L');

                // borderColorButton
                StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(borderColorButton, System.Windows.Forms.AccessibleRole.PushButton, 323, 'ņ');
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, borderColorButton, miraFen.Resources.ctlChart.Ⴅ(0, 1009522249, null, null), 650, 759);
                RenkoSettingsControl.ႣႤ<System.Drawing.Image, DevComponents.DotNetBar.ButtonX>(borderColorButton, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject<string, System.Resources.ResourceManager>(resources, miraFen.Resources.ctlChartRibbon.Ⴐ(12, 1049562659, 8), '̑', 795), 330, 369);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(borderColorButton, miraFen.Resources.ctlChart.Ⴅ(8, 1009522241, null, null), 267, 383);
                ChartSelectionPanel.SetColorImageRectangle<DevComponents.DotNetBar.ColorPickerButton>(borderColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 84, 38);
                miraFen.Resources.FrmColoredAreas.Ⴗ<DevComponents.DotNetBar.PopupItemControl>(borderColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '͎', '̖');

                // textColorButton
                StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(textColorButton, System.Windows.Forms.AccessibleRole.PushButton, 146, '\u0097');
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, textColorButton, ResourceLookup.Ⴓ(0, null, null, 2009569468), 93, 32);
                RenkoSettingsControl.ႣႤ<System.Drawing.Image, DevComponents.DotNetBar.ButtonX>(textColorButton, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject<string, System.Resources.ResourceManager>(resources, miraFen.Properties.Resources.Ⴄ(null, 8, 1934101961), 'ů', 357), 514, 569);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(textColorButton, ResourceLookup.Ⴓ(5, null, null, 2009569465), 38, 82);
                ChartSelectionPanel.SetColorImageRectangle<DevComponents.DotNetBar.ColorPickerButton>(textColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 482, 400);
                miraFen.Resources.FrmColoredAreas.Ⴗ<DevComponents.DotNetBar.PopupItemControl>(textColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ϸ', 'Π');

                // gridColorButton
                StrategySettingsForm.SetAccessibleRole<System.Windows.Forms.Control>(gridColorButton, System.Windows.Forms.AccessibleRole.PushButton, 768, '̅');
                VolumeOverlayOptionsPanel.ApplyResourceText<string, System.ComponentModel.ComponentResourceManager, object>(resources, gridColorButton, miraFen.Resources.Images.Ⴗ(2L, 1376436757, 8), 951, 970);
                RenkoSettingsControl.ႣႤ<System.Drawing.Image, DevComponents.DotNetBar.ButtonX>(gridColorButton, (System.Drawing.Image)ChartObjectSettings.LoadResourceObject<string, System.Resources.ResourceManager>(resources, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 7, 736734875, 5L), '˸', 754), 491, 464);
                PriceStyleOptionsPanel.SetControlName<System.Windows.Forms.Control, string>(gridColorButton, miraFen.Resources.Images.Ⴗ(0L, 1376436763, 6), 735, 683);
                ChartSelectionPanel.SetColorImageRectangle<DevComponents.DotNetBar.ColorPickerButton>(gridColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 440, 458);
                miraFen.Resources.FrmColoredAreas.Ⴗ<DevComponents.DotNetBar.PopupItemControl>(gridColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ȝ', 'Ʉ');

                // highlightColorButton
                highlightColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
                resources.ApplyResources(highlightColorButton, miraFen.Properties.Resources.Ⴄ(null, 8, 1934101992));
                highlightColorButton.Image = ((System.Drawing.Image)(resources.GetObject(TypeHelpers.ႭႤ(6, 1553595274, typeof(miraFen.ctlChart.ႭႣႨႳ), 28))));
                highlightColorButton.Name = miraFen.Properties.Resources.Ⴄ(null, 6, 1934101990);
                highlightColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
                highlightColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

                // containerPanel
                containerPanel.CanvasColor = System.Drawing.SystemColors.Control;
                containerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
                containerPanel.Controls.Add(layoutPanel);
                containerPanel.DisabledBackColor = System.Drawing.Color.Empty;
                resources.ApplyResources(containerPanel, TypeHelpers.ႭႤ(6, 1553595109, typeof(miraFen.Resources.DataManager), 7));
                containerPanel.Name = TypeHelpers.ႭႤ(3, 1553595104, typeof(miraFen.Resources.frmObjectProperties), 18);
                containerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
                containerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                containerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                containerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                containerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                containerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                containerPanel.Style.GradientAngle = 90;
                resources.ApplyResources(this, ResourceLookup.Ⴓ(3, null, null, 2009569454));

                // StyleOptionsPanel
                base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                base.Controls.Add(containerPanel);
                this.DoubleBuffered = true;
                Name = miraFen.Resources.ctlChart.Ⴅ(8, 1009521895, null, null);
                layoutPanel.ResumeLayout(false);
                containerPanel.ResumeLayout(false);
                ResumeLayout(false);
	}
	#endregion
	#endregion

	#region Static helpers
	#region Type initializer
	/// <summary>
	/// Runs once, before the first use of any member of this type.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	static StyleOptionsPanel() {
	  		miraFen.Resources.frmSelectChart.Ⴐ();
	}
	#endregion
	#region IsTpoOptionEnabled<T0>
	/// <summary>
	/// Returns the parameters' IsReferenceLineEnabled flag; key1 and key2 take no part in the
	/// result.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static bool IsTpoOptionEnabled<T0>(T0 parameters, int key1, char key2) where T0 : global::StockChartDX.TPOParameters {
		return ((StockChartDX.TPOParameters)(parameters)).IsReferenceLineEnabled;
	}
	#endregion
	#region IsReferenceLabelVisible<T0>
	/// <summary>
	/// Returns IsReferenceLineTextLabelsVisible from the same kind of TPO parameters.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static bool IsReferenceLabelVisible<T0>(T0 parameters, char key1, short key2) where T0 : global::StockChartDX.TPOParameters {
		return ((StockChartDX.TPOParameters)(parameters)).IsReferenceLineTextLabelsVisible;
	}
	#endregion
	#region GetDrawItemIndex<T0>
	[System.Security.SecuritySafeCritical()]
	internal static int GetDrawItemIndex<T0>(T0 args, short key1, int key2) where T0 : global::System.Windows.Forms.DrawItemEventArgs {
		return ((System.Windows.Forms.DrawItemEventArgs)(args)).Index;
	}
	#endregion
	#region GetBaseColor
	/// <summary>
	/// Parameters arrive by ref, and the method only reads BaseColor.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static global::System.Drawing.Color GetBaseColor(
		ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, char key2)
	{
		return parameters.BaseColor;
	}
	#endregion
	#region SetNumLines<T0>
	/// <summary>
	/// Writes the count straight into NumLines with no range check.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static void SetNumLines<T0>(T0 parameters, int numLines, char key1, char key2) where T0 : global::StockChartDX.ThreeLineBreakParameters {
		((StockChartDX.ThreeLineBreakParameters)(parameters)).NumLines = numLines;
	}
	#endregion
	#region SetLeftDisplayItem<T0>
	[System.Security.SecuritySafeCritical()]
	internal static void SetLeftDisplayItem<T0>(T0 parameters, global::StockChartDX.TradesAndVolumesDisplayItem item, int key1, short key2) where T0 : global::StockChartDX.CandlesFootprintParameters {
		((StockChartDX.CandlesFootprintParameters)(parameters)).LeftDisplayItem = item;
	}
	#endregion
	#region SetSeries1<T0,T1>
	/// <summary>
	/// The first generic parameter is the series and the second is the area, but the arguments come
	/// area first.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static void SetSeries1<T0, T1>(T1 area, T0 series, char key1, short key2) where T0 : global::StockChartDX.AreaSeriesIdentifier where T1 : global::StockChartDX.ColoredAreaData {
		area.Series1 = series;
	}
	#endregion
	#region ApplyObjectPosition<T0,T1>
	/// <summary>
	/// objectName is cast through object to String, so a non-null value that is not a string throws
	/// InvalidCastException.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static void ApplyObjectPosition<T0, T1>(T0 chart, T1 objectName, int startRecord, double startValue, int endRecord, double endValue, int key1, char key2) where T0 : global::StockChartDX.StockChartControl where T1 : class {
		((StockChartDX.StockChartControl)(chart)).SetObjectPosition(((System.String)(((System.Object)(objectName)))), startRecord, startValue, endRecord, endValue);
	}
	#endregion
	#region DrawStudyLine<T0,T1>
	/// <summary>
	/// key goes through the same cast to String before DrawLineStudy is called.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static void DrawStudyLine<T0, T1>(T1 chart, global::StockChartDX.ObjectType objectType, T0 key, char key1, int key2) where T0 : class where T1 : global::StockChartDX.StockChartControl {
		((StockChartDX.StockChartControl)(chart)).DrawLineStudy(objectType, ((System.String)(((System.Object)(key)))));
	}
	#endregion
	#region GetOrderPValue<T0>
	[System.Security.SecuritySafeCritical()]
	internal static double GetOrderPValue<T0>(T0 order, int key1, short key2) where T0 : global::fenviLin.TradingObjects.Order {
		return order.PValue;
	}
	#endregion
	#region GetUiSyncContext
	/// <summary>
	/// Returns the current thread's context, which is null on a thread that has none; call it on
	/// the UI thread to capture that thread's context.
	/// </summary>
	[System.Security.SecuritySafeCritical()]
	internal static global::System.Threading.SynchronizationContext GetUiSyncContext(int key1, int key2) {
		return System.Threading.SynchronizationContext.Current;
	}
	#endregion
	#region SetQuantityAmountMode<T0>
	[System.Security.SecuritySafeCritical()]
	internal static void SetQuantityAmountMode<T0>(T0 settings, global::calneVo.QuantityAmountMode mode, int key1, char key2) where T0 : global::calneVo.StrategySettings {
		settings.QuantityAmountMode = mode;
	}
	#endregion
#endregion
	#region Auxiliary classes
	#region TabPanelSet (internal)
	/// <summary>
	/// Plain holder of panel references with no logic; every field is null until a caller assigns
	/// it.
	/// </summary>
	internal sealed class TabPanelSet {

		internal System.ComponentModel.IContainer Components;
		internal DevComponents.DotNetBar.SuperTabControlPanel FirstTabPanel;
		internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
		internal DevComponents.DotNetBar.SuperTabControlPanel ThirdTabPanel;
		internal DevComponents.DotNetBar.PanelEx FirstPanel;
		internal DevComponents.DotNetBar.PanelEx SecondPanel;
		internal DevComponents.DotNetBar.PanelEx ThirdPanel;
		internal DevComponents.DotNetBar.PanelEx FourthPanel;

		internal TabPanelSet() {
		}
	}
	#endregion
	#region ListLayoutSet (internal)
	/// <summary>
	/// Groups a layout panel and a list view with their container; it does not dispose Components
	/// itself.
	/// </summary>
	internal sealed class ListLayoutSet {

		internal System.ComponentModel.IContainer Components;
		internal beeUI.beeTableLayoutPanel LayoutPanel;
		internal DevComponents.DotNetBar.Controls.ListViewEx ListView;

		internal ListLayoutSet() {
		}
	}
	#endregion
	#endregion
}
}
