/*
 * Edits the parameters of a three-line-break price style: ApplyParameters copies a
 * ThreeLineBreakParameters object into the controls, and GetPriceStyle writes the control values
 * back into the object held in options.Parameters and returns that same object. The PriceStyle
 * setter stores the incoming object before applying it, so the getter edits whatever object was
 * last set and returns null while options.Parameters is null. A checkbox enables or disables the
 * last-price-line controls, and the dash-style combo box is owner-drawn so each entry shows a
 * preview of its line pattern.
 */
using fenviLin;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using StockChartDX;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
    internal sealed partial class ThreeLineBreakStyleForm : PriceStyleEditor
    {
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, because
        /// InitializeComponent assigns new controls to this object's members (TitleLabel,
        /// LinesInput, EnableCheckBox and others).
        /// </summary>
        private StyleSnapshot.ThreeLineBreakOptions options = new StyleSnapshot.ThreeLineBreakOptions();

        public ThreeLineBreakStyleForm(SymbolSelection priceSource)
            : base(priceSource)
        {
            // Must run first: every line below uses controls that InitializeComponent creates.
            InitializeComponent();

            SetPriceStyle(PriceStyleEnum.psThreeLineBreak);
            ModeComboBox.Items.Clear();

            foreach (var kv in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                // Each entry keeps the dash style as an int, which combo_DrawItem and
                // GetPriceStyle cast back to D2DDashStyle.
                ModeComboBox.Items.Add(new ComboItem(kv.Key, (int)kv.Value));
            }

            // The value 2 used here for the initial selection is also the default GetPriceStyle
            // passes to GetComboValue.
            ComboItem.SetComboItem(ModeComboBox, 2);

            options.EnableCheckBox.CheckedChanged += checkBoxX_useLastPriceLine_CheckedChanged;

            // DrawItem is raised only because the designer sets DrawMode to OwnerDrawFixed on this
            // combo.
            this.ModeComboBox.DrawItem += combo_DrawItem;
        }

        public override PriceStyleParameters PriceStyle
        {
            get
            {
                return GetPriceStyle();
            }
            set
            {
                // A value of any other parameter type is ignored without error. The object itself
                // is kept, not a copy, so later reads of PriceStyle change it in place.
                var param = value as ThreeLineBreakParameters;
                if (param != null)
                {
                    options.Parameters = param;
                    ApplyParameters(param);
                }
            }
        }

        public override void ApplyParameters(PriceStyleParameters value)
        {
            var param = value as ThreeLineBreakParameters;
            if (param == null)
            {
                return;
            }

            // LineCount: ThreeLineBreakParameters holds the line count as NumLines (here and below).
            options.LinesInput.Value = param.NumLines;

            // Setting Checked to its current value does not raise CheckedChanged, which is why the
            // handler is called directly at the end.
            options.EnableCheckBox.Checked = param.DrawLastPriceLine;

            colorPicker_up.SelectedColor = param.UpColor.ToGDIColor();
            TextColorPicker.SelectedColor = param.DownColor.ToGDIColor();
            colorPicker_cross.SelectedColor = param.BorderColor.ToGDIColor();
            colorPicker_lastPriceLine.SelectedColor = param.LastPriceLineColor.ToGDIColor();

            // The float width is rounded and raised to at least 1, matching the input's MinValue
            // of 1: 0.4 becomes 0 and then 1. Math.Round rounds halves to even, so 2.5 becomes 2.
            ThresholdInput.Value = Math.Max((int)Math.Round(param.LastPriceLineWidth), 1);

            ComboItem.SetComboItem(ModeComboBox, (int)param.LastPriceLineStyle);

            // Brings the enabled state of the last-price-line controls in line with the checkbox,
            // whether or not Checked changed above.
            checkBoxX_useLastPriceLine_CheckedChanged(this, EventArgs.Empty);
        }

        private ThreeLineBreakParameters GetPriceStyle()
        {
            // Writes into the stored object instead of building a new one, so any caller holding
            // that object sees these values.
            ThreeLineBreakParameters retv = options.Parameters;
            if (retv == null)
            {
                return null;
            }

            retv.NumLines = options.LinesInput.Value;

            retv.DrawLastPriceLine = options.EnableCheckBox.Checked;

            retv.UpColor = D2DColor.FromGDIColor(colorPicker_up.SelectedColor);
            retv.DownColor = D2DColor.FromGDIColor(TextColorPicker.SelectedColor);
            retv.BorderColor = D2DColor.FromGDIColor(colorPicker_cross.SelectedColor);
            
            retv.LastPriceLineColor = D2DColor.FromGDIColor(colorPicker_lastPriceLine.SelectedColor);
            // Only whole widths come back from the input, so a stored width of 2.5 is read back as
            // 2.
            retv.LastPriceLineWidth = (float)ThresholdInput.Value;
            retv.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(ModeComboBox, 2);

            return retv;
        }

        private static Color GetInverseColor(Color color)
        {
            // Flips each RGB channel and keeps alpha, so (255, 30, 30, 30) becomes (255, 225, 225,
            // 225), giving a preview colour that contrasts with the background.
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        #region Events

        #region Toggle

        /// <summary>
        /// Only the line's colour, width and style controls depend on the checkbox. The up, down
        /// and border colours and the line count stay enabled.
        /// </summary>
        private void checkBoxX_useLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            LabelEleven.Enabled = options.EnableCheckBox.Checked;
            label_lastPriceLineWidth.Enabled = options.EnableCheckBox.Checked;
            label_lastPriceLineColor.Enabled = options.EnableCheckBox.Checked;

            ThresholdInput.Enabled = options.EnableCheckBox.Checked;

            ModeComboBox.Enabled = options.EnableCheckBox.Checked;
            colorPicker_lastPriceLine.Enabled = options.EnableCheckBox.Checked;
        }

        private void combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Any exception while drawing is swallowed, so a failed draw leaves that entry blank
            // instead of ending the paint.
            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                if (combo == null)
                {
                    return;
                }

                // WinForms passes an index of -1 when there is no item to draw, such as the edit
                // area of an empty combo.
                if (e.Index < 0)
                {
                    return;
                }

                ComboItem item = combo.Items[e.Index] as ComboItem;
                if (item == null)
                {
                    return;
                }

                var value = (D2DDashStyle)item.Value;

                // The unselected background uses the canvas colour and the selected background
                // uses the base colour. The pattern is drawn in the inverse of whichever
                // background applies.
                var color1 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
                var color2 = GetInverseColor(color1);
                var color3 = StyleManager.MetroColorGeneratorParameters.BaseColor;
                var color4 = GetInverseColor(color3);
                
                using (Brush brush1 = new SolidBrush(color1), brush2 = new SolidBrush(color2), brush3 = new SolidBrush(color3), brush4 = new SolidBrush(color4))
                {
                    bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;

                    e.Graphics.FillRectangle(selected ? brush3 : brush1, e.Bounds);

                    Brush brush = selected ? brush4 : brush2;

                    // Leaves a 5-pixel margin on each side. The pattern is 2 pixels tall and sits
                    // on the vertical middle: a height of 20 puts its top at Top + 9.
                    int left = e.Bounds.Left + 5;
                    int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                    int width = e.Bounds.Width - 10;
                    bool draw = true;

                    switch (value)
                    {
                        case D2DDashStyle.Solid:
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(left, top, width, 2));
                            }
                            break;
                        case D2DDashStyle.Dash:
                            {
                                // Alternates 8-pixel dashes with 4-pixel gaps. The last dash can
                                // run past the margin: with 6 pixels left, an 8-pixel dash still
                                // draws and ends 2 pixels beyond it.
                                while (width >= 4)
                                {
                                    if (draw)
                                    {
                                        e.Graphics.FillRectangle(brush, new Rectangle(left, top, 8, 2));
                                        left += 8;
                                        width -= 8;
                                    }
                                    else
                                    {
                                        left += 4;
                                        width -= 4;
                                    }

                                    draw = !draw;
                                }
                            }
                            break;
                        case D2DDashStyle.Dot:
                            {
                                // Each 6-pixel cell draws one 2×2 dot at offset 4, and a remainder
                                // under 6 pixels stays empty.
                                while (width >= 6)
                                {
                                    e.Graphics.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                                    left += 6;
                                    width -= 6;
                                }
                            }
                            break;
                        case D2DDashStyle.DashDot:
                            {
                                // Alternates an 8-pixel dash with a 10-pixel cell that holds a
                                // single dot at offset 4.
                                while (width >= 8)
                                {
                                    if (draw)
                                    {
                                        e.Graphics.FillRectangle(brush, new Rectangle(left, top, 8, 2));
                                        left += 8;
                                        width -= 8;
                                    }
                                    else
                                    {
                                        e.Graphics.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                                        left += 10;
                                        width -= 10;
                                    }

                                    draw = !draw;
                                }
                            }
                            break;
                        // Alternates an 8-pixel dash with a 16-pixel cell holding dots at offsets
                        // 4 and 10, so each dot has 4-pixel gaps around it.
                        case D2DDashStyle.DashDotDot:
                            {
                                while (width >= 8)
                                {
                                    if (draw)
                                    {
                                        e.Graphics.FillRectangle(brush, new Rectangle(left, top, 8, 2));
                                        left += 8;
                                        width -= 8;
                                    }
                                    else
                                    {
                                        e.Graphics.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                                        e.Graphics.FillRectangle(brush, new Rectangle(left + 6 + 4, top, 2, 2));
                                        left += 16;
                                        width -= 16;
                                    }

                                    draw = !draw;
                                }
                            }
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        #endregion
    }
}
