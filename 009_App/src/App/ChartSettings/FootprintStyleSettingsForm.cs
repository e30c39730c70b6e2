/*
 * Edits the parameters of the candle footprint price style through paired left and right combos,
 * color pickers, a tick grouping input and last price line controls. The constructor fills every
 * combo from the available enum items, sorted by localized text, wires the preset and drawing
 * handlers, and writes a description that includes a computed combination count. SetParameters
 * keeps a reference to the incoming CandlesFootprintParameters, and ApplyParameters2 copies its
 * values into the controls. GetParameters then writes the control values back into that same
 * object and returns it, so SetParameters must run first or the result is null. Five preset
 * buttons overwrite the display items and colors in one step, and the last price line style combo
 * is owner drawn to show a sample of each dash pattern.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;
using beeUI;
namespace App.ChartSettings {
    /// <summary>
    /// Represents user interface input form for candles footprint price style.
    /// </summary>
    internal sealed partial class FootprintStyleSettingsForm : PriceStyleSettingsPanel
    {
        /// <summary>
        /// The object handed to SetParameters. BuildParameters writes the control values straight
        /// into it, so the caller's instance is modified rather than a new one created. It stays
        /// null until a CandlesFootprintParameters instance arrives.
        /// </summary>
        private CandlesFootprintParameters currentParameters;

        /// <summary>
        /// Initializes new instance of FootprintStyleSettingsForm class.
        /// </summary>
        public FootprintStyleSettingsForm()
        {
            // The designer controls must exist before any of the loading below touches them.
            InitializeComponent();
            SetPriceStyle(PriceStyleEnum.psCandleFootprint);

            // Load total candle styles.
            SortedDictionary<string, TradesAndVolumesTotalCandleDisplayItem> totalPriceStyles = new SortedDictionary<string, TradesAndVolumesTotalCandleDisplayItem>();
            // Items are keyed by their localized text, so the combos list them alphabetically as
            // the user reads them. SortedDictionary.Add throws if two items localize to the same
            // text.
            foreach (TradesAndVolumesTotalCandleDisplayItem item in TradesAndVolumesTotalCandleDisplayItemExtensions.GetAvailableItems())
                totalPriceStyles.Add(item.ToLocalizedString() as string, item);

            // Load book styles.
            SortedDictionary<string, TradesAndVolumesDisplayItem> bookPriceStyles = new SortedDictionary<string, TradesAndVolumesDisplayItem>();
            // Book display items are keyed the same way, and this dictionary's order decides the
            // order in both book combos.
            foreach (TradesAndVolumesDisplayItem item in TradesAndVolumesDisplayItemExtensions.GetAvailableItems())
                bookPriceStyles.Add(item.ToLocalizedString() as string, item);

            // Set description with the number of display combinations.
            int combinations = bookPriceStyles.Count > 0 ? (bookPriceStyles.Count - 1) * (bookPriceStyles.Count / 2) : 0;
            // For a book count n the start value is (n - 1) * (n / 2) with integer division, and
            // this line multiplies in the same factor for the total count. For example, 5 book
            // items give 4 * 2 = 8, and 4 total items then give 8 * 3 * 2 = 48. An empty total
            // list leaves its factor out, while an empty or single book list gives 0.
            if (totalPriceStyles.Count > 0)
                combinations = combinations * (totalPriceStyles.Count - 1) * (totalPriceStyles.Count / 2);

            // The computed count is formatted into the description text taken from the resources
            // format string.
            DescriptionLabel.Text = string.Format(miraFen.Resources.CtlPriceStyleCandlesFootprint.GetDescriptionFormat(), combinations);

            // Load total volume display styles.
            TotalCandleItemsCombo.Items.Clear();
            RightTotalCandleItemsCombo.Items.Clear();
            // Each total item goes into both total combos with its enum value stored as an int, so
            // left and right always offer the same choices in the same order.
            foreach (var price in totalPriceStyles)
            {
                ComboItem.AddComboItem(TotalCandleItemsCombo, price.Key, (int)price.Value);
                ComboItem.AddComboItem(RightTotalCandleItemsCombo, price.Key, (int)price.Value);
            }

            // Load book volume display styles.
            DisplayItemsCombo.Items.Clear();
            TickStyleComboBox.Items.Clear();
            // Book items fill DisplayItemsCombo and TickStyleComboBox; BuildParameters reads these
            // as the left and right book display items.
            foreach (var price in bookPriceStyles)
            {
                ComboItem.AddComboItem(DisplayItemsCombo, price.Key, (int)price.Value);
                ComboItem.AddComboItem(TickStyleComboBox, price.Key, (int)price.Value);
            }

            // Drawing styles are keyed by localized text in the same way. The preset handlers
            // select them by the int values 0 and 1.
            SortedDictionary<string, FootprintDrawingStyle> footprintStyles = new SortedDictionary<string, FootprintDrawingStyle>();
            foreach (FootprintDrawingStyle item in FootprintDrawingStyleExtensions.GetAvailableStyles())
                footprintStyles.Add(item.ToLocalizedString() as string, item);

            // Load footprint drawing styles.
            DrawingStyleCombo.Items.Clear();
            RightDrawingStyleCombo.Items.Clear();
            foreach (var price in footprintStyles)
            {
                ComboItem.AddComboItem(DrawingStyleCombo, price.Key, (int)price.Value);
                ComboItem.AddComboItem(RightDrawingStyleCombo, price.Key, (int)price.Value);
            }

            // Set preset images depending on the theme brightness.
            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            // The theme's generated color is passed through the luminance helper. Above 127, the
            // light variants of the fourth and fifth preset images are used; otherwise the dark
            // ones are used.
            if (HeatmapSettingsForm.GetColorLuminance(ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 172, '\u0097'), '\u02F4', 649) > 127)
            {
                Preset4Button.Image = miraFen.Resources.Images.Preset4LightImage();
                ApplyButton.Image = miraFen.Resources.Images.Preset5LightImage();
            }
            else
            {
                Preset4Button.Image = miraFen.Resources.Images.Preset4DarkImage();
                ApplyButton.Image = miraFen.Resources.Images.Preset5DarkImage();
            }

            // The first three preset images are the same for both theme brightnesses.
            Preset1Button.Image = miraFen.Resources.Images.Preset1Image();
            Preset2Button.Image = miraFen.Resources.Images.Preset2Image();
            Preset3Button.Image = miraFen.Resources.Images.Preset3Image();

            // Set event handlers.
            Preset1Button.Click += new System.EventHandler(Preset1Click);
            Preset2Button.Click += new System.EventHandler(Preset2Click);
            Preset3Button.Click += new System.EventHandler(Preset3Click);
            Preset4Button.Click += new System.EventHandler(Preset4Click);
            // ApplyButton runs the fifth preset; like the other preset buttons, it only changes
            // controls.
            ApplyButton.Click += new System.EventHandler(Preset5Click);
            ClosePresetsButton.Click += new System.EventHandler(ClosePresetsClick);

            // Load supported drawing line dash styles.
            LastPriceLineStyleCombo.Items.Clear();
            // Each entry's key becomes the item text, and its dash style is stored as the item's
            // int value, which the draw handler casts back.
            foreach (KeyValuePair<string, D2DDashStyle> style in unvell.D2DLib.D2DDashStyleExtensions.GetAvailableItems(false))
                ComboItem.AddComboItem(LastPriceLineStyleCombo, style.Key, (int)style.Value);

            // Set default dotted style.
            ComboItem.SetComboItem(LastPriceLineStyleCombo, (int)D2DDashStyle.Dot);
            // The check handler is wired after the default dotted style is chosen.
            // ApplyParameters2 also calls it directly, so the enabled state is synced whenever
            // values are loaded.
            LastPriceLineCheck.CheckedChanged += LastPriceLineCheckChanged;
            // This replaces the OwnerDrawFixed mode set in the designer, so each item is painted
            // by LastPriceLineStyleComboDrawItem as a line sample instead of text.
            LastPriceLineStyleCombo.DrawMode = DrawMode.OwnerDrawVariable;
            LastPriceLineStyleCombo.DrawItem += LastPriceLineStyleComboDrawItem;

        }

        /// <summary>
        /// Returns price style parameter.
        /// </summary>
        /// <returns>Price style parameter.</returns>
        public override PriceStyleParameters GetParameters()
        {
            // Returns null until SetParameters has stored a footprint parameter object.
            return BuildParameters();
        }

        /// <summary>
        /// Sets price style parameters.
        /// </summary>
        /// <param name="style">Price style parameter.</param>
        public override void SetParameters(PriceStyleParameters style)
        {
            // Any other parameter type is ignored, leaving both the stored object and the controls
            // unchanged.
            CandlesFootprintParameters parameter = style as CandlesFootprintParameters;
            if (parameter == null)
            {
                return;
            }

            // The reference is kept before the controls are filled, so a later GetParameters
            // writes back into this same instance.
            currentParameters = parameter;
            ApplyParameters2(parameter);
        }

        /// <summary>
        /// Fills the controls from parameters without storing the object, so GetParameters still
        /// writes into the one from SetParameters; non-footprint input does nothing. The float line
        /// width is rounded and raised to at least 1 to match the input's MinValue of 1: 0.4
        /// becomes 1, and 2.5 becomes 2 because Math.Round rounds halves to even. The final direct
        /// call to the check handler syncs the enabled state, even if setting Checked raised no
        /// event.
        /// </summary>
        public override void ApplyParameters2(PriceStyleParameters style)
        {
            // Try to get parameters.
            CandlesFootprintParameters parameters = style as CandlesFootprintParameters;
            if (parameters == null)
                return;

            // Set left total display item.
            ComboItem.SetComboItem(TotalCandleItemsCombo, (int)parameters.LeftTotalDisplayItem);

            // Set right total display item.
            ComboItem.SetComboItem(RightTotalCandleItemsCombo, (int)parameters.RightTotalDisplayItem);

            // Set left book style.
            ComboItem.SetComboItem(DisplayItemsCombo, (int)parameters.LeftBookDisplayItem);

            // Set right book style.
            ComboItem.SetComboItem(TickStyleComboBox, (int)parameters.RightBookDisplayItem);

            // Set left drawing style.
            ComboItem.SetComboItem(DrawingStyleCombo, (int)parameters.LeftDrawingStyle);

            // Set right drawing style.
            ComboItem.SetComboItem(RightDrawingStyleCombo, (int)parameters.RightDrawingStyle);

            // Set colors.
            LeftColorPicker.SelectedColor = parameters.LeftColor.ToGDIColor();
            // Both side colors are converted from the Direct2D color type to GDI colors for the
            // pickers, and BuildParameters converts them back.
            RightColorPicker.SelectedColor = parameters.RightColor.ToGDIColor();

            // Set tick grouping.
            TickGroupingInput.Value = parameters.TickGrouping;

            // Draw last price line.
            LastPriceLineCheck.Checked = parameters.DrawLastPriceLine;

            // Set last price line color.
            LastPriceLineColorPicker.SelectedColor = parameters.LastPriceLineColor.ToGDIColor();

            // Set last price line width.
            LastPriceLineWidthInput.Value = Math.Max((int)Math.Round((double)parameters.LastPriceLineWidth), 1);

            // Set line style.
            ComboItem.SetComboItem(LastPriceLineStyleCombo, (int)parameters.LastPriceLineStyle);

            // Update controls availability.
            LastPriceLineCheckChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns CandlesFootprintParameters instance.
        /// </summary>
        private CandlesFootprintParameters BuildParameters()
        {
            // Without a stored object there is nothing to fill, so null is returned. SetParameters
            // must first have run with footprint parameters.
            if (currentParameters == null)
            {
                return null;
            }

            // The second argument of each GetComboValue call matches what the first preset selects
            // for that combo: 6 for both totals, 4 and 5 for the book items, and 0 for the drawing
            // styles. The line style uses 2.
            currentParameters.LeftTotalDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)ComboItem.GetComboValue(TotalCandleItemsCombo, 6);
            currentParameters.RightTotalDisplayItem = (TradesAndVolumesTotalCandleDisplayItem)ComboItem.GetComboValue(RightTotalCandleItemsCombo, 6);
            currentParameters.LeftBookDisplayItem = (TradesAndVolumesDisplayItem)ComboItem.GetComboValue(DisplayItemsCombo, 4);
            currentParameters.RightBookDisplayItem = (TradesAndVolumesDisplayItem)ComboItem.GetComboValue(TickStyleComboBox, 5);
            currentParameters.LeftDrawingStyle = (FootprintDrawingStyle)ComboItem.GetComboValue(DrawingStyleCombo, 0);
            currentParameters.RightDrawingStyle = (FootprintDrawingStyle)ComboItem.GetComboValue(RightDrawingStyleCombo, 0);
            // Picker colors go back through the Direct2D color conversion, the reverse of what
            // ApplyParameters2 did.
            currentParameters.LeftColor = D2DColor.FromGDIColor(LeftColorPicker.SelectedColor);
            currentParameters.RightColor = D2DColor.FromGDIColor(RightColorPicker.SelectedColor);
            // TickGrouping comes from an input whose designer MinValue is 1.
            currentParameters.TickGrouping = TickGroupingInput.Value;
            currentParameters.DrawLastPriceLine = LastPriceLineCheck.Checked;
            currentParameters.LastPriceLineColor = D2DColor.FromGDIColor(LastPriceLineColorPicker.SelectedColor);
            // The integer width is widened to float, and ApplyParameters2 rounds it back when
            // loading.
            currentParameters.LastPriceLineWidth = (float)LastPriceLineWidthInput.Value;
            currentParameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(LastPriceLineStyleCombo, 2);
            return currentParameters;
        }


        /// <summary>
        /// Preset 1 sets total items to 6 on both sides, book items to 4 on the left and 5 on the
        /// right, drawing style 0 on both sides, and DodgerBlue for both colors. Tick grouping and
        /// the last price line settings are left as they are.
        /// </summary>
        private void Preset1Click(object sender, EventArgs e)
        {
            // Set styles.
            ComboItem.SetComboItem(TotalCandleItemsCombo, 6);
            ComboItem.SetComboItem(RightTotalCandleItemsCombo, 6);
            ComboItem.SetComboItem(DisplayItemsCombo, 4);
            ComboItem.SetComboItem(TickStyleComboBox, 5);
            ComboItem.SetComboItem(DrawingStyleCombo, 0);
            ComboItem.SetComboItem(RightDrawingStyleCombo, 0);
            LeftColorPicker.SelectedColor = Color.DodgerBlue;
            RightColorPicker.SelectedColor = Color.DodgerBlue;
            // OnChanged runs once, after all eight controls are set.
            OnChanged();
        }

        /// <summary>
        /// Same selections as preset 1, but with green on the left and red on the right.
        /// </summary>
        private void Preset2Click(object sender, EventArgs e)
        {
            // Set styles.
            ComboItem.SetComboItem(TotalCandleItemsCombo, 6);
            ComboItem.SetComboItem(RightTotalCandleItemsCombo, 6);
            ComboItem.SetComboItem(DisplayItemsCombo, 4);
            ComboItem.SetComboItem(TickStyleComboBox, 5);
            ComboItem.SetComboItem(DrawingStyleCombo, 0);
            ComboItem.SetComboItem(RightDrawingStyleCombo, 0);
            LeftColorPicker.SelectedColor = Color.Green;
            RightColorPicker.SelectedColor = Color.Red;
            OnChanged();
        }

        /// <summary>
        /// Same as preset 2, but with drawing style 1 on both sides.
        /// </summary>
        private void Preset3Click(object sender, EventArgs e)
        {
            // Set styles.
            ComboItem.SetComboItem(TotalCandleItemsCombo, 6);
            ComboItem.SetComboItem(RightTotalCandleItemsCombo, 6);
            ComboItem.SetComboItem(DisplayItemsCombo, 4);
            ComboItem.SetComboItem(TickStyleComboBox, 5);
            ComboItem.SetComboItem(DrawingStyleCombo, 1);
            ComboItem.SetComboItem(RightDrawingStyleCombo, 1);
            LeftColorPicker.SelectedColor = Color.Green;
            RightColorPicker.SelectedColor = Color.Red;
            OnChanged();
        }

        /// <summary>
        /// Left total is 2 and right total is 1, with drawing style 0, green on the left and red on
        /// the right.
        /// </summary>
        private void Preset4Click(object sender, EventArgs e)
        {
            // Set styles.
            ComboItem.SetComboItem(TotalCandleItemsCombo, 2);
            ComboItem.SetComboItem(RightTotalCandleItemsCombo, 1);
            ComboItem.SetComboItem(DisplayItemsCombo, 4);
            ComboItem.SetComboItem(TickStyleComboBox, 5);
            ComboItem.SetComboItem(DrawingStyleCombo, 0);
            ComboItem.SetComboItem(RightDrawingStyleCombo, 0);
            LeftColorPicker.SelectedColor = Color.Green;
            RightColorPicker.SelectedColor = Color.Red;
            OnChanged();
        }

        /// <summary>
        /// Same as preset 4, but with drawing style 1 on both sides; the constructor wires this to
        /// ApplyButton.
        /// </summary>
        private void Preset5Click(object sender, EventArgs e)
        {
            // Set styles.
            ComboItem.SetComboItem(TotalCandleItemsCombo, 2);
            ComboItem.SetComboItem(RightTotalCandleItemsCombo, 1);
            ComboItem.SetComboItem(DisplayItemsCombo, 4);
            ComboItem.SetComboItem(TickStyleComboBox, 5);
            ComboItem.SetComboItem(DrawingStyleCombo, 1);
            ComboItem.SetComboItem(RightDrawingStyleCombo, 1);
            LeftColorPicker.SelectedColor = Color.Green;
            RightColorPicker.SelectedColor = Color.Red;
            OnChanged();
        }

        /// <summary>
        /// Swaps the preset panel out for the settings panel without touching any control values.
        /// </summary>
        private void ClosePresetsClick(object sender, EventArgs e)
        {
            OptionsPanel.Visible = false;
            SettingsPanel.Visible = true;
        }

        /// <summary>
        /// Every last price line label and control follows the check box, so color, width and style
        /// can only be edited while the line is turned on.
        /// </summary>
        private void LastPriceLineCheckChanged(object sender, EventArgs e)
        {
            // Adjust control's availability.
            LastPriceLineColorLabel.Enabled = LastPriceLineCheck.Checked;
            LastPriceLineWidthLabel.Enabled = LastPriceLineCheck.Checked;
            LastPriceLineStyleLabel.Enabled = LastPriceLineCheck.Checked;
            LastPriceLineColorPicker.Enabled = LastPriceLineCheck.Checked;
            LastPriceLineWidthInput.Enabled = LastPriceLineCheck.Checked;
            LastPriceLineStyleCombo.Enabled = LastPriceLineCheck.Checked;
        }

        /// <summary>
        /// Occurs when item content should be drawn.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void LastPriceLineStyleComboDrawItem(object sender, DrawItemEventArgs e)
        {
            // The brushes start as null so the finally block can tell which ones were created
            // before an early return or an exception.
            SolidBrush backBrush = null;
            SolidBrush lineBrush = null;
            SolidBrush selectedBackBrush = null;
            SolidBrush selectedLineBrush = null;
            try
            {
                ComboBoxEx comboBox = sender as ComboBoxEx;
                // A negative index is passed when there is no item to paint, so nothing is drawn
                // in that case.
                if (comboBox == null || e.Index < 0)
                {
                    return;
                }

                ComboItem comboItem = comboBox.Items[e.Index] as ComboItem;
                if (comboItem == null)
                {
                    return;
                }

                // The item's stored int value is cast back to the dash style that the constructor
                // loaded.
                D2DDashStyle dashStyle = (D2DDashStyle)comboItem.Value;
                MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
                // Background colors for normal and selected items come from the style manager's
                // generated metro colors. Each line color is derived from its own background by
                // AdjustInverseColor.
                Color backColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 453, '\u01FF');
                Color lineColor = TpoSettingsForm.AdjustInverseColor(backColor, 519, '\u0247');
                // metroParameters was passed by ref, so it is read again before the selected
                // background is generated from fresh style manager values.
                metroParameters = StyleManager.MetroColorGeneratorParameters;
                Color selectedBackColor = ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 454, '\u01FD');
                Color selectedLineColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 576, '\u0200');

                backBrush = new SolidBrush(backColor);
                lineBrush = new SolidBrush(lineColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedLineBrush = new SolidBrush(selectedLineColor);

                // The selected state decides which background and line brush pair is used for this
                // item.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                Brush brush = selected ? selectedLineBrush : lineBrush;

                // Leaves a 5 px margin on each side; for example, a 100 px wide item draws from
                // Left + 5 across 90 px.
                int left = e.Bounds.Left + 5;
                int width = e.Bounds.Width - 10;
                // Centers the 2 px tall line; with Top 0 and Height 16, top is 7 and the line
                // covers rows 7 and 8.
                int top = e.Bounds.Top + e.Bounds.Height / 2 - 1;

                switch (dashStyle)
                {
                    // Solid draws one 2 px bar across the full inner width.
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(brush, new Rectangle(left, top, width, 2));
                        break;

                    case D2DDashStyle.Dash:
                        {
                            // Dash alternates an 8 px bar with a 4 px gap while at least 4 px
                            // remain. With 30 px, it draws bars at offsets 0, 12 and 24.
                            bool draw = true;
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
                        // Dot steps in 6 px cells and puts a 2 px square 4 px into each one. With
                        // 20 px, it draws three dots and leaves 2 px unused.
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(left + 4, top, 2, 2));
                            left += 6;
                            width -= 6;
                        }
                        break;

                    case D2DDashStyle.DashDot:
                        {
                            // DashDot alternates an 8 px bar with a 10 px cell that holds one dot
                            // 4 px in, while at least 8 px remain.
                            bool dash = true;
                            while (width >= 8)
                            {
                                if (dash)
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

                                dash = !dash;
                            }
                        }
                        break;

                    case D2DDashStyle.DashDotDot:
                        {
                            // DashDotDot alternates an 8 px bar with a 16 px cell that holds dots
                            // 4 px and 10 px in, while at least 8 px remain.
                            bool dash = true;
                            while (width >= 8)
                            {
                                if (dash)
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

                                dash = !dash;
                            }
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on early return, completion or exception, and disposes only the brushes
                // that were actually created.
                if (backBrush != null)
                    backBrush.Dispose();
                if (lineBrush != null)
                    lineBrush.Dispose();
                if (selectedBackBrush != null)
                    selectedBackBrush.Dispose();
                if (selectedLineBrush != null)
                    selectedLineBrush.Dispose();
            }
        }


        /// <summary>
        /// Disposes resources allocated by this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, while base.Dispose
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
