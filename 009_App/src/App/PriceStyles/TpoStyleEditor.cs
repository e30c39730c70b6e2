/*
 * Provides an options panel that edits the TPO settings of a price style. SetParameters stores the
 * given TPOParameters object in controls.Parameters, and ApplyParameters then copies its fields
 * into the widgets. GetParameters and GetPriceStyle write the widget values back into that same
 * object and return it. Until a TPOParameters has been set, they return null. Four checkboxes turn
 * their paired inputs and colour pickers on or off, both when the user clicks them and after each
 * load.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using miraFen;

using StockChartDX;

namespace App.PriceStyles
{
	internal sealed class TpoStyleEditor : PriceStyleOptionsPanel
	{
		#region Protected fields ================================================

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private beeUI.beeTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label10;
		private DevComponents.Editors.IntegerInput bvPriceGroupSize;
		private DevComponents.Editors.ComboItem diFont;
		private DevComponents.DotNetBar.Controls.CheckBoxX cb_enable_OpenRange;
		private DevComponents.DotNetBar.Controls.CheckBoxX cb_enable_InitialBalance1;
		private DevComponents.Editors.IntegerInput tbInitialBalance2Percent;
		/// <summary>
		/// Holds the TPOParameters being edited and several of the panel's widgets (StyleCombo,
		/// EnabledCheck, VisibleCheck, ColorButton, BorderColorButton), which InitializeComponent
		/// creates.
		/// </summary>
		private OrderChartHost.ChartOptionControls controls;

		#endregion

		#region Constructors ====================================================

		/// <summary>
		/// Constructor
		/// </summary>
		public TpoStyleEditor()
		{
			// Must come first, because the handler subscriptions below need the widgets it
			// creates.
			InitializeComponent();
			// These six inputs only get their display reformatted on change; no parameter is
			// written until GetPriceStyle runs.
			opacityInput.ValueChanged += ParameterUpdateRequired;
			bvPriceGroupSize.ValueChanged += ParameterUpdateRequired;
			markerSizeInput.ValueChanged += ParameterUpdateRequired;
			borderWidthInput.ValueChanged += ParameterUpdateRequired;
			tbInitialBalance2Percent.ValueChanged += ParameterUpdateRequired;
			lineWidthInput.ValueChanged += ParameterUpdateRequired;

			// Each checkbox pairs with one percent input and one colour button. VisibleCheck pairs
			// only with the letter colour button.
			cb_enable_InitialBalance1.CheckedChanged += cb_enable_InitialBalance1_CheckedChanged;
			showBorderCheckBox.CheckedChanged += cb_enable_InitialBalance2_CheckedChanged;
			controls.EnabledCheck.CheckedChanged += cb_enable_InitialBalance3_CheckedChanged;
			controls.VisibleCheck.CheckedChanged += cb_enable_LetterColor_CheckedChanged;
		}
		#endregion

		#region Public properties ===============================================

		/// <summary>
		/// Returns null when no TPOParameters has been passed to SetParameters yet.
		/// </summary>
		public override PriceStyleParameters GetParameters()
		{
			return GetPriceStyle();
		}

		public override void SetParameters(PriceStyleParameters parameter)
		{
			// A null or non-TPO argument is ignored, and the previously stored Parameters stays in
			// place.
			TPOParameters setting = parameter as TPOParameters;

			if (setting != null)
			{
				// Later reads from the panel write into this same object rather than into a new
				// one.
				controls.Parameters = setting;

				ApplyParameters(setting);
			}
		}

		public override void ApplyParameters(PriceStyleParameters parameter)
		{
			if (!(parameter is TPOParameters))
				return;

			opacityInput.Value = ((TPOParameters)parameter).SymbolPeriod;
			bvPriceGroupSize.Value = ((TPOParameters)parameter).PriceGroupSize;

			borderWidthInput.Value = ((TPOParameters)parameter).InitialBalance1Percent;
			tbInitialBalance2Percent.Value = ((TPOParameters)parameter).InitialBalance2Percent;
			lineWidthInput.Value = ((TPOParameters)parameter).InitialBalance3Percent;

			markerColorButton.SelectedColor = ((TPOParameters)parameter).InitialBalance1Color;
			controls.ColorButton.SelectedColor = ((TPOParameters)parameter).InitialBalance2Color;
			markerBorderColorButton.SelectedColor = ((TPOParameters)parameter).InitialBalance3Color;

			// The checkbox shows labels, so HideIBLabels is stored inverted: true here leaves the
			// box unchecked.
			showLineCheckBox.Checked = !((TPOParameters)parameter).HideIBLabels;
			markerSizeInput.Value = ((TPOParameters)parameter).OpenRangeDurationInMin;

			// Only SpecificLetterColorEnum.Yes checks the box; every other value unchecks it.
			controls.VisibleCheck.Checked = (((TPOParameters)parameter).SpecificLetterColor == (TPOParameters.SpecificLetterColorEnum.Yes));

			// Combo index 1 means DisplayDot is true, and index 0 means false.
			controls.StyleCombo.SelectedIndex = ((TPOParameters)parameter).DisplayDot ? 1 : 0;
			cb_enable_OpenRange.Checked = ((TPOParameters)parameter).EnableOpenRange;

			cb_enable_InitialBalance1.Checked = ((TPOParameters)parameter).ShowInitialBalance1;
			showBorderCheckBox.Checked = ((TPOParameters)parameter).ShowInitialBalance2;
			controls.EnabledCheck.Checked = ((TPOParameters)parameter).ShowInitialBalance3;

			// The handlers are called directly so that enabled states match the loaded values even
			// when no Checked value actually changed.
			cb_enable_InitialBalance1_CheckedChanged(this, EventArgs.Empty);
			cb_enable_InitialBalance2_CheckedChanged(this, EventArgs.Empty);
			cb_enable_InitialBalance3_CheckedChanged(this, EventArgs.Empty);

			// The colour is loaded before its enable handler runs, so the button shows the stored
			// colour whether it is enabled or not.
			controls.BorderColorButton.SelectedColor = ((TPOParameters)parameter).LetterColor;
			cb_enable_LetterColor_CheckedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Writes every widget back into controls.Parameters. For example, opacityInput at 30 and
		/// markerSizeInput at 15 give SymbolPeriod 30 and OpenRangeDurationInMin 15.
		/// </summary>
		internal TPOParameters GetPriceStyle()
		{
			if (controls.Parameters == null)
				return null;

			controls.Parameters.SymbolPeriod = (int)opacityInput.Value;
			controls.Parameters.PriceGroupSize = (int)bvPriceGroupSize.Value;

			// A combo with nothing selected (index -1) stores DisplayDot as false.
			controls.Parameters.DisplayDot = controls.StyleCombo.SelectedIndex == 1;
			controls.Parameters.EnableOpenRange = cb_enable_OpenRange.Checked;

			controls.Parameters.ShowInitialBalance1 = cb_enable_InitialBalance1.Checked;
			controls.Parameters.ShowInitialBalance2 = showBorderCheckBox.Checked;
			controls.Parameters.ShowInitialBalance3 = controls.EnabledCheck.Checked;

			controls.Parameters.InitialBalance1Percent = (int)borderWidthInput.Value;
			controls.Parameters.InitialBalance2Percent = (int)tbInitialBalance2Percent.Value;
			controls.Parameters.InitialBalance3Percent = (int)lineWidthInput.Value;

			controls.Parameters.InitialBalance1Color = markerColorButton.SelectedColor;
			controls.Parameters.InitialBalance2Color = controls.ColorButton.SelectedColor;
			controls.Parameters.InitialBalance3Color = markerBorderColorButton.SelectedColor;

			controls.Parameters.HideIBLabels = !showLineCheckBox.Checked;

			controls.Parameters.OpenRangeDurationInMin = (int)(markerSizeInput.Value);

			controls.Parameters.SpecificLetterColor = controls.VisibleCheck.Checked ? TPOParameters.SpecificLetterColorEnum.Yes : TPOParameters.SpecificLetterColorEnum.No;
			controls.Parameters.LetterColor = controls.BorderColorButton.SelectedColor;

			return controls.Parameters;
		}

		#endregion

		#region Private methods =================================================

		private void ParameterUpdateRequired(object sender, EventArgs e)
		{
			// A sender that is not an IntegerInput becomes null here and is skipped.
			DevComponents.Editors.IntegerInput numericInput = sender as DevComponents.Editors.IntegerInput;

			if (numericInput is DevComponents.Editors.IntegerInput)
			{
				Common.formatIntegerInput(numericInput);
			}
		}

		private void cb_enable_InitialBalance1_CheckedChanged(object sender, EventArgs e)
		{
			// When the box is unchecked, both the percent input and its colour button are
			// disabled.
			frmObjectProperties.enableChildControls(borderWidthInput, cb_enable_InitialBalance1.Checked);

			this.markerColorButton.Enabled = cb_enable_InitialBalance1.Checked;
		}

		private void cb_enable_InitialBalance2_CheckedChanged(object sender, EventArgs e)
		{
			frmObjectProperties.enableChildControls(tbInitialBalance2Percent, showBorderCheckBox.Checked);

			this.controls.ColorButton.Enabled = showBorderCheckBox.Checked;
		}

		private void cb_enable_InitialBalance3_CheckedChanged(object sender, EventArgs e)
		{
			frmObjectProperties.enableChildControls(lineWidthInput, controls.EnabledCheck.Checked);

			this.markerBorderColorButton.Enabled = controls.EnabledCheck.Checked;
		}

		private void cb_enable_LetterColor_CheckedChanged(object sender, EventArgs e)
		{
			controls.BorderColorButton.Enabled = controls.VisibleCheck.Checked;
		}

		#endregion

		#region Protected methods ===============================================

		/// <summary>
		/// Disposes the designer container before the base class cleans up the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Builds the layout. The input ranges are 1–1440 for symbol period, 1–1000 for price group
		/// size, 5–1440 for open range minutes, and a minimum of 0 for each percent. Several
		/// widgets load resources under keys other than their field names, for example gridLabel
		/// from "label4".
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(TpoStyleEditor));
			panelEx1 = new DevComponents.DotNetBar.PanelEx();
			tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			label11 = new System.Windows.Forms.Label();
			label16 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			gridLabel = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			controls.NameLabel = new System.Windows.Forms.Label();
			gridColorLabel = new System.Windows.Forms.Label();
			gridStyleLabel = new System.Windows.Forms.Label();
			borderLabel = new System.Windows.Forms.Label();
			borderWidthLabel = new System.Windows.Forms.Label();
			fillLabel = new System.Windows.Forms.Label();
			fillColorLabel = new System.Windows.Forms.Label();
			controls.ValueLabel = new System.Windows.Forms.Label();
			opacityLabel = new System.Windows.Forms.Label();
			opacityInput = new DevComponents.Editors.IntegerInput();
			bvPriceGroupSize = new DevComponents.Editors.IntegerInput();
			controls.StyleCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			diFont = new DevComponents.Editors.ComboItem();
			controls.SelectedItem = new DevComponents.Editors.ComboItem();
			cb_enable_OpenRange = new DevComponents.DotNetBar.Controls.CheckBoxX();
			cb_enable_InitialBalance1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			showBorderCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			controls.EnabledCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
			borderWidthInput = new DevComponents.Editors.IntegerInput();
			tbInitialBalance2Percent = new DevComponents.Editors.IntegerInput();
			lineWidthInput = new DevComponents.Editors.IntegerInput();
			showLineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			markerSizeInput = new DevComponents.Editors.IntegerInput();
			markerColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			controls.ColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			markerBorderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			controls.UnitLabel = new System.Windows.Forms.Label();
			controls.VisibleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
			controls.BorderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			panelEx1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(opacityInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bvPriceGroupSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(borderWidthInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbInitialBalance2Percent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lineWidthInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(markerSizeInput)).BeginInit();
			SuspendLayout();
			// 
			// panelEx1
			// 
			panelEx1.CanvasColor = Color.Empty;
			panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(tableLayoutPanel1);
			panelEx1.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelEx1, "panelEx1");
			panelEx1.Name = "panelEx1";
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(label11, 1, 1);
			tableLayoutPanel1.Controls.Add(label16, 1, 2);
			tableLayoutPanel1.Controls.Add(label3, 1, 3);
			tableLayoutPanel1.Controls.Add(gridLabel, 1, 5);
			tableLayoutPanel1.Controls.Add(label2, 1, 6);
			tableLayoutPanel1.Controls.Add(label10, 1, 7);
			tableLayoutPanel1.Controls.Add(controls.NameLabel, 1, 8);
			tableLayoutPanel1.Controls.Add(gridColorLabel, 6, 6);
			tableLayoutPanel1.Controls.Add(gridStyleLabel, 6, 7);
			tableLayoutPanel1.Controls.Add(borderLabel, 6, 8);
			tableLayoutPanel1.Controls.Add(borderWidthLabel, 1, 9);
			tableLayoutPanel1.Controls.Add(fillLabel, 1, 10);
			tableLayoutPanel1.Controls.Add(fillColorLabel, 5, 10);
			tableLayoutPanel1.Controls.Add(controls.ValueLabel, 5, 1);
			tableLayoutPanel1.Controls.Add(opacityLabel, 5, 2);
			tableLayoutPanel1.Controls.Add(opacityInput, 2, 1);
			tableLayoutPanel1.Controls.Add(bvPriceGroupSize, 2, 2);
			tableLayoutPanel1.Controls.Add(controls.StyleCombo, 2, 3);
			tableLayoutPanel1.Controls.Add(cb_enable_OpenRange, 2, 5);
			tableLayoutPanel1.Controls.Add(cb_enable_InitialBalance1, 2, 6);
			tableLayoutPanel1.Controls.Add(showBorderCheckBox, 2, 7);
			tableLayoutPanel1.Controls.Add(controls.EnabledCheck, 2, 8);
			tableLayoutPanel1.Controls.Add(borderWidthInput, 3, 6);
			tableLayoutPanel1.Controls.Add(tbInitialBalance2Percent, 3, 7);
			tableLayoutPanel1.Controls.Add(lineWidthInput, 3, 8);
			tableLayoutPanel1.Controls.Add(showLineCheckBox, 2, 9);
			tableLayoutPanel1.Controls.Add(markerSizeInput, 2, 10);
			tableLayoutPanel1.Controls.Add(markerColorButton, 5, 6);
			tableLayoutPanel1.Controls.Add(controls.ColorButton, 5, 7);
			tableLayoutPanel1.Controls.Add(markerBorderColorButton, 5, 8);
			tableLayoutPanel1.Controls.Add(controls.UnitLabel, 1, 4);
			tableLayoutPanel1.Controls.Add(controls.VisibleCheck, 2, 4);
			tableLayoutPanel1.Controls.Add(controls.BorderColorButton, 3, 4);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label11
			// 
			resources.ApplyResources(label11, "label11");
			label11.Name = "label11";
			// 
			// label16
			// 
			resources.ApplyResources(label16, "label16");
			label16.Name = "label16";
			// 
			// label3
			// 
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			// 
			// gridLabel
			// 
			resources.ApplyResources(gridLabel, "label4");
			gridLabel.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			// 
			// label10
			// 
			resources.ApplyResources(label10, "label10");
			label10.Name = "label10";
			// 
			// NameLabel
			// 
			resources.ApplyResources(controls.NameLabel, "label5");
			controls.NameLabel.Name = "label5";
			// 
			// gridColorLabel
			// 
			resources.ApplyResources(gridColorLabel, "label12");
			gridColorLabel.Name = "label12";
			// 
			// gridStyleLabel
			// 
			resources.ApplyResources(gridStyleLabel, "label13");
			gridStyleLabel.Name = "label13";
			// 
			// borderLabel
			// 
			resources.ApplyResources(borderLabel, "label15");
			borderLabel.Name = "label15";
			// 
			// borderWidthLabel
			// 
			resources.ApplyResources(borderWidthLabel, "label7");
			borderWidthLabel.Name = "label7";
			// 
			// fillLabel
			// 
			resources.ApplyResources(fillLabel, "label8");
			fillLabel.Name = "label8";
			// 
			// fillColorLabel
			// 
			resources.ApplyResources(fillColorLabel, "label14");
			fillColorLabel.Name = "label14";
			// 
			// ValueLabel
			// 
			resources.ApplyResources(controls.ValueLabel, "label9");
			controls.ValueLabel.Name = "label9";
			// 
			// opacityLabel
			// 
			resources.ApplyResources(opacityLabel, "label6");
			opacityLabel.Name = "label6";
			// 
			// opacityInput
			// 
			opacityInput.BackgroundStyle.Class = "bvSymbolPeriod.BackgroundStyle.Class";
			opacityInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			opacityInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(opacityInput, 3);
			resources.ApplyResources(opacityInput, "bvSymbolPeriod");
			opacityInput.MaxValue = 1440;
			opacityInput.MinValue = 1;
			opacityInput.Name = "bvSymbolPeriod";
			opacityInput.ShowUpDown = true;
			opacityInput.Value = 1;
			opacityInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// bvPriceGroupSize
			// 
			bvPriceGroupSize.BackgroundStyle.Class = "bvPriceGroupSize.BackgroundStyle.Class";
			bvPriceGroupSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			bvPriceGroupSize.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(bvPriceGroupSize, 3);
			resources.ApplyResources(bvPriceGroupSize, "bvPriceGroupSize");
			bvPriceGroupSize.MaxValue = 1000;
			bvPriceGroupSize.MinValue = 1;
			bvPriceGroupSize.Name = "bvPriceGroupSize";
			bvPriceGroupSize.ShowUpDown = true;
			bvPriceGroupSize.Value = 1;
			bvPriceGroupSize.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// StyleCombo
			// 
			tableLayoutPanel1.SetColumnSpan(controls.StyleCombo, 3);
			controls.StyleCombo.DisplayMember = "Text";
			resources.ApplyResources(controls.StyleCombo, "cb_Open");
			controls.StyleCombo.DrawMode = DrawMode.OwnerDrawFixed;
			controls.StyleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			controls.StyleCombo.FormattingEnabled = true;
			controls.StyleCombo.Items.AddRange(new object[] { diFont, controls.SelectedItem });
			controls.StyleCombo.Name = "cb_Open";
			controls.StyleCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// diFont
			// 
			resources.ApplyResources(diFont, "diFont");
			// 
			// SelectedItem
			// 
			resources.ApplyResources(controls.SelectedItem, "editorItem1");
			// 
			// cb_enable_OpenRange
			// 
			cb_enable_OpenRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(cb_enable_OpenRange, "cb_enable_OpenRange");
			cb_enable_OpenRange.Name = "cb_enable_OpenRange";
			cb_enable_OpenRange.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cb_enable_InitialBalance1
			// 
			cb_enable_InitialBalance1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(cb_enable_InitialBalance1, "cb_enable_InitialBalance1");
			cb_enable_InitialBalance1.Name = "cb_enable_InitialBalance1";
			cb_enable_InitialBalance1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// showBorderCheckBox
			// 
			showBorderCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(showBorderCheckBox, "cb_enable_InitialBalance2");
			showBorderCheckBox.Name = "cb_enable_InitialBalance2";
			showBorderCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// EnabledCheck
			// 
			controls.EnabledCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(controls.EnabledCheck, "cb_enable_InitialBalance3");
			controls.EnabledCheck.Name = "cb_enable_InitialBalance3";
			controls.EnabledCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// borderWidthInput
			// 
			borderWidthInput.BackgroundStyle.Class = "tbInitialBalance1Percent.BackgroundStyle.Class";
			borderWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			borderWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(borderWidthInput, 2);
			resources.ApplyResources(borderWidthInput, "tbInitialBalance1Percent");
			borderWidthInput.MinValue = 0;
			borderWidthInput.Name = "tbInitialBalance1Percent";
			borderWidthInput.ShowUpDown = true;
			borderWidthInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// tbInitialBalance2Percent
			// 
			tbInitialBalance2Percent.BackgroundStyle.Class = "tbInitialBalance2Percent.BackgroundStyle.Class";
			tbInitialBalance2Percent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tbInitialBalance2Percent.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(tbInitialBalance2Percent, 2);
			resources.ApplyResources(tbInitialBalance2Percent, "tbInitialBalance2Percent");
			tbInitialBalance2Percent.MinValue = 0;
			tbInitialBalance2Percent.Name = "tbInitialBalance2Percent";
			tbInitialBalance2Percent.ShowUpDown = true;
			tbInitialBalance2Percent.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// lineWidthInput
			// 
			lineWidthInput.BackgroundStyle.Class = "tbInitialBalance3Percent.BackgroundStyle.Class";
			lineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			lineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(lineWidthInput, 2);
			resources.ApplyResources(lineWidthInput, "tbInitialBalance3Percent");
			lineWidthInput.MinValue = 0;
			lineWidthInput.Name = "tbInitialBalance3Percent";
			lineWidthInput.ShowUpDown = true;
			lineWidthInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// showLineCheckBox
			// 
			showLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(showLineCheckBox, "cb_show_InitialBalanceLevel");
			showLineCheckBox.Name = "cb_show_InitialBalanceLevel";
			showLineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// markerSizeInput
			// 
			markerSizeInput.BackgroundStyle.Class = "bvOpenDurationInMin.BackgroundStyle.Class";
			markerSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			markerSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(markerSizeInput, 3);
			resources.ApplyResources(markerSizeInput, "bvOpenDurationInMin");
			markerSizeInput.MaxValue = 1440;
			markerSizeInput.MinValue = 5;
			markerSizeInput.Name = "bvOpenDurationInMin";
			markerSizeInput.ShowUpDown = true;
			markerSizeInput.Value = 5;
			markerSizeInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
			// 
			// markerColorButton
			// 
			markerColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(markerColorButton, "cbInitialBalance1");
			markerColorButton.Image = (Image)resources.GetObject("cbInitialBalance1.Image");
			markerColorButton.Name = "cbInitialBalance1";
			markerColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			markerColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ColorButton
			// 
			controls.ColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(controls.ColorButton, "cbInitialBalance2");
			controls.ColorButton.Image = (Image)resources.GetObject("cbInitialBalance2.Image");
			controls.ColorButton.Name = "cbInitialBalance2";
			controls.ColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			controls.ColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// markerBorderColorButton
			// 
			markerBorderColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(markerBorderColorButton, "cbInitialBalance3");
			markerBorderColorButton.Image = (Image)resources.GetObject("cbInitialBalance3.Image");
			markerBorderColorButton.Name = "cbInitialBalance3";
			markerBorderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			markerBorderColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// UnitLabel
			// 
			resources.ApplyResources(controls.UnitLabel, "label1");
			controls.UnitLabel.Name = "label1";
			// 
			// VisibleCheck
			// 
			controls.VisibleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(controls.VisibleCheck, "cb_specific_LetterColor");
			controls.VisibleCheck.Name = "cb_specific_LetterColor";
			controls.VisibleCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// BorderColorButton
			// 
			controls.BorderColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			controls.BorderColorButton.ColorTable = eButtonColor.OrangeWithBackground;
			resources.ApplyResources(controls.BorderColorButton, "cbLetter");
			controls.BorderColorButton.Image = (Image)resources.GetObject("cbLetter.Image");
			controls.BorderColorButton.Name = "cbLetter";
			controls.BorderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			controls.BorderColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// TpoStyleEditor
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(panelEx1);
			Name = "ctlPriceStyleTPOEditor";
			panelEx1.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(opacityInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bvPriceGroupSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(borderWidthInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(tbInitialBalance2Percent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lineWidthInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(markerSizeInput)).EndInit();
			ResumeLayout(false);
		}
		#endregion

		#endregion
	}
}
