namespace Charting {
	using System.Drawing;

	partial class TabbedBookView {
		public beeBook.ctlBook2 BookControl;
		public StrategyForm FirstPage;
		public StrategyBacktestPanel SecondPage;
		public AlertSidebar ThirdPage;
		public ExpertChartPanel DockedPane;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel4;
		private DevComponents.DotNetBar.SuperTabControlPanel tabControlPanel5;

		public DevComponents.DotNetBar.SuperTabItem firstTab;
		public DevComponents.DotNetBar.SuperTabItem secondTab;
		public DevComponents.DotNetBar.SuperTabItem thirdTab;
		public DevComponents.DotNetBar.SuperTabItem fourthTab;
		public DevComponents.DotNetBar.SuperTabItem fifthTab;

		public DevComponents.DotNetBar.SuperTabControl tabControl;

		private DevComponents.DotNetBar.PanelEx panelExBook;
		private DevComponents.DotNetBar.PanelEx panelExExperts;
		private DevComponents.DotNetBar.PanelEx panelExAlerts;
		private DevComponents.DotNetBar.PanelEx panelExTester;
		private DevComponents.DotNetBar.PanelEx panelExOptimizer;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.BookControl != null) {
					this.panelExBook.Controls.Remove(this.BookControl);
					this.BookControl.Dispose();
					this.BookControl = null;
				}
				if (this.FirstPage != null) {
					this.panelExOptimizer.Controls.Remove(this.FirstPage);
					this.FirstPage.Dispose();
					this.FirstPage = null;
				}
				if (this.SecondPage != null) {
					this.panelExTester.Controls.Remove(this.SecondPage);
					this.SecondPage.Dispose();
					this.SecondPage = null;
				}
				if (this.ThirdPage != null) {
					this.panelExAlerts.Controls.Remove(this.ThirdPage);
					this.ThirdPage.Dispose();
					this.ThirdPage = null;
				}
				if (this.DockedPane != null) {
					this.panelExExperts.Controls.Remove(this.DockedPane);
					this.DockedPane.Dispose();
					this.DockedPane = null;
				}
				if (this.components != null) {
					this.components.Dispose();
					this.components = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			DevComponents.DotNetBar.Rendering.SuperTabColorTable colorTable = new DevComponents.DotNetBar.Rendering.SuperTabColorTable();
			DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable backgroundColorTable = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
			this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
			this.tabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelExBook = new DevComponents.DotNetBar.PanelEx();
			this.firstTab = new DevComponents.DotNetBar.SuperTabItem();
			this.tabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelExExperts = new DevComponents.DotNetBar.PanelEx();
			this.secondTab = new DevComponents.DotNetBar.SuperTabItem();
			this.tabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelExAlerts = new DevComponents.DotNetBar.PanelEx();
			this.thirdTab = new DevComponents.DotNetBar.SuperTabItem();
			this.tabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelExTester = new DevComponents.DotNetBar.PanelEx();
			this.fourthTab = new DevComponents.DotNetBar.SuperTabItem();
			this.tabControlPanel5 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelExOptimizer = new DevComponents.DotNetBar.PanelEx();
			this.fifthTab = new DevComponents.DotNetBar.SuperTabItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			this.tabControlPanel2.SuspendLayout();
			this.tabControlPanel3.SuspendLayout();
			this.tabControlPanel4.SuspendLayout();
			this.tabControlPanel5.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.BackColor = System.Drawing.Color.White;
			this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
			// 
			// 
			// 
			this.tabControl.ControlBox.CloseBox.Name = "";
			this.tabControl.ControlBox.CloseBox.Visible = true;
			// 
			// 
			// 
			this.tabControl.ControlBox.MenuBox.Name = "";
			this.tabControl.ControlBox.Name = "";
			this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.tabControl.ControlBox.MenuBox,
				this.tabControl.ControlBox.CloseBox});
			this.tabControl.Controls.Add(this.tabControlPanel1);
			this.tabControl.Controls.Add(this.tabControlPanel5);
			this.tabControl.Controls.Add(this.tabControlPanel4);
			this.tabControl.Controls.Add(this.tabControlPanel3);
			this.tabControl.Controls.Add(this.tabControlPanel2);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.ForeColor = System.Drawing.Color.Black;
			this.tabControl.HorizontalText = false;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.ReorderTabsEnabled = true;
			this.tabControl.SelectedTabFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControl.SelectedTabIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(387, 453);
			this.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.tabControl.TabFont = new System.Drawing.Font("Tahoma", 9F);
			this.tabControl.TabIndex = 18;
			this.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
			this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.firstTab,
				this.fifthTab,
				this.fourthTab,
				this.thirdTab,
				this.secondTab});
			backgroundColorTable.Colors = new Color[] { System.Drawing.Color.FromArgb(90, 90, 90) };
			colorTable.Background = backgroundColorTable;
			this.tabControl.TabStripColor = colorTable;
			this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
			this.tabControl.Text = "tabControl";
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.Controls.Add(this.panelExBook);
			this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel1.Location = new System.Drawing.Point(24, 0);
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Size = new System.Drawing.Size(363, 453);
			this.tabControlPanel1.TabIndex = 0;
			this.tabControlPanel1.TabItem = this.firstTab;
			// 
			// panelExBook
			// 
			this.panelExBook.AutoScroll = true;
			this.panelExBook.AutoScrollMinSize = new System.Drawing.Size(0, 600);
			this.panelExBook.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExBook.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelExBook.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelExBook.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExBook.Location = new System.Drawing.Point(0, 0);
			this.panelExBook.Name = "panelExBook";
			this.panelExBook.Size = new System.Drawing.Size(363, 453);
			this.panelExBook.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExBook.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelExBook.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelExBook.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExBook.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExBook.Style.GradientAngle = 90;
			this.panelExBook.TabIndex = 2;
			// 
			// firstTab
			// 
			this.firstTab.AttachedControl = this.tabControlPanel1;
			this.firstTab.GlobalItem = false;
			this.firstTab.Name = "tabItem1";
			this.firstTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
			this.firstTab.Text = "Günlük Düzey";
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.panelExExperts);
			this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel2.Location = new System.Drawing.Point(24, 0);
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Size = new System.Drawing.Size(363, 453);
			this.tabControlPanel2.TabIndex = 0;
			this.tabControlPanel2.TabItem = this.secondTab;
			// 
			// panelExExperts
			// 
			this.panelExExperts.AutoScroll = true;
			this.panelExExperts.AutoScrollMinSize = new System.Drawing.Size(0, 450);
			this.panelExExperts.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExExperts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelExExperts.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelExExperts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExExperts.Location = new System.Drawing.Point(0, 0);
			this.panelExExperts.Name = "panelExExperts";
			this.panelExExperts.Size = new System.Drawing.Size(363, 453);
			this.panelExExperts.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExExperts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelExExperts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelExExperts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExExperts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExExperts.Style.GradientAngle = 90;
			this.panelExExperts.TabIndex = 0;
			// 
			// secondTab
			// 
			this.secondTab.AttachedControl = this.tabControlPanel2;
			this.secondTab.GlobalItem = false;
			this.secondTab.Name = "tabItem2";
			this.secondTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
			this.secondTab.Text = "Tester Düzeyi";
			// 
			// tabControlPanel3
			// 
			this.tabControlPanel3.Controls.Add(this.panelExAlerts);
			this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel3.Location = new System.Drawing.Point(24, 0);
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Size = new System.Drawing.Size(363, 453);
			this.tabControlPanel3.TabIndex = 0;
			this.tabControlPanel3.TabItem = this.thirdTab;
			// 
			// panelExAlerts
			// 
			this.panelExAlerts.AutoScroll = true;
			this.panelExAlerts.AutoScrollMinSize = new System.Drawing.Size(0, 450);
			this.panelExAlerts.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExAlerts.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelExAlerts.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelExAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExAlerts.Location = new System.Drawing.Point(0, 0);
			this.panelExAlerts.Name = "panelExAlerts";
			this.panelExAlerts.Size = new System.Drawing.Size(363, 453);
			this.panelExAlerts.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExAlerts.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelExAlerts.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelExAlerts.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExAlerts.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExAlerts.Style.GradientAngle = 90;
			this.panelExAlerts.TabIndex = 0;
			// 
			// thirdTab
			// 
			this.thirdTab.AttachedControl = this.tabControlPanel3;
			this.thirdTab.GlobalItem = false;
			this.thirdTab.Name = "tabItem3";
			this.thirdTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
			this.thirdTab.Text = "Optimizer Düzeyi";
			// 
			// tabControlPanel4
			// 
			this.tabControlPanel4.Controls.Add(this.panelExTester);
			this.tabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel4.Location = new System.Drawing.Point(24, 0);
			this.tabControlPanel4.Name = "tabControlPanel4";
			this.tabControlPanel4.Size = new System.Drawing.Size(363, 453);
			this.tabControlPanel4.TabIndex = 0;
			this.tabControlPanel4.TabItem = this.fourthTab;
			// 
			// panelExTester
			// 
			this.panelExTester.AutoScroll = true;
			this.panelExTester.AutoScrollMinSize = new System.Drawing.Size(0, 450);
			this.panelExTester.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExTester.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelExTester.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelExTester.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExTester.Location = new System.Drawing.Point(0, 0);
			this.panelExTester.Name = "panelExTester";
			this.panelExTester.Size = new System.Drawing.Size(363, 453);
			this.panelExTester.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExTester.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelExTester.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelExTester.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExTester.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExTester.Style.GradientAngle = 90;
			this.panelExTester.TabIndex = 0;
			// 
			// fourthTab
			// 
			this.fourthTab.AttachedControl = this.tabControlPanel4;
			this.fourthTab.GlobalItem = false;
			this.fourthTab.Name = "tabItem4";
			this.fourthTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
			this.fourthTab.Text = "Backtest";
			// 
			// tabControlPanel5
			// 
			this.tabControlPanel5.Controls.Add(this.panelExOptimizer);
			this.tabControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel5.Location = new System.Drawing.Point(24, 0);
			this.tabControlPanel5.Name = "tabControlPanel5";
			this.tabControlPanel5.Size = new System.Drawing.Size(363, 453);
			this.tabControlPanel5.TabIndex = 0;
			this.tabControlPanel5.TabItem = this.fifthTab;
			// 
			// panelExOptimizer
			// 
			this.panelExOptimizer.AutoScroll = true;
			this.panelExOptimizer.AutoScrollMinSize = new System.Drawing.Size(0, 450);
			this.panelExOptimizer.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelExOptimizer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelExOptimizer.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelExOptimizer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelExOptimizer.Location = new System.Drawing.Point(0, 0);
			this.panelExOptimizer.Name = "panelExOptimizer";
			this.panelExOptimizer.Size = new System.Drawing.Size(363, 453);
			this.panelExOptimizer.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelExOptimizer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelExOptimizer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelExOptimizer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelExOptimizer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelExOptimizer.Style.GradientAngle = 90;
			this.panelExOptimizer.TabIndex = 0;
			// 
			// fifthTab
			// 
			this.fifthTab.AttachedControl = this.tabControlPanel5;
			this.fifthTab.GlobalItem = false;
			this.fifthTab.Name = "tabItem5";
			this.fifthTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
			this.fifthTab.Text = "Strateji";
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tabControl);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(387, 453);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			// 
			// ctlOrdersChartMarkers
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.Name = "ctlOrdersChartMarkers";
			this.Size = new System.Drawing.Size(387, 453);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			this.tabControlPanel2.ResumeLayout(false);
			this.tabControlPanel3.ResumeLayout(false);
			this.tabControlPanel4.ResumeLayout(false);
			this.tabControlPanel5.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;

    }
}
