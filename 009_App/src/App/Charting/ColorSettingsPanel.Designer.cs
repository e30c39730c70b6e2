namespace App.Charting
{
    using System.Drawing;
    using System.Windows.Forms;
    using miraFen.Resources;
    using DevComponents.DotNetBar.Controls;
    using beeUI;
    using StockChartDX;


    internal sealed partial class ColorSettingsPanel : System.Windows.Forms.UserControl
    {
#region Designer
		private System.ComponentModel.IContainer components;
		
		private beeTableLayoutPanel tlpMain;
	

		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label2;
		internal DevComponents.DotNetBar.ColorPickerButton FirstColorPicker;
		internal DevComponents.DotNetBar.ColorPickerButton SecondColorPicker;
		internal DevComponents.DotNetBar.ColorPickerButton ThirdColorPicker;
		internal DevComponents.DotNetBar.ColorPickerButton FourthColorPicker;
		internal DevComponents.DotNetBar.ColorPickerButton FifthColorPicker;
    #endregion

        private chartBacktest.PanelHolder panelHolder = new chartBacktest.PanelHolder();

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorSettingsPanel));
            this.tlpMain = new beeTableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.FirstColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.SecondColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.ThirdColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.FourthColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.FifthColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.panelHolder.Panel = new DevComponents.DotNetBar.PanelEx();
            this.tlpMain.SuspendLayout();
            this.panelHolder.Panel.SuspendLayout();
            this.SuspendLayout();

            this.tlpMain.BackColor = TpoPriceStyleEditor.ResolveColor('Z', 47);
            resources.ApplyResources(this.tlpMain, chartSignal.DecodeStringFromTable(1, 132091665, 'm'));
            this.tlpMain.Controls.Add(this.label14, 1, 1);
            this.tlpMain.Controls.Add(this.label15, 1, 4);
            this.tlpMain.Controls.Add(this.label13, 1, 2);
            this.tlpMain.Controls.Add(this.label10, 1, 3);
            this.tlpMain.Controls.Add(this.label2, 1, 5);
            this.tlpMain.Controls.Add(this.FirstColorPicker, 3, 1);
            this.tlpMain.Controls.Add(this.SecondColorPicker, 3, 2);
            this.tlpMain.Controls.Add(this.ThirdColorPicker, 3, 3);
            this.tlpMain.Controls.Add(this.FourthColorPicker, 3, 4);
            this.tlpMain.Controls.Add(this.FifthColorPicker, 3, 5);
            this.tlpMain.Name = chartSignal.DecodeStringFromTable(2, 132091666, '8');

            resources.ApplyResources(this.label14, VolumeOverlayPanel.DecodeString(1340935595, '\u0017', 2));
            this.label14.Name = VolumeOverlayPanel.DecodeString(1340935592, '2', 1);

            resources.ApplyResources(this.label15, chartSignal.DecodeString('Ä', 10L, 1604655747, 2));
            this.label15.Name = chartSignal.DecodeString('l', 9L, 1604655750, 7);

            resources.ApplyResources(this.label13, ChartStyleOptions.DecodeString(1035087270, 5, 'L'));
            this.label13.Name = ChartStyleOptions.DecodeString(1035087266, 1, 'o');

            resources.ApplyResources(this.label10, VolumeOverlayPanel.DecodeString(1340935590, '%', 7));
            this.label10.Name = VolumeOverlayPanel.DecodeString(1340935590, '\0', 7);

            resources.ApplyResources(this.label2, ValueEventArgs.DecodeString(0, 1311280809, null, 22));
            this.label2.Name = ValueEventArgs.DecodeString(3, 1311280810, null, 21);

            this.FirstColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FirstColorPicker, AreaStyleEditor.DecodeString(608904260, 3, 'ú'));
            this.FirstColorPicker.Image = (System.Drawing.Image)resources.GetObject(chartSignal.DecodeStringFromTable(0, 132091674, '\r'));
            this.FirstColorPicker.Name = AreaStyleEditor.DecodeString(608904257, 6, '\u0014');
            this.FirstColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FirstColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.SecondColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.SecondColorPicker, StrategySettingsDialog.DecodeString(null, 223099299, 7));
            this.SecondColorPicker.Image = (System.Drawing.Image)resources.GetObject(ChartStyleOptions.DecodeString(1035087269, 2, 'J'));
            this.SecondColorPicker.Name = StrategySettingsDialog.DecodeString(null, 223099299, 7);
            this.SecondColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.SecondColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.ThirdColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ThirdColorPicker, ctlChartRibbon.DecodeString(1, 1405175738, typeof(OrderSettings)));
            this.ThirdColorPicker.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340936102, '\u009B', 1));
            this.ThirdColorPicker.Name = ctlChartRibbon.DecodeString(6, 1405175741, typeof(miraFen.Resources.DataManager));
            this.ThirdColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.ThirdColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.FourthColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FourthColorPicker, ctlChartRibbon.DecodeString(5, 1405175777, typeof(ChartSettingsPanel.TradingHoursHandler)));
            this.FourthColorPicker.Image = (System.Drawing.Image)resources.GetObject(ctlChartRibbon.DecodeString(4, 1405174945, typeof(TpoPriceStyleEditor.ႥႷႰ)));
            this.FourthColorPicker.Name = ctlChartRibbon.DecodeString(2, 1405175782, typeof(ႠႤႥ));
            this.FourthColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FourthColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.FifthColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FifthColorPicker, frmOptimizeParameter.DecodeString(20, 403852760, 2));
            this.FifthColorPicker.Image = (System.Drawing.Image)resources.GetObject(StrategySettingsDialog.DecodeString(null, 223099375, 5));
            this.FifthColorPicker.Name = frmOptimizeParameter.DecodeString(8, 403852766, 4);
            this.FifthColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FifthColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.panelHolder.Panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelHolder.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelHolder.Panel.Controls.Add(this.tlpMain);
            this.panelHolder.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelHolder.Panel, frmOptimizeParameter.DecodeString(18, 403852724, 2));
            this.panelHolder.Panel.Name = frmOptimizeParameter.DecodeString(10, 403852727, 1);
            this.panelHolder.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelHolder.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelHolder.Panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelHolder.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelHolder.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelHolder.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelHolder.Panel.Style.GradientAngle = 90;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelHolder.Panel);
            this.DoubleBuffered = true;
            this.Name = "ctlChartStyleSetting";
            this.tlpMain.ResumeLayout(false);
            this.panelHolder.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public ColorSettingsPanel()
        {
            InitializeComponent();
        }
    }
}
