/*
 * Edits one chart's settings in a modal form. The constructor copies the chart's current state
 * into the tabs' controls and wires the change handlers. The OK handler checks the chosen symbol
 * and periodicity against the data feed's features. It then either switches the chart to a new
 * selection and defers the style update until loading finishes, or copies the broker fields and
 * applies the style at once. priceStyleParameters is shared by PriceStyleChanged,
 * EditStyleButtonClick and ApplyChartSettings, so the last of the first two to run decides what
 * gets applied.
 */
using beeUI;
using DataFeed;
using StockChartDX;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using miraFen;
using lorreRia;
using unvell.D2DLib;
namespace App.PriceStyles
{
    /// <summary>
    /// Form used to change some of the chart's settings
    /// </summary>
    internal sealed partial class ChartSettingsForm : MetroForm
    {
        /// <summary>
        /// Chart being edited; it is read when the form opens and written by both apply paths of
        /// OkButtonClick.
        /// </summary>
        private readonly ctlChart chart;
        /// <summary>
        /// The three colours below start with the values set at the top of the constructor and are
        /// replaced only when the metro background is light.
        /// </summary>
        private readonly Color foregroundColor;
        private readonly Color accentColor;
        private readonly Color labelBackColor;
        /// <summary>
        /// Parameters for the selected price style, or null when the style has none;
        /// PriceStyleChanged resets it and EditStyleButtonClick replaces it when its dialog returns
        /// OK.
        /// </summary>
        private PriceStyleParameters priceStyleParameters;

        public ChartSettingsForm(ctlChart chart)
        {
            ui = new miraFen.Resources.frmSelectChart.SelectChartUi();
            foregroundColor = miraFen.Resources.frmOrderCancelOrder.ႤႰ(534, 592);
            accentColor = Color.PaleGreen;
            labelBackColor = Color.FromArgb(255, 223, 127);
            InitializeComponent();
            FootprintSettingsForm.SuspendAndRefresh(this, 500, 434);
            // Reading Handle also creates the window handle, so the handle exists before the
            // controls are filled from the chart below.
            if (!IsHandleCreated) CreateHandle();
            var __ = Handle;

            string imgPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 4, 736735217, 12L), RenkoSettingsControl.ႣႨ(4, 0L, 1868265518));
            // Without the icon file, the form keeps its default icon.
            if (File.Exists(imgPath))
            {
                Icon = new Icon(imgPath);
            }

            var tabColorTable = ChartHelpers.GetLinearGradientTable(ImbalanceSettingsPanel.GetSuperTabColorTable(tabControl, 'ˣ', 670), 55, 82);
            MetroColorGeneratorParameters metroParameters = ArgsHelpers.Ⴍ(360, 'Ŷ');
            tabColorTable.Colors = new Color[] { ImbalanceSettingsPanel.GetMetroColor(ref metroParameters, 499, 431) };
            var tabControlBoxColorTable = RenkoSettingsControl.ႷႠ(ImbalanceSettingsPanel.GetSuperTabColorTable(tabControl, 'ʨ', 725), 'ƭ', 429);
            metroParameters = ArgsHelpers.Ⴍ(82, 'L');
            BarDataGridForm.SetStateImage(tabControlBoxColorTable, StrategySettingsForm.ComputeLuminance(ImbalanceSettingsPanel.GetMetroColor(ref metroParameters, 163, 255), 569, 589) > 127 ? PriceStyleSettingsForm3.GetNamedColor('Ĉ', 368) : ImbalanceSettingsPanel.ResolveSystemColor(64, 127), 'ͣ', 817);
            metroParameters = ArgsHelpers.Ⴍ(701, 'ʣ');
            var isLightBackground = StrategySettingsForm.ComputeLuminance(ImbalanceSettingsPanel.GetMetroColor(ref metroParameters, 147, 207), 159, 235) > 127;
            // For a light background the accent, foreground and label colours are swapped out
            // before the label colour is used on the next line, so these steps must stay in this
            // order.
            if (isLightBackground)
            {
                accentColor = ImbalanceSettingsPanel.ResolveSystemColor(960, 897);
                foregroundColor = PriceStyleSettingsForm3.GetNamedColor('į', 342);
                labelBackColor = miraFen.Resources.frmOrderCancelOrder.ႤႰ(747, 684);
            }

            ui.Ⴈ.DescriptionLabel.BackColor = labelBackColor;
            // Handlers are attached before the values are loaded below, so loading that changes a
            // checkbox raises its CheckedChanged handler.
            selectionPanel.AddSelectionChangedHandler(new EventHandler(SelectionChanged));
            selectionPanel.AddIntegerChangedHandler(new EventHandler<int>(SelectionPanelHeightChanged));
            ui.Ⴅ.StyleChanged += new EventHandler(PriceStyleChanged);
            ui.Ⴅ.applyButton.Click += new EventHandler(EditStyleButtonClick);
            ui.Ⴅ.showVolumeCheck.CheckedChanged += new EventHandler(ShowSymbolCheckedChanged);
            ui.Ⴈ.EnableCheckBox.CheckedChanged += new EventHandler(OrdersCheckBoxCheckedChanged);
            ui.Ⴈ.ApplyButton.Click += new EventHandler(OrdersSymbolButtonClick);
            this.chart = chart;
            tabControl.SelectedTabIndex = 0;
            // The Tag holds the orders SymbolSelection (null if none); OrdersSymbolButtonClick
            // replaces it and OkButtonClick reads it only while EnableCheckBox is checked.
            ui.Ⴈ.ApplyButton.Tag = chart.OrdersSymbolSelection;
            ui.Ⴈ.DescriptionLabel.Text = chart.SymbolSelection.Name;
            ui.Ⴈ.EnableCheckBox.Checked = chart.OrdersSymbolSelection != null;
            // The label shows the orders symbol's name when one is set, otherwise the chart
            // symbol's name.
            if (chart.OrdersSymbolSelection != null) ui.Ⴈ.DescriptionLabel.Text = chart.OrdersSymbolSelection.Name;
            // Called directly because setting Checked to a value it already has raises no event,
            // and the three dependent controls still need their enabled state.
            OrdersCheckBoxCheckedChanged(null, null);
            selectionPanel.LoadFromChart(chart);
            ui.Ⴅ.SetSelectedStyle(VolumeOverlayPanel.GetPriceStyle(chart.StockChartX1, '\u009D', 242));
            D2DColor chartColor = CandlesVolumeStyleForm.GetChartForeColor(chart.StockChartX1, '͈', '͢');
            styleOptionsPanel.fillColorButton.SelectedColor = miraFen.Resources.ctlSidebarExpert.Ⴐ(ref chartColor, 'ǯ', 423);
            chartColor = CandlesVolumeStyleForm.GetGridColor(chart.StockChartX1, 'Ţ', 'ŏ');
            styleOptionsPanel.gridColorButton.SelectedColor = miraFen.Resources.ctlSidebarExpert.Ⴐ(ref chartColor, 'R', 26);
            chartColor = miraFen.Resources.frmEditData.Ⴜ(chart.StockChartX1, 'ɪ', 582);
            styleOptionsPanel.borderColorButton.SelectedColor = miraFen.Resources.ctlSidebarExpert.Ⴐ(ref chartColor, 'Ĩ', 352);
            chartColor = miraFen.Resources.ctlSidebarBacktest.ႠႣ(chart.StockChartX1, 889, '̛');
            styleOptionsPanel.textColorButton.SelectedColor = miraFen.Resources.ctlSidebarExpert.Ⴐ(ref chartColor, 'ʬ', 740);
            chartColor = miraFen.Resources.ctlChart.ႨႳ(chart.StockChartX1, 'ļ', 319);
            styleOptionsPanel.highlightColorButton.SelectedColor = miraFen.Resources.ctlSidebarExpert.Ⴐ(ref chartColor, 'ơ', 489);
            ui.Ⴅ.periodInput.Value = chart.RightEmptySpace;
            ui.Ⴅ.showGridCheck.Checked = chart.StockChartX1.ThreeDStyle;
            ui.Ⴅ.showLabelsCheck.Checked = chart.StockChartX1.XGrid;
            ui.Ⴅ.showAxisCheck.Checked = chart.StockChartX1.YGrid;
            ui.Ⴅ.showTrendCheck.Checked = chart.StockChartX1.HorizontalSeparators;
            ui.Ⴅ.showFibCheck.Checked = chart.ShowIndicatorsLongNames;
            ui.Ⴅ.showPivotCheck.Checked = chart.DrawIndicatorsValuesOnAxis;
            ui.Ⴅ.showSwingCheck.Checked = chart.StockChartX1.DarvasBoxes;
            ui.Ⴅ.showProfileCheck.Checked = chart.StockChartX1.ScaleType == YAxisScaleType.Exponential;
            ui.Ⴅ.showVolumeCheck.Checked = !string.IsNullOrEmpty(chart.StockChartX1.DisplaySymbol);
            ui.Ⴅ.showMarkersCheck.Checked = chart.DisplayOpenPositionLine;
            ui.Ⴅ.showNotesCheck.Checked = chart.IncludeDrawingsInTemplate;
            // Index 0 means ShowBackgroundSymbol is true; ApplyChartSettings reads index 0 back as
            // IsPriceLabelVisible.
            ui.Ⴅ.extraComboBox.SelectedIndex = !chart.ShowBackgroundSymbol ? 1 : 0;
            // Set here as well because ShowSymbolCheckedChanged does not run when the check value
            // did not change.
            ui.Ⴅ.extraComboBox.Enabled = ui.Ⴅ.showVolumeCheck.Checked;
            // Index 1 for any value of OrdersToTheRight other than false, and 0 otherwise.
            ui.Ⴅ.styleComboBox.SelectedIndex = chart.OrdersToTheRight != false ? 1 : 0;
            // Index 0 only for Bid; ApplyChartSettings turns index 1 into OHLC, so any other
            // stored element comes back as OHLC once the form is applied.
            ui.Ⴅ.groupComboBox.SelectedIndex = chart.PriceElement == ChartPriceElement.Bid ? 0 : 1;
            ui.Ⴅ.showBarsCheck.Checked = chart.ShowTradingAccount;
            fontSelection.SelectedFont = chart.StockChartX1.Font;
            ui.Ⴄ.ShowColorsFrom(chart?.SignalsStyle);
            this.ResumeLayout();
        }

        /// <summary>
        /// Puts the controls back to fixed defaults, takes the colours from the default chart
        /// template and then calls ApplyButtonClick on ui.Ⴄ; the chart itself changes only when
        /// ApplyChartSettings runs.
        /// </summary>
        private void ResetButtonClick(object sender, EventArgs e)
        {
            ui.Ⴅ.SetSelectedStyle(PriceStyleEnum.Standard);
            ui.Ⴅ.periodInput.Value = 70;

            ui.Ⴅ.showGridCheck.Checked = false;
            ui.Ⴅ.showLabelsCheck.Checked = true;
            ui.Ⴅ.showAxisCheck.Checked = true;
            ui.Ⴅ.showTrendCheck.Checked = true;
            ui.Ⴅ.showFibCheck.Checked = false;
            ui.Ⴅ.showPivotCheck.Checked = true;
            ui.Ⴅ.showSwingCheck.Checked = false;
            ui.Ⴅ.showProfileCheck.Checked = false;
            ui.Ⴅ.extraComboBox.SelectedIndex = 1;
            ui.Ⴅ.showNotesCheck.Checked = true;
            ui.Ⴅ.showMarkersCheck.Checked = true;
            ui.Ⴅ.styleComboBox.SelectedIndex = 0;
            ui.Ⴅ.groupComboBox.SelectedIndex = 0;
            ui.Ⴅ.showBarsCheck.Checked = false;

            // The template colours are ARGB integers, turned into Colors with Color.FromArgb(int).
            miraFen.ChartTemplate template = (miraFen.ChartTemplate)LineOnCloseSettingsForm.GetDefaultChartTemplate(';', 107);
            styleOptionsPanel.fillColorButton.SelectedColor = Color.FromArgb(template.ForeColor);
            styleOptionsPanel.gridColorButton.SelectedColor = Color.FromArgb(template.GridColor);
            styleOptionsPanel.borderColorButton.SelectedColor = Color.FromArgb(template.GradientTopColor);
            styleOptionsPanel.textColorButton.SelectedColor = Color.FromArgb(template.GradientBottomColor);
            styleOptionsPanel.highlightColorButton.SelectedColor = Color.FromArgb(template.SeparatorColor);
            using (Font fnt1 = new Font(miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 2, 736734936, 6L), 9.25f, FontStyle.Regular))
            {
                fontSelection.SelectedFont = fnt1;
            }

            ui.Ⴄ.ApplyButtonClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the option dialog for the selected style, seeded with the current
        /// priceStyleParameters; the chart is not touched here.
        /// </summary>
        private void EditStyleButtonClick(object sender, EventArgs e)
        {
            object stylePanel = PriceStyleOptionsPanel.CreateForStyle(ui.Ⴅ.GetSelectedStyle());
            // If the factory returns anything that is not a PriceStyleOptionsPanel, such as null,
            // the button does nothing.
            if (!(stylePanel is PriceStyleOptionsPanel))
                return;
            (stylePanel as PriceStyleOptionsPanel).SetParameters(priceStyleParameters);
            using (ChartSettingsForm2 frm = new ChartSettingsForm2(chart, (PriceStyleOptionsPanel)stylePanel, false))
            {
                // Cancelling the dialog keeps the previous priceStyleParameters.
                if (frm.ShowDialog() != DialogResult.OK)
                    return;

                priceStyleParameters = ((PriceStyleOptionsPanel)stylePanel).GetParameters();
            }
        }

        /// <summary>
        /// Runs when the style selection changes; it replaces priceStyleParameters so that
        /// parameters from a previous style are never applied to the new one.
        /// </summary>
        private void PriceStyleChanged(object sender, EventArgs e)
        {
            var StockChartxPriceStyleEnum = ui.Ⴅ.GetSelectedStyle();
            PriceStyleParameters StockChartxPriceStyleParameter = null;
            // Styles with parameters first use the chart's current values for that style and
            // otherwise fall back to the value from GetPriceStyleParameters; styles without
            // parameters leave null.
            if (ChartStyleSettings.HasPriceStyleParameters(StockChartxPriceStyleEnum, 'Ǚ', 'Ǻ'))
            {
                StockChartControl stockChart = chart?.StockChartX1;
                StockChartxPriceStyleParameter = stockChart == null ? null : miraFen.Resources.ctlSidebarAlerts.ႤႭ(stockChart, StockChartxPriceStyleEnum, 'o', 101);
                if (StockChartxPriceStyleParameter == null)
                    StockChartxPriceStyleParameter = ObjectPropertiesForm.GetPriceStyleParameters(StockChartxPriceStyleEnum, chart?.StockChartX1, 'ɥ', 'Ⱥ');
            }
            priceStyleParameters = StockChartxPriceStyleParameter;

            selectionPanel.ApplyPriceStyle(StockChartxPriceStyleEnum);
        }

        /// <summary>
        /// Checks the selection, then applies it; each failed check selects tab ui.Ⴍ, focuses the
        /// matching control (1, 2 or 3), shows a message and keeps the form open.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (selectionPanel == null)
                return;
            if (chart == null)
                return;

            SymbolSelection dataFeedSelction = selectionPanel.SelectedSymbol();
            object dataFeed = ChartGroupDialog.FindDataFeed(dataFeedSelction, 'Ǒ', 482);
            // A null symbol selection is rejected before any field of it is read further down.
            if (dataFeedSelction == null)
            {
                tabControl.SelectedTab = ui.Ⴍ;
                selectionPanel.FocusControl(1);
                miraFen.Resources.beeOptimizationDialogManager.Ⴍ<string, IWin32Window, string>(miraFen.Resources.frmSelectChart.ႷႨ(), miraFen.Resources.frmSelectChart.ႷႭ(), true, null, 692, 723);
                // Setting DialogResult to None keeps the modal form open after the button click.
                DialogResult = DialogResult.None;
                return;
            }
            // Feeds that are not IDataFeed skip both feature checks.
            if (dataFeed is IDataFeed)
            {
                DataFeed.Periodicity tPeriodicity = selectionPanel.SelectedPeriodicity();
                DatafeedFeatures eFeatures = ((IDataFeed)dataFeed).CONFIG.Features;
                // Tick, Volume and Range periodicities all need TickHistory; a Range chart on a
                // feed without that flag, for example, is rejected by the next check.
                bool isTickBased = tPeriodicity == DataFeed.Periodicity.Tick || tPeriodicity == DataFeed.Periodicity.Volume || tPeriodicity == DataFeed.Periodicity.Range;
                if (isTickBased && !eFeatures.HasFlag(DatafeedFeatures.TickHistory))
                {
                    tabControl.SelectedTab = ui.Ⴍ;
                    selectionPanel.FocusControl(2);
                    miraFen.Resources.beeOptimizationDialogManager.Ⴍ<string, IWin32Window, string>(miraFen.Resources.frmSelectChart.ႰႼ(), miraFen.Resources.frmSelectChart.ႰႣ(), true, null, 145, 246);
                    DialogResult = DialogResult.None;
                    return;
                }
                // Secondly periodicity needs SecondsHistory instead; the check compares one flag
                // and reports the same message as the tick case.
                if (tPeriodicity == DataFeed.Periodicity.Secondly && !eFeatures.HasFlag(DatafeedFeatures.SecondsHistory))
                {
                    tabControl.SelectedTab = ui.Ⴍ;
                    selectionPanel.FocusControl(3);
                    miraFen.Resources.beeOptimizationDialogManager.Ⴍ<string, IWin32Window, string>(miraFen.Resources.frmSelectChart.ႰႼ(), miraFen.Resources.frmSelectChart.ႰႣ(), true, null, 318, 345);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            StrategySettingsForm.ArrangeControl(this, 885, 804);
            ui.Ⴄ.ReadColorsInto(chart.SignalsStyle);

            // editChart starts from what TryUpdateSelection returns for the chart's current
            // selection.
            var editChart = selectionPanel.TryUpdateSelection(chart.ChartSelection);
            SymbolSelection orderSymbolSelection = null;
            if (ui.Ⴈ.EnableCheckBox.Checked)
                orderSymbolSelection = ui.Ⴈ.ApplyButton.Tag as SymbolSelection;
            SymbolSelection currentOrdersSelection = chart.OrdersSymbolSelection;
            // The new orders selection is used if there is one, otherwise the current one; when
            // both are null the two checks below are skipped.
            SymbolSelection comparedSelection = orderSymbolSelection ?? currentOrdersSelection;
            if (comparedSelection != null)
            {
                // Either nonzero result also forces the reload path.
                editChart |= miraFen.beeOptimizationDialogManager.Ⴅ(comparedSelection, orderSymbolSelection, 54, 18) != 0;
                editChart |= miraFen.beeOptimizationDialogManager.Ⴅ(comparedSelection, currentOrdersSelection, 432, 404) != 0;
            }

            // Reload path: the chart gets a new ChartSelection and orders selection, and the style
            // is applied only after the data has loaded.
            if (editChart)
            {
                var dataFeedSymbol = new DataFeed.ChartSelection();
                selectionPanel.WriteToSelection(dataFeedSymbol);
                SymbolSelection tradeSelection = null;
                if (ui.Ⴈ.EnableCheckBox.Checked)
                    tradeSelection = ui.Ⴈ.ApplyButton.Tag as SymbolSelection;
                chart.OrdersSymbolSelection = tradeSelection;
                chart.ChangeChartSelection(dataFeedSymbol, false);
                // ApplyChartSettings removes itself from OnFinishedLoadingData when it runs, so
                // each subscription made here applies the settings once.
                chart.OnFinishedLoadingData += new EventHandler(ApplyChartSettings);
                return;
            }

            // No-reload path: only the broker, lot, point value and tick fields are copied onto
            // the existing SymbolSelection, and the settings are applied right away.
            chart.SymbolSelection.BrokerCostsID = dataFeedSelction.BrokerCostsID;
            chart.SymbolSelection.BrokerOrderParameters.Account = dataFeedSelction.BrokerOrderParameters.Account;
            chart.SymbolSelection.BrokerOrderParameters.Deposit = dataFeedSelction.BrokerOrderParameters.Deposit;
            chart.SymbolSelection.LotSize = dataFeedSelction.LotSize;
            chart.SymbolSelection.PointValue = dataFeedSelction.PointValue;
            chart.SymbolSelection.TickID = dataFeedSelction.TickID;
            ApplyChartSettings(this, EventArgs.Empty);
        }

        /// <summary>
        /// Pushes the selected price style and a ChartStyleSnapshot built from the controls to the
        /// chart, using each pairing of control and snapshot property written below.
        /// </summary>
        private void ApplyChartSettings(object sender, EventArgs e)
        {
            // Needed when this runs from OnFinishedLoadingData; removing a handler that was never
            // added has no effect, so the direct call is unaffected.
            chart.OnFinishedLoadingData -= ApplyChartSettings;
            chart.UserEditing = true;
            // The chart stays frozen and marked as user-edited while the changes are made.
            chart.StockChartX1.Freeze(true);
            try
            {
                chart.SetChartPriceStyle(ui.Ⴅ.GetSelectedStyle(), priceStyleParameters);

                // LineWidth comes from periodInput, which the constructor loads from
                // RightEmptySpace and Reset sets to 70; YAxisScale is Exponential only when
                // showProfileCheck is checked, as the constructor reads it from ScaleType.
                var pricestyle = new ChartStyleSnapshot
                {
                    GridColor = styleOptionsPanel.fillColorButton.SelectedColor,
                    AxisColor = styleOptionsPanel.gridColorButton.SelectedColor,
                    ForegroundColor = styleOptionsPanel.borderColorButton.SelectedColor,
                    BackgroundColor = styleOptionsPanel.textColorButton.SelectedColor,
                    HighlightColor = styleOptionsPanel.highlightColorButton.SelectedColor,
                    LineWidth = (int)ui.Ⴅ.periodInput.Value,
                    IsZoomEnabled = ui.Ⴅ.showGridCheck.Checked,
                    IsScrollEnabled = ui.Ⴅ.showLabelsCheck.Checked,
                    IsCursorEnabled = ui.Ⴅ.showAxisCheck.Checked,
                    IsNavigatorVisible = ui.Ⴅ.showFibCheck.Checked,
                    IsLegendVisible = ui.Ⴅ.showPivotCheck.Checked,
                    IsAxisLabelsVisible = ui.Ⴅ.showTrendCheck.Checked,
                    IsGridVisible = ui.Ⴅ.showSwingCheck.Checked,
                    YAxisScale = ui.Ⴅ.showProfileCheck.Checked ? YAxisScaleType.Exponential : YAxisScaleType.Linear,
                    IsPriceLabelVisible = ui.Ⴅ.extraComboBox.SelectedIndex == 0,
                    IsTitleVisible = ui.Ⴅ.showVolumeCheck.Checked,
                    IsVolumeVisible = ui.Ⴅ.showMarkersCheck.Checked,
                    IsCrosshairVisible = ui.Ⴅ.showNotesCheck.Checked,
                    IsLogScale = ui.Ⴅ.styleComboBox.SelectedIndex != 0,
                    PriceElement = (ui.Ⴅ.groupComboBox.SelectedIndex == 0 ? ChartPriceElement.Bid : ChartPriceElement.OHLC),
                    IsAutoScaleEnabled = ui.Ⴅ.showBarsCheck.Checked
                };

                using (Font fnt3 = fontSelection.SelectedFont)
                {
                    pricestyle.Font = ChartFont.FromFont(fnt3);
                }
                chart.ႠႭႳ(pricestyle);
            }
            catch { }
            // Errors inside the try are caught, so these steps always unfreeze the chart, clear
            // UserEditing and redraw.
            chart.StockChartX1.Freeze(false);
            chart.UserEditing = false;
            chart.StockChartX1.Update();
        }

        /// <summary>
        /// Closing is cancelled, with a logged warning, for as long as ReadInitialized on
        /// selectionPanel returns false.
        /// </summary>
        private void FormClosingHandler(object sender, FormClosingEventArgs e)
        {
            if (!selectionPanel.ReadInitialized())
            {
                e.Cancel = true;
                miraFen.Resources.DataManager.Ⴃ(657, 'ˠ').Warn(miraFen.Resources.ctlChartRibbon.Ⴐ(20, 1049562189, 2));
            }
        }

        /// <summary>
        /// Both controls are enabled only while showVolumeCheck is checked; ApplyChartSettings
        /// still reads their values when they are disabled.
        /// </summary>
        private void ShowSymbolCheckedChanged(object sender, EventArgs e)
        {
            ui.Ⴅ.extraComboBox.Enabled = ui.Ⴅ.showVolumeCheck.Checked;
            ui.Ⴅ.showBarsCheck.Enabled = ui.Ⴅ.showVolumeCheck.Checked;
        }

        private void TabControlSelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // ui.Ⴀ is visible on every tab except the first.
            ui.Ⴀ.Visible = tabControl.SelectedTabIndex != 0;
        }

        /// <summary>
        /// Lets the user pick the orders symbol from the data feed of the current Tag selection,
        /// which is also used as the starting selection.
        /// </summary>
        private void OrdersSymbolButtonClick(object sender, EventArgs e)
        {
            SymbolSelection chartSelection = ui.Ⴈ.ApplyButton.Tag as SymbolSelection;
            object df = miraFen.Resources.beeAnalyzerDialogManager.ႥႣ(chartSelection, 885, '̈');
            if (!(df is IDataFeed))
                return;

            // A null or empty result, or a null first entry, leaves the Tag and label unchanged;
            // only the first symbol is kept.
            var symbols = ((IDataFeed)df).SelectSymbols(SymbolSelectionFlags.None, chartSelection, null);
            if (symbols == null)
                return;
            if (symbols.Count < 1)
                return;
            if (symbols[0] == null)
                return;
            ui.Ⴈ.ApplyButton.Tag = symbols[0];
            ui.Ⴈ.DescriptionLabel.Text = symbols[0].Name;
        }

        /// <summary>
        /// The three orders controls follow the checkbox; the Tag is kept when it is unchecked, but
        /// OkButtonClick then ignores it.
        /// </summary>
        private void OrdersCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            ui.Ⴈ.CaptionLabel.Enabled = ui.Ⴈ.EnableCheckBox.Checked;
            ui.Ⴈ.NameLabel.Enabled = ui.Ⴈ.EnableCheckBox.Checked;
            ui.Ⴈ.ApplyButton.Enabled = ui.Ⴈ.EnableCheckBox.Checked;
        }

        private void SelectionChanged(object sender, EventArgs e)
        {
            // The label follows the selection panel's title only while no orders symbol is
            // enabled; otherwise it keeps showing the orders symbol's name.
            if (!ui.Ⴈ.EnableCheckBox.Checked)
                ui.Ⴈ.DescriptionLabel.Text = selectionPanel.ChartTitle();
        }

        private void SelectionPanelHeightChanged(object sender, int c)
        {
            // The form's height is the measured height plus the panel's new height c; for example,
            // 300 measured plus c = 40 gives 340.
            Height = StampedText.MeasureControlHeight(this, 629, 'ɺ') + c;
        }
    }
}
