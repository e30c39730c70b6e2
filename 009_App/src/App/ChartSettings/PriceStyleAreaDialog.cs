/*
 * Edits the settings of the area price style: the line, the filled area and the last-price line.
 * SetParameters keeps a reference to the caller's AreaParameters and loads the controls from it.
 * GetParameters writes the control values back into that same object and returns it, so it returns
 * null until SetParameters has received an AreaParameters. The show-labels check box enables or
 * disables the last-price controls. Both dash-style combo boxes share one owner-draw handler that
 * paints each style as a line pattern.
 */
using StockChartDX.PriceStyles.Settings;
using System;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;
using StockChartDX;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.ChartSettings
{
    sealed partial class PriceStyleAreaDialog : PriceStyleSettingsPanel
    {
        /// <summary>
        /// Set only by SetParameters; GetV4Settings changes this object in place rather than
        /// creating a new one.
        /// </summary>
        AreaParameters pp;

        public PriceStyleAreaDialog()
        {
            InitializeComponent();
            SetPriceStyle(PriceStyleEnum.psLineOnClose);

            cmbType.Items.Clear();
            cmbFont.Items.Clear();

            // Both combos get the same dash-style list: each key becomes the display text and its
            // value is stored as an int.
            foreach (var kvp in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                cmbType.AddItemValue(kvp.Key, (int)kvp.Value);
                cmbFont.AddItemValue(kvp.Key, (int)kvp.Value);
            }

            // The starting selections 0 and 2 match the fallback values that GetV4Settings passes
            // to GetComboValue.
            cmbType.SetComboItem(0);
            cmbFont.SetComboItem(2);

            cbShowLabels.CheckedChanged += cbShowLabels_CheckedChanged;
            cmbType.DrawItem += cmbType_DrawItem;
            cmbFont.DrawItem += cmbType_DrawItem;
        }


        public override PriceStyleParameters GetParameters()
        {
            return GetV4Settings();
        }

        /// <summary>
        /// Arguments of any other parameter type are ignored, which leaves pp and the controls
        /// unchanged.
        /// </summary>
        public override void SetParameters(PriceStyleParameters ps)
        {
            if (ps is AreaParameters)
            {
                pp = ps as AreaParameters;
                ApplyParameters2(ps as AreaParameters);
            }
        }

        /// <summary>
        /// Only updates the controls, not pp, so edits are saved back only into the object given to
        /// SetParameters.
        /// </summary>
        public override void ApplyParameters2(PriceStyleParameters ps)
        {
            if (!(ps is AreaParameters)) return;

            var cp = ps as AreaParameters;

            this.colorPenColor.SelectedColor = cp.LineColor.ToGDIColor();

            // Rounds to a whole pixel and raises it to at least 1, which is the input's MinValue;
            // for example, 0.4 becomes 1 and 2.6 becomes 3.
            this.intWidth.Value = Math.Max((int)Math.Round(cp.LineWidth), 1);

            this.cmbType.SetComboItem((int)cp.LineStyle);

            // The area alpha is split off: the picker shows the opaque color and the slider
            // (0–255) holds the alpha. For example, alpha 128 shows as a full-strength swatch with
            // the slider at 128.
            var areaColor = cp.AreaColor.ToGDIColor();
            this.colorAreaColor.SelectedColor = Color.FromArgb(255, areaColor);
            this.ScaleSlider.Value = areaColor.A;

            this.cbShowLabels.Checked = cp.DrawLastPriceLine;
            this.colorFontColor.SelectedColor = cp.LastPriceLineColor.ToGDIColor();
            this.intLastPriceLineWidth.Value = Math.Max((int)Math.Round(cp.LastPriceLineWidth), 1);
            this.cmbFont.SetComboItem((int)cp.LastPriceLineStyle);

            // Called directly so the last-price controls' enabled state matches the loaded flag
            // even if setting Checked raised no event.
            cbShowLabels_CheckedChanged(this, EventArgs.Empty);
        }

        AreaParameters GetV4Settings()
        {
            // With no stored parameters there is nothing to update, so callers of GetParameters
            // can receive null.
            if (pp == null) return null;

            pp.LineColor = D2DColor.FromGDIColor(colorPenColor.SelectedColor);
            pp.LineWidth = intWidth.Value;
            pp.LineStyle = (D2DDashStyle)cmbType.GetComboValue(0);
            // Joins the slider alpha back onto the picked color, undoing the split made in
            // ApplyParameters2.
            pp.AreaColor = D2DColor.FromGDIColor(Color.FromArgb(ScaleSlider.Value, colorAreaColor.SelectedColor));

            pp.DrawLastPriceLine = cbShowLabels.Checked;
            pp.LastPriceLineColor = D2DColor.FromGDIColor(colorFontColor.SelectedColor);
            pp.LastPriceLineWidth = intLastPriceLineWidth.Value;
            pp.LastPriceLineStyle = (D2DDashStyle)cmbFont.GetComboValue(2);

            return pp;
        }

        /// <summary>
        /// The last-price labels and inputs stay visible but can be edited only while the check box
        /// is ticked.
        /// </summary>
        private void cbShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            label5.Enabled = cbShowLabels.Checked;
            label6.Enabled = cbShowLabels.Checked;
            label7.Enabled = cbShowLabels.Checked;

            colorFontColor.Enabled = cbShowLabels.Checked;
            intLastPriceLineWidth.Enabled = cbShowLabels.Checked;
            cmbFont.Enabled = cbShowLabels.Checked;
        }

        /// <summary>
        /// Owner-draw handler for both combo boxes. It paints the item background from the current
        /// metro colors and then draws a 2-pixel-high sample of the item's dash style, inset 5
        /// pixels on each side.
        /// </summary>
        private void cmbType_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = null;
            SolidBrush textBrush = null;
            SolidBrush selectedBrush = null;
            SolidBrush selectedTextBrush = null;

            try
            {
                var cmb = sender as ComboBoxEx;
                if (cmb == null) return;

                // A negative index (no item) gets no painting.
                if (e.Index < 0) return;

                var val = cmb.Items[e.Index] as beeUI.ComboItem;
                if (val == null) return;
                var lstyle = (D2DDashStyle)(int)val.Value;

                var metroColors = StyleManager.MetroColorGeneratorParameters;
                var backColor = metroColors.CanvasColor;
                var textColor = TpoSettingsForm.AdjustInverseColor(backColor, 700, '˼');
                metroColors = StyleManager.MetroColorGeneratorParameters;
                var selectedColor = metroColors.BaseColor;
                var selectedTextColor = TpoSettingsForm.AdjustInverseColor(selectedColor, 857, '̙');

                backBrush = new SolidBrush(backColor);
                textBrush = new SolidBrush(textColor);
                selectedBrush = new SolidBrush(selectedColor);
                selectedTextBrush = new SolidBrush(selectedTextColor);

                // A selected item uses the base color as background and a matching inverse color
                // for its line.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                e.Graphics.FillRectangle(selected ? selectedBrush : backBrush, e.Bounds);

                Brush lineBrush = selected ? selectedTextBrush : textBrush;

                int x = e.Bounds.Left + 5;
                // Vertically centers the 2-pixel line.
                int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                int width = e.Bounds.Width - 10;
                bool dash = true;

                switch (lstyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
                        break;

                    // Alternates an 8-pixel dash with a 4-pixel gap. For example, with bounds 60
                    // wide, width starts at 50 and goes 50→42→38→30→26→18→14→6→2, giving four
                    // dashes.
                    case D2DDashStyle.Dash:
                        while (width >= 4)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                x += 4;
                                width -= 4;
                            }
                            dash = !dash;
                        }
                        break;

                    case D2DDashStyle.Dot:
                        // Each 6-pixel step draws one 2-pixel dot at offset 4, leaving 4 blank
                        // pixels before it.
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;

                    // Alternates an 8-pixel dash with a 10-pixel step that holds one dot at offset
                    // 4.
                    case D2DDashStyle.DashDot:
                        while (width >= 8)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            dash = !dash;
                        }
                        break;

                    // Alternates an 8-pixel dash with a 16-pixel step that holds dots at offsets 4
                    // and 10.
                    case D2DDashStyle.DashDotDot:
                        while (width >= 8)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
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
                // Runs after the early returns as well; brushes not yet created are still null and
                // are skipped.
                backBrush?.Dispose();
                textBrush?.Dispose();
                selectedBrush?.Dispose();
                selectedTextBrush?.Dispose();
            }
        }
    }
}
