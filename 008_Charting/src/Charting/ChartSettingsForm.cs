/*
 * Edits a chart's display settings in a tabbed dialog. The constructor copies the chart's current
 * price style, colors, flags, panel header font and signal colors into the tab controls, and OK
 * writes them back through ApplySettings. The price style is chosen by combo index. Indexes 2 to 5
 * can take extra values from a parameter dialog, which are kept in a shared list that
 * ApplySettings reads. When the source settings panel reports a change, OK first switches the
 * chart's source and waits for the chart's OnFinishedLoadingData event before applying; otherwise
 * it applies at once.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeChart;
using DataFeed;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace Charting
{
	internal sealed partial class ChartSettingsForm : MetroForm
	{
		/// <summary>
		/// Fills every tab from the given chart. The handlers are attached before the controls
		/// receive their initial values, so setting PrimaryCombo below already runs
		/// OnPriceStyleChanged and sets the Apply button and the volume color row for the current
		/// style.
		/// </summary>
		public ChartSettingsForm(ctlChart2 chart)
		{
			this.priceStyleParameters = new List<double>();
			this.InitializeComponent();
			beeChart.Resources.DataManager.ႠႷ(this, 694, 687);
			if (!this.IsHandleCreated)
				this.CreateHandle();
			_ = this.Handle;

			// The form keeps its designer icon unless a file exists at the combined path.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
			if (File.Exists(iconPath))
				this.Icon = new Icon(iconPath);

			// sourceSettings stays null when the chart or its source is null, or when the call
			// returns null. OnOkClick then skips source validation and never switches sources.
			if (chart != null && chart.Source != null)
			{
				this.sourceSettings = beeChart.Properties.Resources.Ⴜ(chart.Source, 941, 'ό');
				if (this.sourceSettings != null)
				{
					((Control)this.sourceSettings).Dock = DockStyle.Fill;
					this.sourcePanel.Controls.Add((Control)this.sourceSettings);
					// The client area is the panel's reported size plus fixed margins: if the two
					// calls return 600 and 400, the client size becomes 640 by 519. It is
					// reassigned only when it differs.
					int width = 40 + beeChart.Properties.Resources.ႤႰ(this.sourceSettings, 209, 230);
					int height = 119 + TabbedBookView.GetIdealHeight(this.sourceSettings, 358, 349);
					if (this.ClientSize.Width != width || this.ClientSize.Height != height)
						this.ClientSize = new Size(width, height);
				}
			}

			this.settingsTabs.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			// A luminance above 127 takes the first image and 127 or less takes the second, so 128
			// uses the first and 127 the second. The same threshold is used for the highlight and
			// reset colors below.
			this.settingsTabs.TabStripColor.ControlBoxDefault.Image = OrderRequest.GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, 824, 885) > 127
				? beeChart.Resources.ctlSidebarAlerts.Ⴄ('ɀ', 'ȷ')
				: TabbedBookView.PickStatusColor('Ȑ', 557);
			this.settingsTabs.SelectedTabIndex = 0;
			// Cached once because the highlight color fallback below needs the same comparison.
			int canvasLuminance = OrderRequest.GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, 632, 565);

			this.chart = chart;
			this.generalSettings.PrimaryCombo.SelectedIndexChanged += this.OnPriceStyleChanged;
			this.generalSettings.ApplyButton.Click += this.OnParametersClick;
			this.generalSettings.EnableCheck.CheckedChanged += this.OnBackgroundTextCheckedChanged;

			// Maps the chart's price style to a PrimaryCombo index. ApplySettings reverses this
			// mapping, so the two switches must keep the same order: 2 Point and Figure, 3 Renko,
			// 4 Kagi, 5 Three Line Break, 6 EquiVolume, 7 EquiVolume Shadow, 8 Candle Volume, 9
			// Heikin Ashi. Any style not listed leaves the combo unchanged.
			switch (chart.StockChartX1.PriceStyle)
			{
				case STOCKCHARTXLib.PriceStyle.psStandard:
					// psStandard is split into index 0 or 1. Index 0 is chosen when this lookup is
					// negative, or when the second lookup equals 501. Every other result gives
					// index 1, which ApplySettings turns into ChangeStyle(true).
					if (LayoutHelper.Ⴜ(chart.StockChartX1, chart.GetSymbol() + "", 779, 844) < 0)
						this.generalSettings.PrimaryCombo.SelectedIndex = 0;
					else if ((int)beeChart.Resources.ctlChartRibbon.ႣႣ(chart.StockChartX1, chart.GetSymbol() + "", 73, 84) == 501)
						this.generalSettings.PrimaryCombo.SelectedIndex = 0;
					else
						this.generalSettings.PrimaryCombo.SelectedIndex = 1;
					break;
				case STOCKCHARTXLib.PriceStyle.psPointAndFigure:
					this.generalSettings.PrimaryCombo.SelectedIndex = 2;
					break;
				case STOCKCHARTXLib.PriceStyle.psRenko:
					this.generalSettings.PrimaryCombo.SelectedIndex = 3;
					break;
				case STOCKCHARTXLib.PriceStyle.psKagi:
					this.generalSettings.PrimaryCombo.SelectedIndex = 4;
					break;
				case STOCKCHARTXLib.PriceStyle.psThreeLineBreak:
					this.generalSettings.PrimaryCombo.SelectedIndex = 5;
					break;
				case STOCKCHARTXLib.PriceStyle.psEquiVolume:
					this.generalSettings.PrimaryCombo.SelectedIndex = 6;
					break;
				case STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow:
					this.generalSettings.PrimaryCombo.SelectedIndex = 7;
					break;
				case STOCKCHARTXLib.PriceStyle.psCandleVolume:
					this.generalSettings.PrimaryCombo.SelectedIndex = 8;
					break;
				case STOCKCHARTXLib.PriceStyle.psHeikinAshi:
					this.generalSettings.PrimaryCombo.SelectedIndex = 9;
					break;
			}

			this.colorSettings.GridColorButton.SelectedColor = SignalColorPanel.GetChartColor(chart.StockChartX1, 400, 469);
			this.colorSettings.FillColorButton.SelectedColor = SignalColorPanel.GetChartColor(chart.StockChartX1, 991, 921);
			this.colorSettings.UpColorButton.SelectedColor = beeChart.Properties.Resources.ႤႤ(chart.StockChartX1, 'ǫ', 408);
			this.colorSettings.DownColorButton.SelectedColor = ParameterEditForm.GetDownColor(chart.StockChartX1, '³', 194);
			this.colorSettings.AxisColorButton.SelectedColor = beeChart.Resources.ctlSidebarAlerts.ႰႠ(chart.StockChartX1, 'X', 75);
			this.colorSettings.TextColorButton.SelectedColor = beeChart.Resources.ctlSidebarAlerts.ႰႠ(chart.StockChartX1, 'ł', 342);
			// A negative lookup result means there is no per-symbol color to read, so the
			// highlight button falls back to the same luminance-based choice used for the control
			// box image.
			if (LayoutHelper.Ⴜ(chart.StockChartX1, chart.GetSymbol() + "", 891, 828) < 0)
				this.colorSettings.HighlightColorButton.SelectedColor = canvasLuminance > 127
					? beeChart.Resources.ctlSidebarAlerts.Ⴄ('Ë', '¼')
					: TabbedBookView.PickStatusColor('Ʒ', 394);
			else
				this.colorSettings.HighlightColorButton.SelectedColor = ControlNameLookup.ႣႳ(chart.StockChartX1, chart.GetSymbol() + "", 'Ʒ', 'Ɗ');
			this.colorSettings.BorderColorButton.SelectedColor = LayoutHelper.ႭႳ(chart.StockChartX1, 194, 167);
			this.colorSettings.LineColorButton.SelectedColor = beeChart.beeOptimizationDialogManager.Ⴜ(chart.StockChartX1, 457, 482);
			// The shadow and background buttons are tied to CandleDownOutlineColor and the chart's
			// VolumeColor. ApplySettings writes them back to the same two properties.
			this.colorSettings.ShadowColorButton.SelectedColor = chart.StockChartX1.CandleDownOutlineColor;
			this.colorSettings.BackgroundColorButton.SelectedColor = chart.VolumeColor;

			// The check boxes are paired with chart properties by what they read here, not by
			// their names; for example, ShowTitleCheck holds XGrid and ShowGridCheck holds
			// HorizontalSeparators. ApplySettings writes each pair back in the same pairing.
			this.generalSettings.CountInput.Value = chart.StockChartX1.RightDrawingSpacePixels;
			this.generalSettings.ShowVolumeCheck.Checked = chart.StockChartX1.ThreeDStyle;
			this.generalSettings.ShowTitleCheck.Checked = chart.StockChartX1.XGrid;
			this.generalSettings.ShowAxesCheck.Checked = chart.StockChartX1.YGrid;
			this.generalSettings.ShowGridCheck.Checked = chart.StockChartX1.HorizontalSeparators;
			this.generalSettings.ShowLegendCheck.Checked = chart.StockChartX1.ShowIndicatorsInPanelTitle;
			this.generalSettings.ShowTooltipCheck.Checked = chart.DrawIndicatorsValuesOnAxis;
			this.generalSettings.ShowMarkersCheck.Checked = chart.StockChartX1.DarvasBoxes;
			// Checked means any scale other than semi-log. Because ApplySettings writes checked as
			// linear, any other scale type comes back as linear after OK.
			this.generalSettings.ShowLabelsCheck.Checked = chart.StockChartX1.ScaleType != STOCKCHARTXLib.ScaleType.stSemiLogScale;
			this.generalSettings.EnableCheck.Checked = chart.EnableBackgroundText;
			this.generalSettings.ShowNotesCheck.Checked = chart.DisplayOpenPositionLine;
			this.generalSettings.ShowBordersCheck.Checked = chart.IncludeDrawingsInTemplate;
			// Index 0 means the background symbol is shown and 1 means it is hidden; ApplySettings
			// tests for index 0 when writing it back.
			this.generalSettings.FourthCombo.SelectedIndex = !chart.ShowBackgroundSymbol ? 1 : 0;
			// Set directly because EnableCheck's handler only fires when its checked state
			// changes, which it may not have done.
			this.generalSettings.FourthCombo.Enabled = this.generalSettings.EnableCheck.Checked;
			this.generalSettings.ThirdCombo.SelectedIndex = chart.OrdersToTheRight ? 1 : 0;
			// Close maps to 0 and every other price element maps to 1. ApplySettings turns 1 into
			// Average, so any other element becomes Average once OK is pressed.
			this.generalSettings.SecondaryCombo.SelectedIndex = chart.PriceElement != lorreRia.ChartPriceElement.Close ? 1 : 0;

			string fontName = chart.StockChartX1.GetPanelsHeaderFontName();
			int fontSize = chart.StockChartX1.GetPanelsHeaderFontSize();
			bool bold = chart.StockChartX1.GetPanelsHeaderFontBold();
			bool italic = chart.StockChartX1.GetPanelsHeaderFontItalic();
			bool underline = chart.StockChartX1.GetPanelsHeaderFontUnderline();
			bool strikeOut = chart.StockChartX1.GetPanelsHeaderFontStrikeOut();
			// Rebuilds a FontStyle from the four separate flags the chart exposes. For example,
			// bold plus underline gives Bold | Underline.
			FontStyle style = FontStyle.Regular;
			if (bold)
				style |= FontStyle.Bold;
			if (italic)
				style |= FontStyle.Italic;
			if (underline)
				style |= FontStyle.Underline;
			if (strikeOut)
				style |= FontStyle.Strikeout;
			using (Font font = new Font(fontName, fontSize, style))
			{
				this.fontSelection.SelectedFont = font;
			}
			this.signalColors.LoadColors(chart != null ? chart.SignalsStyle : null);
		}

		/// <summary>
		/// Disposing components also releases TabIcons, which was created with that container as
		/// its owner.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IContainer container = this.components;
				if (container != null)
					container.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree. The five tab panels sit inside settingsTabs, which spans five
		/// columns of layoutPanel. The Defaults, OK and Cancel buttons sit in row 3 at columns 1, 3
		/// and 5. okButton and cancelButton carry DialogResult OK and Cancel, so either one closes
		/// the dialog unless a handler resets DialogResult. Tabs are added in the order source,
		/// general, colors, font, signals.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsForm));
			this.TabIcons = new ImageList(this.components);
			this.layoutPanel = new beeTableLayoutPanel();
			this.settingsTabs = new SuperTabControl();
			this.sourceTabPanel = new SuperTabControlPanel();
			this.sourceTab = new SuperTabItem();
			this.generalTabPanel = new SuperTabControlPanel();
			this.generalSettings = new OptimizationPanel();
			this.generalTab = new SuperTabItem();
			this.signalsTabPanel = new SuperTabControlPanel();
			this.signalColors = new SignalColorPanel();
			this.signalsTab = new SuperTabItem();
			this.fontTabPanel = new SuperTabControlPanel();
			this.fontSelection = new ctlFontSelection();
			this.fontTab = new SuperTabItem();
			this.colorsTabPanel = new SuperTabControlPanel();
			this.colorSettings = new ColorSettingsPanel();
			this.colorsTab = new SuperTabItem();
			this.okButton = new ButtonX();
			this.cancelButton = new ButtonX();
			this.defaultsButton = new ButtonX();
			this.backgroundPanel = new PanelEx();
			this.sourcePanel = new PanelEx();
			this.layoutPanel.SuspendLayout();
			((ISupportInitialize)this.settingsTabs).BeginInit();
			this.settingsTabs.SuspendLayout();
			this.sourceTabPanel.SuspendLayout();
			this.generalTabPanel.SuspendLayout();
			this.signalsTabPanel.SuspendLayout();
			this.fontTabPanel.SuspendLayout();
			this.colorsTabPanel.SuspendLayout();
			this.backgroundPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TabIcons
			// 
			this.TabIcons.ImageStream = ((ImageListStreamer)(resources.GetObject("")));
			this.TabIcons.TransparentColor = Color.Fuchsia;
			this.TabIcons.Images.SetKeyName(0,"/6;component/images/ToolStrip.png");
			this.TabIcons.Images.SetKeyName(1,"/6;component/images/Backtest.png");
			this.TabIcons.Images.SetKeyName(2,"/6;component/images/Styles.png");
			this.TabIcons.Images.SetKeyName(3,"/6;component/images/Style.png");
			this.TabIcons.Images.SetKeyName(4,"/6;component/images/Backgrounds.png");
			this.TabIcons.Images.SetKeyName(5,"/6;component/images/object.png");
			this.TabIcons.Images.SetKeyName(6,"/6;component/images/Orders.png");
			this.TabIcons.Images.SetKeyName(7,"/6;component/images/ToolStrip.png");
			this.TabIcons.Images.SetKeyName(8,"/6;component/images/ClearStyle.png");
			this.TabIcons.Images.SetKeyName(9,"/6;component/images/Objects.png");
			this.TabIcons.Images.SetKeyName(10,"/6;component/images/Symbols.png");
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = beeChart.Resources.frmSelectChartGroup.Ⴜ(554, 619);
			resources.ApplyResources(this.layoutPanel, "Ⴃ");
			this.layoutPanel.Controls.Add(this.settingsTabs, 1, 1);
			this.layoutPanel.Controls.Add(this.okButton, 3, 3);
			this.layoutPanel.Controls.Add(this.cancelButton, 5, 3);
			this.layoutPanel.Controls.Add(this.defaultsButton, 1, 3);
			this.layoutPanel.Name = "Ⴃ";
			// 
			// settingsTabs
			// 
			this.settingsTabs.CloseButtonOnTabsAlwaysDisplayed = false;
			this.layoutPanel.SetColumnSpan(this.settingsTabs, 5);
			// 
			// 
			// 
			this.settingsTabs.ControlBox.CloseBox.Name = "";
			this.settingsTabs.ControlBox.MenuBox.Name = "";
			this.settingsTabs.ControlBox.Name = "";
			this.settingsTabs.ControlBox.SubItems.AddRange(new BaseItem[] {
				this.settingsTabs.ControlBox.MenuBox,
				this.settingsTabs.ControlBox.CloseBox});
			this.settingsTabs.Controls.Add(this.sourceTabPanel);
			this.settingsTabs.Controls.Add(this.generalTabPanel);
			this.settingsTabs.Controls.Add(this.signalsTabPanel);
			this.settingsTabs.Controls.Add(this.fontTabPanel);
			this.settingsTabs.Controls.Add(this.colorsTabPanel);
			resources.ApplyResources(this.settingsTabs, "Ⴜ");
			this.settingsTabs.Name = "Ⴜ";
			this.settingsTabs.ReorderTabsEnabled = true;
			this.settingsTabs.SelectedTabIndex = 0;
			this.settingsTabs.Tabs.AddRange(new BaseItem[] {
            this.sourceTab,
            this.generalTab,
			this.colorsTab,
            this.fontTab,
            this.signalsTab});
			this.settingsTabs.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			this.settingsTabs.SelectedTabChanged += this.OnSelectedTabChanged;
			// 
			// sourceTabPanel
			// 
			this.sourceTabPanel.Controls.Add(this.sourcePanel);
			resources.ApplyResources(this.sourceTabPanel, "ႠႭ");
			this.sourceTabPanel.Name = "ႠႭ";
			this.sourceTabPanel.TabItem = this.sourceTab;
			// 
			// sourceTab
			// 
			this.sourceTab.AttachedControl = this.sourceTabPanel;
			this.sourceTab.GlobalItem = false;
			this.sourceTab.Name = "Ⴈ";
			this.sourceTab.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(this.sourceTab, "Ⴈ");
			// 
			// generalTabPanel
			// 
			this.generalTabPanel.Controls.Add(this.generalSettings);
			resources.ApplyResources(this.generalTabPanel, "ႤႭ");
			this.generalTabPanel.Name = "ႤႭ";
			this.generalTabPanel.TabItem = this.generalTab;
			// 
			// generalSettings
			// 
			resources.ApplyResources(this.generalSettings, "ႤႥ");
			this.generalSettings.Name = "ႤႥ";
			// 
			// generalTab
			// 
			this.generalTab.AttachedControl = this.generalTabPanel;
			this.generalTab.GlobalItem = false;
			this.generalTab.Name = "ႤႤ";
			this.generalTab.PredefinedColor = (eTabItemColor)18;
			resources.ApplyResources(this.generalTab, "ႤႤ");
			// 
			// signalsTabPanel
			// 
			this.signalsTabPanel.Controls.Add(this.signalColors);
			resources.ApplyResources(this.signalsTabPanel, "ႳႷ");
			this.signalsTabPanel.Name = "ႳႷ";
			this.signalsTabPanel.TabItem = this.signalsTab;
			// 
			// signalColors
			// 
			resources.ApplyResources(this.signalColors, "ႤႷ");
			this.signalColors.Name = "ႤႷ";
			// 
			// signalsTab
			// 
			this.signalsTab.AttachedControl = this.signalsTabPanel;
			this.signalsTab.GlobalItem = false;
			this.signalsTab.Name = "ႳႥ";
			this.signalsTab.PredefinedColor = (eTabItemColor)21;
			resources.ApplyResources(this.signalsTab, "ႳႥ");
			// 
			// fontTabPanel
			// 
			this.fontTabPanel.Controls.Add(this.fontSelection);
			resources.ApplyResources(this.fontTabPanel, "Ⴓ");
			this.fontTabPanel.Name = "Ⴓ";
			this.fontTabPanel.TabItem = this.fontTab;
			// 
			// fontSelection
			// 
			resources.ApplyResources(this.fontSelection, "ႤႳ");
			this.fontSelection.Name = "ႤႳ";
			// 
			// fontTab
			// 
			this.fontTab.AttachedControl = this.fontTabPanel;
			this.fontTab.GlobalItem = false;
			this.fontTab.Name = "Ⴗ";
			this.fontTab.PredefinedColor = (eTabItemColor)20;
			resources.ApplyResources(this.fontTab, "Ⴗ");
			// 
			// colorsTabPanel
			// 
			this.colorsTabPanel.Controls.Add(this.colorSettings);
			resources.ApplyResources(this.colorsTabPanel, "Ⴜ");
			this.colorsTabPanel.Name = "Ⴜ";
			this.colorsTabPanel.TabItem = this.colorsTab;
			// 
			// colorSettings
			// 
			resources.ApplyResources(this.colorSettings, "ႠႼ");
			this.colorSettings.Name = "ႠႼ";
			// 
			// colorsTab
			// 
			this.colorsTab.AttachedControl = this.colorsTabPanel;
			this.colorsTab.GlobalItem = false;
			this.colorsTab.Name= "ႠႷ";
			this.colorsTab.PredefinedColor = (eTabItemColor)19;
			resources.ApplyResources(this.colorsTab, "ႠႷ");
			// 
			// okButton
			// 
			this.okButton.AccessibleRole = AccessibleRole.PushButton;
			this.okButton.DialogResult = DialogResult.OK;
			resources.ApplyResources(this.okButton, "ႤႰ");
			this.okButton.Name = "ႤႰ";
			this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += this.OnOkClick;
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, "ႤႣ");
			this.cancelButton.Name = "ႤႣ";
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// defaultsButton
			// 
			this.defaultsButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.defaultsButton, "ႤႨ");
			this.defaultsButton.Name = "ႤႨ";
			this.defaultsButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.defaultsButton.Click += this.ResetToDefaults;
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.backgroundPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.backgroundPanel.Controls.Add(this.layoutPanel);
			this.backgroundPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.backgroundPanel, "ႤႠ");
			this.backgroundPanel.Name = "ႤႠ";
			this.backgroundPanel.Style.Alignment = StringAlignment.Center;
			this.backgroundPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.backgroundPanel.Style.Border = eBorderType.SingleLine;
			this.backgroundPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.backgroundPanel.Style.ForeColor.ColorSchemePart =
				eColorSchemePart.PanelText;
			this.backgroundPanel.Style.GradientAngle = 90;
			// 
			// sourcePanel
			// 
			this.sourcePanel.CanvasColor = Color.Empty;
			this.sourcePanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.sourcePanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.sourcePanel, "ႳႰ");
			this.sourcePanel.Name = "ႳႰ";
			this.sourcePanel.Style.Alignment = StringAlignment.Center;
			this.sourcePanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.sourcePanel.Style.Border = eBorderType.SingleLine;
			this.sourcePanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.sourcePanel.Style.ForeColor.ColorSchemePart =
				eColorSchemePart.PanelText;
			this.sourcePanel.Style.GradientAngle = 90;
			// 
			// frmChartProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.backgroundPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChartProperties";
			this.layoutPanel.ResumeLayout(false);
			((ISupportInitialize)(this.settingsTabs)).EndInit();
			this.settingsTabs.ResumeLayout(false);
			this.sourceTabPanel.ResumeLayout(false);
			this.generalTabPanel.ResumeLayout(false);
			this.signalsTabPanel.ResumeLayout(false);
			this.fontTabPanel.ResumeLayout(false);
			this.colorsTabPanel.ResumeLayout(false);
			this.backgroundPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Resets the general, color, font and signal controls to fixed values. The chart itself is
		/// not touched here, so Cancel after Defaults leaves the chart as it was. Setting
		/// PrimaryCombo to 0 raises OnPriceStyleChanged, which clears any entered price style
		/// parameters.
		/// </summary>
		private void ResetToDefaults(object sender, EventArgs e)
		{
			this.generalSettings.PrimaryCombo.SelectedIndex = 0;
			this.generalSettings.CountInput.Value = 70;
			this.generalSettings.ShowVolumeCheck.Checked = false;
			this.generalSettings.ShowTitleCheck.Checked = true;
			this.generalSettings.ShowAxesCheck.Checked = true;
			this.generalSettings.ShowGridCheck.Checked = true;
			this.generalSettings.ShowLegendCheck.Checked = true;
			this.generalSettings.ShowTooltipCheck.Checked = true;
			this.generalSettings.ShowMarkersCheck.Checked = false;
			this.generalSettings.ShowLabelsCheck.Checked = true;
			this.generalSettings.FourthCombo.SelectedIndex = 1;
			this.generalSettings.ShowBordersCheck.Checked = true;
			this.generalSettings.ShowNotesCheck.Checked = true;
			this.generalSettings.ThirdCombo.SelectedIndex = 0;
			this.generalSettings.SecondaryCombo.SelectedIndex = 0;

			// A result above 127 picks the first color of each pair below, and 127 or less picks
			// the second. For example, 200 gives Silver for the fill and Green for the line
			// button.
			int canvasLuminance = OrderRequest.GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, 1016, 949);
			Color foreground = canvasLuminance > 127
				? beeChart.Resources.ctlSidebarAlerts.Ⴄ('ˏ', 'ʸ')
				: TabbedBookView.PickStatusColor('ǀ', 509);
			Color fill = canvasLuminance > 127
				? Color.Silver
				: beeChart.Resources.frmSelectChartGroup.Ⴜ(511, 445);
			this.colorSettings.GridColorButton.SelectedColor = foreground;
			this.colorSettings.FillColorButton.SelectedColor = fill;
			this.colorSettings.UpColorButton.SelectedColor = canvasLuminance > 127
				? beeChart.Resources.frmSelectChartGroup.Ⴜ(591, 524)
				: OptimizationProgressPanel.PickColor(189, 173);
			this.colorSettings.DownColorButton.SelectedColor = canvasLuminance > 127
				? beeChart.Resources.frmSelectChartGroup.Ⴜ(460, 392)
				: Color.Coral;
			this.colorSettings.AxisColorButton.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			this.colorSettings.TextColorButton.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			this.colorSettings.HighlightColorButton.SelectedColor = foreground;
			this.colorSettings.BorderColorButton.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			// Orange as RGB 255, 153, 0. It is written to the chart's VolumeColor on OK even while
			// the button is hidden.
			this.colorSettings.BackgroundColorButton.SelectedColor = Color.FromArgb(255, 153, 0);
			this.colorSettings.LineColorButton.SelectedColor = canvasLuminance > 127 ? Color.Green : Color.Lime;
			this.colorSettings.ShadowColorButton.SelectedColor = canvasLuminance > 127 ? Color.Crimson : Color.Red;

			using (Font font = new Font("", 9f, FontStyle.Regular))
			{
				this.fontSelection.SelectedFont = font;
			}
			this.signalColors.ResetColors(this, EventArgs.Empty);
		}

		/// <summary>
		/// Opens the parameter dialog pre-filled with the chart's current price style parameters.
		/// Point and Figure and Kagi (indexes 2 and 4) take two values; Renko and Three Line Break
		/// (3 and 5) take one. The list is cleared first, so a cancelled dialog leaves it empty,
		/// and ApplySettings then records the style without reconfiguring the chart's rendering.
		/// </summary>
		private void OnParametersClick(object sender, EventArgs e)
		{
			this.priceStyleParameters.Clear();
			switch (this.generalSettings.PrimaryCombo.SelectedIndex)
			{
				case 2:
				case 4:
					using (ParameterInputDialog dialog = new ParameterInputDialog(this.generalSettings.PrimaryCombo.Text, new List<double>
					{
						this.chart.StockChartX1.get_PriceStyleParam(1),
						this.chart.StockChartX1.get_PriceStyleParam(2)
					}))
					{
						if (dialog.ShowDialog() == DialogResult.OK)
							this.priceStyleParameters.AddRange(dialog.Results);
					}
					break;
				case 3:
				case 5:
					using (ParameterInputDialog dialog = new ParameterInputDialog(this.generalSettings.PrimaryCombo.Text, new List<double>
					{
						this.chart.StockChartX1.get_PriceStyleParam(1)
					}))
					{
						if (dialog.ShowDialog() == DialogResult.OK)
							this.priceStyleParameters.AddRange(dialog.Results);
					}
					break;
			}
		}

		/// <summary>
		/// Clears the stored parameters so values entered for one style are never applied to
		/// another. Apply is enabled only for indexes 2 to 5. The volume color label and button are
		/// shown only for indexes 6 to 8, the volume-based styles.
		/// </summary>
		private void OnPriceStyleChanged(object sender, EventArgs e)
		{
			this.priceStyleParameters.Clear();
			int index = this.generalSettings.PrimaryCombo.SelectedIndex;
			this.generalSettings.ApplyButton.Enabled = index >= 2 && index <= 5;
			bool showVolumeColor = index >= 6 && index <= 8;
			this.colorSettings.valueLabel.Visible = showVolumeColor;
			this.colorSettings.BackgroundColorButton.Visible = showVolumeColor;
		}

		/// <summary>
		/// Does nothing when the chart or its source is null, and the dialog still closes because
		/// okButton carries DialogResult.OK.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			if (this.chart == null || this.chart.Source == null)
				return;
			bool sourceChanged = false;
			if (this.sourceSettings != null)
			{
				// Setting DialogResult to None keeps the dialog open and returns the user to the
				// source tab, so nothing is applied while the source panel cannot submit.
				if (!this.sourceSettings.CanSubmit)
				{
					this.DialogResult = DialogResult.None;
					this.settingsTabs.SelectedTab = this.sourceTab;
					beeChart.Resources.frmStrategySettings.Ⴜ<string, string, IWin32Window>(beeChart.Resources.frmSelectChart.ႨႳ(), beeChart.Resources.frmSelectChart.Ⴅ(), true, null, 54, 37);
					return;
				}
				sourceChanged = beeChart.Resources.frmOptimizeParameter.ႷႭ(this.sourceSettings, 562, 535);
			}
			BarDataAccessor.ႠႳ(this, 403, 'Ǳ');
			this.signalColors.SaveColors(this.chart.SignalsStyle);
			// After a source change the settings must wait until new data arrives. ApplySettings
			// is subscribed to OnFinishedLoadingData and unsubscribes itself on its first run, so
			// it applies once per OK. If the source lookup yields null, the method returns and no
			// settings are applied.
			if (sourceChanged)
			{
				IChartSource source = beeChart.Resources.frmStrategySettings.ႨႣ(this.chart.Source, 970, 921) as IChartSource;
				if (source == null)
					return;
				ChartExtensions.ApplyChartSourceSettings(this.sourceSettings, source, 'ɨ', 593);
				this.chart.ChangeChartSelection(source, false);
				this.chart.OnFinishedLoadingData += this.ApplySettings;
				return;
			}
			this.ApplySettings(this, EventArgs.Empty);
		}

		/// <summary>
		/// Writes every control back to the chart while it is frozen and marked as being edited by
		/// the user. Freeze(false), UserEditing = false and Update() sit after the try/catch, so
		/// they run even when a step throws; steps after the one that throws are skipped.
		/// </summary>
		private void ApplySettings(object sender, EventArgs e)
		{
			// Removing the handler first makes the method safe to call directly, and stops it from
			// running again on later data loads.
			this.chart.OnFinishedLoadingData -= this.ApplySettings;
			this.chart.UserEditing = true;
			this.chart.StockChartX1.Freeze(true);
			try
			{
				switch (this.generalSettings.PrimaryCombo.SelectedIndex)
				{
					case 0:
						this.chart.ChangeStyle(false);
						break;
					case 1:
						this.chart.ChangeStyle(true);
						break;
					// For the parameterised styles, CurrentPriceStyle is always set. The chart's
					// PriceStyle and parameters change only when enough values were entered: two
					// for indexes 2 and 4, one for 3 and 5. An empty list after a cancelled dialog
					// therefore only records the choice.
					case 2:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psPointAndFigure;
						if (this.priceStyleParameters.Count >= 2)
						{
							this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psPointAndFigure;
							this.chart.StockChartX1.set_PriceStyleParam(1, this.priceStyleParameters[0]);
							this.chart.StockChartX1.set_PriceStyleParam(2, this.priceStyleParameters[1]);
							beeChart.Resources.chartBacktest.ႷႣ(this.chart.StockChartX1, 'ˌ', 748);
						}
						break;
					case 3:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psRenko;
						if (this.priceStyleParameters.Count >= 1)
						{
							this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psRenko;
							this.chart.StockChartX1.set_PriceStyleParam(1, this.priceStyleParameters[0]);
							beeChart.Resources.chartBacktest.ႷႣ(this.chart.StockChartX1, 'ã', 195);
						}
						break;
					case 4:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psKagi;
						if (this.priceStyleParameters.Count >= 2)
						{
							this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psKagi;
							this.chart.StockChartX1.set_PriceStyleParam(1, this.priceStyleParameters[0]);
							this.chart.StockChartX1.set_PriceStyleParam(2, this.priceStyleParameters[1]);
							beeChart.Resources.chartBacktest.ႷႣ(this.chart.StockChartX1, 'Ƽ', 412);
						}
						break;
					case 5:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psThreeLineBreak;
						if (this.priceStyleParameters.Count >= 1)
						{
							this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psThreeLineBreak;
							this.chart.StockChartX1.set_PriceStyleParam(1, this.priceStyleParameters[0]);
							beeChart.Resources.chartBacktest.ႷႣ(this.chart.StockChartX1, '̬', 780);
						}
						break;
					case 6:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolume;
						this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolume;
						break;
					case 7:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow;
						this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow;
						break;
					case 8:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psCandleVolume;
						this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psCandleVolume;
						break;
					case 9:
						this.chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psHeikinAshi;
						this.chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psHeikinAshi;
						break;
				}

				// Color writes mirror the reads in the constructor. BorderColorButton is sent to
				// two setters, one shared with the axis color and one with the fill color, so
				// whichever of each pair runs last determines what the chart keeps.
				this.chart.VolumeColor = this.colorSettings.BackgroundColorButton.SelectedColor;
				beeChart.Resources.ctlChart.ႰႰ(this.chart.StockChartX1, this.colorSettings.GridColorButton.SelectedColor, 545, 592);
				ControlNameLookup.ႣႠ(this.chart.StockChartX1, this.colorSettings.FillColorButton.SelectedColor, 'Ē', 294);
				ParameterEditForm.SetChartColors(this.chart.StockChartX1, this.colorSettings.UpColorButton.SelectedColor, 202, 176);
				ParameterEditForm.SetChartColors(this.chart.StockChartX1, this.colorSettings.DownColorButton.SelectedColor, 575, 580);
				beeChart.Resources.frmSelectChart.ႷႳ(this.chart.StockChartX1, this.colorSettings.LineColorButton.SelectedColor, 132, 158);
				this.chart.StockChartX1.CandleDownOutlineColor = this.colorSettings.ShadowColorButton.SelectedColor;
				beeChart.Resources.ctlSidebarStrategy.ႷႥ(this.chart.StockChartX1, this.colorSettings.AxisColorButton.SelectedColor, 436, 510);
				ParameterEditForm.SetChartColors(this.chart.StockChartX1, this.colorSettings.TextColorButton.SelectedColor, 1004, 912);
				// The highlight color is converted to an OLE color value and passed as unsigned,
				// together with the chart's symbol.
				beeChart.Resources.chartSignal.ႰႭ(this.chart.StockChartX1, this.chart.GetSymbol() + "", (uint)OptimizationEstimatePanel.ColorToOle(this.colorSettings.HighlightColorButton.SelectedColor, 486, 'Ǻ'), 313, 263);
				beeChart.Resources.ctlSidebarStrategy.ႷႥ(this.chart.StockChartX1, this.colorSettings.BorderColorButton.SelectedColor, 35, 104);
				ControlNameLookup.ႣႠ(this.chart.StockChartX1, this.colorSettings.BorderColorButton.SelectedColor, 'ο', 906);

				this.chart.StockChartX1.RightDrawingSpacePixels = this.generalSettings.CountInput.Value;
				this.chart.StockChartX1.ThreeDStyle = this.generalSettings.ShowVolumeCheck.Checked;
				this.chart.StockChartX1.XGrid = this.generalSettings.ShowTitleCheck.Checked;
				this.chart.StockChartX1.YGrid = this.generalSettings.ShowAxesCheck.Checked;
				this.chart.StockChartX1.ShowIndicatorsInPanelTitle = this.generalSettings.ShowLegendCheck.Checked;
				this.chart.DrawIndicatorsValuesOnAxis = this.generalSettings.ShowTooltipCheck.Checked;
				this.chart.StockChartX1.HorizontalSeparators = this.generalSettings.ShowGridCheck.Checked;
				this.chart.StockChartX1.DarvasBoxes = this.generalSettings.ShowMarkersCheck.Checked;
				this.chart.StockChartX1.ScaleType = this.generalSettings.ShowLabelsCheck.Checked
					? STOCKCHARTXLib.ScaleType.stLinearScale
					: STOCKCHARTXLib.ScaleType.stSemiLogScale;

				// The font size is truncated to an int, so a 9.75 point font is written as 9.
				using (Font font = this.fontSelection.SelectedFont)
				{
					this.chart.StockChartX1.SetPanelsHeaderFont(
						font.FontFamily.Name,
						(int)font.Size,
						font.Style.HasFlag(FontStyle.Bold),
						font.Style.HasFlag(FontStyle.Italic),
						font.Style.HasFlag(FontStyle.Underline),
						font.Style.HasFlag(FontStyle.Strikeout));
				}

				this.chart.ShowBackgroundSymbol = this.generalSettings.FourthCombo.SelectedIndex == 0;
				this.chart.EnableBackgroundText = this.generalSettings.EnableCheck.Checked;
				this.chart.DisplayOpenPositionLine = this.generalSettings.ShowNotesCheck.Checked;
				this.chart.IncludeDrawingsInTemplate = this.generalSettings.ShowBordersCheck.Checked;
				// Index 0 keeps orders on the default side; any other index places them to the
				// right, matching the constructor's read.
				this.chart.SetOrdersToTheRight(this.generalSettings.ThirdCombo.SelectedIndex != 0, false);
				this.chart.PriceElement = this.generalSettings.SecondaryCombo.SelectedIndex == 0
					? lorreRia.ChartPriceElement.Close
					: lorreRia.ChartPriceElement.Average;
			}
			catch
			{
			}
			this.chart.StockChartX1.Freeze(false);
			this.chart.UserEditing = false;
			this.chart.StockChartX1.Update();
		}

		/// <summary>
		/// FourthCombo is editable only while background text is enabled.
		/// </summary>
		private void OnBackgroundTextCheckedChanged(object sender, EventArgs e)
		{
			this.generalSettings.FourthCombo.Enabled = this.generalSettings.EnableCheck.Checked;
		}

		/// <summary>
		/// Hides the Defaults button while the first tab is selected.
		/// </summary>
		private void OnSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
		{
			this.defaultsButton.Visible = this.settingsTabs.SelectedTabIndex != 0;
		}

		/// <summary>
		/// Price style parameters from the last accepted dialog. It holds zero, one or two values
		/// and is cleared on every style change and before each dialog opens.
		/// </summary>
		private List<double> priceStyleParameters;

		/// <summary>
		/// The source panel supplied by the chart's source, or null when there is none. It decides
		/// whether OK must first validate and switch the source.
		/// </summary>
		private IChartSourceAssetsSettingsControl sourceSettings;

		internal ImageList TabIcons;

		private SuperTabControl settingsTabs;

		private SuperTabControlPanel sourceTabPanel;

		private SuperTabItem colorsTab;

		private ColorSettingsPanel colorSettings;

		private SuperTabControlPanel signalsTabPanel;

		private SuperTabItem signalsTab;

		private PanelEx sourcePanel;

		/// <summary>
		/// The chart being edited. The constructor reads it, and ApplySettings writes to it,
		/// possibly later from the OnFinishedLoadingData event.
		/// </summary>
		private ctlChart2 chart;

		private IContainer components;

		private beeTableLayoutPanel layoutPanel;

		private SuperTabItem sourceTab;

		private SuperTabControlPanel generalTabPanel;

		private OptimizationPanel generalSettings;

		private SuperTabItem generalTab;

		private SignalColorPanel signalColors;

		private SuperTabControlPanel fontTabPanel;

		private ctlFontSelection fontSelection;

		private SuperTabItem fontTab;

		private SuperTabControlPanel colorsTabPanel;

		private ButtonX okButton;

		private ButtonX cancelButton;

		private ButtonX defaultsButton;

		private PanelEx backgroundPanel;
	}
}
