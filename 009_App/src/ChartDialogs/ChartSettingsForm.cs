/*
 * A modal dialog for editing a chart's data selection, orders symbol, price style, toggles,
 * colors, font and signal style. The constructor wires control handlers, then copies the chart's
 * current state into the tab panels. The OK handler checks that a symbol and data feed exist and
 * that the feed supports the chosen periodicity. If the data selection or the orders symbol
 * changed, it reloads the chart and defers ApplyEditableValues until the chart raises
 * OnFinishedLoadingData; otherwise it copies broker fields and applies the values at once. The
 * priceStyleParameters field is set by the price-style handlers and read when the values are
 * applied.
 */
using miraFen;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using StockChartDX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using unvell.D2DLib;

namespace ChartDialogs
{
    /// <summary>
    /// Controls are only filled and read here; the chart changes only through btnOK_Click and
    /// ApplyEditableValues.
    /// </summary>
    internal sealed class ChartSettingsForm : MetroForm
    {
        #region Variables

        /// <summary>
        /// Holds the parameters for the selected price style, or null when that style has none.
        /// DefaultPriceStyle resets it on each style change, the edit dialog replaces it only on
        /// OK, and ApplyEditableValues passes it to SetChartPriceStyle.
        /// </summary>
        private StockChartDX.PriceStyleParameters priceStyleParameters;
        /// <summary>
        /// The chart being edited. It is assigned in the constructor only after the control
        /// handlers are wired, and btnOK_Click returns without doing anything when it is null.
        /// </summary>
        private ctlChart chart;
        private IContainer components;
        internal ImageList IconList;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private SuperTabControl tabControl;
        private SuperTabControlPanel dataTabPanel;
        private SuperTabItem dataTabItem;
        private SuperTabControlPanel signalsTabPanel;
        private SuperTabItem signalsTabItem;
        private SuperTabControlPanel fontTabPanel;
        private beeUI.ctlFontSelection fontSelection;
        private SuperTabItem fontTabItem;
        private SuperTabControlPanel colorsTabPanel;
        private SuperTabItem colorsTabItem;
        private SuperTabControlPanel settingsTabPanel;
        private SuperTabItem settingsTabItem;
        private SuperTabControlPanel ordersTabPanel;
        private SuperTabItem ordersTabItem;
        private ButtonX okButton;
        private ButtonX cancelButton;
        private ButtonX defaultsButton;
        private PanelEx footerPanel;
        private ChartSettingsPanel chartSettingsPanel;
        private ColorPickerPanel colorPickerPanel;
        private PriceStyleSettingsPanel priceStyleSettingsPanel;
        private SidebarPanel sidebarPanel;
        private SignalStylePanel signalStylePanel;
        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Expects a non-null chart: its properties are read directly once the handlers are wired.
        /// </summary>
        public ChartSettingsForm(ctlChart chart)
        {
            // This is the default title color; it is replaced below when the value read from the
            // canvas color exceeds 127.
            Color titleColor = Color.FromArgb(255, 223, 127);

            InitializeComponent();
            // Layout is suspended while the controls are populated and resumed at the end of the
            // constructor. Reading Handle after CreateHandle makes sure the window handle exists
            // before any control is touched.
            SuspendLayout();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            _ = Handle;

            // The icon file lives under the application base directory. When the file is absent,
            // the form keeps its default icon.
            string iconPath = Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory,
                PriceStyleSettingsPanel2.ResolveCachedString(2074763727, 'â', null, 6),
                VolumeOverlaySettingsPanel.DecodeString(typeof(ParameterRangeForm), 1083451723, 5));
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }

            tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The control-box image is chosen by comparing the value ReadColorValue returns for
            // the canvas color against 127: above 127 gives one image, otherwise the other.
            tabControl.TabStripColor.ControlBoxDefault.Image =
                ChartStyleData.ReadColorValue(StyleManager.MetroColorGeneratorParameters.CanvasColor, 511, 'ǭ') > 127
                    ? MainForm.PickStatusColor('Π', 1009)
                    : ChartStyleData.BuildColor('ζ', 983);

            if (ChartStyleData.ReadColorValue(StyleManager.MetroColorGeneratorParameters.CanvasColor, 978, 'π') > 127)
            {
                titleColor = ColorPickerPanel.PickDefaultColor(96, 11);
            }
            sidebarPanel.titleLabel.ForeColor = titleColor;

            // Handlers are attached before the controls are filled, so setting showVolumeCheck
            // below already runs ShowSymbol_CheckedChanged if the value changes.
            chartSettingsPanel.AddTimeframeChanged(new EventHandler(ChartSettingsPanel_SymbolChanged));
            chartSettingsPanel.AddBarsLoaded(new EventHandler<int>(ChartSettingsPanel_HeightChanged));
            priceStyleSettingsPanel.AddChangedHandler(new EventHandler(DefaultPriceStyle));
            priceStyleSettingsPanel.actionButton.Click += EditPriceStyleParameters_Click;
            priceStyleSettingsPanel.showVolumeCheck.CheckedChanged += ShowSymbol_CheckedChanged;
            sidebarPanel.enabledCheckBox.CheckedChanged += ActiveDataSymbols_CheckedChanged;
            sidebarPanel.applyButton.Click += btnSymbols_Click;

            this.chart = chart;
            tabControl.SelectedTabIndex = 0;

            // The apply button's Tag holds the orders symbol being edited. btnSymbols_Click
            // replaces it and btnOK_Click reads it back; it stays null when the chart has no
            // orders symbol.
            sidebarPanel.applyButton.Tag = chart.OrdersSymbolSelection;
            // The title starts with the chart's own symbol name and is overridden by the orders
            // symbol's name when one exists.
            sidebarPanel.titleLabel.Text = chart.SymbolSelection.Name;
            sidebarPanel.enabledCheckBox.Checked = chart.OrdersSymbolSelection != null;
            if (chart.OrdersSymbolSelection != null)
            {
                sidebarPanel.titleLabel.Text = chart.OrdersSymbolSelection.Name;
            }

            // Setting Checked raises CheckedChanged only when the value actually changes. This
            // direct call syncs the enabled state of the sidebar controls in every case.
            ActiveDataSymbols_CheckedChanged(null, null);

            chartSettingsPanel.LoadChart(chart);
            priceStyleSettingsPanel.SelectPriceStyle(chart.StockChartX1.PriceStyle);

            // Each chart color is a D2DColor converted to a GDI Color for its picker.
            // ApplyEditableValues reads the five pickers back into ChartSettings, so the picker
            // order must stay aligned in the constructor, the defaults handler and
            // ApplyEditableValues.
            D2DColor chartColor = TpoSettingsForm.GetChartColor(chart.StockChartX1, 121, 25);
            colorPickerPanel.FirstColorPicker.SelectedColor = DateLabel.ToGdiColor(ref chartColor, 448, 471);
            chartColor = chart.StockChartX1.GridColor;
            colorPickerPanel.FourthColorPicker.SelectedColor = DateLabel.ToGdiColor(ref chartColor, 696, 687);
            chartColor = ChartStyleForm.GetBackGradientTop(chart.StockChartX1, 'υ', '·');
            colorPickerPanel.SecondColorPicker.SelectedColor = DateLabel.ToGdiColor(ref chartColor, 77, 90);
            chartColor = ChartStyleData.GetCandleColor(chart.StockChartX1, 979, 'τ');
            colorPickerPanel.ThirdColorPicker.SelectedColor = DateLabel.ToGdiColor(ref chartColor, 405, 386);
            chartColor = PriceStylePanel.GetPanelHeaderColor(chart.StockChartX1, 432, 415);
            colorPickerPanel.FifthColorPicker.SelectedColor = DateLabel.ToGdiColor(ref chartColor, 799, 776);

            // Each control here pairs with one chart property. The same controls are read back in
            // ApplyEditableValues and reset in DefaultToolStripButton_Click, so a change to one
            // mapping must be made in all three places.
            priceStyleSettingsPanel.periodInput.Value = chart.RightEmptySpace;
            priceStyleSettingsPanel.enableAlertCheck.Checked = chart.StockChartX1.ThreeDStyle;
            priceStyleSettingsPanel.enableSoundCheck.Checked = chart.StockChartX1.XGrid;
            priceStyleSettingsPanel.yGridCheck.Checked = chart.StockChartX1.YGrid;
            priceStyleSettingsPanel.enablePopupCheck.Checked = chart.StockChartX1.HorizontalSeparators;
            priceStyleSettingsPanel.showGridCheck.Checked = chart.ShowIndicatorsLongNames;
            priceStyleSettingsPanel.showLabelsCheck.Checked = chart.DrawIndicatorsValuesOnAxis;
            priceStyleSettingsPanel.autoScaleCheck.Checked = chart.StockChartX1.DarvasBoxes;
            priceStyleSettingsPanel.logScaleCheck.Checked = chart.StockChartX1.ScaleType == StockChartDX.YAxisScaleType.Logarithmic;
            priceStyleSettingsPanel.showVolumeCheck.Checked = !string.IsNullOrEmpty(chart.StockChartX1.DisplaySymbol);
            priceStyleSettingsPanel.showLegendCheck.Checked = chart.DisplayOpenPositionLine;
            priceStyleSettingsPanel.showTitleCheck.Checked = chart.IncludeDrawingsInTemplate;

            // Index 0 means ShowBackgroundSymbol is true, 1 means false. For barTypeCombo, index 1
            // means OrdersToTheRight is true. For styleGroupCombo, 0 means the Price element and 1
            // means any other element.
            priceStyleSettingsPanel.alertTypeCombo.SelectedIndex = !chart.ShowBackgroundSymbol ? 1 : 0;
            // alertTypeCombo is enabled only while showVolumeCheck is checked.
            // ShowSymbol_CheckedChanged keeps the same rule and also applies it to showAxisCheck.
            priceStyleSettingsPanel.alertTypeCombo.Enabled = priceStyleSettingsPanel.showVolumeCheck.Checked;
            priceStyleSettingsPanel.barTypeCombo.SelectedIndex = chart.OrdersToTheRight != false ? 1 : 0;
            priceStyleSettingsPanel.styleGroupCombo.SelectedIndex = chart.PriceElement != lorreRia.ChartPriceElement.Price ? 1 : 0;
            priceStyleSettingsPanel.showAxisCheck.Checked = chart.ShowTradingAccount;

            fontSelection.SelectedFont = chart.StockChartX1.Font;

            signalStylePanel.SetColorsFromStyle(chart?.SignalsStyle);
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Resets only the controls to fixed defaults: Standard style, 70 in periodInput, the
        /// default template's colors and a 9.25-point regular font. The chart is not touched until
        /// OK is pressed.
        /// </summary>
        private void DefaultToolStripButton_Click(object sender, EventArgs e)
        {
            priceStyleSettingsPanel.SelectPriceStyle(StockChartDX.PriceStyleEnum.Standard);
            priceStyleSettingsPanel.periodInput.Value = 70;
            priceStyleSettingsPanel.enableAlertCheck.Checked = false;
            priceStyleSettingsPanel.enableSoundCheck.Checked = true;
            priceStyleSettingsPanel.yGridCheck.Checked = true;
            priceStyleSettingsPanel.enablePopupCheck.Checked = true;
            priceStyleSettingsPanel.showGridCheck.Checked = false;
            priceStyleSettingsPanel.showLabelsCheck.Checked = true;
            priceStyleSettingsPanel.autoScaleCheck.Checked = false;
            priceStyleSettingsPanel.logScaleCheck.Checked = false;
            priceStyleSettingsPanel.alertTypeCombo.SelectedIndex = 1;
            priceStyleSettingsPanel.showTitleCheck.Checked = true;
            priceStyleSettingsPanel.showLegendCheck.Checked = true;
            priceStyleSettingsPanel.barTypeCombo.SelectedIndex = 0;
            priceStyleSettingsPanel.styleGroupCombo.SelectedIndex = 0;
            priceStyleSettingsPanel.showAxisCheck.Checked = false;

            ChartTemplate template = ChartGroupForm.GetDefaultTemplate('ɟ', 526) as ChartTemplate;
            // The template stores colors as ARGB integers, so each one is rebuilt with
            // Color.FromArgb before it goes to its picker.
            colorPickerPanel.FirstColorPicker.SelectedColor = Color.FromArgb(template.ForeColor);
            colorPickerPanel.FourthColorPicker.SelectedColor = Color.FromArgb(template.GridColor);
            colorPickerPanel.SecondColorPicker.SelectedColor = Color.FromArgb(template.GradientTopColor);
            colorPickerPanel.ThirdColorPicker.SelectedColor = Color.FromArgb(template.GradientBottomColor);
            colorPickerPanel.FifthColorPicker.SelectedColor = Color.FromArgb(template.SeparatorColor);

            System.Drawing.Font font = new System.Drawing.Font(miraFen.Resources.frmStrategySettings.DecodeString('F', 7, 2014818347, 0), 9.25F, System.Drawing.FontStyle.Regular);
            try
            {
                fontSelection.SelectedFont = font;
            }
            finally
            {
                if (font != null) { font.Dispose(); }
            }

            signalStylePanel.OnResetClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens a parameter editor for the currently selected price style. When CreatePanel yields
        /// no panel for that style, nothing happens. The panel is seeded with the current
        /// parameters, and only an OK result copies its edited parameters back; cancelling keeps
        /// the previous ones.
        /// </summary>
        private void EditPriceStyleParameters_Click(object sender, EventArgs e)
        {
            PriceStylePanel panel = PriceStylePanel.CreatePanel(priceStyleSettingsPanel.GetSelectedPriceStyle(), chart?.SymbolSelection) as PriceStylePanel;
            if (panel == null) { return; }

            panel.StyleParameters = priceStyleParameters;
            using (ChartGroupForm2 dialog = new ChartGroupForm2(chart, panel, false))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    priceStyleParameters = panel.StyleParameters;
                }
            }
        }

        /// <summary>
        /// Runs when the selected price style changes. It takes the chart's stored parameters for
        /// that style, or falls back to TpoPriceStyleSettings when the chart has none. Styles that
        /// HasPriceStyleParameters rejects leave the field null. Any parameters edited earlier in
        /// the dialog are discarded.
        /// </summary>
        private void DefaultPriceStyle(object sender, EventArgs e)
        {
            StockChartDX.PriceStyleEnum priceStyle = priceStyleSettingsPanel.GetSelectedPriceStyle();
            StockChartDX.PriceStyleParameters parameters = null;

            if (DataEditForm.HasPriceStyleParameters(priceStyle, 'Ό', 'ϴ'))
            {
                parameters = chart?.StockChartX1?.GetPriceStyleParameters(priceStyle);
                if (parameters == null)
                {
                    parameters = TpoPriceStyleSettings.GetPriceStyleParameters(priceStyle, chart?.StockChartX1, 'O', 95);
                }
            }

            this.priceStyleParameters = parameters;
            chartSettingsPanel.ApplyPriceStyle(priceStyle);
        }

        /// <summary>
        /// Validation failures switch to the data tab, focus the offending input and set
        /// DialogResult to None. Without that, okButton's DialogResult of OK would close the form
        /// despite the error.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (chartSettingsPanel == null || chart == null) { return; }

            SymbolSelection symbol = chartSettingsPanel.SymbolSelection();
            IDataFeed dataFeed = ColoredAreasForm.GetDataFeedForSelection(symbol, 553, 634) as IDataFeed;

            if (symbol == null || dataFeed == null)
            {
                tabControl.SelectedTab = dataTabItem;
                chartSettingsPanel.FocusControl(1);
                DialogResult = DialogResult.None;
                TpoPriceStyleSettings.ShowMessageForm(
                    miraFen.Resources.frmSelectChart.GetSymbolMissingText(),
                    miraFen.Resources.frmSelectChart.GetSymbolMissingCaption(),
                    true, (IWin32Window)null, 'Ň', 372);
                return;
            }

            Periodicity periodicity = chartSettingsPanel.Periodicity();
            DatafeedFeatures features = dataFeed.CONFIG.Features;

            // Tick, volume-bar and range-bar periodicities need the TickData feature, while
            // Seconds needs SecondData. For example, Seconds on a feed without SecondData focuses
            // input 3, shows the message and keeps the dialog open.
            if ((periodicity == Periodicity.Tick || periodicity == Periodicity.VolumeBars || periodicity == Periodicity.RangeBars)
                && !features.HasFlag(DatafeedFeatures.TickData))
            {
                tabControl.SelectedTab = dataTabItem;
                chartSettingsPanel.FocusControl(2);
                DialogResult = DialogResult.None;
                TpoPriceStyleSettings.ShowMessageForm(
                    miraFen.Resources.frmSelectChart.GetFeatureMissingText(),
                    miraFen.Resources.frmSelectChart.GetFeatureMissingCaption(),
                    true, (IWin32Window)null, 'Φ', 917);
                return;
            }

            if (periodicity == Periodicity.Seconds && !features.HasFlag(DatafeedFeatures.SecondData))
            {
                tabControl.SelectedTab = dataTabItem;
                chartSettingsPanel.FocusControl(3);
                DialogResult = DialogResult.None;
                TpoPriceStyleSettings.ShowMessageForm(
                    miraFen.Resources.frmSelectChart.GetFeatureMissingText(),
                    miraFen.Resources.frmSelectChart.GetFeatureMissingCaption(),
                    true, (IWin32Window)null, 'ʵ', 646);
                return;
            }

            SuspendLayout();
            // Signal colors are written into chart.SignalsStyle before the branch below, so both
            // the reload path and the in-place path keep them.
            signalStylePanel.ReadColorsIntoStyle(chart.SignalsStyle);

            bool changed = chartSettingsPanel.HasSelectionChanged(chart.ChartSelection);

            // The orders symbol counts only while the checkbox is ticked; otherwise the result is
            // null, which clears the chart's orders symbol.
            SymbolSelection ordersSymbol = null;
            if (sidebarPanel.enabledCheckBox.Checked)
            {
                ordersSymbol = sidebarPanel.applyButton.Tag as SymbolSelection;
            }
            SymbolSelection currentOrdersSymbol = chart.OrdersSymbolSelection;

            // Comparing one reference against both the new and the current orders symbol flags a
            // change when either one differs from it. When both are null, no comparison runs and
            // only the data selection decides.
            SymbolSelection reference = ordersSymbol ?? currentOrdersSymbol;
            if (reference != null)
            {
                changed |= reference.CompareTo(ordersSymbol) != 0;
                changed |= reference.CompareTo(currentOrdersSymbol) != 0;
            }

            // A changed selection reloads the chart. Subscribing ApplyEditableValues to
            // OnFinishedLoadingData applies the edited values only after the new data has loaded.
            if (changed)
            {
                ChartSelection chartSelection = new ChartSelection();
                chartSettingsPanel.FillSelection(chartSelection);

                SymbolSelection newOrdersSymbol = null;
                if (sidebarPanel.enabledCheckBox.Checked)
                {
                    newOrdersSymbol = sidebarPanel.applyButton.Tag as SymbolSelection;
                }

                chart.OrdersSymbolSelection = newOrdersSymbol;
                chart.ChangeChartSelection(chartSelection, false);
                chart.OnFinishedLoadingData += ApplyEditableValues;
                return;
            }

            // Without a reload, only the broker, lot, point-value and tick fields are copied into
            // the chart's existing SymbolSelection before the values are applied immediately.
            chart.SymbolSelection.BrokerCostsID = symbol.BrokerCostsID;
            chart.SymbolSelection.BrokerOrderParameters.Account = symbol.BrokerOrderParameters.Account;
            chart.SymbolSelection.BrokerOrderParameters.Deposit = symbol.BrokerOrderParameters.Deposit;
            chart.SymbolSelection.LotSize = symbol.LotSize;
            chart.SymbolSelection.PointValue = symbol.PointValue;
            chart.SymbolSelection.TickID = symbol.TickID;
            ApplyEditableValues(this, EventArgs.Empty);
        }

        /// <summary>
        /// Unsubscribes first so a reload triggers this method once. It is also called directly
        /// from btnOK_Click. UserEditing and Freeze bracket every change so the chart redraws once
        /// at the end.
        /// </summary>
        private void ApplyEditableValues(object sender, EventArgs e)
        {
            chart.OnFinishedLoadingData -= ApplyEditableValues;
            chart.UserEditing = true;
            chart.StockChartX1.Freeze(true);

            try
            {
                chart.SetChartPriceStyle(priceStyleSettingsPanel.GetSelectedPriceStyle(), priceStyleParameters);

                // The fields are filled from the same controls the constructor populated, in the
                // pairing described there.
                ChartSettings chartSettings = new ChartSettings
                {
                    ForeColor = colorPickerPanel.FirstColorPicker.SelectedColor,
                    BorderColor = colorPickerPanel.FourthColorPicker.SelectedColor,
                    GridColor = colorPickerPanel.SecondColorPicker.SelectedColor,
                    BackColor = colorPickerPanel.ThirdColorPicker.SelectedColor,
                    AxisColor = colorPickerPanel.FifthColorPicker.SelectedColor,

                    Decimals = priceStyleSettingsPanel.periodInput.Value,
                    ShowCrosshair = priceStyleSettingsPanel.enableAlertCheck.Checked,
                    ShowMarkers = priceStyleSettingsPanel.enableSoundCheck.Checked,
                    ChartDefaults = priceStyleSettingsPanel.yGridCheck.Checked,
                    UseLogScale = priceStyleSettingsPanel.showGridCheck.Checked,
                    ShowAxisLabels = priceStyleSettingsPanel.showLabelsCheck.Checked,
                    ShowVolume = priceStyleSettingsPanel.enablePopupCheck.Checked,
                    ShowLegend = priceStyleSettingsPanel.autoScaleCheck.Checked,
                    ScaleType = priceStyleSettingsPanel.logScaleCheck.Checked ? StockChartDX.YAxisScaleType.Logarithmic : StockChartDX.YAxisScaleType.Linear,
                    EnableZoom = priceStyleSettingsPanel.alertTypeCombo.SelectedIndex == 0,
                    ShowGrid = priceStyleSettingsPanel.showVolumeCheck.Checked,
                    ShowTitle = priceStyleSettingsPanel.showLegendCheck.Checked,
                    ShowPriceLabels = priceStyleSettingsPanel.showTitleCheck.Checked,
                    AutoScale = priceStyleSettingsPanel.barTypeCombo.SelectedIndex != 0,
                    PriceElement = priceStyleSettingsPanel.styleGroupCombo.SelectedIndex == 0 ? lorreRia.ChartPriceElement.Price : lorreRia.ChartPriceElement.BarMove,
                    ShowTooltips = priceStyleSettingsPanel.showAxisCheck.Checked
                };

                // The selected font is converted into a ChartFont for the settings object.
                System.Drawing.Font font = fontSelection.SelectedFont;
                try
                {
                    chartSettings.Font = StockChartDX.ChartFont.FromFont(font);
                }
                finally
                {
                    if (font != null) { font.Dispose(); }
                }

                chart.ApplyChartSettings(chartSettings);
            }
            catch { }

            // Exceptions raised while applying are caught, so the chart is always unfrozen,
            // UserEditing is cleared and Update runs.
            chart.StockChartX1.Freeze(false);
            chart.UserEditing = false;
            chart.StockChartX1.Update();
        }

        /// <summary>
        /// Blocks every close, including Cancel, while CheckLoaded returns false, and logs a
        /// warning each time a close is refused.
        /// </summary>
        private void ChartSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (chartSettingsPanel.CheckLoaded()) { return; }

            e.Cancel = true;
            ControllerSelectionForm.GetMainLogger(326, 282).Warn(VolumeOverlayForm.ResolveResourceString(15, null, 3, 914842112));
        }

        private void ShowSymbol_CheckedChanged(object sender, EventArgs e)
        {
            priceStyleSettingsPanel.alertTypeCombo.Enabled = priceStyleSettingsPanel.showVolumeCheck.Checked;
            priceStyleSettingsPanel.showAxisCheck.Enabled = priceStyleSettingsPanel.showVolumeCheck.Checked;
        }

        /// <summary>
        /// The defaults button is hidden whenever the tab at index 0 is selected. Tabs can be
        /// reordered, so that is whichever tab currently sits first, not necessarily the data tab.
        /// </summary>
        private void tabSearchOrders_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            defaultsButton.Visible = tabControl.SelectedTabIndex != 0;
        }

        /// <summary>
        /// Lets the data feed of the currently tagged symbol pick a new orders symbol. It returns
        /// unchanged when there is no feed, the result is null or empty, or the first entry is
        /// null. Only the first returned symbol is kept.
        /// </summary>
        private void btnSymbols_Click(object sender, EventArgs e)
        {
            SymbolSelection selectedsymbol = sidebarPanel.applyButton.Tag as SymbolSelection;
            IDataFeed zdatafeed = ChartExtensions.GetDataFeed(selectedsymbol, 999, 910);

            if (zdatafeed == null) { return; }

            var lsymbol = zdatafeed.SelectSymbols(SymbolSelectionFlags.None, selectedsymbol, null);
            if (lsymbol == null) { return; }

            if (lsymbol.Count < 1) { return; }
            if (lsymbol[0] == null) { return; }

            sidebarPanel.applyButton.Tag = lsymbol[0];
            sidebarPanel.titleLabel.Text = lsymbol[0].Name;
        }

        /// <summary>
        /// The value label, header label and apply button follow the checkbox, so the orders symbol
        /// can be picked only while it is enabled.
        /// </summary>
        private void ActiveDataSymbols_CheckedChanged(object sender, EventArgs e)
        {
            sidebarPanel.valueLabel.Enabled = sidebarPanel.enabledCheckBox.Checked;
            sidebarPanel.headerLabel.Enabled = sidebarPanel.enabledCheckBox.Checked;
            sidebarPanel.applyButton.Enabled = sidebarPanel.enabledCheckBox.Checked;
        }

        /// <summary>
        /// While no separate orders symbol is enabled, the title follows the data tab's symbol
        /// name.
        /// </summary>
        private void ChartSettingsPanel_SymbolChanged(object sender, EventArgs e)
        {
            if (!sidebarPanel.enabledCheckBox.Checked)
            {
                sidebarPanel.titleLabel.Text = chartSettingsPanel.SymbolName();
            }
        }

        /// <summary>
        /// Grows the form by the reported delta; for example, 20 makes it 20 pixels taller and -20
        /// makes it 20 pixels shorter.
        /// </summary>
        private void ChartSettingsPanel_HeightChanged(object sender, int heightDelta)
        {
            Height = Height + heightDelta;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds the controls. Each tab panel hosts one settings panel, and the strip shows the
        /// tabs in the order data, orders, settings, colors, font, signals. The tab control spans
        /// five columns of the layout grid, with defaults, OK and cancel in columns 1, 3 and 5 of
        /// row 3. OK and cancel carry DialogResult values that close the form unless a handler
        /// resets the result.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsForm));
            IconList = new ImageList(components);
            layoutPanel = new beeUI.beeTableLayoutPanel();
            tabControl = new SuperTabControl();
            dataTabPanel = new SuperTabControlPanel();
            dataTabItem = new SuperTabItem();
            signalsTabPanel = new SuperTabControlPanel();
            signalsTabItem = new SuperTabItem();
            fontTabPanel = new SuperTabControlPanel();
            fontSelection = new beeUI.ctlFontSelection();
            fontTabItem = new SuperTabItem();
            colorsTabPanel = new SuperTabControlPanel();
            colorsTabItem = new SuperTabItem();
            settingsTabPanel = new SuperTabControlPanel();
            settingsTabItem = new SuperTabItem();
            ordersTabPanel = new SuperTabControlPanel();
            ordersTabItem = new SuperTabItem();
            okButton = new ButtonX();
            cancelButton = new ButtonX();
            defaultsButton = new ButtonX();
            footerPanel = new PanelEx();
            chartSettingsPanel = new ChartSettingsPanel();
            colorPickerPanel = new ColorPickerPanel();
            priceStyleSettingsPanel = new PriceStyleSettingsPanel();
            sidebarPanel = new SidebarPanel();
            signalStylePanel = new SignalStylePanel();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            dataTabPanel.SuspendLayout();
            signalsTabPanel.SuspendLayout();
            fontTabPanel.SuspendLayout();
            colorsTabPanel.SuspendLayout();
            settingsTabPanel.SuspendLayout();
            ordersTabPanel.SuspendLayout();
            footerPanel.SuspendLayout();
            SuspendLayout();
            //
            // IconList
            //
            IconList.ImageStream = (ImageListStreamer)resources.GetObject(VolumeOverlayForm.ResolveResourceString(2, null, 2, 914842206));
            IconList.TransparentColor = ColorPickerPanel.PickDefaultColor(290, 334);
            IconList.Images.SetKeyName(0, miraFen.Resources.CtlPriceStyleTPOView.DecodeString(3, typeof(ExpertSidebar.StaticInitState), 152427801));
            IconList.Images.SetKeyName(1, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186631691, 7, null));
            IconList.Images.SetKeyName(2, MainForm.DecodeString(null, 4, 900949218, typeof(AlertsPanel)));
            IconList.Images.SetKeyName(3, miraFen.frmSelectChartGroup.DecodeString(838267902, null, 5));
            IconList.Images.SetKeyName(4, PriceStyleSettingsPanel2.ResolveCachedString(2074763829, '\u0080', null, 4));
            IconList.Images.SetKeyName(5, ChartGroupForm.DecodeString(typeof(EnumHelper), 4, 1120991139));
            IconList.Images.SetKeyName(6, miraFen.Resources.frmStrategySettings.DecodeString('\u009B', 28, 2014818919, 1));
            IconList.Images.SetKeyName(7, ConstantFactory.DecodeString(':', 8, '\u008A', 813749696));
            IconList.Images.SetKeyName(8, VolumeOverlayForm.ResolveResourceString(28, null, 4, 914842216));
            IconList.Images.SetKeyName(9, VolumeOverlaySettingsPanel.DecodeString(typeof(ctlChart.LayoutToken), 1083451838, 0));
            IconList.Images.SetKeyName(10, miraFen.Resources.CtlPriceStyleTPOView.DecodeString(8, typeof(AlertsPanel.StaticInitMarker), 152427807));
            //
            // layoutPanel
            //
            layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(layoutPanel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632153, 0, null));
            layoutPanel.Controls.Add(tabControl, 1, 1);
            layoutPanel.Controls.Add(okButton, 3, 3);
            layoutPanel.Controls.Add(cancelButton, 5, 3);
            layoutPanel.Controls.Add(defaultsButton, 1, 3);
            layoutPanel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632156, 5, null);
            //
            // tabControl
            //
            tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            layoutPanel.SetColumnSpan(tabControl, 5);
            tabControl.ControlBox.CloseBox.Name = miraFen.Resources.CtlPriceStyleTPOView.DecodeString(3, typeof(PriceStylePanel), 152428107);
            tabControl.ControlBox.MenuBox.Name = miraFen.Resources.CtlPriceStyleTPOView.DecodeString(4, typeof(PointAndFigureSettingsForm), 152428108);
            tabControl.ControlBox.Name = miraFen.Resources.CtlPriceStyleTPOView.DecodeString(2, typeof(SignalStylePanel), 152428106);
            tabControl.ControlBox.SubItems.AddRange(new BaseItem[] { tabControl.ControlBox.MenuBox, tabControl.ControlBox.CloseBox });
            tabControl.Controls.Add(dataTabPanel);
            tabControl.Controls.Add(signalsTabPanel);
            tabControl.Controls.Add(fontTabPanel);
            tabControl.Controls.Add(colorsTabPanel);
            tabControl.Controls.Add(settingsTabPanel);
            tabControl.Controls.Add(ordersTabPanel);
            resources.ApplyResources(tabControl, miraFen.frmSelectChartGroup.DecodeString(838267293, null, 0));
            tabControl.Name = miraFen.frmSelectChartGroup.DecodeString(838267295, null, 2);
            tabControl.ReorderTabsEnabled = true;
            tabControl.SelectedTabIndex = 0;
            tabControl.Tabs.AddRange(new BaseItem[] { dataTabItem, ordersTabItem, settingsTabItem, colorsTabItem, fontTabItem, signalsTabItem });
            tabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            tabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(tabSearchOrders_SelectedTabChanged);
            //
            // dataTabPanel
            //
            dataTabPanel.Controls.Add(chartSettingsPanel);
            resources.ApplyResources(dataTabPanel, miraFen.Resources.CtlPriceStyleTPOView.DecodeString(1, typeof(ctlChart.SeriesToken), 152428058));
            dataTabPanel.Name = miraFen.Resources.CtlPriceStyleTPOView.DecodeString(6, typeof(BarDataGridForm.ColumnId), 152428061);
            dataTabPanel.TabItem = dataTabItem;
            //
            // dataTabItem
            //
            dataTabItem.AttachedControl = dataTabPanel;
            dataTabItem.GlobalItem = false;
            dataTabItem.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632681, 8, null);
            dataTabItem.PredefinedColor = eTabItemColor.BlueOrb;
            resources.ApplyResources(dataTabItem, MainForm.DecodeString(null, 4, 900949985, typeof(VolumeOverlayEditor)));
            //
            // signalsTabPanel
            //
            signalsTabPanel.Controls.Add(signalStylePanel);
            resources.ApplyResources(signalsTabPanel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632073, 4, null));
            signalsTabPanel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632074, 7, null);
            signalsTabPanel.TabItem = signalsTabItem;
            //
            // signalsTabItem
            //
            signalsTabItem.AttachedControl = signalsTabPanel;
            signalsTabItem.GlobalItem = false;
            signalsTabItem.Name = miraFen.frmSelectChartGroup.DecodeString(838267653, null, 5);
            signalsTabItem.PredefinedColor = eTabItemColor.PurpleOrb;
            resources.ApplyResources(signalsTabItem, MainForm.DecodeString(null, 3, 900949950, typeof(miraFen.Resources.frmStrategySettings)));
            //
            // fontTabPanel
            //
            fontTabPanel.Controls.Add(fontSelection);
            resources.ApplyResources(fontTabPanel, VolumeOverlayForm.ResolveResourceString(8, null, 4, 914841627));
            fontTabPanel.Name = VolumeOverlayForm.ResolveResourceString(19, null, 6, 914841625);
            fontTabPanel.TabItem = fontTabItem;
            //
            // fontSelection
            //
            resources.ApplyResources(fontSelection, miraFen.Resources.frmStrategySettings.DecodeString('¼', 21, 2014818356, 7));
            fontSelection.Name = miraFen.Resources.frmStrategySettings.DecodeString('v', 5, 2014818352, 3);
            //
            // fontTabItem
            //
            fontTabItem.AttachedControl = fontTabPanel;
            fontTabItem.GlobalItem = false;
            fontTabItem.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632686, 1, null);
            fontTabItem.PredefinedColor = eTabItemColor.RedOrb;
            resources.ApplyResources(fontTabItem, VolumeOverlaySettingsPanel.DecodeString(typeof(AlertsPanel.AlertToken), 1083452272, 8));
            //
            // colorsTabPanel
            //
            colorsTabPanel.Controls.Add(colorPickerPanel);
            resources.ApplyResources(colorsTabPanel, PriceStyleSettingsPanel2.ResolveCachedString(2074763270, '\u001B', null, 2));
            colorsTabPanel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763264, '\u0006', null, 4);
            colorsTabPanel.TabItem = colorsTabItem;
            //
            // colorsTabItem
            //
            colorsTabItem.AttachedControl = colorsTabPanel;
            colorsTabItem.GlobalItem = false;
            colorsTabItem.Name = ConstantFactory.DecodeString('8', 5, '¾', 813749718);
            colorsTabItem.PredefinedColor = eTabItemColor.OrangeOrb;
            resources.ApplyResources(colorsTabItem, ChartGroupForm.DecodeString(typeof(ColoredAreaEditor.ColoredAreaChangedHandler), 2, 1120990677));
            //
            // settingsTabPanel
            //
            settingsTabPanel.Controls.Add(priceStyleSettingsPanel);
            resources.ApplyResources(settingsTabPanel, miraFen.Resources.frmStrategySettings.DecodeString('Ó', 8, 2014818342, 3));
            settingsTabPanel.Name = miraFen.Resources.frmStrategySettings.DecodeString('¤', 2, 2014818339, 6);
            settingsTabPanel.TabItem = settingsTabItem;
            //
            // settingsTabItem
            //
            settingsTabItem.AttachedControl = settingsTabPanel;
            settingsTabItem.GlobalItem = false;
            settingsTabItem.Name = ChartGroupForm.DecodeString(typeof(BacktestSettingsPanel), 8, 1120991162);
            settingsTabItem.PredefinedColor = eTabItemColor.GreenOrb;
            resources.ApplyResources(settingsTabItem, ConstantFactory.DecodeString('M', 2, '\n', 813750019));
            //
            // ordersTabPanel
            //
            ordersTabPanel.Controls.Add(sidebarPanel);
            resources.ApplyResources(ordersTabPanel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632140, 2, null));
            ordersTabPanel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632142, 0, null);
            ordersTabPanel.TabItem = ordersTabItem;
            //
            // ordersTabItem
            //
            ordersTabItem.AttachedControl = ordersTabPanel;
            ordersTabItem.GlobalItem = false;
            ordersTabItem.Name = miraFen.frmSelectChartGroup.DecodeString(838267664, null, 1);
            ordersTabItem.PredefinedColor = eTabItemColor.YellowOrb;
            resources.ApplyResources(ordersTabItem, miraFen.Resources.frmStrategySettings.DecodeString('í', 2, 2014818359, 1));
            //
            // okButton
            //
            okButton.AccessibleRole = AccessibleRole.PushButton;
            okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(okButton, VolumeOverlayForm.ResolveResourceString(3, null, 4, 914841643));
            okButton.Name = VolumeOverlayForm.ResolveResourceString(27, null, 5, 914841642);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            okButton.Click += new EventHandler(btnOK_Click);
            //
            // cancelButton
            //
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, ConstantFactory.DecodeString('à', 0, 'É', 813750090));
            cancelButton.Name = ConstantFactory.DecodeString('¥', 0, ']', 813750090);
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // defaultsButton
            //
            defaultsButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(defaultsButton, VolumeOverlaySettingsPanel.DecodeString(typeof(ChartGroupForm), 1083452161, 3));
            defaultsButton.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(StrategySettingsPresenter.PresenterToken), 1083452160, 2);
            defaultsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            defaultsButton.Click += new EventHandler(DefaultToolStripButton_Click);
            //
            // footerPanel
            //
            footerPanel.CanvasColor = SystemColors.Control;
            footerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            footerPanel.Controls.Add(layoutPanel);
            footerPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(footerPanel, VolumeOverlaySettingsPanel.DecodeString(typeof(ExpertSidebar.ExpertLoadState), 1083452282, 5));
            footerPanel.Name = VolumeOverlaySettingsPanel.DecodeString(typeof(PriceStyleSettingsForm), 1083452281, 6);
            footerPanel.Style.Alignment = StringAlignment.Center;
            footerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            footerPanel.Style.Border = eBorderType.SingleLine;
            footerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            footerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            footerPanel.Style.GradientAngle = 90;
            //
            // chartSettingsPanel
            //
            resources.ApplyResources(chartSettingsPanel, miraFen.Resources.frmStrategySettings.DecodeString('_', 3, 2014818318, 7));
            chartSettingsPanel.Name = miraFen.Resources.frmStrategySettings.DecodeString('\u0096', 15, 2014818313, 0);
            //
            // colorPickerPanel
            //
            resources.ApplyResources(colorPickerPanel, VolumeOverlayForm.ResolveResourceString(27, null, 8, 914841644));
            colorPickerPanel.Name = VolumeOverlayForm.ResolveResourceString(27, null, 7, 914841635);
            //
            // priceStyleSettingsPanel
            //
            resources.ApplyResources(priceStyleSettingsPanel, PriceStyleSettingsPanel2.ResolveCachedString(2074763275, '/', null, 1));
            priceStyleSettingsPanel.Name = PriceStyleSettingsPanel2.ResolveCachedString(2074763266, 'H', null, 8);
            //
            // sidebarPanel
            //
            resources.ApplyResources(sidebarPanel, ChartGroupForm.DecodeString(typeof(ParameterRangeForm), 0, 1120990612));
            sidebarPanel.Name = ChartGroupForm.DecodeString(typeof(AlertLineEditor), 6, 1120990610);
            //
            // signalStylePanel
            //
            resources.ApplyResources(signalStylePanel, miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632077, 5, null));
            signalStylePanel.Name = miraFen.Resources.ctlSidebarBacktest.DecodeString(1186632064, 8, null);
            //
            // ChartSettingsForm
            //
            resources.ApplyResources(this, MainForm.DecodeString(null, 3, 900949994, typeof(ChartHelper.HelperToken)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(footerPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = miraFen.Resources.frmStrategySettings.DecodeString('\u0094', 31, 2014818929, 4);
            FormClosing += new FormClosingEventHandler(ChartSettingsForm_FormClosing);
            layoutPanel.ResumeLayout(false);
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            dataTabPanel.ResumeLayout(false);
            signalsTabPanel.ResumeLayout(false);
            fontTabPanel.ResumeLayout(false);
            colorsTabPanel.ResumeLayout(false);
            settingsTabPanel.ResumeLayout(false);
            ordersTabPanel.ResumeLayout(false);
            footerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
