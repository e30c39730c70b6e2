/*
 * A WinForms user control for editing a minimum and maximum days-to-expiry range held in a
 * SearchOptionDaysToExpiry. Setting DaysToExpiry copies the object's bounds into two integer
 * inputs. Apply checks that min ≤ max, writes both inputs back into that same object and raises
 * ExpiryChanged. Cancel raises ValueChanged. The caller keeps the condition object and sees edits
 * only after Apply.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using IxroLio.Search.Engine;

namespace App.Search.OptionDelta
{
	internal sealed class ExpiryOptionsPanel : UserControl
	{
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		private Label labelMinDays;
		private Label labelMaxDays;
		private IntegerInput integerInputMinDays;
		private IntegerInput integerInputMaxDays;
		private ButtonX buttonApply;
		private ButtonX buttonCancel;
		private PanelEx panelBackground;

		/// <summary>
		/// The object edited in place. It is null until DaysToExpiry is set, and while it is null
		/// Apply only raises ValueChanged.
		/// </summary>
		private SearchOptionDaysToExpiry condition;

		public event EventHandler ValueChanged;

		public event EventHandler ExpiryChanged;

		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[global::System.ComponentModel.Browsable(false)]
		public bool IsValid
		{
			get
			{
				return ValidateRange();
			}
		}

		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public SearchOptionDaysToExpiry DaysToExpiry
		{
			get
			{
				return this.condition;
			}
			set
			{
				SearchOptionDaysToExpiry searchOption = (SearchOptionDaysToExpiry)value;
				this.condition = searchOption;
				RefreshValues();
			}
		}

		public ExpiryOptionsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Bounds are read only when a condition is present. If reading or casting a bound throws,
		/// that input falls back to the designer defaults, 10 for min and 40 for max.
		/// </summary>
		private void RefreshValues()
		{
			if (this.condition == null)
			{
				return;
			}
			try
			{
				integerInputMinDays.Value = (int)this.condition.MinDays;
			}
			catch
			{
				integerInputMinDays.Value = 10;
			}
			try
			{
				integerInputMaxDays.Value = (int)this.condition.MaxDays;
			}
			catch
			{
				integerInputMaxDays.Value = 40;
			}
		}

		/// <summary>
		/// Equal bounds are valid, for example 30 to 30, while 40 to 10 fails.
		/// </summary>
		private bool ValidateRange()
		{
			if (integerInputMinDays.Value > integerInputMaxDays.Value)
			{
				return false;
			}
			return true;
		}

		private void ButtonCancelClick(object sender, EventArgs e)
		{
			EventHandler eventHandler = this.ValueChanged;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, EventArgs.Empty);
		}

		private void ButtonApplyClick(object sender, EventArgs e)
		{
			// An invalid range leaves the condition untouched and moves focus to the minimum
			// input.
			if (!IsValid)
			{
				integerInputMinDays.Focus();
				return;
			}
			if (this.condition == null)
			{
				EventHandler valueChanged = this.ValueChanged;
				if (valueChanged != null)
					valueChanged(this, EventArgs.Empty);
				return;
			}
			// Both bounds are written only after validation, so this path never stores an inverted
			// range.
			this.condition.MinDays = integerInputMinDays.Value;
			this.condition.MaxDays = integerInputMaxDays.Value;
			EventHandler expiryChanged = this.ExpiryChanged;
			if (expiryChanged == null)
				return;
			expiryChanged(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpiryOptionsPanel));
			tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			labelMinDays = new System.Windows.Forms.Label();
			labelMaxDays = new System.Windows.Forms.Label();
			integerInputMinDays = new DevComponents.Editors.IntegerInput();
			integerInputMaxDays = new DevComponents.Editors.IntegerInput();
			buttonApply = new DevComponents.DotNetBar.ButtonX();
			buttonCancel = new DevComponents.DotNetBar.ButtonX();
			panelBackground = new DevComponents.DotNetBar.PanelEx();
			tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)integerInputMinDays).BeginInit();
			((System.ComponentModel.ISupportInitialize)integerInputMaxDays).BeginInit();
			panelBackground.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
			tableLayoutPanel.Controls.Add(labelMinDays, 0, 0);
			tableLayoutPanel.Controls.Add(labelMaxDays, 0, 1);
			tableLayoutPanel.Controls.Add(integerInputMinDays, 1, 0);
			tableLayoutPanel.Controls.Add(integerInputMaxDays, 1, 1);
			tableLayoutPanel.Controls.Add(buttonApply, 0, 3);
			tableLayoutPanel.Controls.Add(buttonCancel, 1, 3);
			tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// labelMinDays
			// 
			resources.ApplyResources(labelMinDays, "labelMinDays");
			labelMinDays.Name = "labelMinDays";
			// 
			// labelMaxDays
			// 
			resources.ApplyResources(labelMaxDays, "labelMaxDays");
			labelMaxDays.Name = "labelMaxDays";
			// 
			// integerInputMinDays
			// 
			resources.ApplyResources(integerInputMinDays, "integerInputMinDays");
			integerInputMinDays.BackgroundStyle.Class = "DateTimeInputBackground";
			integerInputMinDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			integerInputMinDays.ButtonCalculator.DisplayPosition = (int)resources.GetObject("integerInputMinDays.ButtonCalculator.DisplayPosition");
			integerInputMinDays.ButtonCalculator.Image = (System.Drawing.Image)resources.GetObject("integerInputMinDays.ButtonCalculator.Image");
			integerInputMinDays.ButtonCalculator.Text = resources.GetString("integerInputMinDays.ButtonCalculator.Text");
			integerInputMinDays.ButtonCalculator.Tooltip = resources.GetString("integerInputMinDays.ButtonCalculator.Tooltip");
			integerInputMinDays.ButtonClear.DisplayPosition = (int)resources.GetObject("integerInputMinDays.ButtonClear.DisplayPosition");
			integerInputMinDays.ButtonClear.Image = (System.Drawing.Image)resources.GetObject("integerInputMinDays.ButtonClear.Image");
			integerInputMinDays.ButtonClear.Text = resources.GetString("integerInputMinDays.ButtonClear.Text");
			integerInputMinDays.ButtonClear.Tooltip = resources.GetString("integerInputMinDays.ButtonClear.Tooltip");
			integerInputMinDays.ButtonCustom.DisplayPosition = (int)resources.GetObject("integerInputMinDays.ButtonCustom.DisplayPosition");
			integerInputMinDays.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("integerInputMinDays.ButtonCustom.Image");
			integerInputMinDays.ButtonCustom.Text = resources.GetString("integerInputMinDays.ButtonCustom.Text");
			integerInputMinDays.ButtonCustom.Tooltip = resources.GetString("integerInputMinDays.ButtonCustom.Tooltip");
			integerInputMinDays.ButtonCustom2.DisplayPosition = (int)resources.GetObject("integerInputMinDays.ButtonCustom2.DisplayPosition");
			integerInputMinDays.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("integerInputMinDays.ButtonCustom2.Image");
			integerInputMinDays.ButtonCustom2.Text = resources.GetString("integerInputMinDays.ButtonCustom2.Text");
			integerInputMinDays.ButtonCustom2.Tooltip = resources.GetString("integerInputMinDays.ButtonCustom2.Tooltip");
			integerInputMinDays.ButtonDropDown.DisplayPosition = (int)resources.GetObject("integerInputMinDays.ButtonDropDown.DisplayPosition");
			integerInputMinDays.ButtonDropDown.Image = (System.Drawing.Image)resources.GetObject("integerInputMinDays.ButtonDropDown.Image");
			integerInputMinDays.ButtonDropDown.Text = resources.GetString("integerInputMinDays.ButtonDropDown.Text");
			integerInputMinDays.ButtonDropDown.Tooltip = resources.GetString("integerInputMinDays.ButtonDropDown.Tooltip");
			integerInputMinDays.ButtonFreeText.DisplayPosition = (int)resources.GetObject("integerInputMinDays.ButtonFreeText.DisplayPosition");
			integerInputMinDays.ButtonFreeText.Image = (System.Drawing.Image)resources.GetObject("integerInputMinDays.ButtonFreeText.Image");
			integerInputMinDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			integerInputMinDays.ButtonFreeText.Text = resources.GetString("integerInputMinDays.ButtonFreeText.Text");
			integerInputMinDays.ButtonFreeText.Tooltip = resources.GetString("integerInputMinDays.ButtonFreeText.Tooltip");
			integerInputMinDays.MinValue = 1;
			integerInputMinDays.Name = "integerInputMinDays";
			integerInputMinDays.ShowUpDown = true;
			integerInputMinDays.Value = 10;
			// 
			// integerInputMaxDays
			// 
			resources.ApplyResources(integerInputMaxDays, "integerInputMaxDays");
			integerInputMaxDays.BackgroundStyle.Class = "DateTimeInputBackground";
			integerInputMaxDays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			integerInputMaxDays.ButtonCalculator.DisplayPosition = (int)resources.GetObject("integerInputMaxDays.ButtonCalculator.DisplayPosition");
			integerInputMaxDays.ButtonCalculator.Image = (System.Drawing.Image)resources.GetObject("integerInputMaxDays.ButtonCalculator.Image");
			integerInputMaxDays.ButtonCalculator.Text = resources.GetString("integerInputMaxDays.ButtonCalculator.Text");
			integerInputMaxDays.ButtonCalculator.Tooltip = resources.GetString("integerInputMaxDays.ButtonCalculator.Tooltip");
			integerInputMaxDays.ButtonClear.DisplayPosition = (int)resources.GetObject("integerInputMaxDays.ButtonClear.DisplayPosition");
			integerInputMaxDays.ButtonClear.Image = (System.Drawing.Image)resources.GetObject("integerInputMaxDays.ButtonClear.Image");
			integerInputMaxDays.ButtonClear.Text = resources.GetString("integerInputMaxDays.ButtonClear.Text");
			integerInputMaxDays.ButtonClear.Tooltip = resources.GetString("integerInputMaxDays.ButtonClear.Tooltip");
			integerInputMaxDays.ButtonCustom.DisplayPosition = (int)resources.GetObject("integerInputMaxDays.ButtonCustom.DisplayPosition");
			integerInputMaxDays.ButtonCustom.Image = (System.Drawing.Image)resources.GetObject("integerInputMaxDays.ButtonCustom.Image");
			integerInputMaxDays.ButtonCustom.Text = resources.GetString("integerInputMaxDays.ButtonCustom.Text");
			integerInputMaxDays.ButtonCustom.Tooltip = resources.GetString("integerInputMaxDays.ButtonCustom.Tooltip");
			integerInputMaxDays.ButtonCustom2.DisplayPosition = (int)resources.GetObject("integerInputMaxDays.ButtonCustom2.DisplayPosition");
			integerInputMaxDays.ButtonCustom2.Image = (System.Drawing.Image)resources.GetObject("integerInputMaxDays.ButtonCustom2.Image");
			integerInputMaxDays.ButtonCustom2.Text = resources.GetString("integerInputMaxDays.ButtonCustom2.Text");
			integerInputMaxDays.ButtonCustom2.Tooltip = resources.GetString("integerInputMaxDays.ButtonCustom2.Tooltip");
			integerInputMaxDays.ButtonDropDown.DisplayPosition = (int)resources.GetObject("integerInputMaxDays.ButtonDropDown.DisplayPosition");
			integerInputMaxDays.ButtonDropDown.Image = (System.Drawing.Image)resources.GetObject("integerInputMaxDays.ButtonDropDown.Image");
			integerInputMaxDays.ButtonDropDown.Text = resources.GetString("integerInputMaxDays.ButtonDropDown.Text");
			integerInputMaxDays.ButtonDropDown.Tooltip = resources.GetString("integerInputMaxDays.ButtonDropDown.Tooltip");
			integerInputMaxDays.ButtonFreeText.DisplayPosition = (int)resources.GetObject("integerInputMaxDays.ButtonFreeText.DisplayPosition");
			integerInputMaxDays.ButtonFreeText.Image = (System.Drawing.Image)resources.GetObject("integerInputMaxDays.ButtonFreeText.Image");
			integerInputMaxDays.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			integerInputMaxDays.ButtonFreeText.Text = resources.GetString("integerInputMaxDays.ButtonFreeText.Text");
			integerInputMaxDays.ButtonFreeText.Tooltip = resources.GetString("integerInputMaxDays.ButtonFreeText.Tooltip");
			integerInputMaxDays.MinValue = 1;
			integerInputMaxDays.Name = "integerInputMaxDays";
			integerInputMaxDays.ShowUpDown = true;
			integerInputMaxDays.Value = 40;
			// 
			// buttonApply
			// 
			resources.ApplyResources(buttonApply, "buttonApply");
			buttonApply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			buttonApply.Name = "buttonApply";
			buttonApply.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			buttonApply.Click += new System.EventHandler(ButtonApplyClick);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			buttonCancel.Click += new System.EventHandler(ButtonCancelClick);
			// 
			// panelBackground
			// 
			resources.ApplyResources(panelBackground, "panelBackground");
			panelBackground.CanvasColor = System.Drawing.Color.Empty;
			panelBackground.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelBackground.Controls.Add(tableLayoutPanel);
			panelBackground.DisabledBackColor = System.Drawing.Color.Empty;
			panelBackground.Name = "panelBackground";
			panelBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
			panelBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			panelBackground.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			panelBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			panelBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			panelBackground.Style.GradientAngle = 90;
			// 
			// ExpiryOptionsPanel
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(panelBackground);
			DoubleBuffered = true;
			Name = "ExpiryOptionsPanel";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)integerInputMinDays).EndInit();
			((System.ComponentModel.ISupportInitialize)integerInputMaxDays).EndInit();
			panelBackground.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Nothing assigns this container, so Dispose skips it while it stays null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	}
}
