/*
 * A modal dialog that reads the current look and behavior of a chart into its tabs, lets the user
 * edit them, and writes them back when OK is pressed. The constructor copies chart state into the
 * option, color, font and signal panels and, when the chart has a source, hosts an assets settings
 * control on the first tab. Event handlers keep dependent controls in step and collect price style
 * parameters into a shared list. On OK, settings are applied at once, or, if the assets settings
 * changed, only after the chart finishes reloading data for a new source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beeChart;
using lorreRia;
using beeUI;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace App.Optimization
{
    /// <summary>
    /// Holds the chart passed to the constructor and the parameter list, and is the only writer of
    /// settings back to that chart, through ApplySettings.
    /// </summary>
    internal sealed class ChartSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Fields

        /// <summary>
        /// Price style parameters entered in ParameterDialog. It is emptied whenever the style
        /// selection changes or the action button is pressed, and ApplySettings uses it only when
        /// it holds enough entries for the chosen style.
        /// </summary>
        private List<double> values;
        /// <summary>
        /// Target chart for every read in the constructor and every write in ApplySettings;
        /// assigned once in the constructor.
        /// </summary>
        private ctlChart2 chart;
        internal ImageList iconList;
        private SuperTabControl superControl;
        private SuperTabControlPanel panelData;
        private SuperTabItem tabItemData;
        private SuperTabControlPanel panelFonts;
        private SuperTabItem tabItemFonts;
        private SuperTabControlPanel panelColors;
        private SuperTabItem tabItemColors;
        private SuperTabControlPanel panelGeneral;
        private SuperTabItem tabItemGeneral;
        private ColorPaletteControl colorPalette;
        private PanelEx panelMain;
        private ButtonX buttonOK;
        private PanelEx panelAssets;
        private ButtonX firstButton;
        private ButtonX secondButton;
        private SuperTabControlPanel tabPanel;
        private SuperTabItem tabItem;
        private OptimizationPanel optionPanel;
        private SignalColorsPanel dataPanel;
        private ctlFontSelection fontSelection;
        private beeTableLayoutPanel tableLayout;
        private IContainer components;
        /// <summary>
        /// Stays null when the chart has no source or no control is returned for it; buttonOK_Click
        /// skips validation and the reload path while it is null.
        /// </summary>
        private IChartSourceAssetsSettingsControl assetsSettingsControl;

        #endregion

        #region Constructor

        /// <summary>
        /// Settings are loaded in a fixed order: language, icon, assets control and size, tab
        /// colors, then chart values into each panel, and last the signal style.
        /// </summary>
        public ChartSettingsForm(ctlChart2 c)
        {
            // Must exist before the combo's SelectedIndex is set further down, because that raises
            // primaryCombo_SelectedIndexChanged, which clears this list.
            values = new List<double>();

            InitializeComponent();

            // Runs after InitializeComponent so the controls it relabels already exist.
            beeChart.Resources.chartStrategy.ApplyLanguageToControls(this, 1, 69);
            // From here on the form has a window handle, whether or not it has been shown.
            if (!IsHandleCreated)
                this.CreateHandle();

            IntPtr x = Handle;

            //  Set default icon 
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, KeyLookup.Decode(3, 1875831100, null, null), OcoPairDialog.DecodeString(9, null, 3, 1562257243));
            // Without the file the form keeps whatever icon it already had.
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            if (c != null && c.Source != null)
            {
                // The control comes from the chart's source and may be null, in which case the
                // form keeps its designed size and the data tab stays empty.
                assetsSettingsControl = (IChartSourceAssetsSettingsControl)ChartSettingsControl.GetAssetsSettingsControl(c.Source, 132, '\u00E4');
                if (assetsSettingsControl != null)
                {
                    ((Control)assetsSettingsControl).Dock = DockStyle.Fill;
                    panelAssets.Controls.Add((Control)assetsSettingsControl);

                    // The size is the control's ideal size plus fixed margins; for example, an
                    // ideal width of 500 and height of 300 gives a 540 by 419 form, and the form
                    // is resized only when it differs from that.
                    int width = 40 + SeriesExtensions.GetIdealWidth(assetsSettingsControl, 998, 966);
                    int height = 119 + PanelStyler.GetIdealHeight(assetsSettingsControl, 204, 222);

                    if (Size.Width != width || Size.Height != height)
                        Size = new Size(width, height);
                }
            }

            // The tab strip background is set to a single color taken from the current metro
            // parameters.
            SuperTabLinearGradientColorTable tabBackground = superControl.TabStripColor.Background;
            MetroColorGeneratorParameters parameters = beeChart.Resources.chartStrategy.GetMetroParameters(38, 19);
            tabBackground.Colors = new Color[] { beeChart.Resources.frmOptimizeParameter.GetMetroColor(ref parameters, '\u03A5', '\u03F9') };

            SuperTabControlBoxStateColorTable boxColors = beeChart.Resources.chartSignal.GetControlBoxColors(superControl.TabStripColor, '\u00AF', 232);
            parameters = beeChart.Resources.chartStrategy.GetMetroParameters(943, 922);
            // The control box image depends on whether the computed color level is above 127,
            // choosing one of two cell colors.
            boxColors.Image = beeChart.Resources.ctlOptimizationEstimate.GetColorLevel(beeChart.Resources.frmOptimizeParameter.GetMetroColor(ref parameters, '\u00DE', '\u0082'), '\u0167', '\u017B') > 127
                ? OptimizeParameterForm.ChooseCellColor('\u0360', 878)
                : OptimizeParameterForm.ChooseCellColor('\u01EC', 481);

            // Starting on the first tab also means secondButton is hidden through
            // superControl_SelectedTabChanged once that handler sees tab 0.
            superControl.SelectedTabIndex = 0;

            parameters = beeChart.Resources.chartStrategy.GetMetroParameters(387, 438);
            // Computed once here and reused below to pick the default fill color when the chart
            // has no series for it.
            int brightness = beeChart.Resources.ctlOptimizationEstimate.GetColorLevel(beeChart.Resources.frmOptimizeParameter.GetMetroColor(ref parameters, '6', 'j'), '\u0250', '\u024C');

            chart = c;
            // Handlers are attached before the combo is set from the chart, so the initial
            // selection already enables or disables the action button and shows or hides the
            // accent color controls.
            optionPanel.primaryCombo.SelectedIndexChanged += primaryCombo_SelectedIndexChanged;
            optionPanel.actionButton.Click += actionButton_Click;
            optionPanel.enableCheck.CheckedChanged += enableCheck_CheckedChanged;

            //  stilul graficului
            switch (c.StockChartX1.PriceStyle)
            {
                // Indices here match the cases in ApplySettings. For the standard style, index 0
                // is chosen when the symbol-based object is missing or its series type equals 501,
                // otherwise 1. A price style not listed leaves the combo selection as it was.
                case STOCKCHARTXLib.PriceStyle.psStandard:
                    if (SignalColorsPanel.GetChartObjectIndex(c.StockChartX1, c.GetSymbol() + KeyLookup.Decode(6, 1875830878, null, null), 433, 446) < 0)
                        optionPanel.primaryCombo.SelectedIndex = 0;
                    else if ((int)beeChart.beeOptimizationDialogManager.GetSeriesType(c.StockChartX1, c.GetSymbol() + KeyLookup.Decode(8, 1875830864, null, null), '\u00E7', 171) == 501)
                        optionPanel.primaryCombo.SelectedIndex = 0;
                    else
                        optionPanel.primaryCombo.SelectedIndex = 1;
                    break;
                case STOCKCHARTXLib.PriceStyle.psKagi:
                    optionPanel.primaryCombo.SelectedIndex = 2;
                    break;
                case STOCKCHARTXLib.PriceStyle.psRenko:
                    optionPanel.primaryCombo.SelectedIndex = 3;
                    break;
                case STOCKCHARTXLib.PriceStyle.psThreeLineBreak:
                    optionPanel.primaryCombo.SelectedIndex = 4;
                    break;
                case STOCKCHARTXLib.PriceStyle.psPointAndFigure:
                    optionPanel.primaryCombo.SelectedIndex = 5;
                    break;
                case STOCKCHARTXLib.PriceStyle.psCandleVolume:
                    optionPanel.primaryCombo.SelectedIndex = 6;
                    break;
                case STOCKCHARTXLib.PriceStyle.psEquiVolume:
                    optionPanel.primaryCombo.SelectedIndex = 7;
                    break;
                case STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow:
                    optionPanel.primaryCombo.SelectedIndex = 8;
                    break;
                case STOCKCHARTXLib.PriceStyle.psHeikinAshi:
                    optionPanel.primaryCombo.SelectedIndex = 9;
                    break;
            }

            //  culorile graficului
            colorPalette.ColorButtonBackground.SelectedColor = beeChart.Resources.frmOptimizeParameter.GetChartColor(c.StockChartX1, 164, 201);
            // Each palette button read here is written back in ApplySettings by a matching setter,
            // so adding a color means changing both places.
            colorPalette.ColorButtonShadow.SelectedColor = beeChart.beeOptimizationDialogManager.GetChartColor(c.StockChartX1, 302, '\u0160');
            colorPalette.ColorButtonText.SelectedColor = BacktestController.GetChartColor(c.StockChartX1, 961, 932);
            colorPalette.ColorButtonGrid.SelectedColor = beeChart.beeOptimizationDialogManager.GetChartColor(c.StockChartX1, 535, '\u0258');
            colorPalette.ColorButtonForeground.SelectedColor = ProgressEventArgs.GetChartColor(c.StockChartX1, 906, 920);
            colorPalette.ColorButtonBorder.SelectedColor = AccessibilityHelper.GetChartColor(c.StockChartX1, 282, '\u0137');

            // With no symbol-based series on the chart, the fill color falls back to a
            // brightness-dependent default instead of the series color.
            if (SignalColorsPanel.GetChartObjectIndex(c.StockChartX1, c.GetSymbol() + KeyLookup.Decode(3, 1875830875, null, null), 797, 786) < 0)
                colorPalette.ColorButtonFill.SelectedColor = brightness > 127 ? OptimizeParameterForm.ChooseCellColor('\u0333', 829) : OptimizeParameterForm.ChooseCellColor('\u03D8', 981);
            else
                colorPalette.ColorButtonFill.SelectedColor = BacktestController.GetSeriesColor(c.StockChartX1, c.GetSymbol() + KeyLookup.Decode(7, 1875830879, null, null), 664, '\u02BB');

            colorPalette.ColorButtonHighlight.SelectedColor = BacktestController.GetChartColor(c.StockChartX1, 906, 1004);
            colorPalette.ColorButtonAxis.SelectedColor = ChartColors.GetChartColor(c.StockChartX1, '~', '\u000C');
            colorPalette.ColorButtonLine.SelectedColor = c.StockChartX1.CandleDownOutlineColor;
            colorPalette.ColorButtonAccent.SelectedColor = c.VolumeColor;

            // Written back through SetRightSpacing in ApplySettings.
            optionPanel.valueInput.Value = c.StockChartX1.RightDrawingSpacePixels;
            optionPanel.checkBoxA.Checked = c.StockChartX1.ThreeDStyle;
            optionPanel.checkBoxB.Checked = c.StockChartX1.XGrid;
            optionPanel.checkBoxC.Checked = c.StockChartX1.YGrid;
            optionPanel.checkBoxD.Checked = c.StockChartX1.HorizontalSeparators;
            optionPanel.checkBoxE.Checked = c.StockChartX1.ShowIndicatorsInPanelTitle;
            optionPanel.checkBoxF.Checked = c.DrawIndicatorsValuesOnAxis;
            optionPanel.checkBoxG.Checked = c.StockChartX1.DarvasBoxes;

            //  Valoarea pentru scara logaritmica
            optionPanel.checkBoxH.Checked = !(c.StockChartX1.ScaleType == STOCKCHARTXLib.ScaleType.stSemiLogScale);

            //  Background text
            optionPanel.enableCheck.Checked = c.EnableBackgroundText;
     
            //  OpenPositionLine
            optionPanel.checkBoxI.Checked = c.DisplayOpenPositionLine;

            // drawings
            optionPanel.checkBoxJ.Checked = c.IncludeDrawingsInTemplate;

            // Index 0 means the background symbol is shown. The combo is usable only while
            // background text is enabled, and enableCheck_CheckedChanged keeps that rule after
            // load.
            optionPanel.quaternaryCombo.SelectedIndex = !c.ShowBackgroundSymbol ? 1 : 0;
            optionPanel.quaternaryCombo.Enabled = optionPanel.enableCheck.Checked;

            // Index 1 means orders are placed to the right; ApplySettings reads any non-zero index
            // as true.
            optionPanel.tertiaryCombo.SelectedIndex = c.OrdersToTheRight ? 1 : 0;

            //  Pret Bid sau Ask pe axa y
            optionPanel.secondaryCombo.SelectedIndex = c.PriceElement != ChartPriceElement.Bid ? 1 : 0;

            // The panel header font is rebuilt from its separate parts, because the chart reports
            // name, size and each style flag on its own.
            string fontName = c.StockChartX1.GetPanelsHeaderFontName();
            int fontSize = c.StockChartX1.GetPanelsHeaderFontSize();
            bool isBold = c.StockChartX1.GetPanelsHeaderFontBold();
            bool isItalic = c.StockChartX1.GetPanelsHeaderFontItalic();
            bool isUnderline = c.StockChartX1.GetPanelsHeaderFontUnderline();
            bool isStrikeOut = c.StockChartX1.GetPanelsHeaderFontStrikeOut();

            // Each true flag is OR-ed into the style, so bold plus italic gives Bold | Italic.
            FontStyle style = FontStyle.Regular;

            if (isBold) style |= FontStyle.Bold;
            if (isItalic) style |= FontStyle.Italic;
            if (isUnderline) style |= FontStyle.Underline;
            if (isStrikeOut) style |= FontStyle.Strikeout;

            // The Font created here is disposed when the block ends, right after it is handed to
            // the selector.
            using (var defaultFont = new Font(fontName, fontSize, style))
            {
                fontSelection.SelectedFont = defaultFont;
            }

            // Loads the signal style into its tab; SaveStyle in buttonOK_Click writes it back.
            dataPanel.LoadStyle(c != null ? c.SignalsStyle : null);
        }
        #endregion

        #region Events

        #region secondButton_Click

        /// <summary>
        /// Resets every option, color and font to fixed defaults without touching the chart;
        /// nothing is applied until OK. Colors that come in pairs take the first value when the
        /// computed brightness is above 127, for example Green rather than Lime for the axis.
        /// </summary>
        private void secondButton_Click(object sender, EventArgs e)
        {
            // Setting index 0 raises primaryCombo_SelectedIndexChanged, which clears any entered
            // price style parameters and disables the action button.
            optionPanel.primaryCombo.SelectedIndex = 0;
            optionPanel.valueInput.Value = 70;
            optionPanel.checkBoxA.Checked = false;
            optionPanel.checkBoxB.Checked = true;
            optionPanel.checkBoxC.Checked = true;
            optionPanel.checkBoxD.Checked = true;
            optionPanel.checkBoxE.Checked = true;
            optionPanel.checkBoxF.Checked = true;
            optionPanel.checkBoxG.Checked = false;
            optionPanel.checkBoxH.Checked = true;
            optionPanel.quaternaryCombo.SelectedIndex = 1;
            optionPanel.checkBoxJ.Checked = true;
            optionPanel.checkBoxI.Checked = true;
            optionPanel.tertiaryCombo.SelectedIndex = 0;
            optionPanel.secondaryCombo.SelectedIndex = 0;

            MetroColorGeneratorParameters parameters = beeChart.Resources.chartStrategy.GetMetroParameters(210, 231);
            int brightness = beeChart.Resources.ctlOptimizationEstimate.GetColorLevel(beeChart.Resources.frmOptimizeParameter.GetMetroColor(ref parameters, '\u0289', '\u02D5'), '\u0299', '\u0285');

            // The same color is used for both the background and the fill buttons further down.
            Color fillColor = brightness > 127 ? OptimizeParameterForm.ChooseCellColor('\u013D', 307) : OptimizeParameterForm.ChooseCellColor('\u01FD', 496);
            Color shadowColor = brightness > 127 ? OptimizationPanel.PickFallbackColor(1019, 933) : ChartColors.PickColor(418, 475);

            colorPalette.ColorButtonBackground.SelectedColor = fillColor;
            colorPalette.ColorButtonShadow.SelectedColor = shadowColor;
            colorPalette.ColorButtonText.SelectedColor = brightness > 127 ? ChartGroupForm.PickColor(257, 289) : ChartGroupForm.PickColor(413, 387);
            colorPalette.ColorButtonGrid.SelectedColor = brightness > 127 ? ChartGroupForm.PickColor(187, 154) : OptimizeParameterForm.ChooseCellColor('\u037A', 885);
            colorPalette.ColorButtonForeground.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            colorPalette.ColorButtonBorder.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            colorPalette.ColorButtonFill.SelectedColor = fillColor;
            colorPalette.ColorButtonHighlight.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            colorPalette.ColorButtonAccent.SelectedColor = Color.FromArgb(255, 153, 0);
            colorPalette.ColorButtonAxis.SelectedColor = brightness > 127 ? Color.Green : Color.Lime;
            colorPalette.ColorButtonLine.SelectedColor = brightness > 127 ? Color.Crimson : Color.Red;

            // Regular 9-point default; the using disposes this Font once it is handed to the
            // selector.
            using (var defaultFont = new Font(beeChart.Resources.frmOptimizeParameter.DecodeText(1097305072, 0, 30), 9f, FontStyle.Regular))
            {
                fontSelection.SelectedFont = defaultFont;
            }

            // The signal tab is reset by calling that panel's own handler with this form as
            // sender.
            dataPanel.OnSettingsClick(this, EventArgs.Empty);
        }

        #endregion

        #region actionButton_Click

        /// <summary>
        /// Opens ParameterDialog seeded with the chart's current price style parameters. Selections
        /// 2 and 4 take two values, 3 and 5 take one, and any other selection opens nothing.
        /// </summary>
        private void actionButton_Click(object sender, EventArgs e)
        {
            // Cleared first so that cancelling the dialog leaves the list empty instead of keeping
            // older values.
            values.Clear();

            switch (optionPanel.primaryCombo.SelectedIndex)
            {
                case 2:
                case 4:
                    using (var form = new ParameterDialog(optionPanel.primaryCombo.Text, new List<double>() { chart.StockChartX1.get_PriceStyleParam(1), chart.StockChartX1.get_PriceStyleParam(2) }))
                    {
                        // Values are added only on OK; after a cancel ApplySettings finds too few
                        // entries and leaves the chart's style parameters alone.
                        if (form.ShowDialog() == DialogResult.OK)
                            values.AddRange(form.Values);
                    }
                    break;
                case 3:
                case 5:
                    using (var form = new ParameterDialog(optionPanel.primaryCombo.Text, new List<double>() { chart.StockChartX1.get_PriceStyleParam(1) }))
                    {
                        if (form.ShowDialog() == DialogResult.OK)
                            values.AddRange(form.Values);
                    }
                    break;
            }
        }

        #endregion

        #region primaryCombo_SelectedIndexChanged

        /// <summary>
        /// Enables the parameter button only for selections 2 to 5 and shows the accent color and
        /// its preview only for 6 to 8. Clearing the list first keeps parameters entered for one
        /// style from being applied to another.
        /// </summary>
        private void primaryCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            values.Clear();

            int index = optionPanel.primaryCombo.SelectedIndex;
            if (index >= 2 && index <= 5)
                beeChart.Resources.frmStrategySettings.SetControlState(optionPanel.actionButton, true, 697, 761);
            else
                beeChart.Resources.frmStrategySettings.SetControlState(optionPanel.actionButton, false, 738, 674);

            index = optionPanel.primaryCombo.SelectedIndex;
            if (index >= 6 && index <= 8)
            {
                colorPalette.LabelPreview.Visible = true;
                colorPalette.ColorButtonAccent.Visible = true;
            }
            else
            {
                colorPalette.LabelPreview.Visible = false;
                colorPalette.ColorButtonAccent.Visible = false;
            }
        }

        #endregion

        #region buttonOK_Click

        /// <summary>
        /// buttonOK closes the form with DialogResult.OK unless this handler sets DialogResult to
        /// None. When assets settings changed, the chart is moved to a new source and ApplySettings
        /// waits for the data to load; otherwise it runs at once.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no chart or no source the handler returns before anything is applied, and the
            // form still closes with OK.
            if (chart == null || chart.Source == null)
                return;

            bool changed = false;
            if (assetsSettingsControl != null)
            {
                // On invalid assets settings the data tab is selected, a message is shown, and
                // DialogResult None keeps the dialog open for correction.
                if (!AlertEntry.ValidateSettings(assetsSettingsControl, 216, 221))
                {
                    superControl.SelectedTab = tabItemData;
                    beeChart.Resources.ctlSidebarBacktest.ShowMessage(beeChart.Resources.frmSelectChart.GetInvalidSettingsText(), beeChart.Resources.frmSelectChart.GetInvalidSettingsCaption(), true, null, '\r', 'X');
                    DialogResult = DialogResult.None;
                    return;
                }

                // Only a true result here sends the chart through the reload path below.
                changed = KeyLookup.ApplySettings(assetsSettingsControl, '\u02D3', 640);
            }

            // These steps run on both paths, before any data reload starts.
            beeChart.Resources.frmOptimizeParameter.InvokeControlAction(this, 976, 913);
            dataPanel.SaveStyle(chart.SignalsStyle);

            if (!changed)
            {
                ApplySettings(this, EventArgs.Empty);
                return;
            }

            IChartSource source = beeChart.Resources.ctlChartRibbon.CloneSource(chart.Source, 861, 837) as IChartSource;
            // A null result ends the handler without applying any chart settings.
            if (source == null)
                return;

            // Assets settings are written to the new source before the chart switches to it.
            Backtester.ApplyAssetsSettings(assetsSettingsControl, source, '\b', 90);
            chart.ChangeChartSelection(source, false);
            // ApplySettings removes itself from this event first thing, so it runs once for this
            // load.
            chart.OnFinishedLoadingData += ApplySettings;
        }

        #endregion

        #region ApplySettings

        /// <summary>
        /// Shared by both OK paths: called directly, or as the handler of OnFinishedLoadingData
        /// after a source change. It writes every option, color and font from the form to the chart
        /// while the chart is frozen, then unfreezes and updates it.
        /// </summary>
        private void ApplySettings(object sender, EventArgs e)
        {
            // Removing the handler is needed on the reload path and does no harm when the method
            // is called directly.
            chart.OnFinishedLoadingData -= ApplySettings;
            chart.UserEditing = true;
            // Freezing holds the chart while many properties change; the matching Freeze(false)
            // comes after the try block.
            chart.StockChartX1.Freeze(true);

            try
            {
                //  Formaul graficului 
                switch (optionPanel.primaryCombo.SelectedIndex)
                {
                    // Indices 0 and 1 both go through ChangeStyle, true for index 0 and false for
                    // index 1, instead of setting a price style.
                    case 0:
                        chart.ChangeStyle(true);
                        break;
                    case 1:
                        chart.ChangeStyle(false);
                        break;
                    // CurrentPriceStyle is always recorded, but the chart's PriceStyle and
                    // parameters change only when the dialog supplied enough values; for example,
                    // if Kagi was chosen and no dialog was confirmed, values is empty and only
                    // CurrentPriceStyle changes.
                    case 2:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psKagi;
                        if (values.Count >= 2)
                        {
                            chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psKagi;
                            chart.StockChartX1.set_PriceStyleParam(1, values[0]);
                            chart.StockChartX1.set_PriceStyleParam(2, values[1]);
                            beeChart.Resources.ctlSidebarBacktest.UpdatePriceStyle(chart.StockChartX1, 732, 652);
                        }
                        break;
                    case 3:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psRenko;
                        if (values.Count >= 1)
                        {
                            chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psRenko;
                            chart.StockChartX1.set_PriceStyleParam(1, values[0]);
                            beeChart.Resources.ctlSidebarBacktest.UpdatePriceStyle(chart.StockChartX1, 246, 166);
                        }
                        break;
                    case 4:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psThreeLineBreak;
                        if (values.Count >= 2)
                        {
                            chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psThreeLineBreak;
                            chart.StockChartX1.set_PriceStyleParam(1, values[0]);
                            chart.StockChartX1.set_PriceStyleParam(2, values[1]);
                            beeChart.Resources.ctlSidebarBacktest.UpdatePriceStyle(chart.StockChartX1, 500, 420);
                        }
                        break;
                    case 5:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psPointAndFigure;
                        if (values.Count >= 1)
                        {
                            chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psPointAndFigure;
                            chart.StockChartX1.set_PriceStyleParam(1, values[0]);
                            beeChart.Resources.ctlSidebarBacktest.UpdatePriceStyle(chart.StockChartX1, 364, 316);
                        }
                        break;
                    // Styles 6 to 9 take no parameters, so both properties are set straight away.
                    case 6:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psCandleVolume;
                        chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psCandleVolume;
                        break;
                    case 7:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolume;
                        chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolume;
                        break;
                    case 8:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow;
                        chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow;
                        break;
                    case 9:
                        chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psHeikinAshi;
                        chart.StockChartX1.PriceStyle = STOCKCHARTXLib.PriceStyle.psHeikinAshi;
                        break;
                }

                //  culorile graficului
                chart.VolumeColor = colorPalette.ColorButtonAccent.SelectedColor;
                // Each setter takes the palette color that the constructor loaded from the
                // matching chart getter.
                OptimizationPanel.SetChartForeColor(chart.StockChartX1, colorPalette.ColorButtonBackground.SelectedColor, 313, '\u0163');
                beeChart.Resources.DataManager.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonShadow.SelectedColor, 784, 832);
                beeChart.Resources.ctlSidebarAlerts.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonText.SelectedColor, 1008, 1006);
                beeChart.Resources.DataManager.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonGrid.SelectedColor, 374, 295);
                beeChart.Resources.ctlSidebarStrategy.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonAxis.SelectedColor, '\u0359', 796);
                beeChart.Resources.ctlSidebarAlerts.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonLine.SelectedColor, 741, 762);
                ChartGroupForm.SetBackGradientTop(chart.StockChartX1, colorPalette.ColorButtonForeground.SelectedColor, 197, 158);
                beeChart.Resources.DataManager.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonBorder.SelectedColor, 800, 882);
                // The fill color is converted to a numeric color value for the symbol-based
                // series.
                ChartSettingsControl.SetSeriesColor(chart.StockChartX1, chart.GetSymbol() + KeyLookup.Decode(7, 1875830879, null, null), (uint)ProgressEventArgs.ToColorValue(colorPalette.ColorButtonFill.SelectedColor, 849, '\u032E'), 792, '\u032F');
                // The highlight color goes to two different setters, here and on the next line.
                beeChart.Resources.frmSelectChartGroup.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonHighlight.SelectedColor, 759, 681);
                beeChart.Resources.frmSelectChart.SetChartColor(chart.StockChartX1, colorPalette.ColorButtonHighlight.SelectedColor, '\u0258', '\u0234');

                //  ajustarile graficului
                beeChart.Resources.beeAnalyzerDialogManager.SetRightSpacing(chart.StockChartX1, optionPanel.valueInput.Value, '_', 'P');
                chart.StockChartX1.ThreeDStyle = optionPanel.checkBoxA.Checked;
                chart.StockChartX1.XGrid = optionPanel.checkBoxB.Checked;
                chart.StockChartX1.YGrid = optionPanel.checkBoxC.Checked;
                chart.StockChartX1.ShowIndicatorsInPanelTitle = optionPanel.checkBoxE.Checked;
                chart.DrawIndicatorsValuesOnAxis = optionPanel.checkBoxF.Checked;
                chart.StockChartX1.HorizontalSeparators = optionPanel.checkBoxD.Checked;
                chart.StockChartX1.DarvasBoxes = optionPanel.checkBoxG.Checked;

                //  Valoarea pentru scara logaritmica
                chart.StockChartX1.ScaleType = optionPanel.checkBoxH.Checked ? STOCKCHARTXLib.ScaleType.stLinearScale : STOCKCHARTXLib.ScaleType.stSemiLogScale;

                //  fonturile headerelor panelurilor
                using (var transFont = fontSelection.SelectedFont)
                    chart.StockChartX1.SetPanelsHeaderFont(transFont.FontFamily.Name, (int)transFont.Size, transFont.Style.HasFlag(FontStyle.Bold), transFont.Style.HasFlag(FontStyle.Italic), transFont.Style.HasFlag(FontStyle.Underline), transFont.Style.HasFlag(FontStyle.Strikeout));

                //  Background text 
                chart.ShowBackgroundSymbol = optionPanel.quaternaryCombo.SelectedIndex == 0;
                // The background symbol choice is written before the flag that enables background
                // text.
                chart.EnableBackgroundText = optionPanel.enableCheck.Checked;

                //  OpenPositionLine
                chart.DisplayOpenPositionLine = optionPanel.checkBoxI.Checked;

                //  Drawings
                chart.IncludeDrawingsInTemplate = optionPanel.checkBoxJ.Checked;

                // Any non-zero index turns orders to the right on.
                chart.SetOrdersToTheRight(optionPanel.tertiaryCombo.SelectedIndex != 0, false);

                //  Pret Bid sau Ask pe axa y
                chart.PriceElement = optionPanel.secondaryCombo.SelectedIndex == 0 ? ChartPriceElement.Bid : ChartPriceElement.Ask;
            }
            catch
            {
            }

            // The catch above discards any exception from the settings block, so unfreezing,
            // clearing UserEditing and the update run even when a setter fails partway.
            chart.StockChartX1.Freeze(false);
            chart.UserEditing = false;
            // Redraws the chart once, after all changes, now that it is unfrozen.
            chart.StockChartX1.Update();
        }

        #endregion

        #region enableCheck_CheckedChanged

        /// <summary>
        /// Mirrors the rule set in the constructor: the background symbol combo is usable only
        /// while background text is enabled.
        /// </summary>
        private void enableCheck_CheckedChanged(object sender, EventArgs e)
        {
            optionPanel.quaternaryCombo.Enabled = optionPanel.enableCheck.Checked;
        }

        #endregion

        #region superControl_SelectedTabChanged

        /// <summary>
        /// secondButton is hidden while the tab at index 0 is selected; at startup that is the data
        /// tab holding the assets control.
        /// </summary>
        private void superControl_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            secondButton.Visible = superControl.SelectedTabIndex != 0;
        }
        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Disposing the components container also disposes iconList, which was created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Builds the control tree with layout suspended: a table layout holds the tab control and
        /// the three buttons, and the five tab panels each host one settings panel, with
        /// panelAssets on the data tab. Names and text come from the resource manager and string
        /// lookups. buttonOK closes with OK and firstButton with Cancel; secondButton has no dialog
        /// result and only resets defaults. Tab order is data, general, colors, fonts, then
        /// signals.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsForm));
            iconList = new ImageList(components);
            tableLayout = new beeTableLayoutPanel();
            superControl = new SuperTabControl();
            panelData = new SuperTabControlPanel();
            tabItemData = new SuperTabItem();
            panelGeneral = new SuperTabControlPanel();
            optionPanel = new OptimizationPanel();
            tabItemGeneral = new SuperTabItem();
            tabPanel = new SuperTabControlPanel();
            dataPanel = new SignalColorsPanel();
            tabItem = new SuperTabItem();
            panelFonts = new SuperTabControlPanel();
            fontSelection = new ctlFontSelection();
            tabItemFonts = new SuperTabItem();
            panelColors = new SuperTabControlPanel();
            colorPalette = new ColorPaletteControl();
            tabItemColors = new SuperTabItem();
            buttonOK = new ButtonX();
            firstButton = new ButtonX();
            secondButton = new ButtonX();
            panelMain = new PanelEx();
            panelAssets = new PanelEx();
            tableLayout.SuspendLayout();
            ((ISupportInitialize)superControl).BeginInit();
            superControl.SuspendLayout();
            panelData.SuspendLayout();
            panelGeneral.SuspendLayout();
            tabPanel.SuspendLayout();
            panelFonts.SuspendLayout();
            panelColors.SuspendLayout();
            panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // iconList
            // 
            iconList.ImageStream = (ImageListStreamer)resources.GetObject(KeyLookup.Decode(8, 1875830855, null, null));
            iconList.TransparentColor = beeChart.Resources.frmSelectChartGroup.GetColor(53, 44);
            iconList.Images.SetKeyName(0, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975524, 8, typeof(ctlChart2.SeriesInfo)));
            iconList.Images.SetKeyName(1, beeChart.Resources.frmOptimizeParameter.DecodeText(1097304973, 8, 8));
            iconList.Images.SetKeyName(2, BarDataEditor.DecodeString(1, 477952380, null, null));
            iconList.Images.SetKeyName(3, OcoPairDialog.DecodeString(24, null, 3, 1562257011));
            iconList.Images.SetKeyName(4, beeChart.Resources.frmOptimizeParameter.DecodeName(null, 7, 6, 1494714122));
            iconList.Images.SetKeyName(5, KeyLookup.Decode(4, 1875830971, null, null));
            iconList.Images.SetKeyName(6, ParameterDialog.LookupString(815284747, 1, 9L));
            iconList.Images.SetKeyName(7, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975547, 2, typeof(ctlChart2.PanelInfo)));
            iconList.Images.SetKeyName(8, beeChart.Resources.frmOptimizeParameter.DecodeText(1097304980, 4, 29));
            iconList.Images.SetKeyName(9, BarDataEditor.DecodeString(7, 477952366, null, null));
            iconList.Images.SetKeyName(10, OcoPairDialog.DecodeString(26, null, 5, 1562256992));
            // 
            // tableLayout
            // 
            tableLayout.BackColor = beeChart.Resources.frmSelectChartGroup.GetColor(383, 359);
            resources.ApplyResources(tableLayout, OcoPairDialog.DecodeString(27, null, 5, 1562257216));
            tableLayout.Controls.Add(superControl, 1, 1);
            tableLayout.Controls.Add(buttonOK, 3, 3);
            tableLayout.Controls.Add(firstButton, 5, 3);
            tableLayout.Controls.Add(secondButton, 1, 3);
            tableLayout.Name = OcoPairDialog.DecodeString(12, null, 2, 1562257223);
            // 
            // superControl
            // 
            PanelResizeArgs.SetTabControlOption(superControl, false, '\u01F2', 428);
            tableLayout.SetColumnSpan(superControl, 5);
            superControl.ControlBox.CloseBox.Name = OcoPairDialog.DecodeString(18, null, 4, 1562256967);
            superControl.ControlBox.MenuBox.Name = OcoPairDialog.DecodeString(30, null, 0, 1562256963);
            superControl.ControlBox.Name = OcoPairDialog.DecodeString(22, null, 4, 1562256967);
            superControl.ControlBox.SubItems.AddRange(new BaseItem[] { superControl.ControlBox.MenuBox, superControl.ControlBox.CloseBox });
            superControl.Controls.Add(panelData);
            superControl.Controls.Add(panelGeneral);
            superControl.Controls.Add(tabPanel);
            superControl.Controls.Add(panelFonts);
            superControl.Controls.Add(panelColors);
            resources.ApplyResources(superControl, BarDataEditor.DecodeString(6, 477952253, null, null));
            superControl.Name = BarDataEditor.DecodeString(1, 477952250, null, null);
            superControl.ReorderTabsEnabled = true;
            superControl.SelectedTabIndex = 0;
            superControl.Tabs.AddRange(new BaseItem[] { tabItemData, tabItemGeneral, tabItemColors, tabItemFonts, tabItem });
            superControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            superControl.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(superControl_SelectedTabChanged);
            // 
            // panelData
            // 
            panelData.Controls.Add(panelAssets);
            resources.ApplyResources(panelData, beeChart.Resources.frmOptimizeParameter.DecodeText(1097304950, 3, 3));
            panelData.Name = beeChart.Resources.frmOptimizeParameter.DecodeText(1097304947, 6, 10);
            panelData.TabItem = tabItemData;
            // 
            // tabItemData
            // 
            tabItemData.AttachedControl = panelData;
            tabItemData.GlobalItem = false;
            tabItemData.Name = KeyLookup.Decode(1, 1875830957, null, null);
            tabItemData.PredefinedColor = (eTabItemColor)16;
            resources.ApplyResources(tabItemData, BarDataEditor.DecodeString(1, 477952408, null, null));
            // 
            // panelGeneral
            // 
            panelGeneral.Controls.Add(optionPanel);
            resources.ApplyResources(panelGeneral, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975851, 7, typeof(ctlChart2.LayoutInfo)));
            panelGeneral.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975844, 8, typeof(beeChart.Properties.Resources));
            panelGeneral.TabItem = tabItemGeneral;
            // 
            // optionPanel
            // 
            resources.ApplyResources(optionPanel, KeyLookup.Decode(6, 1875831193, null, null));
            optionPanel.Name = KeyLookup.Decode(0, 1875831199, null, null);
            // 
            // tabItemGeneral
            // 
            tabItemGeneral.AttachedControl = panelGeneral;
            tabItemGeneral.GlobalItem = false;
            tabItemGeneral.Name = BarDataEditor.DecodeString(8, 477952657, null, null);
            tabItemGeneral.PredefinedColor = (eTabItemColor)18;
            resources.ApplyResources(tabItemGeneral, KeyLookup.Decode(1, 1875831205, null, null));
            // 
            // tabPanel
            // 
            tabPanel.Controls.Add(dataPanel);
            resources.ApplyResources(tabPanel, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975838, 6, typeof(PanelStyler)));
            tabPanel.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975838, 6, typeof(beeChart.Resources.frmOrderCancelOrder));
            tabPanel.TabItem = tabItem;
            // 
            // dataPanel
            // 
            resources.ApplyResources(dataPanel, OcoPairDialog.DecodeString(7, null, 8, 1562257194));
            dataPanel.Name = OcoPairDialog.DecodeString(14, null, 3, 1562257185);
            // 
            // tabItem
            // 
            tabItem.AttachedControl = tabPanel;
            tabItem.GlobalItem = false;
            tabItem.Name = beeChart.Resources.frmOptimizeParameter.DecodeName(null, 2, 1, 1494714137);
            tabItem.PredefinedColor = (eTabItemColor)21;
            resources.ApplyResources(tabItem, beeChart.Resources.frmOptimizeParameter.DecodeName(null, 6, 13, 1494713892));
            // 
            // panelFonts
            // 
            panelFonts.Controls.Add(fontSelection);
            resources.ApplyResources(panelFonts, BarDataEditor.DecodeString(3, 477952007, null, null));
            panelFonts.Name = BarDataEditor.DecodeString(6, 477952002, null, null);
            panelFonts.TabItem = tabItemFonts;
            // 
            // fontSelection
            // 
            resources.ApplyResources(fontSelection, beeChart.Resources.frmOptimizeParameter.DecodeName(null, 0, 6, 1494713880));
            fontSelection.Name = beeChart.Resources.frmOptimizeParameter.DecodeName(null, 2, 2, 1494713882);
            // 
            // tabItemFonts
            // 
            tabItemFonts.AttachedControl = panelFonts;
            tabItemFonts.GlobalItem = false;
            tabItemFonts.Name = ParameterDialog.LookupString(815284835, 6, 5L);
            tabItemFonts.PredefinedColor = (eTabItemColor)20;
            resources.ApplyResources(tabItemFonts, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975785, 7, typeof(Backtester.TradeInfo)));
            // 
            // panelColors
            // 
            panelColors.Controls.Add(colorPalette);
            resources.ApplyResources(panelColors, beeChart.Resources.frmOptimizeParameter.DecodeText(1097304750, 5, 29));
            panelColors.Name = beeChart.Resources.frmOptimizeParameter.DecodeText(1097304744, 3, 22);
            panelColors.TabItem = tabItemColors;
            // 
            // colorPalette
            // 
            resources.ApplyResources(colorPalette, beeChart.Resources.frmOptimizeParameter.DecodeText(1097304721, 0, 12));
            colorPalette.Name = beeChart.Resources.frmOptimizeParameter.DecodeText(1097304726, 7, 22);
            // 
            // tabItemColors
            // 
            tabItemColors.AttachedControl = panelColors;
            tabItemColors.GlobalItem = false;
            tabItemColors.Name = ParameterDialog.LookupString(815284845, 1, 2L);
            tabItemColors.PredefinedColor = (eTabItemColor)19;
            resources.ApplyResources(tabItemColors, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975764, 3, typeof(ResultRow)));
            // 
            // buttonOK
            // 
            buttonOK.AccessibleRole = AccessibleRole.PushButton;
            buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(buttonOK, BarDataEditor.DecodeString(7, 477952085, null, null));
            buttonOK.Name = BarDataEditor.DecodeString(5, 477952087, null, null);
            buttonOK.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // 
            // firstButton
            // 
            firstButton.AccessibleRole = AccessibleRole.PushButton;
            firstButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(firstButton, beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975842, 1, typeof(ExpertAdvisorPanel.ListClosure)));
            firstButton.Name = beeChart.Resources.beeAnalyzerDialogManager.DecodeString(1670975845, 6, typeof(AlertPanel));
            firstButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // secondButton
            // 
            secondButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(secondButton, beeChart.Resources.frmOptimizeParameter.DecodeText(1097304937, 7, 28));
            secondButton.Name = beeChart.Resources.frmOptimizeParameter.DecodeText(1097304937, 7, 18);
            secondButton.Style = eDotNetBarStyle.StyleManagerControlled;
            secondButton.Click += new EventHandler(secondButton_Click);
            // 
            // panelMain
            // 
            panelMain.CanvasColor = SystemColors.Control;
            panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelMain.Controls.Add(tableLayout);
            panelMain.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelMain, BarDataEditor.DecodeString(5, 477952112, null, null));
            panelMain.Name = BarDataEditor.DecodeString(2, 477952119, null, null);
            panelMain.Style.Alignment = StringAlignment.Center;
            panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelMain.Style.Border = eBorderType.SingleLine;
            panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelMain.Style.GradientAngle = 90;
            // 
            // panelAssets
            // 
            panelAssets.CanvasColor = Color.Empty;
            panelAssets.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panelAssets.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelAssets, beeChart.Resources.frmOptimizeParameter.DecodeName(null, 7, 3, 1494713880));
            panelAssets.Name = beeChart.Resources.frmOptimizeParameter.DecodeName(null, 1, 8, 1494713886);
            panelAssets.Style.Alignment = StringAlignment.Center;
            panelAssets.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelAssets.Style.Border = eBorderType.SingleLine;
            panelAssets.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelAssets.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelAssets.Style.GradientAngle = 90;
            // 
            // ChartSettingsForm
            // 
            resources.ApplyResources(this, BarDataEditor.DecodeString(5, 477952236, null, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ParameterDialog.LookupString(815284820, 5, 6L);
            tableLayout.ResumeLayout(false);
            ((ISupportInitialize)superControl).EndInit();
            superControl.ResumeLayout(false);
            panelData.ResumeLayout(false);
            panelGeneral.ResumeLayout(false);
            tabPanel.ResumeLayout(false);
            panelFonts.ResumeLayout(false);
            panelColors.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
