// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
    /// <summary>
    /// Editor panel for OHLC bar style settings. SetStyleParameters keeps the passed OHLCParameters
    /// object in formControls and fills the controls from it. GetStyleParameters writes the control
    /// values back into that same object and returns it, so the caller's instance is changed in
    /// place.
    /// </summary>
    internal sealed class OhlcStyleEditor : PriceStyleEditor
    {
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label lastPriceColorLabel;
        private CheckBoxX showLastPriceCheckBox;
        private ComboBoxEx lineStyleComboBox;
        private Label upColorLabel;
        private Label downColorLabel;
        /// <summary>
        /// Holds the parameter object being edited and several of the controls; ReadParameters
        /// returns null until SetStyleParameters has stored a parameter object here.
        /// </summary>
        private IndexRangeEventArgs.FormControls formControls;

        /// <summary>
        /// InitializeComponent must run first, because the rest of the constructor fills and
        /// rewires controls it creates.
        /// </summary>
        public OhlcStyleEditor(SymbolSelection symbol) : base(symbol)
        {
            InitializeComponent();
            SetPriceStyle(PriceStyleEnum.psOHLCBars);
            lineStyleComboBox.Items.Clear();
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                // Each item's value is the D2DDashStyle cast to int, which ReadParameters and
                // LineStyleComboBox_DrawItem cast back to the enum.
                StrategySettingsControl.CreateComboItem(lineStyleComboBox, item.Key, (int)item.Value, 'Ŝ', 260);
            }
            OptimizationProgressPanel.ApplyComboItem(lineStyleComboBox, 2, 408, 400);
            showLastPriceCheckBox.CheckedChanged += ShowLastPriceCheckBox_CheckedChanged;
            // This replaces the OwnerDrawFixed mode set in InitializeComponent; with owner
            // drawing, the items are painted only by LineStyleComboBox_DrawItem.
            lineStyleComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            lineStyleComboBox.DrawItem += LineStyleComboBox_DrawItem;
        }

        /// <summary>
        /// Returns null when no OHLC parameters have been set yet.
        /// </summary>
        public override PriceStyleParameters GetStyleParameters()
        {
            return ReadParameters();
        }

        /// <summary>
        /// Null or non-OHLC input is ignored and the previously stored object stays in place. The
        /// object is stored before the controls are filled, so a later GetStyleParameters writes
        /// into this instance.
        /// </summary>
        public override void SetStyleParameters(PriceStyleParameters parameters)
        {
            OHLCParameters ohlcParameters = parameters as OHLCParameters;
            if (ohlcParameters == null)
            {
                return;
            }
            formControls.Parameters = ohlcParameters;
            ApplyParameters(ohlcParameters);
        }

        /// <summary>
        /// Fills the controls but does not store the object, so ReadParameters still writes into
        /// whatever SetStyleParameters stored last.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters parameters)
        {
            OHLCParameters ohlcParameters = parameters as OHLCParameters;
            if (ohlcParameters == null)
            {
                return;
            }
            LowColorPicker.SelectedColor = TpoPriceStyleEditor.GetOhlcColor(ohlcParameters, 637, 544).ToGDIColor();
            formControls.ColorButton.SelectedColor = VolumeOverlaySettingsForm2.GetDownColor(ohlcParameters, 37, '8').ToGDIColor();
            showLastPriceCheckBox.Checked = PointAndFigureSettingsPanel.GetDrawLastPriceLine(ohlcParameters, 609, 626);
            HighColorPicker.SelectedColor = TpoPriceStyleEditor.GetOhlcColor(ohlcParameters, 909, 979).ToGDIColor();
            // The width is rounded and then raised to at least 1, matching MaxInput.MinValue. For
            // example, 0.4 rounds to 0 and becomes 1, and 2.5 rounds to 2 under Math.Round's
            // default to-even rule.
            formControls.MaxInput.Value = Math.Max((int)Math.Round((double)ohlcParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(lineStyleComboBox, (int)ohlcParameters.LastPriceLineStyle);
            // Calls the handler directly so the enabled state of the last-price controls follows
            // the loaded checkbox value without relying on CheckedChanged firing.
            ShowLastPriceCheckBox_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies every control value into the stored object and returns that same instance. The
        /// width is taken from the integer input as a float, and the line style is read back from
        /// the combo item value.
        /// </summary>
        private OHLCParameters ReadParameters()
        {
            if (formControls.Parameters == null)
            {
                return null;
            }
            StrategySettingsDialog.SetUpColor(formControls.Parameters, D2DColor.FromGDIColor(LowColorPicker.SelectedColor), 565, 'Ȅ');
            miraFen.Resources.DataManager.ApplyDownColor(formControls.Parameters, D2DColor.FromGDIColor(formControls.ColorButton.SelectedColor), 'ɧ', 595);
            FootprintSettingsPanel.SetDrawLastPriceLine(formControls.Parameters, showLastPriceCheckBox.Checked, 322, 355);
            formControls.Parameters.LastPriceLineColor = D2DColor.FromGDIColor(HighColorPicker.SelectedColor);
            formControls.Parameters.LastPriceLineWidth = (float)formControls.MaxInput.Value;
            formControls.Parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(lineStyleComboBox, 2);
            return formControls.Parameters;
        }

        /// <summary>
        /// The last-price color picker, the width input, the style combo and their three labels are
        /// enabled only while the checkbox is checked.
        /// </summary>
        private void ShowLastPriceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OptimizationDialog.SetEnabledAndTabStop(lastPriceColorLabel, showLastPriceCheckBox.Checked, 133, '\u0084');
            OptimizationDialog.SetEnabledAndTabStop(formControls.ValueLabel, showLastPriceCheckBox.Checked, 616, 'ɩ');
            OptimizationDialog.SetEnabledAndTabStop(formControls.StatusLabel, showLastPriceCheckBox.Checked, 743, '˦');
            HighColorPicker.Enabled = showLastPriceCheckBox.Checked;
            formControls.MaxInput.Enabled = showLastPriceCheckBox.Checked;
            lineStyleComboBox.Enabled = showLastPriceCheckBox.Checked;
        }

        /// <summary>
        /// Paints each combo item as a preview of its dash pattern: a background fill, then a
        /// 2-pixel-high line inset 5 pixels from each side. Colors and brushes are rebuilt on every
        /// call. Any exception is swallowed, and the finally block disposes whichever brushes were
        /// created.
        /// </summary>
        private void LineStyleComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            SolidBrush backBrush = null;
            SolidBrush lineBrush = null;
            SolidBrush selectedBackBrush = null;
            SolidBrush selectedLineBrush = null;
            try
            {
                ComboBoxEx comboBox = sender as ComboBoxEx;
                // WinForms passes index -1 when there is no item to draw, so nothing is painted in
                // that case.
                if (comboBox == null || e.Index < 0)
                {
                    return;
                }
                beeUI.ComboItem item = comboBox.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }
                D2DDashStyle dashStyle = (D2DDashStyle)item.Value;

                MetroColorGeneratorParameters colorParameters = SelectChartGroupForm.GetMetroColorParameters(443, 436);
                Color backColor = miraFen.Resources.frmSelectChartGroup.GetCanvasColor(ref colorParameters, 109, 77);
                Color lineColor = ChartSettingsPanel2.GetInverseColor(backColor, 829, '̮');
                colorParameters = SelectChartGroupForm.GetMetroColorParameters(44, 35);
                Color selectedBackColor = BacktestController.GenerateMetroColor(ref colorParameters, 391, 402);
                Color selectedLineColor = ChartSettingsPanel2.GetInverseColor(selectedBackColor, 216, 'Ë');

                backBrush = new SolidBrush(backColor);
                lineBrush = new SolidBrush(lineColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedLineBrush = new SolidBrush(selectedLineColor);

                // Selected items use the second color pair, so the line stays the inverse of
                // whichever background is filled.
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);
                Brush brush = selected ? selectedLineBrush : lineBrush;

                // Example: with a width of 100, drawing starts 5 pixels in and covers 90 pixels. y
                // sits one pixel above the middle, so the 2-pixel line straddles the centre.
                int x = e.Bounds.Left + 5;
                int y = e.Bounds.Top + e.Bounds.Height / 2 - 1;
                int length = e.Bounds.Width - 10;
                bool drawSegment = true;

                // Styles without a case here get only the background fill.
                switch (dashStyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(brush, new Rectangle(x, y, length, 2));
                        break;
                    // Alternates 8-pixel dashes with 4-pixel gaps while at least 4 pixels remain.
                    // With length 90, seven dash-gap pairs leave 6 pixels, so an eighth full dash
                    // is drawn and the loop ends at -2.
                    case D2DDashStyle.Dash:
                        while (length >= 4)
                        {
                            if (drawSegment)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                length -= 8;
                            }
                            else
                            {
                                x += 4;
                                length -= 4;
                            }
                            drawSegment = !drawSegment;
                        }
                        break;
                    // Each 6-pixel cell holds one 2-by-2 dot, 4 pixels into the cell.
                    case D2DDashStyle.Dot:
                        while (length >= 6)
                        {
                            e.Graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            length -= 6;
                        }
                        break;
                    // Alternates an 8-pixel dash with a 10-pixel cell that has one dot 4 pixels
                    // in. The loop continues while at least 8 pixels remain.
                    case D2DDashStyle.DashDot:
                        while (length >= 8)
                        {
                            if (drawSegment)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                length -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                length -= 10;
                            }
                            drawSegment = !drawSegment;
                        }
                        break;
                    // The do-while draws at least one dash even when the item is narrower than 8
                    // pixels. Each gap cell is 16 pixels, with dots at offsets 4 and 10.
                    case D2DDashStyle.DashDotDot:
                        do
                        {
                            if (drawSegment)
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                length -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(brush, new Rectangle(x + 10, y, 2, 2));
                                x += 16;
                                length -= 16;
                            }
                            drawSegment = !drawSegment;
                        }
                        while (length >= 8);
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                // A brush can still be null here if drawing returned early or failed before that
                // brush was created.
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
        /// The components container is disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && formControls.Components != null)
            {
                formControls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private ColorPickerButton HighColorPicker;
        /// <summary>
        /// HighColorPicker maps directly to LastPriceLineColor and is enabled only with the
        /// checkbox. LowColorPicker is read and written only through the helper calls in
        /// ApplyParameters and ReadParameters.
        /// </summary>
        private ColorPickerButton LowColorPicker;

        /// <summary>
        /// Creates the controls and suspends layout while they are configured. They are placed in a
        /// grid with labels in column 1 and editors in column 3, each spanning two columns where
        /// set. Rows 0 and 1 hold the two colors, and rows 3 to 6 hold the last-price options.
        /// Layout is resumed at the end, once everything is added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OhlcStyleEditor));
            formControls.Panel = new PanelEx();
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            formControls.TitleLabel = new Label();
            lastPriceColorLabel = new Label();
            formControls.ValueLabel = new Label();
            formControls.StatusLabel = new Label();
            showLastPriceCheckBox = new CheckBoxX();
            HighColorPicker = new ColorPickerButton();
            formControls.MaxInput = new IntegerInput();
            lineStyleComboBox = new ComboBoxEx();
            upColorLabel = new Label();
            downColorLabel = new Label();
            LowColorPicker = new ColorPickerButton();
            formControls.ColorButton = new ColorPickerButton();
            formControls.Panel.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)formControls.MaxInput).BeginInit();
            SuspendLayout();

            formControls.Panel.CanvasColor = Color.Empty;
            formControls.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            formControls.Panel.Controls.Add(tableLayoutPanel);
            formControls.Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(formControls.Panel, ChartStyleOptions.DecodeString(1035087269, 6, 'ú'));
            formControls.Panel.Name = ChartStyleOptions.DecodeString(1035087267, 0, '\u0014');
            formControls.Panel.Style.Alignment = StringAlignment.Center;
            formControls.Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            formControls.Panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            formControls.Panel.Style.Border = eBorderType.SingleLine;
            formControls.Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            formControls.Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            formControls.Panel.Style.GradientAngle = 90;

            resources.ApplyResources(tableLayoutPanel, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091670, '\u0010'));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-4, rows 0-6)
            tableLayoutPanel.ColumnCount = 5;
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.Controls.Add(formControls.TitleLabel, 1, 3);
            tableLayoutPanel.Controls.Add(lastPriceColorLabel, 1, 4);
            tableLayoutPanel.Controls.Add(formControls.ValueLabel, 1, 5);
            tableLayoutPanel.Controls.Add(formControls.StatusLabel, 1, 6);
            tableLayoutPanel.Controls.Add(showLastPriceCheckBox, 3, 3);
            tableLayoutPanel.Controls.Add(HighColorPicker, 3, 4);
            tableLayoutPanel.Controls.Add(formControls.MaxInput, 3, 5);
            tableLayoutPanel.Controls.Add(lineStyleComboBox, 3, 6);
            tableLayoutPanel.Controls.Add(upColorLabel, 1, 0);
            tableLayoutPanel.Controls.Add(downColorLabel, 1, 1);
            tableLayoutPanel.Controls.Add(LowColorPicker, 3, 0);
            tableLayoutPanel.Controls.Add(formControls.ColorButton, 3, 1);
            tableLayoutPanel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(8, 132091672, '0');

            resources.ApplyResources(formControls.TitleLabel, ValueEventArgs.DecodeString(1, 1311280808, null, 6));
            tableLayoutPanel.SetColumnSpan(formControls.TitleLabel, 2);
            formControls.TitleLabel.Name = ValueEventArgs.DecodeString(4, 1311280813, null, 24);

            resources.ApplyResources(lastPriceColorLabel, miraFen.Resources.frmOptimizeParameter.DecodeString(19, 403852721, 7));
            tableLayoutPanel.SetColumnSpan(lastPriceColorLabel, 2);
            lastPriceColorLabel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852727, 1);

            resources.ApplyResources(formControls.ValueLabel, miraFen.Resources.chartSignal.DecodeString('«', 6L, 1604655747, 2));
            tableLayoutPanel.SetColumnSpan(formControls.ValueLabel, 2);
            formControls.ValueLabel.Name = miraFen.Resources.chartSignal.DecodeString('Õ', 0L, 1604655747, 2);

            resources.ApplyResources(formControls.StatusLabel, StrategySettingsDialog.DecodeString(null, 223099303, 3));
            tableLayoutPanel.SetColumnSpan(formControls.StatusLabel, 2);
            formControls.StatusLabel.Name = StrategySettingsDialog.DecodeString(null, 223099297, 5);

            showLastPriceCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(showLastPriceCheckBox, ValueEventArgs.DecodeString(1, 1311280878, null, 6));
            showLastPriceCheckBox.Name = ValueEventArgs.DecodeString(8, 1311280871, null, 12);
            showLastPriceCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;

            HighColorPicker.AccessibleRole = AccessibleRole.PushButton;
            HighColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(HighColorPicker, AreaStyleEditor.DecodeString(608904283, 1, '~'));
            HighColorPicker.Image = (Image)resources.GetObject(OptimizeParameterForm.DecodeText(0, 733481443, typeof(SelectChartGroupForm)));
            HighColorPicker.Name = AreaStyleEditor.DecodeString(608904282, 0, '{');
            HighColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            HighColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;

            formControls.MaxInput.AllowEmptyState = false;
            formControls.MaxInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904258, 1, '±');
            formControls.MaxInput.BackgroundStyle.CornerType = eCornerType.Square;
            formControls.MaxInput.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(formControls.MaxInput, 2);
            resources.ApplyResources(formControls.MaxInput, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091762, 'g'));
            formControls.MaxInput.MinValue = 1;
            formControls.MaxInput.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(8, 132091774, '\u0003');
            formControls.MaxInput.ShowUpDown = true;
            formControls.MaxInput.Value = 1;

            tableLayoutPanel.SetColumnSpan(lineStyleComboBox, 2);
            lineStyleComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852729, 3);
            resources.ApplyResources(lineStyleComboBox, miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091764, 'ô'));
            lineStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            lineStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            lineStyleComboBox.FormattingEnabled = true;
            lineStyleComboBox.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091762, '°');
            lineStyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(upColorLabel, StrategySettingsDialog.DecodeString(null, 223099290, 5));
            tableLayoutPanel.SetColumnSpan(upColorLabel, 2);
            upColorLabel.Name = StrategySettingsDialog.DecodeString(null, 223099295, 0);

            resources.ApplyResources(downColorLabel, StrategySettingsDialog.DecodeString(null, 223099354, 0));
            tableLayoutPanel.SetColumnSpan(downColorLabel, 2);
            downColorLabel.Name = StrategySettingsDialog.DecodeString(null, 223099359, 5);

            LowColorPicker.AccessibleRole = AccessibleRole.PushButton;
            LowColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(LowColorPicker, miraFen.Resources.frmOptimizeParameter.DecodeString(27, 403852763, 4));
            LowColorPicker.Image = (Image)resources.GetObject(miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175723, typeof(OptimizationForm)));
            LowColorPicker.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(20, 403852765, 2);
            LowColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            LowColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;

            formControls.ColorButton.AccessibleRole = AccessibleRole.PushButton;
            formControls.ColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(formControls.ColorButton, OptimizeParameterForm.DecodeText(5, 733481449, typeof(AlertsPanel.SignalRunner)));
            formControls.ColorButton.Image = (Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340935439, '\u0081', 7));
            formControls.ColorButton.Name = OptimizeParameterForm.DecodeText(1, 733481453, typeof(ExpertManagerControl.ExpertLoader));
            formControls.ColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            formControls.ColorButton.Style = eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175788, typeof(ChartSettingsControl)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(formControls.Panel);
            Name = VolumeOverlayPanel.DecodeString(1340935444, 'þ', 1);
            formControls.Panel.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)formControls.MaxInput).EndInit();
            ResumeLayout(false);
        }
    }
}
