// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
// ControllerSelectionForm stands in App.ChartSettings (ChartDialogs holds another version of it).
using ControllerSelectionForm = App.ChartSettings.ControllerSelectionForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using StockChartDX;
using DataFeed;
using miraFen;
using lorreRia;
using unvell.D2DLib;


namespace App.Charting
{
    /// <summary>
    /// Modal tabbed dialog that copies one chart's settings into its controls, lets the user edit
    /// them, and writes them back on OK. The constructor creates the controls, themes them from the
    /// Metro canvas color, attaches handlers, and then loads the chart's values. OnOk validates the
    /// symbol and the feed, and then either applies the settings at once or reloads the chart and
    /// applies them when loading finishes. The static helpers at the end act on whatever arguments
    /// they are given and use none of the dialog's state.
    /// </summary>
    internal sealed class ChartSettingsForm : MetroForm
    {
        /// <summary>
        /// Set in the constructor, and replaced there when the canvas is light.
        /// </summary>
        readonly Color colorTitle;
        readonly Color colorSubTitle;
        /// <summary>
        /// Parameters for the selected price style. OnPriceStyleChanged sets it, and can set it to
        /// null. OnPriceStyleClick replaces it after the editor returns OK. ApplyChartSettings
        /// passes it to SetChartPriceStyle.
        /// </summary>
        PriceStyleParameters priceStyle;

        internal ImageList ilButtons;
        private beeUI.beeTableLayoutPanel tlp;
        private SuperTabControlPanel stpChart;
        private SuperTabControlPanel stpFont;
        private SuperTabItem tiFont;
        private SuperTabControlPanel stpOptions;
        private ChartSettingsPanel chartSettings;
        private ChartSettingsPanel2 chartOptions;
        private ColorSettingsPanel ctlColors1;
        private SuperTabControlPanel stpTrading;
        private SuperTabItem tiTrading;
        private ChartDialogs.SidebarPanel orderSymbolOptions;
        private ButtonX btnOK;
        private ButtonX btnCancel;
        private ButtonX btnReset;
        private beeUI.ctlFontSelection ctlFontSelection1;
        private SuperTabControlPanel stpSignals;
        private SuperTabItem tiSignals;
        /// <summary>
        /// Holds the edited chart, the tab control, three tab items, the outer panel, the
        /// components container and the signals panel. InitializeComponent fills its fields, and
        /// Dispose releases its container.
        /// </summary>
        private miraFen.Resources.frmSelectChartGroup.TabControls tabs;

        public ChartSettingsForm(ctlChart chart)
        {
            // Must be created before InitializeComponent, which assigns into its fields.
            this.tabs = new miraFen.Resources.frmSelectChartGroup.TabControls();

            colorTitle = VolumeOverlaySettingsForm2.GetDefaultColor(550, 570);
            this.tabs.color = OptimizationProgressPanel.PickColor('õ', 168);
            colorSubTitle = VolumeOverlayPanel.MakeColor(255, 223, 127, 155, 147);

            InitializeComponent();

            VolumeOverlaySettingsForm2.RefreshControl<Control>(this, 236, 243);
            // Reading Handle creates the window handle if it does not yet exist, so the handle
            // exists before theming and loading begin.
            if (!miraFen.Resources.ctlOptimizationEstimate.IsControlReady<Control>(this, 'σ', 951))
                CreateHandle();

            _ = Handle;

            // use the icon file next to the application when it exists
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                           miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175210, typeof(ctlChart.BarConverter)),
                                           VolumeOverlayPanel.DecodeString(1340935934, 'ú', 5));
            // When the file is missing, the form keeps its default icon.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            SuperTabLinearGradientColorTable background = tabs.superTabControl.TabStripColorTable.Background;
            MetroColorGeneratorParameters metroColors = StyleManager.MetroColorGeneratorParameters;
            // The tab strip background becomes the single canvas color.
            background.Colors = new Color[] { metroColors.CanvasColor };

            SuperTabControlBoxStateColorTable controlBox = tabs.superTabControl.TabStripColorTable.ControlBoxDefault;
            metroColors = StyleManager.MetroColorGeneratorParameters;
            // A luminance above 127 counts as a light canvas and selects the first image. For
            // example, a luminance of 200 picks the first image, and 100 picks the second.
            controlBox.Image = StrategySettingsDialog.GetLuminance(metroColors.CanvasColor, '\u0086', 205) > 127
                                   ? TpoPriceStyleEditor.ResolveColor('ɏ', 568)
                                   : TpoPriceStyleEditor.ResolveColor('Ť', 274);

            metroColors = StyleManager.MetroColorGeneratorParameters;
            // Only a light canvas overrides the tab, title and subtitle colors. A dark canvas
            // keeps the values set at the top of the constructor.
            if (StrategySettingsDialog.GetLuminance(metroColors.CanvasColor, 'Ɏ', 517) > 127)
            {
                this.tabs.color = KagiStyleForm.GetDefaultColor(53, '4');
                colorTitle = PriceStyleForm.GetTitleColor(315, 'Ş');
                colorSubTitle = CandlesStyleEditor.GetNamedColor(154, 164);
            }

            // Assigned after the luminance check, so the label gets the final subtitle color.
            orderSymbolOptions.titleLabel.ForeColor = colorSubTitle;

            // Handlers are attached before the chart's values are loaded below, so changes made by
            // the loading code can reach them. For example, setting ShowGridCheck.Checked runs
            // OnShowGridChanged.
            chartSettings.SettingsChanged += new EventHandler(OnChartSettingsChanged);
            chartSettings.HeightChanged += new EventHandler<int>(OnHeightChanged);
            chartOptions.Changed += new EventHandler(OnPriceStyleChanged);
            chartOptions.ClearButton.Click += new EventHandler(OnPriceStyleClick);
            chartOptions.ShowGridCheck.CheckedChanged += new EventHandler(OnShowGridChanged);
            orderSymbolOptions.enabledCheckBox.CheckedChanged += new EventHandler(CheckBoxOrderSymbol_CheckedChanged);
            orderSymbolOptions.applyButton.Click += new EventHandler(bSymbol_Click);

            // Set before loading, because handlers that may run during loading read tabs.chart.
            tabs.chart = chart;
            tabs.superTabControl.SelectedTabIndex = 0;

            // The Tag carries the orders symbol selection and may be null. bSymbol_Click replaces
            // it, and OnOk reads it back.
            orderSymbolOptions.applyButton.Tag = chart.OrdersSymbolSelection;
            orderSymbolOptions.titleLabel.Text = chart.SymbolSelection.Name;
            // Checked only when the chart already has an orders symbol. In that case the label
            // shows that symbol's name instead of the chart symbol's name.
            orderSymbolOptions.enabledCheckBox.Checked = chart.OrdersSymbolSelection != null;
            if (chart.OrdersSymbolSelection != null)
                orderSymbolOptions.titleLabel.Text = chart.OrdersSymbolSelection.Name;

            // Called directly with null arguments to match the enabled state of the labels and the
            // button to the initial checkbox value. The handler ignores its arguments.
            CheckBoxOrderSymbol_CheckedChanged (null, null);

            chartSettings.LoadFromChart(chart);
            chartOptions.SelectPriceStyle(chart.StockChartX1.PriceStyle);

            //Colors
            this.ctlColors1.FirstColorPicker.SelectedColor = miraFen.Resources.ctlChart.ReadChartColor(chart.StockChartX1, 'ë', 242).ToGDIColor();
            // The pickers map to chart colors in this order: First, Fourth, Second, Third, Fifth.
            // ApplyChartSettings reads the same pickers back into ChartStyleOptions.
            this.ctlColors1.FourthColorPicker.SelectedColor = BacktestController.GetChartColor(chart.StockChartX1, 70, 22).ToGDIColor();
            this.ctlColors1.SecondColorPicker.SelectedColor = chart.StockChartX1.BackGradientTop.ToGDIColor();
            this.ctlColors1.ThirdColorPicker.SelectedColor = chart.StockChartX1.BackGradientBottom.ToGDIColor();
            this.ctlColors1.FifthColorPicker.SelectedColor = chart.StockChartX1.PanelHeaderColor.ToGDIColor();

            //Charting
            this.chartOptions.PeriodInput.Value = chart.RightEmptySpace;

            // The checkbox names do not match the chart properties they carry. ShowLegendCheck
            // holds ThreeDStyle, ShowTitleCheck holds XGrid, and so on. ApplyChartSettings reads
            // each checkbox back into its own ChartStyleOptions field.
            this.chartOptions.ShowLegendCheck.Checked = chart.StockChartX1.ThreeDStyle;
            this.chartOptions.ShowTitleCheck.Checked = chart.StockChartX1.XGrid;
            this.chartOptions.ShowAxisCheck.Checked = chart.StockChartX1.YGrid;
            this.chartOptions.ShowVolumeCheck.Checked = chart.StockChartX1.HorizontalSeparators;
            this.chartOptions.ShowPriceLabelsCheck.Checked = chart.ShowIndicatorsLongNames;
            this.chartOptions.ShowTimeLabelsCheck.Checked = chart.DrawIndicatorsValuesOnAxis;
            this.chartOptions.ShowPocCheck.Checked = chart.StockChartX1.DarvasBoxes;
            // Checked only for the SEMILOG scale. ApplyChartSettings turns checked back into
            // SEMILOG and unchecked into LINEAR.
            this.chartOptions.ShowValueAreaCheck.Checked = chart.StockChartX1.ScaleType == YAxisScaleType.SEMILOG;
            // Checked when the chart has a non-empty DisplaySymbol. The same value enables
            // OverlayComboBox on the next lines.
            this.chartOptions.ShowGridCheck.Checked = !string.IsNullOrEmpty(chart.StockChartX1.DisplaySymbol);
            this.chartOptions.ShowSplitsCheck.Checked = chart.DisplayOpenPositionLine;
            this.chartOptions.EnableAlertsCheck.Checked = chart.IncludeDrawingsInTemplate;
            // Index 0 means the background symbol is shown, and index 1 means it is hidden.
            // ApplyChartSettings sets LogScale from index 0.
            this.chartOptions.OverlayComboBox.SelectedIndex = !chart.ShowBackgroundSymbol ? 1 : 0;
            this.chartOptions.OverlayComboBox.Enabled = this.chartOptions.ShowGridCheck.Checked;
            this.chartOptions.SourceComboBox.SelectedIndex = chart.OrdersToTheRight == true ? 1 : 0;
            // Ask loads as index 0 and every other element as 1. On OK, index 1 is written back as
            // Bid, so any non-Ask value returns as Bid.
            this.chartOptions.StyleComboBox.SelectedIndex = chart.PriceElement != ChartPriceElement.Ask ? 1 : 0;
            this.chartOptions.EnableSoundCheck.Checked = chart.ShowTradingAccount;

            ctlFontSelection1.SelectedFont = chart.StockChartX1.Font;

            // The signals tab loads the chart's SignalsStyle. OnOk writes it back through
            // CollectStyle.
            this.tabs.dataHolder.ApplyStyle(chart?.SignalsStyle);
        }


        private void OnResetClick (object sender, EventArgs e)
        {
            // Reset restores defaults only in the dialog controls. The chart changes only if OK is
            // pressed afterwards.
            // Other versions' enum names, pointed at this version's members of the same meaning: psStandard -> psCandleChart.
            chartOptions.SelectPriceStyle(PriceStyleEnum.psCandleChart);
            // Restores the input's range and value through the helper, using the helper's own
            // arguments.
            HeikinAshiStyleEditor.SetIntegerInputRange(chartOptions.PeriodInput, 70, 339, 259);

            // These defaults reach the chart only through ApplyChartSettings after OK.
            chartOptions.ShowLegendCheck.Checked = false;
            chartOptions.ShowTitleCheck.Checked = true;
            chartOptions.ShowAxisCheck.Checked = true;
            chartOptions.ShowVolumeCheck.Checked = true;
            chartOptions.ShowPriceLabelsCheck.Checked = false;
            chartOptions.ShowTimeLabelsCheck.Checked = true;
            chartOptions.ShowPocCheck.Checked = false;
            chartOptions.ShowValueAreaCheck.Checked = false;
            chartOptions.OverlayComboBox.SelectedIndex = 1;
            chartOptions.EnableAlertsCheck.Checked = true;
            chartOptions.ShowSplitsCheck.Checked = true;
            chartOptions.SourceComboBox.SelectedIndex = 0;
            chartOptions.StyleComboBox.SelectedIndex = 0;
            chartOptions.EnableSoundCheck.Checked = false;

            // The template stores colors as ARGB integers, so Color.FromArgb converts each one.
            miraFen.ChartTemplate template = (miraFen.ChartTemplate)miraFen.Resources.frmOptimizeParameter.CreateDefaultTemplate('Ǩ', 477);
            ctlColors1.FirstColorPicker.SelectedColor = Color.FromArgb(template.ForeColor);
            ctlColors1.FourthColorPicker.SelectedColor = Color.FromArgb(template.GridColor);
            ctlColors1.SecondColorPicker.SelectedColor = Color.FromArgb(template.GradientTopColor);
            ctlColors1.ThirdColorPicker.SelectedColor = Color.FromArgb(template.GradientBottomColor);
            ctlColors1.FifthColorPicker.SelectedColor = Color.FromArgb(template.SeparatorColor);

            using (Font font = new Font(AreaStyleEditor.DecodeString(608904284, 8, '¥'), 9.25f, FontStyle.Regular))
            {
                ctlFontSelection1.SelectedFont = font;
            }

            // The signals tab is reset by calling its style-button handler directly.
            tabs.dataHolder.OnStyleButtonClick(this, EventArgs.Empty);
        }


        /// <summary>
        /// Opens the parameter editor for the selected price style, seeded with the current
        /// priceStyle. When CreateForStyle returns null, nothing opens. Cancelling the editor
        /// leaves priceStyle unchanged.
        /// </summary>
        private void OnPriceStyleClick (object sender, EventArgs e)
        {
            PriceStyleEditor editor = PriceStyleEditor.CreateForStyle(chartOptions.GetSelectedPriceStyle(), tabs.chart?.SymbolSelection);
            if (editor == null)
                return;

            editor.SetStyleParameters(priceStyle);

            using (App.ChartSettings.EditDataForm dialog = new App.ChartSettings.EditDataForm(tabs.chart, editor, false))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    priceStyle = editor.GetStyleParameters();
            }
        }


        /// <summary>
        /// Reloads priceStyle whenever the selected style changes. Parameters come from the chart
        /// first, and from StrategySettingsControl when the chart gives nothing of type
        /// PriceStyleParameters.
        /// </summary>
        private void OnPriceStyleChanged (object sender, EventArgs e)
        {
            PriceStyleEnum style = chartOptions.GetSelectedPriceStyle();
            object parameters = null;

            if (VolumeOverlaySettingsForm.HasChartParameters(style, 83, '-'))
            {
                StockChartControl stockChart = tabs.chart?.StockChartX1;
                parameters = stockChart == null
                                 ? null
                                 : miraFen.Resources.beeAnalyzerDialogManager.GetChartStyleParameters(stockChart, style, 514, 638);

                if (!(parameters is PriceStyleParameters))
                    parameters = StrategySettingsControl.GetPriceStyleParameters(style, tabs.chart?.StockChartX1, 'Ǽ', 488);
            }

            // For a style that HasChartParameters rejects, priceStyle becomes null, so an earlier
            // edit made through OnPriceStyleClick is dropped.
            priceStyle = (PriceStyleParameters)parameters;
            chartSettings.ApplyPriceStyle(style);
        }


        private void OnOk (object sender, EventArgs e)
        {
            // Without settings or a chart, the handler returns and nothing is applied.
            if (chartSettings == null)
                return;

            if (tabs.chart == null)
                return;

            SymbolSelection symbol = chartSettings.SelectedSymbol;
            IDataFeed dataFeed = StrategyOrderPanel.FindDataFeed(symbol, 153, 143);

            // On a missing symbol or feed, the dialog switches to the first tab, focuses the
            // offending field and shows a message. DialogResult.None keeps the dialog open for
            // correction.
            if (symbol == null || dataFeed == null)
            {
                tabs.superTabControl.SelectedTab = tabs.mainTabItem;
                chartSettings.FocusControl(1);
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.frmSelectChart.CaptionText(), miraFen.Resources.frmSelectChart.HeaderText(), true, null, '˜', 640);
                DialogResult = DialogResult.None;
                return;
            }

            DataFeed.Periodicity period = chartSettings.SelectedPeriodicity;
            DatafeedFeatures features = dataFeed.CONFIG.Features;

            // Tick, volume and range bars are built from tick history, so the feed has to
            // advertise atTickHistory.
            // Other versions' enum names, pointed at this version's members of the same meaning: range -> Range, tick -> Ticks, volume -> Volume.
            if ((period == DataFeed.Periodicity.Ticks || period == DataFeed.Periodicity.Volume || period == DataFeed.Periodicity.Range)
                // Other versions' enum names, pointed at this version's members of the same meaning: atTickHistory -> TickHistoricalData.
                && !features.HasFlag(DatafeedFeatures.TickHistoricalData))
            {
                // Same pattern as above, focusing the periodicity field (index 2).
                tabs.superTabControl.SelectedTab = tabs.mainTabItem;
                chartSettings.FocusControl(2);
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.frmSelectChart.FooterText(), miraFen.Resources.frmSelectChart.SummaryText(), true, null, 'ȍ', 593);
                DialogResult = DialogResult.None;
                return;
            }

            // Second bars need the feed to advertise atSecondsHistory.
            // Other versions' enum names, pointed at this version's members of the same meaning: second -> Second.
            if (period == DataFeed.Periodicity.Second && !features.HasFlag(DatafeedFeaturesOff.atSecondsHistory)) // no bit of DatafeedFeatures holds it: reported off
            {
                tabs.superTabControl.SelectedTab = tabs.mainTabItem;
                chartSettings.FocusControl(3);
                ParameterOptionsPanel.ShowMessageForm<IWin32Window, string, string>(miraFen.Resources.frmSelectChart.FooterText(), miraFen.Resources.frmSelectChart.SummaryText(), true, null, 'ʥ', 761);
                DialogResult = DialogResult.None;
                return;
            }

            // The dialog is hidden before the chart is updated. The signals style is written into
            // the chart's existing SignalsStyle object.
            Hide();
            tabs.dataHolder.CollectStyle(tabs.chart.SignalsStyle);

            bool changed = chartSettings.IsSelectionChanged(tabs.chart.ChartSelection);

            // The orders symbol counts as null whenever its checkbox is off.
            SymbolSelection ordersSymbol = null;
            if (orderSymbolOptions.enabledCheckBox.Checked)
                ordersSymbol = orderSymbolOptions.applyButton.Tag as SymbolSelection;

            SymbolSelection currentOrdersSymbol = tabs.chart.OrdersSymbolSelection;
            // The dialog's value is compared with the chart's current one, and any non-zero result
            // marks a change. When both are null, the orders symbol adds no change.
            SymbolSelection compared = ordersSymbol ?? currentOrdersSymbol;
            if (compared != null)
            {
                changed |= OptimizationEstimateControl.CompareSymbolSelections(compared, ordersSymbol, 'ɋ', 'ɼ') != 0;
                changed |= OptimizationEstimateControl.CompareSymbolSelections(compared, currentOrdersSymbol, 'Ą', 'ĳ') != 0;
            }

            if (changed)
            {
                // A changed selection reloads the chart's data. ApplyChartSettings is queued on
                // OnFinishedLoadingData instead of running now, so the settings land on the newly
                // loaded data.
                ChartSelection selection = new ChartSelection();
                chartSettings.CaptureSelection(selection);

                SymbolSelection newOrdersSymbol = null;
                if (orderSymbolOptions.enabledCheckBox.Checked)
                    newOrdersSymbol = orderSymbolOptions.applyButton.Tag as SymbolSelection;

                tabs.chart.OrdersSymbolSelection = newOrdersSymbol;
                tabs.chart.ChangeChartSelection(selection, false);

                // the chart settings are applied once the new data is loaded
                tabs.chart.OnFinishedLoadingData += new EventHandler(ApplyChartSettings);
                return;
            }

            // Without a selection change, the chart keeps its SymbolSelection object and only
            // these broker and size fields are copied from the dialog's symbol. The settings are
            // then applied at once.
            tabs.chart.SymbolSelection.BrokerCostsID = symbol.BrokerCostsID;
            tabs.chart.SymbolSelection.BrokerOrderParameters.Account = symbol.BrokerOrderParameters.Account;
            tabs.chart.SymbolSelection.BrokerOrderParameters.Deposit = symbol.BrokerOrderParameters.Deposit;
            tabs.chart.SymbolSelection.LotSize = symbol.LotSize;
            tabs.chart.SymbolSelection.PointValue = symbol.PointValue;
            tabs.chart.SymbolSelection.TickID = symbol.TickID;

            ApplyChartSettings(this, EventArgs.Empty);
        }


        /// <summary>
        /// Runs either straight from OnOk or once after a data reload.
        /// </summary>
        private void ApplyChartSettings (object sender, EventArgs e)
        {
            // Removing a new delegate works because delegates compare equal by target and method,
            // so the handler detaches itself. When it was never attached, the removal does
            // nothing.
            tabs.chart.OnFinishedLoadingData -= new EventHandler(ApplyChartSettings);
            // UserEditing stays true until the end of this method.
            tabs.chart.UserEditing = true;

            TradeState.ApplyChartOptions(tabs.chart.StockChartX1, true, 73, 'p');

            // Any exception from setting the style or posting the options is swallowed. The
            // unfreeze, UserEditing reset and Update below still run.
            try
            {
                tabs.chart.SetChartPriceStyle(chartOptions.GetSelectedPriceStyle(), priceStyle);

                ChartStyleOptions options = new ChartStyleOptions();
                options.BackgroundColor = ctlColors1.FirstColorPicker.SelectedColor;
                options.BorderColor = ctlColors1.FourthColorPicker.SelectedColor;
                options.GridColor = ctlColors1.SecondColorPicker.SelectedColor;
                options.ForegroundColor = ctlColors1.ThirdColorPicker.SelectedColor;
                options.TextColor = ctlColors1.FifthColorPicker.SelectedColor;
                options.BarWidth = chartOptions.PeriodInput.Value;
                options.EnableZoom = chartOptions.ShowLegendCheck.Checked;
                options.EnablePan = chartOptions.ShowTitleCheck.Checked;
                options.EnableSnap = chartOptions.ShowAxisCheck.Checked;
                options.AntiAlias = chartOptions.ShowPriceLabelsCheck.Checked;
                options.ShowAxis = chartOptions.ShowTimeLabelsCheck.Checked;
                options.UseAutoScale = chartOptions.ShowVolumeCheck.Checked;
                options.ShowLegend = chartOptions.ShowPocCheck.Checked;
                // Returns checked or unchecked ShowValueAreaCheck to the same scale types it was
                // loaded from.
                options.YAxisScale = chartOptions.ShowValueAreaCheck.Checked ? YAxisScaleType.SEMILOG : YAxisScaleType.LINEAR;
                options.LogScale = chartOptions.OverlayComboBox.SelectedIndex == 0;
                options.ShowGridLines = chartOptions.ShowGridCheck.Checked;
                options.ShowVolume = chartOptions.ShowSplitsCheck.Checked;
                options.ShowLabels = chartOptions.EnableAlertsCheck.Checked;
                options.ShowTitle = chartOptions.SourceComboBox.SelectedIndex != 0;
                // Index 0 becomes Ask, and any other index becomes Bid.
                options.PriceElement = chartOptions.StyleComboBox.SelectedIndex == 0 ? ChartPriceElement.Ask : ChartPriceElement.Bid;
                options.EnableTooltip = chartOptions.EnableSoundCheck.Checked;

                using (Font font = ctlFontSelection1.SelectedFont)
                {
                    options.ChartFont = ChartFont.FromFont(font);
                }

                // The collected options reach the chart in a single PostSettingsMessage call.
                tabs.chart.PostSettingsMessage(options);
            }
            catch
            {
            }

            tabs.chart.StockChartX1.Freeze(false);
            tabs.chart.UserEditing = false;
            tabs.chart.StockChartX1.Update();
        }


        /// <summary>
        /// FormClosing handler, which runs for OK, Cancel and the close box alike. While
        /// IsSettingsReady returns false, closing is cancelled and a warning is logged.
        /// </summary>
        private void OnTabClosing (object sender, FormClosingEventArgs e)
        {
            if (chartSettings.IsSettingsReady())
                return;

            e.Cancel = true;
            zalneBex.Logger.Main.Warn(OptimizeParameterForm.DecodeText(8, 733481956, typeof(ctlChart.HorizontalLineTool)));
        }

        /// <summary>
        /// OverlayComboBox and EnableSoundCheck are enabled only while ShowGridCheck is checked.
        /// </summary>
        private void CheckIfFilterOpen (object sender, EventArgs e)
        {
            OptimizationDialog.SetEnabledAndTabStop<Control>(chartOptions.OverlayComboBox, chartOptions.ShowGridCheck.Checked, 409, 'Ƙ');
            chartOptions.EnableSoundCheck.Enabled = chartOptions.ShowGridCheck.Checked;
        }

        private void OnShowGridChanged (object sender, EventArgs e)
        {
            CheckIfFilterOpen (sender, e);
        }

        private void OnTabChanged (object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Tabs are added with mainTabItem first. ReorderTabsEnabled lets the user move tabs,
            // so Reset hides for whichever tab sits at position 0.
            btnReset.Visible = tabs.superTabControl.SelectedTabIndex != 0;
        }


        /// <summary>
        /// Opens the feed's symbol picker seeded with the current orders symbol and keeps only the
        /// first pick. With no feed, or a null or empty result, the Tag and the label stay
        /// unchanged.
        /// </summary>
        private void bSymbol_Click (object sender, EventArgs e)
        {
            SymbolSelection symbolSelection = orderSymbolOptions.applyButton.Tag as SymbolSelection;
            IDataFeed dataFeed = SelectChartGroupForm2.GetDataFeed(symbolSelection, 914, 'Ύ') as IDataFeed;
            if (dataFeed == null)
                return;

            List<SymbolSelection> selected = dataFeed.SelectSymbols(SymbolSelectionFlags.None, symbolSelection, null);
            if (selected == null || selected.Count < 1 || selected[0] == null)
                return;

            orderSymbolOptions.applyButton.Tag = selected[0];
            orderSymbolOptions.titleLabel.Text = selected[0].Name;
        }


        /// <summary>
        /// Enables both labels and the choose button exactly when the orders symbol checkbox is
        /// checked.
        /// </summary>
        private void CheckBoxOrderSymbol_CheckedChanged (object sender, EventArgs e)
        {
            OptimizationDialog.SetEnabledAndTabStop<Control>(orderSymbolOptions.headerLabel, orderSymbolOptions.enabledCheckBox.Checked, 243, 'ò');
            OptimizationDialog.SetEnabledAndTabStop<Control>(orderSymbolOptions.valueLabel, orderSymbolOptions.enabledCheckBox.Checked, 704, 'ˁ');
            orderSymbolOptions.applyButton.Enabled = orderSymbolOptions.enabledCheckBox.Checked;
        }

        private void OnChartSettingsChanged (object sender, EventArgs e)
        {
            // The label follows the chart settings' DisplayText only while no separate orders
            // symbol is chosen.
            if (!orderSymbolOptions.enabledCheckBox.Checked)
                orderSymbolOptions.titleLabel.Text = chartSettings.DisplayText;
        }

        private void OnHeightChanged (object sender, int delta)
        {
            // Grows or shrinks the form by the panel's change. For example, a delta of 40 turns a
            // height of 500 into 540.
            Height = Height + delta;
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                // The container owns components created with it, such as ilButtons.
                if (tabs.components != null)
                    tabs.components.Dispose();
            }
            base.Dispose (disposing);
        }


        /// <summary>
        /// Builds the controls and assigns tabs' fields. Tabs are added in this order: main,
        /// trading, options, colors, font, signals. Layout is suspended while properties are set
        /// and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources;

            tabs.components = new Container();
            resources = new ComponentResourceManager (typeof (ChartSettingsForm));
            ilButtons = new ImageList(tabs.components);
            tlp = new beeUI.beeTableLayoutPanel();
            tabs.superTabControl = new SuperTabControl();
            stpChart = new SuperTabControlPanel();
            tabs.mainTabItem = new SuperTabItem();
            stpSignals = new SuperTabControlPanel();
            tiSignals = new SuperTabItem();
            stpFont = new SuperTabControlPanel();
            ctlFontSelection1 = new beeUI.ctlFontSelection();
            tiFont = new SuperTabItem();
            tabs.tabControlPanel = new SuperTabControlPanel();
            tabs.secondTabItem = new SuperTabItem();
            stpOptions = new SuperTabControlPanel();
            tabs.thirdTabItem = new SuperTabItem();
            stpTrading = new SuperTabControlPanel();
            tiTrading = new SuperTabItem();
            btnOK = new ButtonX();
            btnCancel = new ButtonX();
            btnReset = new ButtonX();
            tabs.panel = new PanelEx();
            chartSettings = new ChartSettingsPanel();
            ctlColors1 = new ColorSettingsPanel();
            chartOptions = new ChartSettingsPanel2();
            orderSymbolOptions = new ChartDialogs.SidebarPanel();
            tabs.dataHolder = new SignalColorSettingsPanel();

            tlp.SuspendLayout();
            ((ISupportInitialize)(tabs.superTabControl)).BeginInit();
            tabs.superTabControl.SuspendLayout();
            stpChart.SuspendLayout();
            stpSignals.SuspendLayout();
            stpFont.SuspendLayout();
            tabs.tabControlPanel.SuspendLayout();
            stpOptions.SuspendLayout();
            stpTrading.SuspendLayout();
            tabs.panel.SuspendLayout();
            SuspendLayout();

            // 
            // ilButtons
            // 
            ilButtons.ImageStream = (ImageListStreamer)resources.GetObject(ChartStyleOptions.DecodeString(1035087780, 1, '×'));
            ilButtons.TransparentColor = CandlesStyleEditor.GetNamedColor(862, 865);
            ilButtons.Images.SetKeyName (0, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175201, typeof(RenkoStyleEditor)));
            ilButtons.Images.SetKeyName (1, StrategySettingsDialog.DecodeString(null, 223098986, 2));
            ilButtons.Images.SetKeyName (2, AreaStyleEditor.DecodeString(608904946, 3, 'ß'));
            ilButtons.Images.SetKeyName (3, miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403853197, 5));
            ilButtons.Images.SetKeyName (4, OptimizeParameterForm.DecodeText(2, 733481773, typeof(miraFen.Resources.Common)));
            ilButtons.Images.SetKeyName (5, VolumeOverlayPanel.DecodeString(1340935884, 'ú', 7));
            ilButtons.Images.SetKeyName (6, ValueEventArgs.DecodeString(1, 1311280216, null, 24));
            ilButtons.Images.SetKeyName (7, miraFen.Resources.chartSignal.DecodeString('\u0011', 10L, 1604655931, 3));
            ilButtons.Images.SetKeyName (8, ChartStyleOptions.DecodeString(1035087796, 1, 'ì'));
            ilButtons.Images.SetKeyName (9, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091264, 'È'));
            ilButtons.Images.SetKeyName (10, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175222, typeof(miraFen.Resources.ctlSidebarStrategy)));

            // 
            // tlp
            // 
            tlp.BackColor = TpoPriceStyleEditor.ResolveColor('Ȭ', 601);
            resources.ApplyResources(tlp, miraFen.Resources.chartSignal.DecodeString('Ï', 12L, 1604655748, 5));
            tlp.Controls.Add(tabs.superTabControl, 1, 1);
            tlp.Controls.Add(btnOK, 3, 3);
            tlp.Controls.Add(btnCancel, 5, 3);
            tlp.Controls.Add(btnReset, 1, 3);
            tlp.Name = miraFen.Resources.chartSignal.DecodeString('\u00A0', 9L, 1604655751, 6);

            // 
            // superTabControl
            // 
            tabs.superTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            tlp.SetColumnSpan(tabs.superTabControl, 5);
            tabs.superTabControl.ControlBox.CloseBox.Name = ValueEventArgs.DecodeString(4, 1311280768, null, 3);
            tabs.superTabControl.ControlBox.MenuBox.Name = ValueEventArgs.DecodeString(6, 1311280770, null, 18);
            tabs.superTabControl.ControlBox.Name = ValueEventArgs.DecodeString(2, 1311280774, null, 3);
            tabs.superTabControl.ControlBox.SubItems.AddRange(new BaseItem[] { tabs.superTabControl.ControlBox.MenuBox, tabs.superTabControl.ControlBox.CloseBox });
            tabs.superTabControl.Controls.Add(stpChart);
            tabs.superTabControl.Controls.Add(stpSignals);
            tabs.superTabControl.Controls.Add(stpFont);
            tabs.superTabControl.Controls.Add(tabs.tabControlPanel);
            tabs.superTabControl.Controls.Add(stpOptions);
            tabs.superTabControl.Controls.Add(stpTrading);
            resources.ApplyResources(tabs.superTabControl, AreaStyleEditor.DecodeString(608904260, 3, '¡'));
            tabs.superTabControl.Name = AreaStyleEditor.DecodeString(608904261, 2, 'E');
            tabs.superTabControl.ReorderTabsEnabled = true;
            tabs.superTabControl.SelectedTabIndex = 0;
            tabs.superTabControl.Tabs.AddRange(new BaseItem[] { tabs.mainTabItem, tiTrading, tabs.thirdTabItem, tabs.secondTabItem, tiFont, tiSignals });
            tabs.superTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            tabs.superTabControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(OnTabChanged);

            // 
            // stpChart
            // 
            stpChart.Controls.Add(chartSettings);
            resources.ApplyResources(stpChart, StrategySettingsDialog.DecodeString(null, 223099300, 0));
            stpChart.Name = StrategySettingsDialog.DecodeString(null, 223099308, 8);
            stpChart.TabItem = tabs.mainTabItem;

            // 
            // mainTabItem
            // 
            tabs.mainTabItem.AttachedControl = stpChart;
            tabs.mainTabItem.GlobalItem = false;
            tabs.mainTabItem.Name = miraFen.Resources.chartSignal.DecodeString('\u0087', 8L, 1604655940, 5);
            tabs.mainTabItem.PredefinedColor = eTabItemColor.Indigo;
            resources.ApplyResources(tabs.mainTabItem, miraFen.Resources.chartSignal.DecodeString('¿', 15L, 1604655756, 7));

            // 
            // stpSignals
            // 
            stpSignals.Controls.Add(tabs.dataHolder);
            resources.ApplyResources(stpSignals, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091698, ';'));
            stpSignals.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(8, 132091710, '[');
            stpSignals.TabItem = tiSignals;

            // 
            // tiSignals
            // 
            tiSignals.AttachedControl = stpSignals;
            tiSignals.GlobalItem = false;
            tiSignals.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(1, 403853305, 4);
            tiSignals.PredefinedColor = eTabItemColor.Slate;
            resources.ApplyResources(tiSignals, ChartStyleOptions.DecodeString(1035087076, 5, 'k'));

            // 
            // stpFont
            // 
            stpFont.Controls.Add(ctlFontSelection1);
            resources.ApplyResources(stpFont, ChartStyleOptions.DecodeString(1035087283, 3, '\u009F'));
            stpFont.Name = ChartStyleOptions.DecodeString(1035087282, 2, '}');
            stpFont.TabItem = tiFont;

            // 
            // ctlFontSelection1
            // 
            resources.ApplyResources(ctlFontSelection1, VolumeOverlayPanel.DecodeString(1340935521, '\u0018', 5));
            ctlFontSelection1.Name = VolumeOverlayPanel.DecodeString(1340935532, '\u0086', 8);

            // 
            // tiFont
            // 
            tiFont.AttachedControl = stpFont;
            tiFont.GlobalItem = false;
            tiFont.Name = VolumeOverlayPanel.DecodeString(1340935899, '\u0090', 7);
            tiFont.PredefinedColor = eTabItemColor.Sand;
            resources.ApplyResources(tiFont, miraFen.Resources.frmOptimizeParameter.DecodeString(13, 403852732, 1));

            // 
            // tabControlPanel
            // 
            tabs.tabControlPanel.Controls.Add(ctlColors1);
            resources.ApplyResources(tabs.tabControlPanel, VolumeOverlayPanel.DecodeString(1340935594, '§', 7));
            tabs.tabControlPanel.Name = VolumeOverlayPanel.DecodeString(1340935589, 'p', 8);
            tabs.tabControlPanel.TabItem = tabs.secondTabItem;

            // 
            // secondTabItem
            // 
            tabs.secondTabItem.AttachedControl = tabs.tabControlPanel;
            tabs.secondTabItem.GlobalItem = false;
            tabs.secondTabItem.Name = VolumeOverlayPanel.DecodeString(1340935717, 'ä', 2);
            tabs.secondTabItem.PredefinedColor = eTabItemColor.Sky;
            resources.ApplyResources(tabs.secondTabItem, miraFen.Resources.chartSignal.DecodeString('\u0089', 3L, 1604655750, 8));

            // 
            // stpOptions
            // 
            stpOptions.Controls.Add(chartOptions);
            resources.ApplyResources(stpOptions, miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091656, '2'));
            stpOptions.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091657, '\u0010');
            stpOptions.TabItem = tabs.thirdTabItem;

            // 
            // thirdTabItem
            // 
            tabs.thirdTabItem.AttachedControl = stpOptions;
            tabs.thirdTabItem.GlobalItem = false;
            tabs.thirdTabItem.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(9, 403853285, 7);
            tabs.thirdTabItem.PredefinedColor = eTabItemColor.Rose;
            resources.ApplyResources(tabs.thirdTabItem, StrategySettingsDialog.DecodeString(null, 223099267, 3));

            // 
            // stpTrading
            // 
            stpTrading.Controls.Add(orderSymbolOptions);
            resources.ApplyResources(stpTrading, miraFen.Resources.chartSignal.DecodeString('$', 10L, 1604655865, 6));
            stpTrading.Name = miraFen.Resources.chartSignal.DecodeString('ü', 14L, 1604655866, 5);
            stpTrading.TabItem = tiTrading;

            // 
            // tiTrading
            // 
            tiTrading.AttachedControl = stpTrading;
            tiTrading.GlobalItem = false;
            tiTrading.Name = VolumeOverlayPanel.DecodeString(1340935734, 'È', 6);
            tiTrading.PredefinedColor = eTabItemColor.Lime;
            resources.ApplyResources(tiTrading, ChartStyleOptions.DecodeString(1035087238, 2, '×'));

            // 
            // btnOK
            // 
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(btnOK, AreaStyleEditor.DecodeString(608904390, 6, 'è'));
            btnOK.Name = AreaStyleEditor.DecodeString(608904392, 8, '\u000C');
            btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            btnOK.Click += new EventHandler(OnOk);

            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, miraFen.Resources.frmOptimizeParameter.DecodeString(30, 403852793, 6));
            btnCancel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(10, 403852793, 6);
            btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;

            // 
            // btnReset
            // 
            btnReset.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnReset, miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091696, 'Ñ'));
            btnReset.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091699, 'x');
            btnReset.Style = eDotNetBarStyle.StyleManagerControlled;
            btnReset.Click += new EventHandler(OnResetClick);

            // 
            // panel
            // 
            tabs.panel.CanvasColor = SystemColors.Control;
            tabs.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            tabs.panel.Controls.Add(tlp);
            tabs.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(tabs.panel, OptimizeParameterForm.DecodeText(0, 733481366, typeof(ControllerSelectionForm)));
            tabs.panel.Name = OptimizeParameterForm.DecodeText(1, 733481367, typeof(ctlChart.OrderKeySelectors));
            tabs.panel.Style.Alignment = StringAlignment.Center;
            tabs.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            tabs.panel.Style.Border = eBorderType.SingleLine;
            tabs.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            tabs.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            tabs.panel.Style.GradientAngle = 90;

            // 
            // chartSettings
            // 
            resources.ApplyResources(chartSettings, OptimizeParameterForm.DecodeText(1, 733481392, typeof(ChartSeriesStyle)));
            chartSettings.Name = OptimizeParameterForm.DecodeText(3, 733481394, typeof(ObjectPropertiesDialog));

            // 
            // ctlColors1
            // 
            resources.ApplyResources(ctlColors1, StrategySettingsDialog.DecodeString(null, 223099286, 3));
            ctlColors1.Name = StrategySettingsDialog.DecodeString(null, 223099282, 7);

            // 
            // chartOptions
            // 
            resources.ApplyResources(chartOptions, AreaStyleEditor.DecodeString(608904282, 7, '\u0094'));
            chartOptions.Name = AreaStyleEditor.DecodeString(608904282, 7, '¨');

            // 
            // orderSymbolOptions
            // 
            resources.ApplyResources(orderSymbolOptions, StrategySettingsDialog.DecodeString(null, 223099331, 8));
            orderSymbolOptions.Name = StrategySettingsDialog.DecodeString(null, 223099343, 4);

            // 
            // dataHolder
            // 
            resources.ApplyResources(tabs.dataHolder, miraFen.Resources.frmOptimizeParameter.DecodeString(30, 403852764, 3));
            tabs.dataHolder.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(5, 403852759, 8);

            // 
            // ChartSettingsForm
            // 
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(1, 1405175789, typeof(StrategyEditorPanel.ParamEditControl)));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add (tabs.panel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ValueEventArgs.DecodeString(1, 1311280553, null, 0);
            FormClosing += new FormClosingEventHandler(OnTabClosing);

            tlp.ResumeLayout(false);
            ((ISupportInitialize)(tabs.superTabControl)).EndInit();
            tabs.superTabControl.ResumeLayout(false);
            stpChart.ResumeLayout(false);
            stpSignals.ResumeLayout(false);
            stpFont.ResumeLayout(false);
            tabs.tabControlPanel.ResumeLayout(false);
            stpOptions.ResumeLayout(false);
            stpTrading.ResumeLayout(false);
            tabs.panel.ResumeLayout(false);
            ResumeLayout (false);
        }

        [System.Security.SecuritySafeCritical]
        static ChartSettingsForm()
        {
            // The static constructor runs before the first instance is created or any static
            // member is used, so the resolver is registered before any resources are read.
            miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPopupStyle<T0>(T0 control, eDotNetBarStyle style, short key1, int key2) where T0 : PopupItemControl
        {
            // Sets Style and ignores the key arguments.
            control.Style = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static D2DColor GetHeikinAshiColor<T0>(T0 parameters, int key1, int key2) where T0 : HeikinAshiParameters
        {
            // Chooses a color from (key1 ^ key2) - 108. A result of 0 returns UpColor, 1 returns
            // DownOutlineColor, and anything else returns the default. For example, key1 = 109 and
            // key2 = 0 give 1, so DownOutlineColor.
            switch ((key1 ^ key2) - 108)
            {
                case 0:
                    return parameters.UpColor;
                case 1:
                    return parameters.DownOutlineColor;
                default:
                    return default(D2DColor);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static zalneBex.Logger GetLogger(int key1, char key2)
        {
            // Returns Logger.Main whatever keys are passed.
            return zalneBex.Logger.Main;
        }

        // ctlChart's PriceElement getter calls it without the key arguments.
        [System.Security.SecuritySafeCritical]
        internal static ProfitLossPrice GetProfitLossPrice(Guid id, char key1 = default(char), char key2 = default(char))
        {
            return HistoryContextManager.GetProfitLossPriceType(id);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetMessageId(ref Message message, short key1, int key2)
        {
            // Taking the message by ref avoids copying the struct. Only Msg is read.
            return message.Msg;
        }

        [System.Security.SecuritySafeCritical]
        internal static calneVo.QuantityAmountMode GetQuantityAmountMode<T0>(T0 settings, int key1, char key2) where T0 : calneVo.StrategySettings
        {
            // Returns the settings' QuantityAmountMode, and the keys are unused.
            return settings.QuantityAmountMode;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetUpperCaseString<T0>(T0 value, short key1, int key2) where T0 : class
        {
            // A value that is not a string throws on the cast, and null throws on ToUpper. ToUpper
            // uses the current culture.
            return ((string)(object)value).ToUpper();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLocation<T0>(T0 control, int value, int key1, char key2) where T0 : Control
        {
            // (key1 ^ key2) - 39 picks the coordinate: 0 sets Left, 1 sets Top, and any other
            // result does nothing. For example, key1 = 40 and key2 = '\0' give 1, so Top.
            switch ((key1 ^ key2) - 39)
            {
                case 0:
                    control.Left = value;
                    break;
                case 1:
                    control.Top = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SendControllerMessage<T0, T1>(T0 item, T1 message, Color color, char key1, int key2) where T0 : global::TradingRoom.ControllerItem where T1 : class
        {
            // The message is cast to string before it is sent with the given color.
            global::TradingRoom.TradingRoom.SendMessage(item, (string)(object)message, color);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChartDisprinoTec<T0>(T0 stockChart, bool value, short key1, int key2) where T0 : StockChartControl
        {
            // (key1 ^ key2) - 2 chooses the property: 0 is DisplayInfoText, 1 is
            // DisplayTitleBorder, 2 is ShowRecordsForXLabels, and other results change nothing.
            // For example, key1 = 3 and key2 = 1 give 0, so DisplayInfoText.
            switch ((key1 ^ key2) - 2)
            {
                case 0:
                    stockChart.DisplayInfoText = value;
                    break;
                case 1:
                    stockChart.DisplayTitleBorder = value;
                    break;
                case 2:
                    stockChart.ShowRecordsForXLabels = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ShowEditor<T0>(T0 editor, short key1, int key2) where T0 : jallaLix.frmEditor
        {
            // Show is modeless, so the call returns while the editor stays open.
            editor.Show();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetNotifyViaEmail<T0>(T0 settings, char key1, short key2) where T0 : miraFen.ChartStrategySettings
        {
            // Returns the NotifyViaEmail flag as stored, and the keys are unused.
            return settings.NotifyViaEmail;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGradientColor2<T0>(T0 fill, Color color, char key1, short key2) where T0 : GradientFillColor
        {
            // Only Color2 of the gradient fill is changed.
            fill.Color2 = color;
        }
    }
}
