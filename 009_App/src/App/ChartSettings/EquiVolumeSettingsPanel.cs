/*
 * Settings panel for the equi-volume shadow price style: it copies the fields of an
 * EquiVolumeShadowParameters object into color pickers, two checkboxes, a width input and an
 * owner-drawn dash-style combo, and copies them back. SetParameters stores the object and calls
 * ApplyParameters2 to fill the controls. GetParameters writes the current control values into that
 * same stored object and returns it, so SetParameters must run first or GetParameters returns
 * null. Two checkbox handlers enable or disable the controls that depend on them, and loading
 * reruns both so the enabled state matches the loaded values.
 */
using System;
using beeAnalyzer;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using StockChartDX;
using unvell.D2DLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Drawing;
using DevComponents.Editors;
using unvell.D2DLib.WinForm;
using beeUI;

namespace App.ChartSettings
{
    internal sealed class EquiVolumeSettingsPanel : PriceStyleSettingsPanel
    {
        /// <summary>
        /// Object last accepted by SetParameters. SetupPriceStyle changes and returns this same
        /// instance rather than a new one, and returns null while this is unset.
        /// </summary>
        private StockChartDX.EquiVolumeShadowParameters parameters = null;
        private IContainer components;
        private Label labDrawLastPriceLine;
        private Label labLastPriceLineColor;
        private Label labLastPriceLineWidth;
        private CheckBoxX chkDrawLastPriceLine;
        private Label labDrawOutlines;
        private Label labUpOutlineColor;
        private CheckBoxX chkDrawOutlines;
        /// <summary>
        /// Holder for many of the panel's controls. It must exist before InitializeComponent runs,
        /// because that method assigns new controls into its fields.
        /// </summary>
        private LastPriceLineSettingsPanel.PanelControls controls;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        public EquiVolumeSettingsPanel()
        {
            controls = new LastPriceLineSettingsPanel.PanelControls();
            InitializeComponent();
            SetPriceStyle(PriceStyleEnum.psEquiVolumeShadow);

            //StyleLastPriceLine
            MarkerStyleComboBox.Items.Clear();
            // Each dash style's enum value is stored as an int in its ComboItem, so
            // SetupPriceStyle can cast the value read back from the combo straight to
            // D2DDashStyle.
            foreach (KeyValuePair<string, D2DDashStyle> s in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                MarkerStyleComboBox.Items.Add(new beeUI.ComboItem(s.Key, (int)s.Value));
            }
            // The 2 here is the same number SetupPriceStyle passes to GetComboValue, so the
            // starting choice matches what is read back by default.
            beeUI.ComboItem.SetComboItem(MarkerStyleComboBox, 2);

            // The handlers are wired but not called here, so the enabled state set by the designer
            // stays in place until ApplyParameters2 runs them.
            chkDrawLastPriceLine.CheckedChanged += chkDrawLastPriceLine_CheckedChanged;

            //Последняя котировка
            MarkerStyleComboBox.DrawItem += cmbLastPriceLine_DrawStyle;
            chkDrawOutlines.CheckedChanged += chkDrawOutlines_CheckedChanged;
        }

        /// <summary>
        /// Returns null until SetParameters has received an EquiVolumeShadowParameters.
        /// </summary>
        public override PriceStyleParameters GetParameters()
        {
            return SetupPriceStyle();
        }

        public override void SetParameters(PriceStyleParameters parameters)
        {
            // Any other parameter type is ignored, and the previously stored object is kept.
            StockChartDX.EquiVolumeShadowParameters s = parameters as StockChartDX.EquiVolumeShadowParameters;

            if (s == null)
                return;

            this.parameters = s as StockChartDX.EquiVolumeShadowParameters;

            ApplyParameters2(s as StockChartDX.EquiVolumeShadowParameters);
        }

        public override void ApplyParameters2(StockChartDX.PriceStyleParameters parameters)
        {
            StockChartDX.EquiVolumeShadowParameters paramet = parameters as StockChartDX.EquiVolumeShadowParameters;

            if (paramet == null)
                return;

            // The mapping is UpColor to fillColorButton, DownColor to MarkerColorPicker,
            // UpOutlineColor to borderColorButton and DownOutlineColor to textColorButton.
            // SetupPriceStyle must use exactly the same pairs, or the values swap on a round trip.
            controls.fillColorButton.SelectedColor = ((StockChartDX.EquiVolumeShadowParameters)paramet).UpColor.ToGDIColor();
            MarkerColorPicker.SelectedColor = ((StockChartDX.EquiVolumeShadowParameters)paramet).DownColor.ToGDIColor();
            chkDrawOutlines.Checked = ((StockChartDX.EquiVolumeShadowParameters)paramet).DrawOutlines;
            controls.borderColorButton.SelectedColor = ((StockChartDX.EquiVolumeShadowParameters)paramet).UpOutlineColor.ToGDIColor();
            controls.textColorButton.SelectedColor = ((StockChartDX.EquiVolumeShadowParameters)paramet).DownOutlineColor.ToGDIColor();

            //Последняя котировка
            //Параметры последней котировки
            chkDrawLastPriceLine.Checked = ((StockChartDX.EquiVolumeShadowParameters)paramet).DrawLastPriceLine;
            controls.colorButton.SelectedColor = ((StockChartDX.EquiVolumeShadowParameters)paramet).LastPriceLineColor.ToGDIColor();
            // The float width is rounded to an int and raised to at least 1, matching the input's
            // MinValue of 1. For example, 0.4 rounds to 0 and becomes 1. Math.Round rounds halves
            // to even, so 2.5 becomes 2.
            controls.widthInput.Value = Math.Max((int)Math.Round(((StockChartDX.EquiVolumeShadowParameters)paramet).LastPriceLineWidth), 1);
            //StyleLastPriceLine
            beeUI.ComboItem.SetComboItem(MarkerStyleComboBox, (int)((StockChartDX.EquiVolumeShadowParameters)paramet).LastPriceLineStyle);
            // Setting Checked above raises no event when the value does not change, so both
            // handlers are called directly to bring the enabled state in line.
            chkDrawOutlines_CheckedChanged(this, EventArgs.Empty);
            chkDrawLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the control values into the stored instance, so the caller of GetParameters
        /// receives the same reference that was passed to SetParameters.
        /// </summary>
        private StockChartDX.EquiVolumeShadowParameters SetupPriceStyle()
        {
            if (parameters == null)
                return null;

            StockChartDX.EquiVolumeShadowParameters candlesStickParameters = parameters;

            candlesStickParameters.UpColor = D2DColor.FromGDIColor(controls.fillColorButton.SelectedColor);
            candlesStickParameters.DownColor = D2DColor.FromGDIColor(MarkerColorPicker.SelectedColor);
            candlesStickParameters.DrawOutlines = chkDrawOutlines.Checked;
            candlesStickParameters.UpOutlineColor = D2DColor.FromGDIColor(controls.borderColorButton.SelectedColor);
            candlesStickParameters.DownOutlineColor = D2DColor.FromGDIColor(controls.textColorButton.SelectedColor);

            //Последняя котировка
            //Параметры последней котировки
            candlesStickParameters.DrawLastPriceLine = chkDrawLastPriceLine.Checked;
            candlesStickParameters.LastPriceLineColor = D2DColor.FromGDIColor(controls.colorButton.SelectedColor);
            // The input holds whole numbers, so any fractional width loaded earlier comes back as
            // its rounded value.
            candlesStickParameters.LastPriceLineWidth = (float)controls.widthInput.Value;
            //StyleLastPriceLine
            candlesStickParameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(MarkerStyleComboBox, 2);

            return candlesStickParameters;

        }

        /// <summary>
        /// Enables or disables every last-price-line editor and its label, including the style
        /// combo and its caption. The checkbox and its own label stay enabled.
        /// </summary>
        private void chkDrawLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            labLastPriceLineColor.Enabled = chkDrawLastPriceLine.Checked;
            labLastPriceLineWidth.Enabled = chkDrawLastPriceLine.Checked;
            controls.captionLabel.Enabled = chkDrawLastPriceLine.Checked;
            controls.colorButton.Enabled = chkDrawLastPriceLine.Checked;
            controls.widthInput.Enabled = chkDrawLastPriceLine.Checked;
            MarkerStyleComboBox.Enabled = chkDrawLastPriceLine.Checked;
        }

        #region cmbLastPriceLine_DrawStyle
        /// <summary>
        /// Owner-draws each combo entry as a preview of its dash style: a 2-pixel-high pattern
        /// inset 5 pixels from each side of the item bounds and centered vertically, over a
        /// theme-derived background.
        /// </summary>
        private void cmbLastPriceLine_DrawStyle(object sender, DrawItemEventArgs e)
        {
            Brush backBrush = null;
            Brush foreBrush = null;
            Brush selectedBackBrush = null;
            Brush selectedForeBrush = null;

            try
            {
                ComboBoxEx cmbTemp = sender as ComboBoxEx;

                if (cmbTemp == null)
                    return;

                if (e.Index < 0)
                    return;

                beeUI.ComboItem temp = cmbTemp.Items[e.Index] as beeUI.ComboItem;

                if (temp == null)
                    return;

                D2DDashStyle style = (D2DDashStyle)temp.Value;

                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                // colorParameters is passed by ref, so it is reloaded from StyleManager before the
                // second call. That way both color pairs start from the same theme values.
                Color backColor = ControllerSelectionForm.MetroColorFromParameters(ref colorParameters, 562, '\u0208');
                Color foreColor = TpoSettingsForm.AdjustInverseColor(backColor, 789, '\u0355');
                colorParameters = StyleManager.MetroColorGeneratorParameters;
                Color selectedBackColor = ControllerSelectionForm.MetroColorFromParameters(ref colorParameters, 615, '\u025C');
                Color selectedForeColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 254, '\u00BE');

                backBrush = new SolidBrush(backColor);
                foreBrush = new SolidBrush(foreColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedForeBrush = new SolidBrush(selectedForeColor);

                bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                e.Graphics.FillRectangle(isSelected ? selectedBackBrush : backBrush, e.Bounds);

                Brush lineBrush = isSelected ? selectedForeBrush : foreBrush;

                int left = e.Bounds.Left + 5;
                int width = e.Bounds.Width - 10;
                // For an item 16 pixels high, the bar starts at Top + 7, placing its 2 rows at the
                // vertical middle.
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                bool drawDash = true;

                switch (style)
                {
                    // Alternates an 8-pixel dash with a 4-pixel gap. The do-while always draws at
                    // least one dash. Width 30 traces as dash (22 left), gap (18), dash (10), gap
                    // (6), dash (-2), then the loop stops, giving three dashes.
                    case D2DDashStyle.Dash:
                        do
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left, top, 8, 2));
                                left += 8;
                                width -= 8;
                            }
                            else
                            {
                                left += 4;
                                width -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        while (width >= 4);
                        break;
                    // Each 6-pixel cell holds a 2x2 dot at offset 4. Width 20 gives three dots
                    // (20, 14, 8, then 2 stops the loop).
                    case D2DDashStyle.Dot:
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, top, 2, 2));
                            left += 6;
                            width -= 6;
                        }
                        break;
                    // Alternates an 8-pixel dash with a 10-pixel cell that has one dot at offset
                    // 4. The loop continues only while at least 8 pixels remain.
                    case D2DDashStyle.DashDot:
                        do
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left, top, 8, 2));
                                left += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, top, 2, 2));
                                left += 10;
                                width -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        while (width >= 8);
                        break;
                    // Alternates an 8-pixel dash with a 16-pixel cell holding dots at offsets 4
                    // and 10. Because this is a while loop, nothing is drawn when the width is
                    // under 8.
                    case D2DDashStyle.DashDotDot:
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left, top, 8, 2));
                                left += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, top, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 6 + 4, top, 2, 2));
                                left += 16;
                                width -= 16;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    // Solid, and any style without its own case, is drawn as one continuous bar
                    // across the full inset width.
                    default:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(left, top, width, 2));
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block runs on early returns and after exceptions swallowed by the
                // empty catch. The null checks cover returns that happen before the brushes are
                // created.
                if (backBrush != null)
                    backBrush.Dispose();
                if (foreBrush != null)
                    foreBrush.Dispose();
                if (selectedBackBrush != null)
                    selectedBackBrush.Dispose();
                if (selectedForeBrush != null)
                    selectedForeBrush.Dispose();
            }
        }
        #endregion
        #region chkDrawOutlines_CheckedChanged
        /// <summary>
        /// Enables or disables the two outline color buttons and their labels. The outline checkbox
        /// and its own label stay enabled.
        /// </summary>
        private void chkDrawOutlines_CheckedChanged(object sender, EventArgs e)
        {
            controls.valueLabel.Enabled = chkDrawOutlines.Checked;
            labUpOutlineColor.Enabled = chkDrawOutlines.Checked;
            controls.textColorButton.Enabled = chkDrawOutlines.Checked;
            controls.borderColorButton.Enabled = chkDrawOutlines.Checked;
        }
        #endregion

        /// <summary>
        /// Creates the controls and places them in a table: labels go in column 1 and editors in
        /// column 3, with rows 0 to 4 for fill and outline colors and rows 6 to 9 for the
        /// last-price line. Resource keys and Name values use designer names that differ from the
        /// holder's field names; for example, controls.captionLabel is "labLastPriceLineStyle".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EquiVolumeSettingsPanel));
            controls.panel = new PanelEx();
            controls.tableLayout = new beeTableLayoutPanel();
            labDrawLastPriceLine = new Label();
            labLastPriceLineColor = new Label();
            labLastPriceLineWidth = new Label();
            controls.captionLabel = new Label();
            chkDrawLastPriceLine = new CheckBoxX();
            controls.colorButton = new ColorPickerButton();
            controls.widthInput = new IntegerInput();
            MarkerStyleComboBox = new ComboBoxEx();
            MarkerLabel = new Label();
            MarkerWidthLabel = new Label();
            labDrawOutlines = new Label();
            labUpOutlineColor = new Label();
            controls.valueLabel = new Label();
            controls.fillColorButton = new ColorPickerButton();
            MarkerColorPicker = new ColorPickerButton();
            chkDrawOutlines = new CheckBoxX();
            controls.borderColorButton = new ColorPickerButton();
            controls.textColorButton = new ColorPickerButton();
            controls.panel.SuspendLayout();
            controls.tableLayout.SuspendLayout();
            ((ISupportInitialize)controls.widthInput).BeginInit();
            SuspendLayout();
            // 
            // panelEx
            // 
            controls.panel.CanvasColor = Color.Empty;
            controls.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.panel.Controls.Add(controls.tableLayout);
            controls.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.panel, "panelEx");
            controls.panel.Name = "panelEx";
            controls.panel.Style.Alignment = StringAlignment.Center;
            controls.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            controls.panel.Style.Border = eBorderType.SingleLine;
            controls.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.panel.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(controls.tableLayout, "tableLayout");
            controls.tableLayout.Controls.Add(labDrawLastPriceLine, 1, 6);
            controls.tableLayout.Controls.Add(labLastPriceLineColor, 1, 7);
            controls.tableLayout.Controls.Add(labLastPriceLineWidth, 1, 8);
            controls.tableLayout.Controls.Add(controls.captionLabel, 1, 9);
            controls.tableLayout.Controls.Add(chkDrawLastPriceLine, 3, 6);
            controls.tableLayout.Controls.Add(controls.colorButton, 3, 7);
            controls.tableLayout.Controls.Add(controls.widthInput, 3, 8);
            controls.tableLayout.Controls.Add(MarkerStyleComboBox, 3, 9);
            controls.tableLayout.Controls.Add(MarkerLabel, 1, 0);
            controls.tableLayout.Controls.Add(MarkerWidthLabel, 1, 1);
            controls.tableLayout.Controls.Add(labDrawOutlines, 1, 2);
            controls.tableLayout.Controls.Add(labUpOutlineColor, 1, 3);
            controls.tableLayout.Controls.Add(controls.valueLabel, 1, 4);
            controls.tableLayout.Controls.Add(controls.fillColorButton, 3, 0);
            controls.tableLayout.Controls.Add(MarkerColorPicker, 3, 1);
            controls.tableLayout.Controls.Add(chkDrawOutlines, 3, 2);
            controls.tableLayout.Controls.Add(controls.borderColorButton, 3, 3);
            controls.tableLayout.Controls.Add(controls.textColorButton, 3, 4);
            controls.tableLayout.Name = "tableLayout";
            // 
            // labDrawLastPriceLine
            // 
            resources.ApplyResources(labDrawLastPriceLine, "labDrawLastPriceLine");
            controls.tableLayout.SetColumnSpan(labDrawLastPriceLine, 2);
            labDrawLastPriceLine.Name = "labDrawLastPriceLine";
            // 
            // labLastPriceLineColor
            // 
            resources.ApplyResources(labLastPriceLineColor, "labLastPriceLineColor");
            controls.tableLayout.SetColumnSpan(labLastPriceLineColor, 2);
            labLastPriceLineColor.Name = "labLastPriceLineColor";
            // 
            // labLastPriceLineWidth
            // 
            resources.ApplyResources(labLastPriceLineWidth, "labLastPriceLineWidth");
            controls.tableLayout.SetColumnSpan(labLastPriceLineWidth, 2);
            labLastPriceLineWidth.Name = "labLastPriceLineWidth";
            // 
            // labLastPriceLineStyle
            // 
            resources.ApplyResources(controls.captionLabel, "labLastPriceLineStyle");
            controls.tableLayout.SetColumnSpan(controls.captionLabel, 2);
            controls.captionLabel.Name = "labLastPriceLineStyle";
            // 
            // chkDrawLastPriceLine
            // 
            chkDrawLastPriceLine.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkDrawLastPriceLine, "chkDrawLastPriceLine");
            chkDrawLastPriceLine.Name = "chkDrawLastPriceLine";
            chkDrawLastPriceLine.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnLastPriceLineColor
            // 
            controls.colorButton.AccessibleRole = AccessibleRole.PushButton;
            controls.colorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.colorButton, "btnLastPriceLineColor");
            controls.colorButton.Image = (Image)resources.GetObject("btnLastPriceLineColor.Image");
            controls.colorButton.Name = "btnLastPriceLineColor";
            controls.colorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.colorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // intLastPriceLineWidth
            // 
            controls.widthInput.AllowEmptyState = false;
            controls.widthInput.BackgroundStyle.Class = "DateTimeInputBackground";
            controls.widthInput.BackgroundStyle.CornerType = eCornerType.Square;
            controls.widthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            controls.tableLayout.SetColumnSpan(controls.widthInput, 2);
            resources.ApplyResources(controls.widthInput, "intLastPriceLineWidth");
            controls.widthInput.MinValue = 1;
            controls.widthInput.Name = "intLastPriceLineWidth";
            controls.widthInput.ShowUpDown = true;
            controls.widthInput.Value = 1;
            // 
            // cmbLastPriceLineStyle
            // 
            controls.tableLayout.SetColumnSpan(MarkerStyleComboBox, 2);
            MarkerStyleComboBox.DisplayMember = "Text";
            resources.ApplyResources(MarkerStyleComboBox, "cmbLastPriceLineStyle");
            MarkerStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            MarkerStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            MarkerStyleComboBox.FormattingEnabled = true;
            MarkerStyleComboBox.Name = "cmbLastPriceLineStyle";
            MarkerStyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // labUpColor
            // 
            resources.ApplyResources(MarkerLabel, "labUpColor");
            controls.tableLayout.SetColumnSpan(MarkerLabel, 2);
            MarkerLabel.Name = "labUpColor";
            // 
            // labDownColor
            // 
            resources.ApplyResources(MarkerWidthLabel, "labDownColor");
            controls.tableLayout.SetColumnSpan(MarkerWidthLabel, 2);
            MarkerWidthLabel.Name = "labDownColor";
            // 
            // labDrawOutlines
            // 
            resources.ApplyResources(labDrawOutlines, "labDrawOutlines");
            controls.tableLayout.SetColumnSpan(labDrawOutlines, 2);
            labDrawOutlines.Name = "labDrawOutlines";
            // 
            // labUpOutlineColor
            // 
            resources.ApplyResources(labUpOutlineColor, "labUpOutlineColor");
            controls.tableLayout.SetColumnSpan(labUpOutlineColor, 2);
            labUpOutlineColor.Name = "labUpOutlineColor";
            // 
            // labDownOutlineColor
            // 
            resources.ApplyResources(controls.valueLabel, "labDownOutlineColor");
            controls.tableLayout.SetColumnSpan(controls.valueLabel, 2);
            controls.valueLabel.Name = "labDownOutlineColor";
            // 
            // btnUpColor
            // 
            controls.fillColorButton.AccessibleRole = AccessibleRole.PushButton;
            controls.fillColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.fillColorButton, "btnUpColor");
            controls.fillColorButton.Image = (Image)resources.GetObject("btnUpColor.Image");
            controls.fillColorButton.Name = "btnUpColor";
            controls.fillColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.fillColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDownColor
            // 
            MarkerColorPicker.AccessibleRole = AccessibleRole.PushButton;
            MarkerColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(MarkerColorPicker, "btnDownColor");
            MarkerColorPicker.Image = (Image)resources.GetObject("btnDownColor.Image");
            MarkerColorPicker.Name = "btnDownColor";
            MarkerColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            MarkerColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // chkDrawOutlines
            // 
            chkDrawOutlines.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkDrawOutlines, "chkDrawOutlines");
            chkDrawOutlines.Name = "chkDrawOutlines";
            chkDrawOutlines.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnUpOutlineColor
            // 
            controls.borderColorButton.AccessibleRole = AccessibleRole.PushButton;
            controls.borderColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.borderColorButton, "btnUpOutlineColor");
            controls.borderColorButton.Image = (Image)resources.GetObject("btnUpOutlineColor.Image");
            controls.borderColorButton.Name = "btnUpOutlineColor";
            controls.borderColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.borderColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDownOutlineColor
            // 
            controls.textColorButton.AccessibleRole = AccessibleRole.PushButton;
            controls.textColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.textColorButton, "btnDownOutlineColor");
            controls.textColorButton.Image = (Image)resources.GetObject("btnDownOutlineColor.Image");
            controls.textColorButton.Name = "btnDownOutlineColor";
            controls.textColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.textColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // EquiVolumeSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controls.panel);
            Name = "EquiVolumeSettingsPanel";
            controls.panel.ResumeLayout(false);
            controls.tableLayout.ResumeLayout(false);
            controls.tableLayout.PerformLayout();
            ((ISupportInitialize)controls.widthInput).EndInit();
            ResumeLayout(false);
        }
    }
}
