using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.LegFilters
{
	sealed partial class LegFilterControl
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegFilterControl));
			this.tableLayout = new beeUI.beeTableLayoutPanel();
			this.titleLabel = new System.Windows.Forms.Label();
			this.daysCaptionLabel = new System.Windows.Forms.Label();
			this.firstExpiryCaptionLabel = new System.Windows.Forms.Label();
			this.secondExpiryCaptionLabel = new System.Windows.Forms.Label();
			this.daysValueLabel = new System.Windows.Forms.Label();
			this.firstExpiryValueLabel = new System.Windows.Forms.Label();
			this.secondExpiryValueLabel = new System.Windows.Forms.Label();
			this.daysCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.daysButton = new DevComponents.DotNetBar.ButtonX();
			this.firstExpiryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.firstExpiryButton = new DevComponents.DotNetBar.ButtonX();
			this.secondExpiryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.secondExpiryButton = new DevComponents.DotNetBar.ButtonX();
			this.panel = new DevComponents.DotNetBar.PanelEx();
			this.tableLayout.SuspendLayout();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayout
			// 
			this.tableLayout.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayout, "tableLayout");
			this.tableLayout.Controls.Add(this.titleLabel, 1, 1);
			this.tableLayout.Controls.Add(this.daysCaptionLabel, 1, 3);
			this.tableLayout.Controls.Add(this.firstExpiryCaptionLabel, 1, 4);
			this.tableLayout.Controls.Add(this.secondExpiryCaptionLabel, 1, 5);
			this.tableLayout.Controls.Add(this.daysValueLabel, 5, 3);
			this.tableLayout.Controls.Add(this.firstExpiryValueLabel, 5, 4);
			this.tableLayout.Controls.Add(this.secondExpiryValueLabel, 5, 5);
			this.tableLayout.Controls.Add(this.daysCheckBox, 3, 3);
			this.tableLayout.Controls.Add(this.daysButton, 4, 3);
			this.tableLayout.Controls.Add(this.firstExpiryCheckBox, 3, 4);
			this.tableLayout.Controls.Add(this.firstExpiryButton, 4, 4);
			this.tableLayout.Controls.Add(this.secondExpiryCheckBox, 3, 5);
			this.tableLayout.Controls.Add(this.secondExpiryButton, 4, 5);
			this.tableLayout.Name = "tableLayout";
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.tableLayout.SetColumnSpan(this.titleLabel, 5);
			this.titleLabel.Name = "titleLabel";
			// 
			// daysCaptionLabel
			// 
			resources.ApplyResources(this.daysCaptionLabel, "daysCaptionLabel");
			this.tableLayout.SetColumnSpan(this.daysCaptionLabel, 2);
			this.daysCaptionLabel.Name = "daysCaptionLabel";
			// 
			// firstExpiryCaptionLabel
			// 
			resources.ApplyResources(this.firstExpiryCaptionLabel, "firstExpiryCaptionLabel");
			this.tableLayout.SetColumnSpan(this.firstExpiryCaptionLabel, 2);
			this.firstExpiryCaptionLabel.Name = "firstExpiryCaptionLabel";
			// 
			// secondExpiryCaptionLabel
			// 
			resources.ApplyResources(this.secondExpiryCaptionLabel, "secondExpiryCaptionLabel");
			this.tableLayout.SetColumnSpan(this.secondExpiryCaptionLabel, 2);
			this.secondExpiryCaptionLabel.Name = "secondExpiryCaptionLabel";
			// 
			// daysValueLabel
			// 
			resources.ApplyResources(this.daysValueLabel, "daysValueLabel");
			this.daysValueLabel.Name = "daysValueLabel";
			// 
			// firstExpiryValueLabel
			// 
			resources.ApplyResources(this.firstExpiryValueLabel, "firstExpiryValueLabel");
			this.firstExpiryValueLabel.Name = "firstExpiryValueLabel";
			// 
			// secondExpiryValueLabel
			// 
			resources.ApplyResources(this.secondExpiryValueLabel, "secondExpiryValueLabel");
			this.secondExpiryValueLabel.Name = "secondExpiryValueLabel";
			// 
			// daysCheckBox
			// 
			this.daysCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.daysCheckBox, "daysCheckBox");
			this.daysCheckBox.Name = "daysCheckBox";
			this.daysCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.daysCheckBox.CheckedChanged += new System.EventHandler(this.OnDaysCheckedChanged);
			// 
			// daysButton
			// 
			this.daysButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.daysButton, "daysButton");
			this.daysButton.Name = "daysButton";
			this.daysButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.daysButton.Click += new System.EventHandler(this.OnDaysButtonClick);
			// 
			// firstExpiryCheckBox
			// 
			this.firstExpiryCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.firstExpiryCheckBox, "firstExpiryCheckBox");
			this.firstExpiryCheckBox.Name = "firstExpiryCheckBox";
			this.firstExpiryCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.firstExpiryCheckBox.CheckedChanged += new System.EventHandler(this.OnFirstExpiryCheckedChanged);
			// 
			// firstExpiryButton
			// 
			this.firstExpiryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.firstExpiryButton, "firstExpiryButton");
			this.firstExpiryButton.Name = "firstExpiryButton";
			this.firstExpiryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.firstExpiryButton.Click += new System.EventHandler(this.OnFirstExpiryButtonClick);
			// 
			// secondExpiryCheckBox
			// 
			this.secondExpiryCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.secondExpiryCheckBox, "secondExpiryCheckBox");
			this.secondExpiryCheckBox.Name = "secondExpiryCheckBox";
			this.secondExpiryCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.secondExpiryCheckBox.CheckedChanged += new System.EventHandler(this.OnSecondExpiryCheckedChanged);
			// 
			// secondExpiryButton
			// 
			this.secondExpiryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.secondExpiryButton, "secondExpiryButton");
			this.secondExpiryButton.Name = "secondExpiryButton";
			this.secondExpiryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.secondExpiryButton.Click += new System.EventHandler(this.OnSecondExpiryButtonClick);
			// 
			// panel
			// 
			this.panel.CanvasColor = System.Drawing.Color.Empty;
			this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.tableLayout);
			this.panel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panel, "panel");
			this.panel.Name = "panel";
			this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			// 
			// LegFilterControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.Name = "LegFilterControl";
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private beeUI.beeTableLayoutPanel tableLayout;
		private Label titleLabel;
		private Label daysCaptionLabel;
		private Label firstExpiryCaptionLabel;
		private Label secondExpiryCaptionLabel;
		private Label daysValueLabel;
		private Label firstExpiryValueLabel;
		private Label secondExpiryValueLabel;
		DevComponents.DotNetBar.Controls.CheckBoxX daysCheckBox;
		DevComponents.DotNetBar.ButtonX daysButton;
		DevComponents.DotNetBar.Controls.CheckBoxX firstExpiryCheckBox;
		DevComponents.DotNetBar.ButtonX firstExpiryButton;
		DevComponents.DotNetBar.Controls.CheckBoxX secondExpiryCheckBox;
		DevComponents.DotNetBar.ButtonX secondExpiryButton;
		private DevComponents.DotNetBar.PanelEx panel;
	}
}
