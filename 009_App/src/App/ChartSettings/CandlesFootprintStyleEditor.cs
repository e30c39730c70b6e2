/*
 * Edits the colours, outline settings and last-price line of a candle price style in a WinForms
 * panel of DotNetBar controls, and draws the dash-style choices itself. SetParameters keeps the
 * incoming CandlesParameters and pushes its values into the controls through ApplyParameters2.
 * GetParameters later copies the control values back into that same stored object and returns it.
 * Two checkbox handlers enable or disable the controls that depend on each box, and they are also
 * run after every load. The class also holds small generic static helpers that read or set one
 * property, plus a nested ScriptSettings holder.
 */
using StockChartDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using unvell.D2DLib;

namespace App.ChartSettings
{
    /// <summary>
    /// The panel's layout comes from InitializeComponent, so every control field is null until the
    /// constructor has called it.
    /// </summary>
    internal sealed class CandlesFootprintStyleEditor : PriceStyleSettingsPanel
    {
        /// <summary>
        /// The object last received through SetParameters. ReadParameters writes into this same
        /// instance, so the caller's object changes in place rather than a copy being made.
        /// </summary>
        private CandlesParameters currentParameters;
        private Label lastPriceLineLabel;
        private Label lastPriceLineColorLabel;
        private Label lastPriceLineWidthLabel;
        private Label lastPriceLineStyleLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX drawLastPriceLineCheckBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx lastPriceLineStyleComboBox;
        private Label downColorLabel;
        private DevComponents.DotNetBar.ColorPickerButton upColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton shadowColorPicker;
        /// <summary>
        /// Holds several of the panel's controls, which InitializeComponent creates and assigns
        /// into its fields.
        /// </summary>
        private miraFen.Resources.CtlPriceStyleCandlesFootprint.Ⴜ controls;

        public CandlesFootprintStyleEditor()
        {
            // This must run before InitializeComponent, because that method assigns new controls
            // into this object's fields and would throw NullReferenceException if it were null.
            controls = new miraFen.Resources.CtlPriceStyleCandlesFootprint.Ⴜ();
            InitializeComponent();
            SetPriceStyle(PriceStyleEnum.psCandleChart);
            lastPriceLineStyleComboBox.Items.Clear();
            // Refills the style list from D2DDashStyleExtensions. Each item stores the enum as an
            // int, which OnLineStyleDrawItem and ReadParameters cast back to D2DDashStyle.
            foreach (KeyValuePair<string, D2DDashStyle> keyValuePair in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                beeUI.ComboItem.AddComboItem(lastPriceLineStyleComboBox, keyValuePair.Key, (int)keyValuePair.Value);
            }
            // Preselects the item whose value is 2. ReadParameters passes the same 2 when it reads
            // the combo value back.
            beeUI.ComboItem.SetComboItem(lastPriceLineStyleComboBox, 2);
            // The handlers are attached only after InitializeComponent has created the controls
            // they refer to.
            drawLastPriceLineCheckBox.CheckedChanged += OnDrawLastPriceLineChanged;
            lastPriceLineStyleComboBox.DrawItem += OnLineStyleDrawItem;
            controls.ey.CheckedChanged += OnDrawOutlinesChanged;
        }

        public override PriceStyleParameters GetParameters()
        {
            // Returns null if SetParameters has not yet received a CandlesParameters object.
            return ReadParameters();
        }

        public override void SetParameters(PriceStyleParameters parameters)
        {
            var candlesParameters = parameters as CandlesParameters;
            // Any other parameter type is ignored, which leaves both currentParameters and the
            // controls unchanged.
            if (candlesParameters == null)
            {
                return;
            }
            currentParameters = candlesParameters;
            ApplyParameters2(candlesParameters);
        }

        /// <summary>
        /// Loads the values into the controls but does not replace currentParameters. Values read
        /// back later still go into the object stored by SetParameters.
        /// </summary>
        public override void ApplyParameters2(PriceStyleParameters parameters)
        {
            var candlesParameters = parameters as CandlesParameters;
            if (candlesParameters == null)
            {
                return;
            }
            upColorPicker.SelectedColor = candlesParameters.UpCandlesColor.ToGDIColor();
            RangeColorPicker.SelectedColor = candlesParameters.DownCandlesColor.ToGDIColor();
            shadowColorPicker.SelectedColor = candlesParameters.ShadowColor.ToGDIColor();
            controls.ey.Checked = candlesParameters.DrawOutlines;
            RangeBorderColorPicker.SelectedColor = candlesParameters.UpOutlineColor.ToGDIColor();
            controls.ႣႭ.SelectedColor = candlesParameters.DownOutlineColor.ToGDIColor();
            drawLastPriceLineCheckBox.Checked = candlesParameters.DrawLastPriceLine;
            controls.Ⴈ.SelectedColor = candlesParameters.LastPriceLineColor.ToGDIColor();
            // The width is rounded to an int and floored at 1, matching the input's MinValue. For
            // example, 2.6 becomes 3 and 0.4 becomes 1. Math.Round rounds halves to even, so 2.5
            // becomes 2.
            controls.Ⴓ.Value = Math.Max((int)Math.Round((double)candlesParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(lastPriceLineStyleComboBox, (int)candlesParameters.LastPriceLineStyle);
            // Running both handlers directly syncs the enabled states, whether or not setting
            // Checked above raised CheckedChanged.
            OnDrawOutlinesChanged(this, EventArgs.Empty);
            OnDrawLastPriceLineChanged(this, EventArgs.Empty);
        }

        private CandlesParameters ReadParameters()
        {
            // Without a stored object there is nothing to write into, so callers must handle null.
            if (currentParameters == null)
            {
                return null;
            }
            currentParameters.UpCandlesColor = D2DColor.FromGDIColor(upColorPicker.SelectedColor);
            currentParameters.DownCandlesColor = D2DColor.FromGDIColor(RangeColorPicker.SelectedColor);
            currentParameters.ShadowColor = D2DColor.FromGDIColor(shadowColorPicker.SelectedColor);
            currentParameters.DrawOutlines = controls.ey.Checked;
            currentParameters.UpOutlineColor = D2DColor.FromGDIColor(RangeBorderColorPicker.SelectedColor);
            currentParameters.DownOutlineColor = D2DColor.FromGDIColor(controls.ႣႭ.SelectedColor);
            currentParameters.DrawLastPriceLine = drawLastPriceLineCheckBox.Checked;
            currentParameters.LastPriceLineColor = D2DColor.FromGDIColor(controls.Ⴈ.SelectedColor);
            // Since the integer input holds whole numbers, a width loaded as 2.6 is saved back as
            // 3.0.
            currentParameters.LastPriceLineWidth = (float)controls.Ⴓ.Value;
            currentParameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(lastPriceLineStyleComboBox, 2);
            return currentParameters;
        }

        /// <summary>
        /// Greys out the colour, width and style labels and editors while the last-price line is
        /// switched off. The values they hold are still saved by ReadParameters.
        /// </summary>
        private void OnDrawLastPriceLineChanged(object sender, EventArgs e)
        {
            lastPriceLineColorLabel.Enabled = drawLastPriceLineCheckBox.Checked;
            lastPriceLineWidthLabel.Enabled = drawLastPriceLineCheckBox.Checked;
            lastPriceLineStyleLabel.Enabled = drawLastPriceLineCheckBox.Checked;
            controls.Ⴈ.Enabled = drawLastPriceLineCheckBox.Checked;
            controls.Ⴓ.Enabled = drawLastPriceLineCheckBox.Checked;
            lastPriceLineStyleComboBox.Enabled = drawLastPriceLineCheckBox.Checked;
        }

        /// <summary>
        /// Owner-draw handler for the style combo. It paints each item as a 2-pixel sample of its
        /// dash pattern, centred vertically and inset 5 pixels on each side, using colours taken
        /// from the DotNetBar Metro colour parameters.
        /// </summary>
        private void OnLineStyleDrawItem(object sender, DrawItemEventArgs e)
        {
            Brush backBrush = null;
            Brush lineBrush = null;
            Brush selectedBackBrush = null;
            Brush selectedLineBrush = null;
            try
            {
                var comboBox = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
                // A negative index is passed when there is no item to draw, for example when the
                // list is empty.
                if (comboBox == null || e.Index < 0)
                {
                    return;
                }
                var item = comboBox.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                var dashStyle = (D2DDashStyle)item.Value;
                var colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
                Color backColor = colorParameters.CanvasColor;
                // The line colour comes from the canvas colour through
                // TpoSettingsForm.AdjustInverseColor, so the sample stays visible on the theme
                // background. The selected item does the same with the base colour.
                Color lineColor = TpoSettingsForm.AdjustInverseColor(backColor, 297, 'ũ');
                Color selectedBackColor = colorParameters.BaseColor;
                Color selectedLineColor = TpoSettingsForm.AdjustInverseColor(selectedBackColor, 326, 'Ć');
                backBrush = new SolidBrush(backColor);
                lineBrush = new SolidBrush(lineColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedLineBrush = new SolidBrush(selectedLineColor);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                Graphics graphics = e.Graphics;
                graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                Brush brush = selected ? selectedLineBrush : lineBrush;

                Rectangle bounds = e.Bounds;
                int y = bounds.Top + bounds.Height / 2 - 1;
                int x = bounds.Left + 5;
                int width = bounds.Width - 10;
                bool drawDash = true;
                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        graphics.FillRectangle(brush, new Rectangle(x, y, width, 2));
                        break;
                    case D2DDashStyle.Dash:
                        // Alternates 8-pixel dashes with 4-pixel gaps. With an item width of 100
                        // the usable width is 90; after seven dash-gap pairs 6 pixels remain, so
                        // one more dash is drawn and the loop ends.
                        while (width >= 4)
                        {
                            if (drawDash)
                            {
                                graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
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
                        // Each 6-pixel cell gets one 2-pixel dot at offset 4. A usable width of 90
                        // yields 15 dots.
                        while (width >= 6)
                        {
                            graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;
                    case D2DDashStyle.DashDot:
                        // Alternates an 8-pixel dash with a 10-pixel cell that holds one dot at
                        // offset 4. The loop stops once fewer than 8 pixels remain.
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    case D2DDashStyle.DashDotDot:
                        // Same as DashDot, except that the second cell is 16 pixels wide and holds
                        // dots at offsets 4 and 10.
                        while (width >= 8)
                        {
                            if (drawDash)
                            {
                                graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
                                graphics.FillRectangle(brush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
                                width -= 16;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // The finally block disposes whichever brushes were created, including when an
                // early return or an exception swallowed by the catch left some of them null.
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }
                if (lineBrush != null)
                {
                    lineBrush.Dispose();
                }
                if (selectedBackBrush != null)
                {
                    selectedBackBrush.Dispose();
                }
                if (selectedLineBrush != null)
                {
                    selectedLineBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Enables the outline-related labels and colour pickers only while the outline checkbox is
        /// checked.
        /// </summary>
        private void OnDrawOutlinesChanged(object sender, EventArgs e)
        {
            controls.Ⴀ.Enabled = controls.ey.Checked;
            RangeWidthLabel.Enabled = controls.ey.Checked;
            controls.ႣႭ.Enabled = controls.ey.Checked;
            RangeBorderColorPicker.Enabled = controls.ey.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes controls.Ⴍ only when called with disposing true, and then always defers to
            // the base Dispose.
            if (disposing && controls.Ⴍ != null)
            {
                controls.Ⴍ.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a bordered PanelEx containing a table layout. Labels go in column 1 and editors
        /// in column 3: rows 0 to 5 hold the candle and outline colours, and rows 7 to 10 hold the
        /// last-price line. Layout and the integer input's initialisation stay suspended until
        /// every property is set. Resource keys and control names are obtained through lookup
        /// calls.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CandlesFootprintStyleEditor));
            controls.Ⴃ = new DevComponents.DotNetBar.PanelEx();
            controls.Ⴄ = new beeUI.beeTableLayoutPanel();
            lastPriceLineLabel = new Label();
            lastPriceLineColorLabel = new Label();
            lastPriceLineWidthLabel = new Label();
            lastPriceLineStyleLabel = new Label();
            drawLastPriceLineCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            controls.Ⴈ = new DevComponents.DotNetBar.ColorPickerButton();
            controls.Ⴓ = new DevComponents.Editors.IntegerInput();
            lastPriceLineStyleComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            controls.Ⴗ = new Label();
            downColorLabel = new Label();
            controls.Ⴐ = new Label();
            controls.Ⴅ = new Label();
            RangeWidthLabel = new Label();
            controls.Ⴀ = new Label();
            upColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            RangeColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            shadowColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            controls.ey = new DevComponents.DotNetBar.Controls.CheckBoxX();
            RangeBorderColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            controls.ႣႭ = new DevComponents.DotNetBar.ColorPickerButton();
            controls.Ⴃ.SuspendLayout();
            controls.Ⴄ.SuspendLayout();
            ((ISupportInitialize)controls.Ⴓ).BeginInit();
            SuspendLayout();

            controls.Ⴃ.CanvasColor = Color.Empty;
            controls.Ⴃ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.Ⴃ.Controls.Add(controls.Ⴄ);
            controls.Ⴃ.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.Ⴃ, TpoStylePage.LookupString(0, 1539760334, 0, 0L));
            controls.Ⴃ.Name = TpoStylePage.LookupString(6, 1539760328, 28, 0L);
            controls.Ⴃ.Style.Alignment = StringAlignment.Center;
            controls.Ⴃ.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            controls.Ⴃ.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            controls.Ⴃ.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            controls.Ⴃ.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            controls.Ⴃ.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            controls.Ⴃ.Style.GradientAngle = 90;

            resources.ApplyResources(controls.Ⴄ, miraFen.Resources.beeOptimizationDialogManager.Ⴈ(3, null, 1254051064));
            controls.Ⴄ.Controls.Add(lastPriceLineLabel, 1, 7);
            controls.Ⴄ.Controls.Add(lastPriceLineColorLabel, 1, 8);
            controls.Ⴄ.Controls.Add(lastPriceLineWidthLabel, 1, 9);
            controls.Ⴄ.Controls.Add(lastPriceLineStyleLabel, 1, 10);
            controls.Ⴄ.Controls.Add(drawLastPriceLineCheckBox, 3, 7);
            controls.Ⴄ.Controls.Add(controls.Ⴈ, 3, 8);
            controls.Ⴄ.Controls.Add(controls.Ⴓ, 3, 9);
            controls.Ⴄ.Controls.Add(lastPriceLineStyleComboBox, 3, 10);
            controls.Ⴄ.Controls.Add(controls.Ⴗ, 1, 0);
            controls.Ⴄ.Controls.Add(downColorLabel, 1, 1);
            controls.Ⴄ.Controls.Add(controls.Ⴐ, 1, 2);
            controls.Ⴄ.Controls.Add(controls.Ⴅ, 1, 3);
            controls.Ⴄ.Controls.Add(RangeWidthLabel, 1, 4);
            controls.Ⴄ.Controls.Add(controls.Ⴀ, 1, 5);
            controls.Ⴄ.Controls.Add(upColorPicker, 3, 0);
            controls.Ⴄ.Controls.Add(RangeColorPicker, 3, 1);
            controls.Ⴄ.Controls.Add(shadowColorPicker, 3, 2);
            controls.Ⴄ.Controls.Add(controls.ey, 3, 3);
            controls.Ⴄ.Controls.Add(RangeBorderColorPicker, 3, 4);
            controls.Ⴄ.Controls.Add(controls.ႣႭ, 3, 5);
            controls.Ⴄ.Name = miraFen.Resources.beeOptimizationDialogManager.Ⴈ(3, null, 1254051064);

            resources.ApplyResources(lastPriceLineLabel, ResourceStrings.ႳႭ(7, 2043297621, null, 9L));
            controls.Ⴄ.SetColumnSpan(lastPriceLineLabel, 2);
            lastPriceLineLabel.Name = ResourceStrings.ႳႭ(2, 2043297616, null, 15L);

            resources.ApplyResources(lastPriceLineColorLabel, ResourceStrings.ႳႭ(6, 2043297630, null, 3L));
            controls.Ⴄ.SetColumnSpan(lastPriceLineColorLabel, 2);
            lastPriceLineColorLabel.Name = ResourceStrings.ႳႭ(1, 2043297625, null, 1L);

            resources.ApplyResources(lastPriceLineWidthLabel, miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569371, 2, 5L));
            controls.Ⴄ.SetColumnSpan(lastPriceLineWidthLabel, 2);
            lastPriceLineWidthLabel.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569373, 4, 7L);

            resources.ApplyResources(lastPriceLineStyleLabel, ThreeLineBreakStyleForm.DecodeString(4, 1420115434, 10));
            controls.Ⴄ.SetColumnSpan(lastPriceLineStyleLabel, 2);
            lastPriceLineStyleLabel.Name = ThreeLineBreakStyleForm.DecodeString(6, 1420115432, 20);

            drawLastPriceLineCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(drawLastPriceLineCheckBox, miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569345, 4, 5L));
            drawLastPriceLineCheckBox.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569344, 5, 6L);
            drawLastPriceLineCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            controls.Ⴈ.AccessibleRole = AccessibleRole.PushButton;
            controls.Ⴈ.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.Ⴈ, OptimizationTimeControl.ResolveString(18, null, 2, 1715413179));
            controls.Ⴈ.Image = (Image)resources.GetObject(ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312395, null, 2, typeof(miraFen.ctlChart.ႷႰႥႣ)));
            controls.Ⴈ.Name = OptimizationTimeControl.ResolveString(19, null, 1, 1715413176);
            controls.Ⴈ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.Ⴈ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            controls.Ⴓ.AllowEmptyState = false;
            controls.Ⴓ.BackgroundStyle.Class = ThreeLineBreakStyleForm.DecodeString(8, 1420115454, 10);
            controls.Ⴓ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            controls.Ⴓ.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            controls.Ⴄ.SetColumnSpan(controls.Ⴓ, 2);
            resources.ApplyResources(controls.Ⴓ, miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569389, 6, 3L));
            controls.Ⴓ.MinValue = 1;
            controls.Ⴓ.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569388, 7, 13L);
            controls.Ⴓ.ShowUpDown = true;
            controls.Ⴓ.Value = 1;

            controls.Ⴄ.SetColumnSpan(lastPriceLineStyleComboBox, 2);
            lastPriceLineStyleComboBox.DisplayMember = ResourceStrings.ႳႭ(1, 2043297602, null, 11L);
            resources.ApplyResources(lastPriceLineStyleComboBox, ResourceStrings.ႳႭ(3, 2043297577, null, 3L));
            lastPriceLineStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            lastPriceLineStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            lastPriceLineStyleComboBox.FormattingEnabled = true;
            lastPriceLineStyleComboBox.Name = ResourceStrings.ႳႭ(8, 2043297570, null, 10L);
            lastPriceLineStyleComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(controls.Ⴗ, OptimizationTimeControl.ResolveString(27, null, 3, 1715413220));
            controls.Ⴄ.SetColumnSpan(controls.Ⴗ, 2);
            controls.Ⴗ.Name = OptimizationTimeControl.ResolveString(14, null, 8, 1715413231);

            resources.ApplyResources(downColorLabel, miraFen.Resources.beeOptimizationDialogManager.Ⴈ(1, null, 1254050979));
            controls.Ⴄ.SetColumnSpan(downColorLabel, 2);
            downColorLabel.Name = miraFen.Resources.beeOptimizationDialogManager.Ⴈ(6, null, 1254050980);

            resources.ApplyResources(controls.Ⴐ, ThreeLineBreakStyleForm.DecodeString(6, 1420115350, 1));
            controls.Ⴄ.SetColumnSpan(controls.Ⴐ, 2);
            controls.Ⴐ.Name = ThreeLineBreakStyleForm.DecodeString(2, 1420115346, 24);

            resources.ApplyResources(controls.Ⴅ, ChartTextStyle.DecodeString('`', 2, 226595101));
            controls.Ⴄ.SetColumnSpan(controls.Ⴅ, 2);
            controls.Ⴅ.Name = ChartTextStyle.DecodeString('\u0083', 2, 226595101);

            resources.ApplyResources(RangeWidthLabel, ThreeLineBreakStyleForm.DecodeString(3, 1420115304, 0));
            controls.Ⴄ.SetColumnSpan(RangeWidthLabel, 2);
            RangeWidthLabel.Name = ThreeLineBreakStyleForm.DecodeString(0, 1420115307, 6);

            resources.ApplyResources(controls.Ⴀ, TpoStylePage.LookupString(2, 1539760352, 4, 12L));
            controls.Ⴄ.SetColumnSpan(controls.Ⴀ, 2);
            controls.Ⴀ.Name = TpoStylePage.LookupString(1, 1539760355, 10, 13L);

            upColorPicker.AccessibleRole = AccessibleRole.PushButton;
            upColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(upColorPicker, ChartTextStyle.DecodeString('\u000B', 3, 226595089));
            upColorPicker.Image = (Image)resources.GetObject(ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312423, null, 4, typeof(miraFen.Resources.beeAnalyzerDialogManager)));
            upColorPicker.Name = ChartTextStyle.DecodeString('Ò', 2, 226595088);
            upColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            upColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            RangeColorPicker.AccessibleRole = AccessibleRole.PushButton;
            RangeColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(RangeColorPicker, TpoStylePage.LookupString(8, 1539760298, 16, 11L));
            RangeColorPicker.Image = (Image)resources.GetObject(miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569432, 7, 15L));
            RangeColorPicker.Name = TpoStylePage.LookupString(6, 1539760292, 14, 13L);
            RangeColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            RangeColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            shadowColorPicker.AccessibleRole = AccessibleRole.PushButton;
            shadowColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(shadowColorPicker, miraFen.Resources.FrmColoredAreas.Ⴃ(14362518, null, 9, 3));
            shadowColorPicker.Image = (Image)resources.GetObject(ResourceStrings.ႳႭ(3, 2043297770, null, 2L));
            shadowColorPicker.Name = miraFen.Resources.FrmColoredAreas.Ⴃ(14362519, null, 2, 2);
            shadowColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            shadowColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            controls.ey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(controls.ey, miraFen.Resources.FrmColoredAreas.Ⴃ(14362538, null, 5, 0));
            controls.ey.Name = miraFen.Resources.FrmColoredAreas.Ⴃ(14362530, null, 5, 8);
            controls.ey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            RangeBorderColorPicker.AccessibleRole = AccessibleRole.PushButton;
            RangeBorderColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(RangeBorderColorPicker, miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569389, 3, 3L));
            RangeBorderColorPicker.Image = (Image)resources.GetObject(ResourceStrings.ႳႭ(5, 2043297779, null, 3L));
            RangeBorderColorPicker.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569382, 8, 12L);
            RangeBorderColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            RangeBorderColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            controls.ႣႭ.AccessibleRole = AccessibleRole.PushButton;
            controls.ႣႭ.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.ႣႭ, TpoStylePage.LookupString(8, 1539760369, 7, 8L));
            controls.ႣႭ.Image = (Image)resources.GetObject(miraFen.Resources.FrmColoredAreas.Ⴃ(14362596, null, 1, 0));
            controls.ႣႭ.Name = TpoStylePage.LookupString(1, 1539760376, 7, 1L);
            controls.ႣႭ.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.ႣႭ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this, ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312390, null, 7, typeof(ExpertAdvisorPanel.NotificationCloser)));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(controls.Ⴃ);
            base.Name = miraFen.Resources.FrmColoredAreas.Ⴃ(14362606, null, 12, 7);
            controls.Ⴃ.ResumeLayout(false);
            controls.Ⴄ.ResumeLayout(false);
            controls.Ⴄ.PerformLayout();
            ((ISupportInitialize)controls.Ⴓ).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Assigns drawSide to the DrawSide property of a RealTimeVolumeParameters object.
        /// </summary>
        internal static void ApplyDrawSide<T0>(T0 parameters, RealTimeVolumeParameters.DrawSideEnum drawSide, char a, char b) where T0 : RealTimeVolumeParameters
        {
            parameters.DrawSide = drawSide;
        }

        /// <summary>
        /// Assigns drawSide to the DrawSide property of a VolumeByPriceParameters object.
        /// </summary>
        internal static void ApplyVolumeByPriceDrawSide<T0>(T0 parameters, VolumeByPriceParameters.DrawSideEnum drawSide, int a, int b) where T0 : VolumeByPriceParameters
        {
            parameters.DrawSide = drawSide;
        }

        /// <summary>
        /// Returns PointsBoxSize from a KagiParameters object.
        /// </summary>
        internal static double GetKagiBoxSize<T0>(T0 parameters, char a, int b) where T0 : KagiParameters
        {
            return parameters.PointsBoxSize;
        }

        /// <summary>
        /// Returns PointsBoxSize from a RenkoParameters object.
        /// </summary>
        internal static double GetRenkoBoxSize<T0>(T0 parameters, short a, int b) where T0 : RenkoParameters
        {
            return parameters.PointsBoxSize;
        }

        /// <summary>
        /// Assigns show to ShowSupportResistanceZones on a CandlesImbalanceParameters object.
        /// </summary>
        internal static void SetShowSupportResistanceZones<T0>(T0 parameters, bool show, char a, short b) where T0 : CandlesImbalanceParameters
        {
            parameters.ShowSupportResistanceZones = show;
        }

        /// <summary>
        /// Returns the RequestSide of a DataFeed.RealMarketOrder.
        /// </summary>
        internal static DataFeed.Side GetRealMarketOrderSide<T0>(T0 marketOrder, char a, char b) where T0 : DataFeed.RealMarketOrder
        {
            return marketOrder.RequestSide;
        }

        /// <summary>
        /// Returns the Value of a SuperGrid cell.
        /// </summary>
        internal static object GetGridCellValue<T0>(T0 gridCell, short a, char b) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return gridCell.Value;
        }

        /// <summary>
        /// Returns the Script3_ExitShort text of a StrategyScript.
        /// </summary>
        internal static string GetStrategyExitShort<T0>(T0 script, char a, char b) where T0 : beeScripts.StrategyScript
        {
            return script.Script3_ExitShort;
        }

        /// <summary>
        /// Takes time by ref but does not change it: DateTime is immutable, so the shifted value is
        /// only the return value.
        /// </summary>
        internal static DateTime AddSecondsTo(ref DateTime time, double seconds, int a, int b)
        {
            return time.AddSeconds(seconds);
        }

        /// <summary>
        /// Assigns the given alignment to TextLineAlignment on an ElementStyle.
        /// </summary>
        internal static void SetTextLineAlignment<T0>(T0 elementStyle, DevComponents.DotNetBar.eStyleTextAlignment alignment, short a, char b) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            elementStyle.TextLineAlignment = alignment;
        }

        /// <summary>
        /// Returns calneVo.UserInfo.Admin.
        /// </summary>
        internal static bool IsAdminUser(int a, char b)
        {
            return calneVo.UserInfo.Admin;
        }

        /// <summary>
        /// Casts format to string and passes it with three arguments to the logger's DebugFormat.
        /// The cast throws InvalidCastException if T2 is a class other than string.
        /// </summary>
        internal static void LogDebugMessage<T0, T1, T2, T3, T4>(T1 logger, T2 format, T0 arg0, T4 arg1, T3 arg2, int a, int b) where T1 : zalneBex.Logger where T2 : class
        {
            logger.DebugFormat((string)(object)format, (object)arg0, (object)arg1, (object)arg2);
        }

        /// <summary>
        /// Returns the Layout of a gauge tick mark.
        /// </summary>
        internal static DevComponents.Instrumentation.TickMarkLayout GetTickMarkLayout<T0>(T0 tickMark, short a, int b) where T0 : DevComponents.Instrumentation.GaugeTickMarkBase
        {
            return tickMark.Layout;
        }

        /// <summary>
        /// Returns the FillColor of a gauge pointer.
        /// </summary>
        internal static DevComponents.Instrumentation.GradientFillColor GetGradientFillColor<T0>(T0 pointer, short a, short b) where T0 : DevComponents.Instrumentation.GaugePointer
        {
            return pointer.FillColor;
        }

        /// <summary>
        /// Groups a parameter list, a trailing mode, a label and a Changed handler. Changed is a
        /// plain delegate field rather than an event, so any code holding the object can replace or
        /// invoke it.
        /// </summary>
        internal sealed class ScriptSettings
        {
            internal List<beeScripts.Param> Params;
            internal calneVo.BacktestTrailingMode TrailingMode;
            internal string Label;
            internal EventHandler<EventArgs> Changed;

            internal ScriptSettings()
            {
            }
        }
    }
}
