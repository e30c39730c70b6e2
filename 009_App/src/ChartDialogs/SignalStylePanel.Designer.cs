using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using StockChartDX;

namespace ChartDialogs
{
	partial class SignalStylePanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalStylePanel));
			this.layout = new beeUI.beeTableLayoutPanel();
			this.labelPrimary = new System.Windows.Forms.Label();
			this.labelSecondary = new System.Windows.Forms.Label();
			this.labelLong = new System.Windows.Forms.Label();
			this.labelShort = new System.Windows.Forms.Label();
			this.labelExit = new System.Windows.Forms.Label();
			this.labelExact = new System.Windows.Forms.Label();
			this.labelEntry = new System.Windows.Forms.Label();
			this.labelExitExact = new System.Windows.Forms.Label();
			this.labelStopLoss = new System.Windows.Forms.Label();
			this.labelTakeProfit = new System.Windows.Forms.Label();
			this.labelTrailingStop = new System.Windows.Forms.Label();
			this.colorLongPrimary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorLongSecondary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorShortPrimary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorShortSecondary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorExitPrimary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorExitSecondary = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorLongExact = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorExitExact = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorStopLossExact = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorTakeProfitExact = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorTrailingStopExact = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnResetStyle = new DevComponents.DotNetBar.ButtonX();
			this.panel = new DevComponents.DotNetBar.PanelEx();
			this.layout.SuspendLayout();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// layout
			// 
			resources.ApplyResources(this.layout, "layout");
			this.layout.Controls.Add(this.labelPrimary, 2, 1);
			this.layout.Controls.Add(this.labelSecondary, 5, 1);
			this.layout.Controls.Add(this.labelLong, 1, 2);
			this.layout.Controls.Add(this.labelShort, 1, 3);
			this.layout.Controls.Add(this.labelExit, 1, 4);
			this.layout.Controls.Add(this.labelExact, 2, 6);
			this.layout.Controls.Add(this.labelEntry, 1, 7);
			this.layout.Controls.Add(this.labelExitExact, 1, 8);
			this.layout.Controls.Add(this.labelStopLoss, 1, 9);
			this.layout.Controls.Add(this.labelTakeProfit, 1, 10);
			this.layout.Controls.Add(this.labelTrailingStop, 1, 11);
			this.layout.Controls.Add(this.colorLongPrimary, 3, 2);
			this.layout.Controls.Add(this.colorLongSecondary, 6, 2);
			this.layout.Controls.Add(this.colorShortPrimary, 3, 3);
			this.layout.Controls.Add(this.colorShortSecondary, 6, 3);
			this.layout.Controls.Add(this.colorExitPrimary, 3, 4);
			this.layout.Controls.Add(this.colorExitSecondary, 6, 4);
			this.layout.Controls.Add(this.colorLongExact, 3, 7);
			this.layout.Controls.Add(this.colorExitExact, 3, 8);
			this.layout.Controls.Add(this.colorStopLossExact, 3, 9);
			this.layout.Controls.Add(this.colorTakeProfitExact, 3, 10);
			this.layout.Controls.Add(this.colorTrailingStopExact, 3, 11);
			this.layout.Controls.Add(this.btnResetStyle, 3, 13);
			this.layout.Name = "layout";
			// 
			// labelPrimary
			// 
			resources.ApplyResources(this.labelPrimary, "labelPrimary");
			this.layout.SetColumnSpan(this.labelPrimary, 3);
			this.labelPrimary.Name = "labelPrimary";
			// 
			// labelSecondary
			// 
			resources.ApplyResources(this.labelSecondary, "labelSecondary");
			this.layout.SetColumnSpan(this.labelSecondary, 3);
			this.labelSecondary.Name = "labelSecondary";
			// 
			// labelLong
			// 
			resources.ApplyResources(this.labelLong, "labelLong");
			this.labelLong.Name = "labelLong";
			// 
			// labelShort
			// 
			resources.ApplyResources(this.labelShort, "labelShort");
			this.labelShort.Name = "labelShort";
			// 
			// labelExit
			// 
			resources.ApplyResources(this.labelExit, "labelExit");
			this.labelExit.Name = "labelExit";
			// 
			// labelExact
			// 
			resources.ApplyResources(this.labelExact, "labelExact");
			this.layout.SetColumnSpan(this.labelExact, 3);
			this.labelExact.Name = "labelExact";
			// 
			// labelEntry
			// 
			resources.ApplyResources(this.labelEntry, "labelEntry");
			this.labelEntry.Name = "labelEntry";
			// 
			// labelExitExact
			// 
			resources.ApplyResources(this.labelExitExact, "labelExitExact");
			this.labelExitExact.Name = "labelExitExact";
			// 
			// labelStopLoss
			// 
			resources.ApplyResources(this.labelStopLoss, "labelStopLoss");
			this.labelStopLoss.Name = "labelStopLoss";
			// 
			// labelTakeProfit
			// 
			resources.ApplyResources(this.labelTakeProfit, "labelTakeProfit");
			this.labelTakeProfit.Name = "labelTakeProfit";
			// 
			// labelTrailingStop
			// 
			resources.ApplyResources(this.labelTrailingStop, "labelTrailingStop");
			this.labelTrailingStop.Name = "labelTrailingStop";
			// 
			// colorLongPrimary
			// 
			this.colorLongPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorLongPrimary, "colorLongPrimary");
			this.colorLongPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorLongPrimary.Image")));
			this.colorLongPrimary.Name = "colorLongPrimary";
			this.colorLongPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorLongPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorLongSecondary
			// 
			this.colorLongSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorLongSecondary, "colorLongSecondary");
			this.colorLongSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorLongSecondary.Image")));
			this.colorLongSecondary.Name = "colorLongSecondary";
			this.colorLongSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorLongSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorShortPrimary
			// 
			this.colorShortPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorShortPrimary, "colorShortPrimary");
			this.colorShortPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorShortPrimary.Image")));
			this.colorShortPrimary.Name = "colorShortPrimary";
			this.colorShortPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorShortPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorShortSecondary
			// 
			this.colorShortSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorShortSecondary, "colorShortSecondary");
			this.colorShortSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorShortSecondary.Image")));
			this.colorShortSecondary.Name = "colorShortSecondary";
			this.colorShortSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorShortSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorExitPrimary
			// 
			this.colorExitPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorExitPrimary, "colorExitPrimary");
			this.colorExitPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorExitPrimary.Image")));
			this.colorExitPrimary.Name = "colorExitPrimary";
			this.colorExitPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorExitPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorExitSecondary
			// 
			this.colorExitSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorExitSecondary, "colorExitSecondary");
			this.colorExitSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorExitSecondary.Image")));
			this.colorExitSecondary.Name = "colorExitSecondary";
			this.colorExitSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorExitSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorLongExact
			// 
			this.colorLongExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorLongExact, "colorLongExact");
			this.colorLongExact.Image = ((System.Drawing.Image)(resources.GetObject("colorLongExact.Image")));
			this.colorLongExact.Name = "colorLongExact";
			this.colorLongExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorLongExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorExitExact
			// 
			this.colorExitExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorExitExact, "colorExitExact");
			this.colorExitExact.Image = ((System.Drawing.Image)(resources.GetObject("colorExitExact.Image")));
			this.colorExitExact.Name = "colorExitExact";
			this.colorExitExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorExitExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorStopLossExact
			// 
			this.colorStopLossExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorStopLossExact, "colorStopLossExact");
			this.colorStopLossExact.Image = ((System.Drawing.Image)(resources.GetObject("colorStopLossExact.Image")));
			this.colorStopLossExact.Name = "colorStopLossExact";
			this.colorStopLossExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorStopLossExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorTakeProfitExact
			// 
			this.colorTakeProfitExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorTakeProfitExact, "colorTakeProfitExact");
			this.colorTakeProfitExact.Image = ((System.Drawing.Image)(resources.GetObject("colorTakeProfitExact.Image")));
			this.colorTakeProfitExact.Name = "colorTakeProfitExact";
			this.colorTakeProfitExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorTakeProfitExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorTrailingStopExact
			// 
			this.colorTrailingStopExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorTrailingStopExact, "colorTrailingStopExact");
			this.colorTrailingStopExact.Image = ((System.Drawing.Image)(resources.GetObject("colorTrailingStopExact.Image")));
			this.colorTrailingStopExact.Name = "colorTrailingStopExact";
			this.colorTrailingStopExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorTrailingStopExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnResetStyle
			// 
			this.btnResetStyle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.layout.SetColumnSpan(this.btnResetStyle, 4);
			resources.ApplyResources(this.btnResetStyle, "btnResetStyle");
			this.btnResetStyle.Name = "btnResetStyle";
			this.btnResetStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnResetStyle.Click += new System.EventHandler(this.OnResetClicked);
			// 
			// panel
			// 
			this.panel.CanvasColor = System.Drawing.Color.Empty;
			this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.layout);
			this.panel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panel, "panel");
			this.panel.Name = "panel";
			// 
			// 
			// 
			this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			// 
			// SignalStylePanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.Name = "ctlSidebarStyleSignals";
			this.layout.ResumeLayout(false);
			this.layout.PerformLayout();
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private beeUI.beeTableLayoutPanel layout;
		private System.Windows.Forms.Label labelPrimary;
		private System.Windows.Forms.Label labelSecondary;
		private System.Windows.Forms.Label labelLong;
		private System.Windows.Forms.Label labelShort;
		private System.Windows.Forms.Label labelExit;
		private System.Windows.Forms.Label labelExact;
		private System.Windows.Forms.Label labelEntry;
		private System.Windows.Forms.Label labelExitExact;
		private System.Windows.Forms.Label labelStopLoss;
		private System.Windows.Forms.Label labelTakeProfit;
		private System.Windows.Forms.Label labelTrailingStop;
		private DevComponents.DotNetBar.ButtonX btnResetStyle;
		private DevComponents.DotNetBar.ColorPickerButton colorStopLossExact;
		private DevComponents.DotNetBar.ColorPickerButton colorTrailingStopExact;
		private DevComponents.DotNetBar.ColorPickerButton colorExitPrimary;
		private DevComponents.DotNetBar.ColorPickerButton colorExitSecondary;
		private DevComponents.DotNetBar.ColorPickerButton colorShortPrimary;
		private DevComponents.DotNetBar.ColorPickerButton colorShortSecondary;
		private DevComponents.DotNetBar.ColorPickerButton colorLongPrimary;
		private DevComponents.DotNetBar.ColorPickerButton colorLongSecondary;
		private DevComponents.DotNetBar.ColorPickerButton colorLongExact;
		private DevComponents.DotNetBar.ColorPickerButton colorTakeProfitExact;
		private DevComponents.DotNetBar.ColorPickerButton colorExitExact;
		private DevComponents.DotNetBar.PanelEx panel;
	}
}
