/*
 * A WinForms editor control for one coloured area between two series on a chart panel. The host
 * calls SetChart and SetSelectedIndex to fill the series lists, then either SetSelectedArea to
 * load an existing area into the controls or ResolveAreaId to create a new area from the defaults.
 * After that, every change to a combo box or colour picker goes through ApplyChanges, which copies
 * the whole control state into the selected area and sends it to the chart with EditColoredArea.
 * Committing the name with Enter or by leaving the box also notifies the registered selection
 * handlers. The selectedArea and allowUpdate fields decide whether a control change is written to
 * the chart at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using miraFen;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using StockChartDX;
using unvell.D2DLib;
using ComboItem = beeUI.ComboItem;

namespace App.ChartSettings
{
    internal sealed partial class StrategyAreaEditor : UserControl
    {
        /// <summary>
        /// Called with the area's ID and its current name after a name edit has been applied to the
        /// chart.
        /// </summary>
        public delegate void AreaSelectionHandler(object sender, Guid areaId, string name);

        /// <summary>
        /// The default enum value. It is the drawing mode for new areas and the fallback when no
        /// mode is selected, and it is the one mode that enables the single colour and opacity
        /// controls.
        /// </summary>
        private const AreaDrawingMode SingleColorMode = default(AreaDrawingMode);
        /// <summary>
        /// An alpha value on the 0–255 scale. FillOpacities preselects the opacity entry whose
        /// value equals it, and ResetControls selects the entry nearest to it.
        /// </summary>
        private const int DefaultOpacity = 84;

        private IContainer components = null;
        private ctlChart chart;
        /// <summary>
        /// The area that control changes are written to. While it is null, ApplyChanges does
        /// nothing, so the controls can be refilled without touching the chart.
        /// </summary>
        private ColoredAreaData selectedArea;
        /// <summary>
        /// Index of the chart panel whose series are listed and whose areas are edited. -1 means no
        /// panel has been chosen yet.
        /// </summary>
        private int panelIndex;
        /// <summary>
        /// Cleared while SetSelectedArea fills the controls, so the change events that raises do
        /// not write a half-loaded state back to the area.
        /// </summary>
        private bool allowUpdate;
        private AreaSelectionHandler selectionHandler;

        private PanelEx panel;
        private beeTableLayoutPanel tableLayout;
        private Label series1Label;
        private Label output1Label;
        private Label series2Label;
        private Label output2Label;
        private Label drawingModeLabel;
        private Label colorLabel;
        private Label colorGreaterLabel;
        private Label colorLessLabel;
        private ComboBoxEx series1ComboBox;
        private ComboBoxEx output1ComboBox;
        private ComboBoxEx series2ComboBox;
        private ComboBoxEx output2ComboBox;
        private ComboBoxEx drawingModeComboBox;
        private ColorPickerButton colorPicker;
        private ColorPickerButton colorGreaterPicker;
        private ColorPickerButton colorLessPicker;
        private ComboBoxEx opacityComboBox;
        private ComboBoxEx opacityGreaterComboBox;
        private ComboBoxEx opacityLessComboBox;
        private Label nameLabel;
        private TextBoxX nameTextBox;

        public StrategyAreaEditor()
        {
            panelIndex = -1;
            allowUpdate = true;
            InitializeComponent();

            FillDrawingModes(drawingModeComboBox);
            FillOpacities(opacityComboBox);
            FillOpacities(opacityGreaterComboBox);
            FillOpacities(opacityLessComboBox);

            nameTextBox.Leave += NameTextBox_Leave;
            nameTextBox.KeyDown += NameTextBox_KeyDown;
            series1ComboBox.SelectedIndexChanged += Series1ComboBox_SelectedIndexChanged;
            series2ComboBox.SelectedIndexChanged += Series2ComboBox_SelectedIndexChanged;
            output1ComboBox.SelectedIndexChanged += Output1ComboBox_SelectedIndexChanged;
            output2ComboBox.SelectedIndexChanged += Output2ComboBox_SelectedIndexChanged;
            drawingModeComboBox.SelectedIndexChanged += DrawingModeComboBox_SelectedIndexChanged;
            colorPicker.SelectedColorChanged += ColorPicker_SelectedColorChanged;
            colorGreaterPicker.SelectedColorChanged += ColorGreaterPicker_SelectedColorChanged;
            colorLessPicker.SelectedColorChanged += ColorLessPicker_SelectedColorChanged;
            opacityComboBox.SelectedIndexChanged += OpacityComboBox_SelectedIndexChanged;
            opacityGreaterComboBox.SelectedIndexChanged += OpacityGreaterComboBox_SelectedIndexChanged;
            opacityLessComboBox.SelectedIndexChanged += OpacityLessComboBox_SelectedIndexChanged;

            // Sets the initial enabled state of the colour controls for the preselected mode. The
            // ApplyChanges call inside does nothing here because neither a chart nor an area is
            // set yet.
            DrawingModeComboBox_SelectedIndexChanged(this, EventArgs.Empty);
        }

        public void SetChart(ctlChart chart)
        {
            this.chart = chart;
            // Refreshing drops the selected area and relists the series for the new chart.
            RefreshControls();
        }

        public int GetSelectedIndex()
        {
            return panelIndex;
        }

        public void SetSelectedIndex(int index)
        {
            panelIndex = index;
            // Changing the panel drops the selected area, because its series lists are rebuilt for
            // the new panel.
            RefreshControls();
        }

        public void SetSelectedArea(ColoredAreaData area)
        {
            selectedArea = area;
            // With no area, the controls go back to their defaults. Because selectedArea is
            // already null, those changes are not written anywhere.
            if (area == null)
            {
                ResetControls();
                return;
            }

            allowUpdate = false;
            nameTextBox.Text = area.Name;
            // Each series must be selected before its output. Changing the series combo refills
            // the output list, which would discard an output selected earlier.
            SelectSeries(series1ComboBox, area.Series1);
            SelectSeries(series2ComboBox, area.Series2);
            SelectOutput(output1ComboBox, area.Series1);
            SelectOutput(output2ComboBox, area.Series2);
            SelectDrawingMode(drawingModeComboBox, area.DrawingMode);

            D2DColor color = area.Color;
            // The pickers show opaque colours, since the alpha of each colour is shown and edited
            // through its own opacity combo below.
            colorPicker.SelectedColor = Color.FromArgb(255, color.ToGDIColor());
            color = area.ColorWhen1GreaterThan2;
            colorGreaterPicker.SelectedColor = Color.FromArgb(255, color.ToGDIColor());
            color = area.ColorWhen1LessThan2;
            colorLessPicker.SelectedColor = Color.FromArgb(255, color.ToGDIColor());

            // The area stores alpha as a 0–1 float. SelectOpacity turns it back into the nearest
            // opacity entry.
            SelectOpacity(opacityComboBox, area.Color.a);
            SelectOpacity(opacityGreaterComboBox, area.ColorWhen1GreaterThan2.a);
            SelectOpacity(opacityLessComboBox, area.ColorWhen1LessThan2.a);
            allowUpdate = true;
        }

        public void AddSelectionHandler(AreaSelectionHandler handler)
        {
            selectionHandler += handler;
        }

        public void RemoveSelectionHandler(AreaSelectionHandler handler)
        {
            selectionHandler -= handler;
        }

        /// <summary>
        /// Creates a new area on the current panel from the default control state and returns its
        /// ID. It returns Guid.Empty if there is no chart or if AddColoredArea returns Guid.Empty.
        /// </summary>
        public Guid ResolveAreaId()
        {
            // Cleared before ResetControls so the defaults it selects are not written into the
            // previously selected area.
            selectedArea = null;
            if (chart?.StockChartX1 == null)
                return Guid.Empty;

            ResetControls();
            nameTextBox.Text = BarDataForm.GetSelectedAreaKey(chart.StockChartX1, 'ˋ', 'ˬ');

            // New areas always start in single-colour mode, whatever the drawing mode combo shows.
            // The area is then reloaded from the chart so the controls match what was stored.
            Guid areaId = chart.StockChartX1.AddColoredArea(
                GetSelectedIndex(),
                nameTextBox.Text,
                GetSeriesIdentifier(series1ComboBox, output1ComboBox),
                GetSeriesIdentifier(series2ComboBox, output2ComboBox),
                SingleColorMode,
                GetAreaColor(colorPicker, opacityComboBox),
                GetAreaColor(colorGreaterPicker, opacityGreaterComboBox),
                GetAreaColor(colorLessPicker, opacityLessComboBox));

            if (areaId != Guid.Empty)
                SetSelectedArea(chart.StockChartX1.GetColoredAreaByID(GetSelectedIndex(), areaId));

            return areaId;
        }

        private void RefreshControls()
        {
            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = HeatmapSettingsForm.GetColorLuminance(ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 415, 'ƥ'), '\u0094', 233);

            // Clearing the area first keeps the list rebuild and colour changes below from being
            // applied to an area that may belong to another chart or panel.
            selectedArea = null;
            nameTextBox.Text = BarDataForm.GetSelectedAreaKey(chart?.StockChartX1, 'ŷ', 'Ő');
            FillSeries(chart, panelIndex, series1ComboBox);
            FillSeries(chart, panelIndex, series2ComboBox);
            // The explicit calls rebuild the output lists even when no selection-change event
            // fired, for example when a panel has no series. In that case FillOutputs empties the
            // output list.
            Series1ComboBox_SelectedIndexChanged(series1ComboBox, EventArgs.Empty);
            Series2ComboBox_SelectedIndexChanged(series2ComboBox, EventArgs.Empty);

            // Dark colours are used when the luminance is above 127 and light ones otherwise, so
            // the area stays visible against the theme. No area is selected at this point, so these
            // colour changes are not pushed to the chart.
            colorPicker.SelectedColor = luminance > 127 ? Color.FromArgb(64, 64, 64) : Color.FromArgb(192, 192, 192);
            colorGreaterPicker.SelectedColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            colorLessPicker.SelectedColor = luminance > 127 ? Color.Red : Color.Coral;
        }

        private void ResetControls()
        {
            // Each series combo goes back to its first entry, or to no selection when it is empty.
            // The outputs are then refilled and also set to their first entry.
            series1ComboBox.SelectedIndex = series1ComboBox.Items.Count > 0 ? 0 : -1;
            series2ComboBox.SelectedIndex = series2ComboBox.Items.Count > 0 ? 0 : -1;
            Series1ComboBox_SelectedIndexChanged(this, EventArgs.Empty);
            Series2ComboBox_SelectedIndexChanged(this, EventArgs.Empty);

            output1ComboBox.SelectedIndex = output1ComboBox.Items.Count > 0 ? 0 : -1;
            output2ComboBox.SelectedIndex = output2ComboBox.Items.Count > 0 ? 0 : -1;
            SelectDrawingMode(drawingModeComboBox, SingleColorMode);

            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            int luminance = HeatmapSettingsForm.GetColorLuminance(ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 264, 'Ĳ'), '͒', 815);

            // Same theme-dependent default colours as in RefreshControls.
            colorPicker.SelectedColor = luminance > 127 ? Color.FromArgb(64, 64, 64) : Color.FromArgb(192, 192, 192);
            colorGreaterPicker.SelectedColor = luminance > 127 ? Color.Green : Color.PaleGreen;
            colorLessPicker.SelectedColor = luminance > 127 ? Color.Red : Color.Coral;

            // 84/256 is about 0.328. SelectOpacity multiplies it by 255 and rounds: 83.67 becomes
            // 84, so the entry nearest the default opacity is selected.
            float opacity = DefaultOpacity / 256f;
            SelectOpacity(opacityComboBox, opacity);
            SelectOpacity(opacityGreaterComboBox, opacity);
            SelectOpacity(opacityLessComboBox, opacity);
        }

        /// <summary>
        /// Returns true only if an area is selected, updates are allowed, a chart exists, and
        /// EditColoredArea reports success. The name handlers use this result to decide whether to
        /// notify listeners.
        /// </summary>
        private bool ApplyChanges()
        {
            if (!allowUpdate)
                return false;
            if (chart?.StockChartX1 == null)
                return false;
            if (selectedArea == null)
                return false;

            // Every property is rebuilt from the controls on each call, so a change to any single
            // control rewrites the whole area. Series identifiers can be null when a combo has no
            // usable selection.
            selectedArea.Name = nameTextBox.Text;
            selectedArea.Series1 = GetSeriesIdentifier(series1ComboBox, output1ComboBox);
            selectedArea.Series2 = GetSeriesIdentifier(series2ComboBox, output2ComboBox);
            selectedArea.DrawingMode = GetDrawingMode(drawingModeComboBox);
            selectedArea.Color = GetAreaColor(colorPicker, opacityComboBox);
            selectedArea.ColorWhen1GreaterThan2 = GetAreaColor(colorGreaterPicker, opacityGreaterComboBox);
            selectedArea.ColorWhen1LessThan2 = GetAreaColor(colorLessPicker, opacityLessComboBox);

            return chart.StockChartX1.EditColoredArea(GetSelectedIndex(), selectedArea.ID, selectedArea.Name, selectedArea.Series1, selectedArea.Series2, selectedArea.DrawingMode, selectedArea.Color, selectedArea.ColorWhen1GreaterThan2, selectedArea.ColorWhen1LessThan2);
        }

        /// <summary>
        /// Lists the series of the given panel. Each item holds a tuple: whether it is a historical
        /// series, the historical ID, and the indicator group name. GetSeriesIdentifier and
        /// FillOutputs both read this tuple.
        /// </summary>
        private static void FillSeries(ctlChart chart, int panelIndex, ComboBoxEx comboBox)
        {
            if (chart?.StockChartX1 == null || comboBox == null)
                return;

            // The list is cleared before the null check, so a missing series list leaves the combo
            // empty instead of showing the previous panel's series.
            comboBox.Items.Clear();
            List<string> seriesNames = chart.StockChartX1.GetSeriesByPanel(panelIndex);
            if (seriesNames == null)
                return;

            int width = 0;
            foreach (string seriesName in seriesNames)
            {
                SeriesInfo info = chart.StockChartX1.GetSeriesInfo(panelIndex, seriesName) as SeriesInfo;
                if (info == null)
                    continue;

                var series = new Tuple<bool, Guid?, string>(info.IsHistoricalSeries, info.HistoricalID, info.IndicatorSeriesName);
                Size size = TextRenderer.MeasureText(info.Title, comboBox.Font);
                width = Math.Max(width, size.Width);
                comboBox.Items.Add(new ComboItem(info.Title, series));
            }

            if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;

            // The drop-down is made wide enough for the longest title, plus 8 pixels and a
            // scrollbar, but never narrower than the combo. For example, a 150-pixel title with a
            // 17-pixel scrollbar gives 175, and a 200-pixel combo keeps 200.
            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, comboBox.Width);
            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Fills the output list for the series selected in seriesComboBox. Each item's value is
        /// the string that GetSeriesIdentifier later reads as the output name.
        /// </summary>
        private static void FillOutputs(ctlChart chart, ComboBoxEx seriesComboBox, ComboBoxEx outputComboBox)
        {
            if (chart == null || seriesComboBox == null || outputComboBox == null)
                return;

            outputComboBox.Items.Clear();
            var series = (seriesComboBox.SelectedItem as ComboItem)?.Value as Tuple<bool, Guid?, string>;
            if (series == null)
                return;

            int width = 0;
            if (series.Item1)
            {
                if (series.Item2.HasValue)
                {
                    string[] outputNames = new string[] { "", "", "", "" };
                    for (int i = 0; i < outputNames.Length; i++)
                    {
                        string outputName = outputNames[i];
                        outputComboBox.Items.Add(new ComboItem(outputName, outputName));
                        Size size = TextRenderer.MeasureText(outputName, outputComboBox.Font);
                        width = Math.Max(width, size.Width);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(series.Item3))
            {
                // An indicator series is matched to the first indicator whose GroupName equals the
                // stored group name.
                TChartIndicator indicator = chart.Indicators.Values.FirstOrDefault(item => item.GroupName == series.Item3);
                if (indicator?.Script?.script?.Outputs == null)
                    return;

                // Only entries whose key is a valid index into the script outputs and that have a
                // non-empty series name are listed. The item shows the output's name, or an
                // indicator name when that is empty, and holds the series name.
                foreach (KeyValuePair<int, string> entry in indicator.SeriesNames)
                {
                    if (entry.Key < 0 || entry.Key >= indicator.Script.script.Outputs.Count)
                        continue;
                    if (string.IsNullOrEmpty(entry.Value))
                        continue;

                    string title = indicator.Script.script.Outputs[entry.Key].Name;
                    if (string.IsNullOrEmpty(title))
                        title = EditDataDialog.GetIndicatorName(indicator.Script, 839, 801);

                    Size size = TextRenderer.MeasureText(title, outputComboBox.Font);
                    width = Math.Max(width, size.Width);
                    outputComboBox.Items.Add(new ComboItem(title, entry.Value));
                }
            }

            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, outputComboBox.Width);
            outputComboBox.DropDownWidth = width;

            // Selecting the first output raises the output combo's change event, which is how a
            // series change reaches ApplyChanges.
            if (outputComboBox.Items.Count > 0)
                outputComboBox.SelectedIndex = 0;
        }

        private static void FillDrawingModes(ComboBoxEx comboBox)
        {
            if (comboBox == null)
                return;

            comboBox.Items.Clear();
            // The modes are listed sorted by their names. Adding two modes with the same name
            // would throw, so the names must be unique.
            var modes = new SortedDictionary<string, AreaDrawingMode>();
            foreach (AreaDrawingMode mode in AreaDrawingModeExtensions.GetAvailableDrawingModes())
                modes.Add(mode.ToString(), mode);

            int width = 0;
            int selectedIndex = -1;
            int index = -1;
            foreach (KeyValuePair<string, AreaDrawingMode> entry in modes)
            {
                index++;
                comboBox.Items.Add(new ComboItem(entry.Key, entry.Value));
                if (entry.Value == SingleColorMode)
                    selectedIndex = index;

                Size size = TextRenderer.MeasureText(entry.Key, comboBox.Font);
                width = Math.Max(width, size.Width);
            }

            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, comboBox.Width);
            comboBox.DropDownWidth = width;
            // Preselects the single-colour mode. If that mode is not among the available modes,
            // the selection stays at -1.
            comboBox.SelectedIndex = selectedIndex;
        }

        private static void FillOpacities(ComboBoxEx comboBox)
        {
            if (comboBox == null)
                return;

            comboBox.Items.Clear();
            int width = 0;
            int index = -1;
            int selectedIndex = -1;
            // Lists every opacity enum value as text. The item holds the enum value, which
            // SelectOpacity and GetAreaColor unbox as an int alpha.
            foreach (AreaOpacityEnum opacity in Enum.GetValues(typeof(AreaOpacityEnum)).Cast<AreaOpacityEnum>())
            {
                index++;
                string text = opacity.ToString();
                comboBox.Items.Add(new ComboItem(text, opacity));
                if ((int)opacity == DefaultOpacity)
                    selectedIndex = index;

                Size size = TextRenderer.MeasureText(text, comboBox.Font);
                width = Math.Max(width, size.Width);
            }

            width = width + 8 + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, comboBox.Width);
            comboBox.DropDownWidth = width;
            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Selects the item holding the given mode. If none holds it, the selection is cleared to
        /// -1.
        /// </summary>
        private static void SelectDrawingMode(ComboBoxEx comboBox, AreaDrawingMode mode)
        {
            if (comboBox == null)
                return;

            int index = -1;
            int selectedIndex = -1;
            foreach (object entry in comboBox.Items)
            {
                ComboItem item = (ComboItem)entry;
                index++;
                if (item?.Value == null)
                    continue;
                if ((AreaDrawingMode)item.Value == mode)
                {
                    selectedIndex = index;
                    break;
                }
            }

            comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Selects the opacity entry nearest to a 0–1 alpha. For example, 0.33 × 255 = 84.15, which
        /// rounds to a target of 84. Because only a strictly smaller difference replaces the best
        /// match, a tie keeps the earlier entry.
        /// </summary>
        private static void SelectOpacity(ComboBoxEx comboBox, float alpha)
        {
            if (comboBox == null)
                return;

            int target = (int)Math.Round(alpha * 255f);
            int bestDifference = int.MaxValue;
            int index = -1;
            int bestIndex = -1;
            foreach (object entry in comboBox.Items)
            {
                ComboItem item = (ComboItem)entry;
                index++;
                if (item?.Value == null)
                    continue;

                int difference = Math.Abs((int)item.Value - target);
                if (difference < bestDifference)
                {
                    bestDifference = difference;
                    bestIndex = index;
                }
            }

            comboBox.SelectedIndex = bestIndex;
        }

        /// <summary>
        /// Builds the series reference stored in an area from the two combos. It returns null when
        /// a selection, the tuple, or the output name is missing.
        /// </summary>
        private static AreaSeriesIdentifier GetSeriesIdentifier(ComboBoxEx seriesComboBox, ComboBoxEx outputComboBox)
        {
            if (seriesComboBox == null || outputComboBox == null)
                return null;

            ComboItem item = seriesComboBox.SelectedItem as ComboItem;
            if (item == null)
                return null;

            var series = item.Value as Tuple<bool, Guid?, string>;
            if (series == null)
                return null;

            item = outputComboBox.SelectedItem as ComboItem;
            string outputName = item?.Value as string;
            if (string.IsNullOrEmpty(outputName))
                return null;

            AreaSeriesIdentifier identifier = new AreaSeriesIdentifier();
            ObjectSettingsDialog.SetElement(identifier, outputName, 864, 811);

            // Exactly one of the two sources is set: the historical ID for historical series, or
            // the indicator group otherwise. The other is cleared.
            if (series.Item1)
            {
                if (!series.Item2.HasValue)
                    return null;
                identifier.HistoricalSeriesID = series.Item2.Value;
                identifier.IndicatorGroup = null;
            }
            else
            {
                if (string.IsNullOrEmpty(series.Item3))
                    return null;
                identifier.HistoricalSeriesID = null;
                identifier.IndicatorGroup = series.Item3;
            }

            return identifier;
        }

        private static AreaDrawingMode GetDrawingMode(ComboBoxEx comboBox)
        {
            if (comboBox == null)
                return SingleColorMode;

            ComboItem item = comboBox.SelectedItem as ComboItem;
            if (item == null)
                return SingleColorMode;

            return (AreaDrawingMode)item.Value;
        }

        /// <summary>
        /// Combines the picker colour with the selected opacity. For example, an opacity of 84
        /// gives alpha 84/255 ≈ 0.33. With no opacity selected, the result is transparent.
        /// </summary>
        private static D2DColor GetAreaColor(ColorPickerButton colorPickerButton, ComboBoxEx opacityComboBox)
        {
            if (colorPickerButton == null || opacityComboBox == null)
                return D2DColor.Transparent;

            ComboItem item = opacityComboBox.SelectedItem as ComboItem;
            if (item == null)
                return D2DColor.Transparent;

            int alpha = (int)item.Value;
            D2DColor color = D2DColor.FromGDIColor(colorPickerButton.SelectedColor);
            color.a = alpha / 255f;
            return color;
        }

        private void NameTextBox_Leave(object sender, EventArgs e)
        {
            // A true result means selectedArea was not null, so reading its ID below is valid.
            if (!ApplyChanges())
                return;

            selectionHandler?.Invoke(this, selectedArea.ID, nameTextBox.Text);
        }

        private void NameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the name the same way leaving the box does.
            if (e.KeyCode != Keys.Enter)
                return;
            if (!ApplyChanges())
                return;

            selectionHandler?.Invoke(this, selectedArea.ID, nameTextBox.Text);
        }

        /// <summary>
        /// A series change only refills the outputs. The area itself is updated through the output
        /// combo's event once an output is selected.
        /// </summary>
        private void Series1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillOutputs(chart, series1ComboBox, output1ComboBox);
        }

        private void Series2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillOutputs(chart, series2ComboBox, output2ComboBox);
        }

        private void Output1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void Output2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void DrawingModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem item = drawingModeComboBox.SelectedItem as ComboItem;
            if (item == null)
                return;

            // Single-colour mode enables only the single colour and its opacity. Any other mode
            // enables the greater-than and less-than pairs instead.
            bool singleColor = (AreaDrawingMode)item.Value == SingleColorMode;
            colorLabel.Enabled = singleColor;
            colorPicker.Enabled = singleColor;
            opacityComboBox.Enabled = singleColor;
            colorGreaterLabel.Enabled = !singleColor;
            colorGreaterPicker.Enabled = !singleColor;
            opacityGreaterComboBox.Enabled = !singleColor;
            colorLessLabel.Enabled = !singleColor;
            colorLessPicker.Enabled = !singleColor;
            opacityLessComboBox.Enabled = !singleColor;
            // The mode change is then written to the selected area, if there is one.
            ApplyChanges();
        }

        private void ColorPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ColorGreaterPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void ColorLessPicker_SelectedColorChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void OpacityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void OpacityGreaterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        private void OpacityLessComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyChanges();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and places them in the table grid. Labels go in column 0 and
        /// editors in column 2, each spanning two columns. The opacity combos sit in column 3 next
        /// to their colour pickers, and text and sizes come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategyAreaEditor));
            this.panel = new PanelEx();
            this.tableLayout = new beeTableLayoutPanel();
            this.series1Label = new Label();
            this.output1Label = new Label();
            this.series2Label = new Label();
            this.output2Label = new Label();
            this.drawingModeLabel = new Label();
            this.colorLabel = new Label();
            this.colorGreaterLabel = new Label();
            this.colorLessLabel = new Label();
            this.series1ComboBox = new ComboBoxEx();
            this.output1ComboBox = new ComboBoxEx();
            this.series2ComboBox = new ComboBoxEx();
            this.output2ComboBox = new ComboBoxEx();
            this.drawingModeComboBox = new ComboBoxEx();
            this.colorPicker = new ColorPickerButton();
            this.colorGreaterPicker = new ColorPickerButton();
            this.colorLessPicker = new ColorPickerButton();
            this.opacityComboBox = new ComboBoxEx();
            this.opacityGreaterComboBox = new ComboBoxEx();
            this.opacityLessComboBox = new ComboBoxEx();
            this.nameLabel = new Label();
            this.nameTextBox = new TextBoxX();
            this.panel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayout);
            this.panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.series1Label, 0, 3);
            this.tableLayout.Controls.Add(this.output1Label, 0, 4);
            this.tableLayout.Controls.Add(this.series2Label, 0, 6);
            this.tableLayout.Controls.Add(this.output2Label, 0, 7);
            this.tableLayout.Controls.Add(this.drawingModeLabel, 0, 9);
            this.tableLayout.Controls.Add(this.colorLabel, 0, 10);
            this.tableLayout.Controls.Add(this.colorGreaterLabel, 0, 11);
            this.tableLayout.Controls.Add(this.colorLessLabel, 0, 12);
            this.tableLayout.Controls.Add(this.series1ComboBox, 2, 3);
            this.tableLayout.Controls.Add(this.output1ComboBox, 2, 4);
            this.tableLayout.Controls.Add(this.series2ComboBox, 2, 6);
            this.tableLayout.Controls.Add(this.output2ComboBox, 2, 7);
            this.tableLayout.Controls.Add(this.drawingModeComboBox, 2, 9);
            this.tableLayout.Controls.Add(this.colorPicker, 2, 10);
            this.tableLayout.Controls.Add(this.colorGreaterPicker, 2, 11);
            this.tableLayout.Controls.Add(this.colorLessPicker, 2, 12);
            this.tableLayout.Controls.Add(this.opacityComboBox, 3, 10);
            this.tableLayout.Controls.Add(this.opacityGreaterComboBox, 3, 11);
            this.tableLayout.Controls.Add(this.opacityLessComboBox, 3, 12);
            this.tableLayout.Controls.Add(this.nameLabel, 0, 1);
            this.tableLayout.Controls.Add(this.nameTextBox, 2, 1);
            this.tableLayout.Name = "tableLayout";
            // 
            // series1Label
            // 
            resources.ApplyResources(this.series1Label, "series1Label");
            this.tableLayout.SetColumnSpan(this.series1Label, 2);
            this.series1Label.Name = "series1Label";
            // 
            // output1Label
            // 
            resources.ApplyResources(this.output1Label, "output1Label");
            this.tableLayout.SetColumnSpan(this.output1Label, 2);
            this.output1Label.Name = "output1Label";
            // 
            // series2Label
            // 
            resources.ApplyResources(this.series2Label, "series2Label");
            this.tableLayout.SetColumnSpan(this.series2Label, 2);
            this.series2Label.Name = "series2Label";
            // 
            // output2Label
            // 
            resources.ApplyResources(this.output2Label, "output2Label");
            this.tableLayout.SetColumnSpan(this.output2Label, 2);
            this.output2Label.Name = "output2Label";
            // 
            // drawingModeLabel
            // 
            resources.ApplyResources(this.drawingModeLabel, "drawingModeLabel");
            this.tableLayout.SetColumnSpan(this.drawingModeLabel, 2);
            this.drawingModeLabel.Name = "drawingModeLabel";
            // 
            // colorLabel
            // 
            resources.ApplyResources(this.colorLabel, "colorLabel");
            this.tableLayout.SetColumnSpan(this.colorLabel, 2);
            this.colorLabel.Name = "colorLabel";
            // 
            // colorGreaterLabel
            // 
            resources.ApplyResources(this.colorGreaterLabel, "colorGreaterLabel");
            this.tableLayout.SetColumnSpan(this.colorGreaterLabel, 2);
            this.colorGreaterLabel.Name = "colorGreaterLabel";
            // 
            // colorLessLabel
            // 
            resources.ApplyResources(this.colorLessLabel, "colorLessLabel");
            this.tableLayout.SetColumnSpan(this.colorLessLabel, 2);
            this.colorLessLabel.Name = "colorLessLabel";
            // 
            // series1ComboBox
            // 
            this.tableLayout.SetColumnSpan(this.series1ComboBox, 2);
            this.series1ComboBox.DisplayMember = "";
            resources.ApplyResources(this.series1ComboBox, "series1ComboBox");
            this.series1ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.series1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.series1ComboBox.DropDownWidth = 250;
            this.series1ComboBox.FormattingEnabled = true;
            this.series1ComboBox.Name = "series1ComboBox";
            this.series1ComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // output1ComboBox
            // 
            this.tableLayout.SetColumnSpan(this.output1ComboBox, 2);
            this.output1ComboBox.DisplayMember = "";
            resources.ApplyResources(this.output1ComboBox, "output1ComboBox");
            this.output1ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.output1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.output1ComboBox.FormattingEnabled = true;
            this.output1ComboBox.Name = "output1ComboBox";
            this.output1ComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // series2ComboBox
            // 
            this.tableLayout.SetColumnSpan(this.series2ComboBox, 2);
            this.series2ComboBox.DisplayMember = "";
            resources.ApplyResources(this.series2ComboBox, "series2ComboBox");
            this.series2ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.series2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.series2ComboBox.DropDownWidth = 250;
            this.series2ComboBox.FormattingEnabled = true;
            this.series2ComboBox.Name = "series2ComboBox";
            this.series2ComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // output2ComboBox
            // 
            this.tableLayout.SetColumnSpan(this.output2ComboBox, 2);
            this.output2ComboBox.DisplayMember = "";
            resources.ApplyResources(this.output2ComboBox, "output2ComboBox");
            this.output2ComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.output2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.output2ComboBox.FormattingEnabled = true;
            this.output2ComboBox.Name = "output2ComboBox";
            this.output2ComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // drawingModeComboBox
            // 
            this.tableLayout.SetColumnSpan(this.drawingModeComboBox, 2);
            this.drawingModeComboBox.DisplayMember = "";
            resources.ApplyResources(this.drawingModeComboBox, "drawingModeComboBox");
            this.drawingModeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.drawingModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.drawingModeComboBox.FormattingEnabled = true;
            this.drawingModeComboBox.Name = "drawingModeComboBox";
            this.drawingModeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorPicker
            // 
            this.colorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.colorPicker, "colorPicker");
            this.colorPicker.Image = (Image)resources.GetObject("colorPicker.Image");
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorGreaterPicker
            // 
            this.colorGreaterPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.colorGreaterPicker, "colorGreaterPicker");
            this.colorGreaterPicker.Image = (Image)resources.GetObject("colorGreaterPicker.Image");
            this.colorGreaterPicker.Name = "colorGreaterPicker";
            this.colorGreaterPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorGreaterPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorLessPicker
            // 
            this.colorLessPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.colorLessPicker, "colorLessPicker");
            this.colorLessPicker.Image = (Image)resources.GetObject("colorLessPicker.Image");
            this.colorLessPicker.Name = "colorLessPicker";
            this.colorLessPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.colorLessPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // opacityComboBox
            // 
            this.opacityComboBox.DisplayMember = "";
            resources.ApplyResources(this.opacityComboBox, "opacityComboBox");
            this.opacityComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.opacityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.opacityComboBox.FormattingEnabled = true;
            this.opacityComboBox.Name = "opacityComboBox";
            this.opacityComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // opacityGreaterComboBox
            // 
            this.opacityGreaterComboBox.DisplayMember = "";
            resources.ApplyResources(this.opacityGreaterComboBox, "opacityGreaterComboBox");
            this.opacityGreaterComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.opacityGreaterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.opacityGreaterComboBox.FormattingEnabled = true;
            this.opacityGreaterComboBox.Name = "opacityGreaterComboBox";
            this.opacityGreaterComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // opacityLessComboBox
            // 
            this.opacityLessComboBox.DisplayMember = "";
            resources.ApplyResources(this.opacityLessComboBox, "opacityLessComboBox");
            this.opacityLessComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.opacityLessComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.opacityLessComboBox.FormattingEnabled = true;
            this.opacityLessComboBox.Name = "opacityLessComboBox";
            this.opacityLessComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.tableLayout.SetColumnSpan(this.nameLabel, 2);
            this.nameLabel.Name = "nameLabel";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Border.Class = "";
            this.nameTextBox.Border.CornerType = eCornerType.Square;
            this.tableLayout.SetColumnSpan(this.nameTextBox, 2);
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.PreventEnterBeep = true;
            // 
            // StrategyAreaEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "StrategyAreaEditor";
            this.panel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
