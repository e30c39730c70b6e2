/*
 * Builds a modal settings dialog for a ctlChart2. The dialog copies the chart's price style,
 * colours, grid and scale flags, header font and signal style into editor controls, and writes
 * them back when the user confirms. The constructor fills the editors from the chart and its
 * StockChartX1 control. OnParametersClicked and OnSeriesStyleChanged fill or clear the shared
 * priceStyleParameters list, which OnFinishedLoadingData later reads. OnOkClicked validates the
 * hosted source editor. It then either switches the chart to an edited clone of its source and
 * waits for that load to finish, or calls OnFinishedLoadingData directly. The seriesCombo indexes
 * 0 to 9 map to price styles in the same order in the constructor and in the apply step, so the
 * two switches must be changed together.
 */
namespace Charting
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using beeChart;
    using lorreRia;
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.Editors;
    using STOCKCHARTXLib;

    internal sealed partial class ChartSettingsForm2 : MetroForm
    {
        /// <summary>
        /// IconFolder and IconFileName are joined to the application base directory to build the
        /// icon path, and the icon is loaded only if a file exists there.
        /// </summary>
        private const string IconFolder = "";
        private const string IconFileName = "";
        /// <summary>
        /// Appended to the chart symbol to name the price series whose panel, series type and
        /// colour are read in the constructor and written on apply.
        /// </summary>
        private const string PriceSeriesSuffix = "";
        /// <summary>
        /// Font family used by OnResetClicked for the 9 point regular header font.
        /// </summary>
        private const string DefaultFontName = "";
        /// <summary>
        /// Text and caption of the warning shown when the hosted source settings fail validation in
        /// OnOkClicked.
        /// </summary>
        private const string InvalidSettingsText = "";
        private const string InvalidSettingsCaption = "";

        /// <summary>
        /// The switch on c.StockChartX1 below runs unconditionally, so c must not be null for the
        /// constructor to complete.
        /// </summary>
        public ChartSettingsForm2(ctlChart2 c)
        {
            // These theme colours are kept on a dark canvas and replaced further down when the
            // canvas red channel is above 127.
            themeBackColor = OptimizationEstimateControl.GetHighlightColor(711, 'ʖ');
            themeForeColor = Color.White;
            themeAccentColor = Color.FromArgb(255, 223, 127);
            // Shared list of price style parameters: OnParametersClicked fills it,
            // OnSeriesStyleChanged clears it, and OnFinishedLoadingData reads it.
            priceStyleParameters = new List<double>();
            InitializeComponent();
            PerformLayout();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            string iconPath = string.Concat(AppDomain.CurrentDomain.BaseDirectory, IconFolder, IconFileName);
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            if (c != null && c.Source != null)
            {
                // The source editor is hosted only when the chart has a source and the lookup
                // returns a control; otherwise assetsSettings stays null, and OnOkClicked then
                // skips validation and the source change.
                assetsSettings = ParamEditorForm.GetAssetsSettingsControl(c.Source, 60, '.');
                if (assetsSettings != null)
                {
                    Control settingsControl = (Control)assetsSettings;
                    settingsControl.Dock = DockStyle.Fill;
                    sourceSettingsPanel.Controls.Add(settingsControl);
                    // The client area is resized to fit the hosted editor plus fixed margins; for
                    // example, a 400 by 300 editor gives a 440 by 419 client area.
                    int width = 40 + settingsControl.Width;
                    int height = 119 + settingsControl.Height;
                    if (ClientSize.Width != width || ClientSize.Height != height)
                    {
                        ClientSize = new Size(width, height);
                    }
                }
            }

            // The tab strip background follows the Metro canvas colour, and the control box image
            // is black on a light canvas (red above 127) and white otherwise.
            tabControl.TabStripColor.Background.Colors = new Color[]
            {
                StyleManager.MetroColorGeneratorParameters.CanvasColor,
            };
            tabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.Black : Color.White;
            tabControl.SelectedTabIndex = 0;
            // The canvas red channel serves as the light or dark test here and in OnResetClicked.
            // For example, R = 240 switches to a white back colour, black fore colour and
            // transparent accent, while R = 30 keeps the initial colours.
            int brightness = StyleManager.MetroColorGeneratorParameters.CanvasColor.R;
            if (brightness > 127)
            {
                themeBackColor = Color.White;
                themeForeColor = Color.Black;
                themeAccentColor = Color.Transparent;
            }

            this.chart = c;
            // The handlers are attached before seriesCombo and showVolumeCheck are assigned below,
            // so those assignments can already run OnSeriesStyleChanged and OnShowVolumeChanged.
            // That sets the apply button and preview visibility for the loaded style.
            chartSettings.seriesCombo.SelectedIndexChanged += new EventHandler(OnSeriesStyleChanged);
            chartSettings.applyButton.Click += new EventHandler(OnParametersClicked);
            chartSettings.showVolumeCheck.CheckedChanged += new EventHandler(OnShowVolumeChanged);
            // Maps the chart's price style to a combo index. The standard style gives 0 or 1 and
            // the other listed styles give 2 to 9; any other style leaves the combo as it is.
            switch (c.StockChartX1.PriceStyle)
            {
                case PriceStyle.psStandard:
                    // Index 0 is chosen when the price series has no panel or its series type
                    // value is 501; any other series type gives 1.
                    if (c.StockChartX1.GetPanelBySeriesName(c.GetSymbol() + PriceSeriesSuffix) < 0)
                    {
                        chartSettings.seriesCombo.SelectedIndex = 0;
                    }
                    else if ((int)c.StockChartX1.get_SeriesType(c.GetSymbol() + PriceSeriesSuffix) == 501)
                    {
                        chartSettings.seriesCombo.SelectedIndex = 0;
                    }
                    else
                    {
                        chartSettings.seriesCombo.SelectedIndex = 1;
                    }

                    break;
                case PriceStyle.psPointAndFigure:
                    chartSettings.seriesCombo.SelectedIndex = 2;
                    break;
                case PriceStyle.psRenko:
                    chartSettings.seriesCombo.SelectedIndex = 3;
                    break;
                case PriceStyle.psKagi:
                    chartSettings.seriesCombo.SelectedIndex = 4;
                    break;
                case PriceStyle.psThreeLineBreak:
                    chartSettings.seriesCombo.SelectedIndex = 5;
                    break;
                case PriceStyle.psEquiVolume:
                    chartSettings.seriesCombo.SelectedIndex = 6;
                    break;
                case PriceStyle.psEquiVolumeShadow:
                    chartSettings.seriesCombo.SelectedIndex = 7;
                    break;
                case PriceStyle.psCandleVolume:
                    chartSettings.seriesCombo.SelectedIndex = 8;
                    break;
                case PriceStyle.psHeikinAshi:
                    chartSettings.seriesCombo.SelectedIndex = 9;
                    break;
            }

            // The pickers are paired with chart properties whose names differ from the picker
            // names; for example, LegendColorPicker holds GridColor. OnFinishedLoadingData writes
            // back the same pairs, so a new pairing must be added in both places.
            colorScheme.BackColorPicker.SelectedColor = c.StockChartX1.BackColor;
            colorScheme.AxisColorPicker.SelectedColor = c.StockChartX1.ForeColor;
            colorScheme.LegendColorPicker.SelectedColor = c.StockChartX1.GridColor;
            colorScheme.VolumeColorPicker.SelectedColor = c.StockChartX1.HorizontalSeparatorColor;
            colorScheme.ForeColorPicker.SelectedColor = c.StockChartX1.BackGradientTop;
            colorScheme.GridColorPicker.SelectedColor = c.StockChartX1.BackGradientBottom;
            // Without a price series panel, the cross-hair picker falls back to black or white by
            // canvas brightness. Otherwise it holds the price series colour, converted from its
            // OLE value.
            if (c.StockChartX1.GetPanelBySeriesName(c.GetSymbol() + PriceSeriesSuffix) < 0)
            {
                colorScheme.CrossHairColorPicker.SelectedColor = brightness > 127 ? Color.Black : Color.White;
            }
            else
            {
                colorScheme.CrossHairColorPicker.SelectedColor = ColorTranslator.FromOle((int)c.StockChartX1.get_SeriesColor(c.GetSymbol() + PriceSeriesSuffix));
            }

            colorScheme.TitleColorPicker.SelectedColor = c.StockChartX1.ValuePanelColor;
            colorScheme.UpColorPicker.SelectedColor = c.StockChartX1.CandleUpOutlineColor;
            colorScheme.DownColorPicker.SelectedColor = c.StockChartX1.CandleDownOutlineColor;
            colorScheme.TextColorPicker.SelectedColor = c.VolumeColor;
            // The check boxes mirror chart flags whose names do not match the box names.
            // titleCheck is checked when the scale is not semi-log, and the apply step writes
            // Linear for a checked box.
            chartSettings.lengthInput.Value = c.StockChartX1.RightDrawingSpacePixels;
            chartSettings.autoScaleCheck.Checked = c.StockChartX1.ThreeDStyle;
            chartSettings.logScaleCheck.Checked = c.StockChartX1.XGrid;
            chartSettings.gridLinesCheck.Checked = c.StockChartX1.YGrid;
            chartSettings.labelsCheck.Checked = c.StockChartX1.HorizontalSeparators;
            chartSettings.tooltipsCheck.Checked = c.StockChartX1.ShowIndicatorsInPanelTitle;
            chartSettings.legendCheck.Checked = c.DrawIndicatorsValuesOnAxis;
            chartSettings.borderCheck.Checked = c.StockChartX1.DarvasBoxes;
            chartSettings.titleCheck.Checked = c.StockChartX1.ScaleType != ScaleType.SemiLog;
            // This box shows EnableBackgroundText, and OK writes it back there.
            chartSettings.showVolumeCheck.Checked = c.EnableBackgroundText;
            chartSettings.axisCheck.Checked = c.DisplayOpenPositionLine;
            chartSettings.markersCheck.Checked = c.IncludeDrawingsInTemplate;
            // Index 0 of fillStyleCombo stands for ShowBackgroundSymbol being true. The combo is
            // enabled only while showVolumeCheck is checked, the same rule OnShowVolumeChanged
            // keeps.
            chartSettings.fillStyleCombo.SelectedIndex = (!c.ShowBackgroundSymbol) ? 1 : 0;
            chartSettings.fillStyleCombo.Enabled = chartSettings.showVolumeCheck.Checked;
            // smoothingCombo shows 1 when orders are drawn to the right. timeFrameCombo shows 1
            // for any PriceElement other than Default, and the apply step writes index 1 back as
            // Volume.
            chartSettings.smoothingCombo.SelectedIndex = (c.OrdersToTheRight) ? 1 : 0;
            chartSettings.timeFrameCombo.SelectedIndex = c.PriceElement != ChartPriceElement.Default ? 1 : 0;

            // The header font is read as separate parts and rebuilt as a FontStyle flag set; for
            // example, bold plus underline gives Bold | Underline.
            string fontFamilyName = c.StockChartX1.GetPanelsHeaderFontName();
            int fontSize = c.StockChartX1.GetPanelsHeaderFontSize();
            bool isBold = c.StockChartX1.GetPanelsHeaderFontBold();
            bool isItalic = c.StockChartX1.GetPanelsHeaderFontItalic();
            bool isUnderline = c.StockChartX1.GetPanelsHeaderFontUnderline();
            bool isStrikeout = c.StockChartX1.GetPanelsHeaderFontStrikeOut();

            FontStyle fontStyle = FontStyle.Regular;
            if (isBold)
                fontStyle |= FontStyle.Bold;
            if (isItalic)
                fontStyle |= FontStyle.Italic;
            if (isUnderline)
                fontStyle |= FontStyle.Underline;
            if (isStrikeout)
                fontStyle |= FontStyle.Strikeout;

            using (Font font = new Font(fontFamilyName, fontSize, fontStyle))
            {
                fontSelection.SelectedFont = font;
            }

            // The signal editor is loaded with the chart's current signal style.
            signalEditor.ApplyStyle((c != null) ? c.SignalsStyle : null);
        }

        /// <summary>
        /// Restores default values in the editors only; nothing reaches the chart until OK. Setting
        /// seriesCombo to 0 fires OnSeriesStyleChanged when the index changes, which also clears
        /// any entered price style parameters.
        /// </summary>
        private void OnResetClicked(object sender, EventArgs e)
        {
            // Index 0 is applied as the standard style through ChangeStyle(false).
            chartSettings.seriesCombo.SelectedIndex = 0;
            chartSettings.lengthInput.Value = 70;
            chartSettings.autoScaleCheck.Checked = false;
            chartSettings.logScaleCheck.Checked = true;
            chartSettings.gridLinesCheck.Checked = true;
            chartSettings.labelsCheck.Checked = true;
            chartSettings.tooltipsCheck.Checked = true;
            chartSettings.legendCheck.Checked = true;
            chartSettings.borderCheck.Checked = false;
            chartSettings.titleCheck.Checked = true;
            chartSettings.fillStyleCombo.SelectedIndex = 1;
            chartSettings.markersCheck.Checked = true;
            chartSettings.axisCheck.Checked = true;
            chartSettings.smoothingCombo.SelectedIndex = 0;
            chartSettings.timeFrameCombo.SelectedIndex = 0;

            // Each pair takes its first colour when the canvas red channel is above 127. For
            // example, R = 200 gives a white background, black axis, green up and crimson down
            // colours.
            int brightness = StyleManager.MetroColorGeneratorParameters.CanvasColor.R;
            Color backColor = brightness > 127 ? Color.White : Color.Black;
            Color axisColor = brightness > 127 ? Color.Black : Color.White;
            colorScheme.BackColorPicker.SelectedColor = backColor;
            colorScheme.AxisColorPicker.SelectedColor = axisColor;
            // On a dark canvas, the legend picker takes the highlight colour from the helper
            // instead of white.
            colorScheme.LegendColorPicker.SelectedColor = brightness > 127 ? Color.Black : OptimizationEstimateControl.GetHighlightColor(208, '\u0081');
            colorScheme.VolumeColorPicker.SelectedColor = brightness > 127 ? Color.Black : Color.White;
            // The gradient top, gradient bottom and value panel colours all reset to the current
            // canvas colour.
            colorScheme.ForeColorPicker.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            colorScheme.GridColorPicker.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            colorScheme.CrossHairColorPicker.SelectedColor = axisColor;
            colorScheme.TitleColorPicker.SelectedColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            colorScheme.TextColorPicker.SelectedColor = Color.FromArgb(255, 153, 0);
            colorScheme.UpColorPicker.SelectedColor = brightness > 127 ? Color.Green : Color.Lime;
            colorScheme.DownColorPicker.SelectedColor = brightness > 127 ? Color.Crimson : Color.Red;

            using (Font font = new Font(DefaultFontName, 9f, FontStyle.Regular))
            {
                fontSelection.SelectedFont = font;
            }

            // The signal editor's own reset runs as part of the same reset.
            signalEditor.OnResetClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Asks for the parameters of the selected price style. Indexes 2 and 4 take two values,
        /// seeded from the chart's parameters 1 and 2, and indexes 3 and 5 take one value, seeded
        /// from parameter 1. Other indexes collect nothing.
        /// </summary>
        private void OnParametersClicked(object sender, EventArgs e)
        {
            // The list is cleared first, so a cancelled dialog leaves it empty. The apply step
            // then changes only CurrentPriceStyle and keeps the control's existing parameters.
            priceStyleParameters.Clear();
            switch (chartSettings.seriesCombo.SelectedIndex)
            {
                case 2:
                case 4:
                    using (AlertSettingsForm dialog = new AlertSettingsForm(chartSettings.seriesCombo.Text, new List<double>()
                    {
                        chart.StockChartX1.get_PriceStyleParam(1),
                        chart.StockChartX1.get_PriceStyleParam(2),
                    }))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            priceStyleParameters.AddRange(dialog.Values);
                        }
                    }

                    break;
                case 3:
                case 5:
                    using (AlertSettingsForm dialog = new AlertSettingsForm(chartSettings.seriesCombo.Text, new List<double>()
                    {
                        chart.StockChartX1.get_PriceStyleParam(1),
                    }))
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            priceStyleParameters.AddRange(dialog.Values);
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Keeps the apply button enabled only for indexes 2 to 5, the styles that take parameters.
        /// The preview panel and TextColorPicker, which feeds VolumeColor, are shown only for
        /// indexes 6 to 8.
        /// </summary>
        private void OnSeriesStyleChanged(object sender, EventArgs e)
        {
            // Clearing on every change means parameters entered for one style are never applied to
            // another.
            priceStyleParameters.Clear();
            int index = chartSettings.seriesCombo.SelectedIndex;
            chartSettings.applyButton.Enabled = index >= 2 && index <= 5;
            if (index >= 6 && index <= 8)
            {
                colorScheme.PreviewPanel.Visible = true;
                colorScheme.TextColorPicker.Visible = true;
            }
            else
            {
                colorScheme.PreviewPanel.Visible = false;
                colorScheme.TextColorPicker.Visible = false;
            }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            // Without a chart or a source, nothing is applied.
            if (chart == null || chart.Source == null)
            {
                return;
            }

            bool sourceChanged = false;
            if (assetsSettings != null)
            {
                // On invalid source settings, the source tab is brought forward and a warning is
                // shown. DialogResult is set to None so this click does not close the form.
                if (!assetsSettings.ValidateSettings())
                {
                    tabControl.SelectedTab = sourceTab;
                    MessageBoxEx.Show(InvalidSettingsText, InvalidSettingsCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                // The result decides between reloading the chart from a new source and applying
                // the settings straight away.
                sourceChanged = OrderCancelForm.IsSettingsChanged(assetsSettings, '̟', 794);
            }

            if (sourceChanged)
            {
                // On a source change, the edited settings go onto a clone of the current source
                // and the chart switches to it. Everything else is applied by
                // OnFinishedLoadingData once the chart raises its load event. If the clone is not
                // an IChartSource, the code falls through to the direct path below.
                IChartSource newSource = chart.Source.Clone() as IChartSource;
                if (newSource != null)
                {
                    assetsSettings.ApplySettings(newSource);
                    chart.ChangeChartSelection(newSource, false);
                    signalEditor.ReadStyle(chart.SignalsStyle);
                    // The handler removes this subscription as its first step, so one OK click
                    // applies the settings only once.
                    chart.OnFinishedLoadingData += new EventHandler(OnFinishedLoadingData);
                    return;
                }
            }

            // Direct path: the signal style is read and the apply handler is called at once. Its
            // unsubscribe step does nothing here, because removing a delegate that was never added
            // has no effect.
            OrderWrapper.CycleControlVisibility(this, 153, 152);
            signalEditor.ReadStyle(chart.SignalsStyle);
            OnFinishedLoadingData(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes every editor value to the chart. It sets UserEditing and freezes the control
        /// first, then unfreezes, clears UserEditing and updates once at the end. If an exception
        /// is raised inside the try block, the remaining assignments are skipped, but the freeze
        /// and editing flag are still released.
        /// </summary>
        private void OnFinishedLoadingData(object sender, EventArgs e)
        {
            chart.OnFinishedLoadingData -= new EventHandler(OnFinishedLoadingData);
            chart.UserEditing = true;
            chart.StockChartX1.Freeze(true);
            try
            {
                // For indexes 2 to 5, CurrentPriceStyle is always set. The control's PriceStyle
                // and parameters change only when the list holds enough values. For example, Renko
                // with [2.5] sets parameter 1 to 2.5, while an empty list changes only
                // CurrentPriceStyle.
                switch (chartSettings.seriesCombo.SelectedIndex)
                {
                    case 0:
                        chart.ChangeStyle(false);
                        break;
                    case 1:
                        chart.ChangeStyle(true);
                        break;
                    case 2:
                        chart.CurrentPriceStyle = PriceStyle.psPointAndFigure;
                        if (priceStyleParameters.Count >= 2)
                        {
                            chart.StockChartX1.PriceStyle = PriceStyle.psPointAndFigure;
                            chart.StockChartX1.set_PriceStyleParam(1, priceStyleParameters[0]);
                            chart.StockChartX1.set_PriceStyleParam(2, priceStyleParameters[1]);
                            chart.StockChartX1.Update();
                        }

                        break;
                    case 3:
                        chart.CurrentPriceStyle = PriceStyle.psRenko;
                        if (priceStyleParameters.Count >= 1)
                        {
                            chart.StockChartX1.PriceStyle = PriceStyle.psRenko;
                            chart.StockChartX1.set_PriceStyleParam(1, priceStyleParameters[0]);
                            chart.StockChartX1.Update();
                        }

                        break;
                    case 4:
                        chart.CurrentPriceStyle = PriceStyle.psKagi;
                        if (priceStyleParameters.Count >= 2)
                        {
                            chart.StockChartX1.PriceStyle = PriceStyle.psKagi;
                            chart.StockChartX1.set_PriceStyleParam(1, priceStyleParameters[0]);
                            chart.StockChartX1.set_PriceStyleParam(2, priceStyleParameters[1]);
                            chart.StockChartX1.Update();
                        }

                        break;
                    case 5:
                        chart.CurrentPriceStyle = PriceStyle.psThreeLineBreak;
                        if (priceStyleParameters.Count >= 1)
                        {
                            chart.StockChartX1.PriceStyle = PriceStyle.psThreeLineBreak;
                            chart.StockChartX1.set_PriceStyleParam(1, priceStyleParameters[0]);
                            chart.StockChartX1.Update();
                        }

                        break;
                    // Indexes 6 to 9 take no parameters, so the style is set on both the chart and
                    // the control directly.
                    case 6:
                        chart.CurrentPriceStyle = PriceStyle.psEquiVolume;
                        chart.StockChartX1.PriceStyle = PriceStyle.psEquiVolume;
                        break;
                    case 7:
                        chart.CurrentPriceStyle = PriceStyle.psEquiVolumeShadow;
                        chart.StockChartX1.PriceStyle = PriceStyle.psEquiVolumeShadow;
                        break;
                    case 8:
                        chart.CurrentPriceStyle = PriceStyle.psCandleVolume;
                        chart.StockChartX1.PriceStyle = PriceStyle.psCandleVolume;
                        break;
                    case 9:
                        chart.CurrentPriceStyle = PriceStyle.psHeikinAshi;
                        chart.StockChartX1.PriceStyle = PriceStyle.psHeikinAshi;
                        break;
                }

                // VolumeColor is written on every apply, even when its picker is hidden for the
                // selected style.
                chart.VolumeColor = colorScheme.TextColorPicker.SelectedColor;
                chart.StockChartX1.BackColor = colorScheme.BackColorPicker.SelectedColor;
                chart.StockChartX1.ForeColor = colorScheme.AxisColorPicker.SelectedColor;
                chart.StockChartX1.GridColor = colorScheme.LegendColorPicker.SelectedColor;
                chart.StockChartX1.HorizontalSeparatorColor = colorScheme.VolumeColorPicker.SelectedColor;
                chart.StockChartX1.CandleUpOutlineColor = colorScheme.UpColorPicker.SelectedColor;
                chart.StockChartX1.CandleDownOutlineColor = colorScheme.DownColorPicker.SelectedColor;
                chart.StockChartX1.BackGradientTop = colorScheme.ForeColorPicker.SelectedColor;
                chart.StockChartX1.BackGradientBottom = colorScheme.GridColorPicker.SelectedColor;
                // The cross-hair picker colour goes back to the price series as an OLE colour, the
                // reverse of the conversion in the constructor.
                chart.StockChartX1.set_SeriesColor(chart.GetSymbol() + PriceSeriesSuffix, (uint)ColorTranslator.ToOle(colorScheme.CrossHairColorPicker.SelectedColor));
                chart.StockChartX1.ValuePanelColor = colorScheme.TitleColorPicker.SelectedColor;
                chart.StockChartX1.RightDrawingSpacePixels = chartSettings.lengthInput.Value;
                chart.StockChartX1.ThreeDStyle = chartSettings.autoScaleCheck.Checked;
                chart.StockChartX1.XGrid = chartSettings.logScaleCheck.Checked;
                chart.StockChartX1.YGrid = chartSettings.gridLinesCheck.Checked;
                chart.StockChartX1.ShowIndicatorsInPanelTitle = chartSettings.tooltipsCheck.Checked;
                chart.DrawIndicatorsValuesOnAxis = chartSettings.legendCheck.Checked;
                chart.StockChartX1.HorizontalSeparators = chartSettings.labelsCheck.Checked;
                chart.StockChartX1.DarvasBoxes = chartSettings.borderCheck.Checked;
                chart.StockChartX1.ScaleType = chartSettings.titleCheck.Checked ? ScaleType.Linear : ScaleType.SemiLog;
                using (Font font = fontSelection.SelectedFont)
                {
                    // The size is truncated to a whole number; for example, 9.75 points is stored
                    // as 9.
                    chart.StockChartX1.SetPanelsHeaderFont(font.FontFamily.Name, (int)font.Size, font.Style.HasFlag(FontStyle.Bold), font.Style.HasFlag(FontStyle.Italic), font.Style.HasFlag(FontStyle.Underline), font.Style.HasFlag(FontStyle.Strikeout));
                }

                chart.ShowBackgroundSymbol = chartSettings.fillStyleCombo.SelectedIndex == 0;
                chart.EnableBackgroundText = chartSettings.showVolumeCheck.Checked;
                chart.DisplayOpenPositionLine = chartSettings.axisCheck.Checked;
                chart.IncludeDrawingsInTemplate = chartSettings.markersCheck.Checked;
                chart.SetOrdersToTheRight(chartSettings.smoothingCombo.SelectedIndex != 0, false);
                // Index 0 writes the Default element, and any other index writes Volume.
                chart.PriceElement = chartSettings.timeFrameCombo.SelectedIndex == 0 ? ChartPriceElement.Default : ChartPriceElement.Volume;
            }
            catch
            {
            }

            chart.StockChartX1.Freeze(false);
            chart.UserEditing = false;
            chart.StockChartX1.Update();
        }

        private void OnShowVolumeChanged(object sender, EventArgs e)
        {
            // fillStyleCombo can be edited only while showVolumeCheck is checked.
            chartSettings.fillStyleCombo.Enabled = chartSettings.showVolumeCheck.Checked;
        }

        private void OnTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // The reset button is hidden while the first tab is selected and shown on every other
            // tab.
            resetButton.Visible = tabControl.SelectedTabIndex != 0;
        }

        /// <summary>
        /// Groups references to sidebar controls; it only holds fields and its constructor does
        /// nothing.
        /// </summary>
        internal sealed class SidebarControls
        {
            internal PanelEx sidebarPanel;
            internal Label titleLabel;
            internal Label valueLabel;
            internal ColorPickerButton colorButton;
            internal ComboBoxEx comboBox;
            internal ComboItem firstItem;
            internal ComboItem secondItem;
            internal ComboItem thirdItem;
            internal IntegerInput valueInput;

            internal SidebarControls()
            {
            }
        }

        /// <summary>
        /// Holds a component container, an apply button and an options panel as plain fields with
        /// no behaviour.
        /// </summary>
        internal sealed class FormControls
        {
            internal System.ComponentModel.IContainer container;
            internal ButtonX applyButton;
            internal PanelEx optionsPanel;

            internal FormControls()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime choose the field order, so this struct cannot be passed
        /// to unmanaged code by layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ChartFormState
        {
            internal ctlChart2 chart;
            internal int index;
            internal object state;
            internal ToolTip toolTip;
            internal ButtonX firstButton;
            internal ButtonX secondButton;
            internal ButtonX thirdButton;
            internal Label titleLabel;
        }
    }
}
