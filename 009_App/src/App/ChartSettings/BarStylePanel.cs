/*
 * Edits the parameters of a Kagi price style and writes them back. SetParameters keeps the
 * KagiParameters object it is given and loads it into the controls through ApplyParameters2.
 * GetParameters later writes the control values back into that same object through BuildParam. Two
 * handlers enable only the inputs that the chosen box-size mode and the last-price-line checkbox
 * use. A third handler draws each dash style in the line-style list as a preview of that dash
 * pattern.
 */
namespace App.ChartSettings
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using StockChartDX;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using unvell.D2DLib;

    internal sealed partial class BarStylePanel : PriceStyleSettingsPanel
    {
        // Fields
        private StockChartDX.KagiParameters FParam;
        private VolumeOverlayPanel2.ParameterControls parameterControls = new VolumeOverlayPanel2.ParameterControls();

        // Methods
        public BarStylePanel()
        {
            // Runs first, because every control the constructor touches below is created here.
            this.InitializeComponent();
            this.SetPriceStyle(StockChartDX.PriceStyleEnum.psKagi);

            // double.Epsilon is the smallest positive double, so both inputs accept only values
            // above zero.
            this.WickWidthInput.MinValue = double.Epsilon;
            this.parameterControls.ThresholdValueInput.MinValue = double.Epsilon;

            this.parameterControls.PeriodCombo.Items.Clear();
            // The combos hold the boxed enum values themselves, so ApplyParameters2 can find an
            // entry with Items.IndexOf(enumValue).
            foreach (StockChartDX.KagiParameters.PriceSourceEnum pse in Enum.GetValues(typeof(StockChartDX.KagiParameters.PriceSourceEnum)).Cast<StockChartDX.KagiParameters.PriceSourceEnum>())
            {
                this.parameterControls.PeriodCombo.Items.Add(pse);
            }
            this.parameterControls.TypeCombo.Items.Clear();
            foreach (StockChartDX.KagiParameters.BoxSizeMode bsm in Enum.GetValues(typeof(StockChartDX.KagiParameters.BoxSizeMode)).Cast<StockChartDX.KagiParameters.BoxSizeMode>())
            {
                this.parameterControls.TypeCombo.Items.Add(bsm);
            }
            this.lineStyleComboBox.Items.Clear();
            // Each available dash style is added through FillComboBox with its name and its
            // numeric value. BuildParam and the DrawItem handler later read that numeric value
            // back.
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                StrategySettingsDialog.FillComboBox(this.lineStyleComboBox, item.Key, (int)item.Value, 'δ', 950);
            }
            beeUI.ComboItem.SetComboItem(this.lineStyleComboBox, 2);

            // The handlers are attached after the combos are filled, so filling the lists does not
            // run them.
            this.parameterControls.TypeCombo.SelectedIndexChanged += new EventHandler(this.BoxSizeInputModeComboBox_SelectedIndexChanged);
            this.chkDrawLastPrice.CheckedChanged += new EventHandler(this.chkDrawLastPrice_CheckedChanged);
            this.lineStyleComboBox.DrawItem += new DrawItemEventHandler(this.comboBoxStyleEx1_DrawItem);
        }

        /// <summary>
        /// Retrieve price style parameters of this control
        /// </summary>
        /// <returns>Price style parameters</returns>
        public override StockChartDX.PriceStyleParameters GetParameters()
        {
            // Returns the same object that SetParameters received, updated from the controls, or
            // null if no Kagi parameters were ever set.
            return BuildParam();
        }

        /// <summary>
        /// Parameters of any other style are ignored, and the stored object and the controls stay
        /// as they were. KagiParameters is a reference type, so later edits by BuildParam change
        /// the caller's object.
        /// </summary>
        public override void SetParameters(StockChartDX.PriceStyleParameters param)
        {
            KagiParameters kagi = param as KagiParameters;
            if (kagi != null)
            {
                this.FParam = kagi;
            }
            else
            {
                return;
            }
            this.ApplyParameters2(kagi);
        }

        /// <summary>
        /// Only copies values into the controls and does not store the object, so GetParameters
        /// still writes into whatever SetParameters kept.
        /// </summary>
        public override void ApplyParameters2(StockChartDX.PriceStyleParameters param)
        {
            KagiParameters kagi = param as KagiParameters;
            if (kagi == null)
                return;

            // A value that is not in the list leaves the current selection as it is. When the
            // index does change, SelectedIndexChanged is raised, which runs the box-size handler.
            int index = this.parameterControls.PeriodCombo.Items.IndexOf(kagi.PriceSource);
            if (index >= 0)
                this.parameterControls.PeriodCombo.SelectedIndex = index;

            index = this.parameterControls.TypeCombo.Items.IndexOf(kagi.CustomBoxSizeMode);
            if (index >= 0)
                this.parameterControls.TypeCombo.SelectedIndex = index;

            // The box size, percent and ATR-period values are all loaded whatever the mode, so
            // switching modes later shows the values that were stored.
            this.WickWidthInput.Value = kagi.BoxSize;
            this.parameterControls.ThresholdValueInput.Value = kagi.PercentBoxSize;
            this.atrPeriodsInput.Value = kagi.AtrPeriods;

            this.WickBorderColorPicker.SelectedColor = kagi.UpColor.ToGDIColor();
            this.cpbDownColor.SelectedColor = kagi.DownColor.ToGDIColor();
            this.chkDrawLastPrice.Checked = kagi.DrawLastPriceLine;
            this.lastlinecolorbtn.SelectedColor = kagi.LastPriceLineColor.ToGDIColor();
            // The width input takes whole numbers of at least 1. Math.Round rounds halves to even,
            // so 2.5 becomes 2, and 0.4 becomes 0, which Math.Max raises to 1.
            this.parameterControls.CountInput.Value = Math.Max((int)Math.Round((double)kagi.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.lineStyleComboBox, (int)kagi.LastPriceLineStyle);

            // Setting Checked raises CheckedChanged only when the value changes, so the handler is
            // called directly to make sure the line controls' Enabled state matches.
            this.chkDrawLastPrice_CheckedChanged(this, EventArgs.Empty);
        }

        private KagiParameters BuildParam()
        {
            // There is no object to fill yet, because SetParameters has not accepted any Kagi
            // parameters.
            if (this.FParam == null)
                return null;

            // A combo with no selection leaves the stored value unchanged instead of failing on
            // the unboxing cast.
            if (parameterControls.PeriodCombo.SelectedItem != null)
                FParam.PriceSource = (StockChartDX.KagiParameters.PriceSourceEnum)parameterControls.PeriodCombo.SelectedItem;

            if (parameterControls.TypeCombo.SelectedItem != null)
                FParam.CustomBoxSizeMode = (StockChartDX.KagiParameters.BoxSizeMode)parameterControls.TypeCombo.SelectedItem;

            // All three box-size values are written back, including those whose inputs are
            // disabled for the current mode.
            FParam.BoxSize = this.WickWidthInput.Value;
            FParam.PercentBoxSize = this.parameterControls.ThresholdValueInput.Value;
            FParam.AtrPeriods = this.atrPeriodsInput.Value;

            FParam.UpColor = D2DColor.FromGDIColor(this.WickBorderColorPicker.SelectedColor);
            FParam.DownColor = D2DColor.FromGDIColor(this.cpbDownColor.SelectedColor);
            FParam.DrawLastPriceLine = chkDrawLastPrice.Checked;
            FParam.LastPriceLineColor = D2DColor.FromGDIColor(lastlinecolorbtn.SelectedColor);
            // The integer width becomes a float, so a width of 3 is stored as 3.0.
            FParam.LastPriceLineWidth = (float)this.parameterControls.CountInput.Value;
            FParam.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(lineStyleComboBox, 2);

            return FParam;
        }

        private void BoxSizeInputModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This happens after Items.Clear, or before anything is selected.
            if (parameterControls.TypeCombo.SelectedItem == null) return;

            try
            {
                var mode = (KagiParameters.BoxSizeMode)parameterControls.TypeCombo.SelectedItem;

                // All six box-size controls are disabled first, and only the pair for the chosen
                // mode is enabled again. A mode not listed below leaves all six disabled.
                this.lblAtrPeriods.Enabled = false;
                this.parameterControls.ThresholdLabel.Enabled = false;
                this.parameterControls.TypeLabel.Enabled = false;
                this.atrPeriodsInput.Enabled = false;
                this.parameterControls.ThresholdValueInput.Enabled = false;
                this.WickWidthInput.Enabled = false;

                switch (mode)
                {
                    case StockChartDX.KagiParameters.BoxSizeMode.Points:
                        {
                            this.parameterControls.TypeLabel.Enabled = true;
                            this.WickWidthInput.Enabled = true;
                        }
                        break;
                    case StockChartDX.KagiParameters.BoxSizeMode.Percent:
                        {
                            this.parameterControls.ThresholdLabel.Enabled = true;
                            this.parameterControls.ThresholdValueInput.Enabled = true;
                        }
                        break;
                    case StockChartDX.KagiParameters.BoxSizeMode.ATR:
                        {
                            this.lblAtrPeriods.Enabled = true;
                            this.atrPeriodsInput.Enabled = true;
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// The three labels and three inputs for the last-price line follow the checkbox together.
        /// </summary>
        private void chkDrawLastPrice_CheckedChanged(object sender, EventArgs e)
        {
            this.lblLastLineColor.Enabled = this.chkDrawLastPrice.Checked;
            this.lblLastLineWidth.Enabled = this.chkDrawLastPrice.Checked;
            this.lblLastLineStyle.Enabled = this.chkDrawLastPrice.Checked;
            this.lastlinecolorbtn.Enabled = this.chkDrawLastPrice.Checked;
            this.parameterControls.CountInput.Enabled = this.chkDrawLastPrice.Checked;
            this.lineStyleComboBox.Enabled = this.chkDrawLastPrice.Checked;
        }

        private void comboBoxStyleEx1_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = null;
            SolidBrush foreBrush = null;
            SolidBrush selectedBackBrush = null;
            SolidBrush selectedForeBrush = null;
            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                // Returning here, before any brush exists, is still safe, because the finally
                // block disposes only brushes that are not null.
                if (combo == null || e.Index < 0)
                    return;

                beeUI.ComboItem item = combo.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                    return;

                // Reads the dash style from the number stored in the ComboItem when the list was
                // filled.
                D2DDashStyle style = (D2DDashStyle)item.Value;

                MetroColorGeneratorParameters metroParams = StyleManager.MetroColorGeneratorParameters;
                Color backColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParams, 479, 'ǥ');
                Color foreColor = TpoSettingsForm.AdjustInverseColor(backColor, 823, 'ͷ');
                // The first call takes the parameters by ref and may change them, so they are read
                // again so that the selected colour starts from the same values.
                metroParams = StyleManager.MetroColorGeneratorParameters;
                Color selectedBackColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParams, 184, '\u0083');
                Color selectedForeColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 266, 'Ŋ');

                backBrush = new SolidBrush(backColor);
                foreBrush = new SolidBrush(foreColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedForeBrush = new SolidBrush(selectedForeColor);

                // The selected item uses the selected background and line colours, so the line
                // stays visible against either background.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                Brush lineBrush = selected ? selectedForeBrush : foreBrush;

                Rectangle bounds = e.Bounds;
                int x = bounds.Left + 5;
                // Centres the 2-pixel line. For example, with Top 0 and Height 20, y is 9, so the
                // line covers rows 9 and 10.
                int y = bounds.Top + bounds.Height / 2 - 1;
                // Leaves 5 pixels of margin on each side.
                int width = bounds.Width - 10;
                bool draw = true;

                switch (style)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
                        break;
                    case D2DDashStyle.Dash:
                        // Alternates an 8-pixel dash and a 4-pixel gap. For example, a width of 24
                        // gives dash (16 left), gap (12 left), dash (4 left), gap (0 left).
                        while (width >= 4)
                        {
                            if (draw)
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
                            draw = !draw;
                        }
                        break;
                    case D2DDashStyle.Dot:
                        while (width >= 6)
                        {
                            // Each 6-pixel cell holds a 4-pixel gap and then a 2x2 dot. For
                            // example, a width of 30 gives 5 dots.
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;
                    case D2DDashStyle.DashDot:
                        while (width >= 8)
                        {
                            if (draw)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                // The dot cell is 10 pixels wide: a 4-pixel gap, a 2-pixel dot and
                                // a 4-pixel gap. For example, a width of 36 gives dash, dot, dash,
                                // dot and ends at 0.
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            draw = !draw;
                        }
                        break;
                    case D2DDashStyle.DashDotDot:
                        while (width >= 8)
                        {
                            if (draw)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                // Draws two dots in one 16-pixel cell, at offsets 4 and 10, with a
                                // 4-pixel gap after each.
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
                                width -= 16;
                            }
                            draw = !draw;
                        }
                        break;
                }
            }
            catch { }
            finally
            {
                // The four brushes are created on every redraw, so they are disposed here however
                // the method exits.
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
    }
}
