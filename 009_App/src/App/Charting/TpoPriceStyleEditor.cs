// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed partial class TpoPriceStyleEditor : PriceStyleEditor
    {
        private beeUI.beeTableLayoutPanel tableLayoutMain;

        private System.Windows.Forms.Label lblPriceMode;

        private System.Windows.Forms.Label lblOptionRow1;

        private System.Windows.Forms.Label lblOptionRow2;

        private System.Windows.Forms.Label lblIBAndORPosition;

        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbPriceMode;

        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbRatioMode;

        private beeUI.beeTableLayoutPanel tableLayoutColors;

        private System.Windows.Forms.Label lblLastPriceLine;

        private DevComponents.DotNetBar.Controls.CheckBoxX chkDrawLastPriceLine;

        /// <summary>
        /// Holds the option controls this editor shares with the chart options panel, plus the
        /// TPOParameters object that BuildTpoParameters writes into. It must be created before
        /// InitializeComponent runs, because InitializeComponent assigns new controls into its
        /// members.
        /// </summary>
        private ChartOptionsPanel.OptionControls controls;

        public TpoPriceStyleEditor(DataFeed.SymbolSelection symbolSelection) : base(symbolSelection)
        {
            controls = new ChartOptionsPanel.OptionControls();
            InitializeComponent();

            cmbPriceMode.Items.Clear();
            // The price mode combo gets two items with values 0 and 1. ApplyParameters selects
            // index 1 when the flag it reads is set, and BuildTpoParameters writes that flag back
            // as "value is not 0".
            StrategySettingsControl.CreateComboItem(cmbPriceMode, miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedTooltip(), 0, '͕', 781);
            StrategySettingsControl.CreateComboItem(cmbPriceMode, miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedPrompt(), 1, 'ï', 183);
            cmbPriceMode.SelectedIndex = 0;

            cmbRatioMode.Items.Clear();
            StrategySettingsControl.CreateComboItem(cmbRatioMode, miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedText(), 0, 'ξ', 998);
            StrategySettingsControl.CreateComboItem(cmbRatioMode, miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedMessage(), 1, '½', 229);
            cmbRatioMode.SelectedIndex = 0;
            // Until parameters arrive, the input's lower bound is double.Epsilon. ApplyParameters
            // raises it to the parameters' step when that step is positive.
            PointAndFigureSettingsPanel.SetInputRange(LineWidthInput, double.Epsilon, 877, 789);

            controls.primaryComboBox.Items.Clear();
            // The items come back sorted by their display text, so the combo lists them
            // alphabetically rather than in enum order. Index 0 is only a starting choice, because
            // ApplyParameters later selects by value.
            SortedDictionary<string, int> clsComboBox = RaceAndOrPositionLookup.GetItems();
            if (clsComboBox != null)
            {
                foreach (KeyValuePair<string, int> clsComboValue in clsComboBox)
                    StrategySettingsControl.CreateComboItem(controls.primaryComboBox, clsComboValue.Key, clsComboValue.Value, 'Ņ', 285);

                if (controls.primaryComboBox.Items.Count > 0)
                    controls.primaryComboBox.SelectedIndex = 0;
            }

            controls.secondaryComboBox.Items.Clear();
            SortedDictionary<string, int> clsComboBox2 = VolumePositionLookup.GetItems();
            if (clsComboBox2 != null)
            {
                foreach (KeyValuePair<string, int> clsComboValue2 in clsComboBox2)
                    StrategySettingsControl.CreateComboItem(controls.secondaryComboBox, clsComboValue2.Key, clsComboValue2.Value, 'Ϻ', 930);

                if (controls.secondaryComboBox.Items.Count > 0)
                    controls.secondaryComboBox.SelectedIndex = 0;
            }

            TrendComboBox.Items.Clear();
            // Each item's value is the dash style cast to int. cmbLineStyle_DrawItem casts it back
            // to choose a pattern, and BuildTpoParameters casts it back to store the style.
            foreach (KeyValuePair<string, D2DDashStyle> c in D2DDashStyleExtensions.GetAvailableItems(false))
                StrategySettingsControl.CreateComboItem(TrendComboBox, c.Key, (int)c.Value, '̨', 880);

            OptimizationProgressPanel.ApplyComboItem(TrendComboBox, 2, 377, 369);

            miraFen.Resources.ctlOptimizationEstimate.AddSelectedIndexChangedHandler(cmbRatioMode, new EventHandler(cmbRatioMode_SelectedIndexChanged), 59, 100);

            // Each check box enables the colour picker that sits to its right in the colour table,
            // so that a colour can only be edited while its element is switched on.
            ShowVolumeCheck.CheckedChanged += new EventHandler(chkShowVolume_CheckedChanged);
            controls.showLegendCheckBox.CheckedChanged += new EventHandler(chkShowLegend_CheckedChanged);
            ShowFillCheck.CheckedChanged += new EventHandler(chkShowFill_CheckedChanged);
            ShowWickCheck.CheckedChanged += new EventHandler(chkShowWick_CheckedChanged);
            controls.enableCheckBox.CheckedChanged += new EventHandler(chkEnable_CheckedChanged);
            ShowBorderCheck.CheckedChanged += new EventHandler(chkShowBorder_CheckedChanged);
            chkDrawLastPriceLine.CheckedChanged += new EventHandler(chkDrawLastPriceLine_CheckedChanged);

            // This runs after InitializeComponent and replaces the OwnerDrawFixed mode set there.
            // In an owner-drawn mode the combo raises DrawItem, which the next line handles to
            // paint each dash pattern.
            TrendComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            TrendComboBox.DrawItem += new DrawItemEventHandler(cmbLineStyle_DrawItem);
            // This index exists only because InitializeComponent added row styles for rows 0 to
            // 12.
            tableLayoutMain.RowStyles[12].Height = 0f;
        }

        /// <summary>
        /// This returns null until SetStyleParameters has received a TPOParameters object, since
        /// BuildTpoParameters has nothing to write into before then.
        /// </summary>
        public override StockChartDX.PriceStyleParameters GetStyleParameters()
        {
            return BuildTpoParameters();
        }

        /// <summary>
        /// Any argument that is not TPOParameters, including null, is ignored and the earlier state
        /// is kept. Because TPOParameters is a class, the stored reference means later
        /// BuildTpoParameters calls change the caller's own object.
        /// </summary>
        public override void SetStyleParameters(StockChartDX.PriceStyleParameters parameters)
        {
            StockChartDX.TPOParameters clsSettings = parameters as StockChartDX.TPOParameters;
            if (clsSettings == null)
                return;

            controls.parameters = clsSettings;
            this.ApplyParameters(clsSettings);
        }

        /// <summary>
        /// This only loads the controls and does not store the object. If it is called with a
        /// different instance, the controls show that instance, but BuildTpoParameters still writes
        /// into the one SetStyleParameters stored.
        /// </summary>
        public override void ApplyParameters(StockChartDX.PriceStyleParameters parameters)
        {
            StockChartDX.TPOParameters clsParameters = parameters as StockChartDX.TPOParameters;
            if (!(clsParameters is StockChartDX.TPOParameters))
                return;

            cmbPriceMode.SelectedIndex = miraFen.Resources.DataManager.ReadTpoFlag(clsParameters, 723, 645) ? 1 : 0;
            // This mapping is inverted: a set flag selects index 0. BuildTpoParameters writes the
            // flag as "index is 0", so a load followed by a save returns the same value.
            cmbRatioMode.SelectedIndex = !miraFen.Resources.Common.GetTpoFlag(clsParameters, '\u0095', 231) ? 1 : 0;
            // The handler is called directly so the input's enabled state matches the mode even
            // when SelectedIndex did not change. Setting an unchanged SelectedIndex raises no
            // change event.
            cmbRatioMode_SelectedIndexChanged(this, EventArgs.Empty);

            // LineWidthInput holds the minimum price step from the parameters, not a line width.
            IntrabarsVolumeEditor.SetDoubleInputValue(LineWidthInput, DoubleInputPanel.GetMinPriceStep(clsParameters, 'ɠ', 579), 'ʜ', 'ʆ');
            // Only a positive step narrows the display format and the range. With a zero or
            // negative step, the epsilon lower bound set in the constructor stays in place.
            if (DoubleInputPanel.GetMinPriceStep(clsParameters, 'Ȇ', 549) > double.Epsilon)
            {
                // The lower bound is the step itself. For example, a step of 0.25 gives a minimum
                // of 0.25.
                double increment = DoubleInputPanel.GetMinPriceStep(clsParameters, 'p', 83);
                // The step's decimal digit count sets the display precision. For example, a step
                // of 0.25 gives 2 digits, so two '0' characters are appended to the format prefix;
                // a step of 1 gives 0 digits and selects the other format.
                int digits = RenkoStyleEditor.CountDecimalDigits(DoubleInputPanel.GetMinPriceStep(clsParameters, '³', 144), 364, 'Ľ');

                OptimizeParameterForm2.SetDisplayFormat(LineWidthInput, digits > 0
                    ? DoubleInputPanel.ConcatStrings(OptimizeParameterForm.DecodeText(7, 733481407, typeof(miraFen.ctlChart.OrderHolder)), new string('0', digits), 't', 1)
                    : OptimizeParameterForm.DecodeText(7, 733481395, typeof(StrategyRunner.PendingOrder)), 91, 92);
                PointAndFigureSettingsPanel.SetInputRange(LineWidthInput, increment, 787, 874);
            }

            VolumeOverlayPanel.SetCheckedState(controls.gridCheckBox, LineOnCloseSettingsForm.GetSplitLetters(clsParameters, '̷', 783), 1004, 903);
            VolumeOverlayPanel.SetCheckedState(ShowFillCheck, ChartSettingsControl2.ReadTpoFlag(clsParameters, 'Ü', 198), 681, 706);
            VolumeOverlayPanel.SetCheckedState(controls.enableCheckBox, miraFen.Resources.Common.GetTpoFlag(clsParameters, 'ɜ', 559), 722, 697);
            VolumeOverlayPanel.SetCheckedState(ShowWickCheck, VolumeOverlaySettingsForm2.GetTpoFlag(clsParameters, 113, 50), 57, 82);
            VolumeOverlayPanel.SetCheckedState(ShowBorderCheck, miraFen.Resources.DataManager.ReadTpoFlag(clsParameters, 741, 690), 702, 725);
            VolumeOverlayPanel.SetCheckedState(ShowVolumeCheck, miraFen.Resources.DataManager.ReadTpoFlag(clsParameters, 216, 128), 222, 181);
            VolumeOverlayPanel.SetCheckedState(controls.showLegendCheckBox, VolumeOverlaySettingsForm2.GetTpoFlag(clsParameters, 56, 124), 474, 433);

            // These handlers are called by hand so that every picker's enabled state follows the
            // freshly loaded check boxes, whether or not the setters above raised CheckedChanged.
            chkShowFill_CheckedChanged(this, EventArgs.Empty);
            chkEnable_CheckedChanged(this, EventArgs.Empty);
            chkShowWick_CheckedChanged(this, EventArgs.Empty);
            chkShowBorder_CheckedChanged(this, EventArgs.Empty);
            chkShowVolume_CheckedChanged(this, EventArgs.Empty);
            chkShowLegend_CheckedChanged(this, EventArgs.Empty);

            TradeState.ApplySelectedColor(FillColorPicker, BacktestController2.GetPocColor(clsParameters, 830, '͗'), 970, 925);
            TradeState.ApplySelectedColor(WickColorPicker, ChartSettingsPanel2.GetPocVolumeLineColor(clsParameters, 395, 'Ǚ'), 880, 807);
            controls.lineColorButton.SelectedColor = clsParameters.ValueAreaColor;
            controls.fillColorButton.SelectedColor = clsParameters.ValueAreaVolumeColor;
            controls.borderColorButton.SelectedColor = clsParameters.InitialBalanceColor;
            VolumeColorPicker.SelectedColor = clsParameters.OpenRangeColor;
            controls.gridColorButton.SelectedColor = clsParameters.OpenLetterColor;
            UpColorPicker.SelectedColor = clsParameters.ClosePriceColor;

            chkDrawLastPriceLine.Checked = clsParameters.DrawLastPriceLine;
            DownColorPicker.SelectedColor = clsParameters.LastPriceLineColor; // TPOParameters holds this colour as a Color
            // The float width is rounded and kept at 1 or more, matching the input's MinValue of
            // 1. For example, 2.6 becomes 3, and 0.4 rounds to 0 and is raised to 1.
            controls.periodInput.Value = Math.Max((int)Math.Round((double)clsParameters.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(TrendComboBox, (int)clsParameters.LastPriceLineStyle);
            ShowTrendCheck.Checked = clsParameters.LastPriceLineFullWidth;
            // Enables or disables the last price line's colour, style, width and full-width
            // controls to match the check box just loaded.
            chkDrawLastPriceLine_CheckedChanged(this, EventArgs.Empty);

            // SetComboItem selects by item value. This works because the position items were
            // created with each enum member's int value in the constructor.
            beeUI.ComboItem.SetComboItem(controls.primaryComboBox, (int)clsParameters.IBAndORPosition);
            beeUI.ComboItem.SetComboItem(controls.secondaryComboBox, (int)clsParameters.VolumePosition);
            EnableOverlayCheck.Checked = clsParameters.InfoPanel;
        }

        /// <summary>
        /// Copies every control's state into the stored parameters and returns that same object. It
        /// returns null when SetStyleParameters has not yet stored TPOParameters.
        /// </summary>
        internal StockChartDX.TPOParameters BuildTpoParameters()
        {
            if (controls.parameters == null)
                return null;

            int priceMode = miraFen.Resources.frmOptimizeParameter.ReadComboValue(cmbPriceMode, 0, 110, 104);
            miraFen.Resources.chartBacktest.ApplyTpoParameters(controls.parameters, priceMode != 0, 'Ʈ', 'Ƈ');

            int ratioMode = miraFen.Resources.frmOptimizeParameter.ReadComboValue(cmbRatioMode, 0, 197, 195);
            miraFen.ctlStrategySettingsBrokerCosts.SetTpoDisprinoTec(controls.parameters, ratioMode == 0, '\u0015', 57);

            // The step is written only in the mode where the step input is enabled. In the other
            // mode the stored step keeps its earlier value, and whatever sits in the disabled
            // input is ignored.
            if (ratioMode != 0)
                OptimizationDialog.SetMinPriceStep(controls.parameters, RenkoStyleEditor.ReadDoubleValue(LineWidthInput, 32, 4), 843, 821);

            miraFen.Resources.frmEditData.ApplyTpoOptions(controls.parameters, controls.gridCheckBox.Checked, 'Y', 82);
            FootprintSettingsPanel.ApplyPocParameters(controls.parameters, ShowFillCheck.Checked, 587, 570);
            OrderChartHost.ApplyTpoVisibility(controls.parameters, controls.enableCheckBox.Checked, 286, 'ğ');
            TpoReferenceLinesForm.ApplyTpoFlag(controls.parameters, ShowWickCheck.Checked, 'ʪ', 719);
            miraFen.Resources.chartBacktest.ApplyTpoParameters(controls.parameters, ShowBorderCheck.Checked, 'Ŋ', 'Š');
            OrderChartHost.ApplyTpoVisibility(controls.parameters, ShowVolumeCheck.Checked, 215, 'Õ');
            miraFen.Resources.frmEditData.ApplyTpoOptions(controls.parameters, controls.showLegendCheckBox.Checked, '_', 83);

            ChartSettingsPanel3.SetPocColor(controls.parameters, FillColorPicker.SelectedColor, 886, 'ͤ');
            miraFen.ctlStrategySettingsBrokerCosts.SetTpoColors(controls.parameters, WickColorPicker.SelectedColor, 247, 'Ì');
            ColorSettingsPanel.ApplyTpoColor(controls.parameters, controls.lineColorButton.SelectedColor, 700, 'ˊ');
            miraFen.ctlStrategySettingsBrokerCosts.SetTpoColors(controls.parameters, controls.fillColorButton.SelectedColor, 451, 'ǿ');
            ColorSettingsPanel.ApplyTpoColor(controls.parameters, controls.borderColorButton.SelectedColor, 622, 'ș');
            miraFen.Resources.ctlSidebarBacktest.SetOpenRangeColor(controls.parameters, VolumeColorPicker.SelectedColor, 550, 619);
            controls.parameters.OpenLetterColor = controls.gridColorButton.SelectedColor;
            controls.parameters.ClosePriceColor = UpColorPicker.SelectedColor;

            controls.parameters.DrawLastPriceLine = chkDrawLastPriceLine.Checked;
            controls.parameters.LastPriceLineColor = DownColorPicker.SelectedColor; // held as a Color
            // The integer width is written back as a float. Together with the rounding in
            // ApplyParameters, any fractional width is lost after one load and save.
            controls.parameters.LastPriceLineWidth = (float)controls.periodInput.Value;
            controls.parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(TrendComboBox, 2);
            controls.parameters.LastPriceLineFullWidth = ShowTrendCheck.Checked;
            // The combo values are cast back to the enum types. This relies on the constructor
            // having built the items from these enums' int values.
            controls.parameters.IBAndORPosition = (StockChartDX.TPOParameters.RaceAndORPositionEnum)beeUI.ComboItem.GetComboValue(controls.primaryComboBox, 2);
            controls.parameters.VolumePosition = (StockChartDX.TPOParameters.VolumePositionEnum)beeUI.ComboItem.GetComboValue(controls.secondaryComboBox, 1);
            controls.parameters.InfoPanel = EnableOverlayCheck.Checked;

            return controls.parameters;
        }

        /// <summary>
        /// Both the step input and its label are enabled only when the selected item's value is not
        /// 0.
        /// </summary>
        void cmbRatioMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = miraFen.Resources.frmOptimizeParameter.ReadComboValue(cmbRatioMode, 0, 311, 305);

            OptimizationDialog.SetEnabledAndTabStop(controls.subtitleLabel, idx != 0, 491, 'Ǫ');
            LineWidthInput.Enabled = (idx != 0);
        }

        /// <summary>
        /// Each of these CheckedChanged handlers ties one check box to one colour picker, following
        /// the same pairing as the rows of the colour table.
        /// </summary>
        void chkShowVolume_CheckedChanged(object sender, EventArgs e)
        {
            controls.borderColorButton.Enabled = ShowVolumeCheck.Checked;
        }

        void chkShowLegend_CheckedChanged(object sender, EventArgs e)
        {
            VolumeColorPicker.Enabled = controls.showLegendCheckBox.Checked;
        }

        void chkShowFill_CheckedChanged(object sender, EventArgs e)
        {
            FillColorPicker.Enabled = ShowFillCheck.Checked;
        }

        void chkShowWick_CheckedChanged(object sender, EventArgs e)
        {
            controls.lineColorButton.Enabled = ShowWickCheck.Checked;
        }

        void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            WickColorPicker.Enabled = controls.enableCheckBox.Checked;
        }

        void chkShowBorder_CheckedChanged(object sender, EventArgs e)
        {
            controls.fillColorButton.Enabled = ShowBorderCheck.Checked;
        }

        /// <summary>
        /// The width label and the full-width check box follow the same check box, so the whole
        /// last price line group turns on and off together.
        /// </summary>
        void chkDrawLastPriceLine_CheckedChanged(object sender, EventArgs e)
        {
            OptimizationDialog.SetEnabledAndTabStop(DownColorPicker, chkDrawLastPriceLine.Checked, 553, 'Ȩ');
            OptimizationDialog.SetEnabledAndTabStop(TrendComboBox, chkDrawLastPriceLine.Checked, 86, 'W');
            OptimizationDialog.SetEnabledAndTabStop(controls.periodInput, chkDrawLastPriceLine.Checked, 395, 'Ɗ');
            controls.periodLabel.Enabled = chkDrawLastPriceLine.Checked;
            ShowTrendCheck.Enabled = chkDrawLastPriceLine.Checked;
        }

        /// <summary>
        /// Paints each line style item as a preview of its dash pattern, 2 pixels thick. A style
        /// not covered by the switch shows only the background.
        /// </summary>
        void cmbLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            Brush backBrush = null;
            Brush textBrush = null;
            Brush selectedBackBrush = null;
            Brush selectedTextBrush = null;

            try
            {
                ComboBoxEx combo = sender as ComboBoxEx;
                if (combo == null)
                    return;
                // A negative index, such as when no item is being drawn, leaves the item
                // unpainted.
                if (miraFen.Resources.frmOptimizeParameter.GetItemIndex(e, 'Ǿ', 'ǎ') < 0)
                    return;

                beeUI.ComboItem comboItem = combo.Items[miraFen.Resources.frmOptimizeParameter.GetItemIndex(e, '̓', '̣')] as beeUI.ComboItem;
                if (comboItem == null)
                    return;

                D2DDashStyle lineStyle = (D2DDashStyle)comboItem.Value;

                MetroColorGeneratorParameters metroParameters = SelectChartGroupForm.GetMetroColorParameters(21, 26);
                // The text colour is the inverse of the canvas colour, and the selected pair is
                // built the same way from a generated colour, so the line stays visible against
                // either background.
                Color backColor = metroParameters.CanvasColor;
                Color textColor = ChartSettingsPanel2.GetInverseColor(backColor, 187, '¨');
                metroParameters = SelectChartGroupForm.GetMetroColorParameters(625, 638);
                Color selectedBackColor = BacktestController.GenerateMetroColor(ref metroParameters, 201, 220);
                Color selectedTextColor = ChartSettingsPanel2.GetInverseColor(selectedBackColor, 640, 'ʓ');

                backBrush = new SolidBrush(backColor);
                textBrush = new SolidBrush(textColor);
                selectedBackBrush = new SolidBrush(selectedBackColor);
                selectedTextBrush = new SolidBrush(selectedTextColor);

                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(selected ? selectedBackBrush : backBrush, e.Bounds);

                Brush lineBrush = selected ? selectedTextBrush : textBrush;
                Rectangle bounds = e.Bounds;
                // The line is centred vertically and inset 5 pixels on each side. For example,
                // bounds 100 pixels wide leave 90 pixels for the pattern, starting at Left + 5.
                int y = bounds.Top + bounds.Height / 2 - 1;
                int x = bounds.Left + 5;
                int remaining = bounds.Width - 10;
                bool drawDash = true;

                switch (lineStyle)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, remaining, 2));
                        break;
                    case D2DDashStyle.Dash:
                        // The pattern alternates an 8-pixel dash with a 4-pixel gap. For example,
                        // with 20 pixels left it draws a dash (12 left), a gap (8 left) and a dash
                        // (0 left), then stops. A dash begun with only 4 pixels left runs 4 pixels
                        // into the right inset.
                        while (remaining >= 4)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                x += 4;
                                remaining -= 4;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    case D2DDashStyle.Dot:
                        // Each 6-pixel cell draws a single 2-pixel dot, placed 4 pixels into the
                        // cell.
                        while (remaining >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            remaining -= 6;
                        }
                        break;
                    case D2DDashStyle.DashDot:
                        // An 8-pixel dash alternates with a 10-pixel cell that holds one dot 4
                        // pixels in.
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                x += 10;
                                remaining -= 10;
                            }
                            drawDash = !drawDash;
                        }
                        break;
                    case D2DDashStyle.DashDotDot:
                        // An 8-pixel dash alternates with a 16-pixel cell that holds dots at
                        // offsets 4 and 10.
                        while (remaining >= 8)
                        {
                            if (drawDash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, 8, 2));
                                x += 8;
                                remaining -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 6 + 4, y, 2, 2));
                                x += 16;
                                remaining -= 16;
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
                // The brushes are disposed here even when painting returns early or throws. The
                // empty catch above keeps a failed paint from reaching the caller, and the null
                // checks cover brushes that were never created.
                if (backBrush != null) backBrush.Dispose();
                if (textBrush != null) textBrush.Dispose();
                if (selectedBackBrush != null) selectedBackBrush.Dispose();
                if (selectedTextBrush != null) selectedTextBrush.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns Components, so the null check keeps Dispose from
            // failing when no container exists.
            if (disposing && Components != null)
                Components.Dispose();

            base.Dispose(disposing);
        }

        // Designer fields InitializeComponent creates; their declarations were not in the source.
        private System.ComponentModel.IContainer Components;
        private DevComponents.DotNetBar.ColorPickerButton DownColorPicker;
        private DevComponents.DotNetBar.Controls.CheckBoxX EnableOverlayCheck;
        private DevComponents.DotNetBar.ColorPickerButton FillColorPicker;
        private System.Windows.Forms.Label LabelFive;
        private System.Windows.Forms.Label LabelFour;
        private System.Windows.Forms.Label LabelSix;
        private System.Windows.Forms.Label LabelThree;
        private System.Windows.Forms.Label LabelTwo;
        private beeUI.beeDoubleInput LineWidthInput;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowBorderCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowFillCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowTrendCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowVolumeCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX ShowWickCheck;
        private DevComponents.DotNetBar.Controls.ComboBoxEx TrendComboBox;
        private DevComponents.DotNetBar.ColorPickerButton UpColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton VolumeColorPicker;
        private DevComponents.DotNetBar.ColorPickerButton WickColorPicker;

        /// <summary>
        /// Builds two grids. The main table holds the mode, step and position rows, and from row 6
        /// it spans the colour table across five rows. In the colour table, rows 0 to 2 each hold
        /// two check box and picker pairs, row 3 holds two pickers with no check box that are
        /// always enabled, and row 4 holds the last price line check box with its colour, style and
        /// width controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TpoPriceStyleEditor));
            this.controls.panel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutMain = new beeUI.beeTableLayoutPanel();
            this.lblPriceMode = new System.Windows.Forms.Label();
            this.controls.titleLabel = new System.Windows.Forms.Label();
            this.controls.subtitleLabel = new System.Windows.Forms.Label();
            this.lblIBAndORPosition = new System.Windows.Forms.Label();
            this.LabelFour = new System.Windows.Forms.Label();
            this.cmbPriceMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cmbRatioMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.LineWidthInput = new beeUI.beeDoubleInput();
            this.controls.primaryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.secondaryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.primaryLabel = new System.Windows.Forms.Label();
            this.EnableOverlayCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.secondaryLabel = new System.Windows.Forms.Label();
            this.controls.gridCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tableLayoutColors = new beeUI.beeTableLayoutPanel();
            this.VolumeColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.controls.showLegendCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LabelThree = new System.Windows.Forms.Label();
            this.controls.borderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ShowVolumeCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblOptionRow2 = new System.Windows.Forms.Label();
            this.controls.fillColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ShowBorderCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblOptionRow1 = new System.Windows.Forms.Label();
            this.controls.lineColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ShowWickCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.LabelTwo = new System.Windows.Forms.Label();
            this.WickColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.controls.enableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.hintLabel = new System.Windows.Forms.Label();
            this.FillColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.ShowFillCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.captionLabel = new System.Windows.Forms.Label();
            this.LabelFive = new System.Windows.Forms.Label();
            this.LabelSix = new System.Windows.Forms.Label();
            this.lblLastPriceLine = new System.Windows.Forms.Label();
            this.controls.gridColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.UpColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.chkDrawLastPriceLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.DownColorPicker = new DevComponents.DotNetBar.ColorPickerButton();
            this.TrendComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.periodInput = new DevComponents.Editors.IntegerInput();
            this.controls.periodLabel = new System.Windows.Forms.Label();
            this.ShowTrendCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.panel.SuspendLayout();
            this.tableLayoutMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthInput)).BeginInit();
            this.tableLayoutColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.periodInput)).BeginInit();
            this.SuspendLayout();

            this.controls.panel.CanvasColor = System.Drawing.Color.Empty;
            this.controls.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.panel.Controls.Add(this.tableLayoutMain);
            this.controls.panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controls.panel, miraFen.Resources.frmOptimizeParameter.DecodeString(21, 403852723, 5));
            this.controls.panel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(22, 403852734, 8);
            this.controls.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.controls.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.panel.Style.GradientAngle = 90;

            resources.ApplyResources(this.tableLayoutMain, VolumeOverlayPanel.DecodeString(1340935588, 'ú', 5));
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 1-6, rows 1-15); the constructor collapses
            // row 12 by its row style's height, so rows 0-12 get styles (12 Absolute, the others their controls' size)
            this.tableLayoutMain.ColumnCount = 7;
            this.tableLayoutMain.RowCount = 16;
            for (int row = 0; row <= 12; row++) this.tableLayoutMain.RowStyles.Add(row == 12 ? new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F) : new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutMain.Controls.Add(this.lblPriceMode, 1, 1);
            this.tableLayoutMain.Controls.Add(this.controls.titleLabel, 1, 2);
            this.tableLayoutMain.Controls.Add(this.controls.subtitleLabel, 1, 3);
            this.tableLayoutMain.Controls.Add(this.lblIBAndORPosition, 1, 13);
            this.tableLayoutMain.Controls.Add(this.LabelFour, 1, 14);
            this.tableLayoutMain.Controls.Add(this.cmbPriceMode, 4, 1);
            this.tableLayoutMain.Controls.Add(this.cmbRatioMode, 4, 2);
            this.tableLayoutMain.Controls.Add(this.LineWidthInput, 4, 3);
            this.tableLayoutMain.Controls.Add(this.controls.primaryComboBox, 4, 13);
            this.tableLayoutMain.Controls.Add(this.controls.secondaryComboBox, 4, 14);
            this.tableLayoutMain.Controls.Add(this.controls.primaryLabel, 1, 15);
            this.tableLayoutMain.Controls.Add(this.EnableOverlayCheck, 4, 15);
            this.tableLayoutMain.Controls.Add(this.controls.secondaryLabel, 1, 4);
            this.tableLayoutMain.Controls.Add(this.controls.gridCheckBox, 4, 4);
            this.tableLayoutMain.Controls.Add(this.tableLayoutColors, 1, 6);
            this.tableLayoutMain.Controls.Add(this.controls.periodLabel, 1, 11);
            this.tableLayoutMain.Controls.Add(this.ShowTrendCheck, 2, 11);
            this.tableLayoutMain.Name = VolumeOverlayPanel.DecodeString(1340935588, '8', 5);

            resources.ApplyResources(this.lblPriceMode, VolumeOverlayPanel.DecodeString(1340935597, 't', 8));
            this.tableLayoutMain.SetColumnSpan(this.lblPriceMode, 3);
            this.lblPriceMode.Name = VolumeOverlayPanel.DecodeString(1340935586, '>', 7);

            resources.ApplyResources(this.controls.titleLabel, ChartStyleOptions.DecodeString(1035087270, 5, 'ð'));
            this.tableLayoutMain.SetColumnSpan(this.controls.titleLabel, 3);
            this.controls.titleLabel.Name = ChartStyleOptions.DecodeString(1035087269, 6, 'ï');

            resources.ApplyResources(this.controls.subtitleLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091671, '\u0093'));
            this.tableLayoutMain.SetColumnSpan(this.controls.subtitleLabel, 3);
            this.controls.subtitleLabel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091668, 'ú');

            resources.ApplyResources(this.lblIBAndORPosition, miraFen.Resources.chartSignal.DecodeString('\u0006', 14L, 1604655847, 3));
            this.tableLayoutMain.SetColumnSpan(this.lblIBAndORPosition, 3);
            this.lblIBAndORPosition.Name = miraFen.Resources.chartSignal.DecodeString('\u0091', 7L, 1604655846, 2);

            resources.ApplyResources(this.LabelFour, miraFen.Resources.chartSignal.DecodeStringFromTable(8, 132091694, '°'));
            this.tableLayoutMain.SetColumnSpan(this.LabelFour, 3);
            this.LabelFour.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091683, '\u008E');

            this.tableLayoutMain.SetColumnSpan(this.cmbPriceMode, 3);
            this.cmbPriceMode.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(7, 403852733, 7);
            resources.ApplyResources(this.cmbPriceMode, AreaStyleEditor.DecodeString(608904226, 7, 'Ø'));
            this.cmbPriceMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPriceMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPriceMode.FormattingEnabled = true;
            this.cmbPriceMode.Name = AreaStyleEditor.DecodeString(608904227, 6, 'U');
            this.cmbPriceMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.tableLayoutMain.SetColumnSpan(this.cmbRatioMode, 3);
            this.cmbRatioMode.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(21, 403852734, 4);
            resources.ApplyResources(this.cmbRatioMode, ChartStyleOptions.DecodeString(1035087288, 3, '\u001F'));
            this.cmbRatioMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRatioMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRatioMode.FormattingEnabled = true;
            this.cmbRatioMode.Name = ChartStyleOptions.DecodeString(1035087294, 5, 'Ü');
            this.cmbRatioMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.LineWidthInput.AllowEmptyState = false;
            miraFen.Resources.frmSelectChart.SetAutoDisplayFormat(this.LineWidthInput, true, '(', 67);
            AreaStyleEditor.ConfigureDoubleInput(this.LineWidthInput, false, 772, 894);
            this.LineWidthInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904256, 3, 'I');
            this.LineWidthInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LineWidthInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutMain.SetColumnSpan(this.LineWidthInput, 3);
            this.LineWidthInput.DisplayFormat = StrategySettingsDialog.DecodeString(null, 223099304, 6);
            resources.ApplyResources(this.LineWidthInput, miraFen.Resources.frmOptimizeParameter.DecodeString(31, 403852700, 1));
            this.LineWidthInput.Increment = 1d;
            this.LineWidthInput.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(20, 403852702, 3);
            this.LineWidthInput.ShowUpDown = true;
            ValueEventArgs.SetValueChangedTrigger(this.LineWidthInput, DevComponents.Editors.eTriggerType.OnLostFocus, 'ͬ', '̥');

            this.tableLayoutMain.SetColumnSpan(this.controls.primaryComboBox, 3);
            this.controls.primaryComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(15, 403852731, 1);
            resources.ApplyResources(this.controls.primaryComboBox, VolumeOverlayPanel.DecodeString(1340935615, 'Ì', 2));
            this.controls.primaryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.primaryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.primaryComboBox.FormattingEnabled = true;
            this.controls.primaryComboBox.Name = VolumeOverlayPanel.DecodeString(1340935605, 'Ñ', 8);
            this.controls.primaryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.tableLayoutMain.SetColumnSpan(this.controls.secondaryComboBox, 3);
            this.controls.secondaryComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(24, 403852735, 5);
            resources.ApplyResources(this.controls.secondaryComboBox, AreaStyleEditor.DecodeString(608904231, 5, '%'));
            this.controls.secondaryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.controls.secondaryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.controls.secondaryComboBox.FormattingEnabled = true;
            this.controls.secondaryComboBox.Name = AreaStyleEditor.DecodeString(608904227, 1, '\u0004');
            this.controls.secondaryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.controls.primaryLabel, ChartStyleOptions.DecodeString(1035087286, 8, '\u0098'));
            this.tableLayoutMain.SetColumnSpan(this.controls.primaryLabel, 3);
            this.controls.primaryLabel.Name = ChartStyleOptions.DecodeString(1035087293, 3, '\u009E');

            this.EnableOverlayCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.EnableOverlayCheck, AreaStyleEditor.DecodeString(608904234, 5, 'h'));
            this.EnableOverlayCheck.Name = AreaStyleEditor.DecodeString(608904233, 6, '=');
            this.EnableOverlayCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.controls.secondaryLabel, VolumeOverlayPanel.DecodeString(1340935555, 'f', 3));
            this.tableLayoutMain.SetColumnSpan(this.controls.secondaryLabel, 3);
            this.controls.secondaryLabel.Name = VolumeOverlayPanel.DecodeString(1340935553, ')', 1);

            this.controls.gridCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutMain.SetColumnSpan(this.controls.gridCheckBox, 3);
            resources.ApplyResources(this.controls.gridCheckBox, miraFen.Resources.frmOptimizeParameter.DecodeString(13, 403852693, 3));
            this.controls.gridCheckBox.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(20, 403852690, 4);
            this.controls.gridCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.tableLayoutColors, miraFen.Resources.ctlChartRibbon.DecodeString(5, 1405175780, typeof(ChartSeriesStyle)));
            this.tableLayoutMain.SetColumnSpan(this.tableLayoutColors, 6);
            // the table's column and row counts (its resx layout settings are not in the source; Mono cannot lay out a
            // spanning cell without them): the fewest the cells below need (columns 0-5, rows 0-4)
            this.tableLayoutColors.ColumnCount = 6;
            this.tableLayoutColors.RowCount = 5;
            this.tableLayoutColors.Controls.Add(this.VolumeColorPicker, 5, 2);
            this.tableLayoutColors.Controls.Add(this.controls.showLegendCheckBox, 4, 2);
            this.tableLayoutColors.Controls.Add(this.LabelThree, 3, 2);
            this.tableLayoutColors.Controls.Add(this.controls.borderColorButton, 2, 2);
            this.tableLayoutColors.Controls.Add(this.ShowVolumeCheck, 1, 2);
            this.tableLayoutColors.Controls.Add(this.lblOptionRow2, 0, 2);
            this.tableLayoutColors.Controls.Add(this.controls.fillColorButton, 5, 1);
            this.tableLayoutColors.Controls.Add(this.ShowBorderCheck, 4, 1);
            this.tableLayoutColors.Controls.Add(this.lblOptionRow1, 3, 1);
            this.tableLayoutColors.Controls.Add(this.controls.lineColorButton, 2, 1);
            this.tableLayoutColors.Controls.Add(this.ShowWickCheck, 1, 1);
            this.tableLayoutColors.Controls.Add(this.LabelTwo, 0, 1);
            this.tableLayoutColors.Controls.Add(this.WickColorPicker, 5, 0);
            this.tableLayoutColors.Controls.Add(this.controls.enableCheckBox, 4, 0);
            this.tableLayoutColors.Controls.Add(this.controls.hintLabel, 3, 0);
            this.tableLayoutColors.Controls.Add(this.FillColorPicker, 2, 0);
            this.tableLayoutColors.Controls.Add(this.ShowFillCheck, 1, 0);
            this.tableLayoutColors.Controls.Add(this.controls.captionLabel, 0, 0);
            this.tableLayoutColors.Controls.Add(this.LabelFive, 0, 3);
            this.tableLayoutColors.Controls.Add(this.LabelSix, 3, 3);
            this.tableLayoutColors.Controls.Add(this.lblLastPriceLine, 0, 4);
            this.tableLayoutColors.Controls.Add(this.controls.gridColorButton, 2, 3);
            this.tableLayoutColors.Controls.Add(this.UpColorPicker, 5, 3);
            this.tableLayoutColors.Controls.Add(this.chkDrawLastPriceLine, 1, 4);
            this.tableLayoutColors.Controls.Add(this.DownColorPicker, 2, 4);
            this.tableLayoutColors.Controls.Add(this.TrendComboBox, 3, 4);
            this.tableLayoutColors.Controls.Add(this.controls.periodInput, 4, 4);
            this.tableLayoutColors.Name = miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175778, typeof(ExpertManagerControl.GaugeUpdateAction));
            this.tableLayoutMain.SetRowSpan(this.tableLayoutColors, 5);

            this.VolumeColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.VolumeColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.VolumeColorPicker, OptimizeParameterForm.DecodeText(5, 733481402, typeof(miraFen.ctlChart.PriceStyleProvider)));
            this.VolumeColorPicker.Image = (System.Drawing.Image)resources.GetObject(StrategySettingsDialog.DecodeString(null, 223099327, 4));
            this.VolumeColorPicker.Name = OptimizeParameterForm.DecodeText(0, 733481407, typeof(SelectChartGroupForm));
            this.VolumeColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.VolumeColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.controls.showLegendCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.controls.showLegendCheckBox, VolumeOverlayPanel.DecodeString(1340935556, 'ñ', 3));
            this.controls.showLegendCheckBox.Name = VolumeOverlayPanel.DecodeString(1340935559, ' ', 0);
            this.controls.showLegendCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.LabelThree, AreaStyleEditor.DecodeString(608904401, 5, 'õ'));
            this.LabelThree.Name = AreaStyleEditor.DecodeString(608904400, 4, 'M');

            this.controls.borderColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.borderColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.borderColorButton, OptimizeParameterForm.DecodeText(0, 733481378, typeof(ChartSettingsControl)));
            this.controls.borderColorButton.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340935560, '÷', 2));
            this.controls.borderColorButton.Name = OptimizeParameterForm.DecodeText(5, 733481383, typeof(miraFen.ctlChart.DrawingDeletionContext));
            this.controls.borderColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.controls.borderColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.ShowVolumeCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ShowVolumeCheck, miraFen.Resources.frmOptimizeParameter.DecodeString(7, 403852684, 7));
            this.ShowVolumeCheck.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(9, 403852682, 1);
            this.ShowVolumeCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.lblOptionRow2, ValueEventArgs.DecodeString(7, 1311280800, null, 8));
            this.lblOptionRow2.Name = ValueEventArgs.DecodeString(1, 1311280806, null, 12);

            this.controls.fillColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.fillColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.fillColorButton, OptimizeParameterForm.DecodeText(4, 733481389, typeof(BacktestController.BacktestRun)));
            this.controls.fillColorButton.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340935583, '(', 8));
            this.controls.fillColorButton.Name = OptimizeParameterForm.DecodeText(0, 733481385, typeof(ChartSettingsControl2));
            this.controls.fillColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.controls.fillColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.ShowBorderCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ShowBorderCheck, miraFen.Resources.frmOptimizeParameter.DecodeString(13, 403852681, 5));
            this.ShowBorderCheck.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852683, 7);
            this.ShowBorderCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.lblOptionRow1, AreaStyleEditor.DecodeString(608904403, 2, '\u0018'));
            this.lblOptionRow1.Name = AreaStyleEditor.DecodeString(608904400, 1, 'w');

            this.controls.lineColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.lineColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.lineColorButton, OptimizeParameterForm.DecodeText(6, 733481386, typeof(miraFen.ctlChart.PanelIndexPredicate)));
            this.controls.lineColorButton.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340935655, 'q', 7));
            this.controls.lineColorButton.Name = OptimizeParameterForm.DecodeText(6, 733481386, typeof(OhlcStyleEditor));
            this.controls.lineColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.controls.lineColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.ShowWickCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ShowWickCheck, miraFen.Resources.frmOptimizeParameter.DecodeString(25, 403852675, 2));
            this.ShowWickCheck.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(22, 403852675, 2);
            this.ShowWickCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.LabelTwo, StrategySettingsDialog.DecodeString(null, 223099308, 8));
            this.LabelTwo.Name = StrategySettingsDialog.DecodeString(null, 223099303, 3);

            this.WickColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.WickColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.WickColorPicker, AreaStyleEditor.DecodeString(608904410, 4, 'A'));
            this.WickColorPicker.Image = (System.Drawing.Image)resources.GetObject(miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091685, 'Â'));
            this.WickColorPicker.Name = AreaStyleEditor.DecodeString(608904411, 5, 'Ñ');
            this.WickColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.WickColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.controls.enableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.controls.enableCheckBox, miraFen.Resources.frmOptimizeParameter.DecodeString(2, 403852793, 3));
            this.controls.enableCheckBox.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(23, 403852798, 4);
            this.controls.enableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.controls.hintLabel, miraFen.Resources.chartSignal.DecodeString('g', 14L, 1604655744, 1));
            this.controls.hintLabel.Name = miraFen.Resources.chartSignal.DecodeString('\u00AD', 10L, 1604655751, 6);

            this.FillColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.FillColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.FillColorPicker, ChartStyleOptions.DecodeString(1035087239, 6, '\u001E'));
            this.FillColorPicker.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340935656, '\u0091', 5));
            this.FillColorPicker.Name = ChartStyleOptions.DecodeString(1035087241, 8, 'W');
            this.FillColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.FillColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.ShowFillCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ShowFillCheck, StrategySettingsDialog.DecodeString(null, 223099330, 4));
            this.ShowFillCheck.Name = StrategySettingsDialog.DecodeString(null, 223099334, 0);
            this.ShowFillCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this.controls.captionLabel, ValueEventArgs.DecodeString(4, 1311280813, null, 10));
            this.controls.captionLabel.Name = ValueEventArgs.DecodeString(5, 1311280812, null, 9);

            resources.ApplyResources(this.LabelFive, ValueEventArgs.DecodeString(0, 1311280826, null, 21));
            this.LabelFive.Name = ValueEventArgs.DecodeString(0, 1311280826, null, 7);

            resources.ApplyResources(this.LabelSix, OptimizeParameterForm.DecodeText(1, 733481362, typeof(StrategyOrderPanel)));
            this.LabelSix.Name = OptimizeParameterForm.DecodeText(2, 733481361, typeof(StrategyRunner.PairValueGetterB));

            resources.ApplyResources(this.lblLastPriceLine, AreaStyleEditor.DecodeString(608904403, 8, '\u001D'));
            this.lblLastPriceLine.Name = AreaStyleEditor.DecodeString(608904415, 4, '\u0081');

            this.controls.gridColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.gridColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.controls.gridColorButton, OptimizeParameterForm.DecodeText(6, 733481360, typeof(miraFen.ctlChart.IndicatorEntry)));
            this.controls.gridColorButton.Image = (System.Drawing.Image)resources.GetObject(VolumeOverlayPanel.DecodeString(1340935678, 'þ', 8));
            this.controls.gridColorButton.Name = OptimizeParameterForm.DecodeText(8, 733481374, typeof(StrategyRunner.OrderFilter));
            this.controls.gridColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.controls.gridColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.UpColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.UpColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.UpColorPicker, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091698, 'ý'));
            this.UpColorPicker.Image = (System.Drawing.Image)resources.GetObject(ValueEventArgs.DecodeString(1, 1311280816, null, 20));
            this.UpColorPicker.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(0, 132091702, '%');
            this.UpColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.UpColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.chkDrawLastPriceLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chkDrawLastPriceLine, AreaStyleEditor.DecodeString(608904384, 0, '`'));
            this.chkDrawLastPriceLine.Name = AreaStyleEditor.DecodeString(608904387, 3, '3');
            this.chkDrawLastPriceLine.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.DownColorPicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.DownColorPicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.DownColorPicker, miraFen.Resources.frmOptimizeParameter.DecodeString(13, 403852793, 6));
            this.DownColorPicker.Image = (System.Drawing.Image)resources.GetObject(miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175804, typeof(TextWrapper)));
            this.DownColorPicker.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(2, 403852797, 2);
            this.DownColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.DownColorPicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.TrendComboBox.DisplayMember = miraFen.Resources.frmOptimizeParameter.DecodeString(25, 403852722, 8);
            resources.ApplyResources(this.TrendComboBox, StrategySettingsDialog.DecodeString(null, 223099341, 6));
            this.TrendComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.TrendComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TrendComboBox.FormattingEnabled = true;
            this.TrendComboBox.Name = StrategySettingsDialog.DecodeString(null, 223099331, 8);
            this.TrendComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            this.controls.periodInput.AllowEmptyState = false;
            this.controls.periodInput.BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904258, 1, 'J');
            this.controls.periodInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.periodInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.tableLayoutColors.SetColumnSpan(this.controls.periodInput, 2);
            resources.ApplyResources(this.controls.periodInput, ChartStyleOptions.DecodeString(1035087232, 4, 'O'));
            this.controls.periodInput.MinValue = 1;
            this.controls.periodInput.Name = ChartStyleOptions.DecodeString(1035087234, 6, '¤');
            this.controls.periodInput.ShowUpDown = true;
            this.controls.periodInput.Value = 1;

            resources.ApplyResources(this.controls.periodLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091700, '#'));
            this.controls.periodLabel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091702, 'ß');

            this.ShowTrendCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ShowTrendCheck, miraFen.Resources.chartSignal.DecodeString('\u0080', 1L, 1604655868, 3));
            this.ShowTrendCheck.Name = miraFen.Resources.chartSignal.DecodeString('Ó', 9L, 1604655870, 1);
            this.ShowTrendCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175788, typeof(MainTabsControl.SymbolLoader)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controls.panel);
            this.Name = OptimizeParameterForm.DecodeText(5, 733481368, typeof(RenkoStyleEditor));
            this.controls.panel.ResumeLayout(false);
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthInput)).EndInit();
            this.tableLayoutColors.ResumeLayout(false);
            this.tableLayoutColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.periodInput)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both lookup classes build combo items keyed by localized display text.
        /// SortedDictionary.Add throws on a duplicate key, so every enum member must map to its own
        /// text. Any member outside the switch maps to the empty string, so only one such member
        /// per enum can be added.
        /// </summary>
        private static class RaceAndOrPositionLookup
        {
            public static string GetDisplayText(StockChartDX.TPOParameters.RaceAndORPositionEnum x)
            {
                switch (x)
                {
                    // Other versions' enum names, pointed at this version's members of the same meaning: None -> Hidden.
                    case StockChartDX.TPOParameters.RaceAndORPositionEnum.Hidden: return miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedHint();
                    // Other versions' enum names, pointed at this version's members of the same meaning: ExtendRight -> Right.
                    case StockChartDX.TPOParameters.RaceAndORPositionEnum.Right: return miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedFooter();
                    // Other versions' enum names, pointed at this version's members of the same meaning: ExtendLeft -> Left.
                    case StockChartDX.TPOParameters.RaceAndORPositionEnum.Left: return miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedCaption();
                }

                return string.Empty;
            }

            public static SortedDictionary<string, int> GetItems()
            {
                SortedDictionary<string, int> c = new SortedDictionary<string, int>();

                // Enum.GetValues yields every member of the enum in the order of its values. The
                // dictionary then reorders them by display text.
                foreach (StockChartDX.TPOParameters.RaceAndORPositionEnum d in System.Linq.Enumerable.Cast<StockChartDX.TPOParameters.RaceAndORPositionEnum>(Enum.GetValues(typeof(StockChartDX.TPOParameters.RaceAndORPositionEnum))))
                    c.Add(GetDisplayText(d), (int)d);

                return c;
            }
        }

        private static class VolumePositionLookup
        {
            public static string GetDisplayText(StockChartDX.TPOParameters.VolumePositionEnum x)
            {
                switch (x)
                {
                    // Other versions' enum names, pointed at this version's members of the same meaning: Hidden -> Off.
                    case StockChartDX.TPOParameters.VolumePositionEnum.Off: return miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedHeader();
                    // Other versions' enum names, pointed at this version's members of the same meaning: InRight -> Right.
                    case StockChartDX.TPOParameters.VolumePositionEnum.Right: return miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedHint();
                    // Other versions' enum names, pointed at this version's members of the same meaning: InLeft -> Left.
                    case StockChartDX.TPOParameters.VolumePositionEnum.Left: return miraFen.Resources.CtlPriceStyleTPOView.GetLocalizedFooter();
                }

                return string.Empty;
            }

            public static SortedDictionary<string, int> GetItems()
            {
                SortedDictionary<string, int> clsComboBox = new SortedDictionary<string, int>();

                // As in the other lookup, two members with the same display text would make Add
                // throw while the constructor builds the combo.
                foreach (StockChartDX.TPOParameters.VolumePositionEnum e in System.Linq.Enumerable.Cast<StockChartDX.TPOParameters.VolumePositionEnum>(Enum.GetValues(typeof(StockChartDX.TPOParameters.VolumePositionEnum))))
                    clsComboBox.Add(GetDisplayText(e), (int)e);

                return clsComboBox;
            }
        }
    }
}
