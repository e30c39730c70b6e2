namespace App.PriceStyles
{
	partial class ChartSettingsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing&&components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsForm));
			IconImages = new System.Windows.Forms.ImageList(components);
			ui.Ⴓ = new beeUI.beeTableLayoutPanel();
			tabControl = new DevComponents.DotNetBar.SuperTabControl();
			chartTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			ui.Ⴍ = new DevComponents.DotNetBar.SuperTabItem();
			signalsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			ui.Ⴗ = new DevComponents.DotNetBar.SuperTabItem();
			fontTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			fontSelection = new beeUI.ctlFontSelection();
			fontTabItem = new DevComponents.DotNetBar.SuperTabItem();
			colorsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			colorsTabItem = new DevComponents.DotNetBar.SuperTabItem();
			styleTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			styleTabItem = new DevComponents.DotNetBar.SuperTabItem();
			ui.Ⴐ = new DevComponents.DotNetBar.SuperTabControlPanel();
			ordersTabItem = new DevComponents.DotNetBar.SuperTabItem();
			okButton = new DevComponents.DotNetBar.ButtonX();
			cancelButton = new DevComponents.DotNetBar.ButtonX();
			ui.Ⴀ = new DevComponents.DotNetBar.ButtonX();
			mainPanel = new DevComponents.DotNetBar.PanelEx();
			selectionPanel = new ChartSelectionPanel();
			styleOptionsPanel = new StyleOptionsPanel();
			ui.Ⴅ = new PriceStyleSelector();
			ui.Ⴈ = new StrategySettingsPanel3();
			ui.Ⴄ = new SignalColorPanel();
			ui.Ⴓ.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tabControl)).BeginInit();
			tabControl.SuspendLayout();
			chartTabPanel.SuspendLayout();
			signalsTabPanel.SuspendLayout();
			fontTabPanel.SuspendLayout();
			colorsTabPanel.SuspendLayout();
			styleTabPanel.SuspendLayout();
			ui.Ⴐ.SuspendLayout();
			mainPanel.SuspendLayout();
			base.SuspendLayout();
			// 
			// IconImages
			// 
			IconImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(miraFen.Forms.FormOpenPositionSettings.ႠႥ(14L, 1112380115, 8))));
			IconImages.TransparentColor = System.Drawing.Color.Transparent;
			IconImages.Images.SetKeyName(0, "1");
			IconImages.Images.SetKeyName(1, "2");
			IconImages.Images.SetKeyName(2, "3");
			IconImages.Images.SetKeyName(3, "4");
			IconImages.Images.SetKeyName(4, "5");
			IconImages.Images.SetKeyName(5, "6");
			IconImages.Images.SetKeyName(6, "7");
			IconImages.Images.SetKeyName(7, "8");
			IconImages.Images.SetKeyName(8, "9");
			IconImages.Images.SetKeyName(9, "10");
			IconImages.Images.SetKeyName(10, "11");
			// 
			// ui.Ⴓ
			// 
			ui.Ⴓ.BackColor = miraFen.Resources.frmStrategySettings.Ⴄ(530, 569);
			resources.ApplyResources(ui.Ⴓ, miraFen.Properties.Resources.Ⴄ(null, 0, 1934101972));
			ui.Ⴓ.Controls.Add(tabControl, 1, 1);
			ui.Ⴓ.Controls.Add(okButton, 3, 3);
			ui.Ⴓ.Controls.Add(cancelButton, 5, 3);
			ui.Ⴓ.Controls.Add(ui.Ⴀ, 1, 3);
			ui.Ⴓ.Name = "tableLayoutPanel1";
			// 
			// tabControl
			// 
			ArgsHelpers.ႭႣ(tabControl, false, 721, '˃');
			ui.Ⴓ.SetColumnSpan(tabControl, 5);
			tabControl.ControlBox.CloseBox.Name = miraFen.Resources.Images.Ⴗ(13L, 1376436956, 7);
			tabControl.ControlBox.MenuBox.Name = miraFen.Resources.Images.Ⴗ(15L, 1376436952, 3);
			tabControl.ControlBox.Name = miraFen.Resources.Images.Ⴗ(12L, 1376436955, 0);
			tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            tabControl.ControlBox.MenuBox,
            tabControl.ControlBox.CloseBox});
			tabControl.Controls.Add(chartTabPanel);
			tabControl.Controls.Add(signalsTabPanel);
			tabControl.Controls.Add(fontTabPanel);
			tabControl.Controls.Add(colorsTabPanel);
			tabControl.Controls.Add(styleTabPanel);
			tabControl.Controls.Add(ui.Ⴐ);
			resources.ApplyResources(tabControl, TypeHelpers.ႭႤ(6, 1553595119, typeof(miraFen.ctlChart.ႭႣႠႰ), 30));
			tabControl.Name = "superTabControl1";
			tabControl.ReorderTabsEnabled = true;
			tabControl.SelectedTabIndex = 0;
			tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            ui.Ⴍ,
            ordersTabItem,
            styleTabItem,
            colorsTabItem,
            fontTabItem,
            ui.Ⴗ});
			tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
			tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(TabControlSelectedTabChanged);
			// 
			// chartTabPanel
			// 
			chartTabPanel.Controls.Add(selectionPanel);
			resources.ApplyResources(chartTabPanel, miraFen.Resources.ctlChart.Ⴅ(6, 1009522255, null, null));
			chartTabPanel.Name = miraFen.Resources.ctlChart.Ⴅ(2, 1009522251, null, null);
			chartTabPanel.TabItem = ui.Ⴍ;
			// 
			// ui.Ⴍ
			// 
			ui.Ⴍ.AttachedControl = chartTabPanel;
			ui.Ⴍ.GlobalItem = false;
			ui.Ⴍ.Name = miraFen.Properties.Resources.Ⴄ(null, 1, 1934102269);
			ui.Ⴍ.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.BlueWithBackground;
			resources.ApplyResources(ui.Ⴍ, RenkoSettingsControl.ႣႨ(6, 7L, 1868265885));
			// 
			// signalsTabPanel
			// 
			signalsTabPanel.Controls.Add(ui.Ⴄ);
			resources.ApplyResources(signalsTabPanel, TypeHelpers.ႭႤ(2, 1553595018, typeof(miraFen.ctlChart.OnGetCrosshairStatusDelegate), 10));
			signalsTabPanel.Name = TypeHelpers.ႭႤ(5, 1553595021, typeof(miraFen.Resources.ctlOptimizationEstimate), 20);
			signalsTabPanel.TabItem = ui.Ⴗ;
			// 
			// ui.Ⴗ
			// 
			ui.Ⴗ.AttachedControl = signalsTabPanel;
			ui.Ⴗ.GlobalItem = false;
			ui.Ⴗ.Name = TypeHelpers.ႭႤ(1, 1553594428, typeof(ChartGroupForm.ChartResourceLoader), 2);
			ui.Ⴗ.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.CyanWithBackground;
			resources.ApplyResources(ui.Ⴗ, VolumeOverlayOptionsPanel.ResolveLookupString(1099424295, 4, 0, null));
			// 
			// fontTabPanel
			// 
			fontTabPanel.Controls.Add(fontSelection);
			resources.ApplyResources(fontTabPanel, miraFen.Resources.ctlChartRibbon.Ⴐ(2, 1049562657, 1));
			fontTabPanel.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(18, 1049562663, 7);
			fontTabPanel.TabItem = fontTabItem;
			// 
			// fontSelection
			// 
			resources.ApplyResources(fontSelection, miraFen.Forms.FormOpenPositionSettings.ႠႥ(11L, 1112379454, 7));
			fontSelection.Name = "ctlFontSelection1";
			// 
			// fontTabItem
			// 
			fontTabItem.AttachedControl = fontTabPanel;
			fontTabItem.GlobalItem = false;
			fontTabItem.Name = TypeHelpers.ႭႤ(5, 1553594415, typeof(ႷႣႳ), 19);
			fontTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.PurpleWithBackground;
			resources.ApplyResources(fontTabItem, VolumeOverlayOptionsPanel.ResolveLookupString(1099424438, 6, 8, null));
			// 
			// colorsTabPanel
			// 
			colorsTabPanel.Controls.Add(styleOptionsPanel);
			resources.ApplyResources(colorsTabPanel, miraFen.Resources.Images.Ⴗ(0L, 1376436833, 2));
			colorsTabPanel.Name = miraFen.Resources.Images.Ⴗ(14L, 1376436834, 1);
			colorsTabPanel.TabItem = colorsTabItem;
			// 
			// colorsTabItem
			// 
			colorsTabItem.AttachedControl = colorsTabPanel;
			colorsTabItem.GlobalItem = false;
			colorsTabItem.Name = VolumeOverlayOptionsPanel.ResolveLookupString(1099423943, 9, 8, null);
			colorsTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.RedWithBackground;
			resources.ApplyResources(colorsTabItem, RenkoSettingsControl.ႣႨ(5, 12L, 1868265907));
			// 
			// styleTabPanel
			// 
			styleTabPanel.Controls.Add(ui.Ⴅ);
			resources.ApplyResources(styleTabPanel, miraFen.Forms.FormOpenPositionSettings.ႠႥ(11L, 1112379468, 5));
			styleTabPanel.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(4L, 1112379469, 4);
			styleTabPanel.TabItem = styleTabItem;
			// 
			// styleTabItem
			// 
			styleTabItem.AttachedControl = styleTabPanel;
			styleTabItem.GlobalItem = false;
			styleTabItem.Name = RenkoSettingsControl.ႣႨ(6, 3L, 1868266285);
			styleTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.GreenWithBackground;
			resources.ApplyResources(styleTabItem, RenkoSettingsControl.ႣႨ(0, 3L, 1868265886));
			// 
			// ui.Ⴐ
			//
			ui.Ⴐ.Controls.Add(ui.Ⴈ);
			resources.ApplyResources(ui.Ⴐ, VolumeOverlayOptionsPanel.ResolveLookupString(1099424454, 2, 2, null));
			ui.Ⴐ.Name = VolumeOverlayOptionsPanel.ResolveLookupString(1099424460, 11, 8, null);
			ui.Ⴐ.TabItem = ordersTabItem;
			// 
			// ordersTabItem
			// 
			ordersTabItem.AttachedControl = ui.Ⴐ;
			ordersTabItem.GlobalItem = false;
			ordersTabItem.Name = TypeHelpers.ႭႤ(3, 1553594384, typeof(miraFen.ctlChart.OnGetSpeechStatusDelegate), 27);
			ordersTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowWithBackground;
			resources.ApplyResources(ordersTabItem, RenkoSettingsControl.ႣႨ(1, 15L, 1868265977));
			// 
			// okButton
			// 
			okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(okButton, RenkoSettingsControl.ႣႨ(1, 1L, 1868265970));
			okButton.Name = RenkoSettingsControl.ႣႨ(4, 10L, 1868265975);
			okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			okButton.Click += new System.EventHandler(OkButtonClick);
			// 
			// cancelButton
			// 
			cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(cancelButton, TypeHelpers.ႭႤ(0, 1553595010, typeof(StrategyPanel.ExpertListLoader), 21));
			cancelButton.Name = TypeHelpers.ႭႤ(0, 1553595010, typeof(ႷႣႷ), 9);
			cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ui.Ⴀ
			// 
			ui.Ⴀ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(ui.Ⴀ, RenkoSettingsControl.ႣႨ(5, 8L, 1868265728));
			ui.Ⴀ.Name = RenkoSettingsControl.ႣႨ(2, 12L, 1868265735);
			ui.Ⴀ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			ui.Ⴀ.Click += new System.EventHandler(ResetButtonClick);
			// 
			// mainPanel
			// 
			mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
			mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			mainPanel.Controls.Add(ui.Ⴓ);
			mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(mainPanel, miraFen.Resources.ctlChart.Ⴅ(4, 1009522376, null, null));
			mainPanel.Name = miraFen.Resources.ctlChart.Ⴅ(3, 1009522383, null, null);
			mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			mainPanel.Style.GradientAngle = 90;
			// 
			// selectionPanel
			// 
			resources.ApplyResources(selectionPanel, ResourceLookup.Ⴓ(4, null, null, 2009569445));
			selectionPanel.Name = ResourceLookup.Ⴓ(5, null, null, 2009569444);
			// 
			// styleOptionsPanel
			// 
			resources.ApplyResources(styleOptionsPanel, miraFen.Resources.ctlChartRibbon.Ⴐ(12, 1049562637, 3));
			styleOptionsPanel.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(1, 1049562636, 2);
			// 
			// ui.Ⴅ
			// 
			resources.ApplyResources(ui.Ⴅ, miraFen.Resources.ctlChartRibbon.Ⴐ(22, 1049562684, 4));
			ui.Ⴅ.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(10, 1049562683, 3);
			// 
			// ui.Ⴈ
			// 
			resources.ApplyResources(ui.Ⴈ, miraFen.Forms.FormOpenPositionSettings.ႠႥ(10L, 1112379501, 7));
			ui.Ⴈ.Name = miraFen.Forms.FormOpenPositionSettings.ႠႥ(15L, 1112379499, 1);
			// 
			// ui.Ⴄ
			// 
			resources.ApplyResources(ui.Ⴄ, miraFen.Properties.Resources.Ⴄ(null, 2, 1934101989));
			ui.Ⴄ.Name = miraFen.Properties.Resources.Ⴄ(null, 1, 1934101990);
			// 
			// ChartSettingsForm
			// 
			resources.ApplyResources(this, ResourceLookup.Ⴓ(8, null, null, 2009569445));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(mainPanel);
			DoubleBuffered = true;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Strategy settings";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormClosingHandler);
			ui.Ⴓ.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(tabControl)).EndInit();
			tabControl.ResumeLayout(false);
			chartTabPanel.ResumeLayout(false);
			signalsTabPanel.ResumeLayout(false);
			fontTabPanel.ResumeLayout(false);
			colorsTabPanel.ResumeLayout(false);
			styleTabPanel.ResumeLayout(false);
			ui.Ⴐ.ResumeLayout(false);
			mainPanel.ResumeLayout(false);
			base.ResumeLayout(false);

		}
		#endregion

		internal System.Windows.Forms.ImageList IconImages;
		private DevComponents.DotNetBar.SuperTabControl tabControl;
		private DevComponents.DotNetBar.SuperTabControlPanel chartTabPanel;
		private DevComponents.DotNetBar.SuperTabControlPanel fontTabPanel;
		private DevComponents.DotNetBar.SuperTabItem fontTabItem;
		private DevComponents.DotNetBar.SuperTabControlPanel colorsTabPanel;
		private DevComponents.DotNetBar.SuperTabItem colorsTabItem;
		private DevComponents.DotNetBar.SuperTabControlPanel styleTabPanel;
		private DevComponents.DotNetBar.SuperTabItem styleTabItem;
		private ChartSelectionPanel selectionPanel;
		private StyleOptionsPanel styleOptionsPanel;
		private DevComponents.DotNetBar.SuperTabItem ordersTabItem;
		private DevComponents.DotNetBar.PanelEx mainPanel;
		private DevComponents.DotNetBar.ButtonX okButton;
		private DevComponents.DotNetBar.ButtonX cancelButton;
		private beeUI.ctlFontSelection fontSelection;
		private DevComponents.DotNetBar.SuperTabControlPanel signalsTabPanel;
		private miraFen.Resources.frmSelectChart.SelectChartUi ui;

		internal sealed class InputDialogLayout
		{
			internal System.ComponentModel.IContainer components;
			internal System.Windows.Forms.Label titleLabel;
			internal System.Windows.Forms.Label valueLabel;
			internal System.Windows.Forms.Label descriptionLabel;
			internal DevComponents.DotNetBar.ButtonX okButton;
			internal beeUI.beeTableLayoutPanel layoutPanel;
			internal DevComponents.DotNetBar.Controls.TextBoxX firstTextBox;
			internal DevComponents.DotNetBar.Controls.TextBoxX secondTextBox;

			internal InputDialogLayout()
			{
			}
		}
	}
}
