/*
 * Lets the user edit equi-volume shadow chart settings: up/down fill colours, optional outlines
 * with their own colours, and an optional last price line with colour, width and dash style.
 * SetStyleParameters keeps the incoming parameter object in controls.ChartParameters and
 * ApplyParameters copies its fields into the widgets. GetStyleParameters writes the widget values
 * back into that same object and returns it, so it yields null until a matching object has been
 * set. Two check-box handlers enable or disable their dependent widgets, and the dash-style combo
 * is owner-drawn to preview each pattern.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using unvell.D2DLib;

using StockChartDX;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace App.Charting
{
	internal sealed partial class EquiVolumeShadowOptionsPanel : PriceStyleEditor
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.Label lblLineColor;
		private System.Windows.Forms.Label lblWidth;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cboLastPriceLineStyle;
		private System.Windows.Forms.Label lblUpColor;
		private System.Windows.Forms.Label lblDownColor;
		private System.Windows.Forms.Label lblDrawOutlines;
		private DevComponents.DotNetBar.ColorPickerButton btnUpOutlineColor;
		private DevComponents.DotNetBar.ColorPickerButton btnDownOutlineColor;
		/// <summary>
		/// Holds the shared widgets and the parameter object being edited; it must exist before
		/// InitializeComponent runs, because that method assigns widgets into it.
		/// </summary>
		private StrategySettingsDialog.ChartOptionControls controls;

		public EquiVolumeShadowOptionsPanel(SymbolSelection selectedSymbolSelection) : base(selectedSymbolSelection)
		{
			// Created before InitializeComponent; in the reverse order, the assignments to
			// controls.Layout and the other controls members would throw NullReferenceException.
			controls = new StrategySettingsDialog.ChartOptionControls();
			InitializeComponent();
			SetPriceStyle(PriceStyleEnum.psEquiVolumeShadow);
			// Cleared so the list holds only the dash styles added by the loop below.
			this.cboLastPriceLineStyle.Items.Clear();
			foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
			{
				// The combo items are added through beeUI.ComboItem.AddComboItem (the method the other files call).
				beeUI.ComboItem.AddComboItem(this.cboLastPriceLineStyle, item.Key, (int)item.Value);
			}

			// Preselects the item whose value is 2, the same 2 that GetParametersFromControls
			// passes to GetComboValue.
			beeUI.ComboItem.SetComboItem(cboLastPriceLineStyle, 2);
			// Handlers are attached only after InitializeComponent, because the widgets they
			// reference do not exist before then.
			this.controls.EnableCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox2_CheckedChanged);
			this.cboLastPriceLineStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBoxEx2_DrawItem);
			this.controls.SecondCheckBox.CheckedChanged += new System.EventHandler(this.ChartViewOptions_CheckedChanged);
		}

		public override PriceStyleParameters GetStyleParameters()
		{
			return GetParametersFromControls();
		}

		public override void SetStyleParameters(PriceStyleParameters value)
		{
			// A value of another parameter type leaves the stored object unchanged, and
			// ApplyParameters then receives null and leaves the widgets as they are.
			EquiVolumeShadowParameters param = value as EquiVolumeShadowParameters;
			if (param != null)
			{
				this.controls.ChartParameters = param;
			}

			this.ApplyParameters(param);
		}

		public override void ApplyParameters(PriceStyleParameters param)
		{
			EquiVolumeShadowParameters evsParams = param as EquiVolumeShadowParameters;
			if (evsParams == null)
			{
				return;
			}

			this.controls.SecondColorButton.SelectedColor = evsParams.UpColor.ToGDIColor();
			this.controls.ThirdColorButton.SelectedColor = evsParams.DownColor.ToGDIColor();
			this.controls.SecondCheckBox.Checked = evsParams.DrawOutlines;
			this.btnUpOutlineColor.SelectedColor = evsParams.UpOutlineColor.ToGDIColor();
			this.btnDownOutlineColor.SelectedColor = evsParams.DownOutlineColor.ToGDIColor();
			this.controls.EnableCheckBox.Checked = evsParams.DrawLastPriceLine;
			this.controls.ColorButton.SelectedColor = evsParams.LastPriceLineColor.ToGDIColor();
			// The float width is rounded and kept at 1 or more to satisfy the input box's MinValue
			// of 1; for example, 0.4 rounds to 0 and becomes 1, and 2.5 rounds to 2 under
			// Math.Round's default to-even rule.
			this.controls.IntegerInputBox.Value = Math.Max((int)Math.Round((double)evsParams.LastPriceLineWidth), 1);
			beeUI.ComboItem.SetComboItem(this.cboLastPriceLineStyle, (int)evsParams.LastPriceLineStyle);
			// Both handlers are called directly so the enabled states match the loaded values even
			// when setting Checked did not change it.
			this.ChartViewOptions_CheckedChanged(this, EventArgs.Empty);
			this.CheckBox2_CheckedChanged(this, EventArgs.Empty);
		}

		private EquiVolumeShadowParameters GetParametersFromControls()
		{
			// Edits the stored object in place rather than building a new one, so the caller gets
			// the same instance that SetStyleParameters received.
			EquiVolumeShadowParameters param = this.controls.ChartParameters;
			if (param == null)
			{
				return null;
			}

			param.UpColor = D2DColor.FromGDIColor(this.controls.SecondColorButton.SelectedColor);
			param.DownColor = D2DColor.FromGDIColor(this.controls.ThirdColorButton.SelectedColor);
			param.DrawOutlines = this.controls.SecondCheckBox.Checked;
			param.UpOutlineColor = D2DColor.FromGDIColor(this.btnUpOutlineColor.SelectedColor);
			param.DownOutlineColor = D2DColor.FromGDIColor(this.btnDownOutlineColor.SelectedColor);

			param.DrawLastPriceLine = this.controls.EnableCheckBox.Checked;
			param.LastPriceLineColor = D2DColor.FromGDIColor(this.controls.ColorButton.SelectedColor);

			// The input box holds whole numbers, so the width written back is always integral.
			param.LastPriceLineWidth = (float)this.controls.IntegerInputBox.Value;

			param.LastPriceLineStyle = (unvell.D2DLib.D2DDashStyle)beeUI.ComboItem.GetComboValue(this.cboLastPriceLineStyle, 2);
			return this.controls.ChartParameters;
		}

		private void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// The last-price-line colour, width and style widgets are usable only while
			// EnableCheckBox is checked.
			this.lblLineColor.Enabled = this.controls.EnableCheckBox.Checked;
			this.lblWidth.Enabled = this.controls.EnableCheckBox.Checked;
			this.controls.ValueLabel.Enabled = this.controls.EnableCheckBox.Checked;
			((System.Windows.Forms.Control)this.controls.ColorButton).Enabled = this.controls.EnableCheckBox.Checked;
			((System.Windows.Forms.Control)this.controls.IntegerInputBox).Enabled = this.controls.EnableCheckBox.Checked;
			((System.Windows.Forms.Control)this.cboLastPriceLineStyle).Enabled = this.controls.EnableCheckBox.Checked;
		}

		private void ChartViewOptions_CheckedChanged(object sender, System.EventArgs e)
		{
			// The outline colour buttons and their labels follow SecondCheckBox, the box bound to
			// DrawOutlines.
			this.controls.HintLabel.Enabled = this.controls.SecondCheckBox.Checked;
			this.controls.CaptionLabel.Enabled = this.controls.SecondCheckBox.Checked;
			((System.Windows.Forms.Control)this.btnDownOutlineColor).Enabled = this.controls.SecondCheckBox.Checked;
			((System.Windows.Forms.Control)this.btnUpOutlineColor).Enabled = this.controls.SecondCheckBox.Checked;
		}

		private void ComboBoxEx2_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Declared outside the try block so that the finally block can dispose whichever
			// brushes were created, even if drawing throws.
			Brush brushFill = null, brushNormal = null, brushSelected = null, brushCustom = null;

			try
			{
				ComboBoxEx box = sender as ComboBoxEx;
				// Index is negative when the combo paints with no item, for example when nothing
				// is selected.
				if (box == null || e.Index < 0)
				{
					return;
				}

				beeUI.ComboItem cbxItem = box.Items[e.Index] as beeUI.ComboItem;
				if (cbxItem == null)
				{
					return;
				}

				D2DDashStyle dashStyle = (D2DDashStyle)cbxItem.Value;
				MetroColorGeneratorParameters metroColors = StyleManager.MetroColorGeneratorParameters;
				Color canvasColor = metroColors.CanvasColor;
				// The pattern is drawn in the inverse of the background so that it contrasts; a
				// white canvas (255,255,255) gives a black line.
				Color canvasLineColor = GetInverseColor(canvasColor);
				Color baseColor = metroColors.BaseColor;
				Color baseLineColor = GetInverseColor(baseColor);

				brushFill = new SolidBrush(canvasColor);
				brushNormal = new SolidBrush(canvasLineColor);
				brushSelected = new SolidBrush(baseColor);
				brushCustom = new SolidBrush(baseLineColor);

				// A selected row is filled with the base colour and its pattern is drawn in that
				// colour's inverse.
				bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				e.Graphics.FillRectangle(selected ? brushSelected : brushFill, e.Bounds);
				Brush brush = selected ? brushCustom : brushNormal;

				Rectangle bounds = e.Bounds;
				int x = bounds.Left + 5;
				int width = bounds.Width - 10;
				// The preview is a 2-pixel-high stroke centred vertically, with a 5-pixel margin
				// on each side.
				int y = bounds.Top + bounds.Height / 2 - 1;
				bool drawDash = true;

				switch (dashStyle)
				{
					case D2DDashStyle.Solid:
						e.Graphics.FillRectangle(brush, new Rectangle(x, y, width, 2));
						break;
					case D2DDashStyle.Dash:
						// Alternates an 8-pixel dash with a 4-pixel gap until fewer than 4 pixels
						// remain; a width of 24 runs dash (16 left), gap (12), dash (4), gap (0)
						// and then stops.
						do
						{
							if (drawDash)
							{
								e.Graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
								x += 8;
								width -= 8;
							}
							else
							{
								x += 4;
								width -= 4;
							}

							drawDash = !drawDash;
						}
						while (width >= 4);
						break;
					case D2DDashStyle.Dot:
						// Each 6-pixel cell carries a 2x2 dot at offset 4, for example 4 dots
						// across a width of 24.
						while (width >= 6)
						{
							e.Graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
							x += 6;
							width -= 6;
						}

						break;
					case D2DDashStyle.DashDot:
						// Alternates an 8-pixel dash with a 10-pixel cell that holds one dot at
						// offset 4, and stops once fewer than 8 pixels remain.
						while (width >= 8)
						{
							if (drawDash)
							{
								e.Graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
								x += 8;
								width -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
								x += 10;
								width -= 10;
							}

							drawDash = !drawDash;
						}

						break;
					case D2DDashStyle.DashDotDot:
						// Alternates an 8-pixel dash with a 16-pixel cell that holds dots at
						// offsets 4 and 10; as a do-while loop, it always draws at least one dash.
						do
						{
							if (drawDash)
							{
								e.Graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
								x += 8;
								width -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
								e.Graphics.FillRectangle(brush, new Rectangle(x + 10, y, 2, 2));
								x += 16;
								width -= 16;
							}

							drawDash = !drawDash;
						}
						while (width >= 8);
						break;
				}
			}
			catch
			{}
			finally
			{
				// Each brush that was created is disposed here; any exception from drawing has
				// already been swallowed by the empty catch block.
				if (brushFill != null)
				{
					brushFill.Dispose();
				}

				if (brushNormal != null)
				{
					brushNormal.Dispose();
				}

				if (brushSelected != null)
				{
					brushSelected.Dispose();
				}

				if (brushCustom != null)
				{
					brushCustom.Dispose();
				}
			}
		}

		/// <summary>
		/// Inverts each RGB channel and keeps the alpha; for example, (30,144,255) becomes
		/// (225,111,0).
		/// </summary>
		private static Color GetInverseColor(Color color)
		{
			return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on explicit disposal and not from a
			// finaliser.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the widgets, many of them stored in controls, and places labels in column 1 and
		/// editors in column 3, most spanning two columns: rows 0–4 hold the shadow and outline
		/// settings, rows 6–9 the last price line, and row 5 holds no control.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquiVolumeShadowOptionsPanel));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.controls.Layout = new beeUI.beeTableLayoutPanel();
			this.controls.TitleLabel = new System.Windows.Forms.Label();
			this.lblLineColor = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.controls.ValueLabel = new System.Windows.Forms.Label();
			this.controls.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.controls.ColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.IntegerInputBox = new DevComponents.Editors.IntegerInput();
			this.cboLastPriceLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lblUpColor = new System.Windows.Forms.Label();
			this.lblDownColor = new System.Windows.Forms.Label();
			this.lblDrawOutlines = new System.Windows.Forms.Label();
			this.controls.CaptionLabel = new System.Windows.Forms.Label();
			this.controls.HintLabel = new System.Windows.Forms.Label();
			this.controls.SecondColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.ThirdColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.controls.SecondCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnUpOutlineColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.btnDownOutlineColor = new DevComponents.DotNetBar.ColorPickerButton();
			this.panelEx1.SuspendLayout();
			this.controls.Layout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.controls.IntegerInputBox).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.controls.Layout);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// Layout
			// 
			resources.ApplyResources(this.controls.Layout, "Layout");
			// the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
			// spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-9)
			this.controls.Layout.ColumnCount = 5;
			this.controls.Layout.RowCount = 10;
			this.controls.Layout.Controls.Add(this.controls.TitleLabel, 1, 6);
			this.controls.Layout.Controls.Add(this.lblLineColor, 1, 7);
			this.controls.Layout.Controls.Add(this.lblWidth, 1, 8);
			this.controls.Layout.Controls.Add(this.controls.ValueLabel, 1, 9);
			this.controls.Layout.Controls.Add(this.controls.EnableCheckBox, 3, 6);
			this.controls.Layout.Controls.Add(this.controls.ColorButton, 3, 7);
			this.controls.Layout.Controls.Add(this.controls.IntegerInputBox, 3, 8);
			this.controls.Layout.Controls.Add(this.cboLastPriceLineStyle, 3, 9);
			this.controls.Layout.Controls.Add(this.lblUpColor, 1, 0);
			this.controls.Layout.Controls.Add(this.lblDownColor, 1, 1);
			this.controls.Layout.Controls.Add(this.lblDrawOutlines, 1, 2);
			this.controls.Layout.Controls.Add(this.controls.CaptionLabel, 1, 3);
			this.controls.Layout.Controls.Add(this.controls.HintLabel, 1, 4);
			this.controls.Layout.Controls.Add(this.controls.SecondColorButton, 3, 0);
			this.controls.Layout.Controls.Add(this.controls.ThirdColorButton, 3, 1);
			this.controls.Layout.Controls.Add(this.controls.SecondCheckBox, 3, 2);
			this.controls.Layout.Controls.Add(this.btnUpOutlineColor, 3, 3);
			this.controls.Layout.Controls.Add(this.btnDownOutlineColor, 3, 4);
			this.controls.Layout.Name = "Layout";
			// 
			// TitleLabel
			// 
			resources.ApplyResources(this.controls.TitleLabel, "TitleLabel");
			this.controls.Layout.SetColumnSpan(this.controls.TitleLabel, 2);
			this.controls.TitleLabel.Name = "TitleLabel";
			// 
			// lblLineColor
			// 
			resources.ApplyResources(this.lblLineColor, "lblLineColor");
			this.controls.Layout.SetColumnSpan(this.lblLineColor, 2);
			this.lblLineColor.Name = "lblLineColor";
			// 
			// lblWidth
			// 
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.controls.Layout.SetColumnSpan(this.lblWidth, 2);
			this.lblWidth.Name = "lblWidth";
			// 
			// ValueLabel
			// 
			resources.ApplyResources(this.controls.ValueLabel, "ValueLabel");
			this.controls.Layout.SetColumnSpan(this.controls.ValueLabel, 2);
			this.controls.ValueLabel.Name = "ValueLabel";
			// 
			// EnableCheckBox
			// 
			this.controls.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.EnableCheckBox, "EnableCheckBox");
			this.controls.EnableCheckBox.Name = "EnableCheckBox";
			this.controls.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ColorButton
			// 
			this.controls.ColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.controls.ColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.controls.ColorButton, "ColorButton");
			this.controls.ColorButton.Image = (System.Drawing.Image)resources.GetObject("ColorButton.Image");
			this.controls.ColorButton.Name = "ColorButton";
			this.controls.ColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.controls.ColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// IntegerInputBox
			// 
			this.controls.IntegerInputBox.AllowEmptyState = false;
			this.controls.IntegerInputBox.BackgroundStyle.Class = "DateTimeInputBackground";
			this.controls.IntegerInputBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.controls.IntegerInputBox.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.controls.Layout.SetColumnSpan(this.controls.IntegerInputBox, 2);
			resources.ApplyResources(this.controls.IntegerInputBox, "IntegerInputBox");
			this.controls.IntegerInputBox.MinValue = 1;
			this.controls.IntegerInputBox.Name = "IntegerInputBox";
			this.controls.IntegerInputBox.ShowUpDown = true;
			this.controls.IntegerInputBox.Value = 1;
			// 
			// cboLastPriceLineStyle
			// 
			this.controls.Layout.SetColumnSpan(this.cboLastPriceLineStyle, 2);
			this.cboLastPriceLineStyle.DisplayMember = "Text";
			resources.ApplyResources(this.cboLastPriceLineStyle, "cboLastPriceLineStyle");
			this.cboLastPriceLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboLastPriceLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLastPriceLineStyle.FormattingEnabled = true;
			this.cboLastPriceLineStyle.Name = "cboLastPriceLineStyle";
			this.cboLastPriceLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lblUpColor
			// 
			resources.ApplyResources(this.lblUpColor, "lblUpColor");
			this.controls.Layout.SetColumnSpan(this.lblUpColor, 2);
			this.lblUpColor.Name = "lblUpColor";
			// 
			// lblDownColor
			// 
			resources.ApplyResources(this.lblDownColor, "lblDownColor");
			this.controls.Layout.SetColumnSpan(this.lblDownColor, 2);
			this.lblDownColor.Name = "lblDownColor";
			// 
			// lblDrawOutlines
			// 
			resources.ApplyResources(this.lblDrawOutlines, "lblDrawOutlines");
			this.controls.Layout.SetColumnSpan(this.lblDrawOutlines, 2);
			this.lblDrawOutlines.Name = "lblDrawOutlines";
			// 
			// CaptionLabel
			// 
			resources.ApplyResources(this.controls.CaptionLabel, "CaptionLabel");
			this.controls.Layout.SetColumnSpan(this.controls.CaptionLabel, 2);
			this.controls.CaptionLabel.Name = "CaptionLabel";
			// 
			// HintLabel
			// 
			resources.ApplyResources(this.controls.HintLabel, "HintLabel");
			this.controls.Layout.SetColumnSpan(this.controls.HintLabel, 2);
			this.controls.HintLabel.Name = "HintLabel";
			// 
			// SecondColorButton
			// 
			this.controls.SecondColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.controls.SecondColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.controls.SecondColorButton, "SecondColorButton");
			this.controls.SecondColorButton.Image = (System.Drawing.Image)resources.GetObject("SecondColorButton.Image");
			this.controls.SecondColorButton.Name = "SecondColorButton";
			this.controls.SecondColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.controls.SecondColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ThirdColorButton
			// 
			this.controls.ThirdColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.controls.ThirdColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.controls.ThirdColorButton, "ThirdColorButton");
			this.controls.ThirdColorButton.Image = (System.Drawing.Image)resources.GetObject("ThirdColorButton.Image");
			this.controls.ThirdColorButton.Name = "ThirdColorButton";
			this.controls.ThirdColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.controls.ThirdColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// SecondCheckBox
			// 
			this.controls.SecondCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.SecondCheckBox, "SecondCheckBox");
			this.controls.SecondCheckBox.Name = "SecondCheckBox";
			this.controls.SecondCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnUpOutlineColor
			// 
			this.btnUpOutlineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnUpOutlineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnUpOutlineColor, "btnUpOutlineColor");
			this.btnUpOutlineColor.Image = (System.Drawing.Image)resources.GetObject("btnUpOutlineColor.Image");
			this.btnUpOutlineColor.Name = "btnUpOutlineColor";
			this.btnUpOutlineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnUpOutlineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnDownOutlineColor
			// 
			this.btnDownOutlineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDownOutlineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnDownOutlineColor, "btnDownOutlineColor");
			this.btnDownOutlineColor.Image = (System.Drawing.Image)resources.GetObject("btnDownOutlineColor.Image");
			this.btnDownOutlineColor.Name = "btnDownOutlineColor";
			this.btnDownOutlineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnDownOutlineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// EquiVolumeShadowOptionsPanel
			// 
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.panelEx1);
			base.Name = "EquiVolumeShadowOptionsPanel";
			this.panelEx1.ResumeLayout(false);
			this.controls.Layout.ResumeLayout(false);
			this.controls.Layout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.controls.IntegerInputBox).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Assigns the colour to ShadowColor on any HeikinAshiParameters-derived object; key1 and
		/// key2 are not read.
		/// </summary>
		internal static void ApplyShadowColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, int key1, int key2) where T0 : StockChartDX.HeikinAshiParameters
		{
			parameters.ShadowColor = color;
		}
	}
}
