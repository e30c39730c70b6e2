/*
 * Builds and runs a settings panel for a TPO price style. It fills combo boxes from resource
 * titles and enum lookups, loads a TPOParameters object into checkboxes, colour pickers and
 * numeric inputs, and writes the edited values back into that same object. Loading goes through
 * the StyleParameters setter, which stores the object in the shared controls holder and then calls
 * ApplyStyleParameters. Reading goes through the getter, which runs ReadParameters. Each checkbox
 * handler enables the colour picker or inputs paired with it, the line-style combo paints its own
 * dash previews, and a block of static helpers each run one member access only when two key
 * arguments combine to a set value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using unvell.D2DLib;

namespace ChartDialogs
{
    internal sealed class TpoSettingsForm : PriceStylePanel
    {
        private Label lblPriceStep;
        private Label lblPoc;
        private Label lblValueAreaVolume;
        private Label lblInitialBalance;
        private Label lblOpenRange;
        private ComboBoxEx cbDistributionType;
        private beeUI.beeDoubleInput ndPriceStep;
        private ColorPickerButton cpValueAreaColor;
        private CheckBoxX chkInitialBalance;
        private ColorPickerButton cpInitialBalanceColor;
        private CheckBoxX chkOpenRange;
        private CheckBoxX chkInfoPanel;
        private Label lblOpenLetter;
        private Label lblLastPriceLine;
        private ColorPickerButton cpLastPriceLineColor;
        private Label lblFullWidth;
        /// <summary>
        /// Holds the controls built by InitializeComponent together with the TPOParameters being
        /// edited; it must be created before InitializeComponent, which assigns into it, and
        /// Dispose releases its Components.
        /// </summary>
        private TpoViewSupport.TpoControls controls;

        /// <summary>
        /// Setup order matters: the combos are filled and given a first selection before any
        /// handler is attached, so those SelectedIndex assignments run no handler. At the end, row
        /// 12 of the outer table, in which the layout code places no control, is collapsed to zero
        /// height.
        /// </summary>
        public TpoSettingsForm(DataFeed.SymbolSelection oSymbol)
            : base(oSymbol)
        {
            controls = new TpoViewSupport.TpoControls();
            InitializeComponent();

            cbDistributionType.Items.Clear();
            // Items are added in value order, so index and value agree: 0 for the TPO title and 1
            // for the VPO title; ReadParameters writes the distribution flag as value != 0.
            ChartGroupForm.AddComboItems<string, ComboBoxEx>(cbDistributionType, miraFen.Resources.CtlPriceStyleTPOView.getStyleTPOTitle(), 0, 492, 414);
            ChartGroupForm.AddComboItems<string, ComboBoxEx>(cbDistributionType, miraFen.Resources.CtlPriceStyleTPOView.getStyleVPOTitle(), 1, 14, 124);
            cbDistributionType.SelectedIndex = 0;

            controls.PriceStepModeComboBox.Items.Clear();
            // Value 0 is the automatic price step and 1 the manual one;
            // cbPriceStepMode_SelectedIndexChanged enables the step input only for a non-zero
            // value.
            ChartGroupForm.AddComboItems<string, ComboBoxEx>(controls.PriceStepModeComboBox, miraFen.Resources.CtlPriceStyleTPOView.getAutoPriceStepTitle(), 0, 232, 154);
            ChartGroupForm.AddComboItems<string, ComboBoxEx>(controls.PriceStepModeComboBox, miraFen.Resources.CtlPriceStyleTPOView.getManualPriceStepTitle(), 1, 913, 995);
            controls.PriceStepModeComboBox.SelectedIndex = 0;

            // double.Epsilon is the smallest positive double, so the step input rejects zero and
            // negative steps.
            ndPriceStep.MinValue = double.Epsilon;

            StyleComboBox.Items.Clear();
            // The map is a SortedDictionary keyed by localized title, so items appear in title
            // order rather than enum order, and index 0 selects the alphabetically first title
            // whatever its enum value.
            SortedDictionary<string, int> ibPositions = RaceAndOrPositionLookup.BuildRaceAndOrPositionMap();
            if (ibPositions != null)
            {
                foreach (KeyValuePair<string, int> item in ibPositions)
                {
                    ChartGroupForm.AddComboItems<string, ComboBoxEx>(StyleComboBox, item.Key, item.Value, 207, 189);
                }
                if (StyleComboBox.Items.Count > 0)
                {
                    StyleComboBox.SelectedIndex = 0;
                }
            }

            controls.VolumePositionComboBox.Items.Clear();
            // Same pattern as the IB/OR positions: title-sorted items, each carrying its enum
            // value as an int.
            SortedDictionary<string, int> volumePositions = VolumePositionLookup.BuildVolumePositionMap();
            if (volumePositions != null)
            {
                foreach (KeyValuePair<string, int> item in volumePositions)
                {
                    ChartGroupForm.AddComboItems<string, ComboBoxEx>(controls.VolumePositionComboBox, item.Key, item.Value, 889, 779);
                }
                if (controls.VolumePositionComboBox.Items.Count > 0)
                {
                    controls.VolumePositionComboBox.SelectedIndex = 0;
                }
            }

            controls.LineStyleComboBox.Items.Clear();
            // Each item stores its D2DDashStyle as an int value; cbLineStyle_DrawItem casts it
            // back to pick the preview pattern.
            foreach (KeyValuePair<string, D2DDashStyle> item in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                ChartGroupForm.AddComboItems<string, ComboBoxEx>(controls.LineStyleComboBox, item.Key, (int)item.Value, 944, 962);
            }
            miraFen.Resources.CtlPriceStyleTPOView.SelectComboItem<ComboBoxEx>(controls.LineStyleComboBox, 2, '\u0225', 591);

            controls.PriceStepModeComboBox.SelectedIndexChanged += new System.EventHandler(cbPriceStepMode_SelectedIndexChanged);
            chkInitialBalance.CheckedChanged += new System.EventHandler(chkInitialBalance_CheckedChanged);
            chkOpenRange.CheckedChanged += new System.EventHandler(chkOpenRange_CheckedChanged);
            // Each checkbox handler only toggles Enabled on the controls paired with it; none of
            // them writes to the parameters.
            EnableCheckBox.CheckedChanged += new System.EventHandler(EnableCheckBox_CheckedChanged);
            BorderCheckBox.CheckedChanged += new System.EventHandler(BorderCheckBox_CheckedChanged);
            controls.PocVolumeCheckBox.CheckedChanged += new System.EventHandler(PocVolumeCheckBox_CheckedChanged);
            FillCheckBox.CheckedChanged += new System.EventHandler(FillCheckBox_CheckedChanged);
            AxisCheckBox.CheckedChanged += new System.EventHandler(AxisCheckBox_CheckedChanged);

            // This runs after InitializeComponent, so it overrides the OwnerDrawFixed mode set
            // there; with owner drawing on, items are painted only by cbLineStyle_DrawItem.
            controls.LineStyleComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            controls.LineStyleComboBox.DrawItem += new DrawItemEventHandler(cbLineStyle_DrawItem);

            ((TableLayoutPanel)controls.TableLayout).RowStyles[12].Height = 0f;
        }

        #region Parameters
        /// <summary>
        /// Reading this property has side effects: the getter runs ReadParameters, which copies the
        /// current UI state into the held parameters object and returns that same instance.
        /// </summary>
        public override PriceStyleParameters StyleParameters
        {
            get
            {
                return ReadParameters();
            }
            set
            {
                // A value that is null or not a TPOParameters is ignored, leaving the held
                // parameters and the UI as they were.
                TPOParameters param = value as TPOParameters;
                if (param != null)
                {
                    controls.Parameters = param;
                    ApplyStyleParameters(param);
                }
            }
        }

        /// <summary>
        /// Pushes every parameter field into the controls, then calls each enable handler directly.
        /// Assigning Checked or SelectedIndex raises the change event only when the value actually
        /// changes, so without the direct calls a control whose value stayed the same could keep a
        /// stale Enabled state. Non-TPO input returns without changing anything.
        /// </summary>
        public override void ApplyStyleParameters(PriceStyleParameters styleParameters)
        {
            TPOParameters oParam = styleParameters as TPOParameters;
            if (oParam == null)
            {
                return;
            }

            // A true distribution flag selects item 1. A true automatic-price-step flag selects
            // item 0, so manual mode is index 1.
            cbDistributionType.SelectedIndex = ParameterRangeForm.ReadTpoFlags(oParam, 266, '\u0171') ? 1 : 0;
            controls.PriceStepModeComboBox.SelectedIndex = !ControlHelper.ParameterReader.GetAutomaticPriceStep(oParam, '\u01A5', 481) ? 1 : 0;

            cbPriceStepMode_SelectedIndexChanged(this, EventArgs.Empty);
            // The raw stored step is shown first; when it is above double.Epsilon, the block below
            // replaces it with the normalised value and a matching display format.
            PriceStylePanel.SetDoubleInputValue(ndPriceStep, SignalStylePanel.GetMinPriceStep(oParam, 206, '\u00AA'), '\u00C0', '\u00AA');

            if (SignalStylePanel.GetMinPriceStep(oParam, 566, '\u0252') > double.Epsilon)
            {
                // The stored step is normalised in its own unit, the same unit that ReadParameters
                // writes back.
                double stepValue = ChartPointerEventArgs.NormalizeValue(SignalStylePanel.GetMinPriceStep(oParam, 94, ':'), true, 942, '\u0391');
                // The decimal count comes from the stored step.
                int decimals = ColoredAreasForm.GetDecimalPlaces(SignalStylePanel.GetMinPriceStep(oParam, 629, '\u0211'), 870, 854);
                // With, say, 3 decimal places the format is the prefix returned by DecodeString
                // followed by "000"; with 0 decimals a separate format string is used.
                ndPriceStep.DisplayFormat = decimals > 0
                    ? MainForm.DecodeString(null, 5, 900950009, typeof(ChartExtensions)) + new string('0', decimals)
                    : MainForm.DecodeString(null, 2, 900950010, typeof(miraFen.Resources.CtlPriceStyleTPOView));
                PriceStylePanel.SetDoubleInputValue(ndPriceStep, stepValue, '\u0308', '\u0363');
            }

            // GridCheckBox holds the split-letters setting, which ReadParameters writes back
            // through SetSplitLetters.
            GridCheckBox.Checked = ParameterRangeForm.ReadTpoFlags(oParam, 434, '\u01CE');
            EnableCheckBox.Checked = StrategySettingsForm.ReadTpoVisibility(oParam, 749, 709);
            controls.PocVolumeCheckBox.Checked = BacktestController.ReadVisibilityFlags(oParam, 53, '\u007F');
            BorderCheckBox.Checked = miraFen.Resources.ctlChartRibbon.ReadTpoFlags(oParam, '\u029A', 662);
            FillCheckBox.Checked = StrategySettingsForm.ReadTpoVisibility(oParam, 248, 209);
            chkInitialBalance.Checked = VolumeByPriceSettingsPanel.IsTpoLineVisible(oParam, 794, 781);
            chkOpenRange.Checked = VolumeByPriceSettingsPanel.IsTpoLineVisible(oParam, 9, 17);

            // The order of these calls doesn't matter, because each handler touches a different
            // control.
            EnableCheckBox_CheckedChanged(this, EventArgs.Empty);
            PocVolumeCheckBox_CheckedChanged(this, EventArgs.Empty);
            BorderCheckBox_CheckedChanged(this, EventArgs.Empty);
            FillCheckBox_CheckedChanged(this, EventArgs.Empty);
            chkInitialBalance_CheckedChanged(this, EventArgs.Empty);
            chkOpenRange_CheckedChanged(this, EventArgs.Empty);

            // Colours are assigned after the enable handlers ran, so a disabled picker still shows
            // the stored colour, and ReadParameters writes it back unchanged.
            SecondaryColorButton.SelectedColor = TpoViewSupport.GetProfileColor(oParam, 'l', 6);
            TertiaryColorButton.SelectedColor = ChartGroupPickerForm.GetPocVolumeColor(oParam, '\u033C', '\u0369');
            cpValueAreaColor.SelectedColor = oParam.ValueAreaColor;
            OutlineColorButton.SelectedColor = oParam.ValueAreaVolumeColor;
            cpInitialBalanceColor.SelectedColor = oParam.InitialBalanceColor;
            controls.OpenRangeColorButton.SelectedColor = oParam.OpenRangeColor;
            GridColorButton.SelectedColor = oParam.OpenLetterColor;
            AxisColorButton.SelectedColor = oParam.ClosePriceColor;

            AxisCheckBox.Checked = oParam.DrawLastPriceLine;
            // LastPriceLineColor is a D2DColor and is converted to a GDI Color for the picker;
            // ReadParameters converts it back with D2DColor.FromGDIColor.
            cpLastPriceLineColor.SelectedColor = oParam.LastPriceLineColor.ToGDIColor();
            // The float width is rounded to an int and floored at 1, matching the input's
            // MinValue: 0.4 becomes 1, and 2.5 becomes 2 because Math.Round rounds halves to even.
            LineWidthInput.Value = Math.Max((int)Math.Round((double)oParam.LastPriceLineWidth), 1);
            beeUI.ComboItem.SetComboItem(controls.LineStyleComboBox, (int)oParam.LastPriceLineStyle);
            controls.FullWidthCheckBox.Checked = oParam.LastPriceLineFullWidth;

            // Called after the line fields are set, so the colour, style, width and full-width
            // controls follow the DrawLastPriceLine checkbox.
            AxisCheckBox_CheckedChanged(this, EventArgs.Empty);

            // Each enum is passed as its int, the same value its combo item was added with in the
            // constructor.
            beeUI.ComboItem.SetComboItem(StyleComboBox, (int)oParam.IBAndORPosition);
            beeUI.ComboItem.SetComboItem(controls.VolumePositionComboBox, (int)oParam.VolumePosition);
            chkInfoPanel.Checked = oParam.InfoPanel;
        }

        /// <summary>
        /// Writes every control back into controls.Parameters in place and returns that object, or
        /// returns null while no parameters are held. The caller gets the instance that was set,
        /// not a new one.
        /// </summary>
        internal TPOParameters ReadParameters()
        {
            if (controls.Parameters == null)
            {
                return null;
            }

            int distributionType = ColoredAreasForm.ReadComboValue(cbDistributionType, 0, 990, '\u038C');
            ParameterRangeForm.WriteTpoFlags(controls.Parameters, distributionType != 0, '\u0155', 277);

            int priceStepMode = ColoredAreasForm.ReadComboValue(controls.PriceStepModeComboBox, 0, 316, '\u016E');
            KagiSettingsPanel.SetAutomaticPriceStep(controls.Parameters, priceStepMode == 0, 824, 878);
            // In automatic mode the stored minimum step is not written and keeps its previous
            // value.
            if (priceStepMode != 0)
            {
                miraFen.Resources.frmStrategySettings.SetMinPriceStep(controls.Parameters, MainForm.GetInputValue(ndPriceStep, 946, '\u03D3'), 259, 379);
            }

            OptionsPanel.SetSplitLetters(controls.Parameters, GridCheckBox.Checked, 403, 441);
            ParameterRangeForm.WriteTpoFlags(controls.Parameters, EnableCheckBox.Checked, '\u0297', 726);
            SignalStylePanel.SetVisibilityFlags(controls.Parameters, controls.PocVolumeCheckBox.Checked, '|', 51);
            PriceStylePanel.ApplyTpoFlags(controls.Parameters, BorderCheckBox.Checked, 325, 297);
            ColoredAreaEditor.SetTpoFlags(controls.Parameters, FillCheckBox.Checked, '\u01D0', '\u01EF');
            miraFen.Resources.ctlChart.SetTpoLineVisible(controls.Parameters, chkInitialBalance.Checked, 170, 242);
            ParameterRangeForm.WriteTpoFlags(controls.Parameters, chkOpenRange.Checked, '\u021E', 604);

            // Colours are read from every picker whether or not it is enabled.
            miraFen.frmSelectChartGroup.SetProfileColor(controls.Parameters, ColoredAreasForm.GetPickerColor(SecondaryColorButton, 464, '\u01CD'), 80, 58);
            miraFen.beeOptimizationDialogManager.SetPocVolumeColor(controls.Parameters, ColoredAreasForm.GetPickerColor(TertiaryColorButton, 258, '\u011F'), 563, '\u022C');
            controls.Parameters.ValueAreaColor = ColoredAreasForm.GetPickerColor(cpValueAreaColor, 404, '\u0189');
            controls.Parameters.ValueAreaVolumeColor = ColoredAreasForm.GetPickerColor(OutlineColorButton, 1, '\u001C');
            controls.Parameters.InitialBalanceColor = ColoredAreasForm.GetPickerColor(cpInitialBalanceColor, 416, '\u01BD');
            controls.Parameters.OpenRangeColor = ColoredAreasForm.GetPickerColor(controls.OpenRangeColorButton, 734, '\u02C3');
            controls.Parameters.OpenLetterColor = GridColorButton.SelectedColor;
            controls.Parameters.ClosePriceColor = AxisColorButton.SelectedColor;

            controls.Parameters.DrawLastPriceLine = AxisCheckBox.Checked;
            controls.Parameters.LastPriceLineColor = D2DColor.FromGDIColor(cpLastPriceLineColor.SelectedColor);
            // The integer width becomes a float; LineWidthInput's MinValue of 1 keeps it at 1 or
            // more.
            controls.Parameters.LastPriceLineWidth = (float)LineWidthInput.Value;
            controls.Parameters.LastPriceLineStyle = (D2DDashStyle)beeUI.ComboItem.GetComboValue(controls.LineStyleComboBox, 2);
            controls.Parameters.LastPriceLineFullWidth = controls.FullWidthCheckBox.Checked;

            controls.Parameters.IBAndORPosition = (TPOParameters.RaceAndORPositionEnum)beeUI.ComboItem.GetComboValue(StyleComboBox, 2);
            controls.Parameters.VolumePosition = (TPOParameters.VolumePositionEnum)beeUI.ComboItem.GetComboValue(controls.VolumePositionComboBox, 1);
            controls.Parameters.InfoPanel = chkInfoPanel.Checked;

            return controls.Parameters;
        }
        #endregion

        /// <summary>
        /// Enables the manual step label and input only when the selected item's value is non-zero,
        /// which is the manual entry added in the constructor.
        /// </summary>
        private void cbPriceStepMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            int priceStepMode = ColoredAreasForm.ReadComboValue(controls.PriceStepModeComboBox, 0, 324, '\u0116');
            lblPriceStep.Enabled = priceStepMode != 0;
            ndPriceStep.Enabled = priceStepMode != 0;
        }

        private void chkInitialBalance_CheckedChanged(object sender, EventArgs e)
        {
            cpInitialBalanceColor.Enabled = chkInitialBalance.Checked;
        }

        private void chkOpenRange_CheckedChanged(object sender, EventArgs e)
        {
            controls.OpenRangeColorButton.Enabled = chkOpenRange.Checked;
        }

        private void EnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SecondaryColorButton.Enabled = EnableCheckBox.Checked;
        }

        private void BorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            cpValueAreaColor.Enabled = BorderCheckBox.Checked;
        }

        private void PocVolumeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            TertiaryColorButton.Enabled = controls.PocVolumeCheckBox.Checked;
        }

        private void FillCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OutlineColorButton.Enabled = FillCheckBox.Checked;
        }

        /// <summary>
        /// One checkbox governs the whole last-price-line row plus the full-width label and
        /// checkbox; AxisColorButton is not among them and stays enabled.
        /// </summary>
        private void AxisCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            cpLastPriceLineColor.Enabled = AxisCheckBox.Checked;
            controls.LineStyleComboBox.Enabled = AxisCheckBox.Checked;
            LineWidthInput.Enabled = AxisCheckBox.Checked;
            lblFullWidth.Enabled = AxisCheckBox.Checked;
            controls.FullWidthCheckBox.Enabled = AxisCheckBox.Checked;
        }

        /// <summary>
        /// Paints one line-style item. The background comes from two metro theme colours chosen by
        /// selection state, and the line is drawn in the inverse of that background as 2-pixel-high
        /// rectangles. Any exception is swallowed and the four brushes are disposed in finally, so
        /// a failed paint leaves the item partly drawn.
        /// </summary>
        private void cbLineStyle_DrawItem(object sender, DrawItemEventArgs e)
        {
            Brush canvasBrush = null;
            Brush canvasTextBrush = null;
            Brush selectedBrush = null;
            Brush selectedTextBrush = null;
            try
            {
                ComboBoxEx comboBox = sender as ComboBoxEx;
                // Index is -1 when there is no item to draw.
                if (comboBox == null || e.Index < 0)
                {
                    return;
                }

                beeUI.ComboItem item = comboBox.Items[e.Index] as beeUI.ComboItem;
                if (item == null)
                {
                    return;
                }

                // The cast back works because the constructor stored each D2DDashStyle as its int
                // value.
                D2DDashStyle style = (D2DDashStyle)item.Value;

                MetroColorGeneratorParameters colorParameters = ChartPointerEventArgs.GetMetroColorParameters(101, 104);
                Color canvasColor = ChartGroupForm.GetCanvasColor(ref colorParameters, 449, '\u01C5');
                Color canvasTextColor = ObjectPropertiesForm.InverseColor(canvasColor, '\u03AE', 1018);
                colorParameters = ChartPointerEventArgs.GetMetroColorParameters(895, 882);
                Color baseColor = VolumeByPriceSettingsPanel.GetBaseColor(ref colorParameters, '\u02B0', 659);
                Color baseTextColor = ObjectPropertiesForm.InverseColor(baseColor, '\u033D', 873);

                canvasBrush = new SolidBrush(canvasColor);
                canvasTextBrush = new SolidBrush(canvasTextColor);
                selectedBrush = new SolidBrush(baseColor);
                selectedTextBrush = new SolidBrush(baseTextColor);

                // Selected items use the base colour and its inverse; other items use the canvas
                // colour and its inverse.
                bool isSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                e.Graphics.FillRectangle(isSelected ? selectedBrush : canvasBrush, e.Bounds);
                Brush lineBrush = isSelected ? selectedTextBrush : canvasTextBrush;

                Rectangle bounds = e.Bounds;
                // Leaves a 5-pixel margin on each side, and y centres the 2-pixel line: a top of 0
                // and a height of 16 give y = 7, covering rows 7 and 8.
                int x = bounds.Left + 5;
                int width = bounds.Width - 10;
                int y = bounds.Top + bounds.Height / 2 - 1;

                switch (style)
                {
                    case D2DDashStyle.Solid:
                        e.Graphics.FillRectangle(lineBrush, new Rectangle(x, y, width, 2));
                        break;

                    // Alternates an 8-pixel dash with a 4-pixel gap while at least 4 pixels
                    // remain; with a width of 40, dashes start at offsets 0, 12, 24 and 36.
                    case D2DDashStyle.Dash:
                        {
                            bool drawDash = true;
                            while (width >= 4)
                            {
                                if (drawDash)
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
                                drawDash = !drawDash;
                            }
                        }
                        break;

                    case D2DDashStyle.Dot:
                        // Each 6-pixel cell draws a 2x2 dot at its offset 4; a width of 40 gives
                        // six dots, at offsets 4, 10, 16, 22, 28 and 34, and leaves 4 pixels
                        // unused.
                        while (width >= 6)
                        {
                            e.Graphics.FillRectangle(lineBrush, new Rectangle(x + 4, y, 2, 2));
                            x += 6;
                            width -= 6;
                        }
                        break;

                    case D2DDashStyle.DashDot:
                        {
                            bool drawDash = true;
                            // An 8-pixel dash alternates with a 10-pixel cell holding one dot at
                            // offset 4, so one dash-dot period is 18 pixels.
                            while (width >= 8)
                            {
                                if (drawDash)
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
                                drawDash = !drawDash;
                            }
                        }
                        break;

                    case D2DDashStyle.DashDotDot:
                        {
                            bool drawDash = true;
                            // Works like DashDot, but the non-dash cell is 16 pixels with dots at
                            // offsets 4 and 10, giving a 24-pixel period.
                            while (width >= 8)
                            {
                                if (drawDash)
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
                                drawDash = !drawDash;
                            }
                        }
                        break;

                    // Any other dash style leaves only the background painted.
                    default:
                        break;
                }
            }
            catch
            {
            }
            finally
            {
                if (canvasBrush != null)
                {
                    canvasBrush.Dispose();
                }
                if (canvasTextBrush != null)
                {
                    canvasTextBrush.Dispose();
                }
                if (selectedBrush != null)
                {
                    selectedBrush.Dispose();
                }
                if (selectedTextBrush != null)
                {
                    selectedTextBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Releases the components container held in controls, if there is one, before the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && controls.Components != null)
            {
                controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Creates every control, assigning the shared ones into controls, and lays them out in two
        /// grids. The outer table puts labels in column 1 and editors in column 4, spanning three
        /// columns. The nested LayoutPanel sits at row 6, spanning six columns and five rows, and
        /// pairs each label with its checkbox and colour picker, two sets per row in columns 0-2
        /// and 3-5. Text, size and position come from the form's resources through ApplyResources.
        /// Layout is suspended and the numeric inputs are put in init mode at the start, and all of
        /// this is restored at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TpoSettingsForm));
            controls.MainPanel = new PanelEx();
            controls.TableLayout = new beeUI.beeTableLayoutPanel();
            controls.DistributionTypeLabel = new Label();
            controls.PriceStepModeLabel = new Label();
            lblPriceStep = new Label();
            controls.IbPositionLabel = new Label();
            TitleLabel = new Label();
            cbDistributionType = new ComboBoxEx();
            controls.PriceStepModeComboBox = new ComboBoxEx();
            ndPriceStep = new beeUI.beeDoubleInput();
            StyleComboBox = new ComboBoxEx();
            controls.VolumePositionComboBox = new ComboBoxEx();
            StyleLabel = new Label();
            chkInfoPanel = new CheckBoxX();
            controls.OptionLabel = new Label();
            GridCheckBox = new CheckBoxX();
            LayoutPanel = new beeUI.beeTableLayoutPanel();
            controls.OpenRangeColorButton = new ColorPickerButton();
            chkOpenRange = new CheckBoxX();
            lblOpenRange = new Label();
            cpInitialBalanceColor = new ColorPickerButton();
            chkInitialBalance = new CheckBoxX();
            lblInitialBalance = new Label();
            OutlineColorButton = new ColorPickerButton();
            FillCheckBox = new CheckBoxX();
            lblValueAreaVolume = new Label();
            cpValueAreaColor = new ColorPickerButton();
            BorderCheckBox = new CheckBoxX();
            controls.ValueAreaLabel = new Label();
            TertiaryColorButton = new ColorPickerButton();
            controls.PocVolumeCheckBox = new CheckBoxX();
            CaptionLabel = new Label();
            SecondaryColorButton = new ColorPickerButton();
            EnableCheckBox = new CheckBoxX();
            lblPoc = new Label();
            lblOpenLetter = new Label();
            GridLabel = new Label();
            lblLastPriceLine = new Label();
            GridColorButton = new ColorPickerButton();
            AxisColorButton = new ColorPickerButton();
            AxisCheckBox = new CheckBoxX();
            cpLastPriceLineColor = new ColorPickerButton();
            controls.LineStyleComboBox = new ComboBoxEx();
            LineWidthInput = new DevComponents.Editors.IntegerInput();
            lblFullWidth = new Label();
            controls.FullWidthCheckBox = new CheckBoxX();
            controls.MainPanel.SuspendLayout();
            controls.TableLayout.SuspendLayout();
            ((ISupportInitialize)ndPriceStep).BeginInit();
            LayoutPanel.SuspendLayout();
            ((ISupportInitialize)LineWidthInput).BeginInit();
            SuspendLayout();
            //
            // MainPanel
            //
            controls.MainPanel.CanvasColor = Color.Empty;
            controls.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.MainPanel.Controls.Add(controls.TableLayout);
            controls.MainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.MainPanel, miraFen.frmSelectChartGroup.DecodeString(838267272, null, 5));
            controls.MainPanel.Name = miraFen.frmSelectChartGroup.DecodeString(838267272, null, 5);
            controls.MainPanel.Style.Alignment = StringAlignment.Center;
            controls.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.MainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            controls.MainPanel.Style.Border = eBorderType.SingleLine;
            controls.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.MainPanel.Style.GradientAngle = 90;
            //
            // TableLayout
            //
            resources.ApplyResources(controls.TableLayout, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632157, 8, null));
            controls.TableLayout.Controls.Add(controls.DistributionTypeLabel, 1, 1);
            controls.TableLayout.Controls.Add(controls.PriceStepModeLabel, 1, 2);
            controls.TableLayout.Controls.Add(lblPriceStep, 1, 3);
            controls.TableLayout.Controls.Add(controls.IbPositionLabel, 1, 13);
            controls.TableLayout.Controls.Add(TitleLabel, 1, 14);
            controls.TableLayout.Controls.Add(cbDistributionType, 4, 1);
            controls.TableLayout.Controls.Add(controls.PriceStepModeComboBox, 4, 2);
            controls.TableLayout.Controls.Add(ndPriceStep, 4, 3);
            controls.TableLayout.Controls.Add(StyleComboBox, 4, 13);
            controls.TableLayout.Controls.Add(controls.VolumePositionComboBox, 4, 14);
            controls.TableLayout.Controls.Add(StyleLabel, 1, 15);
            controls.TableLayout.Controls.Add(chkInfoPanel, 4, 15);
            controls.TableLayout.Controls.Add(controls.OptionLabel, 1, 4);
            controls.TableLayout.Controls.Add(GridCheckBox, 4, 4);
            controls.TableLayout.Controls.Add(LayoutPanel, 1, 6);
            controls.TableLayout.Controls.Add(lblFullWidth, 1, 11);
            controls.TableLayout.Controls.Add(controls.FullWidthCheckBox, 2, 11);
            controls.TableLayout.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632149, 0, null);
            //
            // DistributionTypeLabel
            //
            resources.ApplyResources(controls.DistributionTypeLabel, VolumeOverlayForm.ResolveResourceString(8, null, 2, 914841611));
            controls.TableLayout.SetColumnSpan(controls.DistributionTypeLabel, 3);
            controls.DistributionTypeLabel.Name = VolumeOverlayForm.ResolveResourceString(21, null, 5, 914841612);
            //
            // PriceStepModeLabel
            //
            resources.ApplyResources(controls.PriceStepModeLabel, miraFen.frmSelectChartGroup.DecodeString(838267281, null, 8));
            controls.TableLayout.SetColumnSpan(controls.PriceStepModeLabel, 3);
            controls.PriceStepModeLabel.Name = miraFen.frmSelectChartGroup.DecodeString(838267295, null, 6);
            //
            // lblPriceStep
            //
            resources.ApplyResources(lblPriceStep, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632144, 1, null));
            controls.TableLayout.SetColumnSpan(lblPriceStep, 3);
            lblPriceStep.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632144, 1, null);
            //
            // IbPositionLabel
            //
            resources.ApplyResources(controls.IbPositionLabel, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.OnGetTwitterStatusDelegate), 5, 1120990674));
            controls.TableLayout.SetColumnSpan(controls.IbPositionLabel, 3);
            controls.IbPositionLabel.Name = ChartGroupForm.DecodeString(typeof(DataEditForm), 5, 1120990674);
            //
            // TitleLabel
            //
            resources.ApplyResources(TitleLabel, ConstantFactory.DecodeString('\u00C4', 0, '\u00F8', 813750017));
            controls.TableLayout.SetColumnSpan(TitleLabel, 3);
            TitleLabel.Name = ConstantFactory.DecodeString('H', 2, '=', 813750019);
            //
            // cbDistributionType
            //
            controls.TableLayout.SetColumnSpan(cbDistributionType, 3);
            cbDistributionType.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632179, 3, null);
            resources.ApplyResources(cbDistributionType, VolumeOverlayForm.ResolveResourceString(11, null, 3, 914841628));
            cbDistributionType.DrawMode = DrawMode.OwnerDrawFixed;
            cbDistributionType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDistributionType.FormattingEnabled = true;
            cbDistributionType.Name = VolumeOverlayForm.ResolveResourceString(9, null, 3, 914841628);
            cbDistributionType.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // PriceStepModeComboBox
            //
            controls.TableLayout.SetColumnSpan(controls.PriceStepModeComboBox, 3);
            controls.PriceStepModeComboBox.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632183, 7, null);
            resources.ApplyResources(controls.PriceStepModeComboBox, miraFen.Resources.frmStrategySettings.DecodeString('\u00D1', 22, 2014818349, 8));
            controls.PriceStepModeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            controls.PriceStepModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.PriceStepModeComboBox.FormattingEnabled = true;
            controls.PriceStepModeComboBox.Name = miraFen.Resources.frmStrategySettings.DecodeString('\u00BC', 31, 2014818340, 1);
            controls.PriceStepModeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // ndPriceStep
            //
            ndPriceStep.AllowEmptyState = false;
            miraFen.Properties.Resources.SetInputOption<beeUI.beeDoubleInput>(ndPriceStep, true, '@', 2);
            miraFen.Resources.Images.SetInputMode<beeUI.beeDoubleInput>(ndPriceStep, false, '\u034C', 848);
            ndPriceStep.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763302, 'H', null, 8);
            ndPriceStep.BackgroundStyle.CornerType = eCornerType.Square;
            ndPriceStep.ButtonFreeText.Shortcut = eShortcut.F2;
            controls.TableLayout.SetColumnSpan(ndPriceStep, 3);
            ndPriceStep.DisplayFormat = VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.Resources.beeAnalyzerDialogManager), 1083452207, 8);
            resources.ApplyResources(ndPriceStep, miraFen.frmSelectChartGroup.DecodeString(838267289, null, 4));
            ndPriceStep.Increment = 1d;
            ndPriceStep.Name = miraFen.frmSelectChartGroup.DecodeString(838267291, null, 6);
            ndPriceStep.ShowUpDown = true;
            BacktestController.SetTriggerType<DevComponents.Editors.NumericInputBase>(ndPriceStep, (DevComponents.Editors.eTriggerType)2, '\u001B', 'j');
            //
            // StyleComboBox
            //
            controls.TableLayout.SetColumnSpan(StyleComboBox, 3);
            StyleComboBox.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632179, 3, null);
            resources.ApplyResources(StyleComboBox, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632190, 2, null));
            StyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            StyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            StyleComboBox.FormattingEnabled = true;
            StyleComboBox.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632191, 3, null);
            StyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // VolumePositionComboBox
            //
            controls.TableLayout.SetColumnSpan(controls.VolumePositionComboBox, 3);
            controls.VolumePositionComboBox.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632176, 0, null);
            resources.ApplyResources(controls.VolumePositionComboBox, PriceStyleSettingsPanel2.ResolveCachedString(2074763271, '_', null, 6));
            controls.VolumePositionComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            controls.VolumePositionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.VolumePositionComboBox.FormattingEnabled = true;
            controls.VolumePositionComboBox.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763268, '\u00AE', null, 5);
            controls.VolumePositionComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // StyleLabel
            //
            resources.ApplyResources(StyleLabel, miraFen.Resources.frmStrategySettings.DecodeString('n', 22, 2014818363, 3));
            controls.TableLayout.SetColumnSpan(StyleLabel, 3);
            StyleLabel.Name = miraFen.Resources.frmStrategySettings.DecodeString('\u00B8', 9, 2014818365, 5);
            //
            // chkInfoPanel
            //
            chkInfoPanel.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkInfoPanel, PriceStyleSettingsPanel2.ResolveCachedString(2074763316, 'S', null, 2));
            chkInfoPanel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763316, '\u0084', null, 2);
            chkInfoPanel.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // OptionLabel
            //
            resources.ApplyResources(controls.OptionLabel, VolumeOverlaySettingsPanel.DecodeString(typeof(TpoSettingsForm.RaceAndOrPositionLookup), 1083452175, 6));
            controls.TableLayout.SetColumnSpan(controls.OptionLabel, 3);
            controls.OptionLabel.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(HeikinAshiPriceStylePanel), 1083452161, 8);
            //
            // GridCheckBox
            //
            GridCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            controls.TableLayout.SetColumnSpan(GridCheckBox, 3);
            resources.ApplyResources(GridCheckBox, miraFen.frmSelectChartGroup.DecodeString(838267278, null, 6));
            GridCheckBox.Name = miraFen.frmSelectChartGroup.DecodeString(838267272, null, 0);
            GridCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // LayoutPanel
            //
            resources.ApplyResources(LayoutPanel, MainForm.DecodeString(null, 8, 900950011, typeof(miraFen.beeOptimizationDialogManager)));
            controls.TableLayout.SetColumnSpan(LayoutPanel, 6);
            LayoutPanel.Controls.Add(controls.OpenRangeColorButton, 5, 2);
            LayoutPanel.Controls.Add(chkOpenRange, 4, 2);
            LayoutPanel.Controls.Add(lblOpenRange, 3, 2);
            LayoutPanel.Controls.Add(cpInitialBalanceColor, 2, 2);
            LayoutPanel.Controls.Add(chkInitialBalance, 1, 2);
            LayoutPanel.Controls.Add(lblInitialBalance, 0, 2);
            LayoutPanel.Controls.Add(OutlineColorButton, 5, 1);
            LayoutPanel.Controls.Add(FillCheckBox, 4, 1);
            LayoutPanel.Controls.Add(lblValueAreaVolume, 3, 1);
            LayoutPanel.Controls.Add(cpValueAreaColor, 2, 1);
            LayoutPanel.Controls.Add(BorderCheckBox, 1, 1);
            LayoutPanel.Controls.Add(controls.ValueAreaLabel, 0, 1);
            LayoutPanel.Controls.Add(TertiaryColorButton, 5, 0);
            LayoutPanel.Controls.Add(controls.PocVolumeCheckBox, 4, 0);
            LayoutPanel.Controls.Add(CaptionLabel, 3, 0);
            LayoutPanel.Controls.Add(SecondaryColorButton, 2, 0);
            LayoutPanel.Controls.Add(EnableCheckBox, 1, 0);
            LayoutPanel.Controls.Add(lblPoc, 0, 0);
            LayoutPanel.Controls.Add(lblOpenLetter, 0, 3);
            LayoutPanel.Controls.Add(GridLabel, 3, 3);
            LayoutPanel.Controls.Add(lblLastPriceLine, 0, 4);
            LayoutPanel.Controls.Add(GridColorButton, 2, 3);
            LayoutPanel.Controls.Add(AxisColorButton, 5, 3);
            LayoutPanel.Controls.Add(AxisCheckBox, 1, 4);
            LayoutPanel.Controls.Add(cpLastPriceLineColor, 2, 4);
            LayoutPanel.Controls.Add(controls.LineStyleComboBox, 3, 4);
            LayoutPanel.Controls.Add(LineWidthInput, 4, 4);
            LayoutPanel.Name = MainForm.DecodeString(null, 3, 900950000, typeof(miraFen.Resources.ctlChartRibbon));
            controls.TableLayout.SetRowSpan(LayoutPanel, 5);
            //
            // OpenRangeColorButton
            //
            controls.OpenRangeColorButton.AccessibleRole = AccessibleRole.PushButton;
            controls.OpenRangeColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(controls.OpenRangeColorButton, miraFen.Resources.frmStrategySettings.DecodeString('V', 18, 2014818354, 1));
            controls.OpenRangeColorButton.Image = (Image)resources.GetObject(ConstantFactory.DecodeString('A', 3, '7', 813750068));
            controls.OpenRangeColorButton.Name = miraFen.Resources.frmStrategySettings.DecodeString('\u0005', 28, 2014818356, 7);
            controls.OpenRangeColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            controls.OpenRangeColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // chkOpenRange
            //
            chkOpenRange.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkOpenRange, ChartGroupForm.DecodeString(typeof(miraFen.Resources.ctlSidebarStrategy), 3, 1120990615));
            chkOpenRange.Name = ChartGroupForm.DecodeString(typeof(miraFen.Resources.DataManager), 8, 1120990620);
            chkOpenRange.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // lblOpenRange
            //
            resources.ApplyResources(lblOpenRange, MainForm.DecodeString(null, 5, 900949984, typeof(ControlHelper.TypeRefA)));
            lblOpenRange.Name = MainForm.DecodeString(null, 4, 900949985, typeof(miraFen.ctlChart.ChartTypeRefA));
            //
            // cpInitialBalanceColor
            //
            cpInitialBalanceColor.AccessibleRole = AccessibleRole.PushButton;
            cpInitialBalanceColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(cpInitialBalanceColor, PriceStyleSettingsPanel2.ResolveCachedString(2074763275, '}', null, 1));
            cpInitialBalanceColor.Image = (Image)resources.GetObject(miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632128, 3, null));
            cpInitialBalanceColor.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763276, '\u0094', null, 6);
            cpInitialBalanceColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpInitialBalanceColor.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // chkInitialBalance
            //
            chkInitialBalance.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(chkInitialBalance, ConstantFactory.DecodeString('z', 0, '\u00E9', 813750090));
            chkInitialBalance.Name = ConstantFactory.DecodeString('\u00C5', 5, '\u0099', 813750095);
            chkInitialBalance.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // lblInitialBalance
            //
            resources.ApplyResources(lblInitialBalance, miraFen.Resources.CtlPriceStyleTPOView.DecodeString(4, typeof(BacktestController.TypeRef), 152428063));
            lblInitialBalance.Name = miraFen.Resources.CtlPriceStyleTPOView.DecodeString(0, typeof(miraFen.Resources.CtlPriceStyleCandlesFootprint), 152428059);
            //
            // OutlineColorButton
            //
            OutlineColorButton.AccessibleRole = AccessibleRole.PushButton;
            OutlineColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(OutlineColorButton, miraFen.Resources.frmStrategySettings.DecodeString('\u00FB', 17, 2014818366, 8));
            OutlineColorButton.Image = (Image)resources.GetObject(miraFen.frmSelectChartGroup.DecodeString(838267309, null, 0));
            OutlineColorButton.Name = miraFen.Resources.frmStrategySettings.DecodeString('R', 9, 2014818353, 7);
            OutlineColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            OutlineColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // FillCheckBox
            //
            FillCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(FillCheckBox, VolumeOverlaySettingsPanel.DecodeString(typeof(ExpertSidebar), 1083452166, 4));
            FillCheckBox.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(AlertsPanel.TypeRef), 1083452163, 1);
            FillCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // lblValueAreaVolume
            //
            resources.ApplyResources(lblValueAreaVolume, PriceStyleSettingsPanel2.ResolveCachedString(2074763267, '\u00CE', null, 7));
            lblValueAreaVolume.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763266, '-', null, 6);
            //
            // cpValueAreaColor
            //
            cpValueAreaColor.AccessibleRole = AccessibleRole.PushButton;
            cpValueAreaColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(cpValueAreaColor, VolumeOverlayForm.ResolveResourceString(13, null, 3, 914841644));
            cpValueAreaColor.Image = (Image)resources.GetObject(ChartGroupForm.DecodeString(typeof(ResourceTypeHolder3), 2, 1120990611));
            cpValueAreaColor.Name = VolumeOverlayForm.ResolveResourceString(16, null, 7, 914841640);
            cpValueAreaColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpValueAreaColor.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // BorderCheckBox
            //
            BorderCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(BorderCheckBox, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632134, 8, null));
            BorderCheckBox.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632134, 8, null);
            BorderCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // ValueAreaLabel
            //
            resources.ApplyResources(controls.ValueAreaLabel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632157, 4, null));
            controls.ValueAreaLabel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632155, 2, null);
            //
            // TertiaryColorButton
            //
            TertiaryColorButton.AccessibleRole = AccessibleRole.PushButton;
            TertiaryColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(TertiaryColorButton, VolumeOverlayForm.ResolveResourceString(14, null, 0, 914841636));
            TertiaryColorButton.Image = (Image)resources.GetObject(ChartGroupForm.DecodeString(typeof(AlertsPanel.StaticInitMarker), 5, 1120990625));
            TertiaryColorButton.Name = VolumeOverlayForm.ResolveResourceString(16, null, 2, 914841638);
            TertiaryColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            TertiaryColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // PocVolumeCheckBox
            //
            controls.PocVolumeCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(controls.PocVolumeCheckBox, VolumeOverlaySettingsPanel.DecodeString(typeof(ValueWriter), 1083452282, 5));
            controls.PocVolumeCheckBox.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.OnGetActiveChartDelegate), 1083452287, 0);
            controls.PocVolumeCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // CaptionLabel
            //
            resources.ApplyResources(CaptionLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763317, '\u000F', null, 6));
            CaptionLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763312, '\u00A2', null, 3);
            //
            // SecondaryColorButton
            //
            SecondaryColorButton.AccessibleRole = AccessibleRole.PushButton;
            SecondaryColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(SecondaryColorButton, miraFen.Resources.frmStrategySettings.DecodeString('\u00D2', 31, 2014818318, 7));
            SecondaryColorButton.Image = (Image)resources.GetObject(miraFen.frmSelectChartGroup.DecodeString(838267312, null, 8));
            SecondaryColorButton.Name = miraFen.Resources.frmStrategySettings.DecodeString('%', 6, 2014818317, 4);
            SecondaryColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            SecondaryColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // EnableCheckBox
            //
            EnableCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(EnableCheckBox, VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.ChartTypeRefB), 1083452286, 6));
            EnableCheckBox.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(EstimateTimeControl), 1083452283, 3);
            EnableCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // lblPoc
            //
            resources.ApplyResources(lblPoc, MainForm.DecodeString(null, 1, 900949984, typeof(BacktestController.ColorSwatch)));
            lblPoc.Name = MainForm.DecodeString(null, 2, 900949987, typeof(miraFen.ctlChart.ChartTypeRefC));
            //
            // lblOpenLetter
            //
            resources.ApplyResources(lblOpenLetter, miraFen.Resources.frmStrategySettings.DecodeString('\u00F6', 1, 2014818317, 1));
            lblOpenLetter.Name = miraFen.Resources.frmStrategySettings.DecodeString('\u00C7', 25, 2014818316, 0);
            //
            // GridLabel
            //
            resources.ApplyResources(GridLabel, PriceStyleSettingsPanel2.ResolveCachedString(2074763376, '\u00AD', null, 7));
            GridLabel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763383, '=', null, 0);
            //
            // lblLastPriceLine
            //
            resources.ApplyResources(lblLastPriceLine, MainForm.DecodeString(null, 6, 900950000, typeof(ColoredAreaEditor.IndicatorFilter)));
            lblLastPriceLine.Name = MainForm.DecodeString(null, 4, 900950002, typeof(MainForm.StaticInitializer));
            //
            // GridColorButton
            //
            GridColorButton.AccessibleRole = AccessibleRole.PushButton;
            GridColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(GridColorButton, MainForm.DecodeString(null, 6, 900949963, typeof(AlertsPanel.StaticInitMarker)));
            GridColorButton.Image = (Image)resources.GetObject(VolumeOverlaySettingsPanel.DecodeString(typeof(miraFen.ctlChart.ChartTypeRefD), 1083452279, 2));
            GridColorButton.Name = MainForm.DecodeString(null, 5, 900949960, typeof(miraFen.ctlChart.ChartTypeRefE));
            GridColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            GridColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // AxisColorButton
            //
            AxisColorButton.AccessibleRole = AccessibleRole.PushButton;
            AxisColorButton.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(AxisColorButton, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632115, 0, null));
            AxisColorButton.Image = (Image)resources.GetObject(VolumeOverlayForm.ResolveResourceString(1, null, 4, 914841637));
            AxisColorButton.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632112, 3, null);
            AxisColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            AxisColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // AxisCheckBox
            //
            AxisCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(AxisCheckBox, PriceStyleSettingsPanel2.ResolveCachedString(2074763379, '\u0017', null, 3));
            AxisCheckBox.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763379, 'N', null, 3);
            AxisCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // cpLastPriceLineColor
            //
            cpLastPriceLineColor.AccessibleRole = AccessibleRole.PushButton;
            cpLastPriceLineColor.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(cpLastPriceLineColor, ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.OnGetSpeechStatusDelegate), 1, 1120990654));
            cpLastPriceLineColor.Image = (Image)resources.GetObject(MainForm.DecodeString(null, 0, 900949952, typeof(miraFen.ctlChart.ChartTypeRef2)));
            cpLastPriceLineColor.Name = ChartGroupForm.DecodeString(typeof(miraFen.ctlChart.ChartTypeRefF), 2, 1120990653);
            cpLastPriceLineColor.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            cpLastPriceLineColor.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // LineStyleComboBox
            //
            controls.LineStyleComboBox.DisplayMember = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632183, 7, null);
            resources.ApplyResources(controls.LineStyleComboBox, miraFen.Resources.frmStrategySettings.DecodeString('\u00AE', 1, 2014818338, 0));
            controls.LineStyleComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            controls.LineStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.LineStyleComboBox.FormattingEnabled = true;
            controls.LineStyleComboBox.Name = miraFen.Resources.frmStrategySettings.DecodeString('\u00DA', 30, 2014818342, 4);
            controls.LineStyleComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // LineWidthInput
            //
            LineWidthInput.AllowEmptyState = false;
            LineWidthInput.BackgroundStyle.Class = PriceStyleSettingsPanel2.ResolveCachedString(2074763311, '\u00EF', null, 1);
            LineWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            LineWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            LayoutPanel.SetColumnSpan(LineWidthInput, 2);
            resources.ApplyResources(LineWidthInput, PriceStyleSettingsPanel2.ResolveCachedString(2074763387, '\u00D4', null, 6));
            LineWidthInput.MinValue = 1;
            LineWidthInput.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763390, '\u00A9', null, 3);
            LineWidthInput.ShowUpDown = true;
            LineWidthInput.Value = 1;
            //
            // lblFullWidth
            //
            resources.ApplyResources(lblFullWidth, PriceStyleSettingsPanel2.ResolveCachedString(2074763309, 'o', null, 8));
            lblFullWidth.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763309, '\u0019', null, 8);
            //
            // FullWidthCheckBox
            //
            controls.FullWidthCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(controls.FullWidthCheckBox, ConstantFactory.DecodeString('\u00AC', 0, '#', 813750087));
            controls.FullWidthCheckBox.Name = ConstantFactory.DecodeString('\u00A5', 1, '\u00EB', 813750086);
            controls.FullWidthCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // TpoSettingsForm
            //
            resources.ApplyResources(this, MainForm.DecodeString(null, 5, 900949996, typeof(ChartSettingsPanel.TradingHoursClosure)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controls.MainPanel);
            Name = MainForm.DecodeString(null, 6, 900949979, typeof(ControlHelper.TypeRefB));
            controls.MainPanel.ResumeLayout(false);
            controls.TableLayout.ResumeLayout(false);
            controls.TableLayout.PerformLayout();
            ((ISupportInitialize)ndPriceStep).EndInit();
            LayoutPanel.ResumeLayout(false);
            LayoutPanel.PerformLayout();
            ((ISupportInitialize)LineWidthInput).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Returns the parameters' PriceSource only when key1 XOR key2 equals 106; for any other
        /// pair it returns the enum's default value without reading the parameters.
        /// </summary>
        internal static PointAndFigureParameters.PriceSourceEnum GetPriceSource<T0>(T0 parameters, short key1, short key2) where T0 : PointAndFigureParameters
        {
            if ((key1 ^ key2) - 106 == 0)
            {
                return parameters.PriceSource;
            }
            return default(PointAndFigureParameters.PriceSourceEnum);
        }

        /// <summary>
        /// Returns Math.Sign(value), which is -1, 0 or 1, when key1 XOR key2 is 44, and returns 4
        /// otherwise, a value outside Math.Sign's range.
        /// </summary>
        internal static int SignOf(double value, short key1, short key2)
        {
            if ((key1 ^ key2) - 44 == 0)
            {
                return Math.Sign(value);
            }
            return 4;
        }

        /// <summary>
        /// Logs the message as an error only when key1 XOR key2 is 85; otherwise it does nothing.
        /// </summary>
        internal static void LogError<T0, T1>(T0 logger, T1 message, char key1, char key2) where T0 : zalneBex.Logger
        {
            if ((key1 ^ key2) - 85 == 0)
            {
                logger.Error((object)message);
            }
        }

        /// <summary>
        /// Queries the chart only when the keys XOR to 38; the result is cast with as, so a result
        /// of another type also gives null.
        /// </summary>
        internal static PriceStyleParameters FetchPriceStyleParameters<T0>(T0 chart, PriceStyleEnum style, char key1, char key2) where T0 : StockChartControl
        {
            if ((key2 ^ key1) - 38 == 0)
            {
                return chart.GetPriceStyleParam(style) as PriceStyleParameters;
            }
            return null;
        }

        /// <summary>
        /// The key XOR picks the comparison: 61 gives first &lt; second, 62 gives first != second,
        /// and anything else gives false. For example, key1 = (char)61 and key2 = 0 give 61 - 61 =
        /// 0, the less-than case.
        /// </summary>
        internal static bool CompareDates(DateTime first, DateTime second, char key1, int key2)
        {
            switch ((key1 ^ key2) - 61)
            {
                case 0:
                    return first < second;
                case 1:
                    return first != second;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns the entry's net dividend when the keys XOR to 4, and a fixed constant otherwise.
        /// </summary>
        internal static double GetNetDividendAmount<T0>(T0 entry, char key1, short key2) where T0 : renlaVel.DividendEntry
        {
            if ((key1 ^ key2) - 4 == 0)
            {
                return renlaVel.Dividends.GetNetDividend(entry);
            }
            return 0.3267861735701791;
        }

        /// <summary>
        /// Selects by key XOR: 96 gives the fore colour, 97 the down colour, 98 the horizontal
        /// separator colour, and any other value the default D2DColor.
        /// </summary>
        internal static D2DColor GetChartColor<T0>(T0 chart, short key1, int key2) where T0 : StockChartControl
        {
            switch ((key1 ^ key2) - 96)
            {
                case 0:
                    return chart.ChartForeColor;
                case 1:
                    return chart.DownColor;
                case 2:
                    return chart.HorizontalSeparatorColor;
                default:
                    return default(D2DColor);
            }
        }

        /// <summary>
        /// Returns the table's RowCount when the keys XOR to 44, and 9 otherwise.
        /// </summary>
        internal static int GetRowCount<T0>(T0 table, int key1, char key2) where T0 : TableLayoutPanel
        {
            if ((key1 ^ key2) - 44 == 0)
            {
                return table.RowCount;
            }
            return 9;
        }

        /// <summary>
        /// Returns the download result when the keys XOR to 83, and null otherwise. Reading Result
        /// throws if the download failed or was cancelled.
        /// </summary>
        internal static string GetDownloadedString<T0>(T0 args, int key1, short key2) where T0 : System.Net.DownloadStringCompletedEventArgs
        {
            if ((key2 ^ key1) - 83 == 0)
            {
                return args.Result;
            }
            return null;
        }

        /// <summary>
        /// Sets UseCellValueAsButtonText only when the keys XOR to 51.
        /// </summary>
        internal static void SetCellButtonText<T0>(T0 control, bool value, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl
        {
            if ((key1 ^ key2) - 51 == 0)
            {
                control.UseCellValueAsButtonText = value;
            }
        }

        /// <summary>
        /// Sets the panel's canvas colour only when the keys XOR to 15.
        /// </summary>
        internal static void SetCanvasColor<T0>(T0 panel, Color color, short key1, int key2) where T0 : PanelControl
        {
            if ((key2 ^ key1) - 15 == 0)
            {
                panel.CanvasColor = color;
            }
        }

        /// <summary>
        /// When the keys XOR to 1, reads a 4-byte little-endian Int32 and advances the stream;
        /// otherwise it returns 11 without touching the reader.
        /// </summary>
        internal static int ReadInt<T0>(T0 reader, short key1, short key2) where T0 : System.IO.BinaryReader
        {
            if ((key2 ^ key1) - 1 == 0)
            {
                return reader.ReadInt32();
            }
            return 11;
        }

        /// <summary>
        /// Sets InitialCapital only when the keys XOR to 122.
        /// </summary>
        internal static void SetInitialCapital<T0>(T0 settings, double value, char key1, int key2) where T0 : calneVo.StrategySettings
        {
            if ((key2 ^ key1) - 122 == 0)
            {
                settings.InitialCapital = value;
            }
        }
        #endregion

        /// <summary>
        /// Maps each RaceAndORPositionEnum value to its display title; any value other than Left,
        /// Right and Both maps to an empty string.
        /// </summary>
        private static class RaceAndOrPositionLookup
        {
            public static string RaceAndOrPositionName(TPOParameters.RaceAndORPositionEnum position)
            {
                switch (position)
                {
                    case TPOParameters.RaceAndORPositionEnum.Left:
                        return miraFen.Resources.CtlPriceStyleTPOView.getPositionLeftTitle();
                    case TPOParameters.RaceAndORPositionEnum.Right:
                        return miraFen.Resources.CtlPriceStyleTPOView.getPositionRightTitle();
                    case TPOParameters.RaceAndORPositionEnum.Both:
                        return miraFen.Resources.CtlPriceStyleTPOView.getPositionBothTitle();
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Builds the title-to-value map for the IB/OR combo; SortedDictionary.Add throws
            /// ArgumentException if two enum values produce the same title.
            /// </summary>
            public static SortedDictionary<string, int> BuildRaceAndOrPositionMap()
            {
                SortedDictionary<string, int> items = new SortedDictionary<string, int>();
                foreach (TPOParameters.RaceAndORPositionEnum position in Enum.GetValues(typeof(TPOParameters.RaceAndORPositionEnum)).Cast<TPOParameters.RaceAndORPositionEnum>())
                {
                    items.Add(RaceAndOrPositionName(position), (int)position);
                }
                return items;
            }
        }

        private static class VolumePositionLookup
        {
            /// <summary>
            /// None, Left and Right get titles; Left and Right use the same resource titles as the
            /// IB/OR lookup.
            /// </summary>
            public static string VolumePositionName(TPOParameters.VolumePositionEnum position)
            {
                switch (position)
                {
                    case TPOParameters.VolumePositionEnum.None:
                        return miraFen.Resources.CtlPriceStyleTPOView.getPositionNoneTitle();
                    case TPOParameters.VolumePositionEnum.Left:
                        return miraFen.Resources.CtlPriceStyleTPOView.getPositionLeftTitle();
                    case TPOParameters.VolumePositionEnum.Right:
                        return miraFen.Resources.CtlPriceStyleTPOView.getPositionRightTitle();
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Builds the title-to-value map for the volume-position combo, in the same way and
            /// with the same duplicate-title rule as BuildRaceAndOrPositionMap.
            /// </summary>
            public static SortedDictionary<string, int> BuildVolumePositionMap()
            {
                SortedDictionary<string, int> items = new SortedDictionary<string, int>();
                foreach (TPOParameters.VolumePositionEnum position in Enum.GetValues(typeof(TPOParameters.VolumePositionEnum)).Cast<TPOParameters.VolumePositionEnum>())
                {
                    items.Add(VolumePositionName(position), (int)position);
                }
                return items;
            }
        }

        /// <summary>
        /// A plain holder that pairs a bar list with a grid; it has no behaviour, and both fields
        /// start as null.
        /// </summary>
        internal sealed class BarDataHolder
        {
            internal List<DataFeed.BarInterface> Bars;
            internal beeUI.beeSuperGrid Grid;

            internal BarDataHolder()
            {
            }
        }
    }
}
