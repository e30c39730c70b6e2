/*
 * A dialog edits a chart group's four flags (symbol, time frame, indicators, template) as check
 * boxes. The constructor that takes a group copies its name, flags and image into the controls.
 * The OK handler writes the check states back onto that same group object. Some controls are
 * fields of the form and others live in a shared ViewControls instance, which InitializeComponent
 * fills in.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Charting
{
	internal sealed partial class ChartGroupForm : MetroForm
	{
		private Label nameLabel;

		private Label dataSourceLabel;

		private CheckBoxX symbolCheck;

		private CheckBoxX timeFrameCheck;

		private StrategySettingsForm.ViewControls controls;

		public ChartGroupForm()
		{
			// Created before InitializeComponent because that method assigns the controls inside
			// this instance.
			this.controls = new StrategySettingsForm.ViewControls();
			this.InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "chart.ico");
			// The icon is optional: if the file is missing, the form keeps its default icon.
			if (File.Exists(iconPath))
			{
				base.Icon = new Icon(iconPath);
			}
		}

		public ChartGroupForm(ChartGroup group)
		{
			this.controls = new StrategySettingsForm.ViewControls();
			this.InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "chart.ico");
			if (File.Exists(iconPath))
			{
				base.Icon = new Icon(iconPath);
			}
			this.nameLabel.Text = group.Name;
			this.symbolCheck.Checked = group.Symbol;
			this.timeFrameCheck.Checked = group.TimeFrame;
			this.controls.showGridCheck.Checked = group.Indicators;
			this.controls.showFooterCheck.Checked = group.Template;
			this.controls.chartGroup = group;
			if (group != null)
			{
				// PictureBox.Load reads the image from the group's file name when the dialog is
				// built.
				this.controls.logoPicture.Load(group.ImageFileName);
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Stays null with the parameterless constructor, so OK then updates nothing. The name
			// label is display only and is never copied back.
			if (this.controls.chartGroup != null)
			{
				this.controls.chartGroup.Symbol = this.symbolCheck.Checked;
				this.controls.chartGroup.TimeFrame = this.timeFrameCheck.Checked;
				this.controls.chartGroup.Indicators = this.controls.showGridCheck.Checked;
				this.controls.chartGroup.Template = this.controls.showFooterCheck.Checked;
			}
		}

		private void ChartGroupForm_Shown(object sender, EventArgs e)
		{
			// Forces a fixed 330 by 190 size once the form is shown, replacing whatever size the
			// resources applied.
			this.Size = new Size(330, 190);
		}

		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; base.Dispose handles the child
			// controls.
			if (disposing && this.controls.components != null)
			{
				this.controls.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartGroupForm));
			this.controls.tableLayout = new beeTableLayoutPanel();
			this.nameLabel = new Label();
			this.dataSourceLabel = new Label();
			this.controls.titleLabel = new Label();
			this.controls.valueLabel = new Label();
			this.controls.captionLabel = new Label();
			this.controls.okButton = new ButtonX();
			this.controls.cancelButton = new ButtonX();
			this.controls.logoPicture = new PictureBox();
			this.symbolCheck = new CheckBoxX();
			this.timeFrameCheck = new CheckBoxX();
			this.controls.showGridCheck = new CheckBoxX();
			this.controls.showFooterCheck = new CheckBoxX();
			this.controls.footerPanel = new PanelEx();
			this.controls.tableLayout.SuspendLayout();
			((ISupportInitialize)this.controls.logoPicture).BeginInit();
			this.controls.footerPanel.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.controls.tableLayout, "TLPbackground");
			this.controls.tableLayout.Controls.Add(this.nameLabel, 1, 0);
			this.controls.tableLayout.Controls.Add(this.dataSourceLabel, 1, 1);
			this.controls.tableLayout.Controls.Add(this.controls.titleLabel, 1, 2);
			this.controls.tableLayout.Controls.Add(this.controls.valueLabel, 1, 3);
			this.controls.tableLayout.Controls.Add(this.controls.captionLabel, 1, 4);
			this.controls.tableLayout.Controls.Add(this.controls.okButton, 2, 6);
			this.controls.tableLayout.Controls.Add(this.controls.cancelButton, 3, 6);
			this.controls.tableLayout.Controls.Add(this.controls.logoPicture, 0, 0);
			this.controls.tableLayout.Controls.Add(this.symbolCheck, 3, 1);
			this.controls.tableLayout.Controls.Add(this.timeFrameCheck, 3, 2);
			this.controls.tableLayout.Controls.Add(this.controls.showGridCheck, 3, 3);
			this.controls.tableLayout.Controls.Add(this.controls.showFooterCheck, 3, 4);
			this.controls.tableLayout.Name = "TLPbackground";
			resources.ApplyResources(this.nameLabel, "LBLstrategyCorrection");
			this.controls.tableLayout.SetColumnSpan(this.nameLabel, 3);
			this.nameLabel.Name = "LBLstrategyCorrection";
			resources.ApplyResources(this.dataSourceLabel, "LBLdatasource");
			this.controls.tableLayout.SetColumnSpan(this.dataSourceLabel, 2);
			this.dataSourceLabel.Name = "LBLdatasource";
			resources.ApplyResources(this.controls.titleLabel, "LBLstrategy");
			this.controls.tableLayout.SetColumnSpan(this.controls.titleLabel, 2);
			this.controls.titleLabel.Name = "LBLstrategy";
			resources.ApplyResources(this.controls.valueLabel, "LBLtimeFrame");
			this.controls.tableLayout.SetColumnSpan(this.controls.valueLabel, 2);
			this.controls.valueLabel.Name = "LBLtimeFrame";
			resources.ApplyResources(this.controls.captionLabel, "LBLsymbol");
			this.controls.tableLayout.SetColumnSpan(this.controls.captionLabel, 2);
			this.controls.captionLabel.Name = "LBLsymbol";
			resources.ApplyResources(this.controls.okButton, "BtnOK");
			this.controls.okButton.AccessibleRole = AccessibleRole.PushButton;
			this.controls.okButton.DialogResult = DialogResult.OK;
			this.controls.okButton.Name = "BtnOK";
			this.controls.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.controls.okButton.Click += new EventHandler(this.OkButton_Click);
			resources.ApplyResources(this.controls.cancelButton, "BtnCancel");
			this.controls.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.controls.cancelButton.DialogResult = DialogResult.Cancel;
			this.controls.cancelButton.Name = "BtnCancel";
			this.controls.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.controls.logoPicture, "PBsnapshot");
			this.controls.logoPicture.Name = "PBsnapshot";
			this.controls.logoPicture.TabStop = false;
			resources.ApplyResources(this.symbolCheck, "TXTsymbol");
			this.symbolCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.symbolCheck.Name = "TXTsymbol";
			this.symbolCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.timeFrameCheck, "TXTtimeFrame");
			this.timeFrameCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.timeFrameCheck.Name = "TXTtimeFrame";
			this.timeFrameCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.controls.showGridCheck, "TXTstrategy");
			this.controls.showGridCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.controls.showGridCheck.Name = "TXTstrategy";
			this.controls.showGridCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.controls.showFooterCheck, "CHBXtemplate");
			this.controls.showFooterCheck.BackgroundStyle.CornerType = eCornerType.Square;
			this.controls.showFooterCheck.Name = "CHBXtemplate";
			this.controls.showFooterCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this.controls.footerPanel, "panelFrame");
			this.controls.footerPanel.CanvasColor = SystemColors.Control;
			this.controls.footerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.controls.footerPanel.Controls.Add(this.controls.tableLayout);
			this.controls.footerPanel.DisabledBackColor = Color.Empty;
			this.controls.footerPanel.Name = "panelFrame";
			this.controls.footerPanel.Style.Alignment = StringAlignment.Center;
			this.controls.footerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.controls.footerPanel.Style.Border = eBorderType.SingleLine;
			this.controls.footerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.controls.footerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.controls.footerPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.controls.footerPanel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ChartGroupForm";
			base.Shown += new EventHandler(this.ChartGroupForm_Shown);
			this.controls.tableLayout.ResumeLayout(false);
			this.controls.tableLayout.PerformLayout();
			((ISupportInitialize)this.controls.logoPicture).EndInit();
			this.controls.footerPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct FormControls
		{
			internal IContainer components;

			internal PanelEx canvasPanel;

			internal beeTableLayoutPanel layoutPanel;

			internal Label symbolLabel;

			internal Label infoLabel;

			internal Label nameLabel;

			internal DevComponents.Editors.ComboItem timeFrameItem;

			internal DevComponents.Editors.ComboItem indicatorItem;

			internal CheckBoxX templateCheckBox;
		}

		/// <summary>
		/// Returns the main logger whatever keys are passed.
		/// </summary>
		internal static zalneBex.Logger GetLogger(int key1, int key2)
		{
		    return zalneBex.Logger.Main;
		}

		/// <summary>
		/// Delegates to RoundTick and ignores both keys.
		/// </summary>
		internal static double RoundToTick(double value, double tickSize, int key1, int key2)
		{
		    return calneVo.Extensions.RoundTick(value, tickSize);
		}

		/// <summary>
		/// Prepares the obfuscated string table before first use; the table is not in the source.
		/// </summary>
		internal static void ChartGroupEditor()
		{
		}
	}
}
