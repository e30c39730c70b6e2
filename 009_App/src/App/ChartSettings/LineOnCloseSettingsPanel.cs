/*
 * A settings panel for the line-on-close price style that moves values between a
 * LineOnCloseParameters object and its controls. SetParameters keeps the caller's object and hands
 * it to ApplyParameters2, which fills the controls. GetParameters writes the control values back
 * into that same object and returns it. The last-price checkbox handler turns the three last-price
 * rows on or off. The two dash-style combos are owner-drawn, so each item is painted as a sample
 * line.
 */
namespace App.ChartSettings
{
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using StockChartDX;
    using StockChartDX.PriceStyles.Settings;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using unvell.D2DLib;

    internal sealed partial class LineOnCloseSettingsPanel : PriceStyleSettingsPanel
    {
        /// <summary>
        /// The object given to SetParameters; GetParameters writes into it, so it stays null, and
        /// GetParameters returns null, until a LineOnCloseParameters arrives.
        /// </summary>
        private LineOnCloseParameters lineOnCloseParameters;

        public LineOnCloseSettingsPanel()
        {
            this.InitializeComponent();
            this.SetPriceStyle(PriceStyleEnum.psLineOnClose);
            this.VolumeStyleComboBox.Items.Clear();
            // Each item keeps the mode's display text and its enum value as an int.
            foreach (KeyValuePair<string, LineOnCloseParameters.DrawingModeEnum> entry in LineOnCloseParameters.GetAvailDrawingMode())
            {
                this.VolumeStyleComboBox.Items.Add(new ComboItem(entry.Key, (int) entry.Value));
            }
            // Picks the third mode as the default, so GetAvailDrawingMode must yield at least
            // three entries.
            this.VolumeStyleComboBox.SelectedIndex = 2;
            this.comboLastPriceStyle.Items.Clear();
            this.comboPriceLineStyle.Items.Clear();
            // Both dash-style combos get the same item list, so a style value matches the same
            // item in either combo.
            foreach (KeyValuePair<string, D2DDashStyle> entry2 in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                this.comboLastPriceStyle.Items.Add(new ComboItem(entry2.Key, (int) entry2.Value));
                this.comboPriceLineStyle.Items.Add(new ComboItem(entry2.Key, (int) entry2.Value));
            }
            this.comboLastPriceStyle.SelectedIndex = 0;
            // Selects by item value 2, not by index as the combo above does.
            ComboItem.SetComboItem(this.comboPriceLineStyle, 2);
            // Handlers are attached after the defaults are set, so filling the lists does not
            // trigger them.
            this.checkboxLastPriceLine.CheckedChanged += new EventHandler(this.checkboxLastPriceLine_CheckedChanged);
            this.comboLastPriceStyle.DrawItem += new DrawItemEventHandler(this.OnComboBox_DrawItem);
            this.comboPriceLineStyle.DrawItem += new DrawItemEventHandler(this.OnComboBox_DrawItem);
        }

        public override PriceStyleParameters GetParameters()
        {
            // Returns the object stored by SetParameters after updating it from the controls, not
            // a new copy.
            return this.CreateFromControlsInternal();
        }

        public override void SetParameters(PriceStyleParameters parameters)
        {
            // Parameters of any other type are ignored, leaving both the stored object and the
            // controls unchanged.
            LineOnCloseParameters lineCloseParameter = parameters as LineOnCloseParameters;
            if (lineCloseParameter == null)
            {
                return;
            }
            this.lineOnCloseParameters = lineCloseParameter;
            this.ApplyParameters2(lineCloseParameter);
        }

        public override void ApplyParameters2(PriceStyleParameters parameters)
        {
            LineOnCloseParameters lineCloseParameter = parameters as LineOnCloseParameters;
            if (lineCloseParameter == null)
            {
                return;
            }
            // The enum value is used as a list index, which works only while GetAvailDrawingMode
            // lists the modes in the order of their numeric values.
            this.VolumeStyleComboBox.SelectedIndex = (int) lineCloseParameter.DrawMode;
            this.VolumeUpColorPicker.SelectedColor = lineCloseParameter.LineColor.ToGDIColor();
            this.colorPickerFillColorUP.SelectedColor = lineCloseParameter.UpColor.ToGDIColor();
            this.VolumeDownColorPicker.SelectedColor = lineCloseParameter.DownColor.ToGDIColor();
            // The width is rounded and raised to at least 1, matching the input's MinValue of 1.
            // For example, 0.4 becomes 0 and then 1, and 2.5 becomes 2 because Math.Round rounds
            // halves to even.
            this.VolumeWidthInput.Value = Math.Max((int) Math.Round((double) lineCloseParameter.LineWidth), 1);
            ComboItem.SetComboItem(this.comboLastPriceStyle, (int) lineCloseParameter.LineStyle);
            this.checkboxLastPriceLine.Checked = lineCloseParameter.DrawLastPriceLine;
            this.comboBoxLastPriceColor.SelectedColor = lineCloseParameter.LastPriceLineColor.ToGDIColor();
            this.comboCandlePhantomWidth.Value = Math.Max((int) Math.Round((double) lineCloseParameter.LastPriceLineWidth), 1);
            ComboItem.SetComboItem(this.comboPriceLineStyle, (int) lineCloseParameter.LastPriceLineStyle);
            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged, and the rows' enabled state must still follow the loaded value.
            this.checkboxLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Enables label8 (the VolumeLabel field), label9 and label10 together with the controls
        /// beside them in rows 7 to 9 of the table.
        /// </summary>
        private void checkboxLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            this.VolumeLabel.Enabled = this.checkboxLastPriceLine.Checked;
            this.label9.Enabled = this.checkboxLastPriceLine.Checked;
            this.label10.Enabled = this.checkboxLastPriceLine.Checked;
            this.comboBoxLastPriceColor.Enabled = this.checkboxLastPriceLine.Checked;
            this.comboCandlePhantomWidth.Enabled = this.checkboxLastPriceLine.Checked;
            this.comboPriceLineStyle.Enabled = this.checkboxLastPriceLine.Checked;
        }

        private LineOnCloseParameters CreateFromControlsInternal()
        {
            LineOnCloseParameters lineCloseParameter = this.lineOnCloseParameters;
            if (lineCloseParameter == null)
            {
                return null;
            }
            // The second arguments (2, 0, 2) are the same numbers the constructor uses to choose
            // each combo's first selection.
            lineCloseParameter.DrawMode = (LineOnCloseParameters.DrawingModeEnum) ComboItem.GetComboValue(this.VolumeStyleComboBox, 2);
            lineCloseParameter.LineColor = D2DColor.FromGDIColor(this.VolumeUpColorPicker.SelectedColor);
            lineCloseParameter.UpColor = D2DColor.FromGDIColor(this.colorPickerFillColorUP.SelectedColor);
            lineCloseParameter.DownColor = D2DColor.FromGDIColor(this.VolumeDownColorPicker.SelectedColor);
            // The widths come back as whole numbers, so a fractional width loaded earlier is saved
            // in its rounded form.
            lineCloseParameter.LineWidth = (float) this.VolumeWidthInput.Value;
            lineCloseParameter.LineStyle = (D2DDashStyle) ComboItem.GetComboValue(this.comboLastPriceStyle, 0);
            lineCloseParameter.DrawLastPriceLine = this.checkboxLastPriceLine.Checked;
            lineCloseParameter.LastPriceLineColor = D2DColor.FromGDIColor(this.comboBoxLastPriceColor.SelectedColor);
            lineCloseParameter.LastPriceLineWidth = (float) this.comboCandlePhantomWidth.Value;
            lineCloseParameter.LastPriceLineStyle = (D2DDashStyle) ComboItem.GetComboValue(this.comboPriceLineStyle, 2);
            return lineCloseParameter;
        }

        private void OnComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                // A negative index means there is no item to paint. Non-ComboItem entries are
                // skipped as well.
                if (combo == null || e.Index < 0)
                {
                    return;
                }
                ComboItem item = combo.Items[e.Index] as ComboItem;
                if (item == null)
                {
                    return;
                }
                D2DDashStyle dashStyle = (D2DDashStyle) item.Value;
                MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                // Colors are read again from the style manager on every paint, so the items follow
                // theme changes.
                Color backColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 970, '\u03F0');
                Color foreColor = TpoSettingsForm.AdjustInverseColor(backColor, 891, '\u033B');
                metroParameters = StyleManager.MetroColorGeneratorParameters;
                Color selectedBackColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 760, '\u02C3');
                Color selectedForeColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 469, '\u0195');
                using (SolidBrush backBrush = new SolidBrush(backColor))
                using (SolidBrush foreBrush = new SolidBrush(foreColor))
                using (SolidBrush selectedBackBrush = new SolidBrush(selectedBackColor))
                using (SolidBrush selectedForeBrush = new SolidBrush(selectedForeColor))
                {
                    // Fills the whole item with the selected or the normal background, then draws
                    // the sample line in the matching foreground brush.
                    bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                    e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                    Brush lineBrush = selected ? selectedForeBrush : foreBrush;
                    // This leaves a 5-pixel margin on each side. The line is 2 pixels tall and
                    // centred: for a 16-pixel-high item it covers rows top+7 and top+8.
                    int left = e.Bounds.Left + 5;
                    int middle = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                    int width = e.Bounds.Width - 10;
                    bool drawDash = true;
                    switch (dashStyle)
                    {
                        case D2DDashStyle.Solid:
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, width, 2));
                            break;

                        // Alternates 8-pixel dashes and 4-pixel gaps while at least 4 pixels
                        // remain. For a width of 20, that gives a dash (12 left), a gap (8 left),
                        // then a dash (0 left).
                        case D2DDashStyle.Dash:
                            while (width >= 4)
                            {
                                if (drawDash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, 8, 2));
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
                            break;

                        // Each 6-pixel cell has a 2-pixel dot 4 pixels into it. For a width of 20,
                        // dots fall at left+4, +10 and +16, and 2 pixels stay empty.
                        case D2DDashStyle.Dot:
                            while (width >= 6)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, middle, 2, 2));
                                left += 6;
                                width -= 6;
                            }
                            break;

                        // Alternates an 8-pixel dash with a 10-pixel cell holding a dot 4 pixels
                        // in. The 8-pixel check runs before either step, even though the dot cell
                        // is 10 pixels wide.
                        case D2DDashStyle.DashDot:
                            while (width >= 8)
                            {
                                if (drawDash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, middle, 2, 2));
                                    left += 10;
                                    width -= 10;
                                }
                                drawDash = !drawDash;
                            }
                            break;

                        // The dot part is a 16-pixel cell with dots at offsets 4 and 10, so
                        // 4-pixel gaps separate the dash, the dots and the next dash.
                        case D2DDashStyle.DashDotDot:
                            while (width >= 8)
                            {
                                if (drawDash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(left, middle, 8, 2));
                                    left += 8;
                                    width -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 4, middle, 2, 2));
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(left + 6 + 4, middle, 2, 2));
                                    left += 16;
                                    width -= 16;
                                }
                                drawDash = !drawDash;
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
