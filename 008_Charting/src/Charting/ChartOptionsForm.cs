/*
 * Lets the user edit a chart's display settings in a tabbed dialog and writes them back to the
 * chart. The constructor copies the chart's current price style, colors, grid and axis flags,
 * header font and signal style into the controls, and hosts the data source's assets settings
 * control when the source supplies one. Changing the price style drops any collected style
 * parameters and toggles the related controls, and the parameters button asks for one or two
 * numbers for the styles that need them. OK checks the assets settings and reloads the source if
 * they changed. ApplyChartSettings then pushes the control values onto the chart, either at once
 * or after the reload finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using beeChart;
using lorreRia;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;

namespace Charting
{
    internal sealed partial class ChartOptionsForm : MetroForm
    {
        internal ImageList imageList;

        private SuperTabControl tabControl;

        private SuperTabItem assetsTab;

        private SuperTabControlPanel styleTabPanel;

        private SuperTabItem styleTab;

        private SuperTabControlPanel colorsTabPanel;

        private SuperTabItem colorsTab;

        private SettingsPanel settingsPanel;

        private ButtonX okButton;

        private ButtonX resetButton;

        private SuperTabControlPanel signalsTabPanel;

        private SuperTabItem signalsTab;

        private SignalColorEditor signalsEditor;

        private PanelEx contentPanel;

        /// <summary>
        /// Starts as a default picked in the constructor and is replaced with a second set of three
        /// colors when the canvas luminance is above 127.
        /// </summary>
        private Color themeColor;

        private Color themeBackColor;

        private Color themeAccentColor;

        /// <summary>
        /// Price style parameters collected by OnParamsClick and read by ApplyChartSettings. They
        /// are cleared whenever the style combo changes or the parameters button is pressed, so
        /// values entered for one style are never applied to another.
        /// </summary>
        private List<double> priceStyleParams;

        private IContainer components;

        /// <summary>
        /// Shared form state: the edited chart, the optional assets settings control, the color
        /// picker buttons and the font selector. The constructor fills it and the OK and apply path
        /// reads it back.
        /// </summary>
        private OptimizeParameterForm.OptionsState state;

        /// <summary>
        /// Reads the chart's current settings into the controls. The event handlers are wired only
        /// after the combo indices are known, and the initial combo selection below fires
        /// OnPriceStyleChanged, which sets the apply button and the volume color controls to match.
        /// </summary>
        public ChartOptionsForm(ctlChart2 c)
        {
            this.state = new OptimizeParameterForm.OptionsState();
            this.themeColor = OptimizeParameterForm.PickColor(430, 'Ǎ');
            this.themeBackColor = MainTabsControl.PickColor('Ω', 981);
            this.themeAccentColor = TimeFrameSettingsPanel.ColorFromArgb(255, 223, 127, 6, '\u000B');
            this.priceStyleParams = new List<double>();
            this.InitializeComponent();
            beeChart.Properties.Resources.PrepareControl<Control>(this, 'Ξ', 1018);
            // Reading Handle below creates the window handle if it does not exist yet, so the
            // handle exists before the controls are resized and recolored.
            if (!ControllerSelectionForm.IsControlAlive<Control>(this, 959, 951))
            {
                base.CreateHandle();
            }
            _ = this.Handle;
            object iconPath = MainTabsControl.BuildPathText<string, string, string>(
                beeChart.frmSelectChartGroup.GetBaseDirectory<AppDomain>(ProgressPanel2.GetAppDomain(354, 'ħ'), 396, 505),
                beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(1, 1L, 1442576944, 0),
                IndexRangeEventArgs.ResolveString(30, 2, 1836971034, 10L),
                214,
                'È');
            // The icon is set only when the built path names an existing file. Otherwise the form
            // keeps its default icon.
            if (File.Exists(iconPath as string))
            {
                DataEditorControl.SetIcon<OfficeForm, Icon>(this, new Icon(iconPath as string), '˓', 702);
            }
            // Without a source there is no assets control, and the form keeps its designed size.
            if (c != null && c.Source != null)
            {
                UserControl assetsControl = beeChart.Resources.frmSelectChart.GetAssetsSettings<IChartSource>(c.Source, 72, 87);
                this.state.AssetsSettings = (IChartSourceAssetsSettingsControl)(object)assetsControl;
                if (this.state.AssetsSettings != null)
                {
                    beeChart.Resources.beeAnalyzerDialogManager.ApplyDock<Control>(this.state.AssetsSettings, DockStyle.Fill, 'ʲ', 687);
                    beeChart.Resources.frmStrategySettings.GetChildControls<Control>(this.contentPanel, 291, 'ţ').Add(this.state.AssetsSettings);
                    // The ideal size of the hosted control plus a fixed margin gives the form
                    // size. For example, an ideal width of 500 and height of 300 give a form of
                    // 540 by 419.
                    int width = 40 + ChartSelectionForm.GetIdealWidth<IChartSourceAssetsSettingsControl>(this.state.AssetsSettings, 'ɽ', 589);
                    int height = 119 + ChartSettingsPanel2.GetIdealHeight<IChartSourceAssetsSettingsControl>(this.state.AssetsSettings, 42, 119);
                    Size formSize = ChartSettingsPanel.GetFormSize<Form>(this, 17, 111);
                    // The form is resized unless both its width and its height already equal the
                    // computed values. A width match alone is not enough.
                    bool sizeMatches = false;
                    if (beeChart.Resources.ctlSidebarAlerts.GetWidth(ref formSize, 'ʈ', 'ʢ') == width)
                    {
                        formSize = ChartSettingsPanel.GetFormSize<Form>(this, 600, 550);
                        sizeMatches = OrderSignalHandler.GetHeight(ref formSize, 82, 126) == height;
                    }
                    if (!sizeMatches)
                    {
                        SettingsPanel.SetFormSize<Form>(this, new Size(width, height), 'Ǣ', 497);
                    }
                }
            }
            // The tab strip background is painted in the metro canvas color. The control box image
            // is chosen from two colors by the canvas luminance, split at 127.
            SuperTabLinearGradientColorTable backgroundTable = IndexRangeEventArgs.GetBackgroundGradient<SuperTabColorTable>(ChartOrder.GetTabColorTable<SuperTabControl>(this.tabControl, 84, 'q'), 244, 145);
            Color[] backgroundColors = new Color[1];
            MetroColorGeneratorParameters metroParams = beeChart.Resources.DataManager.GetMetroColorParameters('Î', 231);
            backgroundColors[0] = beeChart.Resources.ctlSidebarBacktest.GetCanvasColor(ref metroParams, 980, 956);
            DataEditForm.SetGradientColors<SuperTabLinearGradientColorTable>(backgroundTable, backgroundColors, 139, 175);
            SuperTabControlBoxStateColorTable controlBoxTable = MainTabsControl.GetControlBoxColors<SuperTabColorTable>(ChartOrder.GetTabColorTable<SuperTabControl>(this.tabControl, 431, 'Ɗ'), 'ˮ', 739);
            metroParams = beeChart.Resources.DataManager.GetMetroColorParameters('õ', 220);
            StrategySettingsForm.SetBoxImage<SuperTabControlBoxStateColorTable>(controlBoxTable, ChartPropertyApplier.GetColorLuminance(beeChart.Resources.ctlSidebarBacktest.GetCanvasColor(ref metroParams, 481, 393), 'ɪ', 620) > 127 ? ChartOrder.PickColor(735, 'ʯ') : MainTabsControl.PickColor('Ĺ', 322), 300, 'Ť');
            ProgressPanel.SetSelectedTab<SuperTabControl>(this.tabControl, 0, 788, 812);
            metroParams = beeChart.Resources.DataManager.GetMetroColorParameters('Ƭ', 389);
            int luminance = ChartPropertyApplier.GetColorLuminance(beeChart.Resources.ctlSidebarBacktest.GetCanvasColor(ref metroParams, 269, 357), 'ϐ', 982);
            // On a canvas with luminance above 127, the three theme colors set in the field
            // initialisers are replaced with the alternative set.
            if (luminance > 127)
            {
                this.themeColor = ChartOrder.PickColor(832, '̱');
                this.themeBackColor = beeChart.Resources.frmStrategySettings.GetAlertColor(891, 810);
                this.themeAccentColor = ChartGroupForm.ChooseColor('ą', 'Ū');
            }
            this.state.Chart = c;
            // The handlers are attached before the combo index is set below, so setting it raises
            // OnPriceStyleChanged and the apply button and the volume controls start in the right
            // state.
            OptimizeParameterForm.AddSelectionChangedHandler<ComboBox, EventHandler>(this.settingsPanel.primaryCombo, new EventHandler(this.OnPriceStyleChanged), 691, 701);
            OrderSignalHandler.AddClickHandler<EventHandler, Control>(this.settingsPanel.applyButton, new EventHandler(this.OnParamsClick), '͎', '͇');
            beeChart.Properties.Resources.AddCheckedChangedHandler<CheckBoxX, EventHandler>(this.settingsPanel.enableCheck, new EventHandler(this.OnShowSymbolCheckedChanged), 503, 'Ǎ');
            STOCKCHARTXLib.PriceStyle priceStyle = beeChart.Resources.chartStrategy.GetPriceStyle<AxStockChartX>(c.StockChartX1, 940, 'Ϋ');
            // Maps the chart's price style to a combo index in the same order ApplyChartSettings
            // reads back: 2 point and figure, 3 Renko, 4 Kagi, 5 three line break, 6 to 8 the
            // volume styles, 9 Heikin Ashi. A style with no case leaves the combo as the designer
            // set it.
            switch (priceStyle)
            {
                // The standard style is split between indices 0 and 1. Index 0 is chosen when the
                // symbol's series cannot be resolved (negative result) or its series type is 501.
                // Otherwise index 1 is chosen.
                case 0:
                    if (ChartPropertyApplier.ResolveSeriesPanel<AxStockChartX, string>(c.StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(c.GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271921, null, 7, '@'), 47, 11), 768, '̬') < 0)
                    {
                        OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 0, 'ƻ', 474);
                    }
                    else if ((int)ControllerSelectionForm.GetSeriesType<string, AxStockChartX>(c.StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(c.GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271927, null, 1, '@'), 591, 619), 973, '\u03A2') == 501)
                    {
                        OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 0, 'ǟ', 446);
                    }
                    else
                    {
                        OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 1, 'μ', 989);
                    }
                    break;
                case STOCKCHARTXLib.PriceStyle.psPointAndFigure:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 2, 'Ʊ', 464);
                    break;
                case STOCKCHARTXLib.PriceStyle.psRenko:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 3, '¹', 216);
                    break;
                case STOCKCHARTXLib.PriceStyle.psKagi:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 4, 'Ē', 371);
                    break;
                case STOCKCHARTXLib.PriceStyle.psThreeLineBreak:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 5, 'ƿ', 478);
                    break;
                case STOCKCHARTXLib.PriceStyle.psEquiVolume:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 6, 'ť', 260);
                    break;
                case STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 7, '͋', 810);
                    break;
                case STOCKCHARTXLib.PriceStyle.psCandleVolume:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 8, 'ǩ', 392);
                    break;
                case STOCKCHARTXLib.PriceStyle.psHeikinAshi:
                    OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 9, 'đ', 368);
                    break;
            }
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.TextColorButton, ChartSettingsPanel2.GetChartForeColor<AxStockChartX>(c.StockChartX1, '͈', '\u0343'), 538, 573); // key U+0343 (text tools fold it into U+0313): GetChartForeColor acts only on its pair
            // Each picker button takes the chart's current value. The same call writes into the
            // fill and the hover buttons, so both start with the same color.
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.PressedColorButton, MainTabsControl.GetGridColor<AxStockChartX>(c.StockChartX1, 655, 655), 91, 124);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.DisabledColorButton, beeChart.Resources.beeAnalyzerDialogManager.GetUpColor<AxStockChartX>(c.StockChartX1, 'Đ', 'ĸ'), 152, 191);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.ShadowColorButton, beeChart.Resources.chartSignal.GetDownColor<AxStockChartX>(c.StockChartX1, 942, 989), 565, 530);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.FillColorButton, ProgressPanel.GetBackGradient<AxStockChartX>(c.StockChartX1, 894, 816), 721, 758);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.HoverColorButton, ProgressPanel.GetBackGradient<AxStockChartX>(c.StockChartX1, 685, 738), 725, 754);
            // When the symbol's series is not found, the accent picker falls back to a
            // luminance-dependent default. Otherwise it takes the series color, converted from an
            // OLE color value.
            if (ChartPropertyApplier.ResolveSeriesPanel<AxStockChartX, string>(c.StockChartX1, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(c.GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271934, null, 8, '¾'), 393, 429), 664, 'ʴ') < 0)
            {
                CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.AccentColorButton, luminance > 127 ? ChartOrder.PickColor(724, 'ʤ') : MainTabsControl.PickColor('è', 147), 43, 12);
            }
            else
            {
                this.state.Colors.AccentColorButton.SelectedColor = ColorTranslator.FromOle((int)c.StockChartX1.get_SeriesColor(beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(c.GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271921, null, 7, '\r'), 849, 885)));
            }
            this.state.Colors.SelectedColorButton.SelectedColor = c.StockChartX1.PanelHeaderColor;
            this.state.Colors.HighlightColorButton.SelectedColor = c.StockChartX1.CandleUpOutlineColor;
            this.state.Colors.GradientColorButton.SelectedColor = c.StockChartX1.CandleDownOutlineColor;
            this.state.Colors.ChartColorButton.SelectedColor = c.VolumeColor;
            this.settingsPanel.valueInput.Value = c.StockChartX1.RightDrawingSpacePixels;
            this.settingsPanel.optionCheckOne.Checked = c.StockChartX1.ThreeDStyle;
            this.settingsPanel.optionCheckTwo.Checked = c.StockChartX1.XGrid;
            this.settingsPanel.optionCheckThree.Checked = c.StockChartX1.YGrid;
            this.settingsPanel.optionCheckFour.Checked = c.StockChartX1.HorizontalSeparators;
            this.settingsPanel.optionCheckFive.Checked = c.StockChartX1.ShowIndicatorsInPanelTitle;
            this.settingsPanel.optionCheckSix.Checked = c.DrawIndicatorsValuesOnAxis;
            this.settingsPanel.optionCheckSeven.Checked = c.StockChartX1.DarvasBoxes;
            // Checked means any scale type other than 2. On apply, checked writes 1 and unchecked
            // writes 2, so a chart with another scale type comes back as 1.
            this.settingsPanel.optionCheckEight.Checked = c.StockChartX1.ScaleType != (STOCKCHARTXLib.ScaleType)2;
            // The box shows the chart's background text flag, which OK writes back.
            this.settingsPanel.enableCheck.Checked = c.EnableBackgroundText;
            this.settingsPanel.optionCheckNine.Checked = c.DisplayOpenPositionLine;
            this.settingsPanel.optionCheckTen.Checked = c.IncludeDrawingsInTemplate;
            // Index 0 means the background symbol is shown. The combo is enabled only while the
            // background text box is checked, and OnShowSymbolCheckedChanged keeps it that way.
            this.settingsPanel.quaternaryCombo.SelectedIndex = ((!c.ShowBackgroundSymbol) ? 1 : 0);
            this.settingsPanel.quaternaryCombo.Enabled = this.settingsPanel.enableCheck.Checked;
            this.settingsPanel.tertiaryCombo.SelectedIndex = (c.OrdersToTheRight ? 1 : 0);
            // Any nonzero price element shows as index 1. Apply writes BidAskMedian for index 1,
            // so another nonzero value becomes BidAskMedian after OK.
            this.settingsPanel.secondaryCombo.SelectedIndex = ((c.PriceElement != 0) ? 1 : 0);
            string text = c.StockChartX1.GetPanelsHeaderFontName();
            int size = c.StockChartX1.GetPanelsHeaderFontSize();
            bool flag = c.StockChartX1.GetPanelsHeaderFontBold();
            bool thisItalic = c.StockChartX1.GetPanelsHeaderFontItalic();
            bool thisUnderline = c.StockChartX1.GetPanelsHeaderFontUnderline();
            bool thisStrikeOut = c.StockChartX1.GetPanelsHeaderFontStrikeOut();
            // Rebuilds the header font style from its separate flags. For example, bold and
            // underline give Bold | Underline.
            FontStyle fontStyle = FontStyle.Regular;
            if (flag)
            {
                fontStyle |= FontStyle.Bold;
            }
            if (thisItalic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (thisUnderline)
            {
                fontStyle |= FontStyle.Underline;
            }
            if (thisStrikeOut)
            {
                fontStyle |= FontStyle.Strikeout;
            }
            Font thisFont = new Font(text, size, fontStyle);
            try
            {
                this.state.FontSelection.SelectedFont = thisFont;
            }
            finally
            {
                if (thisFont != null)
                {
                    thisFont.Dispose();
                }
            }
            // The signal style editor loads its values from the chart's signal style object.
            // OnOkClick reads them back into the same object.
            this.signalsEditor.ApplyStyle(c != null ? c.SignalsStyle : null);
        }

        /// <summary>
        /// Puts the controls back to default values without touching the chart, which changes only
        /// when OK is pressed. The default colors depend on whether the canvas luminance is above
        /// 127. The background text box itself is not reset, only the combo that depends on it.
        /// </summary>
        private void OnResetClick(object c, EventArgs e)
        {
            OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 0, '\u0093', 242);
            beeChart.Resources.DataManager.ConfigureIntegerInput<IntegerInput>(this.settingsPanel.valueInput, 70, 882, 887);
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckOne, false, 534, 'Ȉ');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckTwo, true, 193, 'ß');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckThree, true, 187, '¥');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckFour, true, 530, 'Ȍ');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckFive, true, 824, '̦');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckSix, true, 379, 'ť');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckSeven, false, 996, 'Ϻ');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckEight, true, 931, 'ν');
            OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.quaternaryCombo, 1, 'Ȝ', 637);
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckTen, true, 496, 'Ǯ');
            SeriesStyle.SetChecked<CheckBoxX>(this.settingsPanel.optionCheckNine, true, 336, 'Ŏ');
            OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.tertiaryCombo, 0, '̓', 882);
            OptimizationEstimateControl.SetSelectedIndex<ListControl>(this.settingsPanel.secondaryCombo, 0, '̑', 880);
            MetroColorGeneratorParameters metroParams = beeChart.Resources.DataManager.GetMetroColorParameters('¿', 150);
            int luminance = ChartPropertyApplier.GetColorLuminance(beeChart.Resources.ctlSidebarBacktest.GetCanvasColor(ref metroParams, 301, 325), 'Ȥ', 546);
            Color textColor = luminance > 127 ? ChartOrder.PickColor(642, '˲') : MainTabsControl.PickColor('$', 95);
            Color pressedColor = luminance > 127 ? ChartSettingsPanel.PickChartColor(223, 246) : MainTabsControl.PickColor('̔', 873);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.TextColorButton, textColor, 572, 539);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.PressedColorButton, pressedColor, 893, 858);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.DisabledColorButton, luminance > 127 ? OptimizeParameterForm.PickColor(563, 'ɗ') : OptimizeParameterForm.PickColor(244, '\u0097'), 764, 731);
            CodeEventArgs.ApplySelectedColor<ColorPickerButton>(this.state.Colors.ShadowColorButton, luminance > 127 ? beeChart.Resources.frmStrategySettings.GetAlertColor(454, 404) : MainTabsControl.PickColor('ϑ', 941), 531, 564);
            metroParams = beeChart.Resources.DataManager.GetMetroColorParameters('ʑ', 696);
            // Fill, hover and selected take the current metro canvas color. Fill reads it from
            // fresh generator parameters, while hover and selected read it from the style manager.
            this.state.Colors.FillColorButton.SelectedColor = metroParams.CanvasColor;
            this.state.Colors.HoverColorButton.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.state.Colors.AccentColorButton.SelectedColor = textColor;
            this.state.Colors.SelectedColorButton.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.state.Colors.ChartColorButton.SelectedColor = Color.FromArgb(255, 153, 0);
            // Green and crimson are used on a light canvas (luminance above 127). Lime and red are
            // used on a dark one.
            this.state.Colors.HighlightColorButton.SelectedColor = luminance > 127 ? Color.Green : Color.Lime;
            this.state.Colors.GradientColorButton.SelectedColor = luminance > 127 ? Color.Crimson : Color.Red;
            Font font = new Font(IndexRangeEventArgs.ResolveString(5, 3, 1836971178, 15L), 9f, FontStyle.Regular);
            try
            {
                this.state.FontSelection.SelectedFont = font;
            }
            finally
            {
                if (font != null)
                {
                    font.Dispose();
                }
            }
            // Passes the reset on so the signal style editor goes back to its own defaults as
            // well.
            this.signalsEditor.OnResetClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks for the numbers a price style needs, pre-filled from the chart's current parameters
        /// 1 and 2. Point and figure and Kagi (indices 2 and 4) take two values, and Renko and
        /// three line break (3 and 5) take one. If the dialog is cancelled the list stays empty, so
        /// ApplyChartSettings sets the current style but leaves the chart's own style and
        /// parameters as they were.
        /// </summary>
        private void OnParamsClick(object c, EventArgs e)
        {
            this.priceStyleParams.Clear();
            switch (beeChart.Resources.ctlChartRibbon.ReadSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 563, 'ɶ'))
            {
                case 2:
                case 4:
                    // The dialog title is the combo's current text, and the results are copied
                    // only when the user confirms with OK.
                    using (ParameterInputForm paramsForm = new ParameterInputForm(beeChart.Resources.ctlSidebarBacktest.GetControlText<Control>(this.settingsPanel.primaryCombo, 777, 'ͅ'), new List<double>
                    {
                        ChartPropertyApplier.GetPriceStyle<AxStockChartX>(this.state.Chart.StockChartX1, 1, 617, 572),
                        ChartPropertyApplier.GetPriceStyle<AxStockChartX>(this.state.Chart.StockChartX1, 2, 373, 288)
                    }))
                    {
                        if (paramsForm.ShowDialog() == DialogResult.OK)
                        {
                            this.priceStyleParams.AddRange(paramsForm.Results);
                        }
                    }
                    break;
                case 3:
                case 5:
                    using (ParameterInputForm paramsForm2 = new ParameterInputForm(beeChart.Resources.ctlSidebarBacktest.GetControlText<Control>(this.settingsPanel.primaryCombo, 309, 'Ź'), new List<double>
                    {
                        ChartPropertyApplier.GetPriceStyle<AxStockChartX>(this.state.Chart.StockChartX1, 1, 978, 903)
                    }))
                    {
                        if (paramsForm2.ShowDialog() == DialogResult.OK)
                        {
                            this.priceStyleParams.AddRange(paramsForm2.Results);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears any parameters collected for the previous style. The apply button is enabled only
        /// for the indices that take parameters, 2 to 5.
        /// </summary>
        private void OnPriceStyleChanged(object c, EventArgs e)
        {
            this.priceStyleParams.Clear();
            int index = beeChart.Resources.ctlChartRibbon.ReadSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 219, '\u009E');
            if (index >= 2 && index <= 5)
            {
                ChartSettingsPanel2.SetEnabledState<Control>(this.settingsPanel.applyButton, true, 312, 265);
            }
            else
            {
                ChartSettingsPanel2.SetEnabledState<Control>(this.settingsPanel.applyButton, false, 658, 675);
            }
            index = beeChart.Resources.ctlChartRibbon.ReadSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 314, 'ſ');
            // The volume color label and picker are shown only for indices 6 to 8, the equivolume,
            // equivolume shadow and candle volume styles. They are hidden for all other indices.
            if (index >= 6 && index <= 8)
            {
                ChartSettingsPanel.ApplyVisibility<Control>(this.state.Colors.StatusLabel, true, '˱', 'ˊ');
                ChartSettingsPanel.ApplyVisibility<Control>(this.state.Colors.ChartColorButton, true, 'đ', 'Ī');
                return;
            }
            this.state.Colors.StatusLabel.Visible = false;
            this.state.Colors.ChartColorButton.Visible = false;
        }

        /// <summary>
        /// Returns without hiding the form when there is no chart or no source.
        /// </summary>
        private void OnOkClick(object c, EventArgs e)
        {
            if (this.state.Chart == null)
            {
                return;
            }
            if (this.state.Chart.Source == null)
            {
                return;
            }
            bool sourceChanged = false;
            if (this.state.AssetsSettings != null)
            {
                // Invalid assets settings switch to the assets tab, show a message and return. The
                // form stays open, and no setting is applied.
                if (!MainTabsControl.CanSubmitSettings<IChartSourceAssetsSettingsControl>(this.state.AssetsSettings, '̘', 826))
                {
                    beeChart.Resources.frmObjectProperties.SetSelectedTab<SuperTabItem, SuperTabControl>(this.tabControl, this.assetsTab, 'Z', 21);
                    ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.frmSelectChart.LocalizedLabel(), beeChart.Resources.frmSelectChart.LocalizedTitle(), true, null, 155, 248);
                    return;
                }
                sourceChanged = beeChart.Resources.chartStrategy.HasSettingsChanged<IChartSourceAssetsSettingsControl>(this.state.AssetsSettings, 335, 346);
            }
            // The form is hidden and the signal style is written before any chart setting is
            // applied.
            ChartExtensions.HideControl<Control>(this, 'Ϊ', 900);
            this.signalsEditor.ReadStyle(this.state.Chart.SignalsStyle);
            // A changed source is applied to a clone of the current source, and the chart reloads
            // from that clone. The other settings then wait for OnFinishedLoadingData, so they
            // land on the reloaded chart and are not overwritten by the reload. If cloning gives
            // null, the settings are applied at once to the current data.
            if (sourceChanged)
            {
                IChartSource source = beeChart.Resources.chartStrategy.CloneChartSource<IChartSource>(this.state.Chart.Source, 439, 504) as IChartSource;
                if (source != null)
                {
                    ExportHelpers.ApplySettingsTo<IChartSourceAssetsSettingsControl, IChartSource>(this.state.AssetsSettings, source, '̈', 'ͥ');
                    this.state.Chart.ChangeChartSelection(source, false);
                    this.state.Chart.OnFinishedLoadingData += new EventHandler(this.ApplyChartSettings);
                    return;
                }
            }
            this.ApplyChartSettings(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the control values onto the chart. It runs directly from OK or as a handler for
        /// the end of a data load. It detaches itself first, so it runs once for each OK even if
        /// the chart loads again later.
        /// </summary>
        private void ApplyChartSettings(object c, EventArgs e)
        {
            this.state.Chart.OnFinishedLoadingData -= new EventHandler(this.ApplyChartSettings);
            this.state.Chart.UserEditing = true;
            // The chart is put into editing state before the changes, and the finally block
            // freezes it off, clears UserEditing and redraws it. This happens even when a step
            // throws, which the empty catch stops without applying the remaining settings.
            beeChart.Properties.Resources.ConfigureStockChart<AxStockChartX>(this.state.Chart.StockChartX1, true, '˃', 'ʚ');
            try
            {
                AxStockChartX chart = this.state.Chart.StockChartX1;
                // Indices follow the constructor's mapping. For the styles with parameters, the
                // chart's style is changed only when enough values were collected: two for point
                // and figure and Kagi, one for Renko and three line break. The series is reset
                // only after the new values are set.
                switch (beeChart.Resources.ctlChartRibbon.ReadSelectedIndex<ListControl>(this.settingsPanel.primaryCombo, 593, 'Ȕ'))
                {
                    case 0:
                        this.state.Chart.ChangeStyle(false);
                        break;
                    case 1:
                        this.state.Chart.ChangeStyle(true);
                        break;
                    case 2:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psPointAndFigure;
                        if (this.priceStyleParams.Count >= 2)
                        {
                            MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psPointAndFigure, 735, 713);
                            beeOptimizationDialogManager.SetPriceStyleParam<AxStockChartX>(chart, 1, this.priceStyleParams[0], 'ͻ', 878);
                            beeOptimizationDialogManager.SetPriceStyleParam<AxStockChartX>(chart, 2, this.priceStyleParams[1], 'Ʀ', 435);
                            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(chart, 777, 867);
                        }
                        break;
                    case 3:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psRenko;
                        if (this.priceStyleParams.Count >= 1)
                        {
                            MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psRenko, 609, 631);
                            beeOptimizationDialogManager.SetPriceStyleParam<AxStockChartX>(chart, 1, this.priceStyleParams[0], '2', 39);
                            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(chart, 501, 415);
                        }
                        break;
                    case 4:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psKagi;
                        if (this.priceStyleParams.Count >= 2)
                        {
                            MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psKagi, 496, 486);
                            beeOptimizationDialogManager.SetPriceStyleParam<AxStockChartX>(chart, 1, this.priceStyleParams[0], 'Έ', 925);
                            beeOptimizationDialogManager.SetPriceStyleParam<AxStockChartX>(chart, 2, this.priceStyleParams[1], '˜', 713);
                            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(chart, 961, 939);
                        }
                        break;
                    case 5:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psThreeLineBreak;
                        if (this.priceStyleParams.Count >= 1)
                        {
                            MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psThreeLineBreak, 813, 827);
                            beeOptimizationDialogManager.SetPriceStyleParam<AxStockChartX>(chart, 1, this.priceStyleParams[0], 'ν', 936);
                            ChartSettingsPanel.ResetChartSeries<AxStockChartX>(chart, 214, 188);
                        }
                        break;
                    case 6:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolume;
                        MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psEquiVolume, 1021, 1003);
                        break;
                    case 7:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow;
                        MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psEquiVolumeShadow, 952, 942);
                        break;
                    case 8:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psCandleVolume;
                        MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psCandleVolume, 801, 823);
                        break;
                    case 9:
                        this.state.Chart.CurrentPriceStyle = STOCKCHARTXLib.PriceStyle.psHeikinAshi;
                        MainTabsControl.SetPriceStyle<AxStockChartX>(chart, STOCKCHARTXLib.PriceStyle.psHeikinAshi, 278, 256);
                        break;
                }
                // Each picker is written back to the chart setting that filled it in the
                // constructor. The selected button is applied through two calls, and the accent
                // color goes to the symbol's series as an OLE color.
                this.state.Chart.VolumeColor = beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.ChartColorButton, '˯', '˽');
                beeChart.Resources.Common.SetChartForeColor<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.TextColorButton, 'p', 'b'), 53, 'L');
                IndexRangeEventArgs.ApplyChartColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.PressedColorButton, '¶', '¤'), 'K', 18);
                SettingsPanel.SetUpColor<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.DisabledColorButton, 'ˇ', '˕'), 138, 251);
                beeOptimizationDialogManager.SetDownColor<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.ShadowColorButton, 'f', 't'), 875, 888);
                ChartExtensions.ApplyStockChartColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.HighlightColorButton, 'Σ', 'α'), 538, 589);
                beeChart.Resources.beeAnalyzerDialogManager.SetCandleColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.GradientColorButton, '\u000E', '\u001C'), 475, 428);
                beeChart.Resources.beeAnalyzerDialogManager.SetCandleColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.FillColorButton, 'ʣ', 'ʱ'), 762, 642);
                ChartExtensions.ApplyStockChartColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.HoverColorButton, 'Ĝ', 'Ď'), 225, 185);
                beeChart.Resources.frmStrategySettings.SetSeriesColor<string, AxStockChartX>(chart, beeChart.Resources.frmObjectProperties.ConcatStrings<string, string>(this.state.Chart.GetSymbol(), beeChart.Resources.frmOptimizeParameter.DecodeString(78271922, null, 4, '2'), 474, 510), (uint)TextWrapper.ToOleColor(beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.AccentColorButton, 'Ƚ', 'ȯ'), 291, 312), 'ƿ', 'ǅ');
                ChartExtensions.ApplyStockChartColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.SelectedColorButton, 'ǃ', 'Ǒ'), 288, 377);
                IndexRangeEventArgs.ApplyChartColors<AxStockChartX>(chart, beeChart.Resources.Common.GetSelectedColor<ColorPickerButton>(this.state.Colors.SelectedColorButton, 'μ', 'ή'), 'ʯ', 757);
                beeChart.Resources.ctlSidebarAlerts.ApplyChartView<AxStockChartX>(chart, this.settingsPanel.valueInput.Value, 273, 'Ĩ');
                beeChart.Properties.Resources.ConfigureStockChart<AxStockChartX>(chart, ChartOrder.IsChecked<CheckBoxX>(this.settingsPanel.optionCheckOne, 167, 160), 'ķ', 'Ŭ');
                ChartSettingsPanel2.SetChartGrid<AxStockChartX>(chart, ChartOrder.IsChecked<CheckBoxX>(this.settingsPanel.optionCheckTwo, 656, 663), 50, 29);
                ChartPropertyApplier.ApplyChartOptions<AxStockChartX>(chart, ChartOrder.IsChecked<CheckBoxX>(this.settingsPanel.optionCheckThree, 530, 533), 1009, 977);
                beeChart.Resources.frmSelectChartGroup.ConfigureStockChart<AxStockChartX>(chart, ChartOrder.IsChecked<CheckBoxX>(this.settingsPanel.optionCheckFive, 966, 961), 433, 410);
                this.state.Chart.DrawIndicatorsValuesOnAxis = ChartOrder.IsChecked<CheckBoxX>(this.settingsPanel.optionCheckSix, 681, 686);
                this.state.Chart.StockChartX1.HorizontalSeparators = this.settingsPanel.optionCheckFour.Checked;
                this.state.Chart.StockChartX1.DarvasBoxes = this.settingsPanel.optionCheckSeven.Checked;
                this.state.Chart.StockChartX1.ScaleType = (this.settingsPanel.optionCheckEight.Checked ? (STOCKCHARTXLib.ScaleType)1 : (STOCKCHARTXLib.ScaleType)2);
                // The selected font is split into the name, the size truncated to a whole number
                // (9.75 becomes 9) and the four style flags that the header font setter takes.
                using (Font selectedFont = this.state.FontSelection.SelectedFont)
                {
                    this.state.Chart.StockChartX1.SetPanelsHeaderFont(selectedFont.FontFamily.Name, (int)selectedFont.Size, selectedFont.Style.HasFlag(FontStyle.Bold), selectedFont.Style.HasFlag(FontStyle.Italic), selectedFont.Style.HasFlag(FontStyle.Underline), selectedFont.Style.HasFlag(FontStyle.Strikeout));
                }
                this.state.Chart.ShowBackgroundSymbol = (this.settingsPanel.quaternaryCombo.SelectedIndex == 0);
                this.state.Chart.EnableBackgroundText = this.settingsPanel.enableCheck.Checked;
                this.state.Chart.DisplayOpenPositionLine = this.settingsPanel.optionCheckNine.Checked;
                this.state.Chart.IncludeDrawingsInTemplate = this.settingsPanel.optionCheckTen.Checked;
                // Index 0 of the tertiary combo means orders are not drawn to the right. The false
                // argument is passed through to SetOrdersToTheRight unchanged.
                this.state.Chart.SetOrdersToTheRight(this.settingsPanel.tertiaryCombo.SelectedIndex != 0, false);
                this.state.Chart.PriceElement = ((this.settingsPanel.secondaryCombo.SelectedIndex == 0) ? 0 : ChartPriceElement.BidAskMedian);
            }
            catch
            {
            }
            finally
            {
                this.state.Chart.StockChartX1.Freeze(false);
                this.state.Chart.UserEditing = false;
                this.state.Chart.StockChartX1.Update();
            }
        }

        private void OnShowSymbolCheckedChanged(object c, EventArgs e)
        {
            // Keeps the symbol combo usable only while background text is enabled, matching the
            // state set in the constructor.
            this.settingsPanel.quaternaryCombo.Enabled = ChartOrder.IsChecked<CheckBoxX>(this.settingsPanel.enableCheck, 726, 721);
        }

        private void OnSelectedTabChanged(object c, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // The reset button is hidden on the first tab and shown on every other tab.
            this.resetButton.Visible = BacktestChartPanel.GetSelectedTabIndex<SuperTabControl>(this.tabControl, 691, 649) != 0;
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs ChartGroupForm.ChartGroupEditor once, before the first use of this type.
        /// </summary>
        static ChartOptionsForm()
        {
            ChartGroupForm.ChartGroupEditor();
        }

        /// <summary>
        /// Passes the call to ComponentResourceManager.ApplyResources. A name that is not a string
        /// reaches it as null through the as cast.
        /// </summary>
        internal static void ApplyResources<T0, T1, T2>(T0 resources, T1 target, T2 name, int key1, int key2) where T0 : System.ComponentModel.ComponentResourceManager where T1 : class where T2 : class
        {
            resources.ApplyResources(target, name as string);
        }

        /// <summary>
        /// Sets the corner type on the given element style.
        /// </summary>
        internal static void SetCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType cornerType, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerType = cornerType;
        }
    }
}
