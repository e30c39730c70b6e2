/*
 * Shows a three-line-break price style's settings in editor controls and writes edits back to it.
 * The StyleParameters setter keeps the given ThreeLineBreakParameters and copies its values into
 * the controls through ApplyStyleParameters. The getter writes the control values back into that
 * same object and returns it. The draw-last-price-line checkbox enables or disables the controls
 * for that line. The line-style combo is owner-drawn, so each item appears as a sample of its dash
 * pattern.
 */
using System;
using miraFen.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using unvell.D2DLib;

namespace ChartDialogs
{
	internal sealed class ThreeLineBreakSettingsPanel : PriceStylePanel
	{

		public ThreeLineBreakSettingsPanel(DataFeed.SymbolSelection symbol)
			: base(symbol)
		{
			InitializeComponent();

			PriceStyle = StockChartDX.PriceStyleEnum.psThreeLineBreak;

			cmbLineStyle.Items.Clear();
			// Each item's value is the dash style cast to int, which GetPriceStyle and
			// cmbLineStyle_DrawItem cast back to D2DDashStyle.
			foreach (var styleKV in unvell.D2DLib.D2DDashStyleExtensions.GetAvailableItems(false))
				ChartGroupForm.AddComboItems(cmbLineStyle, styleKV.Key, (int)styleKV.Value, 175, 221);

			// Default selection until ApplyStyleParameters selects the item matching the supplied
			// parameters.
			cmbLineStyle.SelectedIndex = 2;

			chkDrawLastPriceLine.CheckedChanged += ditParameters_Changed;

			((System.Windows.Forms.ComboBox)cmbLineStyle).DrawItem += cmbLineStyle_DrawItem;
		}

		public override StockChartDX.PriceStyleParameters StyleParameters
		{
			get
			{
				return GetPriceStyle();
			}
			set
			{
				// A null or any other parameter type is ignored, so the earlier parameters and
				// control values stay as they were.
				var newObj = value as StockChartDX.ThreeLineBreakParameters;
				if (newObj != null)
				{
					parameters = newObj;
					ApplyStyleParameters(newObj);
				}
			}
		}

		public override void ApplyStyleParameters(StockChartDX.PriceStyleParameters o)
		{
			var p = o as StockChartDX.ThreeLineBreakParameters;
			if (p == null)
				return;

			txtLinesCount.Value = p.History;
			chkDrawLastPriceLine.Checked = p.DrawLastPriceLine;
			ditColorOutline.SelectedColor = p.OutlineColor.ToGDIColor();
			ditColorFallingBorder.SelectedColor = p.OutlineColorFalling.ToGDIColor();
			ditColorRisingBorder.SelectedColor = p.BorderColor.ToGDIColor();
			ditLineColor.SelectedColor = p.LastPriceLineColor.ToGDIColor();
			// The input holds whole numbers with a minimum of 1, so the width is rounded and then
			// clamped to at least 1. For example, 0.4 rounds to 0 and becomes 1, and 2.5 rounds to
			// even, giving 2.
			ditLineWidth.Value = Math.Max((int)Math.Round((double)p.LastPriceLineWidth), 1);

			beeUI.ComboItem.SetComboItem(cmbLineStyle, (int)p.LastPriceLineStyle);

			// Setting Checked raises CheckedChanged only when the value changes, so this call
			// makes sure the enabled states match even when the box was already in that state.
			ditParameters_Changed(this, EventArgs.Empty);
		}

		private StockChartDX.ThreeLineBreakParameters GetPriceStyle()
		{
			// Stays null until the StyleParameters setter has supplied an object. After that, the
			// stored object is edited in place, so the caller's instance carries the edits.
			if (parameters == null)
				return null;

			parameters.History = txtLinesCount.Value;
			parameters.DrawLastPriceLine = chkDrawLastPriceLine.Checked;
			parameters.OutlineColor = D2DColor.FromGDIColor(ditColorOutline.SelectedColor);
			parameters.OutlineColorFalling = D2DColor.FromGDIColor(ditColorFallingBorder.SelectedColor);
			parameters.BorderColor = D2DColor.FromGDIColor(ditColorRisingBorder.SelectedColor);
			parameters.LastPriceLineColor = D2DColor.FromGDIColor(ditLineColor.SelectedColor);
			parameters.LastPriceLineWidth = ditLineWidth.Value;

			parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(cmbLineStyle, 2);
			return parameters;
		}

		/// <summary>
		/// The checkbox controls the enabled state of the color, width and style controls for the
		/// last price line, together with their labels.
		/// </summary>
		private void ditParameters_Changed(object sender, EventArgs e)
		{
			lblLineColor.Enabled = chkDrawLastPriceLine.Checked;
			lblLineWidth.Enabled = chkDrawLastPriceLine.Checked;
			TabLabel.Enabled = chkDrawLastPriceLine.Checked;
			ditLineColor.Enabled = chkDrawLastPriceLine.Checked;
			ditLineWidth.Enabled = chkDrawLastPriceLine.Checked;
			cmbLineStyle.Enabled = chkDrawLastPriceLine.Checked;
		}


		/// <summary>
		/// Paints a 2-pixel-high sample line, inset 5 pixels at each side and centered vertically,
		/// using the theme's canvas colors or its selected colors.
		/// </summary>
		private void cmbLineStyle_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			System.Drawing.Brush brushBack = null;
			System.Drawing.Brush brushLine = null;
			System.Drawing.Brush brushBackSelected = null;
			System.Drawing.Brush brushLineSelected = null;
			try
			{
				var combo = sender as ComboBoxEx;
				if (combo == null) return;
				// A negative index is passed when there is no item to draw.
				if (e.Index < 0) return;
				var ci = combo.Items[e.Index] as beeUI.ComboItem;
				if (ci == null) return;
				var lineStyle = (D2DDashStyle)ci.Value;

				var backColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
				var lineColor = ObjectPropertiesForm.InverseColor(backColor, '\u03BF', 1003);
				var backColorSelected = StyleManager.MetroColorGeneratorParameters.BaseColor;
				var lineColorSelected = ObjectPropertiesForm.InverseColor(backColorSelected, 'J', 30);
				brushBack = new System.Drawing.SolidBrush(backColor);
				brushLine = new System.Drawing.SolidBrush(lineColor);
				brushBackSelected = new System.Drawing.SolidBrush(backColorSelected);
				brushLineSelected = new System.Drawing.SolidBrush(lineColorSelected);

				bool selected = (e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected;
				e.Graphics.FillRectangle(selected ? brushBackSelected : brushBack, e.Bounds);

				System.Drawing.Brush brushPen = selected ? brushLineSelected : brushLine;

				// For bounds with left 0, width 100 and height 20, this gives X = 5, width = 90
				// and Y = 9.
				int X = e.Bounds.Left + 5;
				int width = e.Bounds.Width - 10;
				int Y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
				bool dash = true;

				switch (lineStyle)
				{
					case D2DDashStyle.Solid:
						e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X, Y, width, 2));
						break;
					case D2DDashStyle.Dash:
						// Alternates an 8-pixel dash with a 4-pixel gap, so the pattern repeats
						// every 12 pixels. With width 90, dashes start at X offsets 0, 12, 24 and
						// so on.
						while (width >= 4)
						{
							if (dash)
							{
								e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X, Y, 8, 2));
								X += 8;
								width -= 8;
							}
							else
							{
								X += 4;
								width -= 4;
							}
							dash = !dash;
						}
						break;
					case D2DDashStyle.Dot:
						// Each 6-pixel cell gets a 2-pixel dot at offset 4, so a width of 90 draws
						// 15 dots.
						while (width >= 6)
						{
							e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X + 4, Y, 2, 2));
							X += 6;
							width -= 6;
						}
						break;
					case D2DDashStyle.DashDot:
						// An 8-pixel dash is followed by a 10-pixel cell with a dot at offset 4,
						// so the pattern repeats every 18 pixels.
						while (width >= 8)
						{
							if (dash)
							{
								e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X, Y, 8, 2));
								X += 8;
								width -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X + 4, Y, 2, 2));
								X += 10;
								width -= 10;
							}
							dash = !dash;
						}
						break;
					case D2DDashStyle.DashDotDot:
						// An 8-pixel dash is followed by a 16-pixel cell with dots at offsets 4
						// and 10.
						while (width >= 8)
						{
							if (dash)
							{
								e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X, Y, 8, 2));
								X += 8;
								width -= 8;
							}
							else
							{
								e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X + 4, Y, 2, 2));
								e.Graphics.FillRectangle(brushPen, new System.Drawing.Rectangle(X + 6 + 4, Y, 2, 2));
								X += 16;
								width -= 16;
							}
							dash = !dash;
						}
						break;
				}
			}
			catch { }
			finally
			{
				// Runs on every path out of the method, including the early returns, and skips
				// brushes that were never created.
				if (brushBack != null) brushBack.Dispose();
				if (brushLine != null) brushLine.Dispose();
				if (brushBackSelected != null) brushBackSelected.Dispose();
				if (brushLineSelected != null) brushLineSelected.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (tabComponents != null))
			{
				tabComponents.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support: do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreeLineBreakSettingsPanel));
			pnlBase = new DevComponents.DotNetBar.PanelEx();
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			lblLinesCount = new System.Windows.Forms.Label();
			lblLastPriceLine = new System.Windows.Forms.Label();
			txtLinesCount = new DevComponents.Editors.IntegerInput();
			lblOutlineColor = new System.Windows.Forms.Label();
			lblFallingBorder = new System.Windows.Forms.Label();
			lblRisingBorder = new System.Windows.Forms.Label();
			lblLineColor = new System.Windows.Forms.Label();
			lblLineWidth = new System.Windows.Forms.Label();
			TabLabel = new System.Windows.Forms.Label();
			ditColorOutline = new DevComponents.DotNetBar.ColorPickerButton();
			ditColorFallingBorder = new DevComponents.DotNetBar.ColorPickerButton();
			ditColorRisingBorder = new DevComponents.DotNetBar.ColorPickerButton();
			ditLineColor = new DevComponents.DotNetBar.ColorPickerButton();
			ditLineWidth = new DevComponents.Editors.IntegerInput();
			cmbLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			chkDrawLastPriceLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
			pnlBase.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(txtLinesCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(ditLineWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBase
			// 
			pnlBase.BackColor = System.Drawing.Color.Empty;
			pnlBase.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			pnlBase.Controls.Add(tableLayoutPanel1);
			pnlBase.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(pnlBase, "pnlBase");
			pnlBase.Name = "pnlBase";
			pnlBase.Style.Alignment = System.Drawing.StringAlignment.Center;
			pnlBase.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			pnlBase.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			pnlBase.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			pnlBase.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			pnlBase.Style.GradientAngle = 90;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(lblLinesCount, 0, 0);
			tableLayoutPanel1.Controls.Add(lblLastPriceLine, 0, 5);
			tableLayoutPanel1.Controls.Add(txtLinesCount, 2, 0);
			tableLayoutPanel1.Controls.Add(lblOutlineColor, 0, 1);
			tableLayoutPanel1.Controls.Add(lblFallingBorder, 0, 2);
			tableLayoutPanel1.Controls.Add(lblRisingBorder, 0, 3);
			tableLayoutPanel1.Controls.Add(lblLineColor, 0, 6);
			tableLayoutPanel1.Controls.Add(lblLineWidth, 0, 7);
			tableLayoutPanel1.Controls.Add(TabLabel, 0, 8);
			tableLayoutPanel1.Controls.Add(ditColorOutline, 2, 1);
			tableLayoutPanel1.Controls.Add(ditColorFallingBorder, 2, 2);
			tableLayoutPanel1.Controls.Add(ditColorRisingBorder, 2, 3);
			tableLayoutPanel1.Controls.Add(ditLineColor, 2, 6);
			tableLayoutPanel1.Controls.Add(ditLineWidth, 2, 7);
			tableLayoutPanel1.Controls.Add(cmbLineStyle, 2, 8);
			tableLayoutPanel1.Controls.Add(chkDrawLastPriceLine, 2, 5);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblLinesCount
			// 
			resources.ApplyResources(lblLinesCount, "lblLastPriceLine");
			tableLayoutPanel1.SetColumnSpan(lblLinesCount, 2);
			lblLinesCount.Name = "lblLastPriceLine";
			// 
			// lblLastPriceLine
			// 
			resources.ApplyResources(lblLastPriceLine, "pnlLastLineStyle");
			tableLayoutPanel1.SetColumnSpan(lblLastPriceLine, 2);
			lblLastPriceLine.Name = "pnlLastLineStyle";
			// 
			// txtLinesCount
			// 
			txtLinesCount.AllowEmptyState = false;
			// 
			// 
			// 
			txtLinesCount.BackgroundStyle.Class = "DateTimeInputBackground";
			txtLinesCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			txtLinesCount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(txtLinesCount, 2);
			resources.ApplyResources(txtLinesCount, "txtLinesCount");
			// 
			// 
			// 
			txtLinesCount.MinValue = 1;
			txtLinesCount.Name = "txtLinesCount";
			txtLinesCount.ShowUpDown = true;
			txtLinesCount.Value = 1;
			// 
			// label9
			// 
			resources.ApplyResources(lblOutlineColor, "label9");
			tableLayoutPanel1.SetColumnSpan(lblOutlineColor, 2);
			lblOutlineColor.Name = "label9";
			// 
			// label1
			// 
			resources.ApplyResources(lblFallingBorder, "label1");
			tableLayoutPanel1.SetColumnSpan(lblFallingBorder, 2);
			lblFallingBorder.Name = "label1";
			// 
			// label4
			// 
			resources.ApplyResources(lblRisingBorder, "label4");
			tableLayoutPanel1.SetColumnSpan(lblRisingBorder, 2);
			lblRisingBorder.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(lblLineColor, "label2");
			tableLayoutPanel1.SetColumnSpan(lblLineColor, 2);
			lblLineColor.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(lblLineWidth, "label3");
			tableLayoutPanel1.SetColumnSpan(lblLineWidth, 2);
			lblLineWidth.Name = "label3";
			// 
			// label14
			// 
			resources.ApplyResources(TabLabel, "label14");
			tableLayoutPanel1.SetColumnSpan(TabLabel, 2);
			TabLabel.Name = "label14";
			// 
			// ditColorOutline
			// 
			ditColorOutline.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			ditColorOutline.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(ditColorOutline, "ditColorOutline");
			ditColorOutline.Image = ((System.Drawing.Image)(resources.GetObject("ditColorOutline.Image")));
			ditColorOutline.Name = "ditColorOutline";
			ditColorOutline.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			ditColorOutline.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ditColorFallingBorder
			// 
			ditColorFallingBorder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			ditColorFallingBorder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(ditColorFallingBorder, "ditColorFallingBorder");
			ditColorFallingBorder.Image = ((System.Drawing.Image)(resources.GetObject("ditColorFallingBorder.Image")));
			ditColorFallingBorder.Name = "ditColorFallingBorder";
			ditColorFallingBorder.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			ditColorFallingBorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ditColorRisingBorder
			// 
			ditColorRisingBorder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			ditColorRisingBorder.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(ditColorRisingBorder, "ditColorRisingBorder");
			ditColorRisingBorder.Image = ((System.Drawing.Image)(resources.GetObject("ditColorRisingBorder.Image")));
			ditColorRisingBorder.Name = "ditColorRisingBorder";
			ditColorRisingBorder.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			ditColorRisingBorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ditLineColor
			// 
			ditLineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			ditLineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(ditLineColor, "ditLineColor");
			ditLineColor.Image = ((System.Drawing.Image)(resources.GetObject("ditLineColor.Image")));
			ditLineColor.Name = "ditLineColor";
			ditLineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			ditLineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ditLineWidth
			// 
			ditLineWidth.AllowEmptyState = false;
			// 
			// 
			// 
			ditLineWidth.BackgroundStyle.Class = "DateTimeInputBackground";
			ditLineWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			ditLineWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			tableLayoutPanel1.SetColumnSpan(ditLineWidth, 2);
			resources.ApplyResources(ditLineWidth, "ditLineWidth");
			// 
			// 
			// 
			ditLineWidth.MinValue = 1;
			ditLineWidth.Name = "ditLineWidth";
			ditLineWidth.ShowUpDown = true;
			ditLineWidth.Value = 1;
			// 
			// cmbLineStyle
			// 
			tableLayoutPanel1.SetColumnSpan(cmbLineStyle, 2);
			cmbLineStyle.DisplayMember = "Text";
			resources.ApplyResources(cmbLineStyle, "cmbLineStyle");
			cmbLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cmbLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbLineStyle.FormattingEnabled = true;
			cmbLineStyle.Name = "cmbLineStyle";
			cmbLineStyle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// chkDrawLastPriceLine
			// 
			// 
			// 
			// 
			chkDrawLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			tableLayoutPanel1.SetColumnSpan(chkDrawLastPriceLine, 2);
			resources.ApplyResources(chkDrawLastPriceLine, "chkDrawLastPriceLine");
			chkDrawLastPriceLine.Name = "chkDrawLastPriceLine";
			chkDrawLastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// ThreeLineBreakSettingsPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(pnlBase);
			this.Name = "frmPriceStyleThreeLineBreak";
			pnlBase.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(txtLinesCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(ditLineWidth)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevComponents.DotNetBar.PanelEx pnlBase;
		private System.Windows.Forms.Label lblLinesCount;
		/// <summary>
		/// Read and written as the parameters' History value.
		/// </summary>
		private IntegerInput txtLinesCount;
		private System.Windows.Forms.Label lblOutlineColor;
		private System.Windows.Forms.Label lblFallingBorder;
		private System.Windows.Forms.Label lblLineColor;
		private System.Windows.Forms.Label lblLineWidth;
		private ColorPickerButton ditColorOutline;
		private ColorPickerButton ditColorFallingBorder;
		private ColorPickerButton ditLineColor;
		/// <summary>
		/// Holds whole numbers only, so any fractional part of LastPriceLineWidth is lost when the
		/// dialog round-trips the value.
		/// </summary>
		private IntegerInput ditLineWidth;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblLastPriceLine;
		private System.Windows.Forms.Label lblRisingBorder;
		private ColorPickerButton ditColorRisingBorder;
		private ComboBoxEx cmbLineStyle;
		private CheckBoxX chkDrawLastPriceLine;
		/// <summary>
		/// The object received through StyleParameters. GetPriceStyle overwrites its fields from
		/// the controls each time the getter is read.
		/// </summary>
		private StockChartDX.ThreeLineBreakParameters parameters;
	}
}
