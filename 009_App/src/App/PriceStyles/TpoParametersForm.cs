/*
 * Edits TPO price-style settings. The constructor fills the style, tick-size, position and
 * line-style combo boxes and attaches change handlers. SetParameters keeps a TPOParameters
 * reference and pushes its values into the controls through ApplyParameters, and BuildParameters
 * writes the controls back into that same kept object, which GetParameters returns. Each checkbox
 * handler enables or disables the colour or input controls tied to it, and ApplyParameters calls
 * every one of them directly after loading so the enabled states follow the loaded values. The
 * line-style combo is owner-drawn by OnLineStyleDrawItem, which paints a sample of each dash
 * pattern, and most of the remaining static methods forward to a single property or method.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StockChartDX;
using unvell.D2DLib;
using beeUI;

namespace App.PriceStyles
{
    internal sealed partial class TpoParametersForm : PriceStyleOptionsPanel
    {
        /// <summary>
        /// Builds each combo box in the same pattern: clear its item collection, add items with
        /// integer values, then select index 0, so a fresh panel shows the first entry everywhere
        /// before any parameters are applied. Handlers are attached only after all combos are
        /// filled and selected, so the initial selections do not run them.
        /// </summary>
        public TpoParametersForm()
        {
            InitializeComponent();

            PriceStyleSelector.GetComboItems(styleComboBox, 293, 371).Clear();
            // The style combo gets values 0 and 1. BuildParameters reads back only whether the
            // selected index is non-zero, and ApplyParameters selects 1 when the stored flag is
            // set.
            ChartStyleSettings.AddItems(styleComboBox, miraFen.Resources.CtlPriceStyleTPOView.ProfileStyleFirst(), 0, 542, 588);
            ChartStyleSettings.AddItems(styleComboBox, miraFen.Resources.CtlPriceStyleTPOView.ProfileStyleSecond(), 1, 365, 319);
            miraFen.Resources.Images.SetSelectedIndex(styleComboBox, 0, 'ĸ', 307);

            PriceStyleSelector.GetComboItems(tickSizeComboBox, 748, 698).Clear();
            // Tick-size items also carry values 0 and 1. Index 0 disables ratioInput in
            // OnTickSizeModeChanged, and only a non-zero index makes BuildParameters copy
            // ratioInput into the minimum price step.
            ChartStyleSettings.AddItems(tickSizeComboBox, miraFen.Resources.CtlPriceStyleTPOView.TickSizeAutomatic(), 0, 220, 142);
            ChartStyleSettings.AddItems(tickSizeComboBox, miraFen.Resources.CtlPriceStyleTPOView.TickSizeManual(), 1, 902, 980);
            miraFen.Resources.Images.SetSelectedIndex(tickSizeComboBox, 0, 'Ħ', 301);

            // ratioInput is configured with double.Epsilon here, and ApplyParameters configures it
            // again with the stored minimum price step once parameters arrive.
            VolumeOverlayPanel.ConfigureDoubleInput(ratioInput, double.Epsilon, '˘', 'ʿ');

            PriceStyleSelector.GetComboItems(fontComboBox, 377, 303).Clear();
            // The map is a SortedDictionary keyed by display text, so items are added in
            // alphabetical order of their text rather than in enum order, and index 0 picks the
            // alphabetically first name. Loading and saving therefore go by item value through
            // ComboItem, never by index.
            SortedDictionary<string, int> ibPositions = RaceAndOrPositionNames.BuildRaceAndOrPositionMap();
            if (ibPositions != null)
            {
                foreach (KeyValuePair<string, int> pair in ibPositions)
                {
                    ChartStyleSettings.AddItems(fontComboBox, pair.Key, pair.Value, 178, 224);
                }
                // Index 0 is selected only when at least one item was added from the map.
                if (PriceStyleSelector.GetComboItems(fontComboBox, 128, 214).Count > 0)
                {
                    miraFen.Resources.Images.SetSelectedIndex(fontComboBox, 0, '\u000E', 5);
                }
            }

            // The period combo of tpoControls is filled from the volume-position map in the same
            // sorted, value-carrying way as the font combo above.
            PriceStyleSelector.GetComboItems(tpoControls.PeriodCombo, 744, 702).Clear();
            SortedDictionary<string, int> volumePositions = VolumePositionNames.BuildVolumePositionMap();
            if (volumePositions != null)
            {
                foreach (KeyValuePair<string, int> pair in volumePositions)
                {
                    ChartStyleSettings.AddItems(tpoControls.PeriodCombo, pair.Key, pair.Value, 527, 605);
                }
                if (PriceStyleSelector.GetComboItems(tpoControls.PeriodCombo, 75, 29).Count > 0)
                {
                    miraFen.Resources.Images.SetSelectedIndex(tpoControls.PeriodCombo, 0, 'ȿ', 564);
                }
            }

            PriceStyleSelector.GetComboItems(lastPriceLineStyleComboBox, 128, 214).Clear();
            // Each dash style becomes an item whose value is the D2DDashStyle cast to int, and
            // OnLineStyleDrawItem casts that value back to choose the pattern it paints.
            foreach (KeyValuePair<string, D2DDashStyle> pair in D2DDashStyleExtensions.GetAvailableItems(false))
            {
                ChartStyleSettings.AddItems(lastPriceLineStyleComboBox, pair.Key, (int)pair.Value, 921, 971);
            }
            ChartSelectionPanel.SetComboSelection(lastPriceLineStyleComboBox, 2, 550, 564);

            // Handler wiring: each checkbox toggles the enabled state of its colour control, the
            // tick-size combo toggles ratioInput and the hint label, and showPriceCheckBox toggles
            // all the last-price-line controls.
            miraFen.Resources.CtlPriceSyleTPOOther.AddSelectedIndexChanged(tickSizeComboBox, new EventHandler(OnTickSizeModeChanged), 88, 92);
            tpoControls.VisibleCheckBox.CheckedChanged += new EventHandler(OnInitialBalanceCheckedChanged);
            openRangeCheckBox.CheckedChanged += new EventHandler(OnOpenRangeCheckedChanged);
            pocCheckBox.CheckedChanged += new EventHandler(OnPocCheckedChanged);
            tpoControls.EnableCheckBox.CheckedChanged += new EventHandler(OnValueAreaCheckedChanged);
            pocVolumeLineCheckBox.CheckedChanged += new EventHandler(OnPocVolumeLineCheckedChanged);
            tpoControls.ShowCheckBox.CheckedChanged += new EventHandler(OnValueAreaVolumeCheckedChanged);
            showPriceCheckBox.CheckedChanged += new EventHandler(OnLastPriceLineCheckedChanged);
            // OwnerDrawVariable hands item painting to OnLineStyleDrawItem, which draws a line
            // sample instead of the item text.
            lastPriceLineStyleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            lastPriceLineStyleComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(OnLineStyleDrawItem);
            // Row 12 of the settings table is set to zero height, so whatever it holds takes no
            // space.
            tpoControls.SettingsTable.RowStyles[12].Height = 0f;
        }

        /// <summary>
        /// Returns the kept TPOParameters after writing the controls into it, or null while
        /// SetParameters has not yet received a TPOParameters.
        /// </summary>
        public override PriceStyleParameters GetParameters()
        {
            return BuildParameters();
        }

        /// <summary>
        /// Anything other than a TPOParameters is ignored, and the previously kept object stays in
        /// place. The reference itself is kept, so later BuildParameters calls modify the caller's
        /// object.
        /// </summary>
        public override void SetParameters(PriceStyleParameters parameters)
        {
            TPOParameters tpo = parameters as TPOParameters;
            if (tpo == null)
            {
                return;
            }
            tpoParameters = tpo;
            ApplyParameters(tpo);
        }

        /// <summary>
        /// Pushes values into the controls without changing the kept object. If a different
        /// TPOParameters is applied here, BuildParameters still writes into the one received by
        /// SetParameters.
        /// </summary>
        public override void ApplyParameters(PriceStyleParameters parameters)
        {
            TPOParameters tpo = parameters as TPOParameters;
            if (tpo == null)
            {
                return;
            }

            miraFen.Resources.Images.SetSelectedIndex(styleComboBox, AreaSettingsForm.ReadFlag(tpo, 'Ô', 167) ? 1 : 0, '\u038B', 896);
            // The tick-size index is the inverse of the flag: a set flag selects 0 and a clear
            // flag selects 1. This matches BuildParameters, which passes tickSizeIndex == 0.
            miraFen.Resources.Images.SetSelectedIndex(tickSizeComboBox, !BarDataGridForm.ReadTpoFlag(tpo, 433, 445) ? 1 : 0, 'ˌ', 711);
            // Called directly because SelectedIndexChanged does not fire when the index being set
            // is already selected, yet ratioInput's enabled state must still match the loaded
            // mode.
            OnTickSizeModeChanged(this, EventArgs.Empty);
            VolumeOverlayPanel.ConfigureDoubleInput(ratioInput, SignalColorPanel.GetMinPriceStep(tpo, 886, 806), 'Θ', 'Ͼ');
            // The format and value of ratioInput are set only when the stored step is greater than
            // double.Epsilon. For a zero step the input keeps its previous format and value.
            if (SignalColorPanel.GetMinPriceStep(tpo, 636, 556) > double.Epsilon)
            {
                double step = miraFen.Resources.chartBacktest.ComputeIncrement(SignalColorPanel.GetMinPriceStep(tpo, 606, 526), true, 'ɗ', 'ȋ');
                // The display format has one '0' per decimal counted from the step. If
                // CountDecimals returns 2, the format is the first DecodeText result followed by
                // "00"; with 0 decimals the second DecodeText result is used alone.
                int decimals = miraFen.Resources.frmSelectChartGroup.CountDecimals(SignalColorPanel.GetMinPriceStep(tpo, 18, 66), 'ɗ', 557);
                miraFen.Resources.CtlPriceStyleCandlesFootprint.SetDisplayFormat(ratioInput, decimals > 0
                    ? ImbalanceSettingsPanel.ConcatPair(miraFen.Resources.ctlChartRibbon.DecodeText(19, 1049562630, 5), new string('0', decimals), 322, 'Ō')
                    : miraFen.Resources.ctlChartRibbon.DecodeText(28, 1049562628, 3), 843, 880);
                miraFen.Resources.chartBacktest.SetInputValue(ratioInput, step, 'Ƞ', 'ɖ');
            }

            // Each flag checkbox is set from its own reader. showVolumeCheckBox has no change
            // handler and enables nothing.
            SignalColorPanel.SetChecked(showVolumeCheckBox, ChartGroupDialog.ReadTpoOption(tpo, 230, 247), 392, 437);
            SignalColorPanel.SetChecked(pocCheckBox, miraFen.Resources.Common.GetTpoFlag(tpo, 'Ī', 'ŉ'), 627, 590);
            SignalColorPanel.SetChecked(pocVolumeLineCheckBox, ObjectPropertiesPanel.GetPocVolumeLineVisible(tpo, '×', '\u0099'), 825, 772);
            SignalColorPanel.SetChecked(tpoControls.EnableCheckBox, miraFen.Resources.Common.GetTpoFlag(tpo, 'Ϥ', '\u0380'), 876, 849);
            SignalColorPanel.SetChecked(tpoControls.ShowCheckBox, StyleOptionsPanel.IsTpoOptionEnabled(tpo, 160, '\u008C'), 167, 154);
            SignalColorPanel.SetChecked(tpoControls.VisibleCheckBox, miraFen.Resources.Common.GetTpoFlag(tpo, '͐', '̵'), 197, 248);
            SignalColorPanel.SetChecked(openRangeCheckBox, ChartGroupDialog.ReadTpoOption(tpo, 339, 321), 559, 530);

            // The handlers are called directly so the colour buttons follow the loaded checkbox
            // states even when a Checked value did not change and CheckedChanged did not fire.
            OnPocCheckedChanged(this, EventArgs.Empty);
            OnPocVolumeLineCheckedChanged(this, EventArgs.Empty);
            OnValueAreaCheckedChanged(this, EventArgs.Empty);
            OnValueAreaVolumeCheckedChanged(this, EventArgs.Empty);
            OnInitialBalanceCheckedChanged(this, EventArgs.Empty);
            OnOpenRangeCheckedChanged(this, EventArgs.Empty);

            miraFen.ctlStrategySettingsBrokerCosts.SetSelectedColor(colorButtonOne, TypeHelpers.GetPocColor(tpo, 515, 571), '̾', '̪');
            pocVolumeLineColorButton.SelectedColor = tpo.POCVolumeLineColor;
            colorButtonTwo.SelectedColor = tpo.ValueAreaColor;
            tpoControls.AccentColorButton.SelectedColor = tpo.ValueAreaVolumeColor;
            initialBalanceColorButton.SelectedColor = tpo.InitialBalanceColor;
            colorButtonThree.SelectedColor = tpo.OpenRangeColor;
            openLetterColorButton.SelectedColor = tpo.OpenLetterColor;
            closePriceColorButton.SelectedColor = tpo.ClosePriceColor;
            showPriceCheckBox.Checked = tpo.DrawLastPriceLine;
            priceColorButton.SelectedColor = tpo.LastPriceLineColor.ToGDIColor();
            // Width is rounded and clamped to at least 1. For example, 0.4 rounds to 0 and becomes
            // 1, and 2.5 rounds to 2 because Math.Round defaults to rounding half to even.
            widthInput.Value = Math.Max((int)Math.Round((double)tpo.LastPriceLineWidth), 1);
            // Selected by item value rather than index, because the item order comes from
            // GetAvailableItems or from sorted text, not from enum order.
            ComboItem.SetComboItem(lastPriceLineStyleComboBox, (int)tpo.LastPriceLineStyle);
            showGridCheckBox.Checked = tpo.LastPriceLineFullWidth;
            // Runs after the line fields are set, so the colour, style, width, unit label and
            // full-width checkbox are enabled only while the last price line is shown.
            OnLastPriceLineCheckedChanged(this, EventArgs.Empty);
            ComboItem.SetComboItem(fontComboBox, (int)tpo.IBAndORPosition);
            ComboItem.SetComboItem(tpoControls.PeriodCombo, (int)tpo.VolumePosition);
            infoPanelCheckBox.Checked = tpo.InfoPanel;
        }

        /// <summary>
        /// Writes every control back into the kept TPOParameters and returns that same object. The
        /// index-based settings are reduced to booleans: style index non-zero and tick-size index
        /// zero. The minimum price step is written only when the tick-size index is non-zero, so
        /// with index 0 the stored step keeps its previous value.
        /// </summary>
        internal TPOParameters BuildParameters()
        {
            if (tpoParameters == null)
            {
                return null;
            }

            int styleIndex = GridExtensions.GetSelectedIndex(styleComboBox, 0, 'Ź', 368);
            miraFen.Resources.chartSignal.SetTpoSetting(tpoParameters, styleIndex != 0, 751, 712);
            int tickSizeIndex = GridExtensions.GetSelectedIndex(tickSizeComboBox, 0, 'ŗ', 350);
            miraFen.Resources.chartSignal.SetTpoSetting(tpoParameters, tickSizeIndex == 0, 350, 374);
            if (tickSizeIndex != 0)
            {
                OrderChartHost.ApplyMinPriceStep(tpoParameters, miraFen.Resources.frmStrategySettings.GetInputValue(ratioInput, 146, 'ï'), 676, 663);
            }

            miraFen.Resources.ctlChartRibbon.SetTpoOption(tpoParameters, miraFen.Properties.Resources.IsChecked(showVolumeCheckBox, 8, '*'), 309, 'ţ');
            LineOnCloseSettingsForm.SetTpoFlags(tpoParameters, miraFen.Properties.Resources.IsChecked(pocCheckBox, 839, 'ͥ'), 694, '˅');
            miraFen.Resources.DataManager.SetTpoFlag(tpoParameters, miraFen.Properties.Resources.IsChecked(pocVolumeLineCheckBox, 743, '˅'), 699, 663);
            miraFen.Resources.chartSignal.SetTpoSetting(tpoParameters, miraFen.Properties.Resources.IsChecked(tpoControls.EnableCheckBox, 862, 'ͼ'), 420, 397);
            CandlesPriceStyleForm.SetTpoFlags(tpoParameters, miraFen.Properties.Resources.IsChecked(tpoControls.ShowCheckBox, 986, 'ϸ'), 'ʪ', 727);
            miraFen.Resources.ctlChartRibbon.SetTpoOption(tpoParameters, miraFen.Properties.Resources.IsChecked(tpoControls.VisibleCheckBox, 84, 'v'), 265, 'Ş');
            miraFen.Resources.chartSignal.SetTpoSetting(tpoParameters, miraFen.Properties.Resources.IsChecked(openRangeCheckBox, 601, 'ɻ'), 855, 893);

            ChartGroupForm.ApplyPocColor(tpoParameters, CandlesPriceStyleForm.GetPickerColor(colorButtonOne, 'Ȏ', 568), 236, 128);
            VolumeOverlayPanel.ConfigureTpoLineColor(tpoParameters, CandlesPriceStyleForm.GetPickerColor(pocVolumeLineColorButton, 'ə', 623), 124, 90);
            ChartSelectionPanel.SetValueAreaColor(tpoParameters, CandlesPriceStyleForm.GetPickerColor(colorButtonTwo, 'ʺ', 652), 513, 617);
            miraFen.Resources.frmEditData_it.SetValueAreaVolumeColor(tpoParameters, CandlesPriceStyleForm.GetPickerColor(tpoControls.AccentColorButton, 'ǩ', 479), 'Ʉ', 553);
            tpoParameters.InitialBalanceColor = initialBalanceColorButton.SelectedColor;
            tpoParameters.OpenRangeColor = colorButtonThree.SelectedColor;
            tpoParameters.OpenLetterColor = openLetterColorButton.SelectedColor;
            tpoParameters.ClosePriceColor = closePriceColorButton.SelectedColor;
            tpoParameters.DrawLastPriceLine = showPriceCheckBox.Checked;
            // Colours from the GDI colour button are converted to D2DColor for the last price
            // line, the reverse of ToGDIColor in ApplyParameters.
            tpoParameters.LastPriceLineColor = D2DColor.FromGDIColor(priceColorButton.SelectedColor);
            tpoParameters.LastPriceLineWidth = (float)widthInput.Value;
            // The combo values are cast straight to the enums. This relies on the constructor
            // having added the items with each enum's int values.
            tpoParameters.LastPriceLineStyle = (D2DDashStyle)ComboItem.GetComboValue(lastPriceLineStyleComboBox, 2);
            tpoParameters.LastPriceLineFullWidth = showGridCheckBox.Checked;
            tpoParameters.IBAndORPosition = (TPOParameters.RaceAndORPositionEnum)ComboItem.GetComboValue(fontComboBox, 2);
            tpoParameters.VolumePosition = (TPOParameters.VolumePositionEnum)ComboItem.GetComboValue(tpoControls.PeriodCombo, 1);
            tpoParameters.InfoPanel = infoPanelCheckBox.Checked;
            return tpoParameters;
        }

        /// <summary>
        /// Index 0 disables ratioInput and the hint label, and any other index enables both.
        /// </summary>
        private void OnTickSizeModeChanged(object sender, EventArgs e)
        {
            int index = GridExtensions.GetSelectedIndex(tickSizeComboBox, 0, '"', 43);
            miraFen.Resources.frmObjectProperties.SetEnabled(tpoControls.HintLabel, index != 0, 72, 123);
            ratioInput.Enabled = index != 0;
        }

        /// <summary>
        /// Each of these handlers enables one colour button only while its checkbox is checked. The
        /// checkbox is read directly rather than through sender, so the handlers can be called with
        /// any sender, as ApplyParameters does.
        /// </summary>
        private void OnInitialBalanceCheckedChanged(object sender, EventArgs e)
        {
            initialBalanceColorButton.Enabled = miraFen.Properties.Resources.IsChecked(tpoControls.VisibleCheckBox, 393, 'ƫ');
        }

        private void OnOpenRangeCheckedChanged(object sender, EventArgs e)
        {
            colorButtonThree.Enabled = miraFen.Properties.Resources.IsChecked(openRangeCheckBox, 690, 'ʐ');
        }

        private void OnPocCheckedChanged(object sender, EventArgs e)
        {
            colorButtonOne.Enabled = miraFen.Properties.Resources.IsChecked(pocCheckBox, 408, 'ƺ');
        }

        private void OnValueAreaCheckedChanged(object sender, EventArgs e)
        {
            colorButtonTwo.Enabled = miraFen.Properties.Resources.IsChecked(tpoControls.EnableCheckBox, 618, 'Ɉ');
        }

        private void OnPocVolumeLineCheckedChanged(object sender, EventArgs e)
        {
            pocVolumeLineColorButton.Enabled = miraFen.Properties.Resources.IsChecked(pocVolumeLineCheckBox, 42, '\u0008');
        }

        private void OnValueAreaVolumeCheckedChanged(object sender, EventArgs e)
        {
            tpoControls.AccentColorButton.Enabled = miraFen.Properties.Resources.IsChecked(tpoControls.ShowCheckBox, 299, 'ĉ');
        }

        /// <summary>
        /// All five last-price-line controls follow showPriceCheckBox, including the full-width
        /// checkbox and the unit label of tpoControls.
        /// </summary>
        private void OnLastPriceLineCheckedChanged(object sender, EventArgs e)
        {
            miraFen.Resources.frmObjectProperties.SetEnabled(priceColorButton, miraFen.Properties.Resources.IsChecked(showPriceCheckBox, 313, 'ě'), 221, 238);
            miraFen.Resources.frmObjectProperties.SetEnabled(lastPriceLineStyleComboBox, miraFen.Properties.Resources.IsChecked(showPriceCheckBox, 486, 'Ǆ'), 827, 776);
            miraFen.Resources.frmObjectProperties.SetEnabled(widthInput, miraFen.Properties.Resources.IsChecked(showPriceCheckBox, 504, 'ǚ'), 1007, 988);
            tpoControls.UnitLabel.Enabled = showPriceCheckBox.Checked;
            showGridCheckBox.Enabled = showPriceCheckBox.Checked;
        }

        /// <summary>
        /// Paints one line-style item. It first fills the background in the normal or selected
        /// colour, then draws a 2-pixel-high sample of the item's dash style. The sample is centred
        /// vertically and inset 5 pixels at each side, for a width 10 less than the item. Brushes
        /// are created on each call and disposed in finally, and any exception during painting is
        /// caught, so the handler returns without throwing.
        /// </summary>
        private void OnLineStyleDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            System.Drawing.Brush backBrush = null;
            System.Drawing.Brush foreBrush = null;
            System.Drawing.Brush selectedBackBrush = null;
            System.Drawing.Brush selectedForeBrush = null;
            try
            {
                DevComponents.DotNetBar.Controls.ComboBoxEx combo = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
                // A sender that is not a ComboBoxEx, or a negative index with no item behind it,
                // draws nothing.
                if (combo == null || StyleOptionsPanel.GetDrawItemIndex(e, 736, 642) < 0)
                {
                    return;
                }
                ComboItem item = PriceStyleSelector.GetComboItems(combo, 859, 781)[StyleOptionsPanel.GetDrawItemIndex(e, 116, 22)] as ComboItem;
                if (item == null)
                {
                    return;
                }

                // The item value is the int written in the constructor, cast back to the dash
                // style.
                D2DDashStyle dashStyle = (D2DDashStyle)item.Value;
                DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metro = ArgsHelpers.GetMetroParameters(49, '/');
                System.Drawing.Color backColor = ImbalanceSettingsPanel.GetMetroColor(ref metro, 726, 650);
                // Each foreground colour is derived from its background with GetContrastColor,
                // once for the normal background and once for the selected one.
                System.Drawing.Color foreColor = miraFen.Resources.frmSelectChart.GetContrastColor(backColor, 809, 893);
                metro = ArgsHelpers.GetMetroParameters(924, '\u0382');
                System.Drawing.Color selectedBackColor = StyleOptionsPanel.GetBaseColor(ref metro, 'ʸ', 'ˈ');
                System.Drawing.Color selectedForeColor = miraFen.Resources.frmSelectChart.GetContrastColor(selectedBackColor, 583, 531);
                backBrush = new System.Drawing.SolidBrush(backColor);
                foreBrush = new System.Drawing.SolidBrush(foreColor);
                selectedBackBrush = new System.Drawing.SolidBrush(selectedBackColor);
                selectedForeBrush = new System.Drawing.SolidBrush(selectedForeColor);

                // The low bit of the draw state chooses the selected brushes; in DrawItemState
                // that bit is Selected.
                GraphicsHelpers.FillRectangle(miraFen.Resources.ctlChartRibbon.GetGraphics(e, 14, '6'),
                    ((int)miraFen.Resources.ctlSidebarBacktest.GetDrawState(e, 472, 'ǣ') & 1) == 1 ? selectedBackBrush : backBrush,
                    PriceStyleTpoForm.GetItemBounds(e, 320, 319), 'Þ', 171);
                System.Drawing.Brush lineBrush = ((int)miraFen.Resources.ctlSidebarBacktest.GetDrawState(e, 755, 'ˈ') & 1) == 1 ? selectedForeBrush : foreBrush;

                System.Drawing.Rectangle bounds;
                // A dash style with no case below gets only the background fill.
                switch (dashStyle)
                {
                    // Solid draws one bar from Left + 5, with a width 10 less than the item, at
                    // Top + Height / 2 - 1, for a 2-pixel line centred on the item.
                    case D2DDashStyle.Solid:
                    {
                        System.Drawing.Graphics graphics = miraFen.Resources.ctlChartRibbon.GetGraphics(e, 945, 'Ή');
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 55, 72);
                        int left = miraFen.frmSelectChartGroup.GetRectLeft(ref bounds, 461, 420) + 5;
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 119, 8);
                        int top = miraFen.Resources.ctlSidebarStrategy.GetRectTop(ref bounds, 333, 341);
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 135, 248);
                        int y = top + PriceStyleSettingsForm2.GetRectangleHeight(ref bounds, 27, 37) / 2 - 1;
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 684, 723);
                        GraphicsHelpers.FillRectangle(graphics, lineBrush, new System.Drawing.Rectangle(left, y, miraFen.Resources.chartBacktest.GetRectWidth(ref bounds, '̺', 859) - 10, 2), 'ȋ', 638);
                        break;
                    }
                    // Dash alternates 8-pixel dashes and 4-pixel gaps, and the do-while always
                    // paints a first dash, even on a very narrow item. For an item 40 wide, width
                    // starts at 30: dash to 22, gap to 18, dash to 10, gap to 6, dash to -2, then
                    // stop, giving three dashes.
                    case D2DDashStyle.Dash:
                    {
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 229, 154);
                        int width = miraFen.Resources.chartBacktest.GetRectWidth(ref bounds, 'ɟ', 574) - 10;
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 461, 434);
                        int x = miraFen.frmSelectChartGroup.GetRectLeft(ref bounds, 753, 664) + 5;
                        bool draw = true;
                        do
                        {
                            if (draw)
                            {
                                System.Drawing.Graphics graphics = miraFen.Resources.ctlChartRibbon.GetGraphics(e, 277, 'ĭ');
                                bounds = PriceStyleTpoForm.GetItemBounds(e, 796, 867);
                                int top = miraFen.Resources.ctlSidebarStrategy.GetRectTop(ref bounds, 832, 856);
                                bounds = PriceStyleTpoForm.GetItemBounds(e, 182, 201);
                                GraphicsHelpers.FillRectangle(graphics, lineBrush, new System.Drawing.Rectangle(x, top + PriceStyleSettingsForm2.GetRectangleHeight(ref bounds, 21, 43) / 2 - 1, 8, 2), '\u038B', 1022);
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
                        while (width >= 4);
                        break;
                    }
                    // Dot uses 6-pixel cells, each holding a 2x2 dot placed 4 pixels into the
                    // cell, and continues while at least 6 pixels remain. With width 30 this
                    // paints 5 dots.
                    case D2DDashStyle.Dot:
                    {
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 708, 699);
                        int width = miraFen.Resources.chartBacktest.GetRectWidth(ref bounds, '̒', 883) - 10;
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 1007, 912);
                        int x = miraFen.frmSelectChartGroup.GetRectLeft(ref bounds, 986, 947) + 5;
                        while (width >= 6)
                        {
                            System.Drawing.Graphics graphics = miraFen.Resources.ctlChartRibbon.GetGraphics(e, 102, '^');
                            bounds = PriceStyleTpoForm.GetItemBounds(e, 369, 270);
                            int top = miraFen.Resources.ctlSidebarStrategy.GetRectTop(ref bounds, 79, 87);
                            bounds = PriceStyleTpoForm.GetItemBounds(e, 565, 586);
                            GraphicsHelpers.FillRectangle(graphics, lineBrush, new System.Drawing.Rectangle(x + 4, top + PriceStyleSettingsForm2.GetRectangleHeight(ref bounds, 330, 372) / 2 - 1, 2, 2), '̠', 853);
                            x += 6;
                            width -= 6;
                        }
                        break;
                    }
                    // DashDot paints an 8-pixel dash, then a 10-pixel cell with a dot 4 pixels in,
                    // while at least 8 pixels remain. With width 30: dash (22 left), dot (12
                    // left), dash (4 left), then stop.
                    case D2DDashStyle.DashDot:
                    {
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 377, 262);
                        int width = miraFen.Resources.chartBacktest.GetRectWidth(ref bounds, 'ʾ', 735) - 10;
                        bounds = PriceStyleTpoForm.GetItemBounds(e, 930, 989);
                        int x = miraFen.frmSelectChartGroup.GetRectLeft(ref bounds, 217, 176) + 5;
                        bool dash = true;
                        while (width >= 8)
                        {
                            if (dash)
                            {
                                System.Drawing.Graphics graphics = miraFen.Resources.ctlChartRibbon.GetGraphics(e, 107, 'S');
                                bounds = PriceStyleTpoForm.GetItemBounds(e, 111, 16);
                                int top = miraFen.Resources.ctlSidebarStrategy.GetRectTop(ref bounds, 699, 675);
                                bounds = PriceStyleTpoForm.GetItemBounds(e, 391, 504);
                                GraphicsHelpers.FillRectangle(graphics, lineBrush, new System.Drawing.Rectangle(x, top + PriceStyleSettingsForm2.GetRectangleHeight(ref bounds, 630, 584) / 2 - 1, 8, 2), 'Ǜ', 430);
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                System.Drawing.Graphics graphics = miraFen.Resources.ctlChartRibbon.GetGraphics(e, 435, 'Ƌ');
                                bounds = PriceStyleTpoForm.GetItemBounds(e, 428, 467);
                                int top = miraFen.Resources.ctlSidebarStrategy.GetRectTop(ref bounds, 828, 804);
                                graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 4, top + e.Bounds.Height / 2 - 1, 2, 2));
                                x += 10;
                                width -= 10;
                            }
                            dash = !dash;
                        }
                        break;
                    }
                    // DashDotDot paints an 8-pixel dash, then a 16-pixel cell with two dots at
                    // offsets 4 and 10. With width 30: dash (22 left), two dots (6 left), then
                    // stop. This case reads e.Bounds and e.Graphics directly.
                    case D2DDashStyle.DashDotDot:
                    {
                        int width = e.Bounds.Width - 10;
                        int x = e.Bounds.Left + 5;
                        bool dash = true;
                        while (width >= 8)
                        {
                            if (dash)
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x, e.Bounds.Top + e.Bounds.Height / 2 - 1, 8, 2));
                                x += 8;
                                width -= 8;
                            }
                            else
                            {
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 4, e.Bounds.Top + e.Bounds.Height / 2 - 1, 2, 2));
                                e.Graphics.FillRectangle(lineBrush, new System.Drawing.Rectangle(x + 6 + 4, e.Bounds.Top + e.Bounds.Height / 2 - 1, 2, 2));
                                x += 16;
                                width -= 16;
                            }
                            dash = !dash;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Each brush is disposed only if it was created, since an early return or an
                // exception can leave some of them null.
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }
                if (foreBrush != null)
                {
                    foreBrush.Dispose();
                }
                if (selectedBackBrush != null)
                {
                    selectedBackBrush.Dispose();
                }
                if (selectedForeBrush != null)
                {
                    selectedForeBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Calls frmSelectChart.Initialize once, before the first use of the type, as C# static
        /// constructors do. The nested classes below do the same for themselves.
        /// </summary>
        static TpoParametersForm()
        {
            miraFen.Resources.frmSelectChart.Initialize();
        }

        internal static void SetGridPanelShadow<T0>(T0 panel, bool showDropShadow, short check1, char check2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ShowDropShadow = showDropShadow;
        }

        internal static void SetKagiUpColor<T0>(T0 parameters, D2DColor color, char check1, char check2) where T0 : KagiParameters
        {
            parameters.UpColor = color;
        }

        internal static D2DColor GetShadowColor<T0>(T0 parameters, int check1, short check2) where T0 : EquiVolumeShadowParameters
        {
            return parameters.UpOutlineColor;
        }

        /// <summary>
        /// The as-cast yields null if AsText returns something other than a string.
        /// </summary>
        internal static string FormatZonesLength(SupportResistanceZonesLength length, short check1, int check2)
        {
            return SupportResistanceZonesLengthExtensions.AsText(length) as string;
        }

        internal static AreaDrawingMode GetAreaDrawingMode<T0>(T0 area, int check1, char check2) where T0 : ColoredAreaData
        {
            return area.DrawingMode;
        }

        /// <summary>
        /// objectName goes through an as-cast, so an argument that is not a string reaches
        /// GetObjectEndValue as null.
        /// </summary>
        internal static double ReadObjectEndValue<T0, T1>(T0 chart, T1 objectName, char check1, int check2) where T0 : StockChartControl where T1 : class
        {
            return chart.GetObjectEndValue(objectName as string);
        }

        /// <summary>
        /// key and text go through as-casts, so arguments that are not strings reach
        /// AddSymbolObjectExt as null.
        /// </summary>
        internal static void AddSymbolObject<T0, T1, T2>(T1 chart, int record, double value, int panel, ObjectType objectType, T0 key, T2 text, double size, D2DColor color1, D2DColor color2, D2DColor color3, short check1, int check2) where T0 : class where T1 : StockChartControl where T2 : class
        {
            chart.AddSymbolObjectExt(record, value, panel, objectType, key as string, text as string, size, color1, color2, color3);
        }

        /// <summary>
        /// Chooses a colour from (check1 XOR check2) - 2: 0 gives ShortPositionBackground, 1 gives
        /// ProfitLossBackground, and anything else gives the default D2DColor. For example, 5 and 7
        /// XOR to 2, giving 0 and the short background, while 1 and 2 XOR to 3, giving 1 and the
        /// profit/loss background.
        /// </summary>
        internal static D2DColor GetOpenPositionColor<T0>(T0 settings, int check1, int check2) where T0 : OpenPositionSettings
        {
            switch ((check1 ^ check2) - 2)
            {
                case 0:
                    return settings.ShortPositionBackground;
                case 1:
                    return settings.ProfitLossBackground;
                default:
                    return default(D2DColor);
            }
        }

        internal static void SetTextAreaFontName<T0, T1>(T1 chart, T0 fontName, short check1, int check2) where T0 : class where T1 : StockChartControl
        {
            chart.TextAreaFontName = fontName as string;
        }

        /// <summary>
        /// first and second reach Strategy through as-casts, so arguments that are not strings
        /// arrive as null.
        /// </summary>
        internal static void InvokeStrategy<T0, T1, T2>(T1 form, T2 first, T0 second, short check1, short check2) where T0 : class where T1 : jallaLix.frmSignalNotification where T2 : class
        {
            form.Strategy(first as string, second as string);
        }

        internal static string GetResourceString<T0, T1, T2>(T1 manager, T0 name, T2 culture, char check1, int check2) where T0 : class where T1 : System.Resources.ResourceManager where T2 : System.Globalization.CultureInfo
        {
            return manager.GetString(name as string, culture);
        }

        /// <summary>
        /// Returns null when TickMark is not a GaugeTickMarkLabel.
        /// </summary>
        internal static DevComponents.Instrumentation.GaugeTickMarkLabel GetTickMarkLabel<T0>(T0 label, short check1, int check2) where T0 : DevComponents.Instrumentation.GaugeCustomLabel
        {
            return label.TickMark as DevComponents.Instrumentation.GaugeTickMarkLabel;
        }

        /// <summary>
        /// Turns each RaceAndORPositionEnum value into resource text and builds the text-to-value
        /// map from which the constructor fills the font combo.
        /// </summary>
        private static class RaceAndOrPositionNames
        {
            public static string RaceAndOrPositionToText(TPOParameters.RaceAndORPositionEnum position)
            {
                switch (position)
                {
                    case TPOParameters.RaceAndORPositionEnum.Left:
                        return miraFen.Resources.CtlPriceStyleTPOView.PositionLeft();
                    case TPOParameters.RaceAndORPositionEnum.Right:
                        return miraFen.Resources.CtlPriceStyleTPOView.PositionRight();
                    case TPOParameters.RaceAndORPositionEnum.Hidden:
                        return miraFen.Resources.CtlPriceStyleTPOView.PositionHidden();
                    default:
                        // Any value other than Left, Right and Hidden maps to the empty string.
                        return string.Empty;
                }
            }

            /// <summary>
            /// map.Add throws ArgumentException if two values produce the same text, so every enum
            /// value needs distinct text. Two values without a case would both map to the empty
            /// string and collide.
            /// </summary>
            public static SortedDictionary<string, int> BuildRaceAndOrPositionMap()
            {
                SortedDictionary<string, int> map = new SortedDictionary<string, int>();
                foreach (TPOParameters.RaceAndORPositionEnum position in ((IEnumerable)miraFen.ctlStrategySettingsBrokerCosts.GetEnumValues(typeof(TPOParameters.RaceAndORPositionEnum), 631, 516)).Cast<TPOParameters.RaceAndORPositionEnum>())
                {
                    map.Add(RaceAndOrPositionToText(position), (int)position);
                }
                return map;
            }

            static RaceAndOrPositionNames()
            {
                miraFen.Resources.frmSelectChart.Initialize();
            }
        }

        /// <summary>
        /// Applies the same scheme to VolumePositionEnum, producing the map for the period combo of
        /// tpoControls.
        /// </summary>
        private static class VolumePositionNames
        {
            public static string VolumePositionToText(TPOParameters.VolumePositionEnum position)
            {
                switch (position)
                {
                    case TPOParameters.VolumePositionEnum.None:
                        return miraFen.Resources.CtlPriceStyleTPOView.PositionNone();
                    case TPOParameters.VolumePositionEnum.Left:
                        return miraFen.Resources.CtlPriceStyleTPOView.PositionLeft();
                    case TPOParameters.VolumePositionEnum.Right:
                        return miraFen.Resources.CtlPriceStyleTPOView.PositionRight();
                    default:
                        return string.Empty;
                }
            }

            public static SortedDictionary<string, int> BuildVolumePositionMap()
            {
                SortedDictionary<string, int> map = new SortedDictionary<string, int>();
                foreach (TPOParameters.VolumePositionEnum position in ((IEnumerable)miraFen.ctlStrategySettingsBrokerCosts.GetEnumValues(typeof(TPOParameters.VolumePositionEnum), 291, 336)).Cast<TPOParameters.VolumePositionEnum>())
                {
                    // As above, duplicate texts make Add throw, and values other than None, Left
                    // and Right all map to the empty string.
                    map.Add(VolumePositionToText(position), (int)position);
                }
                return map;
            }

            static VolumePositionNames()
            {
                miraFen.Resources.frmSelectChart.Initialize();
            }
        }
    }
}
