/*
 * Settings panel for the equi-volume price style. The constructor fills the dash-style combo and
 * wires the handlers. SetParameters keeps the incoming EquiVolumeParameters object and copies its
 * values into the controls through ApplyParameters2. GetParameters writes the current control
 * values back into that same stored object and returns it. The two checkbox handlers enable or
 * disable their dependent controls, and the owner-draw handler paints a preview of each dash style
 * in the combo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using unvell.D2DLib;

namespace App.ChartSettings
{
	internal sealed partial class EquiVolumeStyleForm : PriceStyleSettingsPanel
	{
		/// <summary>
		/// The object loaded by SetParameters. GetPriceStyle updates and returns this same
		/// instance, so it stays null until an EquiVolumeParameters arrives.
		/// </summary>
		private EquiVolumeParameters _Parameters;

		public EquiVolumeStyleForm()
		{
			InitializeComponent();
			SetPriceStyle(PriceStyleEnum.psEquiVolume);
            // Replaces the combo items with the available dash styles. Each ComboItem stores its
            // style as an int, which both the DrawItem handler and GetPriceStyle cast back to
            // D2DDashStyle.
            this.SizeComboBox.Items.Clear();
            foreach (var e in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                SizeComboBox.Items.Add(new beeUI.ComboItem(e.Key, (int)e.Value));
            }
            // Preselects the third style, so the combo has a selection before any parameters are
            // applied.
            SizeComboBox.SelectedIndex = 2;
            checkLastPriceLine.CheckedChanged += CheckLastPriceLine_CheckedChanged;
            this.SizeComboBox.DrawItem += ComboLastPriceLineStyle_DrawItem;
            chkEquiVolume.CheckedChanged += ChkEquiVolume_CheckedChanged;
        }

        public override PriceStyleParameters GetParameters()
        {
            return GetPriceStyle();
        }

        public override void SetParameters(PriceStyleParameters value)
        {
            // Any other parameter type is ignored, and whatever object was stored before is kept.
            if (value is EquiVolumeParameters psp)
            {
                _Parameters = (EquiVolumeParameters)psp;
                this.ApplyParameters2((EquiVolumeParameters)psp);
            }
        }

        public override void ApplyParameters2(PriceStyleParameters p)
        {
            if(!(p is EquiVolumeParameters))
            {
                return;
            }
            
            // SizeColorPicker and SizeBorderColorPicker hold the up and down fill colors.
            // comboBoxExChartType and comboBoxExChartPeriod are color pickers that hold the up and
            // down outline colors.
            SizeColorPicker.SelectedColor = (p as EquiVolumeParameters).UpColor.ToGDIColor();
            SizeBorderColorPicker.SelectedColor = (p as EquiVolumeParameters).DownColor.ToGDIColor();
            chkEquiVolume.Checked = (p as EquiVolumeParameters).DrawOutlines;
            comboBoxExChartType.SelectedColor = (p as EquiVolumeParameters).UpOutlineColor.ToGDIColor();
            comboBoxExChartPeriod.SelectedColor = (p as EquiVolumeParameters).DownOutlineColor.ToGDIColor();
            checkLastPriceLine.Checked = (p as EquiVolumeParameters).DrawLastPriceLine;
            btnLastPriceLineColor.SelectedColor = (p as EquiVolumeParameters).LastPriceLineColor.ToGDIColor();
            // Rounds the stored width and clamps it to at least 1, matching the input's MinValue.
            // For example, 2.6 becomes 3 and 0.4 becomes 0, which is raised to 1.
            SizeInput.Value = (int)Math.Max(Math.Round(((EquiVolumeParameters)p).LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(SizeComboBox, (int)((EquiVolumeParameters)p).LastPriceLineStyle);
            // Runs both enable handlers directly, so the dependent controls match the loaded flags
            // even when Checked kept its old value.
            ChkEquiVolume_CheckedChanged(this, EventArgs.Empty);
            CheckLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        private EquiVolumeParameters GetPriceStyle()
        {
            // Returns null when SetParameters was never given an EquiVolumeParameters.
            if (_Parameters == null) return null;
            _Parameters.UpColor = D2DColor.FromGDIColor(SizeColorPicker.SelectedColor);
            _Parameters.DownColor = D2DColor.FromGDIColor(SizeBorderColorPicker.SelectedColor);
            _Parameters.DrawOutlines = chkEquiVolume.Checked;
            _Parameters.UpOutlineColor = D2DColor.FromGDIColor(comboBoxExChartType.SelectedColor);
            _Parameters.DownOutlineColor = D2DColor.FromGDIColor(comboBoxExChartPeriod.SelectedColor);
            _Parameters.DrawLastPriceLine = checkLastPriceLine.Checked;
            _Parameters.LastPriceLineColor = D2DColor.FromGDIColor(btnLastPriceLineColor.SelectedColor);
            _Parameters.LastPriceLineWidth = SizeInput.Value;
            // Casts the int stored in the selected ComboItem back to a dash style. The second
            // argument is passed to GetComboValue along with the combo.
            _Parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(SizeComboBox, 2);
            return _Parameters;
        }

        /// <summary>
        /// The outline color pickers and their labels are usable only while outlines are turned on.
        /// </summary>
        private void ChkEquiVolume_CheckedChanged(object sender, EventArgs e)
        {
            labelX5.Enabled = chkEquiVolume.Checked;
            labelX4.Enabled = chkEquiVolume.Checked;
            comboBoxExChartPeriod.Enabled = chkEquiVolume.Checked;
            comboBoxExChartType.Enabled = chkEquiVolume.Checked;
        }

        /// <summary>
        /// The last-price-line color, width, style and their labels are usable only while that line
        /// is turned on.
        /// </summary>
        private void CheckLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            labelX6.Enabled = checkLastPriceLine.Checked;
            labelX3.Enabled = checkLastPriceLine.Checked;
            labelX7.Enabled = checkLastPriceLine.Checked;
            btnLastPriceLineColor.Enabled = checkLastPriceLine.Checked;
            SizeInput.Enabled = checkLastPriceLine.Checked;
            SizeComboBox.Enabled = checkLastPriceLine.Checked;
        }

        private void ComboLastPriceLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The brushes are declared outside the try so the finally block can dispose of
            // whichever ones were created, even if drawing fails partway.
            SolidBrush SilverFill = null;
            SolidBrush SilverLine = null;
            SolidBrush SelectedFill = null;
            SolidBrush SelectedLine = null;
            try
            {
                if (!(sender is ComboBoxEx)) return;
                // A negative index means there is no item to draw, so nothing is painted.
                if (e.Index < 0) return;
                var li = (sender as ComboBoxEx).Items[e.Index] as beeUI.ComboItem;
                if (!(li is beeUI.ComboItem)) return;
                D2DDashStyle ms = (D2DDashStyle)(int)li.Value;
                MetroColorGeneratorParameters metroColors = StyleManager.MetroColorGeneratorParameters;
                Color col1 = metroColors.CanvasColor;
                // Each line color is derived from its background color through
                // TpoSettingsForm.AdjustInverseColor. The canvas color is used for ordinary rows
                // and the base color for the selected row.
                Color col1Line = TpoSettingsForm.AdjustInverseColor(col1);
                metroColors = StyleManager.MetroColorGeneratorParameters;
                Color col2 = metroColors.BaseColor;
                Color col2Line = TpoSettingsForm.AdjustInverseColor(col2);
                SilverFill = new SolidBrush(col1);
                SilverLine = new SolidBrush(col1Line);
                SelectedFill = new SolidBrush(col2);
                SelectedLine = new SolidBrush(col2Line);
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? SelectedFill : SilverFill, e.Bounds);
                Brush lineBrush = selected ? SelectedLine : SilverLine;
                // Centers the 2-pixel-high stroke vertically. For example, with Top 0 and Height
                // 17, top is 8 - 1 = 7, so rows 7 and 8 are filled.
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;

                switch (ms)
                {
                    case D2DDashStyle.Solid:
                        // Solid is a single bar with a 5-pixel margin on each side.
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(e.Bounds.Left + 5, top, e.Bounds.Width - 10, 2));
                        break;
                    case D2DDashStyle.Dash:
                        {
                            // Alternates 8-pixel dashes with 4-pixel gaps inside the margins. For
                            // example, a width of 30 leaves 20 pixels: a dash (12 left), a gap (8
                            // left), a dash (0 left), and then the loop stops.
                            int widthDash = e.Bounds.Width - 10;
                            int x = e.Bounds.Left + 5;
                            bool draw = true;
                            while (widthDash >= 4)
                            {
                                if (draw)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(x, top, 8, 2));
                                    x += 8;
                                    widthDash -= 8;
                                }
                                else
                                {
                                    x += 4;
                                    widthDash -= 4;
                                }
                                draw = !draw;
                            }
                        }
                        break;
                    case D2DDashStyle.Dot:
                        {
                            // Each 6-pixel step draws a 2x2 dot offset 4 pixels into the step. For
                            // example, a width of 22 leaves 12 pixels, so there are dots at Left+9
                            // and Left+15.
                            int wd = e.Bounds.Width - 10;
                            int j = e.Bounds.Left + 5;
                            while (wd >= 6)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(j + 4, top, 2, 2));
                                j += 6;
                                wd -= 6;
                            }
                        }
                        break;
                    case D2DDashStyle.DashDot:
                        {
                            // Alternates an 8-pixel dash with a 10-pixel step that holds one dot 4
                            // pixels in. For example, a width of 36 leaves 26 pixels: a dash (18
                            // left), a dot step (8 left), a dash (0 left).
                            int dd = e.Bounds.Width - 10;
                            int j = e.Bounds.Left + 5;
                            bool dash = true;
                            while (dd >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(j, top, 8, 2));
                                    j += 8;
                                    dd -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(j + 4, top, 2, 2));
                                    j += 10;
                                    dd -= 10;
                                }
                                dash = !dash;
                            }
                        }
                        break;
                    case D2DDashStyle.DashDotDot:
                        {
                            // Same as DashDot, except each gap step is 16 pixels wide and holds
                            // two dots 6 pixels apart, at offsets 4 and 10.
                            int ddd = e.Bounds.Width - 10;
                            int j = e.Bounds.Left + 5;
                            bool dash = true;
                            while (ddd >= 8)
                            {
                                if (dash)
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(j, top, 8, 2));
                                    j += 8;
                                    ddd -= 8;
                                }
                                else
                                {
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(j + 4, top, 2, 2));
                                    e.Graphics.FillRectangle(lineBrush, new Rectangle(j + 6 + 4, top, 2, 2));
                                    j += 16;
                                    ddd -= 16;
                                }
                                dash = !dash;
                            }
                        }
                        break;
                    // Any other style leaves only the background fill.
                    default:
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Each brush created for this item is disposed, whether drawing finished, returned
                // early, or threw an exception (which the empty catch swallows).
                if (SilverFill != null) SilverFill.Dispose();
                if (SilverLine != null) SilverLine.Dispose();
                if (SelectedFill != null) SelectedFill.Dispose();
                if (SelectedLine != null) SelectedLine.Dispose();
            }
        }
    }
}
