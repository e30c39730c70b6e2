/*
 * Edits the candle colours, candle outlines and last-price line of a candle-volume price style.
 * SetStyleParameters keeps the CandlesVolumeParameters it is given, and ApplyParameters copies its
 * values into the controls. GetStyleParameters writes the control values back into that same
 * stored object and returns it, so it returns null until SetStyleParameters has received a
 * CandlesVolumeParameters. Two CheckedChanged handlers enable or disable the controls that depend
 * on a checkbox. An owner-draw handler paints a line sample for each dash style in the combo.
 */
namespace App.Charting
{
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using unvell.D2DLib;
    using StockChartDX;

    internal sealed partial class LastPriceLineSettingsForm : PriceStyleEditor
    {
        /// <summary>
        /// Set only by SetStyleParameters. GetCandlesVolumeParameters changes this instance in
        /// place and returns it, so the caller's own object carries the edited values.
        /// </summary>
        private CandlesVolumeParameters candlesVolumeParameters;

        public LastPriceLineSettingsForm(DataFeed.SymbolSelection selection) : base(selection)
        {
            // The handlers are attached only after the combo is filled and selected. The enabled
            // state of the dependent controls is first synced when ApplyParameters calls the
            // handlers directly.
            this.InitializeComponent();
            this.SetPriceStyle(PriceStyleEnum.psCandleVolume);

            #region Dash Style
            // Clears the combo so it holds exactly the styles from GetAvailableItems(false). Each
            // item stores its D2DDashStyle cast to int, and GetCandlesVolumeParameters and
            // LineStyle_DrawItem cast that value back.
            this.comboBox.Items.Clear();
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                // The combo items are added through beeUI.ComboItem.AddComboItem (the method the other files call).
                beeUI.ComboItem.AddComboItem(this.comboBox, item.Key, (int)item.Value);
            }
            // Gives the combo an initial selection by value 2 before any parameters are applied.
            beeUI.ComboItem.SetComboItem(this.comboBox, 2);
            #endregion Dash Style

            this.ckLastPriceLine.CheckedChanged += this.PriceLineControlsChanged;
            this.comboBox.DrawItem += this.LineStyle_DrawItem;
            this.checkBox.CheckedChanged += this.DrawOutlines_CheckedChanged;
        }

        /// <summary>
        /// Returns null while no CandlesVolumeParameters has been stored.
        /// </summary>
        public override PriceStyleParameters GetStyleParameters()
        {
            return this.GetCandlesVolumeParameters();
        }

        public override void SetStyleParameters(PriceStyleParameters parameters)
        {
            CandlesVolumeParameters volumeParameters = parameters as CandlesVolumeParameters;

            // Parameters of any other type are ignored, leaving the stored object and the controls
            // unchanged.
            if (volumeParameters != null)
            {
                this.candlesVolumeParameters = volumeParameters;
                this.ApplyParameters(volumeParameters);
            }
        }

        public override void ApplyParameters(PriceStyleParameters parameters)
        {
            // Unlike SetStyleParameters, this does not store the object, so GetStyleParameters
            // still writes into whatever was stored before.
            CandlesVolumeParameters volumeParameters = parameters as CandlesVolumeParameters;

            if (volumeParameters == null)
            {
                return;
            }

            //Candle specifications
            this.btnUpColor.SelectedColor = volumeParameters.UpColor.ToGDIColor();
            this.colorPickerOne.SelectedColor = volumeParameters.DownColor.ToGDIColor();
            this.colorPickerTwo.SelectedColor = volumeParameters.ShadowColor.ToGDIColor();
            this.checkBox.Checked = volumeParameters.DrawOutlines;
            this.btnUpOutlineColor.SelectedColor = volumeParameters.UpOutlineColor.ToGDIColor();
            this.btnDownOutlineColor.SelectedColor = volumeParameters.DownOutlineColor.ToGDIColor();

            //Last Price Line specifications
            this.ckLastPriceLine.Checked = volumeParameters.DrawLastPriceLine;
            this.colorPicker.SelectedColor = volumeParameters.LastPriceLineColor.ToGDIColor();
            // The float width is rounded and clamped to at least 1, matching the spinner's
            // MinValue of 1. For example, 0.4 rounds to 0 and becomes 1, 2.6 becomes 3, and 2.5
            // becomes 2 because Math.Round rounds halves to even.
            this.integerInput.Value = Math.Max((int)Math.Round(volumeParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(this.comboBox, (int)volumeParameters.LastPriceLineStyle);
            // Calling both handlers directly makes the enabled state match the loaded values,
            // whether or not setting Checked raised CheckedChanged.
            this.DrawOutlines_CheckedChanged(this, EventArgs.Empty);
            this.PriceLineControlsChanged(this, EventArgs.Empty);
        }

        #region Ess method

        /// <summary>
        /// Reads every control back into the stored object. A fractional width that was loaded
        /// comes back as its rounded integer.
        /// </summary>
        private CandlesVolumeParameters GetCandlesVolumeParameters()
        {
            if (this.candlesVolumeParameters == null)
            {
                return null;
            }

            //Candle specifications
            this.candlesVolumeParameters.UpColor = D2DColor.FromGDIColor(this.btnUpColor.SelectedColor);
            this.candlesVolumeParameters.DownColor = D2DColor.FromGDIColor(this.colorPickerOne.SelectedColor);
            this.candlesVolumeParameters.ShadowColor = D2DColor.FromGDIColor(this.colorPickerTwo.SelectedColor);
            this.candlesVolumeParameters.DrawOutlines = this.checkBox.Checked;
            this.candlesVolumeParameters.UpOutlineColor = D2DColor.FromGDIColor(this.btnUpOutlineColor.SelectedColor);
            this.candlesVolumeParameters.DownOutlineColor = D2DColor.FromGDIColor(this.btnDownOutlineColor.SelectedColor);

            //Last Price Line specifications
            this.candlesVolumeParameters.DrawLastPriceLine = this.ckLastPriceLine.Checked;
            this.candlesVolumeParameters.LastPriceLineColor = D2DColor.FromGDIColor(this.colorPicker.SelectedColor);
            this.candlesVolumeParameters.LastPriceLineWidth = (float)this.integerInput.Value;
            // Passes 2, the same value the constructor uses for the initial selection, and casts
            // the stored int back to D2DDashStyle.
            this.candlesVolumeParameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(this.comboBox, 2);

            return this.candlesVolumeParameters;
        }

        private void PriceLineControlsChanged(object sender, EventArgs e)
        {
            // All six last-price-line labels and inputs follow the checkbox. The section's own
            // label, labelOne, stays enabled.
            this.lblPriceLineColor.Enabled = this.ckLastPriceLine.Checked;
            this.labelTwo.Enabled = this.ckLastPriceLine.Checked;
            this.lblStyle.Enabled = this.ckLastPriceLine.Checked;
            this.colorPicker.Enabled = this.ckLastPriceLine.Checked;
            this.integerInput.Enabled = this.ckLastPriceLine.Checked;
            this.comboBox.Enabled = this.ckLastPriceLine.Checked;
        }

        private void DrawOutlines_CheckedChanged(object sender, EventArgs e)
        {
            // Only the two outline colour rows follow the checkbox. labelFour stays enabled.
            this.lblDownOutlineColor.Enabled = this.checkBox.Checked;
            this.lblUpOutlineColor.Enabled = this.checkBox.Checked;
            this.btnDownOutlineColor.Enabled = this.checkBox.Checked;
            this.btnUpOutlineColor.Enabled = this.checkBox.Checked;
        }

        /// <summary>
        /// The designer sets DrawMode to OwnerDrawFixed, so this handler paints every item. It
        /// draws a line sample in the chosen dash style and no text.
        /// </summary>
        private void LineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = null;
            SolidBrush lineBrush = null;
            SolidBrush selectedBackBrush = null;
            SolidBrush selectedLineBrush = null;

            try
            {
                ComboBoxEx lineStyleCombo = sender as ComboBoxEx;
                // An index below zero has no item to draw, so nothing is painted.
                if (lineStyleCombo == null || e.Index < 0)
                {
                    return;
                }

                ComboItem item = lineStyleCombo.Items[e.Index] as ComboItem;
                if (item == null)
                {
                    return;
                }

                D2DDashStyle dashStyle = (D2DDashStyle)item.Value;

                // Background colours come from the current StyleManager canvas and base colours,
                // so the previews follow the theme. The line colours are derived from them through
                // GetInverseColor.
                MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                Color backColor = metroParameters.CanvasColor;
                Color lineColor = ChartSettingsPanel2.GetInverseColor(backColor, 79, '\\');
                metroParameters = StyleManager.MetroColorGeneratorParameters;
                Color selectedBackColor = metroParameters.BaseColor;
                Color selectedLineColor = ChartSettingsPanel2.GetInverseColor(selectedBackColor, 69, 'V');

                backBrush = new SolidBrush(backColor);
                lineBrush = new SolidBrush(lineColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedLineBrush = new SolidBrush(selectedLineColor);

                // A selected item gets the base-colour background and its line colour; every other
                // item gets the canvas pair.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                Brush brush = selected ? selectedLineBrush : lineBrush;

                // Centres a 2-pixel line, so with a Height of 16, top is Bounds.Top + 7. The
                // sample is inset 5 pixels on each side.
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                int x = e.Bounds.Left + 5;
                int width = e.Bounds.Width - 10;
                bool drawDash = true;

                switch (dashStyle)
                {
                    case D2DDashStyle.Dash:
                        // Alternates an 8-pixel dash with a 4-pixel gap while at least 4 pixels
                        // remain. For a width of 30 this draws dashes at offsets 0, 12 and 24,
                        // leaving -2, so the loop stops.
                        while (width >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, top, 8, 2));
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
                        break;

                    case D2DDashStyle.Dot:
                        // Each 6-pixel cell holds one 2x2 dot, 4 pixels into the cell.
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(x + 4, top, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;

                    case D2DDashStyle.DashDot:
                        // Alternates an 8-pixel dash with a 10-pixel cell that holds a dot at
                        // offset 4.
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, top, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 4, top, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;

                    case D2DDashStyle.DashDotDot:
                        // Alternates an 8-pixel dash with a 16-pixel cell that holds dots at
                        // offsets 4 and 10.
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, top, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 4, top, 2, 2));
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 6 + 4, top, 2, 2));
                                x += 16;
                                width -= 16;
                            }
                            drawDash = !drawDash;
                        }
                        break;

                    default:
                        // Any other style, such as solid, fills the whole inset width with one
                        // line.
                        e.Graphics.FillRectangle(brush, new Rectangle(x, top, width, 2));
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every path, including the early returns, where the brushes are still
                // null and the checks skip them.
                if (backBrush != null) backBrush.Dispose();
                if (lineBrush != null) lineBrush.Dispose();
                if (selectedBackBrush != null) selectedBackBrush.Dispose();
                if (selectedLineBrush != null) selectedLineBrush.Dispose();
            }
        }

        #endregion Ess method
    }
}
